/// <summary>
/// 變更畫面功能區
/// 常見的功能，置於導覽列也很方便。可直接在當前畫面使用任何畫面變更功能。
/// </summary>
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Data;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;


namespace Vallera.DalmeRio.Functions
{
	public class ChangeScreenFunction : FunctionBase
	{
		#region Property

		/// <summary>
		/// Page code read by Uncompiler, held here until UncompilerInitialCorelation turns it into
		/// ScreenGuid. That step needs the project's screen list, so it must run after Uncompiler.
		/// </summary>
		private int _tempPageCode;

		/// <summary>
		/// Target screen, identified by the Guid of its designer component. Guid.Empty means no
		/// screen has been chosen, and DataChecked reports that as an error.
		/// </summary>
		public Guid ScreenGuid = Guid.Empty;

		#endregion
		
		#region Constructor
		public ChangeScreenFunction()
		{
		}
		#endregion

		#region Method
		#region ID

		public override int ID
		{
			get
			{
				return 5;
			}
		}

		#endregion

		#region Assignment
		protected override void AssignTo(FunctionBase obj)
		{
			ChangeScreenFunction changeScreenFunction = (ChangeScreenFunction) obj;
			// Only ScreenGuid is specific to this class; base.AssignTo then copies the fields
			// shared by all functions.
			changeScreenFunction.ScreenGuid = this.ScreenGuid;
			base.AssignTo(obj);
		}
		public override FunctionBase Clone()
		{
			// Cloning is a fresh instance filled by AssignTo, so any field added later must also
			// be copied there or clones will lose it.
			ChangeScreenFunction newFunc = new ChangeScreenFunction();

			this.AssignTo(newFunc);
			return newFunc;
		}
		#endregion

		#region Save/Load
		public override void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			#region
		  /*					
		   *			               Version
		   * ScreenGuid                1000               
		   */

			int version = 3000;
			// The saved record is an int version followed by the target Guid; LoadFromStream reads
			// them back in that order.
			writer.Write(version);

			writer.Write(this.ScreenGuid);

			#endregion
		}

		public override void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			#region 
			int version = reader.ReadInt32();

			// Streams of version 2000 or lower hold an int page code before the Guid. It is read
			// and dropped so the Guid read below stays aligned; streams at 3000 go straight to the
			// Guid.
			if (version <= 2000)
			{
				int tempPageCode = reader.ReadInt32();
			}

			ScreenGuid = reader.ReadGuid();

			#endregion
		}

		#endregion

		#region Property Panel
		/// <summary>
		/// 取得屬性面板
		/// </summary>
		/// <returns></returns>
		public override Control GetPropertyPanel(IProject project)
		{
			// The panel edits this same instance, so changes made in it apply directly to
			// ScreenGuid.
			ChangeScreenPanel panel=new ChangeScreenPanel();
			panel.PropFunction = this;
			panel.RedrawAllContent();
			panel.UpdateData();
			return panel;	
		}
		#endregion

		#region Compiler

		public override void Compiler(IProject project, DataSet resData, Stream stream)
		{
			CompileWriter writer=new CompileWriter(stream);

			// The compiled record is an int 1000 followed by the target's page code.
			writer.Write(1000);


			// The `as` cast yields null both when the Guid matches no component and when the
			// component is not a BaseScreen; either way page code 0 is written instead.
			BaseScreen readScreen= project.DesignerHost.GetComponent(this.ScreenGuid) as BaseScreen;
			if(readScreen == null)
			{
				writer.Write(0);
				return;
			}




			writer.Write(readScreen.PageCode);			
		}

		public override void Uncompiler(int version, DataSet resData, Stream stream)
		{
			CompileReader reader=new CompileReader(stream);
		
			// The version argument is overwritten with the value from the stream. The page code is
			// only stored here, because turning it into a Guid needs the project.
			version = reader.ReadInt32();
			_tempPageCode = reader.ReadInt32();
		}

		#endregion

		#region DataChecked
		/// <summary>
		/// 傳回此功能是否已經正確
		/// </summary>
		/// <returns></returns>
		public override bool DataChecked(IProject project, ArrayList outputMessage)
		{
			bool	isClear = true ;

			WorkbenchService ws = ServiceManager.WorkbenchService;
			// The message resources are picked by the current UI language, so the text follows the
			// workbench setting.
			ResourceManager rm = new ResourceManager("Vallera.DalmeRio.Project.Functions.ChangeScreen."+ws.UiLanguage, this.GetType().Assembly);

			// There are two failure cases: Msg0 when no screen was chosen, and Msg1 when the Guid
			// no longer resolves to a BaseScreen, for example after that screen was deleted.
			if( ScreenGuid != Guid.Empty )
			{
				if (!(project.DesignerHost.GetComponent( this.ScreenGuid ) is BaseScreen))
				{
					string msg = "["+ Caption + "]" + rm.GetString("Msg1");
					outputMessage.Add( msg);
					isClear	=	false;
				}
			}
			else	
			{
				string msg = "["+ Caption + "]" + rm.GetString("Msg0");
				outputMessage.Add( msg);
				isClear	=	false;
			}

			// Returns true only when neither failure case was hit, with one message added to
			// outputMessage per failure.
			return isClear;
		}
		#endregion

		private void corelation_ValueChanged(object sender, EventArgs e)
		{	
			// The cast assumes the sender is a Corelation. A value that is not a BaseScreen,
			// including null, leaves ScreenGuid unchanged.
			Corelation corelation=(Corelation)sender;		
			BaseScreen baseComponent=corelation.Value as BaseScreen;
			if(  baseComponent != null)
			{
				this.ScreenGuid = baseComponent.Guid;				
			}
		}


		#region UncompilerInitialCorelation
		/// <summary>
		/// 由pagecode轉換為GUID
		/// </summary>
		/// <param name="project"></param>
		public override void UncompilerInitialCorelation(IProject project)
		{
			// Resolves the page code stored by Uncompiler. When no screen has that page code,
			// ScreenGuid becomes Guid.Empty, and DataChecked then reports Msg0.
			BaseComponent baseComponent = project.Screens.GetScreen( _tempPageCode );
			if (baseComponent != null)
			{
        this.ScreenGuid = baseComponent.Guid;
			}
			else
			{
        this.ScreenGuid = Guid.Empty;
			}
		}		
		#endregion


		#endregion
	}
}
