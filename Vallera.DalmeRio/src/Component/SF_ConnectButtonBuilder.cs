/*
 * Factory for the connect-status button. It creates the component, its checker, compiler and
 * uncompiler, and its toolbox image. A new button takes its fonts from the current project's
 * language settings, if a project is open. The toolbox image is read from an embedded bitmap
 * resource.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Compiler;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

using Vallera.DalmeRio.Component;


namespace Vallera.DalmeRio.Component
{
	/// <summary>
    /// 带连接状态显示的控制按键的构造器
	/// </summary>
    public class SF_ConnectButtonBuilder : ComponentBuilder
    {
        #region 构造函数
        /// <summary>
        /// 构造 SF_ConnectButtonBuilder 的新对象
        /// </summary>
        public SF_ConnectButtonBuilder()
            : base()
        {
        }

        #endregion

        #region ComponentBuilder 成员

        /// <summary>
        /// 创建部件，并按当前工程的语言设置字体
        /// </summary>
        /// <param name="classID">类ID</param>
        /// <returns>新部件</returns>
        public override BaseComponent CreateComponent(string classID)
        {
            SF_ConnectButton button = new SF_ConnectButton();
            // With no open project the button keeps the fonts its own constructor set.
            if (ProjectService.Projects.CurrentProject != null)
            {
                LanguageManager langManager = (LanguageManager)ProjectService.Projects.CurrentProject.GetManager("LanguageManager");
                foreach (LngItem item in langManager.GetAllLngItem())
                {
                    // Items whose LngID is 0 are skipped. Every other item's font is placed at the
                    // slot given by item.ID.
                    if (item.LngID != 0)
                    {
                        button.PropFonts.Fonts[item.ID] = item.LngFont;
                    }
                }
            }
            return button;
        }

        /// <summary>
        /// 创建检查器
        /// </summary>
        public override BaseComponentChecked CreateCheck(string classID)
        {
            return new SF_ConnectButtonChecked();
        }

        /// <summary>
        /// 创建编译器
        /// </summary>
        public override BaseComponentCompiler CreateCompiler(string classID)
        {
            return new SF_ConnectButtonCompiler();
        }

        /// <summary>
        /// 创建工具箱图标
        /// </summary>
        public override Image CreateImage(string classID)
        {
            // Uses the function button's embedded bitmap as the toolbox image.
            // GetManifestResourceStream returns null if that name is not embedded.
            Stream stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_FunctionButton.FunctionButton.bmp");
            return Image.FromStream(stream);
        }

        /// <summary>
        /// 创建反编译器
        /// </summary>
        public override BaseComponentUncompiler CreateUncompiler(string classID)
        {
            return new SF_ConnectButtonUncompiler();
        }

        #endregion

    }
}
