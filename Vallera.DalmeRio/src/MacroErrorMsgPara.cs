/*
 * Wraps a macro error code and optional parameter text as an output message stamped with its
 * creation time. Text looks up the code's message through ErrorCodeManager, fills any {0} with the
 * parameter, and puts the code in front.
 */
using System;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio
{
	//用來收集巨集執行的錯誤回報
	public class MacroErrorMsgPara : IOutputMessage
	{
		private DateTime _datetime;
		private string fMsg;
		private string fMsgCode;

		public MacroErrorMsgPara(string msgcode)
		{
			_datetime = System.DateTime.Now;
			this.fMsgCode = msgcode;
			this.fMsg = "";
		}

		public MacroErrorMsgPara(string msgcode, string msg)
		{
			_datetime = System.DateTime.Now;
			this.fMsgCode = msgcode;
			this.fMsg = msg;
		}

		public override string ToString() 
		{ 
			return Text;
		}
		#region IOutputMessage 成員
		public DateTime DateTime
		{
			get {return _datetime;}
		}

		public void Run()
		{
			//do nothing
		}

		public string Text
		{
			get 
			{
				// With code L05013 and msg "70000", the result is "L05013" followed directly by
				// the message with 70000 in place of {0}. A message without {0} ignores msg.
				string s = string.Format(ErrorCodeManager.GetErrorCodeManager.GetErrorMessage( this.fMsgCode ), this.fMsg);
				return this.fMsgCode + s;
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
