/*
 * Button function that exports a recipe to the file named in FileName, which defaults to
 * "Recipe.rp". The design stream stores version 2000, ActionFlag and FileName. The compiled stream
 * stores ActionFlag as an Int32 followed by FileName, and Uncompiler reads them back in that
 * order. DataChecked rejects an empty file name or one that contains path-illegal characters.
 */
using System;
using Vallera.DalmeRio.Project;
using System.Windows.Forms;
using Vallera.DalmeRio.Project.F7000;
using System.IO;
using System.Data;
using Vallera.DalmeRio;
using System.Resources;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component.Buttons
{
	public class FunExportRecipe:AbstractFunction
	{
        private IOutputPad _outputPad = null;
        private ResourceManager _RM = null;
		public override Functions FunctionCode
		{
			get{
				return Functions.ExportRecipe;
			}
		}

        public string FileName = "Recipe.rp";
		public FunExportRecipe(SF_FunctionButton source):base(source)
		{
		}

		/// <summary>
		/// Builds a new panel on every call and gives it the project and this function before it
		/// redraws its text and loads its values.
		/// </summary>
		public override System.Windows.Forms.Control GetPropertyPanel()
		{
			ExportRecipePanel panel;
						
			panel=new ExportRecipePanel();

			// Init value
			panel.Project=Button.DesignerHost.Project;
			panel.PropFunction=this;
			panel.RedrawAllContent();
			panel.UpdateData();

			return panel;
		}

		public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
		{
            // The version number is written first and read first, which keeps the stream layout
            // aligned with OnLoadFromStream.
            writer.Write(2000);
            writer.Write(ActionFlag);
            writer.Write(FileName);
		}

		public override void OnLoadFromStream(PersistentReader reader,PersistentArgs args)
		{
            // Reads the fields in the same order that OnSaveToStream writes them.
            int version = reader.ReadInt32();
            ActionFlag=reader.ReadBoolean();
            FileName = reader.ReadString();
		}


		public override void Compiler(BaseComponent c,System.Data.DataSet resData,Stream stream)
		{
			base.Compiler(c,resData,stream);

			BinaryWriter writer=new BinaryWriter(stream);

			// The flag is written as a four-byte integer, 1 for true and 0 for false.
			writer.Write(System.Convert.ToInt32(ActionFlag));

            StringProcess.WriteString(writer, FileName);
		}

		public override void Uncompiler(int version,BaseComponent c,System.Data.DataSet resData,Stream stream)
		{
			base.Uncompiler(version,c,resData,stream);

			BinaryReader reader=new BinaryReader(stream);

			// Any nonzero integer loads as true.
			ActionFlag=System.Convert.ToBoolean(reader.ReadInt32());

            FileName = StringProcess.ReadString(reader);
		}
        public override bool DataChecked(IProject project)
        {
            // These are the separators and wildcard characters that Windows forbids in file names.
            // A name such as "a/b.rp" fails with Msg17.
            char[] CharsetNotAllowedInPath = { '\\', '/', ':', '*', '?', '\"', '<', '>', '|' };
            //多國語系
            string LanguagePath = ServiceManager.WorkbenchService.UiLanguage;
            _RM = new ResourceManager("Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_" + LanguagePath, this.GetType().Assembly);

            WorkbenchService _ws = (WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");
            _outputPad = (Vallera.DalmeRio.UI.IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad");

            // An empty name fails with Msg16 before the character scan runs. Only the first
            // failure is reported, because each failure returns immediately.
            if (this.FileName == "")
            {
                string s = string.Format(this._RM.GetString("Msg16"), Button.Name);
                ComponentErrorMessage message = new ComponentErrorMessage(s, project, this.Button.GetScreen(), this.Button);
                this._outputPad.Message(message);
                return false;
            }
            foreach(char ch in CharsetNotAllowedInPath)
            {
                if (this.FileName.IndexOf(ch) >= 0)
                {
                    string s = string.Format(this._RM.GetString("Msg17"), Button.Name);
                    ComponentErrorMessage message = new ComponentErrorMessage(s, project, this.Button.GetScreen(), this.Button);
                    this._outputPad.Message(message);
                    return false;
                }
            }
            return true;
        }
	}
}
