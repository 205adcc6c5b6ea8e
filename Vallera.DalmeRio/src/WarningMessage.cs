/*
 * A BaseMessage fixed to the Warning type, optionally linked to a command and its parameter.
 */
using Vallera.DalmeRio.Command;

namespace Vallera.DalmeRio {
	// 警告讯息
	public class WarningMessage:BaseMessage {
		public WarningMessage(string text)
			: base(text, MessageType.Warning) {
		}
		public WarningMessage(string text, ICommand command, object param)
			: base(text, MessageType.Warning, command, param) {
		}
	}
}
