namespace KotHBot
{
    partial class ChatWindow
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("");
            this.chatTabControl = new System.Windows.Forms.TabControl();
            this.kothListView = new System.Windows.Forms.ListView();
            this.question = new System.Windows.Forms.ColumnHeader();
            this.questionText = new System.Windows.Forms.ColumnHeader();
            this.score = new System.Windows.Forms.ColumnHeader();
            this.kothGroupBox = new System.Windows.Forms.GroupBox();
            this.markGroupBox = new System.Windows.Forms.GroupBox();
            this.undoChangesButton = new System.Windows.Forms.Button();
            this.answer3Label = new System.Windows.Forms.Label();
            this.answer2Label = new System.Windows.Forms.Label();
            this.answer1Label = new System.Windows.Forms.Label();
            this.moreAnswersButton = new System.Windows.Forms.Button();
            this.answer3Box = new System.Windows.Forms.TextBox();
            this.answer2Box = new System.Windows.Forms.TextBox();
            this.answer1Box = new System.Windows.Forms.TextBox();
            this.answer0Box = new System.Windows.Forms.TextBox();
            this.answer0Label = new System.Windows.Forms.Label();
            this.bonusBox = new System.Windows.Forms.TextBox();
            this.bonusLabel = new System.Windows.Forms.Label();
            this.hostBox = new System.Windows.Forms.TextBox();
            this.hostLabel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.kothGroupBox.SuspendLayout();
            this.markGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // chatTabControl
            // 
            this.chatTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chatTabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.chatTabControl.Location = new System.Drawing.Point(0, 0);
            this.chatTabControl.MinimumSize = new System.Drawing.Size(200, 100);
            this.chatTabControl.Multiline = true;
            this.chatTabControl.Name = "chatTabControl";
            this.chatTabControl.SelectedIndex = 0;
            this.chatTabControl.Size = new System.Drawing.Size(731, 474);
            this.chatTabControl.TabIndex = 0;
            this.chatTabControl.TabStop = false;
            this.chatTabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.chatTabControl_Selected);
            this.chatTabControl.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.chatTabControl_DrawItem);
            this.chatTabControl.SelectedIndexChanged += new System.EventHandler(this.chatTabControl_SelectedIndexChanged);
            // 
            // kothListView
            // 
            this.kothListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.kothListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.question,
            this.questionText,
            this.score});
            this.kothListView.FullRowSelect = true;
            this.kothListView.HideSelection = false;
            listViewItem1.StateImageIndex = 0;
            this.kothListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
            this.kothListView.Location = new System.Drawing.Point(6, 16);
            this.kothListView.MinimumSize = new System.Drawing.Size(200, 50);
            this.kothListView.MultiSelect = false;
            this.kothListView.Name = "kothListView";
            this.kothListView.Size = new System.Drawing.Size(418, 129);
            this.kothListView.TabIndex = 1;
            this.kothListView.UseCompatibleStateImageBehavior = false;
            this.kothListView.View = System.Windows.Forms.View.Details;
            this.kothListView.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.kothListView_ColumnWidthChanged);
            this.kothListView.SelectedIndexChanged += new System.EventHandler(this.kothListView_SelectedIndexChanged);
            // 
            // question
            // 
            this.question.Text = "Question";
            this.question.Width = 61;
            // 
            // questionText
            // 
            this.questionText.Text = "Text";
            this.questionText.Width = 265;
            // 
            // score
            // 
            this.score.Text = "Score";
            this.score.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.score.Width = 52;
            // 
            // kothGroupBox
            // 
            this.kothGroupBox.Controls.Add(this.markGroupBox);
            this.kothGroupBox.Controls.Add(this.kothListView);
            this.kothGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kothGroupBox.Location = new System.Drawing.Point(0, 476);
            this.kothGroupBox.Name = "kothGroupBox";
            this.kothGroupBox.Size = new System.Drawing.Size(733, 151);
            this.kothGroupBox.TabIndex = 2;
            this.kothGroupBox.TabStop = false;
            this.kothGroupBox.Text = "Scores Box";
            // 
            // markGroupBox
            // 
            this.markGroupBox.Controls.Add(this.undoChangesButton);
            this.markGroupBox.Controls.Add(this.answer3Label);
            this.markGroupBox.Controls.Add(this.answer2Label);
            this.markGroupBox.Controls.Add(this.answer1Label);
            this.markGroupBox.Controls.Add(this.moreAnswersButton);
            this.markGroupBox.Controls.Add(this.answer3Box);
            this.markGroupBox.Controls.Add(this.answer2Box);
            this.markGroupBox.Controls.Add(this.answer1Box);
            this.markGroupBox.Controls.Add(this.answer0Box);
            this.markGroupBox.Controls.Add(this.answer0Label);
            this.markGroupBox.Controls.Add(this.bonusBox);
            this.markGroupBox.Controls.Add(this.bonusLabel);
            this.markGroupBox.Controls.Add(this.hostBox);
            this.markGroupBox.Controls.Add(this.hostLabel);
            this.markGroupBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.markGroupBox.Location = new System.Drawing.Point(428, 16);
            this.markGroupBox.Name = "markGroupBox";
            this.markGroupBox.Size = new System.Drawing.Size(302, 132);
            this.markGroupBox.TabIndex = 18;
            this.markGroupBox.TabStop = false;
            this.markGroupBox.Text = "Per Question Mark Modification";
            // 
            // undoChangesButton
            // 
            this.undoChangesButton.Location = new System.Drawing.Point(7, 101);
            this.undoChangesButton.Name = "undoChangesButton";
            this.undoChangesButton.Size = new System.Drawing.Size(94, 25);
            this.undoChangesButton.TabIndex = 18;
            this.undoChangesButton.Text = "Undo Changes";
            this.toolTip1.SetToolTip(this.undoChangesButton, "Undo changes for this question to the last system-saved state");
            this.undoChangesButton.UseVisualStyleBackColor = true;
            this.undoChangesButton.Click += new System.EventHandler(this.undoChangesButton_Click);
            // 
            // answer3Label
            // 
            this.answer3Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.answer3Label.AutoEllipsis = true;
            this.answer3Label.Location = new System.Drawing.Point(145, 78);
            this.answer3Label.Name = "answer3Label";
            this.answer3Label.Size = new System.Drawing.Size(97, 17);
            this.answer3Label.TabIndex = 17;
            this.answer3Label.Text = "Nothing";
            this.answer3Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // answer2Label
            // 
            this.answer2Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.answer2Label.AutoEllipsis = true;
            this.answer2Label.Location = new System.Drawing.Point(6, 78);
            this.answer2Label.Name = "answer2Label";
            this.answer2Label.Size = new System.Drawing.Size(95, 17);
            this.answer2Label.TabIndex = 16;
            this.answer2Label.Text = "Nothing";
            this.answer2Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // answer1Label
            // 
            this.answer1Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.answer1Label.AutoEllipsis = true;
            this.answer1Label.Location = new System.Drawing.Point(145, 52);
            this.answer1Label.Name = "answer1Label";
            this.answer1Label.Size = new System.Drawing.Size(97, 17);
            this.answer1Label.TabIndex = 15;
            this.answer1Label.Text = "Nothing";
            this.answer1Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // moreAnswersButton
            // 
            this.moreAnswersButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.moreAnswersButton.Location = new System.Drawing.Point(107, 101);
            this.moreAnswersButton.Name = "moreAnswersButton";
            this.moreAnswersButton.Size = new System.Drawing.Size(177, 25);
            this.moreAnswersButton.TabIndex = 14;
            this.moreAnswersButton.Text = "More Answers...";
            this.toolTip1.SetToolTip(this.moreAnswersButton, "This question has more than 4 answers; display all answers in a separate dialog");
            this.moreAnswersButton.UseVisualStyleBackColor = true;
            this.moreAnswersButton.Click += new System.EventHandler(this.moreAnswersButton_Click);
            // 
            // answer3Box
            // 
            this.answer3Box.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.answer3Box.Location = new System.Drawing.Point(248, 75);
            this.answer3Box.Name = "answer3Box";
            this.answer3Box.Size = new System.Drawing.Size(36, 20);
            this.answer3Box.TabIndex = 13;
            this.answer3Box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.answer3Box.Leave += new System.EventHandler(this.markBoxInWindow_Leave);
            // 
            // answer2Box
            // 
            this.answer2Box.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.answer2Box.Location = new System.Drawing.Point(107, 75);
            this.answer2Box.Name = "answer2Box";
            this.answer2Box.Size = new System.Drawing.Size(37, 20);
            this.answer2Box.TabIndex = 11;
            this.answer2Box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.answer2Box.Leave += new System.EventHandler(this.markBoxInWindow_Leave);
            // 
            // answer1Box
            // 
            this.answer1Box.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.answer1Box.Location = new System.Drawing.Point(248, 49);
            this.answer1Box.Name = "answer1Box";
            this.answer1Box.Size = new System.Drawing.Size(36, 20);
            this.answer1Box.TabIndex = 9;
            this.answer1Box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.answer1Box.Leave += new System.EventHandler(this.markBoxInWindow_Leave);
            // 
            // answer0Box
            // 
            this.answer0Box.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.answer0Box.Location = new System.Drawing.Point(107, 49);
            this.answer0Box.Name = "answer0Box";
            this.answer0Box.Size = new System.Drawing.Size(37, 20);
            this.answer0Box.TabIndex = 7;
            this.answer0Box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.answer0Box.Leave += new System.EventHandler(this.markBoxInWindow_Leave);
            // 
            // answer0Label
            // 
            this.answer0Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.answer0Label.AutoEllipsis = true;
            this.answer0Label.Location = new System.Drawing.Point(6, 52);
            this.answer0Label.Name = "answer0Label";
            this.answer0Label.Size = new System.Drawing.Size(95, 17);
            this.answer0Label.TabIndex = 6;
            this.answer0Label.Text = "Nothing";
            this.answer0Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bonusBox
            // 
            this.bonusBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bonusBox.BackColor = System.Drawing.SystemColors.Window;
            this.bonusBox.Location = new System.Drawing.Point(248, 23);
            this.bonusBox.Name = "bonusBox";
            this.bonusBox.Size = new System.Drawing.Size(37, 20);
            this.bonusBox.TabIndex = 5;
            this.bonusBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.bonusBox.Leave += new System.EventHandler(this.markBoxInWindow_Leave);
            // 
            // bonusLabel
            // 
            this.bonusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bonusLabel.AutoSize = true;
            this.bonusLabel.Location = new System.Drawing.Point(199, 26);
            this.bonusLabel.Name = "bonusLabel";
            this.bonusLabel.Size = new System.Drawing.Size(43, 13);
            this.bonusLabel.TabIndex = 4;
            this.bonusLabel.Text = "[Bonus]";
            // 
            // hostBox
            // 
            this.hostBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.hostBox.BackColor = System.Drawing.SystemColors.Window;
            this.hostBox.Location = new System.Drawing.Point(107, 23);
            this.hostBox.Name = "hostBox";
            this.hostBox.Size = new System.Drawing.Size(37, 20);
            this.hostBox.TabIndex = 3;
            this.hostBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.hostBox.Leave += new System.EventHandler(this.markBoxInWindow_Leave);
            // 
            // hostLabel
            // 
            this.hostLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.hostLabel.AutoSize = true;
            this.hostLabel.Location = new System.Drawing.Point(66, 26);
            this.hostLabel.Name = "hostLabel";
            this.hostLabel.Size = new System.Drawing.Size(35, 13);
            this.hostLabel.TabIndex = 2;
            this.hostLabel.Text = "[Host]";
            // 
            // ChatWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(5, 5);
            this.AutoScrollMinSize = new System.Drawing.Size(150, 150);
            this.ClientSize = new System.Drawing.Size(733, 627);
            this.Controls.Add(this.kothGroupBox);
            this.Controls.Add(this.chatTabControl);
            this.MinimumSize = new System.Drawing.Size(150, 150);
            this.Name = "ChatWindow";
            this.Text = "Lobby";
            this.Shown += new System.EventHandler(this.ChatWindow_Shown);
            this.Enter += new System.EventHandler(this.ChatWindow_Enter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChatWindow_FormClosing);
            this.ResizeEnd += new System.EventHandler(this.ChatWindow_ResizeEnd);
            this.kothGroupBox.ResumeLayout(false);
            this.markGroupBox.ResumeLayout(false);
            this.markGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl chatTabControl;
        private System.Windows.Forms.ListView kothListView;
        private System.Windows.Forms.ColumnHeader question;
        private System.Windows.Forms.ColumnHeader questionText;
        private System.Windows.Forms.GroupBox kothGroupBox;
        private System.Windows.Forms.ColumnHeader score;
        private System.Windows.Forms.Button moreAnswersButton;
        private System.Windows.Forms.TextBox answer3Box;
        private System.Windows.Forms.TextBox answer2Box;
        private System.Windows.Forms.TextBox answer1Box;
        private System.Windows.Forms.TextBox answer0Box;
        private System.Windows.Forms.Label answer0Label;
        private System.Windows.Forms.TextBox bonusBox;
        private System.Windows.Forms.Label bonusLabel;
        private System.Windows.Forms.TextBox hostBox;
        private System.Windows.Forms.Label hostLabel;
        private System.Windows.Forms.Label answer3Label;
        private System.Windows.Forms.Label answer2Label;
        private System.Windows.Forms.Label answer1Label;
        private System.Windows.Forms.GroupBox markGroupBox;
        private System.Windows.Forms.Button undoChangesButton;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
