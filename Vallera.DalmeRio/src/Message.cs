/*
 * A message with text, a type, the time it was created and an optional command plus parameter. Run
 * executes that command with the parameter, or does nothing when no command was given.
 */
using System;
namespace Vallera.DalmeRio
{
	public class BaseMessage:IOutputMessage
	{
		string   _text;
		DateTime _datetime;
		Command.ICommand  _command;
		object   _param;
		MessageType _type;
		public BaseMessage(string text,MessageType type)
		{
			_text = text;
			// The time is taken when the message is constructed, not when it is shown or run.
			_datetime = DateTime.Now;
			_command = null;
			_param = null;
			_type = type;
		}
		public BaseMessage(string text,MessageType type,Command.ICommand command,object param)
		{
			_text = text;
			_datetime = DateTime.Now;
			_command = command;
			_param = param;
			_type = type;
		}
		protected void InvokeCommand()
		{
			if(_command!=null)
			{
				_command.Run(_param);
			}
		}
		public string Text{get{return _text;}}
		public MessageType MessageType{get{return _type;}}
		public DateTime DateTime{get{return _datetime;}}
		/// <summary>
		/// Virtual so a subclass can change what running does; the base version only calls
		/// InvokeCommand.
		/// </summary>
		public virtual void Run()
		{
			InvokeCommand();
		}
	}
	/// <summary>
	/// Fixes the message type to General.
	/// </summary>
	public class GeneralMessage:BaseMessage
	{
		public GeneralMessage(string text):base(text,MessageType.General){}
		public GeneralMessage(string text,Command.ICommand command,object param):base(text,MessageType.General,command,param){}
	}
}
