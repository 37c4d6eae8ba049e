/*
 * Holds the main form's shared static state and the handlers behind its server settings tabs.
 * RefillRadminsTable loads the radmins table from radmins.ltx under the current server's data
 * folder. The table is written back to the same file when it loses focus, with unchecked rows
 * saved as ';'-commented lines. The column 0 checkbox of a row stays locked until columns 1 and 2
 * both hold text, a rule kept by the add, end-edit and value-changed handlers. Some handlers call
 * other handlers directly with null arguments, so those callees must not use sender or e.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Windows.Forms;

namespace xrServerManager
{
    public partial class Main : Form
    {
        // Delegates
        #region public delegate void AddEventCallback(string EventString);
        public delegate void AddEventCallback(string EventString);
        #endregion
        #region public delegate void ResUsageUpdateCallback();
        public delegate void ResUsageUpdateCallback();
        #endregion
        #region public delegate void ShowInTaskBarCallback();
        public delegate void ShowInTaskBarCallback();
        #endregion
        #region public delegate void SetStatusCallback(int ID);
        public delegate void SetStatusCallback(int ID);
        #endregion
        #region public delegate void SetStartTimeStampCallback(int ID);
        public delegate void SetStartTimeStampCallback(int ID);
        #endregion
        #region public delegate void WindowStateHandler(EventArgs e);
        public delegate void WindowStateHandler(EventArgs e);
        #endregion
        #region  public delegate void ResUsageHandler(EventArgs c);
        public delegate void ResUsageHandler(EventArgs c);
        #endregion

        #region [Structs]
        /// <summary>
        /// Marshalled with sequential layout, so fields reach native code in declaration order.
        /// size starts as the structure's own marshalled size, and windowName is an inline buffer
        /// of 520 characters. Only the two process IDs are exposed.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class WindowInfo
        {
            uint size = (uint)Marshal.SizeOf(typeof(WindowInfo));
            uint threadID;
            uint procID;
            IntPtr hWnd = IntPtr.Zero;
            uint dwStyle;
            uint dwExStyle;
            uint parentProcID;
            int atomWindowType;
            uint wCreatorVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 520)]
            string windowName;
            public uint ProcID
            {
                get { return procID; }
            }
            public uint ParentProcID
            {
                get { return parentProcID; }
            }
        }
        #endregion

        #region [Window enumeration]
        private delegate bool EnumWindowsCallback(IntPtr hWnd, int lParam);

        private static List<IntPtr> TLWindows = new List<IntPtr>();
        private static List<string> TLWindowNames = new List<string>();
        /// <summary>
        /// Held in a static field, so the delegate stays reachable for the life of the process.
        /// </summary>
        private static EnumWindowsCallback ewcb = new EnumWindowsCallback(EnumThreadWindowsCallback);
        private static List<IntPtr> MainTLWindows = new List<IntPtr>();
        private static EnumWindowsCallback ewcb2 = new EnumWindowsCallback(MainEnumThreadWindowsCallback);
        private static string ServerEngineName = "X-Ray 1.6 Engine";
        private static string engineexe = "xrEngine.exe";
        private static int MaxHeapSize = 0;
        #endregion
        
        #region [Public vars]
        public static List<string> NullArrayList = new List<string>();

        // vars
        public static List<String> EventLog = new List<string>();
        /// <summary>
        /// True while RadminTable lacks focus. RadminTable_Enter clears it, and RadminTable_Leave
        /// sets it again only after radmins.ltx is written.
        /// </summary>
        public static bool RadminsTableLeft = true;
        public static bool HideMinimized = false;
        public static bool CellMouseUp = false;
        public static bool InitCompleted = false;
        public static bool VoteEventHandling = true;
        public static bool GetSocMapsByNames = true;
        public static bool FastMapsDetection = false;
        public static int ServersCount = 0;
        public static int RespondingLim = 60;
        public static int AutostopCrashLim = 0;
        /// <summary>
        /// A bitmask with one bit per logical processor: with 4 processors, 2^4 - 1 = 15, binary
        /// 1111, selecting all four.
        /// </summary>
        public static int DefaultAffinity = (int)Math.Pow(2, Environment.ProcessorCount) - 1;
        public static NotifyIcon xrsNotifyIcon = new NotifyIcon();
        public static EventArgs ResUsageEventArgs = null;
        public static EventArgs WindowStateEventArgs = null;
        public static Version xrsmver = Assembly.GetExecutingAssembly().GetName().Version;
        #endregion

        #region [Events]
        # region #UseController-CheckedChanged;
        private void UseControllerCBox_CheckedChanged(object sender, EventArgs e)
        {
            // Nothing to update without a selected server row.
            if((ServerListBox.CurrentRow == null) || (ServersCount == 0))
                return;
            int index = GetServerIndex();
            // For "soc" servers the choice isn't stored and the checkbox is disabled instead. The
            // controller controls below still follow its Checked state.
            if(ServerTypes[index] != "soc")
                ServerUsesController[index] = UseControllerCBox.Checked;
            else
                UseControllerCBox.Enabled = false;
            ControllerOptionsBtn.Enabled = UseControllerCBox.Checked;
            ControllerPathTextBox.Enabled = UseControllerCBox.Checked;
            SetControllerPathButton.Enabled = UseControllerCBox.Checked;
        }
        #endregion
        #region #ViewLogLinkLabel-Clicked;
        private void ViewLogLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only one log window exists at a time. A closed one is disposed, so a new one is
            // built and filled from EventLog; otherwise the open one is restored and brought to
            // the front.
            if((LogWindow == null) || (LogWindow.IsDisposed))
            {
                LogWindow = new LogViewer();
                LogWindow.StartPosition = FormStartPosition.CenterScreen;
                LogWindow.Show();
                return;
            }
            LogWindow.WindowState = FormWindowState.Normal;
            LogWindow.Activate();
        }
        #endregion
        #region #ServerPathTextBox-KeyPress;
        private void ServerPathTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(e.KeyChar == '\r') // Enter
                {
                    // Enter commits the path the same way leaving the box does. The Leave handler
                    // receives null arguments here.
                    ServerPathTextBox_Leave(null, null);
                }
        }
        #endregion
        #region #tabServerSettings-SelectedIndexChanged;
        private void tabServerSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reruns the server list handler so the newly shown tab reflects the selected server.
            // It is called with null arguments.
            ServerListBox_CellEnter(null, null);
        }
        #endregion
        #region #SLCM-Popup;
        private void SLCM_Popup(object sender, EventArgs e)
        {
            // While starting is disallowed, the disabled item's text shows the reason.
            // SLCM_Collapse puts the label back.
            if(!SLCM_StartServer.Enabled)
            {
                SLCM_StartServer.Text = DisallowStartReason;
            }
        }
        #endregion
        #region #SLCM-Collapse;
        private void SLCM_Collapse(object sender, EventArgs e)
        {
            SLCM_StartServer.Text = "Запустить";
        }
        #endregion
        #region #ExtendedSettingsBtn-Click;
        private void ExtendedSettingsBtn_Click(object sender, EventArgs e)
        {
            // The dialog is modal and is disposed once it closes.
            using(ExtendedOptions extended = new ExtendedOptions(GetServerIndex()))
                extended.ShowDialog();
        }
        #endregion
        #region #ControllerOptionsBtn-LinkClicked;
        private void ControllerOptionsBtn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string ccfg = "";
            // For "cs" and "cop" the controller ini sits two directory levels above the path in
            // ServerPathTextBox. Any other type leaves ccfg empty, so the existence check below fails and the
            // error box is shown.
            switch(ServerTypes[GetServerIndex()])
            {
                case "cs":
                    // For example, a path of C:\srv\bin\x.exe gives C:\srv\stalker_ccs.ini.
                    ccfg = Directory.GetParent(Directory.GetParent(ServerPathTextBox.Text).FullName).FullName + "\\stalker_ccs.ini";
                    break;
                case "cop":
                    ccfg = Directory.GetParent(Directory.GetParent(ServerPathTextBox.Text).FullName).FullName + "\\stalker_ccop.ini";
                    break;
            }
            if(!File.Exists(ccfg))
            {
                MessageBox.Show("Конфигурационный файл " + ccfg + " не найден.",
                    "xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // The dialog gets the server type and the ini path just found.
            using(ControllerOptions controllerconfig = new ControllerOptions(ServerTypes[GetServerIndex()], ccfg))
                controllerconfig.ShowDialog();
        }
        #endregion

        #region #RadminTable-MouseUp;
        private void RadminTable_MouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                Point RelPoint = new Point(e.Location.X, e.Location.Y);
                // The location is relative to RadminTable, so the menu opens at the cursor.
                RadminTable.ContextMenu.Show(RadminTable, RelPoint);
            }
        }
        #endregion
        #region #RadminTable-CellEndEdit;
        private void RadminTable_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The null checks come first so ToString is never called on an empty cell. If column 1
            // or 2 is null or empty, the checkbox is cleared and locked; otherwise it is unlocked.
            if(RadminTable.Rows[e.RowIndex].Cells[1].Value == null || RadminTable.Rows[e.RowIndex].Cells[2].Value == null)
            {
                RadminTable.Rows[e.RowIndex].Cells[0].Value = false;
                RadminTable.Rows[e.RowIndex].Cells[0].ReadOnly = true;
                return;
            }
            if(RadminTable.Rows[e.RowIndex].Cells[1].Value.ToString() == "" || RadminTable.Rows[e.RowIndex].Cells[2].Value.ToString() == "")
            {
                RadminTable.Rows[e.RowIndex].Cells[0].Value = false;
                RadminTable.Rows[e.RowIndex].Cells[0].ReadOnly = true;
                return;
            }
            RadminTable.Rows[e.RowIndex].Cells[0].ReadOnly = false;
        }
        #endregion
        #region #RadminTable-CellValueChanged;
        private void RadminTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Applies the same lock rule as CellEndEdit, but only when the column 0 checkbox
            // itself changes.
            if(e.ColumnIndex == 0 && RadminTable.Rows.Count > 0)
            {
                if(RadminTable.Rows[e.RowIndex].Cells[1].Value == null || RadminTable.Rows[e.RowIndex].Cells[2].Value == null)
                {
                    // Mono raises CellValueChanged for an unchanged value too: set it only when it
                    // changes, as Windows raises it.
                    if(!false.Equals(RadminTable.Rows[e.RowIndex].Cells[0].Value))
                        RadminTable.Rows[e.RowIndex].Cells[0].Value = false;
                    RadminTable.Rows[e.RowIndex].Cells[0].ReadOnly = true;
                    return;
                }
                if(RadminTable.Rows[e.RowIndex].Cells[1].Value.ToString() == "" || RadminTable.Rows[e.RowIndex].Cells[2].Value.ToString() == "")
                {
                    if(!false.Equals(RadminTable.Rows[e.RowIndex].Cells[0].Value))
                        RadminTable.Rows[e.RowIndex].Cells[0].Value = false;
                    RadminTable.Rows[e.RowIndex].Cells[0].ReadOnly = true;
                    return;
                }
                RadminTable.Rows[e.RowIndex].Cells[0].ReadOnly = false;
            }
        }
        #endregion
        #region #RT_Add_Click;
        private void RT_Add_Click(object sender, EventArgs e)
        {
            // New rows start unchecked, with empty text and a locked checkbox. CellEndEdit unlocks
            // the checkbox once both text cells are filled.
            RadminTable.Rows.Add(false, "", "");
            RadminTable.Rows[(RadminTable.Rows.Count - 1)].Cells[0].ReadOnly = true;
            RadminTable.Rows[(RadminTable.Rows.Count - 1)].Cells[1].Selected = true;
        }
        #endregion
        #region #RT_Remove_Click;
        private void RT_Remove_Click(object sender, EventArgs e)
        {
            // Removes the row of the first selected cell. The menu's delete item is disabled when
            // no cell is selected.
            RadminTable.Rows.RemoveAt(RadminTable.SelectedCells[0].RowIndex);
        }
        #endregion
        #region #RadminTableContextMenu-Popup;
        private void RadminTableContextMenu_Popup(object sender, EventArgs e)
        {
            if(RadminTable.SelectedCells.Count == 0)
            {
                RTCM_Delete.Enabled = false;
                return;
            }
            RTCM_Delete.Enabled = true;
        }
        #endregion
        #region #RadminTable-Enter;
        private void RadminTable_Enter(object sender, EventArgs e)
        {
            // Snapshots the table in file form: a checked row (true, "a", "b") becomes "a=b", and
            // an unchecked one becomes ";a=b".
            RadminsTableLeft = false;
            CurrentRadminsConfig = new List<string>();
            foreach(DataGridViewRow row in RadminTable.Rows)
            {
                if((bool)row.Cells[0].Value)
                    CurrentRadminsConfig.Add(row.Cells[1].Value.ToString() + "=" + row.Cells[2].Value.ToString());
                else
                    CurrentRadminsConfig.Add(";" + row.Cells[1].Value.ToString() + "=" + row.Cells[2].Value.ToString());
            }
        }
        #endregion
        #region #RadminTable-CellMouseEnter;
        private void RadminTable_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Hovering selects the cell under the cursor. Row index -1 is the header row and is
            // skipped.
            if(e.RowIndex >= 0)
            {
                RadminTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
            }
        }
        #endregion
        #region #RadminTable-Leave;
        private void RadminTable_Leave(object sender, EventArgs e)
        {
            if(RadminTable.Rows.Count >= 1)
            {
                RadminTable.Rows[0].Cells[1].Selected = true;
                RadminTable.Update();
            }
            // Rebuilds the whole file: the [radmins] header, then one line per row in table order.
            // The result is written over the existing radmins.ltx.
            CurrentRadminsConfig.Clear();
            CurrentRadminsConfig.Add("[radmins]");
            // GetAppDataRoot's result is joined to the file name directly, so it must end with a
            // path separator.
            string fullpath = GetAppDataRoot(GetFsltx(GetServerIndex())) + "radmins.ltx";
            foreach(DataGridViewRow row in RadminTable.Rows)
            {
                if((bool)row.Cells[0].Value)
                    CurrentRadminsConfig.Add(row.Cells[1].Value.ToString() + "=" + row.Cells[2].Value.ToString());
                else
                {
                    // Null text cells in unchecked rows become empty strings, so such a row is
                    // written as ";=".
                    if(row.Cells[1].Value == null)
                        row.Cells[1].Value = "";
                    if(row.Cells[2].Value == null)
                        row.Cells[2].Value = "";
                    CurrentRadminsConfig.Add(";" + row.Cells[1].Value.ToString() + "=" + row.Cells[2].Value.ToString());
                }
            }
            File.WriteAllLines(fullpath, CurrentRadminsConfig.ToArray());
            CurrentRadminsConfig.Clear();
            // Set only after the write, so the flag stays false if WriteAllLines throws.
            RadminsTableLeft = true;
        }
        #endregion
        #endregion

        #region #RefillRadminsTable;
        private void RefillRadminsTable()
        {
            Application.UseWaitCursor = true;
            RadminTable.Rows.Clear();

            string AppDataRoot = GetAppDataRoot(GetFsltx(GetServerIndex()));
            string fullpath = AppDataRoot + "radmins.ltx";
            // A missing file is created holding only the [radmins] header, with its folder created
            // first, and the table stays empty.
            if(!File.Exists(fullpath))
            {
                if(!Directory.Exists(AppDataRoot))
                    Directory.CreateDirectory(AppDataRoot);
                File.WriteAllText(fullpath, "[radmins]");
                Application.UseWaitCursor = false;
                return;
            }
            List<string> radmins = new List<string>(File.ReadAllLines(fullpath));
            bool SectionFound = false;
            // Mono raises CellValueChanged inside Rows.Add, before the row's other cells are
            // filled; Windows doesn't. The handler is off while the rows are added.
            RadminTable.CellValueChanged -= RadminTable_CellValueChanged;
            for(int i = 0; i < radmins.Count; i++)
            {
                radmins[i] = radmins[i].Trim();
                if(radmins[i] == "")
                    continue;
                // Lines are read only after a line starting with [radmins]. Once seen, the flag
                // stays set for the rest of the file.
                if(radmins[i].StartsWith("[radmins]"))
                    SectionFound = true;
                else if(SectionFound && radmins[i].Contains("=") && radmins[i].Length >= 3) // Valid admin string min: 'a=a'
                {
                    if(radmins[i].Contains(';') && radmins[i][0] != ';') // false if ';' is placed before some letter
                        radmins[i] = radmins[i].Remove(radmins[i].IndexOf(';'));
                    // A leading ';' marks a disabled entry: ";a=b" gives an unchecked row a, b,
                    // while "a=b ;note" is cut to "a=b" and gives a checked row. Both parts are
                    // split at the first '=' and trimmed.
                    if(radmins[i].StartsWith(";"))
                        RadminTable.Rows.Add(false, radmins[i].Substring(1, radmins[i].IndexOf('=') - 1).Trim(),
                            radmins[i].Substring(radmins[i].IndexOf('=') + 1).Trim());
                    else
                        RadminTable.Rows.Add(true, radmins[i].Substring(0, radmins[i].IndexOf('=')).Trim(),
                            radmins[i].Substring(radmins[i].IndexOf('=') + 1).Trim());
                }
            }
            radmins.Clear();
            // Reattached once every row is complete, so later user edits reach the handler again.
            RadminTable.CellValueChanged += RadminTable_CellValueChanged;

            Application.UseWaitCursor = false;
        }
        #endregion

        #region #Menu-Options-Click;
        private void Menu_Options_Click(object sender, EventArgs e)
        {
            // Modal, and disposed once closed.
            using (WndSettings optionsForm = new WndSettings())
                optionsForm.ShowDialog();
        }
        #endregion
    }
}
