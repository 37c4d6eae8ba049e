/*
 * Paints the console window with GDI: log lines, a log-length label, the prompt with its selection
 * and an underline cursor are drawn into an off-screen bitmap, then copied to the window DC in one
 * blit. A background thread wakes every 20 ms and, when Pulse has raised a flag, repaints either
 * everything or only the command line. SyncObj_bmpbuffer serializes all back-buffer work, and the
 * console's SyncObj_logbuffer is taken inside it while the log is read. Construct, call
 * StartRendering, and call StopRendering before Destroy releases the window DC.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;


namespace xrServerManager
{
    public class CRender
    {
#pragma warning disable IDE1006 // Стили именования
        private const Int32 FPS = 50;
        /// <summary>
        /// 20 ms per tick, so a pulse waits up to one such sleep before its frame starts.
        /// </summary>
        private const Int32 R_SLEEP = 1000 / FPS;

        private const Int32 MAX_COPY_CLIPBOARD = 3 * 1024 * 1024;

        private const Int32 PADDING_VERTICAL = 6;
        private const Int32 PADDING_HORIZONTAL = 10;
        /// <summary>
        /// Command text starts at x = 24, leaving the strip to its left for the prompt drawn at x =
        /// 0.
        /// </summary>
        private const Int32 PADDING_HORIZONTAL_CMD = 24;

        private const Int32 CURSOR_WIDTH = 6;
        private const Int32 CURSOR_HEIGHT = 1;

        private const String CONSOLE_FONT = "Arial";
        private const Int32 CONSOLE_FONT_SIZE = 15;
        private const WinAPI.FontQuality CONSOLE_FONT_QUALITY = WinAPI.FontQuality.DRAFT_QUALITY;
#pragma warning restore IDE1006 // Стили именования

        /// <summary>
        /// Off-screen bitmap the size of the primary screen, selected into hDC_BackBuf. Each frame
        /// is composed here before one BitBlt to hDC_Screen.
        /// </summary>
        IntPtr hBackBuf;

        IntPtr hWnd;
        IntPtr hDC_Screen;
        IntPtr hDC_BackBuf;
        IntPtr hFont;

        Size CursorOffset;

        IntPtr hDC_Cursor;
        IntPtr hCursor;

        Graphics CurGraph;
#pragma warning disable IDE1006 // Стили именования
        private Object SyncObj_bmpbuffer;
#pragma warning restore IDE1006 // Стили именования

        /// <summary>
        /// Written by UpdateRenderingRegion and read on the render thread. They are volatile so
        /// each frame sees the latest size.
        /// </summary>
        private volatile Int32 consoleWidth;
        private volatile Int32 consoleHeight;

        private Int32 charWidth;
        private Int32 charHeight;

        private volatile Thread rendererThread;
        /// <summary>
        /// Set by Pulse from any thread and cleared by the render thread just before it draws.
        /// Volatile keeps either side from working on a cached copy.
        /// </summary>
        private volatile Boolean renderPulse_complete;
        private volatile Boolean renderPulse_command;
        private volatile Boolean shutdown;

        private CConsole pConsole;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CRender(CConsole console)
        {
            CursorOffset = new Size(0, 0);

            SyncObj_bmpbuffer = new Object();

            pConsole = console;

            hWnd = pConsole.Handle;
            hDC_Screen = WinAPI.GetDC(hWnd);

            // Font metrics must exist before any frame, since charHeight places every row.
            InitializeFont(hDC_Screen, EncodedStrings.Table.Get(93784));

            InitializeCursor();
            InitializeBackbuffer();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Destroy()
        {
            WinAPI.ReleaseDC(hWnd, hDC_Screen);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartRendering()
        {
            rendererThread = new Thread(RendererProc);
            rendererThread.Name = EncodedStrings.Table.Get(93798);
            rendererThread.IsBackground = true;
            rendererThread.Start();

            // Requests the first full frame at once, so the window is painted on the thread's
            // first tick, after one 20 ms sleep.
            Pulse(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeFont(IntPtr hDC, String fontFace)
        {
            hFont = WinAPI.CreateFont(CONSOLE_FONT_SIZE,
                                        0,
                                        0,
                                        0,
                                        400,
                                        0,
                                        0,
                                        0,
                                        0,
                                        0,
                                        0,
                                        (UInt32)CONSOLE_FONT_QUALITY,
                                        1,
                                        fontFace);

            // Selected into the window DC so GetTextMetrics below measures this font. The
            // back-buffer DC receives it only in Render, which is why the first pulse is a full
            // one.
            WinAPI.SelectObject(hDC, hFont);

            WinAPI.TEXTMETRIC tm;
            WinAPI.GetTextMetrics(hDC, out tm);

            this.charWidth = tm.tmMaxCharWidth;
            // Rows sit two pixels tighter than the font height. With tmHeight 17 they are 15
            // pixels apart.
            this.charHeight = tm.tmHeight - 2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeCursor()
        {
            Bitmap bmp = new Bitmap(CURSOR_WIDTH, CURSOR_HEIGHT);

            CurGraph = Graphics.FromImage(bmp);
            hDC_Cursor = CurGraph.GetHdc();
            // The HDC stays out for the renderer's whole life. Mono's finalizer can't delete a
            // graphics whose HDC is out and throws as the process ends, so it doesn't run.
            GC.SuppressFinalize(CurGraph);
            // A new Bitmap starts transparent, so GetHbitmap blended onto white gives a solid
            // white bar. hDC_Cursor is the source DC that hCursor is later selected into.
            hCursor = bmp.GetHbitmap(Color.White);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeBackbuffer()
        {
            Monitor.Enter(SyncObj_bmpbuffer);

#pragma warning disable IDE0042 // Синтаксическим объектам можно присвоить тип синтаксиса
            // Sizing the buffer to the whole primary screen lets UpdateRenderingRegion follow
            // window resizes up to that size without reallocating it.
            var width = Screen.PrimaryScreen.Bounds.Width;
            var height = Screen.PrimaryScreen.Bounds.Height;
#pragma warning restore IDE0042 // Синтаксическим объектам можно присвоить тип синтаксиса

            hDC_BackBuf = WinAPI.CreateCompatibleDC(hDC_Screen);
            hBackBuf = WinAPI.CreateCompatibleBitmap(hDC_Screen, width, height);

            WinAPI.SelectObject(hDC_BackBuf, hBackBuf);
            // BLACKNESS ignores the source, so blitting the DC onto itself just fills the
            // rectangle with black.
            WinAPI.BitBlt(hDC_BackBuf, 0, 0, width, height, hDC_BackBuf, 0, 0, WinAPI.TernaryRasterOperations.BLACKNESS);

            consoleHeight = pConsole.ClientSize.Height;
            consoleWidth = pConsole.ClientSize.Width;

            // An opaque black text background makes each TextOutW overwrite whatever was behind
            // its glyphs.
            WinAPI.SetBkMode(hDC_BackBuf, WinAPI.BkMode.OPAQUE);
            WinAPI.SetBkColor(hDC_BackBuf, 0);

            Monitor.Exit(SyncObj_bmpbuffer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private unsafe void Render()
        {
            Monitor.Enter(SyncObj_bmpbuffer);

            // clear layer
            WinAPI.SelectObject(hDC_BackBuf, hBackBuf);
            WinAPI.BitBlt(hDC_BackBuf, 0, 0, pConsole.ClientRectangle.Width, pConsole.ClientRectangle.Height, hDC_BackBuf, 0, 0, WinAPI.TernaryRasterOperations.BLACKNESS);

            // init offsets
            var drawOffsetX = PADDING_HORIZONTAL;
            // Top of the command-line row. With client height 300 and charHeight 15 it is 300 − 15
            // − 6 = 279.
            var drawOffsetY = consoleHeight - charHeight - PADDING_VERTICAL;

            // Taken inside the back-buffer lock and held until every log line is drawn, so
            // LineIndex and LogStorage stay consistent for the whole frame.
            Monitor.Enter(pConsole.SyncObj_logbuffer);

            // init indexes
            var log_index = pConsole.LineIndex;
            // Oldest line that can fit. With height 300 and charHeight 15, (300 − 12 + 2) / 15 =
            // 19.33 truncates to 19, so drawing stops at LineIndex − 16. Short logs clamp this to
            // 0.
            var first_index = pConsole.LineIndex - (Int32)Math.Truncate((Double)(pConsole.ClientRectangle.Height - 2 * PADDING_VERTICAL + 2) / charHeight) + 3;
            if (first_index < 0)
                first_index = 0;

            // draw length label
            WinAPI.SelectObject(hDC_BackBuf, hFont);
            WinAPI.SetTextAlign(hDC_BackBuf, WinAPI.TextAlignModes.TA_RIGHT | WinAPI.TextAlignModes.TA_TOP);

            pConsole.UpdateLogLenLabel();

            WinAPI.SetTextColor(hDC_BackBuf, 0xE1_CD_CD);

            // Pins the label's char array so TextOutW reads its first logLengthLabel_Len
            // characters in place, right-aligned one row above the command line.
            fixed (Char* ptr = &pConsole.logLengthLabel[0])
                WinAPI.TextOutW(hDC_BackBuf, this.consoleWidth - PADDING_HORIZONTAL, drawOffsetY - charHeight, ptr, pConsole.logLengthLabel_Len);

            // The command-line draw that follows passes false because this frame reaches the
            // screen in one blit at the end. It re-enters SyncObj_bmpbuffer, which Monitor allows
            // on the same thread.
            WinAPI.SetTextAlign(hDC_BackBuf, WinAPI.TextAlignModes.TA_LEFT);

            // draw command
            RenderCommandRegion(false);

            // if we got something, draw it
            if (pConsole.LogBufferSize > 0)
            {
                // Skips the label row, so the newest log line sits two rows above the command line
                // (at 249 in the example above) and older lines go upward.
                drawOffsetY -= (2 * charHeight);
                // The loop stops at first_index or once a row would start wholly above the top
                // edge, whichever comes first.
                WinAPI.SelectObject(hDC_BackBuf, hFont);

                // do draw loop
                for (; (log_index >= first_index) && (drawOffsetY > -charHeight); drawOffsetY -= charHeight, log_index--)
                {
                    WinAPI.SetTextColor(hDC_BackBuf, pConsole.LogStorage[log_index].color);
                    // Lines whose color isn't iDefault are drawn without their first two
                    // characters.
                    if (pConsole.LogStorage[log_index].color != ConsoleBrushes.iDefault)
                        WinAPI.TextOutW(hDC_BackBuf, drawOffsetX, drawOffsetY, pConsole.LogStorage[log_index].line.Substring(2), pConsole.LogStorage[log_index].line.Length - 2);
                    else
                        WinAPI.TextOutW(hDC_BackBuf, drawOffsetX, drawOffsetY, pConsole.LogStorage[log_index].line, pConsole.LogStorage[log_index].line.Length);
                }
            }

            Monitor.Exit(pConsole.SyncObj_logbuffer);

            WinAPI.SelectObject(hDC_BackBuf, hBackBuf);
            WinAPI.BitBlt(hDC_Screen, 0, 0, this.pConsole.ClientSize.Width, this.pConsole.ClientSize.Height, hDC_BackBuf, 0, 0, WinAPI.TernaryRasterOperations.SRCCOPY);

            Monitor.Exit(SyncObj_bmpbuffer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateRenderingRegion()
        {
            // Only records the new size. Nothing is redrawn here, and the screen-sized back buffer
            // needs no change.
            this.consoleHeight = pConsole.ClientSize.Height;
            this.consoleWidth = pConsole.ClientSize.Width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenderCommandRegion(Boolean UpdateScreen)
        {
            Monitor.Enter(SyncObj_bmpbuffer);

#pragma warning disable IDE0042 // Синтаксическим объектам можно присвоить тип синтаксиса
            var drawOffsetY = consoleHeight - charHeight - PADDING_VERTICAL + 1;
#pragma warning restore IDE0042 // Синтаксическим объектам можно присвоить тип синтаксиса

            WinAPI.SelectObject(hDC_BackBuf, hBackBuf);
            // Blacks out the strip right of the prompt. It is charHeight + 3 high so it also
            // covers the cursor bar at charHeight + 2 below the row top.
            WinAPI.BitBlt(hDC_BackBuf, PADDING_HORIZONTAL_CMD, drawOffsetY, consoleWidth, charHeight + 3, hDC_BackBuf, PADDING_HORIZONTAL_CMD, drawOffsetY, WinAPI.TernaryRasterOperations.BLACKNESS);

            WinAPI.SetTextColor(hDC_BackBuf, ConsoleBrushes.iDefault);
            // The four-character prompt at x = 0 lies outside the cleared strip and is simply
            // drawn over itself.
            WinAPI.TextOutW(hDC_BackBuf, 0, drawOffsetY, EncodedStrings.Table.Get(93818), 4);

            WinAPI.SetTextColor(hDC_BackBuf, 0x69_CD_CD);
            var selection = pConsole.Selection;
            if (selection.Length == 0)
                WinAPI.TextOutW(hDC_BackBuf, PADDING_HORIZONTAL_CMD, drawOffsetY, pConsole.cmdBuffer, pConsole.cmdBuffer_Len);
            else
            {
                Int32 headWidth, selectionWidth;
                var startIndex = selection.StartIndex;
                var length = selection.Length;
                // Characters after the selection. For "hello world" with a selection at 6 of
                // length 5, this is 11 − 11 = 0, so only the head and the selection are drawn.
                var tailLength = pConsole.cmdBuffer_Len - (startIndex + length);
                Size size;

                if (startIndex > 0)
                {
                    // These widths place each segment: the selection at 24 + headWidth and the
                    // tail at 24 + headWidth + selectionWidth.
                    WinAPI.GetTextExtentPoint32W(hDC_BackBuf, pConsole.cmdBuffer, startIndex, out size);
                    headWidth = size.Width;
                    WinAPI.GetTextExtentPoint32W(hDC_BackBuf, pConsole.cmdBuffer.Substring(startIndex), length, out size);
                    selectionWidth = size.Width;

                    if (tailLength > 0)
                    {
                        // selection region
                        WinAPI.SetBkColor(hDC_BackBuf, NativeConsoleBrushes.iSelectionBackground);
                        WinAPI.TextOutW(hDC_BackBuf, PADDING_HORIZONTAL_CMD + headWidth, drawOffsetY, pConsole.cmdBuffer.Substring(startIndex), length);
                        // index 0 region
                        WinAPI.SetBkColor(hDC_BackBuf, ConsoleBrushes.iBackground);
                        WinAPI.TextOutW(hDC_BackBuf, PADDING_HORIZONTAL_CMD, drawOffsetY, pConsole.cmdBuffer, startIndex);
                        // region after the selection
                        WinAPI.TextOutW(hDC_BackBuf, PADDING_HORIZONTAL_CMD + headWidth + selectionWidth, drawOffsetY, pConsole.cmdBuffer.Substring(startIndex + length), tailLength);
                    }
                    else
                    {
                        WinAPI.GetTextExtentPoint32W(hDC_BackBuf, pConsole.cmdBuffer, startIndex, out size);
                        headWidth = size.Width;

                        // selection region
                        WinAPI.SetBkColor(hDC_BackBuf, NativeConsoleBrushes.iSelectionBackground);
                        WinAPI.TextOutW(hDC_BackBuf, PADDING_HORIZONTAL_CMD + headWidth, drawOffsetY, pConsole.cmdBuffer.Substring(startIndex), length);
                        // index 0 region
                        WinAPI.SetBkColor(hDC_BackBuf, ConsoleBrushes.iBackground);
                        WinAPI.TextOutW(hDC_BackBuf, PADDING_HORIZONTAL_CMD, drawOffsetY, pConsole.cmdBuffer, startIndex);
                    }
                }
                else
                {
                    // Selection starts at index 0. For "hello world" with 5 characters selected,
                    // "hello" is highlighted at x = 24 and " world" follows at 24 plus its width.
                    WinAPI.GetTextExtentPoint32W(hDC_BackBuf, pConsole.cmdBuffer, length, out size);
                    selectionWidth = size.Width;

                    if (tailLength > 0)
                    {
                        // selection region
                        WinAPI.SetBkColor(hDC_BackBuf, NativeConsoleBrushes.iSelectionBackground);
                        WinAPI.TextOutW(hDC_BackBuf, PADDING_HORIZONTAL_CMD, drawOffsetY, pConsole.cmdBuffer, length);
                        // region after the selection
                        WinAPI.SetBkColor(hDC_BackBuf, ConsoleBrushes.iBackground);
                        WinAPI.TextOutW(hDC_BackBuf, PADDING_HORIZONTAL_CMD + selectionWidth, drawOffsetY, pConsole.cmdBuffer.Substring(length), tailLength);
                    }
                    else
                    {
                        // selection region
                        WinAPI.SetBkColor(hDC_BackBuf, NativeConsoleBrushes.iSelectionBackground);
                        WinAPI.TextOutW(hDC_BackBuf, PADDING_HORIZONTAL_CMD, drawOffsetY, pConsole.cmdBuffer, length);
                        WinAPI.SetBkColor(hDC_BackBuf, ConsoleBrushes.iBackground);
                    }
                }
            }

            WinAPI.SelectObject(hDC_Cursor, hCursor);

            var cursorPos = pConsole.CursorPosition;
            // At position 0 no width is needed. Otherwise the bar goes under the end of the first
            // cursorPos characters, two pixels below the text row.
            if (cursorPos == 0)
                WinAPI.BitBlt(hDC_BackBuf, PADDING_HORIZONTAL_CMD, drawOffsetY + charHeight + 2, CURSOR_WIDTH, CURSOR_HEIGHT, hDC_Cursor, 0, 0, WinAPI.TernaryRasterOperations.SRCCOPY);
            else
            {
                WinAPI.GetTextExtentPoint32W(hDC_BackBuf, pConsole.cmdBuffer, cursorPos, out CursorOffset);
                WinAPI.BitBlt(hDC_BackBuf, PADDING_HORIZONTAL_CMD + CursorOffset.Width, drawOffsetY + charHeight + 2, CURSOR_WIDTH, CURSOR_HEIGHT, hDC_Cursor, 0, 0, WinAPI.TernaryRasterOperations.SRCCOPY);
            }

            // Only the render thread's command-only pulse copies to the screen here, since Render
            // does its own final blit.
            if (UpdateScreen)
            {
                WinAPI.SelectObject(hDC_BackBuf, hBackBuf);
                WinAPI.BitBlt(hDC_Screen, 0, 0, this.consoleWidth, this.consoleHeight, hDC_BackBuf, 0, 0, WinAPI.TernaryRasterOperations.SRCCOPY);
            }

            Monitor.Exit(SyncObj_bmpbuffer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Pulse(Boolean completeRendering)
        {
            // Pulses only set flags, so several within one tick collapse into a single repaint.
            if (completeRendering)
                renderPulse_complete = true;
            else
                renderPulse_command = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RendererProc()
        {
            while (!shutdown)
            {
                Thread.Sleep(R_SLEEP);

                // A full repaint wins. If both flags are set, the command flag stays raised and
                // causes one extra command-line repaint on the next tick.
                if (renderPulse_complete)
                {
                    renderPulse_complete = false;
                    Render();
                }
                else if (renderPulse_command)
                {
                    renderPulse_command = false;
                    RenderCommandRegion(true);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopRendering()
        {
            // The loop sees this at its next check. StartRendering must have run first, since
            // rendererThread is used below.
            shutdown = true;

            // ensure it stops, with its frame finished and its locks released
            if (rendererThread.IsAlive)
            {
                try
                {
                    rendererThread.Join();
                }
                catch { }
            }
        }
    }
}
