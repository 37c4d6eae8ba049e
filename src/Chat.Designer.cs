namespace xrServerManager
{
    partial class Chat
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnSend = new System.Windows.Forms.Button();
            this.tbChatEntry = new System.Windows.Forms.TextBox();
            this.rtbChatHistory = new System.Windows.Forms.RichTextBox();
            this.btnHistory = new System.Windows.Forms.Button();
            this.tabServer = new System.Windows.Forms.TabControl();
            this.btnClose = new System.Windows.Forms.Button();
            this.CMtabServer = new System.Windows.Forms.ContextMenu();
            this.TSCM_CloseTab = new System.Windows.Forms.MenuItem();
            this.TSCM_CloseAllExcCurrent = new System.Windows.Forms.MenuItem();
            this.TSCM_CloseAllStopped = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(397, 317);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(85, 23);
            this.btnSend.TabIndex = 2;
            this.btnSend.Text = "Отправить";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // tbChatEntry
            // 
            this.tbChatEntry.Location = new System.Drawing.Point(3, 267);
            this.tbChatEntry.MaxLength = 512;
            this.tbChatEntry.Multiline = true;
            this.tbChatEntry.Name = "tbChatEntry";
            this.tbChatEntry.Size = new System.Drawing.Size(488, 44);
            this.tbChatEntry.TabIndex = 3;
            this.tbChatEntry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbChatEntry_KeyPress);
            // 
            // rtbChatHistory
            // 
            this.rtbChatHistory.BackColor = System.Drawing.SystemColors.Window;
            this.rtbChatHistory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtbChatHistory.Location = new System.Drawing.Point(3, 25);
            this.rtbChatHistory.Name = "rtbChatHistory";
            this.rtbChatHistory.ReadOnly = true;
            this.rtbChatHistory.Size = new System.Drawing.Size(488, 236);
            this.rtbChatHistory.TabIndex = 4;
            this.rtbChatHistory.Text = "";
            // 
            // btnHistory
            // 
            this.btnHistory.Location = new System.Drawing.Point(101, 317);
            this.btnHistory.Name = "btnHistory";
            this.btnHistory.Size = new System.Drawing.Size(85, 23);
            this.btnHistory.TabIndex = 5;
            this.btnHistory.Text = "История";
            this.btnHistory.UseVisualStyleBackColor = true;
            this.btnHistory.Click += new System.EventHandler(this.btnHistory_Click);
            // 
            // tabServer
            // 
            this.tabServer.Location = new System.Drawing.Point(3, 5);
            this.tabServer.Name = "tabServer";
            this.tabServer.SelectedIndex = 0;
            this.tabServer.Size = new System.Drawing.Size(489, 20);
            this.tabServer.TabIndex = 6;
            this.tabServer.SelectedIndexChanged += new System.EventHandler(this.tabServer_SelectedIndexChanged);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(10, 317);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(85, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Закрыть";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CMtabServer
            // 
            this.CMtabServer.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.TSCM_CloseTab,
            this.TSCM_CloseAllExcCurrent,
            this.TSCM_CloseAllStopped});
            // 
            // TSCM_CloseTab
            // 
            this.TSCM_CloseTab.Index = 0;
            this.TSCM_CloseTab.Text = "Закрыть вкладку";
            this.TSCM_CloseTab.Click += new System.EventHandler(this.TSCM_CloseTab_Click);
            // 
            // TSCM_CloseAllExcCurrent
            // 
            this.TSCM_CloseAllExcCurrent.Index = 1;
            this.TSCM_CloseAllExcCurrent.Text = "Закрыть все, кроме текущей";
            this.TSCM_CloseAllExcCurrent.Click += new System.EventHandler(this.TSCM_CloseAllExcCurrent_Click);
            // 
            // TSCM_CloseAllStopped
            // 
            this.TSCM_CloseAllStopped.Index = 2;
            this.TSCM_CloseAllStopped.Text = "Закрыть все остановленные";
            this.TSCM_CloseAllStopped.Click += new System.EventHandler(this.TSCM_CloseAllStopped_Click);
            // 
            // Chat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 352);
            this.Controls.Add(this.rtbChatHistory);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tabServer);
            this.Controls.Add(this.btnHistory);
            this.Controls.Add(this.tbChatEntry);
            this.Controls.Add(this.btnSend);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Chat";
            this.Text = "Чат сервера";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Chat_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.TextBox tbChatEntry;
        private System.Windows.Forms.RichTextBox rtbChatHistory;
        private System.Windows.Forms.Button btnHistory;
        public System.Windows.Forms.TabControl tabServer;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ContextMenu CMtabServer;
        private System.Windows.Forms.MenuItem TSCM_CloseTab;
        private System.Windows.Forms.MenuItem TSCM_CloseAllStopped;
        private System.Windows.Forms.MenuItem TSCM_CloseAllExcCurrent;
    }
}
