namespace xrServerManager
{
	partial class WndCrashReport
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
			this.PictBox_Bug = new System.Windows.Forms.PictureBox();
			this.lUnexpectedError = new System.Windows.Forms.Label();
			this.ErrorInfoTextBox = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.PictBox_Bug)).BeginInit();
			this.SuspendLayout();
			// 
			// PictBox_Bug
			// 
			this.PictBox_Bug.Location = new System.Drawing.Point(12, 19);
			this.PictBox_Bug.Margin = new System.Windows.Forms.Padding(10);
			this.PictBox_Bug.Name = "PictBox_Bug";
			this.PictBox_Bug.Size = new System.Drawing.Size(32, 32);
			this.PictBox_Bug.TabIndex = 0;
			this.PictBox_Bug.TabStop = false;
			// 
			// lUnexpectedError
			// 
			this.lUnexpectedError.AutoSize = true;
			this.lUnexpectedError.Location = new System.Drawing.Point(57, 19);
			this.lUnexpectedError.Name = "lUnexpectedError";
			this.lUnexpectedError.Size = new System.Drawing.Size(372, 13);
			this.lUnexpectedError.TabIndex = 1;
			this.lUnexpectedError.Text = "Непредвиденная ошибка. Отправьте информацию в техподдержку через nitro center.";
			// 
			// ErrorInfoTextBox
			// 
			this.ErrorInfoTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.ErrorInfoTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.ErrorInfoTextBox.Location = new System.Drawing.Point(12, 71);
			this.ErrorInfoTextBox.Multiline = true;
			this.ErrorInfoTextBox.Name = "ErrorInfoTextBox";
			this.ErrorInfoTextBox.ReadOnly = true;
			this.ErrorInfoTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.ErrorInfoTextBox.Size = new System.Drawing.Size(470, 189);
			this.ErrorInfoTextBox.TabIndex = 3;
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(403, 266);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 23);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "Закрыть";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(57, 38);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(275, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Если сбой повторяется, попробуйте удалить файл servers.ltx";
			// 
			// CrashReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(494, 297);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.ErrorInfoTextBox);
			this.Controls.Add(this.lUnexpectedError);
			this.Controls.Add(this.PictBox_Bug);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CrashReport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "xrServer Manager";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CrashReport_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.PictBox_Bug)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.PictureBox PictBox_Bug;
		private System.Windows.Forms.Label lUnexpectedError;
		private System.Windows.Forms.TextBox ErrorInfoTextBox;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label label2;
	}
}
