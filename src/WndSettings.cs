/*
 * Lets the user edit the server manager's monitoring settings, which live in Root.g_Main. The
 * constructor copies the current values into the controls. Each control's change handler then
 * writes its value straight back to Root.g_Main, so edits take effect at once with no save step.
 */
using System;
using System.Windows.Forms;

namespace xrServerManager
{
	public class WndSettings : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.NumericUpDown numRespondingLim;
		private System.Windows.Forms.Label lRespondingLim;
		private System.Windows.Forms.CheckBox cbAutostopCrash;
		private System.Windows.Forms.NumericUpDown numAutostopCrashLim;
		private System.Windows.Forms.Label label3;
		private CheckBox cbFastMapsDetection;
		private NumericUpDown numRestartDelay;
		private Label lRestartDelay;

		protected override void Dispose ( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose ();
			}
			base.Dispose ( disposing );
		}
private void InitializeComponent()
{
	this.numRespondingLim = new System.Windows.Forms.NumericUpDown();
	this.lRespondingLim = new System.Windows.Forms.Label();
	this.cbAutostopCrash = new System.Windows.Forms.CheckBox();
	this.numAutostopCrashLim = new System.Windows.Forms.NumericUpDown();
	this.label3 = new System.Windows.Forms.Label();
	this.cbFastMapsDetection = new System.Windows.Forms.CheckBox();
	this.numRestartDelay = new System.Windows.Forms.NumericUpDown();
	this.lRestartDelay = new System.Windows.Forms.Label();
	((System.ComponentModel.ISupportInitialize)(this.numRespondingLim)).BeginInit ();
	((System.ComponentModel.ISupportInitialize)(this.numAutostopCrashLim)).BeginInit ();
	((System.ComponentModel.ISupportInitialize)(this.numRestartDelay)).BeginInit ();
	this.SuspendLayout ();
	this.numRespondingLim.Location = new System.Drawing.Point ( 338 , 9 );
	this.numRespondingLim.Maximum = new decimal ( new int[] {
	60 , 
	0 , 
	0 , 
	0 }
	);
	this.numRespondingLim.Minimum = new decimal ( new int[] {
	10 , 
	0 , 
	0 , 
	0 }
	);
	this.numRespondingLim.Name = EncodedStrings.Table.Get(51366);
	this.numRespondingLim.Size = new System.Drawing.Size ( 44 , 20 );
	this.numRespondingLim.TabIndex = 0;
	this.numRespondingLim.Value = new decimal ( new int[] {
	60 , 
	0 , 
	0 , 
	0 }
	);
	this.numRespondingLim.ValueChanged += new System.EventHandler ( this.RespondingLimitNum_ValueChanged );
	this.lRespondingLim.AutoSize = true;
	this.lRespondingLim.Location = new System.Drawing.Point ( 12 , 11 );
	this.lRespondingLim.Name = EncodedStrings.Table.Get(51402);
	this.lRespondingLim.Size = new System.Drawing.Size ( 239 , 13 );
	this.lRespondingLim.TabIndex = 1;
	this.lRespondingLim.Text = EncodedStrings.Table.Get(51434);
	this.cbAutostopCrash.AutoSize = true;
	this.cbAutostopCrash.Location = new System.Drawing.Point ( 15 , 62 );
	this.cbAutostopCrash.Name = EncodedStrings.Table.Get(51520);
	this.cbAutostopCrash.Size = new System.Drawing.Size ( 179 , 17 );
	this.cbAutostopCrash.TabIndex = 36;
	this.cbAutostopCrash.Text = EncodedStrings.Table.Get(51554);
	this.cbAutostopCrash.UseVisualStyleBackColor = true;
	this.cbAutostopCrash.CheckedChanged += new System.EventHandler ( this.AutostopCrashCB_CheckedChanged );
	this.numAutostopCrashLim.Enabled = false;
	this.numAutostopCrashLim.Location = new System.Drawing.Point ( 200 , 61 );
	this.numAutostopCrashLim.Maximum = new decimal ( new int[] {
	60 , 
	0 , 
	0 , 
	0 }
	);
	this.numAutostopCrashLim.Minimum = new decimal ( new int[] {
	1 , 
	0 , 
	0 , 
	0 }
	);
	this.numAutostopCrashLim.Name = EncodedStrings.Table.Get(51612);
	this.numAutostopCrashLim.Size = new System.Drawing.Size ( 44 , 20 );
	this.numAutostopCrashLim.TabIndex = 37;
	this.numAutostopCrashLim.Value = new decimal ( new int[] {
	10 , 
	0 , 
	0 , 
	0 }
	);
	this.numAutostopCrashLim.ValueChanged += new System.EventHandler ( this.AutostopCrashLimitNum_ValueChanged );
	this.label3.AutoSize = true;
	this.label3.Location = new System.Drawing.Point ( 250 , 62 );
	this.label3.Name = EncodedStrings.Table.Get(51654);
	this.label3.Size = new System.Drawing.Size ( 129 , 13 );
	this.label3.TabIndex = 38;
	this.label3.Text = EncodedStrings.Table.Get(51670);
	this.cbFastMapsDetection.AutoSize = true;
	this.cbFastMapsDetection.Location = new System.Drawing.Point ( 15 , 87 );
	this.cbFastMapsDetection.Name = EncodedStrings.Table.Get(51718);
	this.cbFastMapsDetection.Size = new System.Drawing.Size ( 339 , 17 );
	this.cbFastMapsDetection.TabIndex = 39;
	this.cbFastMapsDetection.Text = EncodedStrings.Table.Get(51760);
	this.cbFastMapsDetection.UseVisualStyleBackColor = true;
	this.cbFastMapsDetection.CheckedChanged += new System.EventHandler ( this.FastMapsDetectionCB_CheckedChanged );
	this.numRestartDelay.DecimalPlaces = 2;
	this.numRestartDelay.Increment = new decimal ( new int[] {
	5 , 
	0 , 
	0 , 
	65536 }
	);
	this.numRestartDelay.Location = new System.Drawing.Point ( 338 , 35 );
	this.numRestartDelay.Maximum = new decimal ( new int[] {
	5 , 
	0 , 
	0 , 
	0 }
	);
	this.numRestartDelay.Name = EncodedStrings.Table.Get(51872);
	this.numRestartDelay.Size = new System.Drawing.Size ( 44 , 20 );
	this.numRestartDelay.TabIndex = 40;
	this.numRestartDelay.ValueChanged += new System.EventHandler ( this.numRestartDelay_ValueChanged );
	this.lRestartDelay.AutoSize = true;
	this.lRestartDelay.Location = new System.Drawing.Point ( 12 , 37 );
	this.lRestartDelay.Name = EncodedStrings.Table.Get(51906);
	this.lRestartDelay.Size = new System.Drawing.Size ( 144 , 13 );
	this.lRestartDelay.TabIndex = 41;
	this.lRestartDelay.Text = EncodedStrings.Table.Get(51936);
	this.AutoScaleDimensions = new System.Drawing.SizeF ( 6F , 13F );
	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	this.AutoSize = true;
	this.ClientSize = new System.Drawing.Size ( 394 , 116 );
	this.Controls.Add ( this.lRestartDelay );
	this.Controls.Add ( this.numRestartDelay );
	this.Controls.Add ( this.cbFastMapsDetection );
	this.Controls.Add ( this.label3 );
	this.Controls.Add ( this.numAutostopCrashLim );
	this.Controls.Add ( this.cbAutostopCrash );
	this.Controls.Add ( this.lRespondingLim );
	this.Controls.Add ( this.numRespondingLim );
	this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
	this.MaximizeBox = false;
	this.Name = EncodedStrings.Table.Get(51990);
	this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
	this.Text = EncodedStrings.Table.Get(52016);
	((System.ComponentModel.ISupportInitialize)(this.numRespondingLim)).EndInit ();
	((System.ComponentModel.ISupportInitialize)(this.numAutostopCrashLim)).EndInit ();
	((System.ComponentModel.ISupportInitialize)(this.numRestartDelay)).EndInit ();
	this.ResumeLayout ( false );
	this.PerformLayout ();

}public WndSettings ()
		{
			// InitializeComponent reads control names and captions from this table, so the table
			// is set up first.
			EncodedStrings.Table.Initialize ();



			InitializeComponent ();

			Icon = xrServerManager.Properties.Resources.xrServerManager;

			// g_responding_lim must lie within the control's 10–60 range, or assigning Value
			// throws.
			numRespondingLim
				.Value = Root
				.g_Main
				.g_responding_lim;

			// A crash limit of zero means auto-stop is off, so the checkbox state is derived from
			// it.
			if ( Root.g_Main.g_autostop_crash_lim != 0 )
			{
				numAutostopCrashLim.Value = Root.g_Main.g_autostop_crash_lim;
				cbAutostopCrash.Checked = true;
			}
			else
			{
				cbAutostopCrash.Checked = false;
			}

			cbFastMapsDetection.Checked = Root
				.g_Main
				.g_fast_maps_detection;

			// The decimal cast comes before the division, so 2500 ms shows as 2.5 rather than 2.
			numRestartDelay
				// From milliseconds to seconds
				.Value = ( decimal ) Root
			       .g_Main
			       .g_restart_delay
			       / 1000;
		}

		/// <summary>
		/// Unchecking stores zero; checking restores the number shown in the box.
		/// </summary>
		private void AutostopCrashCB_CheckedChanged ( object sender ,
			EventArgs e )
		{
			if ( cbAutostopCrash.Checked )
			{
				numAutostopCrashLim.Enabled = true;
				Root.g_Main.g_autostop_crash_lim = Convert
					.ToInt32 ( numAutostopCrashLim.Value );
			}
			else
			{
				numAutostopCrashLim.Enabled = false;
				Root.g_Main.g_autostop_crash_lim = 0;
			}
		}

		private void RespondingLimitNum_ValueChanged ( object sender ,
			EventArgs e )
		{
			Root.g_Main.g_responding_lim = ( int ) numRespondingLim.Value;
		}

		private void AutostopCrashLimitNum_ValueChanged ( object sender ,
			EventArgs e )
		{
			Root.g_Main.g_autostop_crash_lim = ( int ) numAutostopCrashLim.Value;
		}

		private void FastMapsDetectionCB_CheckedChanged ( object sender ,
			EventArgs e )
		{
			Root.g_Main.g_fast_maps_detection = cbFastMapsDetection.Checked;
		}

		/// <summary>
		/// With a 0.5-second step, 1.5 s is stored as 1500 ms.
		/// </summary>
		private void numRestartDelay_ValueChanged ( object sender , EventArgs e )
		{
			// From seconds to milliseconds
			Root.g_Main.g_restart_delay = ( int ) ( numRestartDelay
				       .Value * 1000 );
		}
    }
}
