/*
 * Defines the jog function, which links a write tag and a read tag of the same numeric type with a
 * Limit and an Interval. The code notes Interval as milliseconds. The constructor creates both
 * tags as separate Prop_Tag instances, so AssignTo copies into them instead of sharing them. The
 * project file stores the two tag GUIDs and both decimals. The compiled record stores variable IDs
 * resolved through resData, Limit as a constant of the write tag's data type, and Interval as a
 * 32-bit integer.
 */
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Resources;

namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// Summary description for JogFunction.
	/// </summary>
	public class JogFunction : FunctionBase
	{
		public Prop_Tag PropWriteTag;
		public Prop_Tag PropReadTag;
		public decimal Limit;
		public decimal Interval;  //ms

		public JogFunction()
		{
			PropWriteTag = new Prop_Tag( SupportDataTypes.Type0126);
			PropReadTag = new Prop_Tag( SupportDataTypes.Type0126);
		}


		#region PersistentPropertyControl members

		
		protected override void AssignTo(FunctionBase obj)
		{
			JogFunction ins = (JogFunction)obj;
			this.PropWriteTag.AssignTo( ins.PropWriteTag );      
			this.PropReadTag.AssignTo( ins.PropReadTag );
			ins.Limit = this.Limit;
			ins.Interval = this.Interval;     
			base.AssignTo(obj);
		}


		public override int ID { get { return 8; }}

		public override Vallera.DalmeRio.Functions.FunctionBase Clone()
		{
			JogFunction func = new JogFunction();
			this.AssignTo(func);                                                                                         
			return func;
		}

		public override System.Windows.Forms.Control GetPropertyPanel(IProject project)
		{
			JogPanel ctrl = new JogPanel();
			ctrl.Project = project;
			ctrl.PropFunction = this;
			ctrl.RedrawAllContent();
			ctrl.UpdateData();
			return ctrl;
		}

		public override void SaveToStream( PersistentWriter writer, PersistentArgs args )
		{
			const int VERSION = DfnFunction.Project_Infinity;
			writer.Write( VERSION ); 
			writer.Write( this.PropWriteTag.ID );
			writer.Write( this.PropReadTag.ID );
			writer.Write( this.Limit );
			writer.Write( this.Interval );            
		}

		/// <summary>
		/// Below Project_Infinity an extra boolean precedes the tag GUIDs and is skipped. After
		/// that the layout is the write GUID, the read GUID, Limit and Interval, matching
		/// SaveToStream.
		/// </summary>
		public override void LoadFromStream( PersistentReader reader, PersistentArgs args )
		{
			int version = reader.ReadInt32();
			if (version<DfnFunction.Project_Infinity) // 舊版共用一個 Guid
				reader.ReadBoolean();
			                         
			this.PropWriteTag.ID = reader.ReadGuid();
			this.PropReadTag.ID = reader.ReadGuid();
			this.Limit = reader.ReadDecimal();
			this.Interval = reader.ReadDecimal();
		}

		public override void Compiler( IProject project, DataSet resData, Stream stream )
		{
			CompileWriter writer = new CompileWriter(stream);       
			// The write tag's data type decides how WriteConstant encodes Limit.
			DataTypes varType = DataConvert.GetVarDataType( this.PropWriteTag.ID, resData );

			const int VERSION = 1000;
			writer.Write( VERSION );
			writer.WriteVarID( this.PropWriteTag.ID, resData ); 
			writer.WriteVarID( this.PropReadTag.ID, resData );
			writer.WriteConstant( varType, this.Limit );
			// Convert.ToInt32 rounds a fractional Interval to the nearest integer, with ties going
			// to the even value. For example, 100.5 is written as 100 and 101.5 as 102. Values
			// outside the Int32 range throw OverflowException.
			writer.Write( Convert.ToInt32(this.Interval) );
		}

		public override void Uncompiler( int version, DataSet resData, Stream stream )
		{
			CompileReader reader = new CompileReader( stream );
			DataTypes type = DataTypes.Bit;
			version = reader.ReadInt32();    
			// type is passed by reference to both reads. Its Signed flag, as these reads leave it,
			// decides whether Limit is decoded as Int32 or UInt32.
			this.PropWriteTag.ID = reader.ReadVarID( resData, ref this.PropWriteTag.Name, ref type );
			this.PropReadTag.ID = reader.ReadVarID( resData, ref this.PropReadTag.Name, ref type );
			if( (type & DataTypes.Signed) != 0 )
				this.Limit = reader.ReadInt32();
			else
				this.Limit = reader.ReadUInt32();
			// Interval comes back as a whole number because Compiler stored it rounded.
			this.Interval = reader.ReadInt32();
		}


		#endregion

		/// <summary>
		/// Checks the read tag first, then the write tag, then whether the two match. Each failure
		/// adds its own caption-prefixed message, and later checks still run after an earlier one
		/// fails. A tag must exist and must be neither Bit nor String. The type comparison runs
		/// only when both variables were found.
		/// </summary>
		public override bool DataChecked( IProject project, ArrayList outputMessage )
		{		
			bool isPass = true;
			string _uiPath = "Vallera.DalmeRio.Project.Functions.Jog.";
			string _language = ServiceManager.WorkbenchService.UiLanguage;
			VariableManager varMgr = (VariableManager)project.GetManager( "VariableManager" );
			ResourceManager _rm = new ResourceManager( _uiPath + _language, this.GetType().Assembly );

			//取出所指定的Ps VAR
			Variable psVar = varMgr.GetVariable( this.PropReadTag.ID );
			if( psVar == null )
			{
				string msg = "[" + this.Caption + "]" + _rm.GetString("Msg1");  //來源變數不存在
				outputMessage.Add( msg ); 
				isPass = false;
			}
			else if( psVar.Type == (int)DataTypes.Bit || psVar.Type == (int)DataTypes.String )
			{
				string msg = "[" + this.Caption + "]" + 
					string.Format(_rm.GetString("Msg4"), ((DataTypes)psVar.Type).ToString() ); //來源變數數字型態錯誤:{0}
				outputMessage.Add( msg ); 
				isPass = false;
			}
            
			//取出所指定的Plc VAR
			if( this.PropWriteTag.ID == Guid.Empty )
				this.PropWriteTag.ID = this.PropReadTag.ID;
			Variable plcVar = varMgr.GetVariable( this.PropWriteTag.ID );
			if( plcVar == null )
			{
				string msg = "[" + this.Caption + "]" + _rm.GetString("Msg0");  //寫入變數不存在
				outputMessage.Add( msg ); 
				isPass = false;
			}
			else if( plcVar.Type == (int)DataTypes.Bit || plcVar.Type == (int)DataTypes.String )
			{
				string msg = "[" + this.Caption + "]" + 
					string.Format(_rm.GetString("Msg2"), ((DataTypes)plcVar.Type).ToString() ); //寫入變數數字型態錯誤:{0}
				outputMessage.Add( msg ); 
				isPass = false;
			}


			if( psVar != null && plcVar != null )
			{
				//再確認兩者的數字型態是否一致
				if( psVar.Type != plcVar.Type )
				{
					string msg = "[" + this.Caption + "]" + 
						string.Format(_rm.GetString("Msg3"), ((DataTypes)psVar.Type).ToString() ); //來源與目的變數的數字型態必須一致:{0}
					outputMessage.Add( msg ); 
					isPass = false;
				}
			}	

			return isPass;
				
		}



		/// <summary>
		/// A Read enumeration returns only the read tag, a Write enumeration returns only the write
		/// tag, and any other type returns both.
		/// </summary>
		public override void EnumerateTag( EnumerateTagType type, ArrayList output )
		{
			base.EnumerateTag(type, output);
			if( type != EnumerateTagType.Read )
				output.Add( this.PropWriteTag.ID );
			if( type != EnumerateTagType.Write )
				output.Add( this.PropReadTag.ID );
		}


		/// <summary>
		/// Compares e.Value with the default string form of each tag GUID, whatever the search
		/// type. It adds one result per matching tag, so a value equal to both tags gives two
		/// results.
		/// </summary>
		public override void Search( SearchArgument e, ResourceManager rm, ArrayList outputList )
		{
			base.Search (e, rm, outputList);

			if( this.PropWriteTag.ID.ToString() == e.Value )
			{
				outputList.Add( new SearchResultItem( null, "", "", rm.GetString("8-1") ) );
			}

			if( this.PropReadTag.ID.ToString() == e.Value )
			{
				outputList.Add( new SearchResultItem( null, "", "", rm.GetString("8-2") ) );
			}
		}   
	}
}
