/// <summary>
/// 輸入數字
/// 此功能可將資料輸入到 PLC 
/// 數值型態 : 整數 / 浮點數
/// 輸入限制 : 指定數值
/// </summary>
/// 
using System;
using System.ComponentModel;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;


using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// Writes a numeric value to a tag. Optional minimum and maximum limits each come from either a
	/// constant or another tag, and a keyboard action can go with the input. The same fields are
	/// carried through designer save/load, compiled output and its reverse.
	/// </summary>
	public class InputNumericFunction : FunctionBase
	{
		#region Property
		/// <summary>
		/// 寫入元件位置
		/// </summary>
		public Prop_Tag PropWriteTag;
		/// <summary>
		/// 使用最大最小值限制(有些地方已經有限制最大最小值，也就不需要再做限制)
		/// </summary>
		public bool UseLimit = false;
		/// <summary>
		/// 格式
		/// 0:整數and浮點數
		/// 1:浮點數
		/// </summary>
		public int NumericFormat = 0;
		/// <summary>
		/// 小數點位置
		/// </summary>
		public int PointPosition = 0;
		/// <summary>
		/// 最大值底數,0:常數 1:tag
		/// </summary>
		public int MaxValueType = 0;
		/// <summary>
		/// 最大值常數
		/// </summary>
		public decimal MaxValueConstant;
		/// <summary>
		/// 最大值tag
		/// </summary>
		public Prop_Tag		MaxValueTag;
		/// <summary>
		/// 最小值底數,0:常數 1:tag
		/// </summary>
		public int	MinValueType = 0;
		/// <summary>
		/// 最小值常數
		/// </summary>
		public decimal	MinValueConstant = 0;
		/// <summary>
		/// 最小值tag
		/// </summary>
		public Prop_Tag MinValueTag;
		/// <summary>
		/// 鍵盤動作
		/// </summary>
		public Prop_Keyboard Keyboard;
	

		#endregion

		#region Constructor
		/// <summary>
		/// All three tags and the keyboard are created up front, so AssignTo and the load methods
		/// can write into them without null checks.
		/// </summary>
		public InputNumericFunction()
		{			
			PropWriteTag = new Prop_Tag(SupportDataTypes.All);
			MaxValueTag = new Prop_Tag(SupportDataTypes.All);
			MinValueTag = new Prop_Tag(SupportDataTypes.All);
			Keyboard = new Prop_Keyboard();
		}

		#endregion

		#region Method


		#region ID
		public override int ID
		{
			get
			{
				return 21;
			}
		}
		#endregion

		#region Assignment
		protected override void AssignTo(FunctionBase obj)
		{
			InputNumericFunction inputNumericFuntion = (InputNumericFunction)obj;

			// Tags are copied into the target's own Prop_Tag instances rather than shared. The
			// keyboard is copied field by field, so only Action and ScreenNo carry over.
			PropWriteTag.AssignTo(inputNumericFuntion.PropWriteTag);
			inputNumericFuntion.UseLimit = this.UseLimit;
			inputNumericFuntion.NumericFormat = this.NumericFormat;
			inputNumericFuntion.PointPosition = this.PointPosition;

			inputNumericFuntion.MaxValueType = this.MaxValueType;
			inputNumericFuntion.MaxValueConstant = this.MaxValueConstant;
			this.MaxValueTag.AssignTo(inputNumericFuntion.MaxValueTag);

			inputNumericFuntion.MinValueType = this.MinValueType;
			inputNumericFuntion.MinValueConstant = this.MinValueConstant;
			this.MinValueTag.AssignTo(inputNumericFuntion.MinValueTag);

			inputNumericFuntion.Keyboard.Action = this.Keyboard.Action;
			inputNumericFuntion.Keyboard.ScreenNo = this.Keyboard.ScreenNo;
			base.AssignTo(obj);
		}

		public override FunctionBase Clone()
		{
			InputNumericFunction newFunc = new InputNumericFunction();

			this.AssignTo(newFunc);
			return newFunc;
		}
		#endregion

		#region Property Panel
		/// <summary>
		/// 取得屬性面板
		/// </summary>
		/// <returns></returns>
		public override Control GetPropertyPanel(IProject project)
		{

			// This panel also receives the project, unlike ChangeScreenPanel.
			InputNumericPanel panel = new InputNumericPanel();

			panel.Project =project;
			panel.PropFunction = this;
			panel.RedrawAllContent();
			panel.UpdateData();
			return panel;	
		}
		#endregion

		#region Save/Load
		public override void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{

				/*									Version
			 *										  1001
			 * PropWriteTag.ID						  1
			 * UseLimit								  1
			 * MaxValueType							  0
			 * MaxValueConstant						  0
			 * MaxValueTag							  1
			 * MinValueType							  0
			 * MinValueConstant						  0
			 * MinValueTag							  1
			 * NumericFormat					      0
			 * PointPosition						  0
			 //2006/11/20 增加Keyboard，因此Version為3001
			 * Keyboard								  1
			 */

				#region 目前存檔格式

				int version = 3001;

				// The write order here must match LoadFromStream exactly: version, write tag,
				// UseLimit, then the max and min groups (type, constant, tag), then format, point
				// position and keyboard.
				writer.Write(version);
				writer.Write(this.PropWriteTag.ID);
				writer.Write(this.UseLimit);

				writer.Write(this.MaxValueType);
				writer.Write(this.MaxValueConstant);
				writer.Write(this.MaxValueTag.ID);

				writer.Write(this.MinValueType);
				writer.Write(this.MinValueConstant);
				writer.Write(this.MinValueTag.ID);

				writer.Write(this.NumericFormat);
				writer.Write(this.PointPosition);

				//2006/11/20 增加Keyboard，因此Version為3001
				Keyboard.SaveToStream(writer, args);			
			#endregion
		}

		public override void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
		#region Load

			int version = reader.ReadInt32();

			// Streams older than DfnFunction.Project_Infinity carry an extra boolean right after
			// the version; it is read and dropped to keep the stream aligned.
			if (version < DfnFunction.Project_Infinity)
			{
				bool bTemp = reader.ReadBoolean();
			}

			PropWriteTag.ID = reader.ReadGuid();
			UseLimit = reader.ReadBoolean();

			MaxValueType = reader.ReadInt32();
			MaxValueConstant = reader.ReadDecimal();
			MaxValueTag.ID = reader.ReadGuid();

			MinValueType = reader.ReadInt32();
			MinValueConstant = reader.ReadDecimal();
			MinValueTag.ID = reader.ReadGuid();

			NumericFormat = reader.ReadInt32();
			PointPosition = reader.ReadInt32();

			//2006/11/20,增加Keyboard,因此Version變為3001
			if( version >= 3001)
				Keyboard.LoadFromStream( reader, args);

			#endregion
		}
		#endregion

		#region Compiler
		public override void Compiler(IProject project, DataSet resData, Stream stream)
		{
			CompileWriter writer = new CompileWriter(stream);

			#region
			int	version	=	1001;

			writer.Write(version);
			
			// Tags are written through resData via WriteVarID instead of as raw Guids.
			writer.WriteVarID(PropWriteTag.ID,resData);

			writer.Write(this.UseLimit);

			// The write tag's data type decides how both limit constants are encoded below.
			DataTypes Type = DataConvert.GetVarDataType(PropWriteTag.ID,resData);

			// The constant slot is written even when the limit comes from a tag, so the record
			// layout does not depend on MaxValueType.
			writer.Write(this.MaxValueType);
				        
			// For Bit the slot is an int 0 followed by the raw constant. Otherwise it is the
			// scaled constant followed by a float 0, so the two fields swap order. Uncompiler
			// reads them in the same branches.
			if(Type == DataTypes.Bit )
			{
				writer.Write(0);
				writer.WriteConstant(Type ,this.MaxValueConstant);
			}
			else
			{
				// The constant is scaled to an integer by the decimal point position. For example,
				// 12.5 with PointPosition 1 is written as 12.5 × 10 = 125.
				writer.WriteConstant(Type,this.MaxValueConstant * Convert.ToDecimal(Math.Pow(10,PointPosition)));
				writer.Write(Convert.ToSingle(0));
			}
				      
			writer.WriteVarID(this.MaxValueTag.ID,resData);
				
			writer.Write(this.MinValueType);	
			
			if(Type == DataTypes.Bit)
			{
				writer.Write(0);
				writer.WriteConstant(Type,this.MinValueConstant);
			}
			else
			{
				writer.WriteConstant(Type,this.MinValueConstant*Convert.ToDecimal(Math.Pow(10,PointPosition)));
				writer.Write(Convert.ToSingle(0));
			}
				
			writer.WriteVarID(this.MinValueTag.ID,resData);
			
			// NumericFormat 0 compiles to 0 and any other value to 3. Uncompiler maps 0 back to 0
			// and anything else to 1.
			if(this.NumericFormat==0)
				writer.Write(0);
			else
				writer.Write(3);

			writer.Write(PointPosition);

			#endregion

			//2006/11/20,新增的功能
			writer.Write((int)this.Keyboard.Action);
			// The keyboard action and screen number close the version 1001 record.
			writer.Write(this.Keyboard.ScreenNo);
		}
		#endregion

		#region Uncompiler
		public override void Uncompiler(int version, DataSet resData, Stream stream)
		{
			CompileReader reader = new CompileReader(stream);

			#region

			// DataType starts as Int and is overwritten by ReadVarID with the write tag's type.
			// That type then drives the decoding of both limit constants.
			DataTypes DataType=DataTypes.Int;
			version = reader.ReadInt32();
			
			PropWriteTag.ID = reader.ReadVarID(resData,ref PropWriteTag.Name, ref DataType);
			
			this	.	UseLimit	=		reader.ReadBoolean();

			this.MaxValueType		=		reader.ReadInt32();
		
			// A constant limit is read with the same Bit/non-Bit layout that Compiler used. For a
			// tag limit, an int and a single are read and discarded in place of the constant slot.
			if(this.MaxValueType==0)
			{
				if(DataType==DataTypes.Bit)
				{
					reader.ReadInt32();
					this.MaxValueConstant	=		reader.ReadConstant(DataType);
				}
				else
				{
					this.MaxValueConstant	=		reader.ReadConstant(DataType);
					reader.ReadSingle();
				}
											 
			}
			else
			{
				reader.ReadInt32();
				reader.ReadSingle();	
			}
		

			DataTypes oDataType2=DataTypes.Int;
			// A separate type variable is used so that reading the max tag does not overwrite the
			// write tag's type held in DataType.
			this.MaxValueTag.ID		=		reader.ReadVarID(resData,ref this.MaxValueTag.Name, ref oDataType2);
			
			this.MinValueType		=		reader.ReadInt32();
			if(this.MinValueType==0)
			{
				if(DataType==DataTypes.Bit)
				{
					reader.ReadInt32();
					this.MinValueConstant	=		reader.ReadConstant(DataType);
				}
				else
				{
					this.MinValueConstant	=		reader.ReadConstant(DataType);
					reader.ReadSingle();
				}
			}
			else
			{
				reader.ReadInt32();
				reader.ReadSingle();
			}

			DataTypes oDataType3=DataTypes.Int;
			this.MinValueTag.ID	=	reader.ReadVarID(resData,ref this.MinValueTag.Name, ref oDataType3);

			int tNumericFormat=reader.ReadInt32();
			if(tNumericFormat==0)
				this.NumericFormat=0;
			else
				this.NumericFormat = 1;
			
			// PointPosition comes after both constants in the stream, so the constants can only be
			// unscaled once it has been read.
			this.PointPosition		=		reader.ReadInt32();

			// This reverses Compiler's scaling, e.g. 125 with PointPosition 1 becomes 12.5. Bit
			// constants and tag limits were never scaled, so they are left as they are.
			if( (this.MaxValueType == 0) && (DataType != DataTypes.Bit) )
				this.MaxValueConstant/=Convert.ToDecimal(Math.Pow(10,PointPosition));

			if( (this.MinValueType == 0) && (DataType!=DataTypes.Bit) )
				this.MinValueConstant/=Convert.ToDecimal(Math.Pow(10,PointPosition));

			//2006/11/20 增加鍵盤切換畫面功能
			if( version >= 1001)
			{
				this.Keyboard.Action = (KeyboardAction)reader.ReadInt32();
				this.Keyboard.ScreenNo = reader.ReadInt32();
			}	 
				   
			#endregion
		}
		#endregion

		#region DataChecked
		/// <summary>
		/// 資料檢查
		/// </summary>
		/// <returns></returns>
		public override bool DataChecked(IProject project, ArrayList outputMessage)
		{
			
			// All problems are collected rather than stopping at the first, and each one adds one
			// message to outputMessage and clears isClear.
			bool					isClear = true ;

			string					resourceStr = "Vallera.DalmeRio.Project.Functions.InputNumeric.";

			string					strLanguage = ServiceManager.WorkbenchService.UiLanguage;
			Vallera.DalmeRio.Project.F7000.VariableManager manager = (Vallera.DalmeRio.Project.F7000.VariableManager)project.GetManager("VariableManager");
			ResourceManager			rm2 = new ResourceManager(resourceStr+ strLanguage,this.GetType().Assembly);

			//欲寫入位置
			Vallera.DalmeRio.Project.F7000.Variable variable = manager.GetVariable(PropWriteTag.ID);		

			// Msg0 is used when the write tag does not resolve to a variable, Msg1 when it does
			// but is of type Bit.
			if( variable == null)
			{
				string msg = "["+ Caption + "]" + rm2.GetString("Msg0");

				outputMessage.Add( msg);	
				isClear	=	false;
			}
			else
			{
				//數值型態怎麼樣都不能是Bit
				if( variable.Type == (int)DataTypes.Bit)
				{
					string msg = "["+ Caption + "]" + string.Format(rm2.GetString("Msg1"), ((DataTypes)variable.Type ).ToString() );

					outputMessage.Add( msg);	
					isClear	=	false;
				}
			}
			
			// Limit tags are checked only when limits are on and that limit comes from a tag (type
			// 1); constant limits are not checked here.
			if( this.UseLimit )
			{
				//最大值使用ＴＡＧ
				if( this.MaxValueType == 1)
				{
					Vallera.DalmeRio.Project.F7000.Variable varMax = 	manager.GetVariable(MaxValueTag.ID) as Vallera.DalmeRio.Project.F7000.Variable;
			
					if( varMax == null )
					{
						string msg = "["+ Caption + "]" + rm2.GetString("Msg2");
						outputMessage.Add( msg);	
						isClear	=	false;
					}
					else
					{
						//Type不能是BIT
						if( varMax.Type == (int)DataTypes.Bit)
						{
							string msg = "["+ Caption + "]" + string.Format(rm2.GetString("Msg3"), ((DataTypes)varMax.Type ).ToString() );
							outputMessage.Add( msg);	
							isClear	=	false;
						}

						//如果與來源Type不等
						else if( ( variable != null) && ( varMax.Type != variable.Type))
						{
							string msg = "["+ Caption + "]" + rm2.GetString("Msg4");
							outputMessage.Add( msg);	
							isClear	=	false;
						}
					}
				}


				//最小值使用TAG
				if( this.MinValueType == 1)
				{
					Vallera.DalmeRio.Project.F7000.Variable varMin = null;
					varMin = 	manager.GetVariable(MinValueTag.ID) as Vallera.DalmeRio.Project.F7000.Variable;
			
					if( varMin == null )
					{
						string msg = "["+ Caption + "]" + rm2.GetString("Msg5");
						outputMessage.Add( msg);	
						isClear	=	false;
					}
					else
					{
						//Type不能是BIT
						if( varMin.Type == (int)DataTypes.Bit)
						{
							string msg = "["+ Caption + "]" + string.Format(rm2.GetString("Msg6"), ((DataTypes)varMin.Type).ToString() );
							outputMessage.Add( msg);	
							isClear	=	false;
						}

						//如果與來源Type不等
						else if( ( variable != null) && ( varMin.Type != variable.Type))
						{
							string msg = "["+ Caption + "]" + rm2.GetString("Msg7");
							outputMessage.Add( msg);	
							isClear	=	false;
						}
					}
				}
			}

			//2006/11/21 增加Keyboard,資訊屬於功能本身資訊
			if( this.Keyboard.Action == KeyboardAction.Window)
			{
				BaseScreen screen = project.Screens.GetScreen( this.Keyboard.ScreenNo);
				if( screen == null)
				{
					string msg = "["+ Caption + "]" + rm2.GetString("Msg8");
				
					outputMessage.Add( msg);	
					isClear	=	false;
				}
				else if( screen.ScreenType != Vallera.DalmeRio.Component.ScreenTypes.Dialog)
				{
					string msg = "["+ Caption + "]" + rm2.GetString("Msg9");
				
					outputMessage.Add( msg);	
					isClear	=	false;
				}
			}
			return isClear;	
		}
		#endregion

		#region EnumerateTag
		/// <summary>
		/// The base class adds its tags first and this method appends its own. A tag used both as
		/// the write target and as a limit is appended more than once.
		/// </summary>
		public override void EnumerateTag(EnumerateTagType type, ArrayList output)
		{
			base.EnumerateTag (type, output);

			// The write tag is reported for every query except a Read query, and the limit tags
			// for every query except a Write query, and only when that limit comes from a tag.
			if( type!= EnumerateTagType.Read )
				output.Add(this.PropWriteTag.ID);

			if( (this.MaxValueType == 1) && (type != EnumerateTagType.Write) )
				output.Add(this.MaxValueTag.ID);

			if( (this.MinValueType == 1) && (type != EnumerateTagType.Write) )
				output.Add(this.MinValueTag.ID);
		}
		#endregion

		#region Search
		/// <summary>
		/// Matches compare each tag's Guid string with e.Value. The write tag is always checked,
		/// and limit tags only when that limit comes from a tag, each hit labelled by its own
		/// resource string.
		/// </summary>
		public override void Search(SearchArgument e, ResourceManager rm, ArrayList outputList)
		{
			base.Search (e, rm, outputList);

			if( this.PropWriteTag.ID.ToString() == e.Value)
				outputList.Add(new SearchResultItem(null,"","",rm.GetString("15-1")));

			if( (this.MaxValueType == 1)
				&& (this.MaxValueTag.ID.ToString() == e.Value))
				outputList.Add(new SearchResultItem(null,"","",rm.GetString("15-2")));

			if( (this.MinValueType == 1)
				&& (this.MinValueTag.ID.ToString() == e.Value))
				outputList.Add(new SearchResultItem(null,"","",rm.GetString("15-3")));
		}
		#endregion

		#endregion
	}
}
