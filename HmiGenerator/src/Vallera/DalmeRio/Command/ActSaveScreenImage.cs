/*
 * Renders the screen of the active design window into a 32-bit ARGB bitmap of the screen's own
 * width and height, then writes it to a file the user picks. The screen paints itself through
 * PaintWindow in design draw mode. The file format follows the chosen extension, and BMP is used
 * for any extension not listed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// Saves the screen of the active design window as a picture, drawn at its own size as the
	/// design surface draws it (without the grid); the file type follows the extension.
	/// </summary>
	public class ActSaveScreenImage : AbstractAction
	{
		public ActSaveScreenImage(string actionID) : base(actionID)
		{
		}

		public override void Run(object param)
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IDesignWindow view = ws.ActiveDocument as IDesignWindow;
			// A design window that has no screen loaded has nothing to render.
			if (view == null || view.DesignSurface.Frame == null)
				return;

			BaseScreen screen = view.DesignSurface.Frame;
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "Bitmap (*.bmp)|*.bmp|PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg";
			dlg.DefaultExt = "bmp";
			dlg.FileName = screen.Name;
			if (dlg.ShowDialog(Form.ActiveForm) != DialogResult.OK)
				return;

			Bitmap image = new Bitmap(screen.Width, screen.Height, PixelFormat.Format32bppArgb);
			Graphics g = Graphics.FromImage(image);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
			// Anti-aliasing and smoothed text are turned off above, so edges and text come out
			// pixel-exact in the saved image.
			screen.PaintWindow(new DrawingEventArgs(g, Size.Empty, false, Rectangle.Empty, Vallera.DalmeRio.Component.DrawMode.Design, view.Project));
			g.Dispose();

			ImageFormat format = ImageFormat.Bmp;
			// The extension is lower-cased before comparing, so "shot.PNG" saves as PNG, while
			// ".gif" still gets BMP data.
			string ext = Path.GetExtension(dlg.FileName).ToLower();
			if (ext == ".png")
				format = ImageFormat.Png;
			else if (ext == ".jpg" || ext == ".jpeg")
				format = ImageFormat.Jpeg;
			image.Save(dlg.FileName, format);
			image.Dispose();
		}

		public override void UpdateState()
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			this.Enabled = ws.ActiveDocument is IDesignWindow;
		}
	}
}
