/*
 * Static wrapper over rapi.dll. It turns panel paths into the form RAPI takes (DevicePath) and
 * lists a folder through CeFindFirstFile and CeFindNextFile (FindAll). On top of these it builds
 * and removes folder trees and copies files in 32 KB blocks with CeCreateFile, CeReadFile and
 * CeWriteFile. Panel-side failures come back as a false result, while PC-side file errors throw.
 * RAPI calls need a session opened with CeRapiInitEx and closed with CeRapiUninit, and this class
 * opens none itself.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using Vallera.DalmeRio.Command;

namespace RemoteDeviceAccess
{
	/// <summary>
	/// File access to a WinCE panel over USB through RAPI (rapi.dll). Panel paths are written
	/// without the leading backslash (e.g. "System_Disk\HMI\Project"); the fromRoot argument
	/// takes them from the panel's root. Copies report their progress through
	/// Download_ProgressChanged (PC to panel) and Upload_ProgressChanged (panel to PC).
	/// </summary>
	public class RemoteDeviceAccess
	{
		/// <summary>
		/// Plain static delegate fields, called once per copied block with the PC file path and
		/// that block's byte count, and with null as the second argument.
		/// </summary>
		public static ProgressEventHandler Download_ProgressChanged;
		public static ProgressEventHandler Upload_ProgressChanged;

		private const uint GENERIC_READ = 0x80000000;
		private const uint GENERIC_WRITE = 0x40000000;
		private const uint CREATE_ALWAYS = 2;
		private const uint OPEN_EXISTING = 3;
		private const uint FILE_ATTRIBUTE_NORMAL = 0x80;
		private const uint FILE_ATTRIBUTE_DIRECTORY = 0x10;
		/// <summary>
		/// The value CeGetFileAttributes returns when the path does not exist.
		/// </summary>
		private const uint INVALID_FILE_ATTRIBUTES = 0xFFFFFFFF;
		private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
		/// <summary>
		/// Bytes moved per CeReadFile or CeWriteFile call, and so per progress report.
		/// </summary>
		private const int BUFFER_SIZE = 32768;

		/// <summary>
		/// Unicode layout with a 260-character inline name, so the marshaller matches the native
		/// find record.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct CE_FIND_DATA
		{
			public uint dwFileAttributes;
			public System.Runtime.InteropServices.ComTypes.FILETIME ftCreationTime;
			public System.Runtime.InteropServices.ComTypes.FILETIME ftLastAccessTime;
			public System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
			public uint nFileSizeHigh;
			public uint nFileSizeLow;
			public uint dwOID;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string cFileName;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct PROCESS_INFORMATION
		{
			public IntPtr hProcess;
			public IntPtr hThread;
			public int dwProcessId;
			public int dwThreadId;
		}

		[DllImport("rapi.dll")]
		public static extern int CeRapiInitEx(ref RAPIINIT pRapiInit);

		[DllImport("rapi.dll")]
		public static extern int CeRapiUninit();

		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern bool CeCopyFile(string lpExistingFileName, string lpNewFileName, bool bFailIfExists);

		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		public static extern bool CeDeleteFile(string lpFileName);

		[DllImport("rapi.dll", CharSet = CharSet.Unicode, EntryPoint = "CeCreateDirectory")]
		private static extern bool NativeCreateDirectory(string lpPathName, IntPtr lpSecurityAttributes);

		[DllImport("rapi.dll", CharSet = CharSet.Unicode, EntryPoint = "CeRemoveDirectory")]
		private static extern bool NativeRemoveDirectory(string lpPathName);

		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		private static extern uint CeGetFileAttributes(string lpFileName);

		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr CeFindFirstFile(string lpFileName, out CE_FIND_DATA lpFindFileData);

		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		private static extern bool CeFindNextFile(IntPtr hFindFile, out CE_FIND_DATA lpFindFileData);

		[DllImport("rapi.dll")]
		private static extern bool CeFindClose(IntPtr hFindFile);

		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr CeCreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode,
			IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

		[DllImport("rapi.dll")]
		private static extern bool CeReadFile(IntPtr hFile, byte[] lpBuffer, int nNumberOfBytesToRead, out int lpNumberOfBytesRead, IntPtr lpOverlapped);

		[DllImport("rapi.dll")]
		private static extern bool CeWriteFile(IntPtr hFile, byte[] lpBuffer, int nNumberOfBytesToWrite, out int lpNumberOfBytesWritten, IntPtr lpOverlapped);

		[DllImport("rapi.dll")]
		private static extern bool CeCloseHandle(IntPtr hObject);

		[DllImport("rapi.dll", CharSet = CharSet.Unicode, EntryPoint = "CeCreateProcess")]
		private static extern bool NativeCreateProcess(string lpApplicationName, string lpCommandLine, IntPtr lpProcessAttributes,
			IntPtr lpThreadAttributes, bool bInheritHandles, int dwCreationFlags, IntPtr lpEnvironment, IntPtr lpCurrentDirectory,
			IntPtr lpStartupInfo, out PROCESS_INFORMATION lpProcessInformation);

		/// <summary>
		/// Every member is static, so no instance is ever made.
		/// </summary>
		private RemoteDeviceAccess()
		{
		}

		/// <summary>
		/// With fromRoot, "System_Disk\HMI" becomes "\System_Disk\HMI", and a path that already
		/// starts with "\" is kept. Without fromRoot the path is passed on unchanged.
		/// </summary>
		private static string DevicePath(string path, bool fromRoot)
		{
			if (fromRoot && !path.StartsWith("\\"))
				return "\\" + path;
			return path;
		}

		/// <summary>
		/// Starts a program on the panel, e.g. "System_Disk\management\RemoteAccess.exe".
		/// </summary>
		public static bool CreateProcess(string fileName, string arguments, bool fromRoot)
		{
			PROCESS_INFORMATION pi;
			if (!NativeCreateProcess(DevicePath(fileName, fromRoot), arguments, IntPtr.Zero, IntPtr.Zero, false, 0,
				IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, out pi))
				return false;
			// The process keeps running, and the handles returned in pi are closed so that they
			// are not held on the panel.
			CeCloseHandle(pi.hThread);
			CeCloseHandle(pi.hProcess);
			return true;
		}

		public static bool DirectoryExist(string path, bool fromRoot)
		{
			uint attributes = CeGetFileAttributes(DevicePath(path, fromRoot));
			// Both tests are needed, since a missing path returns all bits set, the directory bit
			// included.
			return attributes != INVALID_FILE_ATTRIBUTES && (attributes & FILE_ATTRIBUTE_DIRECTORY) != 0;
		}

		/// <summary>
		/// Makes the folder and the missing folders above it.
		/// </summary>
		public static bool CreateDirectory(string path, bool fromRoot)
		{
			string full = DevicePath(path, fromRoot);
			// Trace for "\System_Disk\HMI\Project": the parts are System_Disk, HMI and Project.
			// current starts as "" because of the leading "\", and so grows to "\System_Disk",
			// "\System_Disk\HMI" and then the full path. Without a leading "\", current starts as
			// null and the first level is "System_Disk".
			string[] parts = full.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
			string current = full.StartsWith("\\") ? "" : null;
			foreach (string part in parts)
			{
				current = (current == null) ? part : current + "\\" + part;
				// current is already in its final form, hence fromRoot false. Existing levels are
				// skipped, and the first level that cannot be made returns false, leaving the
				// levels made so far.
				if (!DirectoryExist(current, false) && !NativeCreateDirectory(current, IntPtr.Zero))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Removes the folder with all it holds.
		/// </summary>
		public static bool RemoveDirectory(string path, bool fromRoot)
		{
			string full = DevicePath(path, fromRoot);
			if (!DirectoryExist(full, false))
				return true;
			// The folder is emptied first because the native remove only takes empty folders. A
			// folder that does not exist counts as removed.
			ClearDirectory(full, false, true);
			return NativeRemoveDirectory(full);
		}

		/// <summary>
		/// Deletes the files of the folder; with recursive also its subfolders.
		/// </summary>
		public static void ClearDirectory(string path, bool fromRoot, bool recursive)
		{
			string full = DevicePath(path, fromRoot);
			// FindAll leaves out "." and "..", so the recursion below never revisits the same
			// folder or a parent.
			foreach (CE_FIND_DATA data in FindAll(full))
			{
				string item = full + "\\" + data.cFileName;
				if ((data.dwFileAttributes & FILE_ATTRIBUTE_DIRECTORY) != 0)
				{
					if (recursive)
					{
						// Each subfolder is emptied and then removed; without recursive,
						// subfolders and their contents stay.
						ClearDirectory(item, false, true);
						NativeRemoveDirectory(item);
					}
				}
				else
				{
					CeDeleteFile(item);
				}
			}
		}

		/// <summary>
		/// Bytes of the files directly in the folder.
		/// </summary>
		public static ulong GetDirectoryFileSize(string path, bool fromRoot)
		{
			ulong size = 0;
			foreach (CE_FIND_DATA data in FindAll(DevicePath(path, fromRoot)))
			{
				if ((data.dwFileAttributes & FILE_ATTRIBUTE_DIRECTORY) == 0)
					size += ((ulong)data.nFileSizeHigh << 32) + data.nFileSizeLow;
			}
			return size;
		}

		/// <summary>
		/// Copies the PC files of fileList (full paths) into the panel folder.
		/// </summary>
		public static bool CopyDirectoryContent_ToDevice(ArrayList fileList, string destPath, bool fromRoot)
		{
			string dest = DevicePath(destPath, fromRoot);
			byte[] buffer = new byte[BUFFER_SIZE];
			foreach (string file in fileList)
			{
				// CREATE_ALWAYS replaces a panel file of the same name. A file that cannot be
				// opened returns false, and the files already copied stay on the panel.
				IntPtr handle = CeCreateFile(dest + "\\" + Path.GetFileName(file), GENERIC_WRITE, 0, IntPtr.Zero,
					CREATE_ALWAYS, FILE_ATTRIBUTE_NORMAL, IntPtr.Zero);
				if (handle == INVALID_HANDLE_VALUE)
					return false;
				try
				{
					using (FileStream fs = File.OpenRead(file))
					{
						int read;
						while ((read = fs.Read(buffer, 0, buffer.Length)) > 0)
						{
							int written;
							// A failed or short write returns false at once, and the finally block
							// still closes the handle.
							if (!CeWriteFile(handle, buffer, read, out written, IntPtr.Zero) || written != read)
								return false;
							if (Download_ProgressChanged != null)
								Download_ProgressChanged(new ProgressEventArgs(file, (ulong)written), null);
						}
					}
				}
				finally
				{
					CeCloseHandle(handle);
				}
			}
			return true;
		}

		/// <summary>
		/// Copies the files directly in the panel folder into the PC folder.
		/// </summary>
		public static bool CopyDirectoryContent_FromDevice(string pcPath, string devicePath, bool fromRoot)
		{
			string source = DevicePath(devicePath, fromRoot);
			byte[] buffer = new byte[BUFFER_SIZE];
			// The PC folder is created when needed, and a PC file of the same name is overwritten
			// by File.Create.
			if (!Directory.Exists(pcPath))
				Directory.CreateDirectory(pcPath);
			foreach (CE_FIND_DATA data in FindAll(source))
			{
				// Only files directly in the panel folder are copied, and subfolders are skipped.
				if ((data.dwFileAttributes & FILE_ATTRIBUTE_DIRECTORY) != 0)
					continue;
				IntPtr handle = CeCreateFile(source + "\\" + data.cFileName, GENERIC_READ, 0, IntPtr.Zero,
					OPEN_EXISTING, FILE_ATTRIBUTE_NORMAL, IntPtr.Zero);
				if (handle == INVALID_HANDLE_VALUE)
					return false;
				string file = Path.Combine(pcPath, data.cFileName);
				try
				{
					using (FileStream fs = File.Create(file))
					{
						int read;
						// The loop stops when CeReadFile returns false or reads 0 bytes at the end
						// of the file.
						while (CeReadFile(handle, buffer, buffer.Length, out read, IntPtr.Zero) && read > 0)
						{
							fs.Write(buffer, 0, read);
							if (Upload_ProgressChanged != null)
								Upload_ProgressChanged(new ProgressEventArgs(file, (ulong)read), null);
						}
					}
				}
				finally
				{
					CeCloseHandle(handle);
				}
			}
			return true;
		}

		private static ArrayList FindAll(string folder)
		{
			ArrayList list = new ArrayList();
			CE_FIND_DATA data;
			// The "\*" pattern lists every entry of the folder. A folder that cannot be searched
			// gives an empty list.
			IntPtr find = CeFindFirstFile(folder + "\\*", out data);
			if (find == INVALID_HANDLE_VALUE)
				return list;
			do
			{
				if (data.cFileName != "." && data.cFileName != "..")
					list.Add(data);
			}
			while (CeFindNextFile(find, out data));
			// The search handle is closed after the last entry.
			CeFindClose(find);
			return list;
		}
	}
}
