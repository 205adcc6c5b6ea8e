using System.ComponentModel;
using System.Resources;
using DevExpress.XtraEditors.Controls;

using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio {
	/// <summary>
	/// Editor localizer that reads its strings from the resource service.
	/// </summary>
	public class ResLocalizer : Localizer {
		#region Privates
		private ResourceManager _manager;
		private string _langID;
		#endregion

		public ResLocalizer(string languageID) : base() {
			_langID = languageID;
			// Created once here; later changes to the resource service are not picked up.
			_manager = this.CreateResourceManager();
		}

		#region Properties
		/// <summary>
		/// The resource manager, which is used to retrieve all string resources.
		/// </summary>
		protected virtual ResourceManager Manager {
			get { return _manager; }
		}
		/// <summary>
		/// Gets the localizer's language.
		/// </summary>
		public override string Language {
			get { return _langID; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Creates a resource manager, which is used to retrieve all the localizable strings.
		/// </summary>
		/// <returns>The created resource manager.</returns>
		protected virtual ResourceManager CreateResourceManager() {
			IResourceService service = (IResourceService)ServiceManager.GetService("ResourceService");
			return service.CreateResourceManager("LocalizationRes");
		}
		#endregion

		public override string GetLocalizedString(StringId id) {
			// StringId.None has no resource entry and always maps to an empty string.
			if(id == StringId.None) return "";
			// Resource keys follow the enum names, e.g. StringId.None would be "StringId.None".
			string resName = "StringId." + id.ToString();
			string res = Manager.GetString(resName);
			// A missing resource yields an empty string rather than null.
			if(res == null) res ="";
			return res;
		}
	}
}
