/*
 * Edits both servers from the shared settings file through their controls and handlers. It then
 * checks what Save, OnExit or a Leave handler wrote: the arguments in the settings file, the
 * app-data config files and the map list, and what the controls show after the row is selected
 * again. Controls are read and written on the UI thread through Set, Get, Num and Checked, and
 * handlers run by name through Call. Handlers that open a message box are queued with BeginInvoke
 * and answered with Answer, since a blocking call would not return while the box is open. Reselect
 * makes the tabs reload from the program's stored values.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static xrServerManager.Tests.TestProgram;

namespace xrServerManager.Tests
{
    /// <summary>
    /// The server list and the four settings tabs, saved to the settings file, the server's
    /// config lines (all_server_settings.ltx) and its map list, and shown again.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// These are the app-data folders named by fsgame_s0.ltx of the CS server (row 0) and
        /// fsgame_s1.ltx of the SoC server (row 1).
        /// </summary>
        static string CsAppData { get { return GameRoot + "/cs/fsgame_s0_appdata/"; } }
        static string SocAppData { get { return GameRoot + "/soc/fsgame_s1_appdata/"; } }

        // Menu "Сохранить" and its message box.
        static void Save()
        {
            // The call is queued rather than invoked because the handler opens a modal box. Invoke
            // would wait until that box closed, so Answer could never run.
            Program.BeginInvoke(new System.Action(() => Call("SaveConfigMenuItem_Click", null, null)));
            Answer(DialogResult.OK);
        }

        static string SavedArguments(int server)
        {
            // Reads the settings file as Save wrote it, not the program's memory.
            string[] lines = File.ReadAllLines(CfgFile);
            int section = System.Array.FindIndex(lines, l => l.Trim() == "[server_" + server + "]");
            // Takes the first arguments line at or after the server's section and splits only at
            // the first '=', since the value holds more of them: "arguments = -i ...
            // maxplayers=16" gives "-i ... maxplayers=16".
            return lines.Skip(section).First(l => l.Trim().StartsWith("arguments")).Split(new[] { '=' }, 2)[1].Trim();
        }

        /// <summary>
        /// Sets the control on the UI thread, then runs the named handler, such as a Leave handler
        /// that the test uses to commit the value.
        /// </summary>
        static void Set<T>(string name, System.Action<T> set, string leave = null) where T : Control
        {
            Run(() => set(Control<T>(name)));
            if (leave != null) Call(leave, null, null);
        }

        /// <summary>
        /// Looks the field up as a plain Control; the caller casts it to reach type-specific
        /// values.
        /// </summary>
        static T Get<T>(string name, System.Func<Control, T> get)
        {
            return Run(() => get(Control<Control>(name)));
        }

        static decimal Num(string name)
        {
            return Get(name, c => ((NumericUpDown)c).Value);
        }

        static bool Checked(string name)
        {
            return Get(name, c => ((CheckBox)c).Checked);
        }

        // Selecting another server and this one again shows what this one holds.
        static void Reselect(int row)
        {
            // 1 - row picks the other of the two rows: 0 gives 1 and 1 gives 0.
            Select(1 - row);
            Select(row);
        }

        [Fact]
        public void SelectingAServerFillsTheTabs()
        {
            Reset();
            Select(1);
            Assert.Equal("Second", Get("ServerNameBox", c => c.Text));
            // The SoC server offers three game modes, and the CS server offers four below.
            Assert.Equal(3, Get("GameModeCBox", c => ((ComboBox)c).Items.Count));
            Assert.Equal("Команда против команды", Get("GameModeCBox", c => c.Text));
            // Index 4 comes from priority = 4 in row 1's section.
            Assert.Equal(4, Get("PriorityCBox", c => ((ComboBox)c).SelectedIndex));
            Assert.Equal(11, Get("AvailableMapsListBox", c => ((ListBox)c).Items.Count));
            Select(0);
            Assert.Equal("First", Get("ServerNameBox", c => c.Text));
            Assert.Equal(4, Get("GameModeCBox", c => ((ComboBox)c).Items.Count));
            Assert.Equal("Все против всех", Get("GameModeCBox", c => c.Text));
            Assert.Equal(new[] { "mp_military_1", "mp_pool", "mp_railroad" }, Get("AvailableMapsListBox", c => ((ListBox)c).Items.Cast<string>().ToArray()));
            // maxplayers=16 and public=1 come from row 0's arguments, and localhost comes from its
            // client(...).
            Assert.Equal(16, Num("MaxPlayersNum"));
            Assert.True(Checked("PublicServerCB"));
            Assert.Equal("localhost", Get("ClientIPBox", c => c.Text));
            Assert.True(Get("tabServerSettings", c => c.Enabled));
        }

        [Fact]
        public void NewServerIsAddedAndSelected()
        {
            Reset();
            // Adds a third server at index 2 and selects it; its arguments point to fsgame_s2.ltx.
            Call("Menu_New_Click", null, null);
            DataGridView grid = Control<DataGridView>("ServerListBox");
            Assert.Equal(3, Run(() => grid.Rows.Count));
            Assert.Equal("New server", Run(() => grid.Rows[2].Cells[0].Value));
            Assert.Equal(2, Run(() => grid.SelectedRows[0].Index));
            Assert.Equal("New server", Get("ServerNameBox", c => c.Text));
            Assert.Equal(3, Run(() => Program.Server.Count));
            Assert.Contains("-fsltx ..\\fsgame_s2.ltx", Run(() => Program.ServerArgs[2]));
        }

        [Fact]
        public void TypedServerPathSetsTheEditionAndItsMaps()
        {
            Reset();
            Call("Menu_New_Click", null, null);
            // The typed path lies in the cop folder. Its Leave handler sets the edition, creates
            // fsgame_s2.ltx there and lists that edition's maps.
            Set<TextBox>("ServerPathTextBox", c => c.Text = WinGameRoot + @"\cop\bin\dedicated\xrEngine.exe", "ServerPathTextBox_Leave");
            Assert.Equal("cop", Run(() => Main.ServerTypes[2]));
            Assert.True(File.Exists(GameRoot + "/cop/fsgame_s2.ltx"));
            Assert.Equal(new[] { "mp_atp", "mp_bath", "mp_pool" }, Get("AvailableMapsListBox", c => ((ListBox)c).Items.Cast<string>().ToArray()));
            // Only mp_atp, the first available map, starts out selected.
            Assert.Equal(new[] { "mp_atp" }, Get("SelectedMapsListBox", c => ((ListBox)c).Items.Cast<string>().ToArray()));
            // This is a relative path: no folder by this name may appear in the current directory.
            Assert.False(Directory.Exists("$fsltx_not_found$"));
        }

        [Fact]
        public void LeavingTheServerPathKeepsItsController()
        {
            Reset(ControllerSettings());
            Select(0);
            // Leaving the unchanged path box must not clear row 0's controller path or its
            // checkbox.
            Call("ServerPathTextBox_Leave", null, null);
            Assert.Equal(WinGameRoot + @"\cs\bin\controller.exe", Run(() => Program.ControllerPathes[0]));
            Assert.True(Get("UseControllerCBox", c => ((CheckBox)c).Checked));
        }

        [Fact]
        public void ControllerOfANewServerWithoutItsPathIsRefused()
        {
            Reset();
            // The new server has no saved path yet.
            Call("Menu_New_Click", null, null);
            Set<CheckBox>("UseControllerCBox", c => c.Checked = true);
            Call("ControllerPathTextBox_Enter", null, null);
            Set<TextBox>("ControllerPathTextBox", c => c.Text = WinGameRoot + @"\cs\bin\controller.exe");
            // Queued for the same reason as in Save, because this Leave handler opens a message
            // box.
            Program.BeginInvoke(new System.Action(() => Call("ControllerPathTextBox_Leave", null, null)));
            Answer(DialogResult.OK);
            // After the answer, both the box and the controller path at index 2 are emptied.
            Assert.True(WaitFor(() => Control<TextBox>("ControllerPathTextBox").Text == ""));
            Assert.Equal("", Run(() => Program.ControllerPathes[2]));
        }

        [Fact]
        public void DeletedServerLeavesListsAndGrid()
        {
            Reset();
            Select(0);
            // Row 1's UID, used to show that it moves to index 0 after the delete.
            int secondKey = Run(() => Program.Server[1].UID);
            Program.BeginInvoke(new System.Action(() => Call("SLCM_DeleteServer_Click", null, null)));
            // Yes confirms the delete question.
            Answer(DialogResult.Yes);
            Assert.True(WaitFor(() => Control<DataGridView>("ServerListBox").Rows.Count == 1));
            Assert.Equal("Second", Run(() => Control<DataGridView>("ServerListBox").Rows[0].Cells[0].Value));
            Assert.Equal(1, Run(() => Main.ServersCount));
            Assert.Equal(secondKey, Run(() => Program.Server[0].UID));
            Assert.Equal("Second", Get("ServerNameBox", c => c.Text));
            // The server left uses fsgame_s1.ltx: a new one takes another file.
            Call("Menu_New_Click", null, null);
            Assert.Contains("-fsltx ..\\fsgame_s2.ltx", Run(() => Program.ServerArgs[1]));
        }

        [Fact]
        public void SavedSettingsLoadBackTheSame()
        {
            Reset();
            Select(0);
            Set<NumericUpDown>("MaxPlayersNum", c => c.Value = 12);
            Set<NumericUpDown>("WarmupNum", c => c.Value = 25);
            // Save writes the settings file and each server's all_server_settings.ltx.
            Save();
            string ini = File.ReadAllText(CfgFile);
            Assert.Contains(@"\cs\bin\dedicated\xrEngine.exe", ini);
            Assert.Contains("maxplayers=12", SavedArguments(0));
            // The warm-up value goes to the config file, not the arguments.
            Assert.Contains("sv_warm_up 25", File.ReadAllLines(CsAppData + "all_server_settings.ltx"));
            // Row 1 gets its config file too, though nothing in it changed.
            Assert.True(File.Exists(SocAppData + "all_server_settings.ltx"));
            // Copied to an array, so the comparison after the reload does not look at the same
            // list.
            string[] args = Run(() => Program.ServerArgs.ToArray());

            // The reload must rebuild identical arguments.
            Call("LoadConfig");
            Assert.Equal(args, Run(() => Program.ServerArgs.ToArray()));
            // Select fills the tabs from the reloaded values.
            Select(0);
            Assert.Equal(12, Num("MaxPlayersNum"));
            Assert.Equal(25, Num("WarmupNum"));
        }

        [Fact]
        public void OnExitSavesSettingsAndLog()
        {
            Reset();
            Select(1);
            Set<NumericUpDown>("MaxPlayersNum", c => c.Value = 8);
            // Both files are deleted first, so finding them afterwards shows that OnExit wrote
            // them.
            File.Delete(CfgFile);
            // The log lies next to the settings file and is named after the user.
            string log = Path.Combine(Path.GetDirectoryName(CfgFile), "xrServerManager_" + System.Environment.UserName + ".log");
            File.Delete(log);
            Run(() => Program.OnExit());
            Assert.Contains("maxplayers=8", SavedArguments(1));
            Assert.Contains("Config file [", File.ReadAllText(log));
            // OnExit hides the tray icon.
            Assert.False(Main.xrsNotifyIcon.Visible);
        }

        [Fact]
        public void GeneralTabRoundTrip()
        {
            Reset();
            Select(0);
            Set<TextBox>("ServerNameBox", c => c.Text = "Renamed server");
            Set<TextBox>("ServerPasswordBox", c => c.Text = "secret");
            // Index 3 is the mode written as cta and shown as the text asserted below.
            Set<ComboBox>("GameModeCBox", c => c.SelectedIndex = 3);
            Set<ComboBox>("PriorityCBox", c => c.SelectedIndex = 2);
            Save();
            string args = SavedArguments(0);
            Assert.Contains("server(mp_pool/cta/", args);
            Assert.Contains("/hname=Renamed server/", args);
            Assert.Contains("/psw=secret", args);
            // The settings file writes a key, two tabs, '=', a tab and the value.
            Assert.Contains("priority\t\t=\t2", File.ReadAllText(CfgFile));
            Assert.Equal("Renamed server", Run(() => Control<DataGridView>("ServerListBox").Rows[0].Cells[0].Value));
            Reselect(0);
            Assert.Equal("Renamed server", Get("ServerNameBox", c => c.Text));
            Assert.Equal("secret", Get("ServerPasswordBox", c => c.Text));
            Assert.Equal("Захват артефакта", Get("GameModeCBox", c => c.Text));
            Assert.Equal(2, Get("PriorityCBox", c => ((ComboBox)c).SelectedIndex));
        }

        [Fact]
        public void NameOutsideLegalCharactersIsRefused()
        {
            Reset();
            Select(0);
            // '/' separates the fields of server(...). The box refuses it and keeps "First", and
            // the arguments keep the old name.
            Set<TextBox>("ServerNameBox", c => c.Text = "First/x");
            Assert.Equal("First", Get("ServerNameBox", c => c.Text));
            Assert.Contains("/hname=First/", Run(() => Program.ServerArgs[0]));
        }

        [Fact]
        public void FsLtxNamedInTheBoxIsCreatedAndUsed()
        {
            Reset();
            Select(0);
            // Its Leave handler rewrites the -fsltx argument and creates the file in the cs
            // folder, pointing it at an app-data folder of the same base name.
            Set<TextBox>("FSLTXTextBox", c => c.Text = "fsgame_other.ltx", "FSLTXTextBox_Leave");
            Assert.Contains("-fsltx ..\\fsgame_other.ltx ", Run(() => Program.ServerArgs[0]));
            Assert.Contains("fsgame_other_appdata", File.ReadAllText(GameRoot + "/cs/fsgame_other.ltx"));
        }

        [Fact]
        public void MapButtonsOrderTheSavedMapList()
        {
            Reset();
            Select(0);
            ListBox available = Control<ListBox>("AvailableMapsListBox");
            ListBox selected = Control<ListBox>("SelectedMapsListBox");
            // Maps are added in this order: mp_railroad, mp_military_1, mp_pool. ClearSelected
            // leaves one item selected for each click.
            Run(() => { available.SelectedItem = "mp_railroad"; Call("AddMapButton_Click", null, null); });
            Run(() => { available.ClearSelected(); available.SelectedItem = "mp_military_1"; Call("AddMapButton_Click", null, null); });
            Run(() => { available.ClearSelected(); available.SelectedItem = "mp_pool"; Call("AddMapButton_Click", null, null); });
            // Trace: [railroad, military_1, pool]; moving pool up gives [railroad, pool,
            // military_1]; moving railroad down gives [pool, railroad, military_1]; removing
            // military_1 leaves [pool, railroad].
            Run(() => { selected.SelectedItem = "mp_pool"; Call("MoveMapUpButton_Click", null, null); });
            Run(() => { selected.ClearSelected(); selected.SelectedItem = "mp_railroad"; Call("MoveMapDownButton_Click", null, null); });
            Run(() => { selected.ClearSelected(); selected.SelectedItem = "mp_military_1"; Call("RemoveMapButton_Click", null, null); });
            Save();
            // maprot_list.ltx holds one sv_addmap line for each selected map, in list order.
            Assert.Equal(new[] { "sv_addmap mp_pool/ver=1.0", "sv_addmap mp_railroad/ver=1.0" }, File.ReadAllLines(CsAppData + "maprot_list.ltx"));
            // The first map in the list also becomes the start map in server(...).
            Assert.StartsWith("server(mp_pool/", SavedArguments(0).Substring(SavedArguments(0).IndexOf("server(")));
            Reselect(0);
            Assert.Equal(new[] { "mp_pool", "mp_railroad" }, Run(() => selected.Items.Cast<string>().ToArray()));
        }

        [Fact]
        public void NetworkTabRoundTrip()
        {
            Reset();
            Select(1);
            Set<NumericUpDown>("PortSVNum", c => c.Value = 5450);
            Set<NumericUpDown>("PortCLNum", c => c.Value = 5458);
            Set<TextBox>("ClientIPBox", c => c.Text = "127.0.0.1", "ClientIPBox_Leave");
            Set<TextBox>("AdminNameBox", c => c.Text = "boss", "AdminNameBox_Leave");
            Set<CheckBox>("PublicServerCB", c => c.Checked = true);
            Set<CheckBox>("Con_SpectratorCB", c => c.Checked = true);
            // With its box checked, the count 5 is written as spectr=5.
            Set<NumericUpDown>("Con_SpectratorNum", c => c.Value = 5);
            Set<NumericUpDown>("MaxPingLimitNum", c => c.Value = 300);
            Set<NumericUpDown>("ReconnectTimeNum", c => c.Value = 30);
            Save();
            string args = SavedArguments(1);
            Assert.Contains("/portsv=5450", args);
            Assert.Contains("/public=1/", args);
            Assert.Contains("/spectr=5/", args);
            // client(...) is built from the client IP, the client port and the admin name.
            Assert.Contains("client(127.0.0.1/portcl=5458/name=boss)", args);
            string[] config = File.ReadAllLines(SocAppData + "all_server_settings.ltx");
            // The ping limit and reconnect time go to the config file, not the arguments.
            Assert.Contains("sv_max_ping_limit 300", config);
            Assert.Contains("sv_client_reconnect_time 30", config);
            Reselect(1);
            Assert.Equal(5450, Num("PortSVNum"));
            Assert.Equal("127.0.0.1", Get("ClientIPBox", c => c.Text));
            Assert.Equal("boss", Get("AdminNameBox", c => c.Text));
            Assert.True(Checked("Con_SpectratorCB"));
            Assert.Equal(5, Num("Con_SpectratorNum"));
            Assert.Equal(300, Num("MaxPingLimitNum"));
        }

        [Fact]
        public void RadminsTableIsWrittenAndReadBack()
        {
            Reset();
            Select(0);
            DataGridView table = Control<DataGridView>("RadminTable");
            Run(() =>
            {
                // In one UI-thread call: add a row, fill in login and password, and end the edit
                // of cell (2, 0). Then tick row 0's column 0, add a second row left unticked, and
                // leave the table to write the file.
                Call("RT_Add_Click", null, null);
                table.Rows[0].Cells[1].Value = "admin";
                table.Rows[0].Cells[2].Value = "pw";
                Call("RadminTable_CellEndEdit", null, new DataGridViewCellEventArgs(2, 0));
                table.Rows[0].Cells[0].Value = true;
                Call("RT_Add_Click", null, null);
                table.Rows[1].Cells[1].Value = "off";
                table.Rows[1].Cells[2].Value = "pw2";
                Call("RadminTable_Leave", null, null);
            });
            // A ticked row is written as login=password, an unticked one after ';'.
            Assert.Equal(new[] { "[radmins]", "admin=pw", ";off=pw2" }, File.ReadAllLines(CsAppData + "radmins.ltx"));
            Reselect(0);
            // After reselecting, both rows come back with their ticks.
            Assert.Equal(2, Run(() => table.Rows.Count));
            Assert.True(Run(() => (bool)table.Rows[0].Cells[0].Value));
            Assert.False(Run(() => (bool)table.Rows[1].Cells[0].Value));
        }

        [Fact]
        public void ServerTabRoundTrip()
        {
            Reset();
            Select(0);
            Set<NumericUpDown>("FriendlyFireNum", c => c.Value = 1.5m);
            Set<CheckBox>("AnomalyEnabledCB", c => c.Checked = true);
            Set<CheckBox>("PDAHuntCB", c => c.Checked = false);
            Set<CheckBox>("AllowVoteCB", c => c.Checked = true);
            Set<CheckBox>("VoteKickCB", c => c.Checked = true);
            Set<NumericUpDown>("VoteQuotaNum", c => c.Value = 0.6m);
            Save();
            string[] config = File.ReadAllLines(CsAppData + "all_server_settings.ltx");
            Assert.Contains("sv_friendlyfire 1.5", config);
            // The file holds 0 for the checked anomaly box, and the box still reads back as
            // checked.
            Assert.Contains("sv_anomalies_enabled 0", config);
            Assert.Contains("sv_pda_hunt 0", config);
            // With voting and kick voting on and ban voting off, the vote line reads 9.
            Assert.Contains("sv_vote_enabled 9", config);
            Assert.Contains("sv_vote_quota 0.6", config);
            Reselect(0);
            Assert.Equal(1.5m, Num("FriendlyFireNum"));
            Assert.True(Checked("AnomalyEnabledCB"));
            // Kick voting stays on, and ban voting is off but still enabled, as is the quota.
            Assert.True(Checked("VoteKickCB") && !Checked("VoteBanCB") && Get("VoteBanCB", c => c.Enabled) && Get("VoteQuotaNum", c => c.Enabled));
            Assert.Equal(0.6m, Num("VoteQuotaNum"));
        }

        [Fact]
        public void OtherTabRoundTrip()
        {
            Reset();
            Select(1);
            Set<CheckBox>("SpectratorFreeFlyCB", c => c.Checked = true);
            // These three values are committed by their Leave handlers.
            Set<NumericUpDown>("StartMoneyGeneric", c => c.Value = 5000, "StartMoneyGeneric_Leave");
            Set<NumericUpDown>("TimeOfDayNum", c => c.Value = 12.5m, "TimeOfDayNum_Leave");
            Set<NumericUpDown>("WeatherScaleNum", c => c.Value = 2, "WeatherScaleNum_Leave");
            Set<RadioButton>("Spawn_CaptureRadio", c => c.Checked = true);
            Save();
            string[] config = File.ReadAllLines(SocAppData + "all_server_settings.ltx");
            Assert.Contains("sv_spectr_freefly 1", config);
            Assert.Contains("sv_startmoney_generic 5000", config);
            // The capture spawn choice writes a reinforcement time of -1.
            Assert.Contains("sv_reinforcement_time -1", config);
            // 12.5 hours is written as 12:30. The added '/' lets estime match when it is the last
            // field.
            Assert.Contains("/estime=12:30/", SavedArguments(1) + "/");
            Reselect(1);
            Assert.True(Checked("SpectratorFreeFlyCB"));
            Assert.Equal(5000, Num("StartMoneyGeneric"));
            Assert.Equal(12.5m, Num("TimeOfDayNum"));
            Assert.Equal(2, Num("WeatherScaleNum"));
            Assert.True(Get("Spawn_CaptureRadio", c => ((RadioButton)c).Checked));
            // With capture spawn chosen, the delta field is disabled.
            Assert.False(Get("Spawn_DeltaNum", c => c.Enabled));
        }
    }
}
