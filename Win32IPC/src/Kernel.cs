namespace Win32
{
	/// <summary>
	/// kernel32 functions used by the mail slot classes and their callers.
	/// </summary>
	public class Kernel
	{
		/// <summary>
		/// Win32 API: GetMailslotInfo, the maximum message size, the size of the next message
		/// (-1 when none is waiting), the number of waiting messages and the read timeout.
		/// </summary>
		/// <returns>0 is failed</returns>
		[System.Runtime.InteropServices.DllImport("kernel32")]
		public static extern int GetMailslotInfo(System.IntPtr hMailslot, ref int lpMaxMessageSize, ref int lpNextSize, ref int lpMessageCount, ref int lpReadTimeout);

		/// <summary>
		/// Win32 API: CloseHandle
		/// </summary>
		/// <returns>0 is failed</returns>
		[System.Runtime.InteropServices.DllImport("kernel32")]
		public static extern int CloseHandle(System.IntPtr hObject);

		/// <summary>
		/// Win32 API: GetTickCount, milliseconds since the system started.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32")]
		public static extern int GetTickCount();
	}
}
