using System;
using System.Configuration;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace xrServerManager
{
    public partial class Main : Form
    {
        /// <summary>
        /// Starts the server's executable directly and polls it once a second for as long as
        /// ServerStatusQueues for its row stays true, as StartServerWithController does. Returns
        /// true when the server exits with code 0 or the queue flag is cleared while it runs;
        /// false on a start failure, a crash or a hang longer than RespondingLim.
        /// </summary>
        private bool StartServer(int CKey, out DateTime sStartTime, out DateTime sExitTime)
        {
            DateTime CrashedAt = DateTime.MinValue;
            bool RespondingFlag = false;
            Process xrServer = new Process();
            xrServer.StartInfo.FileName = ServerPathes[CTableID(CKey)];
            xrServer.StartInfo.Arguments = ServerArgs[CTableID(CKey)];
            xrServer.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
            xrServer.StartInfo.WorkingDirectory = GetWorkingDirectory(CTableID(CKey), false);
            AddNewEvent("Starting server (name : \"" + ServerListBox.Rows[CTableID(CKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(CKey) + ")...");
            try
            {
                xrServer.Start();
            }
            catch (Exception e)
            {
                AddNewEvent("! ERROR: Failed to start server (name : \"" + ServerListBox.Rows[CTableID(CKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(CKey) + ") : " + e.Message);
                xrServers[CTableID(CKey)] = null;
                ServerStatusQueues[CTableID(CKey)] = false;
                sStartTime = sExitTime = DateTime.Now;
                return false;
            }
            xrServers[CTableID(CKey)] = xrServer;
            sStartTime = xrServer.StartTime;
            try
            {
                xrServer.ProcessorAffinity = (IntPtr)ServerCPUAffinities[CTableID(CKey)];
                SetPriorityClass(CTableID(CKey));
            }
            catch (InvalidOperationException)
            {
                // The server has already exited; the loop below reports how.
            }
            ServerStatuses[CTableID(CKey)] = true;
            ServerStartTimeStamps[CTableID(CKey)] = xrServer.StartTime.ToString("dd.MM.yyyy HH:mm:ss");
            RefreshServerStatus(CTableID(CKey));
            RefreshStartTimeStamp(CTableID(CKey));
            string DefLogFile = GetAppDataRoot(GetFsltx(CTableID(CKey))) + @"logs\xray_" + Environment.UserName + ".log";
            AddNewEvent("Server (name : \"" + ServerListBox.Rows[CTableID(CKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(CKey) + ") started at " + ServerStartTimeStamps[CTableID(CKey)]);

            while (ServerStatusQueues[CTableID(CKey)])
            {
                xrServer.Refresh();
                if (xrServer.HasExited)
                {
                    xrServer.WaitForExit();
                    sExitTime = xrServer.ExitTime;
                    ServerStatuses[CTableID(CKey)] = false;
                    ServerStartTimeStamps[CTableID(CKey)] = "N/A";
                    if (xrServer.ExitCode == 0)
                    {
                        AddNewEvent("Server (name : \"" + ServerListBox.Rows[CTableID(CKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(CKey) + ") terminated by user at " + sExitTime.ToString("dd.MM.yyyy HH:mm:ss"));
                        ServerStatusQueues[CTableID(CKey)] = false;
                    }
                    else
                    {
                        AddNewEvent("Server (name : \"" + ServerListBox.Rows[CTableID(CKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(CKey) + ") crashed at " + sExitTime.ToString("dd.MM.yyyy HH:mm:ss"));
                        ProcessCrashLog(DefLogFile);
                    }
                    RefreshServerStatus(CTableID(CKey));
                    RefreshStartTimeStamp(CTableID(CKey));
                    return xrServer.ExitCode == 0;
                }
                if (!IsResponding(xrServer))
                {
                    if (!RespondingFlag)
                    {
                        CrashedAt = DateTime.Now;
                        RespondingFlag = true;
                    }
                    int RespondingTimeDelta = (int)(DateTime.Now - CrashedAt).TotalSeconds;
                    if (RespondingTimeDelta > RespondingLim)
                    {
                        AddNewEvent("Server (name : \"" + ServerListBox.Rows[CTableID(CKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(CKey) + ") not responded within " + RespondingTimeDelta + " seconds.");
                        xrServer.Kill();
                        xrServer.WaitForExit();
                        sExitTime = xrServer.ExitTime;
                        AddNewEvent("Server (name : \"" + ServerListBox.Rows[CTableID(CKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(CKey) + ") terminated at " + sExitTime.ToString("dd.MM.yyyy HH:mm:ss"));
                        ServerStatuses[CTableID(CKey)] = false;
                        ServerStartTimeStamps[CTableID(CKey)] = "N/A";
                        RefreshServerStatus(CTableID(CKey));
                        RefreshStartTimeStamp(CTableID(CKey));
                        return false;
                    }
                }
                else
                    RespondingFlag = false;
                Thread.Sleep(1000);
            }
            sExitTime = DateTime.Now;
            return true;
        }

        /// <summary>
        /// A process without a main window (a dedicated server's console, or any process under
        /// Mono, which reports no windows) counts as responding, as Windows counts it.
        /// </summary>
        private static bool IsResponding(Process Proc)
        {
            return Proc.MainWindowHandle == IntPtr.Zero || Proc.Responding;
        }

        /// <summary>
        /// Waits for the end of a server that the controller started. Such a server is not this
        /// program's child: Mono's WaitForExit may return while it still counts as running (until
        /// the controller reaps it), and its exit time is known only after that.
        /// </summary>
        private static void WaitForServerExit(Process Proc)
        {
            Proc.WaitForExit();
            while (!Proc.HasExited)
                Thread.Sleep(20);
        }

        /// <summary>
        /// The update check at start: it waits for the main window, which shows its result.
        /// </summary>
        private void StartUpdateChecker()
        {
            while (!IsHandleCreated)
                Thread.Sleep(100);
            CheckForUpdates(null, null);
        }

        /// <summary>
        /// Reads the update document at the address that the setting "UpdateAddress" gives: its
        /// first line is the version, the second the download link, the rest the description.
        /// A newer version than this program's shows the NewVersion window.
        /// </summary>
        public void CheckForUpdates(object sender, EventArgs e)
        {
            string Address = ConfigurationManager.AppSettings["UpdateAddress"];
            if (String.IsNullOrEmpty(Address))
            {
                AddNewEvent("* Update check skipped: no update address is set.");
                return;
            }
            try
            {
                string Document;
                using (WebClient Client = new WebClient())
                {
                    Client.Encoding = Encoding.UTF8;
                    Document = Client.DownloadString(Address);
                }
                string[] Lines = Document.Replace("\r", "").Split('\n');
                Version Latest = new Version(Lines[0].Trim());
                if (Latest <= xrsmver)
                {
                    AddNewEvent("* xrServerManager is up to date.");
                    return;
                }
                string Link = Lines.Length > 1 ? Lines[1].Trim() : "";
                string[] Description = new string[Math.Max(0, Lines.Length - 2)];
                Array.Copy(Lines, 2, Description, 0, Description.Length);
                AddNewEvent("* New version " + Latest + " is available.");
                BeginInvoke(new Action(() =>
                {
                    using (NewVersion Window = new NewVersion(Link, Latest.ToString(), Description))
                        Window.ShowDialog(this);
                }));
            }
            catch (Exception ex)
            {
                AddNewEvent("! ERROR: Update check failed: " + ex.Message);
            }
        }
    }
}
