/*
 * Chooses the address layout; only DB packs a block number into the upper 16 bits.
 */
using System.Windows.Forms;
using System.Resources;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Device.Siemens
{
	public enum ParseType {
		IO=0,
		DB=1,
		TC=2
	}
}
