/*
 * Holds a schedule entry that reacts to a bit tag's rising edge, falling edge or both, and
 * converts that entry between several forms. The edge choice maps to and from TriggerType codes
 * through the uint constructor and GetTriggerType, and SaveToStream and LoadFromStream save it as
 * its enum name. DataCompiler turns the tag Guid into a numeric VarID through the VarTable of a
 * shared DataSet, and UnCompiler turns it back. DataChecked validates the tag against the
 * project's VariableManager. In both stream methods this class's fields come first and the base
 * class data follows, so reading must keep the same order.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Collections;
using Vallera.DalmeRio.Command;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// 對Bit “正緣” or “負緣” or “正/負緣”作設置行為控制
	/// </summary>
	public class BitControlSData : ScheduleDataBase
	{
		/// <summary>
		/// Both is the start value, and LoadFromStream keeps whatever value is current when the
		/// saved name matches no case.
		/// </summary>
		private BitControlType fbt = BitControlType.Both;
		private Guid fTriggerTag = Guid.Empty;

		public BitControlSData() : base( ScheduleDataType.Bit_Control)
		{
		}

		public BitControlSData( uint tigtype) : base( ScheduleDataType.Bit_Control)
		{
			// Bit_3 gives Both, Bit_2 NegativeEdge and Bit_1 PositiveEdge; any other code also
			// gives Both, which agrees with the fallback in GetTriggerType, so the two methods
			// convert back and forth.
			if ( tigtype == TriggerType.Bit_3)
				fbt = BitControlType.Both;
			else if ( tigtype == TriggerType.Bit_2)
				fbt = BitControlType.NegativeEdge;
			else if ( tigtype == TriggerType.Bit_1)
				fbt = BitControlType.PositiveEdge;
			else
				fbt = BitControlType.Both;
		}

		#region Properties
		public BitControlType Type {
			get {
				return fbt;
			}
			set {
				fbt = value;
			}
		}

		public Guid TriggerTag {
			get {
				return fTriggerTag;
			}
			set {
				fTriggerTag = value;
			}
		}
		#endregion

		#region Persistable
		public override void SaveToStream( Stream s)
		{
			// Strings are written length-prefixed in UTF-16. The writer is not disposed, so the
			// stream is not closed before the base class appends its data.
			BinaryWriter writer = new BinaryWriter( s, Encoding.Unicode);

			writer.Write( fbt.ToString());
			writer.Write( fTriggerTag.ToString());

			base.SaveToStream( s);
		}

		public override void LoadFromStream( Stream s)
		{
			BinaryReader reader = new BinaryReader( s, Encoding.Unicode);
			string fbtstring = reader.ReadString();
			// Matching is by enum name; an unrecognised name leaves fbt unchanged rather than
			// failing.
			if ( fbtstring == BitControlType.Both.ToString())
				fbt = BitControlType.Both;
			else if ( fbtstring == BitControlType.NegativeEdge.ToString())
				fbt = BitControlType.NegativeEdge;
			else if ( fbtstring == BitControlType.PositiveEdge.ToString())
				fbt = BitControlType.PositiveEdge;

			fbtstring = reader.ReadString();
			// The Guid constructor throws a FormatException when the saved text is not a valid
			// Guid.
			fTriggerTag = new Guid( fbtstring);

			base.LoadFromStream( s);
		}
		#endregion

		public override IScheduler CloneMe(IScheduler isch)
		{
			// The argument is replaced by a new instance, so callers must use the returned object,
			// not the one they passed in.
			isch = new BitControlSData();
			((BitControlSData)isch).TriggerTag = this.TriggerTag;
			((BitControlSData)isch).Type = this.Type;

			base.CloneMe(isch);
			return isch;
		}

		public override uint GetTriggerType()
		{
			uint triggerType = TriggerType.Bit_3;
			switch (this.Type)
			{
				case BitControlType.Both:
					triggerType = TriggerType.Bit_3;
					break;
				case BitControlType.NegativeEdge:
					triggerType = TriggerType.Bit_2;
					break;
				case BitControlType.PositiveEdge:
					triggerType = TriggerType.Bit_1;
					break;
				default:
					break;
			}
			return triggerType;
		}

		/// <summary>
		/// 檢查數據完整性
		/// </summary>
		/// <returns></returns>
		public override bool DataChecked( IProject project, Vallera.DalmeRio.UI.IOutputPad outputPad)
		{
			bool passed = true;

			// Later checks can only force false, so a base failure is never cleared, and one entry
			// can send both error messages.
			passed = base.DataChecked( project, outputPad);

			//檢查TAG是否可用
			if ( ScheduleUtility.AvailableTag( this.fTriggerTag, project) == false)
			{
				//傳送錯誤訊息
				outputPad.Message( new Vallera.DalmeRio.ErrorMsg( "ERMSG_AVAILABLE_TAG", this.Name));
				passed = false;
			}
			//檢查TAG型態和長度是否有效
			if(TagTypeCheck(project)==false || TagLengthCheck(project)==false)
			{
				//傳送錯誤訊息
				outputPad.Message( new Vallera.DalmeRio.ErrorMsg( "ERMSG_TOO_LONG_TAG", this.Name));
				passed = false;
			}

			return passed;
		}

		public bool TagLengthCheck(IProject project)
		{
			// A tag that VariableManager does not know fails both this check and TagTypeCheck.
			VariableManager varMgr = ( VariableManager)project.GetManager( "VariableManager");
			Variable var = varMgr.GetVariable(fTriggerTag);

			if ( var == null)
				return false;

			int length = var.Length;

			//Byte can not bigger than 1
			if ( length > 1)
				return false;

			return true;
		}

		public bool TagTypeCheck(IProject project)
		{
			VariableManager varMgr = (VariableManager)project.GetManager( "VariableManager");
			Variable var = varMgr.GetVariable(fTriggerTag);

			if ( var == null)
				return false;

			int type = var.Type;

			//7000 tag only can be bit
			if ( type != 1)
				return false;

			return true;
		}

		public override void DataCompiler( Stream s, DataSet CompileData)
		{
			DataTable VarTable = CompileData.Tables["VarTable"];
			// Setting the key on the shared VarTable lets Rows.Find look up by Guid string;
			// UnCompiler later rekeys the same table on Index, so the key depends on which method
			// ran last.
			VarTable.PrimaryKey = new DataColumn[] { VarTable.Columns["Guid"]};
			DataRow VarData = VarTable.Rows.Find( fTriggerTag.ToString());

			BinaryWriter writer = new BinaryWriter( s);
			// Each record is 20 bytes: a zero trigger word, the VarID as uint (0 when the tag has
			// no row), and 12 zero bytes. UnCompiler reads back the same layout.
			writer.Write(( uint)0);
		
			int varid = 0;
			if ( VarData == null)
				writer.Write(( uint)0);
			else
			{
				varid = ( int)VarData["VarID"];
				writer.Write(( uint)varid);
			}
			
			//signal's reservation data 
			writer.Write( new byte[ 12]);
		}

		public override void UnCompiler( Stream s, DataSet CompileData)
		{
			DataTable varTable = CompileData.Tables["VarTable"];
			varTable.PrimaryKey = new DataColumn[] { varTable.Columns["Index"]};

			BinaryReader reader = new BinaryReader( s);
			// The trigger word is read only to skip it, so fbt is not restored from compiled data.
			reader.ReadUInt32();	//Trigger_Type

			uint varId = reader.ReadUInt32();	//Var_ID
			//signal's reservation data
			byte[] btVar = reader.ReadBytes(12);
			
			// When no row has this Index, fTriggerTag keeps its previous value.
			DataRow varRow = varTable.Rows.Find( varId);
			if ( varRow != null)
				fTriggerTag = new Guid((string)varRow["Guid"]);

		}

		public override void SearchTag(IProject project, string tag_id, ArrayList outputList)
		{
			base.SearchTag (project, tag_id, outputList);

			// Guid.ToString gives the lowercase hyphenated form, so tag_id must be in that form to
			// match.
			if(this.fTriggerTag.ToString() == tag_id)
			{
				Service.IResourceService irs = (Service.IResourceService)Service.ServiceManager.GetService("ResourceService");
				System.Resources.ResourceManager rm = irs.CreateResourceManager( "Search.Scheduler");

				SearchResultItem sri = new SearchResultItem( this.ScheduleDataGuid, this.Name, rm.GetString( "TRIGGER_TAG"), this.Comment);
				sri.Action = new CmdOpenSchedule( project, this.ScheduleDataGuid);

				outputList.Add( sri);
			}
		}
	}
}
