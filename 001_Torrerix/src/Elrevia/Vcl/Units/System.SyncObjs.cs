/*
 * Waits on several handles while still dispatching messages. CoWaitForHandles uses ole32's
 * CoWaitForMultipleHandles when GetProcAddress finds it, and otherwise calls
 * WaitForHandlesWithMessages. That fallback pumps messages only for a TMessageWindow owned by the
 * calling thread. Support is detected lazily on the first call.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Units
{
	public sealed class SyncObjs
	{
		internal static bool coWaitAvailable;
		internal static bool initialized;
		[ThreadStatic]
		internal static uint messageWindowHandle;
		[DllImport("ole32.dll", EntryPoint = "CoWaitForMultipleHandles", CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		internal extern static int _CoWaitForMultipleHandles(uint dwFlags, uint dwTimeOut, uint cHandles, int[] lpHandles, ref uint lpdwIndex);

		static SyncObjs() {
			initialized = false;
			Initialize();
		}

		internal static uint FindMessageWindow() {
			if (messageWindowHandle != 0U && (int)Win32Native.IsWindow(messageWindowHandle) != 0)
				return messageWindowHandle;
			uint parent;
			// On NT version 5 or later the search covers message-only windows; otherwise it covers
			// top-level windows.
			if (SysUtils.Win32Platform == 2 && SysUtils.Win32MajorVersion >= 5)
				parent = unchecked((uint)-3);
			else
				parent = 0U;
			uint childAfter = 0U;
			while (true) {
				messageWindowHandle = Win32Native.FindWindowEx(parent, childAfter, string.Intern(@"TMessageWindow"), IntPtr.Zero);
				// A window owned by another thread is skipped by resuming the search after it.
				if (messageWindowHandle == 0U || Win32Native.GetWindowThreadProcessId(messageWindowHandle, IntPtr.Zero) == Win32Native.GetCurrentThreadId())
					return messageWindowHandle;
				childAfter = messageWindowHandle;
			}
		}

		internal static int WaitForHandlesWithMessages(uint c, uint f, uint n, int[] p, ref uint index) {
			uint waitResult;
			uint window = FindMessageWindow();
			if (window == 0U) {
				// With no window, bit 1 of c requests wait-all and bit 2 an alertable wait.
				waitResult = Win32Native.WaitForMultipleObjectsEx(n, p, (LongBool)((c & 1U) != 0U ? -1 : 0), f, (LongBool)((c & 2U) != 0U ? -1 : 0));
			} else {
				while (true) {
					waitResult = Win32Native.MsgWaitForMultipleObjectsEx(n, p, f, 191U, c);
					// A result equal to n means input arrived, so one message is dispatched and
					// the wait restarts.
					if (waitResult != n + 0U)
						break;
					tagMSG msg;
					if ((int)Win32Native.PeekMessage(out msg, window, 0U, 0U, 1U) != 0) {
						Win32Native.TranslateMessage(ref msg);
						Win32Native.DispatchMessage(ref msg);
					}
				}
			}
			if (waitResult == 258U)
				return -2147417825;
			if (waitResult == 192U)
				return -2147417835;
			// Abandoned results, counted from 128, are turned back into a handle index.
			if (waitResult >= 128U && waitResult < 128U + n)
				index = waitResult - 128U;
			else
				index = waitResult - 0U;
			return 0;
		}

		internal static void DetectCoWaitSupport() {
			initialized = true;
			int module = Win32Native.GetModuleHandle(string.Intern(@"ole32.dll"));
			if (module != 0)
				coWaitAvailable = Win32Native.GetProcAddress(module, string.Intern(@"CoWaitForMultipleHandles")) != IntPtr.Zero;
		}

		internal static int CoWaitForHandles(uint c, uint f, uint n, int[] p, ref uint index) {
			if (!initialized)
				DetectCoWaitSupport();
			if (coWaitAvailable)
				return _CoWaitForMultipleHandles(c, f, n, p, ref index);
			return WaitForHandlesWithMessages(c, f, n, p, ref index);
		}

		public static void Initialize() {
		}
	}
}
