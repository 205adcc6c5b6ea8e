using System.Text;
using Microsoft.Win32.SafeHandles;

namespace Win32.IPC

{
	/// <summary>
	/// MailSlot Server .
	/// </summary>
	public class MailSlotServer : MailSlot
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MailSlotServer()
		{
		}

		/// <summary>
		/// construct the mail slot server
		/// </summary>
		/// <param name="name">The unique name of mail slot</param>
		public void CreateMailSlotServer(string name)
		{
			MakeSlot(name);
		}

		/// <summary>
		/// Check the slot's message size. 
		/// </summary>
		/// <param name="msg_size">To get the size of the next message in bytes.</param>
		public bool CheckSlotMessageSize(ref int msg_size)
		{
			return CheckSlotMsgSize(ref msg_size);	
		}
		

		/// <summary>
		/// Check the slot's message number. 
		/// </summary>
		/// <param name="msg_num">To get the number of messages waiting to be read from a mailslot.</param>
		public bool CheckSlotMessageNumber(ref int msg_num)
		{
			return CheckSlotMsgNumber(ref msg_num);
		}
		
		/// <summary>
		/// Read message from mail slot.
		/// </summary>
		/// <param name="msg">Message out.</param>
		public bool ReadFromSlot(ref byte[] msg)
		{
			return Read(ref msg);
		}

		/// <summary>
		/// Read message from mail slot.
		/// </summary>
		/// <param name="msg">Message out.</param>
		public bool ReadFromSlot(ref string msg)
		{
			byte[] buf = null;
			bool ret = Read(ref buf);
			// The string is only replaced on a successful read, so on failure the caller keeps its
			// previous value.
			if (ret)
			{
				UnicodeEncoding unicode = new UnicodeEncoding();
				// Decodes with the same UTF-16 encoding the client uses; a message written as raw
				// bytes with an odd length will not map cleanly to characters.
				msg = new string(unicode.GetChars(buf));	
			}
			
			return ret;
		}
        
		/// <summary>
		/// Close the mail slot.
		/// </summary>
		public bool CloseSlot()
		{
			return Close();
		}
		
		/// <summary>
		/// Clear the mail slot.
		/// </summary>
		public void ClearSlot()
		{
			string msg = "";
			int number = 0;
			if (CheckSlotMessageNumber(ref number))
			{
				// Drains by reading one message at a time and re-querying the count, since
				// messages may keep arriving while it runs.
				while(number != 0)
				{
					ReadFromSlot(ref msg);
					// Stops early if the count can no longer be queried, so a failing slot cannot
					// loop forever.
					if (!CheckSlotMessageNumber(ref number))
					{
						return;
					}
				}
			}

		}
	}
}
