/*
 * Holds a connection mode and port name, defaulting to port mode on COM1.
 */
namespace Vallera.AnalyseRPFile.Define
{
	public class ConnectStructure
	{
		public ConnectMode ConnectMode = ConnectMode.Port;
		public string Port = "COM1";
	}
}
