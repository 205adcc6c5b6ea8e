/*
 * A designer component for a two-state function button that keeps surface, font, shadow, on/off
 * text and on/off picture properties plus a list of Prop_ButtonFunction entries. OnSaveToStream
 * and OnLoadFromStream write and read these in one fixed order behind a version token. Paint
 * chooses On or Off properties by _stateIndex, fills the background, draws the cached picture,
 * then text and border; the picture cache is rebuilt only by UpdateImage, reached through Refresh
 * or a colour-depth change. Text and font arrays are indexed by the project's LangIndex, or 0
 * without a designer host. Tags, searches and hints are delegated to each function entry.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Resources;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;


namespace Vallera.DalmeRio.Component
{
	public class SF_FunctionButton : SF_Component,IAttributeXml
	{
		public Prop_ButtonSurface PropSurface
		{
			get{return _propSurface;}
		}
		public Prop_MultiFont PropFonts
		{
			get{return _propFonts;}
		}
		public Prop_Shadow PropShadow
		{
			get{return _propShadow;}
			set{_propShadow=value;}
		}
		public Prop_Text PropOnText
		{
			get{return _propOnText;}
			set{_propOnText=value;}
		}
		public Prop_Text PropOffText
		{
			get{return _propOffText;}
			set{_propOffText=value;}
		}
		public Prop_StaticPicture_2 PropOnPicture
		{
			get{return _propOnPicture;}
			set{_propOnPicture=value;}
		}
		public Prop_StaticPicture_2 PropOffPicture
		{
			get{return _propOffPicture;}
			set{_propOffPicture=value;}
		}
		public ArrayList PropFunctions
		{
			get{return _propFunctions;}
		}

		Prop_ButtonSurface _propSurface;
		Prop_MultiFont _propFonts;
		Prop_Shadow _propShadow;
		Prop_Text _propOnText;
		Prop_Text _propOffText;
		Prop_StaticPicture_2 _propOnPicture;
		Prop_StaticPicture_2 _propOffPicture;
		/// <summary>
		/// Holds Prop_ButtonFunction items; SetProperty appends to it and loading replaces it with
		/// a new list.
		/// </summary>
		ArrayList _propFunctions=new ArrayList();
		//----内部变量----
		private Image _surfaceImage;	//Surface图形
		/// <summary>
		/// Any non-zero value selects the On properties in every drawing method; set by SetState
		/// and reset to 0 by FreeResource.
		/// </summary>
		private int _stateIndex;			//状态索引 0:off 1:on
		#region "构造解构"
		public SF_FunctionButton():base()
		{
			//实例化类别
			_propShadow=new Prop_Shadow();
			_propFonts=new Prop_MultiFont();
			_propSurface=new Prop_ButtonSurface();
			_propOnText=new Prop_Text();
			_propOffText=new Prop_Text();
			_propOnPicture=new Prop_StaticPicture_2();
			_propOffPicture=new Prop_StaticPicture_2();
			//初始化数据
			for(int i=0;i<_propOnText.Text.Length;i++){
				_propOnText.Text[i]="Text";
			}
			//初始化数据
			for(int i=0;i<_propOffText.Text.Length;i++){
				_propOffText.Text[i]="Text";
			}
			_propSurface.SurfaceType=3;
			//事件设置
			PropEventTable.AddEvent("MouseDown",new Prop_Event("MouseDown"));
			PropEventTable.AddEvent("MouseUp",new Prop_Event("MouseUp"));			
		}

		public override string GetDefaultName()
		{
			return "Switch Function Button";
		}

		public override void Dispose()
		{
			if(_surfaceImage!=null){
				_surfaceImage.Dispose();
			}
			_surfaceImage=null;
			base.Dispose ();
		}
		#endregion
		#region "通用接口函数"

		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream (writer, args);
			// Version token 0x7D1 (2001); OnLoadFromStream treats any token of 2000 or less as the
			// older layout. The property order below must match the load order exactly.
			writer.Write(0x7D1);
			_propSurface.SaveToStream(writer,args);
			_propFonts.SaveToStream(writer,args);
			_propShadow.SaveToStream(writer,args);
			_propOnText.SaveToStream(writer,args);
			_propOffText.SaveToStream(writer,args);
			_propOnPicture.SaveToStream(writer,args);
			_propOffPicture.SaveToStream(writer,args);
			//存储数目
			writer.Write(_propFunctions.Count);
			foreach(Prop_ButtonFunction p in _propFunctions){
				p.SaveToStream(writer,args);
			}
		}

		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream (reader, args);
			int token=reader.ReadInt32();
			_propSurface.LoadFromStream(reader,args);
			// Older streams hold a single Prop_Font, which is read and converted into the
			// multi-font property.
			if(token<=2000){
				//2000 只存储 PropFont
				Prop_Font pf=new Prop_Font();
				pf.LoadFromStream(reader,args);
				_propFonts.FromPropFont(pf);
			}
			else{
				_propFonts.LoadFromStream(reader,args);
			}
			_propShadow.LoadFromStream(reader,args);
			_propOnText.LoadFromStream(reader,args);
			_propOffText.LoadFromStream(reader,args);
			_propOnPicture.LoadFromStream(reader,args);
			_propOffPicture.LoadFromStream(reader,args);
			//读取数据
			int count=reader.ReadInt32();
			// A new list replaces the old one, so entries present before the load are discarded.
			_propFunctions=new ArrayList();
			for(int i=0;i<count;i++){
				Prop_ButtonFunction p=new Prop_ButtonFunction();
				p.LoadFromStream(reader,args);
				// Each loaded function gets a back-reference to this button.
				p.Function.Button=this;
				_propFunctions.Add(p);
			}

			//事件设置
			PropEventTable.GetEvent("MouseDown").Name="MouseDown";
			PropEventTable.GetEvent("MouseUp").Name="MouseUp";
		}

		public override void ChangeImageID(string oldID, string newID)
		{
			// Matching is case-insensitive through ToUpper on both sides, while newID is stored as
			// given; null IDs are skipped.
			string oldid=oldID.ToUpper();
			if(_propOffPicture.ImageID!=null && _propOffPicture.ImageID.ToUpper()==oldid){
				_propOffPicture.ImageID=newID;
			}
			if(_propOnPicture.ImageID!=null && _propOnPicture.ImageID.ToUpper()==oldid){
				_propOnPicture.ImageID=newID;
			}
		}

		#endregion
		#region IAttributeXml メンバ

		public System.IO.Stream GetXml()
		{
			// GetManifestResourceStream returns null when no embedded resource has this name.
			string name="Vallera.DalmeRio.Component.SF_FunctionButton.ButtonXml.xml";
			return GetType().Assembly.GetManifestResourceStream(name);
		}

		#endregion
		#region "设计接口函数"
		
		private void UpdateImage()
		{
			int langIndex=0;
			if(DesignerHost!=null){
				langIndex=DesignerHost.Project.LangIndex;
			}
			// The previous cache is disposed first, so the cache stays null whenever a step below
			// exits early.
			if(_surfaceImage!=null){
				_surfaceImage.Dispose();
				_surfaceImage=null;
			}
			Prop_StaticPicture_2 propPicture;
			if(_stateIndex!=0){
				propPicture=_propOnPicture;
			}
			else{
				propPicture=_propOffPicture;
			}
			//得到Image
			if(propPicture.ImageID!=null && DesignerHost!=null){
				// DesignerHost is checked for null, as in the language lookup above.
				ImageManager im=(ImageManager)DesignerHost.Project.GetManager("ImageManager");
				ImageItem imageItem=im.GetImageItem(propPicture.ImageID);
				if(imageItem==null) return;
				if(imageItem.Image.RawFormat.Guid!=ImageFormat.Wmf.Guid){
					// The converted image is cloned, and that clone is what Dispose and
					// FreeResource later release.
					_surfaceImage=(Image)imageItem.ConvertImage(ColorType).Clone();
					//如果使用透明色
					if(propPicture.UseTransparent){
						((Bitmap)_surfaceImage).MakeTransparent(ImageProcess.ColorConvert(propPicture.TransparentColor,ColorType));
					}
				}
			}
		}

		private void DrawText(Graphics g,Prop_Text text,System.Drawing.Point origin)
		{
			//Painting Back Color
			if(!text.BackTransparent){
				Brush bb=new SolidBrush(ImageProcess.ColorConvert(text.BackColor,ColorType));
				g.FillRectangle(bb,origin.X,origin.Y,Width,Height);
				bb.Dispose();
			}
			int langIndex=0;
			if(DesignerHost!=null){
				langIndex=DesignerHost.Project.LangIndex;
			}
			// Text and font are picked by the same language index, so both arrays need a slot for
			// it.
			string t=text.Text[langIndex];
			Font f=_propFonts.Fonts[langIndex];
			ContentAlignment cn=_propFonts.Align;
			Rectangle r=new Rectangle(origin.X,origin.Y,Width,Height);
			//Painting Shadow
			if(_propShadow.IsUse){
				// The shadow is drawn first, shifted by the offsets, so the main text lands on
				// top; with offsets (2,3) and origin (0,0) the shadow rectangle starts at (2,3).
				Rectangle rs=new Rectangle(r.Left+_propShadow.Offset_X,r.Top+_propShadow.Offset_Y,r.Width,r.Height);
				PartPainter.DrawText(g,t,f,rs,cn,_propShadow.ShadowColor,ColorType);
			}
			PartPainter.DrawText(g,t,f,r,cn,text.ForeColor,ColorType);
		}

		public void DrawImageSurface(Graphics g,Point origin)
		{
			Rectangle destRect=new Rectangle(origin.X,origin.Y,Width,Height);
			
			if(_surfaceImage==null)return;
			Prop_StaticPicture_2 propPicture;
			if(_stateIndex!=0){
				propPicture=PropOnPicture;
			}
			else{
				propPicture=PropOffPicture;
			}
			//计算位置
			Rectangle r = new Rectangle(0,0,_surfaceImage.Width,_surfaceImage.Height);
			// Normal size mode centres the image at its natural size: a 100x40 control with a
			// 60x20 image gives a target of (20,10,60,20). Other modes stretch it to the full
			// control rectangle.
			if(propPicture.SizeMode==SizeModes.Normal){
				destRect.X=origin.X+Width/2 - _surfaceImage.Width/2;
				destRect.Y=origin.Y+Height/2 - _surfaceImage.Height/2;
				destRect.Width=_surfaceImage.Width;
				destRect.Height=_surfaceImage.Height;
			}
			// The previous pixel offset mode is restored after drawing so the caller's Graphics is
			// left as it was.
			PixelOffsetMode pix=g.PixelOffsetMode;
			g.PixelOffsetMode=PixelOffsetMode.HighQuality;
			g.DrawImage(_surfaceImage,destRect,r,GraphicsUnit.Pixel);
			g.PixelOffsetMode=pix;
		}
		/// <summary>
		/// 设置状态，特别多态组件使用
		/// </summary>
		/// <param name="index">0:默认的状态，索引的状态</param>
		public override void SetState(int index)
		{
			// Only the index is stored; the cached picture follows the new state only after
			// Refresh rebuilds it, while colours and text switch at the next Paint.
			_stateIndex=index;
		}
		/// <summary>
		/// 绘图函数(绘图发生器调用绘图函数)
		/// </summary>
		public override void Paint(DrawingEventArgs e)
		{
			Graphics g=e.Graphics;
			System.Drawing.Point origin=new System.Drawing.Point(0,0);
			// A surface type above zero fills the background with the first On or Off colour.
			if(_propSurface.SurfaceType>0){
				//画图底图
				Color color;
				if(_stateIndex!=0){
					color=ImageProcess.ColorConvert(PropSurface.OnColor[0],ColorType);
				}
				else{
					color=ImageProcess.ColorConvert(PropSurface.OffColor[0],ColorType);
				}
				Brush brush=new SolidBrush(color);
				//填充背景
				g.FillRectangle(brush,new Rectangle(origin,Size));
				brush.Dispose();
			}
			//画surface图
			DrawImageSurface(g,origin);
			//画文字
			Color[] cs;
			if(_stateIndex!=0){
				DrawText(g,_propOnText,origin);
				// The colours are copied before conversion so the stored property arrays are not
				// altered.
				cs=new Color[PropSurface.OnColor.Length];
				PropSurface.OnColor.CopyTo(cs,0);
				for(int i=0;i<cs.Length;i++){
					cs[i]=ImageProcess.ColorConvert(cs[i],ColorType);
				}
			}
			else{
				DrawText(g,_propOffText,origin);
				cs=new Color[PropSurface.OffColor.Length];
				PropSurface.OffColor.CopyTo(cs,0);
				for(int i=0;i<cs.Length;i++){
					cs[i]=ImageProcess.ColorConvert(cs[i],ColorType);
				}
			}
			//画边框
			if(_propSurface.SurfaceType!=0 || _surfaceImage==null){
				//画按钮设计时的Surface
				if(_propSurface.SurfaceType==0 && _surfaceImage==null && e.DrawMode==DrawMode.Runtime){
					return;
				}
				// Convert.ToBoolean maps any non-zero state to the pressed look.
				DrawButtonBorder.DrawBorder(g,_propSurface.SurfaceType,new Rectangle(origin,Size),Convert.ToBoolean(_stateIndex),cs);
			}
		}
		/// <summary>
		/// 释放资源
		/// </summary>
		public override void FreeResource()
		{
			if(_surfaceImage!=null){
				_surfaceImage.Dispose();
				_surfaceImage=null;
			}
			// Returns the button to the Off state along with dropping the cached picture.
			PropSurface.ButtonState=0;
			_stateIndex=0;
			base.FreeResource ();
		}
		/// <summary>
		/// 刷新显示系统
		/// </summary>
		public override void Refresh()
		{
			// The picture is rebuilt before the base refresh so the redraw uses the current state
			// and image.
			UpdateImage();
			base.Refresh ();
		}
		/// <summary>
		/// 显示颜色更改时触发
		/// </summary>
		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged ();
			// The picture is rebuilt only if one was cached, since the new colour depth changes
			// ConvertImage's result.
			if(_surfaceImage!=null){
				UpdateImage();
			}
			// Stored colours are converted in place, so each depth change converts the already
			// converted values.
			_propShadow.ShadowColor=ImageProcess.ColorConvert(_propShadow.ShadowColor,ColorType);
			_propSurface.BackColor=ImageProcess.ColorConvert(_propSurface.BackColor,ColorType);
			// The loop length comes from OffColor and also indexes OnColor, so both arrays must be
			// at least as long as OffColor.
			for(int i=0;i<_propSurface.OffColor.Length;i++){
				_propSurface.OffColor[i]=ImageProcess.ColorConvert(_propSurface.OffColor[i],ColorType);
				_propSurface.OnColor[i]=ImageProcess.ColorConvert(_propSurface.OnColor[i],ColorType);
			}
			_propOnText.BackColor=ImageProcess.ColorConvert(_propOnText.BackColor,ColorType);
			_propOnText.ForeColor=ImageProcess.ColorConvert(_propOnText.ForeColor,ColorType);
			_propOffText.BackColor=ImageProcess.ColorConvert(_propOffText.BackColor,ColorType);
			_propOffText.ForeColor=ImageProcess.ColorConvert(_propOffText.ForeColor,ColorType);
		}

		public override void SetProperty(Hashtable table)
		{
			base.SetProperty (table);
			Prop_ButtonFunction func=null;
			// Unknown keys are ignored; each "Function" key appends an entry rather than replacing
			// the list.
			foreach(string key in table.Keys){
				switch(key){
					case "Function":
						func=new Prop_ButtonFunction();
						func.FunctionCode=(Functions)Convert.ToInt32(table[key]);
						func.Function=FunctionBuilder.CreateFunction(this,func.FunctionCode);
						PropFunctions.Add(func);
						break;
					case "Off_Text":
						for(int i=0;i<PropOffText.Text.Length;i++){
							// The same string is written into every language slot.
							PropOffText.Text[i]=(string)table[key];
						}
						break;
					case "Off_ForeColor":
						// Colours are hex strings read as ARGB: "FF0000FF" gives opaque blue,
						// while six digits such as "FF0000" leave alpha at 0 and give transparent
						// red.
						PropOffText.ForeColor=System.Drawing.Color.FromArgb(Convert.ToInt32((string)table[key],16));
						break;
					case "Off_BackColor":
						PropOffText.BackColor=System.Drawing.Color.FromArgb(Convert.ToInt32((string)table[key],16));
						break;
					case "On_Text":
						for(int i=0;i<PropOnText.Text.Length;i++){
							PropOnText.Text[i]=(string)table[key];
						}
						break;
					case "On_ForeColor":
						PropOnText.ForeColor=System.Drawing.Color.FromArgb(Convert.ToInt32((string)table[key],16));
						break;
					case "On_BackColor":
						PropOnText.BackColor=System.Drawing.Color.FromArgb(Convert.ToInt32((string)table[key],16));
						break;
				}
			}
		}

		public override void EnumerateTag(EnumerateTagType type, ArrayList output)
		{
			base.EnumerateTag (type, output);
			foreach(Prop_ButtonFunction func in this._propFunctions)
			{
				func.Function.EnumerateTag (type, output);
			}
		}

		public override void Search(SearchArgument e, ArrayList outputList)
		{
			base.Search (e, outputList);
			// Only variable searches reach the functions; other search types stop after the base
			// search.
			if(e.Type!=SearchType.Variable){
				return;
			}
			Vallera.DalmeRio.Service.IResourceService rs=(Vallera.DalmeRio.Service.IResourceService)ServiceManager.GetService("ResourceService");
			ResourceManager rm=rs.CreateResourceManager("Search.Component.SF_FunctionButton");
			foreach(Prop_ButtonFunction func in this._propFunctions)
			{
				func.Function.Search(e,rm,outputList);
			}
			rm.ReleaseAllResources();
		}
		#endregion
		#region 支援多语系接口实现
		protected override void OnCreateLanguage(int newIndex, int refIndex, string fontName)
		{
			base.OnCreateLanguage (newIndex, refIndex, fontName);
			// With a reference language, the new font keeps the reference size and style under the
			// new font name, and both texts are copied; otherwise only a 12-point font is created
			// and the texts stay as they are.
			if(refIndex>=0){
				PropFonts.Fonts[newIndex]=new System.Drawing.Font(fontName,PropFonts.Fonts[refIndex].Size,PropFonts.Fonts[refIndex].Style);
				_propOnText.Text[newIndex]=_propOnText.Text[refIndex];
				_propOffText.Text[newIndex]=_propOffText.Text[refIndex];
			}
			else{
				PropFonts.Fonts[newIndex]=new System.Drawing.Font(fontName,12);
			}
		}
		#endregion

        #region 获取图片列表
        public override void GetRefImageID(ArrayList output)
        {
            base.GetRefImageID(output);
            // Off comes before On, and an ID used by both pictures is added twice.
            if (_propOffPicture.ImageID != null)
            {
                output.Add(_propOffPicture.ImageID);
            }
            if (_propOnPicture.ImageID != null)
            {
                output.Add(_propOnPicture.ImageID);
            }
        }
        #endregion


        #region ISFComponent 成员

        public override string GetHint()
        {
            string Hint = "";
            if (DesignerHost != null)
            {
                int index = 0;
                foreach (Prop_ButtonFunction func in this._propFunctions)
                {
                    // The counter is raised before the check, so at most three functions are
                    // listed: with exactly three it ends at 3 and no "..." is added, while a
                    // fourth is skipped, making it 4 and appending "...".
                    index++;
                    if (index >= 4) break;

                    Hint += "[" + FunctionBuilder.GetFunctionName(func.Function.FunctionCode) + "] " + func.Function.GetHint(this.DesignerHost.Project) + "\r\n";
                }
                if (index >= 4)
                {
                    Hint += "...";
                }
            }
            // Empty when there is no designer host.
            return Hint;
        }

        #endregion
    }

}
