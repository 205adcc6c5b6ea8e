/*
 * Static string lookup through one shared ResourceManager. SetResourceManager must run before
 * GetString, because _rm starts out null.
 */
using System.Resources;

namespace Vallera.DalmeRio
{
	public class CommonString
	{
		static ResourceManager _rm ;

		private CommonString()
		{
		}

		static public string GetString(string id)
		{
			return _rm.GetString(id);
		}

        /// <summary>
        /// Sets the resource manager.
        /// </summary>
        /// <param name="rm">The rm.</param>
		static public void SetResourceManager(ResourceManager rm)
		{
			// Passing the current manager again does nothing, so its cached resources are not
			// released.
			if(_rm == rm)return;
			if(_rm != null)_rm.ReleaseAllResources();
			_rm  = rm;
		}
	}
}
