/*
 * Strongly typed access to the SipMapCheck_ENG resource strings: a ResourceManager is created on
 * first use and cached, and each Msg property looks up its key using the Culture override.
 */
using System.Reflection;
using System.Data;
using System.Resources;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Project.DataCheck.SipMapChecked
{
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	internal class SipMapCheck_ENG
	{
		/// <summary>
		/// Null until the ResourceManager property is first read, then reused by every lookup.
		/// </summary>
		private static System.Resources.ResourceManager	resourceMan;
		/// <summary>
		/// Null unless Culture is set; with a null culture, GetString uses the current UI culture.
		/// </summary>
		private static System.Globalization.CultureInfo	resourceCulture;

		internal SipMapCheck_ENG() { }

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Vallera.DalmeRio.Project.DataCheck.SipMapChecked.SipMapCheck_ENG", typeof(SipMapCheck_ENG).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}
		
		/// <summary>
		/// Each Msg property returns the string stored under the key of the same name, or null when
		/// the resource set has no such key.
		/// </summary>
		internal static string Msg0 
		{
			get {
				return ResourceManager.GetString("Msg0", resourceCulture);
			}
		}

		internal static string Msg1 
		{
			get {
				return ResourceManager.GetString("Msg1", resourceCulture);
			}
		}

		internal static string Msg2 
		{
			get {
				return ResourceManager.GetString("Msg2", resourceCulture);
			}
		}
	}

}
