/*
 * Wraps one controller entry described in XML and builds the real controller driver only when a
 * caller first needs it. LoadInformat fills the descriptive fields from the XML reader. Those
 * fields are answered directly. Every other member loads the driver assembly through the private
 * Controller property and forwards the call to it. So ID, DllFile and ClassName must be read
 * before any forwarded member is used, because they are the constructor's inputs.
 */
using System;
using System.Reflection;
using System.Data;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Vallera.DalmeRio.Device
{
	public class ControllerProxy:IController
	{
		private AbstractController	_controller;
		private int					_plcID;
		string						_company;
		string						_model;
		private	string				_informationFile;
		private string				_className;
		private	string				_dllFile;
		private string				_describeResID;
		private	bool				_isHMI;
		private CommNature			_commNature;
		private string				_driver = "";
		private string				_special = "";
		private ConnectType			_connectType = ConnectType.SerialPort;

		public ControllerProxy()
		{}

		/// <summary>
		/// Reads child elements until the closing Information tag. ReadString takes each element's
		/// text. Names not listed, including whitespace nodes with an empty name, fall to the
		/// default case and are ignored.
		/// </summary>
		public virtual void LoadInformat(XmlTextReader reader)
		{
			while(reader.Read())
			{
				// Closing tags of the child elements are skipped. Only the matching Information
				// end stops the loop, so the reader is left positioned on it for the caller.
				if (reader.NodeType == XmlNodeType.EndElement)
				{
					if (reader.Name == "Information")
					{
						break;
					}
					continue;
				}
				switch(reader.Name)
				{
					case "ID":
						_plcID = Convert.ToInt32(reader.ReadString());
						break;
					case "Company":
						_company = reader.ReadString();
						break;
					case "Model":
						_model = reader.ReadString();
						break;
					case "File":
						_informationFile = reader.ReadString();
						break;
					case "DllFile":
						_dllFile = reader.ReadString();
						break;
					case "ClassName":
						_className = reader.ReadString();
						break;
					case "Driver":
						_driver = reader.ReadString();
						break;
					case "IsHMI":
						_isHMI = Convert.ToBoolean(reader.ReadString());
						break;
					case "ConnectType":
						// The false argument makes parsing case-sensitive, so the text must match
						// a member name exactly, such as Ethernet. Anything else makes Enum.Parse
						// throw.
						_connectType = (ConnectType)Enum.Parse(
							typeof(ConnectType), reader.ReadString(),false);
						break;
					case "CommNature":
						_commNature = (CommNature)
							Enum.Parse(typeof(CommNature), reader.ReadString(),false);
						break;
					case "Special":
						_special = reader.ReadString();
						break;
					case "DescribeResID":
						_describeResID = reader.ReadString();
						// An empty element is stored as null, so DescribeResID reports only null
						// for "no resource".
						if (_describeResID == "")
						{
							_describeResID = null;
						}
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Used as the display text, for example "Company - Model" built from the two XML values.
		/// </summary>
		public override string ToString()
		{
			return _company + " - " + _model;
		}

		#region IController Members

		public int ControllerID
		{
			get 
			{
				return _plcID;
			}
		}

		public string Company
		{
			get 
			{
				return _company;
			}
		}

		public string ModelName
		{
			get 
			{
				return _model;
			}
		}

		/// <summary>
		/// Creates the driver once and caches it in _controller. The DLL path is resolved against
		/// the application start folder. The named type is constructed with the ID, company, model
		/// and information file in that order. The as cast gives null when the created object is
		/// not an AbstractController.
		/// </summary>
		private AbstractController Controller
		{
			get
			{
				if (_controller == null)
				{
					Assembly assembly = Assembly.LoadFile(Path.Combine(Application.StartupPath, _dllFile));
					Type driverType = assembly.GetType(_className);
					object[] args = new object[]{_plcID, _company, _model, _informationFile};
					_controller = Activator.CreateInstance(driverType, args) as AbstractController;
				}
				return _controller;
			}
		}

		/// <summary>
		/// The first read of this or any other forwarding member triggers the assembly load above.
		/// </summary>
		public string ComInterface
		{
			get {return this.Controller.ComInterface;}
		}

		public int Speed
		{
			get {return this.Controller.Speed;}
		}

		public int Station
		{
			get {return this.Controller.Station;}
		}

		public int Bytes
		{
			get {return this.Controller.Bytes;}
		}

		public int StopBits
		{
			get {return this.Controller.StopBits;}
		}

		public int Parity
		{
			get {return this.Controller.Parity;}
		}

		public int[] SupportDataType
		{
			get {return this.Controller.SupportDataType;}
		}

		public string Driver
		{
			get {return _driver;}
		}

		public bool IsHMI
		{
			get {return _isHMI;}
		}

		public ConnectType ConnectType
		{
			get {return _connectType;}
		}

		public CommNature CommNature
		{
			get {return _commNature;}
		}

		public byte[] IP
		{
			get {return this.Controller.IP;}
		}

		public int PortNo
		{
			get {return this.Controller.PortNo;}
		}

		public string Special
		{
			get {return _special;}
		}

		public string DescribeResID
		{
			get {return _describeResID;}
		}

		/// <summary>
		/// Returns null for every key; no expanded properties are kept here.
		/// </summary>
		public object GetExpandProperty(string key)
		{
			return null;
		}

		public IMemoryDevice GetMemoryDevice(int id)
		{
			return this.Controller.GetMemoryDevice(id);
		}

		public IMemoryDevice[] SupportMemoryDevice()
		{
			return this.Controller.SupportMemoryDevice();
		}

		/// <summary>
		/// These two overloads are explicit implementations, reachable only through an IController
		/// reference, unlike the public parameterless overload.
		/// </summary>
		IMemoryDevice[] IController.SupportMemoryDevice(int type)
		{
			return this.Controller.SupportMemoryDevice(type);
		}

		IMemoryDevice[] IController.SupportMemoryDevice(int[] type)
		{
			return this.Controller.SupportMemoryDevice(type);
		}

		public string ConvertToString(PlcAddress address)
		{
			return this.Controller.ConvertToString(address);
		}

		public bool ConvertToPlcAddress(string symbol,int type,int length,ref PlcAddress output)
		{
			return this.Controller.ConvertToPlcAddress(symbol,type,length,ref output);
		}

		public PlcAddress GetNextElement(PlcAddress address)
		{
			return this.Controller.GetNextElement(address);
		}

		#endregion

		#region Best Map Use Interface

		public void BuildBestCommunication(ArrayList list,DataTable table)
		{
			this.Controller.BuildBestCommunication(list,table);
		}

		#endregion

		#region Address Dialog
		/// <summary>
		/// The address is passed by ref, so the driver's dialog can replace the caller's value.
		/// </summary>
		public DialogResult ShowDialog(IWin32Window owner,int type,ref PlcAddress address)
		{
			return this.Controller.ShowDialog(owner,type,ref address);
		}
		#endregion

		#region Memory Panel
		public IMemDevicePanel GetMemDevicePanel()
		{
			return this.Controller.GetMemDevicePanel();
		}
		#endregion

		#region Device Setting
		public IDeviceSetting GetDreviceSetting(IDeviceSetting id)
		{
			return this.Controller.GetDreviceSetting(id);
		}
		#endregion
	}
}
