/*
 * Lets the user pick the processors one server may run on: the constructor turns that server's
 * stored affinity bitmask into one check box per processor, and GetProcessorAffinity turns the
 * boxes back into a mask. The OK handler rejects an empty mask before setting the flag that
 * PADialogResult returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace xrServerManager
{
    /// <summary>
    /// Choice of the processors a server runs on: one box per processor, starting from the
    /// server's affinity mask.
    /// </summary>
    public class ProcessorAffinityWindow : Form
    {
        private CheckBox[] ProcessorBoxes;
        private bool Accepted = false;

        public ProcessorAffinityWindow(int ServerIndex, string ServerName)
        {
            Text = "Процессоры: " + ServerName;
            Icon = Properties.Resources.xrServerManager;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            // Bit i of this stored mask marks processor i; here it only sets the boxes' starting
            // state.
            int Mask = Root.g_Main.ServerCPUAffinities[ServerIndex];
            ProcessorBoxes = new CheckBox[Environment.ProcessorCount];
            for (int i = 0; i < ProcessorBoxes.Length; i++)
            {
                ProcessorBoxes[i] = new CheckBox();
                ProcessorBoxes[i].AutoSize = true;
                ProcessorBoxes[i].Text = "ЦП " + i;
                // Boxes fill a four-column grid of 70 by 24 px cells, so processor 5 sits in
                // column 1, row 1, at (82, 36).
                ProcessorBoxes[i].Location = new Point(12 + (i % 4) * 70, 12 + (i / 4) * 24);
                ProcessorBoxes[i].Checked = (Mask & (1 << i)) != 0;
                Controls.Add(ProcessorBoxes[i]);
            }
            // Rounds the box count up to whole rows: 6 processors make 2 rows, so Bottom = 12 + 48
            // + 8 = 68.
            int Bottom = 12 + ((ProcessorBoxes.Length + 3) / 4) * 24 + 8;

            Button OkButton = new Button();
            OkButton.Text = "OK";
            OkButton.Location = new Point(126, Bottom);
            // OK carries no DialogResult, so the dialog stays open unless the handler accepts the
            // choice.
            OkButton.Click += OkButton_Click;
            Button CancelBtn = new Button();
            CancelBtn.Text = "Отмена";
            CancelBtn.DialogResult = DialogResult.Cancel;
            CancelBtn.Location = new Point(207, Bottom);
            AcceptButton = OkButton;
            CancelButton = CancelBtn;
            Controls.Add(OkButton);
            Controls.Add(CancelBtn);
            ClientSize = new Size(294, Bottom + 35);
        }

        // At least one processor must stay chosen.
        private void OkButton_Click(object sender, EventArgs e)
        {
            if (GetProcessorAffinity() == 0)
            {
                MessageBox.Show("Необходимо выбрать хотя бы один процессор.", "xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Cancel or closing the window leaves Accepted false.
            Accepted = true;
            DialogResult = DialogResult.OK;
        }

        public bool PADialogResult()
        {
            return Accepted;
        }

        public int GetProcessorAffinity()
        {
            int Mask = 0;
            // With boxes 0 and 2 checked, the mask is 1 | 4 = 5.
            for (int i = 0; i < ProcessorBoxes.Length; i++)
                if (ProcessorBoxes[i].Checked)
                    Mask |= 1 << i;
            return Mask;
        }
    }
}
