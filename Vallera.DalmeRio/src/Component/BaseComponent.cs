using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// 圖形物件的基底
	/// <remarks>Location and size are in the parent's coordinates (children of a group are relative
	/// to the group); painting is in local coordinates with the origin at (0,0). Vector values are
	/// location and size as fractions of the parent's size, used to scale children on Transform.</remarks>
	/// </summary>
	public class BaseComponent : IPersistentObject, IMemento, ISearching, IDisposable
	{
		private const int VERSION = 1000;

		protected Point		_Location = new Point(0, 0);
		protected Size		_Size = new Size(0, 0);
		protected string	_Name = "";

		private float		_vectorX = 1;
		private float		_vectorY = 1;
		private float		_vectorWidth = 1;
		private float		_vectorHeight = 1;

		private Guid			_guid = Guid.NewGuid();
		private string			_classID = "";
		private string			_explain = "";
		private BaseComponent	_parent = null;
		private ArrayList		_components = new ArrayList();
		private bool			_visible = true;
		private bool			_locked = false;
		private bool			_selected = false;
		private Color			_backColor = Color.White;
		private HmiColorType	_colorType = HmiColorType.Color_16;

		public BaseComponent()
		{
			_Name = GetDefaultName();
		}

		#region 屬性
		public virtual int Left
		{
			get { return _Location.X; }
			set { _Location.X = value; }
		}

		public virtual int Top
		{
			get { return _Location.Y; }
			set { _Location.Y = value; }
		}

		public virtual int Width
		{
			get { return _Size.Width; }
			set { _Size.Width = value; }
		}

		public virtual int Height
		{
			get { return _Size.Height; }
			set { _Size.Height = value; }
		}

		public Size Size
		{
			get { return new Size(Width, Height); }
			set
			{
				Width = value.Width;
				Height = value.Height;
			}
		}

		public int Right
		{
			get { return Left + Width; }
		}

		public int Bottom
		{
			get { return Top + Height; }
		}

		/// <summary>
		/// Rectangle in the parent's coordinates.
		/// </summary>
		public Rectangle Bounds
		{
			get { return new Rectangle(Left, Top, Width, Height); }
		}

		/// <summary>
		/// Rectangle in the screen's coordinates: the bounds shifted by every ancestor's location.
		/// </summary>
		public Rectangle ScreenToRectangle
		{
			get
			{
				Rectangle r = Bounds;
				for (BaseComponent p = _parent; p != null; p = p.Parent)
					r.Offset(p.Left, p.Top);
				return r;
			}
		}

		/// <summary>
		/// Setting the name tells the designer host, which raises NameChanged.
		/// </summary>
		public virtual string Name
		{
			get { return _Name; }
			set
			{
				if (value == null)
					value = "";
				if (_Name == value)
					return;
				_Name = value;
				DesignerHost host = DesignerHost;
				if (host != null)
					host.OnNameChanged(this);
			}
		}

		public Guid Guid
		{
			get { return _guid; }
		}

		/// <summary>
		/// Registry ID the component service created this component under.
		/// </summary>
		public string ClassID
		{
			get { return _classID; }
			set { _classID = value; }
		}

		/// <summary>
		/// 物件說明
		/// </summary>
		public string Explain
		{
			get { return _explain; }
			set { _explain = (value == null) ? "" : value; }
		}

		/// <summary>
		/// Setting a parent moves this component from the former parent's components into the new
		/// parent's, at the top of its layers.
		/// </summary>
		public BaseComponent Parent
		{
			get { return _parent; }
			set
			{
				if (_parent == value)
					return;
				if (_parent != null)
					_parent.Components.Remove(this);
				_parent = value;
				if (_parent != null && !_parent.Components.Contains(this))
					_parent.Components.Add(this);
			}
		}

		/// <summary>
		/// Children in layer order, the last one on top.
		/// </summary>
		public ArrayList Components
		{
			get { return _components; }
		}

		/// <summary>
		/// True for a group and for a member of a group: neither is resized or aligned alone.
		/// </summary>
		public bool IsGroup
		{
			get { return (this is GroupContainer) || (_parent is GroupContainer); }
		}

		/// <summary>
		/// Design-time visibility; hidden children are not painted nor hit.
		/// </summary>
		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}

		public bool Locked
		{
			get { return _locked; }
			set { _locked = value; }
		}

		public bool Selected
		{
			get { return _selected; }
			set { _selected = value; }
		}

		public Color BackColor
		{
			get { return _backColor; }
			set { _backColor = value; }
		}

		/// <summary>
		/// Colour type of the panel; a new type converts the colours. It is passed to the children.
		/// </summary>
		public HmiColorType ColorType
		{
			get { return _colorType; }
			set
			{
				if (_colorType != value)
				{
					_colorType = value;
					OnDisplayColorDepthChanged();
				}
				foreach (BaseComponent c in _components)
					c.ColorType = value;
			}
		}

		/// <summary>
		/// The host of the screen this component is on; null while it is on none.
		/// </summary>
		public virtual DesignerHost DesignerHost
		{
			get { return (_parent != null) ? _parent.DesignerHost : null; }
		}

		/// <summary>
		/// In-place editing handler of the design surface; null when the component has none.
		/// </summary>
		public virtual IDesignEditHandler DesignEditHandler
		{
			get { return null; }
		}
		#endregion

		#region 位置與尺寸
		/// <summary>
		/// Location as fractions of the parent's size; kept when there is no sized parent.
		/// </summary>
		public void CalculateVectorLocation()
		{
			if (_parent == null || _parent.Width <= 0 || _parent.Height <= 0)
				return;
			_vectorX = (float)Left / _parent.Width;
			_vectorY = (float)Top / _parent.Height;
		}

		public void CalculateVectorSize()
		{
			if (_parent == null || _parent.Width <= 0 || _parent.Height <= 0)
				return;
			_vectorWidth = (float)Width / _parent.Width;
			_vectorHeight = (float)Height / _parent.Height;
		}

		/// <summary>
		/// Moves and sizes the component. When the size changes, the children are placed and sized
		/// again from their vector values.
		/// </summary>
		public virtual void Transform(Point loc, Size size)
		{
			bool resized = (size.Width != Width || size.Height != Height);
			Left = loc.X;
			Top = loc.Y;
			Width = size.Width;
			Height = size.Height;
			if (!resized)
				return;
			foreach (BaseComponent c in _components)
			{
				c.Transform(new Point((int)Math.Round(c._vectorX * size.Width), (int)Math.Round(c._vectorY * size.Height)),
					new Size((int)Math.Round(c._vectorWidth * size.Width), (int)Math.Round(c._vectorHeight * size.Height)));
			}
		}

		/// <summary>
		/// The screen this component is on, or null.
		/// </summary>
		public BaseScreen GetScreen()
		{
			BaseComponent c = this;
			while (c != null && !(c is BaseScreen))
				c = c.Parent;
			return (BaseScreen)c;
		}
		#endregion

		#region 繪圖與點選
		/// <summary>
		/// Paints the component at its location in the parent's coordinates, clipped to its bounds.
		/// </summary>
		public virtual void PaintWindow(DrawingEventArgs e)
		{
			Graphics g = e.Graphics;
			System.Drawing.Drawing2D.GraphicsState state = g.Save();
			g.TranslateTransform(Left, Top);
			g.SetClip(new Rectangle(0, 0, Width, Height), System.Drawing.Drawing2D.CombineMode.Intersect);
			Paint(e);
			g.Restore(state);
		}

		/// <summary>
		/// Paints in local coordinates; the base paints the visible children in layer order.
		/// </summary>
		public virtual void Paint(DrawingEventArgs e)
		{
			foreach (BaseComponent c in _components)
			{
				if (c.Visible)
					c.PaintWindow(e);
			}
		}

		/// <summary>
		/// Whether pos, in the parent's coordinates, hits this component.
		/// </summary>
		public virtual bool IsRegion(Point pos)
		{
			return _visible && Bounds.Contains(pos);
		}

		/// <summary>
		/// Adds the draggers of the component to list; the base has none.
		/// </summary>
		public virtual void GetDragger(ArrayList list)
		{
		}

		/// <summary>
		/// Mouse input while the component is being drawn by a tool; the base ignores it.
		/// </summary>
		public virtual void OnMouseDown(object sender, MouseEventArgs e)
		{
		}

		public virtual void OnMouseMove(object sender, MouseEventArgs e)
		{
		}

		public virtual Font GetFont()
		{
			return Control.DefaultFont;
		}

		public virtual string GetDefaultName()
		{
			return "Object";
		}

		public virtual string GetHint()
		{
			return _explain;
		}

		public virtual IAttributeView GetPropertyPanel()
		{
			return new EmptyAttributeView();
		}
		#endregion

		#region 狀態、語言與資源
		/// <summary>
		/// Shows state index; the base passes it to the children.
		/// </summary>
		public virtual void SetState(int index)
		{
			foreach (BaseComponent c in _components)
				c.SetState(index);
		}

		/// <summary>
		/// Rebuilds cached drawing data; the base refreshes the children.
		/// </summary>
		public virtual void Refresh()
		{
			foreach (BaseComponent c in _components)
				c.Refresh();
		}

		/// <summary>
		/// Releases cached images; the next Refresh or Paint builds them again.
		/// </summary>
		public virtual void FreeResource()
		{
			foreach (BaseComponent c in _components)
				c.FreeResource();
		}

		public virtual void Dispose()
		{
			foreach (BaseComponent c in _components)
				c.Dispose();
		}

		/// <summary>
		/// Converts the stored colours to the colour type; the base converts the back colour.
		/// </summary>
		protected virtual void OnDisplayColorDepthChanged()
		{
			_backColor = ImageProcess.ColorConvert(_backColor, _colorType);
		}

		/// <summary>
		/// Adds language newIndex, copied from refIndex (-1: none), to this component and its children.
		/// </summary>
		public void CreateLanguage(int newIndex, int refIndex, string fontName)
		{
			OnCreateLanguage(newIndex, refIndex, fontName);
			foreach (BaseComponent c in _components)
				c.CreateLanguage(newIndex, refIndex, fontName);
		}

		protected virtual void OnCreateLanguage(int newIndex, int refIndex, string fontName)
		{
		}

		/// <summary>
		/// Adds the image IDs this component itself uses (not its children's) to output.
		/// </summary>
		public virtual void GetRefImageID(ArrayList output)
		{
		}

		/// <summary>
		/// Points the component and its children from image oldID to newID.
		/// </summary>
		public virtual void ChangeImageID(string oldID, string newID)
		{
			foreach (BaseComponent c in _components)
				c.ChangeImageID(oldID, newID);
		}

		/// <summary>
		/// Adds this component's own matches to outputList; callers walk the children.
		/// </summary>
		public virtual void Search(SearchArgument e, ArrayList outputList)
		{
		}

		/// <summary>
		/// Returns the public property name when its type fits type, else null.
		/// </summary>
		public object GetProperty(string name, Type type)
		{
			PropertyInfo pi = GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
			if (pi == null || !pi.CanRead || !type.IsAssignableFrom(pi.PropertyType))
				return null;
			return pi.GetValue(this, null);
		}

		/// <summary>
		/// Sets the public properties named by the keys of table, e.g. toolbox defaults; colours are
		/// hexadecimal ARGB text. Keys that name no writable property are left to derived classes.
		/// </summary>
		public virtual void SetProperty(Hashtable table)
		{
			foreach (DictionaryEntry item in table)
			{
				PropertyInfo pi = GetType().GetProperty(item.Key.ToString(), BindingFlags.Public | BindingFlags.Instance);
				if (pi == null || !pi.CanWrite || item.Value == null)
					continue;
				object value = item.Value;
				if (pi.PropertyType == typeof(Color) && value is string)
					value = Color.FromArgb(Convert.ToInt32((string)value, 16));
				else if (pi.PropertyType.IsEnum && value is string)
					value = Enum.Parse(pi.PropertyType, (string)value, true);
				else if (!pi.PropertyType.IsInstanceOfType(value))
					value = Convert.ChangeType(value, pi.PropertyType);
				pi.SetValue(this, value, null);
			}
		}
		#endregion

		#region Memento
		/// <summary>
		/// Snapshot of location, size, name and vector values, for undo and redo.
		/// </summary>
		public object CreateMemento()
		{
			object m = AllocateMemento();
			FillMemento(m);
			return m;
		}

		protected virtual object AllocateMemento()
		{
			return new BaseComponentMemento();
		}

		protected virtual void FillMemento(object value)
		{
			BaseComponentMemento m = value as BaseComponentMemento;
			if (m == null)
				return;
			m.Location = new Point(Left, Top);
			m.Size = new Size(Width, Height);
			m.Name = _Name;
			m.VectorX = _vectorX;
			m.VectorY = _vectorY;
			m.VectorWidth = _vectorWidth;
			m.VectorHeight = _vectorHeight;
		}

		public virtual void SetMemento(object memento)
		{
			BaseComponentMemento m = memento as BaseComponentMemento;
			if (m == null)
				return;
			Left = m.Location.X;
			Top = m.Location.Y;
			Width = m.Size.Width;
			Height = m.Size.Height;
			Name = m.Name;
			_vectorX = m.VectorX;
			_vectorY = m.VectorY;
			_vectorWidth = m.VectorWidth;
			_vectorHeight = m.VectorHeight;
		}
		#endregion

		#region 儲存與載入
		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			OnSaveToStream(writer, (ComponentPersistentArgs)args);
		}

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			OnLoadFromStream(reader, (ComponentPersistentArgs)args);
		}

		/// <summary>
		/// Writes the base data; children are saved on their own by PersistentHelper.
		/// </summary>
		protected virtual void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			writer.Write(VERSION);
			writer.Write(_Name);
			writer.Write(_guid);
			writer.Write(_Location);
			writer.Write(_Size);
			writer.Write(_explain);
			writer.Write(_locked);
			writer.Write(_backColor);
			writer.Write((int)_colorType);
		}

		/// <summary>
		/// Reads what OnSaveToStream wrote. A Guid already held by the host (a pasted or copied
		/// component) is replaced by a new one.
		/// </summary>
		protected virtual void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			reader.ReadInt32();
			_Name = reader.ReadString();
			_guid = reader.ReadGuid();
			if (args != null && args.Host != null && args.Host.GetComponent(_guid) != null)
				_guid = Guid.NewGuid();
			_Location = reader.ReadPoint();
			_Size = reader.ReadSize();
			_explain = reader.ReadString();
			_locked = reader.ReadBoolean();
			_backColor = reader.ReadColor();
			_colorType = (HmiColorType)reader.ReadInt32();
		}
		#endregion
	}
}
