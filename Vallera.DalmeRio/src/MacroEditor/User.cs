using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Win32
{
	/// <summary>
	/// user32 functions used by the macro editor.
	/// </summary>
	public class User
	{
		private const int EM_LINEINDEX = 0xBB;
		private const int EM_LINEFROMCHAR = 0xC9;

		[DllImport("user32", EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessageW32(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

		/// <summary>
		/// Win32 API: SendMessage. Where user32 is missing (Mono on Linux), the two edit-control
		/// messages the editor sends (EM_LINEFROMCHAR and EM_LINEINDEX with wParam -1, i.e. at the
		/// caret) are answered from the text box itself.
		/// </summary>
		public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam)
		{
			try
			{
				return SendMessageW32(hWnd, msg, wParam, lParam);
			}
			catch (DllNotFoundException)
			{
			}
			catch (EntryPointNotFoundException)
			{
			}
			TextBoxBase box = Control.FromHandle(hWnd) as TextBoxBase;
			if (box == null) return IntPtr.Zero;
			int index = wParam == -1 ? box.SelectionStart : wParam;
			int line = box.GetLineFromCharIndex(index);
			if (msg == EM_LINEFROMCHAR) return (IntPtr)line;
			if (msg == EM_LINEINDEX) return (IntPtr)box.GetFirstCharIndexFromLine(wParam == -1 ? line : wParam);
			return IntPtr.Zero;
		}
	}
}
