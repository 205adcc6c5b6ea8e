/*
 * Event data holding a byte count, a total size and a status text, all three set together by the
 * constructor.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;

namespace FtpClientUpload
{
	public class CreatorProBarEventArgs : EventArgs
	{
		public long FileSize;
		public long FullSize;
		public string StatText;
		public int stateint;
		public CreatorProBarEventArgs(long size, long fullsize, string statetext)
		{
			FileSize = size;
			FullSize = fullsize;
			StatText = statetext;
		}
	}
}
