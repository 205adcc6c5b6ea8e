/*
 * A resize handle placed at one of eight edge or corner positions around a component; dragging it
 * resizes every selected component. Location is computed in top-level coordinates from the shape
 * and its ancestors, and Document must be set before mouse events arrive. MouseDown records each
 * selected component's bounds and a before-memento. MouseMove rebuilds each unlocked component
 * from its recorded bounds plus the mouse offset, using the edge helpers that write _calRect.
 * MouseUp stores both sets of mementos as one size-change command. The _start flag links these
 * steps and switches Paint to a translucent preview.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio;
using System.Drawing.Design;

namespace Vallera.DalmeRio.Design
{
	/// <summary>
	/// 定義 8 個方塊可以用滑鼠往四個方向拖曳來改變控制項大小
	///【個人筆記】方塊每次一被拖曳改變控制項大小時，就會重新定義自己的座眀方塊(calculateVectorLocation() & calculateVectorSize())，如此
	///						一來方塊的座眀才會與控制項一致。
	/// </summary>
	public class TransformMarkEx:IDragger,IDesignAction
	{
		private int _direction;						// 哪個方向的方塊 ( upper-left, upper-right, lower-left, lower-right)
		private Point _StartPos=new Point(0,0); //記錄滑鼠按下鍵時的座眀，因為當控制項大小改變時，座眀也會跟著改變。
		private Rectangle _calRect =Rectangle.Empty;	// 用來記錄當大小改變時控制項的 _bound，用來提昇效率，因為在 MouseMove 裏面會常用到。
		public Color ForeColor = Color.FromArgb(255, 0, 0, 0);
		public Color BackColor = Color.FromArgb(255, 0, 255, 0);
		private IDesignSurface _document;
		private Rectangle _backupBounds;
		/// <summary>
		/// True from an accepted left press until MouseUp, or until a move without the left button;
		/// MouseMove and MouseUp do nothing while it is false.
		/// </summary>
		private bool _start;

		/// <summary>
		/// Offsets from the press point to the parent's edges, or to the frame's edges for a
		/// top-level shape; set in MouseDown.
		/// </summary>
		private int H_Min=0;
		private int H_Max=0;
		private int V_Min=0;
		private int V_Max=0;
		private object[] _afterMemento;
		private object[] _beforeMemento;
		/// <summary>
		/// Press-time bounds of each selected component, in selection enumeration order. MouseMove
		/// reads them back by position, so the selection must stay the same during a drag.
		/// </summary>
		private ArrayList _boundsList=new ArrayList();
		private BaseComponent _shape;
		private Point _location=Point.Empty;
		private Size _size=Size.Empty;
		private Cursor _cursor;
		
		/// <summary>
		/// Rejects a null shape, picks the cursor for the handle's axis (other directions get the
		/// default cursor) and positions the handle.
		/// </summary>
		public TransformMarkEx(int direction,BaseComponent shape)
		{
			if(shape==null) throw new ArgumentNullException();
			_shape=shape;
			_direction=direction;
			switch(_direction)	//判斷方塊座眀
			{
				case TransformDir.TopRight:
				case TransformDir.BottomLeft:
					_cursor=Cursors.SizeNESW;
					break;
				case TransformDir.TopLeft:
				case TransformDir.BottomRight:
					_cursor=Cursors.SizeNWSE;
					break;
				case TransformDir.Top:
				case TransformDir.Bottom:
					_cursor=Cursors.SizeNS;
					break;
				case TransformDir.Left:
				case TransformDir.Right:
					_cursor=Cursors.SizeWE;
					break;
				default:
					_cursor=Cursors.Default;
					break;
			}
			// Size is still empty here, so the offsets subtracted are zero; Adjust recomputes the
			// position once Size is set.
			AdjustLocation();
		}
		/// <summary>
		/// Union of all selected bounds, or Rectangle.Empty with no selection; e.g. (0,0,10,10) and
		/// (20,5,10,10) give (0,0,30,15).
		/// </summary>
		private Rectangle GetBounds()
		{
			if(_document.Selections.Count == 0) return Rectangle.Empty;
			Rectangle rect = _document.Selections[0].Bounds;
			foreach(BaseComponent c in _document.Selections)
			{
				rect=Rectangle.Union(rect, c.Bounds);
			}
			return rect;
		}
		private  void AdjustLocation()
		{
			//計算座眀
			Rectangle bounds=_shape.Bounds;
			// Adds Left/Top of every ancestor, root included. For example, shape (20,10,100,60)
			// under a parent at (30,30) inside a root at (0,0) becomes (50,40,100,60).
			BaseComponent parent=_shape;
			while(parent.Parent != null)
			{
				parent=parent.Parent;
				bounds.X += parent.Left;
				bounds.Y += parent.Top;
			}
			Point p1=bounds.Location;
			bounds.Location = new Point( p1.X,bounds.Location.Y);
			Size s1=bounds.Size; 
			bounds.Size = new Size( s1.Width,bounds.Size.Height);
			// Handles sit just outside the bounds, shifted by their own Size. With bounds
			// (50,40,100,60) and a 6x6 handle, TopLeft is (44,34), Top (97,34), Right (150,67) and
			// BottomRight (150,100). Other values leave the previous location.
			switch(_direction)
			{
				case TransformDir.TopRight:
				case 11:
					_location.X=bounds.Right;
					_location.Y=bounds.Top-Size.Height;
					break;
				case TransformDir.TopLeft:
				case 10:
					_location.X=bounds.Left-Size.Width;
					_location.Y=bounds.Top-Size.Height;
					break;
				case TransformDir.Top:
					_location.X=bounds.Left+bounds.Width/2-Size.Width/2;
					_location.Y=bounds.Top-Size.Height;
					break;
				case TransformDir.Left:
					_location.X=bounds.Left-Size.Width;
					_location.Y=bounds.Top+bounds.Height/2-Size.Height/2;
					break;
				case TransformDir.Right:
					_location.X=bounds.Right;
					_location.Y=bounds.Top+bounds.Height/2-Size.Height/2;
					break;
				case TransformDir.BottomLeft:
				case 12:
					_location.X=bounds.Left-Size.Width;
					_location.Y=bounds.Bottom;
					break;
				case TransformDir.Bottom:
					_location.X=bounds.Left+bounds.Width/2-Size.Width/2;
					_location.Y=bounds.Bottom;
					break;
				case TransformDir.BottomRight:
				case 13:
					_location.X=bounds.Right;
					_location.Y=bounds.Bottom;
					break;
				case 14:
					_location.X=bounds.Left+bounds.Width/2-Size.Width/2;
					_location.Y=bounds.Top+bounds.Height/2-Size.Height/2;
					break;
				default:
					break;
			}
		}
		//水平往左拉動方塊會造成控制項的寬度改變)
		private void Horizontal_Left(Rectangle srcRect,Point p,IDesignSurface doc)
		{
			// srcRect is the component's press-time bounds and p is the mouse offset since the
			// press. The new left edge and width go into _calRect while the right edge stays
			// fixed.
			BaseComponent parent=_shape.Parent;
			// Adding half a grid cell before the floor divisions below sends the edge to the
			// nearest grid line, not the one to its left.
			if(doc.SnapToGrid) p.X+=doc.GridSize.Width/2;
			//如果 _shape 往左拉後，會改變 X 座眀些如果 x 被改變後等於原來的右邊，表示
			//確實往左拉了，然後就根據控制項寬度更改量來改變寬度
			if((srcRect.X+p.X)<=srcRect.Right)
			{
				// Example with grid 10: X 40 width 60 (Right 100) and p.X -13 becomes -8, giving X
				// 32 width 68. Snapping keeps Right at 100 and floors X to 30, so width is 70. A
				// left edge dragged below 0 is pinned at 0.
				_calRect.X=srcRect.X+p.X;
				if(_calRect.X <0)	//判斷是否已經超出 Form 可見範圍
				{
					_calRect.Width=srcRect.Right+1;
					_calRect.X=0;
				}
				else _calRect.Width=srcRect.Right-_calRect.X;
				if(doc.SnapToGrid)
				{
					//將所有變數先放在暫存變數，這樣計算時比較不會有誤差
					int right=_calRect.Right;
					_calRect.X= _calRect.X/doc.GridSize.Width*doc.GridSize.Width;
					_calRect.Width=right-_calRect.X;
				}
			}
			else
			{
				// When the left edge crosses the right edge, the rectangle flips to start one
				// pixel past the old right edge; X 40 Right 100 with p.X 80 gives X 101 width 19.
				// This branch reads the parent's width, so it needs a non-null parent.
				_calRect.X=srcRect.Right+1;
				_calRect.Width=(srcRect.X+p.X)-_calRect.X;
				//判斷是否超出控制項範圍，因為控制項不可能往右繼續成長，所以只要判斷最右端即可
				if(_calRect.Right>parent.Width-1)
				{
					_calRect.X-=1;
					_calRect.Width=parent.Width-1-srcRect.Right+1;
				}
				else
				{
					if(doc.SnapToGrid)
					{
						_calRect.X= _calRect.X/doc.GridSize.Width*doc.GridSize.Width;
						_calRect.Width=_calRect.Right/doc.GridSize.Width*doc.GridSize.Width-_calRect.X;
					}
				}
			}
		}
		//水平往右拉動方塊會造成控制項的寬度改變)
		private void Horizontal_Right(Rectangle srcRect,Point p,IDesignSurface doc)
		{
			// Keeps the left edge and moves the right edge by p.X, or flips leftward once it
			// crosses the left edge. The parent clamp is skipped when there is no parent.
			BaseComponent parent=_shape.Parent;
			if(doc.SnapToGrid) p.X+=doc.GridSize.Width/2;

			if((srcRect.Right+p.X)>=srcRect.X)
			{
				// The width includes the dragged pixel: X 40 Right 100 with p.X 20 gives width 81
				// (Right 121), and a parent 110 wide clamps this to width 70. With grid 10 the
				// offset becomes 25, giving Right 126, which is floored to 120 for width 80.
				_calRect.Width=(srcRect.Right+p.X)-srcRect.X+1;
				if(parent !=null && _calRect.Right >parent.Width-1)
				{
					_calRect.Width=parent.Width-srcRect.X;
				}
				else
				{
					if(doc.SnapToGrid)
					{
						_calRect.X= _calRect.X/doc.GridSize.Width*doc.GridSize.Width;
						_calRect.Width=_calRect.Right/doc.GridSize.Width*doc.GridSize.Width-_calRect.X;
					}
				}
			}
			else
			{
				// In the flipped case the dragged edge becomes the left one; X 40 Right 100 with
				// p.X -90 gives X 10 width 30, pinned at 0 if it goes negative.
				_calRect.X=srcRect.Right+p.X;
				_calRect.Width=srcRect.X-_calRect.X;
				if(_calRect.X<0)
				{
					_calRect.Width=srcRect.X;
					_calRect.X=0;
				}
				if(doc.SnapToGrid)
				{
					//將所有變數先放在暫存變數，這樣計算時比較不會有誤差
					int right=_calRect.Right;
					_calRect.X= _calRect.X/doc.GridSize.Width*doc.GridSize.Width;
					_calRect.Width=right-_calRect.X;
				}
			}
		}
		//垂直往下拉動方塊會控制項的高度改變)
		private void Vertical_Down(Rectangle srcRect,Point p,IDesignSurface doc)
		{
			// Vertical counterpart of Horizontal_Right: keeps the top, moves the bottom by p.Y
			// with the same inclusive +1, parent clamp and grid flooring, and flips above the top
			// when dragged past it.
			BaseComponent parent=_shape.Parent;
			if(doc.SnapToGrid) p.Y+=doc.GridSize.Height/2;
			if((srcRect.Bottom+p.Y)>=srcRect.Y)
			{
				_calRect.Height=(srcRect.Bottom+p.Y)-srcRect.Y+1;
				if(parent !=null && _calRect.Bottom > parent.Height-1)
				{
					_calRect.Height=parent.Height-srcRect.Y;
				}
				else
				{
					if(doc.SnapToGrid)
					{
						_calRect.Y= _calRect.Y/doc.GridSize.Height*doc.GridSize.Height;
						_calRect.Height=_calRect.Bottom/doc.GridSize.Height*doc.GridSize.Height-_calRect.Y;
					}
				}
			}
			else
			{
				_calRect.Y=srcRect.Bottom+p.Y;
				_calRect.Height=srcRect.Y-_calRect.Y;
				if(_calRect.Y<0)
				{
					_calRect.Height=srcRect.Y;
					_calRect.Y=0;
				}
				if(doc.SnapToGrid)
				{
					//將所有變數先放在暫存變數，這樣計算時比較不會有誤差
					int bottom=_calRect.Bottom;
					_calRect.Y= _calRect.Y/doc.GridSize.Height*doc.GridSize.Height;
					_calRect.Height=bottom-_calRect.Y;
				}
			}
		}
		//垂直往上拉動方塊會控制項的高度改變)
		private void Vertical_ToUp(Rectangle srcRect,Point p,IDesignSurface doc)
		{
			// Vertical counterpart of Horizontal_Left: keeps the bottom, moves the top by p.Y and
			// pins it at 0.
			BaseComponent parent=_shape.Parent;
			if(doc.SnapToGrid) p.Y+=doc.GridSize.Height/2;
			if((srcRect.Y+p.Y)<=srcRect.Bottom)
			{
				_calRect.Y=srcRect.Y+p.Y;
				if(_calRect.Y <0)
				{
					_calRect.Height=srcRect.Bottom+1;	//不小心會多 1
					_calRect.Y=0;
				}
				else _calRect.Height=srcRect.Bottom-_calRect.Y;
				if(doc.SnapToGrid)
				{
					//將所有變數先放在暫存變數，這樣計算時比較不會有誤差
					int bottom=_calRect.Bottom;
					_calRect.Y= _calRect.Y/doc.GridSize.Height*doc.GridSize.Height;
					_calRect.Height=bottom-_calRect.Y;
				}
			}
			else
			{
				// The top was dragged below the bottom. Y 30 height 50 (Bottom 80) with p.Y 70
				// gives Y 81 height 19, then the parent's height clamps it, so this branch needs a
				// non-null parent.
				_calRect.Y=srcRect.Bottom+1;
				_calRect.Height=(srcRect.Y+p.Y)-_calRect.Y;
				if(_calRect.Bottom > parent.Height-1)	
				{
					_calRect.Y-=1;
					_calRect.Height=parent.Height-1-srcRect.Bottom+1;
				}
				else 
				{
					if(doc.SnapToGrid)
					{
						_calRect.Y= _calRect.Y/doc.GridSize.Height*doc.GridSize.Height;
						_calRect.Height=_calRect.Bottom/doc.GridSize.Height*doc.GridSize.Height-_calRect.Y;
					}
				}
			}
		}
		#region IDragger Interface's Members

		public BaseComponent[] Shapes
		{
			get
			{
				// The whole current selection from Document, not just this handle's shape.
				return _document.Selections.ToArray();
			}
		}
		public Point Location
		{
			get
			{
				return _location;
			}
			set
			{
				_location=value;
			}
		}
		public Size Size
		{
			get
			{
				return _size;
			}
			set
			{
				_size=value;
			}
		}
		public IDesignSurface Document
		{
			get
			{
				return _document;
			}
			set
			{
				_document=value;
			}
		}
		public void Adjust()
		{
			AdjustLocation();
		}
		//判斷滑鼠座眀落在方塊的範圍內
		public  bool Contains(Point point)	
		{
			// Hit test in the same coordinates as Location; an empty Size contains no point.
			Rectangle rect=new Rectangle(Location,Size);
			return rect.Contains(point);
		}

		#endregion
		#region IRecognizer Interface's Members

		public Cursor Cursor
		{
			get
			{
				// A locked shape shows the default cursor, matching MouseDown, which ignores
				// locked shapes.
				if(_shape.Locked) return Cursors.Default;
				return _cursor;
			}
		}
		//方塊在設計時期需要用到的初始或反初始化
		public void DesignTimeInitial(IDesignSurface doc)
		{
		}
		public void DesignTimeUninitial(IDesignSurface doc)
		{
		}

		#endregion
		#region IPaintable Interface's Members

		//繪圖基本類別
		public void Paint(IDesignSurface doc,PaintEventArgs e)
		{
			//繪圖基本類別
			if(_start==false && doc.HideSelection==false)
			{
				// Idle state: the handle square is drawn unless the surface hides selection. A
				// locked shape's handle is yellow with a black border.
				SolidBrush brush=new SolidBrush(BackColor);
				Pen pen=new Pen(ForeColor);
				if(_shape.Locked)
				{
					brush.Color = Color.Yellow;
					pen.Color = Color.Black;
				}
				e.Graphics.FillRectangle(brush,Location.X,Location.Y,Size.Width,Size.Height);
				e.Graphics.DrawRectangle(pen,Location.X,Location.Y,Size.Width-1,Size.Height-1);
				brush.Dispose();
				pen.Dispose();
			}
			//用於控制項大小改變時控管繪圖方式
			else if(_start==true)
			{
				// Drag state: the selected components are painted at their own coordinates into a
				// transparent frame-sized bitmap and outlined in light green. The bitmap is then
				// composited at half opacity over the surface. The focus object's position and
				// size go to the hint, e.g. X:10 Y:20 over W:80 H:40.
				Bitmap image = new Bitmap( doc.Frame.Width ,doc.Frame.Height , System.Drawing.Imaging.PixelFormat.Format32bppArgb );
				Graphics g = Graphics.FromImage( image );
				g.Clear( Color.FromArgb(0,0,0,0) );
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
				DrawingEventArgs eg = new DrawingEventArgs( g,
					doc.GridSize,doc.DisplyGrid ,Rectangle.Empty,Vallera.DalmeRio.Component.DrawMode.Design,doc.Project );
				Pen drawingPen = new Pen( Color.FromArgb(128,255,128) );

				foreach(BaseComponent shape in doc.Selections)
				{
					shape.PaintWindow(eg);
					g.DrawRectangle(drawingPen,shape.Left,shape.Top,shape.Width-1,shape.Height-1 );			//Draw canvas shape
				}
				if(doc.FocusObject!=null)
				{
					doc.ShowHint(string.Format("X:{0} Y:{1}\r\nW:{2} H:{3}",doc.FocusObject.Left,doc.FocusObject.Top,doc.FocusObject.Width,doc.FocusObject.Height),"");
				}
				
				drawingPen.Dispose();
				g.Dispose();
                DrawTranslucent(e.Graphics, image, 0, 0, 0.5f);
				image.Dispose();
			}
		}
		//當 IDesignSurface 要減少一依顯示方塊時才會使用到這個方法
		public void PaintTo(Point pos, Graphics g)
		{
		}

		#endregion
		#region IDesignAction Interface's Members

		public void MouseClick(IDesignSurface doc)
		{
		}
		public void MouseDoubleClick(IDesignSurface doc)
		{
		}
		public void MouseDown(IDesignSurface doc,MouseEventArgs e)
		{
			// Locked and grouped shapes can't be resized here, and only a single left click starts
			// a drag.
			if(_shape.Locked)return;
			if(_shape.IsGroup)return;
			if(e.Button==MouseButtons.Left && e.Clicks==1)
			{
				_StartPos = new Point(e.X,e.Y);
				_backupBounds=this.GetBounds();
				if(_shape.Parent!=null)
				{
					// Example: a press at (120,80) in a parent 300 by 200 gives a horizontal range
					// of -120..180 and a vertical range of -80..120.
					H_Min=-_StartPos.X;
					H_Max=_shape.Parent.Width-_StartPos.X; 
					V_Min=-_StartPos.Y;
					V_Max=_shape.Parent.Height-_StartPos.Y;
				}
				else 
				{
					H_Min=-_StartPos.X;
					H_Max=doc.Frame.Width-_StartPos.X;
					V_Min=-_StartPos.Y;
					V_Max=doc.Frame.Height-_StartPos.Y;
				}
				// MouseMove resizes from these snapshots each time, so offsets are not added up
				// across moves.
				_boundsList.Clear();
				foreach(BaseComponent c in _document.Selections)
					_boundsList.Add(c.Bounds);
				_start=true;
				doc.HideSelection=true;
				//把自己隱藏起來，免得自己影響 Control 的大小
				foreach(BaseComponent c in _document.Selections) c.Visible=false;
				
				// The selection is hidden for one repaint, which Update forces to finish at once,
				// and is then shown again. doc must be a Control or the cast throws.
				doc.RedrawContent(true);
				((Control)doc).Update();
				// Before-mementos follow the same enumeration order as the bounds, and MouseUp
				// repeats that order for the after-mementos.
				_beforeMemento=new object[_document.Selections.Count];
				int i = 0;
				foreach(BaseComponent c in _document.Selections)
				{
					c.Visible=true;
					_beforeMemento[i]=c.CreateMemento();//将选中的组件克隆出QQ
					i++;
				} 
			}
		}
		public void MouseUp(IDesignSurface doc,MouseEventArgs e)
		{
			// Ignored unless a drag is active, so a release after MouseMove has already cancelled
			// the drag records nothing.
			if(_start==false) return;
			_start=false;
			//重新建構畫面
			doc.HideSelection=false;
			doc.HideHint();
			doc.RedrawContent(true);
			
			_afterMemento=new object[_document.Selections.Count];
			int i = 0;
			foreach(BaseComponent c in _document.Selections)
			{
				_afterMemento[i]=c.CreateMemento();
				i++;
			} 
			// The selection and both memento arrays, taken in matching order, are recorded as a
			// single history command.
			Command.Cmd_SizeChange cmd = new Command.Cmd_SizeChange(_document.Selections.ToArray(),_beforeMemento,_afterMemento);
			doc.CommandHistory.Add(cmd);
			doc.OnDataChanged();

		}
		public void MouseMove(IDesignSurface doc,MouseEventArgs e)
		{
			if(_start==false) return;
			//不在拉方塊的狀態下(滑鼠左鍵沒有按下)
			if(e.Button!=MouseButtons.Left)
			{
				// The drag ended without a MouseUp, so it stops without a history command and the
				// components keep the size last applied.
				_start=false;
				doc.RedrawContent(false);
				return;
			}
			BaseComponent parent=_shape.Parent;

			Point p=new Point(e.X,e.Y);
			// p is the offset from the press point, shared by every selected component.
			p=new Point(p.X-_StartPos.X,p.Y-_StartPos.Y);

			int n=0;
			//多重物件縮放
			foreach(BaseComponent c in this._document.Selections)
			{
				// n also advances for locked components, so each component stays paired with its
				// own recorded bounds.
				_backupBounds=(Rectangle)_boundsList[n];
				n++;
				if(c.Locked==false)
				{
					// Each move restarts from the recorded bounds; the helpers then overwrite only
					// the edges their direction changes.
					_calRect.X=_backupBounds.X;
					_calRect.Y=_backupBounds.Y;
					_calRect.Width=_backupBounds.Width;
					_calRect.Height=_backupBounds.Height;
					switch(this._direction)
					{
						case TransformDir.TopLeft:
							this.Horizontal_Left(_backupBounds,p,doc);
							this.Vertical_ToUp(_backupBounds,p,doc);
							break;
						case TransformDir.TopRight:
							this.Horizontal_Right(_backupBounds,p,doc);
							this.Vertical_ToUp(_backupBounds,p,doc);
							break;
						case TransformDir.BottomLeft:
							this.Horizontal_Left(_backupBounds,p,doc);
							this.Vertical_Down(_backupBounds,p,doc);
							break;
						case TransformDir.BottomRight:
							this.Horizontal_Right(_backupBounds,p,doc);
							this.Vertical_Down(_backupBounds,p,doc);
							break;
						case TransformDir.Top:
							this.Vertical_ToUp(_backupBounds,p,doc);
							break;
						case TransformDir.Bottom:
							this.Vertical_Down(_backupBounds,p,doc);
							break;
						case TransformDir.Left:
							this.Horizontal_Left(_backupBounds,p,doc);
							break;
						case TransformDir.Right:
							this.Horizontal_Right(_backupBounds,p,doc);
							break;
						default:
							// An unrecognised direction returns before any redraw.
							return;
					}
				// Collapsed sizes are raised to 1; e.g. a flipped width of 0 becomes 1.
				if(_calRect.Width <=0) _calRect.Width=1;	//寬度不能為零或負數
				if(_calRect.Height <=0) _calRect.Height=1;
				// Applies the rectangle, then runs both vector calculations, in the same order
				// MoveComponentCommand uses after a move.
				c.Transform(_calRect.Location,_calRect.Size);
				c.CalculateVectorLocation();
				c.CalculateVectorSize();
			}
			}
			doc.RedrawContent(false);
		}
		public void KeyDown(IDesignSurface doc,KeyEventArgs e)
		{
		}
		public void KeyUp(IDesignSurface doc,KeyEventArgs e)
		{
		}
		public void KeyPress(IDesignSurface doc,KeyPressEventArgs e)
		{
		}
		#endregion

		private void DrawTranslucent(Graphics g, Image image,int x,int y,float OpacityValue) 
		{
			// Identity colour matrix except for the alpha scale, so with 0.5 an opaque pixel is
			// drawn at about half alpha with its colour unchanged.
			float[][] matrix = {
								   new float[]{1,0,0,0,0},
								   new float[]{0,1,0,0,0},
								   new float[]{0,0,1,0,0},
								   new float[]{0,0,0,OpacityValue,0},
							   	   new float[]{0,0,0,0,1}
							   };
			System.Drawing.Imaging.ColorMatrix newColorMatrix;
			System.Drawing.Imaging.ImageAttributes imattr;
                
			newColorMatrix = new System.Drawing.Imaging.ColorMatrix(matrix);
			imattr = new System.Drawing.Imaging.ImageAttributes();
			imattr.SetColorMatrix(newColorMatrix);
			g.DrawImage(image, new Rectangle(x, y, image.Width, image.Height), 0, 0,image.Width,image.Height,  GraphicsUnit.Pixel, imattr);
		}
	}
}
