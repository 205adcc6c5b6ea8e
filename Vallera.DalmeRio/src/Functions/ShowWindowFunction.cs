/*
 * Defines the function that shows a window screen chosen by page code, together with a ShowMode
 * integer. The editor edits both values through ShowWindowPanel. The project file stores WindowID
 * and, from version 2001, ShowMode. The compiled record always holds a 1000 header followed by
 * WindowID and ShowMode. DataChecked rejects the function when the page code matches no screen or
 * the first match isn't a window.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Collections;
using System.Resources;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// Summary description for ShowWindowFunction.
	/// </summary>
	public class ShowWindowFunction : Vallera.DalmeRio.Functions.FunctionBase
	{
		public int WindowID;
		public int ShowMode;

		public ShowWindowFunction()
		{
		}


		#region PersistentPropertyControl members
		
		/// <summary>
		/// Copies both fields before base.AssignTo handles the shared ones. Clone uses this on a
		/// fresh instance.
		/// </summary>
		protected override void AssignTo(FunctionBase obj)
		{
			ShowWindowFunction ins = (ShowWindowFunction)obj;
			ins.WindowID = WindowID;
			ins.ShowMode = ShowMode;
			base.AssignTo(obj);
		}


		public override int ID { get { return 22; }}

		public override Vallera.DalmeRio.Functions.FunctionBase Clone()
		{
			ShowWindowFunction func = new ShowWindowFunction();
			this.AssignTo(func);
			return func;
		}

		public override System.Windows.Forms.Control GetPropertyPanel(IProject project)
		{
			ShowWindowPanel ctrl = new ShowWindowPanel();
			ctrl.Project = project;
			ctrl.PropFunction = this;
			ctrl.RedrawAllContent();
			ctrl.UpdateData();
			return ctrl;
		}

		public override void SaveToStream( PersistentWriter writer, PersistentArgs args )
		{
			const int VERSION = DfnFunction.Project_Infinity;
			writer.Write( VERSION );
			writer.Write( this.WindowID );
			writer.Write( this.ShowMode );
		}

		/// <summary>
		/// Reads in SaveToStream's order with two version gates. Below Project_Infinity, an extra
		/// boolean before WindowID is skipped. Below 2001, no ShowMode is present, so ShowMode
		/// keeps its current value, which is 0 on a newly constructed function.
		/// </summary>
		public override void LoadFromStream( PersistentReader reader, PersistentArgs args )
		{															   	
			int version = reader.ReadInt32();
			if (version<DfnFunction.Project_Infinity) // 舊版共用一個 Guid
				reader.ReadBoolean();
			this.WindowID = reader.ReadInt32();
			//-----------------2001 後才有 ---------
			if (version >= 2001) // 2001:第一支
				this.ShowMode = reader.ReadInt32();
		}

		public override void Compiler( IProject project, DataSet resData, Stream stream )
		{
			CompileWriter writer = new CompileWriter(stream);
			const int VERSION = 1000;
			writer.Write( VERSION );
			writer.Write( this.WindowID );
			writer.Write( this.ShowMode );   
		}

		/// <summary>
		/// Reads the header and then both fields every time, since Compiler always writes ShowMode.
		/// </summary>
		public override void Uncompiler( int version, DataSet resData, Stream stream )
		{
			CompileReader reader = new CompileReader( stream );
			version = reader.ReadInt32();
			this.WindowID = reader.ReadInt32();
			this.ShowMode = reader.ReadInt32();
		}


		#endregion

		/// <summary>
		/// Searches project.Screens in order and stops at the first PageCode equal to WindowID. It
		/// reports Msg0 when no screen matches and Msg1 when that screen's type isn't Window. Each
		/// message is prefixed with the caption in brackets.
		/// </summary>
		public override bool DataChecked( IProject project, ArrayList outputMessage )
		{		
			bool isPass = true;
			
			BaseScreen screen = null;
			string _uiPath = "Vallera.DalmeRio.Project.Functions.ShowWindow.";
			string _language = ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager _rm = new ResourceManager( _uiPath + _language, this.GetType().Assembly );
			
			//loop
			foreach( BaseScreen win in project.Screens )
			{
				if( win.PageCode == this.WindowID )
				{
					screen = win;
					break;
				}
			}//end

			if( screen == null)
			{
				string msg = "[" + this.Caption + "]" + _rm.GetString("Msg0");  //指定的畫面沒有找到
				outputMessage.Add( msg );
				isPass = false;
			}	
			else if( screen.ScreenType != ScreenTypes.Window )
			{
				string text = "[" + this.Caption + "]" + _rm.GetString("Msg1");  //目的畫面必須為視窗
				outputMessage.Add( text );
				isPass = false;
			}                  
			
			return isPass;
				
		}
	}
}
