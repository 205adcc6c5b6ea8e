/*
 * Supplies the date-display component and its checker, compiler, uncompiler and toolbox bitmap,
 * building a new object on each call without looking at classID. After creation, InitialComponent
 * gives the static text a foreground and background colour pair that contrasts with the background
 * of the screen open in the active design window.
 */
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Compiler;
using System.ComponentModel;
using System.Drawing;

namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// ComponentBuilder 的摘要描述
    /// </summary>
    public class SF_DisplayDateBuilder : ComponentBuilder
    {
        public SF_DisplayDateBuilder()
        {
        }

        /// <summary>
        /// 建立一個新的元件物件
        /// </summary>
        /// <param name="classID">元件類別編號</param>
        /// <returns>BaseComponent元件物件</returns>
        public override BaseComponent CreateComponent(string classID)
        {
            return new SF_DisplayDate();
        }
        /// <summary>
        /// 檢查元件設定是否正確
        /// </summary>
        /// <param name="classID">元件類別編號</param>
        /// <returns>BaseComponentChecked元件檢查類別物件</returns>
        public override BaseComponentChecked CreateCheck(string classID)
        {
            return new SF_DisplayDateChecked();
        }

        /// <summary>
        /// 將元件經過編譯成執行碼
        /// </summary>
        /// <param name="classID">元件類別編號</param>
        /// <returns>BaseComponentCompiler元件編譯類別物件</returns>
        public override BaseComponentCompiler CreateCompiler(string classID)
        {
            return new SF_DisplayDateCompiler();
        }

        /// <summary>
        /// 建立元件的圖示
        /// </summary>
        /// <param name="classID">元件類別編號</param>
        /// <returns>Image物件</returns>
        public override System.Drawing.Image CreateImage(string classID)
        {
            // The bitmap comes from a resource embedded in this builder's own assembly. If the
            // name does not match exactly, the stream is null and Image.FromStream throws.
            System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream(
                   "Vallera.DalmeRio.Component.SF_DisplayDate.date.bmp");

            return System.Drawing.Image.FromStream(stream);
        }

        /// <summary>
        /// 元件從編譯後的執行碼用反譯方式轉成設計文件碼。
        /// </summary>
        /// <param name="classID">元件類別編號</param>
        /// <returns>BaseComponentUncompiler元件反編譯類別物件</returns>
        public override BaseComponentUncompiler CreateUncompiler(string classID)
        {
            return new SF_DisplayDateUncompiler();
        }
        public override void InitialComponent(BaseComponent component, IProject project)
        {
            // Base initialisation runs first, so the colours chosen below are the last ones set by
            // this method.
            base.InitialComponent(component, project);
            SF_DisplayDate tempObj = component as SF_DisplayDate;

            Service.WorkbenchService wsrv = Service.ServiceManager.GetService("WorkbenchService")
                                            as Service.WorkbenchService;
            // With no workbench service, or when the active document is not a design window, the
            // method stops here and the component keeps the colours left by base initialisation.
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
            Color defFColor = Color.White;
            Color defBBColor = Color.Black;
            // Brightness is the HSL lightness, from 0 to 1. A frame backed with Color.White (1.0)
            // gives black text on white. Color.Navy (about 0.25), or exactly 0.5, keeps white text
            // on black.
            if (baseScreen.BackColor.GetBrightness() > 0.5f)
            {
                defFColor = Color.Black;
                defBBColor = Color.White;
            }

            tempObj.PropStaticText.BackColor = defBBColor;
            tempObj.PropStaticText.ForeColor = defFColor;
        }
    }
}
