/*
 * Provides a designer backdrop for one device model, showing its image from an embedded PNG with a
 * screen area and a table of clickable key hotspots. A left press on a hotspot makes it active;
 * mouse moves track the hovered hotspot for highlighting; releasing over the same hotspot on a
 * base screen opens the editor for the assist button with that hotspot's ID on the current page.
 * Painting marks enabled buttons with a "Local" label, highlights the hovered hotspot and outlines
 * the screen area.
 */
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Resources;

using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Project.F7000
{
	public class F7050DesignPattern : DesignPattern
	{
		/// <summary>
		/// _activeObject is the hotspot pressed in OnMouseDown, cleared in OnMouseUp. _lightObject
		/// is the hotspot under the pointer, which Paint highlights.
		/// </summary>
		private DesignPatternObject _activeObject = null;
		private DesignPatternObject _lightObject  = null;

		/// <summary>
		/// Each entry's ID is also the assist button ID passed to AssistButtonManager.GetButton,
		/// and each rectangle is in image pixel coordinates. The table is static and shared by all
		/// instances.
		/// </summary>
		private static DesignPatternObject [] _list = 
		  {
			 // R
			 new DesignPatternObject(1,new Rectangle(135, 375, 47, 60)),	// 0.1
			 new DesignPatternObject(2 ,new Rectangle(195, 375, 47, 60)),	// 0.2
			 new DesignPatternObject(3 ,new Rectangle(255, 375, 47, 60)),	// 0.3
			 new DesignPatternObject(4 ,new Rectangle(316, 375, 47, 60)),	// 0.4
			 new DesignPatternObject(5 ,new Rectangle(376, 375, 47, 60)),	// 0.5
			 new DesignPatternObject(6 ,new Rectangle(436, 375, 47, 60)),	// 0.6
			 new DesignPatternObject(7 ,new Rectangle(496, 375, 47, 60)),	// 0.7
			 new DesignPatternObject(8 ,new Rectangle(556, 375, 47, 60)),	// 0.8
			 new DesignPatternObject(9 ,new Rectangle(617, 375, 47, 60)),	// 0.9
			 new DesignPatternObject(10,new Rectangle(677, 375, 47, 60)),	// 0.10

			 // NET
			 new DesignPatternObject(11,new Rectangle(135, 449, 47, 60)),	// 1.0
			 new DesignPatternObject(12,new Rectangle(195, 449, 47, 60)),	// 1.1
			 new DesignPatternObject(13,new Rectangle(255, 449, 47, 60)),	// 1.2
			 new DesignPatternObject(14,new Rectangle(316, 449, 47, 60)),	// 1.3
			 new DesignPatternObject(15,new Rectangle(376, 449, 47, 60)),	// 1.4
			 new DesignPatternObject(16,new Rectangle(436, 449, 47, 60)),	// 1.5
			 new DesignPatternObject(17,new Rectangle(496, 449, 47, 60)),	// 1.6
			 new DesignPatternObject(18,new Rectangle(556, 449, 47, 60)),	// 1.7
			 new DesignPatternObject(19,new Rectangle(617, 449, 47, 60)),	// 1.8
			 new DesignPatternObject(20,new Rectangle(677, 449, 47, 60)),	// 1.9

			 // R
			 new DesignPatternObject(21,new Rectangle(661, 96, 64, 53)),	// 20.1 61,26

			 // NET
			 new DesignPatternObject(22,new Rectangle(661, 163, 64, 53)),			// 20.2
			 new DesignPatternObject(23,new Rectangle(661, 229, 64, 53)),			// 20.3
			 new DesignPatternObject(24,new Rectangle(661, 295, 64, 53)),			// 20.4

			 new DesignPatternObject(25,new Rectangle(616, 95, 42, 75)),				// 20.5
			 new DesignPatternObject(26,new Rectangle(616, 185, 42, 75)),			// 20.6
			 new DesignPatternObject(27,new Rectangle(616, 275, 42, 75))				// 20.7
		  };

		public F7050DesignPattern()
		{
			// DesignViewBound is where the screen content is drawn on the image; the pattern's
			// size is taken from the image itself.
			this.DesignViewBound = new Rectangle(125, 83, 480, 272);

			Stream resource = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Project.DesignPattern.F7050.png");
			Bitmap img = (Bitmap)Bitmap.FromStream(resource);

			this.Image = img;
			this.Size  = new Size( Image.Width, Image.Height);
		}

		public override void Rotation(int type)
		{
			base.Rotation (type);
		}

		/// <summary>
		/// Reports a point as clickable only when it falls inside one of the hotspots.
		/// </summary>
		protected override bool OnCanClick(int x, int y)
		{
			foreach( DesignPatternObject dpo in _list)
			{
				if ( dpo.PointInRectangle(x, y) == true)
					return true;
			}

			return false;
		}

		public override void Paint(DesignSurface surface, Graphics g)
		{
			base.Paint(surface, g);

			#region
			IProject project = surface.Project;
			AssistButtonManager manager = (AssistButtonManager)project.GetManager("AssistButtonManager");
			
			// 使用localboard
			if (surface.Frame != null)
			{
				Brush brushLight = new SolidBrush(Color.FromArgb(128, 255, 255, 255));
				Brush brushDark = new SolidBrush(Color.FromArgb(128, 0, 0, 0));
				Pen penDark = new Pen(brushDark, 1);
				foreach(DesignPatternObject dpo in _list)
				{
					AssistButton button = manager.GetButton(surface.Frame.PageCode, dpo.ID);

					if (button != null && button.Enable == true)
					{
						// The label sits at the bottom-right corner of the hotspot on a
						// half-transparent light box with a dark border.
						SizeF size = g.MeasureString(" Local ", surface.Font);

						g.FillRectangle(brushLight, dpo.Bound.Right - size.Width, dpo.Bound.Bottom - size.Height, size.Width, size.Height);
						g.DrawString(" Local ", surface.Font, brushDark, dpo.Bound.Right - size.Width, dpo.Bound.Bottom - size.Height);
						g.DrawRectangle(penDark, dpo.Bound.Right - size.Width, dpo.Bound.Bottom - size.Height, size.Width - 1, size.Height - 1);
					}
				}

				
				// The brushes and pen are created once per paint and disposed after the loop.
				penDark.Dispose();
				brushLight.Dispose();
				brushDark.Dispose();
			}

			// draw focused rectangle
			{
				// The hovered hotspot gets a faint white overlay at alpha 64 of 255.
				if (_lightObject != null)
				{
					SolidBrush brush = new SolidBrush(Color.FromArgb(64, 255, 255, 255));
					g.FillRectangle(brush, _lightObject.Bound);
					brush.Dispose();
				}
			}
				
			Rectangle bound = this.DesignViewBound;

			if (surface.Frame != null)
			{
				// The three inner outlines follow the open frame's size from the corner of
				// DesignViewBound, each one pixel further out.
				g.DrawRectangle(Pens.Black, bound.X-3, bound.Y-3, surface.Frame.Width+5, surface.Frame.Height+5);
				g.DrawRectangle(Pens.Gray, bound.X-2, bound.Y-2, surface.Frame.Width+3, surface.Frame.Height+3);
				g.DrawRectangle(Pens.Silver, bound.X-1, bound.Y-1, surface.Frame.Width+1, surface.Frame.Height+1);
			}

			// The outer three outlines follow DesignViewBound itself. With bound (125, 83, 480,
			// 272), the outermost starts at (119, 77) and is 491 × 283.
			g.DrawRectangle(Pens.Gray, bound.X-6, bound.Y-6, bound.Width+11, bound.Height+11);
			g.DrawRectangle(Pens.Gray, bound.X-5, bound.Y-5, bound.Width+9, bound.Height+9);
			g.DrawRectangle(Pens.Gray, bound.X-4, bound.Y-4, bound.Width+7, bound.Height+7);
			#endregion
		}

		#region Mouse Event
		/// <summary>
		/// Returns the first hotspot in table order containing the point, or null when the point is
		/// outside all of them.
		/// </summary>
		private DesignPatternObject FindObject(int x, int y)
		{
			foreach( DesignPatternObject dpo in _list)
			{
				if( dpo.PointInRectangle(x, y) )
				return dpo;
			}

			return null;
		}
                    

		protected override bool OnMouseDown(DesignSurface surface, MouseEventArgs e)
		{
			// A press starts only with the left button and only when no press is already active,
			// so a second button cannot replace the active hotspot.
			if ( _activeObject == null && e.Button==MouseButtons.Left)
			{
				DesignPatternObject dpo = FindObject(e.X, e.Y);

				if (dpo != null)
				{
					_activeObject = dpo;
					return true;
				}
			}
			return false;
		}
             
		protected override bool OnMouseMove(DesignSurface surface, MouseEventArgs e)
		{
			DesignPatternObject dpo = FindObject(e.X, e.Y);

			// The surface is redrawn only when the hovered hotspot changes, including moving onto
			// or off all hotspots, not on every move.
			if (_lightObject != dpo)
			{
				_lightObject = dpo;
				surface.RedrawContent(false);
			}

			// The move counts as handled only while a press is active.
			if (_activeObject != null)
				return true;
			else
				return false;
		}
             
		protected override bool OnMouseUp(DesignSurface surface, MouseEventArgs e)
		{
			if (_activeObject != null)
			{
				// The editor opens only if a frame is open and the release lands inside the same
				// hotspot the press started on; releasing elsewhere just ends the press.
				if (surface.Frame != null && _activeObject.PointInRectangle(e.X, e.Y) )
				{
					#region
					IProject project = surface.Project;
					AssistButtonManager manager = (AssistButtonManager)project.GetManager("AssistButtonManager");

					AssistButton button = manager.GetButton(surface.Frame.PageCode, _activeObject.ID);

					// Frames that are not base screens get an informational message instead of the
					// editor; a missing button does nothing.
					if (surface.Frame.ScreenType != Vallera.DalmeRio.Component.ScreenTypes.BaseScreen)
					{
						ResourceManager apprm= ServiceManager.ResourceService.GetResourceManager("MessageText");
						ResourceManager comrm=ServiceManager.ResourceService.GetResourceManager("CommonText");  
						//由於影響到userdefine的出現,所以會用錯誤方式顯示正確訊息
						DevExpress.XtraEditors.XtraMessageBox.Show(Form.ActiveForm,apprm.GetString("Msg_0"),comrm.GetString("Message"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
					}
					else if (button != null)
					{
						AuxiliaryButtonEditor editor = new AuxiliaryButtonEditor();
						editor.SetData(surface.Project, button);
						editor.ShowDialog(Form.ActiveForm);
						// The modal editor is disposed once it closes.
						editor.Dispose();
					}
					#endregion
				}

				//set the _activeObject to null
				_activeObject = null;
				
				// The press is cleared whether or not anything was shown, and the release counts
				// as handled.
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion
	}
}
