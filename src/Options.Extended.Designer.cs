using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using xrServerManager.Properties;

namespace xrServerManager
{
    partial class WndExtendedOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lServerSettings = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbRemoveWpn = new System.Windows.Forms.ComboBox();
            this.cbRemoveCorpse = new System.Windows.Forms.ComboBox();
            this.BearerCantSprintCBox = new System.Windows.Forms.CheckBox();
            this.KickTeamkillersCBox = new System.Windows.Forms.CheckBox();
            this.TeamkillLimNum = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.ShieldedBasedCBox = new System.Windows.Forms.CheckBox();
            this.HailToWinnerNum = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ServerUpdateRateNum = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.TrafficOptLevelNum = new System.Windows.Forms.NumericUpDown();
            this.NetCompressorCBox = new System.Windows.Forms.CheckBox();
            this.AutoNotifyTextBox = new System.Windows.Forms.TextBox();
            this.labelAutoNotifyDelta = new System.Windows.Forms.Label();
            this.AutoNotifyDeltaNum = new System.Windows.Forms.NumericUpDown();
            this.btnNotifyNow = new System.Windows.Forms.Button();
            this.AutoRunCmdTextBox = new System.Windows.Forms.TextBox();
            this.labelAutoRunCmdDelta = new System.Windows.Forms.Label();
            this.AutoRunCmdDeltaNum = new System.Windows.Forms.NumericUpDown();
            this.btnRunCmdNow = new System.Windows.Forms.Button();
            this.labelAutoNotify = new System.Windows.Forms.Label();
            this.labelAutoRunCmd = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.TeamkillLimNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HailToWinnerNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ServerUpdateRateNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrafficOptLevelNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoNotifyDeltaNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoRunCmdDeltaNum)).BeginInit();
            this.SuspendLayout();
            // 
            // lServerSettings
            // 
            this.lServerSettings.AutoSize = true;
            this.lServerSettings.Location = new System.Drawing.Point(12, 15);
            this.lServerSettings.Name = "label1";
            this.lServerSettings.Size = new System.Drawing.Size(154, 13);
            this.lServerSettings.TabIndex = 95;
            this.lServerSettings.Text = "Кол-во оружия на карте";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(158, 13);
            this.label2.TabIndex = 96;
            this.label2.Text = "Остаток трупа на карте";
            // 
            // cbRemoveWpn
            // 
            this.cbRemoveWpn.CausesValidation = false;
            this.cbRemoveWpn.DropDownWidth = 130;
            this.cbRemoveWpn.FormattingEnabled = true;
            this.cbRemoveWpn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbRemoveWpn.Items.AddRange(new object[] {
            "30 секунд(по умолчанию)",
            "15 секунд",
            "1 минута"});
            this.cbRemoveWpn.Location = new System.Drawing.Point(242, 12);
            this.cbRemoveWpn.Name = "cbRemoveWpn";
            this.cbRemoveWpn.Size = new System.Drawing.Size(230, 21);
            this.cbRemoveWpn.TabIndex = 97;
            this.cbRemoveWpn.Text = "30 секунд(по умолчанию)";
            // 
            // cbRemoveCorpse
            // 
            this.cbRemoveCorpse.CausesValidation = false;
            this.cbRemoveCorpse.DropDownWidth = 130;
            this.cbRemoveCorpse.FormattingEnabled = true;
            this.cbRemoveCorpse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbRemoveCorpse.Items.AddRange(new object[] {
            "5 секунд(по умолчанию)",
            "2 секунды",
            "15 секунд"});
            this.cbRemoveCorpse.Location = new System.Drawing.Point(242, 39);
            this.cbRemoveCorpse.Name = "cbRemoveCorpse";
            this.cbRemoveCorpse.Size = new System.Drawing.Size(230, 21);
            this.cbRemoveCorpse.TabIndex = 98;
            this.cbRemoveCorpse.Text = "2 секунды";
            // 
            // BearerCantSprintCBox
            // 
            this.BearerCantSprintCBox.AutoSize = true;
            this.BearerCantSprintCBox.Checked = true;
            this.BearerCantSprintCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.BearerCantSprintCBox.Location = new System.Drawing.Point(15, 203);
            this.BearerCantSprintCBox.Name = "bearerCantSprintCBox";
            this.BearerCantSprintCBox.Size = new System.Drawing.Size(173, 17);
            this.BearerCantSprintCBox.TabIndex = 100;
            this.BearerCantSprintCBox.Text = "Носитель артефакта бессмертен";
            this.BearerCantSprintCBox.UseVisualStyleBackColor = true;
            // 
            // KickTeamkillersCBox
            // 
            this.KickTeamkillersCBox.AutoSize = true;
            this.KickTeamkillersCBox.Location = new System.Drawing.Point(15, 153);
            this.KickTeamkillersCBox.Name = "kickTeamkillersCBox";
            this.KickTeamkillersCBox.Size = new System.Drawing.Size(286, 17);
            this.KickTeamkillersCBox.TabIndex = 101;
            this.KickTeamkillersCBox.Text = "Кикать предателей после                           TK за игру";
            this.KickTeamkillersCBox.UseVisualStyleBackColor = true;
            this.KickTeamkillersCBox.CheckedChanged += new System.EventHandler(this.KickTeamkillersCBox_CheckedChanged);
            // 
            // TeamkillLimNum
            // 
            this.TeamkillLimNum.Enabled = false;
            this.TeamkillLimNum.Location = new System.Drawing.Point(391, 152);
            this.TeamkillLimNum.Name = "teamkillLimNum";
            this.TeamkillLimNum.Size = new System.Drawing.Size(50, 20);
            this.TeamkillLimNum.TabIndex = 103;
            this.TeamkillLimNum.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(447, 153);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(25, 13);
            this.label3.TabIndex = 104;
            this.label3.Text = "раза";
            // 
            // ShieldedBasedCBox
            // 
            this.ShieldedBasedCBox.AutoSize = true;
            this.ShieldedBasedCBox.Checked = true;
            this.ShieldedBasedCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ShieldedBasedCBox.Location = new System.Drawing.Point(15, 226);
            this.ShieldedBasedCBox.Name = "shieldedBasedCBox";
            this.ShieldedBasedCBox.Size = new System.Drawing.Size(147, 17);
            this.ShieldedBasedCBox.TabIndex = 105;
            this.ShieldedBasedCBox.Text = "Проверка бронепробиваемости";
            this.ShieldedBasedCBox.UseVisualStyleBackColor = true;
            // 
            // HailToWinnerNum
            // 
            this.HailToWinnerNum.Location = new System.Drawing.Point(391, 178);
            this.HailToWinnerNum.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.HailToWinnerNum.Name = "hailToWinnerNum";
            this.HailToWinnerNum.Size = new System.Drawing.Size(50, 20);
            this.HailToWinnerNum.TabIndex = 107;
            this.HailToWinnerNum.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 180);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(232, 13);
            this.label4.TabIndex = 108;
            this.label4.Text = "Хвалить победителя в течении (в секундах)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 68);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(137, 13);
            this.label5.TabIndex = 110;
            this.label5.Text = "Кол-во обновлений в с.";
            // 
            // ServerUpdateRateNum
            // 
            this.ServerUpdateRateNum.Location = new System.Drawing.Point(242, 66);
            this.ServerUpdateRateNum.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ServerUpdateRateNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ServerUpdateRateNum.Name = "serverUpdateRateNum";
            this.ServerUpdateRateNum.Size = new System.Drawing.Size(50, 20);
            this.ServerUpdateRateNum.TabIndex = 109;
            this.ServerUpdateRateNum.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(32, 117);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(122, 13);
            this.label6.TabIndex = 112;
            this.label6.Text = "Уровень оптим. передачи";
            // 
            // TrafficOptLevelNum
            // 
            this.TrafficOptLevelNum.Location = new System.Drawing.Point(242, 115);
            this.TrafficOptLevelNum.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.TrafficOptLevelNum.Name = "trafficOptLevelNum";
            this.TrafficOptLevelNum.Size = new System.Drawing.Size(50, 20);
            this.TrafficOptLevelNum.TabIndex = 111;
            this.TrafficOptLevelNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // NetCompressorCBox
            // 
            this.NetCompressorCBox.AutoSize = true;
            this.NetCompressorCBox.Checked = true;
            this.NetCompressorCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.NetCompressorCBox.Location = new System.Drawing.Point(15, 92);
            this.NetCompressorCBox.Name = "netCompressorCBox";
            this.NetCompressorCBox.Size = new System.Drawing.Size(184, 17);
            this.NetCompressorCBox.TabIndex = 113;
            this.NetCompressorCBox.Text = "Сжатие сетевого трафика (LZO)";
            this.NetCompressorCBox.UseVisualStyleBackColor = true;
            // 
            // AutoNotifyTextBox
            // 
            this.AutoNotifyTextBox.Location = new System.Drawing.Point(15, 262);
            this.AutoNotifyTextBox.MaxLength = 512;
            this.AutoNotifyTextBox.Multiline = true;
            this.AutoNotifyTextBox.Name = "autoNotifyTextBox";
            this.AutoNotifyTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.AutoNotifyTextBox.Size = new System.Drawing.Size(457, 80);
            this.AutoNotifyTextBox.TabIndex = 114;
            // 
            // labelAutoNotifyDelta
            // 
            this.labelAutoNotifyDelta.AutoSize = true;
            this.labelAutoNotifyDelta.Location = new System.Drawing.Point(12, 351);
            this.labelAutoNotifyDelta.Name = "labelAutoNotifyDelta";
            this.labelAutoNotifyDelta.Size = new System.Drawing.Size(286, 13);
            this.labelAutoNotifyDelta.TabIndex = 116;
            this.labelAutoNotifyDelta.Text = "Публиковать в чат данное сообщение каждые (в минутах)";
            // 
            // AutoNotifyDeltaNum
            // 
            this.AutoNotifyDeltaNum.DecimalPlaces = 1;
            this.AutoNotifyDeltaNum.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.AutoNotifyDeltaNum.Location = new System.Drawing.Point(298, 349);
            this.AutoNotifyDeltaNum.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.AutoNotifyDeltaNum.Name = "autoNotifyDeltaNum";
            this.AutoNotifyDeltaNum.Size = new System.Drawing.Size(50, 20);
            this.AutoNotifyDeltaNum.TabIndex = 115;
            // 
            // btnNotifyNow
            // 
            this.btnNotifyNow.Location = new System.Drawing.Point(354, 348);
            this.btnNotifyNow.Name = "btnNotifyNow";
            this.btnNotifyNow.Size = new System.Drawing.Size(118, 22);
            this.btnNotifyNow.TabIndex = 117;
            this.btnNotifyNow.Text = "Опубликовать сейчас";
            this.btnNotifyNow.UseVisualStyleBackColor = true;
            this.btnNotifyNow.Click += new System.EventHandler(this.btnNotifyNow_Click);
            // 
            // AutoRunCmdTextBox
            // 
            this.AutoRunCmdTextBox.Location = new System.Drawing.Point(15, 389);
            this.AutoRunCmdTextBox.MaxLength = 8196;
            this.AutoRunCmdTextBox.Multiline = true;
            this.AutoRunCmdTextBox.Name = "autoRunCmdTextBox";
            this.AutoRunCmdTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.AutoRunCmdTextBox.Size = new System.Drawing.Size(457, 80);
            this.AutoRunCmdTextBox.TabIndex = 118;
            // 
            // labelAutoRunCmdDelta
            // 
            this.labelAutoRunCmdDelta.AutoSize = true;
            this.labelAutoRunCmdDelta.Location = new System.Drawing.Point(12, 477);
            this.labelAutoRunCmdDelta.Name = "labelAutoRunCmdDelta";
            this.labelAutoRunCmdDelta.Size = new System.Drawing.Size(77, 13);
            this.labelAutoRunCmdDelta.TabIndex = 120;
            this.labelAutoRunCmdDelta.Text = "Дельта (в минут.)";
            // 
            // AutoRunCmdDeltaNum
            // 
            this.AutoRunCmdDeltaNum.DecimalPlaces = 1;
            this.AutoRunCmdDeltaNum.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.AutoRunCmdDeltaNum.Location = new System.Drawing.Point(95, 475);
            this.AutoRunCmdDeltaNum.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.AutoRunCmdDeltaNum.Name = "autoRunCmdDeltaNum";
            this.AutoRunCmdDeltaNum.Size = new System.Drawing.Size(50, 20);
            this.AutoRunCmdDeltaNum.TabIndex = 119;
            // 
            // btnRunCmdNow
            // 
            this.btnRunCmdNow.Location = new System.Drawing.Point(354, 474);
            this.btnRunCmdNow.Name = "btnRunCmdNow";
            this.btnRunCmdNow.Size = new System.Drawing.Size(118, 22);
            this.btnRunCmdNow.TabIndex = 121;
            this.btnRunCmdNow.Text = "Выполнить сейчас";
            this.btnRunCmdNow.UseVisualStyleBackColor = true;
            this.btnRunCmdNow.Click += new System.EventHandler(this.btnRunCmdNow_Click);
            // 
            // labelAutoNotify
            // 
            this.labelAutoNotify.AutoSize = true;
            this.labelAutoNotify.Location = new System.Drawing.Point(12, 246);
            this.labelAutoNotify.Name = "labelAutoNotify";
            this.labelAutoNotify.Size = new System.Drawing.Size(345, 13);
            this.labelAutoNotify.TabIndex = 122;
            this.labelAutoNotify.Text = "Рассылать в чат данный список сообщений (для каждой строки одно сообщение):";
            // 
            // labelAutoRunCmd
            // 
            this.labelAutoRunCmd.AutoSize = true;
            this.labelAutoRunCmd.Location = new System.Drawing.Point(12, 373);
            this.labelAutoRunCmd.Name = "labelAutoRunCmd";
            this.labelAutoRunCmd.Size = new System.Drawing.Size(294, 13);
            this.labelAutoRunCmd.TabIndex = 123;
            this.labelAutoRunCmd.Text = "Выполнять данный список команд (для каждой строки своя команда):";
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(391, 513);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(81, 22);
            this.btnApply.TabIndex = 124;
            this.btnApply.Text = "Применить";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(304, 513);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(81, 22);
            this.btnCancel.TabIndex = 125;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(217, 513);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(81, 22);
            this.btnOK.TabIndex = 126;
            this.btnOK.Text = "Закрыть";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // WndExtendedOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 547);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.labelAutoRunCmd);
            this.Controls.Add(this.labelAutoNotify);
            this.Controls.Add(this.btnRunCmdNow);
            this.Controls.Add(this.labelAutoRunCmdDelta);
            this.Controls.Add(this.AutoRunCmdDeltaNum);
            this.Controls.Add(this.AutoRunCmdTextBox);
            this.Controls.Add(this.btnNotifyNow);
            this.Controls.Add(this.labelAutoNotifyDelta);
            this.Controls.Add(this.AutoNotifyDeltaNum);
            this.Controls.Add(this.AutoNotifyTextBox);
            this.Controls.Add(this.NetCompressorCBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.TrafficOptLevelNum);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.ServerUpdateRateNum);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.HailToWinnerNum);
            this.Controls.Add(this.ShieldedBasedCBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TeamkillLimNum);
            this.Controls.Add(this.KickTeamkillersCBox);
            this.Controls.Add(this.BearerCantSprintCBox);
            this.Controls.Add(this.cbRemoveCorpse);
            this.Controls.Add(this.cbRemoveWpn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lServerSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ExtendedOptions";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Расширенные настройки сервера \"\"";
            this.Deactivate += new System.EventHandler(this.ExtendedOptions_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExtendedOptions_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.TeamkillLimNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HailToWinnerNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ServerUpdateRateNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrafficOptLevelNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoNotifyDeltaNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoRunCmdDeltaNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lServerSettings;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbRemoveWpn;
        private System.Windows.Forms.ComboBox cbRemoveCorpse;
        private System.Windows.Forms.CheckBox BearerCantSprintCBox;
        private System.Windows.Forms.CheckBox KickTeamkillersCBox;
        private System.Windows.Forms.NumericUpDown TeamkillLimNum;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox ShieldedBasedCBox;
        private System.Windows.Forms.NumericUpDown HailToWinnerNum;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown ServerUpdateRateNum;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown TrafficOptLevelNum;
        private System.Windows.Forms.CheckBox NetCompressorCBox;
        private System.Windows.Forms.TextBox AutoNotifyTextBox;
        private System.Windows.Forms.Label labelAutoNotifyDelta;
        private System.Windows.Forms.NumericUpDown AutoNotifyDeltaNum;
        private System.Windows.Forms.Button btnNotifyNow;
        private System.Windows.Forms.TextBox AutoRunCmdTextBox;
        private System.Windows.Forms.Label labelAutoRunCmdDelta;
        private System.Windows.Forms.NumericUpDown AutoRunCmdDeltaNum;
        private System.Windows.Forms.Button btnRunCmdNow;
        private System.Windows.Forms.Label labelAutoNotify;
        private System.Windows.Forms.Label labelAutoRunCmd;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
    }
}
