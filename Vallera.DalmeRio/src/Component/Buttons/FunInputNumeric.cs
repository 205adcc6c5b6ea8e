/*
 * Holds the settings of a function button that lets the user type a number into a write tag,
 * optionally bounded by a minimum and a maximum that each come from a constant or from another
 * tag. OnSaveToStream and OnLoadFromStream keep the design-time settings in the project file.
 * Compiler writes the runtime record and Uncompiler rebuilds the settings from it. Each of those
 * two pairs must read fields in exactly the order they are written. DataChecked reports setup
 * errors to the output pad, and EnumerateTag, Search and GetHint expose the tags the button uses
 * to the rest of the designer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.IO;
using System.Reflection;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Compiler;
using System.Data;
using System.Windows.Forms;
using PropInfo = System.Reflection.PropertyInfo;
using ISControl = System.Windows.Forms.Control;

namespace Vallera.DalmeRio.Component.Buttons
{
	[Serializable()]
	public class FunInputNumeric:AbstractFunction
	{
		#region Overrided source
		public override Functions FunctionCode
		{
			get
			{
				return Functions.InputNumeric;
			}
		}
		#endregion
		#region Public members and Constructor
		/// <summary>
		/// Loaded only from streams of version 2100 or later; for older streams these defaults stay
		/// in place.
		/// </summary>
		public Prop_Keyboard Keyboard = new Prop_Keyboard();
		public Prop_Tag PropWriteTag;
		public bool UseLimit;
		public int MaxValueType; // 0:constant 1:Tag
		public decimal MaxValueConstant;
		public Prop_Tag MaxValueTag;
		public int MinValueType; // 0:constant 1:Tag
		public decimal MinValueConstant;
		public Prop_Tag MinValueTag;
		public int NumericFormat;//0:Dec; 1:Hex; 2:Bin
		/// <summary>
		/// Number of decimal places. Non-string limit constants are multiplied by 10 to this power
		/// when compiled and divided back when uncompiled; e.g. 12.5 with 1 becomes 125.
		/// </summary>
		public int PointPosition;
		/// <summary>
		/// All three tags accept every data type here; DataChecked is where Bit tags and mismatched
		/// limit types are rejected.
		/// </summary>
		public FunInputNumeric(SF_FunctionButton source):base(source)
		{
			PropWriteTag = new Prop_Tag(SupportDataTypes.All);
			MaxValueTag = new Prop_Tag(SupportDataTypes.All);
			MinValueTag = new Prop_Tag(SupportDataTypes.All);
		}
		#endregion
		
		#region Compiler/Uncompiler
		public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			// Format version goes first so OnLoadFromStream can tell whether the trailing Keyboard
			// block is present.
			writer.Write(2100);
			writer.Write(ActionFlag);
			writer.Write(this.PropWriteTag.ID);
			writer.Write(this.UseLimit);
			writer.Write(this.MaxValueType);
			writer.Write(this.MaxValueConstant);
			writer.Write(this.MaxValueTag.ID);
			writer.Write(this.MinValueType);
			writer.Write(this.MinValueConstant);
			writer.Write(this.MinValueTag.ID);
			writer.Write(NumericFormat);
			writer.Write(PointPosition);
			Keyboard.SaveToStream(writer, args);
		}

		public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int version = reader.ReadInt32();
			ActionFlag = reader.ReadBoolean();
			this.PropWriteTag.ID = reader.ReadGuid();
			this.UseLimit = reader.ReadBoolean();
			this.MaxValueType = reader.ReadInt32();
			this.MaxValueConstant = reader.ReadDecimal();
			this.MaxValueTag.ID = reader.ReadGuid();
			this.MinValueType = reader.ReadInt32();
			this.MinValueConstant = reader.ReadDecimal();
			this.MinValueTag.ID = reader.ReadGuid();
			NumericFormat = reader.ReadInt32();
			PointPosition = reader.ReadInt32();
			// Streams written before version 2100 end after PointPosition.
			if(version>=2100)
			{
				Keyboard.LoadFromStream(reader, args);
			}
		}

		/// <summary>
		/// A new panel is built on each call, and Project and PropFunction are assigned before the
		/// two refresh calls so the panel has its data when it draws.
		/// </summary>
		public override ISControl GetPropertyPanel()
		{
			InputNumericPanel panel = new InputNumericPanel();
			panel.Project = this.Button.DesignerHost.Project;
			panel.PropFunction = this;
			panel.RedrawAllContent();
			panel.UpdateData();
			return panel;
		}

		/// <summary>
		/// Appends this function's runtime record after the base record: flags and tag indexes as
		/// Int32, both limits encoded in the write tag's data type, then format, point position and
		/// keyboard settings. Tag GUIDs become indexes through resData.
		/// </summary>
		public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			base.Compiler(c, resData, stream);
			BinaryWriter bw = new BinaryWriter(stream);
			// This is the type of the write tag, not of the limit tags; both limit constants are
			// encoded with it.
			DataTypes type = DataConvert.GetVarDataType(this.PropWriteTag.ID, resData);
			bw.Write(Convert.ToInt32(ActionFlag));
			bw.Write(DataConvert.VarGuidToInt(this.PropWriteTag.ID, resData));
			bw.Write(Convert.ToInt32(this.UseLimit));
			// The constant and the tag index of each limit are both written whatever MaxValueType
			// holds.
			bw.Write(this.MaxValueType);
			// Each limit takes a padding slot plus a constant. The Int32 zero comes before a
			// string constant, while a numeric constant is scaled by PointPosition and followed by
			// 0.0f. Uncompiler reads the slots in this same order.
			if(type==DataTypes.String)
			{
				bw.Write(0);
				CompilerHelper.WriterConstant(bw,type,this.MaxValueConstant);
			}
			else
			{
				CompilerHelper.WriterConstant(bw,type,this.MaxValueConstant*Convert.ToDecimal(Math.Pow(10,this.PointPosition)));
				bw.Write(0.0f);
			}
			bw.Write(DataConvert.VarGuidToInt(this.MaxValueTag.ID, resData));
			bw.Write(this.MinValueType);
			if(type==DataTypes.String)
			{
				bw.Write(0);
				CompilerHelper.WriterConstant(bw,type,this.MinValueConstant);
			}
			else
			{
				CompilerHelper.WriterConstant(bw,type,this.MinValueConstant*Convert.ToDecimal(Math.Pow(10,this.PointPosition)));
				bw.Write(0.0f);
			}
			bw.Write(DataConvert.VarGuidToInt(this.MinValueTag.ID, resData));
			// Decimal writes 0; Hex and every other value write 3.
			switch(this.NumericFormat)
			{
				case 0:bw.Write(0);break;
				case 1:bw.Write(3);break;
				default:bw.Write(3);break;
			}
			bw.Write(this.PointPosition);
			bw.Write((int)Keyboard.Action);
			bw.Write(Keyboard.ScreenNo);
		}
		/// <summary>
		/// Reverses Compiler. Tag indexes map back to GUIDs and names through ds, and the write
		/// tag's type decides how the limit constants were encoded.
		/// </summary>
		public override void Uncompiler(int version, BaseComponent c, DataSet ds, Stream stream)
		{
			base.Uncompiler(version, c, ds, stream);
			BinaryReader br = new BinaryReader(stream);
			int tagIndex;
			DataTypes tagType;
			ActionFlag = Convert.ToBoolean(br.ReadInt32());
			tagIndex =br.ReadInt32();
			this.PropWriteTag.ID = GetTagGuid(tagIndex, ds);
			this.PropWriteTag.Name = GetTagName(tagIndex, ds);
			tagType = GetTagType(tagIndex, ds);
			this.UseLimit = Convert.ToBoolean(br.ReadInt32());
			this.MaxValueType = br.ReadInt32();
			// When the limit is tag-based, the constant slot is skipped as an Int32 plus a Single,
			// and MaxValueConstant keeps its current value.
			if(MaxValueType==0)
			{
				if(tagType==DataTypes.String)
				{
					br.ReadInt32();
					MaxValueConstant = UncompilerHelper.ReadConstant(br,tagType);
				}
				else
				{
					MaxValueConstant = UncompilerHelper.ReadConstant(br,tagType);
					br.ReadSingle();
				}
			}
			else
			{
				br.ReadInt32();
				br.ReadSingle();
			}
			tagIndex = br.ReadInt32();
			this.MaxValueTag.ID = GetTagGuid(tagIndex, ds);
			this.MaxValueTag.Name = GetTagName(tagIndex, ds);
			this.MinValueType = br.ReadInt32();
			if(MinValueType==0)
			{
				if(tagType==DataTypes.String)
				{
					br.ReadInt32();
					MinValueConstant = UncompilerHelper.ReadConstant(br,tagType);
				}
				else
				{
					MinValueConstant = UncompilerHelper.ReadConstant(br,tagType);
					br.ReadSingle();
				}
			}
			else
			{
				br.ReadInt32();
				br.ReadSingle();
			}
			tagIndex = br.ReadInt32();
			this.MinValueTag.ID = GetTagGuid(tagIndex, ds);
			this.MinValueTag.Name = GetTagName(tagIndex, ds);
			
			// Only 0 maps back to decimal and every other code becomes 1, so a Bin setting,
			// compiled as 3, comes back as 1.
			switch(br.ReadInt32())
			{
				case 0:NumericFormat=0;break;
				default:NumericFormat=1;break;
			}
			PointPosition = br.ReadInt32();
			// Scaling is undone here rather than when the constants are read, because
			// PointPosition follows them in the stream; e.g. 125 with PointPosition 1 gives 12.5.
			if(MaxValueType==0 && tagType!=DataTypes.String)
			{
				MaxValueConstant /= Convert.ToDecimal(Math.Pow(10,PointPosition));
			}
			if(MinValueType==0 && tagType!=DataTypes.String)
			{
				MinValueConstant /= Convert.ToDecimal(Math.Pow(10,PointPosition));
			}
			// Records older than version 1009 carry no keyboard settings.
			if(version>=1009)
			{
				Keyboard.Action = (KeyboardAction)br.ReadInt32();
				Keyboard.ScreenNo = br.ReadInt32();
			}
		}
		#endregion

		#region Checked
		/// <summary>
		/// Runs every check instead of stopping at the first failure, posting one message per
		/// problem to the output pad, and returns false if any check failed. Message texts come
		/// from a resource set chosen by the UI language.
		/// </summary>
		public override bool DataChecked(IProject project)
		{
			bool result = true;
			IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			WorkbenchService service = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IOutputPad outPad = (IOutputPad)service.PadViewManager.FindViewByID("OutputPad");
			VariableManager varMgr = (VariableManager)project.GetManager("VariableManager");
			string lang = ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager rm = new ResourceManager
				("Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_"+lang,
				 this.GetType().Assembly);
			Variable variable = null;
			variable = varMgr.GetVariable(this.PropWriteTag.ID);
			// The write tag must exist and must not be a Bit tag.
			if(variable == null)
			{
				string msg = String.Format(rm.GetString("Msg5"), this.Button.Name);
				outPad.Message(new ComponentErrorMessage(msg, project, this.Button.GetScreen(), this.Button));
				result = false;
			}
			else if(variable.Type == (int)DataTypes.Bit)
			{
				string msg = String.Format(rm.GetString("Msg12"), this.Button.Name, (DataTypes)variable.Type);
				outPad.Message(new ComponentErrorMessage(msg, project, this.Button.GetScreen(), this.Button));
				result = false;
			}
						
			// Limit tags are checked only when limits are on and that limit is tag-based. Each one
			// must exist, must not be Bit, and must share the write tag's type; that last test is
			// skipped when the write tag was not found.
			if(UseLimit)
			{
				if(MaxValueType == 1)
				{
					Variable max = null;
					max = varMgr.GetVariable(this.MaxValueTag.ID);
					if(max == null)
					{
						string msg = String.Format(rm.GetString("Msg18"), this.Button.Name);
						outPad.Message(new ComponentErrorMessage(msg, project, this.Button.GetScreen(), this.Button));
						result = false;
					}
					else if(max.Type == (int)DataTypes.Bit)
					{
						string msg = String.Format(rm.GetString("Msg19"), this.Button.Name, (DataTypes)max.Type);
						outPad.Message(new ComponentErrorMessage(msg, project, this.Button.GetScreen(), this.Button));
						result = false;
					}
					else if(variable != null && max.Type != variable.Type)
					{
						string msg = String.Format(rm.GetString("Msg20"), this.Button.Name);
						outPad.Message(new ComponentErrorMessage(msg, project, this.Button.GetScreen(), this.Button));
						result = false;
					}
				}
				if(MinValueType == 1)
				{
					Variable min = null;
					min = varMgr.GetVariable(this.MinValueTag.ID);
					if(min == null)
					{
						string msg = String.Format(rm.GetString("Msg21"), this.Button.Name);
						outPad.Message(new ComponentErrorMessage(msg, project, this.Button.GetScreen(), this.Button));
						result = false;
					}
					else if(min.Type == (int)DataTypes.Bit)
					{
						string msg = String.Format(rm.GetString("Msg22"), this.Button.Name, (DataTypes)min.Type);
						outPad.Message(new ComponentErrorMessage(msg, project, this.Button.GetScreen(), this.Button));
						result = false;
					}
					else if(variable != null && min.Type != variable.Type)
					{
						string msg = String.Format(rm.GetString("Msg23"), this.Button.Name);
						outPad.Message(new ComponentErrorMessage(msg, project, this.Button.GetScreen(), this.Button));
						result = false;
					}
				}
			}
			// A keyboard shown in a window needs ScreenNo to name an existing screen of Dialog
			// type.
			if(Keyboard.Action == KeyboardAction.Window)
			{
				BaseScreen screen = project.Screens.GetScreen(Keyboard.ScreenNo);
				if(screen == null)
				{
					string msg = String.Format(rm.GetString("Msg38"), this.Button.Name);
					outPad.Message(new ComponentErrorMessage(msg, project, this.Button.GetScreen(), this.Button));
					result = false;
				}
				else if(screen.ScreenType != ScreenTypes.Dialog)
				{
					string msg = String.Format(rm.GetString("Msg39"), this.Button.Name);
					outPad.Message(new ComponentErrorMessage(msg, project, this.Button.GetScreen(), this.Button));
					result = false;
				}
			}
			return result;
		}
		
		#endregion
		/// <summary>
		/// After the base entries, adds the write tag for every query except Read, and each
		/// tag-based limit tag for every query except Write.
		/// </summary>
		public override void EnumerateTag(EnumerateTagType type,  ArrayList output)
		{
			base.EnumerateTag(type, output);
			if(type != EnumerateTagType.Read)
			{
				output.Add(this.PropWriteTag.ID);
			}
			if(this.MaxValueType == 1 && type != EnumerateTagType.Write)
			{
				output.Add(this.MaxValueTag.ID);
			}
			if(this.MinValueType == 1 && type != EnumerateTagType.Write)
			{
				output.Add(this.MinValueTag.ID);
			}
		}
		
		/// <summary>
		/// Matches by comparing each tag's GUID string with e.Value. Limit tags count only when
		/// their limit is tag-based, and each match adds its own result.
		/// </summary>
		public override void Search(SearchArgument e,ResourceManager rm,ArrayList outputList)
		{
			base.Search(e, rm, outputList);
			if(PropWriteTag.ID.ToString() == e.Value)
			{
				outputList.Add(new SearchResultItem(this.Button,this.Button.Name,"",rm.GetString("15-1")));
			}
			if(MaxValueType == 1 && MaxValueTag.ID.ToString() == e.Value)
			{
				outputList.Add(new SearchResultItem(this.Button,this.Button.Name,"",rm.GetString("15-2")));
			}
			if(MinValueType == 1 && MinValueTag.ID.ToString() == e.Value)
			{
				outputList.Add(new SearchResultItem(this.Button,this.Button.Name,"",rm.GetString("15-3")));
			}
		}

		/// <summary>
		/// Returns "W: " plus the write tag's name, or just "W: " when the tag is not found.
		/// </summary>
		public override string GetHint(IProject project)
		{
			VariableManager varMgr = (VariableManager)project.GetManager("VariableManager");
			Variable variable = varMgr.GetVariable(this.PropWriteTag.ID);

			string str = "";
			if(variable!=null)
			{
				str = "W: " + variable.Name;
			}
			else
			{
				str += "W: ";
			}
			return str;
			
		}
	}
}
