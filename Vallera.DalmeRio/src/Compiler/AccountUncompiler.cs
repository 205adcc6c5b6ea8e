/*
 * Restores the password manager's contents from Project\Account.dat under the source data path,
 * and does nothing if that file is missing. The file holds a version int, the logout jump page and
 * time, a count, and then one password string and power int for each entry.
 */
using System.IO;
using System.Data;
using Vallera.DalmeRio.Project.F7000;


namespace Vallera.DalmeRio.Compiler
{
	internal class AccountUncompiler
	{
		private AccountUncompiler()
		{
		}
		private static void Uncompiler_1000v(int version, DataSet ds, Project.IProject project, CompileReader reader)
		{
			PassWordManager account = project.GetManager("PassWordManager") as PassWordManager;
			// Clearing first makes the load replace any existing entries instead of appending to
			// them.
			account.Clear();
			account.LogOutStructural.JumpPage = reader.ReadInt32();
			// A jump page of 0 turns jumping off; any other value, such as 3, turns IsJumpPage on.
			if (account.LogOutStructural.JumpPage == 0)
				account.LogOutStructural.IsJumpPage = false;
			else
				account.LogOutStructural.IsJumpPage = true; ;
			account.LogOutStructural.Time = reader.ReadInt32();
			int nums = reader.ReadInt32();
			for (int i = 0; i < nums; i++)
			{
				PassWordStructural pw = new PassWordStructural();
				pw.PassWord = reader.ReadString();
				pw.Power = reader.ReadInt32();
				account.Add(pw);
			}
		}
		public static void Uncompiler(DataSet dataset, Project.IProject project, string sourceDataPath)
		{
			if (!File.Exists(sourceDataPath + @"Project\Account.dat"))
				return;
			Stream s = new FileStream(sourceDataPath + @"Project\Account.dat", FileMode.Open, FileAccess.Read);
			CompileReader reader = new CompileReader(s);
			int version = reader.ReadInt32();
			Uncompiler_1000v(version, dataset, project, reader);
			s.Close();
		}
	}
}
