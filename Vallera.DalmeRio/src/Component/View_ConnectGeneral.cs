/*
 * Edits the row height, the per-language font and three foreground/background color pairs of an
 * SF_ConnectView component. DataSource binds the component and design surface and subscribes to
 * the project's LanguageChanged event, which Dispose later removes. UpdateData copies the
 * component's values into the editors. Each editor's change handler writes its value back to the
 * component, redraws the design surface and reports a project change. Every Paint measures the
 * component's fonts to set the row-height spinner's allowed range, and RedrawAllContent reloads
 * the captions from a resource set chosen by the UI language.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using System.Resources;

namespace Vallera.DalmeRio.Component
{
    public partial class View_ConnectGeneral : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
    {
        /// <summary>
        /// Base-name prefix for the caption resources; RedrawAllContent appends the current UI
        /// language to it.
        /// </summary>
        const string ResourceSpace = "Vallera.DalmeRio.Component.SF_ConnectView.Resource.";
        /// <summary>
        /// The component being edited; while it is null every change handler returns at once, and
        /// the handlers cast it to SF_ConnectView without a check.
        /// </summary>
        private BaseComponent _Component;
        private Vallera.DalmeRio.Design.IDesignSurface _ds;

        /// <summary>
        /// Minimum row height last computed during Paint; it becomes the lower bound of the
        /// spinner.
        /// </summary>
        private int MinRange;
        /// <summary>
        /// Project whose LanguageChanged event this panel handles; Dispose unsubscribes and clears
        /// it.
        /// </summary>
        private IProject _project;
        public View_ConnectGeneral()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public BaseComponent Component
        {
            get { return _Component; }
        }
        public IDesignSurface ds
        {
            get { return _ds; }
        }

        /// <summary>
        /// Setting editor values raises their change events, so the bound component is cleared
        /// first and the handlers return early instead of writing back, redrawing or reporting a
        /// change; the component is restored only after the copy finishes.
        /// </summary>
        public void UpdateData()
        {
            BaseComponent source = this._Component;
            _Component = null;
            UpdateData(source);
            _Component = source;
        }

        /// <summary>
        /// The design surface is always replaced, but the component and project subscription change
        /// only for a different component; source must not be null then, since its DesignerHost is
        /// read. The editors are not refreshed here; UpdateData does that.
        /// </summary>
        public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
        {
            this._ds = ds;

            if (_Component != source)
            {
                _Component = source;

                if (source.DesignerHost != null)
                {
                    this._project = source.DesignerHost.Project;
                    this._project.LanguageChanged += new EventHandler(_project_LanguageChanged);
                }
            }
        }

        /// <summary>
        /// The result indexes PropFonts.Fonts; 0 is used when the component has no designer host.
        /// </summary>
        private int GetLanguageIndex(BaseComponent source)
        {
            if (source.DesignerHost != null)
            {
                return source.DesignerHost.Project.LangIndex;
            }

            return 0;
        }

        /// <summary>
        /// Reads the same language index as GetLanguageIndex, so the font editor shows the entry
        /// for the current language; source is assumed to be an SF_ConnectView.
        /// </summary>
        private void UpdateData(BaseComponent source)
        {
            if (source == null)
            {
                return;
            }

            SF_ConnectView conView = source as SF_ConnectView;
            int langIndex = 0;

            if (source.DesignerHost != null)
            {
                langIndex = source.DesignerHost.Project.LangIndex;
            }

            RowHeightNUD.Value = conView.PropConnectView.RowHeight;
            fontControl1.SelectFont = conView.PropFonts.Fonts[langIndex];

            MainForeColorBT.SelectColor = conView.PropConnectView.MainColor.ForeColor;
            MainBackColorBT.SelectColor = conView.PropConnectView.MainColor.BackColor;

            TitleForeColorBT.SelectColor = conView.PropConnectView.TitleColor.ForeColor;
            TitleBackColorBT.SelectColor = conView.PropConnectView.TitleColor.BackColor;

            SelectForeColorBT.SelectColor = conView.PropConnectView.SelectColor.ForeColor;
            SelectBackColorBT.SelectColor = conView.PropConnectView.SelectColor.BackColor;
        }

        /// <summary>
        /// Measures "0" in every font of the component, not only the current language's, so the
        /// height fits all languages. The tallest height is rounded and 6 is added, e.g. heights
        /// 14.2 and 18.4 give 18 + 6 = 24.
        /// </summary>
        public int GetMinRowHeight(Graphics g, SF_ConnectView source)
        {
            int langIndex = GetLanguageIndex(source);

            // The shared GenericTypographic instance is cloned so that adding NoWrap does not
            // alter it for other callers.
            StringFormat strFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
            strFormat.FormatFlags |= StringFormatFlags.NoWrap;
            float unitHeight;
            float maxHeight = 0;
            foreach (Font font in source.PropFonts.Fonts)
            {
                SizeF stringWidth = g.MeasureString("0", font, Int32.MaxValue, strFormat);
                unitHeight = stringWidth.Height;
                if (maxHeight < unitHeight)
                {
                    maxHeight = unitHeight;
                }
            }

            return (Convert.ToInt32(maxHeight) + 6);

        }


        /// <summary>
        /// 최소 높이에 따라 행 높이 범위를 다듬는다.
        /// </summary>
        private void SetRowHeightElement(SF_ConnectView source, int MinRange)
        {
            // A stored height below the minimum is shown as the minimum, and the range becomes
            // minimum to minimum + 10. For example, minimum 24 with a stored 20 shows 24 with
            // range 24–34. Setting Value fires RowHeightNUD_ValueChanged, so a raised value is
            // written back to the component.
            if (source.PropConnectView.RowHeight < MinRange)
            {
                RowHeightNUD.Value = (decimal)MinRange;
            }
            else
            {
                RowHeightNUD.Value = (decimal)source.PropConnectView.RowHeight;
            }
            RowHeightNUD.Properties.MaxValue = (decimal)MinRange + 10;
            RowHeightNUD.Properties.MinValue = (decimal)MinRange;

        }

        #region Event
        /// <summary>
        /// Stores the spinner value as an integer row height and redraws the surface; _ds must have
        /// been set by DataSource.
        /// </summary>
        private void RowHeightNUD_ValueChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }

            SF_ConnectView conView = _Component as SF_ConnectView;
            conView.PropConnectView.RowHeight = Convert.ToInt32(RowHeightNUD.Value);

            this._ds.RedrawContent(true);

            // The unsaved flag is set only when a designer host and a project exist.
            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }

        /// <summary>
        /// The new font replaces only the entry for the current language; fonts for other languages
        /// are kept.
        /// </summary>
        private void fontControl1_SelectFontChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }
            int SelectIndex = GetLanguageIndex(_Component);

            SF_ConnectView conView = _Component as SF_ConnectView;
            conView.PropFonts.Fonts[SelectIndex] = fontControl1.SelectFont;
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }

        /// <summary>
        /// The color handlers share one sequence: convert the chosen color, store it, redraw, then
        /// report a project change when a designer host exists.
        /// </summary>
        private void MainForeColorBT_OnColorChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }
            SF_ConnectView conView = _Component as SF_ConnectView;
            // The color is converted to the component's ColorType before it is stored, so the
            // button and the component hold the same converted value.
            MainForeColorBT.SelectColor = ImageProcess.ColorConvert(MainForeColorBT.SelectColor, _Component.ColorType);
            conView.PropConnectView.MainColor.ForeColor = MainForeColorBT.SelectColor;
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }

        private void MainBackColorBT_OnColorChanged(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }
            SF_ConnectView conView = _Component as SF_ConnectView;
            // Converted before storing, as in the foreground handler, here for
            // MainColor.BackColor.
            MainBackColorBT.SelectColor = ImageProcess.ColorConvert(MainBackColorBT.SelectColor, _Component.ColorType);
            conView.PropConnectView.MainColor.BackColor = MainBackColorBT.SelectColor;
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }

        private void TitleForeColorBT_OnColorChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }
            SF_ConnectView conView = _Component as SF_ConnectView;
            // Same convert-then-store sequence for TitleColor.ForeColor.
            TitleForeColorBT.SelectColor = ImageProcess.ColorConvert(TitleForeColorBT.SelectColor, _Component.ColorType);
            conView.PropConnectView.TitleColor.ForeColor = TitleForeColorBT.SelectColor;
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }

        }
        private void TitleBackColorBT_OnColorChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }
            SF_ConnectView conView = _Component as SF_ConnectView;
            // Same convert-then-store sequence for TitleColor.BackColor.
            TitleBackColorBT.SelectColor = ImageProcess.ColorConvert(TitleBackColorBT.SelectColor, _Component.ColorType);
            conView.PropConnectView.TitleColor.BackColor = TitleBackColorBT.SelectColor;
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }

        private void SelectForeColorBT_OnColorChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }
            SF_ConnectView conView = _Component as SF_ConnectView;
            // Same convert-then-store sequence for SelectColor.ForeColor.
            SelectForeColorBT.SelectColor = ImageProcess.ColorConvert(SelectForeColorBT.SelectColor, _Component.ColorType);
            conView.PropConnectView.SelectColor.ForeColor = SelectForeColorBT.SelectColor;
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }

        }
        private void SelectBackColorBT_OnColorChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }
            SF_ConnectView conView = _Component as SF_ConnectView;
            // Same convert-then-store sequence for SelectColor.BackColor.
            SelectBackColorBT.SelectColor = ImageProcess.ColorConvert(SelectBackColorBT.SelectColor, _Component.ColorType);
            conView.PropConnectView.SelectColor.BackColor = SelectBackColorBT.SelectColor;
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost != null)
            {
                _Component.DesignerHost.OnProjectChange();
            }
        }

        /// <summary>
        /// Font measurement needs a Graphics, so the minimum height and spinner range are
        /// recomputed on every paint using the paint event's Graphics.
        /// </summary>
        private void View_ConnectGeneral_Paint(object sender, PaintEventArgs e)
        {
            if (_Component == null)
            {
                return;
            }

            SF_ConnectView view = _Component as SF_ConnectView;

            MinRange = GetMinRowHeight(e.Graphics, view);
            SetRowHeightElement(view, MinRange);


        }

        /// <summary>
        /// After a language switch, the editors are reloaded through UpdateData so the font editor
        /// shows the new language's font without writing anything back to the component.
        /// </summary>
        private void _project_LanguageChanged(object sender, EventArgs e)
        {
            this.UpdateData();
        }
        #endregion

        #region IRedrawAllContent 멤버

        /// <summary>
        /// Captions come from the resource set for the current UI language in this control's
        /// assembly. The three color groups share the ForeColor and BackColor keys, so their labels
        /// always match.
        /// </summary>
        public void RedrawAllContent()
        {
            IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");

            string resourcePath = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager rm = new ResourceManager(resourcePath, this.GetType().Assembly);
            groupControl1.Text = rm.GetString("Generally");
            HeightLB.Text = rm.GetString("Height");
            FontLB.Text = rm.GetString("Font");

            groupControl2.Text = rm.GetString("Title");
            TitleForeColorLB.Text = rm.GetString("ForeColor");
            TitleBackColorLB.Text = rm.GetString("BackColor");

            groupControl3.Text = rm.GetString("Main");
            MainForeColorLB.Text = rm.GetString("ForeColor");
            MainBackColorLB.Text = rm.GetString("BackColor");

            groupControl4.Text = rm.GetString("Select");
            SelectForeColorLB.Text = rm.GetString("ForeColor");
            SelectBackColorLB.Text = rm.GetString("BackColor");
        }


        #endregion

    }
}
