using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Vallera.DalmeRio.Project.GuiEditor.SipMapView.Resource
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[DebuggerNonUserCode]
	internal class ENG
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal ENG()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if(object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager temp = new ResourceManager("Vallera.DalmeRio.Project.GuiEditor.SipMapView.Resource.ENG", typeof(ENG).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get{return resourceCulture;}
			set{resourceCulture = value;}
		}

		internal static string Add
		{
			get{return ResourceManager.GetString("Add", resourceCulture);}
		}

		internal static string Comment
		{
			get{return ResourceManager.GetString("Comment", resourceCulture);}
		}

		internal static string Delete
		{
			get{return ResourceManager.GetString("Delete", resourceCulture);}
		}

		internal static string Error
		{
			get{return ResourceManager.GetString("Error", resourceCulture);}
		}

		internal static string Export
		{
			get{return ResourceManager.GetString("Export", resourceCulture);}
		}

		internal static string fdOpen_Title
		{
			get{return ResourceManager.GetString("fdOpen_Title", resourceCulture);}
		}

		internal static string Import
		{
			get{return ResourceManager.GetString("Import", resourceCulture);}
		}

		internal static string Import_Error
		{
			get{return ResourceManager.GetString("Import_Error", resourceCulture);}
		}

		internal static string Index
		{
			get{return ResourceManager.GetString("Index", resourceCulture);}
		}

		internal static string IPaddress
		{
			get{return ResourceManager.GetString("IPaddress", resourceCulture);}
		}

		internal static string PhoneNumber
		{
			get{return ResourceManager.GetString("PhoneNumber", resourceCulture);}
		}

		internal static string PhonePage
		{
			get{return ResourceManager.GetString("PhonePage", resourceCulture);}
		}

		internal static string Title
		{
			get{return ResourceManager.GetString("Title", resourceCulture);}
		}
	}
}
