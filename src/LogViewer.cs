/*
 * Shows the shared Main.EventLog in its own window as a read-only, one-column grid of colored
 * lines. The constructor fills one row per existing entry, and AddEntry appends later ones. Both
 * color a row by reading the EventLog entry with the same index, so grid rows and log entries must
 * stay in the same order and count. Callers therefore add to EventLog first and call AddEntry
 * second, as the save and clear menu handlers do.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace xrServerManager
{
    public class LogViewer : Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds one row per EventLog entry: row i shows EventLog[i].
        /// </summary>
        private System.Windows.Forms.DataGridView LogBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn LogColumn;
        private System.Windows.Forms.ContextMenu LBCM;
        private System.Windows.Forms.MenuItem LBCM_SaveLog;
        private System.Windows.Forms.MenuItem LBCM_ClearLog;

        public LogViewer()
        {
            Icon = Properties.Resources.xrServerManager;
            InitializeComponent();
            // Scrolling to each row as it is added leaves the last entry in view. An empty
            // EventLog adds no rows.
            for(int i = 0; i < Main.EventLog.Count; i++)
            {
                LogBox.Rows.Add(Main.EventLog[i]);
                SetColor(i);
                LogBox.FirstDisplayedScrollingRowIndex = i;
            }
        }

        public void AddEntry(string Entry)
        {
            LogBox.Rows.Add(Entry);
            // SetColor reads EventLog at the new row's index, so the entry must already be in
            // EventLog. With 3 rows, it reads EventLog[2].
            SetColor(LogBox.Rows.Count - 1);
            // Mono fits the column to its cells only when the grid is built, not for added rows.
            LogBox.AutoResizeColumns();
            LogBox.FirstDisplayedScrollingRowIndex = LogBox.Rows.Count - 1;
        }

        /// <summary>
        /// Picks the color from the entry's first character: '!', '*', '@', '-' and '~' each have
        /// their own, and anything else gets the default. Color.FromArgb(255, ...) forces full
        /// alpha onto the color built from the ConsoleBrushes value. A cell's own Style outranks
        /// RowsDefaultCellStyle, so the chosen color also shows while the cell is selected.
        /// </summary>
        private void SetColor(int i)
        {
            if(Main.EventLog[i].StartsWith("!"))
            {
                LogBox.Rows[i].Cells[0].Style.ForeColor = Color.FromArgb(255, Color.FromArgb(ConsoleBrushes.iExclamation));
                LogBox.Rows[i].Cells[0].Style.SelectionForeColor = Color.FromArgb(255, Color.FromArgb(ConsoleBrushes.iExclamation));
            }
            else if(Main.EventLog[i].StartsWith("*"))
            {
                LogBox.Rows[i].Cells[0].Style.ForeColor = Color.FromArgb(255, Color.FromArgb(ConsoleBrushes.iAsterisk));
                LogBox.Rows[i].Cells[0].Style.SelectionForeColor = Color.FromArgb(255, Color.FromArgb(ConsoleBrushes.iAsterisk));
            }
            else if(Main.EventLog[i].StartsWith("@"))
            {
                LogBox.Rows[i].Cells[0].Style.ForeColor = Color.FromArgb(255, Color.FromArgb(ConsoleBrushes.iAT));
                LogBox.Rows[i].Cells[0].Style.SelectionForeColor = Color.FromArgb(255, Color.FromArgb(ConsoleBrushes.iAT));
            }
            else if(Main.EventLog[i].StartsWith("-"))
            {
                LogBox.Rows[i].Cells[0].Style.ForeColor = Color.FromArgb(255, Color.FromArgb(ConsoleBrushes.iMinus));
                LogBox.Rows[i].Cells[0].Style.SelectionForeColor = Color.FromArgb(255, Color.FromArgb(ConsoleBrushes.iMinus));
            }
            else if(Main.EventLog[i].StartsWith("~"))
            {
                LogBox.Rows[i].Cells[0].Style.ForeColor = Color.FromArgb(255, Color.FromArgb(ConsoleBrushes.iTilda));
                LogBox.Rows[i].Cells[0].Style.SelectionForeColor = Color.FromArgb(255, Color.FromArgb(ConsoleBrushes.iTilda));
            }
            else
            {
                LogBox.Rows[i].Cells[0].Style.ForeColor = Color.FromArgb(255, Color.FromArgb(ConsoleBrushes.iDefault));
                LogBox.Rows[i].Cells[0].Style.SelectionForeColor = Color.FromArgb(255, Color.FromArgb(ConsoleBrushes.iDefault));
            }
        }

        void LBCM_SaveLog_Click(object sender, EventArgs e)
        {
            using(SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.AddExtension = true;
                dlg.DefaultExt = "log";
                dlg.FileName = "xrServerManager_" + Environment.UserName;
                dlg.Filter = "Текстовые документы|*.log";
                dlg.InitialDirectory = Main.SelfPath;
                if(dlg.ShowDialog() == DialogResult.OK)
                {
                    string fileOutput = "";
                    // Every entry, the last one too, is followed by CRLF: entries "a" and "b" give
                    // "a\r\nb\r\n".
                    foreach(string Entry in Main.EventLog)
                    {
                        fileOutput += Entry + "\r\n";
                    }
                    // WriteAllText replaces any existing file at the chosen path.
                    File.WriteAllText(dlg.FileName, fileOutput);
                    // The save is recorded in EventLog before AddEntry runs, because AddEntry
                    // colors the new row from that entry.
                    Main.EventLog.Add("* Log file [" + dlg.FileName + "] successfully saved.");
                    AddEntry("* Log file [" + dlg.FileName + "] successfully saved.");
                    MessageBox.Show("Файл сохранен.", "xrServerManager", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
        }

        void LBCM_ClearLog_Click(object sender, EventArgs e)
        {
            // Both lists are emptied together, so the next entry and its row share index 0.
            Main.EventLog.Clear();
            LogBox.Rows.Clear();
            Main.EventLog.Add("* Log file successfully cleaned.");
            AddEntry("* Log file successfully cleaned.");
        }

        private void LogBox_MouseUp(object sender, MouseEventArgs e)
        {
            // e.Location is relative to LogBox, so the menu opens at the cursor.
            if(e.Button == MouseButtons.Right) LBCM.Show(LogBox, e.Location);
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a headerless single-column grid that fills the 640x480 client area. AllCells
        /// sizing widens the column to fit its longest line, overriding the width of 5 set below.
        /// </summary>
        public void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.LogBox = new System.Windows.Forms.DataGridView();
            this.LogColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LBCM = new System.Windows.Forms.ContextMenu();
            this.LBCM_SaveLog = new System.Windows.Forms.MenuItem();
            this.LBCM_ClearLog = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.LogBox)).BeginInit();
            this.SuspendLayout();
            // 
            // LogBox
            // 
            this.LogBox.AllowUserToAddRows = false;
            this.LogBox.AllowUserToDeleteRows = false;
            this.LogBox.AllowUserToResizeColumns = false;
            this.LogBox.AllowUserToResizeRows = false;
            this.LogBox.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.LogBox.BackgroundColor = System.Drawing.Color.Black;
            this.LogBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LogBox.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.LogBox.ColumnHeadersHeight = 21;
            this.LogBox.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.LogBox.ColumnHeadersVisible = false;
            this.LogBox.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LogColumn});
            this.LogBox.ContextMenu = this.LBCM;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            defaultCellStyle.BackColor = System.Drawing.Color.Black;
            defaultCellStyle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            defaultCellStyle.ForeColor = System.Drawing.Color.Gray;
            defaultCellStyle.SelectionBackColor = System.Drawing.Color.Black;
            defaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.LogBox.DefaultCellStyle = defaultCellStyle;
            this.LogBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LogBox.EnableHeadersVisualStyles = false;
            this.LogBox.GridColor = System.Drawing.Color.Black;
            this.LogBox.Location = new System.Drawing.Point(0, 0);
            this.LogBox.Name = "LogBox";
            this.LogBox.ReadOnly = true;
            this.LogBox.RowHeadersVisible = false;
            this.LogBox.RowHeadersWidth = 20;
            this.LogBox.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            rowsCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowsCellStyle.BackColor = System.Drawing.Color.Black;
            rowsCellStyle.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            rowsCellStyle.ForeColor = System.Drawing.Color.Gray;
            rowsCellStyle.SelectionBackColor = System.Drawing.Color.Black;
            rowsCellStyle.SelectionForeColor = System.Drawing.Color.Gray;
            rowsCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.LogBox.RowsDefaultCellStyle = rowsCellStyle;
            this.LogBox.RowTemplate.Height = 18;
            this.LogBox.RowTemplate.ReadOnly = true;
            this.LogBox.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LogBox.ShowCellToolTips = false;
            this.LogBox.Size = new System.Drawing.Size(640, 480);
            this.LogBox.TabIndex = 2;
            this.LogBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LogBox_MouseUp);
            // 
            // LogColumn
            // 
            this.LogColumn.HeaderText = "Log";
            this.LogColumn.Name = "Log";
            this.LogColumn.ReadOnly = true;
            this.LogColumn.Width = 5;
            // 
            // LBCM
            // 
            this.LBCM.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.LBCM_SaveLog,
            this.LBCM_ClearLog});
            // 
            // LBCM_SaveLog
            // 
            this.LBCM_SaveLog.Index = 0;
            this.LBCM_SaveLog.Text = "Сохранить...";
            this.LBCM_SaveLog.Click += new System.EventHandler(this.LBCM_SaveLog_Click);
            // 
            // LBCM_ClearLog
            // 
            this.LBCM_ClearLog.Index = 1;
            this.LBCM_ClearLog.Text = "Очистить";
            this.LBCM_ClearLog.Click += new System.EventHandler(this.LBCM_ClearLog_Click);
            // 
            // LogViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.LogBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "LogViewer";
            this.Text = "xrServerManager - Просмотр событий";
            ((System.ComponentModel.ISupportInitialize)(this.LogBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
