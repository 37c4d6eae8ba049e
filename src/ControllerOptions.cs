/*
 * Edits a key=value config file through a dialog. The constructor reads every line of the file at
 * ConfigPath, finds known keys by a case-insensitive prefix and loads their values into the
 * controls. The closing handler rewrites those same lines in place from the controls and writes
 * the file back. The raw lines stay in Lines between the two steps, so comment lines, unknown
 * keys, key spelling and trailing ';' comments survive the round trip. GameType picks one of two
 * item tables and one of two strong-sync formats. Unreadable values are reported to the main
 * form's event log through AddNewEvent, and the field keeps its default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace xrServerManager
{
    /// <summary>
    /// Nothing is written while the form is open. The FormClosing handler writes the file on every
    /// close, with no check of the close reason and no cancel, whether or not anything was changed.
    /// </summary>
    public class ControllerOptions : Form
    {
        /// <summary>
        /// Filled by the constructor with one entry per kickreason line, in file order. The closing
        /// handler replaces it with the lines of the reasons box and then uses it up from the front
        /// as it overwrites existing kickreason lines.
        /// </summary>
        List<string> KickReasons = new List<String>();

        /// <summary>
        /// The closing handler edits this array in place, and it can delete or insert kickreason
        /// lines, so its length can change before it is written.
        /// </summary>
        string[] Lines = new string[0];     // Для чтения строк из конфига для их последующей обработки при закрытии окна
        /// <summary>
        /// Holds the id strings exactly as split from the denyobject value. At most 30 are kept.
        /// They are compared as text with the first element of each table row, so "07" would not
        /// match the row with id "7".
        /// </summary>
        string[] ItemArray = new string[0]; // Массив с индексами запрещенных объектов

        string ServerRules;
        string BanTimePreset;

        /// <summary>
        /// The current line, trimmed, with its ';' comment cut off. It is kept as a field only so
        /// each pass of the loop can reuse it.
        /// </summary>
        string Setting;
        string ConfigPath;
        string GameType;
        /// <summary>
        /// Scratch string shared by the ban-time filter and the closing handler. In the closing
        /// handler it holds the ';' comment cut from the current line, so the comment can be put
        /// back after the new value.
        /// </summary>
        string buf;

        string AllowedSymbols = "0123456789/"; // Список символов, которые могут быть в строке BanTimePreset

        int ActivateRules;
        int StrongSync;
        int StartMoney;

        /// <summary>
        /// Used for every game type other than "cs", where strong sync is a decimal with one place.
        /// "cs" uses the integer StrongSync instead.
        /// </summary>
        decimal StrongSyncValue;

        bool DisableRename;
        bool ForceSaCE = false;
        bool AutoCheckEnable = false;
        bool FreezeTime = false;
        bool HighlightClients = false;

        /// <summary>
        /// Shared scratch value for the 0/1 switches. Any parsed integer other than 1, for example
        /// 2 or -1, turns the switch off.
        /// </summary>
        int SwitchValue;

        /// <summary>
        /// Item table for game type "cop". Each row is { id written to denyobject, text shown in
        /// the list }. The check list is built from this table in row order, and
        /// GetDenyObjectsConfig reads check states by the same index, so the list index must keep
        /// meaning the same row.
        /// </summary>
        List<string[]> itemsCoP = new List<string[]>()
        {
            new string[] {"63", "ПМм"},
            new string[] {"52", "Фора-12"},
            new string[] {"76", "Волкер-П9м"},
            new string[] {"46", "Марта"},
            new string[] {"67", "СИП-т М200"},
            new string[] {"73", "УДП \"Компакт\""},
            new string[] {"50", "\"Черный Ястреб\""},
            new string[] {"61", "ПБ-1с"},
            new string[] {"56", "ХПСС-1м"},
            new string[] {"49", "Кора-919"},
            new string[] {"57", "Нож"},
            new string[] {"48", "Обрез"},
            new string[] {"72", "Охотничье ружьё"},
            new string[] {"77", "Чейзер-13"},
            new string[] {"69", "СПСА-14"},
            new string[] {"64", "Отбойник"},
            new string[] {"45", "АКМ-74/2у"},
            new string[] {"44", "АКМ-74/2"},
            new string[] {"38", "АС-96/2"},
            new string[] {"55", "Гром-С14"},
            new string[] {"74", "СА \"Лавина\""},
            new string[] {"60", "Гадюка-5"},
            new string[] {"58", "ИЛ86"},
            new string[] {"59", "Трс-301"},
            new string[] {"68", "СГИ-5к"},
            new string[] {"53", "ГП37"},
            new string[] {"62", "РП-74"},
            new string[] {"51", "ФТ-200М"},
            new string[] {"75", "\"Винтарь-ВС\""},
            new string[] {"70", "СВДм-2"},
            new string[] {"54", "Ружьё ЭМ1"},
            new string[] {"71", "СВУмк-2"},
            new string[] {"66", "РПГ-7у"},
            new string[] {"65", "\"Бульдог-6\""},
            new string[] {"37", "Научный комбинезон"},
            new string[] {"36", "Армейский бронекостюм"},
            new string[] {"29", "Экзоскелет"},
            new string[] {"32", "Граната РГД-5"},
            new string[] {"30", "Граната  Ф1"},
            new string[] {"31", "дымовая шашка"},
            new string[] {"18", "Граната М203"},
            new string[] {"19", "Граната ОГ-7В"},
            new string[] {"21", "Граната ВОГ-25"},
            new string[] {"33", "Аптечка"},
            new string[] {"43", "Глушитель"},
            new string[] {"41", "Прицел ПСО-1"},
            new string[] {"42", "Прицел SUSAT"},
            new string[] {"22", "Противорадиационные препараты"},
            new string[] {"39", "Гранатомет ГП-25 Костер"},
            new string[] {"40", "Гранатомет М203"},
            new string[] {"28", "Энергетический напиток \"Сталкер\""},
            new string[] {"26", "Барвинок"},
            new string[] {"27", "Радиопротектор"},
            new string[] {"23", "Бинт"},
            new string[] {"9", "Патроны 9х18"},
            new string[] {"10", "Патроны 9х18+р+"},
            new string[] {"11", "Патроны 9х19 FMJ"},
            new string[] {"13", "Патроны 9х19 JHP"},
            new string[] {"4", "Патроны 5,45х39 БП"},
            new string[] {"5", "Патроны 5,45х39"},
            new string[] {"7", "Патроны 5,56х45"},
            new string[] {"6", "Патроны 5,56х45 АР"},
            new string[] {"8", "Патроны 7,62x54 7Н1"},
            new string[] {"16", "Патроны 9х39 мм СП-5"},
            new string[] {"15", "Патроны 9х39 СП-6"},
            new string[] {"0", "Патроны .45 АСР"},
            new string[] {"1", "Патроны .45 Hydro"},
            new string[] {"2", "Патроны 12х70 дробь"},
            new string[] {"3", "Патроны 12х76 жекан"},
            new string[] {"20", "Патроны 7,62х54 ПП"},
            new string[] {"17", "Аккумуляторы для ружья ЭМ1"},
            new string[] {"24", "Детектор \"Велес\""},
            new string[] {"25", "Фонарик"},
            new string[] {"34", "Армейская аптечка"},
            new string[] {"35", "Аптечка двойного действия"},
        };

        /// <summary>
        /// Item table for game type "cs", laid out like itemsCoP. The same item text often has a
        /// different id here than in the other table, so a denyobject value only means something
        /// for the game type that wrote it.
        /// </summary>
        List<string[]> itemsCS = new List<string[]>()
        {
            new string[] {"59", "ПМ"},
            new string[] {"48", "Фора-12"},
            new string[] {"71", "Волкер-П9м"},
            new string[] {"42", "Марта"},
            new string[] {"62", "СИП-т М200"},
            new string[] {"68", "УДП \"Компакт\""},
            new string[] {"46", "\"Черный Ястреб\""},
            new string[] {"57", "ПБ-1с"},
            new string[] {"53", "Нож"},
            new string[] {"44", "Обрез"},
            new string[] {"67", "Охотничье ружьё"},
            new string[] {"72", "Чейзер-13"},
            new string[] {"64", "СПСА-14"},
            new string[] {"41", "АКМ-74/2у"},
            new string[] {"40", "АКМ-74/2"},
            new string[] {"34", "АС-96/2"},
            new string[] {"51", "Гром-С14"},
            new string[] {"69", "СА \"Лавина\""},
            new string[] {"56", "Гадюка-5"},
            new string[] {"54", "ИЛ86"},
            new string[] {"55", "Трс-301"},
            new string[] {"63", "СГИ-5к"},
            new string[] {"49", "ГП37"},
            new string[] {"58", "РП-74"},
            new string[] {"47", "ФТ-200М"},
            new string[] {"70", "\"Винтарь-ВС\""},
            new string[] {"65", "СВДм-2"},
            new string[] {"50", "Ружьё ЭМ1"},
            new string[] {"66", "СВУмк-2"},
            new string[] {"61", "РПГ-7у"},
            new string[] {"60", "\"Бульдог-6\""},
            new string[] {"33", "Научный комбинезон"},
            new string[] {"32", "Армейский бронекостюм"},
            new string[] {"27", "Экзоскелет"},
            new string[] {"30", "Граната РГД-5"},
            new string[] {"28", "Граната  Ф1"},
            new string[] {"29", "Граната ГД-5"},
            new string[] {"19", "Граната М-209"},
            new string[] {"20", "Граната ОГ-7В"},
            new string[] {"22", "Граната ВОГ-25"},
            new string[] {"23", "Граната ВОГ-25Р"},
            new string[] {"31", "Аптечка"},
            new string[] {"39", "Глушитель"},
            new string[] {"37", "Прицел ПСО-1"},
            new string[] {"38", "Прицел SUSAT"},
            new string[] {"24", "Противорадиационные препараты"},
            new string[] {"35", "Гранатомет ГП-25 \"Костер\""},
            new string[] {"36", "Гранатомет М203"},
            new string[] {"10", "Патроны 9х18"},
            new string[] {"11", "Патроны 9х18+р+"},
            new string[] {"12", "Патроны 9х19 ЦМО"},
            new string[] {"13", "Патроны 9х19 ЦМО (дубль)"},
            new string[] {"14", "Патроны 9х19 РВР"},
            new string[] {"15", "Патроны 9х19 РВР (дубль)"},
            new string[] {"5", "Патроны 5х39 БП"},
            new string[] {"6", "Патроны 5х39"},
            new string[] {"8", "Патроны 5,56х45"},
            new string[] {"7", "Патроны 5,56х45 АР"},
            new string[] {"9", "Патроны 7,62 7Н1"},
            new string[] {"17", "Патроны 9х39 ПАБ9"},
            new string[] {"16", "Патроны 9х39 СП-6"},
            new string[] {"0", "Патроны .45 АСР"},
            new string[] {"1", "Патроны .45 Hydro"},
            new string[] {"2", "Патроны 12х70 дробь"},
            new string[] {"3", "Патроны 12х76 дротик"},
            new string[] {"4", "Патроны 12х76 жекан"},
            new string[] {"21", "Патроны 7.62х54 ПП"},
            new string[] {"18", "Аккумуляторы для ружья ЭМ1"},
            new string[] {"25", "Детектор \"Велес\""},
            new string[] {"26", "Фонарик"},
            new string[] {"43", "Бинокль"},
        };

        /// <summary>
        /// Released by Dispose only when it is not null.
        /// </summary>
        private IContainer components = null;
        private Label ServerRulesLabel;
        private TextBox ServerRulesTBox;
        private Label label1;
        private NumericUpDown PrintRulesDeltaNum;
        private NumericUpDown StrongSyncNum;
        private CheckBox StrongSyncCbox;
        private CheckBox DisableRenameCbox;
        private CheckBox ForceSaceCBox;
        private CheckBox AutoCheckCBox;
        private CheckBox FreezeTimeCbox;
        private CheckBox StartMoneyCBox;
        private NumericUpDown StartMoneyNum;
        private CheckedListBox ItemsCheckList;
        private Label DenyItemsLabel;
        private CheckBox HighlightClientsCBox;
        private TextBox BanTimePresetTBox;
        private Label label2;
        private TextBox BanReasonPresetsTBox;
        private Label label3;

        /// <summary>
        /// Must run on the UI thread. If File.ReadAllLines cannot read ConfigPath, the exception
        /// leaves the constructor and no form is created. The parse loop only sets fields; the
        /// controls are filled afterwards in a single pass, once every line has been read.
        /// </summary>
        public ControllerOptions(string GameType, string ConfigPath)
        {
            InitializeComponent();

            this.Icon = Properties.Resources.xrServerManager;

            // Stored for the closing handler, which writes back to the same path and picks the
            // item table again by GameType.
            this.ConfigPath = ConfigPath;
            this.GameType = GameType;

            // Читаем конфиг файл
            Lines = File.ReadAllLines(ConfigPath, Encoding.Default);

            // Устанавливаем значения параметров
            foreach (var line in Lines)
            {
                Setting = line.Trim();
                // Whole-line comments are skipped, and a ';' later in the line cuts off everything
                // after it, so a value can never contain ';'. For example, "FreezeTime = 1 ; note"
                // becomes "FreezeTime = 1 " before the value is taken.
                if (Setting.StartsWith(";"))
                    continue;
                if (Setting.Contains(';'))
                    Setting = Setting.Remove(Setting.IndexOf(';'));
                // Keys are matched by their lowercase prefix and the first branch that matches
                // wins, so a key such as "serverrules2" is also taken as serverrules.
                if (Setting.ToLower().StartsWith("serverrules"))
                {
                    try
                    {
                        // With no '=', IndexOf gives -1, so Substring(0) returns the whole line.
                        // The key name itself then becomes the rules text.
                        ServerRules = Setting.Substring(Setting.IndexOf('=') + 1).Trim();
                    }
                    catch { AddNewEvent("~ Invalid syntax in call to \"serverrules\""); AddNewEvent("~ Valid arguments: string"); }
                }
                else if (Setting.ToLower().StartsWith("activaterules"))
                {
                    try
                    {
                        // With no '=', the whole text including the key is converted, which throws
                        // and is reported.
                        ActivateRules = Convert.ToInt32(Setting.Substring(Setting.IndexOf('=') + 1).Trim());
                        // A number outside the control's range of 0 to 60 is reported as unreadable
                        // text is, and 0 is kept.
                        if (ActivateRules < 0 || ActivateRules > 60) { ActivateRules = 0; throw new OverflowException(); }
                    }
                    catch { AddNewEvent("~ Invalid syntax in call to \"activaterules\""); AddNewEvent("~ Valid arguments: integer value in range [0,60]"); }
                }
                else if (Setting.ToLower().StartsWith("strongsync"))
                {
                    // This is the constructor parameter, which holds the same value as the
                    // GameType field set above.
                    if (GameType == "cs")
                    {
                        try
                        {
                            StrongSync = Convert.ToInt32(Setting.Substring(Setting.IndexOf('=') + 1).Trim());
                            // A number outside the range is reported as unreadable text is, and
                            // strong sync stays off.
                            if (StrongSync < 0 || StrongSync > 10) { StrongSync = 0; throw new OverflowException(); }
                        }
                        catch { AddNewEvent("~ Invalid syntax in call to \"strongsync\""); AddNewEvent("~ Valid arguments: integer value in range [0,10]"); }
                    }
                    else
                    {
                        try
                        {
                            // The file writes the decimal with '.', so it is parsed in the
                            // invariant culture, and the closing code changes ',' back to '.'.
                            StrongSyncValue = Convert.ToDecimal(Setting.Substring(Setting.IndexOf('=') + 1).Trim(), System.Globalization.CultureInfo.InvariantCulture);
                            // 0 is off; any other value outside the control's range of 0.1 to 10 is
                            // reported as unreadable text is, and strong sync stays off.
                            if (StrongSyncValue != 0 && (StrongSyncValue < 0.1m || StrongSyncValue > 10)) { StrongSyncValue = 0; throw new OverflowException(); }
                        }
                        catch { AddNewEvent("~ Invalid syntax in call to \"strongsync\""); AddNewEvent("~ Valid arguments: float value in range [0,10]"); }
                    }
                }
                else if (Setting.ToLower().StartsWith("disablerename"))
                {
                    try
                    {
                        // On unreadable input, the catch moves on to the next line with continue.
                        // The switch keeps whatever an earlier line of the same key set, or false
                        // if there was none.
                        SwitchValue = Convert.ToInt32(Setting.Substring(Setting.IndexOf('=') + 1).Trim());
                    }
                    catch { AddNewEvent("~ Invalid syntax in call to \"disablerename\""); AddNewEvent("~ Valid arguments: integer value in range [0,1]"); continue; }

                    if (SwitchValue == 1)
                        DisableRename = true;
                    else
                        DisableRename = false;
                }
                else if (Setting.ToLower().StartsWith("forceanticheat"))
                {
                    try
                    {
                        // Same pattern as disablerename: unreadable input is logged and skipped,
                        // and only 1 turns the switch on.
                        SwitchValue = Convert.ToInt32(Setting.Substring(Setting.IndexOf('=') + 1).Trim());
                    }
                    catch { AddNewEvent("~ Invalid syntax in call to \"forceanticheat\""); AddNewEvent("~ Valid arguments: integer value in range [0,1]"); continue; }

                    if (SwitchValue == 1)
                        ForceSaCE = true;
                    else
                        ForceSaCE = false;
                }
                else if (Setting.ToLower().StartsWith("autocheckenable"))
                {
                    try
                    {
                        // Same pattern as disablerename, applied to the auto-check switch.
                        SwitchValue = Convert.ToInt32(Setting.Substring(Setting.IndexOf('=') + 1).Trim());
                    }
                    catch { AddNewEvent("~ Invalid syntax in call to \"autocheckenable\""); AddNewEvent("~ Valid arguments: integer value in range [0,1]"); continue; }

                    if (SwitchValue == 1)
                        AutoCheckEnable = true;
                    else
                        AutoCheckEnable = false;
                }
                else if (Setting.ToLower().StartsWith("freezetime"))
                {
                    try
                    {
                        // Same pattern as disablerename, applied to the freeze-time switch.
                        SwitchValue = Convert.ToInt32(Setting.Substring(Setting.IndexOf('=') + 1).Trim());
                    }
                    catch { AddNewEvent("~ Invalid syntax in call to \"freezetime\""); AddNewEvent("~ Valid arguments: integer value in range [0,1]"); continue; }

                    if (SwitchValue == 1)
                        FreezeTime = true;
                    else
                        FreezeTime = false;
                }
                else if (Setting.ToLower().StartsWith("initialmoney"))
                {
                    try
                    {
                        // Not checked against a range here. A value outside 0 to 999999 is clamped
                        // when the control is filled below.
                        StartMoney = Convert.ToInt32(Setting.Substring(Setting.IndexOf('=') + 1).Trim());
                    }
                    catch { AddNewEvent("~ Invalid syntax in call to \"initialmoney\""); AddNewEvent("~ Valid arguments: integer value in range [0,999999]"); }
                }
                else if (Setting.ToLower().StartsWith("settimeban"))
                {
                    try
                    {
                        // Stored as written. Once this text is put into the box, the TextChanged
                        // filter removes every character other than digits and '/'.
                        BanTimePreset = Setting.Substring(Setting.IndexOf('=') + 1).Trim();
                    }
                    catch { AddNewEvent("~ Invalid syntax in call to \"settimeban\""); AddNewEvent("~ Valid arguments: string"); }
                }
                else if (Setting.ToLower().StartsWith("denyobject"))
                {
                    try
                    {
                        // Only the value as a whole is trimmed, not each entry, so "1 / 2" gives
                        // "1 " and " 2", and neither matches any id.
                        ItemArray = Setting.Substring(Setting.IndexOf('=') + 1).Trim().Split('/');
                    }
                    catch
                    {
                        AddNewEvent("~ Invalid syntax in call to \"denyobject\"");
                        AddNewEvent("~ Valid arguments: string");
                        ItemArray = new string[] { "0" };
                        continue;
                    }
                    // For example, "0" alone clears the array, while "0/5" keeps both entries and
                    // checks both rows.
                    if (ItemArray.Length == 1 && ItemArray.Contains("0"))
                        ItemArray = new string[0];   // если мы встретили 0 (нет запрещенных вещей), то маску очищаем полностью

                    // Keeps only the first 30 entries, to match the 30-item cap that ItemCheck
                    // enforces. Ids from the 31st on are dropped here and are missing from the
                    // file after the next save.
                    if (ItemArray.Length > 30)
                    {
                        string[] fullArray = ItemArray;
                        ItemArray = new string[30];
                        Array.Copy(fullArray, ItemArray, 30);
                    }
                }
                else if (Setting.ToLower().StartsWith("highlightclients"))
                {
                    try
                    {
                        SwitchValue = Convert.ToInt32(Setting.Substring(Setting.IndexOf('=') + 1).Trim());
                    }
                    catch { AddNewEvent("~ Invalid syntax in call to \"highlightclients\""); AddNewEvent("~ Valid arguments: integer value in range [0,1]"); continue; }

                    if (SwitchValue == 1)
                        HighlightClients = true;
                    else
                        HighlightClients = false;
                }
                else if (Setting.ToLower().StartsWith("kickreason"))
                {
                    try
                    {
                        // Each kickreason line appends one entry, so the order of lines in the
                        // file becomes the order in the box. Any number in the key name is
                        // ignored.
                        KickReasons.Add(Setting.Substring(Setting.IndexOf('=') + 1).Trim());
                    }
                    catch { AddNewEvent("~ Invalid syntax in call to \"kickreason\""); AddNewEvent("~ Valid arguments: integer value in range [0,1]"); continue; }
                }
            }

            ServerRulesTBox.Text = ServerRules;
            // The reading above keeps the value within the control's range of 0 to 60.
            PrintRulesDeltaNum.Value = ActivateRules;

            if (GameType == "cs")
            {
                // 0 means off: the box is unticked and the number is disabled but left at its
                // designer value of 1.
                if (StrongSync == 0)
                {
                    StrongSyncCbox.Checked = false;
                    StrongSyncNum.Enabled = false;
                }
                else
                {
                    StrongSyncCbox.Checked = true;
                    StrongSyncNum.Value = StrongSync;
                }
            }
            else
            {
                // With one decimal place the least value of strong sync on is 0.1, not the 1 of "cs".
                StrongSyncNum.Minimum = 0.1m;
                // The one-place decimal format is set on both branches, so the number shows one
                // decimal place even while it is disabled.
                if (StrongSyncValue == 0)
                {
                    StrongSyncCbox.Checked = false;
                    StrongSyncNum.DecimalPlaces = 1;
                    StrongSyncNum.Increment = 0.1m;
                    StrongSyncNum.Enabled = false;
                }
                else
                {
                    StrongSyncCbox.Checked = true;
                    StrongSyncNum.DecimalPlaces = 1;
                    StrongSyncNum.Increment = 0.1m;
                    StrongSyncNum.Value = StrongSyncValue;
                }
            }

            DisableRenameCbox.Checked = DisableRename;
            ForceSaceCBox.Checked = ForceSaCE;
            AutoCheckCBox.Checked = AutoCheckEnable;
            FreezeTimeCbox.Checked = FreezeTime;
            
            // 0 means no start money: the box is unticked and the number disabled.
            if (StartMoney == 0)
            {
                StartMoneyCBox.Checked = false;
                StartMoneyNum.Enabled = false;
            }
            else
            {
                StartMoneyCBox.Checked = true;

                // For example, 1500000 or -5 both become 999999, which is within the control's
                // maximum, so setting Value does not throw.
                if (StartMoney > 999999 || StartMoney < 0)
                    StartMoney = 999999;
                StartMoneyNum.Value = StartMoney;
            }

            HighlightClientsCBox.Checked = HighlightClients;

            BanTimePresetTBox.Text = BanTimePreset;

            // Each reason is cut to 96 characters and put on its own line. The trailing "\r\n"
            // leaves an empty last line, which the closing handler removes.
            for (int i = 0; i < KickReasons.Count; i++)
            {
                if (KickReasons[i].Length > 96)
                    KickReasons[i] = KickReasons[i].Remove(96);

                BanReasonPresetsTBox.Text += KickReasons[i] + "\r\n";
            }

            // Устанавливаем элементы запрещённых вещей
            if (GameType == "cs")
            {
                // Adding rows in table order keeps list index i equal to table row i. Each
                // SetItemChecked call raises ItemCheck, which counts the checked rows and updates
                // the label as it goes.
                for (int i = 0; i < itemsCS.Count; i++)
                {
                    ItemsCheckList.Items.Add(itemsCS[i][1]);
                    if (ItemArray.Contains(itemsCS[i][0]))
                        ItemsCheckList.SetItemChecked(i, true);
                }
            }
            else if (GameType == "cop")
            {
                for (int i = 0; i < itemsCoP.Count; i++)
                {
                    ItemsCheckList.Items.Add(itemsCoP[i][1]);
                    if (ItemArray.Contains(itemsCoP[i][0]))
                        ItemsCheckList.SetItemChecked(i, true);
                }
            }
            // Shows how many more items may be checked. For example, 12 matching ids loaded from
            // the file leave 18.
            DenyItemsLabel.Text = "Запрещенные предметы (осталось " + (30 - ItemsCheckList.CheckedItems.Count).ToString() + ")";
        }

        // Обработка события когда кто-то кликает по запрещённому элементу
        private void ItemsCheckList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // проверяется пользовательский выбор и 
            // если уже выбрано 30, все другие "очищаются"

            // Считаем сколько элементов уже выбрано
            int currentCount = 0;
            // ItemCheck fires before the new state is applied, so this count still holds the old
            // state of the item being clicked.
            for (int i = 0; i < ItemsCheckList.Items.Count; i++)
            {
                if (ItemsCheckList.GetItemCheckState(i) == CheckState.Checked)
                    currentCount++;
            }

            // выбрался ещё новый, проверяем что там по количеству (не больше тридцати)
            if (e.NewValue == CheckState.Checked)
            {
                // For example, with 30 already checked, a click to check makes 31. The change is
                // turned back to Unchecked and the count returns to 30. An uncheck only lowers the
                // count.
                currentCount++;
                if (currentCount > 30) // больше тридцати
                {
                    e.NewValue = CheckState.Unchecked;
                    currentCount--;
                }
            }
            else
                currentCount--;

            // Обновляем надпись о количестве выбранных элементов
            DenyItemsLabel.Text = "Запрещенные предметы (осталось " + (30 - currentCount).ToString() + ")";
        }

        /// <summary>
        /// The number is usable only while strong sync is ticked. Its value stays in the control
        /// while disabled, but the closing handler writes 0 in that case.
        /// </summary>
        private void StrongSyncCbox_CheckedChanged(object sender, EventArgs e)
        {
            StrongSyncNum.Enabled = StrongSyncCbox.Checked;
        }

        /// <summary>
        /// Same rule for start money: the closing handler writes 0 while the box is unticked.
        /// </summary>
        private void StartMoneyCBox_CheckedChanged(object sender, EventArgs e)
        {
            StartMoneyNum.Enabled = StartMoneyCBox.Checked;
        }

        // Предотвращает ввод запрещённых символов
        private void BanTimePresetTBox_TextChanged(object sender, EventArgs e)
        {
            // Rebuilds the text from allowed characters only. For example, "10/6o" becomes "10/6".
            // Setting Text inside the handler starts a nested pass, which finds only allowed
            // characters and changes nothing.
            buf = "";
            for (int i = 0; i < BanTimePresetTBox.Text.Length; i++)
            {
                if (AllowedSymbols.Contains(BanTimePresetTBox.Text[i]))
                    buf += BanTimePresetTBox.Text[i];
            }
            BanTimePresetTBox.Text = buf;
        }

        /// <summary>
        /// Only keys already present in Lines are updated. Apart from kickreason, no missing key is
        /// added. The order of the steps matters: the reasons are collected first, then existing
        /// lines are rewritten, then any reasons left over are inserted, and finally the whole
        /// array is written.
        /// </summary>
        private void ControllerOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The box's lines become the new reason list. Empty and whitespace-only lines are
            // removed next, and i steps back after each removal so the line that moves into slot i
            // is not skipped.
            KickReasons = new List<string>(BanReasonPresetsTBox.Lines); // Считываем все причины из поля ввода

            // Проходим по поличеству и удаляем пустые причины
            for (int i = 0; i < KickReasons.Count; i++)
            {
                if (KickReasons[i].Trim() == "")
                {
                    KickReasons.RemoveAt(i);
                    i--;
                }
            }

            // Counts the kickreason lines kept in place, so added keys continue the numbering. For
            // example, two existing lines make the first added key KickReason3.
            int reasonNumber = 0;

            // Если в исходном файле уже существовали причины, то удаляем все, ставим новые
            // Если получится - старые присутствующие опции заменяем на новые, иначе - добавляем новые опции
            for (int i = 0; i < Lines.Length; i++)
            {
                // Comment lines and blank lines are left as they are. Lines with leading spaces
                // still match their key after Trim.
                if (Lines[i].Trim().StartsWith(";"))
                    continue;
                if (Lines[i].Trim() == "")
                    continue;

                // Cleared for each line so a ';' comment from an earlier line is not appended
                // here.
                buf = "";

                // Сохраняем текущий комментарий
                if (Lines[i].Trim().ToLower().StartsWith("serverrules"))
                {
                    if (Lines[i].Contains(';'))
                        buf = Lines[i].Remove(0, Lines[i].IndexOf(';'));

                    // Keeps the key and the '=' exactly as written, including their case and
                    // spacing, and replaces only the value. The rules take one config line, so
                    // the lines of the box are joined with spaces.
                    Lines[i] = Lines[i].Remove(Lines[i].IndexOf('=') + 1);
                    // The box's lines are joined with spaces. For example, "No cheats" and "Be
                    // nice" are written as "No cheats Be nice".
                    Lines[i] = Lines[i] + String.Join(" ", ServerRulesTBox.Lines) + buf;
                }
                else if (Lines[i].Trim().ToLower().StartsWith("activaterules"))
                {
                    // buf keeps the ';' and everything after it. For example, "ActivateRules = 5 ;
                    // minutes" is rewritten as "ActivateRules =" plus the new value plus ";
                    // minutes".
                    if (Lines[i].Contains(';'))
                        buf = Lines[i].Remove(0, Lines[i].IndexOf(';'));

                    Lines[i] = Lines[i].Remove(Lines[i].IndexOf('=') + 1);
                    Lines[i] = Lines[i] + PrintRulesDeltaNum.Value.ToString() + buf;
                }
                else if (Lines[i].Trim().ToLower().StartsWith("strongsync"))
                {
                    if (Lines[i].Contains(';'))
                        buf = Lines[i].Remove(0, Lines[i].IndexOf(';'));

                    Lines[i] = Lines[i].Remove(Lines[i].IndexOf('=') + 1);
                    // Changes ',' back to '.' so the file keeps the format the constructor parses.
                    // An unticked box writes 0, which the constructor reads back as "off".
                    if (StrongSyncCbox.Checked)
                        Lines[i] = Lines[i] + StrongSyncNum.Value.ToString().Replace(',', '.') + buf;
                    else
                        Lines[i] = Lines[i] + "0" + buf;
                }
                else if (Lines[i].Trim().ToLower().StartsWith("disablerename"))
                {
                    if (Lines[i].Contains(';'))
                        buf = Lines[i].Remove(0, Lines[i].IndexOf(';'));

                    Lines[i] = Lines[i].Remove(Lines[i].IndexOf('=') + 1);

                    // A ticked box writes 1 and an unticked box writes 0, which are the two values
                    // the constructor reads back as on and off.
                    if (DisableRenameCbox.Checked)
                        Lines[i] = Lines[i] + "1" + buf;
                    else
                        Lines[i] = Lines[i] + "0" + buf;
                }
                else if (Lines[i].Trim().ToLower().StartsWith("forceanticheat"))
                {
                    if (Lines[i].Contains(';'))
                        buf = Lines[i].Remove(0, Lines[i].IndexOf(';'));

                    Lines[i] = Lines[i].Remove(Lines[i].IndexOf('=') + 1);

                    if (ForceSaceCBox.Checked)
                        Lines[i] = Lines[i] + "1" + buf;
                    else
                        Lines[i] = Lines[i] + "0" + buf;
                }
                else if (Lines[i].Trim().ToLower().StartsWith("autocheckenable"))
                {
                    if (Lines[i].Contains(';'))
                        buf = Lines[i].Remove(0, Lines[i].IndexOf(';'));

                    Lines[i] = Lines[i].Remove(Lines[i].IndexOf('=') + 1);

                    if (AutoCheckCBox.Checked)
                        Lines[i] = Lines[i] + "1" + buf;
                    else
                        Lines[i] = Lines[i] + "0" + buf;
                }
                else if (Lines[i].Trim().ToLower().StartsWith("freezetime"))
                {
                    if (Lines[i].Contains(';'))
                        buf = Lines[i].Remove(0, Lines[i].IndexOf(';'));

                    Lines[i] = Lines[i].Remove(Lines[i].IndexOf('=') + 1);

                    if (FreezeTimeCbox.Checked)
                        Lines[i] = Lines[i] + "1" + buf;
                    else
                        Lines[i] = Lines[i] + "0" + buf;
                }
                else if (Lines[i].Trim().ToLower().StartsWith("initialmoney"))
                {
                    if (Lines[i].Contains(';'))
                        buf = Lines[i].Remove(0, Lines[i].IndexOf(';'));

                    Lines[i] = Lines[i].Remove(Lines[i].IndexOf('=') + 1);

                    // An unticked box writes 0, which the constructor reads back as no start
                    // money. The control has no decimal places, so the value is written as a whole
                    // number.
                    if (StartMoneyCBox.Checked)
                        Lines[i] = Lines[i] + StartMoneyNum.Value.ToString() + buf;
                    else
                        Lines[i] = Lines[i] + "0" + buf;
                }
                else if (Lines[i].Trim().ToLower().StartsWith("settimeban"))
                {
                    if (Lines[i].Contains(';'))
                        buf = Lines[i].Remove(0, Lines[i].IndexOf(';'));

                    Lines[i] = Lines[i].Remove(Lines[i].IndexOf('=') + 1);
                    // The TextChanged filter keeps this text to digits and '/', so no ';' can
                    // enter the value and be read back as the start of a comment.
                    Lines[i] = Lines[i] + BanTimePresetTBox.Text + buf;
                }
                else if (Lines[i].Trim().ToLower().StartsWith("denyobject"))
                {
                    if (Lines[i].Contains(';'))
                        buf = Lines[i].Remove(0, Lines[i].IndexOf(';'));

                    Lines[i] = Lines[i].Remove(Lines[i].IndexOf('=') + 1);
                    // The value is built from the current check states and is "0" when nothing is
                    // checked.
                    Lines[i] = Lines[i] + GetDenyObjectsConfig() + buf;
                }
                else if (Lines[i].Trim().ToLower().StartsWith("highlightclients"))
                {
                    if (Lines[i].Contains(';'))
                        buf = Lines[i].Remove(0, Lines[i].IndexOf(';'));

                    Lines[i] = Lines[i].Remove(Lines[i].IndexOf('=') + 1);

                    if (HighlightClientsCBox.Checked)
                        Lines[i] = Lines[i] + "1" + buf;
                    else
                        Lines[i] = Lines[i] + "0" + buf;
                }
                else if (Lines[i].Trim().ToLower().StartsWith("kickreason"))
                {
                    // With no reasons left, the kickreason line is deleted, and i steps back so
                    // the line that moves into slot i is examined. For example, with three reason
                    // lines in the file and one reason in the box, the first line is overwritten
                    // and the other two are removed.
                    if (KickReasons.Count == 0)
                    {
                        List<string> editedLines = new List<string>(Lines);
                        editedLines.RemoveAt(i);
                        Lines = editedLines.ToArray();
                        i--;
                    }
                    else
                    {
                        // Counts the kickreason lines that are rewritten rather than deleted.
                        reasonNumber++;

                        if (Lines[i].Contains(';'))
                            buf = Lines[i].Remove(0, Lines[i].IndexOf(';'));

                        Lines[i] = Lines[i].Remove(Lines[i].IndexOf('=') + 1);
                        // Existing lines take reasons in order from the front of the list and keep
                        // their own key spelling, numbering and comment.
                        Lines[i] = Lines[i] + KickReasons[0] + buf;
                        KickReasons.RemoveAt(0);
                    }
                }
            }

            // Если остались причины, добавляем их
            if (KickReasons.Count > 0)
            {
                // Extra reasons go right after the last kickreason line left in Lines. If there is
                // none, insertAt stays 0 and the reasons go after the file's first line.
                int insertAt = 0;

                // Выясним селектор указывающий на последнюю причину в исходном массиве
                for (int i = 0; i < Lines.Length; i++)
                {
                    if (Lines[i].Trim().ToLower().StartsWith("kickreason"))
                        insertAt = i;
                }

                // Добавляем причины
                List<string> editedLines = new List<string>(Lines);
                reasonNumber++;
                for (int i = 0; i < KickReasons.Count; i++)
                {
                    insertAt++;
                    // New keys are written as "KickReason" plus a number and "=", with no comment.
                    // For example, after two existing lines the extra reasons become KickReason3
                    // and KickReason4.
                    editedLines.Insert(insertAt, "KickReason" + reasonNumber.ToString() + "=" + KickReasons[i]);
                    reasonNumber++;
                }
                Lines = editedLines.ToArray();
            }

            // Записываем файл
            try
            {
                // Written with the same encoding the constructor used to read the file.
                File.WriteAllLines(ConfigPath, Lines, Encoding.Default);
            }
            catch
            {
                // On failure the error goes to the log and to a message box, and the form still
                // closes because e.Cancel is not set.
                AddNewEvent("! ERROR: Failed to write file [" + ConfigPath + "]");
                MessageBox.Show("Ошибка при записи файла \"" + ConfigPath + "\"", "xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

        /// <summary>
        /// Runs the log update through Invoke on the main form's thread; the constructor reports
        /// here before this window has a handle.
        /// </summary>
        private void AddNewEvent(string Message)
        {
            // Invoke waits until the main form's thread has run the update, so log lines appear in
            // the order they were reported.
            Root.g_Main.Invoke(new Action(() => 
            {
                Main.EventLog.Add(Message);
                Main.RefreshLogBox(Message);
            }));
        }

        // Созадёт строку всех запрещённых вещей, для записи в файл
        private string GetDenyObjectsConfig()
        {
            // Walks the table for the current game type in list order and joins the ids of the
            // checked rows with '/'. For example, in "cs", checking the first two rows gives
            // "59/48". Any other game type gives "0".
            String value = "";

            if (this.GameType == "cs")
            {
                for (int i = 0; i < itemsCS.Count; i++)
                {
                    if (ItemsCheckList.GetItemChecked(i))
                        value = value + itemsCS[i][0] + "/";
                }
                if (value.Length > 0)
                {
                    // Removes the trailing '/' left by the loop.
                    if (value[value.Length - 1] == '/')
                        value = value.Remove(value.Length - 1);
                }
                else
                    value = "0"; // Если вещей не обнаружено, то значит ноль для маски

                return value;
            }
            else if (this.GameType == "cop")
            {
                // Same steps as the "cs" branch, using the "cop" table.
                for (int i = 0; i < itemsCoP.Count; i++)
                {
                    if (ItemsCheckList.GetItemChecked(i))
                        value = value + itemsCoP[i][0] + "/";
                }
                if (value.Length > 0)
                {
                    if (value[value.Length - 1] == '/')
                        value = value.Remove(value.Length - 1);
                }
                else
                    value = "0"; // Если вещей не обнаружено, то значит ноль для маски

                return value;
            }
            else
                return "0";
        }

        /// <summary>
        /// Releases components when disposing explicitly, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the handlers, and must run before the constructor touches
        /// any control. The designer ranges of the numbers (0 to 60, 1 to 10 and 0 to 999999) are
        /// the limits the constructor checks against before it sets Value. MaxLength caps typed
        /// text at 260, 64 and 1024 characters for the rules, ban times and reasons.
        /// </summary>
        private void InitializeComponent()
        {
            this.ServerRulesLabel = new System.Windows.Forms.Label();
            this.ServerRulesTBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.PrintRulesDeltaNum = new System.Windows.Forms.NumericUpDown();
            this.StrongSyncNum = new System.Windows.Forms.NumericUpDown();
            this.StrongSyncCbox = new System.Windows.Forms.CheckBox();
            this.DisableRenameCbox = new System.Windows.Forms.CheckBox();
            this.ForceSaceCBox = new System.Windows.Forms.CheckBox();
            this.AutoCheckCBox = new System.Windows.Forms.CheckBox();
            this.FreezeTimeCbox = new System.Windows.Forms.CheckBox();
            this.StartMoneyCBox = new System.Windows.Forms.CheckBox();
            this.StartMoneyNum = new System.Windows.Forms.NumericUpDown();
            this.ItemsCheckList = new System.Windows.Forms.CheckedListBox();
            this.DenyItemsLabel = new System.Windows.Forms.Label();
            this.HighlightClientsCBox = new System.Windows.Forms.CheckBox();
            this.BanTimePresetTBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.BanReasonPresetsTBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PrintRulesDeltaNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StrongSyncNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartMoneyNum)).BeginInit();
            this.SuspendLayout();
            // 
            // ServerRulesLabel
            // 
            this.ServerRulesLabel.AutoSize = true;
            this.ServerRulesLabel.Location = new System.Drawing.Point(12, 9);
            this.ServerRulesLabel.Name = "ServerRulesLabel";
            this.ServerRulesLabel.Size = new System.Drawing.Size(96, 13);
            this.ServerRulesLabel.TabIndex = 0;
            this.ServerRulesLabel.Text = "Правила сервера";
            // 
            // ServerRulesTBox
            // 
            this.ServerRulesTBox.Location = new System.Drawing.Point(15, 25);
            this.ServerRulesTBox.MaxLength = 260;
            this.ServerRulesTBox.Multiline = true;
            this.ServerRulesTBox.Name = "ServerRulesTBox";
            this.ServerRulesTBox.Size = new System.Drawing.Size(444, 58);
            this.ServerRulesTBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 91);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Период показа правил (м.)";
            // 
            // PrintRulesDeltaNum
            // 
            this.PrintRulesDeltaNum.Location = new System.Drawing.Point(179, 89);
            this.PrintRulesDeltaNum.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.PrintRulesDeltaNum.Name = "PrintRulesDeltaNum";
            this.PrintRulesDeltaNum.Size = new System.Drawing.Size(44, 20);
            this.PrintRulesDeltaNum.TabIndex = 3;
            // 
            // StrongSyncNum
            // 
            this.StrongSyncNum.Location = new System.Drawing.Point(179, 115);
            this.StrongSyncNum.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.StrongSyncNum.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.StrongSyncNum.Name = "StrongSyncNum";
            this.StrongSyncNum.Size = new System.Drawing.Size(44, 20);
            this.StrongSyncNum.TabIndex = 5;
            this.StrongSyncNum.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // StrongSyncCbox
            // 
            this.StrongSyncCbox.AutoSize = true;
            this.StrongSyncCbox.Location = new System.Drawing.Point(15, 116);
            this.StrongSyncCbox.Name = "StrongSyncCbox";
            this.StrongSyncCbox.Size = new System.Drawing.Size(152, 17);
            this.StrongSyncCbox.TabIndex = 6;
            this.StrongSyncCbox.Text = "Жесткая синхронизация";
            this.StrongSyncCbox.UseVisualStyleBackColor = true;
            this.StrongSyncCbox.CheckedChanged += new System.EventHandler(this.StrongSyncCbox_CheckedChanged);
            // 
            // DisableRenameCbox
            // 
            this.DisableRenameCbox.AutoSize = true;
            this.DisableRenameCbox.Location = new System.Drawing.Point(15, 139);
            this.DisableRenameCbox.Name = "DisableRenameCbox";
            this.DisableRenameCbox.Size = new System.Drawing.Size(171, 17);
            this.DisableRenameCbox.TabIndex = 7;
            this.DisableRenameCbox.Text = "Запретить изменение ников";
            this.DisableRenameCbox.UseVisualStyleBackColor = true;
            // 
            // ForceSaceCBox
            // 
            this.ForceSaceCBox.AutoSize = true;
            this.ForceSaceCBox.Location = new System.Drawing.Point(15, 162);
            this.ForceSaceCBox.Name = "ForceSaceCBox";
            this.ForceSaceCBox.Size = new System.Drawing.Size(201, 17);
            this.ForceSaceCBox.TabIndex = 8;
            this.ForceSaceCBox.Text = "Запретить подключение без SACE";
            this.ForceSaceCBox.UseVisualStyleBackColor = true;
            // 
            // AutoCheckCBox
            // 
            this.AutoCheckCBox.AutoSize = true;
            this.AutoCheckCBox.Location = new System.Drawing.Point(15, 185);
            this.AutoCheckCBox.Name = "AutoCheckCBox";
            this.AutoCheckCBox.Size = new System.Drawing.Size(205, 17);
            this.AutoCheckCBox.TabIndex = 9;
            this.AutoCheckCBox.Text = "Автоматическая проверка игроков";
            this.AutoCheckCBox.UseVisualStyleBackColor = true;
            // 
            // FreezeTimeCbox
            // 
            this.FreezeTimeCbox.AutoSize = true;
            this.FreezeTimeCbox.Location = new System.Drawing.Point(15, 208);
            this.FreezeTimeCbox.Name = "FreezeTimeCbox";
            this.FreezeTimeCbox.Size = new System.Drawing.Size(155, 17);
            this.FreezeTimeCbox.TabIndex = 10;
            this.FreezeTimeCbox.Text = "Отключить смену погоды";
            this.FreezeTimeCbox.UseVisualStyleBackColor = true;
            // 
            // StartMoneyCBox
            // 
            this.StartMoneyCBox.AutoSize = true;
            this.StartMoneyCBox.Location = new System.Drawing.Point(15, 231);
            this.StartMoneyCBox.Name = "StartMoneyCBox";
            this.StartMoneyCBox.Size = new System.Drawing.Size(119, 17);
            this.StartMoneyCBox.TabIndex = 11;
            this.StartMoneyCBox.Text = "Стартовые деньги";
            this.StartMoneyCBox.UseVisualStyleBackColor = true;
            this.StartMoneyCBox.CheckedChanged += new System.EventHandler(this.StartMoneyCBox_CheckedChanged);
            // 
            // StartMoneyNum
            // 
            this.StartMoneyNum.Location = new System.Drawing.Point(163, 230);
            this.StartMoneyNum.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.StartMoneyNum.Name = "StartMoneyNum";
            this.StartMoneyNum.Size = new System.Drawing.Size(60, 20);
            this.StartMoneyNum.TabIndex = 12;
            // 
            // ItemsCheckList
            // 
            this.ItemsCheckList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ItemsCheckList.CheckOnClick = true;
            this.ItemsCheckList.FormattingEnabled = true;
            this.ItemsCheckList.Location = new System.Drawing.Point(229, 110);
            this.ItemsCheckList.Name = "ItemsCheckList";
            this.ItemsCheckList.Size = new System.Drawing.Size(230, 167);
            this.ItemsCheckList.TabIndex = 13;
            this.ItemsCheckList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ItemsCheckList_ItemCheck);
            // 
            // DenyItemsLabel
            // 
            this.DenyItemsLabel.AutoSize = true;
            this.DenyItemsLabel.Location = new System.Drawing.Point(229, 91);
            this.DenyItemsLabel.Name = "DenyItemsLabel";
            this.DenyItemsLabel.Size = new System.Drawing.Size(204, 13);
            this.DenyItemsLabel.TabIndex = 14;
            this.DenyItemsLabel.Text = "Запрещенные предметы (осталось 30)";
            // 
            // HighlightClientsCBox
            // 
            this.HighlightClientsCBox.AutoSize = true;
            this.HighlightClientsCBox.Location = new System.Drawing.Point(15, 254);
            this.HighlightClientsCBox.Name = "HighlightClientsCBox";
            this.HighlightClientsCBox.Size = new System.Drawing.Size(125, 17);
            this.HighlightClientsCBox.TabIndex = 15;
            this.HighlightClientsCBox.Text = "Подсветка игроков";
            this.HighlightClientsCBox.UseVisualStyleBackColor = true;
            // 
            // BanTimePresetTBox
            // 
            this.BanTimePresetTBox.Location = new System.Drawing.Point(15, 424);
            this.BanTimePresetTBox.MaxLength = 64;
            this.BanTimePresetTBox.Name = "BanTimePresetTBox";
            this.BanTimePresetTBox.Size = new System.Drawing.Size(444, 20);
            this.BanTimePresetTBox.TabIndex = 16;
            this.BanTimePresetTBox.TextChanged += new System.EventHandler(this.BanTimePresetTBox_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 408);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(179, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Предустановки времени бана (м.)";
            // 
            // BanReasonPresetsTBox
            // 
            this.BanReasonPresetsTBox.Location = new System.Drawing.Point(15, 305);
            this.BanReasonPresetsTBox.MaxLength = 1024;
            this.BanReasonPresetsTBox.Multiline = true;
            this.BanReasonPresetsTBox.Name = "BanReasonPresetsTBox";
            this.BanReasonPresetsTBox.Size = new System.Drawing.Size(444, 100);
            this.BanReasonPresetsTBox.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 289);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(292, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "Предустановки причин отключения (по одной на строку)";
            // 
            // ControllerOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 456);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.BanReasonPresetsTBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.BanTimePresetTBox);
            this.Controls.Add(this.HighlightClientsCBox);
            this.Controls.Add(this.DenyItemsLabel);
            this.Controls.Add(this.ItemsCheckList);
            this.Controls.Add(this.StartMoneyNum);
            this.Controls.Add(this.StartMoneyCBox);
            this.Controls.Add(this.FreezeTimeCbox);
            this.Controls.Add(this.AutoCheckCBox);
            this.Controls.Add(this.ForceSaceCBox);
            this.Controls.Add(this.DisableRenameCbox);
            this.Controls.Add(this.StrongSyncCbox);
            this.Controls.Add(this.StrongSyncNum);
            this.Controls.Add(this.PrintRulesDeltaNum);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ServerRulesTBox);
            this.Controls.Add(this.ServerRulesLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "ControllerOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройка STALKER CONTROLLER";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ControllerOptions_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.PrintRulesDeltaNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StrongSyncNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartMoneyNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
