/*
 * Tests the console's commands and input line against the running program. CConsole is driven
 * through ExecuteCommand and, by reflection, through its private key handlers and fields. Results
 * are checked in the console's log file, the main window's event log and its server grid. Most
 * tests call Reset first and compare only the lines a command appended, found by counting the log
 * file's lines before and after the command. The update tests write a local update document and
 * point UpdateAddress at it, then take the setting away in finally. The quit test reruns itself in
 * a copied runner because Quit ends the process.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static xrServerManager.Tests.TestProgram;

namespace xrServerManager.Tests
{
    /// <summary>
    /// The console's ten commands, typed as the hidden-string stand-in's tokens and run through
    /// CConsole.ExecuteCommand off the form's thread, as the console's own thread runs them; and
    /// the update check.
    /// </summary>
    public class ConsoleTests
    {
        const string Quit = "s62088", RunTest = "s62100", LogDbgInfo = "s62120", ClearLog = "s62148",
            AutoScroll = "s62170", CheckForUpdates = "s62210", GetVersion = "s62248", Unlink = "s62274",
            Help = "s62290", CfgLoad = "s62302";
        /// <summary>
        /// The tokens that AutoScroll and LogDbgInfo accept for on (True1, True2) and off (False1,
        /// False2); the tests show that plain words such as "yes" or "on" are refused as invalid
        /// syntax.
        /// </summary>
        const string True1 = "s61262", True2 = "s61270", False1 = "s61276", False2 = "s61286";

        /// <summary>
        /// Hides System.Console inside this class, so Console here is always the program's
        /// CConsole.
        /// </summary>
        static CConsole Console
        {
            get { return Root.Console; }
        }

        /// <summary>
        /// The lines of the console's log file, as its log storage wrote them.
        /// </summary>
        static string[] ConsoleLog()
        {
            // FileShare.ReadWrite keeps the read from failing while the file is held open for
            // writing elsewhere. Carriage returns are dropped and empty lines skipped, so the
            // count matches the bracketed length that the label test compares.
            using (FileStream fs = new FileStream(Root.SelfPath + Root.LogFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader r = new StreamReader(fs, Encoding.Default))
                return r.ReadToEnd().Replace("\r", "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Runs the command and gives the console lines it logged, its own "> command" line first.
        /// </summary>
        static string[] Exec(string command)
        {
            // Everything after this count is returned, including lines other threads write
            // meanwhile. That is why the run-test test keeps only the first two lines. A command
            // that clears the log shrinks the file, so ClearLog is checked with ConsoleLog
            // directly.
            int before = ConsoleLog().Length;
            Console.ExecuteCommand(command);
            return ConsoleLog().Skip(before).ToArray();
        }

        static int Events()
        {
            // EventsSince(n) with this count as n gives only the entries added after it was taken.
            return Run(() => Main.EventLog.Count);
        }

        static string[] EventsSince(int count)
        {
            return Run(() => Main.EventLog.Skip(count).ToArray());
        }

        static T ConsoleField<T>(string name)
        {
            // A wrong name gives a null FieldInfo and so a NullReferenceException, and T must
            // match the field's type or the cast throws.
            return (T)typeof(CConsole).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Console);
        }

        /// <summary>
        /// Types into the console's input line on the form's thread: a string as key presses, a
        /// key as key down and up. Gives the input line.
        /// </summary>
        static string Press(params object[] keys)
        {
            // Any argument that is not a string is cast to Keys, so anything else throws
            // InvalidCastException. The handlers are invoked with a null sender, and the returned
            // text is cmdBuffer as it stands after the last key.
            return Run(() =>
            {
                foreach (object k in keys)
                    if (k is string)
                        foreach (char c in (string)k)
                            typeof(CConsole).GetMethod("CConsole_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Console, new object[] { null, new KeyPressEventArgs(c) });
                    else
                        foreach (string handler in new[] { "CConsole_KeyDown", "CConsole_KeyUp" })
                            typeof(CConsole).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Console, new object[] { null, new KeyEventArgs((Keys)k) });
                return ConsoleField<string>("cmdBuffer");
            });
        }

        /// <summary>
        /// Sets UpdateAddress (null: takes it away), which the program reads through
        /// ConfigurationManager from the runner's config (the tests run without an AppDomain of
        /// their own): in the configuration that Mono's ConfigurationManager has read and keeps.
        /// </summary>
        static void SetUpdateAddress(string value)
        {
            Type manager = Type.GetType("System.Configuration.ConfigurationManager, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
            // Read only for its effect: ConfigurationManager loads its configuration on first use,
            // so the private fields read next have been set.
            manager.GetProperty("AppSettings").GetValue(null);
            object system = manager.GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            object config = system.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system);
            object settings = config.GetType().GetProperty("AppSettings").GetValue(config);
            settings = settings.GetType().GetProperty("Settings").GetValue(settings);
            // Removing before adding replaces the value instead of adding a second entry, and with
            // null the key stays absent, which is the state the no-address test expects.
            settings.GetType().GetMethod("Remove", new[] { typeof(string) }).Invoke(settings, new object[] { "UpdateAddress" });
            if (value != null)
                settings.GetType().GetMethod("Add", new[] { typeof(string), typeof(string) }).Invoke(settings, new object[] { "UpdateAddress", value });
        }

        static string UpdateDocument(string text)
        {
            string path = Path.Combine(Path.GetDirectoryName(GameRoot), "update.txt");
            File.WriteAllText(path, text);
            return new Uri(path).AbsoluteUri;
        }

        static NewVersion[] NewVersionWindows()
        {
            return Run(() => Application.OpenForms.OfType<NewVersion>().ToArray());
        }

        [Fact]
        public void UnknownCommand()
        {
            Reset();
            Assert.Equal(new[] { "> nosuch", "Unknown command: nosuch" }, Exec("nosuch"));
        }

        [Fact]
        public void CommandManagerTellsADisabledCommandAndCompletesBackwards()
        {
            // A fresh manager, apart from the running program. Registering with a null action
            // leaves the command known but without the ENABLED flag.
            CCommandManager manager = new CCommandManager();
            manager.RegisterCommand("start", a => { });
            manager.RegisterCommand("stop", null);
            Assert.Equal(CCommandManager.CommandFlags.ENABLED, manager.GetExist("start") & CCommandManager.CommandFlags.ENABLED);
            Assert.NotEqual(CCommandManager.CommandFlags.ENABLED, manager.GetExist("stop") & CCommandManager.CommandFlags.ENABLED);
            // A partial entry with a character that no command has there.
            Assert.Equal("start", manager.GetPrevNearest("stx"));
        }

        [Fact]
        public void RunTestLogsCountTimesHundredLinesAndTheSummary()
        {
            Reset();
            // The lines come from a thread of their own: the command's lines are the first two.
            Assert.Equal(new[] { "> " + RunTest + " 2", "s61006" }, Exec(RunTest + " 2").Take(2));
            // The summary is polled because it is written by the test thread. It reads token
            // s62922, then the total 200 (count 2 times 100 lines), then s62960.
            Assert.True(WaitFor(() => ConsoleLog().Any(l => l.StartsWith("s62922200s62960"))), "no summary line");
            string[] log = ConsoleLog();
            // LastIndexOf finds this run's first line, so lines from earlier runs in the same log
            // are not counted.
            int start = Array.LastIndexOf(log, "s61006");
            Assert.Equal(200, log.Skip(start).Count(l => l == "s62828"));
        }

        [Fact]
        public void RunTestOutsideOneToThousandIsInvalidSyntax()
        {
            Reset();
            // Each refusal logs two lines after the echo. The tokens tell which check refused it:
            // a missing argument, an out-of-range 0 or 1001, or text that is not a number.
            Assert.Equal(new[] { "Invalid syntax of command 's60748'", "Use: s60768" }, Exec(RunTest).Skip(1));
            Assert.Equal(new[] { "Invalid syntax of command 's60920'", "Use: s60940" }, Exec(RunTest + " 0").Skip(1));
            Assert.Equal(new[] { "Invalid syntax of command 's60920'", "Use: s60940" }, Exec(RunTest + " 1001").Skip(1));
            Assert.Equal(new[] { "Invalid syntax of command 's61030'", "Use: s61050" }, Exec(RunTest + " ten").Skip(1));
        }

        [Fact]
        public void LogDbgInfoReportsAndSetsAndClearLogShowsIt()
        {
            Reset();
            // With no argument the command reports its state. The reply ends in s61256 here and in
            // s61250 once True1 has turned the setting on.
            Assert.Equal(new[] { "s61116s61256" }, Exec(LogDbgInfo).Skip(1));
            // Setting the value logs nothing beyond the echo.
            Assert.Empty(Exec(LogDbgInfo + " " + True1).Skip(1));
            Assert.True(Console.LogDbgInfo);
            Assert.Equal(new[] { "s61116s61250" }, Exec(LogDbgInfo).Skip(1));
            Assert.Equal(new[] { "Invalid syntax of command 's61184'", "Use: s61212" }, Exec(LogDbgInfo + " yes").Skip(1));
            Assert.True(Console.LogDbgInfo);
            // Clearing with debug info on reports its time and memory.
            Console.ExecuteCommand(ClearLog);
            // Clearing leaves only its own lines, so the whole file is checked. With debug info
            // on, a timing line and a memory line come before "Console Cleared."; the ClearLog
            // test, without it, sees that line alone.
            string[] log = ConsoleLog();
            Assert.Equal(3, log.Length);
            Assert.StartsWith("ClearLogFile: ", log[0]);
            Assert.StartsWith("Memory released: ", log[1]);
            Assert.Equal("Console Cleared.", log[2]);
            Exec(LogDbgInfo + " " + False1);
            Assert.False(Console.LogDbgInfo);
        }

        [Fact]
        public void AutoScrollTakesTheFourWordsAndHoldsTheView()
        {
            Reset();
            Assert.Equal(new[] { "s61300s61250" }, Exec(AutoScroll).Skip(1));
            Exec(AutoScroll + " " + False2);
            Assert.False(Console.AutoScroll);
            // LineIndex is taken with auto-scroll off and compared after one more reply is logged:
            // the view must not move to follow new lines.
            int line = ConsoleField<int>("LineIndex");
            Assert.Equal(new[] { "s61300s61256" }, Exec(AutoScroll).Skip(1));
            Assert.Equal(line, ConsoleField<int>("LineIndex"));
            Exec(AutoScroll + " " + True2);
            Assert.True(Console.AutoScroll);
            Exec(AutoScroll + " " + False1);
            Assert.False(Console.AutoScroll);
            // A word outside the four tokens is refused and leaves the setting as it was.
            Assert.Equal(new[] { "Invalid syntax of command 's61392'", "Use: s61432" }, Exec(AutoScroll + " on").Skip(1));
            Assert.False(Console.AutoScroll);
            Exec(AutoScroll + " " + True1);
            Assert.True(Console.AutoScroll);
        }

        [Fact]
        public void ClearLogEmptiesTheLogAndTheLengthLabelFollows()
        {
            Reset();
            Exec(GetVersion);
            // The label is kept as a char buffer plus a length and must equal the file's line
            // count in brackets. It is polled with WaitFor rather than checked once.
            Assert.True(WaitFor(() => new string(ConsoleField<char[]>("logLengthLabel"), 0, ConsoleField<int>("logLengthLabel_Len")) == "[" + ConsoleLog().Length + "]"), "label");
            Console.ExecuteCommand(ClearLog);
            // After clearing, the file holds "Console Cleared." alone, so the label must come to
            // read [1].
            Assert.Equal(new[] { "Console Cleared." }, ConsoleLog());
            Assert.True(WaitFor(() => new string(ConsoleField<char[]>("logLengthLabel"), 0, ConsoleField<int>("logLengthLabel_Len")) == "[1]"), "label");
        }

        /// <summary>
        /// Each line starts empty (select all, delete); Shift+Left selects beside the cursor.
        /// </summary>
        [Fact]
        public void InputLineSelectsBesideTheCursorAfterEachEdit()
        {
            Reset();
            Keys clear = Keys.A | Keys.Control, shiftLeft = Keys.Left | Keys.Shift;
            // Traced: "abc", then Back gives "ab"; Shift+Left selects the b and Delete leaves "a".
            Assert.Equal("a", Press(clear, Keys.Delete, "abc", Keys.Back, shiftLeft, Keys.Delete));
            // After Tab completes "s6210", Shift+Left and Delete leave exactly the run-test token.
            Assert.Equal(RunTest, Press(clear, Keys.Delete, "s6210", Keys.Tab, shiftLeft, Keys.Delete));
            // Left puts the cursor between b and c, and Escape keeps the text, so Shift+Left
            // selects b and Delete gives "ac".
            Assert.Equal("ac", Press(clear, Keys.Delete, "abc", Keys.Left, Keys.Escape, shiftLeft, Keys.Delete));
            // Shift+Left from the end selects c, and typing replaces the selection: "ab" + "xy".
            Assert.Equal("abxy", Press(clear, Keys.Delete, "abc", shiftLeft, "xy"));
        }

        /// <summary>
        /// A renderer of its own over the console is stopped while its frame waits for the log
        /// lock: once the frame may go on, the log can be written again.
        /// </summary>
        [Fact]
        public void StopRenderingLeavesTheLogLockFree()
        {
            Reset();
            CRender render = Run(() => new CRender(Console));
            Task stop;
            // The test thread holds the console's log lock, so the renderer's frame waits on it.
            // StopRendering is started on another task while the lock is still held, and only then
            // is the lock released.
            lock (ConsoleField<object>("SyncObj_logbuffer"))
            {
                render.StartRendering();
                Thread.Sleep(500);
                stop = Task.Run(() => render.StopRendering());
                Thread.Sleep(500);
            }
            // Both waits are bounded at five seconds, so a deadlock fails the test instead of
            // hanging it; Log runs on a task for the same reason.
            Assert.True(stop.Wait(5000), "renderer not stopped");
            Assert.True(Task.Run(() => Console.Log("after")).Wait(5000), "log lock held");
        }

        [Fact]
        public void GetVersionLogsTheBuildString()
        {
            Reset();
            Assert.Equal(new[] { "> " + GetVersion, "s61292s618680s61938" }, Exec(GetVersion));
        }

        [Fact]
        public void HelpLogsItsTwelveLines()
        {
            Reset();
            int[] ids = { 73514, 73582, 73674, 73792, 73870, 74040, 74142, 74238, 74416, 74532, 74626, 74732 };
            Assert.Equal(ids.Select(i => "s" + i), Exec(Help).Skip(1));
        }

        [Fact]
        public void CfgLoadReadsTheSettingsFileAgain()
        {
            Reset();
            // Only the first server's name changes, so the reload shows as "Reloaded" in the
            // grid's first row.
            File.WriteAllText(CfgFile, Settings().Replace("hname=First", "hname=Reloaded"));
            int events = Events();
            Assert.Equal(new[] { "> " + CfgLoad }, Exec(CfgLoad));
            // The reload reports in the main window's event log; the console gets only the echo.
            Assert.Contains("Loading config file...", EventsSince(events));
            DataGridView grid = Control<DataGridView>("ServerListBox");
            Assert.Equal("Reloaded", Run(() => grid.Rows[0].Cells[0].Value));
        }

        [Fact]
        public void UnlinkLeavesTheRunningServerAndStopsWatchingIt()
        {
            Reset();
            DataGridView grid = Control<DataGridView>("ServerListBox");
            Select(0);
            Call("SLCM_StartServer_Click", null, null);
            // The third column holds the status text in the program's Russian interface. It is
            // polled because the server starts asynchronously.
            Assert.True(WaitFor(() => (string)grid.Rows[0].Cells[2].Value == "Работает"), "not started");
            // Taken before unlinking, so the test can still check and end the server once the
            // program stops watching it.
            Process server = Field<List<Process>>("xrServers")[0];
            try
            {
                Assert.Equal(new[] { "> " + Unlink + " 0" }, Exec(Unlink + " 0"));
                Assert.True(WaitFor(() => (string)grid.Rows[0].Cells[2].Value == "Остановлен"), "still watched");
                Assert.False(Program.Server[0].Status);
                Assert.False(server.HasExited);
            }
            finally
            {
                // Kills the server if it still runs, so it does not outlive the test even when an
                // assert failed.
                if (!server.HasExited) { server.Kill(); server.WaitForExit(); }
            }
        }

        [Fact]
        public void UnlinkOfBadNumberOrStoppedServerOnlyLogs()
        {
            Reset();
            Assert.Equal(new[] { "Invalid syntax of command 's61470'", "Use: s61486" }, Exec(Unlink).Skip(1));
            Assert.Equal(new[] { "Invalid syntax of command 's61512'", "Use: s61528" }, Exec(Unlink + " one").Skip(1));
            // 2 and -1 get the same one-line reply; 1, a server that is not running, gets a
            // different one, and its row stays "Остановлен".
            Assert.Equal(new[] { "s61554" }, Exec(Unlink + " 2").Skip(1));
            Assert.Equal(new[] { "s61554" }, Exec(Unlink + " -1").Skip(1));
            Assert.Equal(new[] { "s61598" }, Exec(Unlink + " 1").Skip(1));
            Assert.Equal("Остановлен", Run(() => Control<DataGridView>("ServerListBox").Rows[1].Cells[2].Value));
        }

        [Fact]
        public void CheckForUpdatesShowsNewVersionForANewerVersion()
        {
            Reset();
            SetUpdateAddress(UpdateDocument("2.0.0.0\nfile:///tmp/xrsm_update.zip\nFirst change\nSecond change\n"));
            try
            {
                int events = Events();
                Assert.Equal(new[] { "> " + CheckForUpdates }, Exec(CheckForUpdates));
                Assert.Equal(new[] { "* New version 2.0.0.0 is available." }, EventsSince(events));
                Assert.True(WaitFor(() => Application.OpenForms.OfType<NewVersion>().Any()), "no NewVersion");
                NewVersion window = NewVersionWindows()[0];
                Assert.Equal("2.0.0.0", Run(() => window.Controls["VersionNumLabel"].Text));
                Assert.Equal(new[] { "First change", "Second change" }, Run(() => ((TextBox)window.Controls["VersionInfoTBox"]).Lines));
                // The dialog is closed with Cancel, and the test then waits until no NewVersion
                // form is open.
                Answer(DialogResult.Cancel, f => f is NewVersion);
                Assert.True(WaitFor(() => !Application.OpenForms.OfType<NewVersion>().Any()), "still open");
            }
            finally
            {
                // Takes the address away even after a failed assert, so the no-address test finds
                // none.
                SetUpdateAddress(null);
            }
        }

        [Fact]
        public void CheckForUpdatesOfTheSameVersionShowsNothing()
        {
            Reset();
            // The document gives the running assembly's own version, so it is not newer and no
            // window may open.
            SetUpdateAddress(UpdateDocument(typeof(Main).Assembly.GetName().Version + "\nfile:///tmp/xrsm_update.zip\nNothing new\n"));
            try
            {
                int events = Events();
                Exec(CheckForUpdates);
                Assert.Equal(new[] { "* xrServerManager is up to date." }, EventsSince(events));
                Assert.Empty(NewVersionWindows());
            }
            finally
            {
                SetUpdateAddress(null);
            }
        }

        [Fact]
        public void CheckForUpdatesWithoutAnAddressLogsOneLine()
        {
            Reset();
            int events = Events();
            Exec(CheckForUpdates);
            Assert.Equal(new[] { "* Update check skipped: no update address is set." }, EventsSince(events));
            Assert.Empty(NewVersionWindows());
        }

        /// <summary>
        /// Quit ends the process, so the command runs in a second test runner started on a copy
        /// of the test folder; this test, in that runner, only starts the program and quits.
        /// </summary>
        [Fact]
        public void QuitSavesSettingsAndEventLogAndEndsTheProgram()
        {
            // The event log is saved beside the settings file under a name that includes the user
            // name; the copied runner's file is found by the same name.
            string savedLog = Path.Combine(Path.GetDirectoryName(CfgFile), "xrServerManager_" + Environment.UserName + ".log");
            // Set only in the copied runner. There the settings and saved log are deleted first,
            // so Quit must write them anew, and Quit then ends that process.
            if (Environment.GetEnvironmentVariable("XRSM_QUIT_RUN") != null)
            {
                Reset();
                File.Delete(CfgFile);
                File.Delete(savedLog);
                Console.ExecuteCommand(Quit);
                return;
            }
            string copy = RunInCopy("quit", typeof(ConsoleTests).FullName + "." + nameof(QuitSavesSettingsAndEventLogAndEndsTheProgram), "XRSM_QUIT_RUN", 0);
            // The console log's path is the program folder taken relative to the settings folder
            // and re-rooted at the copy. Skip(1) drops the file's first line; the echo and the
            // quit token must follow it.
            Assert.Equal(new[] { "> " + Quit, "s60732" }, File.ReadAllLines(copy + Root.SelfPath.Substring(Path.GetDirectoryName(CfgFile).Length) + Root.LogFileName).Skip(1));
            // Both files were deleted before Quit, so finding them shows Quit wrote them: the
            // settings with a [server_1] section, and the event log with the UI start line.
            Assert.Contains("[server_1]", File.ReadAllText(Path.Combine(copy, Path.GetFileName(CfgFile))));
            Assert.Contains("UI Initialization completed.", File.ReadAllLines(Path.Combine(copy, Path.GetFileName(savedLog))));
        }
    }
}
