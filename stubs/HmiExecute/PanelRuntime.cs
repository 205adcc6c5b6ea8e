// Stand-in for the panel runtime that the designer starts to simulate a project (F7Project.Simulate
// in the core, from ActSimulate_Offline / ActSimulate_Online). It is not the real runtime: it runs
// no screens and reaches no PLC. It opens a window of the panel's screen size and lists the files it
// was handed, with their sizes. This one source is built twice:
// - HMI\Simulate\HmiExecute.exe (WinCE panels), by HmiExecute.csproj. One argument
//   "<runtime folder>\,<pack file>,<W>,<H>,<M>", e.g. "/tmp/runtime\,Output.tmp,800,480,1": the folder
//   holds the packs Output.tmp and HmiSetting.tmp, W x H is the screen size after rotation, M is 1 for
//   offline and 0 for online simulation.
// - HMI\Simulate_Linux\HmiRT.exe (Linux panels), by stubs/HmiRT/HmiRT.csproj (LINUX_PANEL). One
//   argument "<runtime folder>\", a copy of Output\Project; the screen size is the <width> and
//   <height> of hmi_config.xml in the working (= program's) folder, which the designer writes before the start.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace PanelRuntime
{
	/// <summary>
	/// Window of the panel's size listing the files handed to the runtime.
	/// </summary>
	public class PanelRuntimeForm : Form
	{
		public PanelRuntimeForm(string title, string info, string folder, Size screen)
		{
			Text = title;
			ClientSize = screen;
			StartPosition = FormStartPosition.Manual;
			Location = new Point(0, 0);

			ListView list = new ListView();
			list.Dock = DockStyle.Fill;
			list.View = View.Details;
			list.FullRowSelect = true;
			list.Columns.Add("File", 300);
			list.Columns.Add("Size (bytes)", 120, HorizontalAlignment.Right);
			if (Directory.Exists(folder))
			{
				string[] files = Directory.GetFiles(folder);
				Array.Sort(files, StringComparer.OrdinalIgnoreCase);
				foreach (string file in files)
				{
					list.Items.Add(new ListViewItem(new string[] { Path.GetFileName(file), new FileInfo(file).Length.ToString() }));
				}
			}
			Controls.Add(list);

			Label label = new Label();
			label.Dock = DockStyle.Top;
			label.Height = 70;
			label.Text = info;
			Controls.Add(label);
		}

		/// <summary>
		/// Folder argument as handed over (Windows separators, trailing backslash) to a local path.
		/// </summary>
		static string LocalFolder(string arg)
		{
			return arg.Trim().Replace('\\', Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);
		}

		static string Describe(string folder, string pack)
		{
			string text = "Panel runtime stand-in: no screens are run, no PLC is reached.\r\nRuntime folder: " + folder;
			if (!Directory.Exists(folder))
			{
				return text + " (missing)";
			}
			if (pack != null)
			{
				string path = Path.Combine(folder, pack);
				text += "\r\nPack file: " + pack + (File.Exists(path) ? " (" + new FileInfo(path).Length + " bytes)" : " (missing)");
			}
			return text + "\r\nFiles: " + Directory.GetFiles(folder).Length;
		}

		[STAThread]
		public static void Main(string[] args)
		{
			// The designer hands one argument; a folder holding spaces arrives split, so it is joined again.
			string arg = string.Join(" ", args);
			Size screen = new Size(800, 480);
#if LINUX_PANEL
			string folder = LocalFolder(arg);
			// The designer starts it in its own folder; a program path with backslashes (as the designer
			// hands it) gives the folder only once they are turned into separators.
			string config = Path.Combine(Environment.CurrentDirectory, "hmi_config.xml");
			if (!File.Exists(config))
			{
				config = Path.Combine(Path.GetDirectoryName(LocalFolder(typeof(PanelRuntimeForm).Assembly.Location)), "hmi_config.xml");
			}
			string info = Describe(folder, null);
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(config);
				screen = new Size(int.Parse(doc.DocumentElement["width"].InnerText), int.Parse(doc.DocumentElement["height"].InnerText));
			}
			catch (Exception e)
			{
				info += "\r\nhmi_config.xml not read (" + e.Message + "), size 800 x 480";
			}
			string title = "HmiRT stand-in (Linux panel) " + screen.Width + " x " + screen.Height;
#else
			// "<folder>\,<pack>,<W>,<H>,<M>": the last four fields are taken from the end.
			string[] parts = arg.Split(',');
			string folder = "";
			string pack = null;
			string mode = "?";
			int n = parts.Length;
			int w, h;
			if (n >= 5 && int.TryParse(parts[n - 3], out w) && int.TryParse(parts[n - 2], out h))
			{
				folder = LocalFolder(string.Join(",", parts, 0, n - 4));
				pack = parts[n - 4];
				screen = new Size(w, h);
				mode = parts[n - 1] == "1" ? "offline" : parts[n - 1] == "0" ? "online" : parts[n - 1];
			}
			string info = n >= 5 ? Describe(folder, pack) : "Panel runtime stand-in: unexpected arguments \"" + arg + "\"";
			string title = "HmiExecute stand-in (" + mode + " simulation) " + screen.Width + " x " + screen.Height;
#endif
			Application.EnableVisualStyles();
			Application.Run(new PanelRuntimeForm(title, info, folder, screen));
		}
	}
}
