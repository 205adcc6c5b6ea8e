using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Threading;

namespace FtpClientUpload
{
	/// <summary>
	/// Sends the compiled output to a panel on the LAN by FTP, on a thread of its own: the project
	/// files to System_Disk/HMI/Project (whose old files are deleted first), the fonts to
	/// System_Disk/HMI/Font and the runtime to System_Disk/HMI. OnStart reports each block sent
	/// (FileSize: its bytes, FullSize: bytes of the step, StatText: the step); OnEnd reports the
	/// end with both sizes 0, or -1 and the error text when the upload failed.
	/// </summary>
	public class UploadCtrlRobot
	{
		public event CreatorProBarEventHandler OnStart;
		public event CreatorProBarEventHandler OnEnd;

		private const int BLOCK_SIZE = 8192;
		private string _ip;
		private string _outputPath;
		private bool _project;
		private bool _font;
		private bool _runtime;
		private string _runtimePath;

		public UploadCtrlRobot(string ip, string outputPath)
		{
			_ip = ip;
			_outputPath = outputPath;
		}

		/// <summary>
		/// Chooses the parts to send; runtimePath is the runtime folder on the PC.
		/// </summary>
		public void SetUploadintOption(bool project, bool font, bool runtime, string runtimePath)
		{
			_project = project;
			_font = font;
			_runtime = runtime;
			_runtimePath = runtimePath;
		}

		public void OnStartUpload()
		{
			Thread thread = new Thread(new ThreadStart(Upload));
			thread.IsBackground = true;
			thread.Start();
		}

		private void Upload()
		{
			try
			{
				if (_project)
				{
					MakeDirectory("System_Disk/HMI/Project");
					foreach (string name in ListDirectory("System_Disk/HMI/Project"))
						Request("System_Disk/HMI/Project/" + name, WebRequestMethods.Ftp.DeleteFile);
					SendFolder(Path.Combine(_outputPath, "Project"), "System_Disk/HMI/Project", "Uploading project");
				}
				if (_font)
				{
					MakeDirectory("System_Disk/HMI/Font");
					SendFolder(Path.Combine(_outputPath, "Font"), "System_Disk/HMI/Font", "Uploading fonts");
				}
				if (_runtime)
				{
					MakeDirectory("System_Disk/HMI");
					SendFolder(_runtimePath, "System_Disk/HMI", "Uploading runtime");
				}
			}
			catch (Exception ex)
			{
				if (OnEnd != null)
					OnEnd(this, new CreatorProBarEventArgs(-1, -1, ex.Message));
				return;
			}
			if (OnEnd != null)
				OnEnd(this, new CreatorProBarEventArgs(0, 0, ""));
		}

		/// <summary>
		/// Sends the files directly in the PC folder.
		/// </summary>
		private void SendFolder(string folder, string remote, string stateText)
		{
			if (!Directory.Exists(folder))
				return;
			string[] files = Directory.GetFiles(folder);
			long fullSize = 0;
			foreach (string file in files)
				fullSize += new FileInfo(file).Length;

			byte[] buffer = new byte[BLOCK_SIZE];
			foreach (string file in files)
			{
				FtpWebRequest request = CreateRequest(remote + "/" + Path.GetFileName(file), WebRequestMethods.Ftp.UploadFile);
				using (FileStream input = File.OpenRead(file))
				using (Stream output = request.GetRequestStream())
				{
					int read;
					while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
					{
						output.Write(buffer, 0, read);
						if (OnStart != null)
							OnStart(this, new CreatorProBarEventArgs(read, fullSize, stateText));
					}
				}
				request.GetResponse().Close();
			}
		}

		/// <summary>
		/// Makes the folder and the folders above it; folders that exist already are kept.
		/// </summary>
		private void MakeDirectory(string path)
		{
			string current = "";
			foreach (string part in path.Split('/'))
			{
				current = (current == "") ? part : current + "/" + part;
				try
				{
					Request(current, WebRequestMethods.Ftp.MakeDirectory);
				}
				catch (WebException)
				{
				}
			}
		}

		private ArrayList ListDirectory(string path)
		{
			ArrayList names = new ArrayList();
			FtpWebRequest request = CreateRequest(path + "/", WebRequestMethods.Ftp.ListDirectory);
			using (WebResponse response = request.GetResponse())
			using (StreamReader reader = new StreamReader(response.GetResponseStream()))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					line = line.Trim();
					if (line != "" && line != "." && line != "..")
						names.Add(Path.GetFileName(line));
				}
			}
			return names;
		}

		private void Request(string path, string method)
		{
			CreateRequest(path, method).GetResponse().Close();
		}

		private FtpWebRequest CreateRequest(string path, string method)
		{
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + _ip + "/" + path);
			request.Method = method;
			request.UseBinary = true;
			request.KeepAlive = false;
			request.Proxy = null;
			return request;
		}
	}
}
