using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Base panel for schedule action editors; subclasses set fsat so that ActionType reports their
	/// kind.
	/// </summary>
	public class ScheduleBasicAction : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		protected ScheduleActionType fsat;

		public ScheduleBasicAction()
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
			// ScheduleBasicAction
			// 
			this.Name = "ScheduleBasicAction";
			this.Size = new System.Drawing.Size(330, 160);
		}
		#endregion

		public ScheduleActionType ActionType	{ get { return fsat; }}
	}
}
