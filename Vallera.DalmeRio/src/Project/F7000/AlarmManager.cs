/*
 * Keeps the project's digital and analog alarm definitions in two tables keyed by GUID, along with
 * the alarm processing parameters and the moving-sign format. Callers add, get, update and remove
 * alarms through methods that store and return clones. Each add, update and remove raises one of
 * six events that carries the affected GUIDs, split by alarm kind. The data is saved and loaded as
 * a length-prefixed binary block tagged "AlarmTable": version 2000 hands off to each item's own
 * serializer, and versions 1000 to 1999 go through the old-format readers. The same tables also
 * feed clipboard copy and paste, tag enumeration and variable search.
 */
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Service;
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Project.F7000
{
    /// <summary>
    /// 警報管理員
    /// </summary>
    public class AlarmManager : AbstractManager, IEnumerateTag, ISearching
    {
        #region 宣告
        private IProject _project = null;
        /// <summary>
        /// Each event receives the sender and the GUIDs touched by one operation. A batch operation
        /// raises its event once with all of its GUIDs, not once per item.
        /// </summary>
        public event AlarmChangedEventHandler AddDigitalAlarm;
        public event AlarmChangedEventHandler UpDateDigitalAlarm;
        public event AlarmChangedEventHandler RemoveDigitalAlarm;
        public event AlarmChangedEventHandler AddAnalogyAlarm;
        public event AlarmChangedEventHandler UpDateAnalogyAlarm;
        public event AlarmChangedEventHandler RemoveAnalogyAlarm;
        #endregion

        #region 實作
        /// <summary>
        /// 警報管理員
        /// </summary>
        /// <param name="project"></param>
        public AlarmManager(IProject project)
            : base(project)
        {
            // Instance field initializers run before the base constructor, so both tables, the
            // parameters and the moving-sign structure already exist here. The moving-sign step
            // needs the project to return a LanguageManager for the name "LanguageManager";
            // otherwise the cast or the call on the result throws.
            this._project = project;
            InitializeParameter();
            DefineAlarmMovingSignStructure();
        }

        /// <summary>警報處理流程參數儲存結構設定類別</summary>
        private AlarmParameterDefine _parameter = new AlarmParameterDefine();
        /// <summary>警報處理流程參數儲存結構設定類別</summary>
        public AlarmParameterDefine AlarmParameterDefine
        {
            // Returns the live object, not a copy, so changes made through it take effect at once
            // and are written by SaveToStream.
            get { return this._parameter; }
        }

        /// <summary>警報跑馬燈格式描述結構</summary>
        private AlarmMovingSignStructure _AlarmMovingSign = new AlarmMovingSignStructure();
        /// <summary>警報跑馬燈格式描述結構</summary>
        public AlarmMovingSignStructure AlarmMovingSignStructure
        {
            // Returns the live object, not a copy, like AlarmParameterDefine.
            get { return this._AlarmMovingSign; }
        }

        /// <summary>
        /// 初始化警報參數
        /// </summary>
        private void InitializeParameter()
        {
            // Both alarm kinds start disabled and the scan cycle starts at 1. LoadFromStream also
            // calls this so that values from an earlier load do not carry over. While both flags
            // stay off, EnumerateTag adds nothing.
            if (_parameter == null) return;
            this._parameter.AnalogyAlarmEnable = false;
            this._parameter.DigitalAlarmEnable = false;
            this._parameter.ScanCycle = 1;
        }

        /// <summary>
        /// 跑馬燈初始化
        /// </summary>
        private void DefineAlarmMovingSignStructure()
        {
            // Slot 0 of the font array takes the font of language item 0. OnCreateLanguage fills
            // further slots as languages are created.
            LanguageManager LangMgr = (LanguageManager)base.Project.GetManager("LanguageManager");
            _AlarmMovingSign.Fonts.Fonts[0] = LangMgr.GetLngItem(0).LngFont;
        }


        /// <summary>
        /// 事件呼叫
        /// </summary>
        /// <param name="indexs"></param>
        /// <param name="active"></param>
        private void OnAddAlarm(Guid[] indexs, ActiveAlarm active)
        {
            // Any value other than DigitalAlarm goes to the analog events. Each handler is checked
            // for null first, because invoking an event that has no subscribers throws.
            if (active == ActiveAlarm.DigitalAlarm)
            {
                if (AddDigitalAlarm != null)
                    AddDigitalAlarm(this, indexs);
            }
            else
            {
                if (AddAnalogyAlarm != null)
                    AddAnalogyAlarm(this, indexs);
            }
        }

        private void OnRemoveAlarm(Guid[] indexs, ActiveAlarm active)
        {
            // Same routing as OnAddAlarm: DigitalAlarm goes to the digital event and any other
            // value to the analog one.
            if (active == ActiveAlarm.DigitalAlarm)
            {
                if (RemoveDigitalAlarm != null)
                    RemoveDigitalAlarm(this, indexs);
            }
            else
            {
                if (RemoveAnalogyAlarm != null)
                    RemoveAnalogyAlarm(this, indexs);
            }
        }

        private void OnUpDateAlarm(Guid[] indexs, ActiveAlarm active)
        {
            // Same routing as OnAddAlarm, for the update events.
            if (active == ActiveAlarm.DigitalAlarm)
            {
                if (UpDateDigitalAlarm != null)
                    UpDateDigitalAlarm(this, indexs);
            }
            else
            {
                if (UpDateAnalogyAlarm != null)
                    UpDateAnalogyAlarm(this, indexs);
            }
        }

        /// <summary>
        /// 檢查剪貼簿是否為警報表
        /// </summary>
        /// <returns></returns>
        private bool IsPaste()
        {
            // Only data that can be read as AlarmStorage counts, which is what CopyToClipboard
            // places there.
            return Clipboard.GetDataObject().GetDataPresent(typeof(AlarmStorage));
        }

        /// <summary>
        /// 舊版讀檔程序
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="version"></param>
        private void OldLoadFromStream(BinaryReader reader, int version)
        {
            // Old layout, in order: the two enable flags, the scan cycle, a shared language table,
            // the digital alarms, then the analog alarms. The reads must follow this exact order
            // because the data is consumed field after field with no markers.
            _parameter.DigitalAlarmEnable = reader.ReadBoolean();
            _parameter.AnalogyAlarmEnable = reader.ReadBoolean();
            _parameter.ScanCycle = reader.ReadInt32();
            // In the old format, caption and explanation texts are not stored inline. Each alarm
            // stores a GUID that points into this table, which maps a GUID to a string array.
            Hashtable LangContent = new Hashtable();
            //語系內容
            int TableRow = reader.ReadInt32();
            for (int i = 0; i < TableRow; i++)
            {
                // Each row is a GUID string, then a count, then that many strings. A GUID that
                // appears twice makes Hashtable.Add throw ArgumentException.
                Guid Index = new Guid(reader.ReadString());
                int Length = reader.ReadInt32();
                string[] content = new string[Length];
                for (int j = 0; j < Length; j++)
                {
                    content[j] = reader.ReadString();
                }
                LangContent.Add(Index, content);
            }
            //數位警報
            TableRow = reader.ReadInt32();
            for (int i = 0; i < TableRow; i++)
            {
                DigitalAlarmDefine source = new DigitalAlarmDefine();
                OldLoadDigital(reader, source, LangContent, version);
                // Records go straight into the table, which LoadFromStream has already cleared, so
                // no add event is raised while loading.
                _digitals.Add(source);
            }
            //類比警報
            TableRow = reader.ReadInt32();
            for (int i = 0; i < TableRow; i++)
            {
                AnalogyAlarmDefine source = new AnalogyAlarmDefine();
                OldLoadAnalogy(reader, source, LangContent, version);
                _analogys.Add(source);
            }
        }

        /// <summary>
        /// 舊版讀檔程序
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="source"></param>
        /// <param name="LangContent"></param>
        /// <param name="version"></param>
        private void OldLoadDigital(BinaryReader reader, DigitalAlarmDefine source, Hashtable LangContent, int version)
        {
            // Version 1000 records store no Index, so each loaded alarm gets a fresh GUID. For
            // every other accepted old version the Index is read as a string.
            if (version == 1000)
                source.Index = Guid.NewGuid();
            else
                source.Index = new Guid(reader.ReadString());
            source.Tag = new Guid(reader.ReadString());
            source.Detonate = reader.ReadInt32();
            source.Page = reader.ReadInt32();
            source.Grade = reader.ReadInt32();
            source.Caption = LangContentRead(reader, LangContent);
            source.Explain = LangContentRead(reader, LangContent);
            source.IsRecord = reader.ReadBoolean();
            // Which fields exist depends on the version: the notify pair from 1400 and the filter
            // constant from 1600. For example, a version 1500 record reads the notify pair, then
            // sets the filter constant to 1 without reading any bytes.
            if (version >= 1400)
            {
                source.UseDetonateNotify = reader.ReadBoolean();
                source.DetonateNotifyTag = new Guid(reader.ReadString());
            }
            else
            {
                source.UseDetonateNotify = false;
                source.DetonateNotifyTag = Guid.Empty;
            }
            if (version >= 1600)
            {
                source.FilterConstant = reader.ReadUInt32();
            }
            else
            {
                source.FilterConstant = 1;
            }
        }

        /// <summary>
        /// 舊版讀檔程序
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="source"></param>
        /// <param name="LangContent"></param>
        /// <param name="version"></param>
        private void OldLoadAnalogy(BinaryReader reader, AnalogyAlarmDefine source, Hashtable LangContent, int version)
        {
            // Same layout as OldLoadDigital, except that Reckon and a compare structure stand
            // where Detonate is. They must be read in this order.
            if (version == 1000)
                source.Index = Guid.NewGuid();
            else
                source.Index = new Guid(reader.ReadString());
            source.Tag = new Guid(reader.ReadString());
            source.Reckon = reader.ReadInt32();
            source.Compare = CompareRead(reader);
            source.Page = reader.ReadInt32();
            source.Grade = reader.ReadInt32();
            source.Caption = LangContentRead(reader, LangContent);
            source.Explain = LangContentRead(reader, LangContent);
            source.IsRecord = reader.ReadBoolean();
            if (version >= 1400)
            {
                source.UseDetonateNotify = reader.ReadBoolean();
                source.DetonateNotifyTag = new Guid(reader.ReadString());
            }
            else
            {
                source.UseDetonateNotify = false;
                source.DetonateNotifyTag = Guid.Empty;
            }
            if (version >= 1600)
            {
                source.FilterConstant = reader.ReadUInt32();
            }
            else
            {
                source.FilterConstant = 1;
            }

        }

        /// <summary>
        /// 舊版讀檔程序
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="LangContent"></param>
        private string[] LangContentRead(BinaryReader reader, Hashtable LangContent)
        {
            // A GUID with no row in the language table gets a fresh array of ten null entries, the
            // same size DigitalAdd and AnalogyAdd give new captions. A found array is returned as
            // the same instance, so two fields that refer to one GUID share one array.
            Guid index = new Guid(reader.ReadString());
            if (LangContent[index] == null)
                return new string[10];
            else
                return (string[])LangContent[index];
        }
        /// <summary>
        /// 舊版讀檔程序
        /// </summary>
        /// <param name="reader"></param>
        private CompareStructure CompareRead(BinaryReader reader)
        {
            CompareStructure result = new CompareStructure();
            // Format 0 means a constant that is stored as text and parsed by Convert.ToDecimal
            // with the current culture's number format. Any other format value reads a variable
            // GUID and sets the constant to 0.
            result.Format = reader.ReadInt32();
            if (result.Format == 0)
            {
                result.Constant = Convert.ToDecimal(reader.ReadString());
                result.Variable = Guid.Empty;
            }
            else
            {
                result.Constant = 0;
                result.Variable = new Guid(reader.ReadString());
            }
            return result;
        }
        #endregion

        #region 數位警報表
        /// <summary>
        /// 警報表
        /// </summary>
        private DigitalTable _digitals = new DigitalTable();
        /// <summary>
        /// 新增數位警報資料
        /// </summary>
        /// <returns>內容</returns>
        public DigitalAlarmDefine DigitalAdd()
        {
            // Builds a default record: recording on, no tag, zero detonate, page and grade, ten
            // empty caption and explanation slots, notify off and filter constant 0. The table
            // keeps this object and the caller gets a clone, so edits only reach the table through
            // UpDateDigital.
            DigitalAlarmDefine source = new DigitalAlarmDefine();
            source.Index = Guid.NewGuid();
            source.IsRecord = true;
            source.Tag = Guid.Empty;
            source.Detonate = 0;
            source.Page = 0;
            source.Grade = 0;
            source.Caption = new string[10];
            source.Explain = new string[10];
            source.UseDetonateNotify = false;
            source.DetonateNotifyTag = Guid.Empty;
            source.FilterConstant = 0;
            _digitals.Add(source);
            OnAddAlarm(new Guid[] { source.Index }, ActiveAlarm.DigitalAlarm);
            return source.Clone();
        }
        /// <summary>
        /// 新增數位警報資料
        /// </summary>
        /// <param name="source"></param>
        /// <returns>ID</returns>
        public Guid DigitalAdd(DigitalAlarmDefine source)
        {
            // A null source returns Guid.Empty and raises no event. The stored copy gets a new
            // Index, so adding the same definition twice gives two separate alarms.
            if (source == null) return Guid.Empty;
            DigitalAlarmDefine newItem = source.Clone();
            newItem.Index = Guid.NewGuid();
            _digitals.Add(newItem);
            OnAddAlarm(new Guid[] { newItem.Index }, ActiveAlarm.DigitalAlarm);
            return newItem.Index;
        }
        /// <summary>
        /// 新增數位警報資料
        /// </summary>
        /// <param name="source"></param>
        /// <returns>ID</returns>
        public Guid[] DigitalAddRange(DigitalAlarmDefine[] source)
        {
            // Each item is cloned and given a new Index. One add event carries all the new GUIDs
            // in input order. An empty array still raises the event, with an empty array, and
            // returns an empty array.
            if (source == null) return null;
            ArrayList newIndex = new ArrayList();
            foreach (DigitalAlarmDefine item in source)
            {
                DigitalAlarmDefine newItem = item.Clone();
                newItem.Index = Guid.NewGuid();
                _digitals.Add(newItem);
                newIndex.Add(newItem.Index);
            }
            OnAddAlarm((Guid[])newIndex.ToArray(typeof(Guid)), ActiveAlarm.DigitalAlarm);
            return (Guid[])newIndex.ToArray(typeof(Guid));
        }

        /// <summary>
        /// 取得全部數位警報內容
        /// </summary>
        /// <returns></returns>
        public DigitalAlarmDefine[] GetDigital()
        {
            return this._digitals.ToArray();
        }

        /// <summary>
        /// 取得數位警報內容
        /// </summary>
        /// <param name="indexs">ID</param>
        public DigitalAlarmDefine[] GetDigital(Guid[] indexs)
        {
            // The result has one slot for each requested GUID, in the same order, and an unknown
            // GUID leaves null in its slot. A null indexs array throws when the loop starts.
            ArrayList list = new ArrayList();
            foreach (Guid index in indexs)
                list.Add(GetDigital(index));
            return (DigitalAlarmDefine[])list.ToArray(typeof(DigitalAlarmDefine));
        }

        /// <summary>
        /// 取得數位警報內容
        /// </summary>
        /// <param name="index">ID</param>
        public DigitalAlarmDefine GetDigital(Guid index)
        {
            // Returns null for an unknown GUID and a clone otherwise, so edits on the result do
            // not reach the table.
            if (!this._digitals.Contains(index))
                return null;
            return this._digitals[index].Clone();
        }

        /// <summary>
        /// 更新警報表
        /// </summary>
        public void UpDateDigital(DigitalAlarmDefine source)
        {
            // Only an Index already in the table is replaced, and the stored value is a clone of
            // source. An unknown Index is ignored and raises no event.
            if (source == null) return;
            if (!this._digitals.Contains(source.Index))
                return;
            this._digitals[source.Index] = source.Clone();
            OnUpDateAlarm(new Guid[] { source.Index }, ActiveAlarm.DigitalAlarm);
        }
        /// <summary>
        /// 更新警報表
        /// </summary>
        public void UpDateDigital(DigitalAlarmDefine[] source)
        {
            // Items whose Index is not in the table are skipped. The update event lists only the
            // GUIDs that were replaced and is raised even when that list is empty.
            if (source == null) return;
            ArrayList indexs = new ArrayList();
            foreach (DigitalAlarmDefine item in source)
            {
                if (this._digitals.Contains(item.Index))
                {
                    this._digitals[item.Index] = item.Clone();
                    indexs.Add(item.Index);
                }
            }
            OnUpDateAlarm((Guid[])indexs.ToArray(typeof(Guid)), ActiveAlarm.DigitalAlarm);
        }

        /// <summary>
        /// 移除警報
        /// </summary>
        /// <param name="index"></param>
        public void RemoveDigital(Guid index)
        {
            // The remove event is raised without checking whether the GUID was in the table.
            _digitals.Remove(index);
            OnRemoveAlarm(new Guid[] { index }, ActiveAlarm.DigitalAlarm);
        }

        /// <summary>
        /// 移除警報
        /// </summary>
        /// <param name="index"></param>
        public void RemoveDigital(Guid[] index)
        {
            // All GUIDs are removed first. Then one event reports the same array that was passed
            // in, including any GUIDs that were not present.
            foreach (Guid item in index)
                this._digitals.Remove(item);
            OnRemoveAlarm(index, ActiveAlarm.DigitalAlarm);
        }

        /// <summary>
        /// 清除
        /// </summary>
        public void ClearDigitals()
        {
            // Empties the table without raising any remove event.
            _digitals.Clear();
        }
        #endregion

        #region 類比警報表
        /// <summary>
        /// 類比警報表
        /// </summary>
        private AnalogyTable _analogys = new AnalogyTable();
        /// <summary>
        /// 新增類比警報資料
        /// </summary>
        /// <returns>內容</returns>
        public AnalogyAlarmDefine AnalogyAdd()
        {
            // Same defaults as DigitalAdd, plus a compare structure with Format 0 and a constant
            // of 0, the constant form that CompareRead also uses.
            AnalogyAlarmDefine source = new AnalogyAlarmDefine();
            source.Index = Guid.NewGuid();
            source.IsRecord = true;
            source.Tag = Guid.Empty;
            source.Reckon = 0;
            source.Page = 0;
            source.Grade = 0;
            source.Caption = new string[10];
            source.Explain = new string[10];
            source.UseDetonateNotify = false;
            source.DetonateNotifyTag = Guid.Empty;
            source.FilterConstant = 0;
            CompareStructure compare = new CompareStructure();
            compare.Format = 0;
            compare.Constant = 0;
            compare.Variable = Guid.Empty;
            source.Compare = compare;
            _analogys.Add(source);
            OnAddAlarm(new Guid[] { source.Index }, ActiveAlarm.AnalogyAlarm);
            return source.Clone();
        }
        /// <summary>
        /// 新增類比警報資料
        /// </summary>
        /// <param name="source"></param>
        /// <returns>內容</returns>
        public AnalogyAlarmDefine AnalogyAdd(AnalogyAlarmDefine source)
        {
            // A null source returns null and raises no event. Unlike the digital overload, which
            // returns only the new GUID, this one returns a clone of the stored record.
            if (source == null) return null;
            // The table holds a copy of the caller's object, and the copy gets a new Index.
            AnalogyAlarmDefine newItem = source.Clone();
            newItem.Index = Guid.NewGuid();
            _analogys.Add(newItem);
            OnAddAlarm(new Guid[] { newItem.Index }, ActiveAlarm.AnalogyAlarm);
            return newItem.Clone();
        }
        /// <summary>
        /// 新增類比警報資料
        /// </summary>
        /// <param name="source"></param>
        /// <returns>ID</returns>
        public Guid[] AnalogyAddRange(AnalogyAlarmDefine[] source)
        {
            // Same behavior as DigitalAddRange, on the analog table: fresh GUIDs, one event, and
            // an empty array in gives an empty array out.
            if (source == null) return null;
            ArrayList newIndex = new ArrayList();
            foreach (AnalogyAlarmDefine item in source)
            {
                AnalogyAlarmDefine newItem = item.Clone();
                newItem.Index = Guid.NewGuid();
                _analogys.Add(newItem);
                newIndex.Add(newItem.Index);
            }
            OnAddAlarm((Guid[])newIndex.ToArray(typeof(Guid)), ActiveAlarm.AnalogyAlarm);
            return (Guid[])newIndex.ToArray(typeof(Guid));
        }
        /// <summary>
        /// 取得全部類比警報內容
        /// </summary>
        /// <returns></returns>
        public AnalogyAlarmDefine[] GetAnalogy()
        {
            return this._analogys.ToArray();
        }

        /// <summary>
        /// 取得類比警報內容
        /// </summary>
        /// <param name="indexs">ID</param>
        public AnalogyAlarmDefine[] GetAnalogy(Guid[] indexs)
        {
            // One slot for each requested GUID, in order, with null for unknown ones, as in
            // GetDigital.
            ArrayList list = new ArrayList();
            foreach (Guid index in indexs)
                list.Add(GetAnalogy(index));
            return (AnalogyAlarmDefine[])list.ToArray(typeof(AnalogyAlarmDefine));
        }

        /// <summary>
        /// 取得類比警報內容
        /// </summary>
        /// <param name="index">ID</param>
        public AnalogyAlarmDefine GetAnalogy(Guid index)
        {
            // Returns null for an unknown GUID and a clone otherwise.
            if (!this._analogys.Contains(index))
                return null;
            return this._analogys[index].Clone();
        }

        /// <summary>
        /// 更新警報表
        /// </summary>
        public void UpDateAnalogy(AnalogyAlarmDefine source)
        {
            // Replaces only an existing Index with a clone. An unknown Index raises no event.
            if (source == null) return;
            if (!this._analogys.Contains(source.Index))
                return;
            this._analogys[source.Index] = source.Clone();
            OnUpDateAlarm(new Guid[] { source.Index }, ActiveAlarm.AnalogyAlarm);
        }
        /// <summary>
        /// 更新警報表
        /// </summary>
        public void UpDateAnalogy(AnalogyAlarmDefine[] source)
        {
            // Skips unknown items. The event lists only the replaced GUIDs and is raised even when
            // none were replaced.
            if (source == null) return;
            ArrayList indexs = new ArrayList();
            foreach (AnalogyAlarmDefine item in source)
            {
                if (this._analogys.Contains(item.Index))
                {
                    this._analogys[item.Index] = item.Clone();
                    indexs.Add(item.Index);
                }
            }
            OnUpDateAlarm((Guid[])indexs.ToArray(typeof(Guid)), ActiveAlarm.AnalogyAlarm);
        }

        /// <summary>
        /// 移除警報
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAnalogy(Guid index)
        {
            // The event is raised without checking whether the GUID was present.
            _analogys.Remove(index);
            OnRemoveAlarm(new Guid[] { index }, ActiveAlarm.AnalogyAlarm);
        }

        /// <summary>
        /// 移除警報
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAnalogy(Guid[] index)
        {
            // Removes each GUID, then reports the whole passed array in one event.
            foreach (Guid item in index)
                this._analogys.Remove(item);
            OnRemoveAlarm(index, ActiveAlarm.AnalogyAlarm);
        }

        /// <summary>
        /// 清除
        /// </summary>
        public void ClearAnalogys()
        {
            // Empties the analog table without raising any remove event.
            _analogys.Clear();
        }

        #endregion

        #region 多語系處理
        /// <summary>
        /// 多語系建立之後呼叫
        /// </summary>
        public void OnCreateLanguage(int newIndex, int refIndex)
        {
            // newIndex is the position of the created language. The font slot at that position
            // takes the new language's font, so the font array must already have room for newIndex
            // or the assignment throws.
            LanguageManager LangMgr = (LanguageManager)base.Project.GetManager("LanguageManager");
            LngItem item = LangMgr.GetLngItem(newIndex);
            _AlarmMovingSign.Fonts.Fonts[newIndex] = item.LngFont;
        }
        #endregion

        #region 剪貼簿整合
        /// <summary>
        /// Puts clones of the requested alarms of one kind into an AlarmStorage whose other list is
        /// empty. Unknown GUIDs become null entries. Passing true asks the clipboard to keep the
        /// data after the application exits.
        /// </summary>
        public void CopyToClipboard(Guid[] list, ActiveAlarm type)
        {
            AlarmStorage storage;
            if (type == ActiveAlarm.AnalogyAlarm)
            {
                AnalogyAlarmDefine[] sources = GetAnalogy(list);
                storage = new AlarmStorage(sources, new DigitalAlarmDefine[] { });
            }
            else
            {
                DigitalAlarmDefine[] sources = GetDigital(list);
                storage = new AlarmStorage(new AnalogyAlarmDefine[] { }, sources);
            }
            Clipboard.SetDataObject(storage, true);
        }
        /// <summary>
        /// Reads only the list that matches type and ignores the other. The alarms go in through
        /// the AddRange methods, so they get fresh GUIDs, pasting twice gives two sets of new
        /// alarms, and the returned GUIDs are the new ones. Returns null when there is no data
        /// object or it holds no AlarmStorage. For a cut, the clipboard is then overwritten with an
        /// empty string so the same content cannot be pasted again.
        /// </summary>
        public Guid[] PasteFromClipboard(ActiveAlarm type, bool IsCut)
        {
            //取得剪貼簿資料
            IDataObject ClipObj = Clipboard.GetDataObject();
            if (ClipObj == null) return null;
            //檢查是否為警報表剪貼簿內容
            if (!IsPaste()) return null;
            //取得內容
            AlarmStorage storage = (AlarmStorage)ClipObj.GetData(typeof(AlarmStorage));
            Guid[] newIndex = null;
            if (type == ActiveAlarm.AnalogyAlarm)
            {
                AnalogyAlarmDefine[] alarms = storage.Analogy;
                newIndex = AnalogyAddRange(alarms);
            }
            else
            {
                DigitalAlarmDefine[] alarms = storage.Digital;
                newIndex = DigitalAddRange(alarms);
            }
            //剪下移除剪貼簿
            if (IsCut) Clipboard.SetDataObject("", false);
            return newIndex;
        }
        #endregion

        #region 讀檔與存檔
        /// <summary>
        /// Writes the block tag, a four-byte length placeholder, version 2000, the parameters, the
        /// digital count and items, the analog count and items, and the moving sign. The
        /// placeholder is filled in at the end, so the stream must support seeking.
        /// </summary>
        public override void SaveToStream(System.IO.Stream s)
        {
            // LoadFromStream must use the same Unicode encoding, because every string, the tag
            // included, is written with it.
            BinaryWriter writer = new BinaryWriter(s, System.Text.Encoding.Unicode);
            writer.Write("AlarmTable");
            int version = 2000;
            // position is the offset of the placeholder, taken just after the tag string.
            long position = writer.Seek(0, SeekOrigin.Current);
            writer.Write(0);
            writer.Write(version);
            this._parameter.SaveToStream(writer);
            writer.Write(_digitals.Count);
            foreach (DigitalAlarmDefine item in _digitals)
            {
                item.SaveToStream(writer);
            }
            writer.Write(_analogys.Count);
            foreach (AnalogyAlarmDefine item in _analogys)
            {
                item.SaveToStream(writer);
            }
            this._AlarmMovingSign.SaveToStream(writer);
            // length counts every byte after the placeholder, the version included. Example: with
            // the placeholder at offset 20 and the writer ending at 124, length is 124 - 20 - 4 =
            // 100. Seeking back 104 lands on 20, writing 100 moves to 24, and seeking forward 100
            // returns to 124, so later data is written after the block.
            int length = (int)(writer.Seek(0, SeekOrigin.Current) - position - 4);
            writer.Seek(-(4 + length), SeekOrigin.Current);
            writer.Write(length);
            writer.Seek(length, SeekOrigin.Current);
        }

        public override void LoadFromStream(System.IO.Stream s)
        {
            BinaryReader reader = new BinaryReader(s, System.Text.Encoding.Unicode);
            // The parameters and both tables are reset before reading, so nothing from an earlier
            // load remains. The moving-sign structure is not reset, so it keeps its current values
            // when the file holds none.
            InitializeParameter();
            this._digitals.Clear();
            this._analogys.Clear();
            if (reader.ReadString() != "AlarmTable")
                throw new Exception("警報表資料 字串識別碼不符!");
            // The length covers everything after itself, so postion is the end of the block.
            // Setting the stream there at the end skips any bytes the readers below did not
            // consume and leaves the stream at the next block.
            int length = reader.ReadInt32();
            long postion = reader.BaseStream.Position + length;
            int version = reader.ReadInt32();
            // Only versions 1000 through 2000 inclusive are accepted. Anything else throws before
            // the tables are filled.
            if (version < 1000 || version > 2000)
                throw new Exception("警報表資料版本不符!");
            int TableRow;
            // Below 2000 the old field-by-field readers run. Version 2000 hands off to each item's
            // own LoadFromStream, in the same order SaveToStream writes.
            if (version < 2000)
            {
                OldLoadFromStream(reader, version);
            }
            else
            {
                this._parameter.LoadFromStream(reader);
                TableRow = reader.ReadInt32();
                //數位警報
                for (int i = 0; i < TableRow; i++)
                {
                    DigitalAlarmDefine source = new DigitalAlarmDefine();
                    source.LoadFromStream(reader);
                    _digitals.Add(source);
                }
                TableRow = reader.ReadInt32();
                //類比警報
                for (int i = 0; i < TableRow; i++)
                {
                    AnalogyAlarmDefine source = new AnalogyAlarmDefine();
                    source.LoadFromStream(reader);
                    _analogys.Add(source);
                }
            }
            // The moving sign is read for versions 1200 to 1999 by the versioned reader and for
            // 2000 by the current one. Versions 1000 to 1199 read no moving sign.
            if (version >= 1200 && version < 2000)
                this._AlarmMovingSign.LoadFromStream(reader, version);
            else if (version == 2000)
                this._AlarmMovingSign.LoadFromStream(reader);
            reader.BaseStream.Position = postion;
        }
        #endregion

        #region Interface IEnumerateTag
        public void EnumerateTag(EnumerateTagType type, ArrayList output)
        {
            // None adds nothing. Every other type collects the same GUIDs.
            if (type == EnumerateTagType.None) return;

            // Only enabled alarm kinds add GUIDs. Each analog alarm adds its tag, plus the
            // compared variable when its compare format is 1. Duplicates are not filtered, so a
            // GUID used by several alarms appears several times.
            if (this._parameter.AnalogyAlarmEnable)
            {
                foreach (AnalogyAlarmDefine item in this._analogys)
                {
                    output.Add(item.Tag);
                    if (item.Compare.Format == 1)
                        output.Add(item.Compare.Variable);
                }
            }
            if (this._parameter.DigitalAlarmEnable)
            {
                foreach (DigitalAlarmDefine item in this._digitals)
                {
                    output.Add(item.Tag);
                }
            }
        }
        #endregion

        #region Interface ISearching
        public void Search(SearchArgument e, ArrayList outputList)
        {
            // Only variable searches are handled. Matching compares GUID text with e.Value as
            // exact strings, so e.Value must use the default Guid.ToString form, lowercase with
            // hyphens.
            if (e.Type != SearchType.Variable) return;
            IResourceService ResConv = (IResourceService)ServiceManager.GetService("ResourceService");
            // Result captions come from the "Search.Alarm" resources. The key depends on the alarm
            // kind and on which field matched.
            System.Resources.ResourceManager rm = ResConv.CreateResourceManager("Search.Alarm");
            SearchResultItem item = null;
            foreach (AnalogyAlarmDefine source in this._analogys)
            {
                if (source.Tag.ToString() == e.Value)
                {
                    item = new SearchResultItem(source.Index.ToString(), rm.GetString("1"), "", rm.GetString("2"));
                    item.Action = new CmdOpenAlarm(base.Project, AlarmEditorType.Analogy, source.Index);
                    outputList.Add(item);
                }
                // This check runs separately from the tag match and only when the compare format
                // is 1, so one analog alarm can give two results when both its tag and its
                // compared variable match.
                if (source.Compare.Format == 1 && source.Compare.Variable.ToString() == e.Value)
                {
                    item = new SearchResultItem(source.Index.ToString(), rm.GetString("1"), "", rm.GetString("4"));
                    item.Action = new CmdOpenAlarm(base.Project, AlarmEditorType.Analogy, source.Index);
                    outputList.Add(item);
                }
            }
            foreach (DigitalAlarmDefine source in this._digitals)
            {
                if (source.Tag.ToString() == e.Value)
                {
                    // Digital results open the alarm editor in digit mode on the alarm's Index.
                    // Only the tag is checked, because digital alarms have no compare structure.
                    item = new SearchResultItem(source.Index.ToString(), rm.GetString("3"), "", rm.GetString("2"));
                    item.Action = new CmdOpenAlarm(base.Project, AlarmEditorType.Digit, source.Index);
                    outputList.Add(item);
                }
            }
        }
        #endregion
    }
}
