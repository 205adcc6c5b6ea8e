/*
 * Static output message log. Insert appends to a shared list and raises InsertMessage, Clear
 * empties it and raises ClearMessage with a null sender, and GetMessageList returns a new array
 * copy. The private constructor prevents instances.
 */
using System;
using System.Collections;

namespace Vallera.DalmeRio.Service
{
	/// <summary>
	/// 提供輸出訊息服務
	/// </summary>
	public class MessageService
	{
		private MessageService()
		{
		}

		public static IOutputMessage[] GetMessageList()
		{
			return ( (IOutputMessage[]) _list.ToArray(typeof(IOutputMessage)) );
		}
		
		public static void Insert(IOutputMessage message)
		{
			_list.Add( message );
			if(InsertMessage != null)
				InsertMessage( message );
		}

		public static void Insert(string text)
		{
			Insert(text, MessageType.General);
		}

		/// <summary>
		/// Error and Warning map to their own message types. Every other type, General included,
		/// becomes a GeneralMessage.
		/// </summary>
		public static void Insert(string text, MessageType type)
		{
			IOutputMessage	message = null;

			switch(type)
			{
				case MessageType.Error:		message = new ErrorMessage(text);		break;
				case MessageType.Warning:	message = new WarningMessage(text);	break;
				default:							message = new GeneralMessage(text);	break;
			}

			_list.Add( message );
			if(InsertMessage != null)
				InsertMessage( message );
		}

		public static void Clear()
		{
			_list.Clear();
			// Handlers receive a null sender because the service is static.
			if(ClearMessage != null)	ClearMessage(null, EventArgs.Empty);
		}

		private static ArrayList						_list = new ArrayList();
		public static InsertMessageEventHandler	InsertMessage = null;
		public static EventHandler					ClearMessage = null;
	}
}
