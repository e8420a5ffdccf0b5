using System;
using System.Runtime.InteropServices;

namespace SELDAVIK.Modules
{
	/// <summary>
	/// Image-list drag calls of the common controls library: the drag image that follows the mouse
	/// while a tree node or grid row is dragged. Positions are window coordinates of the window
	/// given to ImageList_DragEnter. Under Mono comctl32 is the stand-in stubs/native/comctl32.c
	/// (bin/native/libcomctl32.so), which keeps the drag state and draws nothing.
	/// </summary>
	public static class DragDropAPI
	{
		[DllImport("comctl32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot);

		[DllImport("comctl32.dll")]
		public static extern void ImageList_EndDrag();

		[DllImport("comctl32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool ImageList_DragEnter(IntPtr hwndLock, int x, int y);

		[DllImport("comctl32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool ImageList_DragMove(int x, int y);

		[DllImport("comctl32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool ImageList_DragLeave(IntPtr hwndLock);
	}
}
