/*
 * Lists top-level desktop windows that belong to one process and whose lower-cased, trimmed title
 * contains "xr_3da - initx" or "initctrl". The list, the callback and the process id are static,
 * so the constructor's process id applies to every instance, and each WndHandles read clears and
 * refills the shared list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using static xrServerManager.WinAPI;

namespace xrServerManager
{
	public class WndEnumerator
	{
		static List<IntPtr> lWndHandles;
		/// <summary>
		/// Held in a static field so the delegate passed to native enumeration stays referenced.
		/// </summary>
		static EnumDelegate WndEnum;
		static int ServerProcessId;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static unsafe private bool GetServerWndHandles(IntPtr hWnd, int lParam)
		{
			Int32 iPid = 0;
			StringBuilder sb = new StringBuilder(255);
			String s = "";

			GetWindowThreadProcessId(hWnd, &iPid);
			if (iPid == WndEnumerator.ServerProcessId)
			{
				GetWindowText(hWnd, sb, 255);
				s = sb.ToString().ToLower().Trim();
				if (s.Contains("xr_3da - initx") || s.Contains("initctrl"))
				{
					lWndHandles.Add(hWnd);
				}
			}
			// Returning true lets enumeration continue over every window.
			return true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WndEnumerator(int processID)
		{
			ServerProcessId = processID;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static WndEnumerator()
		{
			lWndHandles = new List<IntPtr>();
			WndEnum = new EnumDelegate(GetServerWndHandles);
			ServerProcessId = 0;
		}

		private delegate bool EnumDelegate(IntPtr hWnd, int lParam);

		public IntPtr[] WndHandles  {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				lWndHandles.Clear();
				EnumDesktopWindows(IntPtr.Zero, WndEnum, IntPtr.Zero);
				return lWndHandles.ToArray();
			}
		}
	}
}
