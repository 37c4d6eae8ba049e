/*
 * Shows chat from several servers in one window, with one tab per server. Each tab is named by the
 * server's UID string and holds the CServer in its Tag. Write stamps an incoming line with the
 * time, appends it to the server's ChatHistory and hands it to Write_r, which draws it in colour
 * only if that server's tab is selected. Selecting a tab rebuilds the box from ChatHistory through
 * Update. Calls that arrive off the UI thread re-enter through Invoke, text typed in the entry box
 * goes to the selected server as an rcon_pure command, and closing by the user only hides the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using xrServerManager.Properties;

namespace xrServerManager
{
	public class WndChat : Form
	{
		#region - fields
		#region - controls
		private System.ComponentModel.IContainer components;
		private Button btnSend;
		private TextBox tbChatEntry;
		private RichTextBox rtbChatHistory;
		private Button btnHistory;
		public TabControl tabServer;
		private Button btnClose;
		private ContextMenu CMtabServer;
		private MenuItem TSCM_CloseTab;
		private MenuItem TSCM_CloseAllStopped;
		private MenuItem TSCM_CloseAllExcCurrent;
		#endregion
		/// <summary>
		/// Main form whose TCM_OpenChat item the tab-closing handlers switch on or off.
		/// </summary>
		Main main;
		/// <summary>
		/// Cached in construct so CheckTab can re-invoke itself on the UI thread.
		/// </summary>
		XRSMAPI.Callback.Void_CServer CheckTab_delegate;
		#region - colors
		Color cRed;
		Color cBlue;
		Color cGreen;
		#endregion
		#endregion
		#region - delegates
		/// <summary>
		/// Shared by Write and Write_r to marshal their own calls through Invoke.
		/// </summary>
		public delegate void ChatMessageDelegate(CServer server, string message);
		#endregion
		#region - designer
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.btnSend = new Button();
			this.tbChatEntry = new TextBox();
			this.rtbChatHistory = new RichTextBox();
			this.btnHistory = new Button();
			this.tabServer = new TabControl();
			this.btnClose = new Button();
			this.CMtabServer = new ContextMenu();
			this.TSCM_CloseTab = new MenuItem();
			this.TSCM_CloseAllExcCurrent = new MenuItem();
			this.TSCM_CloseAllStopped = new MenuItem();
			this.SuspendLayout();
			// btnSend
			this.btnSend.Location = new Point(397, 317);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new Size(85, 23);
			this.btnSend.TabIndex = 2;
			this.btnSend.Text = "Send";
			this.btnSend.UseVisualStyleBackColor = true;
			this.btnSend.Click += new EventHandler(this.btnSend_Click);
			// tbChatEntry
			this.tbChatEntry.Location = new Point(3, 267);
			this.tbChatEntry.MaxLength = 512;
			this.tbChatEntry.Multiline = true;
			this.tbChatEntry.Name = "tbChatEntry";
			this.tbChatEntry.Size = new Size(488, 44);
			this.tbChatEntry.TabIndex = 3;
			this.tbChatEntry.KeyPress += new KeyPressEventHandler(this.tbChatEntry_KeyPress);
			// rtbChatHistory
			this.rtbChatHistory.BackColor = SystemColors.Window;
			this.rtbChatHistory.BorderStyle = BorderStyle.FixedSingle;
			this.rtbChatHistory.Location = new Point(3, 25);
			this.rtbChatHistory.Name = "rtbChatHistory";
			this.rtbChatHistory.ReadOnly = true;
			this.rtbChatHistory.Size = new Size(488, 236);
			this.rtbChatHistory.TabIndex = 4;
			this.rtbChatHistory.Text = "";
			// btnHistory
			this.btnHistory.Location = new Point(101, 317);
			this.btnHistory.Name = "btnHistory";
			this.btnHistory.Size = new Size(85, 23);
			this.btnHistory.TabIndex = 5;
			this.btnHistory.Text = "History";
			this.btnHistory.UseVisualStyleBackColor = true;
			this.btnHistory.Click += new EventHandler(this.btnHistory_Click);
			// tabServer
			this.tabServer.Location = new Point(3, 5);
			this.tabServer.Name = "tabServer";
			this.tabServer.SelectedIndex = 0;
			this.tabServer.Size = new Size(489, 20);
			this.tabServer.TabIndex = 6;
			this.tabServer.SelectedIndexChanged += new EventHandler(this.tabServer_SelectedIndexChanged);
			// btnClose
			this.btnClose.Location = new Point(10, 317);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(85, 23);
			this.btnClose.TabIndex = 7;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			// CMtabServer
			this.CMtabServer.MenuItems.AddRange(new MenuItem[] {
				this.TSCM_CloseTab,
				this.TSCM_CloseAllExcCurrent,
				this.TSCM_CloseAllStopped});
			// TSCM_CloseTab
			this.TSCM_CloseTab.Index = 0;
			this.TSCM_CloseTab.Text = "Close tab";
			this.TSCM_CloseTab.Click += new EventHandler(this.TSCM_CloseTab_Click);
			// TSCM_CloseAllExcCurrent
			this.TSCM_CloseAllExcCurrent.Index = 1;
			this.TSCM_CloseAllExcCurrent.Text = "Close all except current";
			this.TSCM_CloseAllExcCurrent.Click += new EventHandler(this.TSCM_CloseAllExcCurrent_Click);
			// TSCM_CloseAllStopped
			this.TSCM_CloseAllStopped.Index = 2;
			this.TSCM_CloseAllStopped.Text = "Close all stopped";
			this.TSCM_CloseAllStopped.Click += new EventHandler(this.TSCM_CloseAllStopped_Click);
			// WndChat
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(494, 352);
			this.Controls.Add(this.rtbChatHistory);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.tabServer);
			this.Controls.Add(this.btnHistory);
			this.Controls.Add(this.tbChatEntry);
			this.Controls.Add(this.btnSend);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "WndChat";
			this.Text = "Chat";
			this.FormClosing += new FormClosingEventHandler(this.Chat_FormClosing);
			this.ResumeLayout(false);
		}
		#endregion
		#region - constructors
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WndChat()
		{
			#region ! когда создан через констуктор не имеет ссылок на экземпляры application потоков, поэтому биндимся вручную
			main = Root.g_Main;
			#endregion
			construct();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WndChat(CServer server)
		{
			#region ! когда создано через констуктор не имеет ссылок на экземпляры application потоков, поэтому биндимся вручную
			main = Root.g_Main;
			#endregion
			construct();
			// Needs the controls, so it runs after construct.
			Initialize(server);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void construct()
		{
			Icon = xrServerManager.Properties.Resources.xrServerManager;
			cRed = Color.FromArgb(192, 80, 77);
			cBlue = Color.FromArgb(79, 129, 189);
			cGreen = Color.FromArgb(135, 157, 59);
			// Must run before the next line, which hangs the context menu on tabServer.
			InitializeComponent();
			tabServer.ContextMenu = CMtabServer;
			CheckTab_delegate = CheckTab;
			XRSMAPI.WaitForWindowHandle(this, 0);
		}
		#endregion
		#region - public methods
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Initialize(CServer server)
		{
			this.Text = "history: " + server.CommandLine.hname + " - required restart server";
			CheckTab(server);
			// The page key is the UID string CheckTab gave it, so this finds the page that was
			// just ensured to exist.
			tabServer.SelectTab(server.UID.ToString());
			Update(server);
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShowAndActivate()
        {
            Show();
            Activate();
        }
		#endregion
		#region - private methods
		#region -methods marshaled to main thread
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CheckTab(CServer server)
		{
			if (this.InvokeRequired)
			{
				Invoke(CheckTab_delegate, server);
				return;
			}
			
			// Tabs are keyed by UID text; for example, UID 42 gives the page name "42".
			String key = server.UID.ToString();
			bool result = false;
			#region trytag
			if (tabServer.TabPages.ContainsKey(key))
			{
				result = true;
			}
			#endregion
			if (!result) // if tag not found
			{
				// Adding by key sets the page Name, which SelectTab and RemoveByKey use later; the
				// Tag lets handlers get the server back.
				tabServer.TabPages.Add(key, server.CommandLine.hname);
				tabServer.TabPages[key].Tag = server;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Update(CServer server)
		{
			#region - Show отображение истории
			this.UseWaitCursor = true;
			rtbChatHistory.Clear();
			// Entries before ChatHistoryIndex are not shown. Write_r only draws when this server's
			// tab is selected, so for any other server the box is just cleared.
			for (int i2 = server.ChatHistoryIndex; i2 < server.ChatHistory.Count; i2++)
			{
				Write_r(server, server.ChatHistory[i2]);
			}
			this.UseWaitCursor = false;
			#endregion
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Write(CServer server, String Message)
		{
			if (this.InvokeRequired)
			{
				ChatMessageDelegate ccd = new ChatMessageDelegate(Write);
				Invoke(ccd, server, Message);
				return;
			}
			CheckTab(server);

			#region formating the string
			// Every branch drops a leading prefix, puts the time in front and closes the line with
			// "</i>".
			if (Message.StartsWith("<move>")) // if player moved
			{
				Message = Message.Substring(7);   //< get string
				// With the time 12:03:07.1234, the text becomes "12:03:07.1234", then the rest of
				// the message, then " moved</i>".
				Message = DateTime.Now.ToString("HH:mm:ss.ffff") + Message + " moved</i>";   //< added the string data change team
			}
			else if (Message.StartsWith("<kill>")) // if killed by player
			{
				Message = Message.Substring(7);   //< get string
				Message = DateTime.Now.ToString("HH:mm:ss.ffff") + Message + " Killed</i>";   //< added the string data I killed
			}
			else  
			{
				Message = Message.Substring(5);   //< clear "[----]" 
				Message = DateTime.Now.ToString("HH:mm:ss.ffff") + Message + "</i>";   //< added the string data round off from display
			}
			Message += "\n";   //< each message is a line of its own, which Write_r and its 100-line cap count on
			#endregion

			// The line is stored before it is drawn, so lines for servers whose tab is not
			// selected are kept and shown when Update runs for that tab.
			server.ChatHistory.Add(Message);
			Write_r(server, Message);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Write_r(CServer server, String message)
		{
			if (this.InvokeRequired)
			{
				ChatMessageDelegate ccd = new ChatMessageDelegate(Write_r);
				Invoke(ccd, server, message);
				return;
			}
			// Blank lines are skipped. Every message from Write begins with its 13-character
			// timestamp, so message[13] below exists.
			if (message.Trim() == "")
			{
				return;
			}
            int oldSelection = -1, postfix = 1;
			// A reference comparison of the tab's Tag with the server decides whether the line is
			// drawn now.
			if (tabServer.SelectedTab.Tag == server)
			{
				int ln = rtbChatHistory.Lines.Length;
				// At 100 lines the oldest line and its line break are cut, which keeps the box
				// near that size.
				if (ln == 100)//если строк достаточно, то
				{
					rtbChatHistory.Select(0, rtbChatHistory.Text.IndexOf('\n') + 1); //выделяем первую строку вместе с кодом переноса и заменяем ее на пустую строку
					rtbChatHistory.SelectedText = String.Empty;
				}

				#region - WriteMessage_r - запись сообщения в ChatHistory с выделением цветом
				// oldSelection and postfix set where colouring starts. For a box holding "ab\n"
				// (length 3), oldSelection becomes 4 and the caret goes to 3; after a 10-character
				// message the length is 13, so Select(3, 9) colours the message but not its
				// trailing '\n'. For an empty box postfix is 0 and Select(0, 10) covers the whole
				// message.
				oldSelection = rtbChatHistory.Text.Length;
				if (oldSelection != 0)
				{
					oldSelection++; //+ 1 for breses '\n'
					rtbChatHistory.Select(oldSelection - 1, 0);
				}
				else
				{
					postfix = 0;
					rtbChatHistory.Select(oldSelection, 0);
				}
                
            	// The first character after the timestamp chooses the colour: '-' is green, '@' is
            	// blue, anything else is red.
            	if (message[13] == '-')
				{
					rtbChatHistory.SelectedText = message;
					rtbChatHistory.Select(oldSelection - postfix, rtbChatHistory.Text.Length - oldSelection);
					rtbChatHistory.SelectionColor = cGreen;
				}
				else if (message[13] == '@')
				{
					rtbChatHistory.SelectedText = message;
					rtbChatHistory.Select(oldSelection - postfix, rtbChatHistory.Text.Length - oldSelection);
					rtbChatHistory.SelectionColor = cBlue;
				}
				else 
				{
					rtbChatHistory.SelectedText = message;
                    rtbChatHistory.Select(oldSelection - postfix, rtbChatHistory.Text.Length - oldSelection);
                    rtbChatHistory.SelectionColor = cRed;
                }
				rtbChatHistory.Select(oldSelection, 0);//abort inheritance the color from last rows
				// Keeps the newest line in view.
				rtbChatHistory.ScrollToCaret();
				#endregion
			}
		}
		#endregion
		#region - event handlers
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void tabServer_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedTab is null when the last page has been removed, and the casts below would
			// fail.
			if (tabServer.SelectedTab == null)
			{
				return;
			}
			Initialize((CServer)tabServer.SelectedTab.Tag);
			Update((CServer)tabServer.SelectedTab.Tag);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnSend_Click(object sender, EventArgs e)
		{
			// The trimmed text is written back, so whitespace-only input counts as empty and is
			// not sent.
			tbChatEntry.Text = tbChatEntry.Text.Trim();
			if (tbChatEntry.Text == "")// if text box is empty - didn't send anything
			{
				return;
			}
			((CServer)tabServer.SelectedTab.Tag).Execute("rcon_pure 0 " + tbChatEntry.Text.Trim());
			tbChatEntry.ResetText();//clear message box
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnClose_Click(object sender, EventArgs e)
		{
			Hide();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnHistory_Click(object sender, EventArgs e)
		{
			String filename = GetHistoryFileName();
			try
			{
				if (File.Exists(filename))
				{
					// Any exception from opening the file is caught below and shown in a message
					// box.
					Process.Start(filename);
				}
				else
				{
					MessageBox.Show("History file does not exist.", "Log History", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception Ex)
			{
				MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public String GetHistoryFileName() //только на селектед таб
		{
			if (this.InvokeRequired)
			{
				// This reads SelectedTab, so off the UI thread it runs itself through Invoke and
				// returns the string result.
				return (String)Invoke(new XRSMAPI.Callback.String_Void(GetHistoryFileName));
			}
			// The name is the result of UpdateAppDataRoot with "_chat_history.log" appended, for
			// the selected tab only.
			return ((CServer)tabServer.SelectedTab.Tag).UpdateAppDataRoot() + "_chat_history.log";
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Chat_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing by the user only hides the form, so tabs and state survive and the window can
			// be shown again. An application exit or a Windows shutdown closes it.
			if (e.CloseReason != CloseReason.UserClosing)
				return;
			e.Cancel = true;
			Hide();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void tbChatEntry_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				// Marking the key handled keeps Enter from adding a line break to the multiline
				// box; Enter sends the message instead.
				e.Handled = true;
				btnSend_Click(null, null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void TSCM_CloseTab_Click(object sender, EventArgs e)
		{
			tabServer.TabPages.Remove(tabServer.SelectedTab);
			// When the last tab is gone, the main form's chat item is disabled and the window is
			// hidden.
			if (tabServer.TabPages.Count == 0)
			{
				main.TCM_OpenChat.Enabled = false;
				Hide();
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void TSCM_CloseAllExcCurrent_Click(object sender, EventArgs e)
		{
			foreach (TabPage tabpage in tabServer.TabPages)
			{
				// Every page except the selected one is removed by its UID key.
				if (tabpage != tabServer.SelectedTab)
				{
					tabServer.TabPages.RemoveByKey(tabpage.Name);
				}
			}
			main.TCM_OpenChat.Enabled = true;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void TSCM_CloseAllStopped_Click(object sender, EventArgs e)
		{
			foreach (TabPage tabpage in tabServer.TabPages)
			{
				// Pages whose server has Status false are removed.
				if (((CServer)tabpage.Tag).Status == false)
				{
					tabServer.TabPages.RemoveByKey(tabpage.Name);
				}
			}
			if (tabServer.TabPages.Count == 0)
			{
				main.TCM_OpenChat.Enabled = false;
				Hide();
			}
		}
		#endregion
		#endregion
	}
}
