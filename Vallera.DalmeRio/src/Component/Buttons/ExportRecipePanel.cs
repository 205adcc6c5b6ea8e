/*
 * Provides the property editor for an export-recipe function, where the export file name is edited
 * in one text box. A FunExportRecipe attached through PropFunction has its FileName copied into
 * the box. Later edits in the box flow back into FileName, and they mark the project unsaved when
 * Project has been set. While values are pushed into the box, the function reference is held at
 * null so that the TextChanged handler ignores those programmatic edits. RedrawAllContent replaces
 * the label text with a localized string for the current UI language.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;

using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Component.Buttons
{
	public class ExportRecipePanel : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
        private IPropertyService _ps;

        private FunExportRecipe _propFunction;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.TextEdit textBox1;

        // RecipeTable PropertyPanel會帶入的
        public IProject Project;
		public ExportRecipePanel()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.textBox1 = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(0, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 14);
            this.label1.TabIndex = 4;
            this.label1.Text = "Export file name";
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.textBox1.EditValue = "Recipe.csv";
            this.textBox1.Location = new System.Drawing.Point(112, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Properties.AutoHeight = false;
            this.textBox1.Size = new System.Drawing.Size(160, 24);
            this.textBox1.TabIndex = 5;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // ExportRecipePanel
            // 
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "ExportRecipePanel";
            this.Size = new System.Drawing.Size(280, 64);
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        #region 屬性

        public FunExportRecipe PropFunction
        {
            get
            {
                return this._propFunction;
            }
            set
            {
                // 如果和目前的值相等，則不做任何處理
                if (this._propFunction == value)
                {
                    return;
                }

                // Clearing the field first makes textBox1_TextChanged return early while the box
                // is filled. Loading a function therefore neither rewrites FileName nor flags the
                // project unsaved.
                _propFunction = null;
                // Intenal_UpdateData ignores a null value, so assigning null keeps the previous
                // file name in the box while detaching the function.
                this.Intenal_UpdateData(value);

                _propFunction = value;
            }
        }
        #endregion

        #region IRedrawAllContent 成員

        public void RedrawAllContent()
        {
            this._ps = (IPropertyService)ServiceManager.GetService("PropertyService");

            //依語系切換介面語言 
            String lang = "Vallera.DalmeRio.Component.SF_FunctionButton.Function." + ServiceManager.WorkbenchService.UiLanguage;
            // Resources are looked up in the assembly that contains ChangeScreenPanel, under a
            // base name that ends with the current UI language.
            System.Resources.ResourceManager rs = new System.Resources.ResourceManager(lang, typeof(ChangeScreenPanel).Assembly);

            this.label1.Text = rs.GetString("13_FileName");
        }

        #endregion

        #region Event

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (this._propFunction == null)
                return;

            this._propFunction.FileName = this.textBox1.Text;

            // Project is optional. When the owner has not set it, the new name is still stored in
            // FileName but the saved flag is left untouched.
            if (this.Project != null)
                this.Project.ProjectSaved = false;
        }

        #endregion

        #region 函式

        private void Intenal_UpdateData(FunExportRecipe data)
        {
            if (data == null)
                return;

            this.textBox1.Text = data.FileName;
            
        }

        /// <summary>
        /// 額外提供此函式，在某些情況下可強制UI重整
        /// </summary>
        public void UpdateData()
        {
            // Uses the same null-and-restore sequence as the PropFunction setter but skips the
            // equality check. The box is therefore refreshed even when the same function object is
            // already attached, for example after its FileName changed elsewhere.
            FunExportRecipe data = this._propFunction;
            this._propFunction = null;

            this.Intenal_UpdateData(data);

            this._propFunction = data;
        }
        #endregion
    }
}
