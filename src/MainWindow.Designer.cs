namespace KotHBot
{
    partial class MainWindow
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
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.newKotHMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openKotHMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveKotHMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editKotHMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveProfileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveResultsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveChatLogMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kothMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.selfRunMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runToLobbyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tiebreakersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewPendingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showLeaderboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lobbyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.hostLobbyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeLobbyPasswordMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.timestampMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.afterNameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beforeNameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noTimestampMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fontMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.normalFontMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.largerFontMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.largestFontMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beep10MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beep5MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.namePanel = new System.Windows.Forms.Panel();
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameBox = new System.Windows.Forms.TextBox();
            this.sidePanel = new System.Windows.Forms.Panel();
            this.sideSplitter = new System.Windows.Forms.Splitter();
            this.timeLabel = new System.Windows.Forms.Label();
            this.questionsComboBox = new System.Windows.Forms.ComboBox();
            this.askQuestionButton = new System.Windows.Forms.Button();
            this.cancelQuestionButton = new System.Windows.Forms.Button();
            this.endTimeButton = new System.Windows.Forms.Button();
            this.secondsBox = new System.Windows.Forms.NumericUpDown();
            this.addTimeButton = new System.Windows.Forms.Button();
            this.subtractTimeButton = new System.Windows.Forms.Button();
            this.submitMarksButton = new System.Windows.Forms.Button();
            this.commitChangesButton = new System.Windows.Forms.Button();
            this.viewPendingButton = new System.Windows.Forms.Button();
            this.leaderboardLabel = new System.Windows.Forms.Label();
            this.leaderboardListView = new System.Windows.Forms.ListView();
            this.leaderboardNameColumn = new System.Windows.Forms.ColumnHeader();
            this.leaderboardScoreColumn = new System.Windows.Forms.ColumnHeader();
            this.leaderboardBorder = new global::BorderControl(this.leaderboardListView);
            this.responseLabel = new System.Windows.Forms.Label();
            this.responseListView = new System.Windows.Forms.ListView();
            this.responseNameColumn = new System.Windows.Forms.ColumnHeader();
            this.responsePointsColumn = new System.Windows.Forms.ColumnHeader();
            this.responseAnswersColumn = new System.Windows.Forms.ColumnHeader();
            this.responseBorder = new global::BorderControl(this.responseListView);
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip.SuspendLayout();
            this.namePanel.SuspendLayout();
            this.sidePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.secondsBox)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.kothMenu,
            this.lobbyMenu,
            this.optionsMenu});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1180, 24);
            this.menuStrip.TabIndex = 4;
            // 
            // fileMenu
            // 
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newKotHMenuItem,
            this.openKotHMenuItem,
            this.saveKotHMenuItem,
            this.editKotHMenuItem,
            this.toolStripSeparator1,
            this.saveProfileMenuItem,
            this.saveResultsMenuItem,
            this.saveChatLogMenuItem,
            this.toolStripSeparator2,
            this.exitMenuItem});
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Text = "&File";
            // 
            // newKotHMenuItem
            // 
            this.newKotHMenuItem.Name = "newKotHMenuItem";
            this.newKotHMenuItem.Text = "&New KotH";
            this.newKotHMenuItem.Click += new System.EventHandler(this.newKotHMenuItem_Click);
            // 
            // openKotHMenuItem
            // 
            this.openKotHMenuItem.Name = "openKotHMenuItem";
            this.openKotHMenuItem.Text = "&Open KotH...";
            this.openKotHMenuItem.Click += new System.EventHandler(this.openKotHMenuItem_Click);
            // 
            // saveKotHMenuItem
            // 
            this.saveKotHMenuItem.Name = "saveKotHMenuItem";
            this.saveKotHMenuItem.Text = "&Save KotH As...";
            this.saveKotHMenuItem.Click += new System.EventHandler(this.saveKotHMenuItem_Click);
            // 
            // editKotHMenuItem
            // 
            this.editKotHMenuItem.Name = "editKotHMenuItem";
            this.editKotHMenuItem.Text = "&Edit KotH";
            this.editKotHMenuItem.Click += new System.EventHandler(this.editKotHMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // saveProfileMenuItem
            // 
            this.saveProfileMenuItem.Name = "saveProfileMenuItem";
            this.saveProfileMenuItem.Text = "Save &Profile...";
            this.saveProfileMenuItem.Click += new System.EventHandler(this.saveProfileMenuItem_Click);
            // 
            // saveResultsMenuItem
            // 
            this.saveResultsMenuItem.Name = "saveResultsMenuItem";
            this.saveResultsMenuItem.Text = "Save &Results...";
            this.saveResultsMenuItem.Click += new System.EventHandler(this.saveResultsMenuItem_Click);
            // 
            // saveChatLogMenuItem
            // 
            this.saveChatLogMenuItem.Name = "saveChatLogMenuItem";
            this.saveChatLogMenuItem.Text = "Save &Chat Log...";
            this.saveChatLogMenuItem.Click += new System.EventHandler(this.saveChatLogMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Text = "E&xit";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // kothMenu
            // 
            this.kothMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selfRunMenuItem,
            this.runToLobbyMenuItem,
            this.tiebreakersMenuItem,
            this.viewPendingMenuItem,
            this.showLeaderboardMenuItem});
            this.kothMenu.Name = "kothMenu";
            this.kothMenu.Text = "&KotH";
            // 
            // selfRunMenuItem
            // 
            this.selfRunMenuItem.Name = "selfRunMenuItem";
            this.selfRunMenuItem.Text = "&Self-Run KotH";
            this.selfRunMenuItem.Click += new System.EventHandler(this.selfRunMenuItem_Click);
            // 
            // runToLobbyMenuItem
            // 
            this.runToLobbyMenuItem.Name = "runToLobbyMenuItem";
            this.runToLobbyMenuItem.Text = "&Run KotH to Lobby";
            this.runToLobbyMenuItem.Click += new System.EventHandler(this.runToLobbyMenuItem_Click);
            // 
            // tiebreakersMenuItem
            // 
            this.tiebreakersMenuItem.Name = "tiebreakersMenuItem";
            this.tiebreakersMenuItem.Text = "&Tiebreakers...";
            this.tiebreakersMenuItem.Click += new System.EventHandler(this.tiebreakersMenuItem_Click);
            // 
            // viewPendingMenuItem
            // 
            this.viewPendingMenuItem.Name = "viewPendingMenuItem";
            this.viewPendingMenuItem.Text = "&View Pending Changes...";
            this.viewPendingMenuItem.Click += new System.EventHandler(this.viewPendingButton_Click);
            // 
            // showLeaderboardMenuItem
            // 
            this.showLeaderboardMenuItem.Checked = true;
            this.showLeaderboardMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showLeaderboardMenuItem.Name = "showLeaderboardMenuItem";
            this.showLeaderboardMenuItem.Text = "Show &Leaderboard";
            this.showLeaderboardMenuItem.Click += new System.EventHandler(this.showLeaderboardMenuItem_Click);
            // 
            // lobbyMenu
            // 
            this.lobbyMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hostLobbyMenuItem,
            this.connectMenuItem,
            this.changeLobbyPasswordMenuItem});
            this.lobbyMenu.Name = "lobbyMenu";
            this.lobbyMenu.Text = "&Lobby";
            // 
            // hostLobbyMenuItem
            // 
            this.hostLobbyMenuItem.Name = "hostLobbyMenuItem";
            this.hostLobbyMenuItem.Text = "&Host...";
            this.hostLobbyMenuItem.Click += new System.EventHandler(this.hostLobbyMenuItem_Click);
            // 
            // connectMenuItem
            // 
            this.connectMenuItem.Name = "connectMenuItem";
            this.connectMenuItem.Text = "&Connect...";
            this.connectMenuItem.Click += new System.EventHandler(this.connectMenuItem_Click);
            // 
            // changeLobbyPasswordMenuItem
            // 
            this.changeLobbyPasswordMenuItem.Name = "changeLobbyPasswordMenuItem";
            this.changeLobbyPasswordMenuItem.Text = "Change Lobby &Password...";
            this.changeLobbyPasswordMenuItem.Click += new System.EventHandler(this.changeLobbyPasswordMenuItem_Click);
            // 
            // optionsMenu
            // 
            this.optionsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.timestampMenu,
            this.fontMenu,
            this.beep10MenuItem,
            this.beep5MenuItem,
            this.resizeMenuItem});
            this.optionsMenu.Name = "optionsMenu";
            this.optionsMenu.Text = "&Options";
            // 
            // timestampMenu
            // 
            this.timestampMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.afterNameMenuItem,
            this.beforeNameMenuItem,
            this.noTimestampMenuItem});
            this.timestampMenu.Name = "timestampMenu";
            this.timestampMenu.Text = "&Timestamps";
            // 
            // afterNameMenuItem
            // 
            this.afterNameMenuItem.Name = "afterNameMenuItem";
            this.afterNameMenuItem.Text = "&After Name";
            this.afterNameMenuItem.Click += new System.EventHandler(this.afterNameMenuItem_Click);
            // 
            // beforeNameMenuItem
            // 
            this.beforeNameMenuItem.Name = "beforeNameMenuItem";
            this.beforeNameMenuItem.Text = "&Before Name";
            this.beforeNameMenuItem.Click += new System.EventHandler(this.beforeNameMenuItem_Click);
            // 
            // noTimestampMenuItem
            // 
            this.noTimestampMenuItem.Name = "noTimestampMenuItem";
            this.noTimestampMenuItem.Text = "&None";
            this.noTimestampMenuItem.Click += new System.EventHandler(this.noTimestampMenuItem_Click);
            // 
            // fontMenu
            // 
            this.fontMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.normalFontMenuItem,
            this.largerFontMenuItem,
            this.largestFontMenuItem});
            this.fontMenu.Name = "fontMenu";
            this.fontMenu.Text = "&Font Size";
            // 
            // normalFontMenuItem
            // 
            this.normalFontMenuItem.Name = "normalFontMenuItem";
            this.normalFontMenuItem.Text = "&Normal";
            this.normalFontMenuItem.Click += new System.EventHandler(this.normalFontMenuItem_Click);
            // 
            // largerFontMenuItem
            // 
            this.largerFontMenuItem.Name = "largerFontMenuItem";
            this.largerFontMenuItem.Text = "&Larger";
            this.largerFontMenuItem.Click += new System.EventHandler(this.largerFontMenuItem_Click);
            // 
            // largestFontMenuItem
            // 
            this.largestFontMenuItem.Name = "largestFontMenuItem";
            this.largestFontMenuItem.Text = "L&argest";
            this.largestFontMenuItem.Click += new System.EventHandler(this.largestFontMenuItem_Click);
            // 
            // beep10MenuItem
            // 
            this.beep10MenuItem.Name = "beep10MenuItem";
            this.beep10MenuItem.Text = "Beep at &10 Seconds";
            this.beep10MenuItem.Click += new System.EventHandler(this.beep10MenuItem_Click);
            // 
            // beep5MenuItem
            // 
            this.beep5MenuItem.Name = "beep5MenuItem";
            this.beep5MenuItem.Text = "Beep at &5 Seconds";
            this.beep5MenuItem.Click += new System.EventHandler(this.beep5MenuItem_Click);
            // 
            // resizeMenuItem
            // 
            this.resizeMenuItem.Name = "resizeMenuItem";
            this.resizeMenuItem.Text = "&Resize Controls...";
            this.resizeMenuItem.Click += new System.EventHandler(this.resizeMenuItem_Click);
            // 
            // namePanel
            // 
            this.namePanel.Controls.Add(this.nameLabel);
            this.namePanel.Controls.Add(this.nameBox);
            this.namePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.namePanel.Location = new System.Drawing.Point(0, 28);
            this.namePanel.Name = "namePanel";
            this.namePanel.Size = new System.Drawing.Size(1180, 28);
            this.namePanel.TabIndex = 3;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(6, 7);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(67, 17);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "Your Name:";
            // 
            // nameBox
            // 
            this.nameBox.Location = new System.Drawing.Point(80, 4);
            this.nameBox.Name = "nameBox";
            this.nameBox.Size = new System.Drawing.Size(160, 20);
            this.nameBox.TabIndex = 1;
            this.nameBox.TextChanged += new System.EventHandler(this.nameBox_TextChanged);
            // 
            // sidePanel
            // 
            this.sidePanel.AutoScroll = true;
            this.sidePanel.Controls.Add(this.timeLabel);
            this.sidePanel.Controls.Add(this.questionsComboBox);
            this.sidePanel.Controls.Add(this.askQuestionButton);
            this.sidePanel.Controls.Add(this.cancelQuestionButton);
            this.sidePanel.Controls.Add(this.endTimeButton);
            this.sidePanel.Controls.Add(this.secondsBox);
            this.sidePanel.Controls.Add(this.addTimeButton);
            this.sidePanel.Controls.Add(this.subtractTimeButton);
            this.sidePanel.Controls.Add(this.submitMarksButton);
            this.sidePanel.Controls.Add(this.commitChangesButton);
            this.sidePanel.Controls.Add(this.viewPendingButton);
            this.sidePanel.Controls.Add(this.leaderboardLabel);
            this.sidePanel.Controls.Add(this.leaderboardBorder);
            this.sidePanel.Controls.Add(this.responseLabel);
            this.sidePanel.Controls.Add(this.responseBorder);
            this.sidePanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.sidePanel.Location = new System.Drawing.Point(900, 56);
            this.sidePanel.Name = "sidePanel";
            this.sidePanel.Size = new System.Drawing.Size(280, 904);
            this.sidePanel.TabIndex = 2;
            // 
            // sideSplitter
            // 
            this.sideSplitter.Dock = System.Windows.Forms.DockStyle.Right;
            this.sideSplitter.Location = new System.Drawing.Point(897, 56);
            this.sideSplitter.Name = "sideSplitter";
            this.sideSplitter.Size = new System.Drawing.Size(3, 904);
            this.sideSplitter.TabIndex = 1;
            this.sideSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.sideSplitter_SplitterMoved);
            // 
            // timeLabel
            // 
            this.timeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.timeLabel.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 20F, System.Drawing.FontStyle.Bold);
            this.timeLabel.Location = new System.Drawing.Point(6, 4);
            this.timeLabel.Name = "timeLabel";
            this.timeLabel.Size = new System.Drawing.Size(268, 36);
            this.timeLabel.TabIndex = 0;
            this.timeLabel.Text = "--:--.-";
            this.timeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // questionsComboBox
            // 
            this.questionsComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.questionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.questionsComboBox.Location = new System.Drawing.Point(6, 44);
            this.questionsComboBox.Name = "questionsComboBox";
            this.questionsComboBox.Size = new System.Drawing.Size(268, 21);
            this.questionsComboBox.TabIndex = 1;
            // 
            // askQuestionButton
            // 
            this.askQuestionButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.askQuestionButton.Location = new System.Drawing.Point(6, 70);
            this.askQuestionButton.Name = "askQuestionButton";
            this.askQuestionButton.Size = new System.Drawing.Size(268, 24);
            this.askQuestionButton.TabIndex = 2;
            this.askQuestionButton.Text = "Ask Question";
            this.askQuestionButton.Click += new System.EventHandler(this.askQuestionButton_Click);
            // 
            // cancelQuestionButton
            // 
            this.cancelQuestionButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelQuestionButton.Location = new System.Drawing.Point(6, 98);
            this.cancelQuestionButton.Name = "cancelQuestionButton";
            this.cancelQuestionButton.Size = new System.Drawing.Size(268, 24);
            this.cancelQuestionButton.TabIndex = 3;
            this.cancelQuestionButton.Text = "Cancel Question";
            this.cancelQuestionButton.Click += new System.EventHandler(this.cancelQuestionButton_Click);
            // 
            // endTimeButton
            // 
            this.endTimeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.endTimeButton.Location = new System.Drawing.Point(6, 126);
            this.endTimeButton.Name = "endTimeButton";
            this.endTimeButton.Size = new System.Drawing.Size(268, 24);
            this.endTimeButton.TabIndex = 4;
            this.endTimeButton.Text = "End Time";
            this.endTimeButton.Click += new System.EventHandler(this.endTimeButton_Click);
            // 
            // secondsBox
            // 
            this.secondsBox.Location = new System.Drawing.Point(6, 156);
            this.secondsBox.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.secondsBox.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.secondsBox.Name = "secondsBox";
            this.secondsBox.Size = new System.Drawing.Size(60, 20);
            this.secondsBox.TabIndex = 5;
            this.secondsBox.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // addTimeButton
            // 
            this.addTimeButton.Location = new System.Drawing.Point(72, 154);
            this.addTimeButton.Name = "addTimeButton";
            this.addTimeButton.Size = new System.Drawing.Size(90, 24);
            this.addTimeButton.TabIndex = 6;
            this.addTimeButton.Text = "Add s";
            this.addTimeButton.Click += new System.EventHandler(this.addTimeButton_Click);
            // 
            // subtractTimeButton
            // 
            this.subtractTimeButton.Location = new System.Drawing.Point(166, 154);
            this.subtractTimeButton.Name = "subtractTimeButton";
            this.subtractTimeButton.Size = new System.Drawing.Size(90, 24);
            this.subtractTimeButton.TabIndex = 7;
            this.subtractTimeButton.Text = "Subtract s";
            this.subtractTimeButton.Click += new System.EventHandler(this.subtractTimeButton_Click);
            // 
            // submitMarksButton
            // 
            this.submitMarksButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.submitMarksButton.Location = new System.Drawing.Point(6, 182);
            this.submitMarksButton.Name = "submitMarksButton";
            this.submitMarksButton.Size = new System.Drawing.Size(268, 24);
            this.submitMarksButton.TabIndex = 8;
            this.submitMarksButton.Text = "Submit Marks";
            this.submitMarksButton.Click += new System.EventHandler(this.submitMarksButton_Click);
            // 
            // commitChangesButton
            // 
            this.commitChangesButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.commitChangesButton.Location = new System.Drawing.Point(6, 210);
            this.commitChangesButton.Name = "commitChangesButton";
            this.commitChangesButton.Size = new System.Drawing.Size(268, 24);
            this.commitChangesButton.TabIndex = 9;
            this.commitChangesButton.Text = "Commit Changes (0)";
            this.commitChangesButton.Click += new System.EventHandler(this.commitChangesButton_Click);
            // 
            // viewPendingButton
            // 
            this.viewPendingButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.viewPendingButton.Location = new System.Drawing.Point(6, 238);
            this.viewPendingButton.Name = "viewPendingButton";
            this.viewPendingButton.Size = new System.Drawing.Size(268, 24);
            this.viewPendingButton.TabIndex = 10;
            this.viewPendingButton.Text = "View Pending Changes";
            this.viewPendingButton.Click += new System.EventHandler(this.viewPendingButton_Click);
            // 
            // leaderboardLabel
            // 
            this.leaderboardLabel.AutoSize = true;
            this.leaderboardLabel.Location = new System.Drawing.Point(6, 268);
            this.leaderboardLabel.Name = "leaderboardLabel";
            this.leaderboardLabel.Size = new System.Drawing.Size(74, 17);
            this.leaderboardLabel.TabIndex = 11;
            this.leaderboardLabel.Text = "Leaderboard";
            // 
            // leaderboardListView
            // 
            this.leaderboardListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.leaderboardNameColumn,
            this.leaderboardScoreColumn});
            this.leaderboardListView.FullRowSelect = true;
            this.leaderboardListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.leaderboardListView.Location = new System.Drawing.Point(3, 3);
            this.leaderboardListView.Name = "leaderboardListView";
            this.leaderboardListView.Size = new System.Drawing.Size(266, 299);
            this.leaderboardListView.TabIndex = 0;
            this.leaderboardListView.View = System.Windows.Forms.View.Details;
            // 
            // leaderboardNameColumn
            // 
            this.leaderboardNameColumn.Text = "Name";
            this.leaderboardNameColumn.Width = 170;
            // 
            // leaderboardScoreColumn
            // 
            this.leaderboardScoreColumn.Text = "Score";
            this.leaderboardScoreColumn.Width = 60;
            // 
            // leaderboardBorder
            // 
            this.leaderboardBorder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.leaderboardBorder.BackColor = System.Drawing.Color.SteelBlue;
            this.leaderboardBorder.Location = new System.Drawing.Point(4, 284);
            this.leaderboardBorder.Name = "leaderboardBorder";
            this.leaderboardBorder.Size = new System.Drawing.Size(272, 305);
            this.leaderboardBorder.TabIndex = 12;
            // 
            // responseLabel
            // 
            this.responseLabel.AutoSize = true;
            this.responseLabel.Location = new System.Drawing.Point(6, 595);
            this.responseLabel.Name = "responseLabel";
            this.responseLabel.Size = new System.Drawing.Size(98, 17);
            this.responseLabel.TabIndex = 13;
            this.responseLabel.Text = "Response Details";
            // 
            // responseListView
            // 
            this.responseListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.responseNameColumn,
            this.responsePointsColumn,
            this.responseAnswersColumn});
            this.responseListView.FullRowSelect = true;
            this.responseListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.responseListView.Location = new System.Drawing.Point(3, 3);
            this.responseListView.Name = "responseListView";
            this.responseListView.Size = new System.Drawing.Size(266, 279);
            this.responseListView.TabIndex = 0;
            this.responseListView.View = System.Windows.Forms.View.Details;
            // 
            // responseNameColumn
            // 
            this.responseNameColumn.Text = "Name";
            this.responseNameColumn.Width = 110;
            // 
            // responsePointsColumn
            // 
            this.responsePointsColumn.Text = "Points";
            this.responsePointsColumn.Width = 50;
            // 
            // responseAnswersColumn
            // 
            this.responseAnswersColumn.Text = "Answers";
            this.responseAnswersColumn.Width = 70;
            // 
            // responseBorder
            // 
            this.responseBorder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.responseBorder.BackColor = System.Drawing.Color.SteelBlue;
            this.responseBorder.Location = new System.Drawing.Point(4, 611);
            this.responseBorder.Name = "responseBorder";
            this.responseBorder.Size = new System.Drawing.Size(272, 285);
            this.responseBorder.TabIndex = 14;
            // 
            // MainWindow
            // 
            this.ClientSize = new System.Drawing.Size(1180, 960);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Controls.Add(this.sideSplitter);
            this.Controls.Add(this.sidePanel);
            this.Controls.Add(this.namePanel);
            this.Controls.Add(this.menuStrip);
            this.Name = "MainWindow";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.namePanel.ResumeLayout(false);
            this.namePanel.PerformLayout();
            this.sidePanel.ResumeLayout(false);
            this.sidePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.secondsBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem newKotHMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openKotHMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveKotHMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editKotHMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem saveProfileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveResultsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveChatLogMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kothMenu;
        private System.Windows.Forms.ToolStripMenuItem selfRunMenuItem;
        private System.Windows.Forms.ToolStripMenuItem runToLobbyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tiebreakersMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewPendingMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showLeaderboardMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lobbyMenu;
        private System.Windows.Forms.ToolStripMenuItem hostLobbyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeLobbyPasswordMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsMenu;
        private System.Windows.Forms.ToolStripMenuItem timestampMenu;
        private System.Windows.Forms.ToolStripMenuItem afterNameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beforeNameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noTimestampMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontMenu;
        private System.Windows.Forms.ToolStripMenuItem normalFontMenuItem;
        private System.Windows.Forms.ToolStripMenuItem largerFontMenuItem;
        private System.Windows.Forms.ToolStripMenuItem largestFontMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beep10MenuItem;
        private System.Windows.Forms.ToolStripMenuItem beep5MenuItem;
        private System.Windows.Forms.ToolStripMenuItem resizeMenuItem;
        private System.Windows.Forms.Panel namePanel;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.TextBox nameBox;
        private System.Windows.Forms.Panel sidePanel;
        private System.Windows.Forms.Splitter sideSplitter;
        private System.Windows.Forms.Label timeLabel;
        private System.Windows.Forms.ComboBox questionsComboBox;
        private System.Windows.Forms.Button askQuestionButton;
        private System.Windows.Forms.Button cancelQuestionButton;
        private System.Windows.Forms.Button endTimeButton;
        private System.Windows.Forms.NumericUpDown secondsBox;
        private System.Windows.Forms.Button addTimeButton;
        private System.Windows.Forms.Button subtractTimeButton;
        private System.Windows.Forms.Button submitMarksButton;
        private System.Windows.Forms.Button commitChangesButton;
        private System.Windows.Forms.Button viewPendingButton;
        private System.Windows.Forms.Label leaderboardLabel;
        private System.Windows.Forms.ListView leaderboardListView;
        private System.Windows.Forms.ColumnHeader leaderboardNameColumn;
        private System.Windows.Forms.ColumnHeader leaderboardScoreColumn;
        private global::BorderControl leaderboardBorder;
        private System.Windows.Forms.Label responseLabel;
        private System.Windows.Forms.ListView responseListView;
        private System.Windows.Forms.ColumnHeader responseNameColumn;
        private System.Windows.Forms.ColumnHeader responsePointsColumn;
        private System.Windows.Forms.ColumnHeader responseAnswersColumn;
        private global::BorderControl responseBorder;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
