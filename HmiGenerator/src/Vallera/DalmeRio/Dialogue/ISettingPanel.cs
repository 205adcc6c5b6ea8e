/*
 * Declares an interface for setting panels that refresh and store data.
 */
using System.Windows.Forms;

namespace Vallera.DalmeRio.Dialogue
{
    public interface ISettingPanel
    {
        void UpdatePanel();
        void SetData();
	}
}
