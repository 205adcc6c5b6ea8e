/*
 * Provides a property panel that edits the colored areas of a circle dial: how many areas it has
 * (zero to five), where each area ends on the scale, and which brush fills it. DataSource must run
 * first, because it stores the component and design surface and gives the five brush editors their
 * PropBrush1 to PropBrush5 properties. UpdateData then copies the component's area settings into
 * the controls. Each user edit flows the other way: a handler writes into the component's
 * PropArea, asks the design surface to redraw, and marks the project unsaved. GetPanelArray both
 * picks the first N area rows and shows or hides rows to match, so most paths that read the rows
 * also change their visibility.
 */
namespace Vallera.DalmeRio.Component
{
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using Vallera.DalmeRio;
    using Vallera.DalmeRio.Component;
    using Vallera.DalmeRio.Design;
    using Vallera.DalmeRio.Project;
    using Vallera.DalmeRio.Property;
    using Vallera.DalmeRio.Service;
    using Vallera.DalmeRio.UI;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// Each area row is a borderless panel holding a number label, a SpinEdit end value and a
    /// View_Brush. Rows panel1 to panel5 are stacked 32 pixels apart below the AreaNamePanel header
    /// row inside AreaGB.
    /// </summary>
    public class View_CircleDialArea : XtraUserControl, IAttributePanel, IRedrawAllContent
    {
        private LabelControl labelControl3;
        private LabelControl labelControl8;
        private LabelControl labelControl9;
        private LabelControl labelControl10;
        private LabelControl labelControl11;
        private GroupControl AreaGB;
        private SpinEdit EndValue5NUD;
        private View_Brush panel_Brush35;
        /// <summary>
        /// Resource base-name prefix. RedrawAllContent appends the workbench UI language to it and
        /// loads the resources from this control's assembly.
        /// </summary>
        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_CircleDial.Resource.";
        private SpinEdit EndValue4NUD;
        private View_Brush panel_Brush34;
        private SpinEdit EndValue3NUD;
        private View_Brush panel_Brush33;
        private SpinEdit EndValue2NUD;
        private View_Brush panel_Brush32;
        private SpinEdit EndValue1NUD;
        private LabelControl label22;
        private LabelControl label21;
        private LabelControl label20;
        private LabelControl label19;
        private LabelControl label18;
        private ComboBoxEdit AreaCB;
        private LabelControl AreaLB;
        private PanelControl panel5;
        private PanelControl panel4;
        private PanelControl panel3;
        private PanelControl panel2;
        private PanelControl panel1;
        private PanelControl AreaNamePanel;
        private View_Brush panel_Brush31;
        private IContainer components = null;
        /// <summary>
        /// Dial being edited. It is null until DataSource runs, and it is cleared while
        /// UpdateData() fills the controls so that the change handlers this triggers do not write
        /// back.
        /// </summary>
        private BaseComponent _Component;
        /// <summary>
        /// Design surface asked to redraw after each edit. DataSource sets it, and the handlers use
        /// it without a null check.
        /// </summary>
        private IDesignSurface _ds;

        public View_CircleDialArea()
        {
            this.InitializeComponent();
        }

        public BaseComponent Component
        {
            get
            {
                return this._Component;
            }
        }

        public IDesignSurface ds
        {
            get
            {
                return this._ds;
            }
        }

        /// <summary>
        /// Runs when the area count changes, including when UpdateData sets SelectedIndex. It
        /// always resizes the group box to fit the rows. Only when a component is attached does it
        /// also store the count, re-check end-value order, re-apply enable flags, redraw and mark
        /// the project unsaved.
        /// </summary>
        private void AreaCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Besides returning the first N rows, this call makes them visible and hides the
            // others.
            Panel[] panelArray = this.GetPanelArray(this.AreaCB.SelectedIndex);
            int width = this.AreaGB.Size.Width;
            int height = 0;
            // Zero areas gives a fixed 65. Otherwise the height is 70 plus the header plus each
            // row, so with the designed 32-pixel rows three areas give 70 + 32 + 96 = 198.
            if (this.AreaCB.SelectedIndex == 0)
            {
                height = 0x41;
            }
            else
            {
                height = 70 + this.AreaNamePanel.Height;
            }
            foreach (Panel panel in panelArray)
            {
                height += panel.Height;
            }
            this.AreaGB.Size = new Size(width, height);
            if (this._Component != null)
            {
                SF_CircleDial component = this._Component as SF_CircleDial;
                // The combo items are "0" to "5", so the selected index is the area count itself.
                component.PropArea.AreaCount = this.AreaCB.SelectedIndex;
                // The count is stored first so that ShowofEndValue returns exactly that many
                // entries.
                decimal[] endValues = this.ShowofEndValue(component);
                this.CompareAndSet(component, endValues);
                this.PanelEnable(component);
                this._ds.RedrawContent(true);
                if (this._Component.DesignerHost.Project != null)
                {
                    this._Component.DesignerHost.Project.ProjectSaved = false;
                }
            }
        }

        /// <summary>
        /// Checks every pair (index, later) where later is at or after index. Whenever an enabled
        /// later area ends below the area at index, it sets the first NumericUpDown child of row
        /// index to the previous area's end value, or to the scale minimum for the first row. Value
        /// itself is never updated, so every comparison uses the values as passed in. Example: with
        /// 10, 30, 20 and all flags set, pair (1, 2) finds 30 &gt; 20 and sets the editor in panel2
        /// to 10.
        /// </summary>
        private void CompareAndSet(SF_CircleDial dial, decimal[] Value)
        {
            Panel[] panelArray = this.GetPanelArray(Value.Length);
            for (int index = 0; index < Value.Length; index = index + 1)
            {
                // Starting at index itself triggers nothing, since a value never exceeds itself;
                // only later areas can cause a reset.
                for (int later = index; later < Value.Length; later = later + 1)
                {
                    if (!dial.PropArea.IsEnableFlage[later])
                    {
                        continue;
                    }
                    if (Value[index] <= Value[later])
                    {
                        continue;
                    }
                    foreach (Control control in panelArray[index].Controls)
                    {
                        if (!(control is NumericUpDown))
                        {
                            continue;
                        }
                        if (index != 0)
                        {
                            ((NumericUpDown) control).Value = Value[index - 1];
                        }
                        else
                        {
                            ((NumericUpDown) control).Value = dial.PropScale.Min_Constant;
                        }
                        // Only the first editor found in the row is changed, but the outer loop
                        // over later areas keeps going.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same pairwise test as CompareAndSet without changing anything. It returns false
        /// as soon as an enabled later area ends below an earlier one, and true otherwise,
        /// including for an empty array.
        /// </summary>
        private bool CompareValueArray(SF_CircleDial dial, decimal[] Value)
        {
            Panel[] panelArray = this.GetPanelArray(Value.Length);
            for (int index = 0; index < Value.Length; index = index + 1)
            {
                for (int later = index; later < Value.Length; later = later + 1)
                {
                    if (dial.PropArea.IsEnableFlage[later] && (Value[index] > Value[later]))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Disposes the designer container before the base control releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns panel1 to panelN in order and, as a side effect, makes exactly those rows
        /// visible through IsPanelVisible. Counts 0 to 5 match AreaCB's items. A negative count
        /// returns an empty array without touching visibility.
        /// </summary>
        private Panel[] GetPanelArray(int PanelCount)
        {
            if (PanelCount < 0)
            {
                return new Panel[0];
            }
            Panel[] panel = new Panel[PanelCount];
            switch (PanelCount)
            {
                case 0:
                    // IsPanelVisible with an empty list hides every row but re-shows the header.
                    // Hiding the header here must therefore come after that call; in the other
                    // order the header would stay visible with no rows.
                    this.IsPanelVisible(panel);
                    this.AreaNamePanel.Visible = false;
                    break;

                case 1:
                    panel[0] = this.panel1;
                    this.IsPanelVisible(panel);
                    break;

                case 2:
                    panel[0] = this.panel1;
                    panel[1] = this.panel2;
                    this.IsPanelVisible(panel);
                    break;

                case 3:
                    panel[0] = this.panel1;
                    panel[1] = this.panel2;
                    panel[2] = this.panel3;
                    this.IsPanelVisible(panel);
                    break;

                case 4:
                    panel[0] = this.panel1;
                    panel[1] = this.panel2;
                    panel[2] = this.panel3;
                    panel[3] = this.panel4;
                    this.IsPanelVisible(panel);
                    break;

                case 5:
                    panel[0] = this.panel1;
                    panel[1] = this.panel2;
                    panel[2] = this.panel3;
                    panel[3] = this.panel4;
                    panel[4] = this.panel5;
                    this.IsPanelVisible(panel);
                    break;
            }
            return panel;
        }

        /// <summary>
        /// Builds the layout: AreaGB holds the count label and combo, the header row and five rows
        /// of identical shape, each SpinEdit using a "d" edit mask. Every editor's change event is
        /// wired to its own handler here. RedrawAllContent later replaces the group, count and
        /// header captions set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.AreaGB = new GroupControl();
            this.panel5 = new PanelControl();
            this.EndValue5NUD = new SpinEdit();
            this.labelControl11 = new LabelControl();
            this.panel4 = new PanelControl();
            this.EndValue4NUD = new SpinEdit();
            this.labelControl10 = new LabelControl();
            this.panel3 = new PanelControl();
            this.EndValue3NUD = new SpinEdit();
            this.labelControl9 = new LabelControl();
            this.panel2 = new PanelControl();
            this.EndValue2NUD = new SpinEdit();
            this.labelControl8 = new LabelControl();
            this.panel1 = new PanelControl();
            this.EndValue1NUD = new SpinEdit();
            this.labelControl3 = new LabelControl();
            this.AreaNamePanel = new PanelControl();
            this.label22 = new LabelControl();
            this.label21 = new LabelControl();
            this.label20 = new LabelControl();
            this.label19 = new LabelControl();
            this.label18 = new LabelControl();
            this.AreaCB = new ComboBoxEdit();
            this.AreaLB = new LabelControl();
            this.panel_Brush35 = new View_Brush();
            this.panel_Brush34 = new View_Brush();
            this.panel_Brush33 = new View_Brush();
            this.panel_Brush32 = new View_Brush();
            this.panel_Brush31 = new View_Brush();
            ((ISupportInitialize) this.AreaGB).BeginInit();
            this.AreaGB.SuspendLayout();
            ((ISupportInitialize) this.panel5).BeginInit();
            this.panel5.SuspendLayout();
            ((ISupportInitialize) this.EndValue5NUD.Properties).BeginInit();
            ((ISupportInitialize) this.panel4).BeginInit();
            this.panel4.SuspendLayout();
            ((ISupportInitialize) this.EndValue4NUD.Properties).BeginInit();
            ((ISupportInitialize) this.panel3).BeginInit();
            this.panel3.SuspendLayout();
            ((ISupportInitialize) this.EndValue3NUD.Properties).BeginInit();
            ((ISupportInitialize) this.panel2).BeginInit();
            this.panel2.SuspendLayout();
            ((ISupportInitialize) this.EndValue2NUD.Properties).BeginInit();
            ((ISupportInitialize) this.panel1).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize) this.EndValue1NUD.Properties).BeginInit();
            ((ISupportInitialize) this.AreaNamePanel).BeginInit();
            this.AreaNamePanel.SuspendLayout();
            ((ISupportInitialize) this.AreaCB.Properties).BeginInit();
            base.SuspendLayout();
            this.AreaGB.Controls.Add(this.panel5);
            this.AreaGB.Controls.Add(this.panel4);
            this.AreaGB.Controls.Add(this.panel3);
            this.AreaGB.Controls.Add(this.panel2);
            this.AreaGB.Controls.Add(this.panel1);
            this.AreaGB.Controls.Add(this.AreaNamePanel);
            this.AreaGB.Controls.Add(this.AreaCB);
            this.AreaGB.Controls.Add(this.AreaLB);
            this.AreaGB.Location = new Point(8, 8);
            this.AreaGB.Name = "AreaGB";
            this.AreaGB.Size = new Size(0x1f0, 0x100);
            this.AreaGB.TabIndex = 0x19;
            this.AreaGB.Text = "顏色區塊設定";
            this.panel5.BorderStyle = BorderStyles.NoBorder;
            this.panel5.Controls.Add(this.EndValue5NUD);
            this.panel5.Controls.Add(this.labelControl11);
            this.panel5.Controls.Add(this.panel_Brush35);
            this.panel5.Location = new Point(8, 0xd8);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(480, 0x20);
            this.panel5.TabIndex = 7;
            int[] bits = new int[4];
            this.EndValue5NUD.EditValue = new decimal(bits);
            this.EndValue5NUD.Location = new Point(0x30, 3);
            this.EndValue5NUD.Name = "EndValue5NUD";
            this.EndValue5NUD.Properties.Appearance.Options.UseTextOptions = true;
            this.EndValue5NUD.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            this.EndValue5NUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.EndValue5NUD.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            this.EndValue5NUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.EndValue5NUD.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            this.EndValue5NUD.Properties.AutoHeight = false;
            EditorButtonCollection buttonCollection5 = this.EndValue5NUD.Properties.Buttons;
            EditorButton[] buttonArray6 = new EditorButton[1];
            EditorButton button6 = new EditorButton();
            buttonArray6[0] = button6;
            buttonCollection5.AddRange(buttonArray6);
            this.EndValue5NUD.Properties.Mask.EditMask = "d";
            this.EndValue5NUD.Size = new Size(0x60, 0x1a);
            this.EndValue5NUD.TabIndex = 0x17;
            this.EndValue5NUD.ValueChanged += new EventHandler(this.EndValue5NUD_ValueChanged);
            this.labelControl11.Appearance.Options.UseTextOptions = true;
            this.labelControl11.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.labelControl11.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.labelControl11.Location = new Point(8, 5);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new Size(0x13, 14);
            this.labelControl11.TabIndex = 0x16;
            this.labelControl11.Text = "5：";
            this.panel4.BorderStyle = BorderStyles.NoBorder;
            this.panel4.Controls.Add(this.EndValue4NUD);
            this.panel4.Controls.Add(this.labelControl10);
            this.panel4.Controls.Add(this.panel_Brush34);
            this.panel4.Location = new Point(8, 0xb8);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(480, 0x20);
            this.panel4.TabIndex = 6;
            this.EndValue4NUD.EditValue = new decimal(new int[4]);
            this.EndValue4NUD.Location = new Point(0x30, 4);
            this.EndValue4NUD.Name = "EndValue4NUD";
            this.EndValue4NUD.Properties.Appearance.Options.UseTextOptions = true;
            this.EndValue4NUD.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            this.EndValue4NUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.EndValue4NUD.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            this.EndValue4NUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.EndValue4NUD.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            this.EndValue4NUD.Properties.AutoHeight = false;
            EditorButtonCollection buttonCollection4 = this.EndValue4NUD.Properties.Buttons;
            EditorButton[] buttonArray5 = new EditorButton[1];
            EditorButton button5 = new EditorButton();
            buttonArray5[0] = button5;
            buttonCollection4.AddRange(buttonArray5);
            this.EndValue4NUD.Properties.Mask.EditMask = "d";
            this.EndValue4NUD.Size = new Size(0x60, 0x18);
            this.EndValue4NUD.TabIndex = 0x17;
            this.EndValue4NUD.ValueChanged += new EventHandler(this.EndValue4NUD_ValueChanged);
            this.labelControl10.Appearance.Options.UseTextOptions = true;
            this.labelControl10.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.labelControl10.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.labelControl10.Location = new Point(8, 5);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new Size(0x13, 14);
            this.labelControl10.TabIndex = 0x16;
            this.labelControl10.Text = "4：";
            this.panel3.BorderStyle = BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.EndValue3NUD);
            this.panel3.Controls.Add(this.labelControl9);
            this.panel3.Controls.Add(this.panel_Brush33);
            this.panel3.Location = new Point(8, 0x98);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(480, 0x20);
            this.panel3.TabIndex = 5;
            this.EndValue3NUD.EditValue = new decimal(new int[4]);
            this.EndValue3NUD.Location = new Point(0x30, 3);
            this.EndValue3NUD.Name = "EndValue3NUD";
            this.EndValue3NUD.Properties.Appearance.Options.UseTextOptions = true;
            this.EndValue3NUD.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            this.EndValue3NUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.EndValue3NUD.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            this.EndValue3NUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.EndValue3NUD.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            this.EndValue3NUD.Properties.AutoHeight = false;
            EditorButtonCollection buttonCollection3 = this.EndValue3NUD.Properties.Buttons;
            EditorButton[] buttonArray4 = new EditorButton[1];
            EditorButton button4 = new EditorButton();
            buttonArray4[0] = button4;
            buttonCollection3.AddRange(buttonArray4);
            this.EndValue3NUD.Properties.Mask.EditMask = "d";
            this.EndValue3NUD.Size = new Size(0x60, 0x1a);
            this.EndValue3NUD.TabIndex = 0x17;
            this.EndValue3NUD.ValueChanged += new EventHandler(this.EndValue3NUD_ValueChanged);
            this.labelControl9.Appearance.Options.UseTextOptions = true;
            this.labelControl9.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.labelControl9.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.labelControl9.Location = new Point(8, 5);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new Size(0x13, 14);
            this.labelControl9.TabIndex = 0x16;
            this.labelControl9.Text = "3：";
            this.panel2.BorderStyle = BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.EndValue2NUD);
            this.panel2.Controls.Add(this.labelControl8);
            this.panel2.Controls.Add(this.panel_Brush32);
            this.panel2.Location = new Point(8, 120);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(480, 0x20);
            this.panel2.TabIndex = 4;
            this.EndValue2NUD.EditValue = new decimal(new int[4]);
            this.EndValue2NUD.Location = new Point(0x30, 3);
            this.EndValue2NUD.Name = "EndValue2NUD";
            this.EndValue2NUD.Properties.Appearance.Options.UseTextOptions = true;
            this.EndValue2NUD.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            this.EndValue2NUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.EndValue2NUD.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            this.EndValue2NUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.EndValue2NUD.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            this.EndValue2NUD.Properties.AutoHeight = false;
            EditorButtonCollection buttonCollection2 = this.EndValue2NUD.Properties.Buttons;
            EditorButton[] buttonArray3 = new EditorButton[1];
            EditorButton button3 = new EditorButton();
            buttonArray3[0] = button3;
            buttonCollection2.AddRange(buttonArray3);
            this.EndValue2NUD.Properties.Mask.EditMask = "d";
            this.EndValue2NUD.Size = new Size(0x60, 0x1a);
            this.EndValue2NUD.TabIndex = 0x17;
            this.EndValue2NUD.ValueChanged += new EventHandler(this.EndValue2NUD_ValueChanged);
            this.labelControl8.Appearance.Options.UseTextOptions = true;
            this.labelControl8.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.labelControl8.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.labelControl8.Location = new Point(8, 5);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new Size(0x13, 14);
            this.labelControl8.TabIndex = 0x16;
            this.labelControl8.Text = "2：";
            this.panel1.BorderStyle = BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.EndValue1NUD);
            this.panel1.Controls.Add(this.labelControl3);
            this.panel1.Controls.Add(this.panel_Brush31);
            this.panel1.Location = new Point(8, 0x58);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(480, 0x20);
            this.panel1.TabIndex = 3;
            this.EndValue1NUD.EditValue = new decimal(new int[4]);
            this.EndValue1NUD.Location = new Point(0x30, 3);
            this.EndValue1NUD.Name = "EndValue1NUD";
            this.EndValue1NUD.Properties.Appearance.Options.UseTextOptions = true;
            this.EndValue1NUD.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            this.EndValue1NUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.EndValue1NUD.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            this.EndValue1NUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.EndValue1NUD.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            this.EndValue1NUD.Properties.AutoHeight = false;
            EditorButtonCollection buttonCollection1 = this.EndValue1NUD.Properties.Buttons;
            EditorButton[] buttonArray2 = new EditorButton[1];
            EditorButton button2 = new EditorButton();
            buttonArray2[0] = button2;
            buttonCollection1.AddRange(buttonArray2);
            this.EndValue1NUD.Properties.Mask.EditMask = "d";
            this.EndValue1NUD.Size = new Size(0x60, 0x1a);
            this.EndValue1NUD.TabIndex = 0x17;
            this.EndValue1NUD.ValueChanged += new EventHandler(this.EndValue1NUD_ValueChanged);
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.labelControl3.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.labelControl3.Location = new Point(8, 5);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(0x13, 14);
            this.labelControl3.TabIndex = 0x16;
            this.labelControl3.Text = "1：";
            this.AreaNamePanel.BorderStyle = BorderStyles.NoBorder;
            this.AreaNamePanel.Controls.Add(this.label22);
            this.AreaNamePanel.Controls.Add(this.label21);
            this.AreaNamePanel.Controls.Add(this.label20);
            this.AreaNamePanel.Controls.Add(this.label19);
            this.AreaNamePanel.Controls.Add(this.label18);
            this.AreaNamePanel.Location = new Point(8, 0x38);
            this.AreaNamePanel.Name = "AreaNamePanel";
            this.AreaNamePanel.Size = new Size(480, 0x20);
            this.AreaNamePanel.TabIndex = 2;
            this.label22.Appearance.Options.UseTextOptions = true;
            this.label22.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.label22.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.label22.Location = new Point(0x178, 5);
            this.label22.Name = "label22";
            this.label22.Size = new Size(0x30, 14);
            this.label22.TabIndex = 5;
            this.label22.Text = "填滿樣式";
            this.label21.Appearance.Options.UseTextOptions = true;
            this.label21.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.label21.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.label21.Location = new Point(0x108, 5);
            this.label21.Name = "label21";
            this.label21.Size = new Size(0x5f, 14);
            this.label21.TabIndex = 4;
            this.label21.Text = "Background Color";
            this.label20.Appearance.Options.UseTextOptions = true;
            this.label20.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.label20.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.label20.Location = new Point(0x98, 5);
            this.label20.Name = "label20";
            this.label20.Size = new Size(0x5e, 14);
            this.label20.TabIndex = 3;
            this.label20.Text = "Foreground Color";
            this.label19.Appearance.Options.UseTextOptions = true;
            this.label19.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.label19.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.label19.Location = new Point(0x30, 5);
            this.label19.Name = "label19";
            this.label19.Size = new Size(0x37, 14);
            this.label19.TabIndex = 2;
            this.label19.Text = "End Value";
            this.label18.Appearance.Options.UseTextOptions = true;
            this.label18.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.label18.Location = new Point(8, 5);
            this.label18.Name = "label18";
            this.label18.Size = new Size(0x1c, 14);
            this.label18.TabIndex = 1;
            this.label18.Text = "Block";
            this.AreaCB.Location = new Point(0x77, 30);
            this.AreaCB.Name = "AreaCB";
            EditorButtonCollection buttons = this.AreaCB.Properties.Buttons;
            EditorButton[] buttonArray = new EditorButton[1];
            EditorButton button = new EditorButton(ButtonPredefines.Combo);
            buttonArray[0] = button;
            buttons.AddRange(buttonArray);
            this.AreaCB.Properties.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5" });
            this.AreaCB.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.AreaCB.Size = new Size(0x60, 0x15);
            this.AreaCB.TabIndex = 1;
            this.AreaCB.SelectedIndexChanged += new EventHandler(this.AreaCB_SelectedIndexChanged);
            this.AreaLB.Appearance.Options.UseTextOptions = true;
            this.AreaLB.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.AreaLB.Location = new Point(0x10, 0x20);
            this.AreaLB.Name = "AreaLB";
            this.AreaLB.Size = new Size(0x5f, 14);
            this.AreaLB.TabIndex = 0;
            this.AreaLB.Text = "Number of Blocks";
            this.panel_Brush35.AutoScroll = true;
            this.panel_Brush35.Location = new Point(0x98, 4);
            this.panel_Brush35.Name = "panel_Brush35";
            this.panel_Brush35.PropBrush = null;
            this.panel_Brush35.Size = new Size(320, 0x18);
            this.panel_Brush35.TabIndex = 0x15;
            this.panel_Brush35.DataChanged += new EventHandler(this.panel_Brush35_DataChanged);
            this.panel_Brush34.AutoScroll = true;
            this.panel_Brush34.Location = new Point(0x98, 4);
            this.panel_Brush34.Name = "panel_Brush34";
            this.panel_Brush34.PropBrush = null;
            this.panel_Brush34.Size = new Size(320, 0x18);
            this.panel_Brush34.TabIndex = 0x15;
            this.panel_Brush34.DataChanged += new EventHandler(this.panel_Brush34_DataChanged);
            this.panel_Brush33.AutoScroll = true;
            this.panel_Brush33.Location = new Point(0x98, 4);
            this.panel_Brush33.Name = "panel_Brush33";
            this.panel_Brush33.PropBrush = null;
            this.panel_Brush33.Size = new Size(320, 0x18);
            this.panel_Brush33.TabIndex = 0x15;
            this.panel_Brush33.DataChanged += new EventHandler(this.panel_Brush33_DataChanged);
            this.panel_Brush32.AutoScroll = true;
            this.panel_Brush32.Location = new Point(0x98, 4);
            this.panel_Brush32.Name = "panel_Brush32";
            this.panel_Brush32.PropBrush = null;
            this.panel_Brush32.Size = new Size(320, 0x18);
            this.panel_Brush32.TabIndex = 0x15;
            this.panel_Brush32.DataChanged += new EventHandler(this.panel_Brush32_DataChanged);
            this.panel_Brush31.AutoScroll = true;
            this.panel_Brush31.Location = new Point(0x98, 4);
            this.panel_Brush31.Name = "panel_Brush31";
            this.panel_Brush31.PropBrush = null;
            this.panel_Brush31.Size = new Size(320, 0x18);
            this.panel_Brush31.TabIndex = 0x15;
            this.panel_Brush31.DataChanged += new EventHandler(this.panel_Brush31_DataChanged);
            this.AutoScroll = true;
            base.Controls.Add(this.AreaGB);
            base.Name = "View_CircleDialArea";
            base.Size = new Size(0x200, 272);
            ((ISupportInitialize) this.AreaGB).EndInit();
            this.AreaGB.ResumeLayout(false);
            this.AreaGB.PerformLayout();
            ((ISupportInitialize) this.panel5).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((ISupportInitialize) this.EndValue5NUD.Properties).EndInit();
            ((ISupportInitialize) this.panel4).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((ISupportInitialize) this.EndValue4NUD.Properties).EndInit();
            ((ISupportInitialize) this.panel3).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((ISupportInitialize) this.EndValue3NUD.Properties).EndInit();
            ((ISupportInitialize) this.panel2).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize) this.EndValue2NUD.Properties).EndInit();
            ((ISupportInitialize) this.panel1).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize) this.EndValue1NUD.Properties).EndInit();
            ((ISupportInitialize) this.AreaNamePanel).EndInit();
            this.AreaNamePanel.ResumeLayout(false);
            this.AreaNamePanel.PerformLayout();
            ((ISupportInitialize) this.AreaCB.Properties).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Shows each Panel child of AreaGB that appears in the list and hides every other one,
        /// matching by reference, so null entries match nothing. The header row is skipped in the
        /// loop and is set visible at the end.
        /// </summary>
        private void IsPanelVisible(Panel[] panel)
        {
            foreach (Control control in this.AreaGB.Controls)
            {
                if ((control is Panel) && ((Panel) control != this.AreaNamePanel))
                {
                    bool isListed = false;
                    foreach (Panel panel2 in panel)
                    {
                        if (control == panel2)
                        {
                            control.Visible = true;
                            isListed = true;
                        }
                    }
                    if (!isListed)
                    {
                        control.Visible = false;
                    }
                }
            }
            this.AreaNamePanel.Visible = true;
        }

        /// <summary>
        /// Sets each listed row's Enabled from IsEnableFlage in row order: the i-th row from
        /// GetPanelArray takes flag i, because index advances only when that row is found among
        /// AreaGB's children. IsEnableFlage needs at least AreaCount entries.
        /// </summary>
        private void PanelEnable(SF_CircleDial dial)
        {
            Panel[] panelArray = this.GetPanelArray(dial.PropArea.AreaCount);
            int index = 0;
            foreach (Panel panel in panelArray)
            {
                foreach (Control control in this.AreaGB.Controls)
                {
                    if ((control is Panel) && (((Panel) control) == panel))
                    {
                        control.Enabled = dial.PropArea.IsEnableFlage[index];
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the captions for the workbench's current UI language from the resource set named
        /// by ResourceSpace plus the language code.
        /// </summary>
        public void RedrawAllContent()
        {
            IPropertyService service = (IPropertyService) ServiceManager.GetService("PropertyService");
            ResourceManager manager = new ResourceManager(ResourceSpace + ServiceManager.WorkbenchService.UiLanguage, base.GetType().Assembly);
            this.AreaGB.Text = manager.GetString("Area");
            this.AreaLB.Text = manager.GetString("Count");
            // Header labels are visited in Controls order, which follows the Add order in
            // InitializeComponent. label22 comes first and gets ALabel5, and the count runs down
            // until label18 gets ALabel1.
            int labelNumber = 5;
            foreach (Control control in this.AreaNamePanel.Controls)
            {
                string name = "ALabel" + Convert.ToString(labelNumber);
                control.Text = manager.GetString(name);
                labelNumber--;
            }
        }

        /// <summary>
        /// Called by each end-value handler. It enables the panel it is given (panel2 for the first
        /// editor), marks area Index enabled, and stores the editor's value only if it lies within
        /// Min_Constant..Max_Constant. Otherwise the stored end value is put back, so on a 0 to 100
        /// scale typing 150 restores the previous value.
        /// </summary>
        private void SetNextBlock(SF_CircleDial dial, Panel EnablePanel, SpinEdit WorkNUD, int Index)
        {
            EnablePanel.Enabled = true;
            dial.PropArea.IsEnableFlage[Index] = true;
            if ((WorkNUD.Value >= dial.PropScale.Min_Constant) && (WorkNUD.Value <= dial.PropScale.Max_Constant))
            {
                dial.PropArea.EndValue[Index] = WorkNUD.Value;
            }
            else
            {
                // If the stored value differs, writing it raises the editor's ValueChanged again,
                // and that call re-enters this method with the stored value.
                WorkNUD.Value = dial.PropArea.EndValue[Index];
            }
        }

        /// <summary>
        /// Copies the first AreaCount end values into a new array and stops once the count is
        /// reached. If EndValue holds fewer entries, the remaining slots stay zero; a count of zero
        /// gives an empty array.
        /// </summary>
        private decimal[] ShowofEndValue(SF_CircleDial dial)
        {
            decimal[] endValues = new decimal[dial.PropArea.AreaCount];
            int count = 0;
            foreach (decimal endValue in dial.PropArea.EndValue)
            {
                if (count >= dial.PropArea.AreaCount)
                {
                    return endValues;
                }

                endValues[count] = endValue;
                count++;
            }
            return endValues;
        }

        /// <summary>
        /// Refreshes the controls from the attached component. _Component is null while this runs,
        /// so the handlers fired by setting the combo index and editor values skip writing back,
        /// redrawing and marking the project unsaved. It is restored afterwards.
        /// </summary>
        public void UpdateData()
        {
            BaseComponent source = this._Component;
            this._Component = null;
            this.UpdateData(source);
            this._Component = source;
        }

        /// <summary>
        /// Expects a circle dial whose EndValue has at least five entries, because all five editors
        /// are read from it below.
        /// </summary>
        private void UpdateData(BaseComponent source)
        {
            if (source != null)
            {
                SF_CircleDial dial = source as SF_CircleDial;
                // Widens every NumericUpDown row child to the full long range first, so values
                // assigned below are not rejected for lying outside an earlier range.
                foreach (Control control in this.AreaGB.Controls)
                {
                    if (control is Panel)
                    {
                        foreach (Control control2 in control.Controls)
                        {
                            if (control2 is NumericUpDown)
                            {
                                ((NumericUpDown) control2).Maximum = long.MaxValue;
                                ((NumericUpDown) control2).Minimum = long.MinValue;
                            }
                        }
                    }
                }
                // Setting the index fires AreaCB_SelectedIndexChanged, which here only resizes the
                // group and updates visibility because _Component is null.
                this.AreaCB.SelectedIndex = dial.PropArea.AreaCount;
                decimal[] dialArray = this.ShowofEndValue(dial);
                this.CompareAndSet(dial, dialArray);
                this.PanelEnable(dial);
                // All five editors are filled regardless of AreaCount, so hidden rows also hold
                // current values.
                this.EndValue1NUD.Value = dial.PropArea.EndValue[0];
                this.EndValue2NUD.Value = dial.PropArea.EndValue[1];
                this.EndValue3NUD.Value = dial.PropArea.EndValue[2];
                this.EndValue4NUD.Value = dial.PropArea.EndValue[3];
                this.EndValue5NUD.Value = dial.PropArea.EndValue[4];
                this.panel_Brush31.ValueUpdate();
                this.panel_Brush32.ValueUpdate();
                this.panel_Brush33.ValueUpdate();
                this.panel_Brush34.ValueUpdate();
                this.panel_Brush35.ValueUpdate();
            }
        }

        /// <summary>
        /// Attaches the panel to a component and design surface. source must not be null, since its
        /// brush properties are looked up right away. The five brush editors share the component,
        /// and each receives the brush stored under PropBrush1 to PropBrush5.
        /// </summary>
        public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
        {
            this._ds = ds;
            if (this._Component != source)
            {
                this._Component = source;
            }
            this.panel_Brush31.Component = source;
            this.panel_Brush32.Component = source;
            this.panel_Brush33.Component = source;
            this.panel_Brush34.Component = source;
            this.panel_Brush35.Component = source;
            this.panel_Brush31.PropBrush = (Prop_Brush) source.GetProperty("PropBrush1", typeof(Prop_Brush));
            this.panel_Brush32.PropBrush = (Prop_Brush) source.GetProperty("PropBrush2", typeof(Prop_Brush));
            this.panel_Brush33.PropBrush = (Prop_Brush) source.GetProperty("PropBrush3", typeof(Prop_Brush));
            this.panel_Brush34.PropBrush = (Prop_Brush) source.GetProperty("PropBrush4", typeof(Prop_Brush));
            this.panel_Brush35.PropBrush = (Prop_Brush) source.GetProperty("PropBrush5", typeof(Prop_Brush));
        }

        /// <summary>
        /// Each end-value handler ignores changes while no component is attached. Otherwise it
        /// passes its editor, a row panel and its area index to SetNextBlock, then redraws and
        /// marks the project unsaved.
        /// </summary>
        private void EndValue1NUD_ValueChanged(object sender, EventArgs e)
        {
            if (this._Component != null)
            {
                SF_CircleDial dial = this._Component as SF_CircleDial;
                this.SetNextBlock(dial, this.panel2, this.EndValue1NUD, 0);
                this._ds.RedrawContent(true);
                if (this._Component.DesignerHost.Project != null)
                {
                    this._Component.DesignerHost.Project.ProjectSaved = false;
                }
            }
        }

        /// <summary>
        /// A brush edit only needs a redraw and the unsaved flag, since DataSource gave the brush
        /// editor the component's brush property. Unlike the end-value handlers there is no null
        /// check, so DataSource must have run.
        /// </summary>
        private void panel_Brush31_DataChanged(object sender, EventArgs e)
        {
            this._ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
            {
                this._Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        /// <summary>
        /// Area index 1; SetNextBlock enables panel3.
        /// </summary>
        private void EndValue2NUD_ValueChanged(object sender, EventArgs e)
        {
            if (this._Component != null)
            {
                SF_CircleDial dial = this._Component as SF_CircleDial;
                this.SetNextBlock(dial, this.panel3, this.EndValue2NUD, 1);
                this._ds.RedrawContent(true);
                if (this._Component.DesignerHost.Project != null)
                {
                    this._Component.DesignerHost.Project.ProjectSaved = false;
                }
            }
        }

        /// <summary>
        /// Same redraw and unsaved marking for the second area's brush.
        /// </summary>
        private void panel_Brush32_DataChanged(object sender, EventArgs e)
        {
            this._ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
            {
                this._Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        /// <summary>
        /// Area index 2; SetNextBlock enables panel4.
        /// </summary>
        private void EndValue3NUD_ValueChanged(object sender, EventArgs e)
        {
            if (this._Component != null)
            {
                SF_CircleDial dial = this._Component as SF_CircleDial;
                this.SetNextBlock(dial, this.panel4, this.EndValue3NUD, 2);
                this._ds.RedrawContent(true);
                if (this._Component.DesignerHost.Project != null)
                {
                    this._Component.DesignerHost.Project.ProjectSaved = false;
                }
            }
        }

        /// <summary>
        /// Same redraw and unsaved marking for the third area's brush.
        /// </summary>
        private void panel_Brush33_DataChanged(object sender, EventArgs e)
        {
            this._ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
            {
                this._Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        /// <summary>
        /// Area index 3; SetNextBlock enables panel5.
        /// </summary>
        private void EndValue4NUD_ValueChanged(object sender, EventArgs e)
        {
            if (this._Component != null)
            {
                SF_CircleDial dial = this._Component as SF_CircleDial;
                this.SetNextBlock(dial, this.panel5, this.EndValue4NUD, 3);
                this._ds.RedrawContent(true);
                if (this._Component.DesignerHost.Project != null)
                {
                    this._Component.DesignerHost.Project.ProjectSaved = false;
                }
            }
        }

        /// <summary>
        /// Same redraw and unsaved marking for the fourth area's brush.
        /// </summary>
        private void panel_Brush34_DataChanged(object sender, EventArgs e)
        {
            this._ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
            {
                this._Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        /// <summary>
        /// Area index 4; the panel passed to SetNextBlock is panel5.
        /// </summary>
        private void EndValue5NUD_ValueChanged(object sender, EventArgs e)
        {
            if (this._Component != null)
            {
                SF_CircleDial dial = this._Component as SF_CircleDial;
                this.SetNextBlock(dial, this.panel5, this.EndValue5NUD, 4);
                this._ds.RedrawContent(true);
                if (this._Component.DesignerHost.Project != null)
                {
                    this._Component.DesignerHost.Project.ProjectSaved = false;
                }
            }
        }

        /// <summary>
        /// Same redraw and unsaved marking for the fifth area's brush.
        /// </summary>
        private void panel_Brush35_DataChanged(object sender, EventArgs e)
        {
            this._ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
            {
                this._Component.DesignerHost.Project.ProjectSaved = false;
            }
        }
	}
}
