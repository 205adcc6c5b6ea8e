/*
 * Holds the file name for export function 26, copies it on clone, saves and loads it in project
 * files, writes it into the compiled stream, and checks it before compilation. Project streams
 * carry DfnFunction.Project_Infinity as the version and compiled streams carry 1000, each followed
 * by the name.
 */
using Vallera.DalmeRio.Project;
using System;
using System.Data;
using System.IO;
using System.Collections;


namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// Export Recipe Function 的摘要描述。
	/// </summary>
	public class ExportRecipeFunction : FunctionBase
	{
		public ExportRecipeFunction()
		{
		}

		/// <summary>
		/// 檔名
		/// </summary>
		public string FileName = "Recipe.rp";

		public override int ID {
			get {	return 26; }
		}

		protected override void AssignTo(FunctionBase obj)
		{
			// obj must be an ExportRecipeFunction or the cast throws; the base class copies its
			// own fields after the name.
			ExportRecipeFunction target = (ExportRecipeFunction)obj;
			target.FileName = this.FileName;
			base.AssignTo (obj);
		}

		public override FunctionBase Clone()
		{
			ExportRecipeFunction clone = new ExportRecipeFunction();
			this.AssignTo(clone);
			return clone;
		}
		public override System.Windows.Forms.Control GetPropertyPanel(Project.IProject project){
			ExportRecipePanel panel = new ExportRecipePanel();
			panel.Project = project;
			panel.PropFunction = this;
			panel.RedrawAllContent();

			panel.UpdateData();
			return panel;
		}
		public override void SaveToStream(PersistentWriter writer,PersistentArgs args){
			const int version = DfnFunction.Project_Infinity;
			writer.Write(version);
			writer.Write(FileName);
		}
		public override void LoadFromStream(PersistentReader reader,PersistentArgs args){
			int version = reader.ReadInt32();
			// Streams older than Project_Infinity hold an extra boolean before the name; it is
			// read only to move past it.
			if(version < DfnFunction.Project_Infinity){
				bool keepParent = reader.ReadBoolean();
			}
			FileName = reader.ReadString();
		}
		public override void Compiler(Project.IProject project,System.Data.DataSet resData,System.IO.Stream stream){
			CompileWriter writer =  new CompileWriter(stream);
			// Function Base Information.
			const int version = 1000;
			writer.Write(version);

			writer.Write(FileName);
		}
		public override void Uncompiler(int version ,System.Data.DataSet resData,System.IO.Stream stream){
			CompileReader reader =  new CompileReader(stream);
			//For Driver Version.
			version = reader.ReadInt32();
			FileName = reader.ReadString();
		}
		public override bool DataChecked(IProject project,ArrayList outputMessage){
			// Characters Windows does not allow in file names.
			char[] fileNameErrorBuff = new char[]{'\\','/',':','*','?','"','<','>','|'};
			string resBase = "Vallera.DalmeRio.Project.Functions.ExportRecipe.";
			resBase = resBase + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager resMgr = new System.Resources.ResourceManager(resBase,this.GetType().Assembly);
			if(FileName == ""){
				string strMessage;
				strMessage = "[" + Caption + "]" + resMgr.GetString("Msg0");
				outputMessage.Add(strMessage);
				return false;
			}
			//檢查檔名
			foreach(char buff in fileNameErrorBuff){
				if(FileName.IndexOf(buff) >= 0){
					string strMessage;
					strMessage = "[" + Caption + "]" + resMgr.GetString("Msg1");
					outputMessage.Add(strMessage);
					return false;
				}
			}
			return true;
		}
	}
}
