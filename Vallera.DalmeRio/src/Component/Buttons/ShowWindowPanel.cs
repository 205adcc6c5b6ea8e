/*
 * Edits which window page a FunShowWindow targets by offering the project's screen page codes in a
 * drop-down. Assigning Project fills the list from the PageCode of each screen, sorted, and
 * subscribes to the screen insert and remove events so the list is rebuilt while the current
 * choice is kept; Dispose unsubscribes them. Assigning PropFunction or calling UpdateData selects
 * the function's WindowID. A user choice writes the chosen code back to WindowID and clears
 * ProjectSaved. Project should be set before PropFunction, because an ID that is not in the list
 * leaves nothing selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Resources;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
namespace Vallera.DalmeRio.Component.Buttons
{
	public class ShowWindowPanel : XtraUserControl, IRedrawAllContent
	{
		public ShowWindowPanel()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			bool isDisposing = disposing;
			if (isDisposing)
			{
				bool hasProject = this._project != null;
				if (hasProject)
				{
					this._project.InsertScreenEvent -= this._project_InsertScreenEvent;
					this._project.RemoveScreenEvent -= this._project_RemoveScreenEvent;
				}
				bool hasComponents = this.components != null;
				if (hasComponents)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelControl1 = new LabelControl();
			this.comboBoxEdit1 = new ComboBoxEdit();
			((ISupportInitialize)this.comboBoxEdit1.Properties).BeginInit();
			base.SuspendLayout();
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = VertAlignment.Center;
			this.labelControl1.Location = new Point(0, 11);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new Size(76, 14);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Window Page";
			this.comboBoxEdit1.Location = new Point(112, 8);
			this.comboBoxEdit1.Name = "comboBoxEdit1";
			this.comboBoxEdit1.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.comboBoxEdit1.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			this.comboBoxEdit1.Size = new Size(184, 21);
			this.comboBoxEdit1.TabIndex = 1;
			this.comboBoxEdit1.SelectedValueChanged += this.comboBoxEdit1_SelectedValueChanged;
			base.Controls.Add(this.comboBoxEdit1);
			base.Controls.Add(this.labelControl1);
			base.Name = "ShowWindowPanel";
			base.Size = new Size(296, 40);
			((ISupportInitialize)this.comboBoxEdit1.Properties).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		public FunShowWindow PropFunction
		{
			get
			{
				return this._propFunction;
			}
			set
			{
				// Reassigning the same object does nothing; a new object is shown before it is
				// stored.
				bool isSame = this._propFunction == value;
				if (!isSame)
				{
					// The field is cleared while the combo is updated, so the SelectedValueChanged
					// handler finds no target: it neither overwrites WindowID nor clears
					// ProjectSaved. The field is restored afterwards.
					this._propFunction = null;
					this.Intenal_UpdateData(value);
					this._propFunction = value;
				}
			}
		}

		public Project.IProject Project
		{
			set
			{
				this._project = value;
				bool hasProject = value != null;
				if (hasProject)
				{
					this.InitialPageComboBox();
					this._project.InsertScreenEvent += this._project_InsertScreenEvent;
					this._project.RemoveScreenEvent += this._project_RemoveScreenEvent;
				}
			}
		}

		public void UpdateData()
		{
			// Uses the same guard as the PropFunction setter, so the current WindowID is shown
			// again without being written back and without marking the project unsaved.
			FunShowWindow propFunction = this._propFunction;
			this._propFunction = null;
			this.Intenal_UpdateData(propFunction);
			this._propFunction = propFunction;
		}

		/// <summary>
		/// A null source leaves the current selection untouched, and an ID that is not in the list
		/// clears the selection.
		/// </summary>
		private void Intenal_UpdateData(FunShowWindow source)
		{
			bool noSource = source == null;
			if (!noSource)
			{
				bool isListed = this.comboBoxEdit1.Properties.Items.Contains(source.WindowID);
				if (isListed)
				{
					this.comboBoxEdit1.SelectedItem = source.WindowID;
				}
				else
				{
					this.comboBoxEdit1.SelectedIndex = -1;
				}
			}
		}

		/// <summary>
		/// Rebuilds the items as the sorted page codes of the project's screens. The items are
		/// boxed ints, which the handlers cast back with (int).
		/// </summary>
		private void InitialPageComboBox()
		{
			ArrayList pageCodes = new ArrayList();
			foreach (object obj in this._project.Screens)
			{
				BaseScreen baseScreen = (BaseScreen)obj;
				pageCodes.Add(baseScreen.PageCode);
			}
			pageCodes.Sort();
			this.comboBoxEdit1.Properties.Items.Clear();
			foreach (object item in pageCodes)
			{
				this.comboBoxEdit1.Properties.Items.Add(item);
			}
		}

		private void comboBoxEdit1_SelectedValueChanged(object sender, EventArgs e)
		{
			// Acts only when a function is attached and an item is chosen, so clearing the
			// selection never writes to WindowID.
			bool nothingToSet = this._propFunction == null || this.comboBoxEdit1.SelectedItem == null;
			if (!nothingToSet)
			{
				this._propFunction.WindowID = (int)this.comboBoxEdit1.SelectedItem;
				bool hasProject = this._project != null;
				if (hasProject)
				{
					this._project.ProjectSaved = false;
				}
			}
		}

		private void _project_InsertScreenEvent(object sender, BaseScreen screen)
		{
			bool noProject = this._project == null;
			if (!noProject)
			{
				// The selected code is remembered before the rebuild, because Items.Clear drops
				// the current item; -1 is used when nothing was selected.
				int selectedCode = -1;
				bool hasSelection = this.comboBoxEdit1.SelectedItem != null;
				if (hasSelection)
				{
					selectedCode = (int)this.comboBoxEdit1.SelectedItem;
				}
				this.InitialPageComboBox();
				this.comboBoxEdit1.SelectedItem = selectedCode;
			}
		}

		private void _project_RemoveScreenEvent(object sender, BaseScreen screen)
		{
			bool noProject = this._project == null;
			if (!noProject)
			{
				int selectedCode = -1;
				bool hasSelection = this.comboBoxEdit1.SelectedItem != null;
				if (hasSelection)
				{
					selectedCode = (int)this.comboBoxEdit1.SelectedItem;
				}
				this.InitialPageComboBox();
				// If the removed screen's code was the selected one, the selection is cleared
				// instead of restored.
				bool wasSelected = selectedCode == screen.PageCode;
				if (wasSelected)
				{
					this.comboBoxEdit1.SelectedIndex = -1;
				}
				else
				{
					this.comboBoxEdit1.SelectedItem = selectedCode;
				}
			}
		}

		public void RedrawAllContent()
		{
			// An empty UiLanguage keeps the last suffix, which starts as "CHT". The label text is
			// then read under the key "WindowPage" from the resource set whose name ends in
			// "Function.CHT".
			ServiceManager.GetService("PropertyService");
			string uiLanguage = ServiceManager.WorkbenchService.UiLanguage;
			bool noLanguage = uiLanguage == "";
			if (noLanguage)
			{
				uiLanguage = this._Resource;
			}
			bool changed = this._Resource != uiLanguage;
			if (changed)
			{
				this._Resource = uiLanguage;
			}
			string name = "Vallera.DalmeRio.Component.SF_FunctionButton.Function." + this._Resource;
			ResourceManager resourceManager = new ResourceManager(name, typeof(ShowWindowPanel).Assembly);
			this.labelControl1.Text = resourceManager.GetString("WindowPage");
		}

		private IContainer components;

		public Project.IProject _project;

		private LabelControl labelControl1;

		private ComboBoxEdit comboBoxEdit1;

		private FunShowWindow _propFunction;

		/// <summary>
		/// Language suffix of the resource set that was last used for the label text.
		/// </summary>
		private string _Resource = "CHT";
	}
}
