/*
 * Jog button function holding a variable to read, a variable to write, a limit and an interval. At
 * design time the tags are GUIDs; Compiler converts them through DataConvert.VarGuidToInt, and
 * Uncompiler reads them back as Int32 values and maps them to GUIDs and names. DataChecked fills
 * an empty write tag with the read tag and requires both tags to be non-bit, non-float variables
 * of the same type. Compiler picks the limit's encoding from the write tag, while Uncompiler
 * decodes it by the read tag's type, so the two agree only when that check holds. EnumerateTag,
 * Search and GetHint expose both tags to tag listing, search and hints.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Collections;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project.F7000;
using F7000 = Vallera.DalmeRio.Project.F7000;
using System.Data;


namespace Vallera.DalmeRio.Component.Buttons
{
	public class FunJog : AbstractFunction
	{

		public Prop_Tag PropWriteTag;
		public Prop_Tag	PropReadTag;
		/// <summary>
		/// Both values are decimals at design time; compiling turns Limit into the write tag's
		/// encoding and Interval into a rounded Int32.
		/// </summary>
		public decimal Limit;
		public decimal Interval;

		public override Functions FunctionCode
		{
			get { return Functions.Jog; }
		}

		public FunJog(SF_FunctionButton source) : base(source)
		{
			PropWriteTag = new Prop_Tag((SupportDataTypes)126);
			PropReadTag = new Prop_Tag((SupportDataTypes)126);
		}

		public  override void  OnSaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);//Version

			writer.Write(ActionFlag);
			writer.Write(PropWriteTag.ID);
			writer.Write(PropReadTag.ID);
			writer.Write(Limit);
			writer.Write(Interval);
		}

		public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int Version = reader.ReadInt32();


			ActionFlag = reader.ReadBoolean();
			PropWriteTag.ID = reader.ReadGuid();
			PropReadTag.ID = reader.ReadGuid();
			Limit = reader.ReadDecimal();
			Interval = reader.ReadDecimal();
		}

		//属性面板
		public override Control GetPropertyPanel()
		{
			JogPanel panel = new JogPanel();
			panel.PropFunction = this;
			panel.RedrawAllContent();
			panel.UpdateData();
			return panel;
		}

		//编译接口
		public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			base.Compiler (c, resData, stream);
			// 写 数据格式
			DataTypes type = DataConvert.GetVarDataType(PropWriteTag.ID, resData);

			BinaryWriter writer = new BinaryWriter(stream);
			// Compiled layout after the base data is: flag as Int32, write-tag id, read-tag id,
			// 4-byte limit, Int32 interval. Uncompiler reads these in the same order.
			writer.Write(System.Convert.ToInt32(ActionFlag));
			writer.Write(DataConvert.VarGuidToInt(PropWriteTag.ID, resData));
			writer.Write(DataConvert.VarGuidToInt(PropReadTag.ID, resData));

			//limit
			WriterConstant(writer, type, this.Limit);

			// Convert.ToInt32 rounds halves to even, so an interval of 2.5 is stored as 2 and 3.5
			// as 4.
			writer.Write(System.Convert.ToInt32(this.Interval));
		}
		public override void Uncompiler(int version, BaseComponent c, DataSet ds, Stream stream)
		{
			base.Uncompiler (version, c, ds, stream);
			BinaryReader reader = new BinaryReader(stream);
			this.ActionFlag = System.Convert.ToBoolean(reader.ReadInt32());
			int id;
			id = reader.ReadInt32();
			this.PropWriteTag.ID = GetTagGuid(id, ds);
			this.PropWriteTag.Name = GetTagName(id, ds);


			id = reader.ReadInt32();		
			this.PropReadTag.ID = GetTagGuid(id, ds);
			this.PropReadTag.Name = GetTagName(id, ds);
			// Signedness of the limit comes from the read tag; DataChecked requires this type to
			// match the write tag's type, which chose the encoding.
			DataTypes tagType = GetTagType(id, ds);
		
			// Signed types store the limit as Int32, so -5 reads back as -5; other types store it
			// as UInt32, so 4294967295 stays positive instead of becoming -1.
			if ((tagType & DataTypes.Signed) == DataTypes.Signed)
			{
				this.Limit = System.Convert.ToDecimal(reader.ReadInt32());
			}
			else
			{
				this.Limit = System.Convert.ToDecimal(reader.ReadUInt32());
			}

			this.Interval = System.Convert.ToDecimal(reader.ReadInt32());
		}

		//检查
		public override bool DataChecked(IProject project)
		{
			// Every check runs even after a failure, so all problems are reported together; result
			// only records whether any check failed.
			bool result = true;
			IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IOutputPad outPad = (IOutputPad)ws.PadViewManager.FindViewByID("OutputPad");
			F7000.VariableManager vMgr = (F7000.VariableManager)project.GetManager("VariableManager");

			string ui = ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager rm = new ResourceManager(
				"Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_" + ui, this.GetType().Assembly);
			F7000.Variable varObj = null;

			//检查 ReadTag
			varObj = vMgr.GetVariable(this.PropReadTag.ID);
			if (varObj == null)
			{
				string strError = string.Format(rm.GetString("Msg7"), this.Button.Name);
				outPad.Message(new Vallera.DalmeRio.ComponentErrorMessage(strError, project, this.Button.GetScreen(), this.Button));
				result = false;
			}
			else if (varObj.Type == (int)DataTypes.Bit || varObj.Type == (int)DataTypes.Float)
			{
				string strError = string.Format(
					rm.GetString("Msg12"), 
					this.Button.Name, ((DataTypes)varObj.Type).ToString());
				outPad.Message(new Vallera.DalmeRio.ComponentErrorMessage(strError, project, this.Button.GetScreen(), this.Button));
				result = false;
			}


			//检查 WriteTag
			varObj = null;

			// An unset write tag is made equal to the read tag, so the button writes back to the
			// variable it reads; this changes the stored ID, not just the check.
			if (this.PropWriteTag.ID == Guid.Empty)
			{
				this.PropWriteTag.ID = this.PropReadTag.ID;
			}

			varObj = vMgr.GetVariable(this.PropWriteTag.ID);
			if (varObj == null)
			{
				string strError = string.Format(rm.GetString("Msg5"), this.Button.Name);
				outPad.Message(new Vallera.DalmeRio.ComponentErrorMessage(strError, project, this.Button.GetScreen(), this.Button));
				result = false;
			}
			else if (varObj.Type == (int)DataTypes.Bit || varObj.Type == (int)DataTypes.Float)
			{
				string strError = string.Format(
					rm.GetString("Msg12"), 
					this.Button.Name, ((DataTypes)varObj.Type).ToString());
				outPad.Message(new Vallera.DalmeRio.ComponentErrorMessage(strError, project, this.Button.GetScreen(), this.Button));
				result = false;
			}


			//类型一致性检查
			if (vMgr.GetVariable(this.PropReadTag.ID) != null
				&& vMgr.GetVariable(this.PropWriteTag.ID) != null)
			{
				if (vMgr.GetVariable(this.PropReadTag.ID).Type != vMgr.GetVariable(this.PropWriteTag.ID).Type)
				{
					string strError = string.Format(rm.GetString("Msg15"), 
						this.Button.Name, ((DataTypes)vMgr.GetVariable(this.PropReadTag.ID).Type).ToString());
					outPad.Message(new Vallera.DalmeRio.ComponentErrorMessage(strError, project, this.Button.GetScreen(), this.Button));
					result = false;
				}
			}

			return result;
		}

		#region private

		/// <summary>
		/// Encodes the limit in 4 bytes. Float is written as a single, unsigned types are clamped
		/// and written as UInt32, and signed types are clamped and written as Int32. E.g. Byte with
		/// 300 writes 255, Word with -7 writes 0, and Char with -200 writes -128. The clamp also
		/// keeps Convert within range for the DWord and Long cases.
		/// </summary>
		private void WriterConstant(BinaryWriter writer, DataTypes type, decimal value)
		{
			if (type == DataTypes.Float)
			{
				writer.Write(System.Convert.ToSingle(value));
				return;
			}

			if ((type & DataTypes.Signed) == DataTypes.None)
			{
				switch (type)
				{
					case DataTypes.Byte :
						if (value < 0) value = 0;
						if (value > byte.MaxValue) value = byte.MaxValue;
						break;
					case DataTypes.Word :
						if (value < 0) value = 0;
						if (value > UInt16.MaxValue) value = UInt16.MaxValue;
						break;
					case DataTypes.DWord :
						if (value < 0) value = 0;
						if (value > UInt32.MaxValue) value = UInt32.MaxValue;
						break;
				}

				
				writer.Write(System.Convert.ToUInt32(value));
			}
			else
			{
				switch (type)
				{
					case DataTypes.Char :
						if (value < sbyte.MinValue) value = sbyte.MinValue;
						if (value > sbyte.MaxValue) value = sbyte.MaxValue;
						break;
					case DataTypes.Int :
						if (value < Int16.MinValue) value = Int16.MinValue;
						if (value > Int16.MaxValue) value = Int16.MaxValue;
						break;
					case DataTypes.Long :
						if (value < Int32.MinValue) value = Int32.MinValue;
						if (value > Int32.MaxValue) value = Int32.MaxValue;
						break;
				}
				writer.Write(System.Convert.ToInt32(value));
			}
		}
		#endregion

		#region 编译系统扩展接口

		public override void EnumerateTag(EnumerateTagType type, ArrayList output)
		{
			// Read lists only the read tag, Write only the write tag, and any other kind lists
			// both; an unset tag is listed as Guid.Empty.
			base.EnumerateTag(type, output);

			if (type != EnumerateTagType.Read)
				output.Add(this.PropWriteTag.ID);
			if (type != EnumerateTagType.Write)
				output.Add(this.PropReadTag.ID);
		}

		public override void Search(SearchArgument e, System.Resources.ResourceManager rm, ArrayList outputList)
		{
			base.Search(e, rm, outputList);
			// Matches the GUID's default string form (lowercase and hyphenated) exactly, so a
			// search value in another format or case does not match.
			if (this.PropWriteTag.ID.ToString() == e.Value)
			{
				outputList.Add(new SearchResultItem(this.Button, this.Button.Name, "", rm.GetString("8-1")));
			}
			if (this.PropReadTag.ID.ToString() == e.Value)
			{
				outputList.Add(new SearchResultItem(this.Button, this.Button.Name, "", rm.GetString("8-2")));
			}
		}

		/// <summary>
		/// Builds e.g. "R: Speed  W: Speed"; a missing variable leaves its name blank but keeps its
		/// label.
		/// </summary>
		public override string GetHint(IProject project)
		{
			F7000.VariableManager vMgr = (F7000.VariableManager)project.GetManager("VariableManager");
			
			F7000.Variable var = vMgr.GetVariable(this.PropReadTag.ID);
			string str = "";
			if (var != null)
			{
				str = str + "R: " + var.Name;
			}
			else
			{
				str += "R: ";
			}

			var = vMgr.GetVariable(this.PropWriteTag.ID);

			if (var != null)
			{
				str = str + "  W: " + var.Name;
			}
			else
			{
				str += "  W: ";
			}
			return str;
		}
		#endregion
	}
}
