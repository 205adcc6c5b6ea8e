/*
 * Creates a new component on the design surface by click and drag. Mouse down gets the component
 * from ComponentService, places it at the press point (snapped to the grid if that is on),
 * remembers its default size and shrinks it to 1x1. Mouse move resizes it to the rectangle between
 * the start point and the cursor, kept inside the frame. Mouse up adds it to the designer host,
 * selects it, resets the tool and records an undo command. Until then, Paint draws the pending
 * component.
 */
using System;
using System.Windows.Forms;
using System.Drawing ;

using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Design ;
using Vallera.DalmeRio.Service ;
using Vallera.DalmeRio.Command ;

namespace Vallera.DalmeRio.ToolBox
{
	/// <summary>
	/// GeneralBuildTool 的摘要描述。
	/// </summary>
	public class GeneralBuildTool:BuildTool
	{
        /// <summary>
        /// The component being built; null when no drag is in progress.
        /// </summary>
        private BaseComponent _refObject = null;
		private Point _startPoint = Point.Empty;
        private int _saveWidth = 0;
        private int _saveHeight = 0;

		public GeneralBuildTool()
		{			
		}				

		/// <summary>
		/// doc must be a Control so the crosshair cursor can be set on it.
		/// </summary>
		public override  void DesignTimeInitial( IDesignSurface doc)
		{
			base.DesignTimeInitial (doc);
			Control ctrl = doc as Control;
			ctrl.Cursor = System.Windows.Forms.Cursors.Cross;
		}

		public override void Paint( IDesignSurface doc , System.Windows.Forms.PaintEventArgs e)
		{
			if(this._refObject==null)
				return;			

			DrawingEventArgs args = new DrawingEventArgs(e.Graphics , doc.GridSize , doc.DisplyGrid ,Rectangle.Empty, Vallera.DalmeRio.Component.DrawMode.Design, doc.Project);	
			this._refObject.PaintWindow(args);
		}

		public override void MouseDown( IDesignSurface doc , System.Windows.Forms.MouseEventArgs e)
		{	
			// Presses outside the frame are ignored.
			if ((e.X > doc.Frame.Width) || (e.Y > doc.Frame.Height))
			{
				return ;
			}
			if (doc.SnapToGrid)
			{
				int new_x , new_y;
				// Rounds to the nearest grid line. With a grid of 8, X 13 gives (13+4)/8*8 = 16,
				// and X 11 gives 15/8*8 = 8.
				new_x = (e.X + doc.GridSize.Width / 2) / doc.GridSize.Width * doc.GridSize.Width;
				new_y = (e.Y + doc.GridSize.Height / 2) / doc.GridSize.Height * doc.GridSize.Height;
				e = new MouseEventArgs(e.Button , e.Clicks , new_x , new_y , e.Delta);
			}

			// A build starts only on a single click with no pending component. A double click, or
			// a press while a component is pending, drops the pending component.
			if(this._refObject==null && e.Clicks==1)
			{
				ComponentService	cs = (ComponentService) ServiceManager.GetService("ComponentService");
				this._refObject = cs.CreateObject(this.ObjectID , doc.Project) as BaseComponent;
				if (this._refObject == null)
				{
					throw (new Exception("無法建立元件!"));
				}

				this._refObject.SetProperty(DefaultProperty);			
				this._refObject.ColorType = doc.Frame.ColorType;

				this._refObject.Left = e.X;
				this._refObject.Top = e.Y;
				_startPoint = new Point(e.X ,e.Y);
                // The default size is saved so that a plain click with no drag can restore it at
                // mouse up.
                this._saveWidth = _refObject.Width;
                this._saveHeight = _refObject.Height;
                _refObject.Width = 1;
                _refObject.Height = 1;            

				this._refObject.Refresh();

				doc.Selections.Clear();
				doc.FocusObject = null;
			}		
			else
			{
				this._refObject = null;
			}
		}				


		public override void MouseMove( IDesignSurface doc , System.Windows.Forms.MouseEventArgs e)
		{
			if(this._refObject==null)
			{	
				return;
			}
			if (doc.SnapToGrid)
			{
				int new_x , new_y;
				new_x = (e.X + doc.GridSize.Width / 2) / doc.GridSize.Width * doc.GridSize.Width;
				new_y = (e.Y + doc.GridSize.Height / 2) / doc.GridSize.Height * doc.GridSize.Height;
				e = new MouseEventArgs(e.Button , e.Clicks , new_x , new_y , e.Delta);
			}
			// Moving without the left button held drops the pending component.
			if(e.Button!=MouseButtons.Left)
			{
                _refObject = null ;
				return;
			}

			
			Point pt = new Point(e.X , e.Y);		
			// A drag to the left or upward is handled by placing the component at start minus
			// size. Example: start X 100 and cursor X 60 give width 40 and left 60.
			if (pt.X - _startPoint.X > 0)
			{
				_refObject.Left = _startPoint.X ;
				_refObject.Width = pt.X - _startPoint.X;
			}
			else
			{
				_refObject.Width = _startPoint.X - pt.X;
				_refObject.Left = _startPoint.X - _refObject.Width;
			}
			if (pt.Y - _startPoint.Y > 0)
			{
				_refObject.Top = _startPoint.Y;
				_refObject.Height = pt.Y - _startPoint.Y;
			}
			else
			{
				_refObject.Height = _startPoint.Y - pt.Y;
				_refObject.Top = _startPoint.Y - _refObject.Height;
			}

			// A zero-size drag keeps a 1 pixel size.
			if (_refObject.Width <= 0)
			{
				_refObject.Width = 1;
			}
			if (_refObject.Height <= 0)
			{
				_refObject.Height = 1;
			}

			//Validate boundry first.
			if (_refObject.Left < 0)
			{
			   // The width and height are set from Right and Bottom before Left and Top are
			   // zeroed, so the far edges stay where they were.
			   _refObject.Width = _refObject.Right + 1;
                _refObject.Left = 0;
			}
			if (_refObject.Top < 0 )
			{
                _refObject.Height = _refObject.Bottom + 1;
				_refObject.Top = 0;
			}
		
			// Trims the size so the component ends at the frame's right and bottom edges.
			if (_refObject.Right >= doc.Frame.Width)
			{                
				_refObject.Width = doc.Frame.Width - _refObject.Left ;
			}
			if (_refObject.Bottom >= doc.Frame.Height)
			{
				_refObject.Height = doc.Frame.Height - _refObject.Top  ;
			}
			

			doc.RedrawContent(false);		
			
		}

		public override void MouseUp( IDesignSurface doc , System.Windows.Forms.MouseEventArgs e)
		{
			if(this._refObject==null)
			{	
				return;
			}

			if (doc.SnapToGrid)
			{
				int new_x , new_y;
				new_x = (e.X + doc.GridSize.Width / 2) / doc.GridSize.Width * doc.GridSize.Width;
				new_y = (e.Y + doc.GridSize.Height / 2) / doc.GridSize.Height * doc.GridSize.Height;
				e = new MouseEventArgs(e.Button , e.Clicks , new_x , new_y , e.Delta);
			}

            // An axis on which the mouse did not move, judged after snapping, gets back its
            // default size.
            if (e.X == _startPoint.X)
            {
                _refObject.Width = this._saveWidth;
            }
            if (e.Y == this._startPoint.Y)
            {
                _refObject.Height = this._saveHeight;
            }      
            doc.Frame.DesignerHost.Add(doc.Frame, this._refObject); //純加入設計器介面
            doc.Selections.Clear();        
            doc.Selections.Add(new BaseComponent[1] { this._refObject });
            doc.FocusObject = this._refObject;                       
            doc.ResetTool();

            // The command for the undo history is built after the designer host add and stores the
            // component's Parent as it is at that point.
            Cmd_NewComponent cmd = new Cmd_NewComponent(_refObject, _refObject.Parent, doc.Frame.DesignerHost);
            doc.CommandHistory.Add(cmd);

            // Clearing the pending component lets the next mouse down start a new build.
            this._refObject = null;
			
			doc.RedrawContent(true);
			doc.OnDataChanged();
		}
	}
}
