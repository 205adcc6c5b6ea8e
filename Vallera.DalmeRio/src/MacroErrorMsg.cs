using System;

namespace Vallera.DalmeRio
{
	public class MacroErrorMsg:IOutputMessage
	{
		private DateTime _datetime;
		private int fLineNo;
		private int fPos;
		private string fMsgCode;
		private string fMsg;
		/// <summary>
		/// The time stamp is taken when the message is built, not when it is shown.
		/// </summary>
		public MacroErrorMsg(int lineno, int pos,string msgcode)
		{
			_datetime = DateTime.Now;
			this.fLineNo = lineno;
			this.fPos = pos;
			this.fMsgCode = msgcode;
			this.fMsg = "";
		}
		public MacroErrorMsg(int lineno, int pos,string msgcode,string msg)
		{
			_datetime = DateTime.Now;
			this.fLineNo = lineno;
			this.fPos = pos;
			this.fMsgCode = msgcode;
			this.fMsg = msg;
		}

		public override string ToString()
		{
			return Text;
		}
		
		

		#region IMessage 成員

		public DateTime DateTime
		{
			get
			{
				return _datetime;
			}
		}

		public void Run()
		{
		}

		/// <summary>
		/// Line and position are zero-based and shown one-based; line 4, position 0 with code
		/// L05003 prints "L05003(5,1) " followed by the text for the code and any extra message.
		/// </summary>
		public string Text
		{
			get
			{
				return this.fMsgCode+"("+(this.fLineNo+1).ToString()+","+(this.fPos+1).ToString()+") "+ErrorCodeManager.GetErrorCodeManager.GetErrorMessage(this.fMsgCode)+this.fMsg;
			}
		}

		public MessageType MessageType
		{
			get
			{
				return MessageType.MACROERROR;
			}
		}

		#endregion
	}
}
