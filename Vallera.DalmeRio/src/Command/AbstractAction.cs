using System;
using System.Collections;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// 行動的基底類別
	/// <remarks>ActionService creates each action from ActionList.xml with its id; the linked
	/// menu items and buttons follow every state the action is given.</remarks>
	/// </summary>
	public abstract class AbstractAction : IAction, IRedrawAllContent
	{
		/// <summary>The ActionService that holds this action; kept by ActionCollection.</summary>
		internal ActionService _owner;
		/// <summary>Keys of the caption and hint in the ActionService's string table.</summary>
		public string resCaptionID;
		public string resHintID;

		private string _actionID;
		private ArrayList _links = new ArrayList();
		private bool _enabled = true;
		private bool _checked;
		private bool _radioCheck;
		private bool _visible = true;
		private string _caption = "";
		private string _hint = "";
		private int _imageIndex = -1;
		private object _editValue;

		public event EventHandler EnableChanged;
		public event EventHandler CaptionChanged;
		public event EventHandler CheckedChanged;
		public event EventHandler HintChanged;
		public event EventHandler EditValueChanged;

		public AbstractAction(string actionID)
		{
			_actionID = actionID;
		}

		public abstract void Run(object param);

		/// <summary>
		/// Sets Enabled, Checked and the like from the current workbench; the base has no state
		/// to read.
		/// </summary>
		public virtual void UpdateState()
		{
		}

		public ActionService Owner
		{
			get { return _owner; }
		}

		public string ActionID
		{
			get { return _actionID; }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				bool changed = _enabled != value;
				_enabled = value;
				foreach(IActionLink link in _links)
					link.OnEnabledChanged(value);
				if(changed && EnableChanged != null)
					EnableChanged(this, EventArgs.Empty);
			}
		}

		public bool Checked
		{
			get { return _checked; }
			set
			{
				bool changed = _checked != value;
				_checked = value;
				foreach(IActionLink link in _links)
					link.OnCheckedChanged(value);
				if(changed && CheckedChanged != null)
					CheckedChanged(this, EventArgs.Empty);
			}
		}

		public bool RadioCheck
		{
			get { return _radioCheck; }
			set
			{
				_radioCheck = value;
				foreach(IActionLink link in _links)
					link.OnRadioCheckChanged(value);
			}
		}

		public bool Visible
		{
			get { return _visible; }
			set
			{
				_visible = value;
				foreach(IActionLink link in _links)
					link.OnVisibleChanged(value);
			}
		}

		public string Caption
		{
			get { return _caption; }
			set
			{
				bool changed = _caption != value;
				_caption = value;
				foreach(IActionLink link in _links)
					link.OnCaptionChanged(value);
				if(changed && CaptionChanged != null)
					CaptionChanged(this, EventArgs.Empty);
			}
		}

		public string Hint
		{
			get { return _hint; }
			set
			{
				bool changed = _hint != value;
				_hint = value;
				foreach(IActionLink link in _links)
					link.OnHintChanged(value);
				if(changed && HintChanged != null)
					HintChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>Index into the ActionService's ImageList; -1 for no image.</summary>
		public int ImageIndex
		{
			get { return _imageIndex; }
			set
			{
				_imageIndex = value;
				foreach(IActionLink link in _links)
					link.OnImageIndexChanged(value);
			}
		}

		/// <summary>
		/// Every assignment, even of the same value, calls OnEditValueChanged.
		/// </summary>
		public object EditValue
		{
			get { return _editValue; }
			set
			{
				_editValue = value;
				OnEditValueChanged();
			}
		}

		/// <summary>
		/// Passes EditValue to the links and raises EditValueChanged; overrides act on the value
		/// first and then call the base.
		/// </summary>
		protected virtual void OnEditValueChanged()
		{
			foreach(IActionLink link in _links)
				link.OnEditValueChanged(_editValue);
			if(EditValueChanged != null)
				EditValueChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Pad actions hook the pad's visibility event here; other actions have no pad.
		/// </summary>
		public virtual void AddEventHandler_VisibleChanged(DevExpress.XtraBars.Docking.VisibilityChangedEventHandler e)
		{
		}

		/// <summary>
		/// The link takes the action's current state at once.
		/// </summary>
		public void AddLink(IActionLink link)
		{
			_links.Add(link);
			link.OnInitial(this);
		}

		public void RemoveLink(IActionLink link)
		{
			_links.Remove(link);
		}

		public void ClearAllLinks()
		{
			_links.Clear();
		}

		/// <summary>
		/// Returns the link that drives the given menu item or button, or null.
		/// </summary>
		public IActionLink GetActionLink(object component)
		{
			foreach(IActionLink link in _links)
			{
				if(link.Component == component)
					return link;
			}
			return null;
		}

		/// <summary>
		/// Called by ActionService when its ImageList changed, so the links redraw the image.
		/// </summary>
		public void OnImageListChanged()
		{
			foreach(IActionLink link in _links)
				link.OnImageIndexChanged(_imageIndex);
		}

		/// <summary>
		/// Reloads Caption and Hint in the current language from the owner's string table; a key
		/// with no text keeps the text from ActionList.xml.
		/// </summary>
		public void RedrawAllContent()
		{
			if(_owner == null || _owner.ResourceManager == null)
				return;
			string text;
			if(resCaptionID != null && resCaptionID != "")
			{
				text = _owner.ResourceManager.GetString(resCaptionID);
				if(text != null)
					Caption = text;
			}
			if(resHintID != null && resHintID != "")
			{
				text = _owner.ResourceManager.GetString(resHintID);
				if(text != null)
					Hint = text;
			}
		}
	}
}
