using System.Drawing;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// 畫面
	/// <remarks>A screen of the project: the root of its components, placed at (0,0) with the panel's
	/// size, known by its page code.</remarks>
	/// </summary>
	public class BaseScreen : BaseComponent
	{
		private const int VERSION = 1000;

		private int					_pageCode = 0;
		private ScreenTypes			_screenType = ScreenTypes.BaseScreen;
		private bool				_isUse = true;
		private ScreenCollection	_screenManager = null;
		private IDesignSurface		_designSurface = null;

		public BaseScreen() : this(ScreenTypes.BaseScreen)
		{
		}

		public BaseScreen(ScreenTypes type)
		{
			_screenType = type;
			Width = 640;
			Height = 480;
		}

		public int PageCode
		{
			get { return _pageCode; }
			set { _pageCode = value; }
		}

		public ScreenTypes ScreenType
		{
			get { return _screenType; }
			set { _screenType = value; }
		}

		/// <summary>
		/// Whether the screen is in use; unused screens show a different icon in the screen pad.
		/// </summary>
		public bool IsUse
		{
			get { return _isUse; }
			set { _isUse = value; }
		}

		/// <summary>
		/// The screen collection holding this screen; set by the collection.
		/// </summary>
		public ScreenCollection ScreenManager
		{
			get { return _screenManager; }
			set { _screenManager = value; }
		}

		/// <summary>
		/// The design surface showing this screen, or null.
		/// </summary>
		public IDesignSurface DesignSurface
		{
			get { return _designSurface; }
			set { _designSurface = value; }
		}

		public override DesignerHost DesignerHost
		{
			get
			{
				if (_screenManager != null && _screenManager.Project != null)
					return _screenManager.Project.DesignerHost;
				return base.DesignerHost;
			}
		}

		public override string GetDefaultName()
		{
			return "Screen";
		}

		/// <summary>
		/// The topmost component hit at pos (screen coordinates), this screen when none is hit
		/// inside it, or null outside it.
		/// </summary>
		public BaseComponent ComponentAt(Point pos)
		{
			for (int i = Components.Count - 1; i >= 0; i--)
			{
				BaseComponent c = (BaseComponent)Components[i];
				if (c.IsRegion(pos))
					return c;
			}
			if (IsRegion(pos))
				return this;
			return null;
		}

		/// <summary>
		/// Called by the screen collection once every screen of the project is loaded.
		/// </summary>
		public virtual void OnLoaded()
		{
			Refresh();
		}

		/// <summary>
		/// Fills the background, draws the grid when asked, then the components.
		/// </summary>
		public override void Paint(DrawingEventArgs e)
		{
			Graphics g = e.Graphics;
			SolidBrush brush = new SolidBrush(ImageProcess.ColorConvert(BackColor, ColorType));
			g.FillRectangle(brush, 0, 0, Width, Height);
			brush.Dispose();
			if (e.DrawGrid && e.GridSize.Width > 1 && e.GridSize.Height > 1)
			{
				Color c = BackColor.GetBrightness() < 0.5f ? Color.White : Color.Black;
				brush = new SolidBrush(c);
				for (int y = 0; y < Height; y += e.GridSize.Height)
				{
					for (int x = 0; x < Width; x += e.GridSize.Width)
						g.FillRectangle(brush, x, y, 1, 1);
				}
				brush.Dispose();
			}
			base.Paint(e);
		}

		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer, args);
			writer.Write(VERSION);
			writer.Write(_pageCode);
			writer.Write((int)_screenType);
			writer.Write(_isUse);
		}

		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream(reader, args);
			reader.ReadInt32();
			_pageCode = reader.ReadInt32();
			_screenType = (ScreenTypes)reader.ReadInt32();
			_isUse = reader.ReadBoolean();
		}
	}
}
