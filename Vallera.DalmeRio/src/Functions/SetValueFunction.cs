/*
 * Describes a step that writes a fixed decimal constant into one tag, whose allowed types are
 * limited to digital, integer, float and text. The tag and the constant move through cloning, the
 * property panel, persistence, compilation and validation. At compile time the constant is encoded
 * according to the tag's data type as found in resData. Uncompiler decodes it using the type
 * reported while resolving the tag, so both sides depend on the tag resolving to the same type.
 * Tag enumeration and search report the tag as a write target.
 */
using System.IO;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using System.Data;

using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// Summary description for SetValueFunction.
	/// </summary>
	public class SetValueFunction : FunctionBase
	{
		/// <summary>
		/// Persisted and compiled only by its ID.
		/// </summary>
		public Prop_Tag PropWriteTag;
		/// <summary>
		/// Kept as a decimal whatever the tag's type, and converted only when compiled.
		/// </summary>
		public decimal Constant;

		// Create Instance
		public SetValueFunction() 
		{
			// The combined flags limit which data types the tag may have.
			this.PropWriteTag = new Prop_Tag(SupportDataTypes.Digital | 
				SupportDataTypes.Integer | 
				SupportDataTypes.Float | 
				SupportDataTypes.Text);
		}
		
		#region FunctionBase implement

		public override int ID
		{
			get{return 7;}
		}

		protected override void AssignTo(FunctionBase obj)
		{
			SetValueFunction func = (SetValueFunction)obj;
			this.PropWriteTag.AssignTo(func.PropWriteTag);
			// The decimal is a value type, so plain assignment copies it.
			func.Constant = this.Constant;
			base.AssignTo (obj);
		}

		public override FunctionBase Clone()
		{
			SetValueFunction func = new SetValueFunction();
			this.AssignTo(func);
			return func;
		}

		public override Control GetPropertyPanel(IProject project)
		{
			SetValuePanel panel = new SetValuePanel();
			panel.Project = project;
			panel.PropFunction = this;
			panel.RedrawAllContent();
			panel.UpdateData();
			return panel;
		}

		public override void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(DfnFunction.Project_Infinity);
			// Only the tag ID is saved, not its name; LoadFromStream reads it back as a Guid at
			// the same position, followed by the constant.
			writer.Write(this.PropWriteTag.ID);
			writer.Write(this.Constant);
		}

		public override void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int version = reader.ReadInt32();
			if(version < DfnFunction.Project_Infinity)
				reader.ReadBoolean(); // IsCreate
			this.PropWriteTag.ID = reader.ReadGuid();
			this.Constant = reader.ReadDecimal();
		}

		#endregion

		public override void Compiler(IProject project, DataSet resData, Stream stream) 
		{
			CompileWriter writer = new CompileWriter(stream);
			// write version
			writer.Write(1000);

			// write write tag
			writer.WriteVarID(this.PropWriteTag.ID,resData);
			// The encoding of the constant depends on the tag's type in resData, so the same
			// Constant can compile differently for tags of different types.
			DataTypes type = DataConvert.GetVarDataType(this.PropWriteTag.ID,resData);
			writer.WriteConstant(type,this.Constant);
		}

		public override void Uncompiler(int version, DataSet resData, Stream stream) 
		{
			CompileReader reader = new CompileReader(stream);

			// read version
			version = reader.ReadInt32();
			// Int is only a starting value; ReadVarID receives it by ref together with the tag
			// name.
			DataTypes dataType = DataTypes.Int;

			// read write tag
			this.PropWriteTag.ID = reader.ReadVarID(resData, ref this.PropWriteTag.Name, ref dataType);
			// ReadConstant decodes with whatever type ReadVarID left in dataType, matching how
			// Compiler chose the encoding.
			this.Constant= reader.ReadConstant(dataType);

		}

		#region DataCheck

		public override bool	DataChecked(IProject project, ArrayList outputMessage)
		{
			bool checkResult = true;
			string PathAndPrefix = "Vallera.DalmeRio.Project.Functions.SetValue.";
			string lanCode = ServiceManager.WorkbenchService.UiLanguage;

			VariableManager varMgr = (VariableManager) project.GetManager("VariableManager");
			ResourceManager rm = 
				new ResourceManager(PathAndPrefix + lanCode, this.GetType().Assembly);

			// Only the tag is validated; the constant is not range-checked against the tag type
			// here.
			Variable var = varMgr.GetVariable(this.PropWriteTag.ID);
			if(var == null)
			{
				string strMsg = "[" + this.Caption + "]" +
					rm.GetString("Msg0");
				outputMessage.Add(strMsg);
				checkResult = false;
			}
			else if (var.Type == (int)DataTypes.REFFERENCE)
			{
				string strMsg = "[" + this.Caption + "]" +
					string.Format(
					rm.GetString("Msg1"),
					((DataTypes)var.Type).ToString());
				outputMessage.Add(strMsg);
				checkResult = false;
			}

			return checkResult;
		}
		#endregion //DataCheck

		#region Search
		/// <summary>
		/// 為了搜尋功能所存在的函式
		/// </summary>
		public override void EnumerateTag(EnumerateTagType type, 
									ArrayList output)
		{

			base.EnumerateTag (type, output);

			// The tag is listed for every enumeration type except Read.
			if (type != EnumerateTagType.Read)
			{
				output.Add(this.PropWriteTag.ID);
			}
		}
		
		/// <summary>
		/// 為了Search/Replace功能所存在的函式
		/// </summary>
		public override void Search(SearchArgument e, 
									ResourceManager rm,
									ArrayList outputList)
		{
			base.Search (e, rm, outputList);

			// No search type filter is applied here: any search whose value equals the tag ID's
			// string form matches.
			string strKey = e.Value;

			if (this.PropWriteTag.ID.ToString() == strKey)
			{
				outputList.Add(new SearchResultItem(null, "","",rm.GetString("7-1")));
			}
		}
		#endregion //Search
	}
}
