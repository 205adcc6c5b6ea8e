/*
 * Edits the scale settings of a calibration component: direction, main and minor scale counts,
 * line width, two colours and a show flag. DataSource stores the component and the design surface,
 * and UpdateData then copies the component's PropScale values into the editors. Each change
 * handler casts the component, writes one value back, redraws the design surface and marks the
 * project unsaved. RedrawAllContent reloads every caption from a resource set chosen by the
 * current UI language.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository; 


using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;


namespace Vallera.DalmeRio.Component
{
	public class View_CalibGeneral : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
	{      
		private DevExpress.XtraEditors.ComboBoxEdit DirectionCB;
		private DevExpress.XtraEditors.SpinEdit MainScaleNUD;
		private DevExpress.XtraEditors.SpinEdit SubScaleNUD;
		private DevExpress.XtraEditors.SpinEdit WidthNUD;
		private ColorButtonEx MainScaleColorBT;
		private ColorButtonEx SubScaleColorBT;
		private DevExpress.XtraEditors.CheckEdit ShowCK;
		private DevExpress.XtraEditors.LabelControl DirectionLB;
		private DevExpress.XtraEditors.GroupControl ScaleGB;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The component being edited. It is null while UpdateData fills the editors, which makes
		/// every change handler return at once.
		/// </summary>
		private BaseComponent _Component;
		/// <summary>
		/// Set by DataSource in the same call that sets the component, so any handler that gets
		/// past the null check has a surface to redraw.
		/// </summary>
		private IDesignSurface _ds;
		/// <summary>
		/// Prefix of the resource base name. RedrawAllContent appends the UI language to it to pick
		/// the resource set.
		/// </summary>
		private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_Calibration.Resource.";

		public View_CalibGeneral()
		{
			InitializeComponent();            
		}

		#region Dispose()
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.DirectionCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.DirectionLB = new DevExpress.XtraEditors.LabelControl();
			this.ScaleGB = new DevExpress.XtraEditors.GroupControl();
			this.ShowCK = new DevExpress.XtraEditors.CheckEdit();
			this.SubScaleColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.MainScaleColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.WidthNUD = new DevExpress.XtraEditors.SpinEdit();
			this.SubScaleNUD = new DevExpress.XtraEditors.SpinEdit();
			this.MainScaleNUD = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.DirectionCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ScaleGB)).BeginInit();
			this.ScaleGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ShowCK.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WidthNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SubScaleNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MainScaleNUD.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// DirectionCB
			// 
			this.DirectionCB.Location = new System.Drawing.Point(80, 24);
			this.DirectionCB.Name = "DirectionCB";
			this.DirectionCB.Properties.AutoHeight = false;
			this.DirectionCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.DirectionCB.Properties.Items.AddRange(new object[] {
            "右",
            "上",
            "左",
            "下"});
			this.DirectionCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.DirectionCB.Size = new System.Drawing.Size(64, 24);
			this.DirectionCB.TabIndex = 1;
			this.DirectionCB.SelectedIndexChanged += new System.EventHandler(this.DirectionCB_SelectedIndexChanged);
			// 
			// DirectionLB
			// 
			this.DirectionLB.Appearance.Options.UseTextOptions = true;
			this.DirectionLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.DirectionLB.Location = new System.Drawing.Point(8, 24);
			this.DirectionLB.Name = "DirectionLB";
			this.DirectionLB.Size = new System.Drawing.Size(64, 24);
			this.DirectionLB.TabIndex = 0;
			this.DirectionLB.Text = "Direction";
			// 
			// ScaleGB
			// 
			this.ScaleGB.Controls.Add(this.ShowCK);
			this.ScaleGB.Controls.Add(this.SubScaleColorBT);
			this.ScaleGB.Controls.Add(this.MainScaleColorBT);
			this.ScaleGB.Controls.Add(this.labelControl5);
			this.ScaleGB.Controls.Add(this.labelControl4);
			this.ScaleGB.Controls.Add(this.WidthNUD);
			this.ScaleGB.Controls.Add(this.SubScaleNUD);
			this.ScaleGB.Controls.Add(this.MainScaleNUD);
			this.ScaleGB.Controls.Add(this.labelControl3);
			this.ScaleGB.Controls.Add(this.labelControl2);
			this.ScaleGB.Controls.Add(this.labelControl1);
			this.ScaleGB.Controls.Add(this.DirectionCB);
			this.ScaleGB.Controls.Add(this.DirectionLB);
			this.ScaleGB.Location = new System.Drawing.Point(8, 8);
			this.ScaleGB.Name = "ScaleGB";
			this.ScaleGB.Size = new System.Drawing.Size(320, 152);
			this.ScaleGB.TabIndex = 24;
			this.ScaleGB.Text = "刻度";
			// 
			// ShowCK
			// 
			this.ShowCK.Location = new System.Drawing.Point(16, 120);
			this.ShowCK.Name = "ShowCK";
			this.ShowCK.Properties.Caption = "Not Show Perch";
			this.ShowCK.Size = new System.Drawing.Size(136, 19);
			this.ShowCK.TabIndex = 13;
			this.ShowCK.CheckedChanged += new System.EventHandler(this.ShowCK_CheckedChanged);
			// 
			// SubScaleColorBT
			// 
			this.SubScaleColorBT.Location = new System.Drawing.Point(224, 88);
			this.SubScaleColorBT.Name = "SubScaleColorBT";
			this.SubScaleColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.SubScaleColorBT.Size = new System.Drawing.Size(88, 24);
			this.SubScaleColorBT.TabIndex = 12;
			this.SubScaleColorBT.OnColorChanged += new System.EventHandler(this.SubScaleColorBT_OnColorChange);
			// 
			// MainScaleColorBT
			// 
			this.MainScaleColorBT.Location = new System.Drawing.Point(224, 56);
			this.MainScaleColorBT.Name = "MainScaleColorBT";
			this.MainScaleColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.MainScaleColorBT.Size = new System.Drawing.Size(88, 24);
			this.MainScaleColorBT.TabIndex = 11;
			this.MainScaleColorBT.OnColorChanged += new System.EventHandler(this.MainScaleColorBT_OnColorChange);
			// 
			// labelControl5
			// 
			this.labelControl5.Appearance.Options.UseTextOptions = true;
			this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl5.Location = new System.Drawing.Point(152, 88);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(72, 24);
			this.labelControl5.TabIndex = 1;
			this.labelControl5.Text = "Minor Color";
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.Options.UseTextOptions = true;
			this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl4.Location = new System.Drawing.Point(152, 56);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(72, 24);
			this.labelControl4.TabIndex = 6;
			this.labelControl4.Text = "主刻度色彩";
			// 
			// WidthNUD
			// 
			this.WidthNUD.EditValue = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
			this.WidthNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.WidthNUD.Location = new System.Drawing.Point(224, 24);
			this.WidthNUD.Name = "WidthNUD";
			this.WidthNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.WidthNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.WidthNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.WidthNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.WidthNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.WidthNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.WidthNUD.Properties.AutoHeight = false;
			this.WidthNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.WidthNUD.Properties.Mask.EditMask = "d";
			this.WidthNUD.Properties.MaxValue = new decimal(new int[] {
            8,
            0,
            0,
            0});
			this.WidthNUD.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.WidthNUD.Size = new System.Drawing.Size(88, 24);
			this.WidthNUD.TabIndex = 6;
			this.WidthNUD.ValueChanged += new System.EventHandler(this.WidthNUD_ValueChanged);
			// 
			// SubScaleNUD
			// 
			this.SubScaleNUD.EditValue = new System.Decimal(new int[] {
            0,
            0,
            0,
            0});
			this.SubScaleNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.SubScaleNUD.Location = new System.Drawing.Point(80, 88);
			this.SubScaleNUD.Name = "SubScaleNUD";
			this.SubScaleNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.SubScaleNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.SubScaleNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.SubScaleNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.SubScaleNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.SubScaleNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.SubScaleNUD.Properties.AutoHeight = false;
			this.SubScaleNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.SubScaleNUD.Properties.Mask.EditMask = "d";
			this.SubScaleNUD.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.SubScaleNUD.Size = new System.Drawing.Size(64, 24);
			this.SubScaleNUD.TabIndex = 5;
			this.SubScaleNUD.ValueChanged += new System.EventHandler(this.SubScaleNUD_ValueChanged);
			// 
			// MainScaleNUD
			// 
			this.MainScaleNUD.EditValue = new System.Decimal(new int[] {
            2,
            0,
            0,
            0});
			this.MainScaleNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.MainScaleNUD.Location = new System.Drawing.Point(80, 56);
			this.MainScaleNUD.Name = "MainScaleNUD";
			this.MainScaleNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.MainScaleNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.MainScaleNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.MainScaleNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.MainScaleNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.MainScaleNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.MainScaleNUD.Properties.AutoHeight = false;
			this.MainScaleNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.MainScaleNUD.Properties.Mask.EditMask = "d";
			this.MainScaleNUD.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.MainScaleNUD.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.MainScaleNUD.Size = new System.Drawing.Size(64, 24);
			this.MainScaleNUD.TabIndex = 4;
			this.MainScaleNUD.ValueChanged += new System.EventHandler(this.MainScaleNUD_ValueChanged);
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl3.Location = new System.Drawing.Point(152, 24);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(72, 24);
			this.labelControl3.TabIndex = 1;
			this.labelControl3.Text = "寬度";
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl2.Location = new System.Drawing.Point(8, 88);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(72, 24);
			this.labelControl2.TabIndex = 1;
			this.labelControl2.Text = "Minor Scale";
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.Location = new System.Drawing.Point(8, 56);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(72, 24);
			this.labelControl1.TabIndex = 6;
			this.labelControl1.Text = "主刻度";
			// 
			// View_CalibGeneral
			// 
			this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Appearance.Options.UseFont = true;
			this.AutoScroll = true;
			this.Controls.Add(this.ScaleGB);
			this.Name = "View_CalibGeneral";
			this.Size = new System.Drawing.Size(544, 264);
			((System.ComponentModel.ISupportInitialize)(this.DirectionCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ScaleGB)).EndInit();
			this.ScaleGB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ShowCK.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WidthNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SubScaleNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MainScaleNUD.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public BaseComponent Component
		{
			get { return _Component; }
		}

		public IDesignSurface ds
		{
			get { return _ds; }
		}

		/// <summary>
		/// Fills the editors from the current component. The field is cleared during the copy
		/// because setting an editor's value raises its change event. Without this, each raised
		/// event would write the value back, redraw the surface and mark the project unsaved.
		/// </summary>
		public void UpdateData()
		{
			BaseComponent scource = _Component;
			_Component = null;
			UpdateData(scource);
			_Component = scource;
		}
		#region DataSource(Project project,BaseComponent source)
		/// <summary>
		/// Always stores the surface but only swaps the component when it differs, and both
		/// branches end here. It does not refresh the editors, so callers must follow it with
		/// UpdateData.
		/// </summary>
		public void DataSource(IProject project,BaseComponent source,IDesignSurface ds)
		{                             
			_ds = ds;
			if(_Component != source) 
				_Component = source;           
			else
				return;
		}
		#endregion

		#region UpdateData(BaseComponent source)
		private void UpdateData(BaseComponent source)
		{
			if(source == null) return;

			// The cast requires an SF_Calibration; any other component type throws
			// InvalidCastException.
			SF_Calibration scal = (SF_Calibration)source;
			// The combo index is the enum's integer value, so the enum order must match the item
			// order Right, Up, Left, Down that DirectionCB_SelectedIndexChanged maps back.
			DirectionCB.SelectedIndex = (int)scal.PropScale.Direction;
			MainScaleNUD.Value = scal.PropScale.MainScaleSum;
			SubScaleNUD.Value = scal.PropScale.SubScaleSum;
			WidthNUD.Value = scal.PropScale.LineHeigth;
			// Stored colours are passed through ColorConvert with the component's colour type
			// before they are shown.
			MainScaleColorBT.SelectColor = DalmeRio.ImageProcess.ColorConvert(scal.PropScale.MainScaleColor.ForeColor ,source.ColorType);
			SubScaleColorBT.SelectColor = DalmeRio.ImageProcess.ColorConvert(scal.PropScale.SubScaleColor.ForeColor ,source.ColorType);
			ShowCK.Checked = scal.PropScale.IsShowPerch;

		}

		#endregion

		private void DirectionCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_Component == null) return;
			SF_Calibration scal = (SF_Calibration)_Component;
			// An index outside 0 to 3, such as -1 with no selection, leaves Direction unchanged
			// but still redraws and marks the project unsaved.
			switch(DirectionCB.SelectedIndex)
			{
				case 0:
					scal.PropScale.Direction = DalmeRio.Property.Directions.Right;
					
					break;
				case 1:
					scal.PropScale.Direction = DalmeRio.Property.Directions.Up;
					break;
				case 2:
					scal.PropScale.Direction = DalmeRio.Property.Directions.Left;
					break;
				case 3:
					scal.PropScale.Direction = DalmeRio.Property.Directions.Down;
					break;
				
			}
			_ds.RedrawContent(true);
			// Only Project is null-checked; DesignerHost is assumed to be present.
			if(_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false;

		}

        private void MainScaleNUD_ValueChanged(object sender, System.EventArgs e)
		{
			if(_Component == null) return;
			SF_Calibration scal = (SF_Calibration)_Component;
			// Convert.ToInt32 rounds the decimal, but the "d" mask and the 2 to 100 range already
			// keep this value whole.
			scal.PropScale.MainScaleSum = Convert.ToInt32(MainScaleNUD.Value);
			_ds.RedrawContent(true);
			if(_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void SubScaleNUD_ValueChanged(object sender, System.EventArgs e)
		{
			if(_Component == null) return;
			SF_Calibration scal = (SF_Calibration)_Component;
			scal.PropScale.SubScaleSum = Convert.ToInt32(SubScaleNUD.Value);
			_ds.RedrawContent(true);
			if(_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void WidthNUD_ValueChanged(object sender, System.EventArgs e)
		{
			if(_Component == null) return;
			SF_Calibration scal = (SF_Calibration)_Component;
			// The editor's range of 1 to 8 bounds the stored LineHeigth.
			scal.PropScale.LineHeigth = Convert.ToInt32(WidthNUD.Value);
			_ds.RedrawContent(true);
			if(_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void MainScaleColorBT_OnColorChange(object sender, System.EventArgs e)
		{
			if(_Component == null) return;
			SF_Calibration scal = (SF_Calibration)_Component;
			// The picked colour is converted to the component's colour type and stored. The next
			// line shows the stored result on the button, so the button displays what was actually
			// kept.
			scal.PropScale.MainScaleColor.ForeColor = DalmeRio.ImageProcess.ColorConvert(MainScaleColorBT.SelectColor,scal.ColorType);
			MainScaleColorBT.SelectColor = scal.PropScale.MainScaleColor.ForeColor;
			_ds.RedrawContent(true);
			if(_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void SubScaleColorBT_OnColorChange(object sender, System.EventArgs e)
		{
			if(_Component == null) return;
			SF_Calibration scal = (SF_Calibration)_Component;
			// Same conversion and write-back as the main scale colour, applied to the minor scale.
			scal.PropScale.SubScaleColor.ForeColor = DalmeRio.ImageProcess.ColorConvert(SubScaleColorBT.SelectColor,scal.ColorType);
			SubScaleColorBT.SelectColor = scal.PropScale.SubScaleColor.ForeColor ;
			_ds.RedrawContent(true);
			if(_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

		private void ShowCK_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_Component == null) return;
			SF_Calibration scal = (SF_Calibration)_Component;
			scal.PropScale.IsShowPerch = ShowCK.Checked;
			_ds.RedrawContent(true); 
			if(_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false;
		}

        public void RedrawAllContent()
        {			           
            IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            string Resource = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
            // A new ResourceManager is built on each call, reading from this control's assembly.
            System.Resources.ResourceManager manager = new System.Resources.ResourceManager(Resource, this.GetType().Assembly);
            
            DirectionLB.Text = manager.GetString("Direction");
            ScaleGB.Text = manager.GetString("Scale");
            ShowCK.Text = manager.GetString("IsShowPerch");
            // The resource key numbers do not follow the control numbers, so keys and labels must
            // be changed pair by pair.
            labelControl1.Text = manager.GetString("LabelItem1");
            labelControl2.Text = manager.GetString("LabelItem0");
            labelControl3.Text = manager.GetString("LabelItem4");
            labelControl4.Text = manager.GetString("LabelItem2");
            labelControl5.Text = manager.GetString("LabelItem3");
            // Items are replaced in place by index with keys CBItem0 to CBItem3. The count and
            // order stay the same, so SelectedIndex still maps to the same direction.
            for (int i = 0; i < DirectionCB.Properties.Items.Count; i++)
            {
                string names = "CBItem" + Convert.ToString(i);
                DirectionCB.Properties.Items[i] = manager.GetString(names);
            }    
        }
    }
}
