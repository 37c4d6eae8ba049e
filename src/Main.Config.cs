/*
 * Loads and saves the manager's ini settings and keeps per-server state in parallel lists that all
 * share one index, the server ID. CfgLoad first counts the "[server_" sections and gives every
 * list one default slot per section. It then walks the lines, setting the global limits and
 * filling the slot of the current section. CfgSave writes the same keys back, but only for servers
 * whose executable exists. GetFsltx and GetAppDataRoot find, from a server's path and arguments,
 * the fs-ltx file and the folder that holds its map rotation and settings files. Two endless
 * polling loops raise events whose handlers reach the UI through Invoke, and ResUsageUpdater does
 * nothing until CfgLoad has created the lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace xrServerManager
{
    public partial class Main : Form
    {
        #region Методы и обработчики

        /// <summary>
        /// Rebuilds all per-server state from CfgFile. Bad values are reported through AddNewEvent
        /// and parsing goes on, so one bad line never stops the load; only a duplicate section ends
        /// it, by killing the process. At the end both line lists are set to null.
        /// </summary>
        private void CfgLoad()
        {
            // Zero-based slot of the section being parsed. While it is -1 no section has been
            // seen, so server keys found before the first section are reported rather than stored.
            int ID = -1;
            string Buf = "";
            // Used only to tell a server key placed before any section apart from a key that is
            // unknown.
            string[] serverVarNames = { "path", "arguments", "priority", "processor_affinity", "use_controller", "controller_path" };

            // The file is read twice into separate lists; only CfgFileLines is trimmed and cut
            // below.
            RefCfgFileLines = new List<string>(File.ReadAllLines(CfgFile));
            CfgFileLines = new List<string>(File.ReadAllLines(CfgFile));

            // Sections must be counted before parsing, because every section's keys write into
            // their list slot by index and that slot has to exist already. Lines that begin with
            // ';' are not counted, since they don't start with "[server_".
            ServersCount = 0;
            foreach (string line in CfgFileLines)
                if (line.Trim().StartsWith("[server_")) ServersCount++;
            // Both start empty; nothing in this method fills them.
            ServerKeys = new SortedList<int, int>();
            Server = new List<CServer>();

            xrServers = new List<Process>();
            ServerTypes = new List<string>();
            ServerPathes = new List<string>();
            ServerArgs = new List<string>();
            ControllerPathes = new List<string>();
            ServerUsesController = new List<bool>();
            ServerPriorities = new List<int>();
            ServerCPUAffinities = new List<int>();
            ServerStartTimeStamps = new List<string>();
            ServerStatuses = new List<bool>();
            ServerStatusQueues = new List<bool>();
            MapNamesNeedsUpdate = new List<bool>();
            ServerMaps = new List<string>();
            ServerMapLists = new List<string>();
            ServerConfigs = new List<List<string>>();
            ServerCpuUsages = new ArrayList();

            // Defaults for each slot: priority 3, which SetPriorityClass maps to Normal; affinity
            // DefaultAffinity; start time "N/A"; offline; and an empty map list and settings list.
            for (int i = 0; i < ServersCount; i++)
            {
                xrServers.Add(null);
                ServerTypes.Add("");
                ServerPathes.Add("");
                ServerArgs.Add("");
                ControllerPathes.Add("");
                ServerUsesController.Add(false);
                ServerPriorities.Add(3);
                ServerCPUAffinities.Add(DefaultAffinity);
                ServerStartTimeStamps.Add("N/A");
                ServerStatuses.Add(false);
                ServerStatusQueues.Add(true);
                MapNamesNeedsUpdate.Add(true);
                ServerMaps.Add("");
                ServerMapLists.Add("");
                ServerConfigs.Add(new List<string> { });
                ServerCpuUsages.Add(new CpuUsage());
            }

            // Holds the section numbers seen so far, e.g. " 0 1", for the duplicate check below.
            string ServersFilledIn = "";

            for (int i = 0; i < CfgFileLines.Count; i++)
            {
                //Удаляем ненужные символы в конце и начале строки
                CfgFileLines[i] = CfgFileLines[i].Trim();

                // Blank lines and whole-line comments are skipped. Otherwise everything from the
                // first ';' on is dropped, so a value containing ';' is cut there: "arguments =
                // -a;b" keeps only "-a".
                if (!CfgFileLines[i].StartsWith(";") && CfgFileLines[i] != "")
                {
                    //Удаляем комментарии
                    if (CfgFileLines[i].Contains(";")) CfgFileLines[i] = CfgFileLines[i].Substring(0, CfgFileLines[i].IndexOf(";"));

                    //Основные параметры конфига
                    if (CfgFileLines[i].StartsWith("responding_lim"))
                    {
                        // The value is the text after the first '='. With no '=', IndexOf gives -1
                        // and the whole line becomes the value, so "responding_lim 20" fails
                        // conversion and is logged.
                        Buf = CfgFileLines[i].Substring(CfgFileLines[i].IndexOf('=') + 1).Trim().ToLower();
                        if (Buf == "")
                        {
                            AddNewEvent("~ Invalid syntax in call to \"responding_lim\"");
                            AddNewEvent("~ Argument is null");
                        }
                        else
                        {
                            try
                            {
                                // Convert.ToInt32 throws on text that isn't a number or on
                                // overflow, and the catch logs this. In both error cases
                                // RespondingLim keeps its earlier value: "5" is rejected, "30" is
                                // stored.
                                int _buf = Convert.ToInt32(Buf);
                                if (_buf >= 10 && _buf <= 60) RespondingLim = _buf;
                                else
                                {
                                    AddNewEvent("~ Invalid syntax in call to \"responding_lim\"");
                                    AddNewEvent("~ Valid arguments: integer value in range [10,60]");
                                }
                            }
                            catch
                            {
                                AddNewEvent("~ Invalid syntax in call to \"responding_lim\"");
                                AddNewEvent("~ Valid arguments: integer value in range [10,60]");
                            }
                        }
                        Buf = "";
                    }
                    else if (CfgFileLines[i].StartsWith("autostop_crash_lim"))
                    {
                        Buf = CfgFileLines[i].Substring(CfgFileLines[i].IndexOf('=') + 1).Trim().ToLower();
                        if (Buf == "")
                        {
                            AddNewEvent("~ Invalid syntax in call to \"autostop_crash_lim\"");
                            AddNewEvent("~ Argument is null");
                        }
                        else
                        {
                            try
                            {
                                int _buf = Convert.ToInt32(Buf);
                                // Unlike responding_lim, 0 is accepted here.
                                if (_buf >= 0 && _buf <= 60) AutostopCrashLim = _buf;
                                else
                                {
                                    AddNewEvent("~ Invalid syntax in call to \"autostop_crash_lim\"");
                                    AddNewEvent("~ Valid arguments: integer value in range [0,60]");
                                }
                            }
                            catch
                            {
                                AddNewEvent("~ Invalid syntax in call to \"autostop_crash_lim\"");
                                AddNewEvent("~ Valid arguments: integer value in range [0,60]");
                            }
                        }
                        Buf = "";
                    }
                    else if (CfgFileLines[i].StartsWith("fast_maps_detection"))
                    {
                        // Unlike the numeric keys, an empty or unknown value resets the flag to
                        // false instead of keeping its earlier value.
                        Buf = CfgFileLines[i].Substring(CfgFileLines[i].IndexOf('=') + 1).Trim().ToLower();
                        if (Buf == "")
                        {
                            AddNewEvent("~ Invalid syntax in call to \"fast_maps_detection\"");
                            AddNewEvent("~ Argument is null");
                            FastMapsDetection = false;
                        }
                        else if (Buf == "true" || Buf == "1")
                        {
                            FastMapsDetection = true;
                        }
                        else if (Buf == "false" || Buf == "0")
                        {
                            FastMapsDetection = false;
                        }
                        else
                        {
                            AddNewEvent("~ Invalid syntax in call to \"fast_maps_detection\"");
                            AddNewEvent("~ Valid arguments: \"true/false\" or \"1/0\"");
                            FastMapsDetection = false;
                        }
                        Buf = "";
                    }
                    else if (CfgFileLines[i].StartsWith("restart_delay"))
                    {
                        // Milliseconds before a crashed server is started again, as the options
                        // window sets it: 0 to 5000.
                        Buf = CfgFileLines[i].Substring(CfgFileLines[i].IndexOf('=') + 1).Trim();
                        int _buf;
                        // TryParse covers non-numeric and out-of-range text in one test, so no try
                        // block is needed. An invalid value leaves RestartDelay unchanged.
                        if (Int32.TryParse(Buf, out _buf) && _buf >= 0 && _buf <= 5000) RestartDelay = _buf;
                        else
                        {
                            AddNewEvent("~ Invalid syntax in call to \"restart_delay\"");
                            AddNewEvent("~ Valid arguments: integer value in range [0,5000]");
                        }
                        Buf = "";
                    }
                    //Секции серверов
                    else if (CfgFileLines[i].StartsWith("[server_"))
                    {
                        // Only the single character after the first underscore is read. For
                        // example, "[server_3]" gives section 3, and only 0 to 9 can be expressed.
                        Char _Char = Convert.ToChar(CfgFileLines[i][CfgFileLines[i].IndexOf('_') + 1]);
                        int Section = Convert.ToInt32(Char.GetNumericValue(_Char));
                        // Sections already seen are kept as a space-separated string. A repeated
                        // section is fatal: the log is saved and the process is killed at once.
                        if (ServersFilledIn.Contains(Section.ToString()))
                        {
                            AddNewEvent("FATAL ERROR: Duplicate \"server_" + Section + "\" section found.");
                            MessageBox.Show("Файл xrservermanager.ini содержит более одной секции \"[server_" + Section.ToString() + "]\"", "xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            xrsNotifyIcon.Visible = false;
                            try { SaveLog(SelfPath + "xrServerManager_" + Environment.UserName + ".log"); }
                            catch { }
                            // The log is saved first, ignoring any failure, because Kill ends the
                            // process at once.
                            Process.GetCurrentProcess().Kill();
                        }
                        else ServersFilledIn += " " + Section.ToString();
                        // The lists hold one entry per section, so the ID is the section's place in
                        // the file (a saved file leaves out servers without an executable, and its
                        // numbers can have gaps).
                        ID++;
                    }
                    //Параметры серверов
                    else if (CfgFileLines[i].IndexOf('=') != -1)
                    {
                        // A line with '=' inside a section that matches none of the keys below is
                        // ignored without a message, and so is a line without '=' that matches
                        // nothing.
                        if (ID < 0)
                        {
                            if (CfgFileLines[i].Contains('='))
                            {
                                if (serverVarNames.Contains(CfgFileLines[i].Substring(0, CfgFileLines[i].IndexOf('=')).Trim()))
                                {
                                    AddNewEvent("! WARNING: Parameter \"" + CfgFileLines[i].Substring(0, CfgFileLines[i].IndexOf('=')).Trim() + "\" defined out of server section");
                                }
                                else AddNewEvent("! Unknown parameter: " + CfgFileLines[i].Substring(0, CfgFileLines[i].IndexOf('=')).Trim());
                            }
                        }

                        else if (CfgFileLines[i].StartsWith("path"))
                        {
                            // A missing file is logged and the path cleared. An empty path is
                            // logged and left empty, so any later code checking for "" treats the
                            // server as having no executable.
                            ServerPathes[ID] = CfgFileLines[i].Substring(CfgFileLines[i].IndexOf('=') + 1).Trim();
                            if (!File.Exists(ServerPathes[ID]))
                            {
                                if (ServerPathes[ID] == "")
                                {
                                    AddNewEvent("~ Invalid syntax in call to \"path\" in section [server_" + ID + "]");
                                    AddNewEvent("~ Argument is null");
                                }
                                else
                                {
                                    AddNewEvent("! WARNING: File not found [" + ServerPathes[ID] + "]");
                                    ServerPathes[ID] = "";
                                }
                            }
                            // The type is picked from the file name. "XR_3DA.exe" gives "soc". For
                            // "xrEngine.exe" the version info decides: a ProductVersion starting
                            // with "1.6" gives "cop", a null ProductVersion gives "cs", and any
                            // other version leaves the slot as it was ("" by default). A cleared
                            // path matches neither name.
                            if (ServerPathes[ID].EndsWith("XR_3DA.exe"))
                                ServerTypes[ID] = "soc";
                            else if (ServerPathes[ID].EndsWith("xrEngine.exe"))
                            {
                                FileVersionInfo buf = FileVersionInfo.GetVersionInfo(ServerPathes[ID]);

                                if (buf.ProductVersion != null) { if (buf.ProductVersion.StartsWith("1.6")) ServerTypes[ID] = "cop"; }
                                else ServerTypes[ID] = "cs";
                                buf = null;
                            }
                        }

                        else if (CfgFileLines[i].StartsWith("arguments"))
                        {
                            // The path line must come before the arguments line in its section,
                            // because the branch below reads ServerPathes[ID]. CfgSave writes path
                            // first, so a saved file keeps that order.
                            ServerArgs[ID] = CfgFileLines[i].Substring(CfgFileLines[i].IndexOf('=') + 1).Trim();
                            
                            // Collapses runs of spaces to one by repeatedly removing the space
                            // before position j: "-i   -nosound" becomes "-i -nosound". The value
                            // was trimmed, so the inner while loop never runs off the end.
                            for (int j = 1; j < ServerArgs[ID].Length; j++)
                            // Удаляем дублирующиеся пробелы
                                if (ServerArgs[ID][j] == ' ' && ServerArgs[ID][j - 1] == ' ')
                                    while (ServerArgs[ID][j] == ' ')
                                        ServerArgs[ID] = ServerArgs[ID].Remove(j - 1, 1);
                           
                            // When the server has no usable path, the arguments are replaced with
                            // a generated default that points at fsgame_s<ID>.ltx. For ID 2 that
                            // is "..\fsgame_s2.ltx", with the host name "Host #2".
                            if (ServerPathes[ID] != "")
                            {
                                // GetFsltx resolves the fs-ltx path from the arguments. If the
                                // file is missing, CreateFsLtx is called before GetAppDataRoot
                                // reads it.
                                string FSLTX = GetFsltx(ID);
                                if (!File.Exists(FSLTX))
                                {
                                    AddNewEvent("! WARNING: Fs-ltx config [" + FSLTX + "] not found.");
                                    AddNewEvent("Creating new fs-ltx config...");
                                    CreateFsLtx(ID);
                                }
                                string AppDataRoot = GetAppDataRoot(FSLTX);
                                // The rotation file is read as code page 1251 and split on "/ver="
                                // and on CRLF. Each piece that contains "sv_addmap" loses its
                                // leading characters up to that word and is appended with a '\'
                                // after it: "  sv_addmap mp_a" adds "sv_addmap mp_a\".
                                if (File.Exists(AppDataRoot + @"\maprot_list.ltx"))
                                {
                                    string _Buf = File.ReadAllText(AppDataRoot + "maprot_list.ltx", Encoding.GetEncoding(1251)).Trim();
                                    string[] Delimiter = { "/ver=", "\r\n" };
                                    string[] _Buf2 = _Buf.Split(Delimiter, StringSplitOptions.None);
                                    _Buf = "";
                                    foreach (string _Buf3 in _Buf2)
                                        if (_Buf3.Contains("sv_addmap"))
                                        {
                                            string Buffer = _Buf3;
                                            while (!Buffer.StartsWith("sv_addmap")) Buffer = Buffer.Remove(0, 1);
                                            _Buf = _Buf + Buffer + "\\";
                                        }
                                    ServerMapLists[ID] = _Buf;
                                }
                                if (File.Exists(AppDataRoot + "all_server_settings.ltx"))
                                {
                                    // The settings file is kept line by line, unparsed, in this
                                    // server's slot.
                                    List<string> _Buf = new List<string>(File.ReadAllLines(AppDataRoot + "all_server_settings.ltx", Encoding.GetEncoding(1251)));
                                    ServerConfigs[ID] = _Buf;
                                }
                            }
                            else ServerArgs[ID] = "-i -nosound -$sv_status -fsltx ..\\fsgame_s" + ID.ToString() + ".ltx -start server(mp_military_1/tdm/public=1/hname=Host #" + ID + "/maxplayers=32/battleye=1/portgs=-1/portsv=-1) client(localhost/portcl=-1/name=ServerAdmin)";
                        }
                        else if (CfgFileLines[i].StartsWith("use_controller"))
                        {
                            // Same true/1/false/0 rule as fast_maps_detection. An empty or unknown
                            // value sets false.
                            Buf = CfgFileLines[i].Substring(CfgFileLines[i].IndexOf('=') + 1).Trim().ToLower();
                            if (Buf == "true" || Buf == "1") ServerUsesController[ID] = true;
                            else if (Buf == "false" || Buf == "0") ServerUsesController[ID] = false;
                            else if (Buf == "")
                            {
                                AddNewEvent("~ Invalid syntax in call to \"use_controller\"");
                                AddNewEvent("~ Argument is null");
                                ServerUsesController[ID] = false;
                            }
                            else
                            {
                                AddNewEvent("~ Invalid syntax in call to \"use_controller\"");
                                AddNewEvent("~ Valid arguments: \"true/false\" or \"1/0\"");
                                ServerUsesController[ID] = false;
                            }
                            Buf = "";
                        }
                        else if (CfgFileLines[i].StartsWith("controller_path"))
                        {
                            // A missing controller file turns the controller off and clears the
                            // path. A use_controller line placed later in the section can set the
                            // flag back to true.
                            ControllerPathes[ID] = CfgFileLines[i].Substring(CfgFileLines[i].IndexOf('=') + 1).Trim();
                            if (!File.Exists(ControllerPathes[ID]))
                            {
                                if (ControllerPathes[ID] == "")
                                {
                                    AddNewEvent("~ Invalid syntax in call to \"controller_path\"");
                                    AddNewEvent("~ Argument is null");
                                }
                                else AddNewEvent("! WARNING: Invalid filename defined in \"controller_path\"");

                                ServerUsesController[ID] = false;
                                ControllerPathes[ID] = "";
                            }
                        }
                        else if (CfgFileLines[i].StartsWith("priority"))
                        {
                            // Only 1 to 5 are accepted. An empty, non-numeric or out-of-range
                            // value sets the default of 3.
                            Buf = CfgFileLines[i].Substring(CfgFileLines[i].IndexOf('=') + 1).Trim();
                            try
                            {
                                if (Buf == "")
                                {
                                    AddNewEvent("~ Invalid syntax in call to \"priority\"");
                                    AddNewEvent("~ Argument is null");
                                    ServerPriorities[ID] = 3;
                                }
                                else
                                {
                                    int _buf = Convert.ToInt32(Buf);
                                    if (_buf < 1 || _buf > 5)
                                    {
                                        AddNewEvent("~ Invalid syntax in call to \"priority\"");
                                        AddNewEvent("~ Valid arguments: integer value in range [1,5]");
                                        ServerPriorities[ID] = 3;
                                    }
                                    else ServerPriorities[ID] = _buf;
                                }
                            }
                            catch
                            {
                                AddNewEvent("~ Invalid syntax in call to \"priority\"");
                                AddNewEvent("~ Valid arguments: integer value in range [1,5]");
                                ServerPriorities[ID] = 3;
                            }
                            Buf = "";
                        }
                        else if (CfgFileLines[i].StartsWith("processor_affinity"))
                        {
                            Buf = CfgFileLines[i].Substring(CfgFileLines[i].IndexOf('=') + 1).Trim();
                            try
                            {
                                if (Buf == "")
                                {
                                    AddNewEvent("~ Invalid syntax in call to \"processor_affinity\"");
                                    AddNewEvent("~ Argument is null");
                                    ServerCPUAffinities[ID] = DefaultAffinity;
                                }
                                else
                                {
                                    // Only 1 to DefaultAffinity is accepted. Anything else resets
                                    // to DefaultAffinity, the value every new slot starts with.
                                    int _buf = Convert.ToInt32(Buf);
                                    if (_buf < 1 || _buf > DefaultAffinity)
                                    {
                                        AddNewEvent("~ Invalid syntax in call to \"processor_affinity\"");
                                        AddNewEvent("~ Valid arguments: integer value in range [1," + DefaultAffinity + "]");
                                        ServerCPUAffinities[ID] = DefaultAffinity;
                                    }
                                    else ServerCPUAffinities[ID] = _buf;
                                }
                            }
                            catch
                            {
                                AddNewEvent("~ Invalid syntax in call to \"processor_affinity\"");
                                AddNewEvent("~ Valid arguments: integer value in range [1," + DefaultAffinity + "]");
                                ServerCPUAffinities[ID] = DefaultAffinity;
                            }
                            Buf = "";
                        }
                    }
                }
            }
            // Logged even when warnings were reported above.
            AddNewEvent("Config file [" + CfgFile + "] successfully loaded.");
            RefCfgFileLines = null;
            CfgFileLines = null;
        }

        /// <summary>
        /// Returns 0 when the ini was written and 1 when writing failed; a failure is also shown in
        /// a message box and logged. SaveServerConfig and SaveServerMapList run for every ID,
        /// including servers whose section is left out.
        /// </summary>
        private int CfgSave()
        {
            int ID = -1;
            // Starting from null is harmless, because string += treats null as empty.
            string Buffer = null;
            Buffer += "responding_lim = " + RespondingLim + "\r\n";
            Buffer += "autostop_crash_lim = " + AutostopCrashLim + "\r\n";
            // A bool is written as "True" or "False". CfgLoad lowercases before comparing, so
            // these values load back correctly; use_controller below works the same way.
            Buffer += "fast_maps_detection = " + FastMapsDetection + "\r\n";
            Buffer += "restart_delay = " + RestartDelay + "\r\n";
            // ID runs from 0 to ServersCount - 1. A server is skipped when its executable no
            // longer exists, which leaves gaps in the section numbers.
            while (ID < ServersCount - 1)
            {
                ID++;

                SaveServerConfig(ID);
                SaveServerMapList(ID);

                if (File.Exists(ServerPathes[ID]))
                {
                    Buffer += "[server_" + ID.ToString() + "]" + "\r\n";
                    // The tabs only align the columns. CfgLoad trims on both sides of '=', so they
                    // don't reach the values.
                    Buffer += "\t" + "path" + "\t\t\t" + "=" + "\t" + ServerPathes[ID].ToString() + "\r\n";
                    Buffer += "\t" + "arguments" + "\t\t" + "=" + "\t" + ServerArgs[ID].ToString() + "\r\n";
                    Buffer += "\t" + "use_controller" + "\t\t" + "=" + "\t" + ServerUsesController[ID].ToString() + "\r\n";
                    Buffer += "\t" + "controller_path" + "\t\t" + "=" + "\t" + ControllerPathes[ID].ToString() + "\r\n";
                    Buffer += "\t" + "priority" + "\t\t" + "=" + "\t" + ServerPriorities[ID].ToString() + "\r\n";
                    Buffer += "\t" + "processor_affinity" + "\t" + "=" + "\t" + ServerCPUAffinities[ID].ToString() + "\r\n";
                    Buffer += "\r\n";
                }
            }
            try
            {
                // Writes UTF-8 with a byte order mark, which File.ReadAllLines in CfgLoad detects
                // when the file is read back.
                File.WriteAllText(SelfPath + "xrservermanager.ini", Buffer, Encoding.UTF8);
                AddNewEvent("Config file [" + SelfPath + "xrservermanager.ini] successfully saved.");
            }
            catch (Exception e)
            {
                MessageBox.Show("Ошибка при сохранении настроек: \n" + e.Message, "xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                AddNewEvent("! ERROR: Failed to write config file [" + SelfPath + "xrservermanager.ini]");
                Buffer = null;
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Reads an fs-ltx file as code page 1251 and returns the last field after '|' on the last
        /// "$app_data_root$" line, lowercased and ending in '\'. "$app_data_root$ = false | false |
        /// D:\Srv\Data" gives "d:\srv\data\". With no such line the result is "\". A missing file
        /// gives the marker text with no trailing '\'.
        /// </summary>
        private string GetAppDataRoot(string FsLtxPath)
        {
            if (!File.Exists(FsLtxPath)) return @"$fsltx_not_found$";
            string[] helper;
            string line;
            string ret = "";
            System.IO.StreamReader file = new System.IO.StreamReader(FsLtxPath, Encoding.GetEncoding(1251));
            while (!file.EndOfStream)
            {
                line = file.ReadLine().Trim().ToLower();
                if (line.Contains(";")) line = line.Substring(0, line.IndexOf(";")).Trim();
                // Such a line is also required to be at least 18 characters long after its comment
                // has been removed.
                if (line.Length >= 18)
                    if (line.StartsWith(@"$app_data_root$"))
                    {
                        helper = line.Split('|');
                        ret = helper[helper.Length - 1].Trim();
                    }
            }
            file.Close();
            if (!ret.EndsWith(@"\")) ret += @"\";
            return ret;
        }

        /// <summary>
        /// Returns the marker "$path_not_exist$" when the server executable is missing; otherwise
        /// returns the fs-ltx file name joined to a folder above the executable.
        /// </summary>
        private string GetFsltx(int ID)
        {
            if (!File.Exists(ServerPathes[ID])) return "$path_not_exist$";
            // Takes the text after "-fsltx" up to and including ".ltx", followed by a space or by
            // the end of the arguments.
            string ret = ServerArgs[ID].Remove(0, ServerArgs[ID].IndexOf("-fsltx") + 6).Trim() + " ";
            ret = ret.Remove(ret.IndexOf(".ltx ") + 4);
            if (ret.StartsWith("..\\"))
                ret = ret.Remove(0, 3);
            // The executable path is cut at its third '\' from the end. For
            // "C:\game\bin\dedicated\xrEngine.exe" with "-fsltx ..\fsgame_s0.ltx", the name
            // becomes "fsgame_s0.ltx" and the result is "C:\game\fsgame_s0.ltx".
            int Counter = 0;
            int CutPosition = -1;
            for (int i = ServerPathes[ID].Length - 1; i >= 0; i--)
                if (ServerPathes[ID][i] == '\\')
                {
                    Counter++;
                    if (Counter == 3)
                    {
                        CutPosition = i;
                        break;
                    }
                }
            ret = ServerPathes[ID].Remove(CutPosition) + "\\" + ret;
            return ret;
        }

        /// <summary>
        /// Maps the stored number to a priority class, where a lower number means a higher class;
        /// any other value leaves the priority as it is. CfgLoad leaves xrServers[ID] null, so this
        /// must run only after a Process has been stored in that slot.
        /// </summary>
        private void SetPriorityClass(int ID)
        {
            switch (ServerPriorities[ID])
            {
                case 0: xrServers[ID].PriorityClass = ProcessPriorityClass.RealTime; break;
                case 1: xrServers[ID].PriorityClass = ProcessPriorityClass.High; break;
                case 2: xrServers[ID].PriorityClass = ProcessPriorityClass.AboveNormal; break;
                case 3: xrServers[ID].PriorityClass = ProcessPriorityClass.Normal; break;
                case 4: xrServers[ID].PriorityClass = ProcessPriorityClass.BelowNormal; break;
                case 5: xrServers[ID].PriorityClass = ProcessPriorityClass.Idle; break;
            }
        }

        private void ShowAboutWindow(object sender, EventArgs e)
        {
            // The dialog is modal and centred on this form, and the using block disposes it once
            // it closes.
            using (AboutWindow AW = new AboutWindow())
            {
                AW.StartPosition = FormStartPosition.CenterParent;
                AW.ShowDialog();
            }
        }

        /// <summary>
        /// Asks at most once (the loop breaks after the first online server) and stops on Cancel.
        /// Otherwise it hides the tray icon before Kill so the icon doesn't linger, then saves the
        /// config and log. CfgSave's result is ignored; a failure has already been shown to the
        /// user.
        /// </summary>
        private void ExitButton_Click(object sender, EventArgs e)
        {
            foreach (bool ServerIsOnline in ServerStatuses)
                if (ServerIsOnline)
                {
                    if (MessageBox.Show("Вы действительно хотите завершить работу xrServerManager?\nВсе активные серверы перестанут обслуживаться.", "xrServerManager", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel) return;
                    break;
                }
            xrsNotifyIcon.Visible = false;
            CfgSave();
            SaveLog(SelfPath + "xrServerManager_" + Environment.UserName + ".log");
            Process.GetCurrentProcess().CloseMainWindow();
            Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Same sequence as ExitButton_Click. On Cancel, e.Cancel keeps the form open.
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (bool ServerIsOnline in ServerStatuses)
                if (ServerIsOnline)
                {
                    if (MessageBox.Show("Вы действительно хотите завершить работу xrServerManager?\nВсе активные серверы перестанут обслуживаться.", "xrServerManager", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel) { e.Cancel = true; return; }
                    break;
                }
            xrsNotifyIcon.Visible = false;
            CfgSave();
            SaveLog(SelfPath + "xrServerManager_" + Environment.UserName + ".log");
            Process.GetCurrentProcess().CloseMainWindow(); 
            Process.GetCurrentProcess().Kill();
        }

        private void ProcessorAffinityWindow_Show(object sender, EventArgs e)
        {
            if (ServersCount == 0) return;
            // The selected row's index is used directly as the server ID, and its first cell gives
            // the text passed to the dialog.
            using (ProcessorAffinityWindow PAW = new ProcessorAffinityWindow(ServerListBox.SelectedRows[0].Index, ServerListBox.SelectedRows[0].Cells[0].Value.ToString()))
            {
                PAW.StartPosition = FormStartPosition.CenterParent;
                PAW.ShowDialog();
                if (PAW.PADialogResult())
                {
                    // Only an accepted dialog changes anything. The value goes both to the numeric
                    // box and to the selected server's affinity slot.
                    ProcessorAffinityNum.Value = PAW.GetProcessorAffinity();
                    IntPtr Buffer = new IntPtr(Convert.ToInt32(ProcessorAffinityNum.Value));
                    ServerCPUAffinities[ServerListBox.SelectedRows[0].Index] = Buffer.ToInt32();
                }
            }
        }

        private void SetAlwaysOnTopButton_Click(object sender, EventArgs e)
        {
            // The menu item is this window's own, so this window is the one toggled (without a
            // window manager there may be no active form).
            TopMost = !TopMost;
            // The check mark is flipped rather than set from TopMost, so the two stay in step only
            // if they start in matching states.
            SetAlwaysOnTopButton.Checked = !SetAlwaysOnTopButton.Checked;
        }

        private void SetHideMinimizedButton_Click(object sender, EventArgs e)
        {
            // Read by MainFormMinimized the next time the window is found minimized.
            HideMinimized = !HideMinimized;
            SetHideMinimizedButton.Checked = !SetHideMinimizedButton.Checked;
        }

        private void xrsNotifyIcon_DoubleClick(object Sender, EventArgs e)
        {
            // Restores the window from the tray before activating it, since a minimized window
            // would stay hidden.
            if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
            Activate();
        }

        /// <summary>
        /// Polls the window state every 100 ms without end, so it has to run on its own thread. It
        /// raises an event on every tick while the window is minimized or normal, not only when the
        /// state changes; a maximized window raises nothing.
        /// </summary>
        private void WindowStateDetecter()
        {
            while (true)
            {
                Thread.Sleep(100);
                if (WindowState == FormWindowState.Minimized) WindowMinimized(WindowStateEventArgs);
                else if (WindowState == FormWindowState.Normal) WindowNormalized(WindowStateEventArgs);
            }
        }

        private void MainFormNormalized(EventArgs e)
        {
            // The handlers below use Invoke, because they are reached from the polling thread.
            SetShowInTaskBar();
        }

        private void MainFormMinimized(EventArgs e)
        {
            if (HideMinimized) SetHideMinimizedInTaskBar();
        }

        //Заглушки для изменения видимости окна в taskbar'е

        private void SetShowInTaskBar()
        {
            // Checked again here because the window may have been minimized since the poll.
            // Exceptions thrown by Invoke are ignored.
            if (WindowState == FormWindowState.Minimized) return;
            if (InvokeRequired)
            {
                ShowInTaskBarCallback del = new ShowInTaskBarCallback(SetShowInTaskBar);
                try { Invoke(del); }
                catch { }
            }
            else ShowInTaskbar = true;
        }

        private void SetHideMinimizedInTaskBar()
        {
            if (InvokeRequired)
            {
                ShowInTaskBarCallback del = new ShowInTaskBarCallback(SetHideMinimizedInTaskBar);
                Invoke(del);
            }
            else ShowInTaskbar = false;
        }

        /// <summary>
        /// Every second, sums the CPU usage and working set of each server marked online whose
        /// process hasn't exited, then raises ResUsageChanged. The totals live in shared fields
        /// that UpdateResUsage reads on the UI thread.
        /// </summary>
        private void ResUsageUpdater()
        {
            while (true)
            {
                if (ServerStatuses != null)
                {
                    // Reset on each pass so the totals are always fresh sums.
                    CpuUsageValue = 0; MemUsageValue = 0;
                    for (int i = 0; i < ServersCount; i++)
                    {

                        // ServerStatuses is tested first, so an offline slot, whose xrServers
                        // entry may still be null from CfgLoad, is never touched.
                        if (ServerStatuses[i]) if (!xrServers[i].HasExited)
                        {
                            try
                            {
                                CpuUsageValue += Math.Abs(((CpuUsage)ServerCpuUsages[i]).GetUsage(xrServers[i].Id));
                                MemUsageValue += xrServers[i].WorkingSet;
                            }
                            catch
                            {
                                AddNewEvent("! ERROR: Failed to get performance statistics for server ");
                            }
                        }
                    }
                    // Raised even when no server is online, so the display drops to 0.
                    ResUsageChanged(ResUsageEventArgs);
                }
                Thread.Sleep(1000);
            }
        }

        //Заглушки для изменения потребления ресурсов

        private void ResUsageUpdated(EventArgs c)
        {
            UpdateResUsage();
        }

        /// <summary>
        /// Runs itself on the UI thread through Invoke, ignoring Invoke exceptions, then writes
        /// both labels. The byte total is turned into KB (this replaces the shared value, which
        /// ResUsageUpdater resets each pass) and grouped by threes with spaces: 12056 is shown as
        /// "12 056". Totals under 1024 bytes are shown as "0".
        /// </summary>
        private void UpdateResUsage()
        {
            if (InvokeRequired)
            {
                ResUsageUpdateCallback del = new ResUsageUpdateCallback(UpdateResUsage);
                try { Invoke(del); }
                catch { }
            }
            else
            {
                TotalProcessorUsing.Text = "Загрузка ЦП: " + CpuUsageValue + "%";
                string CharBuf;
                if (MemUsageValue / 1024 >= 1)
                {
                    MemUsageValue = MemUsageValue / 1024;
                    CharBuf = MemUsageValue.ToString();
                    int k = 0;
                    for (int i = CharBuf.Length - 1; i >= 0; i--)
                    {
                        if (k == 3) { CharBuf = CharBuf.Insert(i + 1, " "); k = 0; }
                        k++;
                    }
                }
                else CharBuf = "0";
                TotalMemoryUsing.Text = "Выделение памяти: " + CharBuf + " KB";
            }
        }

        /// <summary>
        /// Gives the first selected row, or else the current row, or else -1 when neither exists;
        /// callers must handle -1.
        /// </summary>
        private int GetServerIndex()
        {
            if (ServerListBox.SelectedRows.Count != 0) return ServerListBox.SelectedRows[0].Index; else if (ServerListBox.CurrentRow != null) return ServerListBox.CurrentRow.Index; else return -1;
        }

        #endregion
    }
}
