/*
 * Acts as the factory for the keyboard-label component. It returns a new SF_KeyboardLabel, its
 * matching checker, compiler and uncompiler, and a toolbox image. Every method ignores classID, so
 * this builder always produces the same component type.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
namespace Vallera.DalmeRio.Component
{
    using Vallera.DalmeRio.Compiler;
    using Vallera.DalmeRio.Service;
    using Vallera.DalmeRio.Project;
    using Vallera.DalmeRio.Property;

    /// <summary>
    /// Summary description for SF_KeyboardLabelBuilder.
    /// </summary>
    public class SF_KeyboardLabelBuilder : ComponentBuilder
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SF_KeyboardLabelBuilder()
        {
        }

        /// <summary>
        /// 建立介面元件的 Instance
        /// </summary>
        /// <param name="classID"></param>
        /// <returns></returns>
        public override BaseComponent CreateComponent(string classID)
        {
            return new SF_KeyboardLabel();
        }

        /// <summary>
        /// 建立連結物件, 主要是 ToolBox 叫用
        /// </summary>
        /// <param name="classID"></param>
        /// <returns></returns>
        public override Image CreateImage(string classID)
        {
            // The toolbox icon is an embedded bitmap under the Numeric component's resource name;
            // GetManifestResourceStream returns null when that name is absent, and the image load
            // then fails.
            Stream str = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Numeric.Numeric.bmp");

            // The stream is left open, since a GDI+ image built from a stream needs that stream
            // for the image's lifetime.
            return Image.FromStream(str);
        }

        public override Vallera.DalmeRio.Compiler.BaseComponentChecked CreateCheck(string classID)
        {
            return new SF_KeyboardLabelChecked();
        }

        public override Vallera.DalmeRio.Compiler.BaseComponentCompiler CreateCompiler(string classID)
        {
            return new SF_KeyboardLabelCompiler();
        }

        public override Vallera.DalmeRio.Compiler.BaseComponentUncompiler CreateUncompiler(string classID)
        {
            return new SF_KeyboardLabelUncompiler();
        }
    }
}
