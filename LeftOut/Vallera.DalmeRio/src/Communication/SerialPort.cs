/*
 * Describes a serial port read from an XML Port element: its name, the interfaces and speeds it
 * offers, and an index, all filled in when AbstractPort.Create hands over the reader.
 */
using System;
using System.Xml;
using System.Collections;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Communication
{
	/// <summary>
	/// 序列埠
	/// </summary>
	public class SerialPort : AbstractPort
	{
		#region &&成員變數&&
		private ArrayList	_Speeds		= new ArrayList();
		private ArrayList	_Interface	= new ArrayList();

		private string		_Name	= "SerialPort";
		private int			_index	= 0;
		#endregion

		#region 建商及解構函式
		public SerialPort()
		{

		}
		#endregion

		#region &&屬性存取程式區&&
		public override PortType PortType
		{
			get	{	return PortType.SerialPort;		}
		}
		public override int TypeID
		{
			get	{	return 0x00000001;	}
		}
		public override int[] Speeds
		{
			get	{	return (int[])_Speeds.ToArray(typeof(int));	}
		}
		public override String[] HardwareInterface
		{
			get	{	return (string[])_Interface.ToArray(typeof(string));	}
		}
		public override string Name
		{
			get	{	return _Name;	}
		}	
		public override int Index
		{
			get	{	return _index;	}
		}
		#endregion

		protected override void LoadFromXml(XmlTextReader reader)
		{
			if (reader.Name != "Port")
				throw new Exception("讀取Xml格式錯誤!");
			_Name		=	reader["Name"];
			// The Type attribute must equal this class's full name exactly, so an
			// assembly-qualified name that Type.GetType accepted would still throw here.
			if (reader["Type"] != this.GetType().FullName)
				throw new Exception("Port Type錯誤!");

			// Reads child elements until the closing Port tag and leaves the reader there for the
			// caller's loop; Interface and Speed may repeat and pile up in document order, Index
			// keeps the last value read, and other elements are ignored.
			while (reader.Read())
			{
				if (reader.Name == "Port" && reader.NodeType == XmlNodeType.EndElement)
					return;
				else if (reader.NodeType != XmlNodeType.EndElement)
				{
					switch(reader.Name)
					{
						case "Interface":
							_Interface.Add(reader.ReadString());
							break;
						
						case "Speed":
							// Convert.ToInt32 throws on text that is not an integer.
							_Speeds.Add(Convert.ToInt32(reader.ReadString()));
							break;
						case "Index":
							_index = Convert.ToInt32(reader.ReadString());
							break;
					}
				}
			}
		}

		public override string ToString()
		{
			return _Name;
		}
	}
}
