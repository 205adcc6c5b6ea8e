/*
 * Defines a function that works on a pair of tags, one read and one written, together with
 * complex-state settings and a value-or-LSB mode. It copies itself through AssignTo, saves and
 * loads its settings in the project file, compiles them into a runtime block and reads such a
 * block back. It also validates its tags and reports them to searches and tag enumeration. Each
 * serialized form is read in the exact order it is written, so save and load, and Compiler and
 * Uncompiler, must change together.
 */
namespace Vallera.DalmeRio.Functions
{
	using System;
	using System.Text;
	using System.Data;
	using System.IO;
	using System.Windows.Forms;
	using System.CodeDom;
	using System.Drawing.Design;
	using System.ComponentModel.Design;
	using System.Collections;
	using System.Xml.Serialization;

	using Vallera.DalmeRio.Project;
	using Vallera.DalmeRio.Property;
	using Vallera.DalmeRio.Project.F7000;
	using Vallera.DalmeRio.Service;

	public class ComplexStateFunction : FunctionBase
	{
		public Prop_Tag PropWriteTag;
		public Prop_Tag PropReadTag;
		public Prop_ComplexState PropComplexState;
        public ComplexType PropType = ComplexType.Value;
		public ComplexStateFunction() : base()
		{
            // Both tags are created with SupportDataTypes.NoFloat; DataChecked separately rejects
            // Float and String variables.
            PropWriteTag = new Prop_Tag(SupportDataTypes.NoFloat);
            PropReadTag = new Prop_Tag(SupportDataTypes.NoFloat);
            PropComplexState = new Prop_ComplexState();
            
		}

        /// <summary>
        /// The ID is fixed at 9; the result keys 9-1 and 9-2 used in Search start with the same
        /// number.
        /// </summary>
        public override int ID { get { return 9; } }

        #region IPersistentBase 成员

        /// <summary>
        /// Copies the three property objects into the target's own instances, then the mode, then
        /// lets the base copy its part; the target must be a ComplexStateFunction or the cast
        /// throws.
        /// </summary>
        protected override void AssignTo(FunctionBase obj)
        {
            ComplexStateFunction Func = (ComplexStateFunction)obj;

            PropWriteTag.AssignTo(Func.PropWriteTag);
            PropReadTag.AssignTo(Func.PropReadTag);
            PropComplexState.AssignTo(Func.PropComplexState);

            Func.PropType = PropType;

            base.AssignTo(obj);
        }

        public override FunctionBase Clone()
        {
            ComplexStateFunction Func = new ComplexStateFunction();
            this.AssignTo(Func);
            return Func;
        }
        /// <summary>
        /// Layout: version, write tag GUID, read tag GUID, complex-state block, then mode as int;
        /// LoadFromStream reads in this order.
        /// </summary>
        public override void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(DfnFunction.Project_Infinity);
            writer.Write(PropWriteTag.ID);
            writer.Write(PropReadTag.ID);

            PropComplexState.SaveToStream(writer, args);

            writer.Write((int)PropType);
        }

        public override void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            int version = reader.ReadInt32();
            // Files saved before Project_Infinity carry an extra boolean here, which is read and
            // discarded to keep the later fields aligned.
            if (version < DfnFunction.Project_Infinity)
            {
                reader.ReadBoolean();
            }

            PropWriteTag.ID = reader.ReadGuid();
            PropReadTag.ID = reader.ReadGuid();

            PropComplexState.LoadFromStream(reader, args);

            PropType = (ComplexType)reader.ReadInt32();
        }

        #endregion

        #region IResourceProvider 成员
        public override void Compiler(IProject project, DataSet resData, Stream stream)
        {
            CompileWriter wr = new CompileWriter(stream);
            wr.Write(1000);

            wr.WriteVarID(PropWriteTag.ID, resData);
            wr.WriteVarID(PropReadTag.ID, resData);
            // The runtime flag is 1 for Value and 0 for any other mode.
            if (PropType == ComplexType.Value)
            {
                wr.Write(1);
            }

            else
            {
                wr.Write(0);
            }
            wr.Write(PropComplexState.StateCount);
            wr.Write((int)PropComplexState.StateOrder);
            wr.Write(PropComplexState.UseCyclle);
        }
        public override void Uncompiler(int version, DataSet resData, Stream stream)
        {
            CompileReader rd = new CompileReader(stream);
            DataTypes dataType = DataTypes.Float;
            // The version comes from the stream, replacing the argument passed in.
            version = rd.ReadInt32();
            PropWriteTag.ID = rd.ReadVarID(resData, ref PropWriteTag.Name, ref dataType);
            PropReadTag.ID = rd.ReadVarID(resData, ref PropReadTag.Name, ref dataType);
            // Only 1 maps back to Value; any other number becomes LSB, so every non-Value mode
            // comes back as LSB.
            if (rd.ReadInt32() == 1)
            {
                PropType = ComplexType.Value;
            }
            else
            {
                PropType = ComplexType.LSB;
            }
            PropComplexState.StateCount = rd.ReadInt32();
            PropComplexState.StateOrder = (State)rd.ReadInt32();
            PropComplexState.UseCyclle = rd.ReadBoolean();
        }
        #endregion


        #region IPropertiable 成员

        public override System.Windows.Forms.Control GetPropertyPanel(Project.IProject project)
        {
            ComplexStatePanel panel = new ComplexStatePanel();

            panel.Project = project;
            panel.PropFunction = this;
            panel.RedrawAllContent();
            panel.UpdateData();

            return panel;
        }

        #endregion

        #region IDataChecking 成员

        /// <summary>
        /// Checks the read tag, then the write tag: each must name an existing variable whose type
        /// is neither String nor Float, and each failure adds one message prefixed by the caption.
        /// All failures are collected rather than stopping at the first.
        /// </summary>
        public override bool DataChecked(IProject project, ArrayList outputMessage)
        {
            bool result = true;
            string rmPath = "Vallera.DalmeRio.Project.Functions.ComplexState.";

            string lang = Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
            VariableManager varManager = (VariableManager)project.GetManager("VariableManager");
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(rmPath + lang, GetType().Assembly);

            Variable variable = varManager.GetVariable(PropReadTag.ID);
            string msg;
            if (variable == null)
            {
                msg = "[" + Caption + "]" + rm.GetString("Msg1");
                outputMessage.Add(msg);
                result = false;
            }
            else
            {
                if (variable.Type == (int)DataTypes.String || variable.Type == (int)DataTypes.Float)
                {
                    msg = "[" + Caption + "]" + string.Format(rm.GetString("Msg3"), ((DataTypes)variable.Type).ToString());
                    outputMessage.Add(msg);
                    result = false;
                }
            }

            Variable writeVariable = null;
            // An empty write tag is filled with the read tag's ID, so checking changes the
            // function, and a valid read tag then also passes the write check.
            if (PropWriteTag.ID == Guid.Empty)
            {
                PropWriteTag.ID = PropReadTag.ID;
            }
            writeVariable = varManager.GetVariable(PropWriteTag.ID);
            if (writeVariable == null)
            {
                string msg1 = "[" + Caption + "]" + rm.GetString("Msg0");
                outputMessage.Add(msg1);
                result = false;
            }
            else
            {
                if (writeVariable.Type == (int)DataTypes.String || writeVariable.Type == (int)DataTypes.Float)
                {
                    string msg1 = "[" + Caption + "]" + string.Format(rm.GetString("Msg2"), ((DataTypes)writeVariable.Type).ToString());
                    outputMessage.Add(msg1);
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Read adds only the read tag and Write adds only the write tag; any other type adds both,
        /// after the base's tags.
        /// </summary>
        public override void EnumerateTag(EnumerateTagType type, ArrayList output)
        {
            base.EnumerateTag(type, output);
            if (type != EnumerateTagType.Read )
            {
                output.Add(PropWriteTag.ID);
            }
            if ( type != EnumerateTagType.Write )
            {
                output.Add(PropReadTag.ID);
            }
        }

        #endregion

        #region ISearchable 成员
        public override void Search(SearchArgument e, System.Resources.ResourceManager rm, ArrayList outputList)
        {
            base.Search(e, rm, outputList);
            // Matches by comparing each tag GUID's string form with the search value, adding one
            // result per matching tag with its own resource text.
            if (PropWriteTag.ID.ToString() == e.Value)
            {
                outputList.Add(new SearchResultItem(null, "", "", rm.GetString("9-1")));
            }
            if (PropReadTag.ID.ToString() == e.Value)
            {
                outputList.Add(new SearchResultItem(null, "", "", rm.GetString("9-2")));
            }
        }
        #endregion
    }

}
