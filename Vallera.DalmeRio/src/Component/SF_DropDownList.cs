/*
 * Drop-down list component whose displayed text and colours are chosen from a list of value-range
 * states. SetState only records the current value. Paint looks up the state whose range contains
 * that value, copies its text for the project language and its colours into the inherited
 * combo-box properties, and then lets the base class draw. The state list, three tag references
 * and list settings are persisted in a fixed order that OnLoadFromStream reads back in the same
 * sequence. Colour-depth and language changes are pushed into every state.
 */
using System.Drawing;
using System.ComponentModel;
using System.IO;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// 下拉式選單
    /// </summary>
    public class SF_DropDownList : SF_ComboBox, IAttributeXml
    {
        private const int VERSION = 1000;
        /// <summary>
        /// Current state value set by SetState; it is matched against the state ranges only when
        /// painting.
        /// </summary>
        private int _stateIndex;
        private Prop_State_2 _propState;
        private Prop_Tag _propreadtag;
        private Prop_Tag _propwritetag;
        private Prop_Tag _propnoticetag;
        private Prop_DropDownList _propdropdownlist;

        /// <summary>
        /// 建構子
        /// </summary>
        public SF_DropDownList()
        {
            _propState = new Prop_State_2();
            _propreadtag = new Prop_Tag();
            _propwritetag = new Prop_Tag();
            _propnoticetag = new Prop_Tag();
            _propdropdownlist = new Prop_DropDownList();
            // Runs after the property objects exist, because it adds the default state to
            // _propState.
            OriginValue();
        }

        //---------------------
        // 屬性
        //---------------------
        /// <summary>
        /// 取得 狀態內容集合屬性
        /// </summary>
        public Prop_State_2 PropState
        {
            get { return _propState; }
        }

        /// <summary>
        /// read tag
        /// </summary>
        public Prop_Tag PropReadTag
        {
            get { return _propreadtag; }
        }

        /// <summary>
        /// write tag 
        /// </summary>
        public Prop_Tag PropWriteTag
        {
            get { return _propwritetag; }
        }

        /// <summary>
        /// notice tag 
        /// </summary>
        public Prop_Tag PropNoticeTag
        {
            get { return _propnoticetag; }
        }

        /// <summary>
        /// drop down list
        /// </summary>
        public Prop_DropDownList PropDropDownList
        {
            get { return _propdropdownlist; }
        }

        /// <summary>
        /// Seeds a new list with one state whose text reads "Item1" in every language slot, so an
        /// unconfigured component still has text to show.
        /// </summary>
        private void OriginValue()
        {
            Prop_StateItem_2 itemstart = new Prop_StateItem_2();
            for (int i = 0; i < itemstart.Text.Text.Length; i++)
            {
                itemstart.Text.Text[i] = "Item1";
            }
            _propState.States.Add(itemstart);
        }

        /// <summary>
        /// Returns the first state in list order whose MinValue..MaxValue range contains the value,
        /// or null when none does. Both bounds are cast to uint before comparing, so a state with
        /// range 0..10 matches the values 0 through 10 inclusive.
        /// </summary>
        private Prop_StateItem_2 FindState(int state)
        {
            foreach (Prop_StateItem_2 item in _propState.States )
            {
                if ((uint)item.MinValue <= state && (uint)item.MaxValue >= state)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 寫入資料格式檔
        /// </summary>
        /// <param name="writer">檔案寫入類別</param>
        /// <param name="args">參數類別</param>
        protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
        {
            // The write order here must stay in step with OnLoadFromStream: base data, an int
            // marker, states, the read, write and notice tag IDs, then the list settings.
            base.OnSaveToStream(writer, args);
            writer.Write(2000);
            _propState.SaveToStream(writer, args);
            writer.Write(_propreadtag.ID);
            writer.Write(_propwritetag.ID);
            writer.Write(_propnoticetag.ID);
            _propdropdownlist.SaveToStream(writer,args);
        }

        /// <summary>
        /// 讀取資料格式檔
        /// </summary>
        /// <param name="reader">檔案讀取類別</param>
        /// <param name="args">元件參數</param>
        protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
        {
            base.OnLoadFromStream(reader, args);
            // This int consumes the marker written by OnSaveToStream, which keeps the following
            // fields aligned in the stream.
            int iversion = reader.ReadInt32();
            _propState.LoadFromStream(reader, args);
            _propreadtag.ID = reader.ReadGuid();
            _propwritetag.ID = reader.ReadGuid();
            _propnoticetag.ID = reader.ReadGuid();
            _propdropdownlist.LoadFromStream(reader, args);
        }

        /// <summary>
        /// 取出預設名稱
        /// </summary>
        /// <returns></returns>
        public override string GetDefaultName()
        {
            return "DropDownList";
        }

        //---------------------------------------
        // 覆合實作
        //---------------------------------------
        /// <summary>
        /// 設定狀態值
        /// </summary>
        /// <param name="index"></param>
        public override void SetState(int index)
        {
            // Only stores the value and triggers no redraw; the range lookup happens in Paint.
            _stateIndex = index;
        }

        /// <summary>
        /// 繪圖
        /// </summary>
        /// <param name="e">繪圖事件</param>
        public override void Paint(DrawingEventArgs e)
        {
            Prop_StateItem_2 itemstate = FindState(_stateIndex);
            // A value that falls outside every range gets a freshly built default state item, so
            // the assignments below always have a source.
            if (itemstate == null)
            {
                itemstate = new Prop_StateItem_2();
            }

            // With a designer host, the text for the project's current language index is shown;
            // without one, language slot 0 is used.
            if (DesignerHost != null)
            {
                int index = DesignerHost.Project.LangIndex;
                PropComboBox.Text.Text[0] = itemstate.Text.Text[index];
            }
            else
            {
                PropComboBox.Text.Text[0] = itemstate.Text.Text[0];
            }

            // A transparent state background takes the list's ListBackColor instead of the state's
            // own BackColor.
            if (itemstate.Text.BackTransparent == true)
            {
                PropComboBox.Text.BackColor = PropDropDownList.ListBackColor;
            }
            else
            {
                PropComboBox.Text.BackColor = itemstate.Text.BackColor;
            }
            PropComboBox.Text.ForeColor = itemstate.Text.ForeColor;
            // Base painting runs last, so it draws with the text and colours just copied into
            // PropComboBox.
            base.Paint(e);
        }

        /// <summary>
        /// 顏色深度變更通知
        /// </summary>
        protected override void OnDisplayColorDepthChanged()
        {
            // Every stored colour, both in the list settings and in each state, is converted to
            // the component's current ColorType.
            base.OnDisplayColorDepthChanged();
            _propdropdownlist.ListBackColor = ImageProcess.ColorConvert(_propdropdownlist.ListBackColor, this.ColorType);
            _propdropdownlist.SelectBackColor = ImageProcess.ColorConvert(_propdropdownlist.SelectBackColor, this.ColorType);
            _propdropdownlist.SelectForeColor = ImageProcess.ColorConvert(_propdropdownlist.SelectForeColor, this.ColorType);
            foreach (Prop_StateItem_2 item in this.PropState.States)
            {
                item.Text.BackColor = ImageProcess.ColorConvert(item.Text.BackColor, this.ColorType);
                item.Text.ForeColor = ImageProcess.ColorConvert(item.Text.ForeColor, this.ColorType);
            }
        }

        protected override void OnCreateLanguage(int newIndex, int refIndex, string fontName)
        {
            base.OnCreateLanguage(newIndex, refIndex, fontName);

            // With a reference language, the new slot gets a font with the given name plus the
            // reference font's size and style, and each state's text is copied from the reference
            // slot. Otherwise only a 12-point font is set, and the state text for the new slot is
            // not touched.
            if (refIndex >= 0)
            {
                PropFonts.Fonts[newIndex] = new Font(fontName, PropFonts.Fonts[refIndex].Size, PropFonts.Fonts[refIndex].Style);
                foreach (Prop_StateItem_2 item in this.PropState.States)
                {
                    item.Text.Text[newIndex] = item.Text.Text[refIndex];
                }
            }
            else
            {
                PropFonts.Fonts[newIndex] = new Font(fontName, 12);
            }            
        }

        public Stream GetXml()
        {
            // Returns the embedded attribute XML stream directly to the caller. The stream is null
            // if the resource name does not match.
            System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream(
                   "Vallera.DalmeRio.Component.SF_DropDownList.DropDownListXml.xml");

            return stream;
        }
    }
}
