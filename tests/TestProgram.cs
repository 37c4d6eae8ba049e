using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using xrServerManager;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace xrServerManager.Tests
{
    /// <summary>
    /// Starts the program behind the licence check: the steps of Root.Main after
    /// LicenseManager.Validate and StartupGuard.Checker.Run, nothing else.
    /// </summary>
    public static class ProgramStart
    {
        public static Main Start(params string[] args)
        {
            CCommandManager cmdmgr = new CCommandManager();
            Root.Console = new CConsole(ref cmdmgr);
            typeof(Root).GetMethod("RegisterConsoleCommands", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Root.Console.Log(Root.GetBuildString());
            Root.g_Main = new Main(args);
            Root.g_Main.Initialize();
            return Root.g_Main;
        }
    }

    /// <summary>
    /// One running program for the whole test run, on a UI thread of its own, with copies of the
    /// stand-in game folders under /tmp/xrsm_tests/game (or $XRSM_TESTS/game) and a settings file that names two
    /// servers: a CS server (row 0) and a SoC server (row 1).
    /// </summary>
    public static class TestProgram
    {
        // XRSM_TESTS names another lower-case folder, so that two test runs don't share one.
        public static readonly string GameRoot = (Environment.GetEnvironmentVariable("XRSM_TESTS") ?? "/tmp/xrsm_tests") + "/game";
        public static readonly string WinGameRoot = GameRoot.Replace('/', '\\');
        public static readonly string CfgFile = Path.Combine(Path.GetDirectoryName(typeof(Main).Assembly.Location), "xrservermanager.ini");

        public static string Settings()
        {
            return
                "responding_lim = 60\r\nautostop_crash_lim = 0\r\nfast_maps_detection = False\r\n" +
                "[server_0]\r\n\tpath = " + WinGameRoot + @"\cs\bin\dedicated\xrEngine.exe" + "\r\n" +
                "\targuments = -i -nosound -$sv_status -fsltx ..\\fsgame_s0.ltx -start server(mp_pool/dm/public=1/hname=First/maxplayers=16/battleye=1/spectr=0/portgs=-1/portsv=-1) client(localhost/portcl=-1/name=ServerAdmin)\r\n" +
                "\tuse_controller = False\r\n\tpriority = 3\r\n\tprocessor_affinity = 1\r\n" +
                "[server_1]\r\n\tpath = " + WinGameRoot + @"\soc\bin\dedicated\XR_3DA.exe" + "\r\n" +
                "\targuments = -i -nosound -$sv_status -fsltx fsgame_s1.ltx -start server(testers_mp_pool/tdm/public=0/hname=Second/maxplayers=32/battleye=0/spectr=0/portgs=-1/portsv=-1) client(localhost/portcl=-1/name=ServerAdmin)\r\n" +
                "\tuse_controller = False\r\n\tpriority = 4\r\n\tprocessor_affinity = 1\r\n";
        }

        /// <summary>
        /// The same settings with the first (CS) server started through the game folder's controller.
        /// </summary>
        public static string ControllerSettings()
        {
            return Settings().Replace("\tuse_controller = False\r\n\tpriority = 3",
                "\tuse_controller = True\r\n\tcontroller_path = " + WinGameRoot + @"\cs\bin\controller.exe" + "\r\n\tpriority = 3");
        }

        static Thread ui;

        public static Main Program
        {
            get { return Root.g_Main; }
        }

        /// <summary>
        /// Fresh game folders and settings file; the program is started once, later calls reload
        /// the settings as the program's own LoadConfig does.
        /// </summary>
        public static Main Reset(string settings = null)
        {
            if (ui != null)
                StopServers();
            if (Directory.Exists(GameRoot)) Directory.Delete(GameRoot, true);
            string Out = FindStandIns();
            foreach (string Dir in Directory.GetDirectories(Out, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(Dir.Replace(Out, GameRoot));
            foreach (string File1 in Directory.GetFiles(Out, "*", SearchOption.AllDirectories))
                File.Copy(File1, File1.Replace(Out, GameRoot));
            File.WriteAllText(CfgFile, settings ?? Settings());
            if (ui == null)
            {
                ManualResetEvent started = new ManualResetEvent(false);
                ui = new Thread(() =>
                {
                    ProgramStart.Start();
                    Root.g_Main.Shown += (s, e) => started.Set();
                    Application.Run(Root.g_Main);
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.IsBackground = true;
                ui.Start();
                started.WaitOne(30000);
            }
            else
                Run(() => Program.LoadConfig());
            return Program;
        }

        /// <summary>
        /// Stops what a test left running and waits until no server is watched any more: each
        /// watch ends with SwitchMainControlsStatus, which gives the path box back.
        /// </summary>
        static void StopServers()
        {
            Run(() => { for (int i = 0; i < Program.ServerStatusQueues.Count; i++) Program.ServerStatusQueues[i] = false; });
            Assert.True(WaitFor(() => !Program.ServerStatuses.Contains(true) && Control<TextBox>("ServerPathTextBox").Enabled, 30), "a server is still watched");
            Thread.Sleep(200);
        }

        /// <summary>
        /// The event log as it is now. Server threads add to it while tests read it, so a copy
        /// can meet a list that grew (ArgumentException) or a slot not yet written (null): then
        /// it is taken again.
        /// </summary>
        public static string[] EventLog()
        {
            return Run(() =>
            {
                while (true)
                {
                    try
                    {
                        string[] Copy = Main.EventLog.ToArray();
                        if (!Copy.Contains(null)) return Copy;
                    }
                    catch (ArgumentException) { }
                }
            });
        }

        /// <summary>
        /// Runs one test in a second test runner on a copy of the test folder, with the variable
        /// set, for a program that ends its own process; the runner must end with the exit code
        /// given and without a summary. Gives the copy's folder.
        /// </summary>
        public static string RunInCopy(string name, string test, string variable, int exitCode)
        {
            string bin = Path.GetDirectoryName(typeof(TestProgram).Assembly.Location);
            string copy = Path.Combine(bin, "copies", name);
            if (Directory.Exists(copy)) Directory.Delete(copy, true);
            foreach (string file in Directory.GetFiles(bin, "*", SearchOption.AllDirectories).Where(f => !f.StartsWith(Path.Combine(bin, "copies"))))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file.Replace(bin, copy)));
                File.Copy(file, file.Replace(bin, copy));
            }
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("mono", "runner/xunit.console.exe xrServerManager.Tests.dll -noshadow -noappdomain -method " + test);
            start.WorkingDirectory = copy;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.EnvironmentVariables[variable] = "1";
            start.EnvironmentVariables["XRSM_TESTS"] = Path.GetDirectoryName(GameRoot) + "/" + name;
            using (System.Diagnostics.Process runner = System.Diagnostics.Process.Start(start))
            {
                string output = runner.StandardOutput.ReadToEnd();
                Assert.True(runner.WaitForExit(60000), "runner still running");
                Assert.Equal(exitCode, runner.ExitCode);
                Assert.DoesNotContain("Total:", output);
            }
            return copy;
        }

        static string FindStandIns()
        {
            string Dir = Path.GetDirectoryName(typeof(TestProgram).Assembly.Location);
            while (!Directory.Exists(Path.Combine(Dir, "stubs/game/out")))
                Dir = Path.GetDirectoryName(Dir);
            return Path.Combine(Dir, "stubs/game/out");
        }

        public static T Run<T>(Func<T> f)
        {
            return (T)Program.Invoke(f);
        }

        public static void Run(Action a)
        {
            Program.Invoke(a);
        }

        public static T Field<T>(string name)
        {
            return (T)typeof(Main).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(Program);
        }

        public static T Control<T>(string name)
        {
            return Field<T>(name);
        }

        public static void Call(string name, params object[] args)
        {
            Run(() => typeof(Main).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Invoke(Program, args));
        }

        public static void Select(int row)
        {
            Run(() =>
            {
                // A left click inside the row's first cell, through the grid's own mouse handling.
                DataGridView grid = Control<DataGridView>("ServerListBox");
                Rectangle cell = grid.GetCellDisplayRectangle(0, row, false);
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0);
                foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
                    typeof(DataGridView).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { click });
            });
        }

        /// <summary>
        /// Waits until the condition holds, checking it on the UI thread.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (Run(condition)) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// Answers the modal window (a message box or a dialog) that the UI thread shows.
        /// </summary>
        public static void Answer(DialogResult result, Func<Form, bool> which = null)
        {
            Assert.True(WaitFor(() => Application.OpenForms.Cast<Form>().Any(f => f.Modal && (which == null || which(f))), 10), "no modal window");
            Run(() => Application.OpenForms.Cast<Form>().Last(f => f.Modal && (which == null || which(f))).DialogResult = result);
        }
    }
}
