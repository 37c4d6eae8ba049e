/*
 * Starts a dedicated server through a controller program, finds the engine process that the
 * controller spawned, and then watches it until it exits, hangs, crashes or its row's queue flag
 * is cleared. StartServerWithController runs the whole path. It starts the controller, matches an
 * "xrengine" process to the controller's id through a Toolhelp process snapshot, stores that
 * process in xrServers, applies affinity and priority, and then polls once a second. Crash
 * handling reads the server log through ProcessCrashLog, which falls back to GetClipboardLog; a
 * "stackoverflow" result moves screenshots and stats files out and deletes minidumps. Per-row
 * state lives in parallel arrays indexed by CTableID(CKey), and RefreshServerStatus and
 * RefreshStartTimeStamp copy it into the grid, marshalling to the form's thread when needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Threading;
using System.Net.Sockets;
using System.Runtime.InteropServices.ComTypes;

namespace xrServerManager
{
    public partial class Main : Form
    {
        /// <summary>
        /// Blocks its calling thread for the whole life of the server. It returns true when the
        /// server exits with code 0 or when the row's ServerStatusQueues flag is cleared. It
        /// returns false on a failed start, a handle error, a crash, a WerFault window or a hang
        /// longer than RespondingLim seconds. sStartTime is always the controller's start time.
        /// sExitTime is the server's ExitTime where a process exit can be read, and otherwise
        /// DateTime.Now. The method is unsafe because GetExitCodeProcess, GetProcessTimes and
        /// GetWindowThreadProcessId receive pointers to locals.
        /// </summary>
        private unsafe bool StartServerWithController(int CKey, out DateTime sStartTime, out DateTime sExitTime)
        {
            // Win32 Toolhelp flag that asks CreateToolhelp32Snapshot to include every process in
            // the system.
            const uint TH32CS_SNAPPROCESS = 2;
            // The hang timer shares these three locals across loop passes. The first unresponsive
            // poll sets RespondingFlag and CrashedAt, and later polls measure the whole seconds
            // since then. For example, with RespondingLim 30 and the first unresponsive poll at
            // 12:00:00, a poll at 12:00:31 gives a delta of 31, which is above 30, so the server
            // is killed.
            DateTime CrashedAt = DateTime.MinValue;
            int RespondingTimeDelta = 0;
            bool RespondingFlag = false;
            // Disposing the Process object at the end of the using block releases only the managed
            // wrapper; it does not stop the controller.
            using (System.Diagnostics.Process Controller = new System.Diagnostics.Process())
            {
                Controller.StartInfo.FileName = ControllerPathes[CTableID(CKey)];
                // The controller gets the server path from "\dedicated\" onward plus the row's
                // arguments. For example, "D:\srv\bin\dedicated\xr.exe" with args "-i" becomes
                // "\dedicated\xr.exe -i". A path without "\dedicated\" is handed on whole.
                Controller.StartInfo.Arguments = ServerPathes[CTableID(CKey)].Remove(0, Math.Max(0, ServerPathes[CTableID(CKey)].IndexOf(@"\dedicated\"))) + " " + ServerArgs[CTableID(CKey)];
                Controller.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                // The working directory comes from the row's settings, through the same table
                // index as the paths.
                Controller.StartInfo.WorkingDirectory = GetWorkingDirectory(CTableID(CKey),true);
                AddNewEvent("Starting server (name : \"" + ServerListBox.Rows[CTableID(CKey)].Cells[0].Value.ToString() + "\", id : "+ CTableID(CKey)+")...");
                AddNewEvent("* Used STALKER CONTROLLER.");
                // Controller.StartTime can be read only after Start; it is the reference time for
                // matching the engine below.
                Controller.Start();
                // фиксируем время запуска контроллера
                sStartTime = Controller.StartTime;
                // Gives the controller 1.5 seconds to spawn the engine before the scan. An engine
                // that appears later is not found, and the start fails through the
                // IndexOutOfRangeException branch.
                Thread.Sleep(1500);
                // получаем pid запущенного xrEngine
                int xrEnginePid = -1;
                // Entry buffer that Process32First and Process32Next fill for each snapshot entry;
                // only its ParentProcID and ProcID are read.
                WindowInfo xrEngine = new WindowInfo();
                // Реальную ID сервера ищем пока используем сравнение с PID контроллера
                IntPtr handle = System.IntPtr.Zero;
                // Snapshot of all processes, used to find the child of the controller. The handle
                // is closed in the finally block on every way out of the try.
                handle = CreateToolhelp32Snapshot(TH32CS_SNAPPROCESS, 0);
                // Candidate engine processes by name. They only gate the snapshot walk; the pid
                // actually taken is the one whose parent is the controller.
                Process[] xrEngines = Process.GetProcessesByName("xrengine");
                try
                {
                    foreach (Process TempEngine in xrEngines)
                    {
                        // A candidate triggers a walk only if it is still alive and the Seconds
                        // part of its start-time difference from the controller is below 2.
                        if (!TempEngine.HasExited && (TempEngine.StartTime - Controller.StartTime).Seconds < 2)
                        {
                            // Walks the snapshot from its first entry, looking for any process
                            // whose parent id equals the controller's id. A match on the first
                            // entry leaves the foreach. A match inside the while leaves only the
                            // while, so the next candidate repeats the walk from the first entry.
                            if (Process32First(handle, xrEngine))
                            {
                                if (Controller.Id == xrEngine.ParentProcID)
                                {
                                    xrEnginePid = (int)xrEngine.ProcID;
                                    // Storing the process in xrServers makes it the row's server
                                    // for everything that follows, including the kill paths.
                                    xrServers[CTableID(CKey)] = Process.GetProcessById(xrEnginePid);
                                    break;
                                }
                                else
                                    while (Process32Next(handle, xrEngine))
                                    {
                                        if (Controller.Id == xrEngine.ParentProcID)
                                        {
                                            xrEnginePid = (int)xrEngine.ProcID;
                                            xrServers[CTableID(CKey)] = Process.GetProcessById(xrEnginePid);
                                            break;
                                        }
                                    }
                            }
                            else
                            {
                                // A failed Process32First means the snapshot could not be read.
                                // The start is reported as failed, and whatever process the row
                                // already holds is stopped.
                                AddNewEvent("! ERROR: Failed with Win32 error code " + Marshal.GetLastWin32Error());
                                ServerStartTimeStamps[CTableID(CKey)] = "N/A";
                                RefreshStartTimeStamp(CTableID(CKey));
                                ServerStatuses[CTableID(CKey)] = false;
                                RefreshServerStatus(CTableID(CKey));
                                ServerStatusQueues[CTableID(CKey)] = false;
                                // Kills the process held in the row and waits for it, so that its
                                // ExitTime can be read into sExitTime.
                                if (!xrServers[CTableID(CKey)].HasExited)
                                {
                                    xrServers[CTableID(CKey)].Kill();
                                    WaitForServerExit(xrServers[CTableID(CKey)]);
                                    sExitTime = xrServers[CTableID(CKey)].ExitTime;
                                }
                                else
                                    sExitTime = DateTime.Now;
                                return false;
                            }
                        }
                    }
                    // An engine not found (none started within the wait) is the same failure as a
                    // controller or server that did not run.
                    if (xrEnginePid == -1)
                        throw new IndexOutOfRangeException("xrEngine started by the controller not found.");
                    // Default-format timestamp shown right away. After the finally block it is
                    // overwritten with the fixed "dd.MM.yyyy HH:mm:ss" form.
                    ServerStartTimeStamps[CTableID(CKey)] = xrServers[CTableID(CKey)].StartTime.ToString();
                    RefreshStartTimeStamp(CTableID(CKey));
                    ServerStatuses[CTableID(CKey)] = true;
                    RefreshServerStatus(CTableID(CKey));
                }
                catch (IndexOutOfRangeException exc)
                {
                    // Both the explicit not-found throw above and any other
                    // IndexOutOfRangeException raised inside the try end here, with a log entry
                    // and a blocking message box.
                    AddNewEvent("! ERROR: STALKER CONTROLLER or Stalker dedicated server was not running. Exception message: " + exc.Message);
                    MessageBox.Show("Ошибка при запуске STALKER CONTROLLER или сервера: \n" + exc.Message, @"xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    ServerStartTimeStamps[CTableID(CKey)] = "N/A";
                    RefreshStartTimeStamp(CTableID(CKey));
                    ServerStatuses[CTableID(CKey)] = false;
                    RefreshServerStatus(CTableID(CKey));
                    // The row holds no process yet, or the one of an earlier run.
                    if (xrServers[CTableID(CKey)] != null && !xrServers[CTableID(CKey)].HasExited)
                    {
                        xrServers[CTableID(CKey)].Kill();
                        WaitForServerExit(xrServers[CTableID(CKey)]);
                        sExitTime = xrServers[CTableID(CKey)].ExitTime;
                    }
                    else
                        sExitTime = DateTime.Now;
                    return false;
                }
                finally
                {
                    // Runs on the success path and also after the returns in both failure
                    // branches, so the snapshot handle never outlives this try.
                    CloseHandle(handle);
                }
                // The affinity value is a bit mask in which each set bit allows one logical CPU;
                // for example, 5 (binary 101) allows CPUs 0 and 2.
                xrServers[CTableID(CKey)].ProcessorAffinity = (IntPtr)ServerCPUAffinities[CTableID(CKey)];
                ServerStatuses[CTableID(CKey)] = true;
                ServerStartTimeStamps[CTableID(CKey)] = xrServers[CTableID(CKey)].StartTime.ToString("dd.MM.yyyy HH:mm:ss");
                RefreshServerStatus(CTableID(CKey));
                RefreshStartTimeStamp(CTableID(CKey));
                SetPriorityClass(CTableID(CKey));
                // The log path is built by plain concatenation, so AppDataRoot is used as a folder
                // prefix.
                string AppDataRoot = GetAppDataRoot(GetFsltx(CTableID(CKey)));
                // For example, a root of "D:\srv\data\" and user "srv" give
                // "D:\srv\data\logs\xray_srv.log". The crash cleanup below gets the root back by
                // cutting this path at its last "logs\".
                string DefLogFile = AppDataRoot + @"logs\xray_" + Environment.UserName + ".log";
                AddNewEvent("Server (name : \"" + ServerListBox.Rows[CTableID(CKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(CKey) + ") started at " + xrServers[CTableID(CKey)].StartTime.ToString("dd.MM.yyyy HH:mm:ss"));

                // ExitCode and the FILETIME values are filled by Win32 calls only after the server
                // has exited; ExitCode stays -1 until then.
                int ExitCode = -1;
                System.Runtime.InteropServices.ComTypes.FILETIME ftCreation, ftExit, ftKernel, ftUser;
                IntPtr pHandle = IntPtr.Zero;
                try
                {
                    // Reading Process.Handle opens the process while it is running. The same
                    // handle is then used after exit to read the exit code and times through
                    // Win32.
                    pHandle = xrServers[CTableID(CKey)].Handle;
                }
                catch(System.ComponentModel.Win32Exception exc)
                {
                    // Error code 5 is access denied, reported with its own text. Any other Win32
                    // error is shown in hexadecimal, e.g. 0x00000006.
                    if(exc.NativeErrorCode == 5/*ERROR_ACCESS_DENIED*/)
                    {
                        AddNewEvent("! ERROR: xrServerManager caused ACCESS_DENIED exception on attempt to get process [" + xrServers[CTableID(CKey)].ProcessName + ", ID:" + xrServers[CTableID(CKey)].Id + "] handle.");
                        MessageBox.Show("Ошибка при получении дескриптора процесса: Отказано в доступе.", @"xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else
                    {
                        AddNewEvent("! ERROR: xrServerManager caused exception with code 0x" + exc.NativeErrorCode.ToString("X8") + " on attempt to get process [" + xrServers[CTableID(CKey)].ProcessName + ", ID:" + xrServers[CTableID(CKey)].Id + "] handle.");
                        MessageBox.Show("Ошибка при получении дескриптора процесса: "+exc.Message+". \nКод ошибки: 0x" + exc.NativeErrorCode.ToString("X8"), @"xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    ServerStartTimeStamps[CTableID(CKey)] = "N/A";
                    RefreshStartTimeStamp(CTableID(CKey));
                    ServerStatuses[CTableID(CKey)] = false;
                    RefreshServerStatus(CTableID(CKey));
                    ServerStatusQueues[CTableID(CKey)] = false;
                    // Stops the server, because a server whose handle cannot be read cannot be
                    // watched.
                    xrServers[CTableID(CKey)].Kill();
                    WaitForServerExit(xrServers[CTableID(CKey)]);
                    sExitTime = xrServers[CTableID(CKey)].ExitTime;
                    return false;
                }
                catch (Exception ee)
                {
                    // Any other failure while reading the handle is reported as an unexpected exit
                    // if the process is already gone, and otherwise as a handle failure.
                    if (xrServers[CTableID(CKey)].HasExited)
                    {
                        AddNewEvent("! ERROR: Server (name : \"" + ServerListBox.Rows[CTableID(CKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(CKey) + ") exited unexpectedly.");
                        MessageBox.Show("Сервер \"" + ServerListBox.Rows[CTableID(CKey)].Cells[0].Value.ToString() + "\" завершил работу неожиданно.", @"xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else
                    {
                        AddNewEvent("! ERROR: Unable to get server (name : \"" + ServerListBox.Rows[CTableID(CKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(CKey) + ") process handle.");
                        MessageBox.Show("Ошибка при получении дескриптора процесса: \n" + ee.Message, @"xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    ServerStartTimeStamps[CTableID(CKey)] = "N/A";
                    RefreshStartTimeStamp(CTableID(CKey));
                    ServerStatuses[CTableID(CKey)] = false;
                    RefreshServerStatus(CTableID(CKey));
                    ServerStatusQueues[CTableID(CKey)] = false;
                    sExitTime = xrServers[CTableID(CKey)].ExitTime;
                    return false;
                }
                // Monitoring continues only while the row's queue flag stays true. Clearing it
                // ends the loop, and the method then returns true without stopping the server.
                while(ServerStatusQueues[CTableID(CKey)])
                {
                    // Refresh drops cached process data, so that HasExited and the responsiveness
                    // checks below see the current state.
                    xrServers[CTableID(CKey)].Refresh();
                    if (xrServers[CTableID(CKey)].HasExited)
                    {
                        // Exit code and exit FILETIME are read through the handle kept since
                        // startup, after the process has ended.
                        GetExitCodeProcess(pHandle, &ExitCode);
                        GetProcessTimes(pHandle, &ftCreation, &ftExit, &ftKernel, &ftUser);
                        // A FILETIME is split into two 32-bit halves of a count of 100 ns ticks
                        // since 1601. High 1 and low 0 give 4294967296 ticks. The low half is cast
                        // to uint so that it is not sign-extended, and FromFileTime converts the
                        // result to local time.
                        DateTime exitTime = DateTime.FromFileTime(((long)(((ulong)ftExit.dwHighDateTime) << 32)) + (uint)ftExit.dwLowDateTime);
                        // Exit code 0 counts as a stop by the user and returns true. Any other
                        // code is handled as a crash and returns false.
                        if (ExitCode == 0)
                        {
                            AddNewEvent("Server (name : \"" + ServerListBox.Rows[CTableID(CKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(CKey) + ") terminated by user at " + exitTime.ToString("dd.MM.yyyy HH:mm:ss"));
                            ServerStatuses[CTableID(CKey)] = false;
                            ServerStartTimeStamps[CTableID(CKey)] = "N/A";
                            ServerStatusQueues[CTableID(CKey)] = false;
                            RefreshServerStatus(CTableID(CKey));
                            RefreshStartTimeStamp(CTableID(CKey));
                            sExitTime = xrServers[CTableID(CKey)].ExitTime;
                            return true;
                        }
                        else
                        {
                            AddNewEvent("Server (name : \"" + ServerListBox.Rows[CTableID(CKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(CKey) + ") crashed at " + exitTime.ToString("dd.MM.yyyy HH:mm:ss"));
                            // ProcessCrashLog returns "stackoverflow" only through its clipboard
                            // fallback, so this cleanup runs only when the log file gave no crash
                            // section and the clipboard held the stack-overflow signature.
                            if (ProcessCrashLog(DefLogFile) == "stackoverflow")
                            {
                                // Если вильнул вылет, то организуем папку для хранения логов краша и очищаем корневую папку сервера.
                                // Пути к ключевым папкам
                                string ServerRootFolder = Directory.GetParent(Directory.GetParent(AppDataRoot).FullName).FullName;
                                // The destination folders sit under the folder two GetParent steps
                                // above AppDataRoot.
                                string ScreenshotsStoreFolder = ServerRootFolder + "\\" + "screenshots";
                                string MPStatsStoreFolder = ServerRootFolder + "\\" + "logs\\mp_stats";
                                // Содержимое ключевых папок
                                string[] CurrentSrcScreenshots = Directory.GetFiles(DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\") )+ "screenshots", "*", SearchOption.AllDirectories);
                                // Minidumps are taken only from the top level of the logs folder,
                                // with no subfolders. Each folder scanned here must exist, because
                                // Directory.GetFiles throws when it does not.
                                string[] dmps = Directory.GetFiles(DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "logs", "*.mdmp");
                                string[] CurrentSrcSaves = Directory.GetFiles(DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "logs\\mp_stats", "*", SearchOption.AllDirectories);
                                // Содержимое корневой директории сервера
                                int RootFolderFilesCountOnCrash = Directory.GetFiles(DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")), "*", SearchOption.AllDirectories).Length;
                                // Reports the total file count under the server's data root at the
                                // moment of the crash.
                                AddNewEvent("* Too many files [" + RootFolderFilesCountOnCrash + "] contains in [" + DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "]");
                                // Временные переменные для путей destino.
                                string tFolder = "";
                                string tRelatedPath = "";
                                // Перемещение при необходимости скриншотов и сейвов из сервера.
                                AddNewEvent("* Moving " + CurrentSrcScreenshots.Length + " files from [" + DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "screenshots] to [" + ScreenshotsStoreFolder + "] ...");
                                if (!Directory.Exists(ScreenshotsStoreFolder))
                                {
                                    Directory.CreateDirectory(ScreenshotsStoreFolder);
                                }
                                foreach (string FilePath in CurrentSrcScreenshots)
                                {
                                    FileInfo CFile = new FileInfo(FilePath);
                                    tFolder = CFile.Directory.FullName;
                                    // Keeps the subfolder structure. For example,
                                    // "<root>screenshots\a\x.jpg" gives tFolder
                                    // "<root>screenshots\a", so tRelatedPath is "\a" and the
                                    // target becomes "<store>\a\x.jpg".
                                    if (tFolder != DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "screenshots")
                                        tRelatedPath = tFolder.Substring((DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "screenshots").Length);
                                    if (!Directory.Exists(ScreenshotsStoreFolder + tRelatedPath))
                                        Directory.CreateDirectory(ScreenshotsStoreFolder + tRelatedPath);
                                    // File.Move throws if a file with the same name already exists
                                    // at the target.
                                    File.Move(FilePath, ScreenshotsStoreFolder + tRelatedPath + "\\" + CFile.Name);
                                }
                                AddNewEvent("* Moving " + CurrentSrcSaves.Length + " files from [" + DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "logs\\mp_stats] to [" + MPStatsStoreFolder + "] ...");
                                tFolder = "";
                                tRelatedPath = "";
                                if (!Directory.Exists(ScreenshotsStoreFolder))
                                {
                                    Directory.CreateDirectory(ScreenshotsStoreFolder);
                                }
                                foreach (string FilePath in CurrentSrcSaves)
                                {
                                    FileInfo CFile = new FileInfo(FilePath);
                                    tFolder = CFile.Directory.FullName;
                                    // Same relative-path rule for stats files:
                                    // "<root>logs\mp_stats\b\s.ltx" goes to
                                    // "<MPStatsStoreFolder>\b\s.ltx".
                                    if (tFolder != DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "logs\\mp_stats")
                                        tRelatedPath = tFolder.Substring((DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "logs\\mp_stats").Length);
                                    if (!Directory.Exists(MPStatsStoreFolder + tRelatedPath))
                                        Directory.CreateDirectory(MPStatsStoreFolder + tRelatedPath);
                                    File.Move(FilePath, MPStatsStoreFolder + tRelatedPath + "\\" + CFile.Name);
                                }
                                // Deleting the minidumps leaves the logs folder free of crash
                                // dumps before the next start.
                                if (dmps.Length > 0)
                                {
                                    AddNewEvent("* Deleting " + dmps.Length + " minidump files from [" + DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "logs]...");
                                    foreach (string dmpFile in dmps)
                                    {
                                        File.Delete(dmpFile);
                                    }
                                }
                                // The minidumps are also searched for in the parent of the folder
                                // that holds the server's executable (the engine was found by its
                                // process id, so its StartInfo is empty).
                                FileInfo xrEngineInfo = new FileInfo(ServerPathes[CTableID(CKey)]);
                                // The second minidump folder is the parent of the folder that
                                // holds the configured server executable; only its top level is
                                // searched.
                                string xrEngineDir = Directory.GetParent(xrEngineInfo.Directory.FullName).FullName;
                                string[] dmps2 = Directory.GetFiles(xrEngineDir, "*.mdmp");
                                if (dmps2.Length > 0)
                                {
                                    AddNewEvent("* Deleting " + dmps2.Length + " minidump files from [" + xrEngineDir + "]...");
                                    foreach (string dmpFile in dmps2)
                                    {
                                        File.Delete(dmpFile);
                                    }
                                }
                            }
                            // After a crash the row is marked stopped, and false tells the caller
                            // that the server did not end normally.
                            ServerStatuses[CTableID(CKey)] = false;
                            ServerStartTimeStamps[CTableID(CKey)] = "N/A";
                            RefreshServerStatus(CTableID(CKey));
                            RefreshStartTimeStamp(CTableID(CKey));
                            sExitTime = xrServers[CTableID(CKey)].ExitTime;
                            return false;
                        }
                    }
                    // WerFault handling runs only while some werfault process exists and the
                    // server is not responding. It shares the hang timer with the check further
                    // down.
                    if (Process.GetProcessesByName("werfault").Length != 0 && !IsResponding(xrServers[CTableID(CKey)]))
                    {
                        if (!RespondingFlag)
                        {
                            CrashedAt = DateTime.Now;
                            RespondingFlag = true;
                        }
                        if (RespondingFlag)
                        {
                            RespondingTimeDelta = (int)(DateTime.Now - CrashedAt).TotalSeconds;
                        }
                        if (RespondingTimeDelta > RespondingLim)
                        {
                            if (RespondingFlag)
                            {
                                // The hang limit is exceeded: the server is killed and its exit
                                // time is read after WaitForServerExit.
                                AddNewEvent("Server (name : \"" + ServerListBox.Rows[CTableID(CKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(CKey) + ") not responded within " + RespondingTimeDelta + " seconds.");
                                xrServers[CTableID(CKey)].Kill();
                                WaitForServerExit(xrServers[CTableID(CKey)]);
                                AddNewEvent("Server (name : \"" + ServerListBox.Rows[CTableID(CKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(CKey) + ") terminated at " + xrServers[CTableID(CKey)].ExitTime.ToString("dd.MM.yyyy HH:mm:ss"));
                                ServerStatuses[CTableID(CKey)] = false;
                                ServerStartTimeStamps[CTableID(CKey)] = "N/A";
                                RefreshServerStatus(CTableID(CKey));
                                RefreshStartTimeStamp(CTableID(CKey));
                                sExitTime = xrServers[CTableID(CKey)].ExitTime;
                                return false;
                            }
                        }
                        // Snapshot of werfault processes, matched against the owners of the
                        // desktop windows enumerated below.
                        Process[] errProcess = Process.GetProcessesByName("werfault");
                        int pid = 0;
                        // GetWindowThreadProcessId writes each window's owner pid into pid through
                        // this pointer.
                        int* pidPtr = &pid;
                        // Clear out window handles list (e.EnumallWindows routine does not clear handles by itself.
                        apiWindowHandles.Clear();
                        // The title list is cleared together with the handles so that both lists
                        // describe only this enumeration.
                        apiWindowTitles.Clear();

                        // Enumerate the windows using the callback.
                        _EnumDesktopWindows(IntPtr.Zero, EnumWindowCallBack, IntPtr.Zero);
                        // The match uses only the process id of a window's owner. Any window owned
                        // by a running werfault process ends this server as crashed.
                        foreach (IntPtr hWnd in apiWindowHandles)
                        {
                            GetWindowThreadProcessId(hWnd, pidPtr);
                            foreach (Process ErrProc in errProcess)
                            {
                                if (ErrProc.Id == pid)
                                {
                                    AddNewEvent("WerFault detected");
                                    // The crash time reported here is the start time of the
                                    // werfault process.
                                    AddNewEvent("Server (name : \"" + ServerListBox.Rows[CTableID(CKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(CKey) + ") crashed at " + ErrProc.StartTime.ToString("dd.MM.yyyy HH:mm:ss"));
                                    // Same log check and stack-overflow cleanup as in the exit
                                    // branch above, with the same folders and rules.
                                    if (ProcessCrashLog(DefLogFile) == "stackoverflow")
                                    {
                                        // Если вильнул вылет, то организуем папку для хранения логов краша и очищаем корневую папку сервера.
                                        // Пути к ключевым папкам
                                        string ServerRootFolder = Directory.GetParent(Directory.GetParent(AppDataRoot).FullName).FullName;
                                        string ScreenshotsStoreFolder = ServerRootFolder + "\\" + "screenshots";
                                        string MPStatsStoreFolder = ServerRootFolder + "\\" + "logs\\mp_stats";
                                        // Содержимое ключевых папок
                                        string[] CurrentSrcScreenshots = Directory.GetFiles(DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\") )+ "screenshots", "*", SearchOption.AllDirectories);
                                        string[] dmps = Directory.GetFiles(DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "logs", "*.mdmp");
                                        string[] CurrentSrcSaves = Directory.GetFiles(DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "logs\\mp_stats", "*", SearchOption.AllDirectories);
                                        // Содержимое корневой директории сервера
                                        int RootFolderFilesCountOnCrash = Directory.GetFiles(DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")), "*", SearchOption.AllDirectories).Length;
                                        AddNewEvent("* Too many files [" + RootFolderFilesCountOnCrash + "] contains in [" + DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "]");
                                        // Временные переменные для путей destino.
                                        string tFolder = "";
                                        string tRelatedPath = "";
                                        // Перемещение при необходимости скриншотов и сейвов из сервера.
                                        AddNewEvent("* Moving "+CurrentSrcScreenshots.Length+" files from [" + DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "screenshots] to [" + ScreenshotsStoreFolder+"] ...");
                                        if (!Directory.Exists(ScreenshotsStoreFolder))
                                        {
                                            Directory.CreateDirectory(ScreenshotsStoreFolder);
                                        }
                                        foreach (string FilePath in CurrentSrcScreenshots)
                                        {
                                            FileInfo CFile = new FileInfo(FilePath);
                                            tFolder = CFile.Directory.FullName;
                                            if (tFolder != DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "screenshots")
                                                tRelatedPath = tFolder.Substring((DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "screenshots").Length);
                                            if (!Directory.Exists(ScreenshotsStoreFolder + tRelatedPath))
                                                Directory.CreateDirectory(ScreenshotsStoreFolder + tRelatedPath);
                                            File.Move(FilePath, ScreenshotsStoreFolder + tRelatedPath + "\\" + CFile.Name);
                                        }
                                        AddNewEvent("* Moving " + CurrentSrcSaves.Length + " files from [" + DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "logs\\mp_stats] to [" + MPStatsStoreFolder + "] ...");
                                        tFolder = "";
                                        tRelatedPath = "";
                                        if (!Directory.Exists(ScreenshotsStoreFolder))
                                        {
                                            Directory.CreateDirectory(ScreenshotsStoreFolder);
                                        }
                                        foreach (string FilePath in CurrentSrcSaves)
                                        {
                                            FileInfo CFile = new FileInfo(FilePath);
                                            tFolder = CFile.Directory.FullName;
                                            if (tFolder != DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "logs\\mp_stats")
                                                tRelatedPath = tFolder.Substring((DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "logs\\mp_stats").Length);
                                            if (!Directory.Exists(MPStatsStoreFolder + tRelatedPath))
                                                Directory.CreateDirectory(MPStatsStoreFolder + tRelatedPath);
                                            File.Move(FilePath, MPStatsStoreFolder + tRelatedPath + "\\" + CFile.Name);
                                        }
                                        if (dmps.Length > 0)
                                        {
                                            AddNewEvent("* Deleting " + dmps.Length + " minidump files from [" + DefLogFile.Substring(0, DefLogFile.LastIndexOf("logs\\")) + "logs]...");
                                            foreach (string dmpFile in dmps)
                                            {
                                                File.Delete(dmpFile);
                                            }
                                        }
                                        FileInfo xrEngineInfo = new FileInfo(ServerPathes[CTableID(CKey)]);
                                        string xrEngineDir = Directory.GetParent(xrEngineInfo.Directory.FullName).FullName;
                                        string[] dmps2 = Directory.GetFiles(xrEngineDir, "*.mdmp");
                                        if (dmps2.Length > 0)
                                        {
                                            AddNewEvent("* Deleting " + dmps2.Length + " minidump files from [" + xrEngineDir + "]...");
                                            foreach (string dmpFile in dmps2)
                                            {
                                                File.Delete(dmpFile);
                                            }
                                        }
                                    }
                                    AddNewEvent("Closing WerFault...");
                                    // Closing WerFault first lets the server process end. The kill
                                    // below covers a server that is still alive afterwards.
                                    ErrProc.Kill();
                                    // The server ends with its WerFault; one that still hangs is
                                    // killed, so that its exit time can be read.
                                    if (!xrServers[CTableID(CKey)].HasExited)
                                        xrServers[CTableID(CKey)].Kill();
                                    WaitForServerExit(xrServers[CTableID(CKey)]);
                                    ServerStatuses[CTableID(CKey)] = false;
                                    ServerStartTimeStamps[CTableID(CKey)] = "N/A";
                                    RefreshServerStatus(CTableID(CKey));
                                    RefreshStartTimeStamp(CTableID(CKey));
                                    sExitTime = xrServers[CTableID(CKey)].ExitTime;
                                    return false;
                                }
                            }
                        }
                    }
                    // General hang check, which runs on every poll whether or not WerFault is
                    // present. A responsive poll resets the timer, so only an unbroken stretch of
                    // unresponsive polls counts.
                    xrServers[CTableID(CKey)].Refresh();
                    if (!IsResponding(xrServers[CTableID(CKey)]))
                    {
                        if (!RespondingFlag)
                        {
                            CrashedAt = DateTime.Now;
                            RespondingFlag = true;
                        }
                        if (RespondingFlag)
                        {
                            RespondingTimeDelta = (int)(DateTime.Now - CrashedAt).TotalSeconds;
                        }
                        // Kills the server once it has been unresponsive for more than
                        // RespondingLim seconds, e.g. 31 seconds against a limit of 30.
                        if (RespondingTimeDelta > RespondingLim && RespondingFlag)
                        {
                            AddNewEvent("Server (name : \"" + ServerListBox.Rows[CTableID(CKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(CKey) + ") not responded within " + RespondingTimeDelta + " seconds.");
                            xrServers[CTableID(CKey)].Kill();
                            WaitForServerExit(xrServers[CTableID(CKey)]);
                            AddNewEvent("Server (name : \"" + ServerListBox.Rows[CTableID(CKey)].Cells[0].Value.ToString() + "\", id : " + CTableID(CKey) + ") terminated at " + xrServers[CTableID(CKey)].ExitTime.ToString("dd.MM.yyyy HH:mm:ss"));
                            ServerStatuses[CTableID(CKey)] = false;
                            ServerStartTimeStamps[CTableID(CKey)] = "N/A";
                            RefreshServerStatus(CTableID(CKey));
                            RefreshStartTimeStamp(CTableID(CKey));
                            sExitTime = xrServers[CTableID(CKey)].ExitTime;
                            return false;
                        }
                    }
                    else
                    {
                        RespondingTimeDelta = 0;
                        RespondingFlag = false;
                    }
                    // One poll per second; the hang delta therefore grows by about one each pass.
                    Thread.Sleep(1000);
                }
            }
            // Если сами отключили, то считает что все хорошо
            sExitTime = DateTime.Now;
            // Reached only after the queue flag was cleared, which counts as a stop by the user
            // and a success.
            return true;
        }
        
        /// <summary>
        /// Prints the crash part of the server log into the event list. It returns "null" when the
        /// log file holds a crash section, and otherwise returns GetClipboardLog's result, which is
        /// "stackoverflow" or "null". The markers must match whole lines exactly, because
        /// List.Contains and the equality checks compare complete strings.
        /// </summary>
        private string ProcessCrashLog(string LogFile)
        {
            // Copy CrashLog
            List<string> TempLog = new List<string>();
            List<string> FinalLog = new List<string>();
            bool FatalErrorSection = false;
            bool StackTraceSection = false;
            int AddedFTraceSecStrID = -1;
            int AddedFErrorSecStartID = -1;
            int LogCut = -1;
            if (File.Exists(LogFile))
            {
                AddNewEvent("Reading log file...");
                // Reads the log with the system's default ANSI code page.
                TempLog.AddRange(File.ReadAllLines(LogFile, System.Text.Encoding.Default));
                if (TempLog.Count != 0)
                {
                    if (TempLog.Contains("stack trace:") || TempLog.Contains("FATAL ERROR"))
                    {
                        // Scans upward from the last line. The first "stack trace:" found records
                        // its index. A "FATAL ERROR" line sets the cut two lines above itself. A
                        // second "stack trace:" above the first sets the cut two lines above the
                        // FATAL ERROR line if one was seen, or else two lines above the first
                        // trace. The scan stops as soon as a cut is set.
                        for (int LogStringIndex = TempLog.Count - 1; LogStringIndex >= 0; LogStringIndex--)
                        {
                            if (TempLog[LogStringIndex] == "stack trace:")
                            {
                                if (!StackTraceSection)
                                {
                                    StackTraceSection = true;
                                    AddedFTraceSecStrID = LogStringIndex;
                                }
                                else
                                {
                                    if (FatalErrorSection)
                                        LogCut = AddedFErrorSecStartID - 2;
                                    else
                                        LogCut = AddedFTraceSecStrID - 2;
                                }
                            }
                            else if (TempLog[LogStringIndex] == "FATAL ERROR")
                            {
                                FatalErrorSection = true;
                                AddedFErrorSecStartID = LogStringIndex;
                                LogCut = AddedFErrorSecStartID - 2;
                            }
                            if (LogCut != -1)
                                break;
                        }
                        // A log with one "stack trace:" line and no FATAL ERROR line is cut two
                        // lines above that trace.
                        if (LogCut == -1)
                            LogCut = AddedFTraceSecStrID - 2;
                        // Takes everything from the cut to the end of the log, e.g. a cut of 3 in
                        // ten lines gives a range of 7.
                        FinalLog.AddRange(TempLog.GetRange(LogCut, TempLog.Count - LogCut));
                        AddNewEvent("--- Crash log listing start ---");
                        // Write crash log
                        foreach (string LogString in FinalLog)
                            AddNewEvent(LogString);
                        AddNewEvent("--- Crash log listing end ---");
                    }
                    else
                    {
                        AddNewEvent("Log file does not contain crash information.");
                        // A log without crash markers, an empty log and a missing log all fall
                        // back to the clipboard.
                        return GetClipboardLog();
                    }
                }
                else
                {
                    AddNewEvent("Log file is empty.");
                    return GetClipboardLog();
                }
            }
            else
            {
                AddNewEvent("Log file not found.");
                return GetClipboardLog();
            }
            return "null";
        }
         /// <summary>
         /// Looks for a crash report copied to the clipboard. The clipboard needs an STA thread, so
         /// the work runs on the form's thread through Invoke, which waits for it to finish. Code
         /// is therefore set before it is returned.
         /// </summary>
         private string GetClipboardLog()
        {
            string Code = "null";
            // Отдается на формы.
            this.Invoke(new Action(() =>
            {
                // Проверка содержимого буфера.
                if (Clipboard.ContainsText())
                {
                    string _content = Clipboard.GetText();
                    // The text is printed if it has a stack trace or all six labelled report
                    // fields; the label spacing must match exactly.
                    if ((_content.Contains("stack trace:")) || (_content.Contains("Expression    :") && _content.Contains("Function      :") && _content.Contains("File          :") && _content.Contains("Line          :") && _content.Contains("Description   :") && _content.Contains("Arguments     :")))
                    {
                        AddNewEvent("Found crash log in clipboard");
                        AddNewEvent("--- Clipboard crash log listing start ---");
                        // Splitting on '\n' leaves a trailing '\r' on each line of text with CRLF
                        // line endings.
                        foreach (string _contstr in Clipboard.GetText().Split('\n'))
                            AddNewEvent(_contstr);
                        AddNewEvent("--- Clipboard crash log listing end ---");
                    }
                    // "stackoverflow" needs all three WinMain, no-expression and stack-overflow
                    // fields; any other text leaves Code as "null".
                    if (_content.Contains("Function      : WinMain") && _content.Contains("Description   : <no expression>") && _content.Contains("Arguments     : stack overflow"))
                    {
                        Code = "stackoverflow";
                    }
                    // Clears the clipboard whenever it held text, so the same report is not read
                    // again on a later crash.
                    Clipboard.Clear();
                }
            }));
             return Code;
        }


        /// <summary>
        /// Shows a row's running state in column 2: "Работает" (running) when ServerStatuses is
        /// true, and "Остановлен" (stopped) otherwise. Off the form's thread, the ID is passed to
        /// SetStatus through Invoke.
        /// </summary>
        private void RefreshServerStatus(int ID)
        {
            if (InvokeRequired)
            {
                SetStatusCallback d = new SetStatusCallback(SetStatus);
                Invoke(d, new object[] { ID });
            }
            else
            {
                if (ServerStatuses[ID])
                    ServerListBox.Rows[ID].Cells[2].Value = "Работает";
                else
                    ServerListBox.Rows[ID].Cells[2].Value = "Остановлен";
            }
        }
        /// <summary>
        /// Copies the row's stored start time, or "N/A", into column 1. Off the form's thread, the
        /// ID is passed to SetStartTimeStamp through Invoke.
        /// </summary>
        private void RefreshStartTimeStamp(int ID)
        {
            if (InvokeRequired)
            {
                SetStartTimeStampCallback d = new SetStartTimeStampCallback(SetStartTimeStamp);
                Invoke(d, new object[] { ID });
            }
            else
            {
                ServerListBox.Rows[ID].Cells[1].Value = ServerStartTimeStamps[ID];
            }
        }
        // Обработка текущего выставленного значения выбора карты голосования.
        private int GetVoteSum()
        {
            // Возвращаемое значение.
            int Vote = 0;
            // В варианте, когда разрешено голосование, чтобы карта раунда стартовая всегда была.
            if (!AllowVoteCB.Checked)
                Vote = 0;
            else if (AllowVoteCB.Checked)
                Vote = 1;
            // Each check box adds its own bit. For example, voting allowed with kick and map
            // change gives 1 + 8 + 32 = 41.
            if (VoteRestartCB.Checked)
                Vote += 2;
            if (VoteFastRestartCB.Checked)
                Vote += 4;
            if (VoteKickCB.Checked)
                Vote += 8;
            if (VoteBanCB.Checked)
                Vote += 16;
            if (VoteChangeMapCB.Checked)
                Vote += 32;
            if (VoteWeatherCB.Checked)
                Vote += 64;
            if (VoteChangeGameTypeCB.Checked)
                Vote += 128;
            // The largest possible value is 255, with all eight bits set.
            return Vote;
        }

        /// <summary>
        /// Confirms only when CfgSave returns 0; any other result shows nothing here.
        /// </summary>
        private void SaveConfigMenuItem_Click(object sender, EventArgs e)
        {
            if (CfgSave() == 0)
                MessageBox.Show("Настройки сохранены.",@"xrServerManager",MessageBoxButtons.OK,MessageBoxIcon.Information);
        }
    }
}
