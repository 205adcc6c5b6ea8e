/*
 * Keeps project-wide settings, mostly those for downloading a project to an HMI, and notifies
 * subscribers when download-related properties change. Each such setter stores the value and
 * raises PropertyChanged with a name and the new value only when the value differs, so assigning
 * the same value twice fires one event. The public fields further down, such as the passwords,
 * buzzer and backlight timer, raise no event when written.
 */
using System;

namespace Vallera.DalmeRio.Project
{
	public class ProjectSettingManager : AbstractManager
	{
		#region Fields
		/// <summary>
		/// This is the backing delegate for PropertyChanged; it stays null until a handler is
		/// added, which is why every setter checks it.
		/// </summary>
		private PropertyChangingEventHandler		EVENT_PROPERTYCHANGING;
		/// <summary>
		/// It is set at construction to the current local time in the current culture's default
		/// format, so the text depends on the machine's culture.
		/// </summary>
		public  String								CreationDateTime = null;
        private DownloadTarget                      _downloadTarget;
        private HmiConnectionType                   _hmiConnectionType = HmiConnectionType.ETH;
        private String                              _hmiDownloadIP = "0.0.0.0";
        private String                              _usbDownloadFilename = "";
        private Boolean                             _downloadRuntimeFolder;
        private Boolean                             _downloadFontFolder;
		#endregion

		public ProjectSettingManager( IProject project) : base(project)
		{
			CreationDateTime = System.DateTime.Now.ToString();
		}

		#region Properties
		public DownloadTarget DownloadTarget
		{
			get
			{
				return _downloadTarget;
			}

			set
			{
				if ( _downloadTarget != value )
				{
					_downloadTarget = value;
					if ( EVENT_PROPERTYCHANGING != null )
						EVENT_PROPERTYCHANGING(this, "DownloadTarget", value);
				}
			}
		}
		public HmiConnectionType HmiConnectionType
		{
			get
			{
				return _hmiConnectionType;
			}

			set
			{
				if ( _hmiConnectionType != value )
				{
					_hmiConnectionType = value;
					if ( EVENT_PROPERTYCHANGING != null )
						EVENT_PROPERTYCHANGING(this, "HmiConnectionType", value);
				}
			}
		}
		public String HmiDownloadIP
		{
			get
			{
				return _hmiDownloadIP;
			}

			set
			{
				// Strings compare by value, so reassigning identical text raises no event.
				if ( _hmiDownloadIP != value )
				{
					_hmiDownloadIP = value;
					if ( EVENT_PROPERTYCHANGING != null )
						EVENT_PROPERTYCHANGING(this, "HmiDownloadIP", value);
				}
			}
		}

 		public string UsbDownloadFilename
 		{
 			get
 			{
 				return _usbDownloadFilename;
 			}
 
 			set
 			{
 				if ( _usbDownloadFilename != value )
 				{
 					_usbDownloadFilename = value;
 					// Listeners see this property's change under the name UsbDownloadPath.
 					if ( EVENT_PROPERTYCHANGING != null )
 						EVENT_PROPERTYCHANGING(this, "UsbDownloadPath", value);
 				}
 			}
 		}

		public Boolean DownloadRuntimeFolder
		{
			get
			{
				return _downloadRuntimeFolder;
			}

			set
			{
				if ( _downloadRuntimeFolder != value )
				{
					_downloadRuntimeFolder = value;
					if ( EVENT_PROPERTYCHANGING != null )
						EVENT_PROPERTYCHANGING(this, "DownloadRuntimeFolder", value);
				}
			}
		}

		public Boolean DownloadFontFolder
		{
			get
			{
				return _downloadFontFolder;
			}

			set
			{
				if ( _downloadFontFolder != value )
				{
					_downloadFontFolder = value;
					if ( EVENT_PROPERTYCHANGING != null )
						EVENT_PROPERTYCHANGING(this, "DownloadFontFolder", value);
				}
			}
		}

		/// <summary>
		/// Adding or removing a handler only combines it into, or removes it from, the backing
		/// delegate; handlers run in the order they were added.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanged
		{
			add
			{
				EVENT_PROPERTYCHANGING += value;
			}
			remove
			{
				EVENT_PROPERTYCHANGING -= value;
			}
		}
		#endregion

        //在專案屬性中使用的一些參數
        
        public String ProjectDescribe = "";
        public String CustomerVersion = "1.0.0";
        public int InitialScreen;
        public int HmiModel;
        public int HmiStation;

        public String OpenPassword = "";
        public Boolean UseOpenPassword;
        public Boolean Buzzer = true;
        public int BackLightTimer = 10;
        public int RotationAngle;

        public String ControlPassword = "";
        public Boolean UseControlPassword;
        
        private Boolean _downloadProjectFolder = true;
        private Boolean _downloadControlPanel;


        /// <summary>
        /// Unlike the public fields around them, this property and DownloadControlPanel notify
        /// PropertyChanged on change.
        /// </summary>
        public Boolean DownloadProjectFolder
        {
            get { return _downloadProjectFolder; }
            set {
                if (_downloadProjectFolder != value)
                {
                    _downloadProjectFolder = value;
                    if (EVENT_PROPERTYCHANGING != null)
                        EVENT_PROPERTYCHANGING(this, "DownloadProjectFolder", value);
                }
            }
        }

        public Boolean DownloadControlPanel
        {
            get { return _downloadControlPanel; }
            set {
                if (_downloadControlPanel != value)
                {
                    _downloadControlPanel = value;
                    if (EVENT_PROPERTYCHANGING != null)
                        EVENT_PROPERTYCHANGING(this, "DownloadControlPanel", value);
                }
            }
        }
	}
    
}
