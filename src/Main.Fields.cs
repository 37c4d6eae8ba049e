using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace xrServerManager
{
    public partial class Main : Form
    {
        #region [Fields]
        // Event log window, one at a time.
        public static LogViewer LogWindow;

        // Window state and resource usage notifications of the two worker threads.
        private event WindowStateHandler WindowMinimized;
        private event WindowStateHandler WindowNormalized;
        private event ResUsageHandler ResUsageChanged;
        private Thread WindowStateThread;
        private Thread ResUsageThread;

        // Row position -> stable key of the server.
        public SortedList<int, int> ServerKeys;

        // Window search of SLCM_SWChange_Click: the server's process id and the windows found.
        private int WindowSearchPid;
        private List<IntPtr> FoundWindows = new List<IntPtr>();

        // Per-server lists, indexed by row.
        public List<CServer> Server;
        public List<Process> xrServers;
        public static List<string> ServerTypes;
        public List<string> ServerPathes;
        public List<string> ServerArgs;
        public List<string> ControllerPathes;
        public List<bool> ServerUsesController;
        public List<int> ServerPriorities;
        public List<int> ServerCPUAffinities;
        public List<string> ServerStartTimeStamps;
        public List<bool> ServerStatuses;
        public List<bool> ServerStatusQueues;
        public List<bool> MapNamesNeedsUpdate;
        public List<string> ServerMaps;
        public List<string> ServerMapLists;
        public static List<List<string>> ServerConfigs;
        public ArrayList ServerCpuUsages;

        // Server threads that run now (SwitchMainControlsStatus counts them on the UI thread).
        private int RunningHosts = 0;

        public static string SelfPath;
        public string CfgFile;
        private List<string> CfgFileLines;
        private List<string> RefCfgFileLines;
        private int CpuUsageValue;
        private long MemUsageValue;
        private string PrevBinPathValue;
        private string PrevControllerPathValue;
        private List<string> CurrentRadminsConfig = new List<string>();
        private List<string> SocStandardMaps;
        private List<IntPtr> apiWindowHandles = new List<IntPtr>();
        private List<string> apiWindowTitles = new List<string>();

        /// <summary>
        /// Wait before a server is started again after a crash, in milliseconds.
        /// </summary>
        public static int RestartDelay = 0;
        #endregion

        #region [What Root and the plug-in API use]
        public bool g_init_completed
        {
            get { return InitCompleted; }
        }

        public int g_responding_lim
        {
            get { return RespondingLim; }
            set { RespondingLim = value; }
        }

        public int g_autostop_crash_lim
        {
            get { return AutostopCrashLim; }
            set { AutostopCrashLim = value; }
        }

        public bool g_fast_maps_detection
        {
            get { return FastMapsDetection; }
            set { FastMapsDetection = value; }
        }

        public int g_restart_delay
        {
            get { return RestartDelay; }
            set { RestartDelay = value; }
        }

        /// <summary>
        /// The constructor has already run Init while the splash was up; Init's work runs once.
        /// </summary>
        public void Initialize()
        {
            if (!InitCompleted)
                Init();
        }

        public void Log(params string[] Lines)
        {
            foreach (string Line in Lines)
                AddNewEvent(Line);
        }

        /// <summary>
        /// Saves the settings file and the event log before Root ends the process. Runs on the
        /// console's thread, so the work is done on the form's thread.
        /// </summary>
        public void OnExit()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(OnExit));
                return;
            }
            xrsNotifyIcon.Visible = false;
            CfgSave();
            SaveLog(SelfPath + "xrServerManager_" + Environment.UserName + ".log");
        }

        /// <summary>
        /// Reads the settings file again into the lists and the server grid, as at start.
        /// </summary>
        public void LoadConfig()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(LoadConfig));
                return;
            }
            if (!File.Exists(CfgFile))
            {
                AddNewEvent("! WARNING: Config file [" + CfgFile + "] not found.");
                return;
            }
            // The lists are built anew, and a running server's thread would lose its row.
            if (ServerStatuses.Contains(true))
            {
                AddNewEvent("! WARNING: Config file not loaded: stop the running servers first.");
                return;
            }
            InitCompleted = false;
            ServerListBox.Rows.Clear();
            AddNewEvent("Loading config file...");
            CfgLoad();
            FillServerList();
            TrimListsCapacity();
            InitCompleted = true;
            ServerListBox_CellEnter(null, null);
        }

        /// <summary>
        /// Value of a game console variable in the server's config lines ("key value"): null when
        /// the key is absent, " " when it is present with no value.
        /// </summary>
        public static string GetLtxParameterValue(string Key, int ServerIndex)
        {
            foreach (string Line in ServerConfigs[ServerIndex])
            {
                string l = Line.Trim();
                if (l == Key)
                    return " ";
                if (l.StartsWith(Key + " ") || l.StartsWith(Key + "\t"))
                {
                    string v = l.Substring(Key.Length).Trim();
                    return v == "" ? " " : v;
                }
            }
            return null;
        }

        public static void SetLtxParameterValue(string Key, string Value, int ServerIndex)
        {
            List<string> Lines = ServerConfigs[ServerIndex];
            for (int i = 0; i < Lines.Count; i++)
            {
                string l = Lines[i].Trim();
                if (l == Key || l.StartsWith(Key + " ") || l.StartsWith(Key + "\t"))
                {
                    Lines[i] = Key + " " + Value;
                    return;
                }
            }
            Lines.Add(Key + " " + Value);
        }
        #endregion

        #region [Window flow]
        private void ServerListBox_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click selects the row under the mouse, so the context menu acts on it.
            if (e.RowIndex < 0)
                return;
            CellMouseUp = true;
            if (e.Button == MouseButtons.Right && !ServerListBox.Rows[e.RowIndex].Selected)
            {
                ServerListBox.CurrentCell = ServerListBox.Rows[e.RowIndex].Cells[0];
                ServerListBox.Rows[e.RowIndex].Selected = true;
            }
        }

        private void ServerListBox_SelectionChanged(object sender, EventArgs e)
        {
            // Mono raises CellEnter and CellClick on mouse-down and arrow keys before the selection
            // changes, so the tabs are filled again once it has changed.
            ServerListBox_CellEnter(null, null);
        }

        private void ServerListBox_MouseUp(object sender, MouseEventArgs e)
        {
            // A click beside the rows leaves the selection as it is.
            CellMouseUp = false;
        }

        /// <summary>
        /// A stable key that no server has yet.
        /// </summary>
        private int GetNewKey()
        {
            int Key;
            do
                Key = KeyGen.Next(1, int.MaxValue);
            while (ServerKeys.ContainsValue(Key));
            return Key;
        }

        private void InitToolTips()
        {
            toolTip1.SetToolTip(SetServerPathButton, "Выбрать исполняемый файл выделенного сервера");
            toolTip2.SetToolTip(SetFSLTXButton, "Выбрать файл fsgame.ltx сервера");
            toolTip3.SetToolTip(SetProcessorAffinityButton, "Выбрать процессоры для сервера");
            toolTip4.SetToolTip(PriorityCBox, "Приоритет процесса сервера");
            toolTip5.SetToolTip(ProcessorAffinityNum, "Маска процессоров, на которых работает сервер");
            toolTip6.SetToolTip(ServerNameBox, "Название сервера: латинские буквы, цифры, точка, подчеркивание и пробел");
            toolTip7.SetToolTip(ServerPasswordBox, "Пароль для входа на сервер");
            toolTip9.SetToolTip(MaxPlayersNum, "Максимальное количество игроков");
            toolTip10.SetToolTip(GameModeCBox, "Режим игры");
            toolTip11.SetToolTip(AddMapButton, "Добавить карту в список");
            toolTip12.SetToolTip(RemoveMapButton, "Удалить карту из списка");
            toolTip13.SetToolTip(MoveMapUpButton, "Переместить карту вверх");
            toolTip14.SetToolTip(MoveMapDownButton, "Переместить карту вниз");
            toolTip16.SetToolTip(UseControllerCBox, "Запускать сервер через STALKER-CONTROLLER");
            toolTip17.SetToolTip(SetControllerPathButton, "Выбрать исполняемый файл STALKER-CONTROLLER");
            toolTip18.SetToolTip(PortSVNum, "Порт сервера (-1: автоматически)");
            toolTip19.SetToolTip(PortGSNum, "Порт GameSpy (-1: автоматически)");
            toolTip20.SetToolTip(PortCLNum, "Порт клиента (-1: автоматически)");
            toolTip21.SetToolTip(ClientIPBox, "IP-адрес сервера");
            toolTip22.SetToolTip(AdminNameBox, "Имя администратора сервера");
            toolTip23.SetToolTip(PublicServerCB, "Показывать сервер в списке серверов");
            toolTip24.SetToolTip(RadminTable, "Удаленные администраторы: правая кнопка мыши добавляет и удаляет");
            toolTip25.SetToolTip(ExtendedSettingsBtn, "Дополнительные параметры сервера");
            toolTip26.SetToolTip(ServerArgsTextBox, "Командная строка запуска сервера");
        }

        /// <summary>
        /// Name of the server's fs-ltx file, as the -fsltx argument gives it without "..\".
        /// </summary>
        private string GetFsLtxFileName(int ID)
        {
            string Args = ServerArgs[ID];
            int Pos = Args.IndexOf("-fsltx");
            if (Pos == -1) return "";
            string Name = Args.Substring(Pos + 6).Trim();
            if (Name.IndexOf(".ltx") != -1) Name = Name.Remove(Name.IndexOf(".ltx") + 4);
            if (Name.StartsWith("..\\")) Name = Name.Remove(0, 3);
            return Name;
        }

        /// <summary>
        /// Root folder of the game, where the fs-ltx file lives: two folders above the
        /// executable's folder, as GetFsltx counts it.
        /// </summary>
        private string GetRootFolder(string ServerPath)
        {
            int Counter = 0;
            for (int i = ServerPath.Length - 1; i >= 0; i--)
                if (ServerPath[i] == '\\' && ++Counter == 3)
                    return ServerPath.Remove(i);
            return "";
        }

        /// <summary>
        /// Writes the server's fs-ltx file from the template of its edition. The app-data root is
        /// a folder of its own beside the file, named after it.
        /// </summary>
        private void CreateFsLtx(int ID)
        {
            string Template;
            switch (ServerTypes[ID])
            {
                case "soc": Template = SHOC_FSLTX; break;
                case "cs": Template = CS_FSLTX; break;
                case "cop": Template = COP_FSLTX; break;
                default: return;
            }
            string Root = GetRootFolder(ServerPathes[ID]);
            string Name = GetFsLtxFileName(ID);
            if (Root == "" || Name == "") return;
            string AppDataRoot = Root + "\\" + Path.GetFileNameWithoutExtension(Name) + "_appdata\\";
            try
            {
                File.WriteAllText(Root + "\\" + Name, Template.Replace("$variable$", AppDataRoot), Encoding.GetEncoding(1251));
            }
            catch (Exception e)
            {
                AddNewEvent("! ERROR: Failed to write fs-ltx config [" + Root + "\\" + Name + "] : " + e.Message);
            }
        }

        // Window enumeration callbacks: each collects the windows it is handed.
        private bool EnumWindowCallBack(IntPtr hWnd, IntPtr lParam)
        {
            StringBuilder Title = new StringBuilder(256);
            GetWindowText(hWnd, Title, Title.Capacity);
            apiWindowHandles.Add(hWnd);
            apiWindowTitles.Add(Title.ToString());
            return true;
        }

        private static bool EnumThreadWindowsCallback(IntPtr hWnd, int lParam)
        {
            StringBuilder Title = new StringBuilder(256);
            GetWindowText(hWnd, Title, Title.Capacity);
            TLWindows.Add(hWnd);
            TLWindowNames.Add(Title.ToString());
            return true;
        }

        private static bool MainEnumThreadWindowsCallback(IntPtr hWnd, int lParam)
        {
            MainTLWindows.Add(hWnd);
            return true;
        }

        // Collects the windows of the process WindowSearchPid for SLCM_SWChange_Click.
        private unsafe bool ServerWindowCallback(IntPtr hWnd, IntPtr lParam)
        {
            int pid = 0;
            GetWindowThreadProcessId(hWnd, &pid);
            if (pid == WindowSearchPid)
                FoundWindows.Add(hWnd);
            return true;
        }
        #endregion
    }
}
