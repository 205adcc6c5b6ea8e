/*
 * Enumerations naming a controller's link type, address number base, and communication role.
 */
using System;

namespace Vallera.DalmeRio.Device
{
	public enum ConnectType{Unknown,SerialPort,Ethernet};
	public enum AddressFormats{Decimal ,Octal ,Hexadecimal};
	public enum CommNature{Server,Client};
}
