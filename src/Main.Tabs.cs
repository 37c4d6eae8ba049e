/*
 * Moves the settings of the server selected in the grid into the tabs' controls, and back again.
 * ServerListBox_CellEnter fills every control while InitCompleted is false, so the change handlers
 * raised by that filling write nothing. Afterwards each handler writes one value through
 * GetEditedServerIndex. A value goes to one of two places: the server's command line in
 * ServerArgs, whose parts look like server(map/mode/key=value/...) and client(host/key=value/...),
 * or the server's console-variable lines through SetLtxParameterValue. ControlDefaults keeps the
 * value each control held before it was first filled, and that value stands in for keys that a
 * server lacks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace xrServerManager
{
    public partial class Main : Form
    {
        // Game mode tokens of the command line, in the order of SocGameModes and CsGameModes.
        private static readonly string[] GameModeTokens = { "dm", "tdm", "ah", "cta" };

        // The designer's value of each control, shown for a server whose settings lack the key.
        private Dictionary<Control, object> ControlDefaults = new Dictionary<Control, object>();

        #region [Command line and config lines of the selected server]
        /// <summary>
        /// Text inside "Part(" ... ")" of the server's arguments, null when the part is absent.
        /// </summary>
        private string GetArgsPart(int ID, string Part)
        {
            // IndexOf finds the first "Part(" anywhere in the line. Take "-start
            // server(mp_pool/dm/hname=A) client(localhost/name=B)" with Part "server": Start lands
            // just after the bracket, and the result is "mp_pool/dm/hname=A".
            int Start = ServerArgs[ID].IndexOf(Part + "(");
            if (Start == -1) return null;
            Start += Part.Length + 1;
            int End = ServerArgs[ID].IndexOf(')', Start);
            // Without a closing bracket, the part runs to the end of the line.
            return ServerArgs[ID].Substring(Start, (End == -1 ? ServerArgs[ID].Length : End) - Start);
        }

        private void SetArgsPart(int ID, string Part, List<string> Tokens)
        {
            // Tokens are joined back with "/", the separator that GetArgsTokens splits on.
            string Inner = String.Join("/", Tokens.ToArray());
            int Start = ServerArgs[ID].IndexOf(Part + "(");
            // A part that is absent is appended at the end of the line, after a space.
            if (Start == -1)
                ServerArgs[ID] = ServerArgs[ID] + " " + Part + "(" + Inner + ")";
            else
            {
                Start += Part.Length + 1;
                int End = ServerArgs[ID].IndexOf(')', Start);
                if (End == -1) End = ServerArgs[ID].Length;
                // Only the text between the brackets is replaced; the brackets and the rest of the
                // line stay as they are.
                ServerArgs[ID] = ServerArgs[ID].Remove(Start, End - Start).Insert(Start, Inner);
            }
            // The command-line box is refreshed after each change made here.
            ServerArgsTextBox.Text = ServerArgs[ID];
        }

        private List<string> GetArgsTokens(int ID, string Part)
        {
            string Inner = GetArgsPart(ID, Part);
            // An absent part gives an empty list, while an empty part such as "server()" gives a
            // list holding one empty token.
            return Inner == null ? new List<string>() : new List<string>(Inner.Split('/'));
        }

        /// <summary>
        /// Value of "Key=value" in the part of the command line, null when the key is absent.
        /// </summary>
        private string GetServerArg(int ID, string Part, string Key)
        {
            // The first token that starts with "Key=" wins. The "=" stops "hname" from matching a
            // token such as "hnamex=...".
            foreach (string Token in GetArgsTokens(ID, Part))
                if (Token.StartsWith(Key + "="))
                    return Token.Substring(Key.Length + 1);
            return null;
        }

        /// <summary>
        /// Sets "Key=Value" in the part of the command line; a null value removes the key.
        /// </summary>
        private void SetServerArg(int ID, string Part, string Key, string Value)
        {
            List<string> Tokens = GetArgsTokens(ID, Part);
            // Only the first matching token is changed or removed; any later duplicates stay.
            int Index = Tokens.FindIndex(Token => Token.StartsWith(Key + "="));
            if (Value == null)
            {
                if (Index != -1) Tokens.RemoveAt(Index);
            }
            else if (Index == -1)
                Tokens.Add(Key + "=" + Value);
            else
                Tokens[Index] = Key + "=" + Value;
            SetArgsPart(ID, Part, Tokens);
        }

        /// <summary>
        /// A token that stands at a place of its own (the map, the game mode, the host).
        /// </summary>
        private string GetServerArgAt(int ID, string Part, int Place)
        {
            List<string> Tokens = GetArgsTokens(ID, Part);
            // A token holding "=" is a key, not a positional value. For "mp_pool/dm/hname=A",
            // place 0 gives "mp_pool", place 1 gives "dm" and place 2 gives "".
            return Place < Tokens.Count && !Tokens[Place].Contains("=") ? Tokens[Place] : "";
        }

        private void SetServerArgAt(int ID, string Part, int Place, string Value)
        {
            List<string> Tokens = GetArgsTokens(ID, Part);
            // A positional token already at the place is overwritten; otherwise the value is
            // inserted, at most at the end of the list. For ["hname=A"] and place 0, the key is
            // pushed back: ["mp_pool", "hname=A"].
            if (Place < Tokens.Count && !Tokens[Place].Contains("="))
                Tokens[Place] = Value;
            else
                Tokens.Insert(Math.Min(Place, Tokens.Count), Value);
            SetArgsPart(ID, Part, Tokens);
        }

        private static string NumText(NumericUpDown Num)
        {
            // The invariant culture keeps a point as the decimal separator whatever the system
            // locale, so 1.5 is written "1.5", not "1,5".
            return Num.Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Index of the selected server when a control may write to it: not while the controls are
        /// being filled, and not without a server. -1 otherwise.
        /// </summary>
        private int GetEditedServerIndex()
        {
            // InitCompleted is false during ServerListBox_CellEnter, so change events raised by
            // filling the controls get -1 here and write nothing.
            if (!InitCompleted || ServersCount == 0) return -1;
            return GetServerIndex();
        }

        private void SetConfigValue(string Key, string Value)
        {
            int ID = GetEditedServerIndex();
            // Writes into the selected server's console-variable lines. SetLtxParameterValue
            // replaces the first line with that key, or appends a new line.
            if (ID != -1) SetLtxParameterValue(Key, Value, ID);
        }

        private void SetConfigValue(string Key, NumericUpDown Num)
        {
            SetConfigValue(Key, NumText(Num));
        }

        private void SetConfigValue(string Key, CheckBox Box)
        {
            // A check box is stored as "1" or "0".
            SetConfigValue(Key, Box.Checked ? "1" : "0");
        }

        private void SetCommandLineValue(string Part, string Key, string Value)
        {
            int ID = GetEditedServerIndex();
            // A null value removes the key from that part of the command line.
            if (ID != -1) SetServerArg(ID, Part, Key, Value);
        }

        private object GetDefault(Control Ctrl, object Current)
        {
            // The first call for a control records the value it holds at that moment; every later
            // call returns that same value.
            if (!ControlDefaults.ContainsKey(Ctrl)) ControlDefaults[Ctrl] = Current;
            return ControlDefaults[Ctrl];
        }

        // Shows a number; a missing or unreadable value shows the designer's value.
        private void ShowNum(NumericUpDown Num, string Value)
        {
            decimal Default = (decimal)GetDefault(Num, Num.Value);
            decimal Buf;
            // A missing key, or text that is not a number, gives the default. NumberStyles.Number
            // also accepts a sign and thousands separators.
            if (Value == null || !Decimal.TryParse(Value.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out Buf))
                Buf = Default;
            // The result is clamped to the control's range, so "500" in a box whose maximum is 100
            // shows 100, and no exception is thrown.
            Num.Value = Math.Max(Num.Minimum, Math.Min(Num.Maximum, Buf));
        }

        private void ShowCheck(CheckBox Box, string Value)
        {
            bool Default = (bool)GetDefault(Box, Box.Checked);
            // A missing or blank value gives the default. Any text other than "0" counts as
            // checked, so "2" checks the box.
            Box.Checked = Value == null || Value.Trim() == "" ? Default : Value.Trim() != "0";
        }
        #endregion

        #region [Filling the tabs]
        /// <summary>
        /// Fills every control of every tab from the selected server. Called with nulls, also
        /// while the lists are built and with no rows at all.
        /// </summary>
        private void ServerListBox_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int ID = GetServerIndex();
            // When called before the lists exist, or with no valid selection, the tabs are
            // disabled instead of filled.
            if (ServerArgs == null || ID < 0 || ID >= ServersCount || ID >= ServerArgs.Count)
            {
                tabServerSettings.Enabled = false;
                return;
            }
            tabServerSettings.Enabled = true;
            // InitCompleted is saved and then cleared so that the handlers raised below write
            // nothing back; the saved value is restored at the end.
            bool Completed = InitCompleted;
            InitCompleted = false;

            // Tab "Общие"
            ServerPathTextBox.Text = ServerPathes[ID];
            FSLTXTextBox.Text = GetFsLtxFileName(ID);
            ServerArgsTextBox.Text = ServerArgs[ID];
            UseControllerCBox.Checked = ServerUsesController[ID];
            ControllerPathTextBox.Text = ControllerPathes[ID];
            // The controller option is offered only to editions other than soc, and only while the
            // server is stopped.
            UseControllerCBox.Enabled = ServerTypes[ID] != "soc" && !ServerStatuses[ID];
            ControllerOptionsBtn.Enabled = UseControllerCBox.Checked;
            // While the server runs, the path controls keep whatever enabled state they already
            // have.
            if (!ServerStatuses[ID])
            {
                ControllerPathTextBox.Enabled = UseControllerCBox.Checked;
                SetControllerPathButton.Enabled = UseControllerCBox.Checked;
            }
            PriorityCBox.SelectedIndex = ServerPriorities[ID];
            // The stored mask is clamped to the box's range before it is shown.
            ProcessorAffinityNum.Value = Math.Max(ProcessorAffinityNum.Minimum, Math.Min(ProcessorAffinityNum.Maximum, ServerCPUAffinities[ID]));
            ServerNameBox.Text = GetServerArg(ID, "server", "hname") ?? "";
            ServerPasswordBox.Text = GetServerArg(ID, "server", "psw") ?? "";
            ShowNum(MaxPlayersNum, GetServerArg(ID, "server", "maxplayers"));
            // The game-mode list must match the edition before the mode index is chosen below.
            RefreshGameModes();
            // The mode is the second positional token of the server part: "dm" gives 0 and "cta"
            // gives 3. An unknown token, or an index beyond the list's items, gives no selection.
            int Mode = Array.IndexOf(GameModeTokens, GetServerArgAt(ID, "server", 1));
            GameModeCBox.SelectedIndex = Mode >= 0 && Mode < GameModeCBox.Items.Count ? Mode : -1;
            RefreshServerMaps();

            // Tab "Сетевое соединение"
            ShowNum(PortSVNum, GetServerArg(ID, "server", "portsv"));
            ShowNum(PortGSNum, GetServerArg(ID, "server", "portgs"));
            ShowNum(PortCLNum, GetServerArg(ID, "client", "portcl"));
            // The host is the first positional token of the client part.
            ClientIPBox.Text = GetServerArgAt(ID, "client", 0);
            AdminNameBox.Text = GetServerArg(ID, "client", "name") ?? "";
            ShowCheck(PublicServerCB, GetServerArg(ID, "server", "public"));
            ShowCheck(BattlEyeCB, GetServerArg(ID, "server", "battleye"));
            string Spectr = GetServerArg(ID, "server", "spectr");
            // Spectators count as on when spectr is present and not "0". When they are off, the
            // number box shows its default.
            Con_SpectratorCB.Checked = Spectr != null && Spectr != "0";
            Con_SpectratorNum.Enabled = Con_SpectratorCB.Checked;
            ShowNum(Con_SpectratorNum, Con_SpectratorCB.Checked ? Spectr : null);
            ShowNum(MaxPingLimitNum, GetLtxParameterValue("sv_max_ping_limit", ID));
            ShowNum(PendingLimitNum, GetLtxParameterValue("net_sv_pending_lim", ID));
            ShowNum(ReconnectTimeNum, GetLtxParameterValue("sv_client_reconnect_time", ID));
            // The remote-admin table is read only when the server's fs-ltx file exists; otherwise
            // the table is emptied.
            if (File.Exists(GetFsltx(ID)))
                RefillRadminsTable();
            else
                RadminTable.Rows.Clear();

            // Tab "Сервер"
            ShowNum(WarmupNum, GetLtxParameterValue("sv_warm_up", ID));
            ShowNum(AnomalyTimeNum, GetLtxParameterValue("sv_anomalies_length", ID));
            string Anomalies = GetLtxParameterValue("sv_anomalies_enabled", ID);
            // The box means "without anomalies", so it is checked only when the value is exactly
            // "0".
            AnomalyEnabledCB.Checked = Anomalies != null && Anomalies.Trim() == "0";
            ShowNum(FriendlyFireNum, GetLtxParameterValue("sv_friendlyfire", ID));
            ShowNum(FraglimitNum, GetLtxParameterValue("sv_fraglimit", ID));
            ShowNum(TimelimitNum, GetLtxParameterValue("sv_timelimit", ID));
            ShowNum(ArtefactTimeNum, GetLtxParameterValue("sv_artefact_stay_time", ID));
            ShowNum(ArtefactCountNum, GetLtxParameterValue("sv_artefacts_count", ID));
            ShowNum(ArtefactDeltaNum, GetLtxParameterValue("sv_artefact_respawn_delta", ID));
            ShowCheck(FriendlyNamesCB, GetLtxParameterValue("sv_friendly_names", ID));
            ShowCheck(FriendlyIndicatorsCB, GetLtxParameterValue("sv_friendly_indicators", ID));
            ShowCheck(ASwapCB, GetLtxParameterValue("sv_auto_team_swap", ID));
            ShowCheck(ABalanceCB, GetLtxParameterValue("sv_auto_team_balance", ID));
            ShowCheck(PDAHuntCB, GetLtxParameterValue("sv_pda_hunt", ID));
            int Vote;
            // sv_vote_enabled is a bit field: bit 0 allows voting, and box i uses bit i+1 (2 <<
            // i). A missing or non-numeric value counts as 0. For 5, voting is allowed,
            // VoteRestartCB is clear (bit 1) and VoteFastRestartCB is set (bit 2).
            if (!Int32.TryParse(GetLtxParameterValue("sv_vote_enabled", ID), out Vote)) Vote = 0;
            // Stops the vote box handlers from rewriting sv_vote_enabled while the boxes are set
            // one by one.
            VoteEventHandling = false;
            AllowVoteCB.Checked = (Vote & 1) != 0;
            CheckBox[] VoteBoxes = { VoteRestartCB, VoteFastRestartCB, VoteKickCB, VoteBanCB, VoteChangeMapCB, VoteWeatherCB, VoteChangeGameTypeCB };
            for (int i = 0; i < VoteBoxes.Length; i++)
            {
                VoteBoxes[i].Checked = (Vote & (2 << i)) != 0;
                VoteBoxes[i].Enabled = AllowVoteCB.Checked;
            }
            VoteEventHandling = true;
            // The quota, time and participants controls are switched on and off together with the
            // vote boxes.
            VoteQuotaNum.Enabled = VoteTimeNum.Enabled = VoteParticipantsCB.Enabled = AllowVoteCB.Checked;
            ShowNum(VoteQuotaNum, GetLtxParameterValue("sv_vote_quota", ID));
            ShowNum(VoteTimeNum, GetLtxParameterValue("sv_vote_time", ID));
            ShowCheck(VoteParticipantsCB, GetLtxParameterValue("sv_vote_participants", ID));

            // Tab "Другие"
            ShowCheck(SpectratorFreeFlyCB, GetLtxParameterValue("sv_spectr_freefly", ID));
            ShowCheck(SpectratorFirstEyeCB, GetLtxParameterValue("sv_spectr_firsteye", ID));
            ShowCheck(SpectratorLookAtCB, GetLtxParameterValue("sv_spectr_lookat", ID));
            ShowCheck(SpectratorFreeLookCB, GetLtxParameterValue("sv_spectr_freelook", ID));
            ShowCheck(SpectratorTeamCameraCB, GetLtxParameterValue("sv_spectr_teamcamera", ID));
            ShowNum(StartMoneyGeneric, GetLtxParameterValue("sv_startmoney_generic", ID));
            ShowNum(StartMoneyFreedom, GetLtxParameterValue("sv_startmoney_freedom", ID));
            ShowNum(StartMoneyMerc, GetLtxParameterValue("sv_startmoney_merc", ID));
            ShowCheck(ExtendedStats, GetLtxParameterValue("sv_statistic_collect", ID));
            ShowNum(DumpStatsDelta, GetLtxParameterValue("sv_dump_online_statistics_period", ID));
            // estime is stored as "hh:mm", but the box shows decimal hours: "06:30" gives 6 +
            // 30/60 = 6.5. Anything other than two integers shows the default.
            string[] EnvTime = (GetServerArg(ID, "server", "estime") ?? "").Split(':');
            int Hours, Minutes;
            ShowNum(TimeOfDayNum, EnvTime.Length == 2 && Int32.TryParse(EnvTime[0], out Hours) && Int32.TryParse(EnvTime[1], out Minutes)
                ? (Hours + Minutes / 60m).ToString(CultureInfo.InvariantCulture) : null);
            ShowNum(WeatherScaleNum, GetServerArg(ID, "server", "etimef"));
            ShowNum(DmgBlockNum, GetLtxParameterValue("sv_dmgblocktime", ID));
            ShowCheck(DmgBLockIndicatorCB, GetLtxParameterValue("sv_dmgblockindicator", ID));
            ShowNum(Spawn_TimeNum, GetLtxParameterValue("sv_forcerespawn", ID));
            string Reinforcement = GetLtxParameterValue("sv_reinforcement_time", ID);
            // "-1" selects reinforcements on capture. Any other value, or none, selects the delta
            // radio and puts that value in the number box.
            Spawn_CaptureRadio.Checked = Reinforcement != null && Reinforcement.Trim() == "-1";
            Spawn_DeltaRadio.Checked = !Spawn_CaptureRadio.Checked;
            Spawn_DeltaNum.Enabled = Spawn_DeltaRadio.Checked;
            ShowNum(Spawn_DeltaNum, Spawn_CaptureRadio.Checked ? null : Reinforcement);
            ShowNum(ArtefactReturningNum, GetLtxParameterValue("sv_artefact_returning_time", ID));
            ShowCheck(ArtefactActivatedRetCB, GetLtxParameterValue("sv_activated_return", ID));

            // The context menu allows start only for a stopped server, and stop and window
            // switching only for a running one.
            SLCM_StartServer.Enabled = !ServerStatuses[ID];
            SLCM_StopServer.Enabled = ServerStatuses[ID];
            SLCM_SWChange.Enabled = ServerStatuses[ID];
            InitCompleted = Completed;
        }

        /// <summary>
        /// Game modes of the selected server's edition.
        /// </summary>
        private void RefreshGameModes()
        {
            int ID = GetServerIndex();
            // SoC servers get SocGameModes; every other edition, and the case with no selection,
            // gets CsGameModes.
            string[] Modes = ID >= 0 && ServerTypes[ID] == "soc" ? SocGameModes : CsGameModes;
            // Rebuilding the items clears the selection, so the list is kept when its count
            // already matches; ServerListBox_CellEnter sets the selection afterwards.
            if (GameModeCBox.Items.Count == Modes.Length) return;
            GameModeCBox.Items.Clear();
            GameModeCBox.Items.AddRange(Modes);
        }

        /// <summary>
        /// Maps of the selected server's edition, and its own map list. SoC has its standard maps,
        /// or with -exsocmapsdetect the levels of the game folder; CS and CoP have the map archives
        /// of the game folder. The folder is read again when the server's maps need an update, or
        /// always without fast maps detection; otherwise ServerMaps keeps what was read.
        /// </summary>
        private void RefreshServerMaps()
        {
            int ID = GetServerIndex();
            if (ID < 0) return;
            // When GetSocMapsByNames is set, a SoC server gets the standard map list and no folder
            // is read.
            if (ServerTypes[ID] == "soc" && GetSocMapsByNames)
                ServerMaps[ID] = String.Join("\\", SocStandardMaps.ToArray());
            else if (MapNamesNeedsUpdate[ID] || !FastMapsDetection || ServerMaps[ID] == "")
            {
                List<string> Maps = new List<string>();
                string Root = GetRootFolder(ServerPathes[ID]);
                // When the root folder has gamedata\levels, a SoC server's maps are its
                // subfolders. Otherwise, for any server whose edition is set, the archives in the
                // mp folder are used.
                if (Root != "" && ServerTypes[ID] == "soc" && Directory.Exists(Root + @"\gamedata\levels"))
                    foreach (string Level in Directory.GetDirectories(Root + @"\gamedata\levels"))
                        Maps.Add(Path.GetFileName(Level));
                else if (Root != "" && ServerTypes[ID] != "" && Directory.Exists(Root + @"\mp"))
                    foreach (string Archive in Directory.GetFiles(Root + @"\mp", "*.xdb*"))
                    {
                        // Archive names such as "mp_pool.xdb0" and "mp_pool.xdb1" both give
                        // "mp_pool", which is added only once.
                        string Map = Path.GetFileNameWithoutExtension(Archive);
                        if (!Maps.Contains(Map)) Maps.Add(Map);
                    }
                Maps.Sort();
                // The sorted names are cached in ServerMaps, joined with backslashes, and the
                // update flag is cleared.
                ServerMaps[ID] = String.Join("\\", Maps.ToArray());
                MapNamesNeedsUpdate[ID] = false;
            }
            AvailableMapsListBox.Items.Clear();
            // Empty names are skipped. This also covers an empty ServerMaps string, whose split
            // yields one empty entry.
            foreach (string Map in ServerMaps[ID].Split('\\'))
                if (Map != "") AvailableMapsListBox.Items.Add(Map);
            SelectedMapsListBox.Items.Clear();
            // Each map-list entry reads "sv_addmap name". The nine characters of "sv_addmap" are
            // cut off and the rest is trimmed to the map name; other entries are ignored.
            foreach (string Entry in ServerMapLists[ID].Split('\\'))
                if (Entry.Trim().StartsWith("sv_addmap"))
                    SelectedMapsListBox.Items.Add(Entry.Trim().Substring(9).Trim());
        }
        #endregion

        #region [Tab "Общие"]
        private void ServerNameBox_TextChanged(object sender, EventArgs e)
        {
            int ID = GetEditedServerIndex();
            if (ID == -1) return;
            // The check runs on the lowercase text, so an upper-case letter passes wherever its
            // lower-case form is in LegalNameChars.
            foreach (char Ch in ServerNameBox.Text.ToLower())
                if (LegalNameChars.IndexOf(Ch) == -1)
                {
                    // A name with a character outside LegalNameChars is refused.
                    int Caret = Math.Max(0, ServerNameBox.SelectionStart - 1);
                    // The stored name is put back, and the caret moves one character earlier, to
                    // where the refused character was typed.
                    ServerNameBox.Text = GetServerArg(ID, "server", "hname") ?? "";
                    ServerNameBox.SelectionStart = Math.Min(Caret, ServerNameBox.Text.Length);
                    return;
                }
            // An empty name is not stored; ServerNameBox_Leave puts the stored name back.
            if (ServerNameBox.Text.Trim() == "") return;
            SetServerArg(ID, "server", "hname", ServerNameBox.Text);
            // The first grid column shows the name, so it follows each accepted edit.
            ServerListBox.Rows[ID].Cells[0].Value = ServerNameBox.Text;
        }

        private void ServerNameBox_Leave(object sender, EventArgs e)
        {
            int ID = GetEditedServerIndex();
            if (ID != -1 && ServerNameBox.Text.Trim() == "")
                ServerNameBox.Text = GetServerArg(ID, "server", "hname") ?? "";
        }

        private void ServerPasswordBox_TextChanged(object sender, EventArgs e)
        {
            // An empty password removes psw from the command line instead of writing "psw=".
            SetCommandLineValue("server", "psw", ServerPasswordBox.Text == "" ? null : ServerPasswordBox.Text);
        }

        private void MaxPlayersNum_ValueChanged(object sender, EventArgs e)
        {
            SetCommandLineValue("server", "maxplayers", NumText(MaxPlayersNum));
        }

        private void GameModeCBox_TextChanged(object sender, EventArgs e)
        {
            int ID = GetEditedServerIndex();
            if (ID != -1 && GameModeCBox.SelectedIndex >= 0)
                SetServerArgAt(ID, "server", 1, GameModeTokens[GameModeCBox.SelectedIndex]);
        }

        private void PriorityCBox_TextChanged(object sender, EventArgs e)
        {
            int ID = GetEditedServerIndex();
            if (ID != -1 && PriorityCBox.SelectedIndex >= 0)
                ServerPriorities[ID] = PriorityCBox.SelectedIndex;
        }

        private void ProcessorAffinityNum_ValueChanged(object sender, EventArgs e)
        {
            int ID = GetEditedServerIndex();
            if (ID != -1)
                ServerCPUAffinities[ID] = Convert.ToInt32(ProcessorAffinityNum.Value);
        }

        // Entering the box selects its text, as the port boxes do.
        private void FSLTXTextBox_Enter(object sender, EventArgs e)
        {
            FSLTXTextBox.SelectAll();
        }

        /// <summary>
        /// The fs-ltx file is named relative to the game root; the -fsltx argument follows it, and
        /// a file that is not there yet is created from the edition's template.
        /// </summary>
        private void FSLTXTextBox_Leave(object sender, EventArgs e)
        {
            int ID = GetEditedServerIndex();
            if (ID == -1) return;
            string Name = FSLTXTextBox.Text.Trim();
            string Old = GetFsLtxFileName(ID);
            if (Name == Old) return;
            // A name must end in ".ltx" and contain no space, slash or parenthesis; any other name
            // brings back the old one.
            if (!Name.ToLower().EndsWith(".ltx") || Name.IndexOfAny(new char[] { ' ', '/', ')', '(' }) != -1)
            {
                FSLTXTextBox.Text = Old;
                return;
            }
            // When there is no -fsltx argument, one is put at the front of the line. Editions
            // other than soc get a "..\" prefix, as in "-fsltx ..\fsgame_a.ltx".
            int Pos = ServerArgs[ID].IndexOf("-fsltx ");
            if (Pos == -1)
                ServerArgs[ID] = "-fsltx " + (ServerTypes[ID] == "soc" ? "" : @"..\") + Name + " " + ServerArgs[ID];
            else
            {
                // Old was read without its "..\" prefix, so only the file name after -fsltx is
                // replaced and the prefix stays: "-fsltx ..\fsgame.ltx" becomes "-fsltx ..\b.ltx".
                Pos = ServerArgs[ID].IndexOf(Old, Pos);
                ServerArgs[ID] = ServerArgs[ID].Remove(Pos, Old.Length).Insert(Pos, Name);
            }
            ServerArgsTextBox.Text = ServerArgs[ID];
            // A file is created from the edition's template only when the executable exists and
            // the fs-ltx file does not.
            if (File.Exists(ServerPathes[ID]) && !File.Exists(GetFsltx(ID)))
            {
                CreateFsLtx(ID);
                AddNewEvent("FS-Ltx config [" + GetFsltx(ID) + "] successfully created.");
            }
            // The maps are flagged to be read again, and the tabs are refilled for the new file.
            MapNamesNeedsUpdate[ID] = true;
            ServerListBox_CellEnter(null, null);
        }

        private void SetFSLTXButton_Click(object sender, EventArgs e)
        {
            int ID = GetEditedServerIndex();
            // The executable's path is needed to find the root folder where the dialog opens.
            if (ID == -1 || !File.Exists(ServerPathes[ID])) return;
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Fs-ltx|*.ltx";
                ofd.InitialDirectory = GetRootFolder(ServerPathes[ID]);
                if (ofd.ShowDialog() != DialogResult.OK) return;
                // The chosen file must lie directly in the root folder. The paths are compared
                // case-insensitively, after GetFullPath.
                if (Path.GetDirectoryName(ofd.FileName).ToLower() != Path.GetFullPath(ofd.InitialDirectory).ToLower())
                {
                    MessageBox.Show("Файл fs-ltx должен находиться в корневой папке сервера.", "xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
                FSLTXTextBox.Text = Path.GetFileName(ofd.FileName);
            }
            // The chosen name then goes through the same checks and updates as a typed name.
            FSLTXTextBox_Leave(null, null);
        }

        /// <summary>
        /// The map list is kept as "sv_addmap map\" entries; its first map is the start map.
        /// </summary>
        private void SaveSelectedMaps()
        {
            int ID = GetEditedServerIndex();
            if (ID == -1) return;
            string MapList = "";
            // Each entry ends with a backslash, so two maps give "sv_addmap mp_a\sv_addmap mp_b\".
            foreach (object Map in SelectedMapsListBox.Items)
                MapList += "sv_addmap " + Map + "\\";
            ServerMapLists[ID] = MapList;
            // The first listed map becomes the token at place 0 of the server part. An empty list
            // leaves that token as it was.
            if (SelectedMapsListBox.Items.Count > 0)
                SetServerArgAt(ID, "server", 0, SelectedMapsListBox.Items[0].ToString());
        }

        private void AddMapButton_Click(object sender, EventArgs e)
        {
            // A map that is already in the list is not added again.
            foreach (object Map in AvailableMapsListBox.SelectedItems)
                if (!SelectedMapsListBox.Items.Contains(Map))
                    SelectedMapsListBox.Items.Add(Map);
            SaveSelectedMaps();
        }

        private void RemoveMapButton_Click(object sender, EventArgs e)
        {
            // SelectedItems shrinks with each removal, so the first selected item is removed until
            // none are left.
            while (SelectedMapsListBox.SelectedItems.Count > 0)
                SelectedMapsListBox.Items.Remove(SelectedMapsListBox.SelectedItems[0]);
            SaveSelectedMaps();
        }

        private void MoveSelectedMap(int Step)
        {
            int From = SelectedMapsListBox.SelectedIndex;
            int To = From + Step;
            // Only the first selected map moves, and only when its target position stays inside
            // the list.
            if (From < 0 || To < 0 || To >= SelectedMapsListBox.Items.Count) return;
            object Map = SelectedMapsListBox.Items[From];
            SelectedMapsListBox.Items.RemoveAt(From);
            SelectedMapsListBox.Items.Insert(To, Map);
            // Afterwards only the moved map is selected, so further clicks keep moving the same
            // map.
            SelectedMapsListBox.ClearSelected();
            SelectedMapsListBox.SelectedIndex = To;
            SaveSelectedMaps();
        }

        private void MoveMapUpButton_Click(object sender, EventArgs e)
        {
            MoveSelectedMap(-1);
        }

        private void MoveMapDownButton_Click(object sender, EventArgs e)
        {
            MoveSelectedMap(1);
        }

        private void AvailableMapsListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            AddMapButton_Click(sender, e);
        }
        #endregion

        #region [Tab "Сетевое соединение"]
        // Entering a port box selects its text, so a new port is typed over the old one.
        private void PortSVNum_Enter(object sender, EventArgs e)
        {
            PortSVNum.Select(0, PortSVNum.Text.Length);
        }

        private void PortGSNum_Enter(object sender, EventArgs e)
        {
            PortGSNum.Select(0, PortGSNum.Text.Length);
        }

        private void PortCLNum_Enter(object sender, EventArgs e)
        {
            PortCLNum.Select(0, PortCLNum.Text.Length);
        }

        // -1 lets the server choose the port itself.
        private void PortSVNum_ValueChanged(object sender, EventArgs e)
        {
            SetCommandLineValue("server", "portsv", NumText(PortSVNum));
        }

        private void PortGSNum_ValueChanged(object sender, EventArgs e)
        {
            SetCommandLineValue("server", "portgs", NumText(PortGSNum));
        }

        private void PortCLNum_ValueChanged(object sender, EventArgs e)
        {
            SetCommandLineValue("client", "portcl", NumText(PortCLNum));
        }

        private void ClientIPBox_Leave(object sender, EventArgs e)
        {
            int ID = GetEditedServerIndex();
            if (ID == -1) return;
            string Host = ClientIPBox.Text.Trim().ToLower();
            // Any character outside LegalIpChars empties the host, and the stored host is put
            // back. A valid host, lowercased, replaces place 0 of the client part.
            foreach (char Ch in Host)
                if (LegalIpChars.IndexOf(Ch) == -1) Host = "";
            if (Host == "")
                ClientIPBox.Text = GetServerArgAt(ID, "client", 0);
            else
                SetServerArgAt(ID, "client", 0, Host);
        }

        private void AdminNameBox_Leave(object sender, EventArgs e)
        {
            int ID = GetEditedServerIndex();
            if (ID == -1) return;
            string Name = AdminNameBox.Text.Trim();
            // The check runs on the lowercase name, but the name is stored with its original case.
            foreach (char Ch in Name.ToLower())
                if (LegalNameChars.IndexOf(Ch) == -1) Name = "";
            if (Name == "")
                AdminNameBox.Text = GetServerArg(ID, "client", "name") ?? "";
            else
                SetServerArg(ID, "client", "name", Name);
        }

        private void PublicServerCB_CheckedChanged(object sender, EventArgs e)
        {
            // The key is written as "1" or "0" in both states; it is never removed.
            SetCommandLineValue("server", "public", PublicServerCB.Checked ? "1" : "0");
        }

        private void Con_SpectratorCB_CheckedChanged(object sender, EventArgs e)
        {
            Con_SpectratorNum.Enabled = Con_SpectratorCB.Checked;
            // Turning spectators off writes spectr=0, which the filler reads as off.
            SetCommandLineValue("server", "spectr", Con_SpectratorCB.Checked ? NumText(Con_SpectratorNum) : "0");
        }

        private void Con_SpectratorNum_ValueChanged(object sender, EventArgs e)
        {
            // The number is written only while spectators are on; otherwise spectr stays "0".
            if (Con_SpectratorCB.Checked)
                SetCommandLineValue("server", "spectr", NumText(Con_SpectratorNum));
        }

        private void MaxPingLimitNum_ValueChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_max_ping_limit", MaxPingLimitNum);
        }

        private void PendingLimitNum_ValueChanged(object sender, EventArgs e)
        {
            SetConfigValue("net_sv_pending_lim", PendingLimitNum);
        }

        private void ReconnectTimeNum_ValueChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_client_reconnect_time", ReconnectTimeNum);
        }
        #endregion

        #region [Tab "Сервер"]
        private void WarmupNum_ValueChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_warm_up", WarmupNum);
        }

        private void AnomalyTimeNum_ValueChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_anomalies_length", AnomalyTimeNum);
        }

        private void FriendlyFireNum_ValueChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_friendlyfire", FriendlyFireNum);
        }

        private void FraglimitNum_ValueChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_fraglimit", FraglimitNum);
        }

        private void TimelimitNum_ValueChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_timelimit", TimelimitNum);
        }

        private void ArtefactTimeNum_ValueChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_artefact_stay_time", ArtefactTimeNum);
        }

        private void ArtefactCountNum_ValueChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_artefacts_count", ArtefactCountNum);
        }

        private void ArtefactDeltaNum_ValueChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_artefact_respawn_delta", ArtefactDeltaNum);
        }

        // The box says "without anomalies", so a checked box turns them off.
        private void AnomalyEnabledCB_CheckedChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_anomalies_enabled", AnomalyEnabledCB.Checked ? "0" : "1");
        }

        private void FriendlyNamesCB_CheckedChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_friendly_names", FriendlyNamesCB);
        }

        private void FriendlyIndicatorsCB_CheckedChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_friendly_indicators", FriendlyIndicatorsCB);
        }

        private void ASwapCB_CheckedChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_auto_team_swap", ASwapCB);
        }

        private void ABalanceCB_CheckedChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_auto_team_balance", ABalanceCB);
        }

        private void PDAHuntCB_CheckedChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_pda_hunt", PDAHuntCB);
        }

        private void AllowVoteCB_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Control Box in new Control[] { VoteRestartCB, VoteFastRestartCB, VoteKickCB, VoteBanCB, VoteChangeMapCB, VoteWeatherCB, VoteChangeGameTypeCB, VoteQuotaNum, VoteTimeNum, VoteParticipantsCB })
                Box.Enabled = AllowVoteCB.Checked;
            // Turning voting on or off rewrites the whole sv_vote_enabled value from GetVoteSum.
            SetConfigValue("sv_vote_enabled", GetVoteSum().ToString());
        }

        // Each vote box adds its bit to sv_vote_enabled (GetVoteSum).
        private void VoteCB_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped while ServerListBox_CellEnter sets the boxes one by one.
            if (VoteEventHandling)
                SetConfigValue("sv_vote_enabled", GetVoteSum().ToString());
        }

        /// <summary>
        /// All seven vote boxes share this one handler.
        /// </summary>
        private void VoteRestartCB_CheckedChanged(object sender, EventArgs e) { VoteCB_CheckedChanged(sender, e); }
        private void VoteFastRestartCB_CheckedChanged(object sender, EventArgs e) { VoteCB_CheckedChanged(sender, e); }
        private void VoteKickCB_CheckedChanged(object sender, EventArgs e) { VoteCB_CheckedChanged(sender, e); }
        private void VoteBanCB_CheckedChanged(object sender, EventArgs e) { VoteCB_CheckedChanged(sender, e); }
        private void VoteChangeMapCB_CheckedChanged(object sender, EventArgs e) { VoteCB_CheckedChanged(sender, e); }
        private void VoteWeatherCB_CheckedChanged(object sender, EventArgs e) { VoteCB_CheckedChanged(sender, e); }
        private void VoteChangeGameTypeCB_CheckedChanged(object sender, EventArgs e) { VoteCB_CheckedChanged(sender, e); }

        private void VoteQuotaNum_ValueChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_vote_quota", VoteQuotaNum);
        }

        private void VoteTimeNum_ValueChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_vote_time", VoteTimeNum);
        }

        private void VoteParticipantsCB_CheckedChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_vote_participants", VoteParticipantsCB);
        }
        #endregion

        #region [Tab "Другие"]
        private void SpectratorFreeFlyCB_CheckedChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_spectr_freefly", SpectratorFreeFlyCB);
        }

        private void SpectratorFirstEyeCB_CheckedChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_spectr_firsteye", SpectratorFirstEyeCB);
        }

        private void SpectratorLookAtCB_CheckedChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_spectr_lookat", SpectratorLookAtCB);
        }

        private void SpectratorFreeLookCB_CheckedChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_spectr_freelook", SpectratorFreeLookCB);
        }

        private void SpectratorTeamCameraCB_CheckedChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_spectr_teamcamera", SpectratorTeamCameraCB);
        }

        private void StartMoneyGeneric_Leave(object sender, EventArgs e)
        {
            // The start-money boxes are written when they lose focus, not on every change.
            SetConfigValue("sv_startmoney_generic", StartMoneyGeneric);
        }

        private void StartMoneyFreedom_Leave(object sender, EventArgs e)
        {
            SetConfigValue("sv_startmoney_freedom", StartMoneyFreedom);
        }

        private void StartMoneyMerc_Leave(object sender, EventArgs e)
        {
            SetConfigValue("sv_startmoney_merc", StartMoneyMerc);
        }

        private void ExtendedStats_CheckedChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_statistic_collect", ExtendedStats);
        }

        private void DumpStatsDelta_Leave(object sender, EventArgs e)
        {
            SetConfigValue("sv_dump_online_statistics_period", DumpStatsDelta);
        }

        // The time of day goes to the command line as estime=hh:mm.
        private void TimeOfDayNum_Leave(object sender, EventArgs e)
        {
            // Decimal hours become whole minutes within one day: 6.5 gives 390, written "06:30",
            // and 24 gives 1440 % 1440 = 0, written "00:00".
            int Minutes = (int)Math.Round(TimeOfDayNum.Value * 60) % (24 * 60);
            SetCommandLineValue("server", "estime", (Minutes / 60).ToString("00") + ":" + (Minutes % 60).ToString("00"));
        }

        private void WeatherScaleNum_Leave(object sender, EventArgs e)
        {
            // etimef is written with a decimal point, as NumText formats it.
            SetCommandLineValue("server", "etimef", NumText(WeatherScaleNum));
        }

        private void DmgBlockNum_ValueChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_dmgblocktime", DmgBlockNum);
        }

        private void DmgBLockIndicatorCB_CheckedChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_dmgblockindicator", DmgBLockIndicatorCB);
        }

        private void Spawn_TimeNum_ValueChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_forcerespawn", Spawn_TimeNum);
        }

        private void Spawn_DeltaNum_ValueChanged(object sender, EventArgs e)
        {
            // While reinforcements come on capture, the number box does not overwrite the "-1".
            if (Spawn_DeltaRadio.Checked)
                SetConfigValue("sv_reinforcement_time", Spawn_DeltaNum);
        }

        private void Spawn_DeltaRadio_CheckedChanged(object sender, EventArgs e)
        {
            Spawn_DeltaNum.Enabled = Spawn_DeltaRadio.Checked;
            // Switching to the delta radio replaces "-1" with the box's current number.
            if (Spawn_DeltaRadio.Checked)
                SetConfigValue("sv_reinforcement_time", Spawn_DeltaNum);
        }

        // Reinforcements come when the artefact is captured: -1.
        private void Spawn_CaptureRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (Spawn_CaptureRadio.Checked)
                SetConfigValue("sv_reinforcement_time", "-1");
        }

        private void ArtefactReturningNum_Leave(object sender, EventArgs e)
        {
            SetConfigValue("sv_artefact_returning_time", ArtefactReturningNum);
        }

        private void ArtefactActivatedRetCB_CheckedChanged(object sender, EventArgs e)
        {
            SetConfigValue("sv_activated_return", ArtefactActivatedRetCB);
        }
        #endregion
    }
}
