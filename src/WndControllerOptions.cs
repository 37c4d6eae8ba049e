/*
 * Edits a server configuration file through a fixed-size options dialog. The constructor reads the
 * file at ConfigPath into Config, parses the lines it recognises into private fields, and copies
 * those fields into the controls. The CS or COP item table fills the deny checklist. While the
 * dialog is open, three event handlers keep the controls consistent: the deny-list counter, the
 * start-money toggle and the ban-time character filter. When the form closes,
 * ControllerOptions_FormClosing writes each recognised line of Config back from the controls. It
 * adds or removes ban-reason lines and writes the whole array back to the same path, so the
 * constructor must have loaded Config first.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace xrServerManager {
    public partial class WndControllerOptions : System.Windows.Forms.Form {
        /// <summary>
        /// Pairs for the COP version: element 0 is the token matched against and written to the
        /// deny line, element 1 is the text shown in ItemsCheckList. The constructor adds entries
        /// in list order, so checklist index i is table index i; GetDenyObjectsConfig depends on
        /// that when it maps checked rows back to tokens, so reordering must stay consistent across
        /// both.
        /// </summary>
        private List<string[]> CopItems = new List<string[]>() {
            new string[2] { EncodedStrings.Table.Get(77656), EncodedStrings.Table.Get(77664) },
            new string[2] { EncodedStrings.Table.Get(77674), EncodedStrings.Table.Get(77682) },
            new string[2] { EncodedStrings.Table.Get(77700), EncodedStrings.Table.Get(77708) },
            new string[2] { EncodedStrings.Table.Get(77732), EncodedStrings.Table.Get(77740) },
            new string[2] { EncodedStrings.Table.Get(77754), EncodedStrings.Table.Get(77762) },
            new string[2] { EncodedStrings.Table.Get(77786), EncodedStrings.Table.Get(77794) },
            new string[2] { EncodedStrings.Table.Get(77824), EncodedStrings.Table.Get(77832) },
            new string[2] { EncodedStrings.Table.Get(77866), EncodedStrings.Table.Get(77874) },
            new string[2] { EncodedStrings.Table.Get(77888), EncodedStrings.Table.Get(77896) },
            new string[2] { EncodedStrings.Table.Get(77914), EncodedStrings.Table.Get(77922) },
            new string[2] { EncodedStrings.Table.Get(77942), EncodedStrings.Table.Get(77950) },
            new string[2] { EncodedStrings.Table.Get(77960), EncodedStrings.Table.Get(77968) },
            new string[2] { EncodedStrings.Table.Get(77982), EncodedStrings.Table.Get(77990) },
            new string[2] { EncodedStrings.Table.Get(78024), EncodedStrings.Table.Get(78032) },
            new string[2] { EncodedStrings.Table.Get(78054), EncodedStrings.Table.Get(78062) },
            new string[2] { EncodedStrings.Table.Get(78080), EncodedStrings.Table.Get(78088) },
            new string[2] { EncodedStrings.Table.Get(78108), EncodedStrings.Table.Get(78116) },
            new string[2] { EncodedStrings.Table.Get(78138), EncodedStrings.Table.Get(78146) },
            new string[2] { EncodedStrings.Table.Get(78166), EncodedStrings.Table.Get(78174) },
            new string[2] { EncodedStrings.Table.Get(78192), EncodedStrings.Table.Get(78200) },
            new string[2] { EncodedStrings.Table.Get(78220), EncodedStrings.Table.Get(78228) },
            new string[2] { EncodedStrings.Table.Get(78254), EncodedStrings.Table.Get(78262) },
            new string[2] { EncodedStrings.Table.Get(78282), EncodedStrings.Table.Get(78290) },
            new string[2] { EncodedStrings.Table.Get(78302), EncodedStrings.Table.Get(78310) },
            new string[2] { EncodedStrings.Table.Get(78328), EncodedStrings.Table.Get(78336) },
            new string[2] { EncodedStrings.Table.Get(78352), EncodedStrings.Table.Get(78360) },
            new string[2] { EncodedStrings.Table.Get(78372), EncodedStrings.Table.Get(78380) },
            new string[2] { EncodedStrings.Table.Get(78394), EncodedStrings.Table.Get(78402) },
            new string[2] { EncodedStrings.Table.Get(78420), EncodedStrings.Table.Get(78428) },
            new string[2] { EncodedStrings.Table.Get(78456), EncodedStrings.Table.Get(78464) },
            new string[2] { EncodedStrings.Table.Get(78480), EncodedStrings.Table.Get(78488) },
            new string[2] { EncodedStrings.Table.Get(78510), EncodedStrings.Table.Get(78518) },
            new string[2] { EncodedStrings.Table.Get(78536), EncodedStrings.Table.Get(78544) },
            new string[2] { EncodedStrings.Table.Get(78560), EncodedStrings.Table.Get(78568) },
            new string[2] { EncodedStrings.Table.Get(78594), EncodedStrings.Table.Get(78602) },
            new string[2] { EncodedStrings.Table.Get(78642), EncodedStrings.Table.Get(78650) },
            new string[2] { EncodedStrings.Table.Get(78696), EncodedStrings.Table.Get(78704) },
            new string[2] { EncodedStrings.Table.Get(78728), EncodedStrings.Table.Get(78736) },
            new string[2] { EncodedStrings.Table.Get(78766), EncodedStrings.Table.Get(78774) },
            new string[2] { EncodedStrings.Table.Get(78800), EncodedStrings.Table.Get(78808) },
            new string[2] { EncodedStrings.Table.Get(78838), EncodedStrings.Table.Get(78846) },
            new string[2] { EncodedStrings.Table.Get(78874), EncodedStrings.Table.Get(78882) },
            new string[2] { EncodedStrings.Table.Get(78912), EncodedStrings.Table.Get(78920) },
            new string[2] { EncodedStrings.Table.Get(78952), EncodedStrings.Table.Get(78960) },
            new string[2] { EncodedStrings.Table.Get(78978), EncodedStrings.Table.Get(78986) },
            new string[2] { EncodedStrings.Table.Get(79008), EncodedStrings.Table.Get(79016) },
            new string[2] { EncodedStrings.Table.Get(79044), EncodedStrings.Table.Get(79052) },
            new string[2] { EncodedStrings.Table.Get(79080), EncodedStrings.Table.Get(79088) },
            new string[2] { EncodedStrings.Table.Get(79150), EncodedStrings.Table.Get(79158) },
            new string[2] { EncodedStrings.Table.Get(79208), EncodedStrings.Table.Get(79216) },
            new string[2] { EncodedStrings.Table.Get(79250), EncodedStrings.Table.Get(79258) },
            new string[2] { EncodedStrings.Table.Get(79326), EncodedStrings.Table.Get(79334) },
            new string[2] { EncodedStrings.Table.Get(79354), EncodedStrings.Table.Get(79362) },
            new string[2] { EncodedStrings.Table.Get(79394), EncodedStrings.Table.Get(79402) },
            new string[2] { EncodedStrings.Table.Get(79414), EncodedStrings.Table.Get(79420) },
            new string[2] { EncodedStrings.Table.Get(79448), EncodedStrings.Table.Get(79456) },
            new string[2] { EncodedStrings.Table.Get(79490), EncodedStrings.Table.Get(79498) },
            new string[2] { EncodedStrings.Table.Get(79534), EncodedStrings.Table.Get(79542) },
            new string[2] { EncodedStrings.Table.Get(79578), EncodedStrings.Table.Get(79584) },
            new string[2] { EncodedStrings.Table.Get(79624), EncodedStrings.Table.Get(79630) },
            new string[2] { EncodedStrings.Table.Get(79664), EncodedStrings.Table.Get(79670) },
            new string[2] { EncodedStrings.Table.Get(79704), EncodedStrings.Table.Get(79710) },
            new string[2] { EncodedStrings.Table.Get(79750), EncodedStrings.Table.Get(79756) },
            new string[2] { EncodedStrings.Table.Get(79798), EncodedStrings.Table.Get(79806) },
            new string[2] { EncodedStrings.Table.Get(79850), EncodedStrings.Table.Get(79858) },
            new string[2] { EncodedStrings.Table.Get(79896), EncodedStrings.Table.Get(79902) },
            new string[2] { EncodedStrings.Table.Get(79936), EncodedStrings.Table.Get(79942) },
            new string[2] { EncodedStrings.Table.Get(79980), EncodedStrings.Table.Get(79986) },
            new string[2] { EncodedStrings.Table.Get(80028), EncodedStrings.Table.Get(80034) },
            new string[2] { EncodedStrings.Table.Get(80076), EncodedStrings.Table.Get(80084) },
            new string[2] { EncodedStrings.Table.Get(80124), EncodedStrings.Table.Get(80132) },
            new string[2] { EncodedStrings.Table.Get(80188), EncodedStrings.Table.Get(80196) },
            new string[2] { EncodedStrings.Table.Get(80232), EncodedStrings.Table.Get(80240) },
            new string[2] { EncodedStrings.Table.Get(80258), EncodedStrings.Table.Get(80266) },
            new string[2] { EncodedStrings.Table.Get(80304), EncodedStrings.Table.Get(80312) }
        };
        /// <summary>
        /// Same two-element layout as CopItems, used when the server version is CS; row i of the
        /// checklist again corresponds to entry i here.
        /// </summary>
        private List<string[]> CsItems = new List<string[]>() {
            new string[2] { EncodedStrings.Table.Get(80366), EncodedStrings.Table.Get(80374) },
            new string[2] { EncodedStrings.Table.Get(80382), EncodedStrings.Table.Get(80390) },
            new string[2] { EncodedStrings.Table.Get(80408), EncodedStrings.Table.Get(80416) },
            new string[2] { EncodedStrings.Table.Get(80440), EncodedStrings.Table.Get(80448) },
            new string[2] { EncodedStrings.Table.Get(80462), EncodedStrings.Table.Get(80470) },
            new string[2] { EncodedStrings.Table.Get(80494), EncodedStrings.Table.Get(80502) },
            new string[2] { EncodedStrings.Table.Get(80532), EncodedStrings.Table.Get(80540) },
            new string[2] { EncodedStrings.Table.Get(80574), EncodedStrings.Table.Get(80582) },
            new string[2] { EncodedStrings.Table.Get(80596), EncodedStrings.Table.Get(80604) },
            new string[2] { EncodedStrings.Table.Get(80614), EncodedStrings.Table.Get(80622) },
            new string[2] { EncodedStrings.Table.Get(80636), EncodedStrings.Table.Get(80644) },
            new string[2] { EncodedStrings.Table.Get(80678), EncodedStrings.Table.Get(80686) },
            new string[2] { EncodedStrings.Table.Get(80708), EncodedStrings.Table.Get(80716) },
            new string[2] { EncodedStrings.Table.Get(80734), EncodedStrings.Table.Get(80742) },
            new string[2] { EncodedStrings.Table.Get(80764), EncodedStrings.Table.Get(80772) },
            new string[2] { EncodedStrings.Table.Get(80792), EncodedStrings.Table.Get(80800) },
            new string[2] { EncodedStrings.Table.Get(80818), EncodedStrings.Table.Get(80826) },
            new string[2] { EncodedStrings.Table.Get(80846), EncodedStrings.Table.Get(80854) },
            new string[2] { EncodedStrings.Table.Get(80880), EncodedStrings.Table.Get(80888) },
            new string[2] { EncodedStrings.Table.Get(80908), EncodedStrings.Table.Get(80916) },
            new string[2] { EncodedStrings.Table.Get(80928), EncodedStrings.Table.Get(80936) },
            new string[2] { EncodedStrings.Table.Get(80954), EncodedStrings.Table.Get(80962) },
            new string[2] { EncodedStrings.Table.Get(80978), EncodedStrings.Table.Get(80986) },
            new string[2] { EncodedStrings.Table.Get(80998), EncodedStrings.Table.Get(81006) },
            new string[2] { EncodedStrings.Table.Get(81020), EncodedStrings.Table.Get(81028) },
            new string[2] { EncodedStrings.Table.Get(81046), EncodedStrings.Table.Get(81054) },
            new string[2] { EncodedStrings.Table.Get(81082), EncodedStrings.Table.Get(81090) },
            new string[2] { EncodedStrings.Table.Get(81106), EncodedStrings.Table.Get(81114) },
            new string[2] { EncodedStrings.Table.Get(81136), EncodedStrings.Table.Get(81144) },
            new string[2] { EncodedStrings.Table.Get(81162), EncodedStrings.Table.Get(81170) },
            new string[2] { EncodedStrings.Table.Get(81186), EncodedStrings.Table.Get(81194) },
            new string[2] { EncodedStrings.Table.Get(81220), EncodedStrings.Table.Get(81228) },
            new string[2] { EncodedStrings.Table.Get(81268), EncodedStrings.Table.Get(81276) },
            new string[2] { EncodedStrings.Table.Get(81322), EncodedStrings.Table.Get(81330) },
            new string[2] { EncodedStrings.Table.Get(81354), EncodedStrings.Table.Get(81362) },
            new string[2] { EncodedStrings.Table.Get(81392), EncodedStrings.Table.Get(81400) },
            new string[2] { EncodedStrings.Table.Get(81426), EncodedStrings.Table.Get(81434) },
            new string[2] { EncodedStrings.Table.Get(81462), EncodedStrings.Table.Get(81470) },
            new string[2] { EncodedStrings.Table.Get(81500), EncodedStrings.Table.Get(81508) },
            new string[2] { EncodedStrings.Table.Get(81538), EncodedStrings.Table.Get(81546) },
            new string[2] { EncodedStrings.Table.Get(81578), EncodedStrings.Table.Get(81586) },
            new string[2] { EncodedStrings.Table.Get(81620), EncodedStrings.Table.Get(81628) },
            new string[2] { EncodedStrings.Table.Get(81646), EncodedStrings.Table.Get(81654) },
            new string[2] { EncodedStrings.Table.Get(81676), EncodedStrings.Table.Get(81684) },
            new string[2] { EncodedStrings.Table.Get(81712), EncodedStrings.Table.Get(81720) },
            new string[2] { EncodedStrings.Table.Get(81748), EncodedStrings.Table.Get(81756) },
            new string[2] { EncodedStrings.Table.Get(81818), EncodedStrings.Table.Get(81826) },
            new string[2] { EncodedStrings.Table.Get(81880), EncodedStrings.Table.Get(81888) },
            new string[2] { EncodedStrings.Table.Get(81922), EncodedStrings.Table.Get(81930) },
            new string[2] { EncodedStrings.Table.Get(81958), EncodedStrings.Table.Get(81966) },
            new string[2] { EncodedStrings.Table.Get(82000), EncodedStrings.Table.Get(82008) },
            new string[2] { EncodedStrings.Table.Get(82044), EncodedStrings.Table.Get(82052) },
            new string[2] { EncodedStrings.Table.Get(82104), EncodedStrings.Table.Get(82112) },
            new string[2] { EncodedStrings.Table.Get(82148), EncodedStrings.Table.Get(82156) },
            new string[2] { EncodedStrings.Table.Get(82208), EncodedStrings.Table.Get(82214) },
            new string[2] { EncodedStrings.Table.Get(82248), EncodedStrings.Table.Get(82254) },
            new string[2] { EncodedStrings.Table.Get(82282), EncodedStrings.Table.Get(82288) },
            new string[2] { EncodedStrings.Table.Get(82322), EncodedStrings.Table.Get(82328) },
            new string[2] { EncodedStrings.Table.Get(82368), EncodedStrings.Table.Get(82374) },
            new string[2] { EncodedStrings.Table.Get(82410), EncodedStrings.Table.Get(82418) },
            new string[2] { EncodedStrings.Table.Get(82456), EncodedStrings.Table.Get(82464) },
            new string[2] { EncodedStrings.Table.Get(82502), EncodedStrings.Table.Get(82508) },
            new string[2] { EncodedStrings.Table.Get(82542), EncodedStrings.Table.Get(82548) },
            new string[2] { EncodedStrings.Table.Get(82586), EncodedStrings.Table.Get(82592) },
            new string[2] { EncodedStrings.Table.Get(82634), EncodedStrings.Table.Get(82640) },
            new string[2] { EncodedStrings.Table.Get(82684), EncodedStrings.Table.Get(82690) },
            new string[2] { EncodedStrings.Table.Get(82732), EncodedStrings.Table.Get(82740) },
            new string[2] { EncodedStrings.Table.Get(82780), EncodedStrings.Table.Get(82788) },
            new string[2] { EncodedStrings.Table.Get(82844), EncodedStrings.Table.Get(82852) },
            new string[2] { EncodedStrings.Table.Get(82888), EncodedStrings.Table.Get(82896) },
            new string[2] { EncodedStrings.Table.Get(82914), EncodedStrings.Table.Get(82922) }
        };
        /// <summary>
        /// Filled during loading with one entry per matching config line, in file order. In
        /// FormClosing it is replaced by the non-blank lines of BanReasonPresetsTBox and consumed
        /// from the front as existing lines are rewritten.
        /// </summary>
        private List<string> BanReasonPresets = new List<string>();
        /// <summary>
        /// The entire file as lines. It is edited in place (and may shrink or grow) when the form
        /// closes, then written back whole, so lines the dialog does not recognise pass through
        /// unchanged.
        /// </summary>
        private string[] Config = new string[0];
        /// <summary>
        /// Tokens of the deny line after splitting on '/', capped at 30 entries; only used to
        /// pre-check checklist rows.
        /// </summary>
        private string[] DenyObject = new string[0];
        private string ServerRules = "";
        private string SetTimeBan = "";
        /// <summary>
        /// Whitelist of characters that BanTimePresetTBox_TextChanged lets through; every other
        /// character typed or pasted is removed.
        /// </summary>
        private string LegalSetTimeBanChars = EncodedStrings.Table.Get(82940);
        /// <summary>
        /// Scratch text shared by both passes: in the constructor it holds the trimmed line being
        /// parsed, and in FormClosing it holds the trailing ';' part of a line so it can be
        /// re-appended after the new value.
        /// </summary>
        private string TempConfigLine = "";
        private string gConfigPath = "";
        /// <summary>
        /// Decides which item table GetDenyObjectsConfig maps checked rows through; it must match
        /// the table the constructor used to fill the checklist.
        /// </summary>
        private GameVersion gGameType;
        private int ActivateRules;
        private int StrongSync;
        private int InitialMoney;
        private bool DisableRename;
        private bool ForceAnticheat;
        private bool AutoCheckEnable;
        private bool FreezeTime;
        private bool HighlightClients;
        /// <summary>
        /// Shared scratch integer: the parsed 0/1 value of a flag line while loading, and the
        /// position after which new ban-reason lines are inserted while saving.
        /// </summary>
        private int Temp;
        /// <summary>
        /// Source of ControllerArgs shown in tbArgs; FormClosing writes the edited arguments back
        /// into it.
        /// </summary>
        private CServer Server;

        /// <summary>
        /// Every recognised line ends its iteration with continue, so a line feeds at most one
        /// setting and the first prefix test that matches wins. A key appearing twice overwrites
        /// the earlier value, except ban reasons, which accumulate. A line matching no prefix is
        /// left alone and kept in Config for saving.
        /// </summary>
        public WndControllerOptions( CServer srv, string ConfigPath ) {
            InitializeComponent();

            // When the server is not running, lInfo is hidden and the client height drops from 512
            // to 492. Nearly every other control is anchored to the bottom only, so they shift up
            // 20 pixels into the space lInfo used at the top.
            if( !srv.Status ) {
                lInfo.Visible = false;
                ClientSize = new System.Drawing.Size( 474, 492 );
            }
            Icon = Properties.Resources.xrServerManager;

            Server = srv;

            gConfigPath = ConfigPath;
            gGameType = srv.Version;
            // The same Encoding.Default is used by File.WriteAllLines in FormClosing, so the bytes
            // of untouched lines are re-encoded the way they were decoded.
            Config = File.ReadAllLines( ConfigPath, Encoding.Default );
            for( int i = Config.Length, I = 0; I < i; I++ ) {
                // Trimming first means leading spaces or tabs do not stop the prefix tests below
                // from matching.
                TempConfigLine = Config[I].Trim();

                // Lines beginning with this table prefix are skipped without any parsing.
                if( TempConfigLine.StartsWith( EncodedStrings.Table.Get(82966) ) ) {
                    continue;
                }
                // Everything from the first ';' on is cut off so it cannot leak into a value; for
                // example "key = 5 ;note" becomes "key = 5 ", and the later Trim yields "5".
                if( TempConfigLine.Contains( EncodedStrings.Table.Get(82972) ) ) {
                    TempConfigLine = TempConfigLine.Remove( TempConfigLine.IndexOf( ';' ) );
                }
                // The key test runs on a lower-cased copy, while the value is taken from
                // TempConfigLine in its original case, so the rules text keeps its capitalisation.
                if( TempConfigLine.ToLower().StartsWith( EncodedStrings.Table.Get(82978) ) ) {
                    try {
                        // The value is whatever follows the first '='; if a line has no '=',
                        // IndexOf gives -1 and Substring(0) takes the whole line.
                        ServerRules = TempConfigLine.Substring( TempConfigLine.IndexOf( '=' ) + 1 ).Trim();
                    } catch {
                        Root.g_Main.Log( EncodedStrings.Table.Get(83004) );
                        Root.g_Main.Log( EncodedStrings.Table.Get(83090) );
                    }
                    continue;
                }
                if( TempConfigLine.ToLower().StartsWith( EncodedStrings.Table.Get(83144) ) ) {
                    try {
                        // Convert.ToInt32 throws on non-numeric text or a number beyond int range;
                        // the catch logs it and ActivateRules keeps whatever it held before (0 if
                        // this is the first such line).
                        ActivateRules = Convert.ToInt32( TempConfigLine.Substring( TempConfigLine.IndexOf( '=' ) + 1 ).Trim() );
                        // Values outside PrintRulesDeltaNum's range of 0..60 fall back to 0.
                        if( ActivateRules < 0 || ActivateRules > 60 ) {
                            Root.g_Main.Log( EncodedStrings.Table.Get(83174) );
                            Root.g_Main.Log( EncodedStrings.Table.Get(83264) );
                            ActivateRules = 0;
                        }
                    } catch {
                        Root.g_Main.Log( EncodedStrings.Table.Get(83368) );
                        Root.g_Main.Log( EncodedStrings.Table.Get(83458) );
                    }
                    continue;
                }
                if( TempConfigLine.ToLower().StartsWith( EncodedStrings.Table.Get(83562) ) ) {
                    // The line is recognised for every version, but only CS parses it; for other
                    // versions StrongSync stays 0 and the line is just consumed.
                    if( srv.Version == GameVersion.CS ) {
                        try {
                            StrongSync = Convert.ToInt32( TempConfigLine.Substring( TempConfigLine.IndexOf( '=' ) + 1 ).Trim() );
                            // 0..10 is the range of StrongSyncNum; an out-of-range value is logged
                            // and replaced by 0 so that assigning it to the control later cannot
                            // throw.
                            if( StrongSync < 0 || StrongSync > 10 ) {
                                Root.g_Main.Log( EncodedStrings.Table.Get(83586) );
                                Root.g_Main.Log( EncodedStrings.Table.Get(83670) );
                                StrongSync = 0;
                            }
                        } catch {
                            Root.g_Main.Log( EncodedStrings.Table.Get(83770) );
                            Root.g_Main.Log( EncodedStrings.Table.Get(83854) );
                        }
                    }
                    continue;
                }
                if( TempConfigLine.ToLower().StartsWith( EncodedStrings.Table.Get(83954) ) ) {
                    try {
                        // Flag lines accept only 0 or 1; any other number or unparsable text is
                        // logged and skipped with continue, leaving the flag at its previous value
                        // (false by default).
                        Temp = Convert.ToInt32( TempConfigLine.Substring( TempConfigLine.IndexOf( '=' ) + 1 ).Trim() );
                        if( Temp != 0 && Temp != 1 ) {
                            Root.g_Main.Log( EncodedStrings.Table.Get(83984) );
                            Root.g_Main.Log( EncodedStrings.Table.Get(84074) );
                            continue;
                        }
                    } catch {
                        Root.g_Main.Log( EncodedStrings.Table.Get(84172) );
                        Root.g_Main.Log( EncodedStrings.Table.Get(84262) );
                        continue;
                    }
                    // For example "… = 1" sets DisableRename to true and "… = 0" sets it to false;
                    // the next four flag blocks follow the same 0/1 pattern for their own fields.
                    if( Temp == 1 ) {
                        DisableRename = true;
                    } else {
                        DisableRename = false;
                    }
                    continue;
                }
                if( TempConfigLine.ToLower().StartsWith( EncodedStrings.Table.Get(84360) ) ) {
                    try {
                        Temp = Convert.ToInt32( TempConfigLine.Substring( TempConfigLine.IndexOf( '=' ) + 1 ).Trim() );
                        if( Temp != 0 && Temp != 1 ) {
                            Root.g_Main.Log( EncodedStrings.Table.Get(84392) );
                            Root.g_Main.Log( EncodedStrings.Table.Get(84484) );
                            continue;
                        }
                    } catch {
                        Root.g_Main.Log( EncodedStrings.Table.Get(84582) );
                        Root.g_Main.Log( EncodedStrings.Table.Get(84674) );
                        continue;
                    }
                    if( Temp == 1 ) {
                        ForceAnticheat = true;
                    } else {
                        ForceAnticheat = false;
                    }
                    continue;
                }
                if( TempConfigLine.ToLower().StartsWith( EncodedStrings.Table.Get(84772) ) ) {
                    try {
                        Temp = Convert.ToInt32( TempConfigLine.Substring( TempConfigLine.IndexOf( '=' ) + 1 ).Trim() );
                        if( Temp != 0 && Temp != 1 ) {
                            Root.g_Main.Log( EncodedStrings.Table.Get(84806) );
                            Root.g_Main.Log( EncodedStrings.Table.Get(84900) );
                            continue;
                        }
                    } catch {
                        Root.g_Main.Log( EncodedStrings.Table.Get(84998) );
                        Root.g_Main.Log( EncodedStrings.Table.Get(85092) );
                        continue;
                    }
                    if( Temp == 1 ) {
                        AutoCheckEnable = true;
                    } else {
                        AutoCheckEnable = false;
                    }
                    continue;
                }
                if( TempConfigLine.ToLower().StartsWith( EncodedStrings.Table.Get(85190) ) ) {
                    try {
                        Temp = Convert.ToInt32( TempConfigLine.Substring( TempConfigLine.IndexOf( '=' ) + 1 ).Trim() );
                        if( Temp != 0 && Temp != 1 ) {
                            Root.g_Main.Log( EncodedStrings.Table.Get(85214) );
                            Root.g_Main.Log( EncodedStrings.Table.Get(85298) );
                            continue;
                        }
                    } catch {
                        Root.g_Main.Log( EncodedStrings.Table.Get(85396) );
                        Root.g_Main.Log( EncodedStrings.Table.Get(85480) );
                        continue;
                    }
                    if( Temp == 1 ) {
                        FreezeTime = true;
                    } else {
                        FreezeTime = false;
                    }
                    continue;
                }
                if( TempConfigLine.ToLower().StartsWith( EncodedStrings.Table.Get(85578) ) ) {
                    try {
                        // 0..999999 matches StartMoneyNum's maximum; an out-of-range value is
                        // logged and reset to 0, which later leaves the start-money box unchecked.
                        // A parse failure keeps the previous value.
                        InitialMoney = Convert.ToInt32( TempConfigLine.Substring( TempConfigLine.IndexOf( '=' ) + 1 ).Trim() );
                        if( InitialMoney < 0 || InitialMoney > 999999 ) {
                            Root.g_Main.Log( EncodedStrings.Table.Get(85606) );
                            Root.g_Main.Log( EncodedStrings.Table.Get(85694) );
                            InitialMoney = 0;
                            continue;
                        }
                    } catch {
                        Root.g_Main.Log( EncodedStrings.Table.Get(85802) );
                        Root.g_Main.Log( EncodedStrings.Table.Get(85890) );
                    }
                    continue;
                }
                if( TempConfigLine.ToLower().StartsWith( EncodedStrings.Table.Get(85998) ) ) {
                    try {
                        // The ban-time text is stored unfiltered; assigning it to
                        // BanTimePresetTBox after the loop fires BanTimePresetTBox_TextChanged,
                        // which strips characters not in LegalSetTimeBanChars.
                        SetTimeBan = TempConfigLine.Substring( TempConfigLine.IndexOf( '=' ) + 1 ).Trim();
                    } catch {
                        Root.g_Main.Log( EncodedStrings.Table.Get(86022) );
                        Root.g_Main.Log( EncodedStrings.Table.Get(86106) );
                    }
                    continue;
                }
                if( TempConfigLine.ToLower().StartsWith( EncodedStrings.Table.Get(86160) ) ) {
                    try {
                        // Splits the value on '/'; "a/b/c" gives three tokens, and an empty value
                        // gives one empty token, which matches no table entry.
                        DenyObject = TempConfigLine.Substring( TempConfigLine.IndexOf( '=' ) + 1 ).Trim().Split( '/' );
                    } catch {
                        Root.g_Main.Log( EncodedStrings.Table.Get(86184) );
                        Root.g_Main.Log( EncodedStrings.Table.Get(86268) );
                        // On failure a single table placeholder is stored instead, and the length
                        // checks below are skipped by continue.
                        DenyObject = new string[1] { EncodedStrings.Table.Get(86322) };
                        continue;
                    }
                    // A list whose only entry equals this table value is treated as no denied
                    // items at all.
                    if( DenyObject.Length == 1 && Array.IndexOf( DenyObject, EncodedStrings.Table.Get(86328) ) != -1 ) {
                        DenyObject = new string[0];
                    }
                    // Keeps only the first 30 tokens, the same ceiling ItemsCheckList_ItemCheck
                    // enforces; with 35 tokens, entries 0 through 29 survive.
                    if( DenyObject.Length > 30 ) {
                        string[] temparr = DenyObject;
                        DenyObject = new string[30];
                        for( int j = 0; j < 30; j++ )
                            DenyObject[j] = temparr[j];
                        temparr = null;
                    }
                    continue;
                }
                if( TempConfigLine.ToLower().StartsWith( EncodedStrings.Table.Get(86334) ) ) {
                    try {
                        Temp = Convert.ToInt32( TempConfigLine.Substring( TempConfigLine.IndexOf( '=' ) + 1 ).Trim() );
                        if( Temp != 0 && Temp != 1 ) {
                            Root.g_Main.Log( EncodedStrings.Table.Get(86370) );
                            Root.g_Main.Log( EncodedStrings.Table.Get(86466) );
                            continue;
                        }
                    } catch {
                        Root.g_Main.Log( EncodedStrings.Table.Get(86564) );
                        Root.g_Main.Log( EncodedStrings.Table.Get(86660) );
                        continue;
                    }
                    if( Temp == 1 ) {
                        HighlightClients = true;
                    } else {
                        HighlightClients = false;
                    }
                    continue;
                }
                if( TempConfigLine.ToLower().StartsWith( EncodedStrings.Table.Get(86758) ) ) {
                    try {
                        // Each matching line adds one preset, so several lines build the list in
                        // file order.
                        BanReasonPresets.Add( TempConfigLine.Substring( TempConfigLine.IndexOf( '=' ) + 1 ).Trim() );
                    } catch {
                        Root.g_Main.Log( EncodedStrings.Table.Get(86782) );
                        Root.g_Main.Log( EncodedStrings.Table.Get(86866) );
                    }
                    continue;
                }
            }

            // Fields are copied to the controls only after the whole file is read, so the last
            // occurrence of each key is what the dialog shows.
            ServerRulesTBox.Text = ServerRules;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum,
            // which is why the parse step forced ActivateRules and StrongSync into 0..60 and
            // 0..10.
            PrintRulesDeltaNum.Value = ActivateRules;
            StrongSyncNum.Value = StrongSync;
            DisableRenameCbox.Checked = DisableRename;
            ForceSaceCBox.Checked = ForceAnticheat;
            AutoCheckCBox.Checked = AutoCheckEnable;
            FreezeTimeCbox.Checked = FreezeTime;
            // A start money of 0 means the option is off: the box is unchecked and the number
            // field is disabled, and its Value is left at its default.
            if( InitialMoney == 0 ) {
                StartMoneyCBox.Checked = false;
                StartMoneyNum.Enabled = false;
            } else {
                StartMoneyCBox.Checked = true;
                // Any value outside 0..999999 is clamped to 999999 so the Value assignment stays
                // within StartMoneyNum's maximum.
                if( InitialMoney > 999999 || InitialMoney < 0 ) {
                    InitialMoney = 999999;
                }
                StartMoneyNum.Value = InitialMoney;
            }
            HighlightClientsCBox.Checked = HighlightClients;
            BanTimePresetTBox.Text = SetTimeBan;
            tbArgs.Text = Server.ControllerArgs;
            // Each preset is cut to 96 characters (a 120-character preset keeps its first 96) and
            // appended to the multiline box with a table separator after it.
            for( int i = 0; i < BanReasonPresets.Count; i++ ) {
                if( BanReasonPresets[i].Length > 96 ) {
                    BanReasonPresets[i] = BanReasonPresets[i].Remove( 96 );
                }
                BanReasonPresetsTBox.Text += BanReasonPresets[i] + EncodedStrings.Table.Get(86920);
            }

            // Rows are added in table order, and a row is pre-checked when its token is in
            // DenyObject. Each SetItemChecked call raises ItemCheck, so ItemsCheckList_ItemCheck
            // also runs during loading. Versions other than CS and COP leave the checklist empty.
            if( srv.Version == GameVersion.CS ) {
                for( int i = 0; i < CsItems.Count; i++ ) {
                    ItemsCheckList.Items.Add( CsItems[i][1] );
                    if( Array.IndexOf( DenyObject, CsItems[i][0] ) != -1 ) {
                        ItemsCheckList.SetItemChecked( i, true );
                    }
                }
            } else if( srv.Version == GameVersion.COP ) {
                for( int i = 0; i < CopItems.Count; i++ ) {
                    ItemsCheckList.Items.Add( CopItems[i][1] );
                    if( Array.IndexOf( DenyObject, CopItems[i][0] ) != -1 ) {
                        ItemsCheckList.SetItemChecked( i, true );
                    }
                }
            }
            // The label shows the remaining free slots, 30 minus the checked rows; for example, 4
            // pre-checked items show 26.
            DenyItemsLabel.Text = string.Concat( EncodedStrings.Table.Get(86928), 30 - ItemsCheckList.CheckedItems.Count, EncodedStrings.Table.Get(86994) );
            // Moves the caret to the start of the rules box with nothing selected.
            ServerRulesTBox.Select( 0, 0 );
        }
        /// <summary>
        /// ItemCheck fires before the row's state changes, so the loop counts the rows already
        /// checked without the pending change and then applies it. A check that would make the
        /// count 31 is turned back into Unchecked. For example, with 30 checked, checking another
        /// gives i = 31, the change is refused, i returns to 30 and the label shows 0 remaining.
        /// </summary>
        private void ItemsCheckList_ItemCheck( object sender, System.Windows.Forms.ItemCheckEventArgs e ) {
            int i = 0;
            for( int I = 0; I < ItemsCheckList.Items.Count; I++ ) {
                if( ItemsCheckList.GetItemCheckState( I ) == System.Windows.Forms.CheckState.Checked ) {
                    i++;
                }
            }
            if( e.NewValue == System.Windows.Forms.CheckState.Checked ) {
                i++;
                if( i > 30 ) {
                    e.NewValue = System.Windows.Forms.CheckState.Unchecked;
                    i--;
                }
            } else {
                i--;
            }
            DenyItemsLabel.Text = string.Concat( EncodedStrings.Table.Get(87000), 30 - i, EncodedStrings.Table.Get(87066) );
        }
        /// <summary>
        /// The amount can only be edited while the start-money box is ticked; when it is unticked,
        /// saving writes a fixed table value instead of the number.
        /// </summary>
        private void StartMoneyCBox_CheckedChanged( object sender, System.EventArgs e ) {
            StartMoneyNum.Enabled = StartMoneyCBox.Checked;
        }
        /// <summary>
        /// Rebuilds the text from left to right, keeping only characters found in
        /// LegalSetTimeBanChars, in their original order, and assigns the result back. This runs
        /// for typing, pasting and the assignment made by the constructor.
        /// </summary>
        private void BanTimePresetTBox_TextChanged( object sender, System.EventArgs e ) {
            string Time = "";
            for( int i = 0; i < BanTimePresetTBox.Text.Length; i++ ) {
                if( LegalSetTimeBanChars.Contains( BanTimePresetTBox.Text[i].ToString() ) ) {
                    Time += BanTimePresetTBox.Text[i];
                }
            }
            BanTimePresetTBox.Text = Time;
        }
        /// <summary>
        /// Runs on every close of the form and never sets e.Cancel, so closing the dialog in any
        /// way saves the current control values to gConfigPath.
        /// </summary>
        private void ControllerOptions_FormClosing( object sender, System.Windows.Forms.FormClosingEventArgs e ) {
            string args;
            // The trimmed arguments have a table pattern substituted before being stored on
            // Server; they are not written into Config.
            args = tbArgs.Text.Trim();
            args = args.Replace( EncodedStrings.Table.Get(87072), EncodedStrings.Table.Get(87080) );
            Server.ControllerArgs = args;

            // Presets come from the box's lines, with blank or whitespace-only lines dropped; i is
            // stepped back after RemoveAt so the line that slides into slot i is also checked,
            // turning ["a", "", "", "b"] into ["a", "b"].
            BanReasonPresets = new List<string>( BanReasonPresetsTBox.Lines );
            for( int i = 0; i < BanReasonPresets.Count; i++ ) {
                if( BanReasonPresets[i].Trim() == "" ) {
                    BanReasonPresets.RemoveAt( i );
                    i--;
                }
            }

            // Counts the ban-reason lines rewritten in place, so presets appended later continue
            // the numbering after them.
            int index = 0;
            List<string> temparr;
            // Each recognised line keeps its text up to and including the first '=', then receives
            // the new value and any saved ';' tail. Blank lines and lines starting with the skip
            // prefix are not touched.
            for( int i = 0; i < Config.Length; i++ ) {
                if( Config[i].Trim().StartsWith( EncodedStrings.Table.Get(87086) ) || Config[i].Trim() == "" ) {
                    continue;
                }
                // Cleared for every line so a ';' tail saved from an earlier line is never
                // appended to a line that has none.
                TempConfigLine = "";
                if( Config[i].Trim().ToLower().StartsWith( EncodedStrings.Table.Get(87092) ) ) {
                    if( Config[i].Contains( EncodedStrings.Table.Get(87118) ) ) {
                        // Keeps the text from the first ';' on, the ';' with it, and appends it
                        // after the new value.
                        TempConfigLine = Config[i].Remove( 0, Config[i].IndexOf( ';' ) );
                    }
                    // The old value is cut away only when '=' is not already the last character; a
                    // line ending in '=' is kept whole and the rules text is appended directly.
                    if( Config[i].IndexOf( '=' ) != Config[i].Length - 1 ) {
                        Config[i] = Config[i].Remove( Config[i].IndexOf( '=' ) + 1 );
                    }
                    args = ServerRulesTBox.Text;
                    // The rules box is multiline, and this table substitution is applied to its
                    // text before it is placed on the single config line.
                    args = args.Replace( EncodedStrings.Table.Get(87124), EncodedStrings.Table.Get(87132) );
                    Config[i] = Config[i] + args + TempConfigLine;
                    continue;
                }
                if( Config[i].Trim().ToLower().StartsWith( EncodedStrings.Table.Get(87138) ) ) {
                    if( Config[i].Contains( EncodedStrings.Table.Get(87168) ) ) {
                        TempConfigLine = Config[i].Remove( 0, Config[i].IndexOf( ';' ) );
                    }
                    // Cuts the line right after the first '=' so the old value is dropped before
                    // the new one is appended.
                    Config[i] = Config[i].Remove( Config[i].IndexOf( '=' ) + 1 );
                    // The decimal Value is written in its ToString form; with the control's
                    // default zero decimal places, 15 becomes "15".
                    Config[i] = Config[i] + PrintRulesDeltaNum.Value.ToString() + TempConfigLine;
                    continue;
                }
                if( Config[i].Trim().ToLower().StartsWith( EncodedStrings.Table.Get(87174) ) ) {
                    if( Config[i].Contains( EncodedStrings.Table.Get(87198) ) ) {
                        TempConfigLine = Config[i].Remove( 0, Config[i].IndexOf( ';' ) );
                    }
                    Config[i] = Config[i].Remove( Config[i].IndexOf( '=' ) + 1 );
                    // Any ',' in the formatted number, as some cultures produce for decimal
                    // separators, is written as '.'.
                    Config[i] = Config[i] + StrongSyncNum.Value.ToString().Replace( ',', '.' ) + TempConfigLine;
                    continue;
                }
                if( Config[i].Trim().ToLower().StartsWith( EncodedStrings.Table.Get(87204) ) ) {
                    if( Config[i].Contains( EncodedStrings.Table.Get(87234) ) ) {
                        TempConfigLine = Config[i].Remove( 0, Config[i].IndexOf( ';' ) );
                    }
                    Config[i] = Config[i].Remove( Config[i].IndexOf( '=' ) + 1 );
                    // Flag lines get one of two table values depending on the checkbox; the next
                    // three flag blocks and the highlight block work the same way.
                    if( DisableRenameCbox.Checked ) {
                        Config[i] = Config[i] + EncodedStrings.Table.Get(87240) + TempConfigLine;
                    } else {
                        Config[i] = Config[i] + EncodedStrings.Table.Get(87246) + TempConfigLine;
                    }
                    continue;
                }
                if( Config[i].Trim().ToLower().StartsWith( EncodedStrings.Table.Get(87252) ) ) {
                    if( Config[i].Contains( EncodedStrings.Table.Get(87284) ) ) {
                        TempConfigLine = Config[i].Remove( 0, Config[i].IndexOf( ';' ) );
                    }
                    Config[i] = Config[i].Remove( Config[i].IndexOf( '=' ) + 1 );
                    if( ForceSaceCBox.Checked ) {
                        Config[i] = Config[i] + EncodedStrings.Table.Get(87290) + TempConfigLine;
                    } else {
                        Config[i] = Config[i] + EncodedStrings.Table.Get(87296) + TempConfigLine;
                    }
                    continue;
                }
                if( Config[i].Trim().ToLower().StartsWith( EncodedStrings.Table.Get(87302) ) ) {
                    if( Config[i].Contains( EncodedStrings.Table.Get(87336) ) ) {
                        TempConfigLine = Config[i].Remove( 0, Config[i].IndexOf( ';' ) );
                    }
                    Config[i] = Config[i].Remove( Config[i].IndexOf( '=' ) + 1 );
                    if( AutoCheckCBox.Checked ) {
                        Config[i] = Config[i] + EncodedStrings.Table.Get(87342) + TempConfigLine;
                    } else {
                        Config[i] = Config[i] + EncodedStrings.Table.Get(87348) + TempConfigLine;
                    }
                    continue;
                }
                if( Config[i].Trim().ToLower().StartsWith( EncodedStrings.Table.Get(87354) ) ) {
                    if( Config[i].Contains( EncodedStrings.Table.Get(87378) ) ) {
                        TempConfigLine = Config[i].Remove( 0, Config[i].IndexOf( ';' ) );
                    }
                    Config[i] = Config[i].Remove( Config[i].IndexOf( '=' ) + 1 );
                    if( FreezeTimeCbox.Checked ) {
                        Config[i] = Config[i] + EncodedStrings.Table.Get(87384) + TempConfigLine;
                    } else {
                        Config[i] = Config[i] + EncodedStrings.Table.Get(87390) + TempConfigLine;
                    }
                    continue;
                }
                if( Config[i].Trim().ToLower().StartsWith( EncodedStrings.Table.Get(87396) ) ) {
                    if( Config[i].Contains( EncodedStrings.Table.Get(87424) ) ) {
                        TempConfigLine = Config[i].Remove( 0, Config[i].IndexOf( ';' ) );
                    }
                    Config[i] = Config[i].Remove( Config[i].IndexOf( '=' ) + 1 );
                    // A ticked box writes the number, such as "16000"; an unticked box writes a
                    // fixed table value.
                    if( StartMoneyCBox.Checked ) {
                        Config[i] = Config[i] + StartMoneyNum.Value.ToString() + TempConfigLine;
                    } else {
                        Config[i] = Config[i] + EncodedStrings.Table.Get(87430) + TempConfigLine;
                    }
                    continue;
                }
                if( Config[i].Trim().ToLower().StartsWith( EncodedStrings.Table.Get(87436) ) ) {
                    if( Config[i].Contains( EncodedStrings.Table.Get(87460) ) ) {
                        TempConfigLine = Config[i].Remove( 0, Config[i].IndexOf( ';' ) );
                    }
                    Config[i] = Config[i].Remove( Config[i].IndexOf( '=' ) + 1 );
                    // The ban-time text has already passed the character filter, so it is written
                    // as-is.
                    Config[i] = Config[i] + BanTimePresetTBox.Text + TempConfigLine;
                    continue;
                }
                if( Config[i].Trim().ToLower().StartsWith( EncodedStrings.Table.Get(87466) ) ) {
                    if( Config[i].Contains( EncodedStrings.Table.Get(87490) ) ) {
                        TempConfigLine = Config[i].Remove( 0, Config[i].IndexOf( ';' ) );
                    }
                    Config[i] = Config[i].Remove( Config[i].IndexOf( '=' ) + 1 );
                    // The deny line is rebuilt from the current checklist state, not from
                    // DenyObject.
                    Config[i] = Config[i] + GetDenyObjectsConfig() + TempConfigLine;
                    continue;
                }
                if( Config[i].Trim().ToLower().StartsWith( EncodedStrings.Table.Get(87496) ) ) {
                    if( Config[i].Contains( EncodedStrings.Table.Get(87532) ) ) {
                        TempConfigLine = Config[i].Remove( 0, Config[i].IndexOf( ';' ) );
                    }
                    Config[i] = Config[i].Remove( Config[i].IndexOf( '=' ) + 1 );
                    if( HighlightClientsCBox.Checked ) {
                        Config[i] = Config[i] + EncodedStrings.Table.Get(87538) + TempConfigLine;
                    } else {
                        Config[i] = Config[i] + EncodedStrings.Table.Get(87544) + TempConfigLine;
                    }
                    continue;
                }
                // Existing ban-reason lines take the remaining presets one at a time from the
                // front. Once the presets run out, further such lines are removed and i is stepped
                // back, so the line moved into slot i is examined too. With three lines in the
                // file and one preset, the first is rewritten and the other two are deleted.
                if( Config[i].Trim().ToLower().StartsWith( EncodedStrings.Table.Get(87550) ) ) {
                    if( BanReasonPresets.Count == 0 ) {
                        temparr = new List<string>( Config );
                        temparr.RemoveAt( i );
                        Config = temparr.ToArray();
                        i -= 1;
                        continue;
                    } else {
                        index++;
                        if( Config[i].Contains( EncodedStrings.Table.Get(87574) ) ) {
                            TempConfigLine = Config[i].Remove( 0, Config[i].IndexOf( ';' ) );
                        }
                        Config[i] = Config[i].Remove( Config[i].IndexOf( '=' ) + 1 );
                        Config[i] = Config[i] + BanReasonPresets[0] + TempConfigLine;
                        BanReasonPresets.RemoveAt( 0 );
                    }
                    continue;
                }
            }
            // Presets left after every existing line has been rewritten are inserted as new lines
            // after the last line matching this prefix. If no line matches, Temp stays 0 and
            // insertion starts at position 1.
            if( BanReasonPresets.Count > 0 ) {
                Temp = 0;
                for( int i = 0; i < Config.Length; i++ ) {
                    if( Config[i].Trim().ToLower().StartsWith( EncodedStrings.Table.Get(87580) ) ) {
                        Temp = i;
                    }
                }
                List<string> configList = new List<string>( Config );
                // Numbering continues after the rewritten lines: with 2 rewritten (index = 2) and
                // 3 left over, the new lines are numbered 3, 4 and 5 and placed right after one
                // another.
                index++;
                for( int i = 0; i < BanReasonPresets.Count; i++ ) {
                    Temp++;
                    // Each new line is a table prefix, the running number, a table separator, then
                    // the preset text.
                    configList.Insert( Temp, EncodedStrings.Table.Get(87604) + index.ToString() + EncodedStrings.Table.Get(87628) + BanReasonPresets[i] );
                    index++;
                }
                Config = configList.ToArray();
            }

            // Writes the whole array back with the encoding used for reading. On failure the error
            // is logged and shown in a message box, and the form still closes, so unsaved edits
            // are lost.
            try {
                File.WriteAllLines( gConfigPath, Config, Encoding.Default );
            } catch {
                Root.g_Main.Log( EncodedStrings.Table.Get(87634) + gConfigPath + EncodedStrings.Table.Get(87692) );
                System.Windows.Forms.MessageBox.Show( EncodedStrings.Table.Get(87698) + gConfigPath + EncodedStrings.Table.Get(87752), EncodedStrings.Table.Get(87758), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error );
            }
        }
        /// <summary>
        /// Maps checked checklist rows back to tokens through the table for gGameType, using the
        /// same index for the row and the table entry. Each checked token is appended followed by a
        /// table separator, and a trailing '/' is then trimmed. With nothing checked, or for a
        /// version with no table, a fixed table value is returned instead.
        /// </summary>
        private string GetDenyObjectsConfig() {
            string Result = "";
            if( gGameType == GameVersion.CS ) {
                for( int i = 0; i < CsItems.Count; i++ ) {
                    if( ItemsCheckList.GetItemChecked( i ) ) {
                        Result += CsItems[i][0] + EncodedStrings.Table.Get(87792);
                    }
                }
                // Only a trailing '/' is removed, so "a/b/" becomes "a/b"; a non-empty result
                // ending in another character is returned as built.
                if( Result.Length > 0 ) {
                    if( Result[Result.Length - 1] == '/' ) {
                        Result = Result.Remove( Result.Length - 1 );
                    }
                } else {
                    Result = EncodedStrings.Table.Get(87798);
                }
                return Result;
            } else if( gGameType == GameVersion.COP ) {
                for( int i = 0; i < CopItems.Count; i++ ) {
                    if( ItemsCheckList.GetItemChecked( i ) ) {
                        Result += CopItems[i][0] + EncodedStrings.Table.Get(87804);
                    }
                }
                // Same trailing-'/' trim and empty-result fallback as the CS branch, applied to
                // COP tokens.
                if( Result.Length > 0 ) {
                    if( Result[Result.Length - 1] == '/' ) {
                        Result = Result.Remove( Result.Length - 1 );
                    }
                } else {
                    Result = EncodedStrings.Table.Get(87810);
                }
                return Result;
            }
            // Reached only when the version is neither CS nor COP, the case in which the
            // constructor left the checklist empty.
            return EncodedStrings.Table.Get(87816);
        }
    }
}
