/*
 * Drives the main form's dialogs the way a user would and checks what each one changes in memory
 * and in the files it writes. The dialog-opening actions are posted to the UI thread with
 * BeginInvoke, because a modal ShowDialog would otherwise block the Run call that waits for it.
 * Open then polls until the dialog is visible. Get reads private controls by reflection so they
 * can be edited on the UI thread, and Answer closes the dialog with a chosen result. After that,
 * CfgSave or the dialog's own save writes the files that the asserts read back.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static xrServerManager.Tests.TestProgram;

namespace xrServerManager.Tests
{
    /// <summary>
    /// The dialogs and windows that the main form opens, each used as a user would and checked in
    /// the files it writes.
    /// </summary>
    public class DialogTests
    {
        // The open form of type T, once the UI thread shows it.
        static T Open<T>() where T : Form
        {
            // Polls until a visible form of type T exists or the limit passed to WaitFor runs out.
            // If several forms of that type are open, the last one in Application.OpenForms is
            // taken.
            Assert.True(WaitFor(() => Application.OpenForms.OfType<T>().Any(f => f.Visible), 10), typeof(T).Name + " not shown");
            return Run(() => Application.OpenForms.OfType<T>().Last());
        }

        static T Get<T>(object owner, string name)
        {
            Type t = owner.GetType();
            while (t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) == null) t = t.BaseType;
            return (T)t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        // Clicks a button of the main form as the user would: its tab is brought up first.
        static void Click(string name)
        {
            // Posted rather than run synchronously, because the click may open a modal dialog that
            // would block the UI thread until it is answered.
            Program.BeginInvoke(new Action(() =>
            {
                Button b = Control<Button>(name);
                Control Page = b;
                while (!(Page is TabPage)) Page = Page.Parent;
                // Button.PerformClick does nothing unless the button can be selected, which needs
                // its tab page to be showing. For that reason the enclosing TabPage is found by
                // walking Parent and is selected first.
                Control<TabControl>("tabServerSettings").SelectedTab = (TabPage)Page;
                b.PerformClick();
            }));
        }

        static void Menu(string name)
        {
            // Also posted, since a menu item may open a modal window such as the options dialog.
            Program.BeginInvoke(new Action(() => Control<MenuItem>(name).PerformClick()));
        }

        static string[] ServerSettings(string edition)
        {
            // Single throws if the edition's tree holds no all_server_settings.ltx or holds more
            // than one, so the test fails loudly rather than reading the wrong file.
            return File.ReadAllLines(Directory.GetFiles(GameRoot + "/" + edition, "all_server_settings.ltx", SearchOption.AllDirectories).Single());
        }

        [Fact]
        public void ExtendedSettingsReachTheServerConfigFile()
        {
            Reset();
            Select(0);
            Click("ExtendedSettingsBtn");
            ExtendedOptions f = Open<ExtendedOptions>();
            Run(() =>
            {
                // With the default CS edition, the traffic level control starts disabled.
                Assert.False(Get<NumericUpDown>(f, "TrafficOptLevelNum").Enabled);
                Get<NumericUpDown>(f, "ServerUpdateRateNum").Value = 250;
                Get<CheckBox>(f, "KickTeamkillersCBox").Checked = true;
                Get<ComboBox>(f, "RemoveWpnCBox").SelectedIndex = 2;
            });
            // The dialog is answered with Cancel, yet the asserts below expect these edits in the
            // saved file, so the edits do not wait for OK.
            Answer(DialogResult.Cancel, x => x is ExtendedOptions);
            Call("CfgSave");
            string[] Lines = ServerSettings("cs");
            Assert.Contains("sv_dedicated_server_update_rate 250", Lines);
            Assert.Contains("sv_teamkill_punish 1", Lines);
            // Combo index 2 is written out as the value -1.
            Assert.Contains("sv_remove_weapon -1", Lines);
            // absent before the dialog: written with its default
            Assert.Contains("sv_hail_to_winner_time 7", Lines);
            // The disabled traffic level is not written at all for this edition.
            Assert.DoesNotContain(Lines, l => l.StartsWith("sv_traffic_optimization_level"));
        }

        [Fact]
        public void ExtendedSettingsLoadTheServerValuesAndTheCopOnlyLevel()
        {
            // Pointing the settings at the cop bin folder makes server 0 a cop server, which turns
            // on the cop-only traffic level.
            Reset(Settings().Replace(@"\cs\bin", @"\cop\bin"));
            Select(0);
            // Lines added to the server's config list before the dialog opens are what the dialog
            // loads its controls from.
            Run(() => Main.ServerConfigs[0].AddRange(new[] { "sv_remove_corpse 0", "sv_teamkill_punish 1", "sv_teamkill_limit 9", "sv_traffic_optimization_level 4" }));
            Click("ExtendedSettingsBtn");
            ExtendedOptions f = Open<ExtendedOptions>();
            Run(() =>
            {
                // sv_remove_corpse 0 is shown as combo index 1, so values and indexes are offset.
                Assert.Equal(1, Get<ComboBox>(f, "RemoveCorpseCBox").SelectedIndex);
                // The teamkill limit is enabled here because sv_teamkill_punish is 1.
                Assert.True(Get<NumericUpDown>(f, "TeamkillLimNum").Enabled);
                Assert.Equal(9, Get<NumericUpDown>(f, "TeamkillLimNum").Value);
                Assert.True(Get<NumericUpDown>(f, "TrafficOptLevelNum").Enabled);
                Assert.Equal(4, Get<NumericUpDown>(f, "TrafficOptLevelNum").Value);
                Get<NumericUpDown>(f, "TrafficOptLevelNum").Value = 6;
            });
            Answer(DialogResult.OK, x => x is ExtendedOptions);
            Call("CfgSave");
            string[] Lines = ServerSettings("cop");
            Assert.Contains("sv_traffic_optimization_level 6", Lines);
            Assert.Contains("sv_remove_corpse 0", Lines);
        }

        // Opens 'Опции' of the CS server's controller and returns the dialog.
        static ControllerOptions OpenControllerOptions()
        {
            Select(0);
            // The controller options link is only enabled while the controller checkbox is ticked,
            // as the next assert checks.
            Run(() => Control<CheckBox>("UseControllerCBox").Checked = true);
            Assert.True(Run(() => Control<LinkLabel>("ControllerOptionsBtn").Enabled));
            // The link handler is called with null sender and args, and the call is posted because
            // the handler opens the dialog modally.
            Program.BeginInvoke(new Action(() => Call("ControllerOptionsBtn_LinkClicked", null, null)));
            return Open<ControllerOptions>();
        }

        [Fact]
        public void ControllerOptionsRoundTripKeepsComments()
        {
            Reset();
            string Ini = GameRoot + "/cs/bin/stalker_ccs.ini";
            // This adds an inline comment to one key and a trailing comment line, so that the
            // round trip can be checked to keep both.
            File.WriteAllText(Ini, File.ReadAllText(Ini).Replace("InitialMoney=0", "InitialMoney=500 ; money at start") + "; the end\r\n");
            ControllerOptions f = OpenControllerOptions();
            Run(() =>
            {
                Assert.Equal("Rules of this server", Get<TextBox>(f, "ServerRulesTBox").Text);
                Assert.Equal(500, Get<NumericUpDown>(f, "StartMoneyNum").Value);
                Assert.Equal("5/30/60", Get<TextBox>(f, "BanTimePresetTBox").Text);
                // The third, empty entry comes from the loaded preset text ending in a line break.
                Assert.Equal(new[] { "Cheating", "Bad language", "" }, Get<TextBox>(f, "BanReasonPresetsTBox").Lines);
                Get<NumericUpDown>(f, "StartMoneyNum").Value = 7000;
                Get<CheckBox>(f, "HighlightClientsCBox").Checked = true;
                Get<CheckedListBox>(f, "ItemsCheckList").SetItemChecked(0, true);
                Get<TextBox>(f, "BanReasonPresetsTBox").Text = "Cheating\r\nBad language\r\nSpam";
                Get<TextBox>(f, "ServerRulesTBox").Text = "No cheats\r\nNo spam";
            });
            Answer(DialogResult.OK, x => x is ControllerOptions);
            string[] Lines = File.ReadAllLines(Ini);
            // The inline comment survives the rewrite, reattached right after the new value with
            // no space before the semicolon.
            Assert.Contains("InitialMoney=7000; money at start", Lines);
            Assert.Contains("StrongSync=0", Lines);
            // Multi-line rules are written on one line, with each line break turned into a space.
            Assert.Contains("ServerRules=No cheats No spam", Lines);
            Assert.Contains("HighlightClients=1", Lines);
            // Checking the first item of the list produces DenyObject=59.
            Assert.Contains("DenyObject=59", Lines);
            // Reasons are numbered from 1, so the third line of the presets box becomes
            // KickReason3.
            Assert.Contains("KickReason3=Spam", Lines);
            // The trailing comment line and the file's opening comment line both keep their
            // places.
            Assert.Equal("; the end", Lines.Last());
            Assert.StartsWith("; STAND-IN", Lines[0]);
        }

        [Theory]
        [InlineData("often")]
        [InlineData("90")]
        public void ControllerOptionsReportABadValueInTheEventLog(string Value)
        {
            Reset();
            string Ini = GameRoot + "/cs/bin/stalker_ccs.ini";
            // Runs for a word and for a number; both are rejected for ActivateRules.
            File.WriteAllText(Ini, File.ReadAllText(Ini).Replace("ActivateRules=0", "ActivateRules=" + Value));
            ControllerOptions f = OpenControllerOptions();
            // The bad value is reported while the dialog loads, before any answer is given.
            Assert.Contains("~ Invalid syntax in call to \"activaterules\"", Run(() => Main.EventLog.ToArray()));
            Answer(DialogResult.Cancel, x => x is ControllerOptions);
            // After Cancel the file holds ActivateRules=0 instead of the bad value written above.
            Assert.Contains("ActivateRules=0", File.ReadAllLines(Ini));
        }

        [Fact]
        public void ControllerOptionsOfCopKeepTheStrongSyncFraction()
        {
            Reset(Settings().Replace(@"\cs\bin", @"\cop\bin"));
            string Ini = GameRoot + "/cop/bin/stalker_ccop.ini";
            // The cop controller file keeps StrongSync as a fraction, and a nonzero value ticks
            // the checkbox.
            File.WriteAllText(Ini, File.ReadAllText(Ini).Replace("StrongSync=0.0", "StrongSync=0.5"));
            ControllerOptions f = OpenControllerOptions();
            Run(() =>
            {
                Assert.True(Get<CheckBox>(f, "StrongSyncCbox").Checked);
                Assert.Equal(0.5m, Get<NumericUpDown>(f, "StrongSyncNum").Value);
                Get<NumericUpDown>(f, "StrongSyncNum").Value = 2.5m;
            });
            Answer(DialogResult.OK, x => x is ControllerOptions);
            // The fraction 2.5 is written back as is, not rounded to a whole number.
            Assert.Contains("StrongSync=2.5", File.ReadAllLines(Ini));
        }

        [Fact]
        public void OptionsAreSavedToAndLoadedFromTheSettingsFile()
        {
            Reset();
            Menu("Menu_Options");
            WndSettings f = Open<WndSettings>();
            Run(() =>
            {
                Get<NumericUpDown>(f, "numRespondingLim").Value = 25;
                Get<CheckBox>(f, "cbAutostopCrash").Checked = true;
                Get<NumericUpDown>(f, "numAutostopCrashLim").Value = 4;
                Get<CheckBox>(f, "cbFastMapsDetection").Checked = true;
                Get<NumericUpDown>(f, "numRestartDelay").Value = 2.5m;
            });
            // Cancel here still leaves the edits in the globals that CfgSave writes.
            Answer(DialogResult.Cancel, x => x is WndSettings);
            Call("CfgSave");
            string Text = File.ReadAllText(CfgFile);
            // The limits are saved as plain numbers, while the restart delay of 2.5 in the dialog
            // is saved as 2500. Ticking cbAutostopCrash shows in the file only as the nonzero
            // autostop_crash_lim.
            Assert.Contains("responding_lim = 25\r\nautostop_crash_lim = 4\r\nfast_maps_detection = True\r\nrestart_delay = 2500\r\n", Text);
            // The globals are cleared first, so the values seen next can only have come from
            // LoadConfig reading the file.
            Run(() => { Program.g_responding_lim = 60; Program.g_autostop_crash_lim = 0; Program.g_fast_maps_detection = false; Program.g_restart_delay = 0; });
            Run(() => Program.LoadConfig());
            Menu("Menu_Options");
            f = Open<WndSettings>();
            Run(() =>
            {
                Assert.Equal(25, Get<NumericUpDown>(f, "numRespondingLim").Value);
                Assert.True(Get<CheckBox>(f, "cbAutostopCrash").Checked);
                Assert.Equal(4, Get<NumericUpDown>(f, "numAutostopCrashLim").Value);
                Assert.True(Get<CheckBox>(f, "cbFastMapsDetection").Checked);
                Assert.Equal(2.5m, Get<NumericUpDown>(f, "numRestartDelay").Value);
                Get<CheckBox>(f, "cbAutostopCrash").Checked = false;
            });
            Answer(DialogResult.Cancel, x => x is WndSettings);
            // Unticking cbAutostopCrash sets the crash limit to 0, even though the dialog was
            // closed with Cancel.
            Assert.Equal(0, Run(() => Program.g_autostop_crash_lim));
        }

        [Fact]
        public void AffinityChosenInTheDialogIsTheServersAffinity()
        {
            Reset();
            Select(0);
            Click("SetProcessorAffinityButton");
            ProcessorAffinityWindow f = Open<ProcessorAffinityWindow>();
            Run(() =>
            {
                CheckBox[] Boxes = Get<CheckBox[]>(f, "ProcessorBoxes");
                Boxes[0].Checked = false;
                Boxes[Boxes.Length - 1].Checked = true;
            });
            // The affinity mask has one bit per processor, and only the last box is left checked.
            // With 4 processors that is 1 << 3 = 8.
            int Mask = 1 << (Environment.ProcessorCount - 1);
            // The OK button is found by its text because it is not looked up by field name here.
            Run(() => f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick());
            Assert.True(WaitFor(() => !f.Visible));
            Assert.Equal(Mask, Run(() => (int)Control<NumericUpDown>("ProcessorAffinityNum").Value));
            Call("CfgSave");
            // Each settings line has the form tab, key, tab, equals sign, tab, value. Splitting on
            // both CR and LF leaves empty entries between lines, which Contains ignores.
            Assert.Contains("\tprocessor_affinity\t=\t" + Mask, File.ReadAllText(CfgFile).Split('\r', '\n'));
        }

        [Fact]
        public void AffinityWithNoProcessorIsRefused()
        {
            Reset();
            Select(0);
            Click("SetProcessorAffinityButton");
            ProcessorAffinityWindow f = Open<ProcessorAffinityWindow>();
            // The first box is the only one checked by default, which is why the affinity starts
            // at 1, so unchecking it leaves no processor chosen.
            Run(() => Get<CheckBox[]>(f, "ProcessorBoxes")[0].Checked = false);
            // OK is posted because the refusal shows a modal message that must be answered from
            // this thread.
            Program.BeginInvoke(new Action(() => f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick()));
            // The refusal message is the other form that gets answered here, after which the
            // affinity window stays open.
            Answer(DialogResult.OK, x => !(x is ProcessorAffinityWindow));
            Assert.True(Run(() => f.Visible));
            Answer(DialogResult.Cancel, x => x is ProcessorAffinityWindow);
            // Cancelling after the refusal leaves both the main form's field and the server's
            // stored affinity at 1.
            Assert.Equal(1, Run(() => (int)Control<NumericUpDown>("ProcessorAffinityNum").Value));
            Assert.Equal(1, Run(() => Program.ServerCPUAffinities[0]));
        }

        [Fact]
        public void EventLogShowsNewEventsIsSavedAndCleared()
        {
            Reset();
            Call("ViewLogLinkLabel_LinkClicked", null, null);
            LogViewer f = Open<LogViewer>();
            DataGridView Box = Get<DataGridView>(f, "LogBox");
            // The viewer starts with one row per event log line.
            Assert.Equal(Run(() => Main.EventLog.Count), Run(() => Box.Rows.Count));
            Run(() => Program.Log("! failure", "plain"));
            // Log adds two lines here. The first one, starting with "!", is drawn in opaque red,
            // and the plain one after it gets an opaque color too.
            Assert.Equal(System.Drawing.Color.FromArgb(255, 255, 0, 0), Run(() => Box.Rows[Box.Rows.Count - 2].Cells[0].Style.ForeColor));
            Assert.Equal(255, Run(() => Box.Rows[Box.Rows.Count - 1].Cells[0].Style.ForeColor.A));
            // A second click reuses the open viewer instead of opening another.
            Call("ViewLogLinkLabel_LinkClicked", null, null);
            Assert.Same(f, Main.LogWindow);
            Assert.Single(Run(() => Application.OpenForms.OfType<LogViewer>().ToArray()));

            string Saved = GameRoot + "/saved.log";
            string[] Log = Run(() => Main.EventLog.ToArray());
            // Posted, because the save command opens a modal file dialog.
            Program.BeginInvoke(new Action(() => Get<MenuItem>(f, "LBCM_SaveLog").PerformClick()));
            Assert.True(WaitFor(() => Application.OpenForms.Cast<Form>().Any(x => x.Modal)));
            Run(() =>
            {
                // The modal window keeps its FileDialog in a field named owner. The file name is
                // typed and the save button pressed through that dialog's private controls.
                FileDialog Dialog = Get<FileDialog>(Application.OpenForms.Cast<Form>().Last(x => x.Modal), "owner");
                Get<ComboBox>(Dialog, "fileNameComboBox").Text = Saved;
                Get<Button>(Dialog, "openSaveButton").PerformClick();
            });
            // Answers whatever prompt follows the save with OK.
            Answer(DialogResult.OK);
            Assert.Equal(Log, File.ReadAllLines(Saved));

            Run(() => Get<MenuItem>(f, "LBCM_ClearLog").PerformClick());
            // Clearing leaves only the confirmation line, and the grid shrinks to one row to
            // match.
            Assert.Equal(new[] { "* Log file successfully cleaned." }, Run(() => Main.EventLog.ToArray()));
            Assert.Equal(1, Run(() => Box.Rows.Count));
            // the whole line shows: the column is as wide as its text
            Assert.True(Run(() => Box.Columns[0].Width >= TextRenderer.MeasureText(Main.EventLog[0], Box.RowsDefaultCellStyle.Font).Width));
            Run(() => f.Close());
            // Logging after the viewer is closed must still complete without throwing.
            Run(() => Program.Log("after the window is closed"));
        }

        [Fact]
        public void CrashReportShowsTheErrorAndWritesTheDump()
        {
            // Root's handlers end the program after the report (Application.Exit, its own
            // ShowDialog), so the report is driven here with a caught exception.
            Reset();
            Exception Error = null;
            try { throw new InvalidOperationException("test crash"); }
            catch (Exception e) { Error = e; }
            // The dump folder is built under the appdata variable, which is pointed into the test
            // game root before the report is created.
            string Dumps = GameRoot + "/appdata/xrServerManager/Dumps";
            Environment.SetEnvironmentVariable("appdata", WinGameRoot + @"\appdata");
            WndCrashReport f = Run(() => new WndCrashReport(Error));
            Program.BeginInvoke(new Action(() => f.ShowDialog()));
            Open<WndCrashReport>();
            string Text = Run(() => Get<TextBox>(f, "ErrorInfoTextBox").Text);
            Assert.Contains(Error.Message, Text);
            // The report names the method whose throw it reports, taken from the exception itself.
            Assert.Contains("Метод: Void CrashReportShowsTheErrorAndWritesTheDump()", Text);
            Run(() => Get<Button>(f, "btnClose").PerformClick());
            Assert.True(WaitFor(() => Directory.Exists(Dumps) && Directory.GetFiles(Dumps, "DUMP_*.gz").Any()));
            // Exactly one dump is expected, and it is a gzip text file whose opening lines are
            // compared with line endings ignored.
            using (StreamReader Dump = new StreamReader(new GZipStream(File.OpenRead(Directory.GetFiles(Dumps).Single()), CompressionMode.Decompress)))
                Assert.Contains("CrashReport information\nОшибка: test crash", Dump.ReadToEnd().Replace("\r", ""));
            // The report closed the console: a new one as at start, for the tests that follow.
            Run(() =>
            {
                // Rebuilds the console and registers its commands again through the private static
                // method, as the program does at start.
                CCommandManager cmdmgr = new CCommandManager();
                Root.Console = new CConsole(ref cmdmgr);
                typeof(Root).GetMethod("RegisterConsoleCommands", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            });
        }

        [Fact]
        public void TopMostHideMinimizedAndTrayIcon()
        {
            Reset();
            Menu("SetAlwaysOnTopButton");
            // Toggling the menu item sets the form's TopMost and the item's check mark together,
            // and a second toggle clears both.
            Assert.True(WaitFor(() => Program.TopMost && Control<MenuItem>("SetAlwaysOnTopButton").Checked));
            Menu("SetAlwaysOnTopButton");
            Assert.True(WaitFor(() => !Program.TopMost && !Control<MenuItem>("SetAlwaysOnTopButton").Checked));

            Menu("SetHideMinimizedButton");
            Assert.True(WaitFor(() => Main.HideMinimized && Control<MenuItem>("SetHideMinimizedButton").Checked));
            // Without a window manager the window can't be minimized, so the step that the
            // window state watcher takes on a minimized window is taken here; it sees the window
            // normal again and puts it back in the taskbar.
            Assert.False(Run(() =>
            {
                // Right after the watcher's minimized step, ShowInTaskbar is false; the following
                // wait expects it to come back on its own.
                typeof(Main).GetMethod("MainFormMinimized", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Program, new object[] { EventArgs.Empty });
                return Program.ShowInTaskbar;
            }));
            Assert.True(WaitFor(() => Program.ShowInTaskbar));
            // OnDoubleClick is protected, so it is invoked by reflection to act as a double-click
            // on the tray icon, which must show the window in normal state.
            Run(() => typeof(NotifyIcon).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Main.xrsNotifyIcon, new object[] { EventArgs.Empty }));
            Assert.True(WaitFor(() => Program.WindowState == FormWindowState.Normal && Program.Visible));
            Menu("SetHideMinimizedButton");
            Assert.True(WaitFor(() => !Main.HideMinimized && !Control<MenuItem>("SetHideMinimizedButton").Checked));
        }
    }
}
