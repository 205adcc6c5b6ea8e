/*
 * Provides a scrollable, zoomable editing surface for a screen of components. It paints the design
 * pattern, the frame's components, selection shading, the current tool and resize handles, and
 * routes mouse and keyboard input to them. Painting has two levels: the frame is rendered into a
 * cached bitmap that is rebuilt only after RedrawContent(true), then composited into a document
 * image that is scaled by the zoom and offset by the scroll bars. Mouse events are converted to
 * document coordinates and offered to a dragger first, then to the design pattern, then to the
 * current tool. Editing operations build commands for the command history and announce changes
 * through DataChanged and the other events.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Command;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// DesignSurface provide to edit the user interface
	/// </summary>
	public class DesignSurface : System.Windows.Forms.UserControl , IMessageFilter, IDesignSurface, ILayerEditing, IGroupEditing, IOrderEditing, IUndoRedo
	{
		/// <summary>
		/// Windows key-down message number, tested in PreFilterMessage; every other message passes
		/// through untouched.
		/// </summary>
		private const int WM_KEYDOWN = 0x100;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Both scroll bar values are in zoomed screen pixels; ScreenToDocument and ViewOrigin
		/// divide them by the zoom to get document units.
		/// </summary>
		private DevExpress.XtraEditors.VScrollBar vScrollBar1;
		private DevExpress.XtraEditors.HScrollBar hScrollBar1;
		private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;

		// define current designer tool
		private IDesignAction _tool;
		// define document image and screen buffer
		private Bitmap _documentImage;
		/// <summary>
		/// Frame-sized cache of the rendered components; DoPaintComponent rebuilds it only when
		/// _refreshScreen is set or it does not exist yet, and reuses it on every other paint.
		/// </summary>
		private Bitmap _screenBuffer;
		// define edit mode flag
		private bool _editMode;
		// define active frame, focus object and active dragger
		private BaseScreen _frame;
		/// <summary>
		/// Component that owns the resize handles in _DraggerList; the FocusObject setter turns the
		/// frame into null, so this is never the frame itself.
		/// </summary>
		private BaseComponent _focusObject;
		/// <summary>
		/// Dragger captured by a mouse-down; while set it receives every mouse move and is the only
		/// dragger painted, and the next mouse-up clears it.
		/// </summary>
		private IDragger _activeDrag;
		// define current state index
		private int _stateIndex;
		// define screen refresh flag
		private bool _refreshScreen;
		// define hide selection flag
		private bool _hideSelection;
		// define project
		private IProject _project;

		public DesignerHost DesignerHost;

		// define frame zoom value
		private float	_zoomValue = 1.00f;
		// define snap to grid flag
		private bool	_snapToGrid = true;
		// define grid visible flag
		private bool	_displyGrid = true;
		// define hint visible flag
		private bool	_displayHint = true;
        // define selection frame
		private SelectionFrame _selectionFrame = new SelectionFrame();
		// define mouse last position
		private Point _mousePos = new Point(0, 0);
		// define grid size
		private Size	_gridSize = new Size(8, 8);
		// define dragger list
		private ArrayList _DraggerList = new ArrayList();
		// define selections and command history
		private SelectionCollection _selections = new SelectionCollection();
		/// <summary>
		/// Holds the commands built by this surface; its undo and redo events both force a full
		/// redraw through CommandHistory_RedoEvent.
		/// </summary>
		private CommandHistoryList _commandHistory = new CommandHistoryList(32);
		// define help object instance
		static private DesignEditor _designEditor = new DesignEditor();
		/// <summary>
		/// These editors and the one above are static and shared by every DesignSurface; each call
		/// receives the surface it acts on.
		/// </summary>
		static private LayerEditor _layerEditor = new LayerEditor();
		static private GroupEditor	_groupEditor = new GroupEditor();
		// define design pattern
		private DesignPattern		_designPattern = _defaultDesignPattern;
		/// <summary>
		/// Shared fallback pattern used when DesignPattern is set to null. The instance field above
		/// reads this static at construction time, after type initialisation, so their textual
		/// order does not matter.
		/// </summary>
		static private DesignPattern _defaultDesignPattern = new DefaultDesignPattern(new Rectangle(0, 0, 320, 240));
		// define edge size
		private Size				_edgeSize = new Size(5, 5);
		/// <summary>
		/// One SelectionToolEx shared by all surfaces; ResetTool returns to it, and the FocusObject
		/// setter compares against it to decide whether to leave edit mode.
		/// </summary>
		static private IDesignAction _defaultTool = new SelectionToolEx();
		// define shortcut key action map
		private static Hashtable		_keyActionMap = null;


		/// <summary>
		/// compare component locations
		/// </summary>
		class LocationComparer : IComparer
		{
			/// <summary>
			/// 0 orders by Left then Top; any other value orders by Top then Left.
			/// </summary>
			private int _type;

			public LocationComparer(int type)
			{
				_type = type;
			}

			/// <summary>
			/// Returns 0 only when both Left and Top are equal, so ties on the primary axis are
			/// broken by the other one. Example with type 0: (Left 10, Top 50) sorts before (Left
			/// 10, Top 60), which sorts before (Left 20, Top 0).
			/// </summary>
			public int Compare(object x, object y)
			{
				BaseComponent c1 = (BaseComponent)x;
				BaseComponent c2 = (BaseComponent)y;

				if (_type == 0)
				{					
					if(c1.Left > c2.Left)
						return 1;
					else if(c1.Left < c2.Left)
						return -1;

					if(c1.Top > c2.Top)
						return 1;
					else if(c1.Top < c2.Top)
						return -1;
				}
				else
				{
					if(c1.Top > c2.Top)
						return 1;
					else if(c1.Top < c2.Top)
						return -1;

					if(c1.Left > c2.Left)
						return 1;
					else if(c1.Left < c2.Left)
						return -1;
				}
				return 0;
			}
		}

		/// <summary>
		/// Create a instance of This.
		/// </summary>
		public DesignSurface()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// This call is enble Multi-Buffering.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			// DoubleBuffer together with AllPaintingInWmPaint and UserPaint makes WinForms paint
			// through an off-screen buffer, so the layered composition in OnPaint does not
			// flicker; ResizeRedraw repaints the whole control on every resize.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			// Wheel: Ctrl zooms, Shift scrolls horizontally, and the plain wheel scrolls
			// vertically.
			this.MouseWheel += new MouseEventHandler(DesignSurface_MouseWheel);

			// register to process key-event
			if(_keyActionMap == null) // if create first object
				InitKeyActionMap();

			// set to default designer tool
			_tool = _defaultTool;

			// Registers this instance with the application's message loop so PreFilterMessage can
			// pick out key-downs; Dispose removes the registration.
			Application.AddMessageFilter(this);
            
			// A selection change only repaints; it does not rebuild the cached component buffer.
			Selections.SelectionChanged +=new EventHandler(Selections_SelectionChanged);

			// Undo and redo are wired to the same handler, which forces a full redraw.
			CommandHistory.RedoEvent +=new EventHandler(CommandHistory_RedoEvent);
			CommandHistory.UndoEvent +=new EventHandler(CommandHistory_RedoEvent);
			// Creates the document image at the default pattern's size plus the edges, so OnPaint
			// has a target before any frame is set.
			ResetDocumentImage(); // make to empty bitmap
		}

		/// <summary>
		/// release resources
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(_screenBuffer != null)
				{
					_screenBuffer.Dispose();
					_screenBuffer = null;
				}
				if(_documentImage != null)
				{
					_documentImage.Dispose();
					_documentImage = null;
				}
				// Removing the filter stops the application from calling PreFilterMessage on this
				// surface after disposal.
				Application.RemoveMessageFilter(this);

				if(Frame != null)
				{
					// FreeResource runs before the Frame setter detaches the frame. Setting Frame
					// to null then also resets the scroll bars and raises FrameChanged during
					// disposal.
					Frame.FreeResource();
					Frame = null;
				}
				// clear history
				_commandHistory.Clear();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// The scroll bars are anchored to the right and bottom edges, and GetViewBound derives the
		/// visible area from their positions, so the view follows the control's size.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.vScrollBar1 = new DevExpress.XtraEditors.VScrollBar();
			this.hScrollBar1 = new DevExpress.XtraEditors.HScrollBar();
			this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
			this.SuspendLayout();
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vScrollBar1.Location = new System.Drawing.Point(640, 0);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(16, 584);
			this.vScrollBar1.TabIndex = 2;
			this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.hScrollBar1.Location = new System.Drawing.Point(0, 584);
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Size = new System.Drawing.Size(640, 16);
			this.hScrollBar1.TabIndex = 3;
			this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
			// 
			// defaultToolTipController1
			// 
			this.defaultToolTipController1.DefaultController.AutoPopDelay = 2000;
			this.defaultToolTipController1.DefaultController.ShowBeak = true;
			// 
			// DesignSurface
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.hScrollBar1);
			this.Controls.Add(this.vScrollBar1);
			this.Name = "DesignSurface";
			this.Size = new System.Drawing.Size(656, 600);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// intial key action map
		/// </summary>
		private void InitKeyActionMap()
		{
			// Static map from key combinations to shared command instances, built once by the
			// first surface and used by all of them. Keys must match exactly what PreFilterMessage
			// builds, the key code plus at most one modifier; no entry contains Keys.Shift, so
			// Shift combinations pass through. Hashtable.Add throws on a duplicate key, so each
			// combination may appear only once.
			_keyActionMap = new Hashtable();
			// Control with an arrow maps to IncreaseSizeCommand, and a bare arrow below maps to
			// MoveComponentCommand; each carries a unit step along one axis.
			_keyActionMap.Add(Keys.Up | Keys.Control, new IncreaseSizeCommand(0, -1));
			_keyActionMap.Add(Keys.Down | Keys.Control, new IncreaseSizeCommand(0, 1));
			_keyActionMap.Add(Keys.Right | Keys.Control, new IncreaseSizeCommand(1, 0));
			_keyActionMap.Add(Keys.Left | Keys.Control, new IncreaseSizeCommand(-1, 0));

			_keyActionMap.Add(Keys.Left, new MoveComponentCommand(-1, 0));
			_keyActionMap.Add(Keys.Right, new MoveComponentCommand(1,0));
			_keyActionMap.Add(Keys.Up, new MoveComponentCommand(0,-1));
			_keyActionMap.Add(Keys.Down, new MoveComponentCommand(0,1));
			// Edit shortcuts: Ctrl+Z, Ctrl+Y, Ctrl+X, Ctrl+C and Ctrl+V, then Delete and F2 with
			// no modifier.
			_keyActionMap.Add(Keys.Z|Keys.Control, new UndoCommand() );
			_keyActionMap.Add(Keys.Y|Keys.Control, new RedoCommand() );
			_keyActionMap.Add(Keys.X|Keys.Control, new CutCommand() );
			_keyActionMap.Add(Keys.C|Keys.Control, new CopyCommand() );
			_keyActionMap.Add(Keys.V|Keys.Control, new PasteCommand() );
			_keyActionMap.Add(Keys.Delete, new DeleteCommand() );
			_keyActionMap.Add(Keys.F2, new EditCommand() );
		}
        
		/// <summary>
		/// set event
		/// </summary>
		public event EventHandler ResetToolState;
		/// <summary>
		/// set event
		/// </summary>
		public event EventHandler FocusObjectChanged;
		/// <summary>
		/// set event
		/// </summary>
		public event EventHandler DataChanged;
		/// <summary>
		/// set event
		/// </summary>
		public event EventHandler FrameChanged;
		/// <summary>
		/// set event
		/// </summary>
		public event EventHandler ZoomChanged;
		/// <summary>
		/// get or set edge size
		/// </summary>
		public Size EdgeSize
		{
			get
			{
				return _edgeSize;
			}
			set
			{
				// The document image is sized from the edge, so it is recreated before the redraw;
				// an unchanged value does nothing.
				if(_edgeSize != value)
				{
					_edgeSize = value;
					ResetDocumentImage();
					RedrawContent(true);
				}
			}
		}
		/// <summary>
		/// get or set design pattern
		/// </summary>
		public DesignPattern DesignPattern
		{
			get
			{
				return _designPattern;
			}
			set
			{
				// A null pattern falls back to the shared 320 by 240 default, so DesignPattern is
				// never null when read.
				if(value == null)
				{
					value = _defaultDesignPattern;
				}
				// Reference comparison: assigning the same instance again does nothing.
				if(_designPattern != value)
				{
					_designPattern = value;
					OnDesignPatternChanged();
				}
			}
		}
		/// <summary>
		/// get selection frame
		/// </summary>
		internal SelectionFrame SelectionFrame
		{
			get
			{
				return _selectionFrame;
			}
		}
	

		/// <summary>
		/// get or set active design BaseScreen object
		/// </summary>
		[Browsable(false)]
		public BaseScreen Frame
		{
			get
			{
				return _frame;
			}
			set
			{
				// Re-setting the current frame is a no-op and does not reset the state index.
				if(_frame == value)
				{
					return;
				}

				// Clears the previous frame's back-reference before switching, so only the current
				// frame points at this surface.
				if (_frame != null)
				{
					_frame.DesignSurface = null;
				}
				_frame = value;
				if(value != null)
				{
					value.DesignSurface = this;
					// A newly set frame always starts at state 0, which is applied to the frame
					// and then recursively to every descendant.
					_stateIndex = 0;
					Frame.SetState(_stateIndex);

					if(value.Components != null)
					{
						SetChildernStateIndex(value, _stateIndex);
					}
					_frame.Refresh();
					Invalidate();
				}
				// Also runs for null: with no frame the virtual view is empty and both scroll bars
				// get Maximum 0. FrameChanged is raised in both cases.
				DoScrollReset();
				if (FrameChanged != null)
					FrameChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Get or set focus object
		/// </summary>
		[Browsable(false)]
		public BaseComponent FocusObject
		{
			get
			{
				return _focusObject;
			}
			set
			{
				// The frame cannot be the focus object; choosing it clears the focus, so no resize
				// handles are built around the frame.
				if(value == Frame)
					value = null;
				
				if(_focusObject == value)
				{
					return;
				}
				_focusObject = value;

				// Any tool other than the default counts as an edit in progress; a focus change
				// clears the edit flag but leaves that tool installed.
				if(Tool != _defaultTool)
				{
					EndEdit();
				}
				// Rebuilds the draggers around the new focus object (see OnFocusObjectChanged).
				OnFocusObjectChanged(EventArgs.Empty);
			}
		}
		/// <summary>
		/// Get seleceted controls
		/// <seealso cref="Selections"/>
		/// </summary>
		public BaseComponent[] SelectedComponent
		{
			get
			{
				return _selections.ToArray();
			}
		}
		/// <summary>
		/// Get or set zoom rate
		/// </summary>
		[DefaultValue(1.0f)]
		public float ZoomValue
		{
			get
			{
				return _zoomValue;
			}
			set
			{
				// Zero or negative zoom becomes 1, so the divisions in ScreenToDocument and
				// ViewOrigin never divide by zero or flip sign.
				if(value <= 0)
				{
					value = 1f;
				}
				if(_zoomValue == value)
				{
					return;
				}
				_zoomValue = value;
				// The virtual view scales with the zoom, so the scroll ranges are recomputed
				// before repainting. The cached component buffer is kept, because the zoom is
				// applied only when the document image is drawn to the screen.
				DoScrollReset();
				Invalidate();
				if(ZoomChanged != null)
					ZoomChanged(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Get or set whether snap to grid when design
		/// </summary>
		[DefaultValue(true)]
		public bool SnapToGrid
		{
			get
			{
				return _snapToGrid;
			}
			set
			{
				_snapToGrid = value;
			}
		}
		/// <summary>
		/// Get or set whether display grid when early create
		/// </summary>
		[DefaultValue(true)]
		public bool DisplyGrid
		{
			get
			{
				return _displyGrid;
			}
			set
			{
				if(_displyGrid == value)
				{
					return;
				}
				_displyGrid = value;
				// The grid is drawn into the cached component buffer (DoPaintComponent passes
				// _displyGrid), so the buffer must be rebuilt.
				RedrawContent(true);
			}
		}

		/// <summary>
		/// Get or set whether display hint.
		/// </summary>
		[DefaultValue(true)]
		public bool DisplyHint
		{
			get
			{
				return _displayHint;
			}
			set
			{
				if(_displayHint == value)
				{
					return;
				}
				_displayHint = value;
				// Turning hints off also hides a hint already on screen; turning them on shows
				// nothing until the next ShowHint.
				if(_displayHint == false)
				{
					HideHint();
				}
			}
		}
		/// <summary>
		/// Get or set grid size.
		/// </summary>
		public Size GridSize
		{
			get
			{
				return _gridSize;
			}
			set
			{
				if(_gridSize != value)
				{
					_gridSize = value;
					// The grid size also goes into the cached buffer, so it is rebuilt.
					RedrawContent(true);
				}
			}
		}
		/// <summary>
		/// Call when designpattern is updated
		/// </summary>
		private void OnDesignPatternChanged()
		{
			// A new pattern can change both the document size and the design view offset. The
			// image is recreated before DoScrollReset reads the new size, then the cached buffer
			// is marked for rebuild.
			ResetDocumentImage();
			DoScrollReset();
			RedrawContent(true);
		}
		/// <summary>
		/// reset Document image
		/// </summary>
		private void ResetDocumentImage()
		{
			if(_documentImage != null)
			{
				_documentImage.Dispose();
			}
			// Example: the default 320 by 240 pattern with 5 by 5 edges gives a 330 by 250 image,
			// in document units and unscaled by zoom.
			_documentImage = new Bitmap(DesignPattern.Size.Width + _edgeSize.Width * 2,
										DesignPattern.Size.Height + _edgeSize.Height * 2,
										System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		}
		/// <summary>
		/// A bar is enabled only when the zoomed document is larger than the visible area.
		/// LargeChange is the visible size plus one, so the highest reachable value is Maximum
		/// minus the visible size. Example: virtual width 800 and view width 600 give Maximum 800,
		/// LargeChange 601 and a top value of 200.
		/// </summary>
		private void DoScrollReset()
		{
			Rectangle virtualView = GetVirtualViewBound();
			Rectangle viewBound = GetViewBound();

			// Without a frame there is nothing to scroll.
			if(virtualView == Rectangle.Empty)
			{
				hScrollBar1.Maximum = 0;
				vScrollBar1.Maximum = 0;
				return;
			}
			
			if(virtualView.Width > viewBound.Width)
			{
				hScrollBar1.Maximum = virtualView.Width;
				int large = viewBound.Width + 1;
				hScrollBar1.LargeChange = large;

				// If the view grew or the document shrank, the current value may lie past the new
				// end, so it is pulled back to Maximum - LargeChange + 1.
				if(hScrollBar1.Value + large > hScrollBar1.Maximum)
				{
					hScrollBar1.Value = hScrollBar1.Maximum - large+1;
				}
				hScrollBar1.Enabled = true;
			}
			else
			{
				// When everything fits, the bar is disabled with Maximum 0.
				hScrollBar1.LargeChange = 1;
				hScrollBar1.Maximum = 0;
				hScrollBar1.Enabled = false;
			}
			if(virtualView.Height > viewBound.Height)
			{
				vScrollBar1.Maximum = virtualView.Height;
				int large = viewBound.Height + 1;
				vScrollBar1.LargeChange = large;

				if(vScrollBar1.Value + large > vScrollBar1.Maximum)
				{
					vScrollBar1.Value = vScrollBar1.Maximum - large+1;
				}
				vScrollBar1.Enabled = true;
			}
			else
			{
				vScrollBar1.LargeChange = 1;
				vScrollBar1.Maximum = 0;
				vScrollBar1.Enabled = false;
			}
		}
		/// <summary>
		/// Paint Frame
		/// </summary>
		private void DoPaintComponent(PaintEventArgs e)
		{
			if(_frame == null)
				return;

			// if paint required yet
			if(_refreshScreen || _screenBuffer == null)
			{
				if(_screenBuffer != null)
				{
					_screenBuffer.Dispose();
				}
				// The buffer has the frame's size, and the frame paints itself and its components
				// into it in design mode with the current grid settings. Between
				// RedrawContent(true) calls the old bitmap is reused, so component changes appear
				// only after such a call.
				_screenBuffer = new Bitmap(	_frame.Width,
											_frame.Height,
											System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			
				Graphics sg = Graphics.FromImage(_screenBuffer);

				sg.SmoothingMode = SmoothingMode.None;
				sg.InterpolationMode = InterpolationMode.NearestNeighbor;
				sg.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit; // for high display speed
	
				DrawingEventArgs drawingEventArgs
					= new DrawingEventArgs(sg, GridSize, _displyGrid, Rectangle.Empty, Vallera.DalmeRio.Component.DrawMode.Design, Project);
				_frame.PaintWindow(drawingEventArgs);
				sg.Dispose();
				// Cleared after rendering so later paints reuse the buffer.
				_refreshScreen = false;
			}

			Graphics g = e.Graphics;
          	// Drawn at the current origin of the given graphics, which OnPaint has already moved
          	// to the design view offset inside the edge.
          	g.DrawImage(_screenBuffer, 0, 0);
		}

		/// <summary>
		/// set to redraw
		/// </summary>
		public override void Refresh()
		{
			// Full refresh: base.Refresh schedules a repaint, the document image is recreated, the
			// frame refreshes, scroll ranges are recomputed and the cached buffer is marked for
			// rebuild.
			base.Refresh();

			ResetDocumentImage(); // because of redraw, event viewed document image
			if(_frame != null)
			{
				_frame.Refresh();
			}
			DoScrollReset();
			RedrawContent(true);
		}
		/// <summary>
		/// Paint surface to screen.
		/// </summary>
		/// <param name="e">System.Windows.Forms.PaintEventArgs</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// paint base gorund color
			Brush br = new SolidBrush(Color.White);
			// Only the area left of and above the scroll bars is cleared to white; the scroll bars
			// paint themselves.
			e.Graphics.FillRectangle(br, 0, 0,ClientSize.Width - vScrollBar1.Width, ClientSize.Height - hScrollBar1.Height);
			br.Dispose();

			if(_documentImage == null)
				return;

			Graphics ig = Graphics.FromImage(_documentImage);

			ig.SmoothingMode = SmoothingMode.None;
			ig.InterpolationMode = InterpolationMode.NearestNeighbor;
			ig.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit; // for display high speed
			// Cleared to fully transparent, so areas outside the pattern show the white background
			// after scaling.
			ig.Clear(Color.FromArgb(0, 0,0,0));

			// Drawing inside the document image first shifts by the edge and paints the pattern.
			// It then shifts by the design view origin, so the frame buffer, selection shading,
			// tool and draggers all draw in frame coordinates, each layer over the earlier ones.
			ig.TranslateTransform(_edgeSize.Width, _edgeSize.Height, MatrixOrder.Append);
			// paint DesignPattern
			DesignPattern.Paint(this, ig);
			ig.TranslateTransform(DesignPattern.DesignViewBound.Left,
									DesignPattern.DesignViewBound.Top, MatrixOrder.Append);

			DoPaintComponent(new PaintEventArgs(ig, e.ClipRectangle));
			
			// paint frame for focus component
			DrawSelectFrame(ig);

			// draw design tool
			if(_tool != null)
			{
				_tool.Paint(this, new PaintEventArgs(ig, e.ClipRectangle));
			}
			
			// draw draggers
			if(_activeDrag == null) // if draw all dragger
			{
				// With no drag in progress every dragger is drawn; during a drag only the captured
				// one is. Adjust runs before each Paint.
				foreach(IDragger dragger in _DraggerList)
				{
					dragger.Adjust();
					dragger.Paint(this, new PaintEventArgs(ig, e.ClipRectangle));
				}
			}
			else // if draw active dragger only
			{
				_activeDrag.Adjust();
				_activeDrag.Paint(this, new PaintEventArgs(ig, e.ClipRectangle));
			}
			
			// Undoes both translations in reverse order.
			ig.TranslateTransform(-DesignPattern.DesignViewBound.Left,
									-DesignPattern.DesignViewBound.Top, MatrixOrder.Append);
			ig.TranslateTransform(-_edgeSize.Width, -_edgeSize.Height, MatrixOrder.Append);

			ig.Dispose();

			// backup matrix
			Matrix orgMatrix = e.Graphics.Transform;
			Rectangle viewBound = GetViewBound();

			Point viewOrigin = ViewOrigin;
			e.Graphics.SmoothingMode = SmoothingMode.None;
			e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;

			// Clips to the view area so the scaled image never paints over the scroll bars.
			e.Graphics.Clip = new Region(viewBound);

			// Redraw Document Image ( hScrollBar.Value / zoom ) calculate scroll movement
			e.Graphics.ScaleTransform(_zoomValue, _zoomValue);
			// The scale is applied before the offset, so drawing at -ViewOrigin in document units
			// lands at minus the scroll value in screen pixels. Example: zoom 2 and horizontal
			// scroll 100 give ViewOrigin.X 50, drawn at -50 and scaled to -100.
			e.Graphics.DrawImage(_documentImage, -viewOrigin.X,	-viewOrigin.Y);

			// Restores the caller's transform before the selection frame is drawn in screen
			// pixels.
			e.Graphics.Transform = orgMatrix;

			// calculate draw origin
			int x, y;
			Rectangle designViewBound = DesignPattern.DesignViewBound;
			// Screen position of the frame's origin. Example: design view Left 20, edge 5,
			// ViewOrigin.X 10 and zoom 2 give x = (20 + 5 - 10) * 2 = 30.
			x = designViewBound.Left + _edgeSize.Width - viewOrigin.X;
			y = DesignPattern.DesignViewBound.Top + _edgeSize.Height - viewOrigin.Y;
			x = (int)(x * ZoomValue);
			y = (int)(y * ZoomValue);
			e.Graphics.TranslateTransform(x, y, MatrixOrder.Append);

			// draw selection frame
			SelectionFrame.Zoom = ZoomValue;
			// The rubber-band selection frame is painted after scaling, straight onto the screen,
			// and is given the current zoom value first.
			SelectionFrame.Paint(e.Graphics);

			e.Graphics.TranslateTransform(-x, -y, MatrixOrder.Append);

			// call base class
			base.OnPaint(e);
		}

		/// <summary>
		/// Overridden from System.Windows.Forms.Control
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// A click gives the surface the keys, as UserControl's mouse-down does under .NET; Mono's
			// only makes it its form's active control, which takes no focus after a dialog.
			if(!ContainsFocus)
				Focus();
			base.OnMouseDown(e);

			// From here on the event carries document coordinates relative to the design view
			// origin, not control pixels.
			Point pt = ScreenToDocument(e.X, e.Y);
			e = new MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta);

			// A drag that is already active is kept; otherwise the topmost dragger under the
			// pointer is captured and receives every move until mouse-up.
			if(_activeDrag == null) // if not to active dragger exist
			{
				_activeDrag = FindDragger(new Point(e.X, e.Y));
			}
			if(_activeDrag != null) // if click to dragger
			{
				_activeDrag.MouseDown(this, e);
			}
			else // dispatch mouse-down to design-pattern
			{
				// Dispatch priority is dragger, then design pattern, and the tool only when the
				// pattern returns false.
				if(_designPattern.MouseDown(this, e))
				{
					return;
				}
				// call designer's current tool
				if(_tool != null)
				{
					_tool.MouseDown(this, e);
				}
			}
		}
		/// <summary>
		/// Overridden from System.Windows.Forms.Control
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			// change cursor
			Point pt = ScreenToDocument(e.X, e.Y);
			// The cursor is updated only while no button is held, so it stays fixed for a whole
			// drag. Priority matches the dispatch order: the dragger's cursor, a hand over a
			// clickable spot of the pattern, otherwise the tool's cursor.
			if(e.Button == MouseButtons.None)
			{
				IDragger dragger = FindDragger(pt);
				if(dragger != null)
				{
					Cursor = dragger.Cursor;
				}
				else if(_designPattern.CanClick(pt.X, pt.Y))
				{
					Cursor = Cursors.Hand;
				}
				else
				{
					Cursor = _tool.Cursor;
				}
			}

			if(e.Button == MouseButtons.Left) // if button down
			{
				// _mousePos keeps control pixels, not document coordinates.
				_mousePos = new Point(e.X, e.Y);
				// Auto-scroll while dragging: past the right view edge the bar advances by the
				// overshoot, capped at 100 pixels per move; within 16 pixels of the left edge it
				// moves back by the depth into that band. Example: 30 pixels past the edge scrolls
				// 30 right, and x = 4 scrolls 12 left. Results are clamped to the bar's range.
				if(e.X > vScrollBar1.Left) // if move to right of scroll bar
				{
					int move	= e.X - vScrollBar1.Left;
					if(move > 100)
						move = 100;

					if(hScrollBar1.Value + move < hScrollBar1.Maximum - hScrollBar1.LargeChange + 1)
					{
						hScrollBar1.Value += move;
					}
					else
					{
						hScrollBar1.Value = hScrollBar1.Maximum - hScrollBar1.LargeChange + 1;
					}
				}
				else if(e.X < 16)
				{
					int move	= e.X - 16;
					if(move < -100)
						move = -100;

					if(hScrollBar1.Value + move > hScrollBar1.Minimum)
					{
						hScrollBar1.Value += move;
					}
					else
					{
						hScrollBar1.Value = hScrollBar1.Minimum;
					}
				}
				// The same rule applies vertically, using the top of the horizontal bar and a
				// 16-pixel band at the top.
				if(e.Y > hScrollBar1.Top) // if move to below of scroll bar
				{
					int move	= e.Y - hScrollBar1.Top;
					if(move > 100)
						move = 100;

					if(vScrollBar1.Value + move < vScrollBar1.Maximum - vScrollBar1.LargeChange + 1)
					{
						vScrollBar1.Value += move;
					}
					else
					{
						vScrollBar1.Value = vScrollBar1.Maximum - vScrollBar1.LargeChange + 1;
					}
				}
				else if(e.Y < 16)
				{
					int move	= e.Y - 16;
					if(move < -100)
						move = -100;

					if(vScrollBar1.Value + move > vScrollBar1.Minimum)
					{
						vScrollBar1.Value += move;
					}
					else
					{
						vScrollBar1.Value = vScrollBar1.Minimum;
					}
				}
				Invalidate();	// set to paint schedule
			}

			// check active dragger
			if(_activeDrag != null)
			{
				// pt was converted before the auto-scroll above changed the bar values, so
				// handlers see the position under the old scroll offset.
				e = new MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta);
				_activeDrag.MouseMove(this, e);
				return;
			}
			else // dispatch mouse-move to design-pattern
			{
				e = new MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta);
				if(_designPattern.MouseMove(this, e))
				{
					return;
				}
				// call designer's current tool
				if(_tool != null)
				{
					_tool.MouseMove(this, e);
				}
			}
		}
		/// <summary>
		/// Overridden from System.Windows.Forms.Control
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			Point pt = ScreenToDocument(e.X, e.Y);
			// check active dragger
			if(_activeDrag != null)
			{
				e = new MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta);
				_activeDrag.MouseUp(this, e);
				// Releasing here ends the capture; the next mouse-down searches for a dragger
				// again.
				_activeDrag = null;
				return;
			}
			else // dispatch mouse-up to design-pattern
			{
				e = new MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y, e.Delta);
				if(_designPattern.MouseUp(this, e))
				{
					return;
				}
				// call designer's current tool
				if(_tool != null)
				{
					_tool.MouseUp(this, e);
				}
			}
		}


		/// <summary>
		/// called when current state index changed
		/// </summary>
		private void OnStateIndexChanged()
		{
			if(Frame == null)
				return;
			// Applies the state to the frame, then depth-first to every descendant, then runs a
			// full Refresh so the cached buffer is rebuilt.
			Frame.SetState(StateIndex);

			if(Frame.Components != null)
			{
				SetChildernStateIndex(Frame,StateIndex);
			}
			Refresh();
		}
		/// <summary>
		/// Recurses into each component that has a Components collection, so nesting of any depth
		/// receives the same state index.
		/// </summary>
		private void SetChildernStateIndex(BaseComponent owner, int index)
		{
			foreach(BaseComponent control in owner.Components)
			{
				control.SetState(index);
				if(control.Components != null) // if make state for child's controls
				{
					SetChildernStateIndex(control,index);
				}
			}
		}
		private void DrawSelectFrame(Graphics g)
		{
			// Edit mode and HideSelection both suppress the shading.
			if(_hideSelection || _editMode)
				return;

			Brush shadingBrush = new HatchBrush(HatchStyle.DarkUpwardDiagonal, Color.FromArgb(0xff, 0xff, 0x00, 0xff), Color.FromArgb(0xff, 0xff, 0xff, 0xff));

			GraphicsPath path;
			Rectangle frmRect;
			for(int accessor = 0; accessor < _selections.Count; accessor++)
			{
				// design surface may be selected component, but shading select frame
				if(Frame != _selections[accessor])
				{
					// Two nested rectangles in one path, filled with the path's default alternate
					// fill mode, paint only the band between them: a two-pixel hatched ring around
					// each selected component. Example: bounds (10, 10, 50, 20) give an outer
					// rectangle (8, 8, 54, 24).
					path = new GraphicsPath();
					frmRect = _selections[accessor].ScreenToRectangle;
					path.AddRectangle(frmRect);

					frmRect.X -= 2;
					frmRect.Width += 4;
					frmRect.Y -= 2;
					frmRect.Height += 4;

					path.AddRectangle(frmRect);
					g.FillPath(shadingBrush, path);
					path.Dispose();
				}
			}
			shadingBrush.Dispose();
		}
		/// <summary>
		/// Search dragger include point
		/// </summary>
		private IDragger FindDragger(Point p)
		{
			// Searched from the end, so draggers appended later (the component's own, after the
			// eight transform marks) win where they overlap.
			for(int accessor =_DraggerList.Count - 1; accessor >= 0; accessor--)
			{
				if(((IDragger)_DraggerList[accessor]).Contains(p))
				{
					return (IDragger)_DraggerList[accessor];
				}
			}
			return null;
		}
		
		private void CommandHistory_RedoEvent(object sender, EventArgs e)
		{
			// Undo or redo may change any component, so the cached buffer is rebuilt.
			RedrawContent(true);
		}
		/// <summary>
		/// Transform screen position to document
		/// </summary>
		public Point ScreenToDocument(Point point)
		{
			// Adds the scroll offset, divides by the zoom, then removes the edge and the design
			// view origin. Example: x 50, scroll 100, zoom 2, edge 5 and design view X 20 give 150
			// / 2 - 5 - 20 = 50. The int cast truncates, so 75.5 becomes 75.
			int x = (int)((point.X + hScrollBar1.Value) / _zoomValue) - _edgeSize.Width;
			int y = (int)((point.Y + vScrollBar1.Value) / _zoomValue)	- _edgeSize.Height;
			x -= DesignPattern.DesignViewBound.X;
			y -= DesignPattern.DesignViewBound.Y;
			return new Point(x, y);
		}
		/// <summary>
		/// Transform screen position to document
		/// </summary>
		public Point ScreenToDocument(int x, int y)
		{
			// Same arithmetic as the Point overload, so the two must stay identical.
			x = (int)((x + hScrollBar1.Value) / _zoomValue) - _edgeSize.Width;
			y = (int)((y + vScrollBar1.Value) / _zoomValue)	- _edgeSize.Height;
			x -= DesignPattern.DesignViewBound.X;
			y -= DesignPattern.DesignViewBound.Y;
			return new Point(x, y);
		}
		/// <summary>
		/// Enumerate controls in at position
		/// </summary>
		public BaseComponent[] EnumerateAt(int x, int y)
		{
			// map to value of screen
			Point pos = ScreenToDocument(x, y);
			ArrayList controls = new ArrayList();
			
			// get a control
			BaseComponent baseControl = null;
			// Hit-testing runs among the focus object's siblings when something is focused,
			// otherwise among the frame's direct children; deeper descendants are not tested.
			if(FocusObject != null)
			{
				baseControl = FocusObject.Parent;
			}
			else
			{
				baseControl = Frame;
			}
			if(baseControl == null || baseControl.Components == null)
				return null;

			BaseComponent parent;
			// Converts the document point into the container's local coordinates by subtracting
			// the offsets of the container and each of its ancestors, frame included. Example:
			// point (100, 80) with a container at (20, 10) inside a frame at (0, 0) gives (80,
			// 70).
			for(parent = baseControl; parent != null; parent = parent.Parent)
			{
				pos = new Point(pos.X - parent.Left, pos.Y - parent.Top);
			}

			// contains test
			foreach(BaseComponent control in baseControl.Components)
			{
				if(control.IsRegion(pos))
				{
					controls.Add(control);
				}
			}
			// Returns null, not an empty array, when nothing is hit, as it also does when there is
			// no container.
			if(controls.Count == 0)
				return null;

			return (BaseComponent[])controls.ToArray(typeof(BaseComponent));
		}
		/// <summary>
		/// Find include point control
		/// </summary>
		public BaseComponent FindComponent(Point pos)
		{
			if(Frame == null)
				return null;
			// pos is expected in document coordinates; the frame does the hit test.
			return Frame.ComponentAt(pos);
		}
		/// <summary>
		/// return whether child is a descendant of owner
		/// </summary>
		public bool IsChildComponent(BaseComponent owner, BaseComponent child)
		{
			// Walks up from child and compares each ancestor's parent with owner, so it is true
			// for a descendant at any depth and false for a null child.
			for(; child != null; child = child.Parent)
			{
				if(child.Parent == owner)
				{
					return true;
				}
			}
			return false;
		}
		public BaseComponent ComponentAt(Point p)
		{
			// Divides by the zoom only. Unlike ScreenToDocument, it does not remove the scroll
			// offset, the edges or the design view origin, and it needs Frame to be set.
			BaseComponent control = Frame.ComponentAt(new Point((int)(p.X / ZoomValue), (int)(p.Y / ZoomValue)));
			return control;
		}
		/// <summary>
		/// command check to copy
		/// </summary>
		public bool IsCopy()
		{
			// Copy needs a non-empty selection outside edit mode.
			if(_selections.Count <= 0 || _editMode)
				return false;
			return true;
		}
		/// <summary>
		/// command check to paste
		/// </summary>
		public bool IsPaste()
		{
			// Paste depends on the shared editor's clipboard state and is blocked in edit mode.
			return _designEditor.IsPaste() && !_editMode;
		}
		/// <summary>
		/// command to copy to active page
		/// </summary>
		public void Command_Copy()
		{
			if(!IsCopy())
				return;
			_designEditor.Copy(this, _selections);
			RedrawContent(true);
		}
		/// <summary>
		/// pastes clip-board data to surface (command pattern)
		/// </summary>
		public void Command_Paste()
		{
			BaseComponent[] list = null;
			ICommandEx cmd = null;

			if(_editMode)
				return;
			try
			{
				// Frame must be set, because it is dereferenced here.
				cmd = _designEditor.Paste(this, Frame.ScreenManager, Frame, out list);
			}
			catch(Exception e)
			{
				// A failure is reported in two message boxes, a general one and then the exception
				// text. list stays null, so nothing is recorded.
				DevExpress.XtraEditors.XtraMessageBox.Show(FindForm(), "Pastes on the material in the process to occur exceptionally!", "Error", 
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				DevExpress.XtraEditors.XtraMessageBox.Show(FindForm(), e.Message, "Error", 
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

			if(list == null)
				return;

			// On success the command is recorded, the pasted components become the selection, and
			// the first one gets the focus, which builds its draggers.
			CommandHistory.Add(cmd);
			_selections.Clear();
			_selections.Add(list);

			FocusObject = list[0];
			RedrawContent(true);
		}
		/// <summary>
		/// command to cut current active page
		/// </summary>
		public void Command_Cut()
		{
			if(_selections.Count <= 0 || _editMode)
				return;

			// Cut and delete record the command, drop the handles and the selection, and clear the
			// focus, so no dragger still refers to a removed component.
			ICommandEx cmd = _designEditor.Cut(this, Frame.ScreenManager, _selections);
			CommandHistory.Add(cmd);
			_DraggerList.Clear();
			_selections.Clear();
			FocusObject = null;
			RedrawContent(true);
		}
		/// <summary>
		/// command to delete
		/// </summary>
		public void Command_Delete()
		{
			if(_selections.Count <= 0 || _editMode)
				return;

			ICommandEx cmd = _designEditor.Delete(this, Frame.ScreenManager, _selections);
			CommandHistory.Add(cmd);
			_DraggerList.Clear();
			_selections.Clear();
			FocusObject = null;
			RedrawContent(true);
		}
		/// <summary>
		/// Reapplies the current state index to the whole frame tree and refreshes, for when state
		/// data changed without the index changing.
		/// </summary>
		public void StateUpdate()
		{
			OnStateIndexChanged();
		}
		/// <summary>
		/// implement IMessageFilter
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			// Key-downs are handled only when this control itself has focus; a focused child keeps
			// its keys.
			if(m.Msg == WM_KEYDOWN)
			{
				// if not focused surface, skip it
				if(!Focused)
					return false;

				// WParam holds the virtual-key code, and the current modifier is added with
				// Control taking precedence, so Ctrl+Shift+Z looks up as Ctrl+Z; Alt is never
				// added.
				Keys keys = (Keys)(int)m.WParam;
				if( (ModifierKeys & Keys.Control) == Keys.Control)
				{
					keys |= Keys.Control;
				}
				else if( (ModifierKeys & Keys.Shift) == Keys.Shift)
				{
					keys |= Keys.Shift;
				}
				// A mapped key runs its shared command against this surface and is swallowed by
				// returning true; other keys continue to normal dispatch.
				if(_keyActionMap.ContainsKey(keys))
				{
					IDesignSurfaceCommand cmd = _keyActionMap[keys] as IDesignSurfaceCommand;
					cmd.Run(this);
					return true;
				}
			}
			return false;
		}

		#region Implement IDesignSurface

		/// <summary>
		/// get or set project
		/// </summary>
		public IProject Project
		{
			get
			{
				return _project;
			}
			set
			{
				_project = value;
			}
		}
		public int StateIndex
		{
			get
			{
				return _stateIndex;
			}
			set
			{
				// Only a real change reapplies the states; StateUpdate forces a reapply.
				if(_stateIndex != value)
				{
					_stateIndex = value;
					OnStateIndexChanged();
				}
			}
		}
		/// <summary>
		/// get command history
		/// </summary>
		public CommandHistoryList CommandHistory
		{
			get
			{
				return _commandHistory;
			}
		}
		/// <summary>
		/// get selected controls
		/// </summary>
		public SelectionCollection Selections
		{
			get
			{
				return _selections;
			}
		}
		/// <summary>
		/// get setting of active view
		/// </summary>
		public Point ViewOrigin
		{
			get
			{
				// Scroll values converted to document units and truncated. Example: scroll 150 at
				// zoom 2 gives 75.
				int x = (int)(hScrollBar1.Value / _zoomValue);
				int y = (int)(vScrollBar1.Value / _zoomValue);
				return new Point(x, y);
			}
		}
		/// <summary>
		/// get or set current tool
		/// </summary>
		public IDesignAction Tool
		{
			get
			{
				return _tool;
			}
			set
			{
				if(_tool == value)
				{
					return;
				}
				// The old tool is uninitialised before the new one is initialised; the constructor
				// ensures _tool is set before the first change. RedrawContent(false) repaints
				// using the cached buffer.
				_tool.DesignTimeUninitial(this);
				_tool = value;
				_tool.DesignTimeInitial(this);
				RedrawContent(false);
			}
		}
		/// <summary>
		/// set or get hide selection state
		/// </summary>
		public bool HideSelection
		{
			get
			{
				return _hideSelection;
			}
			set
			{
				if(value != _hideSelection)
				{
					// Only the shading overlay changes, so the cached buffer is reused.
					_hideSelection = value;
					RedrawContent(false);
				}
			}
		}
		public bool Locked
		{
			get
			{
				// True if any selected component is locked; false for an empty selection.
				foreach(BaseComponent baseControl in SelectedComponent)
				{
					if(baseControl.Locked)
					{
						return true;
					}
				}
				return false;
			}
		}
		/// <summary>
		/// Pass true after changing components, the grid or the state so the cached buffer is
		/// rebuilt on the next paint; false only repaints the overlays.
		/// </summary>
		public void RedrawContent(bool refresh)
		{
			if(refresh)
			{
				_refreshScreen = true;
			}
			Invalidate();
		}
		public void ClearSelection()
		{
			// Draggers are cleared too, but FocusObject is left unchanged.
			_selections.Clear();
			_DraggerList.Clear();
			Invalidate();
		}
		public void ResetTool()
		{
			// Returns to the shared selection tool through the Tool setter, then raises
			// ResetToolState.
			Tool = _defaultTool;
			if(ResetToolState != null)
				ResetToolState(this, EventArgs.Empty);
		}
		/// <summary>
		/// begin edit focused component
		/// </summary>
		public void StartEdit()
		{
			if(CanEdit())
			{
				Tool = new EditTool(FocusObject);
				// Edit mode hides the selection shading and blocks copy, paste, cut and delete
				// until EndEdit.
				_editMode = true;
				RedrawContent(true);
			}
		}
		public void EndEdit()
		{
			// Only clears the flag; the edit tool stays installed until Tool is changed.
			_editMode = false;
		}
		/// <summary>
		/// test can edit status
		/// </summary>
		public bool CanEdit()
		{
			return FocusObject != null && FocusObject.DesignEditHandler != null;
		}
		public void ShowHint(string text, string title)
		{
			if(!_displayHint)
				return;

			// Empty text hides the current hint instead of showing an empty one; a hint appears at
			// the mouse position in screen coordinates.
			if(text != "")
			{
				defaultToolTipController1.DefaultController.ShowHint(text, title, Control.MousePosition);
			}
			else
			{
				defaultToolTipController1.DefaultController.HideHint();
			}
		}
		public void HideHint()
		{
			defaultToolTipController1.DefaultController.HideHint();
		}
		#endregion

		#region Implement ILayerEditing
		public void MoveToFront()
		{
			// Each layer move does nothing on an empty selection; otherwise it records its command
			// and raises DataChanged without calling RedrawContent.
			if(_selections.Count == 0)
				return;
			ICommandEx cmd = _layerEditor.CmdBringToFront(this, _selections);
			CommandHistory.Add(cmd);
			OnDataChanged();
		}
		public void MoveToUp()
		{
			if(_selections.Count == 0)
				return;
			ICommandEx cmd = _layerEditor.CmdMoveToUpLayer(this, _selections);
			CommandHistory.Add(cmd);
			OnDataChanged();
		}
		public void MoveToBack()
		{
			if(_selections.Count == 0)
				return;
			ICommandEx cmd = _layerEditor.CmdSendToBack(this, _selections);
			CommandHistory.Add(cmd);
			OnDataChanged();
		}
		public void MoveToDown()
		{
			if(_selections.Count == 0)
				return;
			ICommandEx cmd = _layerEditor.CmdMoveToDownLayer(this, _selections);
			CommandHistory.Add(cmd);
			OnDataChanged();
		}
		#endregion

		#region Implement IGroupEditing

		/// <summary>
		/// dismiss GroupBox
		/// </summary>
		public bool Ungroup()
		{
			// Only a single selected GroupContainer can be ungrouped. The editor returns through
			// restoreSelection the components to select afterwards, and the first of them gets the
			// focus.
			if(_selections.Count != 1)
				return false;
			if(!(_selections[0] is GroupContainer))
			{
				return false;
			}
			BaseComponent[] restoreSelection = null;
			ICommandEx cmd = _groupEditor.Ungroup(this, _selections[0], ref restoreSelection);
			CommandHistory.Add(cmd);
			_selections.Clear();
			_selections.Add(restoreSelection);


			FocusObject = _selections[0];
			RedrawContent(true);
			// The screen manager is told the frame changed after the redraw is scheduled.
			Frame.ScreenManager.OnScreenChanged(Frame);
			OnDataChanged();
			return true;
		}

		public bool Group()
		{
			// Grouping needs at least two selected components; the new container returned through
			// output becomes the only selection and the focus.
			if(_selections.Count <= 1)
				return false;
			BaseComponent output = null;
			ICommandEx cmd = _groupEditor.Group(this, _selections, ref output);
			CommandHistory.Add(cmd);
			_selections.Clear();
			_selections.Add(new BaseComponent[] { output });
			FocusObject = output;
			RedrawContent(true);
			Frame.ScreenManager.OnScreenChanged(Frame);
			OnDataChanged();
			return true;
		}
		#endregion

		#region Implement IOrderEditing
		/// <summary>
		/// Aligns the Left of every selected non-group component to the focus object's Left. Like
		/// the other alignment commands, it needs two or more selected components, does nothing
		/// when the focus sits in a GroupContainer, and keeps a memento of each component before
		/// and after. The change is made here directly; one Cmd_SizeChange records both states.
		/// </summary>
		public void HorizontalLeanLeft()
		{
			if(_selections.Count <= 1)
				return;
			if(FocusObject.Parent is GroupContainer)
				return;

			object[] oldStates = new object[_selections.Count];
			object[] newStates = new object[_selections.Count];

			int index = 0;

			foreach(BaseComponent control in _selections)
			{
				// A memento is taken even for skipped groups, so oldStates and newStates hold one
				// entry per selected component.
				oldStates[index] = control.CreateMemento();
				// Groups are skipped; only non-group items change.
				if(!control.IsGroup)
				{
					control.Left = FocusObject.Left;
					control.CalculateVectorLocation();
				}
				newStates[index] = control.CreateMemento();
				++index;
			}

			Cmd_SizeChange act = new Cmd_SizeChange(_selections.ToArray(), oldStates, newStates);
			CommandHistory.Add(act);
			OnDataChanged();
			RedrawContent(true);
		}
		/// <summary>
		/// Aligns the Top of every selected non-group component to the focus object's Top.
		/// </summary>
		public void VerticalLeanTop()
		{
			if(_selections.Count <= 1)
				return;
			if(FocusObject.Parent is GroupContainer)
				return;

			object[] oldStates = new object[_selections.Count];
			object[] newStates = new object[_selections.Count];

			int index = 0;

			foreach(BaseComponent control in _selections)
			{
				oldStates[index] = control.CreateMemento();
				// Groups are skipped; only non-group items change.
				if(!control.IsGroup)
				{
					control.Top = FocusObject.Top;
					control.CalculateVectorLocation();
				}
				newStates[index] = control.CreateMemento();
				++index;
			}

			Cmd_SizeChange act = new Cmd_SizeChange(_selections.ToArray(), oldStates, newStates);
			CommandHistory.Add(act);
			OnDataChanged();
			RedrawContent(true);
		}
		/// <summary>
		/// Width and height are read from the focus object before the loop; Transform keeps each
		/// component's position and applies that size.
		/// </summary>
		public void SameSize()
		{
			if(_selections.Count <= 1)
				return;
			if(FocusObject.Parent is GroupContainer)
				return;

			int width = FocusObject.Width;
			int height = FocusObject.Height;

			object[] oldStates = new object[_selections.Count];
			object[] newStates = new object[_selections.Count];

			int index = 0;

			foreach(BaseComponent control in _selections)
			{
				oldStates[index] = control.CreateMemento();
				// Groups are skipped; only non-group items change.
				if(!control.IsGroup)
				{
					control.Transform(new Point(control.Left, control.Top), new Size(width, height));
				}
				newStates[index] = control.CreateMemento();
				++index;
			}

			Cmd_SizeChange act = new Cmd_SizeChange(_selections.ToArray(), oldStates, newStates);
			CommandHistory.Add(act);
			OnDataChanged();
			RedrawContent(true);
		}
		/// <summary>
		/// Changes width only, keeping each component's position and height.
		/// </summary>
		public void SameWidth()
		{
			if(_selections.Count <= 1)
				return;
			if(FocusObject.Parent is GroupContainer)
				return;

			int width = FocusObject.Width;

			object[] oldStates = new object[_selections.Count];
			object[] newStates = new object[_selections.Count];

			int index = 0;

			foreach(BaseComponent control in _selections)
			{
				oldStates[index] = control.CreateMemento();
				// Groups are skipped; only non-group items change.
				if(!control.IsGroup)
				{
					control.Transform(new Point(control.Left, control.Top), new Size(width, control.Height));
					control.CalculateVectorSize();
				}
				newStates[index] = control.CreateMemento();
				++index;
			}

			Cmd_SizeChange act = new Cmd_SizeChange(_selections.ToArray(), oldStates, newStates);
			CommandHistory.Add(act);
			OnDataChanged();
			RedrawContent(true);
		}
		/// <summary>
		/// Changes height only, keeping each component's position and width.
		/// </summary>
		public void SameHeight()
		{
			if(_selections.Count <= 1)
				return;
			if(FocusObject.Parent is GroupContainer)
				return;

			int height = FocusObject.Height;

			object[] oldStates = new object[_selections.Count];
			object[] newStates = new object[_selections.Count];

			int index = 0;

			foreach(BaseComponent control in _selections)
			{
				oldStates[index] = control.CreateMemento();
				// Groups are skipped; only non-group items change.
				if(!control.IsGroup)
				{
					control.Transform(new Point(control.Left, control.Top), new Size(control.Width, height));
					control.CalculateVectorSize();
				}
				newStates[index] = control.CreateMemento();
				++index;
			}

			Cmd_SizeChange act = new Cmd_SizeChange(_selections.ToArray(), oldStates, newStates);
			CommandHistory.Add(act);
			OnDataChanged();
			RedrawContent(true);
		}
		/// <summary>
		/// Centres components on the focus object's midpoint along Top and Height, halving with
		/// integers. Example: focus Top 100 and Height 40 give centre 120, so a component 30 high
		/// gets Top 105.
		/// </summary>
		public void HorizontalLeanCenter()
		{
			if(_selections.Count <= 1)
				return;
			if(FocusObject.Parent is GroupContainer)
				return;

			int center = FocusObject.Top + FocusObject.Height / 2;

			object[] oldStates = new object[_selections.Count];
			object[] newStates = new object[_selections.Count];

			int index = 0;

			foreach(BaseComponent control in _selections)
			{
				oldStates[index] = control.CreateMemento();
				// Groups are skipped; only non-group items change.
				if(!control.IsGroup)
				{
					control.Top = center - control.Height / 2;
					control.CalculateVectorLocation();
				}
				newStates[index] = control.CreateMemento();
				++index;
			}

			Cmd_SizeChange act = new Cmd_SizeChange(_selections.ToArray(), oldStates, newStates);
			CommandHistory.Add(act);
			OnDataChanged();
			RedrawContent(true);
		}
		/// <summary>
		/// Same centring along Left and Width. Example: focus Left 10 and Width 51 give centre 35,
		/// so a component 20 wide gets Left 25.
		/// </summary>
		public void VerticalLeanCenter()
		{
			if(_selections.Count <= 1)
				return;
			if(FocusObject.Parent is GroupContainer)
				return;

			int center = FocusObject.Left + FocusObject.Width / 2;

			object[] oldStates = new object[_selections.Count];
			object[] newStates = new object[_selections.Count];

			int index = 0;

			foreach(BaseComponent control in _selections)
			{
				oldStates[index] = control.CreateMemento();
				// Groups are skipped; only non-group items change.
				if(!control.IsGroup)
				{
					control.Left = center - control.Width / 2;
					control.CalculateVectorLocation();
				}
				newStates[index] = control.CreateMemento();
				++index;
			}

			Cmd_SizeChange act = new Cmd_SizeChange(_selections.ToArray(), oldStates, newStates);
			CommandHistory.Add(act);
			OnDataChanged();
			RedrawContent(true);
		}
		/// <summary>
		/// Aligns bottoms: each component's Top becomes the focus object's Bottom minus its own
		/// height.
		/// </summary>
		public void VerticalLeanBottom()
		{
			if(_selections.Count <= 1)
				return;
			if(FocusObject.Parent is GroupContainer)
				return;

			object[] oldStates = new object[_selections.Count];
			object[] newStates = new object[_selections.Count];

			int index = 0;

			foreach(BaseComponent control in _selections)
			{
				oldStates[index] = control.CreateMemento();
				// Groups are skipped; only non-group items change.
				if(!control.IsGroup)
				{
					// Bottom is taken as one past the last row, so each control's bottom meets
					// the reference bottom.
					control.Top = FocusObject.Bottom - control.Height;
					control.CalculateVectorLocation();
				}
				newStates[index] = control.CreateMemento();
				++index;
			}

			Cmd_SizeChange act = new Cmd_SizeChange(_selections.ToArray(), oldStates, newStates);
			CommandHistory.Add(act);
			OnDataChanged();
			RedrawContent(true);
		}
		/// <summary>
		/// Aligns right edges. Example: focus Right 200 and a width of 50 give Left 150.
		/// </summary>
		public void HorizontalLeanRight()
		{
			if(_selections.Count <= 1)
				return;
			if(FocusObject.Parent is GroupContainer)
				return;

			object[] oldStates = new object[_selections.Count];
			object[] newStates = new object[_selections.Count];

			int index = 0;

			foreach(BaseComponent control in _selections)
			{
				oldStates[index] = control.CreateMemento();
				// Groups are skipped; only non-group items change.
				if(!control.IsGroup)
				{
					control.Left = FocusObject.Right - control.Width;
					control.CalculateVectorLocation();
				}
				newStates[index] = control.CreateMemento();
				++index;
			}

			Cmd_SizeChange act = new Cmd_SizeChange(_selections.ToArray(), oldStates, newStates);
			CommandHistory.Add(act);
			OnDataChanged();
			RedrawContent(true);
		}
		/// <summary>
		/// Spreads components evenly by Left. The first one keeps its place, and because the
		/// spacing uses integer division the remainder falls at the end. Example: Lefts 10, 25 and
		/// 70 give spacing 30 and Lefts 10, 40, 70; Lefts 0, 5 and 11 give spacing 5 and Lefts 0,
		/// 5, 10.
		/// </summary>
		public void HorizontalAverage()
		{
			if(_selections.Count <= 1)
				return;
			if(FocusObject.Parent is GroupContainer)
				return;

			object[] oldStates = new object[_selections.Count];
			object[] newStates = new object[_selections.Count];

			ArrayList list = new ArrayList();
			int spacing = 0;
			


			Rectangle span = _selections[0].Bounds;
			list.AddRange(_selections);
			// Sorting by Left then Top fixes each slot. The mementos and the command use the
			// sorted list, so their indexes match; groups still take a slot but do not move.
			list.Sort(new LocationComparer(0));
			span.X = ((BaseComponent)list[0]).Left;
			span.Width = ((BaseComponent)list[list.Count - 1]).Left - ((BaseComponent)list[0]).Left;
			if(span.Width < 0)
				return;
			
			spacing = span.Width / (list.Count - 1);

			for(int i = 0; i < list.Count; i++)
			{
				BaseComponent control = (BaseComponent)list[i];
				oldStates[i] = control.CreateMemento();
				// Groups are skipped; only non-group items change.
				if(!control.IsGroup)
				{
					control.Left = span.Left + spacing * i;
					control.CalculateVectorLocation();
				}
				newStates[i] = control.CreateMemento();
			}

			Cmd_SizeChange act = new Cmd_SizeChange((BaseComponent[])list.ToArray(typeof(BaseComponent)), oldStates, newStates);
			CommandHistory.Add(act);
			OnDataChanged();
			RedrawContent(true);
		}
		/// <summary>
		/// The same even spread by Top, with the list sorted by Top then Left.
		/// </summary>
		public void VerticalAverage()
		{
			if(_selections.Count <= 1)
				return;
			if(FocusObject.Parent is GroupContainer)
				return;

			object[] oldStates = new object[_selections.Count];
			object[] newStates = new object[_selections.Count];

			ArrayList list = new ArrayList();
			int spacing = 0;
			


			Rectangle span = _selections[0].Bounds;
			list.AddRange(_selections);
			list.Sort(new LocationComparer(1));
			span.Y = ((BaseComponent)list[0]).Top;
			span.Height = ((BaseComponent)list[list.Count - 1]).Top - ((BaseComponent)list[0]).Top;
			if(span.Height < 0)
				return;
			
			spacing = span.Height / (list.Count - 1);

			for(int i = 0; i < list.Count; i++)
			{
				BaseComponent control = (BaseComponent)list[i];
				oldStates[i] = control.CreateMemento();
				// Groups are skipped; only non-group items change.
				if(!control.IsGroup)
				{
					control.Top = span.Top + spacing * i;
					control.CalculateVectorLocation();
				}
				newStates[i] = control.CreateMemento();
			}

			Cmd_SizeChange act = new Cmd_SizeChange((BaseComponent[])list.ToArray(typeof(BaseComponent)), oldStates, newStates);
			CommandHistory.Add(act);
			OnDataChanged();
			RedrawContent(true);
		}
		#endregion

		#region Implement IUndoRedo
		public bool CanUndo()
		{
			return CommandHistory.CanUndo();
		}
		public void Undo()
		{
			// The history's undo event triggers the full redraw; DataChanged follows.
			CommandHistory.Undo();
			OnDataChanged();
		}
		public bool CanRedo()
		{
			return CommandHistory.CanRedo();
		}
		public void Redo()
		{
			CommandHistory.Redo();
			OnDataChanged();
		}
		#endregion

		#region dataflow event handler
		/// <summary>
		/// FocusObjectChanged is raised before the handle list is rebuilt, so handlers run while
		/// the old draggers are still listed.
		/// </summary>
		public virtual void OnFocusObjectChanged(EventArgs e)
		{
			if(FocusObjectChanged != null)
				FocusObjectChanged(this, e);

			_DraggerList.Clear();
			if(_focusObject == null)
				return;

			// Eight TransformMarkEx handles indexed 0 to 7, each 8 by 8, come first, and the
			// component's own draggers are appended after them. Every dragger is then bound to
			// this surface and adjusted once.
			for(int accessor = 0; accessor < 8; accessor++)
			{
				TransformMarkEx transformMark  = new TransformMarkEx(accessor, _focusObject);
				transformMark.Size = new Size(8, 8);
				_DraggerList.Add(transformMark);
			}
			_focusObject.GetDragger(_DraggerList);
			foreach(IDragger dragger in _DraggerList)
			{
				dragger.Document = this;
				dragger.Adjust();
			}
		}
		public void OnDataChanged()
		{
			if(DataChanged != null)
				DataChanged(this, EventArgs.Empty);
		}
		#endregion

		#region viewBound routines
		/// <summary>
		/// return view bound, not contain scroll bar
		/// </summary>
		internal Rectangle GetViewBound()
		{
			Rectangle viewBound = ClientRectangle;
			// The visible area is the client rectangle up to the left edge of the vertical bar and
			// the top of the horizontal bar, clamped at zero for a very small control.
			viewBound.Width = vScrollBar1.Left;
			viewBound.Height = hScrollBar1.Top;
			if(viewBound.Width < 0)
				viewBound.Width =0;
			if(viewBound.Height < 0)
				viewBound.Height =0;
			return viewBound;
		}
		/// <summary>
		/// get virtual view bound
		/// </summary>
		internal Rectangle GetVirtualViewBound()
		{
			if(_frame == null)
				return Rectangle.Empty;

			// Pattern size plus both edges, scaled by the zoom and truncated. Example: 330 by 250
			// at zoom 1.5 gives 495 by 375. The result is empty without a frame, which disables
			// scrolling.
			Rectangle virtualView = new Rectangle(new Point(0, 0), new Size(0,0));
			Size s = DesignPattern.Size;
			virtualView.Width = s.Width + _edgeSize.Width * 2;
			virtualView.Height = DesignPattern.Size.Height + _edgeSize.Height * 2;
			virtualView.Width = (int)(_zoomValue * virtualView.Width);
			virtualView.Height = (int)(_zoomValue * virtualView.Height);

			return virtualView;
		}
		/// <summary>
		/// Overridden from Control
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			// The view size changed, so the scroll ranges and current values are recomputed.
			DoScrollReset();
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// called when horizontal scroll bar scrolled
		/// </summary>
		private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
		{
			// Scrolling moves only the final copy to the screen, so a plain repaint is enough.
			Invalidate();
		}
		/// <summary>
		/// called when vertical scroll bar scrolled
		/// </summary>
		private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
		{
			Invalidate();		
		}
		/// <summary>
		/// 선택 객체가 변경시 호출
		/// </summary>
		private void Selections_SelectionChanged(object sender, System.EventArgs e)
		{
			Invalidate();
		}

		private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
		
		}
		private void DesignSurface_MouseWheel(object sender, MouseEventArgs e)
		{
			if(ModifierKeys == Keys.Control)
			{
				// Ctrl+wheel zooms in quarter steps. The zoom is turned into a truncated count of
				// quarters, moved by one per wheel event whatever the size of Delta, and kept
				// between 2 and 16, so the zoom ends between 0.5 and 4.0. Example: 1.0 is 4
				// quarters, and one notch up gives 5, that is 1.25. A Delta of 0 counts as zooming
				// out.
				int orgValue = (int)(ZoomValue / 0.25f);
				if(e.Delta > 0)
				{
					if(orgValue < 16)
					{
						orgValue ++;
					}
					else
					{
						orgValue = 16;
					}
				}
				else
				{
					if(orgValue > 2)
					{
						orgValue --;
					}
					else
					{
						orgValue = 2;
					}
				}
				ZoomValue = orgValue * .25f;
			}
			// screen move Shift key
			else if(ModifierKeys == Keys.Shift)
			{
				int pos;

				// Shift with the wheel scrolls horizontally. The position is clamped to
				// 0..Maximum-LargeChange+1 before it is assigned.
				pos = hScrollBar1.Value - e.Delta;
				if(pos < 0)
					pos=0;
				else if(pos > hScrollBar1.Maximum - hScrollBar1.LargeChange + 1)
					pos = hScrollBar1.Maximum - hScrollBar1.LargeChange + 1;
				hScrollBar1.Value = pos;
				Invalidate();
			}
			// screen V move
			else
			{
				int pos;

				// The plain wheel scrolls vertically by Delta, upward for a positive Delta,
				// clamped to the bar's range the same way.
				pos = vScrollBar1.Value - e.Delta;
				if(pos < 0)
					pos=0;
				else if(pos > vScrollBar1.Maximum - vScrollBar1.LargeChange + 1)
					pos = vScrollBar1.Maximum - vScrollBar1.LargeChange + 1;
				vScrollBar1.Value = pos;
				Invalidate();
			}
		}
		#endregion
	}
}
