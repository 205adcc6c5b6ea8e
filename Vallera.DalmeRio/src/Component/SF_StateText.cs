/*
 * Draws a text that changes with a state value. SetState stores the value, and Paint looks up the
 * matching state item to pick its text, colors and alignment in the project's current language.
 * Shadow, states, fonts and the read tag are persisted in a fixed order after the base component's
 * data. The read tag also feeds tag enumeration, variable search and the hover hint, and an
 * embedded XML resource describes the component's attribute pages.
 */
using System;
using System.IO;
using System.Drawing;
using System.Resources;
using System.Collections;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
    public class SF_StateText : SF_Component, IAttributeXml
    {
        #region Const
        const int VERSION = 1000;
        #endregion

        #region Private Field
        private Prop_Shadow _propShadow;
        private Prop_State_2 _propState;
        private Prop_MultiFont _propFonts;
        private Prop_Tag _propReadTag;
        private int _stateIndex = 0;

        #endregion
        

        #region Property
        
        public Prop_Shadow PropShadow
        {
            get {
                return _propShadow; }
        }
        
        public Prop_State_2 PropState
        {
            get {
                return _propState; }
        }
                
        public Prop_MultiFont PropFonts
        {
            get {
                return _propFonts; }
        }
                       
        public Prop_Tag PropReadTag
        {
            get {
                return _propReadTag; }
        }
                
        #endregion

        #region Constructor
        
        /// <summary>
        /// A new component starts with one state item whose text is "State Text" in every language
        /// slot, with centered fonts.
        /// </summary>
        public SF_StateText()
        {
            _propShadow = new Prop_Shadow();
            _propState = new Prop_State_2();
            _propFonts = new Prop_MultiFont();
            _propReadTag = new Prop_Tag(SupportDataTypes.All);

            Prop_StateItem_2 item = new Prop_StateItem_2();
            for(int i=0; i<item.Text.Text.Length; ++i)
            {
                item.Text.Text[i] = "State Text";
            }
            _propState.States.Add(item);
            _propFonts.Align = ContentAlignment.MiddleCenter;
        }

        #endregion


        #region Peristent

        protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
        {
            base.OnSaveToStream (writer, args);
            
            // Version written ahead of this component's data; OnLoadFromStream reads the same
            // fields in the same order and branches on this value.
            writer.Write(2001);
            
            this._propShadow.SaveToStream(writer, args);
            this._propState.SaveToStream(writer, args);
            this._propFonts.SaveToStream(writer, args);
            writer.Write(_propReadTag.ID);
        }
        
        protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
        {
            base.OnLoadFromStream (reader, args);

            var version = reader.ReadInt32();

            this._propShadow.LoadFromStream(reader, args);
            this._propState.LoadFromStream(reader, args);
            
            // Streams of version 2000 or lower hold one Prop_Font; it is converted to the
            // multi-language fonts and its alignment copied into every state item, because
            // alignment is kept per state.
            if(version <= 2000)
            {
                Prop_Font propFont = new Prop_Font();
                propFont.LoadFromStream(reader, args);

                // 將單一字型的屬性轉換為多國字型。
                this._propFonts.FromPropFont(propFont);
                
                // 將面版上的字型平放設定為每個狀態的的平放格式
                foreach(Prop_StateItem_2 item in this._propState.States)
                {
                    item.TextAlign = propFont.Align;
                }
            }
            else
            {
                this._propFonts.LoadFromStream(reader, args);
            }
            
            this._propReadTag.ID = reader.ReadGuid();
        }
        #endregion
        
        
        #region Private Method
        /// <summary>
        /// Uses the designer project's language index, falling back to slot 0 outside a designer.
        /// </summary>
        private int GetLanguageIndex()
        {
            if (DesignerHost != null)
            {
                return DesignerHost.Project.LangIndex;
            }
            else
                return 0;
        }

        /// <summary>
        /// Maps a state value to the first item whose inclusive MinValue..MaxValue range contains
        /// it, or null. In BitIndex format the value must have exactly one bit set and is replaced
        /// by that bit's position: 8 (binary 1000) becomes 3, while 12 (1100) and 0 both return
        /// null.
        /// </summary>
        private Prop_StateItem_2 FindState(int state)
        {
            if (PropState.StateFormat == StateFormats.BitIndex)
            {
                if (state == 0)
                    return null;

                // 找出最低的 bit
				for (int i = 0; i < 32; ++i)
                {
                    if (((state >> i) & 1) > 0)
                    {
                        // 檢查是否為唯一的 bit
                        var s = state & ~(1 << i);
                        if (s != 0)
                            return null;

                        state = i;
                        break;
                    }
                }
            }

            foreach (Prop_StateItem_2 t in this._propState.States)
            {
                if (t.MinValue <= state && t.MaxValue >= state)
                {
                    return t;
                }
            }
            return null;
        }
        #endregion
        #region Override
        public override void SetState(int index)
        {
            _stateIndex = index;
        }

        public override void Paint(DrawingEventArgs e)
        {
            int langIndex = GetLanguageIndex();
            Graphics g = e.Graphics;
            
            Point p = new Point(0, 0);

            // With no matching state, a fresh default item supplies the text and colors.
            Prop_StateItem_2 item = this.FindState(_stateIndex);
            if (item == null)
            {
                item = new Prop_StateItem_2();
            }
            if (!item.Text.BackTransparent)
            {
                Brush brushBack = new SolidBrush(ImageProcess.ColorConvert(item.Text.BackColor, this.ColorType));
                g.FillRectangle(brushBack, p.X, p.Y, Width, Height);
                brushBack.Dispose();
            }
            
			string text = item.Text.Text[langIndex];
            Rectangle rect = new Rectangle(p.X, p.Y, Width, Height);
            // A border insets the text area by 2 pixels per side, e.g. a 100×40 component draws
            // its text in (2,2,96,36).
            if (PropBorder.BorderStyle > 0)
            {
                rect.X += 2;
                rect.Y += 2;
                rect.Width -= 4;
                rect.Height -= 4;
            }
            // The shadow copy is drawn first, shifted by the shadow offsets, so the main text
            // covers it; the border is painted last, over both.
            if (this._propShadow.IsUse)
            {
                Rectangle r = new Rectangle(rect.Left + this._propShadow.Offset_X, rect.Top + this._propShadow.Offset_Y, rect.Width, rect.Height);
                PartPainter.DrawText(g,text, _propFonts.Fonts[langIndex],r , item.TextAlign, this._propShadow.ShadowColor,ColorType);
            }

            PartPainter.DrawText(g,text, _propFonts.Fonts[langIndex], rect,item.TextAlign,item.Text.ForeColor, ColorType);

            PropBorder.Paint(g, this, p);
        }

        public override String GetDefaultName()
        {
            return "StateText";
        }

        /// <summary>
        /// Converts every state's colors to the new color type so stored colors match the display
        /// depth.
        /// </summary>
        protected override void OnDisplayColorDepthChanged()
        {
            base.OnDisplayColorDepthChanged();

            foreach (Prop_StateItem_2 item in _propState.States)
            {
                item.Text.BackColor = ImageProcess.ColorConvert(item.Text.BackColor, ColorType);
                item.Text.ForeColor = ImageProcess.ColorConvert(item.Text.ForeColor, ColorType);
            }
        }

		protected override void OnCreateLanguage(int newIndex,int refIndex,string fontName)
		{
            base.OnCreateLanguage(newIndex,refIndex,fontName);
			// With a reference language, the new slot gets a fontName font with the reference
			// font's size and style, and each state copies its reference text; otherwise only a
			// 12-point font is made and texts are left unchanged.
			if(refIndex>=0)
			{
                this._propFonts.Fonts[newIndex] = new Font(fontName, PropFonts.Fonts[refIndex].Size, PropFonts.Fonts[refIndex].Style);

                foreach (Prop_StateItem_2 item in this._propState.States)
                {
                    item.Text.Text[newIndex] = item.Text.Text[refIndex];
                }
			}
            else
            {
                this._propFonts.Fonts[newIndex] = new Font(fontName, 12.0f);
            }
		}

        #endregion

        #region IAttributeXml 成員

        public System.IO.Stream GetXml()
        {
            return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_StateText.StateTexXml.xml");
        }

        #endregion

        #region 搜尋
        public override void EnumerateTag(EnumerateTagType type, ArrayList output)
        {
            base.EnumerateTag(type, output);

            // The read tag is listed for every enumeration type except Write.
            if (type != EnumerateTagType.Write)
            {
                output.Add(this._propReadTag.ID);
            }
        }

        public override void Search(SearchArgument e, ArrayList outputList)
        {
            base.Search (e, outputList);

            // Only variable searches are checked; a match is the read tag's GUID text equal to
            // e.Value, reported with resource string "1".
            if (e.Type != SearchType.Variable)
                return;

            IResourceService resourceservice = (IResourceService)ServiceManager.GetService("ResourceService");
			ResourceManager res_mgr = resourceservice.CreateResourceManager("Search.Component.SF_StateText");
			
            // 檢查監看資料是否符合條件
            if (_propReadTag.ID.ToString() == e.Value)
            {
                outputList.Add(new SearchResultItem(
                    this,
                    this.Name,
                    "",
                    res_mgr.GetString("1")));
            }
            res_mgr.ReleaseAllResources();
        }
        #endregion
        #region Hint
        public override string GetHint()
        {
            string hint = "";

            // Without a designer host the hint is empty; an unknown variable ID gives "Read: "
            // with no name.
            if (DesignerHost != null)
            {
                VariableManager mgr = (VariableManager)DesignerHost.Project.GetManager("VariableManager");

                Variable variable = mgr.GetVariable(this._propReadTag.ID);
                if (variable != null)
                    hint = "Read: " + variable.Name;
                else
                    hint = "Read: ";
            }

            return hint;
        }
        #endregion
    }
}
