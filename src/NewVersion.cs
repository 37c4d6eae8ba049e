/*
 * A dialog announcing a new release. It shows the version and change list passed to its
 * constructor. Its download button opens the stored link with the platform's default handler and
 * then closes the form.
 */
using System;
using System.Windows.Forms;

namespace xrServerManager
{
    public class NewVersion : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label MainLabel;
        private System.Windows.Forms.Label VersionNumLabel;
        private System.Windows.Forms.TextBox VersionInfoTBox;
        private System.Windows.Forms.Label VersionInfoLabel;
        /// <summary>
        /// Its DialogResult closes the dialog when it is shown modally.
        /// </summary>
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button GotoDownloadBtn;

        /// <summary>
        /// Set by the constructor and opened by the download button.
        /// </summary>
        string Link = "";
        public NewVersion(string Link, string Version, string[] Description)
        {
            this.Link = Link;
            InitializeComponent();
            Icon = Properties.Resources.xrServerManager;
            // Pressing Enter triggers the download button.
            AcceptButton = GotoDownloadBtn;
            VersionNumLabel.Text = Version;
            VersionInfoTBox.Lines = Description;
            // Puts the caret at the start with nothing selected, so the change list isn't shown
            // highlighted.
            VersionInfoTBox.Select(0, 0);
        }

        private void GotoDownloadBtn_Click(object sender, EventArgs e)
        {
            // Process.Start hands the link to the shell's default handler, then the dialog closes.
            // Under Mono it hands a link to no handler: xdg-open is that handler there.
            if (Type.GetType("Mono.Runtime") != null)
                System.Diagnostics.Process.Start("xdg-open", "\"" + Link + "\"");
            else
                System.Diagnostics.Process.Start(Link);
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.MainLabel = new System.Windows.Forms.Label();
            this.VersionNumLabel = new System.Windows.Forms.Label();
            this.VersionInfoTBox = new System.Windows.Forms.TextBox();
            this.VersionInfoLabel = new System.Windows.Forms.Label();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.GotoDownloadBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MainLabel
            // 
            this.MainLabel.AutoSize = true;
            this.MainLabel.Location = new System.Drawing.Point(12, 9);
            this.MainLabel.Name = "MainLabel";
            this.MainLabel.Size = new System.Drawing.Size(215, 13);
            this.MainLabel.TabIndex = 0;
            this.MainLabel.Text = "Доступна новая версия xrServerManager:";
            // 
            // VersionNumLabel
            // 
            this.VersionNumLabel.AutoSize = true;
            this.VersionNumLabel.Location = new System.Drawing.Point(233, 9);
            this.VersionNumLabel.Name = "VersionNumLabel";
            this.VersionNumLabel.Size = new System.Drawing.Size(53, 13);
            this.VersionNumLabel.TabIndex = 1;
            this.VersionNumLabel.Text = "$version$";
            // 
            // VersionInfoTBox
            // 
            this.VersionInfoTBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.VersionInfoTBox.Location = new System.Drawing.Point(12, 48);
            this.VersionInfoTBox.Multiline = true;
            this.VersionInfoTBox.Name = "VersionInfoTBox";
            this.VersionInfoTBox.ReadOnly = true;
            this.VersionInfoTBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.VersionInfoTBox.Size = new System.Drawing.Size(470, 203);
            this.VersionInfoTBox.TabIndex = 2;
            // 
            // VersionInfoLabel
            // 
            this.VersionInfoLabel.AutoSize = true;
            this.VersionInfoLabel.Location = new System.Drawing.Point(12, 32);
            this.VersionInfoLabel.Name = "VersionInfoLabel";
            this.VersionInfoLabel.Size = new System.Drawing.Size(106, 13);
            this.VersionInfoLabel.TabIndex = 3;
            this.VersionInfoLabel.Text = "Список изменений:";
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(402, 258);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(80, 22);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "Отмена";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // GotoDownloadBtn
            // 
            this.GotoDownloadBtn.Location = new System.Drawing.Point(266, 258);
            this.GotoDownloadBtn.Name = "GotoDownloadBtn";
            this.GotoDownloadBtn.Size = new System.Drawing.Size(130, 22);
            this.GotoDownloadBtn.TabIndex = 5;
            this.GotoDownloadBtn.Text = "Перейти к загрузке";
            this.GotoDownloadBtn.UseVisualStyleBackColor = true;
            this.GotoDownloadBtn.Click += new System.EventHandler(this.GotoDownloadBtn_Click);
            // 
            // NewVersion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 292);
            this.Controls.Add(this.GotoDownloadBtn);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.VersionInfoLabel);
            this.Controls.Add(this.VersionInfoTBox);
            this.Controls.Add(this.VersionNumLabel);
            this.Controls.Add(this.MainLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewVersion";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Обновление xrServerManager";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
