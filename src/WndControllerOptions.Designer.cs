namespace xrServerManager {
    partial class WndControllerOptions {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.ServerRulesLabel = new System.Windows.Forms.Label();
            this.ServerRulesTBox = new System.Windows.Forms.TextBox();
            this.lServerSettings = new System.Windows.Forms.Label();
            this.PrintRulesDeltaNum = new System.Windows.Forms.NumericUpDown();
            this.StrongSyncNum = new System.Windows.Forms.NumericUpDown();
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
            this.lInfo = new System.Windows.Forms.Label();
            this.lStrongSync = new System.Windows.Forms.Label();
            this.tbArgs = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PrintRulesDeltaNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StrongSyncNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartMoneyNum)).BeginInit();
            this.SuspendLayout();
            // 
            // ServerRulesLabel
            // 
            this.ServerRulesLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ServerRulesLabel.AutoSize = true;
            this.ServerRulesLabel.Location = new System.Drawing.Point(12, 29);
            this.ServerRulesLabel.Name = EncodedStrings.Table.Get(76028);
            this.ServerRulesLabel.Size = new System.Drawing.Size(96, 13);
            this.ServerRulesLabel.TabIndex = 0;
            this.ServerRulesLabel.Text = EncodedStrings.Table.Get(76064);
            // 
            // ServerRulesTBox
            // 
            this.ServerRulesTBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ServerRulesTBox.Location = new System.Drawing.Point(15, 45);
            this.ServerRulesTBox.MaxLength = 260;
            this.ServerRulesTBox.Multiline = true;
            this.ServerRulesTBox.Name = EncodedStrings.Table.Get(76098);
            this.ServerRulesTBox.Size = new System.Drawing.Size(444, 58);
            this.ServerRulesTBox.TabIndex = 1;
            // 
            // lServerSettings
            // 
            this.lServerSettings.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lServerSettings.AutoSize = true;
            this.lServerSettings.Location = new System.Drawing.Point(30, 111);
            this.lServerSettings.Name = EncodedStrings.Table.Get(76132);
            this.lServerSettings.Size = new System.Drawing.Size(143, 13);
            this.lServerSettings.TabIndex = 2;
            this.lServerSettings.Text = EncodedStrings.Table.Get(76166);
            // 
            // PrintRulesDeltaNum
            // 
            this.PrintRulesDeltaNum.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.PrintRulesDeltaNum.Location = new System.Drawing.Point(179, 110);
            this.PrintRulesDeltaNum.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.PrintRulesDeltaNum.Name = EncodedStrings.Table.Get(76220);
            this.PrintRulesDeltaNum.Size = new System.Drawing.Size(44, 20);
            this.PrintRulesDeltaNum.TabIndex = 3;
            // 
            // StrongSyncNum
            // 
            this.StrongSyncNum.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.StrongSyncNum.Location = new System.Drawing.Point(179, 136);
            this.StrongSyncNum.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.StrongSyncNum.Name = EncodedStrings.Table.Get(76260);
            this.StrongSyncNum.Size = new System.Drawing.Size(44, 20);
            this.StrongSyncNum.TabIndex = 5;
            // 
            // DisableRenameCbox
            // 
            this.DisableRenameCbox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.DisableRenameCbox.AutoSize = true;
            this.DisableRenameCbox.Location = new System.Drawing.Point(15, 159);
            this.DisableRenameCbox.Name = EncodedStrings.Table.Get(76290);
            this.DisableRenameCbox.Size = new System.Drawing.Size(171, 17);
            this.DisableRenameCbox.TabIndex = 7;
            this.DisableRenameCbox.Text = EncodedStrings.Table.Get(76328);
            this.DisableRenameCbox.UseVisualStyleBackColor = true;
            // 
            // ForceSaceCBox
            // 
            this.ForceSaceCBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ForceSaceCBox.AutoSize = true;
            this.ForceSaceCBox.Location = new System.Drawing.Point(15, 182);
            this.ForceSaceCBox.Name = EncodedStrings.Table.Get(76382);
            this.ForceSaceCBox.Size = new System.Drawing.Size(201, 17);
            this.ForceSaceCBox.TabIndex = 8;
            this.ForceSaceCBox.Text = EncodedStrings.Table.Get(76412);
            this.ForceSaceCBox.UseVisualStyleBackColor = true;
            // 
            // AutoCheckCBox
            // 
            this.AutoCheckCBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.AutoCheckCBox.AutoSize = true;
            this.AutoCheckCBox.Location = new System.Drawing.Point(15, 205);
            this.AutoCheckCBox.Name = EncodedStrings.Table.Get(76476);
            this.AutoCheckCBox.Size = new System.Drawing.Size(205, 17);
            this.AutoCheckCBox.TabIndex = 9;
            this.AutoCheckCBox.Text = EncodedStrings.Table.Get(76506);
            this.AutoCheckCBox.UseVisualStyleBackColor = true;
            // 
            // FreezeTimeCbox
            // 
            this.FreezeTimeCbox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.FreezeTimeCbox.AutoSize = true;
            this.FreezeTimeCbox.Location = new System.Drawing.Point(15, 228);
            this.FreezeTimeCbox.Name = EncodedStrings.Table.Get(76572);
            this.FreezeTimeCbox.Size = new System.Drawing.Size(155, 17);
            this.FreezeTimeCbox.TabIndex = 10;
            this.FreezeTimeCbox.Text = EncodedStrings.Table.Get(76604);
            this.FreezeTimeCbox.UseVisualStyleBackColor = true;
            // 
            // StartMoneyCBox
            // 
            this.StartMoneyCBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.StartMoneyCBox.AutoSize = true;
            this.StartMoneyCBox.Location = new System.Drawing.Point(15, 251);
            this.StartMoneyCBox.Name = EncodedStrings.Table.Get(76652);
            this.StartMoneyCBox.Size = new System.Drawing.Size(119, 17);
            this.StartMoneyCBox.TabIndex = 11;
            this.StartMoneyCBox.Text = EncodedStrings.Table.Get(76684);
            this.StartMoneyCBox.UseVisualStyleBackColor = true;
            this.StartMoneyCBox.CheckedChanged += new System.EventHandler(this.StartMoneyCBox_CheckedChanged);
            // 
            // StartMoneyNum
            // 
            this.StartMoneyNum.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.StartMoneyNum.Location = new System.Drawing.Point(163, 250);
            this.StartMoneyNum.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.StartMoneyNum.Name = EncodedStrings.Table.Get(76720);
            this.StartMoneyNum.Size = new System.Drawing.Size(60, 20);
            this.StartMoneyNum.TabIndex = 12;
            // 
            // ItemsCheckList
            // 
            this.ItemsCheckList.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ItemsCheckList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ItemsCheckList.CheckOnClick = true;
            this.ItemsCheckList.FormattingEnabled = true;
            this.ItemsCheckList.Location = new System.Drawing.Point(229, 131);
            this.ItemsCheckList.Name = EncodedStrings.Table.Get(76750);
            this.ItemsCheckList.Size = new System.Drawing.Size(230, 167);
            this.ItemsCheckList.TabIndex = 13;
            this.ItemsCheckList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ItemsCheckList_ItemCheck);
            // 
            // DenyItemsLabel
            // 
            this.DenyItemsLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.DenyItemsLabel.AutoSize = true;
            this.DenyItemsLabel.Location = new System.Drawing.Point(229, 112);
            this.DenyItemsLabel.Name = EncodedStrings.Table.Get(76782);
            this.DenyItemsLabel.Size = new System.Drawing.Size(204, 13);
            this.DenyItemsLabel.TabIndex = 14;
            this.DenyItemsLabel.Text = EncodedStrings.Table.Get(76814);
            // 
            // HighlightClientsCBox
            // 
            this.HighlightClientsCBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.HighlightClientsCBox.AutoSize = true;
            this.HighlightClientsCBox.Location = new System.Drawing.Point(15, 274);
            this.HighlightClientsCBox.Name = EncodedStrings.Table.Get(76886);
            this.HighlightClientsCBox.Size = new System.Drawing.Size(125, 17);
            this.HighlightClientsCBox.TabIndex = 15;
            this.HighlightClientsCBox.Text = EncodedStrings.Table.Get(76930);
            this.HighlightClientsCBox.UseVisualStyleBackColor = true;
            // 
            // BanTimePresetTBox
            // 
            this.BanTimePresetTBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BanTimePresetTBox.Location = new System.Drawing.Point(15, 415);
            this.BanTimePresetTBox.MaxLength = 64;
            this.BanTimePresetTBox.Name = EncodedStrings.Table.Get(76968);
            this.BanTimePresetTBox.Size = new System.Drawing.Size(444, 20);
            this.BanTimePresetTBox.TabIndex = 16;
            this.BanTimePresetTBox.TextChanged += new System.EventHandler(this.BanTimePresetTBox_TextChanged);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 399);
            this.label2.Name = EncodedStrings.Table.Get(77006);
            this.label2.Size = new System.Drawing.Size(179, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = EncodedStrings.Table.Get(77022);
            // 
            // BanReasonPresetsTBox
            // 
            this.BanReasonPresetsTBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BanReasonPresetsTBox.Location = new System.Drawing.Point(15, 316);
            this.BanReasonPresetsTBox.MaxLength = 1024;
            this.BanReasonPresetsTBox.Multiline = true;
            this.BanReasonPresetsTBox.Name = EncodedStrings.Table.Get(77088);
            this.BanReasonPresetsTBox.Size = new System.Drawing.Size(444, 80);
            this.BanReasonPresetsTBox.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 300);
            this.label3.Name = EncodedStrings.Table.Get(77132);
            this.label3.Size = new System.Drawing.Size(292, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = EncodedStrings.Table.Get(77148);
            // 
            // lInfo
            // 
            this.lInfo.AutoSize = true;
            this.lInfo.Location = new System.Drawing.Point(12, 9);
            this.lInfo.Name = EncodedStrings.Table.Get(77256);
            this.lInfo.Size = new System.Drawing.Size(324, 13);
            this.lInfo.TabIndex = 20;
            this.lInfo.Text = EncodedStrings.Table.Get(77270);
            // 
            // lStrongSync
            // 
            this.lStrongSync.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lStrongSync.AutoSize = true;
            this.lStrongSync.Location = new System.Drawing.Point(30, 137);
            this.lStrongSync.Name = EncodedStrings.Table.Get(77386);
            this.lStrongSync.Size = new System.Drawing.Size(133, 13);
            this.lStrongSync.TabIndex = 21;
            this.lStrongSync.Text = EncodedStrings.Table.Get(77412);
            // 
            // tbArgs
            // 
            this.tbArgs.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.tbArgs.Location = new System.Drawing.Point(15, 454);
            this.tbArgs.MaxLength = 256;
            this.tbArgs.Multiline = true;
            this.tbArgs.Name = EncodedStrings.Table.Get(77458);
            this.tbArgs.Size = new System.Drawing.Size(444, 46);
            this.tbArgs.TabIndex = 22;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 438);
            this.label5.Name = EncodedStrings.Table.Get(77474);
            this.label5.Size = new System.Drawing.Size(199, 13);
            this.label5.TabIndex = 24;
            this.label5.Text = EncodedStrings.Table.Get(77490);
            // 
            // WndControllerOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 512);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbArgs);
            this.Controls.Add(this.lStrongSync);
            this.Controls.Add(this.lInfo);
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
            this.Controls.Add(this.StrongSyncNum);
            this.Controls.Add(this.PrintRulesDeltaNum);
            this.Controls.Add(this.lServerSettings);
            this.Controls.Add(this.ServerRulesTBox);
            this.Controls.Add(this.ServerRulesLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = EncodedStrings.Table.Get(77558);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = EncodedStrings.Table.Get(77596);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ControllerOptions_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.PrintRulesDeltaNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StrongSyncNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartMoneyNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
        private System.Windows.Forms.Label ServerRulesLabel;
        private System.Windows.Forms.TextBox ServerRulesTBox;
        private System.Windows.Forms.Label lServerSettings;
        private System.Windows.Forms.NumericUpDown PrintRulesDeltaNum;
        private System.Windows.Forms.NumericUpDown StrongSyncNum;
        private System.Windows.Forms.CheckBox DisableRenameCbox;
        private System.Windows.Forms.CheckBox ForceSaceCBox;
        private System.Windows.Forms.CheckBox AutoCheckCBox;
        private System.Windows.Forms.CheckBox FreezeTimeCbox;
        private System.Windows.Forms.CheckBox StartMoneyCBox;
        private System.Windows.Forms.NumericUpDown StartMoneyNum;
        private System.Windows.Forms.CheckedListBox ItemsCheckList;
        private System.Windows.Forms.Label DenyItemsLabel;
        private System.Windows.Forms.CheckBox HighlightClientsCBox;
        private System.Windows.Forms.TextBox BanTimePresetTBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox BanReasonPresetsTBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lInfo;
        private System.Windows.Forms.Label lStrongSync;
        private System.Windows.Forms.TextBox tbArgs;
        private System.Windows.Forms.Label label5;
    }
}
