/*
 * A property panel whose memo box edits the Properties string of an SF_ExtendObject. DataSource
 * stores the component and design surface. When the component changes, DataSource moves the
 * LanguageChanged subscription to that component's project. A language change reloads the text
 * through UpdateData. Typing in the box writes the text back to the component whenever one is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.UI;



namespace Vallera.DalmeRio.Component
{
	public class View_ExtendObjectGeneral : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent, IAttributePanel
	{
		private Vallera.DalmeRio.Service.IPropertyService _ps = null;
		private Vallera.DalmeRio.Project.IProject _project=null;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private DevExpress.XtraEditors.MemoEdit textBox1;
		private DevExpress.XtraEditors.LabelControl label1;

		public View_ExtendObjectGeneral()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The subscription is removed before the components are disposed, so the project stops
			// calling into a disposed panel. The -= works on a new delegate because delegates
			// compare equal by target and method.
			if(_project!=null)
			{
				_project.LanguageChanged -= new EventHandler(_project_LanguageChanged);	
				_project=null;		
			}
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.textBox1 = new DevExpress.XtraEditors.MemoEdit();
			((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Appearance.TextOptions.VAlignment = ((DevExpress.Utils.VertAlignment)(DevExpress.Utils.VertAlignment.Center));
			this.label1.Appearance.Options.UseTextOptions = true;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 18);
			this.label1.TabIndex = 20;
			this.label1.Text = "Properites";
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			                                                               | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.Location = new System.Drawing.Point(8, 32);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(536, 240);
			this.textBox1.TabIndex = 0;
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// View_ExtendObjectGeneral
			// 
            this.Appearance.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
            this.Appearance.Options.UseFont=true;
			this.AutoScroll=true;
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Name = "View_ExtendObjectGeneral";
			this.Size = new System.Drawing.Size(552, 280);
			((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

	
	    public void RedrawAllContent()
		{
		}

        private BaseComponent _Component;
        private IDesignSurface _ds;

        public BaseComponent Component
        {
            get { return _Component; }
        }

        public IDesignSurface ds
        {
            get { return _ds; }
        }

	    public void UpdateData()
		{
			// _Component is cleared while the text is set so that textBox1_TextChanged does not
			// write the same text back. It is restored afterwards.
			BaseComponent save =_Component;
			_Component =null;
			this.UpdateData(save);
			_Component=save;
		}

		private void UpdateData(BaseComponent source)
		{
			if(source==null)
				return;
            // The source is expected to be an SF_ExtendObject.
            SF_ExtendObject component = source as SF_ExtendObject;
            
            int index = Vallera.DalmeRio.Service.ProjectService.Projects.CurrentProject.LangIndex;
            this.textBox1.Text = component.Properties;
		}

		#region IAttributePanel 成员

		public void DataSource(Vallera.DalmeRio.Project.IProject project, BaseComponent source, IDesignSurface ds)
		{
            _ds = ds;
			// Passing the same component again only updates _ds and leaves the subscription as it
			// is.
			if( _Component!=source)
			{
				_Component=source ;
				if(_project!=null)
				{
					_project.LanguageChanged -= new EventHandler(_project_LanguageChanged);
					_project=null;
				}
                // Without a DesignerHost there is no project, so this panel gets no language
                // updates.
                if( source.DesignerHost!=null )
				{
					_project=source.DesignerHost.Project;
					_project.LanguageChanged+=new EventHandler(_project_LanguageChanged);
				}
			}
		}

		#endregion
		private void _project_LanguageChanged(object sender,EventArgs e)
		{
			UpdateData();
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
            // Edits are dropped while no component is set, including during UpdateData.
            if (_Component != null)
            {
                SF_ExtendObject component = _Component as SF_ExtendObject;
                component.Properties = this.textBox1.Text;
            }
		}

       
	


	}


}
