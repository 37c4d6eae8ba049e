// Shim.cs - STAND-IN for the CoP edition's dedicated server (xrEngine.exe). NOT the game.
// A managed exe only so that FileVersionInfo.ProductVersion reads "1.6..." (the manager's
// CoP test). It does no server work: it replaces itself (libc execv, same PID, same parent,
// exit code of the server) with the native stand-in server "xrEngine.com" beside it.
// Mono names a process after the file of /proc/<pid>/exe minus ".exe"/".com"/".bat", so
// the ".com" name keeps Process.GetProcessesByName("xrengine") finding it after the exec.
using System;
using System.IO;
using System.Runtime.InteropServices;

static class Shim
{
    [DllImport("libc", SetLastError = true)]
    static extern int execv(string path, string[] argv);

    // This file's real path. Started as "\tmp\x\bin\dedicated\xrEngine.exe" under MONO_IOMAP,
    // Location is unusable ("<cwd>/\tmp\x\...\xrEngine.exe"); the file Mono really
    // mapped is then taken from /proc/self/maps.
    static string SelfPath()
    {
        string loc = typeof(Shim).Assembly.Location.Replace('\\', '/');
        if (File.Exists(loc)) return loc;
        string name = "/" + Path.GetFileName(loc);
        foreach (string l in File.ReadAllLines("/proc/self/maps"))
            if (l.IndexOf('/') >= 0 && l.EndsWith(name, StringComparison.OrdinalIgnoreCase))
                return l.Substring(l.IndexOf('/'));
        return loc;
    }

    static int Main(string[] args)
    {
        string self = SelfPath();
        string native = Path.Combine(Path.GetDirectoryName(self), "xrEngine.com");
        string[] argv = new string[args.Length + 2]; // last entry stays null (NULL terminator)
        argv[0] = self;
        Array.Copy(args, 0, argv, 1, args.Length);
        execv(native, argv);
        Console.Error.WriteLine("stand-in shim: execv " + native + " failed, errno " + Marshal.GetLastWin32Error());
        return 127;
    }
}
