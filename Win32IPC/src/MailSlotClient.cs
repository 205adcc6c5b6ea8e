using System.Text;
using Microsoft.Win32.SafeHandles;

namespace Win32.IPC
{
	/// <summary>
	/// MailSlot Client. 
	/// </summary>
	public class MailSlotClient :  MailSlot
	{
		
		/// <summary>
		/// Default constructor. Initialize the MailSlotClient object. 
		/// </summary>
		public MailSlotClient()
		{
		}

		/// <summary>
		/// Mail the request to the server.
		/// </summary>
		/// <param name="slotname">The unique name of the mail slot, with domain name or server's name,
		/// just as {\\*\mailslot\request} or {\\.\mailslot\request}
		/// </param>
		/// <param name="msg">the message</param>
		public bool WriteToSlot(string slotname,byte[] msg)
		{
			return Write(slotname,msg);
		} 
		
		/// <summary>
		/// Mail the request to the server.
		/// </summary>
		/// <param name="slotname">The unique name of the mail slot, with domain name or server's name,
		/// just as {\\*\mailslot\request} or {\\.\mailslot\request}
		/// </param>
		/// <param name="msg">The message</param>
		public bool WriteToSlot(string slotname,string msg)
		{
			// Text is sent as UTF-16 little-endian, two bytes per character, so "hi" becomes four
			// bytes; the server decodes with the same encoding, so both sides must change
			// together.
			UnicodeEncoding unicode = new UnicodeEncoding();
			byte[] buf = unicode.GetBytes(msg);
			// Shares the byte path with the other overload, so the slot name rules are the same
			// for text and raw bytes.
			return Write(slotname,buf);
		} 

	}
}
