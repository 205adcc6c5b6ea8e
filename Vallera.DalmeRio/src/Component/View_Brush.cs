/*
 * Edits a brush's fore color, back color and fill style through the two color buttons and the
 * fill-style combo that InitializeComponent creates. Assigning PropBrush pushes its values into
 * the controls. User edits flow the other way, through the event handlers into the brush, and each
 * such edit raises DataChanged. Component must be assigned before a color is picked, because the
 * color handlers read its ColorType.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.UI;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;


namespace Vallera.DalmeRio.Component
{
    public partial class View_Brush : DevExpress.XtraEditors.XtraUserControl, Vallera.DalmeRio.UI.IRedrawAllContent
    {
        #region Fileds
        Vallera.DalmeRio.Service.IPropertyService _ps;
        public BaseComponent Component;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private Vallera.DalmeRio.UI.ColorButtonEx colorButton2;
        private Vallera.DalmeRio.UI.ColorButtonEx colorButton3;
        private DevExpress.XtraEditors.ImageComboBoxEdit combo_CircleFillStyle;
        private Vallera.DalmeRio.Property.Prop_Brush _propBrush;

        /// <summary>
        /// _HatchText and _tmpHstyle carry state between calls of comboBox10_DrawItem, so an item
        /// that sets no hatch style reuses the one left by the item drawn before it.
        /// </summary>
        private string _HatchText;
        private System.Drawing.Drawing2D.HatchStyle _tmpHstyle;
        #endregion
        #region Props
        public Vallera.DalmeRio.Property.Prop_Brush  PropBrush
        {
            get { return _propBrush; }
            set {
                // Only a different reference triggers a refresh. Reassigning the same object
                // leaves the controls unchanged, so call ValueUpdate() directly after changing the
                // brush in place.
                if (_propBrush != value)
                {
                    _propBrush = value;
                    ValueUpdate();
                }
            }
        }
        #endregion
        #region Events
        public event System.EventHandler DataChanged;
        private void OnDataChanged(System.EventArgs arg)
        {
            if (DataChanged != null)
                DataChanged(this, arg);
        }
        #endregion
        public View_Brush()
        {
            InitializeComponent();
        }
        #region ValueUpdate
        /// <summary>
        /// _propBrush is set to null while the controls are filled. The change handlers those
        /// controls fire then hit their null guards, so they neither write back into the brush nor
        /// raise DataChanged. The field is restored afterwards.
        /// </summary>
        public void ValueUpdate()
        {
            Vallera.DalmeRio.Property.Prop_Brush pTemp = _propBrush;
            _propBrush = null;
            ValueUpdate(pTemp);
            _propBrush = pTemp;
        }

        private void ValueUpdate(Vallera.DalmeRio.Property.Prop_Brush  source)
        {
            if (source == null)
            {
                return;
            }
            colorButton2.SelectColor = source.ForeColor;
            colorButton3.SelectColor = source.BackColor;
            combo_CircleFillStyle.SelectedIndex = source.FillStyle;
        }
        #endregion

        private void colorButton1_OnColorChange(object sender,System.EventArgs e)
        {
            if(_propBrush==null)
            {
                return;
            }
            // The picked color is converted for the component's ColorType and shown back in the
            // button, so the brush stores the converted value and not the raw pick.
            colorButton2.SelectColor = Vallera.DalmeRio.
                ImageProcess.ColorConvert(colorButton2.SelectColor,Component.ColorType
                );
            _propBrush.ForeColor = colorButton2.SelectColor;
            this.OnDataChanged(EventArgs.Empty);

        }

        private void colorButtonBC_OnColorChange(object sender, System.EventArgs e)
        {
            if (_propBrush == null)
            {
                return;
            }
            colorButton3.SelectColor = Vallera.DalmeRio.
                ImageProcess.ColorConvert(colorButton3.SelectColor, Component.ColorType
                );
            _propBrush.BackColor = colorButton3.SelectColor;
            this.OnDataChanged(EventArgs.Empty);

        }

        private void combo_CircleFillStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_propBrush == null)
            {
                return;
            }
            // -1 means no item is selected and is ignored; for any other item, its index becomes
            // the FillStyle value.
            if (combo_CircleFillStyle.SelectedIndex != -1)
            {
                _propBrush.FillStyle = combo_CircleFillStyle.SelectedIndex;
                this.OnDataChanged(EventArgs.Empty);
            }
        }

        private void comboBox10_DrawItem(object sender, DrawItemEventArgs e)
        {
            #region default
            Color HatFore, HatBack;
            
            HatFore = Color.Black;
            HatBack = Color.White;
            
            
            
            // Index 0 draws a white-on-white swatch labeled None, and 1 draws black on black
            // labeled Solid. Index 2 and up uses HatchStyle value index - 2 with label number
            // index - 1; for example, index 5 draws HatchStyle 3 labeled "style 4". Index -1 is
            // the edit area and only changes the label.
            switch (e.Index)
            {
                case -1: _HatchText = " Style";
                    break;
                case 0: HatFore = Color.White; _HatchText = "  " + "None";
                    break;
                case 1: HatBack = Color.Black; _HatchText = "  " + "Solid";
                    break;
                default:
                    if (e.Index >= 2)
                    {
                        _tmpHstyle = (System.Drawing.Drawing2D.HatchStyle)(e.Index - 2);
                        _HatchText = "  " + "style " + (e.Index - 1);
                    }
                    break;
            }

            
            e.DrawBackground();

            // The swatch is a square as tall as the item at the left edge, and the text starts
            // after the swatch's width.
            Rectangle r = new Rectangle(2, e.Bounds.Top + 1, e.Bounds.Height, e.Bounds.Height - 3);
            System.Drawing.Drawing2D.HatchBrush HstyleBrush = 
                new System.Drawing.Drawing2D.HatchBrush(_tmpHstyle, HatFore, HatBack);

            e.Graphics.DrawRectangle(new Pen(Color.Black), r);
            e.Graphics.FillRectangle(HstyleBrush, r);

            System.Drawing.Font font1 = new System.Drawing.Font(System.Drawing.FontFamily.GenericSerif,
                            9, System.Drawing.FontStyle.Regular);
            e.Graphics.DrawString(_HatchText, font1, System.Drawing.Brushes.Black,
                new System.Drawing.RectangleF(e.Bounds.X + r.Width, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
        
            #endregion
        }

        #region IRedrawAllContent 成員

        public void RedrawAllContent()
        {
            // Fetches the property service into _ps. It then builds a resource base name from this
            // namespace plus the workbench's current UI language, to be loaded from this control's
            // assembly.
            _ps = (Vallera.DalmeRio.Service.IPropertyService)(Vallera.DalmeRio.Service.ServiceManager.GetService(
                "PropertyService"));
            //load resource.
            string part = "Vallera.DalmeRio.Component." +
            Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.
                UiLanguage;
            System.Resources.ResourceManager s = new System.Resources.ResourceManager(part, this.GetType().Assembly);
             
        }
        #endregion

    }
}
