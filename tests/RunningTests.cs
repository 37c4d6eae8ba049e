/*
 * Drives the one shared program through start, stop, crash, hang, controller and status-bar
 * scenarios. It reads the outcome from the server grid, the context-menu items, the processes and
 * the event log. Each test calls Reset for fresh game folders and settings. It then starts rows
 * through Start, which selects the row, clicks the start item and waits for the running status.
 * Results that background server threads produce later are polled through WaitFor, since they
 * change after the click handler returns. Reset also ends any watch a previous test left running.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static xrServerManager.Tests.TestProgram;

namespace xrServerManager.Tests
{
    public class RunningTests
    {
        /// <summary>
        /// Reads the grid's third column for the row on the UI thread; the tests compare it with
        /// the running and stopped texts.
        /// </summary>
        static string Status(int row)
        {
            return Run(() => (string)Control<DataGridView>("ServerListBox").Rows[row].Cells[2].Value);
        }

        /// <summary>
        /// Reads the grid's second column, which holds "N/A" while the server is stopped and
        /// another value once it runs.
        /// </summary>
        static string StartTime(int row)
        {
            return Run(() => (string)Control<DataGridView>("ServerListBox").Rows[row].Cells[1].Value);
        }

        static void Start(int row)
        {
            // Selecting first matters, because the start handler acts on the selected row.
            Select(row);
            Call("SLCM_StartServer_Click", null, null);
            // Fails the test if the running status doesn't show within WaitFor's default 20
            // seconds.
            Assert.True(WaitFor(() => Status(row) == "Работает"), "server did not start");
        }

        static Process ServerProcess(int row)
        {
            // Returns the Process the program keeps for the row, read on the UI thread; it is a
            // new one after a restart.
            return Run(() => Program.xrServers[row]);
        }

        [Fact]
        public void StartThenStop()
        {
            Reset();
            Start(0);
            Process server = ServerProcess(0);
            Assert.False(server.HasExited);
            Assert.NotEqual("N/A", StartTime(0));
            // While the selected server runs, its start menu item stays off.
            Assert.False(Run(() => Control<MenuItem>("SLCM_StartServer").Enabled));

            // Acts on row 0, which is still selected from Start.
            Call("SLCM_StopServer_Click", null, null);
            Assert.True(WaitFor(() => Status(0) == "Остановлен"));
            Assert.True(WaitFor(() => StartTime(0) == "N/A"));
            Assert.True(WaitFor(() => Control<MenuItem>("SLCM_StartServer").Enabled && !Control<MenuItem>("SLCM_StopServer").Enabled));
            // A stop from the menu is logged as a user termination.
            Assert.Contains(EventLog(), l => l.Contains("terminated by user"));
        }
    
        // The app-data folder that CreateFsLtx gives the CS server of the settings file.
        static readonly string AppData = GameRoot + "/cs/fsgame_s0_appdata/";

        [Fact]
        public void CrashIsLoggedAndRestarted()
        {
            Reset();
            Start(0);
            // Kept so the restarted process can be told apart by a different Id.
            int first = ServerProcess(0).Id;
            // The test relies on this file in the server's app-data folder to make the running
            // server crash.
            File.WriteAllText(AppData + "crash", "");
            Assert.True(WaitFor(() => EventLog().Any(l => l.Contains("crashed at"))));
            Assert.True(WaitFor(() => Status(0) == "Работает" && Program.xrServers[0].Id != first), "not restarted");
            // A crash also puts a fatal error and a crash log listing into the event log.
            Assert.Contains("FATAL ERROR", EventLog());
            Assert.Contains("--- Crash log listing end ---", EventLog());
            Call("SLCM_StopServer_Click", null, null);
            Assert.True(WaitFor(() => Status(0) == "Остановлен"));
        }

        [Fact]
        public void CrashesWithinAMinuteStopTheRestarts()
        {
            Reset();
            // With the limit at 2, two crashes within a minute end the restarts.
            Run(() => Program.g_autostop_crash_lim = 2);
            // The event log lasts as long as the program, so lines from earlier tests are skipped
            // by this offset.
            int logged = EventLog().Length;
            // Reset recreates the game folders, so the app-data folder may not exist before this
            // server's first run.
            Directory.CreateDirectory(AppData);
            // crash_always is expected to crash every run, unlike the one-time crash file above.
            File.WriteAllText(AppData + "crash_always", "");
            Select(0);
            Call("SLCM_StartServer_Click", null, null);
            Assert.True(WaitFor(() => EventLog().Any(l => l.Contains("crashed at least 2 times during last minute and was stopped."))));
            Assert.True(WaitFor(() => Status(0) == "Остановлен" && Control<MenuItem>("SLCM_StartServer").Enabled));
            // Exactly two crash listings: the second crash reaches the limit, so no third run
            // follows.
            Assert.Equal(2, EventLog().Skip(logged).Count(l => l == "--- Crash log listing end ---"));
        }

        /// <summary>
        /// A run of over a minute, then crashes at once: the newest two run times count, so the
        /// third crash stops the restarts.
        /// </summary>
        [Fact]
        public void RapidCrashesAfterALongRunStopTheRestarts()
        {
            Reset();
            Run(() => Program.g_autostop_crash_lim = 2);
            Start(0);
            // 61 seconds keeps the first run just past one minute before the crashes begin.
            System.Threading.Thread.Sleep(61000);
            File.WriteAllText(AppData + "crash_always", "");
            Assert.True(WaitFor(() => EventLog().Any(l => l.Contains("crashed at least 2 times during last minute and was stopped."))));
            Assert.True(WaitFor(() => Status(0) == "Остановлен" && Control<MenuItem>("SLCM_StartServer").Enabled));
        }

        [Fact]
        public void ServerPastTheHangLimitIsNotKilled()
        {
            Reset();
            // Sets a 10-second hang limit; the 13-second sleep below goes 3 seconds past it.
            Run(() => Program.g_responding_lim = 10);
            Start(0);
            Process server = ServerProcess(0);
            System.Threading.Thread.Sleep(13000);
            // The server is still alive past the limit, and its status is unchanged.
            Assert.False(server.HasExited);
            Assert.Equal("Работает", Status(0));
            Call("SLCM_StopServer_Click", null, null);
            Assert.True(WaitFor(() => Status(0) == "Остановлен"));
        }

        [Fact]
        public void EditingControlsStayOffWhileAnyServerRuns()
        {
            Reset();
            Start(0);
            // Row 1 is now selected, so the next stop acts on row 1.
            Start(1);
            Assert.False(Run(() => Control<TextBox>("ServerPathTextBox").Enabled));
            Call("SLCM_StopServer_Click", null, null);
            Assert.True(WaitFor(() => Status(1) == "Остановлен"));
            // Row 0 still runs, so the path box stays off.
            Assert.False(Run(() => Control<TextBox>("ServerPathTextBox").Enabled));
            Select(0);
            Call("SLCM_StopServer_Click", null, null);
            Assert.True(WaitFor(() => Status(0) == "Остановлен" && Control<TextBox>("ServerPathTextBox").Enabled));
        }

        [Fact]
        public void StatusBarShowsTheRunningServersMemory()
        {
            Reset();
            Start(0);
            // The memory label must leave its zero value while keeping its prefix; it is polled
            // because it is refreshed after the start.
            Assert.True(WaitFor(() => Control<ToolStripStatusLabel>("TotalMemoryUsing").Text != "Выделение памяти: 0 KB"
                && Control<ToolStripStatusLabel>("TotalMemoryUsing").Text.StartsWith("Выделение памяти: ")));
            Assert.StartsWith("Загрузка ЦП: ", Run(() => Control<ToolStripStatusLabel>("TotalProcessorUsing").Text));
            Call("SLCM_StopServer_Click", null, null);
            Assert.True(WaitFor(() => Status(0) == "Остановлен"));
        }

        [Fact]
        public void ControllerStartFindsAndWatchesItsServer()
        {
            // Row 0 starts through controller.exe in the cs game folder.
            Reset(ControllerSettings());
            Start(0);
            Process server = ServerProcess(0);
            int pid = server.Id;
            // The Process kept for the row is the server itself, not the controller.
            Assert.Equal("xrEngine", server.ProcessName);
            string stat = File.ReadAllText("/proc/" + server.Id + "/stat");
            // The stat file reads "pid (name) state ppid ...". The text after the last ')' plus 2
            // skips ") ", so "42 (xrEngine) S 40 ..." splits into "S", "40", ... and index 1 is
            // parent 40. Using the last ')' keeps a name that holds ')' from shifting the fields.
            int parent = int.Parse(stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1]);
            // cmdline separates its arguments with NUL; the first one must be the controller's
            // path.
            Assert.EndsWith("controller.exe", File.ReadAllText("/proc/" + parent + "/cmdline").Split('\0')[0]);
            Assert.Contains(EventLog(), l => l == "* Used STALKER CONTROLLER.");
            Call("SLCM_StopServer_Click", null, null);
            Assert.True(WaitFor(() => Status(0) == "Остановлен"));
            // The server process is gone once its /proc folder is.
            Assert.True(WaitFor(() => !Directory.Exists("/proc/" + pid)));
        }

        [Fact]
        public void ControllerThatStartsNoServerIsReported()
        {
            Reset(ControllerSettings());
            // /bin/true exits at once, so the controller starts no server.
            File.Copy("/bin/true", GameRoot + "/cs/bin/controller.exe", true);
            Select(0);
            Call("SLCM_StartServer_Click", null, null);
            Assert.True(WaitFor(() => EventLog().Any(l => l.StartsWith("! ERROR: STALKER CONTROLLER or Stalker dedicated server was not running."))));
            // No restart after the message: the start is stopped while it shows.
            Run(() => Program.ServerStatusQueues[0] = false);
            Answer(DialogResult.OK);
            // Both the start item and the path box come back after the answer.
            Assert.True(WaitFor(() => Control<MenuItem>("SLCM_StartServer").Enabled && Control<TextBox>("ServerPathTextBox").Enabled));
            Assert.Equal("Остановлен", Status(0));
        }
    
        [Fact]
        public void ServerWindowHideShowAndAppDataFolderKeepTheServerRunning()
        {
            Reset();
            Start(0);
            // This offset into the shared event log limits the check to lines added by the three
            // clicks below.
            int logged = EventLog().Length;
            // No desktop windows here: the menu items run through the Win32 stand-ins.
            Call("SLCM_SWChange_Click", null, null);
            Call("SLCM_SWChange_Click", null, null);
            Call("SLCM_GotoAppData_Click", null, null);
            // Each new line must be a failed-folder-open error that names the game root with
            // backslashes.
            Assert.All(EventLog().Skip(logged), l => Assert.StartsWith("! ERROR: Failed to open folder [" + GameRoot.Replace('/', '\\'), l));
            // None of the three items stopped the server.
            Assert.Equal("Работает", Status(0));
            Call("SLCM_StopServer_Click", null, null);
            Assert.True(WaitFor(() => Status(0) == "Остановлен"));
        }
    }
}
