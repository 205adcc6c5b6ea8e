/*
 * Holds the project's schedulers in a Hashtable keyed by their Guid's string form, and marks the
 * project unsaved whenever an add or delete succeeds. SaveToStream writes a self-describing block:
 * a marker string, a byte length patched in afterwards, a version, a count, and per scheduler its
 * type name, data and comment. LoadFromStream reads that block back and recreates each scheduler
 * from its type name. EnumerateTag collects tag Guids referenced by schedulers and their actions,
 * and Search forwards variable searches to each of them.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Project.F7000 {
    public class ScheduleManager : AbstractManager, IEnumerateTag, ISearching {
        internal ScheduleManager(IProject project)
            : base(project) {
            this.ScheduleData = new Hashtable();         
        }



        /// <summary>
        /// Keys are always ScheduleDataGuid.ToString(); every lookup converts its Guid the same way
        /// so keys match.
        /// </summary>
        private Hashtable ScheduleData;
        
 

        public Hashtable GetSchedulerAllData() {
            return this.ScheduleData;
        }

        public IScheduler CreateScheduler(ScheduleDataType sdtype) {
            return ScheduleUtility.CreateEmptySchedulerData(sdtype);
        }

        public IScheduler CreateScheduler(uint tigertype) {
            return ScheduleUtility.CreateEmptySchedulerData(tigertype);
        }

        /// <summary>
        /// A duplicate Guid returns false and keeps the existing entry. Only a successful add
        /// clears ProjectSaved.
        /// </summary>
        public bool AddScheduler(IScheduler isch) {
            if (this.ScheduleData.Contains(isch.ScheduleDataGuid.ToString()))
                return false;

            this.ScheduleData.Add(isch.ScheduleDataGuid.ToString(), isch);
            this.Project.ProjectSaved = false;
            return true;
        }

        /// <summary>
        /// Removal is keyed on the scheduler's Guid; an absent key returns false and leaves
        /// ProjectSaved untouched.
        /// </summary>
        public bool DeleteScheduler(IScheduler isch) {
            if (!this.ScheduleData.Contains(isch.ScheduleDataGuid.ToString()))
                return false;

            this.ScheduleData.Remove(isch.ScheduleDataGuid.ToString());
            this.Project.ProjectSaved = false;
            return true;

        }

        public bool DeleteScheduler(Guid scheduler_id) {

            if (!this.ScheduleData.Contains(scheduler_id.ToString()))
                return false;

            this.ScheduleData.Remove(scheduler_id.ToString());
            this.Project.ProjectSaved = false;
            return true;

        }

        /// <summary>
        /// Returns null when the Guid is not registered.
        /// </summary>
        public IScheduler GetScheduler(Guid scheduler_id) {
             
            if (!this.ScheduleData.Contains(scheduler_id.ToString()))
                return null;

            return (IScheduler)this.ScheduleData[scheduler_id.ToString()];
        }

        #region IManager 成員
        /// <summary>
        /// Version written by SaveToStream. LoadFromStream rejects anything newer, and 1001 is the
        /// first version that carries comments.
        /// </summary>
        private const int CurSolutionVer = 1001;

        /// <summary>
        /// Block layout is "Scheduler", an int byte length, version, count, then for each scheduler
        /// its type name, its own data and (from version 1001) its comment. The length is patched
        /// in after the data is written.
        /// </summary>
        public override void SaveToStream(Stream s) {         

            // BinaryWriter.Write(string) writes a length prefix and then the text in the writer's
            // encoding, so LoadFromStream must also read with Encoding.Unicode.
            BinaryWriter writer=new BinaryWriter(s,Encoding.Unicode);
            writer.Write("Scheduler");       //讓Reader直接略過，只有在遇到版本不符時，才由Reader來判定是否可以繼續


            long backupSeek;
            // Remembers the stream position just before the 4-byte length placeholder.
            backupSeek=writer.Seek(0,SeekOrigin.Current);
            writer.Write(0);	//暫時空著，寫入資料長度

            writer.Write(CurSolutionVer);
            writer.Write(this.ScheduleData.Count);
            IDictionaryEnumerator Myenumerator = this.ScheduleData.GetEnumerator();
            while (Myenumerator.MoveNext()) {
                IScheduler ischedule = (IScheduler)Myenumerator.Value;
                // The type name lets LoadFromStream choose which empty scheduler to create before
                // that scheduler reads its own data.
                writer.Write(ischedule.ObjectType.ToString());
                ischedule.SaveToStream(s);
                writer.Write(ischedule.Comment);
            }

            // The length counts bytes after the placeholder. Example: placeholder at 100 and
            // current position 160 gives 160-100-4 = 56. Seeking back 60 lands on 100, 56 is
            // written there, and seeking forward 56 returns to 160.
            Int32 count=(int)(writer.Seek(0,SeekOrigin.Current)-backupSeek-4);
            writer.Seek(-(count+4),SeekOrigin.Current);		//scroll back
            writer.Write(count);
            writer.Seek(count,SeekOrigin.Current);		//reset 

        }

        /// <summary>
        /// Clears all schedulers first, then checks the marker and the version. Each entry is
        /// rebuilt and registered through AddScheduler, which marks the project unsaved whenever at
        /// least one scheduler loads and drops a repeated Guid.
        /// </summary>
        public override void LoadFromStream(Stream s) {            
            this.ScheduleData.Clear();
 

            BinaryReader reader=new BinaryReader(s,Encoding.Unicode);
            string id_string=reader.ReadString();
            if(id_string !="Scheduler")		
                throw new Exception("變數表資料 字串識別碼不符。");

            int allocLen=reader.ReadInt32();		
            // Measured from just after the length field, matching how SaveToStream computes the
            // length.
            long nextPos=reader.BaseStream.Position + allocLen;

            //版本檢查
            int version=reader.ReadInt32();	
            // Older versions are accepted; only a version above CurSolutionVer throws.
            if(version > CurSolutionVer)	//檢查版本
                throw new Exception("變數表資料版本不符。");


            int count=reader.ReadInt32();
            for(int i=0;i<count;i++){
                string tigger_type =reader.ReadString();
                IScheduler insch;
                // Only Bit_Control, DateAndTime and Timer are recognised, compared against their
                // enum names as SaveToStream writes them. Any other name clears everything loaded
                // so far and throws.
                if (tigger_type == ScheduleDataType.Bit_Control.ToString())
                    insch = this.CreateScheduler(ScheduleDataType.Bit_Control);
                else if (tigger_type == ScheduleDataType.DateAndTime.ToString())
                    insch = this.CreateScheduler(ScheduleDataType.DateAndTime);
                else if (tigger_type == ScheduleDataType.Timer.ToString())
                    insch = this.CreateScheduler(ScheduleDataType.Timer);
                else {
                    this.ScheduleData.Clear();
                    throw new Exception("檔案發生錯誤");
                }

                insch.LoadFromStream(s);
                // Version 1000 blocks have no comment string, so reading one there would misalign
                // the stream.
                if (version >= 1001)
                    insch.Comment = reader.ReadString();
                this.AddScheduler(insch);
            }


            // Jumps to the end of the block, skipping any bytes within it that were not read.
            reader.BaseStream.Position=nextPos;
            return;


        }

        #endregion

        #region IEnumerateTag 成員

        /// <summary>
        /// For each scheduler, adds the external control tag when EnabledOnExtern is set and the
        /// trigger tag for Bit_Control. It also adds the destination for RTC_Transmission actions,
        /// and both source and destination for DataCopy. Other scheduler and action types add
        /// nothing. No deduplication is done, so a Guid may appear more than once.
        /// </summary>
        public void EnumerateTag(EnumerateTagType type, ArrayList output) {
            IDictionaryEnumerator myenumerator = this.ScheduleData.GetEnumerator();
            while (myenumerator.MoveNext()) {
                IScheduler ischedule = (IScheduler)myenumerator.Value;
                Guid id;

                if (ischedule.EnabledOnExtern) {
                    id = ischedule.ExternControlOnTag;
                    output.Add(id);                    
                }

                if (ischedule.ObjectType == ScheduleDataType.Timer) {
                    // do nothing
                }
                else if (ischedule.ObjectType == ScheduleDataType.Bit_Control) {
                    id = ((BitControlSData)ischedule).TriggerTag;
                    output.Add(id);                    
                }
                    
                else if (ischedule.ObjectType == ScheduleDataType.DateAndTime) {
                    // do nothing
                }

                if (ischedule.SchedulerAction.ActionType == ScheduleActionType.RTC_Transmission) {
                    id = ((RTCCopySAction)ischedule.SchedulerAction).DestinationTag;
                    output.Add(id);                   
                }
                else if (ischedule.SchedulerAction.ActionType == ScheduleActionType.DataCopy) {
                    id = ((DataCopySAction)ischedule.SchedulerAction).SourceTag;
                    output.Add(id);

                    id = ((DataCopySAction)ischedule.SchedulerAction).DestinationTag;
                    output.Add(id);                    
                }
                else if (ischedule.SchedulerAction.ActionType == ScheduleActionType.Bit_Not) {
                    // do nothing
                }
                
            }
             
        }

        #endregion

        #region ISearching 成員

        /// <summary>
        /// Only variable searches are handled. Each scheduler and then its action append their own
        /// matches to outputList.
        /// </summary>
        public void Search(SearchArgument e, ArrayList outputList) {
            if(e.Type!=SearchType.Variable)
                return;
            IDictionaryEnumerator myenumerator = this.ScheduleData.GetEnumerator();
            while (myenumerator.MoveNext()) {
                IScheduler ischedule = (IScheduler)myenumerator.Value;
                ischedule.SearchTag(this.Project, e.Value,outputList);
                ischedule.SchedulerAction.SearchTag(this.Project, e.Value,outputList);
            }
        }

        #endregion
    }
}
