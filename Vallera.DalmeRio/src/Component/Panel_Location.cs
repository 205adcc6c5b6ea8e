/*
 * A property panel that shows and edits an element's Left and Top in two integer spin editors.
 * Assigning Component loads the editors through ValueUpdate, which hides the element during the
 * load so the change handlers return early and nothing is written back. A user edit is written to
 * the element only when it keeps the element inside its parent and not negative. Otherwise the
 * editor is reset to the element's current value, and DataChanged is raised in both cases.
 * RedrawAllContent relabels the controls from resources chosen by the workbench UI language.
 */
#region Using directives

using System;
using Vallera.DalmeRio.Service;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Vallera.DalmeRio.UI;

#endregion

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Property panel for an element's X and Y. It keeps the element inside its parent's Width and
	/// Height and at zero or more on both axes.
	/// </summary>
	public class Panel_Location : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{
        private IPropertyService _ps;

        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.SpinEdit num_X;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.SpinEdit num_Y;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Stays null until Component is assigned, and both change handlers do nothing while it is
        /// null.
        /// </summary>
        private BaseComponent _Component = null;

        /// <summary>
        /// The setter refreshes the editors only when a different reference is assigned, so after
        /// changing the same element elsewhere, call ValueUpdate directly.
        /// </summary>
        public BaseComponent Component
        {
            get
            {
                return this._Component;
            }
            set
            {
                if (this._Component != value)
                {
                    this._Component = value;
                    ValueUpdate();
                }
            }
        }



        /// <summary>
        /// Raised after every handled X or Y edit, including one that was rejected and reset.
        /// </summary>
        public event EventHandler DataChanged;
        private void OnDataChanged(EventArgs arg)
        {
            if (DataChanged != null)
            {
                DataChanged(this, arg);
            }
        }
        public Panel_Location()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.num_Y = new DevExpress.XtraEditors.SpinEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.num_X = new DevExpress.XtraEditors.SpinEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_Y.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_X.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.num_Y);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.num_X);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(184, 104);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.Text = "groupControl1";
            // 
            // num_Y
            // 
            this.num_Y.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.num_Y.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.num_Y.Location = new System.Drawing.Point(72, 72);
            this.num_Y.Name = "num_Y";
            this.num_Y.Properties.Appearance.Options.UseTextOptions = true;
            this.num_Y.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.num_Y.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.num_Y.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.num_Y.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.num_Y.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.num_Y.Properties.AutoHeight = false;
            this.num_Y.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.num_Y.Properties.Mask.EditMask = "d";
            this.num_Y.Properties.MaxValue = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.num_Y.Properties.MinValue = new decimal(new int[] {
            32767,
            0,
            0,
            -2147483648});
            this.num_Y.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.num_Y.Size = new System.Drawing.Size(100, 24);
            this.num_Y.TabIndex = 3;
            this.num_Y.EditValueChanged += new System.EventHandler(this.num_Y_ValueChanged);
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label2.Location = new System.Drawing.Point(16, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "Y軸";
            // 
            // num_X
            // 
            this.num_X.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.num_X.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.num_X.Location = new System.Drawing.Point(72, 32);
            this.num_X.Name = "num_X";
            this.num_X.Properties.Appearance.Options.UseTextOptions = true;
            this.num_X.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.num_X.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.num_X.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.num_X.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.num_X.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.num_X.Properties.AutoHeight = false;
            this.num_X.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.num_X.Properties.Mask.EditMask = "d";
            this.num_X.Properties.MaxValue = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.num_X.Properties.MinValue = new decimal(new int[] {
            32767,
            0,
            0,
            -2147483648});
            this.num_X.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.num_X.Size = new System.Drawing.Size(100, 24);
            this.num_X.TabIndex = 1;
            this.num_X.EditValueChanged += new System.EventHandler(this.num_X_ValueChanged);
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(16, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "X軸";
            // 
            // Panel_Location
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "Panel_Location";
            this.Size = new System.Drawing.Size(184, 104);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_Y.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_X.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		/// <summary>
		/// Clears _Component while the editors are filled, so their EditValueChanged handlers see
		/// null and return instead of writing the loaded values back. The field is then restored.
		/// </summary>
		public void ValueUpdate()
		{
			BaseComponent backupProp = this._Component;
			this._Component = null;
            this.ValueUpdate(backupProp);
			this._Component = backupProp;
		}
		private void ValueUpdate(BaseComponent source)
		{
			if (source == null)
				return;

            // A group's position cannot be edited here, but its Left and Top are still shown.
            if (source.IsGroup)
            {
                num_X.Enabled = false;
                num_Y.Enabled = false;
            }
            else
            {
                num_X.Enabled = true;
                num_Y.Enabled = true;
            }
			num_X.Value = source.Left;
            num_Y.Value = source.Top;
		}

        private void num_X_ValueChanged(object sender, System.EventArgs e)
        {
            if (this._Component == null)
                return;
            // Saved before the checks so a rejected edit can put the editor back to the element's
            // current Left.
            int left = _Component.Left;
            // Rejected when X + Width >= Parent.Width. With parent Width 200 and Width 50, X = 149 is
            // accepted and X = 150 is rejected.
            if ((_Component.Parent.Width - (num_X.Value + _Component.Width)-1).CompareTo(0) < 0)
            {
                num_X.Value = left;               
			}
            else if (num_X.Value < 0)
            {
                num_X.Value = left;
            }
            else
            {
                // The "d" edit mask keeps the value integral, so the cast loses nothing.
                _Component.Left = (int)num_X.Value;
            }
            this.OnDataChanged(EventArgs.Empty);
        }

        private void num_Y_ValueChanged(object sender, System.EventArgs e)
        {
            if (this._Component == null)
                return;
            // Saved so a rejected Y edit can be reset to the element's current Top.
            int top = _Component.Top;
            // The same rule applies vertically: Y + Height must stay below Parent.Height.
            if ((_Component.Parent.Height - (num_Y.Value + _Component.Height) - 1).CompareTo(0) < 0)
            {
                num_Y.Value = top;
            }
            else if (num_Y.Value < 0)
            {
                num_Y.Value = top;
            }
            else
            {

                _Component.Top = (int)num_Y.Value;
            }
            this.OnDataChanged(EventArgs.Empty);
        }
        /// <summary>
        /// The resource base name is this namespace plus the language value's text.
        /// ResourceManager.GetString returns null for a key missing from an existing resource set,
        /// which would leave that caption empty.
        /// </summary>
        public void RedrawAllContent()
        {
             _ps = (IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
            string language = "Vallera.DalmeRio.Component." + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage.ToString();
            System.Resources.ResourceManager MyResources = new System.Resources.ResourceManager
                                                            (
                                                                language, base.GetType().Assembly
                                                            );
            groupBox1.Text = MyResources.GetString("Coordinate axis");
            label1.Text = MyResources.GetString("X axis");
            label2.Text = MyResources.GetString("Y axis");        
        }

	}
}
