/*
 * Manages the form's list of game servers: each server is one grid row, and its settings live in
 * many parallel lists indexed by that row's position, so adding and deleting change every list
 * together. Path handlers check a chosen executable, classify it as soc, cs or cop, and adjust its
 * -fsltx argument and controller path to match. Starting a server hands its row to a background
 * thread, which reruns the process after crashes until a stop is requested or the crash limit
 * trips. Rows can shift, so each thread holds a stable key from ServerKeys and maps it back to a
 * row through CTableID.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Linq;

#endregion

namespace xrServerManager
{
    public partial class Main : Form
    {
        /// <summary>
        /// Callback signature used with EnumDesktopWindows: it is called once per top-level window
        /// with that window's handle, and returning true keeps the enumeration going.
        /// </summary>
        private delegate bool EnumDesktopWindowsProc(IntPtr hWnd, IntPtr lParam);

        /// <summary>
        /// Appends a new server with default settings. Every parallel list gets exactly one entry
        /// here, so the new server's data sits at index ServersCount - 1 in each of them; a list
        /// left out would put every later server's data one position off.
        /// </summary>
        private void Menu_New_Click(object sender, EventArgs e)
        {
            int udpPortServer = -1;
            int udpPortServer1 = -1;
            int tcpPortClient = -1;

            // ServersCount is raised first because the key and list positions below are all
            // derived from ServersCount - 1; for the first server that is position 0.
            ServersCount++;
            // ServerKeys maps the row position to a stable key that does not change when rows before it
            // are deleted. The running server threads use this key to find their row again.
            ServerKeys.Add(ServersCount - 1, GetNewKey());
            // The CServer is built with the same stable key, which ties it to this server even
            // after earlier rows are deleted.
            Server.Add(new CServer(this, ServerKeys[ServersCount - 1]));
            // No process yet; the host threads' stop code checks this entry for null before trying
            // to kill anything.
            xrServers.Add(null);
            ServerPathes.Add("");
            // Port placeholders are set to -1. The fsgame file name is suffixed with the
            // zero-based id, for example fsgame_s0.ltx for the first server, or with the next
            // number that no other server's fsgame file has (after a delete).
            int FsLtxNumber = ServersCount - 1;
            while (ServerArgs.Exists(Args => Args.Contains("fsgame_s" + FsLtxNumber + ".ltx"))) FsLtxNumber++;
            // The fsgame path is written with a leading ..\ prefix; ServerPathTextBox_Leave strips
            // those three characters for a soc server and adds them back for cs or cop. Example:
            // after deleting the middle one of three servers, fsgame_s0 and fsgame_s2 remain, so a
            // new server starts its search at 2, finds it taken and uses fsgame_s3.
            ServerArgs.Add("-i -nosound -$sv_status -fsltx ..\\fsgame_s" + FsLtxNumber.ToString() +
                ".ltx -start server(mp_military_1/tdm/public=1/hname=New server/maxplayers=32/battleye=1/spectr=0/portgs=" 
                + udpPortServer + "/portsv=" + udpPortServer1 + ") client(localhost/portcl=" + tcpPortClient + "/name=ServerAdmin)");
            ServerUsesController.Add(false);
            ControllerPathes.Add("");
            ServerPriorities.Add(3);
            ServerCPUAffinities.Add(DefaultAffinity);
            ServerStartTimeStamps.Add("N/A");
            ServerTypes.Add("");
            // ServerStatuses false marks the server as not running, while ServerStatusQueues true
            // is the run flag that a host thread's loop keeps reading and that a stop request
            // clears.
            ServerStatuses.Add(false);
            ServerStatusQueues.Add(true);
            // The same flag is set again whenever the server path changes in
            // ServerPathTextBox_Leave.
            MapNamesNeedsUpdate.Add(true);
            ServerMaps.Add("");
            ServerMapLists.Add("");
            // Each server gets its own copy of NullArrayList, so editing one server's config list
            // leaves the template and the other servers unchanged.
            ServerConfigs.Add(new List<string>(NullArrayList));
            ServerCpuUsages.Add(new CpuUsage());
            // Runs only after all lists have grown, so each capacity matches the new count.
            TrimListsCapacity();

            // Cells are name, start time and status, the same columns that SetStartTimeStamp (cell
            // 1) and SetStatus (cell 2) write later; the status text is the stopped text SetStatus
            // also uses.
            string[] x = new string[] { "New server", "N/A", "Остановлен"};

            // Adding the row raises the grid's RowsAdded event.
            ServerListBox.Rows.Add(x);

            // The logged id is the row position, which can change after later deletions, unlike
            // this server's ServerKeys value.
            AddNewEvent("New server (name : \"New server\", id : " + (ServersCount - 1).ToString() + ") added.");
            // Switches to the first settings tab and refreshes the editors for the current row.
            tabServerSettings.SelectTab(0);
            ServerListBox_CellEnter(null, null);
        }

        /// <summary>
        /// Shrinks the capacity of each per-server list to its count, dropping spare storage after
        /// an add or a delete. Setting Capacity below Count would throw, so it is only ever set
        /// equal to Count.
        /// </summary>
        public void TrimListsCapacity()
        {
            xrServers.Capacity = xrServers.Count;
            ServerPathes.Capacity = ServerPathes.Count;
            ServerArgs.Capacity = ServerArgs.Count;
            ServerUsesController.Capacity = ServerUsesController.Count;
            ControllerPathes.Capacity = ControllerPathes.Count;
            ServerPriorities.Capacity = ServerPriorities.Count;
            ServerCPUAffinities.Capacity = ServerCPUAffinities.Count;
            ServerStartTimeStamps.Capacity = ServerStartTimeStamps.Count;
            ServerTypes.Capacity = ServerTypes.Count;
            ServerStatuses.Capacity = ServerStatuses.Count;
            ServerStatusQueues.Capacity = ServerStatusQueues.Count;
            MapNamesNeedsUpdate.Capacity = MapNamesNeedsUpdate.Count;
            ServerMaps.Capacity = ServerMaps.Count;
            ServerMapLists.Capacity = ServerMapLists.Count;
            ServerConfigs.Capacity = ServerConfigs.Count;
            ServerCpuUsages.Capacity = ServerCpuUsages.Count;
        }

        /// <summary>
        /// Selects the last grid row, which right after Rows.Add is the row just added, then
        /// reloads the editors for it.
        /// </summary>
        private void ServerListBox_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            ServerListBox.Rows[ServerListBox.Rows.Count - 1].Selected = true;
            ServerListBox_CellEnter(null, null);
        }

        /// <summary>
        /// Lets the user pick a server executable for the current row. Only files that
        /// GetServerType classifies are put into the text box; for any other file an error is shown
        /// and the box keeps its text. ServerPathTextBox_Leave then runs in every case, including
        /// after Cancel, and does the storing and the checks.
        /// </summary>
        private void SetServerPath_Click(object sender, EventArgs e)
        {
            if (ServersCount == 0) return;

            int localServerIndex = GetServerIndex();

            // Records the stored path before the dialog opens; ServerPathTextBox_Leave captures it
            // again when it runs.
            PrevBinPathValue = ServerPathes[localServerIndex];            
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Приложения|*.exe";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // Forward slashes become backslashes because GetServerType and
                    // GetWorkingDirectory only look for '\' separators.
                    String bin = ofd.FileName.Replace('/', '\\');

                    switch (GetServerType(bin))
                    {
                        case "soc":
                            ServerPathTextBox.Text = bin;
                            break;

                        case "cs":
                            ServerPathTextBox.Text = bin;
                            break;

                        case "cop":
                            ServerPathTextBox.Text = bin;
                            break;

                        case "":
                            System.Windows.Forms.MessageBox.Show("Выбранный файл не является исполняемым файлом выделенного сервера.", "xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            break;
                    }
                }
            }

            ServerPathTextBox_Leave(null, null);

            GC.Collect();
        }

        /// <summary>
        /// Picks a controller executable; the location check and the storing happen in
        /// ControllerPathTextBox_Leave, which runs even when the dialog is cancelled.
        /// </summary>
        private void SetControllerPathButton_Click(object sender, EventArgs e)
        {
            if (ServersCount == 0) return;

            PrevControllerPathValue = ControllerPathTextBox.Text;
            GetServerIndex();

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Приложения|*.exe";
                if (ofd.ShowDialog() == DialogResult.OK)
                    ControllerPathTextBox.Text = ofd.FileName.Replace('/', '\\');
            }

            ControllerPathTextBox_Leave(null, null);
        }

        /// <summary>
        /// Remembers the text on entry so ControllerPathTextBox_Leave can restore it when a new
        /// path fails the location check.
        /// </summary>
        private void ControllerPathTextBox_Enter(object sender, EventArgs e)
        {
            PrevControllerPathValue = ControllerPathTextBox.Text;
        }

        /// <summary>
        /// Validates and stores the controller path for the current row. An empty box returns at
        /// once and leaves ControllerPathes unchanged. An existing file in the wrong folder is
        /// replaced by the previous text, and that previous text is what gets stored. A missing
        /// file clears the box without touching ControllerPathes.
        /// </summary>
        private void ControllerPathTextBox_Leave(object sender, EventArgs e)
        {
            if (ControllerPathTextBox.Text.Trim() == "")
                return;

            int localServerIndex = GetServerIndex();

            if (File.Exists(ControllerPathTextBox.Text))
            {
                // fi stays null when no server path is stored, and that makes the check below
                // reject any controller.
                FileInfo fi = ServerPathes[localServerIndex] == "" ? null : new FileInfo(ServerPathes[localServerIndex]);
                // The controller must sit in the parent folder of the server's folder. For
                // example, a server at X\dedicated\xrEngine.exe requires the controller in X.
                // Without a server path no controller can be used yet.
                if ((ControllerPathTextBox.Text != "")
                    && (fi == null || new FileInfo(ControllerPathTextBox.Text).DirectoryName != Directory.GetParent(fi.DirectoryName).FullName))
                {
                    System.Windows.Forms.MessageBox.Show("Выбранный исполняемый файл STALKER-CONTROLLER не может использоваться для запуска выделенного сервера.", "xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    ControllerPathTextBox.Text = PrevControllerPathValue;
                }
                fi = null;
                ControllerPathes[localServerIndex] = ControllerPathTextBox.Text;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Выбранный файл не найден.", "xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                ControllerPathTextBox.Text = "";
            }
        }
        /// <summary>
        /// Classifies a server executable by its path and version info, matching names
        /// case-insensitively through ToLower. xr_3da.exe under a dedicated folder is soc.
        /// xrEngine.exe under dedicated is cop when its product version starts with 1.6, cs when it
        /// has no product version, and "" for any other version. A missing file or any other name
        /// also gives "".
        /// </summary>
        private string GetServerType(string ServerPath)
        {
            if (File.Exists(ServerPath))
            {
                if (ServerPath.ToLower().EndsWith(@"\dedicated\xr_3da.exe"))
                    return "soc";
                if (ServerPath.ToLower().EndsWith(@"\dedicated\xrengine.exe"))
                {
                    FileVersionInfo FVI = FileVersionInfo.GetVersionInfo(ServerPath);
                    if (FVI.ProductVersion != null)
                    {
                        if (FVI.ProductVersion.StartsWith("1.6"))
                        {
                            FVI = null;
                            return "cop";
                        }
                    }
                    else
                    {
                        FVI = null;
                        return "cs";
                    }
                }
                return "";
            }
            return "";
        }

        /// <summary>
        /// Commits ServerPathTextBox to the current row. A file of a known type is stored together
        /// with its type; if the path actually changed, the maps, game modes and editors are
        /// refreshed and the -fsltx argument is adjusted. After that, a missing fsgame file is
        /// created, a controller outside the server's parent folder is dropped, and if no maps are
        /// selected the first available map is added.
        /// </summary>
        private void ServerPathTextBox_Leave(object sender, EventArgs e)
        {
            // The wait cursor stays on until the end of the method, across the refreshes and the
            // file creation below.
            Application.UseWaitCursor = true;

            int localServerIndex = GetServerIndex();

            // Captured before any change so each case can tell whether the stored path really
            // changed; leaving the box with the same path skips the refresh work.
            PrevBinPathValue = ServerPathes[localServerIndex];

            if (File.Exists(ServerPathTextBox.Text))
            {
                switch (GetServerType(ServerPathTextBox.Text))
                {
                    case "soc":
                        ServerPathes[localServerIndex] = ServerPathTextBox.Text;
                        ServerTypes[localServerIndex] = "soc";
                        if (PrevBinPathValue != ServerPathes[localServerIndex])
                        {
                            MapNamesNeedsUpdate[localServerIndex] = true;
                            RefreshServerMaps();
                            RefreshGameModes();
                            ServerListBox_CellEnter(null, null);

                            String fsfile = GetFsLtxFileName(localServerIndex);
                            // Acts only when the argument holds the ..\ form for this server's
                            // fsgame file, so running it again makes no further change.
                            if (ServerArgs[localServerIndex].Contains("-fsltx " + @"..\" + fsfile))
                            {
                                // Removes the 3 characters after the 7-character "-fsltx ", which
                                // are the ..\ prefix: "-fsltx ..\fsgame_s0.ltx" becomes "-fsltx
                                // fsgame_s0.ltx". The argument box is then updated to show the new
                                // text.
                                ServerArgs[localServerIndex] = ServerArgs[localServerIndex].Remove(ServerArgs[localServerIndex].IndexOf("-fsltx " + @"..\" + fsfile) + 7, 3);
                                ServerArgsTextBox.Text = ServerArgs[localServerIndex];
                            }
                        }
                        break;

                    case "cs":
                        ServerPathes[localServerIndex] = ServerPathTextBox.Text;
                        ServerTypes[localServerIndex] = "cs";
                        if (PrevBinPathValue != ServerPathes[localServerIndex])
                        {
                            MapNamesNeedsUpdate[localServerIndex] = true;
                            RefreshServerMaps();
                            RefreshGameModes();
                            ServerListBox_CellEnter(null, null);

                            String fsfile = GetFsLtxFileName(localServerIndex);
                            // Contains matches only the form without the prefix, because "-fsltx
                            // ..\fsgame" does not contain "-fsltx fsgame", so an argument that
                            // already has the prefix is left alone.
                            if (ServerArgs[localServerIndex].Contains("-fsltx " + fsfile))
                            {
                                // Inserts ..\ right after "-fsltx ", the reverse of the soc case:
                                // "-fsltx fsgame_s0.ltx" becomes "-fsltx ..\fsgame_s0.ltx".
                                ServerArgs[localServerIndex] = ServerArgs[localServerIndex].Insert(ServerArgs[localServerIndex].IndexOf("-fsltx " + fsfile) + 7, @"..\");
                                ServerArgsTextBox.Text = ServerArgs[localServerIndex];
                            }
                        }
                        break;

                    case "cop":
                        ServerPathes[localServerIndex] = ServerPathTextBox.Text;
                        ServerTypes[localServerIndex] = "cop";
                        if (PrevBinPathValue != ServerPathes[localServerIndex])
                        {
                            MapNamesNeedsUpdate[localServerIndex] = true;
                            RefreshServerMaps();
                            RefreshGameModes();
                            ServerListBox_CellEnter(null, null);

                            String fsfile = GetFsLtxFileName(localServerIndex);
                            if (ServerArgs[localServerIndex].Contains("-fsltx " + fsfile))
                            {
                                // cop gets the same ..\ prefix as cs.
                                ServerArgs[localServerIndex] = ServerArgs[localServerIndex].Insert(ServerArgs[localServerIndex].IndexOf("-fsltx " + fsfile) + 7, @"..\");
                                ServerArgsTextBox.Text = ServerArgs[localServerIndex];
                            }
                        }
                        break;

                    case "":
                        // This case occurs only for an existing file that GetServerType doesn't
                        // recognise; the box is cleared, but ServerPathes keeps its old value.
                        System.Windows.Forms.MessageBox.Show("Исполняемый файл выделенного сервера не найден.", "xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        ServerPathTextBox.Text = "";
                        break;
                }

                // This also runs after the "" case, using the previously stored path. The fsgame
                // file name comes from FSLTXTextBox and the folder from GetRootFolder. CreateFsLtx
                // is called only when the file is missing, so this step never overwrites an
                // existing file.
                String ffn = GetRootFolder(ServerPathes[localServerIndex]) + @"\" + FSLTXTextBox.Text;
                if (!File.Exists(ffn))
                {
                    CreateFsLtx(localServerIndex);
                    AddNewEvent("FS-Ltx config [" + ffn + "] successfully created.");
                }
            }
            else
                if (ServerPathTextBox.Text.Trim() != "")
                {
                    // A non-blank path to a missing file is rejected and cleared; a blank box is
                    // accepted silently and leaves ServerPathes as it was.
                    System.Windows.Forms.MessageBox.Show("Не указан путь к исполняемому файлу выделенного сервера.", "xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    ServerPathTextBox.Text = "";
                }

            // Tests the stored path, not the text box, so a server that already had a valid path
            // still gets these follow-up checks after a rejected entry.
            if (File.Exists(ServerPathes[localServerIndex]))
            {
                FileInfo fi = new FileInfo(ServerPathes[localServerIndex]);
                // This is a substring test: the controller's full path only has to contain the
                // server's parent folder, so a controller in a subfolder of that folder also
                // passes, unlike the exact folder match in ControllerPathTextBox_Leave. A
                // controller that fails is cleared from the box and the list, and the
                // use-controller box is unchecked.
                if ((ControllerPathTextBox.Text != "")
                    && (!new FileInfo(ControllerPathTextBox.Text).FullName.Contains(Directory.GetParent(fi.DirectoryName).FullName)))
                {
                    ControllerPathTextBox.Text = "";
                    ControllerPathes[localServerIndex] = "";
                    UseControllerCBox.Checked = false;
                }
                fi = null;
                // Runs the Add button's handler with the first available map selected and then
                // deselects it, so a server without selected maps gets one whenever any map is
                // available.
                if (SelectedMapsListBox.Items.Count == 0 && AvailableMapsListBox.Items.Count > 0)
                {
                    AvailableMapsListBox.SetSelected(0, true);
                    AddMapButton_Click(null, null);
                    AvailableMapsListBox.SetSelected(0, false);
                }
            }
            Application.UseWaitCursor = false;
            GC.Collect();
        }
        /// <summary>
        /// Reads the type of the executable in ServerPathTextBox into ServerPathes and ServerTypes
        /// for the current row. It uses the same classification as ServerPathTextBox_Leave but
        /// refreshes no maps, arguments or controller; unlike that method, a whitespace-only box
        /// here shows the error.
        /// </summary>
        private void RefreshServerTypes()
        {
            int localServerIndex = GetServerIndex();
            if (File.Exists(ServerPathTextBox.Text))
            {
                switch (GetServerType(ServerPathTextBox.Text))
                {
                    case "soc":
                        ServerPathes[localServerIndex] = ServerPathTextBox.Text;
                        ServerTypes[localServerIndex] = "soc";
                        break;

                    case "cs":
                        ServerPathes[localServerIndex] = ServerPathTextBox.Text;
                        ServerTypes[localServerIndex] = "cs";
                        break;

                    case "cop":
                        ServerPathes[localServerIndex] = ServerPathTextBox.Text;
                        ServerTypes[localServerIndex] = "cop";
                        break;

                    case "":
                        System.Windows.Forms.MessageBox.Show("Исполняемый файл выделенного сервера не найден.", "xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        ServerPathTextBox.Text = "";
                        break;
                }
            }
            else
                if (ServerPathTextBox.Text != "")
                    System.Windows.Forms.MessageBox.Show("Не указан путь к исполняемому файлу выделенного сервера.", "xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

            GC.Collect();
        }

        private void ServerListBox_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            ServerListBox_CellEnter(null, null);
        }

        private void SwitchMainControlsStatus(int Change)
        {
            // Sets the enabled state of the editing controls through Invoke because this is
            // called from the server threads: each thread counts itself in (1) when it starts and
            // out (-1) when it ends, and the controls are enabled while no server runs.
            this.Invoke(new Action(() =>
            {
                // RunningHosts changes only inside Invoke, on the UI thread, so host threads
                // running at once don't race on it. Example: with two servers running the count is
                // 2 and the controls stay disabled; they are enabled again when the second server
                // ends and the count is back to 0.
                RunningHosts += Change;
                bool Status = RunningHosts == 0;
                ServerPathTextBox.Enabled = Status;
                SetServerPathButton.Enabled = Status;
                FSLTXTextBox.Enabled = Status;
                SetFSLTXButton.Enabled = Status;
                UseControllerCBox.Enabled = Status;
                ControllerPathTextBox.Enabled = Status;
                SetControllerPathButton.Enabled = Status;
            }));
        }

        private void SLCM_StartServer_Click(object sender, EventArgs e)
        {
        if (ServerListBox.CurrentRow == null) return;
            // When the admin table tab is open and its edits haven't been committed by leaving it,
            // its leave handler runs first so the config saved below includes those edits.
            if ((tabServerSettings.SelectedTab.Name == "tabPage2") && (!RadminsTableLeft))
                RadminTable_Leave(null, null);
            int localServerIndex = GetServerIndex();

            // A server marked as using a controller but with no controller path has its check box
            // cleared before it starts.
            if (ServerUsesController[localServerIndex] && (ControllerPathes[localServerIndex] == ""))
                UseControllerCBox.Checked = false;

            // Config and map list are both saved before the host thread is created.
            SaveServerConfig(localServerIndex);
            SaveServerMapList(localServerIndex);

            // The thread is handed the row selected now, so a selection change before it runs
            // doesn't start a different server.
            Thread mThread = new System.Threading.Thread(() => StartServerThread(localServerIndex));
            mThread.Start();

            DisallowStartReason = "Запустить";

            // Start is disabled and Stop and window toggling are enabled while the host thread
            // runs; the host methods set them back when their loop ends.
            SLCM_StartServer.Enabled = false;
            SLCM_StopServer.Enabled = true;
            SLCM_SWChange.Enabled = true;
        }

        /// <summary>
        /// Only clears the row's run flag. The host thread reads the flag in its loop condition and
        /// after each crash, then goes on to its stop code.
        /// </summary>
        private void SLCM_StopServer_Click(object sender, EventArgs e)
        {
            if (ServerListBox.CurrentRow != null)
                ServerStatusQueues[GetServerIndex()] = false;
        }

        private void SLCM_SWChange_Click(object sender, EventArgs e)
        {
            int localServerIndex = GetServerIndex();
            // WindowSearchPid and an emptied FoundWindows are set up before _EnumDesktopWindows,
            // so the callback works with this server's process id and fresh results.
            WindowSearchPid = xrServers[localServerIndex].Id;
            FoundWindows.Clear();
            _EnumDesktopWindows(IntPtr.Zero, ServerWindowCallback, IntPtr.Zero);
            // A non-zero main window handle means the server's windows are visible, so they are
            // hidden with SW_HIDE and a copy of the handles is saved in the row's Tag.
            // Otherwise the saved handles are shown again with ShowWindow 5; with none saved
            // (a server that was never hidden here), the windows just found are shown.
            if (xrServers[localServerIndex].MainWindowHandle != IntPtr.Zero)
            {
                // A copy is stored rather than FoundWindows itself, because FoundWindows is
                // cleared at the next toggle of any server.
                ServerListBox.Rows[localServerIndex].Tag = new List<IntPtr>(FoundWindows);
                foreach (IntPtr WHnd in FoundWindows)
                {
                    ShowWindow(WHnd, WinAPI.SW_HIDE);
                }
            }
            else
            {
                foreach (IntPtr WHnd in (List<IntPtr>)ServerListBox.Rows[localServerIndex].Tag ?? FoundWindows)
                {
                    ShowWindow(WHnd, 5);
                }
                // Brings this form back to the front after the server windows are shown.
                Activate();
            }
        }

        private void SLCM_GotoAppData_Click(object sender, EventArgs e)
        {
            // Without a program that opens folders (a desktop's file manager), Start throws.
            try
            {
                // The folder is derived from the current row's fsgame file through GetFsltx and
                // GetAppDataRoot.
                Process.Start("file:\\" + GetAppDataRoot(GetFsltx(GetServerIndex())));
            }
            catch (Exception ex)
            {
                AddNewEvent("! ERROR: Failed to open folder [" + GetAppDataRoot(GetFsltx(GetServerIndex())) + "] : " + ex.Message);
            }
        }

        /// <summary>
        /// Deletes the current server after the user confirms. A running server (ServerStatuses
        /// true) is refused with a message.
        /// </summary>
        private void SLCM_DeleteServer_Click(object sender, EventArgs e)
        {
            if (ServerListBox.CurrentRow == null) return;
            if (ServersCount == 0) return;
            int localServerIndex = GetServerIndex();
            if (ServerStatuses[localServerIndex])
            {
                System.Windows.Forms.MessageBox.Show("Чтобы удалить выбранный сервер, необходимо его остановить.", "xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            if (System.Windows.Forms.MessageBox.Show("Вы действительно хотите удалить выбранный сервер?", "xrServerManager", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                == DialogResult.Yes)
            {
                // Example: with three servers holding keys {0:10, 1:11, 2:12} and row 1 deleted,
                // tempL is [0, 2] and the new map is {0:10, 1:12}.
                List<int> tempL = new List<int>();
                // Rebuilds ServerKeys with positions shifted down past the deleted row. Each remaining
                // server keeps its stable key, so running threads still find it through CTableID.
                for (int Index = 0; Index < ServersCount; Index++)
                    if (Index != localServerIndex)
                        tempL.Add(Index);

                SortedList<int, int> tempSL = new SortedList<int, int>();
                for (int Index = 0; Index < tempL.Count; Index++)
                    tempSL.Add(Index, ServerKeys[ServerKeys.IndexOfKey(tempL[Index])]);

                ServerKeys = tempSL;

                // The name is read before the row is removed, for the log line.
                string currentServerName = ServerListBox.Rows[localServerIndex].Cells[0].Value.ToString();
                ServersCount--;
                ServerListBox.Rows.RemoveAt(localServerIndex);
                xrServers.RemoveAt(localServerIndex);
                Server.RemoveAt(localServerIndex);
                ServerPathes.RemoveAt(localServerIndex);
                ServerArgs.RemoveAt(localServerIndex);
                ServerUsesController.RemoveAt(localServerIndex);
                ControllerPathes.RemoveAt(localServerIndex);
                ServerPriorities.RemoveAt(localServerIndex);
                ServerCPUAffinities.RemoveAt(localServerIndex);
                ServerStartTimeStamps.RemoveAt(localServerIndex);
                ServerTypes.RemoveAt(localServerIndex);
                ServerStatuses.RemoveAt(localServerIndex);
                ServerStatusQueues.RemoveAt(localServerIndex);
                MapNamesNeedsUpdate.RemoveAt(localServerIndex);
                ServerMaps.RemoveAt(localServerIndex);
                ServerMapLists.RemoveAt(localServerIndex);
                ServerConfigs.RemoveAt(localServerIndex);
                ServerCpuUsages.RemoveAt(localServerIndex);
                TrimListsCapacity();
                // The logged id is the position the server had before it was removed.
                AddNewEvent("Server (name : \"" + currentServerName + "\", id : " + localServerIndex.ToString() + ") removed.");
                // Keeps the selection at the same position, which now holds the next server, or
                // moves it to the new last row when the last one was deleted; for example,
                // deleting row 2 of 3 selects row 1.
                if (ServersCount != 0)
                {
                    if (localServerIndex <= ServersCount - 1)
                        ServerListBox.Rows[localServerIndex].Selected = true;
                    else
                        ServerListBox.Rows[ServersCount - 1].Selected = true;
                }
                ServerListBox_CellEnter(null, null);
            }
        }
        private void SelectedMapsListBox_DoubleClick(object sender, EventArgs e)
        {
            RemoveMapButton_Click(sender, e);
        }


        /// <summary>
        /// Adds a line to the event log from any thread. When the log window exists and belongs to
        /// another thread, the call is marshalled to that thread with Invoke and returns after it
        /// has run there. With no log window, or when already on its thread, AddEventInvoke runs
        /// directly on the caller's thread.
        /// </summary>
        public void AddNewEvent(string EventString)
        {
            if (LogWindow != null && !LogWindow.IsDisposed)
                if (LogWindow.InvokeRequired) { LogWindow.Invoke(new AddEventCallback(this.AddEventInvoke), new object[] { EventString }); return; }
            AddEventInvoke(EventString);
        }

        private void AddEventInvoke(string EventString)
        {
            EventLog.Add(EventString);
            RefreshLogBox(EventString);
        }

        /// <summary>
        /// Copies the stored start time of row ID into the grid's second column.
        /// </summary>
        private void SetStartTimeStamp(int ID)
        {
            ServerListBox.Rows[ID].Cells[1].Value = ServerStartTimeStamps[ID];
        }

        /// <summary>
        /// Writes the running or stopped text into the third column, based on ServerStatuses.
        /// </summary>
        private void SetStatus(int ID)
        {
            if (ServerStatuses[ID])
                ServerListBox.Rows[ID].Cells[2].Value = "Работает";
            else ServerListBox.Rows[ID].Cells[2].Value = "Остановлен";
        }

        /// <summary>
        /// Returns a folder derived from a stored path by cutting at backslashes from the end. For
        /// the controller it is the folder that holds the executable. For the server it goes up two
        /// levels: X\dedicated\xrEngine.exe gives X, the same parent folder the controller must sit
        /// in. A server path with one backslash gives the part before it, and a path with no
        /// backslash gives an empty string in either case.
        /// </summary>
        private string GetWorkingDirectory(int ID, bool Controller)
        {
            string s = "";
            if (Controller == true)
            {
                for (int i = ControllerPathes[ID].Length - 1; i >= 0; i--)
                {
                    if (ControllerPathes[ID][i] == '\\')
                    {
                        s = ControllerPathes[ID].Remove(i);
                        return s;
                    }
                }
            }
            else
            {
                // A counts the backslashes found from the end; s is cut again at each one, so
                // after the second cut it has lost both the file name and its folder.
                int A = 0;
                for (int i = ServerPathes[ID].Length - 1; i >= 0; i--)
                {
                    if (ServerPathes[ID][i] == '\\')
                    {
                        s = ServerPathes[ID].Remove(i);
                        A++;
                        if (A == 2)
                            return s;
                    }
                }
            }
            return s;
        }

        /// <summary>
        /// Sets the run flag so the host loop's first test passes. A soc server never goes through
        /// the controller: its controller flag is turned off and it is started directly.
        /// </summary>
        private void StartServerThread(int localServerIndex)
        {
            ServerStatusQueues[localServerIndex] = true;
            if (ServerUsesController[localServerIndex])
            {
                if (ServerTypes[localServerIndex] == "soc")
                {
                    ServerUsesController[localServerIndex] = false;
                    StartServer_Host(localServerIndex);
                }
                else
                    StartServerWithController_Host(localServerIndex);
            }
            else
                StartServer_Host(localServerIndex);
        }

        /// <summary>
        /// Example: with ServerKeys {0:10, 1:12}, CTableID(12) finds the value 12 at position 1 and
        /// returns key 1, the server's current row.
        /// </summary>
        internal int CTableID(int CKey)
        {
            // Reverse lookup that returns the current row position of a stable key. If the key has
            // been removed from ServerKeys, IndexOfValue returns -1 and Keys[-1] throws.
            return ServerKeys.Keys[ServerKeys.IndexOfValue(CKey)];
        }

        /// <summary>
        /// Runs one server's start-and-restart loop on a background thread until its run flag is
        /// cleared, then cleans up and resets the row to the stopped state. Every per-server access
        /// goes through CTableID(LKey), so the loop stays on the right row if other rows are
        /// deleted in the meantime.
        /// </summary>
        private void StartServer_Host(int ID)
        {
            SwitchMainControlsStatus(1);
            // LKey is the stable key that ServerKeys holds for this server. ID is only its position at
            // start time, so everything after this line uses LKey and maps it back to the current
            // row.
            int LKey = ServerKeys[ID];

            int rCount = 0;
            // LD holds the durations of recent runs in milliseconds, oldest first; 60 is only the
            // starting capacity, and the Count check below caps the queue at 60 entries.
            Queue<double> LD = new Queue<double>(60);
            DateTime StartTime, EndTime;
            double time = 0;
            while (ServerStatusQueues[CTableID(LKey)])
            {
                // A false result from StartServer is handled as a crash, and the run's start and
                // end times come back through the out parameters.
                if (!StartServer(LKey, out StartTime, out EndTime))
                {
                    // An AutostopCrashLim of 0 or less turns the crash limit off, so crashed runs
                    // are restarted until a stop is requested.
                    if (AutostopCrashLim > 0)
                    {
                        LD.Enqueue((EndTime - StartTime).TotalMilliseconds);

                        // Dropping the oldest run keeps at most 60 entries, so a limit above 60
                        // can never be reached.
                        if (LD.Count > 60)
                        {
                            LD.Dequeue();
                        }

                        // Adds up the run times of the last AutostopCrashLim entries in the
                        // queue, the newest first. rCount stops at the limit, so with a limit of 3
                        // and runs of 10000, 20000 and 25000 ms the sum is 55000, which is under
                        // 60000, and the server is stopped.
                        foreach (double d in LD.Reverse())
                        {
                            if (rCount == AutostopCrashLim)
                            {
                                break;
                            }

                            time += d;
                            rCount++;
                        }

                        // rCount reaches the limit only when the queue holds at least that many
                        // runs, so with a limit of 3 the first two crashes can never stop the
                        // server.
                        if ((time < 60000) && (rCount == AutostopCrashLim))
                        {
                            ServerStatusQueues[CTableID(LKey)] = false;
                            AddNewEvent("Server (name : \"" + ServerListBox.Rows[CTableID(LKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(LKey).ToString() + ") crashed at least " + AutostopCrashLim + " times during last minute and was stopped.");
                        }

                        // Both totals are reset so the next crash is summed from scratch.
                        time = 0;
                        rCount = 0;
                    }
                    // A crashed server is started again after the restart delay.
                    if (ServerStatusQueues[CTableID(LKey)])
                        Thread.Sleep(RestartDelay);
                }
            }
            // Reaches this point after a stop request. If the process is still alive it is killed,
            // and WaitForExit then makes sure ExitTime can be read for the log line.
            // An unlinked server is left running, and a server that never started has no process.
            if (xrServers[CTableID(LKey)] != null && !Server[CTableID(LKey)].Unlinked && !xrServers[CTableID(LKey)].HasExited)
            {
                try
                {
                    xrServers[CTableID(LKey)].Kill();
                }
                catch (Exception e)
                {
                    AddNewEvent("! ERROR: Failed to terminate server (name : \"" + ServerListBox.Rows[CTableID(LKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(LKey).ToString() + ") : " + e.Message);
                }
                xrServers[CTableID(LKey)].WaitForExit();
                // After WaitForExit the process's ExitTime can be read; it is logged as
                // day.month.year hours:minutes:seconds.
                AddNewEvent("Server (name : \"" + ServerListBox.Rows[CTableID(LKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(LKey).ToString() + ") terminated by user at " + xrServers[CTableID(LKey)].ExitTime.ToString("dd.MM.yyyy HH:mm:ss"));
                xrServers[CTableID(LKey)].Dispose();
            }
            // Start is enabled again and Stop and window toggling are disabled, the reverse of
            // SLCM_StartServer_Click.
            SLCM_StartServer.Enabled = true;
            SLCM_StopServer.Enabled = false;
                        SLCM_SWChange.Enabled = false;
            
            // The run flag goes back to true so the row is not left with a pending stop. The row
            // is then marked as stopped, its time stamp is reset to N/A, and both are shown
            // through the refresh calls.
            ServerStatusQueues[CTableID(LKey)] = true;
            Server[CTableID(LKey)].Unlinked = false;
            ServerStatuses[CTableID(LKey)] = false;
            ServerStartTimeStamps[CTableID(LKey)] = "N/A";
            RefreshServerStatus(CTableID(LKey));
            RefreshStartTimeStamp(CTableID(LKey));
            // Last step: counts this host out, which enables the path editors again once no other
            // server is running.
            SwitchMainControlsStatus(-1);
        }

        /// <summary>
        /// Same loop, crash limit and cleanup as StartServer_Host, but each run goes through
        /// StartServerWithController, and the final wait uses WaitForServerExit instead of
        /// Process.WaitForExit.
        /// </summary>
        private void StartServerWithController_Host(int ID)
        {
            SwitchMainControlsStatus(1);
            int LKey = ServerKeys[ID];

            int rCount = 0;
            Queue<double> LD = new Queue<double>(60);
            DateTime StartTime, EndTime;
            double time = 0;
            while (ServerStatusQueues[CTableID(LKey)])
            {
                if (!StartServerWithController(LKey, out StartTime, out EndTime))
                {
                    if (AutostopCrashLim > 0)
                    {
                        LD.Enqueue((EndTime - StartTime).TotalMilliseconds);

                        if (LD.Count > 60)
                        {
                            LD.Dequeue();
                        }

                        // Sums the newest AutostopCrashLim durations, the same way as
                        // StartServer_Host.
                        foreach (double d in LD.Reverse())
                        {
                            if (rCount == AutostopCrashLim)
                            {
                                break;
                            }

                            time += d;
                            rCount++;
                        }

                        if ((time < 60000) && (rCount == AutostopCrashLim))
                        {
                            ServerStatusQueues[CTableID(LKey)] = false;
                            AddNewEvent("Server (name : \"" + ServerListBox.Rows[CTableID(LKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(LKey).ToString() + ") crashed at least " + AutostopCrashLim + " times during last minute and was stopped.");
                        }

                        time = 0;
                        rCount = 0;
                    }
                    // A crashed server is started again after the restart delay.
                    if (ServerStatusQueues[CTableID(LKey)])
                        Thread.Sleep(RestartDelay);
                }
            }
            // An unlinked server is left running, and a server that never started has no process.
            if (xrServers[CTableID(LKey)] != null && !Server[CTableID(LKey)].Unlinked && !xrServers[CTableID(LKey)].HasExited)
            {
                try
                {
                    xrServers[CTableID(LKey)].Kill();
                }
                catch (Exception e)
                {
                    AddNewEvent("! ERROR: Failed to terminate server (name : \"" + ServerListBox.Rows[CTableID(LKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(LKey).ToString() + ") : " + e.Message);
                }
                // Called after the kill attempt and before ExitTime is read for the log line.
                WaitForServerExit(xrServers[CTableID(LKey)]);
                AddNewEvent("Server (name : \"" + ServerListBox.Rows[CTableID(LKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(LKey).ToString() + ") terminated by user at " + xrServers[CTableID(LKey)].ExitTime.ToString("dd.MM.yyyy HH:mm:ss"));
                xrServers[CTableID(LKey)].Dispose();
            }
            SLCM_StartServer.Enabled = true;
            SLCM_StopServer.Enabled = false;
            SLCM_SWChange.Enabled = false;
            // Resets the row to the stopped state, the same way as StartServer_Host.
            ServerStatusQueues[CTableID(LKey)] = true;
            Server[CTableID(LKey)].Unlinked = false;
            ServerStatuses[CTableID(LKey)] = false;
            ServerStartTimeStamps[CTableID(LKey)] = "N/A";
            RefreshServerStatus(CTableID(LKey));
            RefreshStartTimeStamp(CTableID(LKey));
            SwitchMainControlsStatus(-1);
        }
    }
}
