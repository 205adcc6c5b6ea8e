using System.Drawing;
using System.IO;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// <EN> Builds the ExtendObject.</EN>
    /// <CN> 物件產生器用來制定ExtendObject相關的實作。</CN>
    /// </summary>
    /// 物件產生方法
    public class SF_ExtendObjectBuilder : ComponentBuilder
    {
        /// <summary>
        /// Constructor.
        /// <CN>建構式。</CN>
        /// <EN>Constructor.</EN>
        /// </summary>
        public SF_ExtendObjectBuilder()
            : base()
        {
        }

        /// <summary>
        /// <EN> Creates a new component.</EN>
        /// <CN> 產生新的物件。</CN>
        /// </summary>
        /// <param name="classID"><EN>The class ID.</EN><CN>類別ID</CN></param>
        /// <returns><EN>A new ExtendObject component</EN><CN>產生的ExtendObject物件</CN></returns>
        public override BaseComponent CreateComponent(string classID)
        {
            // classID is ignored; every call returns a new SF_ExtendObject with default settings.
            Component.SF_ExtendObject com = new Component.SF_ExtendObject();

            return com;
        }

        /// <summary>
        /// <EN> Creates a new check object.</EN>
        /// <CN> 產生新的檢查物件。</CN>
        /// </summary>
        /// <param name="classID"><EN>The class ID</EN><CN>類別ID</CN></param>
        /// <returns><EN>A new compiler checker.</EN><CN>產生的編譯檢查器。</CN></returns>
        public override BaseComponentChecked CreateCheck(string classID)
        {
            // The checker, compiler and uncompiler factories all ignore classID and return a new
            // instance on every call.
            return new Vallera.DalmeRio.Compiler.SF_ExtendObjectChecked();
        }

        public override BaseComponentCompiler CreateCompiler(string classID)
        {
            return new Vallera.DalmeRio.Compiler.SF_ExtendObjectCompiler();
        }

        public override Image CreateImage(string classID)
        {
            // The resource name must match the embedded bitmap's namespace path exactly; if it
            // does not, the stream is null and Image.FromStream throws.
            Stream ms = (Stream)this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_ExtendObject.ExtendObject.bmp");

            // The stream is left open because Image.FromStream needs its stream to stay open for
            // the life of the image.
            return Image.FromStream(ms);
        }

        public override BaseComponentUncompiler CreateUncompiler(string classID)
        {
            return new Vallera.DalmeRio.Compiler.SF_ExtendObjectUncompiler();
        }

        public override void InitialComponent(BaseComponent component, IProject project)
        {
            // No setup is added beyond the base class, so a new extend object gets only the
            // defaults from ComponentBuilder.
            base.InitialComponent(component, project);
        }
    }
}
