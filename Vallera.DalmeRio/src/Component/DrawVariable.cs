/*
 * Holds five public double values and one point object as a plain mutable record, with no methods
 * or checks.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;
namespace Vallera.DalmeRio.Component
{
    public class DrawVariable
    {
        public double Caliber;
        public double MaxCaliber;
        public double StartAngle;
        public double SlantAngle;
        public double IndicatorAngle;
        /// <summary>
        /// Created with each instance, so point starts non-null and stays so unless a caller
        /// assigns null.
        /// </summary>
        public DialPoint point = new DialPoint();
    }
}
