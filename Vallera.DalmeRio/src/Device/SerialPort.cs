/*
 * Describes a serial port read from a Port XML element: its name, index, interface strings, speeds
 * and special keys. LoadFromXml expects the reader to sit on the opening Port element and checks
 * that its Type attribute names this object's class exactly. It then reads child elements until
 * the closing Port tag. Speeds and HardwareInterface return new arrays built from the lists filled
 * there. SpecialExist matches keys case-insensitively by upper-casing both sides.
 */
using System;
using System.Collections;
using System.Xml;


namespace Vallera.DalmeRio.Device
{
	/// <summary>
	/// 串列埠
	/// </summary>
	public class SerialPort : AbstractPort
	{

		private ArrayList _Speeds=new ArrayList();
		private ArrayList _Interface=new ArrayList();
		private string _Name = "SerialPort";
		/// <summary>
		/// Stays null until a Special element is read, so a port without one reports no special
		/// keys.
		/// </summary>
		private Hashtable _specialTable=null;
		
		private int _index;

        /// <summary>
        /// Initializes a new instance of the <see cref="SerialPort"/> class.
        /// </summary>
		public SerialPort()
		{
		}

		public override PortType PortType
		{
			get
			{
				return PortType.SerialPort;
			}
		}

		public override int TypeID
		{
			get
			{
				return 1;
			}
		}

		public override int[] Speeds
		{
			get
			{
				return (int[])_Speeds.ToArray( typeof(int) );
			}
		}

		public override string[] HardwareInterface
		{
			get
			{
				return (string[])_Interface.ToArray( typeof(string) );
			}
		}

		public override string Name
		{
			get
			{
				return _Name;
			}
		}

		public override int Index
		{
			get
			{
				return _index;
			}
		}
        /// <summary>
        /// 由XML來建立Port物件
        /// </summary>
        /// <param name="reader">The reader.</param>
		protected override void LoadFromXml(XmlTextReader reader)
		{
			if(reader.Name != "Port")throw new Exception("讀取Xml格式錯誤!");
			_Name = reader["Name"];
			string s = reader["Type"];
			// Compared with the runtime type's full name, so an instance of a subclass needs XML
			// naming that subclass.
			if(s != this.GetType().FullName)throw new Exception("Port Type錯誤!");

			while(reader.Read())
			{
				if( reader.Name == "Port" && reader.NodeType == XmlNodeType.EndElement )
				{
					break;
				}
				
				if( reader.NodeType != XmlNodeType.EndElement )
				{
					switch(reader.Name)
					{
						case "Interface":
							_Interface.Add( reader.ReadString() );
							break;
						case "Speed":
							// Convert.ToInt32 throws on text that is not a number.
							_Speeds.Add( Convert.ToInt32( reader.ReadString() ) );
							break;
						case "Index":
							_index = Convert.ToInt32( reader.ReadString() );
							break;
						case "Special":
							if(_specialTable == null) _specialTable = new Hashtable();
							// Keys are stored upper-cased with null values; a repeated Special
							// value makes Hashtable.Add throw.
							_specialTable.Add( reader.ReadString().ToUpper() , null);
							break;
					}
				}				
			}
		}

        /// <summary>
        /// Returns a <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
        /// </returns>
		public override string ToString()
		{
			return _Name;
		}

		#region 
		public override bool SpecialExist(string key)
		{
			if(_specialTable == null) return false;
			return _specialTable.ContainsKey( key.ToUpper() );
		}
		#endregion
	}
}
