using System;
using System.Collections;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// 設計主體
	/// <remarks>Holds every screen and component of a project by Guid, places components into
	/// and out of their owners, and tells the pads and design windows about it.</remarks>
	/// </summary>
	public class DesignerHost
	{
		private IProject _project;
		private Hashtable _components = new Hashtable();
		private CommandHistoryList _history = new CommandHistoryList(32);
		private bool _eventEnabled = true;

		/// <summary>Raised after components were placed, with their Parent set.</summary>
		public event AddEventHandler Added;
		/// <summary>Raised before components leave their owners.</summary>
		public event RemoveEventHandler Removing;
		public event RemoveEventHandler Removed;
		public event NameChangedEventHandler NameChanged;

		public DesignerHost(IProject project)
		{
			_project = project;
		}

		public IProject Project
		{
			get { return _project; }
		}

		/// <summary>
		/// Project-level history, e.g. of deleted screens.
		/// </summary>
		public CommandHistoryList History
		{
			get { return _history; }
		}

		/// <summary>
		/// Looks up a held screen or component, at any depth; null when none has the Guid.
		/// </summary>
		public BaseComponent GetComponent(Guid guid)
		{
			return (BaseComponent)_components[guid];
		}

		/// <summary>
		/// Appends c to owner's components and holds it with its children. A null owner is for
		/// screens, which have no parent.
		/// </summary>
		public void Add(BaseComponent owner, BaseComponent c)
		{
			Add(owner, new BaseComponent[] { c });
		}

		public void Add(BaseComponent owner, BaseComponent[] list)
		{
			foreach(BaseComponent c in list)
			{
				Place(owner, c);
				Register(c);
			}
			if(_eventEnabled && Added != null)
				Added(this, list);
		}

		/// <summary>
		/// Places c at index in owner's components, so undo can restore the layer order.
		/// </summary>
		public void Insert(BaseComponent owner, BaseComponent c, int index)
		{
			Place(owner, c);
			owner.Components.Remove(c);
			owner.Components.Insert(Math.Min(index, owner.Components.Count), c);
			Register(c);
			if(_eventEnabled && Added != null)
				Added(this, new BaseComponent[] { c });
		}

		public void Remove(BaseComponent c)
		{
			Remove(new BaseComponent[] { c });
		}

		/// <summary>
		/// Takes the components out of their owners and lets go of them and their children. Parent
		/// is kept, so a command can put them back.
		/// </summary>
		public void Remove(BaseComponent[] list)
		{
			if(_eventEnabled && Removing != null)
				Removing(this, list);
			foreach(BaseComponent c in list)
			{
				if(c.Parent != null && c.Parent.Components != null)
					c.Parent.Components.Remove(c);
				Unregister(c);
			}
			if(_eventEnabled && Removed != null)
				Removed(this, list);
		}

		/// <summary>
		/// Puts the components into a new group placed on top of parent. The group's bounds are
		/// the union of theirs, and their positions become relative to the group.
		/// </summary>
		public BaseComponent Group(BaseComponent parent, BaseComponent[] list)
		{
			GroupContainer g = (_project != null) ? _project.CreateGroupContainer() : new GroupContainer();
			Remove(list);
			foreach(BaseComponent c in list)
			{
				c.Parent = g;
			}
			g.CalculateBounds();
			foreach(BaseComponent c in list)
			{
				c.Left -= g.Left;
				c.Top -= g.Top;
			}
			Add(parent, g);
			return g;
		}

		/// <summary>
		/// Removes the group and places its children on the group's owner at their absolute
		/// positions, as Cmd_Ungroup does.
		/// </summary>
		public void Ungroup(BaseComponent g)
		{
			BaseComponent owner = g.Parent;
			BaseComponent[] children = (BaseComponent[])g.Components.ToArray(typeof(BaseComponent));
			g.FreeResource();
			Remove(g);
			foreach(BaseComponent c in children)
			{
				c.Left += g.Left;
				c.Top += g.Top;
				Add(owner, c);
			}
			foreach(BaseComponent c in children)
			{
				c.Refresh();
			}
		}

		/// <summary>
		/// Marks the project as changed.
		/// </summary>
		public void OnProjectChange()
		{
			if(_project != null)
				_project.ProjectSaved = false;
		}

		/// <summary>
		/// Raises NameChanged; called when a component's Name was set.
		/// </summary>
		public void OnNameChanged(BaseComponent c)
		{
			if(_eventEnabled && NameChanged != null)
				NameChanged(this, c);
		}

		/// <summary>
		/// DisableEvent and EnabledEvent go in pairs around a load, so no event is raised per
		/// component.
		/// </summary>
		public void DisableEvent()
		{
			_eventEnabled = false;
		}

		public void EnabledEvent()
		{
			_eventEnabled = true;
		}

		private void Place(BaseComponent owner, BaseComponent c)
		{
			if(owner == null)
				return;
			// Setting Parent moves c from its former owner's components into owner's.
			if(c.Parent != owner)
				c.Parent = owner;
			if(!owner.Components.Contains(c))
				owner.Components.Add(c);
		}

		private void Register(BaseComponent c)
		{
			_components[c.Guid] = c;
			if(c.Components == null)
				return;
			foreach(BaseComponent child in c.Components)
			{
				Register(child);
			}
		}

		private void Unregister(BaseComponent c)
		{
			// A pasted copy may carry its original's Guid; only the entry of c itself goes.
			if(_components[c.Guid] == c)
				_components.Remove(c.Guid);
			if(c.Components == null)
				return;
			foreach(BaseComponent child in c.Components)
			{
				Unregister(child);
			}
		}
	}
}
