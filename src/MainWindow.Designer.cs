using System.Drawing;
using System.Windows.Forms;

namespace KotHBot
{
    partial class MainWindow
    {
        private System.ComponentModel.IContainer components = null;

        private MenuStrip menuStrip;
        private ToolStripMenuItem fileMenu, newKotHMenuItem, openKotHMenuItem, saveKotHMenuItem, editKotHMenuItem,
            saveProfileMenuItem, saveResultsMenuItem, saveChatLogMenuItem, exitMenuItem;
        private ToolStripMenuItem kothMenu, selfRunMenuItem, runToLobbyMenuItem, tiebreakersMenuItem,
            viewPendingMenuItem, showLeaderboardMenuItem;
        private ToolStripMenuItem lobbyMenu, hostLobbyMenuItem, connectMenuItem, changeLobbyPasswordMenuItem;
        private ToolStripMenuItem optionsMenu, timestampMenu, afterNameMenuItem, beforeNameMenuItem, noTimestampMenuItem,
            fontMenu, normalFontMenuItem, largerFontMenuItem, largestFontMenuItem, beep10MenuItem, beep5MenuItem,
            resizeMenuItem;
        private Panel namePanel;
        private TextBox nameBox;
        private Panel sidePanel;
        private Splitter sideSplitter;
        private Label timeLabel;
        private ComboBox questionsComboBox;
        private Button askQuestionButton, cancelQuestionButton, endTimeButton, addTimeButton, subtractTimeButton,
            submitMarksButton, commitChangesButton, viewPendingButton;
        private NumericUpDown secondsBox;
        private Label leaderboardLabel, responseLabel;
        private ListView leaderboardListView, responseListView;
        private BorderControl leaderboardBorder, responseBorder;
        private SaveFileDialog saveFileDialog;
        private OpenFileDialog openFileDialog;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private ToolStripMenuItem item(string text, System.EventHandler click)
        {
            ToolStripMenuItem i = new ToolStripMenuItem(text);
            if (click != null)
            {
                i.Click += click;
            }
            return i;
        }

        private Button button(string text, int y, System.EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.Location = new Point(6, y);
            b.Size = new Size(sidePanel.Width - 12, 24);
            b.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            b.Click += click;
            sidePanel.Controls.Add(b);
            return b;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // menus
            // 
            menuStrip = new MenuStrip();
            fileMenu = item("&File", null);
            newKotHMenuItem = item("&New KotH", newKotHMenuItem_Click);
            openKotHMenuItem = item("&Open KotH...", openKotHMenuItem_Click);
            saveKotHMenuItem = item("&Save KotH As...", saveKotHMenuItem_Click);
            editKotHMenuItem = item("&Edit KotH", editKotHMenuItem_Click);
            saveProfileMenuItem = item("Save &Profile...", saveProfileMenuItem_Click);
            saveResultsMenuItem = item("Save &Results...", saveResultsMenuItem_Click);
            saveChatLogMenuItem = item("Save &Chat Log...", saveChatLogMenuItem_Click);
            exitMenuItem = item("E&xit", delegate { Close(); });
            fileMenu.DropDownItems.AddRange(new ToolStripItem[] { newKotHMenuItem, openKotHMenuItem, saveKotHMenuItem,
                editKotHMenuItem, new ToolStripSeparator(), saveProfileMenuItem, saveResultsMenuItem, saveChatLogMenuItem,
                new ToolStripSeparator(), exitMenuItem });
            kothMenu = item("&KotH", null);
            selfRunMenuItem = item("&Self-Run KotH", selfRunMenuItem_Click);
            runToLobbyMenuItem = item("&Run KotH to Lobby", runToLobbyMenuItem_Click);
            tiebreakersMenuItem = item("&Tiebreakers...", tiebreakersMenuItem_Click);
            viewPendingMenuItem = item("&View Pending Changes...", viewPendingButton_Click);
            showLeaderboardMenuItem = item("Show &Leaderboard", showLeaderboardMenuItem_Click);
            showLeaderboardMenuItem.Checked = true;
            kothMenu.DropDownItems.AddRange(new ToolStripItem[] { selfRunMenuItem, runToLobbyMenuItem, tiebreakersMenuItem,
                viewPendingMenuItem, showLeaderboardMenuItem });
            lobbyMenu = item("&Lobby", null);
            hostLobbyMenuItem = item("&Host...", hostLobbyMenuItem_Click);
            connectMenuItem = item("&Connect...", connectMenuItem_Click);
            changeLobbyPasswordMenuItem = item("Change Lobby &Password...", changeLobbyPasswordMenuItem_Click);
            lobbyMenu.DropDownItems.AddRange(new ToolStripItem[] { hostLobbyMenuItem, connectMenuItem, changeLobbyPasswordMenuItem });
            optionsMenu = item("&Options", null);
            timestampMenu = item("&Timestamps", null);
            afterNameMenuItem = item("&After Name", delegate { setTimestamp(InitSettings.TimestampSetting.AfterName); });
            beforeNameMenuItem = item("&Before Name", delegate { setTimestamp(InitSettings.TimestampSetting.BeforeName); });
            noTimestampMenuItem = item("&None", delegate { setTimestamp(InitSettings.TimestampSetting.None); });
            timestampMenu.DropDownItems.AddRange(new ToolStripItem[] { afterNameMenuItem, beforeNameMenuItem, noTimestampMenuItem });
            fontMenu = item("&Font Size", null);
            normalFontMenuItem = item("&Normal", delegate { setFont(InitSettings.FontSetting.Normal); });
            largerFontMenuItem = item("&Larger", delegate { setFont(InitSettings.FontSetting.Larger); });
            largestFontMenuItem = item("L&argest", delegate { setFont(InitSettings.FontSetting.Largest); });
            fontMenu.DropDownItems.AddRange(new ToolStripItem[] { normalFontMenuItem, largerFontMenuItem, largestFontMenuItem });
            beep10MenuItem = item("Beep at &10 Seconds", delegate { setBeeps(!InitSettings.GetSingle().Beep10, InitSettings.GetSingle().Beep5); });
            beep5MenuItem = item("Beep at &5 Seconds", delegate { setBeeps(InitSettings.GetSingle().Beep10, !InitSettings.GetSingle().Beep5); });
            resizeMenuItem = item("&Resize Controls...", resizeMenuItem_Click);
            optionsMenu.DropDownItems.AddRange(new ToolStripItem[] { timestampMenu, fontMenu, beep10MenuItem, beep5MenuItem, resizeMenuItem });
            menuStrip.Items.AddRange(new ToolStripItem[] { fileMenu, kothMenu, lobbyMenu, optionsMenu });
            // 
            // name panel
            // 
            namePanel = new Panel();
            namePanel.Dock = DockStyle.Top;
            namePanel.Height = 28;
            Label nameLabel = new Label();
            nameLabel.Text = "Your Name:";
            nameLabel.Location = new Point(6, 7);
            nameLabel.AutoSize = true;
            nameBox = new TextBox();
            nameBox.Location = new Point(80, 4);
            nameBox.Size = new Size(160, 20);
            nameBox.TextChanged += new System.EventHandler(nameBox_TextChanged);
            namePanel.Controls.Add(nameLabel);
            namePanel.Controls.Add(nameBox);
            // 
            // side panel
            // 
            sidePanel = new Panel();
            sidePanel.Dock = DockStyle.Right;
            sidePanel.Width = 280;
            sidePanel.AutoScroll = true;
            sideSplitter = new Splitter();
            sideSplitter.Dock = DockStyle.Right;
            sideSplitter.SplitterMoved += new SplitterEventHandler(sideSplitter_SplitterMoved);
            timeLabel = new Label();
            timeLabel.Font = new Font(FontFamily.GenericMonospace, 20F, FontStyle.Bold);
            timeLabel.Location = new Point(6, 4);
            timeLabel.Size = new Size(sidePanel.Width - 12, 36);
            timeLabel.TextAlign = ContentAlignment.MiddleCenter;
            timeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            timeLabel.Text = "--:--.-";
            sidePanel.Controls.Add(timeLabel);
            questionsComboBox = new ComboBox();
            questionsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            questionsComboBox.Location = new Point(6, 44);
            questionsComboBox.Size = new Size(sidePanel.Width - 12, 21);
            questionsComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            sidePanel.Controls.Add(questionsComboBox);
            askQuestionButton = button("Ask Question", 70, askQuestionButton_Click);
            cancelQuestionButton = button("Cancel Question", 98, cancelQuestionButton_Click);
            endTimeButton = button("End Time", 126, endTimeButton_Click);
            secondsBox = new NumericUpDown();
            secondsBox.Location = new Point(6, 156);
            secondsBox.Size = new Size(60, 20);
            secondsBox.Maximum = 3600;
            secondsBox.Minimum = 1;
            secondsBox.Value = 10;
            sidePanel.Controls.Add(secondsBox);
            addTimeButton = button("Add s", 154, delegate { addTime((int)secondsBox.Value * 1000); });
            addTimeButton.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            addTimeButton.Location = new Point(72, 154);
            addTimeButton.Width = 90;
            subtractTimeButton = button("Subtract s", 154, delegate { addTime(-(int)secondsBox.Value * 1000); });
            subtractTimeButton.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            subtractTimeButton.Location = new Point(166, 154);
            subtractTimeButton.Width = 90;
            submitMarksButton = button("Submit Marks", 182, submitMarksButton_Click);
            commitChangesButton = button("Commit Changes (0)", 210, commitChangesButton_Click);
            viewPendingButton = button("View Pending Changes", 238, viewPendingButton_Click);
            leaderboardLabel = new Label();
            leaderboardLabel.Text = "Leaderboard";
            leaderboardLabel.Location = new Point(6, 268);
            leaderboardLabel.AutoSize = true;
            sidePanel.Controls.Add(leaderboardLabel);
            leaderboardListView = new ListView();
            leaderboardListView.View = View.Details;
            leaderboardListView.FullRowSelect = true;
            leaderboardListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            leaderboardListView.Columns.Add("Name", 170);
            leaderboardListView.Columns.Add("Score", 60);
            leaderboardBorder = new BorderControl(leaderboardListView);
            leaderboardBorder.BackColor = Color.SteelBlue;
            leaderboardBorder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            sidePanel.Controls.Add(leaderboardBorder);
            responseLabel = new Label();
            responseLabel.Text = "Response Details";
            responseLabel.AutoSize = true;
            sidePanel.Controls.Add(responseLabel);
            responseListView = new ListView();
            responseListView.View = View.Details;
            responseListView.FullRowSelect = true;
            responseListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            responseListView.Columns.Add("Name", 110);
            responseListView.Columns.Add("Points", 50);
            responseListView.Columns.Add("Answers", 70);
            responseBorder = new BorderControl(responseListView);
            responseBorder.BackColor = Color.SteelBlue;
            responseBorder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            sidePanel.Controls.Add(responseBorder);
            saveFileDialog = new SaveFileDialog();
            openFileDialog = new OpenFileDialog();
            // 
            // MainWindow
            // 
            this.ClientSize = new Size(1000, 720);
            this.IsMdiContainer = true;
            this.MainMenuStrip = menuStrip;
            this.Controls.Add(sideSplitter);
            this.Controls.Add(sidePanel);
            this.Controls.Add(namePanel);
            this.Controls.Add(menuStrip);
            this.Name = "MainWindow";
            this.FormClosing += new FormClosingEventHandler(MainWindow_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
