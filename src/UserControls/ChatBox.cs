/*
 * One chat tab: a read-only coloured message log, an input line at the bottom and, in the lobby
 * only, a list of the people present at the right. Pressing Enter in the input line raises
 * TextEnteredEvent; new messages ask the owning window to recolour this box's tab.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace KotHBot.UserControls
{
    public class ChatBox : UserControl
    {
        private ChangeTabColorDelegate changeColor;
        private Person host;
        private Person answerer;

        /// <summary>
        /// Raised with this box and the entered text when Enter is pressed on non-blank input.
        /// </summary>
        public event TextEnteredDelegate TextEnteredEvent;

        public ChatBox(ChangeTabColorDelegate changeColor)
        {
            InitializeComponent();
            this.changeColor = changeColor;
            host = null;
            answerer = null;
            fontChanged(InitSettings.GetSingle().Font);
        }

        public Person Host
        {
            get { return host; }
            set { host = value; }
        }

        /// <summary>
        /// The person answering in this box; null for the lobby. Only the lobby shows the people
        /// list.
        /// </summary>
        public Person Answerer
        {
            get { return answerer; }
            set
            {
                answerer = value;
                peopleListBox.Visible = (answerer == null);
            }
        }

        public bool IsLobby
        {
            get { return answerer == null; }
        }

        /// <summary>
        /// Appends the message in its colour and scrolls to it. For a GivingAnswers message the
        /// answers follow the sender part, required ones marked. Must be called on the UI thread.
        /// </summary>
        public void addMessageToChat(ChatMessage m)
        {
            StringBuilder line = new StringBuilder(m.ToString());
            if (m.Special == ChatMessage.EnumSpecialMessages.GivingAnswers && m.Answers != null)
            {
                line.Append("The correct answer(s): ");
                for (int i = 0; i < m.Answers.Count; i++)
                {
                    if (i > 0)
                    { line.Append(", "); }
                    line.Append(m.Answers[i]);
                    if (m.Required != null && i < m.Required.Count && m.Required[i])
                    { line.Append(" (required)"); }
                }
            }
            line.Append("\n");

            int start = chatTextBox.TextLength;
            chatTextBox.AppendText(line.ToString());
            chatTextBox.Select(start, chatTextBox.TextLength - start);
            chatTextBox.SelectionColor = m.TextColor;
            chatTextBox.Select(chatTextBox.TextLength, 0);
            chatTextBox.ScrollToCaret();

            TabPage page = this.Parent as TabPage;
            if (page != null && changeColor != null)
            {
                changeColor(page.Text);
            }
        }

        public string getChatText()
        {
            return chatTextBox.Text;
        }

        public void addPersonToLobby(Person p)
        {
            if (p != null && !peopleListBox.Items.Contains(p.Name))
            {
                peopleListBox.Items.Add(p.Name);
            }
        }

        public void removePersonFromLobby(Person p)
        {
            if (p != null)
            {
                peopleListBox.Items.Remove(p.Name);
            }
        }

        /// <summary>
        /// Sets the text size of the chat, the input line and the people list; the family is kept.
        /// </summary>
        public void fontChanged(InitSettings.FontSetting f)
        {
            float size;
            if (f == InitSettings.FontSetting.Largest)
            { size = 12F; }
            else if (f == InitSettings.FontSetting.Larger)
            { size = 10F; }
            else
            { size = 8.25F; }

            chatTextBox.Font = new Font(chatTextBox.Font.FontFamily, size);
            inputTextBox.Font = new Font(inputTextBox.Font.FontFamily, size);
            peopleListBox.Font = new Font(peopleListBox.Font.FontFamily, size);
        }

        /// <summary>
        /// Enter sends the input (unless it is blank) and clears it. The key press is suppressed so
        /// the single-line box does not beep.
        /// </summary>
        private void inputTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                string text = inputTextBox.Text.Trim();
                if (text.Length > 0)
                {
                    inputTextBox.Clear();
                    if (TextEnteredEvent != null)
                    {
                        TextEnteredEvent(this, text);
                    }
                }
            }
        }

        #region initialize stuff
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.RichTextBox chatTextBox;
        private System.Windows.Forms.TextBox inputTextBox;
        private System.Windows.Forms.ListBox peopleListBox;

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
            this.chatTextBox = new System.Windows.Forms.RichTextBox();
            this.inputTextBox = new System.Windows.Forms.TextBox();
            this.peopleListBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // chatTextBox
            // 
            this.chatTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.chatTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chatTextBox.Location = new System.Drawing.Point(0, 0);
            this.chatTextBox.Name = "chatTextBox";
            this.chatTextBox.ReadOnly = true;
            this.chatTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.chatTextBox.Size = new System.Drawing.Size(270, 280);
            this.chatTextBox.TabIndex = 1;
            this.chatTextBox.Text = "";
            // 
            // inputTextBox
            // 
            this.inputTextBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.inputTextBox.Location = new System.Drawing.Point(0, 280);
            this.inputTextBox.Name = "inputTextBox";
            this.inputTextBox.Size = new System.Drawing.Size(400, 20);
            this.inputTextBox.TabIndex = 0;
            this.inputTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.inputTextBox_KeyDown);
            // 
            // peopleListBox
            // 
            this.peopleListBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.peopleListBox.IntegralHeight = false;
            this.peopleListBox.Location = new System.Drawing.Point(270, 0);
            this.peopleListBox.Name = "peopleListBox";
            this.peopleListBox.Size = new System.Drawing.Size(130, 280);
            this.peopleListBox.TabIndex = 2;
            // 
            // ChatBox
            // 
            // Docking runs from the last control added to the first, so the input line takes the
            // full width at the bottom, the list takes the right side and the chat fills the rest.
            this.Controls.Add(this.chatTextBox);
            this.Controls.Add(this.peopleListBox);
            this.Controls.Add(this.inputTextBox);
            this.Name = "ChatBox";
            this.Size = new System.Drawing.Size(400, 300);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
