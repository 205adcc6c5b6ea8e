/*
 * Rebuilds a component from a binary stream. Uncompiler asks OnCreateComponent for an instance,
 * then OnUncompiler fills it by reading fields in a fixed order. The base factory returns null, so
 * a derived class has to supply the concrete component.
 */
using System.Data;
using System.IO;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.ToolBox;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
    public class BaseComponentUncompiler :IComponentUncompiler
    {
        #region From IComponentUncompiler
        public BaseComponentUncompiler()
        {
        }

        protected virtual BaseComponent OnCreateComponent()
        {
            return null;
        }

        protected virtual void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
        {

            BinaryReader br = new BinaryReader(stream);

            // Fields are read as version, name, Left, Top, Width, Height, and this order must
            // match how they were written; the version value is not used here, and the stream is
            // left just past Height.
            int version = br.ReadInt32();
            c.Name = StringProcess.ReadString(br);
            c.Left = br.ReadInt32();
            c.Top = br.ReadInt32();
            c.Width = br.ReadInt32();
            c.Height = br.ReadInt32();
        }

             
        
        public virtual void InitialCorelation(IProject project, BaseComponent component)
        {            
        }

        #endregion

        #region IComponentUncompiler Members

        public BaseComponent Uncompiler(IProject project, DataSet ds, Stream stream, int id)
        {
            BaseComponent item = OnCreateComponent();

            OnUncompiler(project, item, ds , stream, id); 
 
            return item;
        }

        #endregion
    }
}
