/*
 * Keyed store of actions by ActionID, built on DictionaryBase. It also keeps each action's _owner
 * pointing at the ActionService that holds it: adding sets the owner, and removing or clearing
 * sets it back to null.
 */
using System;
using System.Collections;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// Action集合
	/// </summary>
	public class ActionCollection: DictionaryBase 
	{
		ActionService _container;

		public ActionCollection(ActionService container)
		{
			_container = container;
		}

		/// <summary>
		/// Dictionary.Add runs first, so a duplicate or null ActionID throws before the action is
		/// taken out of its previous owner's collection.
		/// </summary>
		public void Add( AbstractAction value)
		{
			Dictionary.Add( value.ActionID , value );
			if(value._owner != null)value._owner.Actions.Remove(value.ActionID);
			value._owner = _container;
		}

		public bool Contains( string ActionID )
		{
			return Dictionary.Contains( ActionID );
		}

		/// <summary>
		/// Removes the specified ActionID.
		/// </summary>
		/// <param name="ActionID">The ActionID.</param>
		public void Remove( string ActionID )
		{
			AbstractAction a = (AbstractAction)Dictionary[ ActionID ];
			Dictionary.Remove( ActionID );
			a._owner = null;
		}

		public AbstractAction this[ string ActionID]
		{
			get
			{
				return (AbstractAction)Dictionary[ ActionID ];
			}
		}

		public ICollection ActionIDs
		{
			get 
			{
				return Dictionary.Keys;
			}
		}

		public ICollection Actions
		{
			get 
			{
				return Dictionary.Values;
			}
		}
		
		/// <summary>
		/// Owners are reset before base.OnClear runs, while the values are still in Dictionary to
		/// be walked.
		/// </summary>
		protected override void OnClear()
		{			
			foreach( AbstractAction a in Dictionary.Values)
			{
				a._owner = null;
			}
			base.OnClear ();
		}
	}
}
