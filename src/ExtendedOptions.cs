/*
 * Edits one server's extended settings, which are kept as LTX parameters and read and written
 * through Main. The constructor reads each parameter for the given server index. When a parameter
 * is absent (the read comes back as " "), it writes a default back at once and shows that default.
 * Otherwise it maps the stored value onto a control. Closing the form writes every control back
 * through the same index. The two drop-down lists map the stored values 1, 0 and -1 to list
 * positions 0, 1 and 2, and switches are stored as 1 or 0.
 */
using System;
using System.Windows.Forms;
using xrServerManager.Properties;

namespace xrServerManager
{
	public partial class ExtendedOptions : Form
	{
		/// <summary>
		/// Index of the server whose parameters this form edits. The constructor sets it once, and
		/// the closing handler uses it both for writes and to look up Main.ServerTypes.
		/// </summary>
		private int ExtOps_ServerIndex = -1;

		public ExtendedOptions(int ServerIndex)
		{
			InitializeComponent();
			this.Icon = xrServerManager.Properties.Resources.xrServerManager;
			// The DropDownList style blocks typed text, so SelectedIndex can only be a list
			// position or -1, which is what the closing handler switches on.
			this.RemoveWpnCBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.RemoveCorpseCBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ExtOps_ServerIndex = ServerIndex;
			string ParameterValue;
			ParameterValue = Main.GetLtxParameterValue("sv_remove_weapon", ServerIndex) ?? " ";
			if (ParameterValue != null)
			{
				// Stored 1 maps to position 0, 0 to position 1 and -1 to position 2. Any other
				// text leaves no item selected, and the closing handler then writes nothing for
				// this key.
				switch (ParameterValue)
				{
					// A missing key is saved as 1 straight away, so the file changes even if the
					// form is then closed without edits.
					case " ":
						Main.SetLtxParameterValue("sv_remove_weapon", "1", ServerIndex);
						this.RemoveWpnCBox.SelectedIndex = 0;
						break;
					case "0":
						this.RemoveWpnCBox.SelectedIndex = 1;
						break;
					case "1":
						this.RemoveWpnCBox.SelectedIndex = 0;
						break;
					case "-1":
						this.RemoveWpnCBox.SelectedIndex = 2;
						break;
				}
			}
			ParameterValue = Main.GetLtxParameterValue("sv_remove_corpse", ServerIndex) ?? " ";
			if (ParameterValue != null)
			{
				switch (ParameterValue)
				{
					case " ":
						Main.SetLtxParameterValue("sv_remove_corpse", "1", ServerIndex);
						this.RemoveCorpseCBox.SelectedIndex = 0;
						break;
					case "0":
						this.RemoveCorpseCBox.SelectedIndex = 1;
						break;
					case "1":
						this.RemoveCorpseCBox.SelectedIndex = 0;
						break;
					case "-1":
						this.RemoveCorpseCBox.SelectedIndex = 2;
						break;
				}
			}
			ParameterValue = Main.GetLtxParameterValue("sv_dedicated_server_update_rate", ServerIndex) ?? " ";
			if (ParameterValue == " ")
			{
				Main.SetLtxParameterValue("sv_dedicated_server_update_rate", "100", ServerIndex);
				this.ServerUpdateRateNum.Value = 100;
			}
			else
			{
				// An absent key reads as " " and gets the default. A non-numeric value makes
				// Convert throw, and a number outside the control's 1..1000 range makes the Value
				// setter throw.
				this.ServerUpdateRateNum.Value = Convert.ToInt32(ParameterValue);
			}
			ParameterValue = Main.GetLtxParameterValue("net_compressor_enabled", ServerIndex) ?? " ";
			if (ParameterValue == " ")
			{
				Main.SetLtxParameterValue("net_compressor_enabled", "0", ServerIndex);
				this.NetCompressorCBox.Checked = false;
			}
			else if (ParameterValue == "1" || ParameterValue.ToLower() == "true")
			{
				this.NetCompressorCBox.Checked = true;
			}
			else
			{
				this.NetCompressorCBox.Checked = false;
			}
			// The traffic optimisation level is neither read nor written for server types other
			// than "cop". For those types the control only shows its designer default, disabled.
			if (Main.ServerTypes[ServerIndex] == "cop")
			{
				ParameterValue = Main.GetLtxParameterValue("sv_traffic_optimization_level", ServerIndex) ?? " ";
				if (ParameterValue == " ")
				{
					Main.SetLtxParameterValue("sv_traffic_optimization_level", "0", ServerIndex);
					this.TrafficOptLevelNum.Value = 0;
				}
				else
				{
					// The control accepts 0 to 7, so a larger stored number makes the Value setter
					// throw.
					this.TrafficOptLevelNum.Value = Convert.ToInt32(ParameterValue);
				}
			}
			else
			{
				this.TrafficOptLevelNum.Enabled = false;
			}
			// TeamkillLimNum starts disabled. Setting Checked to true here raises CheckedChanged,
			// which enables it, while setting false changes nothing and leaves it disabled.
			ParameterValue = Main.GetLtxParameterValue("sv_teamkill_punish", ServerIndex) ?? " ";
			if (ParameterValue == " ")
			{
				Main.SetLtxParameterValue("sv_teamkill_punish", "0", ServerIndex);
				this.KickTeamkillersCBox.Checked = false;
			}
			else if (ParameterValue == "1" || ParameterValue.ToLower() == "true")
			{
				this.KickTeamkillersCBox.Checked = true;
			}
			else
			{
				this.KickTeamkillersCBox.Checked = false;
			}
			ParameterValue = Main.GetLtxParameterValue("sv_teamkill_limit", ServerIndex) ?? " ";
			if (ParameterValue == " ")
			{
				Main.SetLtxParameterValue("sv_teamkill_limit", "3", ServerIndex);
				this.TeamkillLimNum.Value = 3;
			}
			else
			{
				// No Maximum is set, so the control keeps the NumericUpDown default range of 0 to
				// 100, and a stored limit above 100 throws here.
				this.TeamkillLimNum.Value = Convert.ToInt32(ParameterValue);
			}
			ParameterValue = Main.GetLtxParameterValue("sv_hail_to_winner_time", ServerIndex) ?? " ";
			if (ParameterValue == " ")
			{
				Main.SetLtxParameterValue("sv_hail_to_winner_time", "7", ServerIndex);
				this.HailToWinnerNum.Value = 7;
			}
			else
			{
				// The control accepts 0 to 60 seconds, so a larger stored value throws.
				this.HailToWinnerNum.Value = Convert.ToInt32(ParameterValue);
			}
			ParameterValue = Main.GetLtxParameterValue("sv_bearercantsprint", ServerIndex) ?? " ";
			if (ParameterValue == " ")
			{
				Main.SetLtxParameterValue("sv_bearercantsprint", "1", ServerIndex);
				this.BearerCantSprintCBox.Checked = true;
			}
			else if (ParameterValue == "1" || ParameterValue.ToLower() == "true")
			{
				this.BearerCantSprintCBox.Checked = true;
			}
			else
			{
				this.BearerCantSprintCBox.Checked = false;
			}
			ParameterValue = Main.GetLtxParameterValue("sv_shieldedbases", ServerIndex) ?? " ";
			if (ParameterValue == " ")
			{
				Main.SetLtxParameterValue("sv_shieldedbases", "1", ServerIndex);
				this.ShieldedBasedCBox.Checked = true;
			}
			else if (ParameterValue == "1" || ParameterValue.ToLower() == "true")
			{
				this.ShieldedBasedCBox.Checked = true;
			}
			else
			{
				this.ShieldedBasedCBox.Checked = false;
			}
		}

		/// <summary>
		/// Keeps the limit editable only while kicking is on. The limit is still saved on closing
		/// when the box is disabled.
		/// </summary>
		private void KickTeamkillersCBox_CheckedChanged(object sender, EventArgs e)
		{
			this.TeamkillLimNum.Enabled = this.KickTeamkillersCBox.Checked;
		}

		/// <summary>
		/// Runs on every close and writes each setting back, whether or not it was changed.
		/// </summary>
		private void ExtendedOptions_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Inverse of the constructor mapping: position 0 writes 1, position 1 writes 0 and
			// position 2 writes -1. With no selection (-1), no case matches.
			switch (this.RemoveWpnCBox.SelectedIndex)
			{
				case 0:
					Main.SetLtxParameterValue("sv_remove_weapon", "1", this.ExtOps_ServerIndex);
					break;
				case 1:
					Main.SetLtxParameterValue("sv_remove_weapon", "0", this.ExtOps_ServerIndex);
					break;
				case 2:
					Main.SetLtxParameterValue("sv_remove_weapon", "-1", this.ExtOps_ServerIndex);
					break;
			}
			switch (this.RemoveCorpseCBox.SelectedIndex)
			{
				case 0:
					Main.SetLtxParameterValue("sv_remove_corpse", "1", this.ExtOps_ServerIndex);
					break;
				case 1:
					Main.SetLtxParameterValue("sv_remove_corpse", "0", this.ExtOps_ServerIndex);
					break;
				case 2:
					Main.SetLtxParameterValue("sv_remove_corpse", "-1", this.ExtOps_ServerIndex);
					break;
			}
			Main.SetLtxParameterValue("sv_dedicated_server_update_rate", this.ServerUpdateRateNum.Value.ToString(), this.ExtOps_ServerIndex);
			if (this.NetCompressorCBox.Checked)
			{
				Main.SetLtxParameterValue("net_compressor_enabled", "1", this.ExtOps_ServerIndex);
			}
			else
			{
				Main.SetLtxParameterValue("net_compressor_enabled", "0", this.ExtOps_ServerIndex);
			}
			// Matches the constructor's check, so servers of other types never get this key
			// written.
			if (Main.ServerTypes[this.ExtOps_ServerIndex] == "cop")
			{
				Main.SetLtxParameterValue("sv_traffic_optimization_level", this.TrafficOptLevelNum.Value.ToString(), this.ExtOps_ServerIndex);
			}
			if (this.KickTeamkillersCBox.Checked)
			{
				Main.SetLtxParameterValue("sv_teamkill_punish", "1", this.ExtOps_ServerIndex);
			}
			else
			{
				Main.SetLtxParameterValue("sv_teamkill_punish", "0", this.ExtOps_ServerIndex);
			}
			Main.SetLtxParameterValue("sv_teamkill_limit", this.TeamkillLimNum.Value.ToString(), this.ExtOps_ServerIndex);
			Main.SetLtxParameterValue("sv_hail_to_winner_time", this.HailToWinnerNum.Value.ToString(), this.ExtOps_ServerIndex);
			if (this.BearerCantSprintCBox.Checked)
			{
				Main.SetLtxParameterValue("sv_bearercantsprint", "1", this.ExtOps_ServerIndex);
			}
			else
			{
				Main.SetLtxParameterValue("sv_bearercantsprint", "0", this.ExtOps_ServerIndex);
			}
			if (this.ShieldedBasedCBox.Checked)
			{
				Main.SetLtxParameterValue("sv_shieldedbases", "1", this.ExtOps_ServerIndex);
			}
			else
			{
				Main.SetLtxParameterValue("sv_shieldedbases", "0", this.ExtOps_ServerIndex);
			}
		}
	}
}
