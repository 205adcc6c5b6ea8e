/*
 * Base for SF components. It owns the shared property objects, such as border, visibility,
 * movement, sizing, blinking, enabling, events and authority, and it creates all of them in the
 * constructor. Persistence writes these objects after the base data in a fixed order behind a
 * version int, and the same ints are read back on load. The tag GUIDs held by those properties are
 * reported through EnumerateTag and matched by Search. On a color depth change, the border colors
 * and the back color are converted.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Drawing.Text;
using System.Resources;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
	public class SF_Component : BaseComponent, IEnumerateTag
	{
		private const int VERSION = 1200;
		// 物件通用屬性
		private	Prop_Border			_propBorder;					// 屬性 - 基本屬性
		private Prop_Visible		_propVisible;					// 屬性 - 可見屬性
		private Prop_MoveOffset		_propMoveOffset;				// 屬性 - 移動屬性
		private Prop_SizeOffset		_propSizeOffset;				// 屬性 - 擴縮屬性
		private Prop_ScanCycle		_propScanCycle;					// 屬性 - 掃描週期
		private Prop_Glisten		_propGlisten;					// 屬性 - 閃爍屬性
		private Prop_Rotate			_propRotate;					// 屬性 - 旋轉屬性
		private Prop_Enable			_propEnable;					// 屬性 - 使用屬性
		/// <summary>
		/// A plain int that is persisted directly after the event table.
		/// </summary>
		private int					_propAuthority;					// 屬性 - 使用者權限
		private Prop_EventTable		_propEventTable;				// 屬性 - 事件表

		// =========
		// 通用屬性
		// =========
		public	Prop_Border			PropBorder					// 屬性 - 基本屬性
		{
			get { return _propBorder; }
			set { _propBorder = value; }
		}

		public Prop_Visible			PropVisible					// 屬性 - 可見屬性
		{
			get { return _propVisible; }
			set { _propVisible = value; }
		}

		public Prop_MoveOffset		PropMoveOffset				// 屬性 - 移動屬性
		{
			get { return _propMoveOffset; }
			set { _propMoveOffset = value; }
		}

		public Prop_SizeOffset		PropSizeOffset				// 屬性 - 擴縮屬性
		{
			get { return _propSizeOffset; }
			set { _propSizeOffset = value; }
		}

		public Prop_ScanCycle		PropScanCycle				// 屬性 - 掃描週期
		{
			get { return _propScanCycle; }
			set { _propScanCycle = value; }
		}

		public Prop_Glisten			PropGlisten					// 屬性 - 閃爍屬性
		{
			get { return _propGlisten; }
			set { _propGlisten = value; }
		}

		public Prop_Rotate			PropRotate					// 屬性 - 旋轉屬性
		{
			get { return _propRotate; }
			set { _propRotate = value; }
		}

		public Prop_Enable			PropEnable					// 屬性 - 使用屬性
		{
			get { return _propEnable; }
			set { _propEnable = value; }
		}

		public int					PropAuthority				// 屬性 - 使用者權限
		{
			get { return _propAuthority; }
			set { _propAuthority = value; }
		}

		public Prop_EventTable		PropEventTable				// 屬性 - 事件表
		{
			get { return _propEventTable; }
			set { _propEventTable = value; }
		}

		/// <summary>
		/// Creating every property object here means the load, save, enumerate and search code
		/// never meets a null property. New components are 32 by 32.
		/// </summary>
		public SF_Component()
		{
			_propBorder	= new Prop_Border();
			_propVisible = new Prop_Visible();
			_propMoveOffset = new Prop_MoveOffset();
			_propSizeOffset = new Prop_SizeOffset();
			_propScanCycle = new Prop_ScanCycle();
			_propGlisten = new Prop_Glisten();
			_propRotate = new Prop_Rotate();
			_propEnable = new Prop_Enable();
			_propEventTable = new Prop_EventTable();
			_propAuthority = 0;
			this.Width = 32;
			this.Height = 32;
		}

		/// <summary>
		/// 將Component存到stream裡
		/// </summary>
		/// <param name="writer">檔案流</param>
		/// <param name="args">其他參數</param>
		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer, args);			

			BinaryWriter w = writer;
			
			// Version 2001 added the size offset. It is written last, so streams with an older
			// version can end before it.
			w.Write(2001);

			_propBorder.SaveToStream(writer, args);
			_propVisible.SaveToStream (writer, args);
			_propMoveOffset.SaveToStream(writer, args);
			_propGlisten.SaveToStream (writer, args);
			_propEnable.SaveToStream (writer, args);
			_propEventTable.SaveToStream(writer, args);
			w.Write (_propAuthority);
			_propSizeOffset.SaveToStream (writer, args);
		}

		/// <summary>
		/// 從IProject的stream裡 讀取Component
		/// </summary>
		/// <param name="reader">檔案流</param>
		/// <param name="args">其他參數</param>
		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream(reader, args);

			BinaryReader r = reader;

			int version = r.ReadInt32();

			_propBorder.LoadFromStream(reader, args);
			_propVisible.LoadFromStream (reader, args);
			_propMoveOffset.LoadFromStream(reader, args);
			_propGlisten.LoadFromStream (reader, args);
			_propEnable.LoadFromStream (reader, args);
			_propEventTable.LoadFromStream(reader, args);
			_propAuthority = r.ReadInt32();

			// For version 2000 the size offset is not read, and it keeps the defaults from the
			// constructor.
			if (version >= 2001)
			{
				_propSizeOffset.LoadFromStream (reader, args);
			}
		}

		/// <summary>
		/// The base handles its own conversion first. The three border colors and the back color
		/// are then converted to this.ColorType by ImageProcess.ColorConvert.
		/// </summary>
		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged();

			_propBorder.BorderColor = ImageProcess.ColorConvert(_propBorder.BorderColor, this.ColorType);
			_propBorder.BorderDark = ImageProcess.ColorConvert(_propBorder.BorderDark, this.ColorType);
			_propBorder.BorderLight = ImageProcess.ColorConvert(_propBorder.BorderLight, this.ColorType);
			this.BackColor = ImageProcess.ColorConvert(this.BackColor, this.ColorType);
		}

		// =========================================
		// 取得/設定 Attribute 的介面
		// =========================================
		public override IAttributeView	GetPropertyPanel()
		{
			return Vallera.DalmeRio.Component.AttributeView.View;
		}

		public override void ChangeImageID(string oldID, string newID)
		{
		}

		/// <summary>
		/// 列出這個物件裡使用到的 Tag IDs
		/// type 表示列出 Tag 的類型
		/// </summary>
		public virtual void EnumerateTag(EnumerateTagType type, ArrayList output)
		{
			// A tag is added only when its property is in use and the request is not for Write. A
			// Write request adds nothing. If two properties use the same tag, its GUID is added
			// twice.
			if (_propVisible.IsUse && type != EnumerateTagType.Write)
			{
				output.Add(_propVisible.Tag.ID);
			}
			if (_propMoveOffset.H_IsUse && type != EnumerateTagType.Write)
			{
				output.Add(_propMoveOffset.H_VarTag.ID);
			}
			if (_propMoveOffset.V_IsUse && type != EnumerateTagType.Write)
			{
				output.Add(_propMoveOffset.V_VarTag.ID);
			}
			if (_propEnable.IsUse && type != EnumerateTagType.Write)
			{
				output.Add(_propEnable.VarTag.ID);
			}

			if (_propSizeOffset.H_IsUse && type != EnumerateTagType.Write)
			{
				output.Add(_propSizeOffset.H_VarTag.ID);
			}

			if (_propSizeOffset.V_IsUse && type != EnumerateTagType.Write)
			{
				output.Add(_propSizeOffset.V_VarTag.ID);
			}
		}

		/// <summary>
		/// 搜尋這個物件裡使用到的 Tag IDs
		/// </summary>
		public override void Search(SearchArgument e, ArrayList list)
		{
			// Only variable searches are handled. Each tag GUID is turned into lowercase
			// hyphenated text and compared exactly with e.Value, so text in uppercase or with
			// braces does not match. Unlike EnumerateTag, this does not check the IsUse flags.
			if(e.Type != SearchType.Variable)
			{
				return;
			}

			IResourceService resSrv = (IResourceService)ServiceManager.GetService("ResourceService");
			ResourceManager rm = resSrv.CreateResourceManager("Search.Component.SF_Component") ;

			if(_propVisible.Tag.ID.ToString() == e.Value)
			{
				// Resource keys "1" to "6" provide the text that names which property matched.
				list.Add(new SearchResultItem(this, this.Name, "", rm.GetString("1")));
			}
			if(_propMoveOffset.H_VarTag.ID.ToString() == e.Value)
			{
				list.Add(new SearchResultItem(this, this.Name, "", rm.GetString("2")));
			}
			if(_propMoveOffset.V_VarTag.ID.ToString() == e.Value)
			{
				list.Add(new SearchResultItem(this, this.Name, "", rm.GetString("3")));
			}
			if(_propEnable.VarTag.ID.ToString() == e.Value)
			{
				list.Add(new SearchResultItem(this, this.Name, "", rm.GetString("4")));
			}

			if(_propSizeOffset.H_VarTag.ID.ToString() == e.Value)
			{
				list.Add(new SearchResultItem(this, this.Name, "", rm.GetString("5")));
			}

			if(_propSizeOffset.V_VarTag.ID.ToString() == e.Value)
			{
				list.Add(new SearchResultItem(this, this.Name, "", rm.GetString("6")));
			}

			// Called after all six checks, whether or not any match was found.
			rm.ReleaseAllResources();
		}
		// END IEnumerateTag
	}
}
