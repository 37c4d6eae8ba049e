namespace xrServerManager
{
    partial class ExtendedOptions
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.RemoveWpnCBox = new System.Windows.Forms.ComboBox();
            this.RemoveCorpseCBox = new System.Windows.Forms.ComboBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.TeamkillLimNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HailToWinnerNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ServerUpdateRateNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrafficOptLevelNum)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(154, 13);
            this.label1.TabIndex = 95;
            this.label1.Text = "Удалять лежащие предметы";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(158, 13);
            this.label2.TabIndex = 96;
            this.label2.Text = "Удалять тела убитых игроков";
            // 
            // RemoveWpnCBox
            // 
            this.RemoveWpnCBox.CausesValidation = false;
            this.RemoveWpnCBox.DropDownWidth = 130;
            this.RemoveWpnCBox.FormattingEnabled = true;
            this.RemoveWpnCBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RemoveWpnCBox.Items.AddRange(new object[] {
            "через заданное время",
            "сразу",
            "никогда"});
            this.RemoveWpnCBox.Location = new System.Drawing.Point(227, 12);
            this.RemoveWpnCBox.Name = "RemoveWpnCBox";
            this.RemoveWpnCBox.Size = new System.Drawing.Size(145, 21);
            this.RemoveWpnCBox.TabIndex = 97;
            this.RemoveWpnCBox.Text = "через заданное время";
            // 
            // RemoveCorpseCBox
            // 
            this.RemoveCorpseCBox.CausesValidation = false;
            this.RemoveCorpseCBox.DropDownWidth = 130;
            this.RemoveCorpseCBox.FormattingEnabled = true;
            this.RemoveCorpseCBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RemoveCorpseCBox.Items.AddRange(new object[] {
            "через заданное время",
            "сразу",
            "никогда"});
            this.RemoveCorpseCBox.Location = new System.Drawing.Point(227, 39);
            this.RemoveCorpseCBox.Name = "RemoveCorpseCBox";
            this.RemoveCorpseCBox.Size = new System.Drawing.Size(145, 21);
            this.RemoveCorpseCBox.TabIndex = 98;
            this.RemoveCorpseCBox.Text = "через заданное время";
            // 
            // BearerCantSprintCBox
            // 
            this.BearerCantSprintCBox.AutoSize = true;
            this.BearerCantSprintCBox.Checked = true;
            this.BearerCantSprintCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.BearerCantSprintCBox.Location = new System.Drawing.Point(15, 203);
            this.BearerCantSprintCBox.Name = "BearerCantSprintCBox";
            this.BearerCantSprintCBox.Size = new System.Drawing.Size(173, 17);
            this.BearerCantSprintCBox.TabIndex = 100;
            this.BearerCantSprintCBox.Text = "Запретить бег с артефактом";
            this.BearerCantSprintCBox.UseVisualStyleBackColor = true;
            // 
            // KickTeamkillersCBox
            // 
            this.KickTeamkillersCBox.AutoSize = true;
            this.KickTeamkillersCBox.Location = new System.Drawing.Point(15, 153);
            this.KickTeamkillersCBox.Name = "KickTeamkillersCBox";
            this.KickTeamkillersCBox.Size = new System.Drawing.Size(286, 17);
            this.KickTeamkillersCBox.TabIndex = 101;
            this.KickTeamkillersCBox.Text = "Выбрасывать игроков, убивших союзников более  ";
            this.KickTeamkillersCBox.UseVisualStyleBackColor = true;
            this.KickTeamkillersCBox.CheckedChanged += new System.EventHandler(this.KickTeamkillersCBox_CheckedChanged);
            // 
            // TeamkillLimNum
            // 
            this.TeamkillLimNum.Enabled = false;
            this.TeamkillLimNum.Location = new System.Drawing.Point(298, 152);
            this.TeamkillLimNum.Name = "TeamkillLimNum";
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
            this.label3.Location = new System.Drawing.Point(354, 154);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(25, 13);
            this.label3.TabIndex = 104;
            this.label3.Text = "раз";
            // 
            // ShieldedBasedCBox
            // 
            this.ShieldedBasedCBox.AutoSize = true;
            this.ShieldedBasedCBox.Checked = true;
            this.ShieldedBasedCBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ShieldedBasedCBox.Location = new System.Drawing.Point(15, 226);
            this.ShieldedBasedCBox.Name = "ShieldedBasedCBox";
            this.ShieldedBasedCBox.Size = new System.Drawing.Size(147, 17);
            this.ShieldedBasedCBox.TabIndex = 105;
            this.ShieldedBasedCBox.Text = "Неуязвимость на базах";
            this.ShieldedBasedCBox.UseVisualStyleBackColor = true;
            // 
            // HailToWinnerNum
            // 
            this.HailToWinnerNum.Location = new System.Drawing.Point(298, 178);
            this.HailToWinnerNum.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.HailToWinnerNum.Name = "HailToWinnerNum";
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
            this.label4.Text = "Время отображения результатов раунда (с.)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 68);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(137, 13);
            this.label5.TabIndex = 110;
            this.label5.Text = "Быстродействие сервера";
            // 
            // ServerUpdateRateNum
            // 
            this.ServerUpdateRateNum.Location = new System.Drawing.Point(227, 66);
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
            this.ServerUpdateRateNum.Name = "ServerUpdateRateNum";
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
            this.label6.Location = new System.Drawing.Point(12, 117);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(122, 13);
            this.label6.TabIndex = 112;
            this.label6.Text = "Оптимизация трафика";
            // 
            // TrafficOptLevelNum
            // 
            this.TrafficOptLevelNum.Location = new System.Drawing.Point(227, 115);
            this.TrafficOptLevelNum.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.TrafficOptLevelNum.Name = "TrafficOptLevelNum";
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
            this.NetCompressorCBox.Name = "NetCompressorCBox";
            this.NetCompressorCBox.Size = new System.Drawing.Size(184, 17);
            this.NetCompressorCBox.TabIndex = 113;
            this.NetCompressorCBox.Text = "Компрессор сетевого трафика";
            this.NetCompressorCBox.UseVisualStyleBackColor = true;
            // 
            // ExtendedOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(386, 258);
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
            this.Controls.Add(this.RemoveCorpseCBox);
            this.Controls.Add(this.RemoveWpnCBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "ExtendedOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Расширенные настройки";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExtendedOptions_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.TeamkillLimNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HailToWinnerNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ServerUpdateRateNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrafficOptLevelNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox RemoveWpnCBox;
        private System.Windows.Forms.ComboBox RemoveCorpseCBox;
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
    }
}
