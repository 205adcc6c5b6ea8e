/*
 * Defines a property panel that sets a FunHideWindow's WindowID from a combo box listing the
 * sorted page codes of the project's screens. Setting Project fills the list and subscribes to
 * screen insert and remove events, which rebuild the list and try to keep the current selection.
 * Dispose removes those handlers. PropFunction and UpdateData clear _propFunction while they set
 * the selection, so the change handler does not write back. Changes made by the user set WindowID
 * and mark the project unsaved.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component.Buttons
{
	public class HideWindowPanel : DevExpress.XtraEditors.XtraUserControl, Vallera.DalmeRio.UI.IRedrawAllContent
	{
		private System.ComponentModel.Container components = null;
		private FunHideWindow _propFunction;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
		private DevExpress.XtraEditors.LabelControl labelControl1;

		private IProject _project;
        /// <summary>
        /// This is the fallback language code used when the workbench language is empty. It also
        /// records the last language applied.
        /// </summary>
        private string _Resource = "CHT";
		public HideWindowPanel()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (_project != null)
				{
					_project.InsertScreenEvent -= new Vallera.DalmeRio.Project.InsertScreenEventHandler(_project_InsertScreenEvent);
					_project.RemoveScreenEvent -= new Vallera.DalmeRio.Project.RemoveScreenEventHandler(_project_RemoveScreenEvent);
				}
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// comboBoxEdit1
			// 
			this.comboBoxEdit1.Location = new System.Drawing.Point(112, 8);
			this.comboBoxEdit1.Name = "comboBoxEdit1";
			this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEdit1.Size = new System.Drawing.Size(184, 21);
			this.comboBoxEdit1.TabIndex = 3;
			this.comboBoxEdit1.SelectedValueChanged += new System.EventHandler(this.comboBoxEdit1_SelectedValueChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.Location = new System.Drawing.Point(0, 11);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(76, 14);
			this.labelControl1.TabIndex = 2;
			this.labelControl1.Text = "Window Page";
			// 
			// HideWindowPanel
			// 
			this.Controls.Add(this.comboBoxEdit1);
			this.Controls.Add(this.labelControl1);
			this.Name = "HideWindowPanel";
			this.Size = new System.Drawing.Size(296, 40);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		public FunHideWindow PropFunction
		{
			get
			{
				return _propFunction;
			}
			set
			{
                if (_propFunction == value)
                    return;
				// With _propFunction null, selecting the item in InitialData cannot write into
				// either the old function or the new one.
				_propFunction = null;
				InitialData(value);
				_propFunction = value;
			}
		}
		public Vallera.DalmeRio.Project.IProject Project
		{
			set
			{
				_project = value;
				if(value != null)
				{
					// The list must be filled before InitialData can find a WindowID. If
					// PropFunction is set before Project, nothing is selected.
					InitialComboBoxPage();	
					_project.InsertScreenEvent += new Vallera.DalmeRio.Project.InsertScreenEventHandler(_project_InsertScreenEvent);
					_project.RemoveScreenEvent += new Vallera.DalmeRio.Project.RemoveScreenEventHandler(_project_RemoveScreenEvent);
				}
			}
		}
		
		public void UpdateData()
		{
			FunHideWindow old = _propFunction;
			_propFunction = null;
			InitialData(old);
			_propFunction = old;	
		}
		
		private void InitialData(FunHideWindow source)
		{
			if(source == null)
				return;
			// The items are the boxed page codes added by InitialComboBoxPage. When no code equals
			// WindowID, for example a page that was removed, the selection is cleared.
			foreach(int i in comboBoxEdit1.Properties.Items)
			{
				if(i == source.WindowID)
				{
					comboBoxEdit1.SelectedItem = i;
						return;
				}
			}
			comboBoxEdit1.SelectedIndex = -1;
		}
		private void InitialComboBoxPage()
		{
			ArrayList list = new ArrayList();
			foreach(BaseScreen screen in _project.Screens)
			{
				list.Add(screen.PageCode);
			}
			// The codes are sorted before they are added, so the list runs in ascending page
			// order, not in screen order.
			list.Sort();
			comboBoxEdit1.Properties.Items.Clear();
			foreach(int code in list)
			{
				comboBoxEdit1.Properties.Items.Add(code);
			}			
		}
		private void comboBoxEdit1_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if(_propFunction == null)
				return;
			// An empty selection stores 0 as the window ID.
			if(comboBoxEdit1.SelectedItem == null)
				_propFunction.WindowID = 0;
			else
				_propFunction.WindowID = (int)comboBoxEdit1.SelectedItem;
			
			if(_project != null)
				_project.ProjectSaved = false;
		}
		private void _project_InsertScreenEvent(object sender, BaseScreen screen)
		{																
			if(_project == null)
				return;
			// Clearing the items drops the selection, so the selected code is saved first and put
			// back after the rebuild.
			int code = -1;
			if(comboBoxEdit1.SelectedItem != null)
				code = (int)comboBoxEdit1.SelectedItem;
			InitialComboBoxPage();
			comboBoxEdit1.SelectedItem = code;
		}

		private void _project_RemoveScreenEvent(object sender, BaseScreen screen)
		{
			if(_project == null)
				return;
			int code = -1;
			if(comboBoxEdit1.SelectedItem != null)
				code = (int)comboBoxEdit1.SelectedItem;
			InitialComboBoxPage();
			
			// When the removed screen's page was the selected one, the selection is cleared
			// instead of being restored.
			if(code == screen.PageCode)
			{
				comboBoxEdit1.SelectedIndex = -1;
			}
			else
			{
				comboBoxEdit1.SelectedItem = code;
			}
			
		}

		#region IRedrawAllContent 成員

		public void RedrawAllContent()
		{
			IPropertyService ps = (IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
            string lang = Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
            // An empty UI language reuses the last language applied, which starts at the fallback
            // code.
            if (lang == "")
                lang = _Resource;
            
            if (_Resource != lang)
            {
                _Resource = lang;
            }
            
            string m_sResource = "Vallera.DalmeRio.Component.SF_FunctionButton.Function." + _Resource;
			ResourceManager resources = new ResourceManager(m_sResource, typeof(HideWindowPanel).Assembly);
			labelControl1.Text = resources.GetString("WindowPage");
		}

		#endregion
	}
}
