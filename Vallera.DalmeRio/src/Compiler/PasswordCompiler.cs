/*
 * Writes the password settings: uint version 1000, the auto-logout jump page, the logout time, the
 * entry count, then each entry's password and power. The field encodings are those of the
 * CompileWriter.Write overloads chosen for each value's type.
 */
using System.IO;

using System.Data;



using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;

using Vallera.DalmeRio.Project.F7000;

using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Compiler
{
    /// <summary>
    /// Summary description for PasswordCompiler.
    /// </summary>
    internal class PasswordCompiler
    {
        private PasswordCompiler()
        {

        }

        public static void Output(DataSet dataset, Project.IProject project, Stream stream)
        {
            PassWordManager PwdManager = (PassWordManager)project.GetManager("PassWordManager");

            CompileWriter args = new CompileWriter(stream);

            uint uVer = 1000;

            args.Write(uVer);

            //自動登出


            if (PwdManager.LogOutStructural.IsJumpPage == true)
            {
                args.Write(PwdManager.LogOutStructural.JumpPage);
            }
            else
            {
                // 0 is written when auto-logout does not jump to a page.
                args.Write(0);
            }

            args.Write(PwdManager.LogOutStructural.Time);

            args.Write(PwdManager.Items.Length);

            foreach (PassWordStructural item in PwdManager.Items)
            {
                args.Write(item.PassWord);
                args.Write(item.Power);
            }
        }
    }
}
