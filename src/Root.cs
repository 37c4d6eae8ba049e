/*
 * Starts the application and serves as its console command host. Static initialization fills the
 * string tables and derives the user name, version and file paths. Main then sets up Windows
 * Forms, validates the license and runs StartupGuard.Checker. It builds the console, registers the
 * command handlers, creates and initializes the Main form and runs the message loop. Every handler
 * reads the shared static Console and most also use g_Main, so both must be assigned before any
 * command runs. Startup either takes a crash-report path or, when the debug argument is present, a
 * path where exceptions propagate.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Security.Permissions;
using System.Reflection;
using System.Management;
using System.ComponentModel;
using System.Threading;
using System.Runtime.CompilerServices;

namespace xrServerManager
{
    /// <summary>
    /// LicenseManager.Validate(typeof(Root)) in Main looks up this attribute to find the provider
    /// that decides whether startup may continue.
    /// </summary>
    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    public static class Root
    {
        /// <summary>
        /// Logs a farewell line, lets the main form run its exit logic, then ends the process with
        /// code 0; OnExit must come first because Environment.Exit does not return, so nothing
        /// placed after it would run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Console_Quit(string _args)
        {
            Console.Log(EncodedStrings.Table.Get(60732));
            g_Main.OnExit();
            System.Environment.Exit(0);
        }
        public const string BUILD_DATE = "Mar 23 2012";
        /// <summary>
        /// Public string list filled once during Root's static initialization, before Main starts.
        /// Each element is a separate lookup in EncodedStrings.Table by numeric key, so all of
        /// these lookups run as soon as the class is first touched, whether or not the list is read
        /// later.
        /// </summary>
        public static string[] cs_console_commands =
        {
            EncodedStrings.Table.Get(63138),
            EncodedStrings.Table.Get(63156),
            EncodedStrings.Table.Get(63214),
            EncodedStrings.Table.Get(63234),
            EncodedStrings.Table.Get(63248),
            EncodedStrings.Table.Get(63268),
            EncodedStrings.Table.Get(63280),
            EncodedStrings.Table.Get(63308),
            EncodedStrings.Table.Get(63330),
            EncodedStrings.Table.Get(63350),
            EncodedStrings.Table.Get(63372),
            EncodedStrings.Table.Get(63406),
            EncodedStrings.Table.Get(63420),
            EncodedStrings.Table.Get(63440),
            EncodedStrings.Table.Get(63460),
            EncodedStrings.Table.Get(63472),
            EncodedStrings.Table.Get(63510),
            EncodedStrings.Table.Get(63550),
            EncodedStrings.Table.Get(63592),
            EncodedStrings.Table.Get(63614),
            EncodedStrings.Table.Get(63642),
            EncodedStrings.Table.Get(63666),
            EncodedStrings.Table.Get(63688),
            EncodedStrings.Table.Get(63718),
            EncodedStrings.Table.Get(63752),
            EncodedStrings.Table.Get(63788),
            EncodedStrings.Table.Get(63810),
            EncodedStrings.Table.Get(63836),
            EncodedStrings.Table.Get(63882),
            EncodedStrings.Table.Get(63906),
            EncodedStrings.Table.Get(63938),
            EncodedStrings.Table.Get(63952),
            EncodedStrings.Table.Get(63980),
            EncodedStrings.Table.Get(64008),
            EncodedStrings.Table.Get(64030),
            EncodedStrings.Table.Get(64056),
            EncodedStrings.Table.Get(64090),
            EncodedStrings.Table.Get(64118),
            EncodedStrings.Table.Get(64156),
            EncodedStrings.Table.Get(64172),
            EncodedStrings.Table.Get(64194),
            EncodedStrings.Table.Get(64226),
            EncodedStrings.Table.Get(64252),
            EncodedStrings.Table.Get(64292),
            EncodedStrings.Table.Get(64304),
            EncodedStrings.Table.Get(64316),
            EncodedStrings.Table.Get(64346),
            EncodedStrings.Table.Get(64386),
            EncodedStrings.Table.Get(64406),
            EncodedStrings.Table.Get(64430),
            EncodedStrings.Table.Get(64474),
            EncodedStrings.Table.Get(64502),
            EncodedStrings.Table.Get(64514),
            EncodedStrings.Table.Get(64546),
            EncodedStrings.Table.Get(64568),
            EncodedStrings.Table.Get(64604),
            EncodedStrings.Table.Get(64638),
            EncodedStrings.Table.Get(64682),
            EncodedStrings.Table.Get(64732),
            EncodedStrings.Table.Get(64776),
            EncodedStrings.Table.Get(64826),
            EncodedStrings.Table.Get(64874),
            EncodedStrings.Table.Get(64916),
            EncodedStrings.Table.Get(64956),
            EncodedStrings.Table.Get(65000),
            EncodedStrings.Table.Get(65040),
            EncodedStrings.Table.Get(65082),
            EncodedStrings.Table.Get(65128),
            EncodedStrings.Table.Get(65168),
            EncodedStrings.Table.Get(65210),
            EncodedStrings.Table.Get(65256),
            EncodedStrings.Table.Get(65290),
            EncodedStrings.Table.Get(65352),
            EncodedStrings.Table.Get(65394),
            EncodedStrings.Table.Get(65452),
            EncodedStrings.Table.Get(65480),
            EncodedStrings.Table.Get(65504),
            EncodedStrings.Table.Get(65548),
            EncodedStrings.Table.Get(65560),
            EncodedStrings.Table.Get(65598),
            EncodedStrings.Table.Get(65636),
            EncodedStrings.Table.Get(65674),
            EncodedStrings.Table.Get(65718),
            EncodedStrings.Table.Get(65752),
            EncodedStrings.Table.Get(65782),
            EncodedStrings.Table.Get(65830),
            EncodedStrings.Table.Get(65888),
            EncodedStrings.Table.Get(65934),
            EncodedStrings.Table.Get(65984),
            EncodedStrings.Table.Get(66034),
            EncodedStrings.Table.Get(66086),
            EncodedStrings.Table.Get(66140),
            EncodedStrings.Table.Get(66182),
            EncodedStrings.Table.Get(66220),
            EncodedStrings.Table.Get(66250),
            EncodedStrings.Table.Get(66284),
            EncodedStrings.Table.Get(66324),
            EncodedStrings.Table.Get(66364),
            EncodedStrings.Table.Get(66392),
            EncodedStrings.Table.Get(66422),
            EncodedStrings.Table.Get(66434),
            EncodedStrings.Table.Get(66458),
            EncodedStrings.Table.Get(66492),
            EncodedStrings.Table.Get(66528),
            EncodedStrings.Table.Get(66568),
            EncodedStrings.Table.Get(66600),
            EncodedStrings.Table.Get(66646),
            EncodedStrings.Table.Get(66666),
            EncodedStrings.Table.Get(66686),
            EncodedStrings.Table.Get(66714),
            EncodedStrings.Table.Get(66742),
            EncodedStrings.Table.Get(66772),
            EncodedStrings.Table.Get(66786),
            EncodedStrings.Table.Get(66812),
            EncodedStrings.Table.Get(66840),
            EncodedStrings.Table.Get(66868),
            EncodedStrings.Table.Get(66908),
            EncodedStrings.Table.Get(66940),
            EncodedStrings.Table.Get(66956),
            EncodedStrings.Table.Get(66986),
            EncodedStrings.Table.Get(67010),
            EncodedStrings.Table.Get(67038),
            EncodedStrings.Table.Get(67068),
            EncodedStrings.Table.Get(67094),
            EncodedStrings.Table.Get(67118),
            EncodedStrings.Table.Get(67162),
            EncodedStrings.Table.Get(67176),
            EncodedStrings.Table.Get(67200),
            EncodedStrings.Table.Get(67226),
            EncodedStrings.Table.Get(67256),
            EncodedStrings.Table.Get(67280),
            EncodedStrings.Table.Get(67314),
            EncodedStrings.Table.Get(67350),
            EncodedStrings.Table.Get(67394),
            EncodedStrings.Table.Get(67438),
            EncodedStrings.Table.Get(67490),
            EncodedStrings.Table.Get(67528),
            EncodedStrings.Table.Get(67574),
            EncodedStrings.Table.Get(67610),
            EncodedStrings.Table.Get(67648),
            EncodedStrings.Table.Get(67684),
            EncodedStrings.Table.Get(67720),
            EncodedStrings.Table.Get(67752),
            EncodedStrings.Table.Get(67788),
            EncodedStrings.Table.Get(67808),
            EncodedStrings.Table.Get(67838),
            EncodedStrings.Table.Get(67870),
            EncodedStrings.Table.Get(67908),
            EncodedStrings.Table.Get(67938),
            EncodedStrings.Table.Get(67966),
            EncodedStrings.Table.Get(67994),
            EncodedStrings.Table.Get(68012),
            EncodedStrings.Table.Get(68040),
            EncodedStrings.Table.Get(68078),
            EncodedStrings.Table.Get(68106),
            EncodedStrings.Table.Get(68134),
            EncodedStrings.Table.Get(68170),
            EncodedStrings.Table.Get(68208),
            EncodedStrings.Table.Get(68224),
            EncodedStrings.Table.Get(68270),
            EncodedStrings.Table.Get(68318),
            EncodedStrings.Table.Get(68366),
            EncodedStrings.Table.Get(68416),
            EncodedStrings.Table.Get(68448),
            EncodedStrings.Table.Get(68476),
            EncodedStrings.Table.Get(68510),
            EncodedStrings.Table.Get(68552),
            EncodedStrings.Table.Get(68596),
            EncodedStrings.Table.Get(68622),
            EncodedStrings.Table.Get(68662),
            EncodedStrings.Table.Get(68694),
            EncodedStrings.Table.Get(68724),
            EncodedStrings.Table.Get(68748),
            EncodedStrings.Table.Get(68782),
            EncodedStrings.Table.Get(68816),
            EncodedStrings.Table.Get(68846),
            EncodedStrings.Table.Get(68870),
            EncodedStrings.Table.Get(68916),
            EncodedStrings.Table.Get(68954),
            EncodedStrings.Table.Get(68992),
            EncodedStrings.Table.Get(69038),
            EncodedStrings.Table.Get(69082),
            EncodedStrings.Table.Get(69112),
            EncodedStrings.Table.Get(69132),
            EncodedStrings.Table.Get(69164),
            EncodedStrings.Table.Get(69176),
            EncodedStrings.Table.Get(69226),
            EncodedStrings.Table.Get(69284),
            EncodedStrings.Table.Get(69344),
            EncodedStrings.Table.Get(69408),
            EncodedStrings.Table.Get(69440),
            EncodedStrings.Table.Get(69468),
            EncodedStrings.Table.Get(69486),
            EncodedStrings.Table.Get(69524),
            EncodedStrings.Table.Get(69554),
            EncodedStrings.Table.Get(69596),
            EncodedStrings.Table.Get(69634),
            EncodedStrings.Table.Get(69664),
            EncodedStrings.Table.Get(69698),
            EncodedStrings.Table.Get(69730),
            EncodedStrings.Table.Get(69756),
            EncodedStrings.Table.Get(69790),
            EncodedStrings.Table.Get(69838),
            EncodedStrings.Table.Get(69846),
            EncodedStrings.Table.Get(69866),
            EncodedStrings.Table.Get(69900),
            EncodedStrings.Table.Get(69930),
            EncodedStrings.Table.Get(69954),
            EncodedStrings.Table.Get(69978),
            EncodedStrings.Table.Get(70008),
            EncodedStrings.Table.Get(70042),
            EncodedStrings.Table.Get(70082),
            EncodedStrings.Table.Get(70102),
            EncodedStrings.Table.Get(70124),
            EncodedStrings.Table.Get(70158),
            EncodedStrings.Table.Get(70170),
            EncodedStrings.Table.Get(70194),
            EncodedStrings.Table.Get(70226),
            EncodedStrings.Table.Get(70262),
            EncodedStrings.Table.Get(70294),
            EncodedStrings.Table.Get(70312),
            EncodedStrings.Table.Get(70338),
            EncodedStrings.Table.Get(70364),
            EncodedStrings.Table.Get(70396),
            EncodedStrings.Table.Get(70432),
            EncodedStrings.Table.Get(70446),
            EncodedStrings.Table.Get(70472),
            EncodedStrings.Table.Get(70514),
            EncodedStrings.Table.Get(70536),
            EncodedStrings.Table.Get(70580),
            EncodedStrings.Table.Get(70622),
            EncodedStrings.Table.Get(70676),
            EncodedStrings.Table.Get(70732),
            EncodedStrings.Table.Get(70782),
            EncodedStrings.Table.Get(70828),
            EncodedStrings.Table.Get(70868),
            EncodedStrings.Table.Get(70912),
            EncodedStrings.Table.Get(70950),
            EncodedStrings.Table.Get(70978),
            EncodedStrings.Table.Get(71026),
            EncodedStrings.Table.Get(71060),
            EncodedStrings.Table.Get(71102),
            EncodedStrings.Table.Get(71140),
            EncodedStrings.Table.Get(71172),
            EncodedStrings.Table.Get(71220),
            EncodedStrings.Table.Get(71272),
            EncodedStrings.Table.Get(71320),
            EncodedStrings.Table.Get(71386),
            EncodedStrings.Table.Get(71430),
            EncodedStrings.Table.Get(71464),
            EncodedStrings.Table.Get(71518),
            EncodedStrings.Table.Get(71586),
            EncodedStrings.Table.Get(71620),
            EncodedStrings.Table.Get(71648),
            EncodedStrings.Table.Get(71696),
            EncodedStrings.Table.Get(71734),
            EncodedStrings.Table.Get(71768),
            EncodedStrings.Table.Get(71816),
            EncodedStrings.Table.Get(71856),
            EncodedStrings.Table.Get(71874),
            EncodedStrings.Table.Get(71898),
            EncodedStrings.Table.Get(71924),
            EncodedStrings.Table.Get(71956),
            EncodedStrings.Table.Get(72002),
            EncodedStrings.Table.Get(72040),
            EncodedStrings.Table.Get(72078),
            EncodedStrings.Table.Get(72102),
            EncodedStrings.Table.Get(72128),
            EncodedStrings.Table.Get(72152),
            EncodedStrings.Table.Get(72198),
            EncodedStrings.Table.Get(72234),
            EncodedStrings.Table.Get(72270),
            EncodedStrings.Table.Get(72308),
            EncodedStrings.Table.Get(72344),
            EncodedStrings.Table.Get(72390),
            EncodedStrings.Table.Get(72422),
            EncodedStrings.Table.Get(72462),
            EncodedStrings.Table.Get(72492),
            EncodedStrings.Table.Get(72522),
            EncodedStrings.Table.Get(72558),
            EncodedStrings.Table.Get(72614),
            EncodedStrings.Table.Get(72654),
            EncodedStrings.Table.Get(72692),
            EncodedStrings.Table.Get(72732),
            EncodedStrings.Table.Get(72768),
            EncodedStrings.Table.Get(72812),
            EncodedStrings.Table.Get(72850),
            EncodedStrings.Table.Get(72894),
            EncodedStrings.Table.Get(72932),
            EncodedStrings.Table.Get(72954),
            EncodedStrings.Table.Get(72992),
            EncodedStrings.Table.Get(73032),
            EncodedStrings.Table.Get(73060),
            EncodedStrings.Table.Get(73092),
            EncodedStrings.Table.Get(73130),
            EncodedStrings.Table.Get(73164),
            EncodedStrings.Table.Get(73208),
            EncodedStrings.Table.Get(73238),
            EncodedStrings.Table.Get(73266),
            EncodedStrings.Table.Get(73292),
            EncodedStrings.Table.Get(73316),
            EncodedStrings.Table.Get(73342),
            EncodedStrings.Table.Get(73358),
            EncodedStrings.Table.Get(73390),
            EncodedStrings.Table.Get(73414),
            EncodedStrings.Table.Get(73436),
            EncodedStrings.Table.Get(73456),
            EncodedStrings.Table.Get(73482),
        };

        /// <summary>
        /// Lines printed by Console_Help, in array order, one Console.Log call per element.
        /// </summary>
        private static string[] help =
        {
            EncodedStrings.Table.Get(73514),
            EncodedStrings.Table.Get(73582),
            EncodedStrings.Table.Get(73674),
            EncodedStrings.Table.Get(73792),
            EncodedStrings.Table.Get(73870),
            EncodedStrings.Table.Get(74040),
            EncodedStrings.Table.Get(74142),
            EncodedStrings.Table.Get(74238),
            EncodedStrings.Table.Get(74416),
            EncodedStrings.Table.Get(74532),
            EncodedStrings.Table.Get(74626),
            EncodedStrings.Table.Get(74732),
        };


        /// <summary>
        /// Debug mode
        /// </summary>
        public static bool DEBUG = false;
        /// <summary>
        /// Enable advanced mode
        /// </summary>
        public static bool ADVANCED_MODE = false;
        /// <summary>
        /// Log timestamping
        /// </summary>
        public static bool LOG_DATETIME = false;
        /// <summary>
        /// Main form
        /// </summary>
        public static Main g_Main;
        /// <summary>
        /// Crash report form
        /// </summary>
        public static WndCrashReport CrashReportForm = null;
        /// <summary>
        /// Console
        /// </summary>
        public static CConsole Console;

        /// <summary>
        /// Read once at type initialization; LogFileName below depends on it.
        /// </summary>
        public static readonly string USERNAME = Environment.UserName;
        /// <summary>
        /// Assembly version
        /// </summary>
        public static readonly Version xrsmver =
            Assembly.GetExecutingAssembly().GetName().Version;

        /// <summary>
        /// Root path
        /// </summary>
        public static readonly string SelfPath =
            System.IO.Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().Location) +
            EncodedStrings.Table.Get(74796);
        /// <summary>
        /// Configuration path
        /// </summary>
        public static readonly string CfgPath =
            SelfPath + EncodedStrings.Table.Get(74802);
        /// <summary>
        /// Log file name
        /// </summary>
        public static readonly string LogFileName =
            EncodedStrings.Table.Get(74844) + USERNAME +
            EncodedStrings.Table.Get(74880);

        /// <summary>
        /// Handler for the load test command: expects an iteration count from 1 to 1000 as the
        /// first space-separated token and starts RunTest with it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Console_RunTest(string _args)
        {
            // A null argument string means nothing was typed after the command, which is rejected
            // as invalid syntax.
            if (_args == null)
            {
                Console.OnInvalidSyntax(EncodedStrings.Table.Get(60748),
                    EncodedStrings.Table.Get(60768));
                return;
            }

            // Only the first token is used, so "5 extra" behaves like "5".
            string[] arr = _args.Split(new char[] { ' ' });
            if (arr.Length == 0)
            {
                Console.OnInvalidSyntax(EncodedStrings.Table.Get(60834),
                    EncodedStrings.Table.Get(60854));
                return;
            }

            int cnt = 0;
            // The try also wraps RunTest, so an exception raised while starting the worker thread
            // is reported as invalid syntax too.
            try
            {
                // Convert.ToInt32 throws on non-numeric text such as "abc" and on values outside
                // the int range; both land in the catch below.
                cnt = System.Convert.ToInt32(arr[0]);
                // Bounds the work: the worker logs 100 lines per iteration, so the maximum of 1000
                // produces 100,000 log lines.
                if (cnt < 1 || cnt > 1000)
                {
                    Console.OnInvalidSyntax(EncodedStrings.Table.Get(60920),
                    EncodedStrings.Table.Get(60940));
                    return;
                }
                Console.Log(EncodedStrings.Table.Get(61006));
                RunTest(cnt);
            }
            catch
            {
                Console.OnInvalidSyntax(EncodedStrings.Table.Get(61030),
                    EncodedStrings.Table.Get(61050));
                return;
            }
        }

        /// <summary>
        /// Clears the console output; any argument text is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Console_ClearLog(string _args)
        {
            Console.Clear();
        }

        /// <summary>
        /// Handler that either reports or sets Console.LogDbgInfo. With no argument, or only
        /// whitespace, it logs the current value; with a recognised boolean word it sets the flag
        /// silently.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Console_LogDbgInfo(string _args)
        {
            if (_args == null)
            {
                Console.Log(EncodedStrings.Table.Get(61116) +
                    BoolToString(Console.LogDbgInfo));
                return;
            }
            // Trimming first lets "  " be treated like a missing argument and strips leading
            // spaces before GetBool takes the first token.
            _args = _args.Trim();
            if (_args == "")
            {
                Console.Log(EncodedStrings.Table.Get(61150) +
                    BoolToString(Console.LogDbgInfo));
                return;
            }

            bool res = false;
            // GetBool leaves res untouched and returns false for an unknown word, so the flag only
            // changes on a successful parse.
            if (GetBool(_args, ref res))
            {
                Console.LogDbgInfo = res;
                return;
            }
            Console.OnInvalidSyntax(EncodedStrings.Table.Get(61184),
                EncodedStrings.Table.Get(61212));
        }
        /// <summary>
        /// Maps a flag to one of two fixed display strings; used when reporting console settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BoolToString(bool arg)
        {
            if (arg)
                return EncodedStrings.Table.Get(61250);
            return EncodedStrings.Table.Get(61256);
        }
        /// <summary>
        /// Parses the first space-separated token of arg as a boolean word. Two table strings count
        /// as true and two as false; the match is exact and case-sensitive. On a match it writes
        /// result and returns true; otherwise result keeps its incoming value and the method
        /// returns false. arg must not be null, since Split is called on it directly; the callers
        /// check for null first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetBool(string arg, ref bool result)
        {
            // For any non-null string Split returns at least one element, even for an empty
            // string, so sa[0] is always present when the call succeeds.
            string[] sa = arg.Split(new char[] { ' ' });
            if (sa.Length > 0)
            {
                if (sa[0] == EncodedStrings.Table.Get(61262) ||
                    sa[0] == EncodedStrings.Table.Get(61270))
                {
                    result = true;
                    return true;
                }
                else if (sa[0] == EncodedStrings.Table.Get(61276) ||
                    sa[0] == EncodedStrings.Table.Get(61286))
                {
                    result = false;
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// Reuses the main form's update-check handler from the console, passing null for both the
        /// sender and the event arguments; the command's arguments are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Console_CheckForUpdates(string args)
        {
            g_Main.CheckForUpdates(null, null);
        }

        /// <summary>
        /// Logs a label followed by the same build string that Main writes at startup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Console_GetVersion(string args)
        {
            Console.Log(EncodedStrings.Table.Get(61292) + GetBuildString());
        }

        /// <summary>
        /// Same report-or-set pattern as Console_LogDbgInfo, applied to Console.AutoScroll.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Console_AutoScroll(string _args)
        {
            if (_args == null)
            {
                Console.Log(EncodedStrings.Table.Get(61300) +
                    BoolToString(Console.AutoScroll));
                return;
            }
            // Whitespace-only input is trimmed to "" and handled as a request for the current
            // value.
            _args = _args.Trim();
            if (_args == "")
            {
                Console.Log(EncodedStrings.Table.Get(61346) +
                    BoolToString(Console.AutoScroll));
                return;
            }

            bool res = false;
            // An unrecognised word leaves AutoScroll unchanged and falls through to the syntax
            // message.
            if (GetBool(_args, ref res))
            {
                Console.AutoScroll = res;
                return;
            }
            Console.OnInvalidSyntax(EncodedStrings.Table.Get(61392),
                EncodedStrings.Table.Get(61432));
        }

        /// <summary>
        /// Asks the main form to reload its configuration; arguments are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Console_CfgLoad(string args)
        {
            g_Main.LoadConfig();
        }

        /// <summary>
        /// Prints every help line; arguments are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Console_Help(string args)
        {
            int i;
            for (i = 0; i < help.Length; i++)
            {
                Console.Log(help[i]);
            }
        }

        /// <summary>
        /// Handler that unlinks one entry of g_Main.Server, chosen by its zero-based index in the
        /// first argument token.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Console_Unlink(string _args)
        {
            if (_args == null)
            {
                // No argument at all is a syntax error, because an index is required.
                Console.OnInvalidSyntax(EncodedStrings.Table.Get(61470),
                    EncodedStrings.Table.Get(61486));
                return;
            }

            string[] arr = _args.Split(new char[] { ' ' });
            if (arr.Length >= 1)
            {
                int serverno = -1;
                try
                {
                    // A non-numeric token is a syntax error, while a negative number such as "-1"
                    // parses and is rejected by the range check below.
                    serverno = System.Convert.ToInt32(arr[0]);
                }
                catch
                {
                    Console.OnInvalidSyntax(EncodedStrings.Table.Get(61512),
                        EncodedStrings.Table.Get(61528));
                    return;
                }

                // Valid indexes run from 0 to Count - 1; with 3 servers, "3" is out of range and
                // only a message is logged.
                if (serverno < 0 || serverno >= g_Main.Server.Count)
                {
                    Console.Log(EncodedStrings.Table.Get(61554));
                    return;
                }
                // Unlink is called only when both Status and StatusQueue are true for that server;
                // in every other combination a message is logged instead.
                if (g_Main.Server[serverno].Status &&
                     g_Main.Server[serverno].StatusQueue)
                {
                    g_Main.Server[serverno].Unlink();
                }
                else
                {
                    Console.Log(EncodedStrings.Table.Get(61598));
                }
            }
            else
            {
                Console.OnInvalidSyntax(EncodedStrings.Table.Get(61706),
                    EncodedStrings.Table.Get(61722));
            }
            arr = null;
        }
        /// <summary>
        /// Process entry point
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
        static void Main(string[] args)
        {
            // Times startup from here until just before the message loop starts; the elapsed
            // milliseconds are logged below.
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // SetCompatibleTextRenderingDefault must be called before the first window is created,
            // so these calls stay ahead of any form construction.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // With ThrowException, exceptions on the UI thread are not sent to the Windows Forms
            // error dialog and propagate instead, so they reach the try/catch around
            // Application.Run or the AppDomain handler. This mode must also be set before any
            // control exists.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
            // Validation runs before either unhandled-exception handler is registered and outside
            // the try block, so a licence or StartupGuard failure is not shown through the crash
            // report form.
            LicenseManager.Validate(typeof(Root));
            StartupGuard.Checker.Run();

            // The console receives the command manager it dispatches to; Console must be assigned
            // before RegisterConsoleCommands and before the first Console.Log.
            CCommandManager cmdmgr = new CCommandManager();
            Console = new CConsole(ref cmdmgr);

            // Handlers are registered while g_Main is still null, and most of them dereference it,
            // so they depend on commands not running before g_Main is assigned below.
            RegisterConsoleCommands();

            Console.Log(GetBuildString());

            // The debug argument may appear anywhere in the list, and repeating it has no further
            // effect; the full args array is also passed unchanged to the Main form.
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == EncodedStrings.Table.Get(61748))
                {
                    DEBUG = true;
                }
            }

            // Normal mode: unhandled exceptions on any thread go to the AppDomain handler, and
            // exceptions on this thread during construction, Initialize or the message loop are
            // caught here. Both paths show the crash report form.
            if (!DEBUG)
            {
                AppDomain.CurrentDomain.UnhandledException +=
                    new UnhandledExceptionEventHandler(Application_UnhandledException);
                try
                {
                    g_Main = new Main(args);
                    g_Main.Initialize();
                    
                    sw.Stop();
                    Console.Log(EncodedStrings.Table.Get(61764) + sw.ElapsedMilliseconds +
                        EncodedStrings.Table.Get(61806));

                    Application.Run(g_Main);
                }
                catch (Exception e)
                {
                    // The CrashReportForm null check ensures only one crash report is shown, even
                    // if the AppDomain handler has already created one.
                    if (CrashReportForm == null)
                    {
                        CrashReportForm = new WndCrashReport(e);
                        CrashReportForm.ShowDialog();
                    }
                }
            }
            else
            {
                AppDomain.CurrentDomain.UnhandledException +=
                    new UnhandledExceptionEventHandler(Application_UnhandledException_Debug);

                g_Main = new Main(args);
                g_Main.Initialize();
                
                sw.Stop();
                Console.Log(EncodedStrings.Table.Get(61816) + sw.ElapsedMilliseconds +
                   EncodedStrings.Table.Get(61858));

                Application.Run(g_Main);
            }
        }

        /// <summary>
        /// Shows a crash report for an exception that escaped a thread, then exits the application
        /// once the dialog closes. A second exception arriving after CrashReportForm is set is
        /// ignored here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Application_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (CrashReportForm == null)
            {
                CrashReportForm = new WndCrashReport((Exception)e.ExceptionObject);
                CrashReportForm.ShowDialog();
                Application.Exit();
            }
        }
        /// <summary>
        /// Rethrows the exception object carried by the event arguments, so it surfaces as the
        /// thrown exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Application_UnhandledException_Debug(object sender, UnhandledExceptionEventArgs e)
        {
            throw (Exception)e.ExceptionObject;
        }
        /// <summary>
        /// Builds the version text from a prefix, the assembly Build number, an optional Revision
        /// part and a suffix. The Revision part and its separator appear only when Revision is
        /// non-zero: for Build 412, Revision 0 gives prefix + "412" + suffix, while Revision 3
        /// gives prefix + "412" + separator + "3" + suffix. Major and Minor are not used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetBuildString()
        {
            return EncodedStrings.Table.Get(61868) +
                xrsmver.Build + (xrsmver.Revision == 0 ? "" : EncodedStrings.Table.Get(61924) +
                xrsmver.Revision) + EncodedStrings.Table.Get(61938);
        }
        /// <summary>
        /// Same layout as GetBuildString but with different table strings for the prefix, separator
        /// and suffix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetBuildStringEx()
        {
            return EncodedStrings.Table.Get(61978) +
                xrsmver.Build + (xrsmver.Revision == 0 ? "" : EncodedStrings.Table.Get(62034) +
                xrsmver.Revision) + EncodedStrings.Table.Get(62048);
        }
        /// <summary>
        /// Binds command names to the ten handlers above. Each handler takes the raw argument
        /// string, and the handlers that need an argument treat null as a missing argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RegisterConsoleCommands()
        {
            Console.CommandManager.RegisterCommand(EncodedStrings.Table.Get(62088),
                Console_Quit);

            Console.CommandManager.RegisterCommand(EncodedStrings.Table.Get(62100),
                Console_RunTest);

            Console.CommandManager.RegisterCommand(EncodedStrings.Table.Get(62120),
                Console_LogDbgInfo);

            Console.CommandManager.RegisterCommand(EncodedStrings.Table.Get(62148),
                Console_ClearLog);

            Console.CommandManager.RegisterCommand(EncodedStrings.Table.Get(62170),
                Console_AutoScroll);

            Console.CommandManager.RegisterCommand(EncodedStrings.Table.Get(62210),
                Console_CheckForUpdates);

            Console.CommandManager.RegisterCommand(EncodedStrings.Table.Get(62248),
                Console_GetVersion);

            Console.CommandManager.RegisterCommand(EncodedStrings.Table.Get(62274),
                Console_Unlink);

            Console.CommandManager.RegisterCommand(EncodedStrings.Table.Get(62290),
                Console_Help);

            Console.CommandManager.RegisterCommand(EncodedStrings.Table.Get(62302),
                Console_CfgLoad);
        }

        /// <summary>
        /// Runs the log stress test on a background thread, so the console command returns at once
        /// and the thread does not keep the process alive after the main form closes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RunTest(int iterations)
        {
            Thread th = new Thread(new ParameterizedThreadStart(MsgAppenderProc));
            th.IsBackground = true;
            th.Start(iterations);
        }

        /// <summary>
        /// Worker for RunTest. It writes 100 log lines per iteration and then reports the total
        /// line count, the elapsed milliseconds and the working-set change in KiB. For lim = 3 it
        /// logs 300 lines. The memory figure is the difference between two WorkingSet64 samples
        /// divided by 1024 with integer division, so 2,100,000 bytes of growth is reported as 2050,
        /// and shrinkage gives a negative value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void MsgAppenderProc(Object _lim)
        {
            // The boxed argument must be an int; RunTest passes the validated count, which is at
            // least 1.
            int lim = (int)_lim;
            int cnt = 0;
            long mem1 = Process.GetCurrentProcess().WorkingSet64;
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // A do-while runs the body before the first check, and with lim of at least 1 it
            // completes exactly lim iterations.
            do
            {
                cnt++;
                for (int i = 0; i < 100; i++)
                {
                    Console.Log(EncodedStrings.Table.Get(62828));
                }
            }
            while (cnt < lim);

            sw.Stop();
            long mem2 = Process.GetCurrentProcess().WorkingSet64;
            // lim * 100 is at most 100,000 because Console_RunTest caps lim at 1000, so the int
            // product cannot overflow.
            Console.Log(EncodedStrings.Table.Get(62922) + lim * 100 +
                EncodedStrings.Table.Get(62960) + sw.ElapsedMilliseconds +
                EncodedStrings.Table.Get(62978) + (mem2 - mem1) / 1024 +
                EncodedStrings.Table.Get(63000));
        }
    }
}
