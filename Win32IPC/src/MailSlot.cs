/// <summary>
/// Win32 owner and caller namespace
/// </summary>
namespace Win32.IPC
{
	/// <summary>
	/// MailSlot for interprocess communication. 
	/// </summary>
	public class MailSlot
		: System.IDisposable
	{
		/// <summary>
		/// Full mailslot path of the last slot made or opened; MakeSlot and Write both overwrite
		/// it.
		/// </summary>
		private string fPath;
		private string fPathHeadA = "\\\\";
		private string fPathHeadB = "\\mailslot\\";
		/// <summary>
		/// Handle shared by the receiving slot and the sending client; -1 means no handle is open,
		/// and every method tests against that value.
		/// </summary>
		private System.IntPtr fhSlot;

		#region win32api

		/// <summary>
		/// Win32api: CreateMailslot, create a mailslot, the Win32 API function return a file handle.  
		/// </summary>
		/// <param name="lpName">mailslot name,lpName pointer to string for mailslot name</param>
		/// <param name="nMaxMessageSize">maximum size of a message,if 0 then no limits</param>
		/// <param name="lReadTimeout">timeout before read return,in miliseconds; -1 no timeout</param>
		/// <param name="lpSecurityAttributes">lpSecurityAttributes pointer to security attributes structure</param>
		/// <returns>mailslot handle; -1 is failed</returns>
		[System.Runtime.InteropServices.DllImport("kernel32")]
		protected static extern int CreateMailslot(string lpName,int nMaxMessageSize,int lReadTimeout,System.IntPtr lpSecurityAttributes);

		/// <summary>
		/// Win32 API: CreateFile, create file handle, we using it as the handle of Mailslot.
		/// </summary>
		/// <param name="lpFileName">file name</param>
		/// <param name="dwDesiredAccess">access flag</param>
		/// <param name="dwShareMode">shares flag</param>
		/// <param name="lpSecurityAttributes">securerity</param>
		/// <param name="dwCreationDisposition">creation disposition flags</param>
		/// <param name="dwFlagsAndAttributes">file attribute flags</param>
		/// <param name="hTemplateFile">template file handle</param>
		/// <returns>Return value is Handle; -1 is failed. </returns>
		[System.Runtime.InteropServices.DllImport("kernel32")]
		protected static extern int CreateFile(string lpFileName,
			int dwDesiredAccess,
			int dwShareMode,
			System.IntPtr lpSecurityAttributes,
			int dwCreationDisposition,
			int dwFlagsAndAttributes,
			System.IntPtr hTemplateFile);

		/// <summary>
		/// Win32 API: write file handle (Mailslot handle)
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32",CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern bool WriteFile(System.IntPtr hFile,byte[] lpBuffer, int nNumberOfBytesToWrite, ref int lpNumberOfBytesWritten, System.IntPtr lpOverlapped);
		
		/// <summary>
		/// Win32 API: read a file (Mailslot). 
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32",CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern bool ReadFile(System.IntPtr hFile,byte[] lpBuffer,int nNumberOfBytesToRead,ref int lpNumberOfBytesRead,System.IntPtr lpOverlapped);

		#endregion

		#region Mailslot methods

		/// <summary>
		/// Starts with no handle so that MakeSlot or Write can claim the single handle field.
		/// </summary>
		protected MailSlot()
		{
			fhSlot = (System.IntPtr)(-1);
		}

		
		/// <summary>
		/// make a mailslot
		/// </summary>
		/// <param name="slotname">mailslot name</param>
		/// <returns>false failed</returns>
		protected bool MakeSlot(string slotname)
		{
			// A handle is already held, either as a receiving slot or as a sending client, so a
			// second slot is refused.
			if(fhSlot != (System.IntPtr)(-1)) {
				return false;
			}
			// Slot names are always local, for example "foo" becomes "\\.\mailslot\foo".
			fPath = fPathHeadA + "." + fPathHeadB + slotname;
			// Message size 0 means no size limit, and read timeout -1 means a read waits until a
			// message arrives.
			fhSlot = (System.IntPtr)CreateMailslot(fPath,0,-1,System.IntPtr.Zero);
			
			if(fhSlot == (System.IntPtr)(-1)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// write a binary message into a mailslot
		/// </summary>
		/// <param name="slotname">name of mailslot</param>
		/// <param name="msg">binary messge</param>
		/// <returns>fale failed</returns>
		protected bool Write(string slotname,byte[] msg)
		{
			// Sending reuses the same handle field, so it fails while this object holds a
			// receiving slot or another open handle.
			if(fhSlot != (System.IntPtr)(-1)) {
				return false;
			}

			bool retVal;
			int iSize = 0;
			// A full path such as "\\*\mailslot\foo" is used as given; a bare name is a local slot.
			fPath = slotname.StartsWith(fPathHeadA) ? slotname : fPathHeadA + "." + fPathHeadB + slotname;
			fhSlot = (System.IntPtr)CreateFile(fPath,
				1073741824,	// GENERIC_WRITE
				1,	// FILE_SHARE_READ
				System.IntPtr.Zero,	// security
				3,	// creation disposition: OPEN_EXISTING
				128,	// FILE_ATTRIBUTE_NORMAL
				System.IntPtr.Zero);

			// The target slot must already exist because of OPEN_EXISTING, and on failure no
			// handle is left to close.
			if(fhSlot == (System.IntPtr)(-1)) {
				return false;
			}
			// The whole array is sent as one message, and the handle is closed on both outcomes so
			// the next Write can open again.
			retVal = WriteFile(fhSlot,msg,msg.Length,ref iSize,(System.IntPtr)0);
			if(retVal == false) {
				Close();
				return false;
			}
			Close();
			
			return true;
		}


		/// <summary>
		/// Check the size of next message, if never message, return -1
		/// </summary>
		/// <param name="msg_size">message size, -1 no message</param>
		/// <returns>false failed</returns>
		protected bool CheckSlotMsgSize(ref int msg_size)
		{
			int retVal;
			int defaultCount = 0;

			int maxMessageSize = 65535;
			int readTimeout = 256;
			// Only the next-message size is kept; the other out values are discarded.
			retVal = Kernel.GetMailslotInfo(fhSlot,ref maxMessageSize,ref msg_size,ref defaultCount,ref readTimeout); 
			if(retVal == 0) {
				return false;
			}

			return true;

		}

		/// <summary>
		/// check mailslot message count
		/// </summary>
		/// <param name="msg_num">message number</param>
		/// <returns>false failed</returns>
		protected bool CheckSlotMsgNumber(ref int msg_num)
		{
			int retVal;
			int msgsize = 0;

			int maxMessageSize = 65535;
			int readTimeout = 256;
			retVal = Kernel.GetMailslotInfo(fhSlot,ref maxMessageSize,ref msgsize,ref msg_num,ref readTimeout); 
			if(retVal == 0) {
				return false;
			}

			return true;
		}


		/// <summary>
		/// read the next message from the mailslot
		/// </summary>
		/// <param name="msg">message bytes, empty if no message is waiting</param>
		/// <returns>false failed</returns>
		protected bool Read(ref byte[] msg)
		{
			int retVal;
			bool readOk;
			int iSize = 0;
			int msgsize,msgnum;
			int realsize = iSize;
			msgnum = iSize;
			msgsize = iSize;

			int maxMessageSize = 65535;
			int readTimeout = 256;

			// Asks for the size of the next message before reading, so the buffer fits it exactly.
			retVal = Kernel.GetMailslotInfo(fhSlot,ref maxMessageSize,ref msgsize,ref msgnum,ref readTimeout); 
			if(retVal == 0) {
				return false;
			}
			// no message waiting
			if(msgsize == -1) {
				// An empty array, not null, marks "no message", and the call still counts as
				// success.
				msg = new byte[0];
				return true;
			}

			msg = new byte[msgsize];
			// The buffer is sized to the reported next message, so one ReadFile takes the whole
			// message.
			readOk = ReadFile(fhSlot,msg,msgsize,ref realsize,(System.IntPtr)0);
			if(!readOk) {
				return false;
			}
			return true;
		}

		#endregion
		
		protected bool Close()
		{
			bool ret = false;
			if(fhSlot != (System.IntPtr)(-1)) {
				// The handle is reset only if CloseHandle succeeds, so a failed close leaves it
				// marked as open.
				if(Kernel.CloseHandle(fhSlot) != 0) {
					fhSlot = (System.IntPtr)(-1);
					ret = true;
				}
			}
			return ret;
		}
		#region IDisposable Members
		/// <summary>
		/// Unlike Close, this resets the handle whatever CloseHandle returns.
		/// </summary>
		public void Dispose()
		{
			if(fhSlot != (System.IntPtr)(-1)) {
				Kernel.CloseHandle(fhSlot);
				fhSlot = (System.IntPtr)(-1);
			}
		}

		#endregion
	}
}
