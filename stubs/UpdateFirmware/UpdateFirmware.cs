// Stand-in for the panel firmware updater Management\UpdateFirmware.exe, which the designer starts from
// the update management command (ActUpdateManagement) with no arguments and its own folder as
// working folder. It is not the real updater: it reaches no panel and updates nothing. Its window says
// what it stands for and shows the arguments and the working folder it got.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UpdateFirmware
{
	/// <summary>
	/// Window of the updater stand-in.
	/// </summary>
	public class UpdateFirmwareForm : Form
	{
		public UpdateFirmwareForm(string[] args)
		{
			Text = "UpdateFirmware stand-in";
			ClientSize = new Size(480, 240);

			TextBox box = new TextBox();
			box.Dock = DockStyle.Fill;
			box.Multiline = true;
			box.ReadOnly = true;
			box.ScrollBars = ScrollBars.Vertical;
			string text = "Stand-in for the panel firmware updater: no panel is reached, no firmware is updated.\r\n\r\n"
				+ "Working folder: " + Environment.CurrentDirectory + "\r\n"
				+ "Arguments (" + args.Length + "):";
			foreach (string arg in args)
			{
				text += "\r\n  \"" + arg + "\"";
			}
			box.Text = text;
			Controls.Add(box);

			Button close = new Button();
			close.Text = "Close";
			close.Dock = DockStyle.Bottom;
			close.Click += delegate { Close(); };
			Controls.Add(close);
			ActiveControl = close;
		}

		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.Run(new UpdateFirmwareForm(args));
		}
	}
}
