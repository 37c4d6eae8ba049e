using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace xrServerManager
{
    partial class Main
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            ServerListBox = new System.Windows.Forms.DataGridView();
            ServerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ServerStartTimeStamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ServerStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            StubColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            SLCM = new ContextMenu();
            SLCM_StartServer = new MenuItem();
            SLCM_StopServer = new MenuItem();
            SLCM_Sep1 = new MenuItem();
            SLCM_SWChange = new MenuItem();
            SLCM_GotoAppData = new MenuItem();
            SLCM_Sep2 = new MenuItem();
            SLCM_DeleteServer = new MenuItem();
            ServerArgsTextBox = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            StatsBar = new System.Windows.Forms.StatusStrip();
            TotalMemoryUsing = new System.Windows.Forms.ToolStripStatusLabel();
            TotalProcessorUsing = new System.Windows.Forms.ToolStripStatusLabel();
            label1 = new System.Windows.Forms.Label();
            MainMenu = new System.Windows.Forms.MainMenu(this.components);
            Menu_File = new MenuItem();
            Menu_New = new MenuItem();
            Menu_Save = new MenuItem();
            Menu_Sep1 = new MenuItem();
            Menu_Exit = new MenuItem();
            Settings = new MenuItem();
            SetAlwaysOnTopButton = new MenuItem();
            SetHideMinimizedButton = new MenuItem();
            Menu_Options = new MenuItem();
            ShowAboutWindowButton = new MenuItem();
            tabPage4 = new System.Windows.Forms.TabPage();
            ExtendedSettingsBtn = new System.Windows.Forms.Button();
            StatsGroupBox = new System.Windows.Forms.GroupBox();
            label37 = new System.Windows.Forms.Label();
            ExtendedStats = new System.Windows.Forms.CheckBox();
            DumpStatsDelta = new System.Windows.Forms.NumericUpDown();
            MoneyGroupBox = new System.Windows.Forms.GroupBox();
            label35 = new System.Windows.Forms.Label();
            StartMoneyMerc = new System.Windows.Forms.NumericUpDown();
            label34 = new System.Windows.Forms.Label();
            StartMoneyFreedom = new System.Windows.Forms.NumericUpDown();
            label33 = new System.Windows.Forms.Label();
            StartMoneyGeneric = new System.Windows.Forms.NumericUpDown();
            SpectratorGroupBox = new System.Windows.Forms.GroupBox();
            SpectratorFreeLookCB = new System.Windows.Forms.CheckBox();
            SpectratorLookAtCB = new System.Windows.Forms.CheckBox();
            SpectratorFirstEyeCB = new System.Windows.Forms.CheckBox();
            SpectratorFreeFlyCB = new System.Windows.Forms.CheckBox();
            SpectratorTeamCameraCB = new System.Windows.Forms.CheckBox();
            WeaterGroupBox = new System.Windows.Forms.GroupBox();
            TimeOfDayNum = new System.Windows.Forms.NumericUpDown();
            WeatherScaleNum = new System.Windows.Forms.NumericUpDown();
            label20 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            SpawnGroupBox = new System.Windows.Forms.GroupBox();
            Spawn_Time_Label = new System.Windows.Forms.Label();
            ArtefactReturningNum = new System.Windows.Forms.NumericUpDown();
            label32 = new System.Windows.Forms.Label();
            ArtefactActivatedRetCB = new System.Windows.Forms.CheckBox();
            DmgBLockIndicatorCB = new System.Windows.Forms.CheckBox();
            DmgBlockNum = new System.Windows.Forms.NumericUpDown();
            label31 = new System.Windows.Forms.Label();
            Spawn_TimeNum = new System.Windows.Forms.NumericUpDown();
            Spawn_DeltaNum = new System.Windows.Forms.NumericUpDown();
            Spawn_CaptureRadio = new System.Windows.Forms.RadioButton();
            Spawn_DeltaRadio = new System.Windows.Forms.RadioButton();
            tabPage3 = new System.Windows.Forms.TabPage();
            WarmUpLabel = new System.Windows.Forms.Label();
            WarmupNum = new System.Windows.Forms.NumericUpDown();
            AnomalyTimeNum = new System.Windows.Forms.NumericUpDown();
            AnomalyTimeLabel = new System.Windows.Forms.Label();
            FriendlyFireNum = new System.Windows.Forms.NumericUpDown();
            FraglimitNum = new System.Windows.Forms.NumericUpDown();
            TimelimitNum = new System.Windows.Forms.NumericUpDown();
            ArtefactTimeNum = new System.Windows.Forms.NumericUpDown();
            ArtefactCountNum = new System.Windows.Forms.NumericUpDown();
            ArtefactDeltaNum = new System.Windows.Forms.NumericUpDown();
            ArtDeltaLabel = new System.Windows.Forms.Label();
            ArtCountLabel = new System.Windows.Forms.Label();
            ArtTimeLabel = new System.Windows.Forms.Label();
            TimeLimLabel = new System.Windows.Forms.Label();
            FragLimLabel = new System.Windows.Forms.Label();
            FriendlyFireLabel = new System.Windows.Forms.Label();
            AnomalyEnabledCB = new System.Windows.Forms.CheckBox();
            FriendlyNamesCB = new System.Windows.Forms.CheckBox();
            FriendlyIndicatorsCB = new System.Windows.Forms.CheckBox();
            ASwapCB = new System.Windows.Forms.CheckBox();
            ABalanceCB = new System.Windows.Forms.CheckBox();
            VoteGroupBox = new System.Windows.Forms.GroupBox();
            VoteParticipantsCB = new System.Windows.Forms.CheckBox();
            VoteQuotaLabel = new System.Windows.Forms.Label();
            VoteQuotaNum = new System.Windows.Forms.NumericUpDown();
            VoteTimeLabel = new System.Windows.Forms.Label();
            VoteChangeGameTypeCB = new System.Windows.Forms.CheckBox();
            VoteTimeNum = new System.Windows.Forms.NumericUpDown();
            VoteChangeMapCB = new System.Windows.Forms.CheckBox();
            VoteBanCB = new System.Windows.Forms.CheckBox();
            VoteKickCB = new System.Windows.Forms.CheckBox();
            VoteWeatherCB = new System.Windows.Forms.CheckBox();
            VoteFastRestartCB = new System.Windows.Forms.CheckBox();
            VoteRestartCB = new System.Windows.Forms.CheckBox();
            AllowVoteCB = new System.Windows.Forms.CheckBox();
            PDAHuntCB = new System.Windows.Forms.CheckBox();
            tabPage2 = new System.Windows.Forms.TabPage();
            groupBox2 = new System.Windows.Forms.GroupBox();
            RadminTable = new System.Windows.Forms.DataGridView();
            RadminTable_Status = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            RadminTable_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            RadminTable_Password = new System.Windows.Forms.DataGridViewTextBoxColumn();
            RadminTableContextMenu = new ContextMenu();
            RTCM_Add = new MenuItem();
            RTCM_Delete = new MenuItem();
            ClientIPBox = new System.Windows.Forms.TextBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            PortSetup_hint1_Label = new System.Windows.Forms.Label();
            PortSetup_hint2_Label = new System.Windows.Forms.Label();
            PortSV_Label = new System.Windows.Forms.Label();
            PortSVNum = new System.Windows.Forms.NumericUpDown();
            PortGSNum = new System.Windows.Forms.NumericUpDown();
            PortCLNum = new System.Windows.Forms.NumericUpDown();
            PortGS_Label = new System.Windows.Forms.Label();
            PortCL_Label = new System.Windows.Forms.Label();
            PendingLimLabel = new System.Windows.Forms.Label();
            PendingLimitNum = new System.Windows.Forms.NumericUpDown();
            ReconnectTimeLabel = new System.Windows.Forms.Label();
            ReconnectTimeNum = new System.Windows.Forms.NumericUpDown();
            ClientIpLabel = new System.Windows.Forms.Label();
            AdminNameBox = new System.Windows.Forms.TextBox();
            Con_SpectratorCB = new System.Windows.Forms.CheckBox();
            AdminNameLabel = new System.Windows.Forms.Label();
            Con_SpectratorNum = new System.Windows.Forms.NumericUpDown();
            label6 = new System.Windows.Forms.Label();
            MaxPingLimitNum = new System.Windows.Forms.NumericUpDown();
            BattlEyeCB = new System.Windows.Forms.CheckBox();
            PublicServerCB = new System.Windows.Forms.CheckBox();
            tabPage1 = new System.Windows.Forms.TabPage();
            ControllerOptionsBtn = new System.Windows.Forms.LinkLabel();
            SetControllerPathButton = new System.Windows.Forms.Button();
            UseControllerCBox = new System.Windows.Forms.CheckBox();
            ControllerPathTextBox = new System.Windows.Forms.TextBox();
            SetServerPathButton = new System.Windows.Forms.Button();
            ServerPathTextBox = new System.Windows.Forms.TextBox();
            FSLTXTextBox = new System.Windows.Forms.TextBox();
            SetProcessorAffinityButton = new System.Windows.Forms.Button();
            PriorityLabel = new System.Windows.Forms.Label();
            ServerPasswordBox = new System.Windows.Forms.TextBox();
            PriorityCBox = new System.Windows.Forms.ComboBox();
            ServerNameBox = new System.Windows.Forms.TextBox();
            ProcAffinityLabel = new System.Windows.Forms.Label();
            ServerPathLabel = new System.Windows.Forms.Label();
            ProcessorAffinityNum = new System.Windows.Forms.NumericUpDown();
            FsLtxConfigLabel = new System.Windows.Forms.Label();
            SetFSLTXButton = new System.Windows.Forms.Button();
            MoveMapDownButton = new System.Windows.Forms.Button();
            MoveMapUpButton = new System.Windows.Forms.Button();
            RemoveMapButton = new System.Windows.Forms.Button();
            AddMapButton = new System.Windows.Forms.Button();
            label25 = new System.Windows.Forms.Label();
            label24 = new System.Windows.Forms.Label();
            AvailableMapsListBox = new System.Windows.Forms.ListBox();
            SelectedMapsListBox = new System.Windows.Forms.ListBox();
            GameModeLabel = new System.Windows.Forms.Label();
            GameModeCBox = new System.Windows.Forms.ComboBox();
            MaxplayersLabel = new System.Windows.Forms.Label();
            PswLabel = new System.Windows.Forms.Label();
            MaxPlayersNum = new System.Windows.Forms.NumericUpDown();
            ServerNameLabel = new System.Windows.Forms.Label();
            tabServerSettings = new TabControl();
            ViewLogLinkLabel = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(ServerListBox)).BeginInit();
            StatsBar.SuspendLayout();
            tabPage4.SuspendLayout();
            StatsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(DumpStatsDelta)).BeginInit();
            MoneyGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(StartMoneyMerc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(StartMoneyFreedom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(StartMoneyGeneric)).BeginInit();
            SpectratorGroupBox.SuspendLayout();
            WeaterGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(TimeOfDayNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(WeatherScaleNum)).BeginInit();
            SpawnGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ArtefactReturningNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(DmgBlockNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Spawn_TimeNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Spawn_DeltaNum)).BeginInit();
            tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(WarmupNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(AnomalyTimeNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(FriendlyFireNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(FraglimitNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(TimelimitNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ArtefactTimeNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ArtefactCountNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ArtefactDeltaNum)).BeginInit();
            VoteGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(VoteQuotaNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(VoteTimeNum)).BeginInit();
            tabPage2.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(RadminTable)).BeginInit();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(PortSVNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PortGSNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PortCLNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PendingLimitNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ReconnectTimeNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Con_SpectratorNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(MaxPingLimitNum)).BeginInit();
            tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ProcessorAffinityNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(MaxPlayersNum)).BeginInit();
            tabServerSettings.SuspendLayout();
            SuspendLayout();
            // 
            // ServerListBox
            // 
            ServerListBox.AllowUserToAddRows = false;
            ServerListBox.AllowUserToDeleteRows = false;
            ServerListBox.AllowUserToResizeColumns = false;
            ServerListBox.AllowUserToResizeRows = false;
            ServerListBox.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            ServerListBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            ServerListBox.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            ServerListBox.ColumnHeadersHeight = 21;
            ServerListBox.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            ServerListBox.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            ServerName,
            ServerStartTimeStamp,
            ServerStatus,
            StubColumn});
            ServerListBox.ContextMenu = SLCM;
            ServerListBox.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            ServerListBox.Location = new System.Drawing.Point(-1, -1);
            ServerListBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            ServerListBox.MultiSelect = false;
            ServerListBox.Name = "ServerListBox";
            ServerListBox.ReadOnly = true;
            ServerListBox.RowHeadersVisible = false;
            ServerListBox.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            ServerListBox.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            ServerListBox.RowTemplate.Height = 18;
            ServerListBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            ServerListBox.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            ServerListBox.ShowCellToolTips = false;
            ServerListBox.Size = new System.Drawing.Size(642, 113);
            ServerListBox.TabIndex = 0;
            ServerListBox.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.ServerListBox_CellMouseUp);
            ServerListBox.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.ServerListBox_RowsAdded);
            ServerListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ServerListBox_MouseUp);
            ServerListBox.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ServerListBox_CellClick);
            ServerListBox.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.ServerListBox_CellEnter);
            ServerListBox.SelectionChanged += new System.EventHandler(this.ServerListBox_SelectionChanged);
            // 
            // ServerName
            // 
            ServerName.Frozen = true;
            ServerName.HeaderText = "Сервер";
            ServerName.MinimumWidth = 60;
            ServerName.Name = "ServerName";
            ServerName.ReadOnly = true;
            ServerName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ServerName.Width = 427;
            // 
            // ServerStartTimeStamp
            // 
            ServerStartTimeStamp.Frozen = true;
            ServerStartTimeStamp.HeaderText = "Время запуска";
            ServerStartTimeStamp.MinimumWidth = 120;
            ServerStartTimeStamp.Name = "ServerStartTimeStamp";
            ServerStartTimeStamp.ReadOnly = true;
            ServerStartTimeStamp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ServerStartTimeStamp.Width = 120;
            // 
            // ServerStatus
            // 
            ServerStatus.Frozen = true;
            ServerStatus.HeaderText = "Состояние";
            ServerStatus.MinimumWidth = 75;
            ServerStatus.Name = "ServerStatus";
            ServerStatus.ReadOnly = true;
            ServerStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            ServerStatus.Width = 75;
            // 
            // StubColumn
            // 
            StubColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            StubColumn.HeaderText = "";
            StubColumn.MinimumWidth = 2;
            StubColumn.Name = "StubColumn";
            StubColumn.ReadOnly = true;
            StubColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            StubColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SLCM
            // 
            SLCM.MenuItems.AddRange(new MenuItem[] {
            SLCM_StartServer,
            SLCM_StopServer,
            SLCM_Sep1,
            SLCM_SWChange,
            SLCM_GotoAppData,
            SLCM_Sep2,
            SLCM_DeleteServer});
            SLCM.Popup += new System.EventHandler(this.SLCM_Popup);
            SLCM.Collapse += new System.EventHandler(this.SLCM_Collapse);
            // 
            // SLCM_StartServer
            // 
            SLCM_StartServer.Index = 0;
            SLCM_StartServer.Text = "Запустить";
            SLCM_StartServer.Click += new System.EventHandler(this.SLCM_StartServer_Click);
            // 
            // SLCM_StopServer
            // 
            SLCM_StopServer.Index = 1;
            SLCM_StopServer.Text = "Остановить";
            SLCM_StopServer.Click += new System.EventHandler(this.SLCM_StopServer_Click);
            // 
            // SLCM_Sep1
            // 
            SLCM_Sep1.Index = 2;
            SLCM_Sep1.Text = "-";
            // 
            // SLCM_SWChange
            // 
            SLCM_SWChange.Index = 3;
            SLCM_SWChange.Text = "Скрыть/показать окно";
            SLCM_SWChange.Click += new System.EventHandler(this.SLCM_SWChange_Click);
            // 
            // SLCM_GotoAppData
            // 
            SLCM_GotoAppData.Index = 4;
            SLCM_GotoAppData.Text = "Открыть app_data_root";
            SLCM_GotoAppData.Click += new System.EventHandler(this.SLCM_GotoAppData_Click);
            // 
            // SLCM_Sep2
            // 
            SLCM_Sep2.Index = 5;
            SLCM_Sep2.Text = "-";
            // 
            // SLCM_DeleteServer
            // 
            SLCM_DeleteServer.Index = 6;
            SLCM_DeleteServer.Text = "Удалить";
            SLCM_DeleteServer.Click += new System.EventHandler(this.SLCM_DeleteServer_Click);
            // 
            // ServerArgsTextBox
            // 
            ServerArgsTextBox.Location = new System.Drawing.Point(4, 131);
            ServerArgsTextBox.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            ServerArgsTextBox.Multiline = true;
            ServerArgsTextBox.Name = "ServerArgsTextBox";
            ServerArgsTextBox.ReadOnly = true;
            ServerArgsTextBox.Size = new System.Drawing.Size(632, 92);
            ServerArgsTextBox.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(1, 115);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(110, 13);
            label2.TabIndex = 4;
            label2.Text = "Параметры запуска";
            // 
            // StatsBar
            // 
            StatsBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            TotalMemoryUsing,
            TotalProcessorUsing});
            StatsBar.Location = new System.Drawing.Point(0, 487);
            StatsBar.Name = "StatsBar";
            StatsBar.Size = new System.Drawing.Size(640, 22);
            StatsBar.TabIndex = 9;
            StatsBar.Text = "statusStrip1";
            // 
            // TotalMemoryUsing
            // 
            TotalMemoryUsing.AutoSize = true;
            TotalMemoryUsing.AutoToolTip = true;
            TotalMemoryUsing.Name = "TotalMemoryUsing";
            TotalMemoryUsing.Size = new System.Drawing.Size(200, 17);
            TotalMemoryUsing.Text = "Выделение памяти:";
            TotalMemoryUsing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TotalProcessorUsing
            // 
            TotalProcessorUsing.AutoSize = true;
            TotalProcessorUsing.AutoToolTip = true;
            TotalProcessorUsing.Name = "TotalProcessorUsing";
            TotalProcessorUsing.Size = new System.Drawing.Size(120, 17);
            TotalProcessorUsing.Text = "Загрузка ЦП:";
            TotalProcessorUsing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            TotalProcessorUsing.ToolTipText = "Процент процессорного времени, используемого активными игровыми серверами";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(1, 226);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(107, 13);
            label1.TabIndex = 14;
            label1.Text = "Настройки сервера";
            // 
            // MainMenu
            // 
            MainMenu.MenuItems.AddRange(new MenuItem[] {
            Menu_File,
            Settings,
            ShowAboutWindowButton});
            // 
            // File
            // 
            Menu_File.Index = 0;
            Menu_File.MenuItems.AddRange(new MenuItem[] {
            Menu_New,
            Menu_Save,
            Menu_Sep1,
            Menu_Exit});
            Menu_File.Text = "Файл";
            // 
            // Menu_New
            // 
            Menu_New.Index = 0;
            Menu_New.Text = "Новый сервер";
            Menu_New.Click += new System.EventHandler(Menu_New_Click);
            // 
            // Menu_Save
            // 
            Menu_Save.Index = 1;
            Menu_Save.Text = "Сохранить настройки";
            Menu_Save.Click += new System.EventHandler(SaveConfigMenuItem_Click);
            // 
            // Menu_Sep1
            // 
            Menu_Sep1.Index = 2;
            Menu_Sep1.Text = "-";
            // 
            // Menu_Exit
            // 
            Menu_Exit.Index = 3;
            Menu_Exit.Text = "Выход";
            Menu_Exit.Click += new System.EventHandler(ExitButton_Click);
            // 
            // Settings
            // 
            Settings.Index = 1;
            Settings.MenuItems.AddRange(new MenuItem[] {
            SetAlwaysOnTopButton,
            SetHideMinimizedButton,
            Menu_Options});
            Settings.Text = "Параметры";
            // 
            // SetAlwaysOnTopButton
            // 
            SetAlwaysOnTopButton.Index = 0;
            SetAlwaysOnTopButton.Text = "Поверх остальных окон";
            SetAlwaysOnTopButton.Click += new System.EventHandler(SetAlwaysOnTopButton_Click);
            // 
            // SetHideMinimizedButton
            // 
            SetHideMinimizedButton.Index = 1;
            SetHideMinimizedButton.Text = "Скрывать свернутое";
            SetHideMinimizedButton.Click += new System.EventHandler(SetHideMinimizedButton_Click);
            // 
            // Menu_Options
            // 
            Menu_Options.Index = 2;
            Menu_Options.Text = "Дополнительно...";
            Menu_Options.Click += new System.EventHandler(Menu_Options_Click);
            // 
            // ShowAboutWindowButton
            // 
            ShowAboutWindowButton.Index = 2;
            ShowAboutWindowButton.Text = "О программе";
            ShowAboutWindowButton.Click += new System.EventHandler(ShowAboutWindow);
            // 
            // tabPage4
            // 
            tabPage4.Controls.Add(ExtendedSettingsBtn);
            tabPage4.Controls.Add(StatsGroupBox);
            tabPage4.Controls.Add(MoneyGroupBox);
            tabPage4.Controls.Add(SpectratorGroupBox);
            tabPage4.Controls.Add(WeaterGroupBox);
            tabPage4.Controls.Add(SpawnGroupBox);
            tabPage4.Location = new System.Drawing.Point(4, 22);
            tabPage4.Name = "tabPage4";
            tabPage4.Padding = new System.Windows.Forms.Padding(3);
            tabPage4.Size = new System.Drawing.Size(626, 216);
            tabPage4.TabIndex = 6;
            tabPage4.Text = "Другие";
            tabPage4.UseVisualStyleBackColor = true;
            // 
            // ExtendedSettingsBtn
            // 
            ExtendedSettingsBtn.Location = new System.Drawing.Point(443, 187);
            ExtendedSettingsBtn.Name = "ExtendedSettingsBtn";
            ExtendedSettingsBtn.Size = new System.Drawing.Size(180, 25);
            ExtendedSettingsBtn.TabIndex = 86;
            ExtendedSettingsBtn.Text = "Расширенная настройка";
            ExtendedSettingsBtn.UseVisualStyleBackColor = true;
            ExtendedSettingsBtn.Click += new System.EventHandler(this.ExtendedSettingsBtn_Click);
            // 
            // StatsGroupBox
            // 
            StatsGroupBox.Controls.Add(label37);
            StatsGroupBox.Controls.Add(ExtendedStats);
            StatsGroupBox.Controls.Add(DumpStatsDelta);
            StatsGroupBox.Location = new System.Drawing.Point(444, 102);
            StatsGroupBox.Name = "StatsGroupBox";
            StatsGroupBox.Size = new System.Drawing.Size(178, 82);
            StatsGroupBox.TabIndex = 85;
            StatsGroupBox.TabStop = false;
            StatsGroupBox.Text = "Статистика";
            // 
            // label37
            // 
            label37.AutoSize = true;
            label37.Location = new System.Drawing.Point(6, 19);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(108, 26);
            label37.TabIndex = 87;
            label37.Text = "Период обновления\r\nстатистики (м.)";
            // 
            // ExtendedStats
            // 
            ExtendedStats.AutoSize = true;
            ExtendedStats.Location = new System.Drawing.Point(9, 58);
            ExtendedStats.Name = "ExtendedStats";
            ExtendedStats.Size = new System.Drawing.Size(155, 17);
            ExtendedStats.TabIndex = 88;
            ExtendedStats.Text = "Расширенная статистика";
            ExtendedStats.UseVisualStyleBackColor = true;
            ExtendedStats.CheckedChanged += new System.EventHandler(this.ExtendedStats_CheckedChanged);
            // 
            // DumpStatsDelta
            // 
            DumpStatsDelta.Location = new System.Drawing.Point(120, 17);
            DumpStatsDelta.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            DumpStatsDelta.Name = "DumpStatsDelta";
            DumpStatsDelta.Size = new System.Drawing.Size(48, 20);
            DumpStatsDelta.TabIndex = 86;
            DumpStatsDelta.Leave += new System.EventHandler(this.DumpStatsDelta_Leave);
            // 
            // MoneyGroupBox
            // 
            MoneyGroupBox.Controls.Add(label35);
            MoneyGroupBox.Controls.Add(StartMoneyMerc);
            MoneyGroupBox.Controls.Add(label34);
            MoneyGroupBox.Controls.Add(StartMoneyFreedom);
            MoneyGroupBox.Controls.Add(label33);
            MoneyGroupBox.Controls.Add(StartMoneyGeneric);
            MoneyGroupBox.Location = new System.Drawing.Point(444, 3);
            MoneyGroupBox.Name = "MoneyGroupBox";
            MoneyGroupBox.Size = new System.Drawing.Size(178, 96);
            MoneyGroupBox.TabIndex = 84;
            MoneyGroupBox.TabStop = false;
            MoneyGroupBox.Text = "Стартовые деньги";
            // 
            // label35
            // 
            label35.AutoSize = true;
            label35.Location = new System.Drawing.Point(6, 66);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(59, 13);
            label35.TabIndex = 69;
            label35.Text = "Наемники";
            // 
            // StartMoneyMerc
            // 
            StartMoneyMerc.Location = new System.Drawing.Point(98, 64);
            StartMoneyMerc.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            StartMoneyMerc.Name = "StartMoneyMerc";
            StartMoneyMerc.Size = new System.Drawing.Size(70, 20);
            StartMoneyMerc.TabIndex = 68;
            StartMoneyMerc.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            StartMoneyMerc.Leave += new System.EventHandler(this.StartMoneyMerc_Leave);
            // 
            // label34
            // 
            label34.AutoSize = true;
            label34.Location = new System.Drawing.Point(6, 43);
            label34.Name = "label34";
            label34.Size = new System.Drawing.Size(50, 13);
            label34.TabIndex = 67;
            label34.Text = "Свобода";
            // 
            // StartMoneyFreedom
            // 
            StartMoneyFreedom.Location = new System.Drawing.Point(98, 41);
            StartMoneyFreedom.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            StartMoneyFreedom.Name = "StartMoneyFreedom";
            StartMoneyFreedom.Size = new System.Drawing.Size(70, 20);
            StartMoneyFreedom.TabIndex = 66;
            StartMoneyFreedom.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            StartMoneyFreedom.Leave += new System.EventHandler(this.StartMoneyFreedom_Leave);
            // 
            // label33
            // 
            label33.AutoSize = true;
            label33.Location = new System.Drawing.Point(6, 20);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(42, 13);
            label33.TabIndex = 65;
            label33.Text = "Общие";
            // 
            // StartMoneyGeneric
            // 
            StartMoneyGeneric.Location = new System.Drawing.Point(98, 18);
            StartMoneyGeneric.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            StartMoneyGeneric.Name = "StartMoneyGeneric";
            StartMoneyGeneric.Size = new System.Drawing.Size(70, 20);
            StartMoneyGeneric.TabIndex = 64;
            StartMoneyGeneric.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            StartMoneyGeneric.Leave += new System.EventHandler(this.StartMoneyGeneric_Leave);
            // 
            // SpectratorGroupBox
            // 
            SpectratorGroupBox.Controls.Add(SpectratorFreeLookCB);
            SpectratorGroupBox.Controls.Add(SpectratorLookAtCB);
            SpectratorGroupBox.Controls.Add(SpectratorFirstEyeCB);
            SpectratorGroupBox.Controls.Add(SpectratorFreeFlyCB);
            SpectratorGroupBox.Controls.Add(SpectratorTeamCameraCB);
            SpectratorGroupBox.Location = new System.Drawing.Point(262, 78);
            SpectratorGroupBox.Name = "SpectratorGroupBox";
            SpectratorGroupBox.Size = new System.Drawing.Size(176, 135);
            SpectratorGroupBox.TabIndex = 83;
            SpectratorGroupBox.TabStop = false;
            SpectratorGroupBox.Text = "Настройки наблюдателя";
            // 
            // SpectratorFreeLookCB
            // 
            SpectratorFreeLookCB.AutoSize = true;
            SpectratorFreeLookCB.Checked = true;
            SpectratorFreeLookCB.CheckState = System.Windows.Forms.CheckState.Checked;
            SpectratorFreeLookCB.Location = new System.Drawing.Point(8, 111);
            SpectratorFreeLookCB.Name = "SpectratorFreeLookCB";
            SpectratorFreeLookCB.Size = new System.Drawing.Size(146, 17);
            SpectratorFreeLookCB.TabIndex = 74;
            SpectratorFreeLookCB.Text = "Свободно-привязанный";
            SpectratorFreeLookCB.UseVisualStyleBackColor = true;
            SpectratorFreeLookCB.CheckedChanged += new System.EventHandler(this.SpectratorFreeLookCB_CheckedChanged);
            // 
            // SpectratorLookAtCB
            // 
            SpectratorLookAtCB.AutoSize = true;
            SpectratorLookAtCB.Checked = true;
            SpectratorLookAtCB.CheckState = System.Windows.Forms.CheckState.Checked;
            SpectratorLookAtCB.Location = new System.Drawing.Point(8, 88);
            SpectratorLookAtCB.Name = "SpectratorLookAtCB";
            SpectratorLookAtCB.Size = new System.Drawing.Size(114, 17);
            SpectratorLookAtCB.TabIndex = 73;
            SpectratorLookAtCB.Text = "От третьего лица";
            SpectratorLookAtCB.UseVisualStyleBackColor = true;
            SpectratorLookAtCB.CheckedChanged += new System.EventHandler(this.SpectratorLookAtCB_CheckedChanged);
            // 
            // SpectratorFirstEyeCB
            // 
            SpectratorFirstEyeCB.AutoSize = true;
            SpectratorFirstEyeCB.Checked = true;
            SpectratorFirstEyeCB.CheckState = System.Windows.Forms.CheckState.Checked;
            SpectratorFirstEyeCB.Location = new System.Drawing.Point(8, 65);
            SpectratorFirstEyeCB.Name = "SpectratorFirstEyeCB";
            SpectratorFirstEyeCB.Size = new System.Drawing.Size(110, 17);
            SpectratorFirstEyeCB.TabIndex = 72;
            SpectratorFirstEyeCB.Text = "От первого лица";
            SpectratorFirstEyeCB.UseVisualStyleBackColor = true;
            SpectratorFirstEyeCB.CheckedChanged += new System.EventHandler(this.SpectratorFirstEyeCB_CheckedChanged);
            // 
            // SpectratorFreeFlyCB
            // 
            SpectratorFreeFlyCB.AutoSize = true;
            SpectratorFreeFlyCB.Location = new System.Drawing.Point(8, 42);
            SpectratorFreeFlyCB.Name = "SpectratorFreeFlyCB";
            SpectratorFreeFlyCB.Size = new System.Drawing.Size(115, 17);
            SpectratorFreeFlyCB.TabIndex = 71;
            SpectratorFreeFlyCB.Text = "Свободный полет";
            SpectratorFreeFlyCB.UseVisualStyleBackColor = true;
            SpectratorFreeFlyCB.CheckedChanged += new System.EventHandler(this.SpectratorFreeFlyCB_CheckedChanged);
            // 
            // SpectratorTeamCameraCB
            // 
            SpectratorTeamCameraCB.AutoSize = true;
            SpectratorTeamCameraCB.Location = new System.Drawing.Point(8, 19);
            SpectratorTeamCameraCB.Name = "SpectratorTeamCameraCB";
            SpectratorTeamCameraCB.Size = new System.Drawing.Size(133, 17);
            SpectratorTeamCameraCB.TabIndex = 70;
            SpectratorTeamCameraCB.Text = "Только для команды";
            SpectratorTeamCameraCB.UseVisualStyleBackColor = true;
            SpectratorTeamCameraCB.CheckedChanged += new System.EventHandler(this.SpectratorTeamCameraCB_CheckedChanged);
            // 
            // WeaterGroupBox
            // 
            WeaterGroupBox.Controls.Add(TimeOfDayNum);
            WeaterGroupBox.Controls.Add(WeatherScaleNum);
            WeaterGroupBox.Controls.Add(label20);
            WeaterGroupBox.Controls.Add(label19);
            WeaterGroupBox.Location = new System.Drawing.Point(262, 3);
            WeaterGroupBox.Name = "WeaterGroupBox";
            WeaterGroupBox.Size = new System.Drawing.Size(176, 72);
            WeaterGroupBox.TabIndex = 82;
            WeaterGroupBox.TabStop = false;
            WeaterGroupBox.Text = "Опции погоды";
            // 
            // TimeOfDayNum
            // 
            TimeOfDayNum.DecimalPlaces = 2;
            TimeOfDayNum.Location = new System.Drawing.Point(116, 18);
            TimeOfDayNum.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            TimeOfDayNum.Name = "TimeOfDayNum";
            TimeOfDayNum.Size = new System.Drawing.Size(50, 20);
            TimeOfDayNum.TabIndex = 69;
            TimeOfDayNum.Value = new decimal(new int[] {
            9,
            0,
            0,
            0});
            TimeOfDayNum.Leave += new System.EventHandler(this.TimeOfDayNum_Leave);
            // 
            // WeatherScaleNum
            // 
            WeatherScaleNum.DecimalPlaces = 1;
            WeatherScaleNum.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            WeatherScaleNum.Location = new System.Drawing.Point(116, 41);
            WeatherScaleNum.Name = "WeatherScaleNum";
            WeatherScaleNum.Size = new System.Drawing.Size(50, 20);
            WeatherScaleNum.TabIndex = 68;
            WeatherScaleNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            WeatherScaleNum.Leave += new System.EventHandler(this.WeatherScaleNum_Leave);
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(6, 43);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(96, 13);
            label20.TabIndex = 67;
            label20.Text = "Коэф. изменения";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(5, 20);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(71, 13);
            label19.TabIndex = 66;
            label19.Text = "Время суток";
            // 
            // SpawnGroupBox
            // 
            SpawnGroupBox.Controls.Add(Spawn_Time_Label);
            SpawnGroupBox.Controls.Add(ArtefactReturningNum);
            SpawnGroupBox.Controls.Add(label32);
            SpawnGroupBox.Controls.Add(ArtefactActivatedRetCB);
            SpawnGroupBox.Controls.Add(DmgBLockIndicatorCB);
            SpawnGroupBox.Controls.Add(DmgBlockNum);
            SpawnGroupBox.Controls.Add(label31);
            SpawnGroupBox.Controls.Add(Spawn_TimeNum);
            SpawnGroupBox.Controls.Add(Spawn_DeltaNum);
            SpawnGroupBox.Controls.Add(Spawn_CaptureRadio);
            SpawnGroupBox.Controls.Add(Spawn_DeltaRadio);
            SpawnGroupBox.Location = new System.Drawing.Point(2, 3);
            SpawnGroupBox.Name = "SpawnGroupBox";
            SpawnGroupBox.Size = new System.Drawing.Size(254, 210);
            SpawnGroupBox.TabIndex = 81;
            SpawnGroupBox.TabStop = false;
            SpawnGroupBox.Text = "Опции рождения";
            // 
            // Spawn_Time_Label
            // 
            Spawn_Time_Label.AutoSize = true;
            Spawn_Time_Label.Location = new System.Drawing.Point(22, 20);
            Spawn_Time_Label.Name = "Spawn_Time_Label";
            Spawn_Time_Label.Size = new System.Drawing.Size(162, 13);
            Spawn_Time_Label.TabIndex = 92;
            Spawn_Time_Label.Text = "Принудительное рождение (с.)";
            // 
            // ArtefactReturningNum
            // 
            ArtefactReturningNum.Location = new System.Drawing.Point(192, 133);
            ArtefactReturningNum.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            ArtefactReturningNum.Name = "ArtefactReturningNum";
            ArtefactReturningNum.Size = new System.Drawing.Size(52, 20);
            ArtefactReturningNum.TabIndex = 91;
            ArtefactReturningNum.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            ArtefactReturningNum.Leave += new System.EventHandler(this.ArtefactReturningNum_Leave);
            // 
            // label32
            // 
            label32.AutoSize = true;
            label32.Location = new System.Drawing.Point(22, 135);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(124, 13);
            label32.TabIndex = 90;
            label32.Text = "Возврат артефакта (с.)";
            // 
            // ArtefactActivatedRetCB
            // 
            ArtefactActivatedRetCB.AutoSize = true;
            ArtefactActivatedRetCB.Checked = true;
            ArtefactActivatedRetCB.CheckState = System.Windows.Forms.CheckState.Checked;
            ArtefactActivatedRetCB.Location = new System.Drawing.Point(6, 157);
            ArtefactActivatedRetCB.Name = "ArtefactActivatedRetCB";
            ArtefactActivatedRetCB.Size = new System.Drawing.Size(158, 17);
            ArtefactActivatedRetCB.TabIndex = 89;
            ArtefactActivatedRetCB.Text = "Возвращение активацией";
            ArtefactActivatedRetCB.UseVisualStyleBackColor = true;
            ArtefactActivatedRetCB.CheckedChanged += new System.EventHandler(this.ArtefactActivatedRetCB_CheckedChanged);
            // 
            // DmgBLockIndicatorCB
            // 
            DmgBLockIndicatorCB.AutoSize = true;
            DmgBLockIndicatorCB.Checked = true;
            DmgBLockIndicatorCB.CheckState = System.Windows.Forms.CheckState.Checked;
            DmgBLockIndicatorCB.Location = new System.Drawing.Point(6, 111);
            DmgBLockIndicatorCB.Name = "DmgBLockIndicatorCB";
            DmgBLockIndicatorCB.Size = new System.Drawing.Size(156, 17);
            DmgBLockIndicatorCB.TabIndex = 88;
            DmgBLockIndicatorCB.Text = "Индикатор неуязвимости";
            DmgBLockIndicatorCB.UseVisualStyleBackColor = true;
            DmgBLockIndicatorCB.CheckedChanged += new System.EventHandler(this.DmgBLockIndicatorCB_CheckedChanged);
            // 
            // DmgBlockNum
            // 
            DmgBlockNum.Location = new System.Drawing.Point(192, 87);
            DmgBlockNum.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            DmgBlockNum.Name = "DmgBlockNum";
            DmgBlockNum.Size = new System.Drawing.Size(52, 20);
            DmgBlockNum.TabIndex = 87;
            DmgBlockNum.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            DmgBlockNum.ValueChanged += new System.EventHandler(this.DmgBlockNum_ValueChanged);
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.Location = new System.Drawing.Point(22, 89);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(99, 13);
            label31.TabIndex = 86;
            label31.Text = "Неуязвимость (с.)";
            // 
            // Spawn_TimeNum
            // 
            Spawn_TimeNum.Location = new System.Drawing.Point(192, 18);
            Spawn_TimeNum.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            Spawn_TimeNum.Name = "Spawn_TimeNum";
            Spawn_TimeNum.Size = new System.Drawing.Size(52, 20);
            Spawn_TimeNum.TabIndex = 85;
            Spawn_TimeNum.ValueChanged += new System.EventHandler(this.Spawn_TimeNum_ValueChanged);
            // 
            // Spawn_DeltaNum
            // 
            Spawn_DeltaNum.Enabled = false;
            Spawn_DeltaNum.Location = new System.Drawing.Point(192, 41);
            Spawn_DeltaNum.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            Spawn_DeltaNum.Name = "Spawn_DeltaNum";
            Spawn_DeltaNum.Size = new System.Drawing.Size(52, 20);
            Spawn_DeltaNum.TabIndex = 84;
            Spawn_DeltaNum.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            Spawn_DeltaNum.ValueChanged += new System.EventHandler(this.Spawn_DeltaNum_ValueChanged);
            // 
            // Spawn_CaptureRadio
            // 
            Spawn_CaptureRadio.AutoSize = true;
            Spawn_CaptureRadio.Location = new System.Drawing.Point(6, 64);
            Spawn_CaptureRadio.Name = "Spawn_CaptureRadio";
            Spawn_CaptureRadio.Size = new System.Drawing.Size(117, 17);
            Spawn_CaptureRadio.TabIndex = 83;
            Spawn_CaptureRadio.Text = "Захват артефакта";
            Spawn_CaptureRadio.UseVisualStyleBackColor = true;
            Spawn_CaptureRadio.CheckedChanged += new System.EventHandler(this.Spawn_CaptureRadio_CheckedChanged);
            // 
            // Spawn_DeltaRadio
            // 
            Spawn_DeltaRadio.AutoSize = true;
            Spawn_DeltaRadio.Location = new System.Drawing.Point(6, 41);
            Spawn_DeltaRadio.Name = "Spawn_DeltaRadio";
            Spawn_DeltaRadio.Size = new System.Drawing.Size(117, 17);
            Spawn_DeltaRadio.TabIndex = 82;
            Spawn_DeltaRadio.Text = "Подкрепление (с.)";
            Spawn_DeltaRadio.UseVisualStyleBackColor = true;
            Spawn_DeltaRadio.CheckedChanged += new System.EventHandler(this.Spawn_DeltaRadio_CheckedChanged);
            // 
            // tabPage3
            // 
            tabPage3.Controls.Add(WarmUpLabel);
            tabPage3.Controls.Add(WarmupNum);
            tabPage3.Controls.Add(AnomalyTimeNum);
            tabPage3.Controls.Add(AnomalyTimeLabel);
            tabPage3.Controls.Add(FriendlyFireNum);
            tabPage3.Controls.Add(FraglimitNum);
            tabPage3.Controls.Add(TimelimitNum);
            tabPage3.Controls.Add(ArtefactTimeNum);
            tabPage3.Controls.Add(ArtefactCountNum);
            tabPage3.Controls.Add(ArtefactDeltaNum);
            tabPage3.Controls.Add(ArtDeltaLabel);
            tabPage3.Controls.Add(ArtCountLabel);
            tabPage3.Controls.Add(ArtTimeLabel);
            tabPage3.Controls.Add(TimeLimLabel);
            tabPage3.Controls.Add(FragLimLabel);
            tabPage3.Controls.Add(FriendlyFireLabel);
            tabPage3.Controls.Add(AnomalyEnabledCB);
            tabPage3.Controls.Add(FriendlyNamesCB);
            tabPage3.Controls.Add(FriendlyIndicatorsCB);
            tabPage3.Controls.Add(ASwapCB);
            tabPage3.Controls.Add(ABalanceCB);
            tabPage3.Controls.Add(VoteGroupBox);
            tabPage3.Controls.Add(PDAHuntCB);
            tabPage3.Location = new System.Drawing.Point(4, 22);
            tabPage3.Name = "tabPage3";
            tabPage3.Padding = new System.Windows.Forms.Padding(3);
            tabPage3.Size = new System.Drawing.Size(626, 216);
            tabPage3.TabIndex = 3;
            tabPage3.Text = "Сервер";
            tabPage3.UseVisualStyleBackColor = true;
            // 
            // WarmUpLabel
            // 
            WarmUpLabel.AutoSize = true;
            WarmUpLabel.Location = new System.Drawing.Point(6, 170);
            WarmUpLabel.Name = "WarmUpLabel";
            WarmUpLabel.Size = new System.Drawing.Size(55, 13);
            WarmUpLabel.TabIndex = 63;
            WarmUpLabel.Text = "Разогрев";
            // 
            // WarmupNum
            // 
            WarmupNum.Location = new System.Drawing.Point(127, 168);
            WarmupNum.Maximum = new decimal(new int[] {
            9000,
            0,
            0,
            0});
            WarmupNum.Name = "WarmupNum";
            WarmupNum.Size = new System.Drawing.Size(48, 20);
            WarmupNum.TabIndex = 62;
            WarmupNum.ValueChanged += new System.EventHandler(this.WarmupNum_ValueChanged);
            // 
            // AnomalyTimeNum
            // 
            AnomalyTimeNum.Location = new System.Drawing.Point(127, 145);
            AnomalyTimeNum.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            AnomalyTimeNum.Name = "AnomalyTimeNum";
            AnomalyTimeNum.Size = new System.Drawing.Size(48, 20);
            AnomalyTimeNum.TabIndex = 60;
            AnomalyTimeNum.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            AnomalyTimeNum.ValueChanged += new System.EventHandler(this.AnomalyTimeNum_ValueChanged);
            // 
            // AnomalyTimeLabel
            // 
            AnomalyTimeLabel.AutoSize = true;
            AnomalyTimeLabel.Location = new System.Drawing.Point(6, 147);
            AnomalyTimeLabel.Name = "AnomalyTimeLabel";
            AnomalyTimeLabel.Size = new System.Drawing.Size(113, 13);
            AnomalyTimeLabel.TabIndex = 61;
            AnomalyTimeLabel.Text = "Время аномалии (м.)";
            // 
            // FriendlyFireNum
            // 
            FriendlyFireNum.DecimalPlaces = 1;
            FriendlyFireNum.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            FriendlyFireNum.Location = new System.Drawing.Point(127, 7);
            FriendlyFireNum.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            FriendlyFireNum.Name = "FriendlyFireNum";
            FriendlyFireNum.Size = new System.Drawing.Size(48, 20);
            FriendlyFireNum.TabIndex = 59;
            FriendlyFireNum.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            FriendlyFireNum.ValueChanged += new System.EventHandler(this.FriendlyFireNum_ValueChanged);
            // 
            // FraglimitNum
            // 
            FraglimitNum.Location = new System.Drawing.Point(127, 30);
            FraglimitNum.Maximum = new decimal(new int[] {
            9000,
            0,
            0,
            0});
            FraglimitNum.Name = "FraglimitNum";
            FraglimitNum.Size = new System.Drawing.Size(48, 20);
            FraglimitNum.TabIndex = 58;
            FraglimitNum.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            FraglimitNum.ValueChanged += new System.EventHandler(this.FraglimitNum_ValueChanged);
            // 
            // TimelimitNum
            // 
            TimelimitNum.Location = new System.Drawing.Point(127, 53);
            TimelimitNum.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            TimelimitNum.Name = "TimelimitNum";
            TimelimitNum.Size = new System.Drawing.Size(48, 20);
            TimelimitNum.TabIndex = 57;
            TimelimitNum.ValueChanged += new System.EventHandler(this.TimelimitNum_ValueChanged);
            // 
            // ArtefactTimeNum
            // 
            ArtefactTimeNum.Location = new System.Drawing.Point(127, 76);
            ArtefactTimeNum.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            ArtefactTimeNum.Name = "ArtefactTimeNum";
            ArtefactTimeNum.Size = new System.Drawing.Size(48, 20);
            ArtefactTimeNum.TabIndex = 56;
            ArtefactTimeNum.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            ArtefactTimeNum.ValueChanged += new System.EventHandler(this.ArtefactTimeNum_ValueChanged);
            // 
            // ArtefactCountNum
            // 
            ArtefactCountNum.Location = new System.Drawing.Point(127, 99);
            ArtefactCountNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            ArtefactCountNum.Name = "ArtefactCountNum";
            ArtefactCountNum.Size = new System.Drawing.Size(48, 20);
            ArtefactCountNum.TabIndex = 55;
            ArtefactCountNum.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            ArtefactCountNum.ValueChanged += new System.EventHandler(this.ArtefactCountNum_ValueChanged);
            // 
            // ArtefactDeltaNum
            // 
            ArtefactDeltaNum.Location = new System.Drawing.Point(127, 122);
            ArtefactDeltaNum.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            ArtefactDeltaNum.Name = "ArtefactDeltaNum";
            ArtefactDeltaNum.Size = new System.Drawing.Size(48, 20);
            ArtefactDeltaNum.TabIndex = 39;
            ArtefactDeltaNum.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            ArtefactDeltaNum.ValueChanged += new System.EventHandler(this.ArtefactDeltaNum_ValueChanged);
            // 
            // ArtDeltaLabel
            // 
            ArtDeltaLabel.AutoSize = true;
            ArtDeltaLabel.Location = new System.Drawing.Point(6, 124);
            ArtDeltaLabel.Name = "ArtDeltaLabel";
            ArtDeltaLabel.Size = new System.Drawing.Size(115, 13);
            ArtDeltaLabel.TabIndex = 54;
            ArtDeltaLabel.Text = "Задержка артефакта";
            // 
            // ArtCountLabel
            // 
            ArtCountLabel.AutoSize = true;
            ArtCountLabel.Location = new System.Drawing.Point(6, 101);
            ArtCountLabel.Name = "ArtCountLabel";
            ArtCountLabel.Size = new System.Drawing.Size(104, 13);
            ArtCountLabel.TabIndex = 53;
            ArtCountLabel.Text = "Кол-во артефактов";
            // 
            // ArtTimeLabel
            // 
            ArtTimeLabel.AutoSize = true;
            ArtTimeLabel.Location = new System.Drawing.Point(6, 78);
            ArtTimeLabel.Name = "ArtTimeLabel";
            ArtTimeLabel.Size = new System.Drawing.Size(97, 13);
            ArtTimeLabel.TabIndex = 52;
            ArtTimeLabel.Text = "Время артефакта";
            // 
            // TimeLimLabel
            // 
            TimeLimLabel.AutoSize = true;
            TimeLimLabel.Location = new System.Drawing.Point(6, 55);
            TimeLimLabel.Name = "TimeLimLabel";
            TimeLimLabel.Size = new System.Drawing.Size(107, 13);
            TimeLimLabel.TabIndex = 51;
            TimeLimLabel.Text = "Лимит времени (м.)";
            // 
            // FragLimLabel
            // 
            FragLimLabel.AutoSize = true;
            FragLimLabel.Location = new System.Drawing.Point(6, 32);
            FragLimLabel.Name = "FragLimLabel";
            FragLimLabel.Size = new System.Drawing.Size(80, 13);
            FragLimLabel.TabIndex = 49;
            FragLimLabel.Text = "Лимит фрагов";
            // 
            // FriendlyFireLabel
            // 
            FriendlyFireLabel.AutoSize = true;
            FriendlyFireLabel.Location = new System.Drawing.Point(6, 9);
            FriendlyFireLabel.Name = "FriendlyFireLabel";
            FriendlyFireLabel.Size = new System.Drawing.Size(109, 13);
            FriendlyFireLabel.TabIndex = 48;
            FriendlyFireLabel.Text = "Огонь союзника (к.)";
            // 
            // AnomalyEnabledCB
            // 
            AnomalyEnabledCB.AutoSize = true;
            AnomalyEnabledCB.Location = new System.Drawing.Point(181, 123);
            AnomalyEnabledCB.Name = "AnomalyEnabledCB";
            AnomalyEnabledCB.Size = new System.Drawing.Size(98, 17);
            AnomalyEnabledCB.TabIndex = 47;
            AnomalyEnabledCB.Text = "Без аномалий";
            AnomalyEnabledCB.UseVisualStyleBackColor = true;
            AnomalyEnabledCB.CheckedChanged += new System.EventHandler(this.AnomalyEnabledCB_CheckedChanged);
            // 
            // FriendlyNamesCB
            // 
            FriendlyNamesCB.AutoSize = true;
            FriendlyNamesCB.Checked = true;
            FriendlyNamesCB.CheckState = System.Windows.Forms.CheckState.Checked;
            FriendlyNamesCB.Location = new System.Drawing.Point(181, 100);
            FriendlyNamesCB.Name = "FriendlyNamesCB";
            FriendlyNamesCB.Size = new System.Drawing.Size(98, 17);
            FriendlyNamesCB.TabIndex = 46;
            FriendlyNamesCB.Text = "Имена друзей";
            FriendlyNamesCB.UseVisualStyleBackColor = true;
            FriendlyNamesCB.CheckedChanged += new System.EventHandler(this.FriendlyNamesCB_CheckedChanged);
            // 
            // FriendlyIndicatorsCB
            // 
            FriendlyIndicatorsCB.AutoSize = true;
            FriendlyIndicatorsCB.Location = new System.Drawing.Point(181, 77);
            FriendlyIndicatorsCB.Name = "FriendlyIndicatorsCB";
            FriendlyIndicatorsCB.Size = new System.Drawing.Size(148, 17);
            FriendlyIndicatorsCB.TabIndex = 45;
            FriendlyIndicatorsCB.Text = "Индикаторы союзников";
            FriendlyIndicatorsCB.UseVisualStyleBackColor = true;
            FriendlyIndicatorsCB.CheckedChanged += new System.EventHandler(this.FriendlyIndicatorsCB_CheckedChanged);
            // 
            // ASwapCB
            // 
            ASwapCB.AutoSize = true;
            ASwapCB.Location = new System.Drawing.Point(181, 54);
            ASwapCB.Name = "ASwapCB";
            ASwapCB.Size = new System.Drawing.Size(123, 17);
            ASwapCB.TabIndex = 44;
            ASwapCB.Text = "Автосмена команд";
            ASwapCB.UseVisualStyleBackColor = true;
            ASwapCB.CheckedChanged += new System.EventHandler(this.ASwapCB_CheckedChanged);
            // 
            // ABalanceCB
            // 
            ABalanceCB.AutoSize = true;
            ABalanceCB.Location = new System.Drawing.Point(181, 31);
            ABalanceCB.Name = "ABalanceCB";
            ABalanceCB.Size = new System.Drawing.Size(127, 17);
            ABalanceCB.TabIndex = 43;
            ABalanceCB.Text = "Автобаланс команд";
            ABalanceCB.UseVisualStyleBackColor = true;
            ABalanceCB.CheckedChanged += new System.EventHandler(this.ABalanceCB_CheckedChanged);
            // 
            // VoteGroupBox
            // 
            VoteGroupBox.Controls.Add(VoteParticipantsCB);
            VoteGroupBox.Controls.Add(VoteQuotaLabel);
            VoteGroupBox.Controls.Add(VoteQuotaNum);
            VoteGroupBox.Controls.Add(VoteTimeLabel);
            VoteGroupBox.Controls.Add(VoteChangeGameTypeCB);
            VoteGroupBox.Controls.Add(VoteTimeNum);
            VoteGroupBox.Controls.Add(VoteChangeMapCB);
            VoteGroupBox.Controls.Add(VoteBanCB);
            VoteGroupBox.Controls.Add(VoteKickCB);
            VoteGroupBox.Controls.Add(VoteWeatherCB);
            VoteGroupBox.Controls.Add(VoteFastRestartCB);
            VoteGroupBox.Controls.Add(VoteRestartCB);
            VoteGroupBox.Controls.Add(AllowVoteCB);
            VoteGroupBox.Location = new System.Drawing.Point(336, 9);
            VoteGroupBox.Name = "VoteGroupBox";
            VoteGroupBox.Size = new System.Drawing.Size(284, 201);
            VoteGroupBox.TabIndex = 41;
            VoteGroupBox.TabStop = false;
            VoteGroupBox.Text = "Настройка голосования";
            // 
            // VoteParticipantsCB
            // 
            VoteParticipantsCB.AutoSize = true;
            VoteParticipantsCB.Enabled = false;
            VoteParticipantsCB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            VoteParticipantsCB.Location = new System.Drawing.Point(7, 178);
            VoteParticipantsCB.Name = "VoteParticipantsCB";
            VoteParticipantsCB.Size = new System.Drawing.Size(252, 17);
            VoteParticipantsCB.TabIndex = 68;
            VoteParticipantsCB.Text = "Учитывать только голоса проголосовавших";
            VoteParticipantsCB.UseVisualStyleBackColor = true;
            VoteParticipantsCB.CheckedChanged += new System.EventHandler(this.VoteParticipantsCB_CheckedChanged);
            // 
            // VoteQuotaLabel
            // 
            VoteQuotaLabel.AutoSize = true;
            VoteQuotaLabel.Enabled = false;
            VoteQuotaLabel.Location = new System.Drawing.Point(3, 138);
            VoteQuotaLabel.Name = "VoteQuotaLabel";
            VoteQuotaLabel.Size = new System.Drawing.Size(37, 13);
            VoteQuotaLabel.TabIndex = 67;
            VoteQuotaLabel.Text = "Квота";
            // 
            // VoteQuotaNum
            // 
            VoteQuotaNum.DecimalPlaces = 2;
            VoteQuotaNum.Enabled = false;
            VoteQuotaNum.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            VoteQuotaNum.Location = new System.Drawing.Point(106, 136);
            VoteQuotaNum.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            VoteQuotaNum.Name = "VoteQuotaNum";
            VoteQuotaNum.Size = new System.Drawing.Size(48, 20);
            VoteQuotaNum.TabIndex = 66;
            VoteQuotaNum.Value = new decimal(new int[] {
            51,
            0,
            0,
            131072});
            VoteQuotaNum.ValueChanged += new System.EventHandler(this.VoteQuotaNum_ValueChanged);
            // 
            // VoteTimeLabel
            // 
            VoteTimeLabel.AutoSize = true;
            VoteTimeLabel.Enabled = false;
            VoteTimeLabel.Location = new System.Drawing.Point(3, 115);
            VoteTimeLabel.Name = "VoteTimeLabel";
            VoteTimeLabel.Size = new System.Drawing.Size(100, 13);
            VoteTimeLabel.TabIndex = 65;
            VoteTimeLabel.Text = "Длительность (м.)";
            // 
            // VoteChangeGameTypeCB
            // 
            VoteChangeGameTypeCB.AutoSize = true;
            VoteChangeGameTypeCB.Enabled = false;
            VoteChangeGameTypeCB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            VoteChangeGameTypeCB.Location = new System.Drawing.Point(169, 91);
            VoteChangeGameTypeCB.Name = "VoteChangeGameTypeCB";
            VoteChangeGameTypeCB.Size = new System.Drawing.Size(109, 17);
            VoteChangeGameTypeCB.TabIndex = 38;
            VoteChangeGameTypeCB.Text = "Изменить режим";
            VoteChangeGameTypeCB.UseVisualStyleBackColor = true;
            VoteChangeGameTypeCB.CheckedChanged += new System.EventHandler(this.VoteChangeGameTypeCB_CheckedChanged);
            // 
            // VoteTimeNum
            // 
            VoteTimeNum.DecimalPlaces = 1;
            VoteTimeNum.Enabled = false;
            VoteTimeNum.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            VoteTimeNum.Location = new System.Drawing.Point(106, 113);
            VoteTimeNum.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            VoteTimeNum.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            VoteTimeNum.Name = "VoteTimeNum";
            VoteTimeNum.Size = new System.Drawing.Size(48, 20);
            VoteTimeNum.TabIndex = 64;
            VoteTimeNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            VoteTimeNum.ValueChanged += new System.EventHandler(this.VoteTimeNum_ValueChanged);
            // 
            // VoteChangeMapCB
            // 
            VoteChangeMapCB.AutoSize = true;
            VoteChangeMapCB.Enabled = false;
            VoteChangeMapCB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            VoteChangeMapCB.Location = new System.Drawing.Point(169, 68);
            VoteChangeMapCB.Name = "VoteChangeMapCB";
            VoteChangeMapCB.Size = new System.Drawing.Size(107, 17);
            VoteChangeMapCB.TabIndex = 37;
            VoteChangeMapCB.Text = "Изменить карту";
            VoteChangeMapCB.UseVisualStyleBackColor = true;
            VoteChangeMapCB.CheckedChanged += new System.EventHandler(this.VoteChangeMapCB_CheckedChanged);
            // 
            // VoteBanCB
            // 
            VoteBanCB.AutoSize = true;
            VoteBanCB.Enabled = false;
            VoteBanCB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            VoteBanCB.Location = new System.Drawing.Point(169, 45);
            VoteBanCB.Name = "VoteBanCB";
            VoteBanCB.Size = new System.Drawing.Size(104, 17);
            VoteBanCB.TabIndex = 36;
            VoteBanCB.Text = "Заблокировать";
            VoteBanCB.UseVisualStyleBackColor = true;
            VoteBanCB.CheckedChanged += new System.EventHandler(this.VoteBanCB_CheckedChanged);
            // 
            // VoteKickCB
            // 
            VoteKickCB.AutoSize = true;
            VoteKickCB.Enabled = false;
            VoteKickCB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            VoteKickCB.Location = new System.Drawing.Point(169, 22);
            VoteKickCB.Name = "VoteKickCB";
            VoteKickCB.Size = new System.Drawing.Size(81, 17);
            VoteKickCB.TabIndex = 35;
            VoteKickCB.Text = "Выбросить";
            VoteKickCB.UseVisualStyleBackColor = true;
            VoteKickCB.CheckedChanged += new System.EventHandler(this.VoteKickCB_CheckedChanged);
            // 
            // VoteWeatherCB
            // 
            VoteWeatherCB.AutoSize = true;
            VoteWeatherCB.Enabled = false;
            VoteWeatherCB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            VoteWeatherCB.Location = new System.Drawing.Point(7, 91);
            VoteWeatherCB.Name = "VoteWeatherCB";
            VoteWeatherCB.Size = new System.Drawing.Size(63, 17);
            VoteWeatherCB.TabIndex = 34;
            VoteWeatherCB.Text = "Погода";
            VoteWeatherCB.UseVisualStyleBackColor = true;
            VoteWeatherCB.CheckedChanged += new System.EventHandler(this.VoteWeatherCB_CheckedChanged);
            // 
            // VoteFastRestartCB
            // 
            VoteFastRestartCB.AutoSize = true;
            VoteFastRestartCB.Enabled = false;
            VoteFastRestartCB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            VoteFastRestartCB.Location = new System.Drawing.Point(7, 68);
            VoteFastRestartCB.Name = "VoteFastRestartCB";
            VoteFastRestartCB.Size = new System.Drawing.Size(115, 17);
            VoteFastRestartCB.TabIndex = 33;
            VoteFastRestartCB.Text = "Быстрый рестарт";
            VoteFastRestartCB.UseVisualStyleBackColor = true;
            VoteFastRestartCB.CheckedChanged += new System.EventHandler(this.VoteFastRestartCB_CheckedChanged);
            // 
            // VoteRestartCB
            // 
            VoteRestartCB.AutoSize = true;
            VoteRestartCB.Enabled = false;
            VoteRestartCB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            VoteRestartCB.Location = new System.Drawing.Point(7, 45);
            VoteRestartCB.Name = "VoteRestartCB";
            VoteRestartCB.Size = new System.Drawing.Size(67, 17);
            VoteRestartCB.TabIndex = 32;
            VoteRestartCB.Text = "Рестарт";
            VoteRestartCB.UseVisualStyleBackColor = true;
            VoteRestartCB.CheckedChanged += new System.EventHandler(this.VoteRestartCB_CheckedChanged);
            // 
            // AllowVoteCB
            // 
            AllowVoteCB.AutoSize = true;
            AllowVoteCB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            AllowVoteCB.Location = new System.Drawing.Point(7, 22);
            AllowVoteCB.Name = "AllowVoteCB";
            AllowVoteCB.Size = new System.Drawing.Size(148, 17);
            AllowVoteCB.TabIndex = 31;
            AllowVoteCB.Text = "Разрешить голосование";
            AllowVoteCB.UseVisualStyleBackColor = true;
            AllowVoteCB.CheckedChanged += new System.EventHandler(this.AllowVoteCB_CheckedChanged);
            // 
            // PDAHuntCB
            // 
            PDAHuntCB.AutoSize = true;
            PDAHuntCB.Checked = true;
            PDAHuntCB.CheckState = System.Windows.Forms.CheckState.Checked;
            PDAHuntCB.Location = new System.Drawing.Point(181, 8);
            PDAHuntCB.Name = "PDAHuntCB";
            PDAHuntCB.Size = new System.Drawing.Size(96, 17);
            PDAHuntCB.TabIndex = 40;
            PDAHuntCB.Text = "Бонус за КПК";
            PDAHuntCB.UseVisualStyleBackColor = true;
            PDAHuntCB.CheckedChanged += new System.EventHandler(this.PDAHuntCB_CheckedChanged);
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(groupBox2);
            tabPage2.Controls.Add(ClientIPBox);
            tabPage2.Controls.Add(groupBox1);
            tabPage2.Controls.Add(PendingLimLabel);
            tabPage2.Controls.Add(PendingLimitNum);
            tabPage2.Controls.Add(ReconnectTimeLabel);
            tabPage2.Controls.Add(ReconnectTimeNum);
            tabPage2.Controls.Add(ClientIpLabel);
            tabPage2.Controls.Add(AdminNameBox);
            tabPage2.Controls.Add(Con_SpectratorCB);
            tabPage2.Controls.Add(AdminNameLabel);
            tabPage2.Controls.Add(Con_SpectratorNum);
            tabPage2.Controls.Add(label6);
            tabPage2.Controls.Add(MaxPingLimitNum);
            tabPage2.Controls.Add(BattlEyeCB);
            tabPage2.Controls.Add(PublicServerCB);
            tabPage2.Location = new System.Drawing.Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new System.Windows.Forms.Padding(3);
            tabPage2.Size = new System.Drawing.Size(626, 216);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Сетевое соединение";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(RadminTable);
            groupBox2.Location = new System.Drawing.Point(361, 3);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(259, 207);
            groupBox2.TabIndex = 40;
            groupBox2.TabStop = false;
            groupBox2.Text = "Удаленное администрирование";
            // 
            // RadminTable
            // 
            RadminTable.AllowUserToAddRows = false;
            RadminTable.AllowUserToDeleteRows = false;
            RadminTable.AllowUserToResizeColumns = false;
            RadminTable.AllowUserToResizeRows = false;
            RadminTable.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            RadminTable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            RadminTable.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            RadminTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            RadminTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            RadminTable_Status,
            RadminTable_Name,
            RadminTable_Password});
            RadminTable.ContextMenu = RadminTableContextMenu;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            RadminTable.DefaultCellStyle = dataGridViewCellStyle1;
            RadminTable.Location = new System.Drawing.Point(6, 19);
            RadminTable.MultiSelect = false;
            RadminTable.Name = "RadminTable";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            RadminTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            RadminTable.RowHeadersVisible = false;
            RadminTable.RowHeadersWidth = 18;
            RadminTable.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            RadminTable.RowsDefaultCellStyle = dataGridViewCellStyle3;
            RadminTable.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.ControlLightLight;
            RadminTable.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            RadminTable.RowTemplate.Height = 18;
            RadminTable.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            RadminTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            RadminTable.ShowCellToolTips = false;
            RadminTable.ShowEditingIcon = false;
            RadminTable.Size = new System.Drawing.Size(247, 181);
            RadminTable.TabIndex = 0;
            RadminTable.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.RadminTable_CellValueChanged);
            RadminTable.Enter += new System.EventHandler(this.RadminTable_Enter);
            RadminTable.Leave += new System.EventHandler(this.RadminTable_Leave);
            RadminTable.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RadminTable_MouseUp);
            RadminTable.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.RadminTable_CellMouseEnter);
            RadminTable.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.RadminTable_CellEndEdit);
            // 
            // RadminTable_Status
            // 
            RadminTable_Status.HeaderText = "Статус";
            RadminTable_Status.Name = "RadminTable_Status";
            RadminTable_Status.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            RadminTable_Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            RadminTable_Status.Width = 48;
            // 
            // RadminTable_Name
            // 
            RadminTable_Name.HeaderText = "Логин";
            RadminTable_Name.Name = "RadminTable_Name";
            // 
            // RadminTable_Password
            // 
            RadminTable_Password.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            RadminTable_Password.HeaderText = "Пароль";
            RadminTable_Password.Name = "RadminTable_Password";
            RadminTable_Password.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // RadminTableContextMenu
            // 
            RadminTableContextMenu.MenuItems.AddRange(new MenuItem[] {
            RTCM_Add,
            RTCM_Delete});
            RadminTableContextMenu.Popup += new System.EventHandler(this.RadminTableContextMenu_Popup);
            // 
            // RTCM_Add
            // 
            RTCM_Add.Index = 0;
            RTCM_Add.Text = "Добавить";
            RTCM_Add.Click += new System.EventHandler(this.RT_Add_Click);
            // 
            // RTCM_Delete
            // 
            RTCM_Delete.Index = 1;
            RTCM_Delete.Text = "Удалить";
            RTCM_Delete.Click += new System.EventHandler(this.RT_Remove_Click);
            // 
            // ClientIPBox
            // 
            ClientIPBox.Location = new System.Drawing.Point(249, 145);
            ClientIPBox.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            ClientIPBox.MaxLength = 17;
            ClientIPBox.Name = "ClientIPBox";
            ClientIPBox.Size = new System.Drawing.Size(102, 20);
            ClientIPBox.TabIndex = 32;
            ClientIPBox.Text = "localhost";
            ClientIPBox.Leave += new System.EventHandler(ClientIPBox_Leave);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(PortSetup_hint1_Label);
            groupBox1.Controls.Add(PortSetup_hint2_Label);
            groupBox1.Controls.Add(PortSV_Label);
            groupBox1.Controls.Add(PortSVNum);
            groupBox1.Controls.Add(PortGSNum);
            groupBox1.Controls.Add(PortCLNum);
            groupBox1.Controls.Add(PortGS_Label);
            groupBox1.Controls.Add(PortCL_Label);
            groupBox1.Location = new System.Drawing.Point(6, 76);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(168, 134);
            groupBox1.TabIndex = 39;
            groupBox1.TabStop = false;
            groupBox1.Text = "Настройка портов";
            // 
            // PortSetup_hint1_Label
            // 
            PortSetup_hint1_Label.AutoSize = true;
            PortSetup_hint1_Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            PortSetup_hint1_Label.Location = new System.Drawing.Point(17, 27);
            PortSetup_hint1_Label.Name = "PortSetup_hint1_Label";
            PortSetup_hint1_Label.Size = new System.Drawing.Size(26, 13);
            PortSetup_hint1_Label.TabIndex = 42;
            PortSetup_hint1_Label.Text = "[-1]";
            // 
            // PortSetup_hint2_Label
            // 
            PortSetup_hint2_Label.AutoSize = true;
            PortSetup_hint2_Label.Location = new System.Drawing.Point(45, 27);
            PortSetup_hint2_Label.Name = "PortSetup_hint2_Label";
            PortSetup_hint2_Label.Size = new System.Drawing.Size(68, 13);
            PortSetup_hint2_Label.TabIndex = 41;
            PortSetup_hint2_Label.Text = "- автовыбор";
            // 
            // PortSV_Label
            // 
            PortSV_Label.AutoSize = true;
            PortSV_Label.Location = new System.Drawing.Point(17, 45);
            PortSV_Label.Name = "PortSV_Label";
            PortSV_Label.Size = new System.Drawing.Size(44, 13);
            PortSV_Label.TabIndex = 15;
            PortSV_Label.Text = "Сервер";
            // 
            // PortSVNum
            // 
            PortSVNum.Location = new System.Drawing.Point(95, 43);
            PortSVNum.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            PortSVNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            PortSVNum.Name = "PortSVNum";
            PortSVNum.Size = new System.Drawing.Size(54, 20);
            PortSVNum.TabIndex = 23;
            PortSVNum.Value = new decimal(new int[] {
            5450,
            0,
            0,
            0});
            PortSVNum.ValueChanged += new System.EventHandler(this.PortSVNum_ValueChanged);
            PortSVNum.Enter += new System.EventHandler(this.PortSVNum_Enter);
            // 
            // PortGSNum
            // 
            PortGSNum.Location = new System.Drawing.Point(95, 69);
            PortGSNum.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            PortGSNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            PortGSNum.Name = "PortGSNum";
            PortGSNum.Size = new System.Drawing.Size(54, 20);
            PortGSNum.TabIndex = 24;
            PortGSNum.Value = new decimal(new int[] {
            5449,
            0,
            0,
            0});
            PortGSNum.ValueChanged += new System.EventHandler(this.PortGSNum_ValueChanged);
            PortGSNum.Enter += new System.EventHandler(this.PortGSNum_Enter);
            // 
            // PortCLNum
            // 
            PortCLNum.Location = new System.Drawing.Point(95, 95);
            PortCLNum.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            PortCLNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            PortCLNum.Name = "PortCLNum";
            PortCLNum.Size = new System.Drawing.Size(54, 20);
            PortCLNum.TabIndex = 25;
            PortCLNum.Value = new decimal(new int[] {
            5458,
            0,
            0,
            0});
            PortCLNum.ValueChanged += new System.EventHandler(this.PortCLNum_ValueChanged);
            PortCLNum.Enter += new System.EventHandler(this.PortCLNum_Enter);
            // 
            // PortGS_Label
            // 
            PortGS_Label.AutoSize = true;
            PortGS_Label.Location = new System.Drawing.Point(17, 71);
            PortGS_Label.Name = "PortGS_Label";
            PortGS_Label.Size = new System.Drawing.Size(53, 13);
            PortGS_Label.TabIndex = 26;
            PortGS_Label.Text = "GameSpy";
            // 
            // PortCL_Label
            // 
            PortCL_Label.AutoSize = true;
            PortCL_Label.Location = new System.Drawing.Point(17, 97);
            PortCL_Label.Name = "PortCL_Label";
            PortCL_Label.Size = new System.Drawing.Size(43, 13);
            PortCL_Label.TabIndex = 27;
            PortCL_Label.Text = "Клиент";
            // 
            // PendingLimLabel
            // 
            PendingLimLabel.AutoSize = true;
            PendingLimLabel.Location = new System.Drawing.Point(181, 54);
            PendingLimLabel.Name = "PendingLimLabel";
            PendingLimLabel.Size = new System.Drawing.Size(93, 13);
            PendingLimLabel.TabIndex = 37;
            PendingLimLabel.Text = "Лимит ожидания";
            // 
            // PendingLimitNum
            // 
            PendingLimitNum.Location = new System.Drawing.Point(303, 52);
            PendingLimitNum.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            PendingLimitNum.Name = "PendingLimitNum";
            PendingLimitNum.Size = new System.Drawing.Size(48, 20);
            PendingLimitNum.TabIndex = 36;
            PendingLimitNum.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            PendingLimitNum.ValueChanged += new System.EventHandler(this.PendingLimitNum_ValueChanged);
            // 
            // ReconnectTimeLabel
            // 
            ReconnectTimeLabel.AutoSize = true;
            ReconnectTimeLabel.Location = new System.Drawing.Point(181, 31);
            ReconnectTimeLabel.Name = "ReconnectTimeLabel";
            ReconnectTimeLabel.Size = new System.Drawing.Size(115, 13);
            ReconnectTimeLabel.TabIndex = 35;
            ReconnectTimeLabel.Text = "Reconnect-время (м.)";
            // 
            // ReconnectTimeNum
            // 
            ReconnectTimeNum.Location = new System.Drawing.Point(303, 29);
            ReconnectTimeNum.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            ReconnectTimeNum.Name = "ReconnectTimeNum";
            ReconnectTimeNum.Size = new System.Drawing.Size(48, 20);
            ReconnectTimeNum.TabIndex = 34;
            ReconnectTimeNum.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            ReconnectTimeNum.ValueChanged += new System.EventHandler(this.ReconnectTimeNum_ValueChanged);
            // 
            // ClientIpLabel
            // 
            ClientIpLabel.AutoSize = true;
            ClientIpLabel.Location = new System.Drawing.Point(181, 148);
            ClientIpLabel.Name = "ClientIpLabel";
            ClientIpLabel.Size = new System.Drawing.Size(65, 13);
            ClientIpLabel.TabIndex = 33;
            ClientIpLabel.Text = "IP сервера:";
            // 
            // AdminNameBox
            // 
            AdminNameBox.Location = new System.Drawing.Point(184, 119);
            AdminNameBox.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            AdminNameBox.MaxLength = 17;
            AdminNameBox.Name = "AdminNameBox";
            AdminNameBox.Size = new System.Drawing.Size(167, 20);
            AdminNameBox.TabIndex = 29;
            AdminNameBox.Text = "ServerAdmin";
            AdminNameBox.Leave += new System.EventHandler(AdminNameBox_Leave);
            // 
            // Con_SpectratorCB
            // 
            Con_SpectratorCB.AutoSize = true;
            Con_SpectratorCB.Location = new System.Drawing.Point(6, 53);
            Con_SpectratorCB.Name = "Con_SpectratorCB";
            Con_SpectratorCB.Size = new System.Drawing.Size(95, 17);
            Con_SpectratorCB.TabIndex = 31;
            Con_SpectratorCB.Text = "Наблюдатель";
            Con_SpectratorCB.UseVisualStyleBackColor = true;
            Con_SpectratorCB.CheckedChanged += new System.EventHandler(Con_SpectratorCB_CheckedChanged);
            // 
            // AdminNameLabel
            // 
            AdminNameLabel.AutoSize = true;
            AdminNameLabel.Location = new System.Drawing.Point(181, 103);
            AdminNameLabel.Name = "AdminNameLabel";
            AdminNameLabel.Size = new System.Drawing.Size(128, 13);
            AdminNameLabel.TabIndex = 30;
            AdminNameLabel.Text = "Логин администратора:";
            // 
            // Con_SpectratorNum
            // 
            Con_SpectratorNum.Enabled = false;
            Con_SpectratorNum.Location = new System.Drawing.Point(107, 50);
            Con_SpectratorNum.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            Con_SpectratorNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            Con_SpectratorNum.Name = "Con_SpectratorNum";
            Con_SpectratorNum.Size = new System.Drawing.Size(48, 20);
            Con_SpectratorNum.TabIndex = 22;
            Con_SpectratorNum.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            Con_SpectratorNum.ValueChanged += new System.EventHandler(Con_SpectratorNum_ValueChanged);
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(181, 8);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(112, 13);
            label6.TabIndex = 20;
            label6.Text = "Максимальный пинг";
            // 
            // MaxPingLimitNum
            // 
            MaxPingLimitNum.Location = new System.Drawing.Point(303, 6);
            MaxPingLimitNum.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            MaxPingLimitNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            MaxPingLimitNum.Name = "MaxPingLimitNum";
            MaxPingLimitNum.Size = new System.Drawing.Size(48, 20);
            MaxPingLimitNum.TabIndex = 19;
            MaxPingLimitNum.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            MaxPingLimitNum.ValueChanged += new System.EventHandler(MaxPingLimitNum_ValueChanged);
            // 
            // BattlEyeCB
            // 
            BattlEyeCB.AutoSize = true;
            BattlEyeCB.Checked = true;
            BattlEyeCB.CheckState = System.Windows.Forms.CheckState.Checked;
            BattlEyeCB.Location = new System.Drawing.Point(6, 30);
            BattlEyeCB.Name = "BattlEyeCB";
            BattlEyeCB.Size = new System.Drawing.Size(65, 17);
            BattlEyeCB.TabIndex = 18;
            BattlEyeCB.Text = "BattlEye";
            BattlEyeCB.UseVisualStyleBackColor = true;
            // 
            // PublicServerCB
            // 
            PublicServerCB.AutoSize = true;
            PublicServerCB.Checked = true;
            PublicServerCB.CheckState = System.Windows.Forms.CheckState.Checked;
            PublicServerCB.Location = new System.Drawing.Point(6, 7);
            PublicServerCB.Name = "PublicServerCB";
            PublicServerCB.Size = new System.Drawing.Size(113, 17);
            PublicServerCB.TabIndex = 17;
            PublicServerCB.Text = "Интернет-сервер";
            PublicServerCB.UseVisualStyleBackColor = true;
            PublicServerCB.CheckedChanged += new System.EventHandler(this.PublicServerCB_CheckedChanged);
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(ControllerOptionsBtn);
            tabPage1.Controls.Add(SetControllerPathButton);
            tabPage1.Controls.Add(UseControllerCBox);
            tabPage1.Controls.Add(ControllerPathTextBox);
            tabPage1.Controls.Add(SetServerPathButton);
            tabPage1.Controls.Add(ServerPathTextBox);
            tabPage1.Controls.Add(FSLTXTextBox);
            tabPage1.Controls.Add(SetProcessorAffinityButton);
            tabPage1.Controls.Add(PriorityLabel);
            tabPage1.Controls.Add(ServerPasswordBox);
            tabPage1.Controls.Add(PriorityCBox);
            tabPage1.Controls.Add(ServerNameBox);
            tabPage1.Controls.Add(ProcAffinityLabel);
            tabPage1.Controls.Add(ServerPathLabel);
            tabPage1.Controls.Add(ProcessorAffinityNum);
            tabPage1.Controls.Add(FsLtxConfigLabel);
            tabPage1.Controls.Add(SetFSLTXButton);
            tabPage1.Controls.Add(MoveMapDownButton);
            tabPage1.Controls.Add(MoveMapUpButton);
            tabPage1.Controls.Add(RemoveMapButton);
            tabPage1.Controls.Add(AddMapButton);
            tabPage1.Controls.Add(label25);
            tabPage1.Controls.Add(label24);
            tabPage1.Controls.Add(AvailableMapsListBox);
            tabPage1.Controls.Add(SelectedMapsListBox);
            tabPage1.Controls.Add(GameModeLabel);
            tabPage1.Controls.Add(GameModeCBox);
            tabPage1.Controls.Add(MaxplayersLabel);
            tabPage1.Controls.Add(PswLabel);
            tabPage1.Controls.Add(MaxPlayersNum);
            tabPage1.Controls.Add(ServerNameLabel);
            tabPage1.Location = new System.Drawing.Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new System.Windows.Forms.Padding(3);
            tabPage1.Size = new System.Drawing.Size(626, 216);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Общие";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // ControllerOptionsBtn
            // 
            ControllerOptionsBtn.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(176)))), ((int)(((byte)(25)))));
            ControllerOptionsBtn.AutoSize = true;
            ControllerOptionsBtn.Enabled = false;
            ControllerOptionsBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            ControllerOptionsBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(176)))), ((int)(((byte)(25)))));
            ControllerOptionsBtn.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            ControllerOptionsBtn.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(176)))), ((int)(((byte)(25)))));
            ControllerOptionsBtn.Location = new System.Drawing.Point(258, 61);
            ControllerOptionsBtn.Name = "ControllerOptionsBtn";
            ControllerOptionsBtn.Size = new System.Drawing.Size(44, 13);
            ControllerOptionsBtn.TabIndex = 44;
            ControllerOptionsBtn.TabStop = true;
            ControllerOptionsBtn.Text = "Опции";
            ControllerOptionsBtn.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(176)))), ((int)(((byte)(25)))));
            ControllerOptionsBtn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ControllerOptionsBtn_LinkClicked);
            // 
            // SetControllerPathButton
            // 
            SetControllerPathButton.Enabled = false;
            SetControllerPathButton.Location = new System.Drawing.Point(305, 82);
            SetControllerPathButton.Name = "SetControllerPathButton";
            SetControllerPathButton.Size = new System.Drawing.Size(24, 22);
            SetControllerPathButton.TabIndex = 41;
            SetControllerPathButton.Text = "...";
            SetControllerPathButton.UseVisualStyleBackColor = true;
            SetControllerPathButton.Click += new System.EventHandler(SetControllerPathButton_Click);
            // 
            // UseControllerCBox
            // 
            UseControllerCBox.AutoSize = true;
            UseControllerCBox.Location = new System.Drawing.Point(5, 60);
            UseControllerCBox.Name = "UseControllerCBox";
            UseControllerCBox.Size = new System.Drawing.Size(227, 17);
            UseControllerCBox.TabIndex = 40;
            UseControllerCBox.Text = "Использовать STALKER-CONTROLLER";
            UseControllerCBox.UseVisualStyleBackColor = true;
            UseControllerCBox.CheckedChanged += new System.EventHandler(UseControllerCBox_CheckedChanged);
            // 
            // ControllerPathTextBox
            // 
            ControllerPathTextBox.Enabled = false;
            ControllerPathTextBox.Location = new System.Drawing.Point(5, 83);
            ControllerPathTextBox.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            ControllerPathTextBox.MaxLength = 32;
            ControllerPathTextBox.Name = "ControllerPathTextBox";
            ControllerPathTextBox.Size = new System.Drawing.Size(297, 20);
            ControllerPathTextBox.TabIndex = 39;
            ControllerPathTextBox.Enter += new System.EventHandler(ControllerPathTextBox_Enter);
            // 
            // SetServerPathButton
            // 
            SetServerPathButton.Location = new System.Drawing.Point(305, 5);
            SetServerPathButton.Name = "SetServerPathButton";
            SetServerPathButton.Size = new System.Drawing.Size(24, 22);
            SetServerPathButton.TabIndex = 38;
            SetServerPathButton.Text = "...";
            SetServerPathButton.UseVisualStyleBackColor = true;
            SetServerPathButton.Click += new System.EventHandler(SetServerPath_Click);
            // 
            // ServerPathTextBox
            // 
            ServerPathTextBox.Location = new System.Drawing.Point(113, 6);
            ServerPathTextBox.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            ServerPathTextBox.MaxLength = 65535;
            ServerPathTextBox.Name = "ServerPathTextBox";
            ServerPathTextBox.Size = new System.Drawing.Size(189, 20);
            ServerPathTextBox.TabIndex = 37;
            ServerPathTextBox.Leave += new System.EventHandler(ServerPathTextBox_Leave);
            ServerPathTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ServerPathTextBox_KeyPress);
            // 
            // FSLTXTextBox
            // 
            FSLTXTextBox.Location = new System.Drawing.Point(113, 34);
            FSLTXTextBox.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            FSLTXTextBox.MaxLength = 32;
            FSLTXTextBox.Name = "FSLTXTextBox";
            FSLTXTextBox.Size = new System.Drawing.Size(189, 20);
            FSLTXTextBox.TabIndex = 33;
            FSLTXTextBox.Leave += new System.EventHandler(FSLTXTextBox_Leave);
            FSLTXTextBox.Enter += new System.EventHandler(FSLTXTextBox_Enter);
            // 
            // SetProcessorAffinityButton
            // 
            SetProcessorAffinityButton.Location = new System.Drawing.Point(550, 6);
            SetProcessorAffinityButton.Name = "ProcessorAffinitySetupButton";
            SetProcessorAffinityButton.Size = new System.Drawing.Size(70, 22);
            SetProcessorAffinityButton.TabIndex = 10;
            SetProcessorAffinityButton.Text = "Изменить";
            SetProcessorAffinityButton.UseVisualStyleBackColor = true;
            SetProcessorAffinityButton.Click += new System.EventHandler(ProcessorAffinityWindow_Show);
            // 
            // PriorityLabel
            // 
            PriorityLabel.AutoSize = true;
            PriorityLabel.Location = new System.Drawing.Point(416, 37);
            PriorityLabel.Name = "PriorityLabel";
            PriorityLabel.Size = new System.Drawing.Size(61, 13);
            PriorityLabel.TabIndex = 6;
            PriorityLabel.Text = "Приоритет";
            // 
            // ServerPasswordBox
            // 
            ServerPasswordBox.Location = new System.Drawing.Point(90, 135);
            ServerPasswordBox.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            ServerPasswordBox.MaxLength = 9;
            ServerPasswordBox.Name = "ServerPasswordBox";
            ServerPasswordBox.Size = new System.Drawing.Size(238, 20);
            ServerPasswordBox.TabIndex = 13;
            ServerPasswordBox.TextChanged += new System.EventHandler(ServerPasswordBox_TextChanged);
            // 
            // PriorityCBox
            // 
            PriorityCBox.CausesValidation = false;
            PriorityCBox.DropDownWidth = 130;
            PriorityCBox.FormattingEnabled = true;
            PriorityCBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            PriorityCBox.Items.AddRange(new object[] {
            "Реального времени",
            "Высокий",
            "Выше среднего",
            "Средний",
            "Ниже среднего",
            "Низкий"});
            PriorityCBox.Location = new System.Drawing.Point(483, 34);
            PriorityCBox.Name = "PriorityCBox";
            PriorityCBox.Size = new System.Drawing.Size(136, 21);
            PriorityCBox.TabIndex = 5;
            PriorityCBox.Text = "Средний";
            PriorityCBox.TextChanged += new System.EventHandler(PriorityCBox_TextChanged);
            // 
            // ServerNameBox
            // 
            ServerNameBox.Location = new System.Drawing.Point(90, 109);
            ServerNameBox.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            ServerNameBox.MaxLength = 32;
            ServerNameBox.Name = "ServerNameBox";
            ServerNameBox.Size = new System.Drawing.Size(238, 20);
            ServerNameBox.TabIndex = 11;
            ServerNameBox.TextChanged += new System.EventHandler(ServerNameBox_TextChanged);
            ServerNameBox.Leave += new System.EventHandler(ServerNameBox_Leave);
            // 
            // ProcAffinityLabel
            // 
            ProcAffinityLabel.AutoSize = true;
            ProcAffinityLabel.Location = new System.Drawing.Point(331, 9);
            ProcAffinityLabel.Name = "ProcAffinityLabel";
            ProcAffinityLabel.Size = new System.Drawing.Size(146, 13);
            ProcAffinityLabel.TabIndex = 17;
            ProcAffinityLabel.Text = "Соответствие процессоров";
            // 
            // ServerPathLabel
            // 
            ServerPathLabel.AutoSize = true;
            ServerPathLabel.Location = new System.Drawing.Point(2, 9);
            ServerPathLabel.Name = "ServerPathLabel";
            ServerPathLabel.Size = new System.Drawing.Size(108, 13);
            ServerPathLabel.TabIndex = 36;
            ServerPathLabel.Text = "Исполняемый файл";
            // 
            // ProcessorAffinityNum
            // 
            ProcessorAffinityNum.Location = new System.Drawing.Point(483, 7);
            ProcessorAffinityNum.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            ProcessorAffinityNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            ProcessorAffinityNum.Name = "ProcessorAffinityNum";
            ProcessorAffinityNum.Size = new System.Drawing.Size(64, 20);
            ProcessorAffinityNum.TabIndex = 26;
            ProcessorAffinityNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            ProcessorAffinityNum.ValueChanged += new System.EventHandler(ProcessorAffinityNum_ValueChanged);
            // 
            // FsLtxConfigLabel
            // 
            FsLtxConfigLabel.AutoSize = true;
            FsLtxConfigLabel.Location = new System.Drawing.Point(2, 37);
            FsLtxConfigLabel.Name = "FsLtxConfigLabel";
            FsLtxConfigLabel.Size = new System.Drawing.Size(81, 13);
            FsLtxConfigLabel.TabIndex = 35;
            FsLtxConfigLabel.Text = "Конфиг FSLTX";
            // 
            // SetFSLTXButton
            // 
            SetFSLTXButton.Location = new System.Drawing.Point(305, 33);
            SetFSLTXButton.Name = "SetFSLTXButton";
            SetFSLTXButton.Size = new System.Drawing.Size(24, 22);
            SetFSLTXButton.TabIndex = 34;
            SetFSLTXButton.Text = "...";
            SetFSLTXButton.UseVisualStyleBackColor = true;
            SetFSLTXButton.Click += new System.EventHandler(SetFSLTXButton_Click);
            // 
            // MoveMapDownButton
            // 
            MoveMapDownButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            MoveMapDownButton.Image = Properties.Resources.down;
            MoveMapDownButton.Location = new System.Drawing.Point(463, 183);
            MoveMapDownButton.Name = "MoveMapDownButton";
            MoveMapDownButton.Size = new System.Drawing.Size(28, 28);
            MoveMapDownButton.TabIndex = 25;
            MoveMapDownButton.UseVisualStyleBackColor = true;
            MoveMapDownButton.Click += new System.EventHandler(MoveMapDownButton_Click);
            // 
            // MoveMapUpButton
            // 
            MoveMapUpButton.Font = new System.Drawing.Font("Wingdings 3", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            MoveMapUpButton.Image = Properties.Resources.up;
            MoveMapUpButton.Location = new System.Drawing.Point(463, 147);
            MoveMapUpButton.Name = "MoveMapUpButton";
            MoveMapUpButton.Size = new System.Drawing.Size(28, 28);
            MoveMapUpButton.TabIndex = 24;
            MoveMapUpButton.UseVisualStyleBackColor = true;
            MoveMapUpButton.Click += new System.EventHandler(MoveMapUpButton_Click);
            // 
            // RemoveMapButton
            // 
            RemoveMapButton.Image = Properties.Resources.left;
            RemoveMapButton.Location = new System.Drawing.Point(463, 111);
            RemoveMapButton.Name = "RemoveMapButton";
            RemoveMapButton.Size = new System.Drawing.Size(28, 28);
            RemoveMapButton.TabIndex = 23;
            RemoveMapButton.UseVisualStyleBackColor = true;
            RemoveMapButton.Click += new System.EventHandler(RemoveMapButton_Click);
            // 
            // AddMapButton
            // 
            AddMapButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            AddMapButton.FlatAppearance.BorderSize = 0;
            AddMapButton.ForeColor = System.Drawing.SystemColors.ControlText;
            AddMapButton.Image = Properties.Resources.right;
            AddMapButton.Location = new System.Drawing.Point(463, 75);
            AddMapButton.Name = "AddMapButton";
            AddMapButton.Size = new System.Drawing.Size(28, 28);
            AddMapButton.TabIndex = 22;
            AddMapButton.UseVisualStyleBackColor = true;
            AddMapButton.Click += new System.EventHandler(AddMapButton_Click);
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Location = new System.Drawing.Point(492, 61);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(100, 13);
            label25.TabIndex = 21;
            label25.Text = "Выбранные карты";
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Location = new System.Drawing.Point(331, 61);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(98, 13);
            label24.TabIndex = 16;
            label24.Text = "Доступные карты";
            // 
            // AvailableMapsListBox
            // 
            AvailableMapsListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            AvailableMapsListBox.FormattingEnabled = true;
            AvailableMapsListBox.Location = new System.Drawing.Point(334, 76);
            AvailableMapsListBox.Name = "AvailableMapsListBox";
            AvailableMapsListBox.Size = new System.Drawing.Size(125, 132);
            AvailableMapsListBox.TabIndex = 20;
            AvailableMapsListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(AvailableMapsListBox_MouseDoubleClick);
            // 
            // SelectedMapsListBox
            // 
            SelectedMapsListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            SelectedMapsListBox.FormattingEnabled = true;
            SelectedMapsListBox.Location = new System.Drawing.Point(495, 76);
            SelectedMapsListBox.Name = "SelectedMapsListBox";
            SelectedMapsListBox.Size = new System.Drawing.Size(125, 132);
            SelectedMapsListBox.TabIndex = 19;
            SelectedMapsListBox.DoubleClick += new System.EventHandler(SelectedMapsListBox_DoubleClick);
            // 
            // GameModeLabel
            // 
            GameModeLabel.AutoSize = true;
            GameModeLabel.Location = new System.Drawing.Point(3, 164);
            GameModeLabel.Name = "GameModeLabel";
            GameModeLabel.Size = new System.Drawing.Size(42, 13);
            GameModeLabel.TabIndex = 16;
            GameModeLabel.Text = "Режим";
            // 
            // GameModeCBox
            // 
            GameModeCBox.CausesValidation = false;
            GameModeCBox.FormattingEnabled = true;
            GameModeCBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            GameModeCBox.Items.AddRange(new object[] {
            "Все против всех",
            "Команда против команды",
            "Охота за артефактом",
            "Захват артефакта"});
            GameModeCBox.Location = new System.Drawing.Point(90, 161);
            GameModeCBox.Name = "GameModeCBox";
            GameModeCBox.Size = new System.Drawing.Size(238, 21);
            GameModeCBox.TabIndex = 15;
            GameModeCBox.Text = "Команда против команды";
            GameModeCBox.TextChanged += new System.EventHandler(GameModeCBox_TextChanged);
            // 
            // MaxplayersLabel
            // 
            MaxplayersLabel.AutoSize = true;
            MaxplayersLabel.Location = new System.Drawing.Point(3, 190);
            MaxplayersLabel.Name = "MaxplayersLabel";
            MaxplayersLabel.Size = new System.Drawing.Size(81, 13);
            MaxplayersLabel.TabIndex = 12;
            MaxplayersLabel.Text = "Макс. игроков";
            // 
            // PswLabel
            // 
            PswLabel.AutoSize = true;
            PswLabel.Location = new System.Drawing.Point(3, 138);
            PswLabel.Name = "PswLabel";
            PswLabel.Size = new System.Drawing.Size(45, 13);
            PswLabel.TabIndex = 14;
            PswLabel.Text = "Пароль";
            // 
            // MaxPlayersNum
            // 
            MaxPlayersNum.Location = new System.Drawing.Point(90, 188);
            MaxPlayersNum.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            MaxPlayersNum.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            MaxPlayersNum.Name = "MaxPlayersNum";
            MaxPlayersNum.Size = new System.Drawing.Size(34, 20);
            MaxPlayersNum.TabIndex = 11;
            MaxPlayersNum.Value = new decimal(new int[] {
            32,
            0,
            0,
            0});
            MaxPlayersNum.ValueChanged += new System.EventHandler(MaxPlayersNum_ValueChanged);
            // 
            // ServerNameLabel
            // 
            ServerNameLabel.AutoSize = true;
            ServerNameLabel.Location = new System.Drawing.Point(3, 112);
            ServerNameLabel.Name = "ServerNameLabel";
            ServerNameLabel.Size = new System.Drawing.Size(74, 13);
            ServerNameLabel.TabIndex = 12;
            ServerNameLabel.Text = "Имя сервера";
            // 
            // tabServerSettings
            // 
            tabServerSettings.Controls.Add(tabPage1);
            tabServerSettings.Controls.Add(tabPage2);
            tabServerSettings.Controls.Add(tabPage3);
            tabServerSettings.Controls.Add(tabPage4);
            tabServerSettings.ItemSize = new System.Drawing.Size(47, 18);
            tabServerSettings.Location = new System.Drawing.Point(4, 242);
            tabServerSettings.Name = "tabServerSettings";
            tabServerSettings.SelectedIndex = 0;
            tabServerSettings.Size = new System.Drawing.Size(634, 242);
            tabServerSettings.TabIndex = 13;
            tabServerSettings.SelectedIndexChanged += new System.EventHandler(tabServerSettings_SelectedIndexChanged);
            // 
            // ViewLogLinkLabel
            // 
            ViewLogLinkLabel.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(176)))), ((int)(((byte)(25)))));
            ViewLogLinkLabel.AutoSize = true;
            ViewLogLinkLabel.Cursor = System.Windows.Forms.Cursors.Default;
            ViewLogLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            ViewLogLinkLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(176)))), ((int)(((byte)(25)))));
            ViewLogLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            ViewLogLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(176)))), ((int)(((byte)(25)))));
            ViewLogLinkLabel.Location = new System.Drawing.Point(510, 235);
            ViewLogLinkLabel.Name = "ViewLogLinkLabel";
            ViewLogLinkLabel.Size = new System.Drawing.Size(120, 13);
            ViewLogLinkLabel.TabIndex = 43;
            ViewLogLinkLabel.TabStop = true;
            ViewLogLinkLabel.Text = "Просмотр событий";
            ViewLogLinkLabel.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(176)))), ((int)(((byte)(25)))));
            ViewLogLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(ViewLogLinkLabel_LinkClicked);
            // 
            // Main
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(640, 509);
            Controls.Add(ViewLogLinkLabel);
            Controls.Add(tabServerSettings);
            Controls.Add(label1);
            Controls.Add(StatsBar);
            Controls.Add(ServerArgsTextBox);
            Controls.Add(ServerListBox);
            Controls.Add(label2);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Menu = MainMenu;
            Name = "Main";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "xrServerManager";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(Main_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(ServerListBox)).EndInit();
            StatsBar.ResumeLayout(false);
            StatsBar.PerformLayout();
            tabPage4.ResumeLayout(false);
            StatsGroupBox.ResumeLayout(false);
            StatsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(DumpStatsDelta)).EndInit();
            MoneyGroupBox.ResumeLayout(false);
            MoneyGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(StartMoneyMerc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(StartMoneyFreedom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(StartMoneyGeneric)).EndInit();
            SpectratorGroupBox.ResumeLayout(false);
            SpectratorGroupBox.PerformLayout();
            WeaterGroupBox.ResumeLayout(false);
            WeaterGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(TimeOfDayNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(WeatherScaleNum)).EndInit();
            SpawnGroupBox.ResumeLayout(false);
            SpawnGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(ArtefactReturningNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(DmgBlockNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Spawn_TimeNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Spawn_DeltaNum)).EndInit();
            tabPage3.ResumeLayout(false);
            tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(WarmupNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(AnomalyTimeNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(FriendlyFireNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(FraglimitNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(TimelimitNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ArtefactTimeNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ArtefactCountNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ArtefactDeltaNum)).EndInit();
            VoteGroupBox.ResumeLayout(false);
            VoteGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(VoteQuotaNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(VoteTimeNum)).EndInit();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(RadminTable)).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(PortSVNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PortGSNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PortCLNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PendingLimitNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ReconnectTimeNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Con_SpectratorNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(MaxPingLimitNum)).EndInit();
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(ProcessorAffinityNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(MaxPlayersNum)).EndInit();
            tabServerSettings.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView ServerListBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn ServerName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ServerStartTimeStamp;
        private System.Windows.Forms.DataGridViewTextBoxColumn ServerStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn StubColumn;
        private ContextMenu SLCM;
        private MenuItem SLCM_StartServer;
        private MenuItem SLCM_StopServer;
        private MenuItem SLCM_Sep1;
        private MenuItem SLCM_SWChange;
        private MenuItem SLCM_GotoAppData;
        private MenuItem SLCM_Sep2;
        private MenuItem SLCM_DeleteServer;
        private System.Windows.Forms.TextBox ServerArgsTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.StatusStrip StatsBar;
        private System.Windows.Forms.ToolStripStatusLabel TotalMemoryUsing;
        private System.Windows.Forms.ToolStripStatusLabel TotalProcessorUsing;
        private System.Windows.Forms.MainMenu MainMenu;
        private System.Windows.Forms.Label label1;
        private MenuItem Menu_File;
        private MenuItem Menu_New;
        private MenuItem Menu_Save;
        private MenuItem Menu_Sep1;
        private MenuItem Menu_Exit;
        private MenuItem Settings;
        private MenuItem SetAlwaysOnTopButton;
        private MenuItem SetHideMinimizedButton;
        private MenuItem Menu_Options;
        private MenuItem ShowAboutWindowButton;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Button ExtendedSettingsBtn;
        private System.Windows.Forms.GroupBox StatsGroupBox;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.CheckBox ExtendedStats;
        private System.Windows.Forms.NumericUpDown DumpStatsDelta;
        private System.Windows.Forms.GroupBox MoneyGroupBox;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.NumericUpDown StartMoneyMerc;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.NumericUpDown StartMoneyFreedom;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.NumericUpDown StartMoneyGeneric;
        private System.Windows.Forms.GroupBox SpectratorGroupBox;
        private System.Windows.Forms.CheckBox SpectratorFreeLookCB;
        private System.Windows.Forms.CheckBox SpectratorLookAtCB;
        private System.Windows.Forms.CheckBox SpectratorFirstEyeCB;
        private System.Windows.Forms.CheckBox SpectratorFreeFlyCB;
        private System.Windows.Forms.CheckBox SpectratorTeamCameraCB;
        private System.Windows.Forms.GroupBox WeaterGroupBox;
        private System.Windows.Forms.NumericUpDown TimeOfDayNum;
        private System.Windows.Forms.NumericUpDown WeatherScaleNum;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.GroupBox SpawnGroupBox;
        private System.Windows.Forms.Label Spawn_Time_Label;
        private System.Windows.Forms.NumericUpDown ArtefactReturningNum;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.CheckBox ArtefactActivatedRetCB;
        private System.Windows.Forms.CheckBox DmgBLockIndicatorCB;
        private System.Windows.Forms.NumericUpDown DmgBlockNum;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.NumericUpDown Spawn_TimeNum;
        private System.Windows.Forms.NumericUpDown Spawn_DeltaNum;
        private System.Windows.Forms.RadioButton Spawn_CaptureRadio;
        private System.Windows.Forms.RadioButton Spawn_DeltaRadio;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label WarmUpLabel;
        private System.Windows.Forms.NumericUpDown WarmupNum;
        private System.Windows.Forms.NumericUpDown AnomalyTimeNum;
        private System.Windows.Forms.Label AnomalyTimeLabel;
        private System.Windows.Forms.NumericUpDown FriendlyFireNum;
        private System.Windows.Forms.NumericUpDown FraglimitNum;
        private System.Windows.Forms.NumericUpDown TimelimitNum;
        private System.Windows.Forms.NumericUpDown ArtefactTimeNum;
        private System.Windows.Forms.NumericUpDown ArtefactCountNum;
        private System.Windows.Forms.NumericUpDown ArtefactDeltaNum;
        private System.Windows.Forms.Label ArtDeltaLabel;
        private System.Windows.Forms.Label ArtCountLabel;
        private System.Windows.Forms.Label ArtTimeLabel;
        private System.Windows.Forms.Label TimeLimLabel;
        private System.Windows.Forms.Label FragLimLabel;
        private System.Windows.Forms.Label FriendlyFireLabel;
        private System.Windows.Forms.CheckBox AnomalyEnabledCB;
        private System.Windows.Forms.CheckBox FriendlyNamesCB;
        private System.Windows.Forms.CheckBox FriendlyIndicatorsCB;
        private System.Windows.Forms.CheckBox ASwapCB;
        private System.Windows.Forms.CheckBox ABalanceCB;
        private System.Windows.Forms.GroupBox VoteGroupBox;
        private System.Windows.Forms.CheckBox VoteParticipantsCB;
        private System.Windows.Forms.Label VoteQuotaLabel;
        private System.Windows.Forms.NumericUpDown VoteQuotaNum;
        private System.Windows.Forms.Label VoteTimeLabel;
        private System.Windows.Forms.CheckBox VoteChangeGameTypeCB;
        private System.Windows.Forms.NumericUpDown VoteTimeNum;
        private System.Windows.Forms.CheckBox VoteChangeMapCB;
        private System.Windows.Forms.CheckBox VoteBanCB;
        private System.Windows.Forms.CheckBox VoteKickCB;
        private System.Windows.Forms.CheckBox VoteWeatherCB;
        private System.Windows.Forms.CheckBox VoteFastRestartCB;
        private System.Windows.Forms.CheckBox VoteRestartCB;
        private System.Windows.Forms.CheckBox AllowVoteCB;
        private System.Windows.Forms.CheckBox PDAHuntCB;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView RadminTable;
        private System.Windows.Forms.DataGridViewCheckBoxColumn RadminTable_Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn RadminTable_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn RadminTable_Password;
        private ContextMenu RadminTableContextMenu;
        private MenuItem RTCM_Add;
        private MenuItem RTCM_Delete;
        private System.Windows.Forms.TextBox ClientIPBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label PortSetup_hint1_Label;
        private System.Windows.Forms.Label PortSetup_hint2_Label;
        private System.Windows.Forms.Label PortSV_Label;
        private System.Windows.Forms.NumericUpDown PortSVNum;
        private System.Windows.Forms.NumericUpDown PortGSNum;
        private System.Windows.Forms.NumericUpDown PortCLNum;
        private System.Windows.Forms.Label PortGS_Label;
        private System.Windows.Forms.Label PortCL_Label;
        private System.Windows.Forms.Label PendingLimLabel;
        private System.Windows.Forms.NumericUpDown PendingLimitNum;
        private System.Windows.Forms.Label ReconnectTimeLabel;
        private System.Windows.Forms.NumericUpDown ReconnectTimeNum;
        private System.Windows.Forms.Label ClientIpLabel;
        private System.Windows.Forms.TextBox AdminNameBox;
        private System.Windows.Forms.CheckBox Con_SpectratorCB;
        private System.Windows.Forms.Label AdminNameLabel;
        private System.Windows.Forms.NumericUpDown Con_SpectratorNum;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown MaxPingLimitNum;
        private System.Windows.Forms.CheckBox BattlEyeCB;
        private System.Windows.Forms.CheckBox PublicServerCB;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.LinkLabel ControllerOptionsBtn;
        private System.Windows.Forms.Button SetControllerPathButton;
        private System.Windows.Forms.CheckBox UseControllerCBox;
        private System.Windows.Forms.TextBox ControllerPathTextBox;
        private System.Windows.Forms.Button SetServerPathButton;
        private System.Windows.Forms.TextBox ServerPathTextBox;
        private System.Windows.Forms.TextBox FSLTXTextBox;
        private System.Windows.Forms.Button SetProcessorAffinityButton;
        private System.Windows.Forms.Label PriorityLabel;
        private System.Windows.Forms.TextBox ServerPasswordBox;
        private System.Windows.Forms.ComboBox PriorityCBox;
        private System.Windows.Forms.TextBox ServerNameBox;
        private System.Windows.Forms.Label ProcAffinityLabel;
        private System.Windows.Forms.Label ServerPathLabel;
        private System.Windows.Forms.NumericUpDown ProcessorAffinityNum;
        private System.Windows.Forms.Label FsLtxConfigLabel;
        private System.Windows.Forms.Button SetFSLTXButton;
        private System.Windows.Forms.Button MoveMapDownButton;
        private System.Windows.Forms.Button MoveMapUpButton;
        private System.Windows.Forms.Button RemoveMapButton;
        private System.Windows.Forms.Button AddMapButton;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ListBox AvailableMapsListBox;
        private System.Windows.Forms.ListBox SelectedMapsListBox;
        private System.Windows.Forms.Label GameModeLabel;
        private System.Windows.Forms.ComboBox GameModeCBox;
        private System.Windows.Forms.Label MaxplayersLabel;
        private System.Windows.Forms.Label PswLabel;
        private System.Windows.Forms.NumericUpDown MaxPlayersNum;
        private System.Windows.Forms.Label ServerNameLabel;
        private TabControl tabServerSettings;
        private System.Windows.Forms.LinkLabel ViewLogLinkLabel;
    }
}
