/*
 * Defines a function that has no settings of its own and is identified only by its ID. It saves a
 * version marker, compiles a fixed version number and always passes the data check. Its stream
 * data and its compiled data are each a single integer, read back in the order they are written.
 */
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Resources;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Functions;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Functions
{
    /// <summary>
    /// ReturnPrvScreenFunction 的摘要描述。
    /// </summary>
    public class ReturnPrvScreenFunction : FunctionBase
    {
        public ReturnPrvScreenFunction()
        {
        }
        #region FunctionBase 成員

        public override int ID { get { return DfnFunction.Function_ReturnPrvScreen; } }


       

        public override FunctionBase Clone()
        {
            ReturnPrvScreenFunction obj = new ReturnPrvScreenFunction();
            // AssignTo is not overridden here, so the base class copies the shared function state
            // into the new instance.
            AssignTo(obj);
            return obj;
        }


        public override void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(DfnFunction.Project_Infinity);
        }

        public override void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            int version = reader.ReadInt32();
            // Older streams carry an extra boolean after the version, which is read and discarded
            // only to keep the reader positioned. Streams written by SaveToStream hold
            // Project_Infinity, so this branch is skipped for them.
            if (version < DfnFunction.Project_Infinity)
            {
                // read bool reverse
                bool reverse = reader.ReadBoolean();
            }
        }


        public override void Compiler(IProject project, DataSet resData, Stream stream)
        {
            CompileWriter writer = new CompileWriter(stream);
            const int version = 1000;
            writer.Write(version);
        }

        public override void Uncompiler(int version, DataSet resData, Stream stream)
        {
            CompileReader reader = new CompileReader(stream);
            version = reader.ReadInt32();
        }


        #endregion

        public override bool DataChecked(IProject project, ArrayList outputMessage)
        {
            return true;
        }

        
    }
}
