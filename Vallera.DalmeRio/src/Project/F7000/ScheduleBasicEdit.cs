using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Base panel for schedule data editors; subclasses set fstd in their constructor so that
	/// ScheduleDataEditType reports their kind.
	/// </summary>
	public class ScheduleBasicEdit : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Stays at its default value unless a subclass assigns it.
		/// </summary>
		protected ScheduleDataType fstd;

		public ScheduleBasicEdit()
		{
			// This call is required by the Windows.Forms Designer.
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
					components.Dispose();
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
			// 
			// ScheduleBasicEdit
			// 
			this.Name = "ScheduleBasicEdit";
			this.Size = new System.Drawing.Size(330, 160);
		}
		#endregion

		public ScheduleDataType ScheduleDataEditType
		{
			get
			{
				return fstd;
			}
		}
	}
}
