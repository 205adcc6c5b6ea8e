/*
 * Writes the project's cycle definitions: uint version 1000, the entry count, then per entry Id as
 * a string, DefCycleData, CycleTime, Name and Commentaries in BinaryWriter formats. Entries follow
 * the enumeration order of the collection returned by VariableManager.fGetAllCycleData.
 */
using System.IO;
using System.Data;

using System.Collections;


using Vallera.DalmeRio;

using Vallera.DalmeRio.Project.F7000;


namespace Vallera.DalmeRio.Compiler
{
    /// <summary>
    /// Summary description for CycleCompiler.
    /// </summary>
    internal class CycleCompiler
    {
        private CycleCompiler()
        {

        }

        public static void Output(DataSet dataset, Project.IProject project, Stream stream)
        {
            BinaryWriter args = new BinaryWriter(stream);
            VariableManager VariableManager = (VariableManager)project.GetManager("VariableManager");
            int iCycleCount;
            uint uVer = 1000;
            args.Write(uVer);
            iCycleCount = VariableManager.fGetAllCycleData().Count;
            args.Write(iCycleCount);
            CycleData CycleData;
            // The count was taken from a separate call. The reader relies on both calls describing
            // the same entries.
            IDictionaryEnumerator e1 = VariableManager.fGetAllCycleData().GetEnumerator();
            while (e1.MoveNext())
            {

                CycleData = (CycleData)e1.Value;
                args.Write(CycleData.Id.ToString());
                args.Write(CycleData.DefCycleData);
                args.Write(CycleData.CycleTime);
                args.Write(CycleData.Name);
                args.Write(CycleData.Commentaries);

                
            }
        }
    }

}
