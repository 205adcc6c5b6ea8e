/*
 * Schedule action that targets one destination tag with two flags, Second and UseBCD. It has two
 * persistent forms. The project form, written by SaveToStream and read by LoadFromStream, is the
 * Guid string, then two bools, then base data. The compiled form, written by ActionCompiler and
 * read by ActionUnCompiler, is action code 1000, a VarTable id and two int flags. ActionChecked
 * validates the destination through the length and type checks, and SearchTag reports this action
 * when its destination matches.
 */
using System;
using System.IO;
using System.Text;
using System.Resources;
using System.Data;

using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Project.F7000 {
    public class RTCCopySAction2 : ScheduleActionBase {
        /// <summary>
        /// Defaults are Guid.Empty, false and true for UseBCD.
        /// </summary>
        private Guid fDestinationTag;
        private bool fSecond;
        private bool fUseBCD;

        public RTCCopySAction2(IScheduler parent) : base(parent,ScheduleActionType.RTC_Transmission2) {
            this.fDestinationTag=Guid.Empty;
            this.fSecond=false;
            this.fUseBCD=true;
        }

        public Guid DestinationTag {
            get {
                return fDestinationTag;
            } 
            set {
                this.fDestinationTag=value;
            }
        }

        public bool Second {
            get {
                return fSecond;
            } 
            set {
                this.fSecond=value;
            }
        }

		public bool UseBCD {
			get {
				return fUseBCD;
			} 
			set {
				this.fUseBCD=value;
			}
		}


        /// <summary>
        /// The fields are written before base data, and LoadFromStream must read them in the same
        /// order. The writer is not disposed, which leaves s open for the base call.
        /// </summary>
        public override void SaveToStream(Stream s) {
        	BinaryWriter writer=new BinaryWriter(s,Encoding.Unicode);
            writer.Write(fDestinationTag.ToString());
            writer.Write(fSecond);
            writer.Write(fUseBCD);

            base.SaveToStream(s);
        }
        public override void LoadFromStream(Stream s) {
            BinaryReader reader=new BinaryReader(s,Encoding.Unicode);
            string guid_string=reader.ReadString();
            // The Guid constructor throws on a malformed string, so a corrupt entry stops the load
            // here.
            this.fDestinationTag=new Guid(guid_string);
            this.fSecond=reader.ReadBoolean();
            this.fUseBCD=reader.ReadBoolean();

            base.LoadFromStream(s);
        }



        /// <summary>
        /// The passed-in ischa is ignored and replaced with a fresh instance. This class's fields
        /// are copied first, then the base copies its own state onto the new object.
        /// </summary>
        public override ISchedulerAction CloneMe(ISchedulerAction ischa, IScheduler parent) {
            ischa = new RTCCopySAction2(parent);
            ((RTCCopySAction2)ischa).fDestinationTag=this.fDestinationTag;
            ((RTCCopySAction2)ischa).fSecond = this.fSecond;
            ((RTCCopySAction2)ischa).fUseBCD = this.fUseBCD;
            base.CloneMe(ischa, parent);
            return ischa;
        }

        public override uint GetActionType() {
            return ActiveCode.RTC2;
        }

        /// <summary>
        /// Converts the destination's element count to bytes: 1 per element for Byte and Char, 2
        /// for Word and Int, 4 for DWord, Long and Float. At least 6 bytes are needed, or 7 when
        /// Second is set. For example, a Word tag of Length 3 gives 6 bytes and passes, but fails
        /// once Second is true. A type outside those cases, or a missing variable, fails.
        /// </summary>
        public bool TagLengthCheck(IProject project) {
            VariableManager varman = (VariableManager)project.GetManager("VariableManager");

            Variable destTigVar = varman.GetVariable(this.fDestinationTag);
            if (destTigVar == null)
                return false;

            int len = 0;

            switch (destTigVar.Type) {
                case (int)DataTypes.Byte:
                case (int)DataTypes.Char:
                    len = destTigVar.Length;
                    break;
                case (int)DataTypes.Word:
                case (int)DataTypes.Int:
                    len = destTigVar.Length * 2;
                    break;
                case (int)DataTypes.DWord:
                case (int)DataTypes.Long:
                case (int)DataTypes.Float:
                    len = destTigVar.Length * 4;
                    break;
                default:
                    return false;
            }

            if ((len < 6) || (this.Second && (len < 7)))
                return false;

            return true;
        }
        /// <summary>
        /// Rejects a missing variable, Bit and Float. A Float tag can therefore pass the length
        /// check but still fail here.
        /// </summary>
        public bool TagTypeCheck(IProject project) {
            VariableManager varman = (VariableManager)project.GetManager("VariableManager");

            Variable destTigVar = varman.GetVariable(this.fDestinationTag);
            if (destTigVar == null)
                return false;
			int dt = destTigVar.Type;
			
			if((dt == (int)DataTypes.Bit) || (dt == (int)DataTypes.Float))
				return false;

		    return true;
        }

        /// <summary>
        /// Both checks always run, so one call can post two errors. A failed type check reports the
        /// same message as a short tag.
        /// </summary>
        public override bool ActionChecked(IProject project, IOutputPad outputPad) {
            bool result = true;
    		if(!ScheduleUtility.AvailableTag(fDestinationTag,project)) {
				outputPad.Message(new ErrorMsg("ERMSG_AVAILABLE_TAG", this.Parent.Name));	
				result=false;
			}
            if (!this.TagLengthCheck(project)||!this.TagTypeCheck(project)) {
                outputPad.Message(new ErrorMsg("ERMSG_TOO_SHORT_TAG", this.Parent.Name));
                result = false;
            }
            return result;
        }
    	/// <summary>
    	/// Writes 16 bytes: uint 1000, the destination's VarID (0 when its Guid is not in
    	/// VarTable), then Second and UseBCD as ints 0 or 1.
    	/// </summary>
    	public override void ActionCompiler(Stream s, DataSet CompileData) {
			DataTable VarTable=CompileData.Tables["VarTable"];
			// Rows.Find uses the primary key, so the key is reset to Guid here. ActionUnCompiler
			// sets it to Index instead, and each method must set its own key before calling Find.
			VarTable.PrimaryKey=new DataColumn[]{VarTable.Columns["Guid"]};

			BinaryWriter	writer=new BinaryWriter(s);
			uint code = 1000;		//action_code
			writer.Write(code);
			
			DataRow row=VarTable.Rows.Find(this.fDestinationTag.ToString());
			int dest_id=0;
			if(row==null){
			    writer.Write((uint)0);
			}else{
				dest_id=(int)row["VarID"];
			    writer.Write((uint)dest_id);
			}

            writer.Write(Convert.ToInt32(this.fSecond));
            writer.Write(Convert.ToInt32(this.fUseBCD));
		}

		public override void ActionUnCompiler(Stream s, DataSet CompileData){
			DataTable VarTable=CompileData.Tables["VarTable"];
			VarTable.PrimaryKey=new DataColumn[]{VarTable.Columns["Index"]};

			BinaryReader	reader=new BinaryReader(s);
			// Skips the action code without checking it.
			reader.ReadUInt32();

			uint	dest_id=reader.ReadUInt32();
			// When no row has this Index, fDestinationTag keeps its previous value.
			DataRow row=VarTable.Rows.Find((int)dest_id);
			if(row != null){
				fDestinationTag=new Guid((string)row["Guid"]);
			}

            // Any nonzero int reads back as true.
            this.fSecond = Convert.ToBoolean(reader.ReadInt32());
            this.fUseBCD = Convert.ToBoolean(reader.ReadInt32());
        }

        public override void SearchTag(IProject project, string tag_id, System.Collections.ArrayList outputList) {
            // Compares against the Guid's default hyphenated string form, so tag_id must be in
            // that same format to match.
            if (fDestinationTag.ToString() == tag_id) {
                IResourceService ress = (IResourceService)ServiceManager.GetService("ResourceService");
                ResourceManager mgr = ress.CreateResourceManager("Search.Scheduler");
                SearchResultItem item = new SearchResultItem(this.Parent.ScheduleDataGuid
                    , this.Parent.Name, mgr.GetString("DES_TAG1"), this.Parent.Comment);
                item.Action =
                    new CmdOpenSchedule(project, this.Parent.ScheduleDataGuid);
                outputList.Add(item);
            }
        }
    }
}
