/*
 * Keeps the project's data sampling tables in a SamplingTable and mediates changes to them.
 * Additions, updates and removals store copies made with Clone and then raise the matching event
 * with the affected indices, while Clear and LoadFromStream change the table without events. New
 * tables get default settings and a free name of the form Sampling_N, and pasted ones whose names
 * clash are renamed through GetNewString. The contents are persisted as one length-prefixed binary
 * block, read in one of two layouts chosen by version. The same table also answers tag enumeration
 * and variable searches.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Project.F7000
{
    /// <summary>
    /// 資料收集表管理員
    /// </summary>
    public class DataSamplingManager : AbstractManager, IEnumerateTag, ISearching
    {
        //目前資料收集管理員中的資料收集表集合
        private SamplingTable _table = new SamplingTable();
                
        /// <summary>
        /// 初始化 DataSampling 管理員
        /// </summary>
        /// <param name="project">專案整合介面</param>
        public DataSamplingManager(IProject project) : base(project) 
        { }

        /// <summary> 增加新的資料收集表 </summary>
        public event SamplingChangedEventHandler AddSampling;

        /// <summary> 通知有資料收集表已經異動。 </summary> 
        public event SamplingChangedEventHandler UpDateSampling;

        /// <summary> 通知有資料收集表被刪除 </summary>
        public event SamplingChangedEventHandler RemoveSampling;



        // 判斷是否為數字
        private bool IsNumber(string source)
        {
            // Every character must pass char.IsNumber, so an empty string counts as a number.
            foreach (char c in source)
            {
                if (!char.IsNumber(c)) return false; 
            }
            return true;
        }
        // 取得新的名稱,如果OriginString = Item_1 則得到結果為 Item_0not...
        // 如果 OriginString 為 Item 結果為 Item_0not...
        private string GetNewString(string OriginString)
        {
            // Null or empty input falls back to the standard Sampling_N naming.
            if (OriginString == null || OriginString == "")
            { 
                return GetOriginText(); 
            }

            string newString = null;
            if (OriginString.IndexOf('_') == -1) 
            { 
                // Without an underscore the whole text becomes the prefix, so "Item" tries Item_0,
                // then Item_1, and so on.
                newString = GetOriginText(OriginString + "_"); 
            }
            else  
            {
                // Everything before the last underscore is rebuilt as body, keeping its trailing
                // underscore, and the last segment becomes tail; for example, "A_B_7" gives body
                // "A_B_" and tail "7".
                string[] sourceString = OriginString.Split('_');
                string body = null; 
                string tail = sourceString[sourceString.Length - 1];
                int count = 0;
                foreach (string s in sourceString)
                {
                    if (count == sourceString.Length - 1) 
                    { 
                        break; 
                    }
                    body = body  + s + "_"; count++;
                }
                // A non-numeric tail is kept and extended, so "Item_x" yields candidates starting
                // at "Item_x_0". A numeric tail is dropped, so "Item_1" counts up again from
                // "Item_0". An empty tail, as in "Item_", counts as numeric.
                if (!IsNumber(tail)) 
                { 
                    newString = GetOriginText(body + tail + "_"); 

                }
                else
                {
                    newString = GetOriginText(body);
                }

            }
            return newString;
        }
        private void OnAdd(Guid[] index)
        {
            // Each event is raised only when a handler is attached, with this manager as sender
            // and the indices affected by the call.
            if (AddSampling != null) AddSampling(this, index);
        }
        private void OnUpDate(Guid[] index)
        {
            if (UpDateSampling != null) UpDateSampling(this, index);
        }
        private void OnRemove(Guid[] index)
        {
            if (RemoveSampling != null) RemoveSampling(this, index);
        }

        /// <summary>
        /// Reads the pre-1100 layout. Fields must be read in exactly this order and with these
        /// types, because the stream carries no per-field markers.
        /// </summary>
        private void OldLoadFromStream(BinaryReader reader, SamplingStructure source)
        {
            source.Index = new Guid(reader.ReadString());
            source.Name = reader.ReadString();
            source.Comment = reader.ReadString();
            source.Mode = reader.ReadInt32();
            source.ReadTag = new Guid(reader.ReadString());
            source.RecordCount = reader.ReadInt32();
            source.RecordMode = reader.ReadInt32();
            source.UseOverflowNotifyFlag = reader.ReadBoolean();
            source.OverflowNotifyTag = new Guid(reader.ReadString());
            source.UseClearControlFlag = reader.ReadBoolean();
            source.ClearControlTag = new Guid(reader.ReadString());
            source.UseClearNotify = reader.ReadBoolean();
            source.UseStopControlFlag = reader.ReadBoolean();
            source.StopControlTag = new Guid(reader.ReadString());
            source.Timer = reader.ReadInt32();
            source.DetonateTag = new Guid(reader.ReadString());
            source.UseKeep = reader.ReadBoolean();
            source.DetonateType = reader.ReadInt32();
            // Timer is truncated down to a whole multiple of 1000, with a floor of 1000: 2500
            // becomes 2000, and 800 or any negative value becomes 1000.
            int tt = source.Timer;
            tt = tt / 1000 * 1000;
            if (tt <= 0) tt = 1000;
            source.Timer = tt;
        }

        /// <summary>
        /// 建立一個新的資料收集表。
        /// </summary>
        /// <returns>新的資料收集表。</returns>
        public SamplingStructure Add()
        {
            // A fresh table gets record count 100 and timer 1000, with every Use flag false and
            // every tag Guid.Empty.
            SamplingStructure newSampling = new SamplingStructure();
            newSampling.Index = Guid.NewGuid();
            // The name is chosen before the structure is added, so it is unique among the
            // structures present at this moment.
            newSampling.Name = this.GetOriginText();
            newSampling.Comment = "";
            newSampling.Mode = 0;
            newSampling.ReadTag = Guid.Empty;
            newSampling.RecordCount = 100;
            newSampling.RecordMode = 0;
            newSampling.UseOverflowNotifyFlag = false;
            newSampling.OverflowNotifyTag = Guid.Empty;
            newSampling.UseClearControlFlag = false;
            newSampling.ClearControlTag = Guid.Empty;
            newSampling.UseClearNotify = false;
            newSampling.UseStopControlFlag = false;
            newSampling.StopControlTag = Guid.Empty;
            newSampling.Timer = 1000;
            newSampling.DetonateTag = Guid.Empty;
            newSampling.UseKeep = false;
            newSampling.DetonateType = 0;
            _table.Add(newSampling);
            OnAdd(new Guid[] { newSampling.Index });
            return newSampling;
        }

        /// <summary>
        /// 將指定的資料收集表加入管理員中。
        /// </summary>
        /// <param name="source">指定的資料收集表。</param> 
        public Guid Add(SamplingStructure source)
        {
            // The caller's object is cloned and given a fresh Index, so the same source can be
            // added twice without the two entries sharing an index. The caller's own Index is left
            // untouched.
            SamplingStructure newSampling = source.Clone();
            newSampling.Index = Guid.NewGuid();
            _table.Add(newSampling);
            OnAdd(new Guid[] { newSampling.Index });
            return newSampling.Index;
        }

        /// <summary>
        /// 將多個指定的資料收集表加入管理員中。
        /// </summary> 
        public Guid[] AddRange(SamplingStructure[] source)
        {
            ArrayList indexList = new ArrayList();
            foreach (SamplingStructure s in source)
            {
                SamplingStructure newSampling = s.Clone();
                newSampling.Index = Guid.NewGuid();
                _table.Add(newSampling);
                indexList.Add(newSampling.Index);
            }
            // A batch raises one AddSampling event carrying all new indices in input order, rather
            // than one event per item.
            OnAdd((Guid[])indexList.ToArray(typeof(Guid)));
            return (Guid[])indexList.ToArray(typeof(Guid));
        }

        /// <summary>
        /// 取得目前所有的資料收集表。
        /// </summary>
        /// <returns>包含目前所有資料收集表的集合。</returns> 
        public SamplingStructure[] GetSampling()
        {
            return _table.ToArray();
        }

        /// <summary>
        /// 取得指定的資料收集表。
        /// </summary>
        /// <param name="index">資料收集表的索引值。。</param>
        /// <returns></returns>
        public SamplingStructure GetSampling(Guid index)
        {
            // An unknown index gives null. A found structure is cloned, so edits to the result do
            // not reach the table until it is passed to UpDate.
            if (_table[index] == null)  return null;
            return _table[index].Clone();
        }

        /// <summary>
        /// 取得多個指定的資料收集表。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns> 
        public SamplingStructure[] GetSampling(Guid[] index)
        {
            if (index ==  null) return null;
            ArrayList list= new ArrayList();
            // Unknown indices leave null entries at their positions, so the result has the same
            // length as the input.
            foreach (Guid i in index) list.Add(this.GetSampling(i));
            return (SamplingStructure[])list.ToArray(typeof(SamplingStructure));
        }

        /// <summary>
        /// 自管理員中刪除指定索引值的資料收集表。
        /// </summary>
        /// <param name="index">資料收集表的索引值。</param> 
        public void Remove(Guid index)
        {
            // The event carries the requested index without checking that the table held it.
            _table.Remove(index);
            OnRemove(new Guid[] { index });
        }

        /// <summary>
        /// 自管理員中刪除多個指定的資料收集表。
        /// </summary>
        /// <param name="index"></param> 
        public void RemoveRange(Guid[] index)
        {
            // Every index is passed on to the event as given, after all removals are done.
            foreach (Guid s in index)
            {
                _table.Remove(s);
            }
            OnRemove(index);
        }

        /// <summary>
        /// 更新管理員中的某一資料收集表。
        /// </summary>
        /// <param name="source">資料收集表。</param>
        public void UpDate(SamplingStructure source)
        {
            // An update for an index that is not in the table is dropped without raising an event.
            if (_table[source.Index] == null) return;
            // Stores a clone, so later changes to the caller's object do not alter the stored
            // table.
            _table[source.Index] = source.Clone(); 
            OnUpDate(new Guid[] { source.Index });
        }

        /// <summary>
        /// 更新資料收集管理員中的多個資料收集表。
        /// </summary> 
        public void UpDateRange(SamplingStructure[] source)
        {
            if (source == null) return;
            ArrayList indexList = new ArrayList();
            foreach (SamplingStructure s in source)
            {
                if (s == null) continue;
                // Null entries and unknown indices are skipped, yet UpDateSampling still fires
                // once, possibly with an empty array.
                if (_table[s.Index] == null) continue;
                _table[s.Index] = s.Clone(); 
                indexList.Add(s.Index);
            }
            OnUpDate((Guid[])indexList.ToArray(typeof(Guid)));
        }

        /// <summary>
        /// 不觸發任何事件清除所有的資料收集表。
        /// </summary>
        public void Clear()
        {
            _table.Clear();
        }

        /// <summary>
        /// 判斷指定的名稱是否重複。
        /// </summary>
        /// <param name="index"></param>
        /// <param name="CompareText"></param>
        /// <returns></returns> 
        public bool ContainsName(Guid index, string CompareText)
        {
            // The table's overload takes the name first and the index second.
            return _table.ContainsName(CompareText, index);
        }

        /// <summary>
        /// 取得預設文字
        /// </summary>
        /// <returns></returns>
        public string GetOriginText()
        {
            // Counts up from zero until a free name appears: with Sampling_0 and Sampling_1 taken,
            // the result is Sampling_2.
            int x = 0;
            string OriginText = "Sampling_" + x.ToString();
            while (_table.ContainsName(OriginText))
            {
                x++;
                OriginText = "Sampling_" + x.ToString();

            }
            return OriginText;
        }

        /// <summary>
        /// 取得預設文字
        /// </summary>
        /// <param name="StartText">起始文字</param>
        /// <returns></returns>
        public string GetOriginText(string StartText)
        {
            int x = 0;
            // Runs the same search with a caller-supplied prefix and adds no separator, so "Item_"
            // yields "Item_0" first.
            string OriginText = StartText + x.ToString();
            while (_table.ContainsName(OriginText))
            {
                x++;
                OriginText = StartText + x.ToString();

            }
            return OriginText;
        }

        /// <summary>
        /// 將目前選取的資料收集表複製到剪貼簿。
        /// </summary>
        /// <param name="list"></param>
        public void CopyToClipboard(Guid[] list)
        {
            SamplingStructure[] data = this.GetSampling(list);
            // Passing true for copy keeps the array on the clipboard after this application exits.
            Clipboard.SetDataObject(data, true);
        }

        /// <summary>
        /// 從剪貼簿中貼上資料收集表，如果名稱發生重複，系統會自覺修正。
        /// 判斷條件 Data Type Format == typeof(SamplingStructure[])
        /// </summary>
        /// <param name="IsCut"></param>
        /// <returns></returns>
        public SamplingStructure[] PasteFromClipboard(bool IsCut)
        {
            //取得目前剪貼簿中的資料
            System.Windows.Forms.IDataObject iData = Clipboard.GetDataObject();
            if (iData == null) return null;

            // Only data stored as SamplingStructure[] is accepted; anything else on the clipboard
            // gives null.
            if (!Clipboard.GetDataObject().GetDataPresent(typeof(SamplingStructure[]))) return null;

            SamplingStructure[] data = (SamplingStructure[])iData.GetData(typeof(SamplingStructure[]));
            foreach (SamplingStructure s in data)
            {
                // Each name is checked against the table, which by then includes the items pasted
                // earlier in this loop, so two clashing items in one paste get different names.
                // Add then clones each item with a fresh Index and raises AddSampling once per
                // item. The returned array holds the renamed objects with their original indices.
                if (_table.ContainsName(s.Name)) s.Name = GetNewString(s.Name);
                Add(s);
            }
            // After a cut, the clipboard is overwritten with an empty string, so the same items
            // cannot be pasted again.
            if (IsCut) Clipboard.SetDataObject("", false);
            return data;
        }

        #region IFileStorage 成員

        /// <summary>
        /// 儲存資料收集管理員的內容
        /// </summary>
        public override void SaveToStream(System.IO.Stream s)
        {
            // Layout: identifier string, Int32 byte length of the rest, Int32 version, Int32
            // count, then each structure in table order.
            BinaryWriter writer = new BinaryWriter(s, System.Text.Encoding.Unicode);
            writer.Write("DataSimplingTable");

            int Version = 1100;
            // Remembers where the length field goes and writes 0 there as a placeholder, because
            // the block size is known only after the structures are written.
            long pSize = writer.Seek(0, SeekOrigin.Current);
            writer.Write(0);
            writer.Write(Version);

            writer.Write(_table.Count);
            foreach (SamplingStructure tt in _table) tt.SaveToStream(writer);
            // nowSize counts the bytes after the 4-byte length field. The writer seeks back over
            // those bytes and the field, writes the real size, then seeks forward to the end of
            // the block, so the stream must be seekable.
            int nowSize = (int)(writer.Seek(0, SeekOrigin.Current) - pSize - 4);
            writer.Seek(-(nowSize + 4), SeekOrigin.Current);
            writer.Write(nowSize);
            writer.Seek(nowSize, SeekOrigin.Current);
        }

        /// <summary>
        /// 讀取資料收集管理員的內容
        /// </summary>
        public override void LoadFromStream(System.IO.Stream s)
        {
            BinaryReader reader = new BinaryReader(s, System.Text.Encoding.Unicode);
            _table.Clear();
            // The identifier must match the string written by SaveToStream exactly, character for
            // character.
            if (reader.ReadString() != "DataSimplingTable") throw new System.Exception("警報表資料 字串識別碼不符!");
            int DataSize = reader.ReadInt32();
            // Marks the end of the block using the stored length, so the reader can land there
            // however many bytes the structures consumed.
            long pSize = reader.BaseStream.Position + DataSize;

            int Version = reader.ReadInt32();
            // Versions 1000 through 1100 are accepted. Version 1100 uses the structure's own
            // reader, and anything below it uses the older field list in OldLoadFromStream.
            if (Version < 1000 || Version > 1100) throw new System.Exception("警報表資料版本不符!");
            int ObjectCount = reader.ReadInt32();
            for (int x = 0; x < ObjectCount; x++)
            {
                SamplingStructure structure = new SamplingStructure();
                if (Version >= 1100)
                {
                    structure.LoadFromStream(reader); 
                }
                else  { OldLoadFromStream(reader, structure);  }
                // Loaded structures keep their stored indices and raise no AddSampling events.
                _table.Add(structure);
            }
            // Jumps to the recorded end, so any data after the structures inside this block is
            // skipped and the next reader starts at the right place.
            reader.BaseStream.Position = pSize;
        }

        #endregion

        #region IEnumerateTag 成員

        public void EnumerateTag(EnumerateTagType type, ArrayList output)
        {
            // Write requests yield nothing. For any other type, ReadTag is added for every table
            // even when it is Guid.Empty; each other tag is added only when its flag is set, or
            // for DetonateTag, when DetonateType is 1.
            if (type == EnumerateTagType.Write) return;
            foreach (SamplingStructure s in _table)
            {
                output.Add(s.ReadTag);

                if (s.UseOverflowNotifyFlag) output.Add(s.OverflowNotifyTag);
                if (s.UseClearControlFlag) output.Add(s.ClearControlTag);
                if (s.UseStopControlFlag) output.Add(s.StopControlTag);
                if (s.DetonateType == 1) output.Add(s.DetonateTag);
            }

        }

        #endregion

        #region ISearching 成員

        public void Search(SearchArgument e, ArrayList outputList)
        {
            // Only variable searches are handled, and e.Value is compared with the Guid text of
            // each candidate.
            if (e.Type != SearchType.Variable) return;

            IResourceService service = (IResourceService)Service.ServiceManager.GetService("ResourceService");
            System.Resources.ResourceManager resource = service.CreateResourceManager("Search.DataSampling");

            SearchResultItem item = null;

            foreach (SamplingStructure s in _table)
            {
                // This first test compares the table's own Index rather than a tag. Each matching
                // role adds its own result under a distinct resource string key, so one table can
                // appear several times. Each result opens that table through CmdOpenDataSampling.
                if (s.Index.ToString() == e.Value)
                {
                    item = new SearchResultItem(s.Index.ToString(), s.Name, "", resource.GetString("1"));
                    item.Action = new CmdOpenDataSampling(this.Project, s.Index);
                    outputList.Add(item);
                }
                if (s.UseOverflowNotifyFlag && s.OverflowNotifyTag.ToString() == e.Value)
                {
                    item = new SearchResultItem(s.Index.ToString(), s.Name, "", resource.GetString("2"));
                    item.Action = new CmdOpenDataSampling(this.Project, s.Index);
                    outputList.Add(item);
                }
                if (s.UseClearControlFlag && s.ClearControlTag.ToString() == e.Value)
                {
                    item = new SearchResultItem(s.Index.ToString(), s.Name, "", resource.GetString("3"));
                    item.Action = new CmdOpenDataSampling(this.Project, s.Index);
                    outputList.Add(item);
                }
                if (s.UseStopControlFlag && s.StopControlTag.ToString() == e.Value)
                {
                    item = new SearchResultItem(s.Index.ToString(), s.Name, "", resource.GetString("4"));
                    item.Action = new CmdOpenDataSampling(this.Project, s.Index);
                    outputList.Add(item);
                }
                // The detonate tag is matched only when Mode is 1.
                if (s.Mode == 1 && s.DetonateTag.ToString() == e.Value)
                {
                    item = new SearchResultItem(s.Index.ToString(), s.Name, "", resource.GetString("5"));
                    item.Action = new CmdOpenDataSampling(this.Project, s.Index);
                    outputList.Add(item);
                }
            }
            // Releases the resource set once all tables have been searched.
            resource.ReleaseAllResources();
        }
        #endregion
    }
}
