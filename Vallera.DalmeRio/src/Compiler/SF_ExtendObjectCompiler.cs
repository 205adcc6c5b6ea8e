using System;
using System.Data;
using System.IO;

namespace Vallera.DalmeRio.Compiler
{
    /// <summary>
    /// <EN> Describes an object for Compiler Design. </EN>
    /// <CN> 编译器設計用的物件描述。</CN>
    /// </summary>
    public class SF_ExtendObjectCompiler : SF_ComponentCompiler
    {
        private const Int32 _Version = 1000;
        /// <summary>
        /// A fixed object ID shared by every extend object, no matter which component is passed in.
        /// </summary>
        private const Int32 _ID = 65535;//非typeID

        /// <summary>
        /// Constructor.
        /// <CN>建構式。</CN>
        /// </summary>
        public SF_ExtendObjectCompiler()
            : base()
        {
        }

        /// <summary>
        /// <CN>取得ObjectID。</CN>
        /// <EN>Gets the ObjectID.</EN>
        /// </summary>
        /// <param name="c"><EN>The component</EN><CN>要输出的组件</CN></param>
        /// <returns>Object id.</returns>
        public override int GetObjectID(Component.BaseComponent c)
        {
            return _ID;
        }

        public override void Compiler(Component.BaseComponent c, DataSet resData, Stream stream)
        {
            Vallera.DalmeRio.Component.SF_ExtendObject com = (Vallera.DalmeRio.Component.SF_ExtendObject)c;

            base.Compiler(c, resData, stream);
            BinaryWriter writer = new BinaryWriter(stream);
            // The version is written after the base component data, so a reader finds it only
            // after base data is read.
            writer.Write(_Version);

            //写出属性
            Vallera.DalmeRio.StringProcess.WriteString(writer, com.Properties);
            CompilerHelper.WriteString(writer, com.Properties);
        }
    }
}
