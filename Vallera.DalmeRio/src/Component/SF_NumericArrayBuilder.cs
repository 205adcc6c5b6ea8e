/*
 * Factory for the numeric-array component. It creates the component along with its checker,
 * compiler and uncompiler, supplies the toolbox image and sets starting colors. The image comes
 * from the same embedded bitmap that the single numeric builder uses. No method consults classID.
 */
using System.Drawing;
using System.IO;
using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// SF_NumericArrayBuilder 的摘要说明。
	/// </summary>
	public class SF_NumericArrayBuilder : ComponentBuilder
	{
		public SF_NumericArrayBuilder()
		{
		}
		#region 重载ComponentBuilder Methods List
		public override BaseComponent CreateComponent(string classID)
		{
			return new SF_NumericArray();
		}
		public override BaseComponentChecked CreateCheck(string classID)
		{
			return new SF_NumericArrayChecked();
		}

		public override BaseComponentCompiler CreateCompiler(string classID)
		{
			return new SF_NumericArrayCompiler();
		}

		public override BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new SF_NumericArrayUncompiler();
		}

		public override Image CreateImage(string classID)
		{
			Stream s = GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Numeric.Numeric.bmp");
			return Image.FromStream(s);
		}
		public override void InitialComponent(BaseComponent component, Vallera.DalmeRio.Project.IProject project)
		{
			base.InitialComponent (component, project);
			SF_NumericArray numericArray = component as SF_NumericArray;
            // Colors are adjusted only when a workbench service exists and its active document is
            // a design window. Otherwise the component keeps whatever base.InitialComponent set.
            Vallera.DalmeRio.Service.WorkbenchService workService = Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService")
                as Vallera.DalmeRio.Service.WorkbenchService;
            if (workService == null)
                return;

            Design.IDesignWindow designWindow = workService.ActiveDocument as Vallera.DalmeRio.Design.IDesignWindow;
            if (designWindow == null)
                return;

            BaseScreen frame = designWindow.DesignSurface.Frame;

            Color textColor = Color.White;
            Color backColor = Color.Black;
            // Text, line and border colors contrast with the active screen's background:
            // brightness above 0.5 gives black on white, otherwise white on black. Mid-gray
            // (128,128,128) has brightness 128/255 ≈ 0.502, so it gets black text.
            if (frame.BackColor.GetBrightness() > 0.5f)
            {
                textColor = Color.Black;
                backColor = Color.White;
            }

            numericArray.BackColor = backColor;
            numericArray.PropText.BackColor = backColor;
            numericArray.PropText.ForeColor = textColor;
            numericArray.PropNumericArray.LineColor = textColor;
            numericArray.PropBorder.BorderColor = textColor;
		}
		#endregion

	}
}
