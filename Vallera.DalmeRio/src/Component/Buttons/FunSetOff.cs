/*
 * Implements a button function built around one write tag of the Bit type and a boolean
 * ActionFlag. The same two values travel through every path: saving and loading the project
 * stream, compiling to binary with the tag as a table index, and uncompiling back to a Guid and
 * name. DataChecked reports a missing or string-typed variable to the output pad. EnumerateTag,
 * Search and GetHint use the tag for reference lists, search results and a short designer label.
 */
using System;
using System.IO;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component.Buttons
{
    [Serializable]
    public class FunSetOff : AbstractFunction
    {
        /// <summary>
        /// Created with SupportDataTypes.Bit in the constructor; its ID Guid is what gets saved,
        /// compiled and searched.
        /// </summary>
        public Prop_Tag PropWriteTag;

        public override Functions FunctionCode
        {
            get { return Functions.SetOff; }
        }

        public FunSetOff(SF_FunctionButton source)
            : base(source)
        {
            this.PropWriteTag = new Prop_Tag(SupportDataTypes.Bit);
        }

        #region Compitable Component
        public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            // Layout is a version int, then ActionFlag, then the tag Guid; OnLoadFromStream reads
            // the same three values in this order.
            writer.Write(2000);
            writer.Write(this.ActionFlag);
            writer.Write(this.PropWriteTag.ID);
        }

        public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            int version = reader.ReadInt32();
            this.ActionFlag = reader.ReadBoolean();
            this.PropWriteTag.ID = reader.ReadGuid();
        }
        #endregion

        #region Interface Function
        public override Control GetPropertyPanel()
        {
            // The panel receives the project and this function before it is redrawn and filled, so
            // it reads its content from this instance.
            SetOffPanel panel = new SetOffPanel();
            panel.Project = this.Button.DesignerHost.Project;
            panel.PropFunction = this;
            panel.RedrawAllContent();
            panel.UpdateData();
            return panel;
        }
        #endregion

        #region Compiler Function
        public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
        {
            // Base data first, then the flag as a 32-bit int and the tag index; Uncompiler reads
            // the same order back.
            base.Compiler(c, resData, stream);
            BinaryWriter w = new BinaryWriter(stream);
            w.Write(Convert.ToInt32(this.ActionFlag));
            // VarGuidToInt turns the tag Guid into an int using resData; Uncompiler maps that int
            // back to a Guid and name through GetTagGuid and GetTagName.
            w.Write(DataConvert.VarGuidToInt(this.PropWriteTag.ID, resData));
        }

        public override void Uncompiler(int version, BaseComponent c, DataSet ds, Stream stream)
        {
            base.Uncompiler(version, c, ds, stream);
            BinaryReader reader = new BinaryReader(stream);
            // Any non-zero int becomes true.
            this.ActionFlag = Convert.ToBoolean(reader.ReadInt32());
            int tablepos = reader.ReadInt32();
            this.PropWriteTag.ID = GetTagGuid(tablepos, ds);
            this.PropWriteTag.Name = GetTagName(tablepos, ds);
        }
        #endregion

        #region Data Checked
        public override bool DataChecked(IProject project)
        {
            // The two checks are exclusive: an unknown variable is reported with Msg5, a
            // string-typed one with Msg12, and any other type passes.
            bool result = true;
            IPropertyService propService = ServiceManager.GetService("PropertyService") as IPropertyService;
            WorkbenchService workbench = ServiceManager.GetService("WorkbenchService") as WorkbenchService;
            IOutputPad output_pad = workbench.PadViewManager.FindViewByID("OutputPad") as IOutputPad;
            VariableManager vmanager = (VariableManager)project.GetManager("VariableManager");
            String ui_language = ServiceManager.WorkbenchService.UiLanguage;
            // The resource base name ends in the current UI language, so messages come from a
            // per-language resource set.
            ResourceManager rsrcmgr = new ResourceManager("Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_" + ui_language, this.GetType().Assembly);
            Variable var = null;

            var = vmanager.GetVariable(this.PropWriteTag.ID);
            if (var == null)
            {
                string message = string.Format(rsrcmgr.GetString("Msg5"), this.Button.Name);
                output_pad.Message(new ComponentErrorMessage(message, project, this.Button.GetScreen(), this.Button));
                result = false;
            }
            else if (var.Type == (int)DataTypes.String)
            {
                string message = string.Format(rsrcmgr.GetString("Msg12"), this.Button.Name, ((DataTypes)var.Type).ToString());
                output_pad.Message(new ComponentErrorMessage(message, project, this.Button.GetScreen(), this.Button));
                result = false;
            }
            return result;
        }
        #endregion

        #region Find Reference
        public override void EnumerateTag(EnumerateTagType type, ArrayList output)
        {
            base.EnumerateTag(type, output);
            // The tag counts as written, so it is listed for every enumeration type except Read.
            if (type != EnumerateTagType.Read)
            {
                output.Add(this.PropWriteTag.ID);
            }
        }

        public override void Search(SearchArgument e, ResourceManager rm, ArrayList outputList)
        {
            base.Search(e, rm, outputList);

            //比對此函數所用的Tag舊ID與新ID是否相符
            if (this.PropWriteTag.ID.ToString() == e.Value)
            {
                // A match adds a single result pointing at the owning button.
                outputList.Add(new SearchResultItem(Button, Button.Name, "", rm.GetString("2-1")));
            }
        }
        #endregion

        public override string GetHint(IProject project)
        {
            VariableManager vmanager = (VariableManager)project.GetManager("VariableManager");
            Variable var = vmanager.GetVariable(this.PropWriteTag.ID);
            // The label always starts with "W: "; the variable name is appended only when it is
            // found, e.g. a variable named Level gives "W: Level".
            string result = "";
            if (var != null) { result += "W: " + var.Name; }
            else { result += "W: "; }
            return result;
        }
    }
}
