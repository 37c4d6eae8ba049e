/*
 * Builds a fixed-size dialog in code that shows the product name in bold and this manager's
 * version, with a single OK button. Every control is created, placed and added in the constructor,
 * and nothing else runs after it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace xrServerManager
{
    /// <summary>
    /// "О программе": the program's name and version, as the splash window shows them.
    /// </summary>
    public class AboutWindow : Form
    {
        public AboutWindow()
        {
            Text = "О программе";
            Icon = Properties.Resources.xrServerManager;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 110);

            Label NameLabel = new Label();
            NameLabel.AutoSize = true;
            NameLabel.Location = new Point(12, 12);
            NameLabel.Text = Application.ProductName;
            NameLabel.Font = new Font(Font, FontStyle.Bold);

            Label VersionLabel = new Label();
            VersionLabel.AutoSize = true;
            VersionLabel.Location = new Point(12, 36);
            VersionLabel.Text = "Версия " + Root.xrsmver.Major + "." + Root.xrsmver.Minor + "." + Root.xrsmver.Build;

            Button OkButton = new Button();
            OkButton.Text = "OK";
            OkButton.DialogResult = DialogResult.OK;
            OkButton.Location = new Point(213, 75);
            AcceptButton = OkButton;
            // The same button serves as both accept and cancel button, so Enter and Escape each
            // end the dialog with OK.
            CancelButton = OkButton;

            Controls.Add(NameLabel);
            Controls.Add(VersionLabel);
            Controls.Add(OkButton);
        }
    }
}
