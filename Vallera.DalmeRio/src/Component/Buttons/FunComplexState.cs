/*
 * Implements a button function that steps through several states, reading the device's current
 * value from one tag and writing the new state to another. Designers edit it through a property
 * panel, and it is saved and loaded as a versioned stream whose field order must match on both
 * sides. Compiler writes a flat run of Int32 values for the runtime, and Uncompiler reads them
 * back in the same order. DataChecked, EnumerateTag, Search and GetHint report how the two tags
 * are used in the project.
 */
using System;
using System.Collections;
using System.IO;
using System.Resources;
using System.Data;
using System.Windows.Forms;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project.F7000;

// 開發者必須了解這些類別的使用生命週期，才能設計出管理功能。
namespace Vallera.DalmeRio.Component.Buttons
{
    /// <summary>
    /// 相對於開啟、關機，多狀態也是常用的功能。
    /// ComplexState代表在我們可定義多個狀態來循環，而非開啟和關閉兩個狀態。
    /// </summary>
    [Serializable]
    public class FunComplexState : AbstractFunction
    {
        /// <summary>
        /// Compiler writes 1 for Value and 0 for anything else, and Uncompiler reads 1 as Value and
        /// any other number as LSB, so after a compile round trip only those two values can come
        /// back.
        /// </summary>
        public MultistageType PropType = MultistageType.Value;
        /// <summary>
        /// 寫入用的Tag，若未設定則使用讀取的Tag。
        /// </summary>
        public Prop_Tag PropWriteTag;

        /// <summary>
        /// 抓取目前設備已有的設定。
        /// </summary>
        public Prop_Tag PropReadTag;

        /// <summary>
        /// 多狀態的功能變量。
        /// </summary>
        public Prop_Multistage PropMultistage;

		/// <summary>
		/// 由於歷史前輩習慣將Function的型別，以一個Enum來表示，所以必須再各別註冊。
		/// 我們並未將他認定為正規作法，只是過去經驗大家做的比較順手。
		/// <code>
		/// public override Functions FunctionCode
		/// {
		///   get{ return Functions.ComplexState; }
		/// }
		/// </code>
		/// </summary>
		public override Functions FunctionCode
		{
			get { return Functions.ComplexState; }
		}

#region Constructor
        /// <summary>
        /// Both tags accept every data type here, but DataChecked later rejects String and Array
        /// variables, so the panel alone does not keep invalid tags out.
        /// </summary>
        public FunComplexState(SF_FunctionButton source) : base(source)
        {
            PropWriteTag = new Prop_Tag(SupportDataTypes.All);
            PropReadTag = new Prop_Tag(SupportDataTypes.All);
            PropMultistage = new Prop_Multistage();
        }
#endregion 

#region Serializable
		/// <summary>
		/// 這是序流化存檔，FunctionButton於儲存時做的第三個動作。
		/// FunctionButton在OnSaveToStream中，共三個動作存檔存檔
		/// 1. Creation 存檔，這一步驟就是在找尋下一步驟需要的是那一個類別，serialize出輸出檔。(*注意了，這一定是FunctionButton.cs中定義的Creation類別)
		/// 2. Function存檔，很顯然的，是設計者為此類別設計的存檔流程。
		/// 3. base Function存檔，存檔的最後作法，FunctionButton中定義的ChangeColor相關功能。
		/// </summary>
		/// <param name="writer">存檔座標</param>
		/// <param name="args">存檔參數，架構用來記錄版本、語系變數。</param>
        public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            // The fields go out as the version marker, ActionFlag, write tag Guid, read tag Guid,
            // the multistage block, then PropType as an int; OnLoadFromStream must read them in
            // exactly this order.
            writer.Write(2000);
            writer.Write(this.ActionFlag);
            writer.Write(PropWriteTag.ID); //Guid
            writer.Write(PropReadTag.ID);
            PropMultistage.SaveToStream(writer, args);
            writer.Write((int)PropType);
        }
        public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // The version marker is read first only so that the following fields line up with what
            // OnSaveToStream wrote.
            int version = reader.ReadInt32();
            ActionFlag = reader.ReadBoolean();
            PropWriteTag.ID = reader.ReadGuid();
            PropReadTag.ID = reader.ReadGuid();
            PropMultistage.LoadFromStream(reader, args);
            PropType = (MultistageType)reader.ReadInt32();
        }
#endregion

#region Property Panel

        /// <summary>
        /// 取得屬性視窗的方法。
        /// 取得屬性設計者的UserControl，用來設定這個Function的內容。
        /// </summary>
        /// <returns>屬性視窗的資訊。</returns>
        public override Control GetPropertyPanel()
        {
            // The panel gets the project and this function before RedrawAllContent and UpdateData,
            // so those calls can see the tags and current settings.
            ComplexStatePanel p = new ComplexStatePanel();
            p.Project = Button.DesignerHost.Project;
            p.PropFunction = this;
            p.RedrawAllContent();
            p.UpdateData();
            return p;
        }
#endregion

#region Compiler
		/// <summary>
		/// 這是Compile執行檔時的存檔動作。
		/// 因為用來與PLC通訊，目前是直接能PLC看懂的Compile檔案。
		/// 由此動作可以看出，在存檔前的確認動作，是如何得到的。
		/// </summary>
        public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
        {
            //這個方法掌控執行檔的存檔方法，第一步驟先將檔案生成為所需的stream。
            base.Compiler(c, resData, stream);
            // After the base data, seven Int32 values follow: action flag, write variable index,
            // read variable index, type flag, state count, state order and cycle flag. Uncompiler
            // reads them in this order.
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(Convert.ToInt32(ActionFlag));
            // An empty write tag is replaced by the read tag. For example, with write = Guid.Empty
            // and read = tag X, both indexes written are X's index.
            writer.Write(DataConvert.VarGuidToInt(PropWriteTag.ID == Guid.Empty ? PropReadTag.ID : PropWriteTag.ID, resData));
            writer.Write(DataConvert.VarGuidToInt(PropReadTag.ID, resData));
            // The compiled form keeps only one bit of PropType: 1 for Value, 0 for every other
            // type.
            if (PropType == MultistageType.Value)
                writer.Write(1);
            else
                writer.Write(0);
            writer.Write(PropMultistage.StateCount);
            writer.Write((int)PropMultistage.StateOrder);
            writer.Write(Convert.ToInt32(PropMultistage.UseCyclle));
        }
		/// <summary>
		/// 這是反編譯方法，舊有編譯結果還原回editable格式的方法。
		/// </summary>
        public override void Uncompiler(int version, BaseComponent c, DataSet ds, Stream stream)
        {
            // The base part of the stream is read first, matching the base.Compiler call at the
            // start of Compiler, so the reader is positioned at this function's own fields.
            base.Uncompiler(version, c, ds, stream);
            BinaryReader reader = new BinaryReader(stream);
            int varIndex;
            ActionFlag = Convert.ToBoolean(reader.ReadInt32());

            varIndex = reader.ReadInt32();
            // Because Compiler wrote the read tag's index for an empty write tag, the write tag
            // restored here gets the read tag's Guid rather than staying empty.
            PropWriteTag.ID = GetTagGuid(varIndex, ds);
            PropWriteTag.Name = GetTagName(varIndex, ds);

            varIndex = reader.ReadInt32();
            PropReadTag.ID = GetTagGuid(varIndex, ds);
            PropReadTag.Name = GetTagName(varIndex, ds);

            // Only the value 1 is treated as Value; 0 or any other number becomes LSB.
            if (reader.ReadInt32() == 1)
                PropType = MultistageType.Value;
            else
                PropType = MultistageType.LSB;

            PropMultistage.StateCount = reader.ReadInt32();
            PropMultistage.StateOrder = (StateOrder)reader.ReadInt32();
            PropMultistage.UseCyclle = Convert.ToBoolean(reader.ReadInt32());
        }
		/// <summary>
		/// 儲存時，系統檢查工具採取的動作，屬於Framework.DesignTime所屬架構
		/// 檢查讀取與寫入的Tag，若有錯誤，輸出訊息並回傳false。
		/// </summary>
		public override bool DataChecked(IProject project)
        {
            // Failures only clear this flag and do not return early, so both tag checks run and
            // every problem is sent to the output pad.
            bool success = true;
            IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
            WorkbenchService workspaceService = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            IOutputPad output = (IOutputPad)workspaceService.PadViewManager.FindViewByID("OutputPad");
            VariableManager vmgr = (VariableManager)project.GetManager("VariableManager");

            string Lan = ServiceManager.WorkbenchService.UiLanguage;
            // The message resource set is picked by the current UI language, so each language
            // needs its own Checked_ resource.
            ResourceManager rm = new ResourceManager("Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_" + Lan, this.GetType().Assembly);
            //多狀態功能沒有任何動作行為，僅改變觸發事件畫面的外觀
            //非外觀呈現的邏輯，比較難認定，只檢查Tag的正確與否。
            //1. 檢查讀取Tag是否正確
            Variable _read = null;
            // A null result means the read tag's Guid does not match any variable in the project's
            // VariableManager.
            _read = vmgr.GetVariable(this.PropReadTag.ID);
            if (_read==null)
            {
                string str = string.Format(rm.GetString("Msg7"), Button.Name);
                output.Message(new ComponentErrorMessage(str, project, Button.GetScreen(), Button));
                success = false;
            }
            else if (_read.Type == (int)Vallera.DalmeRio.DataTypes.String || _read.Type == (int)Vallera.DalmeRio.DataTypes.Array)
            {
                // The message is formatted with the button name and the name of the rejected data
                // type.
                string str = string.Format(rm.GetString("Msg13"), Button.Name, ((DataTypes)_read.Type).ToString());
                output.Message(new ComponentErrorMessage(str, project, Button.GetScreen(), Button));
                success = false;
            }
            //2. 檢查寫出的Tag是否正確
            Variable _write = null;
            // An empty write tag falls back to the read tag for this check only.
            Guid writeID = this.PropWriteTag.ID;
            // This is the same substitution that Compiler makes, so the variable checked here is
            // the one that will actually be compiled as the write target.
            if (writeID == Guid.Empty)
            {
                writeID = this.PropReadTag.ID;
            }
            _write = vmgr.GetVariable(writeID);
            if (_write == null)
            {
                string str = string.Format(rm.GetString("Msg5"), Button.Name);
                output.Message(new ComponentErrorMessage(str, project, Button.GetScreen(), Button));
                success = false;
            }
            else if (_write.Type == (int)Vallera.DalmeRio.DataTypes.String || _write.Type == (int)Vallera.DalmeRio.DataTypes.Array)
            {
                string str = string.Format(rm.GetString("Msg12"), Button.Name, ((DataTypes)_write.Type).ToString());
                output.Message(new ComponentErrorMessage(str, project, Button.GetScreen(), Button));
                success = false;
            }
            return success;
        }
#endregion

#region Prop.Tag Methods

        /// <summary>
        /// 列舉Function內使用到的Tag，以註冊Tag是否在Function內被使用。
        /// </summary>
        /// <param name="type">Tag的列舉種類。</param>
        /// <param name="output">目標陣列。</param>
        public override void EnumerateTag(EnumerateTagType type, ArrayList output)
        {
            // The base function's tags are added before this function's own tags.
            base.EnumerateTag(type, output);
            // A Read request adds only the read tag, a Write request adds only the write tag, and
            // any other type adds both. The write tag's ID is added even when it is Guid.Empty.
            if (type != EnumerateTagType.Read)
            {
                output.Add(PropWriteTag.ID);
            }
            if (type != EnumerateTagType.Write)
            {
                output.Add(PropReadTag.ID);
            }
        }
        
#endregion

        /// <summary>
        /// 專案內全字串尋找的方法之一。
        /// 原則上需求是：
        /// ><ul>
        /// ><li>尋找現存的物件。</li>
        /// ><li>尋找設定為該物件的物件。</li>
        /// ><li>狀態最好能知道的仔細一點。</li>
        /// ></ul>
        /// 所以在建構設計時，一般會有e.Value 搜尋值 比對該值是否於物件中、在元件中、下一張畫面中，只有這三種選項。
        /// 如果能更明確的說明，A物件使用了搜尋值，那回傳Prop名稱外，也必須分享Item屬於A。
        /// 這麼做的好處將是，該物件在刪除後，搜尋值的參考性將下降與A無關。
        /// </summary>
        /// <param name="e">搜尋值。</param>
        /// <param name="rm">資源檔，提供搜尋回傳說分的語系。</param>
        /// <param name="outputList">輸出的陣列。</param>
        public override void Search(SearchArgument e, ResourceManager rm, ArrayList outputList)
        {
            base.Search(e, rm, outputList);
            // Matching compares the Guid's string form with the search value. If the same tag is
            // used for both reading and writing, two result items are added.
            if (this.PropWriteTag.ID.ToString() == e.Value)
            {
                outputList.Add(new SearchResultItem(Button, Button.Name,"",rm.GetString("9-1")));
            }
            if (this.PropReadTag.ID.ToString() == e.Value)
            {
                outputList.Add(new SearchResultItem(Button, Button.Name, "", rm.GetString("9-2")));
            }
        }

        /// <summary>
        /// 元件控管窗格內，在該物件slider上的摘要描述。
        /// </summary>
        /// <returns>摘要描述字串。</returns>
        public override string GetHint(IProject project)
        {
            // The result shows both tag names, for example "R: Level  W: " when the read tag is
            // Level and the write tag is not found.
            VariableManager vmgr = (VariableManager)project.GetManager("VariableManager");
            Variable _read = vmgr.GetVariable(PropReadTag.ID);
            string var=""; 
            if (_read!=null)
                var += "R: " + _read.Name;
            else
                var += "R: ";
            // The write tag is looked up as it is, without the fallback to the read tag, so an
            // empty write tag shows as a blank W: entry.
            Variable _write = vmgr.GetVariable(PropWriteTag.ID);
            if (_write != null)
                var += "  W: " + _write.Name;
            else
                var += "  W: ";
            return var;
        }
    }
}
