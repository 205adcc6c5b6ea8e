/*
 * Holds the application's actions, a shared 20x20 ImageList for their icons, and the resource path
 * for their localized text. LoadActionList reads an XML action list. For each Action element,
 * BuildAction loads the named class by reflection from the given DLL or the entry assembly,
 * creates it with its id, and appends any embedded image to the ImageList. The action is then
 * configured from the element's attributes and added to the collection. RedrawAllContent builds a
 * ResourceManager from the stored path through the ResourceService and tells every action to
 * redraw, while UpdateState asks each action to refresh its state.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;

using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Service
{
	/// <summary>
	/// Action服務
	/// </summary>
	public class ActionService: AbstractService , IRedrawAllContent
	{
		private ActionCollection _Actions;		
		private ImageList _ImageList;
		/// <summary>
		/// Replaced on every RedrawAllContent call, and null until the first one.
		/// </summary>
		internal System.Resources.ResourceManager ResourceManager;
		private string _resPath = "";

		public ActionService()
		{
			_Actions = new ActionCollection(this);
			_ImageList = new  ImageList();			
			_ImageList.ImageSize = new Size(20, 20);
		}

		public AbstractAction this[ string actionID]
		{
			get
			{
				return Actions[actionID];
			}
		}
		
		public ActionCollection Actions
		{
			get 
			{ 
				return _Actions; 
			}
		}

		/// <summary>
		/// imageList
		/// </summary>
		public ImageList ImageList
		{
			get
			{
				return _ImageList;
			}
		}

		/// <summary>
		/// Called when [image list changed].
		/// </summary>
		protected void OnImageListChanged()
		{
			foreach(AbstractAction a in Actions)
			{
				a.OnImageListChanged();
			}
		}

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="actionID">The action ID.</param>
		/// <param name="param">The param.</param>
		public void ExecuteAction(string actionID , object param)
		{
			Actions[actionID].Run( param );
		}

        /// <summary>
        /// 建立Action的事件
        /// </summary>
        /// <param name="actionID">The action ID.</param>
        /// <param name="dll">The dll.</param>
        /// <param name="className">Name of the class.</param>
        /// <param name="ImageName">Name of the image.</param>
        /// <returns></returns>
		private AbstractAction BuildAction(string actionID , string dll , string className , string ImageName)
		{
			System.IO.Stream stream=null;
			
			Type type;
			// An empty dll string selects the entry assembly. Otherwise dll goes to
			// Assembly.LoadFile, which needs an absolute path.
			if(dll!="")
			{
				Assembly assembly = Assembly.LoadFile(dll);
				type = assembly.GetType(className);
				if(!string.IsNullOrEmpty(ImageName))
					stream = assembly.GetManifestResourceStream(ImageName);
			}
			else
			{
				type = Assembly.GetEntryAssembly().GetType(className);
				if(!string.IsNullOrEmpty(ImageName))
					stream = Assembly.GetEntryAssembly().GetManifestResourceStream(ImageName);
			}

			// The action type needs a constructor that takes the id string, which CreateInstance
			// finds by the argument list.
			AbstractAction a = (AbstractAction)Activator.CreateInstance(type , new object[]{ actionID });
			
            if (_ImageList != null && stream != null)
			{
				Bitmap image = (Bitmap)Image.FromStream( stream );
				// Magenta pixels become transparent in the icon.
				image.MakeTransparent( Color.FromArgb(255 ,0 , 255) );
				_ImageList.Images.Add( image );

				// The image was just appended, so it has the last index; for example, the fifth
				// image gets index 4.
				a.ImageIndex = _ImageList.Images.Count -1;
				stream.Close();
			}
			return a;
		}

        /// <summary>
        /// Loads the action list.
        /// </summary>
        /// <param name="s">The s.</param>
		public void LoadActionList(Stream s)
		{
			XmlTextReader reader = new XmlTextReader(s);
			reader.XmlResolver = null;
			AbstractAction action = null;

			string actionID , dll , className , imageName;

			while(reader.Read())
			{
				// Reading stops at the closing ActionList tag.
				if( reader.Name == "ActionList" && reader.NodeType == XmlNodeType.EndElement)
					break;

				if(reader.NodeType == XmlNodeType.Element)
				{
					switch( reader.Name )
					{
						case "ActionList":
							// The resource attribute is stored for RedrawAllContent, which turns
							// it into a ResourceManager.
							_resPath = reader["resource"];
							break;
                        case "Action":
                            actionID = reader["id"];
                            dll = reader["dll"];
                            className = reader["class"];
                            imageName = reader["Image"];
                            action = BuildAction(actionID, dll, className, imageName);

                            action.Caption = reader["Caption"];
                            action.Hint = reader["Hint"];
                            //將語言資源用的各個capl/hint存起來
                            action.resCaptionID = reader["resCaptionID"];
                            action.resHintID = reader["resHintID"];
                            // Convert.ToBoolean returns false for a missing attribute, because it
                            // gives false for null, and throws on text other than true or false in
                            // any casing.
                            action.Enabled = Convert.ToBoolean(reader["Enabled"]);
                            action.Checked = Convert.ToBoolean(reader["Checked"]);
                            action.RadioCheck = Convert.ToBoolean(reader["RadioCheck"]);

                            // Adding sets the action's owner to this service; a repeated id throws
                            // here.
                            Actions.Add(action);
                            break;
					}
				}
			}
			reader.Close();
		}


		#region IRedrawAllContent 成員
        public void UpdateState()
        {
            foreach (AbstractAction a in Actions.Actions)
            {
                a.UpdateState();
            }
        }
		#endregion

        #region IRedrawAllContent members
        /// <summary>
        /// Redraws all content.
        /// </summary>
		public void RedrawAllContent()
		{
			// ResourceService must already be registered in ServiceManager under this key.
			IResourceService _rs = (IResourceService)ServiceManager.GetService( "ResourceService" );

			ResourceManager = _rs.CreateResourceManager( _resPath );

			// Every action value is cast to IRedrawAllContent, so each one must implement it.
			foreach(IRedrawAllContent iRedraw in Actions.Actions)
			{
				iRedraw.RedrawAllContent();
			}
		}

		#endregion
	}
}
