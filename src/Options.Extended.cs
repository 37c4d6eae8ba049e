/*
 * Shows and edits one server's extended settings, stored as LTX parameters on a CServer plus its
 * auto-notify and auto-run command lists. The constructor fills the controls through Initialize,
 * which also writes a default for every LTX key that is missing. SaveSettings writes the control
 * values back, mapping each choice to the same strings Initialize reads. It runs on Apply, on
 * closing through OK or the window frame, and whenever the window is deactivated, unless
 * SilentClose has set bSilentClose first. The two "now" buttons copy the text boxes into the
 * server and execute them at once.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
namespace xrServerManager
{
    public partial class WndExtendedOptions : Form
    {
        /// <summary>
        /// Server whose settings are shown; Initialize can swap it, and every later read and write
        /// goes to it.
        /// </summary>
        CServer Server;
        /// <summary>
        /// Set only by SilentClose, never cleared; once true, the closing and deactivate handlers
        /// stop calling SaveSettings.
        /// </summary>
        bool bSilentClose;
        Main main;
        public WndExtendedOptions(CServer srv)
        {
            main = Root.g_Main;
            InitializeComponent();
            Icon = xrServerManager.Properties.Resources.xrServerManager;
            // DropDownList allows only the listed items, so SelectedIndex stays within 0..2 once
            // Initialize sets it, and SaveSettings' switches match those three indices.
            cbRemoveWpn.DropDownStyle = ComboBoxStyle.DropDownList;
            cbRemoveCorpse.DropDownStyle = ComboBoxStyle.DropDownList;
            Initialize(srv);
        }
        public void Initialize(CServer srv)
        {
            Server = srv;
            Text = "Расширенные настройки сервера" + Server.CommandLine.hname + "\"";

			// When the DLLs are missing, the auto-notify and auto-run controls are disabled.
			if (!main.DllsExists)
			{
				AutoNotifyDeltaNum.Enabled = false;
                AutoNotifyTextBox.Enabled = false;
                btnNotifyNow.Enabled = false;

				AutoRunCmdDeltaNum.Enabled = false;
                AutoRunCmdTextBox.Enabled = false;
                btnRunCmdNow.Enabled = false;
			}

            // Any stored value other than "15" or "30" selects the one-minute item. For example,
            // "45" shows as index 2 and is saved back as "60".
            switch (Server.GetLtxParam("respawn_time"))
            {
                case null: Server.SetLtxParam("respawn_time", "30"); cbRemoveWpn.SelectedIndex = 0; break;
                case "15": cbRemoveWpn.SelectedIndex = 1; break;
                case "30": cbRemoveWpn.SelectedIndex = 0; break;
                default: cbRemoveWpn.SelectedIndex = 2; break;
            }

            switch (Server.GetLtxParam("respawn_corpse_time"))
            {
                case null: Server.SetLtxParam("respawn_corpse_time", "5"); cbRemoveCorpse.SelectedIndex = 0; break;
                case "2": cbRemoveCorpse.SelectedIndex = 1; break;
                case "5": cbRemoveCorpse.SelectedIndex = 0; break;
                default: cbRemoveCorpse.SelectedIndex = 2; break;
            }

            // The stored number has to lie within the control's range of 1 to 1000, which is set
            // in the designer.
            string val = Server.GetLtxParam("server_update_rate");
            if (val == null)
            {
                Server.SetLtxParam("server_update_rate", "100");
                ServerUpdateRateNum.Value = 100;
            }
            else
                ServerUpdateRateNum.Value = Convert.ToInt32(val);

            val = Server.GetLtxParam("net_traffic_compression");
            if (val == null)
            {
                Server.SetLtxParam("net_traffic_compression", "no");
                NetCompressorCBox.Checked = false;
            }
            else if (val == "yes" || val.ToLower() == "да")
                NetCompressorCBox.Checked = true;
            else
                NetCompressorCBox.Checked = false;

            // Only the COP version has the optimisation level. Other versions get a disabled
            // control, and SaveSettings skips that key for them.
            if (Server.Version == GameVersion.COP)
            {
                val = Server.GetLtxParam("net_traffic_optimization_level");
                if (val == null)
                {
                    Server.SetLtxParam("net_traffic_optimization_level", "0");
                    TrafficOptLevelNum.Value = 0;
                }
                else
                    TrafficOptLevelNum.Value = Convert.ToInt32(val);
            }
            else TrafficOptLevelNum.Enabled = false;

            val = Server.GetLtxParam("kick_for_td");
            if (val == null)
            {
                Server.SetLtxParam("kick_for_td", "no");
                // Changing Checked raises CheckedChanged, and that handler keeps TeamkillLimNum
                // enabled in step with this box.
                KickTeamkillersCBox.Checked = false;
            }
            else if (val == "yes" || val.ToLower() == "да")
                KickTeamkillersCBox.Checked = true;
            else
                KickTeamkillersCBox.Checked = false;

            val = Server.GetLtxParam("teamkill_limit");
            if (val == null)
            {
                Server.SetLtxParam("teamkill_limit", "3");
                TeamkillLimNum.Value = 3;
            }
            else
                TeamkillLimNum.Value = Convert.ToInt32(val);

            val = Server.GetLtxParam("hail_to_winner_time");
            if (val == null)
            {
                Server.SetLtxParam("hail_to_winner_time", "7");
                HailToWinnerNum.Value = 7;
            }
            else
                HailToWinnerNum.Value = Convert.ToInt32(val);

            val = Server.GetLtxParam("immortal");
            if (val == null)
            {
                Server.SetLtxParam("immortal", "yes");
                BearerCantSprintCBox.Checked = true;
            }
            else if (val == "yes" || val.ToLower() == "да")
                BearerCantSprintCBox.Checked = true;
            else
                BearerCantSprintCBox.Checked = false;

            val = Server.GetLtxParam("spectr_check");
            if (val == null)
            {
                Server.SetLtxParam("spectr_check", "yes");
                ShieldedBasedCBox.Checked = true;
            }
            else if (val == "yes" || val.ToLower() == "да")
                ShieldedBasedCBox.Checked = true;
            else
                ShieldedBasedCBox.Checked = false;

            // The server keeps the delays in seconds and the controls show minutes with one
            // decimal. For example, 90 s displays as 1.5, and SaveSettings turns 1.5 back into 90.
            AutoNotifyDeltaNum.Value = 1.0m * Server.AutoNotifyDelta / 60;
            AutoNotifyTextBox.Lines = Server.AutoNotify;

            AutoRunCmdDeltaNum.Value = 1.0m * Server.AutoRunCmdDelta / 60;
            AutoRunCmdTextBox.Lines = Server.AutoRunCmd;
        }
        /// <summary>
        /// TeamkillLimNum starts disabled in the designer and is enabled only while kicking is on.
        /// </summary>
        private void KickTeamkillersCBox_CheckedChanged(object sender, EventArgs e)
        {
            TeamkillLimNum.Enabled = KickTeamkillersCBox.Checked;
        }
        private void ExtendedOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bSilentClose)
                return;
            // Сохранение настроек
            SaveSettings();
        }
        /// <summary>
        /// Each index maps back to the same strings Initialize recognises.
        /// </summary>
        private void SaveSettings()
        {
            // Удаления оружия и тел
            switch (cbRemoveWpn.SelectedIndex)
            {
                case 0: Server.SetLtxParam("respawn_time", "30"); break;
                case 1: Server.SetLtxParam("respawn_time", "15"); break;
                case 2: Server.SetLtxParam("respawn_time", "60"); break;
            }

            switch (cbRemoveCorpse.SelectedIndex)
            {
                case 0: Server.SetLtxParam("respawn_corpse_time", "5"); break;
                case 1: Server.SetLtxParam("respawn_corpse_time", "2"); break;
                case 2: Server.SetLtxParam("respawn_corpse_time", "15"); break;
            }

            Server.SetLtxParam("server_update_rate", ServerUpdateRateNum.Value.ToString());

            if (NetCompressorCBox.Checked)
                Server.SetLtxParam("net_traffic_compression", "yes");
            else
                Server.SetLtxParam("net_traffic_compression", "no");

            if (Server.Version == GameVersion.COP)
                Server.SetLtxParam("net_traffic_optimization_level", TrafficOptLevelNum.Value.ToString());

            if (KickTeamkillersCBox.Checked)
                Server.SetLtxParam("kick_for_td", "yes");
            else
                Server.SetLtxParam("kick_for_td", "no");

            Server.SetLtxParam("teamkill_limit", TeamkillLimNum.Value.ToString());

            Server.SetLtxParam("hail_to_winner_time", HailToWinnerNum.Value.ToString());

            if (BearerCantSprintCBox.Checked)
                Server.SetLtxParam("immortal", "yes");
            else
                Server.SetLtxParam("immortal", "no");

            if (ShieldedBasedCBox.Checked)
                Server.SetLtxParam("spectr_check", "yes");
            else
                Server.SetLtxParam("spectr_check", "no");

            List<string> l = new List<string>(AutoNotifyTextBox.Lines);
            for (int i = 0; i < l.Count; ++i)
                if (l[i].Trim() == "") l.RemoveAt(i--);
            Server.AutoNotify = l.ToArray();

            l = new List<string>(AutoRunCmdTextBox.Lines);
            for (int i = 0; i < l.Count; ++i)
                if (l[i].Trim() == "") l.RemoveAt(i--);
            Server.AutoRunCmd = l.ToArray();

            Server.AutoNotifyDelta = Convert.ToInt32(AutoNotifyDeltaNum.Value * 60);
            Server.AutoRunCmdDelta = Convert.ToInt32(AutoRunCmdDeltaNum.Value * 60);
        }

        /// <summary>
        /// Acts only when both Status and StatusQueue are true, and only when the first line is not
        /// blank.
        /// </summary>
        private void btnNotifyNow_Click(object sender, EventArgs e)
        {
            if (!Server.Status || !Server.StatusQueue)
                return;

            if (AutoNotifyTextBox.Lines.Length > 0 && AutoNotifyTextBox.Lines[0].Trim() != "")
            {
                // Stores the raw lines, blank ones included, unlike SaveSettings. ImmediateNotify
                // then sends only the first line.
                Server.AutoNotify = AutoNotifyTextBox.Lines;
                ImmediateNotify(Server);
            }
        }
        private void btnRunCmdNow_Click(object sender, EventArgs e)
        {
            if (!Server.Status || !Server.StatusQueue)
                return;

            // Uses the same blank-line filtering as SaveSettings, so ImmediateCmd never executes
            // an empty command.
            List<string> l = new List<string>(AutoRunCmdTextBox.Lines);
            for (int i = 0; i < l.Count; ++i)
                if (l[i].Trim() == "") l.RemoveAt(i--);
            Server.AutoRunCmd = l.ToArray();

            ImmediateCmd(Server);
        }
        /// <summary>
        /// Sends the first AutoNotify entry as a "say" command. The array must hold at least one
        /// element, and this method checks no server status.
        /// </summary>
        public void ImmediateNotify(CServer server)
        {
            server.Execute("say " + server.AutoNotify[0]);
        }
        public void ImmediateCmd(CServer server)
        {
            // Checked again here because other code can call this method directly, not only the
            // button.
            if (!server.Status || !server.StatusQueue)
                return;

            foreach (string s in server.AutoRunCmd)
                server.Execute(s);
        }

        /// <summary>
        /// Sets the flag before Close so that the FormClosing handler returns without saving.
        /// </summary>
        public void SilentClose()
        {
            bSilentClose = true;
            Close();
        }

        /// <summary>
        /// Passes the deactivate to the closing handler, so every loss of focus saves the settings
        /// under the same bSilentClose check.
        /// </summary>
        private void ExtendedOptions_Deactivate(object sender, EventArgs e)
        {
            ExtendedOptions_FormClosing(null, null);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which saves.
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without the final save.
            SilentClose();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Saves without closing the window.
            SaveSettings();
        }
    }
}
