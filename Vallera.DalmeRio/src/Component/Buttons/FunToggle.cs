/*
 * Implements the toggle action of a function button, built on one write variable and one read
 * variable. It saves and loads the action flag and those two variable GUIDs in the project format.
 * Compiler turns the GUIDs into integers through resData, and Uncompiler reads them back in the
 * same order. DataChecked, EnumerateTag, Search and GetHint all work from the same two tags.
 * DataChecked also fills an empty write tag with the read tag before validating it.
 */
namespace Vallera.DalmeRio.Component.Buttons
{
    using System;
    using System.Data;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;
    using Vallera.DalmeRio;
    using Vallera.DalmeRio.Compiler;
    using Vallera.DalmeRio.Project.F7000;
    using Vallera.DalmeRio.Property;
    using Vallera.DalmeRio.Service;
    using Vallera.DalmeRio.UI;

    [Serializable]
    public class FunToggle : AbstractFunction
    {
        //===============================================
        // Fields
        //切換寫入值
        public Prop_Tag PropWriteTag;
        //切換讀取值
        public Prop_Tag PropReadTag;

        #region AbstractFunction Properties

        public override Functions FunctionCode { get { return Functions.Toggle; } }

        #endregion

        public FunToggle(SF_FunctionButton source)
            : base(source)
        {
            // Both tags start out typed as Bit.
            PropWriteTag = new Prop_Tag(SupportDataTypes.Bit);
            PropReadTag = new Prop_Tag(SupportDataTypes.Bit);
        }

        #region AbstractFunction Methods

        /// <summary>
        /// Fixed order: a version value, ActionFlag, the write GUID and the read GUID;
        /// OnLoadFromStream reads them in that same order.
        /// </summary>
        public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(2000);
            writer.Write(ActionFlag);
            writer.Write(PropWriteTag.ID);
            writer.Write(PropReadTag.ID);
        }

        public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // The version is read only to move past it; the fields follow in save order.
            int ver = reader.ReadInt32();
            ActionFlag = reader.ReadBoolean();
            PropWriteTag.ID = reader.ReadGuid();
            PropReadTag.ID = reader.ReadGuid();
        }

        public override Control GetPropertyPanel()
        {
            TogglePanel result = new TogglePanel();
            // Project and function are assigned before the panel's redraw and data update calls.
            result.Project = Button.DesignerHost.Project;
            result.PropFunction = this;
            result.RedrawAllContent();
            result.UpdateData();
            return result;
        }
        #endregion

        #region Compiler Components
        /// <summary>
        /// Base data goes first, then the flag as 1 or 0 and each tag GUID converted to an integer
        /// through resData.
        /// </summary>
        public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
        {
            base.Compiler(c, resData, stream);
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(Convert.ToInt32(ActionFlag));
            writer.Write(DataConvert.VarGuidToInt(PropWriteTag.ID, resData));
            writer.Write(DataConvert.VarGuidToInt(PropReadTag.ID, resData));
        }

        /// <summary>
        /// Mirrors Compiler: after the base part, the flag and the two integer tags are read in
        /// write order. Each integer is mapped back to a GUID and a name through ds.
        /// </summary>
        public override void Uncompiler(int version, BaseComponent c, DataSet ds, Stream stream)
        {
            base.Uncompiler(version, c, ds, stream);
            int tag;
            BinaryReader reader = new BinaryReader(stream);
            ActionFlag = Convert.ToBoolean(reader.ReadInt32());
            tag = reader.ReadInt32();
            PropWriteTag.ID = GetTagGuid(tag, ds);
            PropWriteTag.Name = GetTagName(tag, ds);
            tag = reader.ReadInt32();
            PropReadTag.ID = GetTagGuid(tag, ds);
            PropReadTag.Name = GetTagName(tag, ds);
        }
        #endregion

        #region Checked Components
        public override bool DataChecked(Vallera.DalmeRio.Project.IProject project)
        {
            bool result = true;
            IPropertyService ipropService = (IPropertyService)ServiceManager.GetService("PropertyService");
            IWorkbenchService service = (IWorkbenchService)ServiceManager.GetService("WorkbenchService");
            IOutputPad OutputPad = (IOutputPad)service.PadViewManager.FindViewByID("OutputPad");
            VariableManager vManager = (VariableManager)project.GetManager("VariableManager");
            string language = ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager res = new ResourceManager("Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_" + language, GetType().Assembly);
            Variable var = null;
            // The read variable must exist and must not be a String. The message formats receive
            // the button name and, for the type error, the type name.
            var = vManager.GetVariable(PropReadTag.ID);
            if (var == null)
            {
                string msg = String.Format(res.GetString("Msg7"), Button.Name);
                OutputPad.Message(new ComponentErrorMessage(msg, project, Button.GetScreen(), Button));
                result = false;
            }
            else if ( var.Type == (int)DataTypes.String )
            {
                string msg = String.Format(res.GetString("Msg13"), Button.Name, ((DataTypes)var.Type).ToString());
                OutputPad.Message(new ComponentErrorMessage(msg, project, Button.GetScreen(), Button));
                result = false;
            }

            Variable writeVar = null;
            // An empty write tag is replaced by the read tag, so running the check changes the
            // function: afterwards the button writes to the variable it reads.
            if (PropWriteTag.ID == Guid.Empty)
            {
                PropWriteTag.ID = PropReadTag.ID;
            }
            writeVar = vManager.GetVariable(PropWriteTag.ID);
            if (writeVar == null)
            {
                string msg = String.Format(res.GetString("Msg5"), Button.Name);
                OutputPad.Message(new ComponentErrorMessage(msg, project, Button.GetScreen(), Button));
                result = false;
            }
            else if (writeVar.Type == (int)DataTypes.String)
            {
                string msg = String.Format(res.GetString("Msg12"), Button.Name, ((DataTypes)writeVar.Type).ToString());
                OutputPad.Message(new ComponentErrorMessage(msg, project, Button.GetScreen(), Button));
                result = false;
            }
            
            // False if either variable failed; both variables are always checked, so both messages
            // can appear in one run.
            return result;
        }
        #endregion

        /// <summary>
        /// After the base tags, a Read enumeration adds only the read tag, a Write enumeration only
        /// the write tag, and any other type adds both.
        /// </summary>
        public override void EnumerateTag(EnumerateTagType type, System.Collections.ArrayList output)
        {
            base.EnumerateTag(type, output);
            if (type != EnumerateTagType.Read)
                output.Add(PropWriteTag.ID);
            if (type != EnumerateTagType.Write)
                output.Add(PropReadTag.ID);
        }
        /// <summary>
        /// Compares e.Value with the string form of each tag GUID. When both tags match, two result
        /// items are added with different labels from rm.
        /// </summary>
        public override void Search(SearchArgument e, System.Resources.ResourceManager rm, System.Collections.ArrayList outputList)
        {
            base.Search(e, rm, outputList);
            if (PropWriteTag.ID.ToString() == e.Value)
            {
                outputList.Add(new SearchResultItem(Button, Button.Name, "", rm.GetString("4-1")));
            }
            if (PropReadTag.ID.ToString() == e.Value)
            {
                outputList.Add(new SearchResultItem(Button, Button.Name, "", rm.GetString("4-2")));
            }
        }
        #region IComponentHint Members

        /// <summary>
        /// Builds "R: &lt;read name&gt;  W: &lt;write name&gt;" and leaves a name blank when its
        /// variable is not found. For example, a read variable A with no write variable gives "R: A
        /// W: ".
        /// </summary>
        public override string GetHint(Vallera.DalmeRio.Project.IProject project)
        {
            VariableManager vManager = (VariableManager)project.GetManager("VariableManager");
            Variable hintVar = vManager.GetVariable(PropReadTag.ID);
            string MouseHint = "";
            if (hintVar != null)
                MouseHint += ("R: " + hintVar.Name);
            else
                MouseHint += "R: ";

            hintVar = vManager.GetVariable(PropWriteTag.ID);
            if (hintVar != null)
                MouseHint += ("  W: " + hintVar.Name);
            else
                MouseHint += "  W: ";
            return MouseHint;
        }
        #endregion
    }
}
