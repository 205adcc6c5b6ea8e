/*
 * Supplies the drop-down list component and its checker, compiler, uncompiler and toolbox bitmap.
 * CreateComponent also copies per-language fonts from the current project's language manager onto
 * the new component, so its font slots line up with the project's languages.
 */
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// ComponentBuilder 的摘要描述
	/// </summary>
	public class SF_DropDownListBuilder : ComponentBuilder
	{
        public SF_DropDownListBuilder()
		{
        }

        /// <summary>
        /// 建立一個新的元件物件
        /// </summary>
        /// <param name="classID">元件類別編號</param>
        /// <returns>BaseComponent元件物件</returns>
        public override BaseComponent CreateComponent(string classID)
        {
            SF_DropDownList dropDownList = new SF_DropDownList();

            // Without an open project, the component keeps the fonts it was constructed with.
            IProject project = Service.ProjectService.Projects.CurrentProject;
            if (project == null)
            {
                return dropDownList;
            }

            LanguageManager lngMng = (LanguageManager)project.GetManager("LanguageManager");
            // Each language item's font goes into the font slot numbered by its ID. Items whose
            // LngID is 0 are skipped and keep the constructor's font. For example, an item with ID
            // 2 and LngID 2 sets Fonts[2] to its LngFont.
            foreach(LngItem item in lngMng.GetAllLngItem())
            {
                if (item.LngID == 0)
                {
                    continue;
                }
                dropDownList.PropFonts.Fonts[item.ID] = item.LngFont;
            }
            return dropDownList;
        }
        /// <summary>
        /// 檢查元件設定是否正確
        /// </summary>
        /// <param name="classID">元件類別編號</param>
        /// <returns>BaseComponentChecked元件檢查類別物件</returns>
        public override BaseComponentChecked CreateCheck(string classID)
        {
            return new SF_DropDownListChecked();
        }

        /// <summary>
        /// 將元件經過編譯成執行碼
        /// </summary>
        /// <param name="classID">元件類別編號</param>
        /// <returns>BaseComponentCompiler元件編譯類別物件</returns>
        public override BaseComponentCompiler CreateCompiler(string classID)
        {
            return new SF_DropDownListCompiler();
        }

        /// <summary>
        /// 建立元件的圖示
        /// </summary>
        /// <param name="classID">元件類別編號</param>
        /// <returns>Image物件</returns>
        public override System.Drawing.Image CreateImage(string classID)
        {
            // Reads the bitmap from this assembly's embedded resources; a mismatched name gives a
            // null stream, and Image.FromStream then throws.
            System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream(
                   "Vallera.DalmeRio.Component.SF_DropDownList.DropDownList.bmp");

            return System.Drawing.Image.FromStream(stream);
        }

        /// <summary>
        /// 元件從編譯後的執行碼用反譯方式轉成設計文件碼。
        /// </summary>
        /// <param name="classID">元件類別編號</param>
        /// <returns>BaseComponentUncompiler元件反編譯類別物件</returns>
        public override BaseComponentUncompiler CreateUncompiler(string classID)
        {
            return new SF_DropDownListUncompiler();
        }
	}
}
