/*
 * Builds calibration components for the designer: the component itself, its checker, compiler,
 * uncompiler and toolbox image. It also sets the value-text and scale colors to contrast with the
 * active design frame's background. Every factory method ignores classID.
 */
using System.IO;
using System.Drawing;
using System.ComponentModel;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Component
{
	public class SF_CalibrationBuilder : ComponentBuilder
	{
		public SF_CalibrationBuilder()
		{
		}

		#region IComponentBuilder Members

		public override BaseComponent CreateComponent(string classID)
		{
			return new SF_Calibration();
		}

		public override BaseComponentChecked CreateCheck(string classID)
		{
			return new SF_CalibrationChecked();
		}

		public override BaseComponentCompiler CreateCompiler(string classID)
		{
			return new SF_CalibrationCompiler();
		}

		public override Image CreateImage(string classID)
		{
			// The bitmap is read from an embedded manifest resource; GetManifestResourceStream
			// returns null if that name isn't embedded.
			Stream s = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Calibration.calibration.bmp");
			return Image.FromStream(s);                       
		}

		public override BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new SF_CalibrationUncompiler();
		}

		public override void InitialComponent(BaseComponent component, IProject project)
		{
			base.InitialComponent (component, project);
 
			SF_Calibration slider = component as SF_Calibration;

			WorkbenchService ws = ServiceManager.GetService("WorkbenchService") as WorkbenchService;
			// Without a workbench service or an active design window, the colors keep whatever
			// base.InitialComponent set.
			if (ws == null)
				return;

			IDesignWindow dw = ws.ActiveDocument as IDesignWindow;
			if (dw == null)
				return;

			BaseScreen frame = dw.DesignSurface.Frame;

			Color foreColor = Color.White;
			Color backColor = Color.Black;
			// A light frame, such as one with brightness 0.8, gets black text and scales on white;
			// a frame at 0.5 or darker keeps white on black.
			if (frame.BackColor.GetBrightness() > 0.5f)
			{
				foreColor = Color.Black;
				backColor = Color.White;
			}

			// 依據 frame 的背景顏色，決定 數值ATT.文字顏色、刻度顏色
			slider.PropValue.ValueText.ForeColor = foreColor;
			slider.PropValue.ValueText.BackColor = backColor;
			slider.PropScale.MainScaleColor.ForeColor = foreColor;
			slider.PropScale.MainScaleColor.BackColor = backColor;
			slider.PropScale.SubScaleColor.ForeColor = foreColor;
			slider.PropScale.SubScaleColor.BackColor = backColor;
		}

		#endregion
	}

}
