using System;
using Vallera.DalmeRio.Device;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// A controller as shown in protocol lists: its company and model name.
	/// </summary>
	public class ProtocolListItem
	{
		private ControllerProxy _controller;

		public ProtocolListItem(ControllerProxy controller)
		{
			_controller = controller;
		}

		public ControllerProxy Controller
		{
			get { return _controller; }
		}

		public int ControllerID
		{
			get { return _controller.ControllerID; }
		}

		public override string ToString()
		{
			return _controller.Company + " - " + _controller.ModelName;
		}
	}
}
