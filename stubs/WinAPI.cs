// Stand-in for the Windows API (user32, gdi32, kernel32) that CRender, CConsole, XRSMAPI and
// WndEnumerator call. There is no Windows here: drawing calls draw nothing and no desktop window
// is found. What can be done here is done: fonts are measured with System.Drawing, error texts
// come from Win32Exception, and process times are read through Mono's own process handles.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Windows.Forms;

namespace xrServerManager
{
    /// <summary>
    /// Unlike the real CreateFont, which also applies weight, italic, underline, strike-out and
    /// quality, this stub keeps only the face name and the absolute height as a pixel size, always
    /// regular. Every other argument is ignored.
    /// </summary>
    public static class WinAPI
    {
        public const int SW_HIDE = 0;

        public enum FontQuality : uint { DEFAULT_QUALITY = 0, DRAFT_QUALITY = 1 }
        public enum BkMode { TRANSPARENT = 1, OPAQUE = 2 }
        public enum TernaryRasterOperations : uint { SRCCOPY = 0x00CC0020, BLACKNESS = 0x00000042 }
        [Flags]
        public enum TextAlignModes : uint { TA_LEFT = 0, TA_TOP = 0, TA_RIGHT = 2 }

        public struct TEXTMETRIC
        {
            public int tmHeight;
            public int tmMaxCharWidth;
        }

        static readonly Dictionary<IntPtr, Font> fonts = new Dictionary<IntPtr, Font>();
        static readonly Dictionary<IntPtr, IntPtr> selected = new Dictionary<IntPtr, IntPtr>();
        static int lastHandle = 0x1000;

        static IntPtr NewHandle()
        {
            lock (fonts)
                return new IntPtr(++lastHandle);
        }

        static Font SelectedFont(IntPtr hdc)
        {
            lock (fonts)
            {
                IntPtr h;
                Font f;
                if (selected.TryGetValue(hdc, out h) && fonts.TryGetValue(h, out f))
                    return f;
                return Control.DefaultFont;
            }
        }

        public static IntPtr GetDC(IntPtr hWnd) { return NewHandle(); }
        public static int ReleaseDC(IntPtr hWnd, IntPtr hDC) { return 1; }
        public static IntPtr CreateCompatibleDC(IntPtr hDC) { return NewHandle(); }
        public static IntPtr CreateCompatibleBitmap(IntPtr hDC, int width, int height) { return NewHandle(); }

        public static IntPtr CreateFont(int nHeight, int nWidth, int nEscapement, int nOrientation, int fnWeight,
            uint fdwItalic, uint fdwUnderline, uint fdwStrikeOut, uint fdwCharSet, uint fdwOutputPrecision,
            uint fdwClipPrecision, uint fdwQuality, uint fdwPitchAndFamily, string lpszFace)
        {
            IntPtr h = NewHandle();
            lock (fonts)
                fonts[h] = new Font(lpszFace, Math.Max(1, Math.Abs(nHeight)), FontStyle.Regular, GraphicsUnit.Pixel);
            return h;
        }

        /// <summary>
        /// Only fonts are recorded here, so selecting any other handle, such as one from
        /// CreateCompatibleBitmap, changes nothing, where the real SelectObject would select it
        /// into the DC. The return is the font last selected into that DC, or IntPtr.Zero if there
        /// is none.
        /// </summary>
        public static IntPtr SelectObject(IntPtr hDC, IntPtr hObject)
        {
            lock (fonts)
            {
                IntPtr prev;
                selected.TryGetValue(hDC, out prev);
                if (fonts.ContainsKey(hObject))
                    selected[hDC] = hObject;
                return prev;
            }
        }

        public static bool GetTextMetrics(IntPtr hDC, out TEXTMETRIC tm)
        {
            Font f = SelectedFont(hDC);
            tm.tmHeight = f.Height;
            tm.tmMaxCharWidth = TextRenderer.MeasureText("W", f, Size.Empty, TextFormatFlags.NoPadding).Width;
            return true;
        }

        public static bool GetTextExtentPoint32W(IntPtr hDC, string lpString, int c, out Size size)
        {
            string s = lpString.Substring(0, Math.Max(0, Math.Min(c, lpString.Length)));
            size = TextRenderer.MeasureText(s, SelectedFont(hDC), Size.Empty, TextFormatFlags.NoPadding);
            return true;
        }

        public static bool BitBlt(IntPtr hdc, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc,
            int nXSrc, int nYSrc, TernaryRasterOperations dwRop) { return true; }
        /// <summary>
        /// Returns 0, which the real SetBkMode gives only on failure; on success it gives the
        /// previous mode.
        /// </summary>
        public static int SetBkMode(IntPtr hdc, BkMode iBkMode) { return 0; }
        public static uint SetBkColor(IntPtr hdc, uint crColor) { return 0; }
        public static uint SetTextColor(IntPtr hdc, uint crColor) { return 0; }
        public static uint SetTextAlign(IntPtr hdc, TextAlignModes fMode) { return 0; }
        public static bool TextOutW(IntPtr hdc, int nXStart, int nYStart, string lpString, int cbString) { return true; }
        public static unsafe bool TextOutW(IntPtr hdc, int nXStart, int nYStart, char* lpString, int cbString) { return true; }

        public static IntPtr FindWindow(string lpClassName, string lpWindowName) { return IntPtr.Zero; }
        public static bool ShowWindow(IntPtr hWnd, int nCmdShow) { return false; }
        public static bool EnumDesktopWindows(IntPtr hDesktop, Delegate lpEnumCallbackFunction, IntPtr lParam) { return true; }
        public static int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount) { return 0; }
        public static unsafe int GetWindowThreadProcessId(IntPtr hWnd, int* lpdwProcessId) { *lpdwProcessId = 0; return 0; }

        public static int FormatMessage(int dwFlags, IntPtr lpSource, int dwMessageId, int dwLanguageId,
            StringBuilder lpBuffer, int nSize, IntPtr Arguments)
        {
            string text = new System.ComponentModel.Win32Exception(dwMessageId).Message;
            // No text (0) for code 0, as XRSMAPI expects, nor for a code unknown to Mono, as on Windows.
            if (dwMessageId == 0 || text == "mono-io-layer-error (" + dwMessageId + ")")
                return 0;
            if (text.Length > nSize - 1)
                text = text.Substring(0, nSize - 1);
            lpBuffer.Clear().Append(text);
            return text.Length;
        }

        // Mono keeps a Win32-like process layer of its own; its handle calls give the exit code
        // and the times of a process that this program started.
        static readonly Type nativeMethods = typeof(System.Diagnostics.Process).Assembly.GetType("Microsoft.Win32.NativeMethods");

        static object[] CallNative(string name, object[] args)
        {
            Type[] types = new Type[args.Length];
            types[0] = typeof(IntPtr);
            for (int i = 1; i < args.Length; i++)
                types[i] = args[i].GetType().MakeByRefType();
            MethodInfo m = nativeMethods.GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
            args[0] = (bool)m.Invoke(null, args) ? (object)args[0] : null;
            return args;
        }

        public static unsafe bool GetExitCodeProcess(IntPtr hProcess, int* lpExitCode)
        {
            object[] r = CallNative("GetExitCodeProcess", new object[] { hProcess, 0 });
            *lpExitCode = (int)r[1];
            return r[0] != null;
        }

        public static unsafe bool GetProcessTimes(IntPtr hProcess, FILETIME* lpCreationTime, FILETIME* lpExitTime,
            FILETIME* lpKernelTime, FILETIME* lpUserTime)
        {
            object[] r = CallNative("GetProcessTimes", new object[] { hProcess, 0L, 0L, 0L, 0L });
            FILETIME*[] outs = { lpCreationTime, lpExitTime, lpKernelTime, lpUserTime };
            for (int i = 0; i < 4; i++)
            {
                long t = (long)r[i + 1];
                outs[i]->dwHighDateTime = (int)(t >> 32);
                outs[i]->dwLowDateTime = (int)t;
            }
            return r[0] != null;
        }
    }
}
