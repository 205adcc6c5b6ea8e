/*
 * Implements the momentary action of a function button, holding one write tag and an action flag
 * and carrying them through two formats. Project persistence writes a 2000 marker, the flag and
 * the tag GUID. Compiler and Uncompiler write and read the flag as an Int32 and the tag as an
 * integer id mapped through the resource DataSet, each after the base class part. DataChecked,
 * EnumerateTag, Search and GetHint all work from the same PropWriteTag.ID.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component.Buttons
{
    public class FunMomentary : AbstractFunction
    {
        #region 属性
        /// <summary>
        /// 点动动作写标签
        /// </summary>
        public Prop_Tag PropWriteTag;
        /// <summary>
        /// 功能码
        /// </summary>
        public override Functions FunctionCode
        {
            get { return Functions.Momentary; }
        }
        #endregion

        #region 构造函数
        public FunMomentary(SF_FunctionButton source): base(source) 
        {
            // Any data type is accepted here; float tags are rejected later by DataChecked
            // instead.
            PropWriteTag = new Prop_Tag(SupportDataTypes.All);
        }
        #endregion

        #region IPersistentObject 成员
        public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            // The leading 2000 is a marker that OnLoadFromStream reads and discards, so these
            // writes and the reads there must stay in the same order.
            writer.Write(2000);
            writer.Write(ActionFlag);
            writer.Write(PropWriteTag.ID);
        }

        public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            reader.ReadInt32();

            ActionFlag = reader.ReadBoolean();
            PropWriteTag.ID = reader.ReadGuid();
        }
        #endregion

        /// <summary>
        /// Builds a new panel on every call, bound to the button's project and to this function,
        /// and fills it before returning.
        /// </summary>
        public override Control GetPropertyPanel()
        {
            MomentaryPanel panelPropMomentary = new MomentaryPanel();
            panelPropMomentary.Project = Button.DesignerHost.Project;
            panelPropMomentary.PropFunction = this;
            panelPropMomentary.RedrawAllContent();
            panelPropMomentary.UpdateData();
            return panelPropMomentary;
        }

        #region 编译解编
        public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
        {
            // The base part comes first, and Uncompiler reads it back with its base call in the
            // same position.
            base.Compiler(c, resData, stream);
            //写入动作
            BinaryWriter writer = new BinaryWriter(stream);
            // The flag is stored as 0 or 1, and the tag GUID is replaced by its integer id from
            // resData.
            writer.Write(Convert.ToInt32(this.ActionFlag));
            writer.Write(DataConvert.VarGuidToInt(PropWriteTag.ID, resData));
        }

        public override void Uncompiler(Int32 version, BaseComponent c, DataSet ds, Stream stream)
        {
            base.Uncompiler(version, c, ds, stream);
            //读取动作
            BinaryReader reader = new BinaryReader(stream);
            // Any nonzero value becomes true. The id is then resolved back to a GUID and name
            // through ds.
            this.ActionFlag = Convert.ToBoolean(reader.ReadInt32());
            Int32 varID;
            varID = reader.ReadInt32();
            this.PropWriteTag.ID = this.GetTagGuid(varID, ds);
            this.PropWriteTag.Name = this.GetTagName(varID, ds);
        }
        #endregion

        #region IValidationSave 成员
        /// <summary>
        /// A missing tag posts Msg5 and a float tag posts Msg12. The type check runs only when the
        /// tag exists, and either failure makes the method return false.
        /// </summary>
        public override bool DataChecked(IProject project)
        {
            bool ret = true;
            IPropertyService ps = ServiceManager.GetService("PropertyService") as IPropertyService;
            WorkbenchService ws = ServiceManager.GetService("WorkbenchService") as WorkbenchService;
            IOutputPad outPad = ws.PadViewManager.FindViewByID("OutputPad") as IOutputPad;
            VariableManager varManager = project.GetManager("VariableManager") as VariableManager;

            string res = ServiceManager.WorkbenchService.UiLanguage;
            // The resource set name ends with the current UI language, so the message texts follow
            // the workbench language.
            ResourceManager rm = new ResourceManager("Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_" + res, this.GetType().Assembly);
            Variable variable;

            //写执行标签检查
            variable = varManager.GetVariable(this.PropWriteTag.ID);
            if (variable == null)
            {                
                string message=string.Format( rm.GetString("Msg5"),Button.Name );
                outPad.Message(new ComponentErrorMessage(message, project, Button.GetScreen(), Button));
                ret = false;
            }
            else
            {
                //操作数类型
                if (variable.Type == (int)DataTypes.Float)
                {
                    string message = string.Format(rm.GetString("Msg12"), Button.Name, ((DataTypes)variable.Type).ToString());
                    outPad.Message(new ComponentErrorMessage(message, project, Button.GetScreen(), Button));
                    ret = false;
                }
            }
            return ret;
        }
        #endregion

        #region IEnumerateTag 成员
        /// <summary>
        /// The write tag is listed for every enumeration type except Read, after whatever the base
        /// adds.
        /// </summary>
        public override void EnumerateTag(EnumerateTagType type, ArrayList output)
        {
            base.EnumerateTag(type, output);
            if (type != EnumerateTagType.Read)
            {
                output.Add(this.PropWriteTag.ID);
            }
        }
        #endregion

        #region 搜索
        public override void Search(SearchArgument e, ResourceManager rm, ArrayList outputList)
        {
            base.Search(e, rm, outputList);
            // Compares against the GUID's default string form, lowercase with hyphens, so e.Value
            // must be in exactly that format to match.
            if (this.PropWriteTag.ID.ToString() == e.Value)
            {
                outputList.Add(new SearchResultItem(Button, Button.Name, "", rm.GetString("3-1")));
            }
        }
        #endregion

        #region 查看组件详细
        public override string GetHint(IProject project)
        {
            VariableManager tags = project.GetManager("VariableManager") as VariableManager;
            Variable tag = tags.GetVariable(this.PropWriteTag.ID);
            string str = "";

            // An unresolved tag still yields the W: prefix, with an empty name.
            if (tag != null)
                str = str + "W: " + tag.Name;
            else
                str = str + "W: ";
            return str;
        }
        #endregion
    }
}
