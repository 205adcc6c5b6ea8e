/*
 * Declares the dialog's form base and the resource namespace prefix that the UI language is
 * appended to.
 */
using System.Windows.Forms;
using System.Resources;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Device.Siemens
{
	public partial class Siemens_S7_300_Dialog : System.Windows.Forms.Form, IRedrawAllContent
	{		
		const string ResNameSpace = "Vallera.DalmeRio.Device.Siemens.Resource.";
	}
}
