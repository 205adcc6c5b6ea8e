/*
 * Stores controller proxies in a hashtable keyed by their integer controller ID, with typed
 * lookup, add, remove and contains wrappers; the constructor's manager is only stored.
 */
using System.Collections;

namespace Vallera.DalmeRio.Device
{
	public class ControllerCollection:Hashtable
	{
		private ControllerManager _container;

		public ControllerCollection(ControllerManager cm)
		{
			_container = cm;
		}

		public ControllerProxy this[int ControllerID]
		{
			get
			{
				return (ControllerProxy)base[ControllerID];
			}
		}

		public virtual void Add(ControllerProxy c)
		{
			// The key comes from the proxy itself, so Hashtable.Add throws on a second proxy with
			// the same ID.
			base.Add(c.ControllerID, c);
		}

		public virtual void Remove(int ControllerID)
		{
			base.Remove(ControllerID);
		}

		public virtual bool Contains(int ControllerID)
		{
			return this.ContainsKey(ControllerID);
		}
	}
}
