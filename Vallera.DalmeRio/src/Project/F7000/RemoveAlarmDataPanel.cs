/*
 * Editor panel that shows one RemoveAlarmDataFunction's RemoveType as a two-item combo box and
 * writes the user's choice back. RemoveType is one-based while the combo index is zero-based, so
 * the value is shifted by one in each direction. Whenever the panel itself changes the selection,
 * _propFunction is set to null for that moment so the change handler does not write back into the
 * function.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Resources;

////ComboBox
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// RemoveAlarmDataPanel 的摘要描述。
	/// </summary>
	public class RemoveAlarmDataPanel : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{
		private DevExpress.XtraEditors.ComboBoxEdit comboBox1;
		private DevExpress.XtraEditors.LabelControl label2;
		/// <summary> 
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;
		public IProject Project;

		public RemoveAlarmDataPanel()
		{
			// 此為 Windows Form 設計工具的必要項。
			InitializeComponent();
		}

		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 元件設計工具產生的程式碼
		/// <summary> 
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器來修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label2 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// comboBox1
			// 
			this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox1.Location = new System.Drawing.Point(120, 8);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Properties.AutoHeight = false;
			this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBox1.Properties.Items.AddRange(new object[] {
																	  "全部",
																	  "當日警報"});
			this.comboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBox1.Size = new System.Drawing.Size(160, 21);
			this.comboBox1.TabIndex = 7;
			this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
			// 
			// label2
			// 
			this.label2.Appearance.Options.UseTextOptions = true;
			this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 21);
			this.label2.TabIndex = 6;
			this.label2.Text = "Remove type";
			// 
			// RemoveAlarmDataPanel
			// 
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label2);
			this.Name = "RemoveAlarmDataPanel";
			this.Size = new System.Drawing.Size(280, 40);
			((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private RemoveAlarmDataFunction	_propFunction;

		#region Public Properties

		public RemoveAlarmDataFunction PropFunction
		{
			get{ return _propFunction; }
			set
			{
				// Assigning the same function again does nothing.
				if (_propFunction == value) return;

				_propFunction = null;

				// Temporarily set _propFunction to null, it's an idea to avoid
				// calling event handler "comboBox1_SelectedValueChanged".

				Intenal_UpdateData(value);
				// The function is attached only after its value is on screen.
				_propFunction = value;
			}
		}

		#endregion

		#region Public Methods

		public void UpdateData()
		{
			// The same suppression as the setter: the reference is restored after the combo is
			// refreshed.
			RemoveAlarmDataFunction old = _propFunction;
			_propFunction = null;
			Intenal_UpdateData(old);
			_propFunction = old;
		}

		#endregion	// Public Functions

		#region Private Methods

		private void Intenal_UpdateData(RemoveAlarmDataFunction data)
		{
			if (data == null)
				return;

			// RemoveType 1 selects index 0, and 2 selects index 1.
			comboBox1.SelectedIndex = data.RemoveType - 1;
		}

		#endregion	// Private Methods

		#region Event Handler

		private void comboBox1_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// Null while the panel is loading values, so those changes are not stored.
			if (_propFunction == null) 
				return;

			// Index 0 is stored as 1, and index 1 as 2.
			_propFunction.RemoveType = comboBox1.SelectedIndex + 1;	// Need add one			
		}

		public void RedrawAllContent()
		{
			String PathAndPrefix = "Vallera.DalmeRio.Project.Functions.RemoveAlarmData.";
			String lanCode = ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager rm = 
				new ResourceManager(PathAndPrefix + lanCode, 
				this.GetType().Assembly);

			this.label2.Text = rm.GetString("RemoveType");

			// The selection is saved before the item texts are replaced and restored afterwards,
			// so relabelling keeps the chosen entry.
			int index = this.comboBox1.SelectedIndex;

			for (int i=0; i<comboBox1.Properties.Items.Count; i++)
			{
				// Item i gets the text under key Type_i, so the resources need Type_0 and Type_1.
				comboBox1.Properties.Items[i] = rm.GetString("Type_"+i);
			}
			this.comboBox1.SelectedIndex = index;
		}

		#endregion	// Event Handler
	}
}
