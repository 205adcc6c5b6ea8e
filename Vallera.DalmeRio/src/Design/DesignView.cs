/*
 * User control meant to display a DesignDocument, with double-buffered, fully user-painted drawing
 * that redraws on resize. Assigning Document calls a changing hook with the new value before
 * storing it and a changed hook afterward.
 */
using System.Drawing;
using System.Windows.Forms;


namespace Vallera.DalmeRio.Design
{
	internal class DesignView : System.Windows.Forms.UserControl
	{
		DesignDocument _document;
		Bitmap _buffer;

		public DesignView()
		{

			this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			this.SetStyle(ControlStyles.DoubleBuffer,true);
			this.SetStyle(ControlStyles.UserPaint,true);
			this.SetStyle(ControlStyles.ResizeRedraw,true);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		public DesignDocument Document
		{
			get
			{
				return _document;
			}
			set
			{
				// The hooks run only when the new value differs by !=, so reassigning the same
				// document does nothing.
				if(_document!=value)
				{
					OnDocumentChanging(value);
					_document=value;
					OnDocumentChanged(_document);
				}
			}
		}

		private void OnDocumentChanging(DesignDocument newDoc)
		{

		}
		private void OnDocumentChanged(DesignDocument newDoc)
		{
		}
	}
}
