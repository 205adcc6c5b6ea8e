/*
 * Implements the design surface's selection tool, which turns one left-button gesture into a
 * click-select, a rubber-band select or a move of the selected components. MouseDown records the
 * start point and starts the selection frame. MouseMove waits until the pointer has moved more
 * than 5 pixels, then chooses between a rubber band over empty space and a move that snapshots the
 * selection into a transparent bitmap. MouseUp resolves whichever state is pending; a move is
 * recorded as a location-change command. GetFocusRectangle, Paint and MouseUp all use the same
 * clamp-and-snap offset, so the preview and the hint match where the selection lands. Small
 * command classes at the end pass edit, redo, paste and delete on to the surface.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Design
{
	/// <summary>
	/// 选择工具
	/// </summary>
	public class SelectionToolEx : Tool
	{
		#region 组合操作过程
		/// <summary>
		/// Set on a single left press and cleared once the drag passes the threshold or the button
		/// is released, so it marks a press not yet turned into a select or a move.
		/// </summary>
		bool _isClick = false;
		/// <summary>
		/// True while a drag that began over empty space is stretching the selection frame.
		/// </summary>
		bool _isSelect = false;
		/// <summary>
		/// True while a drag that began over a component is moving the whole selection.
		/// </summary>
		bool _isMove = false;
		/// <summary>
		/// The component under the press when a drag starts, or the click target on release; after
		/// a move it becomes the focus object again.
		/// </summary>
		Vallera.DalmeRio.Component.BaseComponent _target = null;
		/// <summary>
		/// Snapshot of the selected components taken when a move starts; it is released at the end
		/// of the move.
		/// </summary>
		Bitmap _backBitmap = null;
		/// <summary>
		/// Both points are in surface coordinates, and their difference is the raw drag offset
		/// before clamping and snapping.
		/// </summary>
		Point _startPos = Point.Empty;
		Point _endPos = Point.Empty;
		/// <summary>
		/// Union bounds of the selection when the drag began; it sets the snapshot's size and the
		/// translation used while painting into it.
		/// </summary>
		private Rectangle _moveRectangle = Rectangle.Empty;
		/// <summary>
		/// Returned by the Cursor property: SizeAll while hovering a component with no button down,
		/// otherwise Default.
		/// </summary>
		private Cursor _cursor = Cursors.Default;
		#endregion

		/// <summary>
		/// 创建选择工具
		/// </summary>
		public SelectionToolEx()
		{
		}

		/// <summary>
		/// 工具初始化
		/// </summary>
		/// <param name="doc"></param>
		public override void DesignTimeInitial(IDesignSurface doc)
		{
			base.DesignTimeInitial(doc);
			// The surface is treated as a Control so its cursor can be reset when this tool is
			// initialised.
			Control ctrl = doc as Control;
			ctrl.Cursor = Cursors.Default;
		}

		/// <summary>
		/// 以透明度绘画图象
		/// </summary>
		/// <param name="g"></param>
		/// <param name="image"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="OpacityValue"></param>
		private void DrawTranslucent(Graphics g, Image image, int x, int y, float OpacityValue)
		{
			// Identity colour matrix except the alpha row, so each pixel's alpha is multiplied by
			// OpacityValue while RGB stays the same; with 0.5 an opaque pixel becomes half
			// transparent.
			float[][] ptsArray ={
								new float[] {1, 0, 0, 0, 0},
								new float[] {0, 1, 0, 0, 0},
								new float[] {0, 0, 1, 0, 0},
								new float[] {0, 0, 0, OpacityValue, 0},
								new float[] {0, 0, 0, 0, 1}
							};

			ColorMatrix clrMatrix = new ColorMatrix(ptsArray);
			ImageAttributes imgAttributes = new ImageAttributes();

			imgAttributes.SetColorMatrix(clrMatrix);
			// Draws the image at its natural pixel size with its top-left at (x, y), so nothing is
			// scaled.
			g.DrawImage(image, new Rectangle(x, y, image.Width, image.Height),
				0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imgAttributes);
		}

		/// <summary>
		/// 取得选择的项目区域
		/// </summary>
		/// <param name="list"></param>
		/// <returns></returns>
		private Rectangle SelectItemBounds(Vallera.DalmeRio.Component.BaseComponent[] list)
		{
			// An empty list yields Rectangle.Empty, which MouseMove takes as "nothing to move".
			if (list.Length == 0) return Rectangle.Empty;
			Rectangle rect = list[0].Bounds;
			for (int n = 1; n < list.Length; n++)
			{
				// Grows to the smallest rectangle that covers every item; (0,0,10,10) and
				// (20,5,10,10) give (0,0,30,15).
				rect = Rectangle.Union(rect, list[n].Bounds);
			}
			return rect;
		}

		/// <summary>
		/// 取得项目区域
		/// </summary>
		/// <param name="pos1"></param>
		/// <param name="pos2"></param>
		/// <returns></returns>
		private Rectangle PointToRect(Point pos1, Point pos2)
		{
			// Normalises two corners in either order into an inclusive rectangle; (5,5) and (2,8)
			// give X=2, Y=5, Width=4, Height=4.
			Rectangle rect = new Rectangle(0, 0, 0, 0);
			if (pos1.X > pos2.X)
			{
				rect.X = pos2.X;
				rect.Width = pos1.X - pos2.X + 1;
			}
			else
			{
				rect.X = pos1.X;
				rect.Width = pos2.X - pos1.X + 1;
			}

			if (pos1.Y > pos2.Y)
			{
				rect.Y = pos2.Y;
				rect.Height = pos1.Y - pos2.Y + 1;
			}
			else
			{
				rect.Y = pos1.Y;
				rect.Height = pos2.Y - pos1.Y + 1;
			}

			return rect;
		}

		/// <summary>
		/// 查找目标项目
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="pos"></param>
		/// <returns></returns>
		private Vallera.DalmeRio.Component.BaseComponent FindChilderComponent(Vallera.DalmeRio.Component.BaseComponent owner, Point pos)
		{
			// A component with no child list counts as the hit itself.
			if (owner.Components == null)
				return owner;
			Vallera.DalmeRio.Component.BaseComponent[] list = (Vallera.DalmeRio.Component.BaseComponent[])
					owner.Components.ToArray(typeof(Vallera.DalmeRio.Component.BaseComponent));

			// Walks backwards, so when children overlap, the last one in the list that contains
			// pos wins.
			for (int n = list.Length - 1; n >= 0; n--)
			{
				if (list[n].IsRegion(pos))
					return list[n];
			}
			// 如果是分组直接显示项目
			if (owner is Vallera.DalmeRio.GroupContainer)
				return null;

			// No child contains pos, so the owner itself is the hit.
			return owner;
		}

		/// <summary>
		/// 转换坐标到指定对象(屏幕转对象坐标)
		/// </summary>
		/// <param name="child"></param>
		/// <param name="pos"></param>
		/// <returns></returns>
		private Point ScreenToPoint(Vallera.DalmeRio.Component.BaseComponent child, Point pos)
		{
			for (Vallera.DalmeRio.Component.BaseComponent com = child; com != null; com = com.Parent)
			{
				// Subtracts the offset of every ancestor, turning surface coordinates into
				// coordinates local to child.
				pos = new Point(pos.X - com.Left, pos.Y - com.Top);
			}
			return pos;
		}

		/// <summary>
		/// 从指定对象中查找可以被操作的项目
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="pos"></param>
		/// <returns></returns>
		private Vallera.DalmeRio.Component.BaseComponent FindActiveComponent(Vallera.DalmeRio.Component.BaseComponent owner, Point pos)
		{
			if (owner == null)
				return null;
			Vallera.DalmeRio.Component.BaseComponent com = null;
			if (owner.IsRegion(pos))
			{
				// pos arrives in the owner's parent space; subtracting the owner's offset makes it
				// local for the child test.
				com = FindChilderComponent(owner,
					new Point(pos.X - owner.Left, pos.Y - owner.Top));

				// Recurses only when a different component was found, which drills one nesting
				// level per call; a null result also recurses and comes back null.
				if (com != owner)
				{
					com = FindActiveComponent(com,
						new Point(pos.X - owner.Left, pos.Y - owner.Top));
				}
			}
			return com;
		}

		/// <summary>
		/// 取得指定位置的可操作的对象
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="pos"></param>
		/// <returns></returns>
		private Vallera.DalmeRio.Component.BaseComponent ComponentAt(IDesignSurface doc, Point pos)
		{
			if (doc.Frame == null) return null;
			Vallera.DalmeRio.Component.BaseComponent com = doc.Frame.ComponentAt(pos);
			// The frame counts as empty space, so callers get null both for a miss and for a hit
			// on the background.
			if (com == doc.Frame) return null;
			return com;
		}

		/// <summary>
		/// 显示提示
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="text"></param>
		/// <param name="title"></param>
		private void ShowHint(IDesignSurface doc, String text, String title)
		{
			doc.ShowHint(text, title);
		}

		/// <summary>
		/// 关闭提示
		/// </summary>
		/// <param name="doc"></param>
		private void HideHint(IDesignSurface doc)
		{
			doc.HideHint();
		}

		/// <summary>
		/// 鼠标按下
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="e"></param>
		public override void MouseDown(IDesignSurface doc, MouseEventArgs e)
		{
			DesignSurface ds = doc as DesignSurface;

			// Only a single left click starts a gesture; double clicks and other buttons leave the
			// state untouched.
			if (e.Button == MouseButtons.Left && e.Clicks == 1)
			{

				// 启动选诼框
				ds.SelectionFrame.Start(e.X, e.Y);

				// Start and end are set equal so a move with no further motion has a zero offset.
				_startPos = new Point(e.X, e.Y);
				_endPos = new Point(e.X, e.Y);
				_isClick = true;
				_isSelect = false;
				_isMove = false;
			}
		}

		/// <summary>
		/// 鼠标移动
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="e"></param>
		public override void MouseMove(IDesignSurface doc, MouseEventArgs e)
		{
			DesignSurface ds = doc as DesignSurface;

			#region 提示
			// Hover feedback runs only with no button held: a component under the pointer shows
			// its hint and the move cursor.
			if (e.Button == MouseButtons.None)
			{
				Vallera.DalmeRio.Component.BaseComponent com = ComponentAt(doc, new Point(e.X, e.Y));
				if (com != null && com != doc.Frame)
				{
					_cursor = Cursors.SizeAll;
					ShowHint(doc, com.GetHint(), com.Name);
				}
				else
				{
					_cursor = Cursors.Default;
					HideHint(doc);
				}

			}
			#endregion

			#region 状态切换
			if (e.Button != MouseButtons.Left)
			{
				// A move event without the left button ends any pending click or rubber band and
				// redraws; this clears _isClick and _isSelect but not _isMove.
				if (_isClick || _isSelect || _isMove)
				{
					_isClick = false;
					_isSelect = false;
					doc.RedrawContent(false);
					return;
				}
			}
			#endregion
			Rectangle updateRect;//更新区域
			#region 鼠标按下
			if (_isClick)
			{
				// A drag starts when either axis moves more than 5 pixels; from (100,100) to
				// (104,106) the Y change of 6 is enough.
				if (Math.Abs(_startPos.X - e.X) > 5
					|| Math.Abs(_startPos.Y - e.Y) > 5)
				{
					// 确定目标对象
					if (doc.FocusObject != null)
					{
						// The start point is shifted by the focus object's ancestors below the
						// frame, so it is in the same space the focus object's IsRegion expects.
						Point localStart = _startPos;
						for (Vallera.DalmeRio.Component.BaseComponent p = doc.FocusObject.Parent;
							p != null && p != doc.Frame; p = p.Parent)
						{
							localStart = new Point(localStart.X - p.Left, localStart.Y - p.Top);
						}
						// A press inside the current focus object that is not a group drags that
						// nested object; otherwise the top-level component under the press is
						// used.
						if (doc.FocusObject.IsRegion(localStart)
							&& !doc.FocusObject.IsGroup)
						{
							_target = doc.FocusObject;
						}
						else
							_target = ComponentAt(doc, _startPos);
					}
					else
						_target = ComponentAt(doc, _startPos);

					// 选中目标对象
					if (_target != null && _target != doc.Frame && (!_target.Selected))
					{
						// An unselected target is added to the selection so the snapshot and the
						// move include it.
						doc.Selections.Add(new Vallera.DalmeRio.Component.BaseComponent[] { _target });
					}

					// 判断选中的是空白处，则弹起移动标志
					_isSelect = (_target == null);
					_isMove = (_target != null);
					_isClick = false;

					// 禁止移动窗口
					if (_target != null && _target == doc.Frame)
					{
						_isMove = false;
					}

					// 绘制窗口快照
					if (_isMove)
					{
						// With an empty selection there is nothing to drag, so the move is
						// cancelled before a zero-sized bitmap could be created.
						_moveRectangle = SelectItemBounds(doc.Selections.ToArray());
						if (_moveRectangle == Rectangle.Empty)
						{
							_isMove = false;
							return;
						}
						// A 32-bit ARGB bitmap cleared to fully transparent keeps the gaps between
						// components see-through in the half-opacity preview.
						_backBitmap = new Bitmap(_moveRectangle.Width, _moveRectangle.Height, PixelFormat.Format32bppArgb);
						Graphics bg = Graphics.FromImage(_backBitmap);
						bg.Clear(Color.FromArgb(0, 0, 0, 0));
						//创建图形“不平滑”
						bg.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
						//创建方法
						bg.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
						//创建缓冲快、速度优先
						bg.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
						foreach (Vallera.DalmeRio.Component.BaseComponent com in doc.Selections)
						{
							if (com.Visible)
							{
								Vallera.DalmeRio.Component.DrawingEventArgs evt;
								evt = new Vallera.DalmeRio.Component.DrawingEventArgs(
									bg,
									doc.GridSize,
									doc.DisplyGrid,
									Rectangle.Empty,
									Vallera.DalmeRio.Component.DrawMode.Design,
									doc.Project);
								// Shifts drawing by the union's negative origin so surface
								// coordinates fall inside the bitmap; the matching shift
								// afterwards restores the transform for the next component.
								bg.TranslateTransform(-_moveRectangle.X,
									-_moveRectangle.Y, MatrixOrder.Append);//偏移控件到图象区
								com.PaintWindow(evt);
								bg.TranslateTransform(_moveRectangle.X,
									_moveRectangle.Y, MatrixOrder.Append);
							}
						}
						bg.Dispose();
					}
				}
			}
			#endregion
			#region 移动
			if (_isMove)
			{
				_endPos = new Point(e.X, e.Y);
				//更新区域
				updateRect = GetFocusRectangle(doc);
				// The hint shows the clamped, snapped rectangle from GetFocusRectangle, which is
				// where the selection would land if released now.
				ShowHint(doc, string.Format("X:{0} Y:{1}\r\n"
					+ "W:{2} H:{3}", updateRect.X, updateRect.Y,
					updateRect.Width, updateRect.Height), "");
				// Selection marks are hidden while dragging and shown again by MouseUp.
				doc.HideSelection = true;
				doc.RedrawContent(false);
			}
			#endregion
			#region 选择框
			if (_isSelect)
			{
				// The frame's far corner follows the pointer while its start stays where MouseDown
				// put it.
				ds.SelectionFrame.End(e.X, e.Y);
				ds.SelectionFrame.Show();
				doc.RedrawContent(false);
			}
			#endregion
		}

		/// <summary>
		/// 鼠标弹起
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="e"></param>
		public override void MouseUp(IDesignSurface doc, MouseEventArgs e)
		{
			DesignSurface ds = doc as DesignSurface;
			bool isChanged = false;
			// Every release restores the selection marks and removes the hint, whichever branch
			// runs.
			doc.HideSelection = false;
			HideHint(doc);
			#region 选择一个被组合的项目
			if (_isClick)
			{
				_isClick = false;

				// 取得目标对象
				Vallera.DalmeRio.Component.BaseComponent com = ComponentAt(doc, new Point(e.X, e.Y));

				// 是否从一个活动模式出来
				if (doc.FocusObject != null)
				{
					// 有，则判断出来的目标是否属于当前的活动对象
					Vallera.DalmeRio.Component.BaseComponent owner = doc.FocusObject;
					_target = null;
					// Checks whether the clicked top-level component is the focus object or one of
					// its ancestors.
					for (; owner != null; owner = owner.Parent)
					{
						if (owner == com) { break; }
					}
					if (owner != null)
					{
						// Clicking inside the active object again drills into its nested children,
						// so repeated clicks go one level deeper.
						_target = FindActiveComponent(com, new Point(e.X, e.Y));
					}
					else
						_target = com;

				}
				else
					_target = com;

				// 选中目标对象
				if (_target != null && _target != doc.Frame)
				{
					doc.Selections.Add(new Vallera.DalmeRio.Component.BaseComponent[] { _target });
					doc.FocusObject = _target;
				}
				else
				{
					// A click on empty space or on the frame clears the selection and the focus.
					doc.Selections.Clear();
					doc.FocusObject = null;
				}
			}
			#endregion

			#region  批量选择
			else if (_isSelect)
			{
				_isSelect = false;

				// 取得选取区域中的对象
				ArrayList objs = new ArrayList();
				Rectangle rect = ds.SelectionFrame.Bound;
				if (doc.Frame.Components != null)
				{
					// Only the frame's direct children are tested, and touching the band is
					// enough; a component does not need to be fully inside.
					foreach (Vallera.DalmeRio.Component.BaseComponent com in doc.Frame.Components)
					{
						if (rect.IntersectsWith(com.Bounds))
						{
							objs.Add(com);
						}
					}
				}

				// 从选择库中选择对象
				doc.Selections.Clear();
				// Replaces the old selection instead of extending it.
				doc.Selections.Add((Vallera.DalmeRio.Component.BaseComponent[])
									   objs.ToArray(typeof(Vallera.DalmeRio.Component.BaseComponent)));
				// 激活最后选定的
				if (doc.Selections.Count > 0)
				{
					// The last component collected becomes the focus object.
					doc.FocusObject = doc.Selections[doc.Selections.Count - 1];
				}
				else
					doc.FocusObject = null;

				ds.SelectionFrame.Hide();

			}
			#endregion
			#region 移动
			else if (_isMove)
			{
				_isMove = false;

				Rectangle rect = SelectItemBounds(doc.Selections.ToArray());
				// Offset rules: clamp the left and top edges at 0, snap the left and top edges
				// down to the grid, then stop the right and bottom edges at the frame. For
				// example, bounds (30,20,40,30), drag (+7,-25), grid 10 gives y=-20 (clamped),
				// then x=0 (37 snaps down to 30), so the final offset is (0,-20).
				int x = _endPos.X - _startPos.X;
				int y = _endPos.Y - _startPos.Y;
				if (rect.X + x < 0) { x = -rect.X; }
				if (rect.Y + y < 0) { y = -rect.Y; }
				//保证停止在网格上
				if (doc.SnapToGrid)
				{
					// Integer division drops the remainder, so a positive edge coordinate rounds
					// down to a grid line; 37 with a grid width of 10 loses 7.
					x -= ((rect.X + x) - ((rect.X + x) / doc.GridSize.Width * doc.GridSize.Width));
					y -= ((rect.Y + y) - ((rect.Y + y) / doc.GridSize.Height * doc.GridSize.Height));
				}
				//保证不超过控制的边缘
				if (rect.Right + x >= doc.Frame.Width)
				{
					// Puts the right edge exactly on the frame width; with frame width 200, X=30,
					// Width=40 and x=135, x becomes 130.
					x = doc.Frame.Width - rect.Width - rect.X;
				}
				if (rect.Bottom + y >= doc.Frame.Height)
				{
					y = doc.Frame.Height - rect.Height - rect.Y;
				}

				// 加入操作对象
				Vallera.DalmeRio.Command.Cmd_LocationChange command;
				// The command takes the selection and the final applied offset.
				command = new Vallera.DalmeRio.Command.Cmd_LocationChange(
					doc.Selections.ToArray(),
					new Point(x, y));

				foreach (Vallera.DalmeRio.Component.BaseComponent com in doc.Selections)
				{
					// Locked components keep their position.
					if (com.Locked) continue;
					com.Left += x;
					com.Top += y;
				}

				//失去临时图像
				_backBitmap.Dispose();
				_backBitmap = null;

				isChanged = true;
				doc.HideSelection = false;
				// The component the drag started on becomes the focus, the command goes into the
				// history, and listeners are told the data changed.
				doc.FocusObject = _target;
				doc.CommandHistory.Add(command);

				doc.OnDataChanged();
			}
			#endregion

			// The flag is true only after a move, so clicks and rubber-band selections redraw
			// without reporting a change.
			doc.RedrawContent(isChanged);
		}

		/// <summary>
		/// 重绘区域
		/// </summary>
		/// <param name="doc"></param>
		/// <returns></returns>
		private Rectangle GetFocusRectangle(IDesignSurface doc)
		{
			// Gives the hint the landing rectangle: the selection union moved by the same offset
			// MouseUp will apply, or Rectangle.Empty when no move is in progress.
			if (_isMove && _target != null)
			{
				Point _startPoint = _startPos;
				Rectangle rect = SelectItemBounds(doc.Selections.ToArray());
				int x = _endPos.X - _startPoint.X;
				int y = _endPos.Y - _startPoint.Y;
				if (rect.X + x < 0)
				{
					x = -rect.X;
				}
				if (rect.Y + y < 0)
				{
					y = -rect.Y;
				}
				//保证停止在网格上
				if (doc.SnapToGrid)
				{
					x -= ((rect.X + x) - ((rect.X + x) / doc.GridSize.Width * doc.GridSize.Width));
					y -= ((rect.Y + y) - ((rect.Y + y) / doc.GridSize.Height * doc.GridSize.Height));
				}
				//保证不超过控制的边缘
				if (rect.Right + x >= doc.Frame.Width)
				{
					x = doc.Frame.Width - rect.Width - rect.X;
				}
				if (rect.Bottom + y >= doc.Frame.Height)
				{
					y = doc.Frame.Height - rect.Height - rect.Y;
				}
				rect.X = rect.X + x;
				rect.Y = rect.Y + y;
				return rect;
			}
			return Rectangle.Empty;
		}

		public override void Paint(IDesignSurface doc, PaintEventArgs e)
		{
			// During a move, the components stay where they are; only the snapshot is drawn at
			// half opacity at the clamped, snapped landing position.
			if (_isMove && _target != null)
			{

				Point _startPoint = _startPos;
				Rectangle rect = SelectItemBounds(doc.Selections.ToArray());//选择的图像
				int x = _endPos.X - _startPoint.X;
				int y = _endPos.Y - _startPoint.Y;
				if (rect.X + x < 0)
				{
					x = -rect.X;
				}
				if (rect.Y + y < 0)
				{
					y = -rect.Y;
				}
				//保证停止在网格上
				if (doc.SnapToGrid)
				{
					x -= ((rect.X + x) - ((rect.X + x) / doc.GridSize.Width * doc.GridSize.Width));
					y -= ((rect.Y + y) - ((rect.Y + y) / doc.GridSize.Height * doc.GridSize.Height));
				}
				//保证不超过控制的边缘
				if (rect.Right + x >= doc.Frame.Width)
				{
					x = doc.Frame.Width - rect.Width - rect.X;
				}
				if (rect.Bottom + y >= doc.Frame.Height)
				{
					y = doc.Frame.Height - rect.Height - rect.Y;
				}

				DrawTranslucent(e.Graphics,
					_backBitmap,
					rect.X + x,
					rect.Y + y,
					0.5f);
			}
		}

		/// <summary>
		/// The surface reads the cursor from here, so the hover logic in MouseMove controls it.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			get { return _cursor; }
		}


	}
	#region 定义命令
	/// <summary>
	/// 编辑命令
	/// </summary>
	public class EditCommand : IDesignSurfaceCommand
	{
		public EditCommand()
		{

		}
		#region IDesignSurfaceCommand 成员

		/// <summary>
		/// Editing starts only when the surface reports that it can be edited; otherwise the
		/// command does nothing.
		/// </summary>
		public void Run(DesignSurface ds)
		{
			if (ds.CanEdit())
			{
				ds.StartEdit();
			}
		}

		#endregion
	}
	/// <summary>
	/// 重做命令
	/// </summary>
	public class RedoCommand : IDesignSurfaceCommand
	{
		public RedoCommand() { }
		#region IDesignSurfaceCommand 成员

		public void Run(DesignSurface ds)
		{

			// Passes the redo straight to the surface.
			ds.Redo();
		}

		#endregion
	}

	/// <summary>
	/// 黏贴命令
	/// </summary>
	public class PasteCommand : IDesignSurfaceCommand
	{
		public PasteCommand() { }
		#region IDesignSurfaceCommand 成员

		public void Run(DesignSurface ds)
		{
			// Paste is handled entirely by the surface.
			ds.Command_Paste();
		}

		#endregion
	}
	/// <summary>
	/// 删除命令
	/// </summary>
	public class DeleteCommand : IDesignSurfaceCommand
	{
		public DeleteCommand() { }
		#region IDesignSurfaceCommand 成员

		public void Run(DesignSurface ds)
		{
			// Delete is handled entirely by the surface.
			ds.Command_Delete();
		}

		#endregion
	}
	#endregion
}
