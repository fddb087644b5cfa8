/*
 * Wraps Windows CE system calls from coredll and aygshell to read the screen size and make a
 * window cover the whole screen. The screen size is read from the system on each access, and the
 * full-screen call hides the shell's bars before resizing the window.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
	
namespace DashView
{
	public class WinApi
	{
		// System parameters info flags
		private const int SM_CXSCREEN = 0;
		private const int SM_CYSCREEN = 1;

		/// <summary>
		/// A zero handle places the window at the top of the Z order.
		/// </summary>
		static IntPtr HWND_TOP = IntPtr.Zero;

		// SetWindowPos flags:
		private const int SWP_SHOWWINDOW = 0x0040;

		/// <summary>
		/// These are bit flags combined with OR, and each show flag has a matching hide flag.
		/// </summary>
		public const int SHFS_SHOWTASKBAR			= 0x0001;
		public const int SHFS_SHOWSIPBUTTON			= 0x0004;
		public const int SHFS_SHOWSTARTICON			= 0x0010;
		public const int SHFS_HIDETASKBAR			= 0x0002;
		public const int SHFS_HIDESIPBUTTON			= 0x0008;
		public const int SHFS_HIDESTARTICON			= 0x0020;

		[DllImport("coredll.dll")]
		public static extern int GetSystemMetrics(int which);

		[DllImport("coredll.dll")]
		public static extern void SetWindowPos(IntPtr hwnd, IntPtr hwndInsertAfter,
			int X, int Y, int width, int height, uint flags);

		[DllImport("aygshell.dll")]
		public static extern void SHFullScreen(IntPtr hwnd, int flags);

		[DllImport("coredll.dll")]
		public static extern void MoveWindow(IntPtr hwnd, int l, int t, int w, int h, Boolean bF);


		/// <summary>
		/// Not cached, so each read reflects the current screen size.
		/// </summary>
		public static int ScreenX
		{ 
			get{ return GetSystemMetrics(SM_CXSCREEN); }
		}
		public static int ScreenY
		{ 
			get{ return GetSystemMetrics(SM_CYSCREEN); }
		}

		/// <summary>
		/// The shell bars are hidden first, then the window is set to the full screen size, first
		/// with SetWindowPos and then with MoveWindow without a repaint.
		/// </summary>
		public static void SetWinFullScreen(IntPtr hwnd)
		{
			SHFullScreen(hwnd,SHFS_HIDETASKBAR |	SHFS_HIDESIPBUTTON | SHFS_HIDESTARTICON);

			SetWindowPos(hwnd, HWND_TOP, 0, 0, ScreenX, ScreenY, SWP_SHOWWINDOW);

			MoveWindow(hwnd, 0, 0, ScreenX, ScreenY, false);
		}

	}
}
