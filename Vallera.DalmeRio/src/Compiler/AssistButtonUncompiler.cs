/*
 * Restores the assist-button settings of a project from the binary file Project\AssistKeys.dat.
 * The file starts with a version number, then a count of global buttons. Each global button
 * carries its own record, its function list and a list of per-screen overrides. The button, event
 * and function objects already exist in the AssistButtonManager and are filled in place. Functions
 * are rebuilt from the same underlying stream, so every read in this class and in each function's
 * Uncompiler must follow the exact field order that was written.
 */
using System;
using System.IO;
using System.Data;

using Vallera.DalmeRio.Functions;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// AssistButtonUncompiler 的摘要描述。
	/// </summary>
    internal class AssistButtonUncompiler
    {
        #region 建構及解構
        /// <summary>
        /// Private constructor: the class only exposes static members and is never instantiated.
        /// </summary>
        private AssistButtonUncompiler()
        {
        }
        #endregion

        #region 將串流解碼
        /// <summary>
        /// 版本1000
        /// </summary>
        /// <param name="version"></param>
        /// <param name="ds"></param>
        /// <param name="project"></param>
        /// <param name="reader"></param>
        private static void Uncompiler_1000v(int version, DataSet ds, IProject project, CompileReader reader)
        {
            // Cast with as, but the function loops below dereference it, so the project must be an
            // F7Project whenever any button has functions.
            F7Project currentProject = project as F7Project;
            AssistButtonManager manager = (AssistButtonManager)project.GetManager("AssistButtonManager");

            //全域按鈕
            int globalSum = reader.ReadInt32();
            for (int idx = 0; idx < globalSum; idx++)
            {
                // The address value is read to keep the stream in step with the record layout.
                int ID = reader.ReadInt32();
                int address = reader.ReadInt32();

                // The ID read from the file selects an existing global button in the manager
                // rather than creating one.
                AssistButton button = manager.GetGlobalButton(ID);

                // These four reads move the reader past the position and size fields so that the
                // enable flag below is read from the right place.
                int PosX = reader.ReadInt32();
                int PosY = reader.ReadInt32();
                int Width = reader.ReadInt32();
                int Height = reader.ReadInt32();

                // The flag is stored as an int, and Convert.ToBoolean maps any non-zero value to
                // true.
                button.Enable = Convert.ToBoolean(reader.ReadInt32());
                button.Events.GetEvent("MouseDown").MacroCode = reader.ReadMacro(ds);
                button.Events.GetEvent("MouseUp").MacroCode = reader.ReadMacro(ds);

                int functionSum = reader.ReadInt32();
                for (int j = 0; j < functionSum; j++)
                {
                    int fID = reader.ReadInt32();
                    FunctionBase function = currentProject.FunctionBuilder.CreateFunction(fID);
                    // The function reads its own data directly from reader.BaseStream, continuing
                    // from the current position. After it returns, the outer reader continues from
                    // wherever the function stopped. The version argument is 0 here; the shown
                    // function implementations read their own version from the stream.
                    function.Uncompiler(0, ds, reader.BaseStream);
                    button.Functions.Add(function);
                    // Relations are set up only after the function has been decoded and attached
                    // to the button.
                    function.UncompilerInitialCorelation(project);
                }
                
                //Screen
                int screenSum = reader.ReadInt32();
                // Example: with screenSum = 2, two override records follow, and each is written
                // into the button found for that screen and the same button ID.
                for (int idx2 = 0; idx2 < screenSum; idx2++)
                {
                    int screenID = reader.ReadInt32();
                    button = manager.GetButton(screenID, ID);

                    // One int comes before each override's enable flag and is consumed so that the
                    // later reads stay aligned.
                    reader.ReadInt32();
                    button.Enable = Convert.ToBoolean(reader.ReadInt32());
                    button.Events.GetEvent("MouseDown").MacroCode = reader.ReadMacro(ds);
                    button.Events.GetEvent("MouseUp").MacroCode = reader.ReadMacro(ds);

                    functionSum = reader.ReadInt32();
                    for (int j = 0; j < functionSum; j++)
                    {
                        int fID = reader.ReadInt32();
                        FunctionBase function = currentProject.FunctionBuilder.CreateFunction(fID);
                        function.Uncompiler(0, ds, reader.BaseStream);
                        button.Functions.Add(function);
                        function.UncompilerInitialCorelation(project);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 解壓縮檔案
        /// </summary>
        /// <param name="dataset"></param>
        /// <param name="project"></param>
        /// <param name="sourceDataPath"></param>
        public static void Uncompiler(DataSet dataset, IProject project, string sourceDataPath)
        {
            // If the file is absent, the method returns and leaves the manager unchanged.
            if (!File.Exists(sourceDataPath + @"Project\AssistKeys.dat")) return;

            // The path is built by plain concatenation, so sourceDataPath must end with a
            // directory separator.
            Stream stream = new FileStream(sourceDataPath + @"Project\AssistKeys.dat", FileMode.Open, FileAccess.Read);
            CompileReader reader = new CompileReader(stream);

            int version = reader.ReadInt32();
            // The version is passed on, but only one layout is decoded.
            Uncompiler_1000v(version, dataset, project, reader);

            stream.Close();
        }
    }
}
