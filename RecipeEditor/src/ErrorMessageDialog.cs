using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Vallera.AnalyseRPFile.Define;

namespace Vallera.AnalyseRPFile
{
	/// <summary>
	/// Lists what a CSV import could not take: columns missing from the recipe list and values
	/// that are not numbers (DataErrorList holds element name, record name and value in turn).
	/// </summary>
	public class ErrorMessageDialog : DevExpress.XtraEditors.XtraForm,IRedrawAllContent
	{
		private System.Windows.Forms.ListBox listBox1;
		private ResourceManager _message = null;
		private ErrorStructure _error = null;

		public ErrorMessageDialog(ResourceManager message,ErrorStructure error)
		{
			InitializeComponent();
			_message = message;
			ErrorMessageStructure = error;
		}

		private void InitializeComponent()
		{
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBox1.HorizontalScrollbar = true;
			this.listBox1.IntegralHeight = false;
			this.listBox1.Name = "listBox1";
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(480, 220);
			this.Controls.Add(this.listBox1);
			this.Name = "ErrorMessageDialog";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Shows this error report in place of the one shown before.
		/// </summary>
		public ErrorStructure ErrorMessageStructure
		{
			get{ return _error; }
			set
			{
				_error = value;
				ShowError();
			}
		}

		private void ShowError()
		{
			this.listBox1.Items.Clear();
			if(_error == null)
			{
				return;
			}
			this.listBox1.Items.Add(string.Format(_message.GetString("ErrorMessage4"),_error.FileName,_error.ListName));
			foreach(object name in _error.ElementErrorList)
			{
				this.listBox1.Items.Add(string.Format(_message.GetString("ErrorMessage5"),name));
			}
			for(int i = 0;i + 2 < _error.DataErrorList.Count;i += 3)
			{
				this.listBox1.Items.Add(string.Format(_message.GetString("ErrorMessage6"),_error.DataErrorList[i],_error.DataErrorList[i + 1],_error.DataErrorList[i + 2]));
			}
		}

		public void RedrawAllContent(string Language)
		{
			_message = new ResourceManager("Vallera.AnalyseRPFile.Resource.Message" + Language,GetType().Assembly);
			this.Text = _message.GetString("Error");
			ShowError();
		}
	}
}
