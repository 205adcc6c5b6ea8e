/*
 * Holds the settings of a function button whose function code is ShowWindow: the page code of a
 * target screen and a show mode. The Persistent stream pair writes format 2001, and ShowMode is
 * read only from 2001 streams onward. Compiler and Uncompiler write and read three Int32 values in
 * a fixed order. DataChecked looks up the target among the project's screens and requires that it
 * exists and is a Window screen. GetHint shows the page code.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Component.Buttons;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Component.Buttons
{
	public class FunShowWindow : AbstractFunction
	{
		/// <summary>
		/// This is matched against BaseScreen.PageCode, not against a screen's position in the
		/// list.
		/// </summary>
		public int WindowID = 0;
		public int ShowMode = 0;
				
		public FunShowWindow(SF_FunctionButton source) : base(source)
		{
		}

		public override Functions FunctionCode
		{
			get{ return Functions.ShowWindow; }
		}

		override public System.Windows.Forms.Control GetPropertyPanel()
		{
			ShowWindowPanel panel = new ShowWindowPanel();
			panel.Project = Button.DesignerHost.Project;
			panel.PropFunction = this;
			panel.RedrawAllContent();
			panel.UpdateData();
			return panel;
		}

		override public void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2001);		// version
			writer.Write(this.ActionFlag);				// 動作旗標設定
			writer.Write(this.WindowID);
			writer.Write(ShowMode);
		}
		
		override public void OnLoadFromStream(PersistentReader reader,PersistentArgs args)
		{
			int format = reader.ReadInt32();
			this.ActionFlag = reader.ReadBoolean();				// 動作旗標設定
			this.WindowID = reader.ReadInt32();
			// For an older format, ShowMode keeps its current value, which is 0 on a new object.
			if (format >= 2001)
			{
				ShowMode = reader.ReadInt32();
			}
		}

		override public bool DataChecked(IProject project)
		{
			bool result = true;
			string ErrorMsg;
			BaseScreen foundscreen = null;
			IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IOutputPad pad = (IOutputPad)ws.PadViewManager.FindViewByID("OutputPad");
			string uiLanguage = ServiceManager.WorkbenchService.UiLanguage;
			string filename = @"Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_"+uiLanguage;
			System.Resources.ResourceManager RM = new System.Resources.ResourceManager(filename, this.GetType().Assembly);
			
			// The first screen with a matching PageCode is taken. Later screens with the same code
			// are not examined.
			foreach(BaseScreen screen in project.Screens)
			{
				if(screen.PageCode == this.WindowID)
				{
					foundscreen = screen;
					break;
				}
			}
			// At most one message is reported: Msg31 when no screen matches, or Msg32 when the
			// match is not a Window.
			if(foundscreen == null)
			{
				ErrorMsg = string.Format(RM.GetString("Msg31"), Button.Name);
				pad.Message(new ComponentErrorMessage(ErrorMsg, project, Button.GetScreen(), Button));
				result = false;
			}
			else if(foundscreen.ScreenType != ScreenTypes.Window)
			{
				ErrorMsg = string.Format(RM.GetString("Msg32"), Button.Name);
				pad.Message(new ComponentErrorMessage(ErrorMsg, project, Button.GetScreen(), Button));
				result = false;
			}
			return result;
		}

		override public void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			base.Compiler (c, resData, stream);
			BinaryWriter binWriter = new BinaryWriter(stream);
			// The layout is ActionFlag as an Int32 of 1 or 0, then WindowID, then ShowMode.
			// Uncompiler reads them back in this order.
			binWriter.Write(Convert.ToInt32(this.ActionFlag));
			binWriter.Write(this.WindowID);
			binWriter.Write(this.ShowMode);
		}
		override public void Uncompiler(int version, BaseComponent c, DataSet resData, Stream stream)
		{
			base.Uncompiler (version, c, resData, stream);
			BinaryReader binReader = new BinaryReader(stream);
			this.ActionFlag = Convert.ToBoolean( binReader.ReadInt32());
			this.WindowID = (int)binReader.ReadInt32();
			// Unlike OnLoadFromStream, ShowMode is read without a version check, so compiled data
			// is always expected to carry it.
			ShowMode = (int)binReader.ReadInt32();
		}
		
		override public string GetHint(IProject project)
		{
			// The hint is the page code in decimal, for example "12" for WindowID 12.
			return this.WindowID.ToString();
		}
	}
}
