/*
 * Declares the contracts the device layer uses: a controller with its link settings and address
 * conversions, the memory devices it exposes, per-device settings that persist through streams,
 * and a panel for editing an address. ControllerProxy implements IController by forwarding to a
 * loaded driver. The other interfaces are returned from IController methods.
 */
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.IO;
using System.Xml;

namespace Vallera.DalmeRio.Device
{
	public interface IController
	{
		#region Properties
		int			ControllerID{get;}
		string		Company{get;}
		string		ModelName{get;}
		string		ComInterface{get;}
		int			Speed{get;}
		int			Station{get;}
		int			Bytes{get;}
		int			StopBits{get;}
		int			Parity{get;}
		int[]		SupportDataType{get;}
		ConnectType	ConnectType{get;}
		CommNature	CommNature{get;}
		byte[]		IP{get;}
		int			PortNo{get;}
		#endregion

		#region Methods
		/// <summary>
		/// ControllerProxy answers null for any key.
		/// </summary>
		object					GetExpandProperty(string key);
		IMemoryDevice			GetMemoryDevice(int DevID);
		IMemoryDevice[]			SupportMemoryDevice();
		IMemoryDevice[]			SupportMemoryDevice(int type);
		IMemoryDevice[]			SupportMemoryDevice(int[] type);
		string					ConvertToString(PlcAddress address);
		/// <summary>
		/// Returns success as a bool and writes the parsed address through the ref parameter.
		/// </summary>
		bool					ConvertToPlcAddress(string symbol,int type,int length,ref PlcAddress output);
		PlcAddress				GetNextElement(PlcAddress address);
		void					BuildBestCommunication(ArrayList list,DataTable table);
		/// <summary>
		/// The dialog may overwrite address through ref; the result reports how the dialog closed.
		/// </summary>
		DialogResult			ShowDialog(IWin32Window owner,int type,ref PlcAddress address);
		IMemDevicePanel			GetMemDevicePanel();
		IDeviceSetting			GetDreviceSetting(IDeviceSetting id);
		#endregion
	}

	/// <summary>
	/// A single addressable memory area of a controller, with its own symbol, data type, width and
	/// address conversions.
	/// </summary>
	public interface IMemoryDevice
	{
		string	DeviceSymbolCaption{get;}
		string	DeviceSymbol{get;}
		int		DeviceID{get;}
		int		DataType{get;}
		int		NumberOfBits{get;}
		int		Alignment{get;}
		int		Step{get;}
		int[]	SupportDataType{get;}
		bool	SupportArray{get;}

		#region Methods
		string			ConvertToString(PlcAddress address);
		bool			ConvertToPlcAddress(string symbol,int type,int length,ref PlcAddress output);
		/// <summary>
		/// Fills the device from an XML reader positioned by the caller.
		/// </summary>
		void			LoadFromXml(XmlReader reader);
		PlcAddress		GetNextElement(PlcAddress address);
		#endregion
	}

	/// <summary>
	/// Settings for one device that can be saved to and loaded from a stream, copied with CloneMe,
	/// and edited through a created control panel.
	/// </summary>
	public interface IDeviceSetting
	{
		int				DeviceID{get;}
		int				StationNo{get;set;}
		CommNature		CommNature{get;}
		void			SaveToStream(Stream s);
		void			LoadFromStream(Stream s);
		IDeviceSetting	CloneMe();
		void			DataCompiler(Stream s);
		void			UnCompiler(Stream s);
		IUiControl		CreateControlPanel();
	}

	/// <summary>
	/// A UI panel whose ControlHandle is hosted by the caller. ValidAddress checks the entered
	/// address before Address is read.
	/// </summary>
	public interface IMemDevicePanel
	{
		Control			ControlHandle{get;}
		int				RegDataType{get;set;}
		PlcAddress		Address{get;}
		string			AddressString{get;set;}
		bool			ValidAddress();
		void			RefreshData();
	}
}
