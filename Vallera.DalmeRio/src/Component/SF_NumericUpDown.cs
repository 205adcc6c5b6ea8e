using System;
using System.ComponentModel;

namespace Vallera.DalmeRio.UI
{
	/// <summary>
	/// NumericUpDown that the designer code adds to the form's component container, so it is
	/// disposed with the form.
	/// </summary>
	public class SF_NumericUpDown : System.Windows.Forms.NumericUpDown
	{
		public SF_NumericUpDown()
		{
		}

		public SF_NumericUpDown(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}
	}
}
