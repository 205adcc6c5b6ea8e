/*
 * Modal dialog for choosing a register by name. Setting Address reloads the register list from the
 * embedded XML and preselects the register at that address when the address's type matches the
 * dialog's type. Confirming, by the button or by Enter in the combo, looks up the uppercased name
 * and writes DeviceID 1, the register address and the dialog's type into Address. Captions and
 * messages come from a ResourceManager chosen by the UI language.
 */
using System;
using System.Collections;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Device.TOHO
{
	public class TOHO_TTM_Dialog : System.Windows.Forms.Form , IRedrawAllContent
	{
		private PlcAddress _addr = PlcAddress.Empty;
		/// <summary>
		/// Register name to RegisterStructure, filled by LoadMapXml together with the combo items.
		/// </summary>
		private Hashtable _table = new Hashtable();
		private TOHO_TTM _plc;
		private const string RegisterChecklistPath = "Vallera.DalmeRio.Device.TOHO.Define.RegisterChecklist.xml";
		private const string ResNameSpace = "Vallera.DalmeRio.Device.TOHO.Resource.";
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ComboBox regcombo;
		private System.Windows.Forms.Label reglabel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button yesbtn;
		private System.Windows.Forms.Button nobtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Data type given by the caller; it is written into the result and compared with the
		/// incoming address in InitialElement.
		/// </summary>
		private int _supportDataType;
		/// <summary>
		/// Set by RedrawAllContent; supplies the title, the label and the error messages.
		/// </summary>
		private ResourceManager _rm;
		
		public TOHO_TTM_Dialog(TOHO_TTM plc,int supportDataType)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_plc = plc;
			_supportDataType = supportDataType;
			// Must follow InitializeComponent, because it sets text on reglabel, which is created
			// there.
			RedrawAllContent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new System.Resources.ResourceManager(typeof(TOHO_TTM_Dialog));
			this.panel1 = new System.Windows.Forms.Panel();
			this.regcombo = new System.Windows.Forms.ComboBox();
			this.reglabel = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.yesbtn = new System.Windows.Forms.Button();
			this.nobtn = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.regcombo,
																					 this.reglabel,
																					 this.panel2});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(224, 71);
			this.panel1.TabIndex = 3;
			// 
			// regcombo
			// 
			this.regcombo.Location = new System.Drawing.Point(88, 14);
			this.regcombo.Name = "regcombo";
			this.regcombo.Size = new System.Drawing.Size(112, 21);
			this.regcombo.TabIndex = 2;
			this.regcombo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.regcombo_KeyDown);
			// 
			// reglabel
			// 
			this.reglabel.Font = new System.Drawing.Font("細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.reglabel.Location = new System.Drawing.Point(16, 14);
			this.reglabel.Name = "reglabel";
			this.reglabel.Size = new System.Drawing.Size(64, 21);
			this.reglabel.TabIndex = 1;
			this.reglabel.Text = "Register";
			this.reglabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.yesbtn,
																				 this.nobtn});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 48);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(222, 21);
			this.panel2.TabIndex = 7;
			// 
			// yesbtn
			// 
			this.yesbtn.BackColor = System.Drawing.SystemColors.Control;
			this.yesbtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.yesbtn.Image = ((System.Drawing.Image)(resources.GetObject("yesbtn.Image")));
			this.yesbtn.Location = new System.Drawing.Point(173, 0);
			this.yesbtn.Name = "yesbtn";
			this.yesbtn.Size = new System.Drawing.Size(24, 21);
			this.yesbtn.TabIndex = 0;
			this.yesbtn.Click += new System.EventHandler(this.yesbtn_Click);
			// 
			// nobtn
			// 
			this.nobtn.BackColor = System.Drawing.SystemColors.Control;
			this.nobtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.nobtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.nobtn.Image = ((System.Drawing.Image)(resources.GetObject("nobtn.Image")));
			this.nobtn.Location = new System.Drawing.Point(197, 0);
			this.nobtn.Name = "nobtn";
			this.nobtn.Size = new System.Drawing.Size(24, 21);
			this.nobtn.TabIndex = 1;
			// 
			// TOHO_TTM_Dialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(224, 71);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "TOHO_TTM_Dialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Addressing";
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Property
		/// <summary>
		/// Setting the address loads the register list, so TOHO_TTM sets it before showing the
		/// dialog.
		/// </summary>
		public PlcAddress Address
		{
			set
			{
				_addr = value;
				InitialElement();
			}
			get
			{
				return _addr;
			}
		}
		#endregion

		#region Map XML
		/// <summary>
		/// Clears only the combo items, then adds entries in XML order; the combo shows each one by
		/// RegisterName through RegisterStructure.ToString.
		/// </summary>
		private void LoadMapXml()
		{
			XmlTextReader reader = new XmlTextReader(this.GetType().Assembly.GetManifestResourceStream(RegisterChecklistPath));
			regcombo.Items.Clear();
			while(reader.Read())
			{
				if(reader.NodeType == XmlNodeType.EndElement && reader.Name == "Register")
					break;
				if(reader.NodeType == XmlNodeType.EndElement && reader.Name == "Define")
					continue;
				if(reader.Name == "Define")
				{
					RegisterStructure register = new RegisterStructure();
					while(reader.MoveToNextAttribute())
					{
						if(reader.Name == "Address"){
							register.Address = Convert.ToInt32(reader.Value);
						}
						else if(reader.Name == "RegisterName"){
							register.RegisterName = reader.Value;
						}
					}
					this._table.Add(register.RegisterName,register);
					regcombo.Items.Add(register);
				}
			}
			reader.Close();
		}

		/// <summary>
		/// Linear search for datatype in the controller's SupportDataType.
		/// </summary>
		private bool IsSupportType(int datatype)
		{
			foreach(int type in _plc.SupportDataType)
			{
				if(type == datatype)
					return true;
			}
			return false;
			
		}
		#endregion

		#region Method
		private void InitialElement()
		{
			LoadMapXml();
			// For any other type the list is still loaded, but nothing is preselected.
			if(_addr.DataType != _supportDataType)
				return;
			foreach(RegisterStructure reg in _table.Values)
				if(reg.Address == _addr.Address)
				{
					regcombo.SelectedItem = reg;
					break;
				}
		}
		#endregion

		#region Event
		/// <summary>
		/// Empty combo text shows ErrorMsg1, and a name not found in _table after uppercasing shows
		/// ErrorMsg2. Setting DialogResult to OK makes ShowDialog return OK, so the caller copies
		/// Address.
		/// </summary>
		private void yesbtn_Click(object sender, System.EventArgs e)
		{
			if(regcombo.Text == null || regcombo.Text == "")
			{
				MessageBox.Show(this,_rm.GetString("ErrorMsg1"),_rm.GetString("ErrorMsg3"));
				return;
			}
			RegisterStructure register = (RegisterStructure)_table[regcombo.Text.ToUpper()];
			if(register == null)
			{
                MessageBox.Show(this,_rm.GetString("ErrorMsg2"),_rm.GetString("ErrorMsg3"));
				return;
			}
			_addr.DeviceID = 1;
			_addr.Address = register.Address;
			_addr.DataType = _supportDataType;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		
		#endregion

		#region IRedrawAllContent Members
		public void RedrawAllContent()
		{
			// Without a property service, the designer texts stay and _rm is not set.
			IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			if(propertyService == null)
				return;
			string uiLanguage = ServiceManager.WorkbenchService.UiLanguage;
			// The resource base name is ResNameSpace followed by the UI language string.
			string rsname = ResNameSpace+uiLanguage;
			_rm = new ResourceManager(rsname,this.GetType().Assembly);
			this.Text = _rm.GetString("FormName");
			reglabel.Text = _rm.GetString("Address");
		}
		#endregion

		private void regcombo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter in the combo confirms the same way as the OK button.
			if(e.KeyCode == Keys.Return)
				this.yesbtn.PerformClick();
		}

		
	}
}
