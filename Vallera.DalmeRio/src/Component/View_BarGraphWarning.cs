/*
 * Edits the warning settings of a bar graph component. These are an enable switch, an upper and a
 * lower limit that can each be a constant or a project variable, and the brushes used to fill the
 * regions above the upper and below the lower limit. DataSource binds the component and its two
 * brushes, and UpdateData then copies the stored settings into the controls. The change handlers
 * write each edit back to the SF_BarGraph, clear the project's saved flag and sometimes redraw the
 * design surface. RedrawAllContent reloads every caption for the current UI language.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Component
{
	public class View_BarGraphWarning : XtraUserControl, IAttributePanel, Vallera.DalmeRio.UI.IRedrawAllContent
	{
        /// <summary>
        /// Holds the last step size computed by point.
        /// </summary>
        private decimal BarIncrement;
        /// <summary>
        /// Scratch text of a decimal value, passed to count to find its number of fractional
        /// digits.
        /// </summary>
        private string str;
		private IPropertyService _ps;
		private CheckEdit CBwarning;
		private GroupControl RangeGB;
		private LabelControl MaxLB;
		private LabelControl MinLB;
		private ComboBoxEdit MaxRangeCB;
		private ComboBoxEdit MinRangeCB;
        private VarComboBox MaxRangeVarCB;
        private VarComboBox MinRangeVarCB;
		private GroupControl maxGB;
		private GroupControl minGB;
		private Panel_Brush lowerminfillPB;
		private Panel_Brush overmaxfillPB;
        private SpinEdit MaxRangeNUD;
        private SpinEdit MinRangeNUD;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Bound component. While it is null, the range, variable and check box handlers return
		/// before writing anything back.
		/// </summary>
		private BaseComponent _Component;
		/// <summary>
		/// Design surface that is redrawn after the enable switch or a fill brush changes.
		/// </summary>
		private IDesignSurface _ds;

		public View_BarGraphWarning()
		{
			this.InitializeComponent();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each limit has a spin edit and a variable picker at the same spot, (232,32) for the
        /// upper one and (232,64) for the lower one. The combo index picks which of the two is
        /// visible: 0 shows the spin edit, 1 shows the picker. The pickers offer byte, char, word,
        /// dword, int and long variables, but not float, bool, string or array ones.
        /// </summary>
        private void InitializeComponent()
        {
            this.CBwarning = new CheckEdit();
            this.RangeGB = new GroupControl();
            this.MinRangeCB = new ComboBoxEdit();
            this.MaxRangeCB = new ComboBoxEdit();
            this.MinLB = new LabelControl();
            this.MaxLB = new LabelControl();
            this.MaxRangeNUD = new SpinEdit();
            this.MinRangeNUD = new SpinEdit();
            this.maxGB = new GroupControl();
            this.minGB = new GroupControl();
            this.lowerminfillPB = new Panel_Brush();
            this.overmaxfillPB = new Panel_Brush();
            this.MaxRangeVarCB = new VarComboBox();
            this.MinRangeVarCB = new VarComboBox();
            this.CBwarning.Properties.BeginInit();
            this.RangeGB.BeginInit();
            this.RangeGB.SuspendLayout();
            this.MinRangeCB.Properties.BeginInit();
            this.MaxRangeCB.Properties.BeginInit();
            this.MaxRangeNUD.Properties.BeginInit();
            this.MinRangeNUD.Properties.BeginInit();
            this.maxGB.BeginInit();
            this.maxGB.SuspendLayout();
            this.minGB.BeginInit();
            this.minGB.SuspendLayout();
            base.SuspendLayout();
            this.CBwarning.EditValue = true;
            this.CBwarning.Location = new Point(8, 8);
            this.CBwarning.Name = "CBwarning";
            this.CBwarning.Properties.Caption = "啟用";
            this.CBwarning.Size = new Size(104, 19);
            this.CBwarning.TabIndex = 24;
            this.CBwarning.CheckedChanged += new EventHandler(this.CBwarning_CheckedChanged);
            this.RangeGB.Controls.Add(this.MinRangeCB);
            this.RangeGB.Controls.Add(this.MaxRangeCB);
            this.RangeGB.Controls.Add(this.MinLB);
            this.RangeGB.Controls.Add(this.MaxLB);
            this.RangeGB.Controls.Add(this.MaxRangeNUD);
            this.RangeGB.Controls.Add(this.MinRangeNUD);
            this.RangeGB.Controls.Add(this.MaxRangeVarCB);
            this.RangeGB.Controls.Add(this.MinRangeVarCB);
            this.RangeGB.Location = new Point(8, 32);
            this.RangeGB.Name = "RangeGB";
            this.RangeGB.Size = new Size(486, 96);
            this.RangeGB.TabIndex = 25;
            this.RangeGB.Text = "警戒範圍設定";
            this.MinRangeCB.Location = new Point(120, 64);
            this.MinRangeCB.Name = "MinRangeCB";
            this.MinRangeCB.Properties.AutoHeight = false;
            this.MinRangeCB.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
            this.MinRangeCB.Properties.Items.AddRange(new object[]
			{
				"常數",
				"變數"
			});
            this.MinRangeCB.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.MinRangeCB.Size = new Size(100, 24);
            this.MinRangeCB.TabIndex = 3;
            this.MinRangeCB.SelectedIndexChanged += new EventHandler(this.MinRangeCB_SelectedIndexChanged);
            this.MaxRangeCB.Location = new Point(120, 32);
            this.MaxRangeCB.Name = "MaxRangeCB";
            this.MaxRangeCB.Properties.AutoHeight = false;
            this.MaxRangeCB.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
            this.MaxRangeCB.Properties.Items.AddRange(new object[]
			{
				"常數",
				"變數"
			});
            this.MaxRangeCB.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.MaxRangeCB.Size = new Size(100, 24);
            this.MaxRangeCB.TabIndex = 2;
            this.MaxRangeCB.SelectedIndexChanged += new EventHandler(this.MaxRangeCB_SelectedIndexChanged);
            this.MinLB.Appearance.Options.UseTextOptions = true;
            this.MinLB.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.MinLB.Location = new Point(11, 69);
            this.MinLB.Name = "MinLB";
            this.MinLB.Size = new Size(36, 14);
            this.MinLB.TabIndex = 1;
            this.MinLB.Text = "最大值";
            this.MaxLB.Appearance.Options.UseTextOptions = true;
            this.MaxLB.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.MaxLB.Location = new Point(11, 37);
            this.MaxLB.Name = "MaxLB";
            this.MaxLB.Size = new Size(36, 14);
            this.MaxLB.TabIndex = 0;
            this.MaxLB.Text = "最大值";
            this.MaxRangeNUD.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.MaxRangeNUD.ImeMode = ImeMode.Off;
            this.MaxRangeNUD.Location = new Point(232, 32);
            this.MaxRangeNUD.Name = "MaxRangeNUD";
            this.MaxRangeNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.MaxRangeNUD.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            this.MaxRangeNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.MaxRangeNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            this.MaxRangeNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.MaxRangeNUD.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            this.MaxRangeNUD.Properties.AutoHeight = false;
            this.MaxRangeNUD.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton()
			});
            this.MaxRangeNUD.Properties.Mask.EditMask = "d";
            this.MaxRangeNUD.Size = new Size(136, 24);
            this.MaxRangeNUD.TabIndex = 25;
            this.MaxRangeNUD.ValueChanged += new EventHandler(this.MaxRangeNUD_ValueChanged);
            this.MinRangeNUD.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.MinRangeNUD.ImeMode = ImeMode.Off;
            this.MinRangeNUD.Location = new Point(232, 64);
            this.MinRangeNUD.Name = "MinRangeNUD";
            this.MinRangeNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.MinRangeNUD.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            this.MinRangeNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.MinRangeNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Near;
            this.MinRangeNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.MinRangeNUD.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Near;
            this.MinRangeNUD.Properties.AutoHeight = false;
            this.MinRangeNUD.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton()
			});
            this.MinRangeNUD.Properties.Mask.EditMask = "d";
            this.MinRangeNUD.Size = new Size(136, 24);
            this.MinRangeNUD.TabIndex = 26;
            this.MinRangeNUD.ValueChanged += new EventHandler(this.MinRangeNUD_ValueChanged);
            this.maxGB.Controls.Add(this.overmaxfillPB);
            this.maxGB.Location = new Point(8, 136);
            this.maxGB.Name = "maxGB";
            this.maxGB.Size = new Size(240, 160);
            this.maxGB.TabIndex = 26;
            this.maxGB.Text = "高於警戒最大值的填滿設定";
            this.minGB.Controls.Add(this.lowerminfillPB);
            this.minGB.Location = new Point(254, 136);
            this.minGB.Name = "minGB";
            this.minGB.Size = new Size(240, 160);
            this.minGB.TabIndex = 27;
            this.minGB.Text = "低於警戒最小值的填滿設定";
            this.lowerminfillPB.Location = new Point(8, 24);
            this.lowerminfillPB.Name = "lowerminfillPB";
            this.lowerminfillPB.PropBrush = null;
            this.lowerminfillPB.Size = new Size(226, 128);
            this.lowerminfillPB.TabIndex = 1;
            this.lowerminfillPB.DataChanged += new EventHandler(this.lowerminfillPB_DataChanged);
            this.overmaxfillPB.Location = new Point(8, 24);
            this.overmaxfillPB.Name = "overmaxfillPB";
            this.overmaxfillPB.PropBrush = null;
            this.overmaxfillPB.Size = new Size(226, 128);
            this.overmaxfillPB.TabIndex = 0;
            this.overmaxfillPB.DataChanged += new EventHandler(this.overmaxfillPB_DataChanged);
            this.MaxRangeVarCB.ChoiceVarId = new Guid("00000000-0000-0000-0000-000000000000");
            this.MaxRangeVarCB.fArray = false;
            this.MaxRangeVarCB.fBool = false;
            this.MaxRangeVarCB.fByte = true;
            this.MaxRangeVarCB.fChar = true;
            this.MaxRangeVarCB.fDWord = true;
            this.MaxRangeVarCB.fFloat = false;
            this.MaxRangeVarCB.fInt = true;
            this.MaxRangeVarCB.fLong = true;
            this.MaxRangeVarCB.fString = false;
            this.MaxRangeVarCB.fWord = true;
            this.MaxRangeVarCB.Location = new Point(232, 32);
            this.MaxRangeVarCB.Name = "MaxRangeVarCB";
            this.MaxRangeVarCB.Project = null;
            this.MaxRangeVarCB.Size = new Size(136, 22);
            this.MaxRangeVarCB.TabIndex = 20;
            this.MaxRangeVarCB.ChoiceChanged += new EventHandler(this.MaxRangeVarCB_ChoiceChanged);
            this.MinRangeVarCB.ChoiceVarId = new Guid("00000000-0000-0000-0000-000000000000");
            this.MinRangeVarCB.fArray = false;
            this.MinRangeVarCB.fBool = false;
            this.MinRangeVarCB.fByte = true;
            this.MinRangeVarCB.fChar = true;
            this.MinRangeVarCB.fDWord = true;
            this.MinRangeVarCB.fFloat = false;
            this.MinRangeVarCB.fInt = true;
            this.MinRangeVarCB.fLong = true;
            this.MinRangeVarCB.fString = false;
            this.MinRangeVarCB.fWord = true;
            this.MinRangeVarCB.Location = new Point(232, 64);
            this.MinRangeVarCB.Name = "MinRangeVarCB";
            this.MinRangeVarCB.Project = null;
            this.MinRangeVarCB.Size = new Size(136, 22);
            this.MinRangeVarCB.TabIndex = 24;
            this.MinRangeVarCB.ChoiceChanged += new EventHandler(this.MinRangeVarCB_ChoiceChanged);
            this.AutoScroll = true;
            base.Controls.Add(this.minGB);
            base.Controls.Add(this.maxGB);
            base.Controls.Add(this.RangeGB);
            base.Controls.Add(this.CBwarning);
            base.Name = "View_BarGraphWarning";
            base.Size = new Size(506, 304);
            this.CBwarning.Properties.EndInit();
            this.RangeGB.EndInit();
            this.RangeGB.ResumeLayout(false);
            this.RangeGB.PerformLayout();
            this.MinRangeCB.Properties.EndInit();
            this.MaxRangeCB.Properties.EndInit();
            this.MaxRangeNUD.Properties.EndInit();
            this.MinRangeNUD.Properties.EndInit();
            this.maxGB.EndInit();
            this.maxGB.ResumeLayout(false);
            this.minGB.EndInit();
            this.minGB.ResumeLayout(false);
            base.ResumeLayout(false);
        }

		/// <summary>
		/// The resource base name ends with the UI language, so each language needs its own
		/// resource set under the SF_BarGraph.Resource prefix.
		/// </summary>
		public void RedrawAllContent()
		{
			this._ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			string str = "Vallera.DalmeRio.Component.SF_BarGraph.Resource." + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager resourceManager = new ResourceManager(str, base.GetType().Assembly);
			this.overmaxfillPB.RedrawAllContent();
			this.lowerminfillPB.RedrawAllContent();
			this.CBwarning.Text = resourceManager.GetString("Enable");
			this.RangeGB.Text = resourceManager.GetString("Set WarningRange");
			this.MaxLB.Text = resourceManager.GetString("Maximum");
			this.MinLB.Text = resourceManager.GetString("Minimum");
			this.maxGB.Text = resourceManager.GetString("Set Over MaxRegion");
			this.minGB.Text = resourceManager.GetString("Set Lower MinRegion");
			// The combo item texts are replaced in place. The saved index is then reassigned so
			// that the same choice stays selected under its new caption.
			int selectedIndex = this.MaxRangeCB.SelectedIndex;
			this.MaxRangeCB.Properties.Items[0] = resourceManager.GetString("Constant");
			this.MaxRangeCB.Properties.Items[1] = resourceManager.GetString("Variable");
			this.MaxRangeCB.SelectedIndex = selectedIndex;
			selectedIndex = this.MinRangeCB.SelectedIndex;
			this.MinRangeCB.Properties.Items[0] = resourceManager.GetString("Constant");
			this.MinRangeCB.Properties.Items[1] = resourceManager.GetString("Variable");
			this.MinRangeCB.SelectedIndex = selectedIndex;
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
		/// Clears _Component while the controls are reloaded. The handlers raised by setting the
		/// controls then return early instead of writing the values straight back or marking the
		/// project unsaved. The field is restored afterwards.
		/// </summary>
		public void UpdateData()
		{
			BaseComponent component = this._Component;
			this._Component = null;
			this.UpdateData(component);
			this._Component = component;
		}

		/// <summary>
		/// Returns without change when the source is null. Call DataSource first, so that the fill
		/// panels hold the right component.
		/// </summary>
		private void UpdateData(BaseComponent source)
		{
			bool noSource = source == null;
			if (!noSource)
			{
                SF_BarGraph SF_BarGraphSource = source as SF_BarGraph;
				this.overmaxfillPB.ValueUpdate();
				this.lowerminfillPB.ValueUpdate();
                this.CBwarning.Checked = SF_BarGraphSource.PropBarGraph.WarningIsUse;
                // This visibility comes from NormalnNmberRange. The index is set again from
                // AlarumNumberRange below, and when that index differs, SelectedIndexChanged runs
                // its visibility switch before its null guard, so AlarumNumberRange decides which
                // control shows.
                this.MaxRangeCB.SelectedIndex = SF_BarGraphSource.NormalnNmberRange.MaxType;
                if (SF_BarGraphSource.NormalnNmberRange.MaxType == 0)
                {
                    this.MaxRangeNUD.Visible = true;
                    this.MaxRangeVarCB.Visible = false;
                }
                else
                {
                    this.MaxRangeNUD.Visible = false;
                    this.MaxRangeVarCB.Visible = true;
                }
                this.MinRangeCB.SelectedIndex = SF_BarGraphSource.NormalnNmberRange.MinType;
                if (SF_BarGraphSource.NormalnNmberRange.MinType == 0)
                {
                    this.MinRangeNUD.Visible = true;
                    this.MinRangeVarCB.Visible = false;
                }
                else
                {
                    this.MinRangeNUD.Visible = false;
                    this.MinRangeVarCB.Visible = true;
                }
                this.MaxRangeCB.SelectedIndex = SF_BarGraphSource.AlarumNumberRange.MaxType;
                this.MinRangeCB.SelectedIndex = SF_BarGraphSource.AlarumNumberRange.MinType;
                this.MaxRangeVarCB.Project = ProjectService.Projects.CurrentProject;
                this.MaxRangeVarCB.ChoiceVarId = SF_BarGraphSource.AlarumNumberRange.MaxVarID.ID;
                // The spin edits take the long range. The step size comes from the stored
                // constant's decimal digits, before Value is set: for 12.345 the text "12.345"
                // gives count 3 and point(3) 0.001.
                this.MaxRangeNUD.Properties.MaxValue = new Decimal(9223372036854775807); //long.MaxValue;
                this.MaxRangeNUD.Properties.MinValue = new Decimal(-9223372036854775808); //long.MinValue
                this.str = SF_BarGraphSource.AlarumNumberRange.Max_Constant.ToString();
                this.MaxRangeNUD.Properties.Increment = this.point(this.count(str));
                this.MaxRangeNUD.Value = SF_BarGraphSource.AlarumNumberRange.Max_Constant;
                this.MinRangeVarCB.Project = ProjectService.Projects.CurrentProject;
                this.MinRangeVarCB.ChoiceVarId = SF_BarGraphSource.AlarumNumberRange.MinVarID.ID;
                this.MinRangeNUD.Properties.MaxValue = new Decimal(9223372036854775807); //long.MaxValue
                this.MinRangeNUD.Properties.MinValue = new Decimal(-9223372036854775808); //long.MinValue
                this.str = SF_BarGraphSource.AlarumNumberRange.Min_Constant.ToString();
                this.MinRangeNUD.Properties.Increment = this.point(this.count(str));
                this.MinRangeNUD.Value = SF_BarGraphSource.AlarumNumberRange.Min_Constant;
            }
		}

		/// <summary>
		/// The design surface is always stored. The component and the guard brushes are rebound
		/// only when a different source arrives. UpdateData is not called here.
		/// </summary>
		public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
		{
			this._ds = ds;
			bool sameComponent = this._Component == source;
			if (!sameComponent)
			{
				this._Component = source;
				this.overmaxfillPB.Component = source;
				this.lowerminfillPB.Component = source;
				this.overmaxfillPB.PropBrush = (Prop_Brush)source.GetProperty("PropOverguardBrush", typeof(Prop_Brush));
				this.lowerminfillPB.PropBrush = (Prop_Brush)source.GetProperty("PropLowguardBrush", typeof(Prop_Brush));
			}
		}

        /// <summary>
        /// Scans the text from the end. On each '.' it records how many characters follow it, and
        /// returns 0 when there is none. Only '.' counts as a separator. For "12.345" the dot sits
        /// 3 places from the end, so the result is 3.
        /// </summary>
        public int count(string s)
        {
            int times = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[s.Length - i - 1] == '.')
                    times = i;
            }
            return times;
        }

        /// <summary>
        /// Builds the text for 10 to the power of minus i. For i = 3 it prepends zeros to reach
        /// "0001", then inserts '.' at index 1 on the last pass, giving "0.001". For i = 0 the text
        /// stays "1", a step of 1.
        /// </summary>
        public decimal point(int i)
        {
            string s = "1";
            for (int d = 0; d < i; d++)
            {
                s = s.Insert(0, "0");
                if (d == i - 1)
                {
                    s = s.Insert(1, ".");
                }

            }
            this.BarIncrement = Convert.ToDecimal(s);
            return this.BarIncrement;
        }

        #region 告警設定
        /// <summary>
        /// The groups are enabled or disabled before the null check, so reloading in UpdateData
        /// still sets their state. After that, the value is written back and the surface is
        /// redrawn.
        /// </summary>
        private void CBwarning_CheckedChanged(object sender, EventArgs e)
        {
            RangeGB.Enabled = CBwarning.Checked;
            maxGB.Enabled = CBwarning.Checked;
            minGB.Enabled = CBwarning.Checked;
            if (_Component == null)
            {
                return;
            }
            SF_BarGraph SF_BarGraphSource = _Component as SF_BarGraph;
            SF_BarGraphSource.PropBarGraph.WarningIsUse = CBwarning.Checked;
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        /// <summary>
        /// An index of -1 matches neither case and leaves visibility unchanged.
        /// </summary>
        private void MaxRangeCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.MaxRangeCB.SelectedIndex)
            {
                case 0:
                    this.MaxRangeNUD.Visible = true;
                    this.MaxRangeVarCB.Visible = false;
                    break;
                case 1:
                    this.MaxRangeNUD.Visible = false;
                    this.MaxRangeVarCB.Visible = true;
                    break;
            }
            if (_Component == null)
            {
                return;
            }
            SF_BarGraph SF_BarGraphSource = _Component as SF_BarGraph;
            SF_BarGraphSource.AlarumNumberRange.MaxType = MaxRangeCB.SelectedIndex;
            // When both limits are constants and the upper one is below the lower one, the lower
            // one is reset to 0. Setting MinRangeNUD raises its ValueChanged handler. With max -3
            // that handler pulls 0 down to -3.
            if (SF_BarGraphSource.AlarumNumberRange.MaxType == 0 && SF_BarGraphSource.AlarumNumberRange.MinType == 0)
            {
                if (this.MaxRangeNUD.Value < this.MinRangeNUD.Value)
                {
                    this.MinRangeNUD.Value = new decimal(0);
                    SF_BarGraphSource.AlarumNumberRange.Min_Constant = MinRangeNUD.Value;
                }
            }
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        /// <summary>
        /// Same as the upper-limit combo, but it stores MinType. The same both-constant check
        /// resets the lower limit to 0 when the upper one is below it.
        /// </summary>
        private void MinRangeCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.MinRangeCB.SelectedIndex)
            {
                case 0:
                    this.MinRangeNUD.Visible = true;
                    this.MinRangeVarCB.Visible = false;
                    break;
                case 1:
                    this.MinRangeNUD.Visible = false;
                    this.MinRangeVarCB.Visible = true;
                    break;
            }
            if (_Component == null)
            {
                return;
            }
            SF_BarGraph SF_BarGraphSource = _Component as SF_BarGraph;
            SF_BarGraphSource.AlarumNumberRange.MinType = MinRangeCB.SelectedIndex;
            if (SF_BarGraphSource.AlarumNumberRange.MaxType == 0 && SF_BarGraphSource.AlarumNumberRange.MinType == 0)
            {
                if (this.MaxRangeNUD.Value < this.MinRangeNUD.Value)
                {
                    this.MinRangeNUD.Value = new decimal(0);
                    SF_BarGraphSource.AlarumNumberRange.Min_Constant = MinRangeNUD.Value;
                }
            }
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        /// <summary>
        /// Copies both the variable's id and its name into the stored range.
        /// </summary>
        private void MaxRangeVarCB_ChoiceChanged(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }
            SF_BarGraph SF_BarGraphSource = (object)this._Component as SF_BarGraph;
            SF_BarGraphSource.AlarumNumberRange.MaxVarID.ID = this.MaxRangeVarCB.ChoiceVarId;
            SF_BarGraphSource.AlarumNumberRange.MaxVarID.Name = this.MaxRangeVarCB.ChoiceVarName;
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        /// <summary>
        /// Same as the upper picker, for MinVarID.
        /// </summary>
        private void MinRangeVarCB_ChoiceChanged(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }
            SF_BarGraph SF_BarGraphSource = (object)this._Component as SF_BarGraph;
            SF_BarGraphSource.AlarumNumberRange.MinVarID.ID = this.MinRangeVarCB.ChoiceVarId;
            SF_BarGraphSource.AlarumNumberRange.MinVarID.Name = this.MinRangeVarCB.ChoiceVarName;
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        /// <summary>
        /// The step size follows the digits just entered: 2.5 gives 0.1. When the lower limit is a
        /// constant, a value below it is raised to it. For example, min 10 and input 7 give 10.
        /// That assignment raises this handler again, which finds no conflict and stores 10 before
        /// the outer call stores it too.
        /// </summary>
        private void MaxRangeNUD_ValueChanged(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }
            SF_BarGraph SF_BarGraphSource = (object)this._Component as SF_BarGraph;
            this.str = this.MaxRangeNUD.Value.ToString();
            this.MaxRangeNUD.Properties.Increment = this.point(this.count(this.str));
            if (SF_BarGraphSource.AlarumNumberRange.MinType == 0 && this.MaxRangeNUD.Value < this.MinRangeNUD.Value)
            {
                this.MaxRangeNUD.Value = this.MinRangeNUD.Value;
            }
            SF_BarGraphSource.AlarumNumberRange.Max_Constant = this.MaxRangeNUD.Value;
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        /// <summary>
        /// The mirror of the upper handler. When the upper limit is a constant, a lower value above
        /// it is pulled down to equal it.
        /// </summary>
        private void MinRangeNUD_ValueChanged(object sender, EventArgs e)
        {
            if (_Component == null)
            {
                return;
            }
            SF_BarGraph SF_BarGraphSource = (object)this._Component as SF_BarGraph;
            this.str = this.MinRangeNUD.Value.ToString();
            this.MinRangeNUD.Properties.Increment = this.point(this.count(this.str));
            if (SF_BarGraphSource.AlarumNumberRange.MaxType == 0 && this.MinRangeNUD.Value > this.MaxRangeNUD.Value)
            {
                this.MinRangeNUD.Value = this.MaxRangeNUD.Value;
            }
            SF_BarGraphSource.AlarumNumberRange.Min_Constant = this.MinRangeNUD.Value;
            if (_Component.DesignerHost.Project != null)
            {
                _Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        /// <summary>
        /// Has no null guard, so DataSource must have set _ds and _Component before the panel can
        /// report a change.
        /// </summary>
        private void overmaxfillPB_DataChanged(object sender, EventArgs e)
        {
            this._ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
            {
                this._Component.DesignerHost.Project.ProjectSaved = false;
            }
        }

        /// <summary>
        /// Like the over-max panel: it redraws, marks the project unsaved and needs DataSource to
        /// have run.
        /// </summary>
        private void lowerminfillPB_DataChanged(object sender, EventArgs e)
        {
            this._ds.RedrawContent(true);
            if (this._Component.DesignerHost.Project != null)
            {
                this._Component.DesignerHost.Project.ProjectSaved = false;
            }
        }
        #endregion
	}
}
