// Stand-in for the Win32 functions that Main calls unqualified (kernel32's Toolhelp and process
// calls, user32's window calls). There is no Windows here. The process list is real: it is read
// from /proc, with each process's parent. Exit codes and times come through WinAPI. There are
// no desktop windows to enumerate, show or hide.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;
using System.Text;

namespace xrServerManager
{
    public partial class Main
    {
        // Snapshots by handle: each is the list of (pid, parent pid) and the position reached.
        private static readonly Dictionary<IntPtr, KeyValuePair<List<uint[]>, int[]>> snapshots =
            new Dictionary<IntPtr, KeyValuePair<List<uint[]>, int[]>>();
        private static int lastSnapshot = 0;

        private static IntPtr CreateToolhelp32Snapshot(uint dwFlags, uint th32ProcessID)
        {
            List<uint[]> Entries = new List<uint[]>();
            foreach (string Dir in Directory.GetDirectories("/proc"))
            {
                uint Pid;
                if (!uint.TryParse(Path.GetFileName(Dir), out Pid))
                    continue;
                try
                {
                    // The command name in /proc/<pid>/stat is in brackets and may hold spaces;
                    // the parent pid is the second field after it.
                    string Stat = File.ReadAllText(Dir + "/stat");
                    string[] Fields = Stat.Substring(Stat.LastIndexOf(')') + 2).Split(' ');
                    Entries.Add(new uint[] { Pid, uint.Parse(Fields[1]) });
                }
                catch (IOException) { }
            }
            lock (snapshots)
            {
                IntPtr Handle = new IntPtr(++lastSnapshot);
                snapshots[Handle] = new KeyValuePair<List<uint[]>, int[]>(Entries, new int[] { 0 });
                return Handle;
            }
        }

        private static bool CloseHandle(IntPtr hObject)
        {
            lock (snapshots)
                return snapshots.Remove(hObject);
        }

        private static bool Process32First(IntPtr hSnapshot, object lppe)
        {
            lock (snapshots)
                snapshots[hSnapshot].Value[0] = 0;
            return Process32Next(hSnapshot, lppe);
        }

        // Fills the entry as marshalling does: the process and parent ids are written at their
        // fields' offsets into a block that is then read into the entry.
        private static bool Process32Next(IntPtr hSnapshot, object lppe)
        {
            uint[] Entry;
            lock (snapshots)
            {
                KeyValuePair<List<uint[]>, int[]> Snapshot = snapshots[hSnapshot];
                if (Snapshot.Value[0] >= Snapshot.Key.Count)
                    return false;
                Entry = Snapshot.Key[Snapshot.Value[0]++];
            }
            Type T = lppe.GetType();
            IntPtr Block = Marshal.AllocHGlobal(Marshal.SizeOf(T));
            try
            {
                Marshal.StructureToPtr(lppe, Block, false);
                Marshal.WriteInt32(Block, (int)Marshal.OffsetOf(T, "procID"), (int)Entry[0]);
                Marshal.WriteInt32(Block, (int)Marshal.OffsetOf(T, "parentProcID"), (int)Entry[1]);
                Marshal.PtrToStructure(Block, lppe);
            }
            finally
            {
                Marshal.FreeHGlobal(Block);
            }
            return true;
        }

        private static unsafe bool GetExitCodeProcess(IntPtr hProcess, int* lpExitCode)
        {
            return WinAPI.GetExitCodeProcess(hProcess, lpExitCode);
        }

        private static unsafe bool GetProcessTimes(IntPtr hProcess, FILETIME* lpCreationTime, FILETIME* lpExitTime,
            FILETIME* lpKernelTime, FILETIME* lpUserTime)
        {
            return WinAPI.GetProcessTimes(hProcess, lpCreationTime, lpExitTime, lpKernelTime, lpUserTime);
        }

        private static bool _EnumDesktopWindows(IntPtr hDesktop, EnumDesktopWindowsProc lpfn, IntPtr lParam)
        {
            return true;
        }

        private static unsafe int GetWindowThreadProcessId(IntPtr hWnd, int* lpdwProcessId)
        {
            *lpdwProcessId = 0;
            return 0;
        }

        private static bool ShowWindow(IntPtr hWnd, int nCmdShow)
        {
            return false;
        }

        private static int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount)
        {
            return 0;
        }
    }
}
