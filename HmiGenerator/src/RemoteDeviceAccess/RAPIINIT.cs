using System;
using System.Runtime.InteropServices;

namespace RemoteDeviceAccess
{
	/// <summary>
	/// Argument of CeRapiInitEx: cbsize must hold the structure size; after the call hrRapiInit is 0
	/// when the link to the panel is up.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct RAPIINIT
	{
		public int cbsize;
		public IntPtr heRapiInit;
		public uint hrRapiInit;
	}
}
