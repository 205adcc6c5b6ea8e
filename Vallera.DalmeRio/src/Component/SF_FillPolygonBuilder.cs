/*
 * Supplies the filled-polygon component and its checker, compiler, uncompiler and toolbox bitmap,
 * building a new object on each call without looking at classID. InitialComponent then sets pen
 * and brush colours that contrast with the background of the screen shown in the active design
 * window.
 */
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// ComponentBuilder 的摘要描述
    /// </summary>
    public class SF_FillPolygonBuilder : ComponentBuilder
	{
        public SF_FillPolygonBuilder()
        {
        }

        /// <summary>
        /// 建立一個新的元件物件
        /// </summary>
        /// <param name="classID">元件類別編號</param>
        /// <returns>BaseComponent元件物件</returns>
        public override BaseComponent CreateComponent(string classID)
        {
            return new SF_FillPolygon();
        }
        /// <summary>
        /// 檢查元件設定是否正確
        /// </summary>
        /// <param name="classID">元件類別編號</param>
        /// <returns>BaseComponentChecked元件檢查類別物件</returns>
        public override BaseComponentChecked CreateCheck(string classID)
        {
            return new SF_FillPolygonChecked();
        }

        /// <summary>
        /// 將元件經過編譯成執行碼
        /// </summary>
        /// <param name="classID">元件類別編號</param>
        /// <returns>BaseComponentCompiler元件編譯類別物件</returns>
        public override BaseComponentCompiler CreateCompiler(string classID)
        {
            return new SF_FillPolygonCompiler();
        }

        /// <summary>
        /// 建立元件的圖示
        /// </summary>
        /// <param name="classID">元件類別編號</param>
        /// <returns>Image物件</returns>
        public override System.Drawing.Image CreateImage(string classID)
        {
            // The bitmap is read from a resource embedded in this assembly; a mismatched name
            // yields a null stream, and Image.FromStream then throws.
            System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream(
                   "Vallera.DalmeRio.Component.SF_FillPolygon.poloygon.bmp");

            return System.Drawing.Image.FromStream(stream);
        }

        /// <summary>
        /// 元件從編譯後的執行碼用反譯方式轉成設計文件碼。
        /// </summary>
        /// <param name="classID">元件類別編號</param>
        /// <returns>BaseComponentUncompiler元件反編譯類別物件</returns>
        public override BaseComponentUncompiler CreateUncompiler(string classID)
        {
            return new SF_FillPolygonUncompiler();
        }

        public override void InitialComponent(BaseComponent component, IProject project)
        {
            // Base initialisation runs before the colour choice, so the colours below are the last
            // ones this method sets.
            base.InitialComponent(component, project);
            SF_FillPolygon fillPolygon = component as SF_FillPolygon;

            Service.WorkbenchService wsrv = Service.ServiceManager.GetService("WorkbenchService")
                                            as Service.WorkbenchService;
            // If the workbench service is missing, or the active document is not a design window,
            // the polygon keeps the colours left by base initialisation.
            if (wsrv == null)
            {
                return;
            }

            Design.IDesignWindow active = wsrv.ActiveDocument as Design.IDesignWindow;
            if (active == null)
            {
                return;
            }

            BaseScreen baseScreen = active.DesignSurface.Frame;
            System.Drawing.Color defFColor = System.Drawing.Color.White;
            System.Drawing.Color defBBColor = System.Drawing.Color.Black;
            // A white frame (brightness 1.0) gives a black pen and a white brush. A black frame
            // (0.0), or any brightness up to and including 0.5, gives a white pen and a black
            // brush.
            if (baseScreen.BackColor.GetBrightness() > 0.5f)
            {
                defFColor = System.Drawing.Color.Black;
                defBBColor = System.Drawing.Color.White;
            }

            fillPolygon.PropPen.ForeColor = defFColor;
            // The brush's fore and back colours both get the same fill colour, which is always the
            // opposite of the pen colour.
            fillPolygon.PropBrush.BackColor = defBBColor;
            fillPolygon.PropBrush.ForeColor = defBBColor;
        }
	}
}
