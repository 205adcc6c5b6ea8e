using System.Resources;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Error message whose text is the MessageText resource of the given key, with the name of
	/// the object at fault put in for {0}.
	/// </summary>
	public class ErrorMsg : ErrorMessage
	{
		public ErrorMsg(string key, string name) : base(GetText(key, name))
		{
		}

		private static string GetText(string key, string name)
		{
			string format = null;
			IResourceService rs = (IResourceService)ServiceManager.GetService("ResourceService");
			if (rs != null)
			{
				ResourceManager rm = rs.CreateResourceManager("MessageText");
				format = rm.GetString(key);
			}
			// Without a text for the key, the key itself says what went wrong.
			if (format == null) format = key + ": {0}";
			return string.Format(format, name);
		}
	}
}
