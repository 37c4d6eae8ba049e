/*
 * Shows one chat pane shared by several servers, one tab per server key, and keeps each server's
 * chat lines in that server's ChatHistory list. Write stamps an incoming message, stores it and
 * hands it to Write_r, which colours and appends it only when that server's tab is selected.
 * Switching tabs clears the box and replays the stored history through Write_r. The public entry
 * points re-invoke themselves on the UI thread through the cached delegates, so they can be called
 * from worker threads. Sending goes to the server whose key was last passed to Initialize.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace xrServerManager
{
    public partial class Chat : Form
    {
        /// <summary>
        /// Key of the server the form was last initialized for; the send button targets it.
        /// </summary>
        int lCKey;
        string[] Args;
        Color cRed;
        Color cBlue;
        Color cGreen;
        /// <summary>
        /// Cached delegates let CheckTab, Write and Write_r re-invoke themselves on the UI thread.
        /// </summary>
        Main.IntDelegate CheckTab_delegate;
        ChatMessageDelegate Write_delegate;
        ChatMessageDelegate Write_r_delegate;
        public delegate void ChatMessageDelegate(int _CKey, string _Message);
        char[] TrimChars;

        public Chat()
        {
            TrimChars = new char[] { '\r', '\n' };
            construct();
        }

        public Chat(int CKey)
        {
            TrimChars = new char[] { '\r', '\n' };
            construct();
            Initialize(CKey);
        }

        void construct()
        {
            Icon = Properties.Resources.xrServerManager;
            cRed = Color.FromArgb(192, 80, 77);
            cBlue = Color.FromArgb(79, 129, 189);
            cGreen = Color.FromArgb(135, 157, 59);
            // Must run before the next line, because tabServer and CMtabServer only exist after
            // InitializeComponent.
            InitializeComponent();
            tabServer.ContextMenu = CMtabServer;
            Write_delegate = new ChatMessageDelegate(Write);
            Write_r_delegate = new ChatMessageDelegate(Write_r);
            CheckTab_delegate = new Main.IntDelegate(CheckTab);
            Main.WaitForWindowHandle(this);
        }

        public void Initialize(int CKey)
        {
            lCKey = CKey;
            // The window title and the tab text both come from the first column of the server's
            // row in the main list.
            Text = "Чат сервера (" + Root.MainModule.ServerListBox.Items[Root.MainModule.CTableID(lCKey)].SubItems[0].Text + ")";
            CheckTab(CKey);
            // Tab pages are keyed by the decimal CKey, so SelectTab and the handlers below parse
            // the key back out of the tab name.
            tabServer.SelectTab(lCKey.ToString());
            Update(CKey);
        }

        public void ShowAndActivate()
        {
            this.Show();
            this.Activate();
        }
        
        /// <summary>
        /// Adds a tab for CKey, named by the key and captioned with the server name, only if none
        /// with that key exists, so repeated calls are harmless.
        /// </summary>
        public void CheckTab(int CKey)
        {
            if (InvokeRequired)
            {
                Invoke(CheckTab_delegate, CKey);
                return;
            }
            bool AddTab = false;
            if (tabServer.TabPages.ContainsKey(CKey.ToString()))
            {
                AddTab = true;
            }
            if (!AddTab)
            {
                tabServer.TabPages.Add(CKey.ToString(), Root.MainModule.ServerListBox.Items[Root.MainModule.CTableID(CKey)].SubItems[0].Text);
            }
        }

        public void Update(int CKey)
        {
            UseWaitCursor = true;
            rtbChatHistory.Clear();
            // Replays stored lines starting at ChatHistoryIndex; Write_r draws them only if CKey's
            // tab is the selected one.
            for (int i = Main.Server[Root.MainModule.CTableID(CKey)].ChatHistoryIndex; i < Main.Server[Root.MainModule.CTableID(CKey)].ChatHistory.Count; i++)
            {
                Invoke(Write_r_delegate, CKey, Main.Server[Root.MainModule.CTableID(CKey)].ChatHistory[i]);
            }
            UseWaitCursor = false;
        }

        public void Write(int CKey, string Message)
        {
            if (InvokeRequired)
            {
                Invoke(Write_delegate, CKey, Message);
                return;
            }
            CheckTab(CKey);
            // "-Local " and "+Local " both drop 7 characters, and any other message drops its
            // first 5, so a message shorter than 5 characters makes Substring throw. Example:
            // "-Local -hi" becomes the 19-character timestamp + "-hi\n".
            if (Message.StartsWith("-Local "))
            {
                Message = Message.Substring(7);
                Message = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + Message + "\n";
            }
            else if (Message.StartsWith("+Local "))
            {
                Message = Message.Substring(7);
                Message = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + Message + "\n";
            }
            else
            {
                Message = Message.Substring(5);
                Message = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + Message + "\n";
            }
            // The stored line is already stamped, so Update can replay it straight into Write_r.
            Main.Server[Root.MainModule.CTableID(CKey)].ChatHistory.Add(Message);
            Write_r(CKey, Message);
        }

        public void Write_r(int CKey, string Message)
        {
            if (InvokeRequired)
            {
                Invoke(Write_r_delegate, CKey, Message);
                return;
            }
            // Blank lines are dropped before the Message[19] lookup below.
            if (Message.Trim() == "")
                return;

            int SelBegin = -1;
            int cOffset = 1;

            if (tabServer.SelectedTab.Name == Convert.ToString(CKey))
            {
                int rLines = rtbChatHistory.Lines.Length;
                // Keeps the box near 100 lines by deleting the first line through its '\n' before
                // adding the next.
                if (rLines == 100)
                {
                    rtbChatHistory.Select(0, rtbChatHistory.Text.IndexOf('\n') + 1);
                    rtbChatHistory.SelectedText = "";
                }
                SelBegin = rtbChatHistory.Text.Length;
                // When text exists, the caret goes to the end and cOffset 1 later keeps the
                // trailing newline out of the coloured range. Example: old length 30, 25-character
                // message: SelBegin 31, new length 55, Select(30, 24) colours the message without
                // its '\n'.
                if (SelBegin != 0)
                {
                    SelBegin++;
                    rtbChatHistory.Select(SelBegin - 1, 0);
                }
                else
                {
                    cOffset = 0;
                    rtbChatHistory.Select(SelBegin, 0);
                }
                // The first character after the 19 of the timestamp that Write puts first picks the
                // colour: '-' is green, '@' is blue, anything else is red.
                if (Message[19] == '-')
                {
                    rtbChatHistory.SelectedText = Message;
                    rtbChatHistory.Select(SelBegin - cOffset, rtbChatHistory.Text.Length - SelBegin);
                    rtbChatHistory.SelectionColor = cGreen;
                }
                else if (Message[19] == '@')
                {
                    rtbChatHistory.SelectedText = Message;
                    rtbChatHistory.Select(SelBegin - cOffset, rtbChatHistory.Text.Length - SelBegin);
                    rtbChatHistory.SelectionColor = cBlue;
                }
                else
                {
                    rtbChatHistory.SelectedText = Message;
                    rtbChatHistory.Select(SelBegin - cOffset, rtbChatHistory.Text.Length - SelBegin);
                    rtbChatHistory.SelectionColor = cRed;
                }
                // Puts the caret inside the newly added line so ScrollToCaret brings it into view.
                rtbChatHistory.Select(SelBegin, 0);
                rtbChatHistory.ScrollToCaret();
            }
        }
         
        private void tabServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedTab is null once the last tab is removed.
            if (tabServer.SelectedTab == null)
                return;
            Initialize(Convert.ToInt32(tabServer.SelectedTab.Name));
            Update(Convert.ToInt32(tabServer.SelectedTab.Name));
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            tbChatEntry.Text = tbChatEntry.Text.Trim();
            if (tbChatEntry.Text == "")
                return;
            
            // Text is sent only when both Status and StatusQueue of the server are true; otherwise
            // the entry is still cleared below.
            if (Main.Server[Root.MainModule.CTableID(lCKey)].Status && Main.Server[Root.MainModule.CTableID(lCKey)].StatusQueue)
            {
                if (Main.Server[Root.MainModule.CTableID(lCKey)].Type == "DA")
                {
                    // Arguments are the CConsole.Execute value as a string, the typed text, and an
                    // empty string.
                    Args = new string[] { "" + xrFunctions.CConsole.Execute, "" + tbChatEntry.Text.Trim(), "" };
                }
                else
                {
                    Args = new string[] { "" + xrFunctions.CConsole.Execute, "" + tbChatEntry.Text.Trim(), "" };
                }
                Root.MainModule.CallFunction(lCKey, Args);
            }
            tbChatEntry.ResetText();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void btnHistory_Click(object sender, EventArgs e)
        {
            // The log path belongs to the selected tab's server, not necessarily lCKey.
            string AppT = GetHistoryFileName();
            try
            {
                if (System.IO.File.Exists(AppT))
                {
                    // Any failure here, including from Process.Start, is shown in the error box
                    // below rather than thrown.
                    Process.Start(AppT);
                }
                else
                {
                    MessageBox.Show("История чата пуста.", "История", MessageBoxButtons.OK,MessageBoxIcon.Information);
                }
            }
            catch (Exception Error)
            {
                MessageBox.Show(Error.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        public string GetHistoryFileName()
        {
            // Marshals to the UI thread because it reads tabServer; it needs a selected tab or the
            // Name lookup fails.
            if (InvokeRequired)
                return (string)Invoke(new Main.String_VoidDelegate(GetHistoryFileName));               
            return Root.MainModule.GetAppDataRoot(Root.MainModule.GetFsltx(Root.MainModule.CTableID(Convert.ToInt32(tabServer.SelectedTab.Name)))) + "\\chat_history.log";
        }

        private void Chat_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the user only hides the form so the tabs and the form instance stay alive
            // for reuse. An application exit or a Windows shutdown closes it.
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            e.Cancel = true;
            Hide();
        }

        private void tbChatEntry_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                // Handled stops the multiline box from inserting the Enter as a newline before the
                // text is sent.
                e.Handled = true;
                btnSend_Click(null, null);
            }
        }

        private void TSCM_CloseTab_Click(object sender, EventArgs e)
        {
            // With no tabs left, the chat entry in the main form is disabled and this form hides.
            tabServer.TabPages.Remove(tabServer.SelectedTab);
            if (tabServer.TabPages.Count == 0)
            {
                Root.MainModule.TICM_OpenChat.Enabled = false;
                Hide();
            }
        }
        
        private void TSCM_CloseAllExcCurrent_Click(object sender, EventArgs e)
        {
            foreach (TabPage page in tabServer.TabPages)
            {
                // Compares references so only the selected page survives.
                if ((object)page != (object)tabServer.SelectedTab)
                {
                    tabServer.TabPages.RemoveByKey(page.Name);
                }
            }
            // The current tab is always kept here, so the chat entry in the main form stays
            // enabled.
            Root.MainModule.TICM_OpenChat.Enabled = true;
        }

        private void TSCM_CloseAllStopped_Click(object sender, EventArgs e)
        {
            foreach (TabPage page in tabServer.TabPages)
            {
                // A tab is closed when its server's Status is false.
                bool Status = Main.Server[Root.MainModule.CTableID(Convert.ToInt32(page.Name))].Status;
                if (!Status)
                {
                    tabServer.TabPages.RemoveByKey(page.Name);
                }
            }
            // If every server was stopped, behaves like closing the last tab: disable the chat
            // entry in the main form and hide.
            if (tabServer.TabPages.Count == 0)
            {
                Root.MainModule.TICM_OpenChat.Enabled = false;
                Hide();
            }
        }
    }
}
