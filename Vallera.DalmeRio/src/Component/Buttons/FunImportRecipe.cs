/*
 * Button function that imports a recipe from a named file. The action flag and file name travel
 * through two separate formats. The project stream, written by OnSaveToStream and read by
 * OnLoadFromStream, holds a version tag of 2000, then the flag, then the name. The compiled
 * stream, written by Compiler and read by Uncompiler, holds the base data, then the flag as an
 * Int32, then the name through StringProcess. Each reader must consume fields in exactly the order
 * its writer produced them. DataChecked validates the name and reports problems to the output pad.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component.Buttons
{
	public class FunImportRecipe : AbstractFunction
	{
		

		public override Functions FunctionCode
		{
			get { return Functions.ImportRecipe; }
		}

		/// <summary>
		/// Default name for new buttons; DataChecked rejects the name once it is emptied or
		/// contains a folder or wildcard character.
		/// </summary>
		public string	FileName = "Recipe.rp";
		private Vallera.DalmeRio.UI.IOutputPad _outputPad = null;
		private ResourceManager _RM = null;

		public FunImportRecipe(SF_FunctionButton source) : base(source)
		{
		}
		public override Control GetPropertyPanel()
		{
			ImportRecipePanel panel = new ImportRecipePanel();
			panel.Project		= this.Button.DesignerHost.Project;
			panel.PropFunction  = this;
			panel.RedrawAllContent();
			panel.UpdateData();
			return panel;
		}
		public  override void  OnSaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			// Layout is Int32 version, Boolean flag, String name; OnLoadFromStream reads them back
			// in this order.
			writer.Write(2000);//Version

			writer.Write(ActionFlag);
			writer.Write(FileName);
		}
		public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int Version = reader.ReadInt32();
			

			ActionFlag = reader.ReadBoolean();
			FileName = reader.ReadString();
		}
		//编译接口
		public override void Compiler(BaseComponent c, System.Data.DataSet resData, Stream stream)
		{
			base.Compiler (c, resData, stream);

			BinaryWriter writer = new BinaryWriter(stream);
			// The flag is stored as a 4-byte 0 or 1; Uncompiler reads an Int32 and turns any
			// non-zero value back into true.
			writer.Write(System.Convert.ToInt32(ActionFlag));
			Vallera.DalmeRio.StringProcess.WriteString(writer, FileName);
		}
		public override void Uncompiler(int version, BaseComponent c, System.Data.DataSet resData, Stream stream)
		{
			base.Uncompiler (version, c, resData, stream);
			BinaryReader reader = new BinaryReader(stream);
			ActionFlag = System.Convert.ToBoolean(reader.ReadInt32());
			FileName = Vallera.DalmeRio.StringProcess.ReadString(reader);
		}

		public override bool DataChecked(IProject project)
		{
			// These are the characters Windows forbids in file names, so the name must be a bare
			// file name; e.g. "sub/Recipe.rp" fails on '/' and only the first bad character found
			// is reported.
			char[] invalidChar = new char[]{'\\', '/', ':', '*', '?', '"', '<', '>', '|'};
			IPropertyService ps= (IPropertyService)ServiceManager.GetService("PropertyService");
			string strRM = "Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_"
				+ ServiceManager.WorkbenchService.UiLanguage;
			
			this._RM = new ResourceManager(strRM, this.GetType().Assembly);

			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			this._outputPad = (IOutputPad)ws.PadViewManager.FindViewByID("OutputPad");

			if (this.FileName == "")
			{
				string strError = string.Format(this._RM.GetString("Msg16"), this.Button.Name);
				this._outputPad.Message(new Vallera.DalmeRio.ComponentErrorMessage(strError, project, this.Button.GetScreen(), this.Button));
				return false;
			}
			else
			{
				foreach (char c in invalidChar)
				{
					if (FileName.IndexOf(c) >= 0)
					{
						string strError = string.Format(this._RM.GetString("Msg17"), this.Button.Name);
						this._outputPad.Message(new Vallera.DalmeRio.ComponentErrorMessage(strError, project, this.Button.GetScreen(), this.Button));
						return false;
					}
				}
			}
			
			return true;
		}
	}
}
