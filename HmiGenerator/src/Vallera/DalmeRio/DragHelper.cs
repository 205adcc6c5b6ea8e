/*
 * Wraps the comctl32 image-list drag functions behind static methods with the same names. The
 * first call that throws DllNotFoundException or EntryPointNotFoundException sets a shared flag.
 * After that, every wrapper returns at once without calling native code. On that path BeginDrag
 * reports true and the others report false or do nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// The drag image of a tree node (the comctl32 image list drag calls). Where the system has no
	/// comctl32 (Mono on Linux) the node is dragged without an image: BeginDrag still reports
	/// success so the drag itself goes on, and the other calls do nothing.
	/// </summary>
	public class DragHelper
	{
		/// <summary>
		/// Shared by all wrappers and never reset, so one failed load disables the drag image for
		/// the rest of the process.
		/// </summary>
		private static bool _noImageList;

		/// <summary>
		/// EntryPoint binds each private extern to the native export whose name the public wrapper
		/// reuses.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint = "ImageList_BeginDrag")]
		private static extern bool NativeBeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot);

		[DllImport("comctl32.dll", EntryPoint = "ImageList_DragMove")]
		private static extern bool NativeDragMove(int x, int y);

		[DllImport("comctl32.dll", EntryPoint = "ImageList_EndDrag")]
		private static extern void NativeEndDrag();

		[DllImport("comctl32.dll", EntryPoint = "ImageList_DragEnter")]
		private static extern bool NativeDragEnter(IntPtr hwndLock, int x, int y);

		[DllImport("comctl32.dll", EntryPoint = "ImageList_DragLeave")]
		private static extern bool NativeDragLeave(IntPtr hwndLock);

		[DllImport("comctl32.dll", EntryPoint = "ImageList_DragShowNolock")]
		private static extern bool NativeDragShowNolock(bool fShow);

		/// <summary>
		/// Holds only static members; the private constructor prevents instances.
		/// </summary>
		private DragHelper()
		{
		}

		/// <summary>
		/// When the library is missing, this returns true so the caller goes on with the drag
		/// without an image. A false result from the native call itself is still passed through.
		/// </summary>
		public static bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot)
		{
			if (_noImageList) return true;
			try { return NativeBeginDrag(himlTrack, iTrack, dxHotspot, dyHotspot); }
			catch (DllNotFoundException) { _noImageList = true; }
			catch (EntryPointNotFoundException) { _noImageList = true; }
			return true;
		}

		public static bool ImageList_DragMove(int x, int y)
		{
			// From here on, a missing library yields false (or no action), meaning no image is
			// shown or moved.
			if (_noImageList) return false;
			try { return NativeDragMove(x, y); }
			catch (DllNotFoundException) { _noImageList = true; }
			catch (EntryPointNotFoundException) { _noImageList = true; }
			return false;
		}

		public static void ImageList_EndDrag()
		{
			if (_noImageList) return;
			try { NativeEndDrag(); }
			catch (DllNotFoundException) { _noImageList = true; }
			catch (EntryPointNotFoundException) { _noImageList = true; }
		}

		public static bool ImageList_DragEnter(IntPtr hwndLock, int x, int y)
		{
			if (_noImageList) return false;
			try { return NativeDragEnter(hwndLock, x, y); }
			catch (DllNotFoundException) { _noImageList = true; }
			catch (EntryPointNotFoundException) { _noImageList = true; }
			return false;
		}

		public static bool ImageList_DragLeave(IntPtr hwndLock)
		{
			if (_noImageList) return false;
			try { return NativeDragLeave(hwndLock); }
			catch (DllNotFoundException) { _noImageList = true; }
			catch (EntryPointNotFoundException) { _noImageList = true; }
			return false;
		}

		public static bool ImageList_DragShowNolock(bool fShow)
		{
			if (_noImageList) return false;
			try { return NativeDragShowNolock(fShow); }
			catch (DllNotFoundException) { _noImageList = true; }
			catch (EntryPointNotFoundException) { _noImageList = true; }
			return false;
		}
	}
}
