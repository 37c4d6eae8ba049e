/*
 * Starts and configures the server manager's main window and writes per-server files to disk. The
 * constructor shows a splash window, reads command-line switches, builds the designer controls and
 * then calls Init. Init wires tray and combo-box events, starts background threads for window
 * state, resource usage and update checks, and loads the ini file or creates an empty one.
 * Per-server data lives in parallel lists that share one index per server, so FillServerList,
 * SaveServerConfig and SaveServerMapList read ServerArgs, ServerTypes, ServerConfigs and
 * ServerMapLists at the same position. Both save methods find their target folder through GetFsltx
 * and GetAppDataRoot and stop when either returns its marker string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using xrServerManager.Properties;

namespace xrServerManager {
    public partial class Main : Form {

        //stalker control console command information
        private String ConsoleCommand = "";
        private String ConsoleCommandInfo = "";

        //description error checking
        public string LegalNameChars = "abcdefghijklmnopqrstuvwxyz1234567890._ ";
        /// <summary>
        /// Holds only lowercase letters, digits and the dot; it differs from LegalNameChars in
        /// exactly two characters, the underscore and the space.
        /// </summary>
        public string LegalIpChars = "abcdefghijklmnopqrstuvwxyz1234567890.";

        //ordered sequence of names of gamemodes
        public String[] SocGameModes = { "Все против всех",
                                         "Команда против команды",
                                         "Охота за артефактом" };

        /// <summary>
        /// Has one more entry than SocGameModes, and the first three positions hold the same names
        /// in both arrays.
        /// </summary>
        public String[] CsGameModes = { "Все против всех",
                                        "Команда против команды",
                                        "Охота за артефактом",
                                        "Захват артефакта" };

        //default configs
        public String SHOC_FSLTX =
            "$app_data_root$\t\t= true|\t\tfalse|\t$variable$\r\n" +
            "$game_data$\t\t= false|\ttrue|\t$fs_root$|\t\tgamedata\\\r\n" +
            "$game_ai$\t\t= true|\t\tfalse|\t$game_data$|\t\tai\\\r\n" +
            "$game_spawn$\t\t= true|\t\tfalse|\t$game_data$|\t\tspawns\\\r\n" +
            "$game_anims$\t\t= true|\t\ttrue|\t$game_data$|\t\tanims\\\r\n" +
            "$game_levels$\t\t= true|\t\tfalse|\t$game_data$|\t\tlevels\\\r\n" +
            "$game_meshes$\t\t= true|\t\ttrue|\t$game_data$|\t\tmeshes\\\r\n" +
            "$game_dm$\t\t= true|\t\ttrue|\t$game_data$|\t\tmeshes\\\r\n" +
            "$game_shaders$\t\t= true|\t\ttrue|\t$game_data$|\t\tshaders\\\r\n" +
            "$game_sounds$\t\t= true|\t\ttrue|\t$game_data$|\t\tsounds\\\r\n" +
            "$game_textures$\t\t= true|\t\ttrue|\t$game_data$|\t\ttextures\\\r\n" +
            "$game_scripts$\t\t= true|\t\tfalse|\t$game_data$|\t\tscripts\\\r\n" +
            "$game_config$\t\t= true|\t\tfalse|\t$game_data$|\t\tconfig\\\r\n" +
            "$level$\t\t\t= false|\tfalse|\t$game_levels$\r\n" +
            "$game_saves$\t\t= true|\t\tfalse|\t$app_data_root$|\tsavedgames\\\r\n" +
            "$logs$\t\t\t= true|\t\tfalse|\t$app_data_root$|\tlogs\\\r\n" +
            "$screenshots$\t\t= true|\t\tfalse|\t$app_data_root$|\tscreenshots\\\r\n" +
            "$mod_dir$\t\t= false|\tfalse|\t$fs_root$|\t\tmods\\";
        /// <summary>
        /// Each line has the shape alias = true/false | true/false | parent alias | subfolder, and
        /// some lines add a file mask and a caption as further '|' fields; lines are joined with
        /// CRLF. Unlike the other two defaults, this text also ends with a CRLF.
        /// </summary>
        public String CS_FSLTX =
            "$app_data_root$\t\t= true|\t\tfalse|\t$variable$\r\n" +
            "$arch_dir$\t\t= false|\tfalse|\t$fs_root$\r\n" +
            "$game_arch_mp$\t\t= false| false| $fs_root$|\t\tmp\\\r\n" +
            "$arch_dir_levels$\t= false| false| $fs_root$|\t\tlevels\\\r\n" +
            "$arch_dir_resources$\t= false| false| $fs_root$|\t\tresources\\\r\n" +
            "$arch_dir_localization$\t= false| false| $fs_root$|\t\tlocalization\\\r\n" +
            "$arch_dir_patches$\t= false| true|  $fs_root$|\t\tpatches\\\r\n" +
            "$game_data$\t\t= false| true|  $fs_root$|\t\tgamedata\\\r\n" +
            "$game_ai$\t\t= true|  false| $game_data$|\t\tai\\\r\n" +
            "$game_spawn$\t\t= true|  false| $game_data$|\t\tspawns\\\r\n" +
            "$game_levels$\t\t= true|  false| $game_data$|\t\tlevels\\\r\n" +
            "$game_meshes$\t\t= true|  true|  $game_data$|\t\tmeshes\\|\t*.ogf;*.omf|   Game Object files\r\n" +
            "$game_anims$\t\t= true|  true|  $game_data$|\t\tanims\\|\t\t*.anm;*.anms|  Animation files\r\n" +
            "$game_dm$\t\t= true|  true|  $game_data$|\t\tmeshes\\|\t\t*.dm|\t\tDetail Model files\r\n" +
            "$game_shaders$\t\t= true|  true|  $game_data$|\t\tshaders\\\r\n" +
            "$game_sounds$\t\t= true|  true|  $game_data$|\t\tsounds\\\r\n" +
            "$game_textures$\t\t= true|  true|  $game_data$|\t\ttextures\\\r\n" +
            "$game_config$\t\t= true|  false| $game_data$|\t\tconfigs\\\r\n" +
            "$game_weathers$\t\t= true|  false| $game_config$|\t\tenvironment\\weathers\r\n" +
            "$game_weather_effects$\t= true|  false| $game_config$|\t\tenvironment\\weather_effects\r\n" +
            "$textures$\t\t= true|  true|  $game_data$|\t\ttextures\\\r\n" +
            "$level$\t\t\t= false| false| $game_levels$\r\n" +
            "$game_scripts$\t\t= true|  false| $game_data$|\t\tscripts\\|\t*.script|\tGame script files\r\n" +
            "$logs$\t\t\t= true|  false| $app_data_root$|\tlogs\\\r\n" +
            "$screenshots$\t\t= true|  false| $app_data_root$|\tscreenshots\\\r\n" +
            "$game_saves$\t\t= true|  false| $app_data_root$|\tsavedgames\\\r\n" +
            "$downloads$\t\t= false| false| $app_data_root$\r\n";
        /// <summary>
        /// Lists the same aliases in the same order as CS_FSLTX, with the same flags, parents and
        /// folders, but different whitespace and different placement of the '|' before a file mask.
        /// </summary>
        public String COP_FSLTX =
            "$app_data_root$\t\t= true|\t\tfalse|\t$variable$\r\n" +
            "$arch_dir$\t\t= false|\tfalse|\t\t$fs_root$\r\n" +
            "$game_arch_mp$\t\t= false|\tfalse|\t\t$fs_root$|\t\tmp\\\r\n" +
            "$arch_dir_levels$\t= false|\tfalse|\t\t$fs_root$|\t\tlevels\\\r\n" +
            "$arch_dir_resources$\t= false|\tfalse|\t\t$fs_root$|\t\tresources\\\r\n" +
            "$arch_dir_localization$\t= false|\tfalse|\t\t$fs_root$|\t\tlocalization\\\r\n" +
            "$arch_dir_patches$\t= false|\ttrue|\t\t$fs_root$|\t\tpatches\\\r\n" +
            "$game_data$\t\t= false|\ttrue|\t\t$fs_root$|\t\tgamedata\\\r\n" +
            "$game_ai$\t\t= true|\t\tfalse|\t\t$game_data$|\t\tai\\\r\n" +
            "$game_spawn$\t\t= true|\t\tfalse|\t\t$game_data$|\t\tspawns\\\r\n" +
            "$game_levels$\t\t= true|\t\tfalse|\t\t$game_data$|\t\tlevels\\\r\n" +
            "$game_meshes$\t\t= true|\t\ttrue|\t\t$game_data$|\t\tmeshes\\\t\t|*.ogf;*.omf\t|Game Object files\r\n" +
            "$game_anims$\t\t= true|\t\ttrue|\t\t$game_data$|\t\tanims\\\t\t|*.anm;*.anms\t|Animation files\r\n" +
            "$game_dm$\t\t= true|\t\ttrue|\t\t$game_data$|\t\tmeshes\\\t\t|*.dm\t\t|Detail Model files\r\n" +
            "$game_shaders$\t\t= true|\t\ttrue|\t\t$game_data$|\t\tshaders\\\r\n" +
            "$game_sounds$\t\t= true|\t\ttrue|\t\t$game_data$|\t\tsounds\\\r\n" +
            "$game_textures$\t\t= true|\t\ttrue|\t\t$game_data$|\t\ttextures\\\r\n" +
            "$game_config$\t\t= true|\t\tfalse|\t\t$game_data$|\t\tconfigs\\\r\n" +
            "$game_weathers$\t\t= true|\t\tfalse|\t\t$game_config$|\t\tenvironment\\weathers\r\n" +
            "$game_weather_effects$\t= true|\t\tfalse|\t\t$game_config$|\t\tenvironment\\weather_effects\r\n" +
            "$textures$\t\t= true|\t\ttrue|\t\t$game_data$|\t\ttextures\\\r\n" +
            "$level$\t\t\t= false|\tfalse|\t\t$game_levels$\r\n" +
            "$game_scripts$\t\t= true|\t\tfalse|\t\t$game_data$|\t\tscripts\\\t|*.script\t|Game script files\r\n" +
            "$logs$\t\t\t= true|\t\tfalse|\t\t$app_data_root$|\tlogs\\\r\n" +
            "$screenshots$\t\t= true|\t\tfalse|\t\t$app_data_root$|\tscreenshots\\\r\n" +
            "$game_saves$\t\t= true|\t\tfalse|\t\t$app_data_root$|\tsavedgames\\\r\n" +
            "$downloads$\t\t= false|\tfalse|\t\t$app_data_root$";

        //messageboxes texts
        public String DisallowStartReason = "Запустить";

        //initializing tooltips
        private System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip2 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip3 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip4 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip5 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip6 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip7 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip9 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip10 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip11 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip12 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip13 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip14 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip16 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip17 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip18 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip19 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip20 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip21 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip22 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip23 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip24 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip25 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTip26 = new System.Windows.Forms.ToolTip();

        //Generate next key
        public Random KeyGen = new Random();

        /// <summary>
        /// Steps run in this order: the splash is shown, the build label is logged, switches are
        /// read, controls are built, and then Init runs.
        /// </summary>
        public Main(string[] args) {

            // The using block disposes the splash window even when InitializeComponent or Init
            // throws.
            using (WndSplash SplashWindow = new WndSplash())
            {
                // Refresh forces an immediate paint rather than waiting for a queued paint
                // message.
                SplashWindow.Show();
                SplashWindow.Refresh();
                // Under Mono the window is mapped and painted only when its messages are handled.
                Application.DoEvents();

                AddNewEvent("xrServerManager build " + xrsmver.Build + ", Dec 31 2010");

                // Only the exact switch -exsocmapsdetect is recognised; other arguments are
                // ignored, and a repeated switch has the same effect as a single one. The flag
                // changes before Init runs, so everything Init starts already sees it.
                foreach (String arg in args) {
                    if (arg == "-exsocmapsdetect") {
                        AddNewEvent("* Used extended SOC maps detection.");
                        GetSocMapsByNames = false;
                    }
                }

                AddNewEvent("Initializing UI...");

                // InitializeComponent must run before Init, which sets properties on designer
                // controls such as PriorityCBox.
                InitializeComponent();
                Init();

                // Closing here hides the splash once the main window is built; the using block
                // then disposes it.
                SplashWindow.Close();
            }
        }

        //Program initalization
        public void Init() {

            //Set dropdown ComboBoxes drop styles
            this.PriorityCBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // DropDownList lets the user pick only listed items, so neither box can hold typed
            // text.
            this.GameModeCBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // Mono raises no TextChanged when a drop-down list's selection changes.
            this.PriorityCBox.SelectedIndexChanged += PriorityCBox_TextChanged;
            this.GameModeCBox.SelectedIndexChanged += GameModeCBox_TextChanged;

            //Window and NotifyIcon initialization
            xrsNotifyIcon.Icon = xrServerManager.Properties.Resources.xrServerManager;
            xrsNotifyIcon.Text = "xrServerManager";
            xrsNotifyIcon.Visible = true;
            // Double-clicking the tray icon calls xrsNotifyIcon_DoubleClick. The icon stays in the
            // tray until Visible is set to false, which the fatal path below does before killing
            // the process.
            xrsNotifyIcon.DoubleClick += new EventHandler(xrsNotifyIcon_DoubleClick);
            this.Icon = xrServerManager.Properties.Resources.xrServerManager;

            // Both handlers are attached before WindowStateThread starts, so the thread cannot run
            // while they are still missing.
            WindowMinimized += MainFormMinimized;
            WindowNormalized += MainFormNormalized;

            WindowStateThread = new Thread(WindowStateDetecter);
            // Background threads do not keep the process alive, so this one ends with the
            // application without being stopped.
            WindowStateThread.IsBackground = true;
            WindowStateThread.Start();

            // ResUsageUpdated is attached before ResUsageThread starts, for the same reason as the
            // window-state handlers.
            ResUsageChanged += ResUsageUpdated;
            ResUsageThread = new Thread(ResUsageUpdater);
            ResUsageThread.IsBackground = true;
            ResUsageThread.Start();

            InitToolTips();

            this.Text = Application.ProductName;

            // GetDirectoryName returns the folder without a trailing separator, so one is
            // appended. For an executable in C:\Tools\xrsm the result is C:\Tools\xrsm\, and every
            // path below is built from it by plain concatenation.
            SelfPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
            CfgFile = SelfPath + "xrservermanager.ini";

            // Creates or empties a per-user log file at each start, for example
            // xrServerManager_admin.log for user admin. This call is outside any try, so a folder
            // that cannot be written makes it throw out of Init.
            File.WriteAllText(SelfPath + "xrServerManager_" + Environment.UserName + ".log", "");

            // The affinity selector cannot be set above DefaultAffinity.
            ProcessorAffinityNum.Maximum = DefaultAffinity;

            #region Init SOC standard maps

            // Each Init call rebuilds the eleven built-in map names into a fresh list.
            SocStandardMaps = new List<String>();

            SocStandardMaps.Add("testers_mp_agroprom");
            SocStandardMaps.Add("testers_mp_atp");
            SocStandardMaps.Add("testers_mp_bath");
            SocStandardMaps.Add("testers_mp_darkvalley");
            SocStandardMaps.Add("testers_mp_factory");
            SocStandardMaps.Add("testers_mp_lostvillage");
            SocStandardMaps.Add("testers_mp_military_1");
            SocStandardMaps.Add("testers_mp_pool");
            SocStandardMaps.Add("testers_mp_railroad");
            SocStandardMaps.Add("testers_mp_rostok");
            SocStandardMaps.Add("testers_mp_workshop");

            #endregion Init SOC standard maps

            #region Detect configs

            // If the ini file exists, CfgLoad fills the per-server lists; otherwise an empty file
            // is created and every list is allocated empty.
            if (File.Exists(CfgFile)) {
                AddNewEvent("Loading config file...");
                CfgLoad();
            }
            else {
                try {
                    // Creating the empty file is the only step guarded here. On failure the user
                    // is told, the log is saved and the process is killed.
                    File.WriteAllText(CfgFile, "");
                }
                catch (Exception er) {
                    AddNewEvent("FATAL ERROR: Can't create config file [" + CfgFile + "]");

                    MessageBox.Show("Ошибка при попытке создать файл xrservermanager.ini: \n\n" + er.Message,
                        "xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                    try {
                        // SaveLog swallows its own write errors; the extra catch keeps any other
                        // failure from skipping the kill.
                        SaveLog(SelfPath + "\\xrServerManager_" + Environment.UserName + ".log");
                    }
                    catch {}

                    xrsNotifyIcon.Visible = false;
                    // Kill ends the process at once, so the code after the catch runs only when
                    // the file was created.
                    Process.GetCurrentProcess().Kill();
                }

                AddNewEvent("* Config file not found. New config file created.");

                // ServerKeys maps a server's row index to a generated key, which FillServerList
                // passes to each CServer.
                ServerKeys = new SortedList<Int32, Int32>();
                Server = new List<CServer>();

                xrServers = new List<Process>();

                ServerTypes = new List<String>();

                // These lists run in parallel: entry i of each belongs to server i, so adding or
                // removing a server must change every list at the same index.
                ServerPathes = new List<String>();
                ServerArgs = new List<String>();
                ControllerPathes = new List<String>();
                ServerUsesController = new List<Boolean>();
                ServerPriorities = new List<Int32>();
                ServerCPUAffinities = new List<Int32>();
                ServerStartTimeStamps = new List<String>();
                ServerStatuses = new List<Boolean>();
                ServerStatusQueues = new List<Boolean>();
                MapNamesNeedsUpdate = new List<Boolean>();
                ServerMaps = new List<String>();
                // Each entry is one string of map names separated by backslashes, which
                // SaveServerMapList splits.
                ServerMapLists = new List<String>();
                // Each server keeps its config as a list of lines, which SaveServerConfig joins
                // with CRLF.
                ServerConfigs = new List<List<String>>();
                ServerCpuUsages = new ArrayList();
            }
            #endregion Detect configs

            #region Some pre-preocessing

            // Every server starts marked as stopped, whatever loading put there. Assigning by
            // index needs each list to already hold ServersCount entries; otherwise it throws
            // ArgumentOutOfRangeException.
            for (int i = 0; i < ServersCount; i++) {
                ServerStatuses[i] = false;
            }

            for (int i = 0; i < ServersCount; i++) {
                // Map names for every server are flagged for refresh at startup.
                MapNamesNeedsUpdate[i] = true;
            }

            #endregion Some pre-preocessing

            FillServerList();

            TrimListsCapacity();

            AddNewEvent("UI Initialization completed.");
            // Set only after the grid is filled and the lists are trimmed.
            InitCompleted = true;

            // The update check runs on a background thread, so a slow check cannot hold up the
            // window and does not keep the process alive.
            Thread CheckUpdateThread = new Thread(StartUpdateChecker);
            CheckUpdateThread.IsBackground = true;
            CheckUpdateThread.Start();

            // Calls the grid's cell-enter handler directly, with null sender and arguments, so the
            // selected row's settings appear without a click; the handler must accept nulls.
            ServerListBox_CellEnter(null, null);
        }

        /// <summary>
        /// Builds the grid rows, the stable keys and the server objects from the loaded lists.
        /// </summary>
        private void FillServerList() {
            #region Add data to listview

            // One array is refilled and passed to Rows.Add for each server, and every pass
            // overwrites its initial texts.
            String[] DataRow = { "New Server", "N/A", "Остановлен" };

            for (int i = 0; i < ServersCount; i++) {
                // The host name is the text after 'hname=' up to the next '/': for ...hname=Night
                // Arena/maxplayers=16 it yields Night Arena. If no '/' follows, IndexOf returns -1
                // and Remove throws ArgumentOutOfRangeException.
                String Hostname = ServerArgs[i].Substring((ServerArgs[i].IndexOf("hname=")) + 6);
                Hostname = Hostname.Remove(Hostname.IndexOf('/'));
                DataRow[0] = Hostname;

                DataRow[1] = ServerStartTimeStamps[i];

                // At start-up Init has cleared every status, so each row shows the stopped text.
                if (!ServerStatuses[i])
                    DataRow[2] = "Остановлен";
                else DataRow[2] = "Работает";

                ServerListBox.Rows.Add(DataRow);

                // Key i is added with SortedList.Add, which throws on a duplicate, so this loop
                // expects ServerKeys to hold no row keys yet. ServerKeys[i] then looks up by that
                // key, not by position.
                ServerKeys.Add(i, GetNewKey());
                Server.Add(new CServer(this, ServerKeys[i]));
            }

            // With no servers, tabServerSettings is disabled, since it would need a selected row. Otherwise the
            // first row is selected, so the handler called at the end has a row to show.
            if (ServerListBox.Rows.Count == 0) {
                tabServerSettings.Enabled = false;
            }
            else {
                ServerListBox.Rows[0].Selected = true;
            }
            #endregion Add data to listview
        }

        /// <summary>
        /// Writes each EventLog entry followed by CRLF. An empty log gives an empty file, and any
        /// write error is ignored without notice.
        /// </summary>
        private void SaveLog(String Path) {

            String EventLogString = "";

            foreach (String Event in EventLog) {
                EventLogString += Event + "\r\n";
            }

            try {
                File.WriteAllText(Path, EventLogString);
            }
            catch {}
        }

        /// <summary>
        /// Writes the server's config lines to all_server_settings.ltx under the app-data root read
        /// from the server's fs ltx file. A $path_not_exist$ result ends the method silently, while
        /// $fsltx_not_found$ is logged as a warning. Only the file write is inside the try, so its
        /// failure is logged and not rethrown.
        /// </summary>
        private void SaveServerConfig(Int32 ServerIndex) {
            String ServerConfigFile = "";

            String cfgROOTFileName = GetFsltx(ServerIndex);
            if (cfgROOTFileName == "$path_not_exist$") {
                return;
            }

            String ROOTPath = GetAppDataRoot(cfgROOTFileName);

            String pathToNewServerConfigFile = ROOTPath + "all_server_settings.ltx";

            if (ROOTPath == "$fsltx_not_found$") {
                AddNewEvent("! WARNING: Fs-ltx config not found [" + cfgROOTFileName + "]. Server config file not saved.");
                return;
            }

            foreach (String Line in ServerConfigs[ServerIndex]) {
                ServerConfigFile += Line + "\r\n";
            }

            // The folder is created when missing, so the write below has a target.
            if (!Directory.Exists(ROOTPath)) {
                Directory.CreateDirectory(ROOTPath);
            }

            try {
                File.WriteAllText(pathToNewServerConfigFile, ServerConfigFile);
                AddNewEvent("Server config file [" + ROOTPath + "all_server_settings.ltx] successfully saved.");
            }
            catch {
                AddNewEvent("! ERROR: Failed to write config file [" + ROOTPath + "all_server_settings.ltx].");
            }
        }

        /// <summary>
        /// Writes the server's maps to maprot_list.ltx, one per line. Blank names between
        /// backslashes are skipped. Soc servers get bare names and other types get /ver=1.0
        /// appended, so testers_mp_pool\testers_mp_bath on a non-soc server becomes
        /// testers_mp_pool/ver=1.0 and testers_mp_bath/ver=1.0.
        /// </summary>
        private void SaveServerMapList(Int32 ServerIndex) {
            String MaplistFile = "";

            String cfgROOTFileName = GetFsltx(ServerIndex);
            if (cfgROOTFileName == "$path_not_exist$") {
                return;
            }

            String ROOTPath = GetAppDataRoot(cfgROOTFileName);

            if (ROOTPath == "$fsltx_not_found$") {
                AddNewEvent("! WARNING: Fs-ltx config not found [" + cfgROOTFileName + "]. Server maplist not saved.");
                return;
            }

            // MapCounter starts at -1 and rises once per written map, so it ends at the map count
            // minus one. A value of 0 means exactly one map, and in that case the file is written
            // empty; with no maps it stays -1 and the text is already empty.
            Int32 MapCounter = -1;

            String[] MapList = ServerMapLists[ServerIndex].Split('\\');

            foreach (string Map in MapList) {
                if (Map.Trim() != "") {
                    MapCounter++;

                    if (ServerTypes[ServerIndex] == "soc") {
                        MaplistFile += Map + "\r\n";
                    }
                    else {
                        MaplistFile += Map + "/ver=1.0" + "\r\n";
                    }
                }
            }

            if (!Directory.Exists(ROOTPath)) Directory.CreateDirectory(ROOTPath);

            if (MapCounter == 0) MaplistFile = "";

            try {
                File.WriteAllText(ROOTPath + "maprot_list.ltx", MaplistFile);
                AddNewEvent("Server maplist [" + ROOTPath + "maprot_list.ltx] successfully saved.");
            }
            catch {
                AddNewEvent("! ERROR: Failed to write server maplist [" + ROOTPath + "maprot_list.ltx].");
            }
        }

        /// <summary>
        /// Static, so any code can call it through the class; it forwards one entry to the static
        /// LogWindow.
        /// </summary>
        public static void RefreshLogBox(String Entry) {
            // Entries are dropped while LogWindow is null, closed or has no text, for example before the
            // UI exists. That is why events raised early are kept only in the event list.
            if (LogWindow != null && !LogWindow.IsDisposed && LogWindow.Text != null && LogWindow.Text != "")
                LogWindow.AddEntry(Entry);
        }
    }
}
