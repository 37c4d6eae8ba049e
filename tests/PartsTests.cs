/*
 * Calls the program's helper classes straight from the test thread and checks their return values,
 * out parameters, error codes and the lines they add to the event log. Dir gives a scratch folder
 * under the test game root that several tests share. Ini writes a fixed sample file shaped to
 * catch prefix and comment mistakes in key and section lookup. Logged requires an action to add
 * exactly two log lines, a message line and an error line, and returns them. Native calls, a real
 * child process and raw pointers check the parts that work at the operating system or byte level.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using xrServerManager.FS;
using Xunit;
using static xrServerManager.Tests.TestProgram;

namespace xrServerManager.Tests
{
    /// <summary>
    /// The parts that no screen opens: ini reader, file helpers, plugin API, server index, queue,
    /// byte copy, bar image, window enumerator.
    /// </summary>
    public class PartsTests
    {
        static string Dir()
        {
            // CreateDirectory does nothing if the folder already exists, so every caller can use
            // the same folder.
            string dir = GameRoot + "/parts";
            Directory.CreateDirectory(dir);
            return dir;
        }

        // The last two lines of the event log after the action.
        static string[] Logged(Action action)
        {
            int count = Main.EventLog.Count;
            action();
            // Failing helpers log two lines, a message and the error, so any other count fails the
            // test.
            Assert.Equal(count + 2, Main.EventLog.Count);
            return Main.EventLog.Skip(count).ToArray();
        }

        static CInifile Ini()
        {
            string file = Dir() + "/test.ini";
            // port_max shares a prefix with port, and second_b shares one with second. Port
            // carries an inline comment, name is empty, flag uses the word On, and the two bad_
            // keys hold values that cannot be converted.
            File.WriteAllText(file,
                "; comment\n[first]\nport_max = 5\nport = 7 ; note\nname =\nflag = On\nbad_int = 12x\n" +
                "bad_bool = maybe\n[second]\nonly_here = 1\n[second_b]\n");
            return new CInifile(file, Encoding.UTF8);
        }

        [Fact]
        public void IniReadsSectionsAndValues()
        {
            Reset();
            CInifile ini = Ini();
            string s;
            int i;
            bool b;
            Assert.True(ini.Initialized);
            Assert.Equal(CInifile.IniErrorInfo.ERROR_SUCCESS, ini.GetString("first", "port", out s));
            // The inline comment and the spaces around the value are stripped, leaving "7".
            Assert.Equal("7", s);
            Assert.Equal(CInifile.IniErrorInfo.ERROR_SUCCESS, ini.GetInteger("second", "only_here", out i));
            Assert.Equal(1, i);
            Assert.Equal(CInifile.IniErrorInfo.ERROR_SUCCESS, ini.GetBoolean("first", "flag", out b));
            Assert.True(b);
            Assert.True(ini.ContainsSection("second_b"));
            Assert.False(ini.ContainsSection("third"));
            // Null counts all three sections. "second" gives 2 because it also counts second_b,
            // which starts with that name.
            Assert.Equal(3, ini.GetSectionsCount(null));
            Assert.Equal(2, ini.GetSectionsCount("second"));
        }

        [Fact]
        public void IniFindsAKeyOnlyByItsWholeNameInItsOwnSection()
        {
            Reset();
            CInifile ini = Ini();
            string s;
            Assert.Equal(CInifile.IniErrorInfo.ERROR_SUCCESS, ini.GetString("first", "port_max", out s));
            Assert.Equal("5", s);
            // A key that lives in another section is not found, even though it exists in the file.
            Assert.Equal(CInifile.IniErrorInfo.ERROR_KEY_NOT_FOUND, ini.GetString("first", "only_here", out s));
            Assert.Equal(CInifile.IniErrorInfo.ERROR_KEY_NOT_FOUND, ini.GetString("second_b", "only_here", out s));
            // On a failed lookup the out string is set to "", not left unset.
            Assert.Equal("", s);
            Assert.Equal(CInifile.IniErrorInfo.ERROR_SECTION_NOT_FOUND, ini.GetString("third", "port", out s));
        }

        [Fact]
        public void IniBadValuesGiveTheirErrorCodes()
        {
            Reset();
            CInifile ini = Ini();
            string s;
            int i;
            bool b;
            // A key with nothing after the equals sign has its own error code, distinct from a
            // missing key.
            Assert.Equal(CInifile.IniErrorInfo.ERROR_NULL_VALUE, ini.GetString("first", "name", out s));
            Assert.Equal("", s);
            Assert.Equal(CInifile.IniErrorInfo.ERROR_STRTOINT, ini.GetInteger("first", "bad_int", out i));
            // Failed conversions still set their outs, 0 for the integer and false for the bool.
            Assert.Equal(0, i);
            Assert.Equal(CInifile.IniErrorInfo.ERROR_STRTOBOOL, ini.GetBoolean("first", "bad_bool", out b));
            Assert.False(b);
            Assert.Equal(CInifile.IniErrorInfo.ERROR_KEY_NOT_FOUND, ini.GetBoolean("first", "none", out b));
        }

        [Fact]
        public void IniOfAMissingFileIsNotInitializedAndLogsIt()
        {
            Reset();
            CInifile ini = null;
            // Constructing over a missing file does not throw; it logs two lines and leaves the
            // reader uninitialized.
            string[] lines = Logged(() => ini = new CInifile(Dir() + "/none.ini", Encoding.UTF8));
            Assert.Equal("Не удалось прочитать файл: " + Dir() + "/none.ini.", lines[0]);
            Assert.StartsWith("Ошибка: ", lines[1]);
            string s;
            int i;
            bool b;
            Assert.False(ini.Initialized);
            Assert.Equal(CInifile.IniErrorInfo.ERROR_NOT_INITIALIZED, ini.GetString("first", "port", out s));
            Assert.Equal(CInifile.IniErrorInfo.ERROR_NOT_INITIALIZED, ini.GetInteger("first", "port", out i));
            Assert.Equal(CInifile.IniErrorInfo.ERROR_NOT_INITIALIZED, ini.GetBoolean("first", "flag", out b));
            Assert.False(ini.ContainsSection("first"));
            // An uninitialized reader reports -1 sections, not 0.
            Assert.Equal(-1, ini.GetSectionsCount(null));
        }

        [Fact]
        public void FilesAreWrittenReadAndFoldersCreated()
        {
            Reset();
            string dir = Dir();
            string[] lines;
            DirectoryInfo info;
            // Non-ASCII text written with the default encoding must read back unchanged, split at
            // the CRLF.
            Assert.True(FS_File.WriteAllText(dir + "/a.txt", "один\r\nдва"));
            Assert.True(FS_File.ReadAllLines(dir + "/a.txt", out lines));
            Assert.Equal(new[] { "один", "два" }, lines);
            Assert.True(FS_File.WriteAllText(dir + "/a.txt", "три", Encoding.GetEncoding(1251)));
            Assert.True(FS_File.ReadAllLines(dir + "/a.txt", Encoding.GetEncoding(1251), out lines));
            Assert.Equal(new[] { "три" }, lines);
            // A null element in the line array is written as an empty line.
            Assert.True(FS_File.WriteAllLines(dir + "/b.txt", new[] { "x", null, "y" }));
            Assert.Equal(new[] { "x", "", "y" }, File.ReadAllLines(dir + "/b.txt"));
            Assert.True(FS_File.WriteAllLines(dir + "/b.txt", new[] { "z" }, Encoding.UTF8));
            Assert.Equal(new[] { "z" }, File.ReadAllLines(dir + "/b.txt"));
            Assert.True(FS_Directory.Create(dir + "/c/d", out info));
            Assert.True(info.Exists);
            // The overload without an out parameter returns the DirectoryInfo itself, with the
            // same path as given.
            Assert.Equal(dir + "/e", FS_Directory.Create(dir + "/e").FullName);
            Assert.True(Directory.Exists(dir + "/c/d"));
        }

        [Fact]
        public void FileFailuresReturnFalseOrNullAndLogTwoLines()
        {
            Reset();
            string dir = Dir();
            string[] buffer = new string[0];
            DirectoryInfo info = null;
            // A plain file named f makes creating the folder f/g fail.
            File.WriteAllText(dir + "/f", "");
            Assert.Equal("Не удалось записать файл: " + dir + "/none/a.txt.",
                Logged(() => Assert.False(FS_File.WriteAllText(dir + "/none/a.txt", "x")))[0]);
            Logged(() => Assert.False(FS_File.WriteAllText(dir + "/none/a.txt", "x", Encoding.UTF8)));
            Logged(() => Assert.False(FS_File.WriteAllLines(dir + "/none/a.txt", new[] { "x" })));
            Logged(() => Assert.False(FS_File.WriteAllLines(dir + "/none/a.txt", new[] { "x" }, Encoding.UTF8)));
            Logged(() => Assert.False(FS_File.ReadAllLines(dir + "/none.txt", out buffer)));
            // A failed read replaces the caller's buffer with null.
            Assert.Null(buffer);
            string[] lines = Logged(() => Assert.False(FS_Directory.Create(dir + "/f/g", out info)));
            Assert.Null(info);
            Assert.Equal("Не удалось создать папку: " + dir + "/f/g.", lines[0]);
            Assert.StartsWith("Ошибка: ", lines[1]);
            // The overload that returns a DirectoryInfo returns null on failure and logs the same
            // two lines.
            Logged(() => Assert.Null(FS_Directory.Create(dir + "/f/g")));
        }

        [Fact]
        public void WaitForInitCompletedReturnsAtOnceOrTimesOut()
        {
            Reset();
            // Returns true at once because Reset leaves init completed.
            Assert.True(XRSMAPI.WaitForInitCompleted(20));
            Main.InitCompleted = false;
            try
            {
                Stopwatch watch = Stopwatch.StartNew();
                Assert.False(XRSMAPI.WaitForInitCompleted(50));
                // For a 50 ms limit at least 55 ms must pass, so the wait runs past the limit
                // before it gives up.
                Assert.InRange(watch.ElapsedMilliseconds, 55, 1000);
            }
            finally
            {
                // Restored in finally, so later tests still see init as completed.
                Main.InitCompleted = true;
            }
        }

        [Fact]
        public void WaitForWindowHandleWaitsForTheWindowOrTimesOut()
        {
            Reset();
            // The form is created on the UI thread, so its handle will belong to that thread once
            // it is made.
            Form form = Run(() => new Form());
            try
            {
                Assert.False(XRSMAPI.WaitForWindowHandle(form, 60));
                // The failed wait must not have created the handle itself.
                Assert.False(form.IsHandleCreated);
                // The form is shown after a 100 ms delay, so the second wait has to block until
                // the handle appears.
                Program.BeginInvoke(new Action(() => { Thread.Sleep(100); form.Show(); }));
                Assert.True(XRSMAPI.WaitForWindowHandle(form, 5000));
            }
            finally
            {
                Run(() => form.Dispose());
            }
        }

        [Fact]
        public void WaitForSyncObjectBlocksUntilPulsed()
        {
            Reset();
            object sync = new object();
            Thread waiter = new Thread(() => XRSMAPI.WaitForSyncObject(sync));
            waiter.Start();
            // Waits until the thread is actually blocked, so that the pulse below cannot come
            // before it starts waiting.
            Assert.True(SpinWait.SpinUntil(() => (waiter.ThreadState & System.Threading.ThreadState.WaitSleepJoin) != 0, 5000));
            Assert.False(waiter.Join(200));
            // Monitor.Pulse needs the lock held, and it releases one thread waiting on the object.
            lock (sync)
                Monitor.Pulse(sync);
            Assert.True(waiter.Join(5000));
        }

        /// <summary>
        /// With SetLastError the runtime keeps the errno left by chdir, which the last-error
        /// message is read from.
        /// </summary>
        [DllImport("libc", SetLastError = true)]
        static extern int chdir(string path);

        [Fact]
        public void ErrorMessagesComeByCode()
        {
            Reset();
            // A path that does not exist makes chdir fail with ENOENT, code 2, which the message
            // is compared against.
            Assert.Equal(-1, chdir("/none/none"));
            Assert.Equal(new System.ComponentModel.Win32Exception(2).Message, XRSMAPI.GetLastErrorMessage());
            Assert.Equal(new System.ComponentModel.Win32Exception(5).Message, XRSMAPI.GetErrorMessageById(5));
        }

        [Fact]
        public void ErrorMessageOfACodeWithoutTextNamesTheCode()
        {
            Reset();
            // Codes 0 and 12345 both produce "No error" text followed by the code in brackets.
            Assert.Equal("No error [ ERROR_CODE = 0 ].", XRSMAPI.GetErrorMessageById(0));
            Assert.Equal("No error [ ERROR_CODE = 12345 ].", XRSMAPI.GetErrorMessageById(12345));
        }

        [Fact]
        public void ProcessExitTimeIsWhenTheProcessEnded()
        {
            Reset();
            DateTime before = DateTime.Now;
            using (Process process = Process.Start("/bin/sleep", "0.3"))
            {
                // The handle is taken while the process still runs, so the exit time can be read
                // from it after it ends.
                IntPtr handle = process.Handle;
                Assert.True(process.WaitForExit(5000));
                DateTime after = DateTime.Now;
                DateTime exit = XRSMAPI.GetProcessExitTime(handle);
                Assert.Equal(DateTimeKind.Local, exit.Kind);
                // The process sleeps 0.3 s, so the exit must fall at least 250 ms after start and
                // no more than 50 ms after the wait returned.
                Assert.InRange(exit, before.AddMilliseconds(250), after.AddMilliseconds(50));
            }
        }

        [Fact]
        public void CallbacksCarryTheServerAndStopData()
        {
            Reset();
            CServer server = Program.Server[1];
            DateTime now = DateTime.Now;
            string seen = "";
            // Each callback type is a delegate, built here from a lambda and then called, to check
            // the parameters it passes.
            XRSMAPI.Callback.Void_CServerSSRDateTime stopped = (srv, ssr, dt) => seen = srv.UID + " " + ssr + " " + (dt == now);
            stopped(server, ServerStopReason.USER, now);
            Assert.Equal(server.UID + " USER True", seen);
            XRSMAPI.Callback.CServer_Void get = () => server;
            Assert.Same(server, get());
            XRSMAPI.Callback.Void_RefString edit = (ref string arg) => arg += "!";
            string text = "a";
            edit(ref text);
            Assert.Equal("a!", text);
            XRSMAPI.Callback.Void_Strings many = args => seen = string.Join("|", args);
            many("x", "y");
            Assert.Equal("x|y", seen);
        }

        [Fact]
        public void ServerIndexFindsServersAndItems()
        {
            Reset();
            CServer first = Program.Server[0], second = Program.Server[1];
            ListViewItem item1 = new ListViewItem("First"), item2 = new ListViewItem("Second");
            CSrvIndex.Add(first, item1);
            CSrvIndex.Add(second, item2);
            try
            {
                Assert.NotEqual(first.UID, second.UID);
                Assert.Same(second, CSrvIndex.GetServer(item2));
                Assert.Same(first, CSrvIndex.GetServer(first.UID));
                Assert.Same(item1, CSrvIndex.GetListItem(first));
                // Adding a server that is already indexed throws ArgumentException.
                Assert.Throws<ArgumentException>(() => CSrvIndex.Add(first, item1));
                CSrvIndex.Remove(item1);
                CSrvIndex.Remove(second);
                // After removal by item or by server, lookup by UID gives null, while lookup by
                // item or by server throws KeyNotFoundException.
                Assert.Null(CSrvIndex.GetServer(first.UID));
                Assert.Null(CSrvIndex.GetServer(second.UID));
                Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => CSrvIndex.GetServer(item2));
                Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => CSrvIndex.GetListItem(first));
            }
            finally
            {
                // Cleans up the entries in finally, so a failed assert does not leave them for
                // later tests.
                if (CSrvIndex.GetServer(first.UID) != null) CSrvIndex.Remove(first);
                if (CSrvIndex.GetServer(second.UID) != null) CSrvIndex.Remove(second);
            }
        }

        [Fact]
        public void QueueGivesItemsInOrder()
        {
            LockfreeQueue<string> queue = new LockfreeQueue<string>();
            queue.Enqueue("a");
            queue.Enqueue("b");
            queue.Enqueue("c");
            Assert.Equal(3, queue.Count);
            Assert.Equal(new[] { "a", "b", "c" }, queue.ToArray());
            Assert.Equal("a", queue.Dequeue());
            string item;
            Assert.True(queue.TryDequeue(out item));
            Assert.Equal("b", item);
            queue.Clear();
            Assert.Equal(0, queue.Count);
            // Enumerating the cleared queue must yield nothing, not just report a count of zero.
            Assert.Empty(queue);
            Assert.False(queue.TryDequeue(out item));
            Assert.Null(item);
            // The overload without an out parameter returns null on an empty queue.
            Assert.Null(queue.TryDequeue());
            queue.Enqueue("d");
            Assert.Equal("d", queue.TryDequeue());
            Assert.Equal(0, queue.Count);
        }

        [Fact]
        public unsafe void MemcpyCopiesEveryLength()
        {
            byte[] src = Enumerable.Range(1, 40).Select(x => (byte)x).ToArray();
            // Lengths 0 to 20, written from source offset 1 to destination offset 3, so that bytes
            // around the copy stay zero and any spill is caught.
            for (int count = 0; count <= 20; count++)
            {
                byte[] dst = new byte[40];
                fixed (byte* d = dst, s = src)
                    ArrayBuilder.memcpy(d + 3, s + 1, count);
                byte[] expected = new byte[40];
                Array.Copy(src, 1, expected, 3, count);
                Assert.Equal(expected, dst);
            }
        }

        [Fact]
        public unsafe void MemmoveCopiesOverlappingBytesEitherWay()
        {
            // Shifts from -9 to 9 make the source and destination overlap in both directions, and
            // shift 0 copies a range onto itself.
            for (int count = 0; count <= 20; count++)
                for (int shift = -9; shift <= 9; shift++)
                {
                    byte[] buffer = Enumerable.Range(1, 40).Select(x => (byte)x).ToArray();
                    byte[] expected = (byte[])buffer.Clone();
                    // Array.Copy copies overlapping ranges as if through a temporary buffer, so
                    // the expected bytes are built from an unmodified clone.
                    Array.Copy(buffer, 10, expected, 10 + shift, count);
                    fixed (byte* b = buffer)
                        ArrayBuilder.memmove(b + 10 + shift, b + 10, count);
                    Assert.True(expected.SequenceEqual(buffer), "count " + count + ", shift " + shift);
                }
        }

        [Fact]
        public void BarBackgroundIsOnePixelWideWithTwoTopLines()
        {
            using (Bitmap bar = (Bitmap)CGuiHelper.CreateBarBackground(5))
            {
                // The bar image is 1 pixel wide and as tall as the height passed in.
                Assert.Equal(new Size(1, 5), bar.Size);
                // The top pixel has a fixed color, the second is ControlLight, and the bottom
                // pixel is Control.
                Assert.Equal(Color.FromArgb(137, 140, 149).ToArgb(), bar.GetPixel(0, 0).ToArgb());
                Assert.Equal(SystemColors.ControlLight.ToArgb(), bar.GetPixel(0, 1).ToArgb());
                Assert.Equal(SystemColors.Control.ToArgb(), bar.GetPixel(0, 4).ToArgb());
            }
        }

        [Fact]
        public void WndEnumeratorFindsNoServerWindowsWithoutADesktop()
        {
            Reset();
            // Without a desktop no top-level window belongs to the test process, so the list is
            // empty.
            Assert.Empty(new WndEnumerator(Process.GetCurrentProcess().Id).WndHandles);
        }
    }
}
