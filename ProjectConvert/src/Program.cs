/*
 * Entry point that reads the optional positional arguments, creates the mail slot client used to
 * report results, and runs the conversion form.
 */
using System;
using System.Windows.Forms;
using Win32.IPC;

namespace ProjectConvert
{
    public class ProgramMain
    {
        #region Mail Slot
        static MailSlotClient msc;
        public static string cmd_slot_name = "";

        /// <summary>
        /// Writes to the slot named by the second argument; msc must exist first, which Main
        /// ensures before the form runs.
        /// </summary>
        public static void SendMailToSlot(string msg)
        {
            msc.WriteToSlot(cmd_slot_name, msg);
        }

        #endregion

        #region "DskPatch"
        // 原始檔案路徑

        public static string cmd_src = "";

        // 目標檔案路徑

        public static string cmd_dest = "";
        #endregion

        public static string cmd_lng = "ENG";

        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Arguments are positional and each needs the ones before it: language, slot name,
            // source path, destination path; missing ones keep their defaults.
            if (args.Length > 0)
            {
                cmd_lng = args[0];

                if (args.Length > 1)
                {
                    cmd_slot_name = args[1];

                    if (args.Length > 2) 
                    {
                        cmd_src = args[2];

                        if (args.Length > 3)
                        {
                            cmd_dest = args[3];
                        }
                    }
                }

            }

            msc = new MailSlotClient();
            Application.Run(new FormMain());
            
        }
    }
}
