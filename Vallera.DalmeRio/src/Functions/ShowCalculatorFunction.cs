/*
 * Defines a function identified by Func_Show_Calculator that has no settings to edit, copy or
 * validate. Saving writes only a version marker and compiling writes only the integer 1000. The
 * reverse methods read those integers back so the streams stay aligned, and DataChecked always
 * reports success.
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
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Functions
{
    /// <summary>
    /// ShowCalculatorFunction 的摘要描述。
    /// </summary>
    public class ShowCalculatorFunction : FunctionBase
    {

        public ShowCalculatorFunction()
        {

        }

        #region FunctionBase 成員

        public override int ID { get { return DfnFunction.Func_Show_Calculator; } }

        public override FunctionBase Clone()
        {
            ShowCalculatorFunction obj = new ShowCalculatorFunction();
            AssignTo(obj);
            return obj;
        }
        
        public override void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(DfnFunction.Project_Infinity);
            return;
        }

        public override void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {

            int version = reader.ReadInt32();

            // Streams older than Project_Infinity hold one more boolean, which is read and dropped
            // so that any data after this function is read from the right position.
            if (version < DfnFunction.Project_Infinity)
            {
                // read bool reverse
                bool reverse = reader.ReadBoolean();
            }
            return;
        }


        public override void Compiler(IProject project, DataSet resData, Stream stream)
        {
            CompileWriter writer = new CompileWriter(stream);
            const int version = 1000;
            writer.Write(version);
            return;
        }

        public override void Uncompiler(int version, DataSet resData, Stream stream)
        {
            CompileReader reader = new CompileReader(stream);

            // Consumes the version integer the compiler wrote; nothing else follows in this
            // function's compiled data.
            version = reader.ReadInt32();

            return;
        }


        #endregion

        public override bool DataChecked(IProject project, ArrayList outputMessage)
        {
            bool bRet = true;

            return bRet;
        }



    }
}
