/*
 * Shows one player's marks for one asked question, with a box per answer plus the host and bonus
 * boxes, and edits them as pending entries held by the KotHInProgress. isNew decides whether edits
 * go to the pending new marks for the current tallying question or to pending changes for an
 * earlier question. Each box edit saves the new value, then rereads the pending entry to set the
 * colours and the undo button. Box order matches the order of Scores: answer boxes first, then
 * bonus, then host.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace KotHBot.Dialogs {
    public class MoreAnswersDialog : Form {
        /// <summary>
        /// Holds the pending marks and changes this dialog reads and writes.
        /// </summary>
        KotHInProgress kip;
        /// <summary>
        /// Answer boxes in answer order, then bonusBox, then hostBox; position i edits Scores[i].
        /// </summary>
        List<TextBox> textBoxes;
        List<Label> labels;
        int index;
        bool isNew;
        string playerName;
        /// <summary>
        /// The last saved results; colours compare against it, and undo restores it.
        /// </summary>
        QuestionResults oldqrn;
        public MoreAnswersDialog(KotHInProgress thekip, QuestionResults oldQuesRes, string quesString, string name, int quesIndex) {
            InitializeComponent();
            this.kip = thekip;
            this.index = quesIndex;
            this.playerName = name;
            this.oldqrn = oldQuesRes;
            // New marks apply only while answers are being tallied and this question is the
            // current one; any other question is edited through pending changes.
            this.isNew = kip.State == KotHInProgress.States.TallyingAnswers && kip.QuestionsAsked[index] == kip.CurrentQuestionIndex;
            QuestionResultsWithName activeqrn;
            if(isNew) {
                activeqrn = kip.getPendingNewMark(playerName);
            } else {
                activeqrn = kip.getPendingChange(kip.QuestionsAsked[index], playerName);
            }
            QuestionResults activeqr;
            // When no pending entry exists yet, the boxes show the saved results.
            if(activeqrn == null) {
                activeqr = oldqrn;
            }else {
                activeqr = activeqrn.qr;
            }
            this.textBoxes = new List<TextBox>();
            this.labels = new List<Label>();
            Text = name + "'s " + quesString + " Marks";
            Question currq = kip.Koth.Questions[kip.QuestionsAsked[quesIndex]];
            // Answers take two columns, so the rows needed are rounded up; 5 answers need 3 rows,
            // and the buttons and form move down 3 * 26 = 78 pixels.
            int nVertSpace = (currq.Answers.Count+1) / 2;
            SuspendLayout();
            this.okButton.Location = new Point(okButton.Location.X,okButton.Location.Y + nVertSpace*VERT_OFFSET);
            this.undoChangesButton.Location = new Point(undoChangesButton.Location.X, undoChangesButton.Location.Y + nVertSpace * VERT_OFFSET);
            this.Size = new Size(Size.Width,Size.Height + nVertSpace*VERT_OFFSET);
            // Tab order runs host 0, bonus 1, answers 2 to n + 1, then OK and undo.
            this.okButton.TabIndex = currq.Answers.Count + 2;
            this.undoChangesButton.TabIndex = okButton.TabIndex + 1;
            int[] labelX = new int[2] { hostLabel.Location.X, bonusLabel.Location.X },
                    labelY = new int[2] { hostLabel.Location.Y, bonusLabel.Location.Y },
                    boxX = new int[2] { hostBox.Location.X, bonusBox.Location.X },
                    boxY = new int[2] { hostBox.Location.Y, bonusBox.Location.Y };
            TextBox tb;
            Label l;
            for(int i = 0; i < currq.Answers.Count; ++i) {
                tb = new TextBox();
                // Even answers go in the host column and odd answers in the bonus column, one row
                // below the host row per pair.
                tb.Location = new Point(boxX[i%2], boxY[i%2] + VERT_OFFSET*(i/2+1));
                tb.Name = "box" + i;
                tb.Size = new Size(37, 20);
                tb.TabIndex = i + 2;
                tb.TextAlign = HorizontalAlignment.Right;
                tb.Leave += new System.EventHandler(markBox_Leave);
                textBoxes.Add(tb);
                Controls.Add(tb);
                l = new Label();
                l.AutoEllipsis = true;
                l.Location = new Point(labelX[i%2], labelY[i%2] + VERT_OFFSET*(i/2 + 1));
                l.Name = "label" + i;
                l.Size = new Size(95, 17);
                l.Text = currq.Answers[i].PrimaryAnswer;
                l.TextAlign = ContentAlignment.TopRight;
                this.labels.Add(l);
                Controls.Add(l);
            }
            // Adding these after the answer boxes puts bonus at index n and host at n + 1,
            // matching their Scores positions.
            this.textBoxes.Add(bonusBox);
            this.textBoxes.Add(hostBox);
            populateTextBoxes(activeqr);
            ResumeLayout(false);
            PerformLayout();
        }
        void populateTextBoxes(QuestionResults activeqr) {
            for(int i = 0; i < textBoxes.Count; ++i) {
                textBoxes[i].Text = activeqr.Scores[i] + "";
            }
            changeMarkBoxColors(activeqr, this.oldqrn);
        }
        void markBox_Leave(object sender, EventArgs e) {
            TextBox tb = (TextBox)sender;
            QuestionResultsWithName activeqrn;
            if(isNew) {
                activeqrn = kip.getPendingNewMark(playerName);
            } else {
                activeqrn = kip.getPendingChange(kip.QuestionsAsked[index], playerName);
            }
            int tbIndex = -1;
            // Finds which Scores position the left box edits.
            for(int i = 0; i < textBoxes.Count && tbIndex == -1; ++i) {
                if(sender == textBoxes[i]) {
                    tbIndex = i;
                }
            }
            // The current value comes from the pending entry if there is one, otherwise from the
            // saved results.
            int prev = activeqrn == null ? oldqrn.Scores[tbIndex] : activeqrn.qr.Scores[tbIndex],
                newval = prev;
            Util.ensureIntegerInput(ref newval, ref tb);
            // A pending mark or change is saved only when the value after input checking differs
            // from the current one.
            if(prev != newval) {
                if(isNew) {
                    kip.savePendingNewMark(playerName, tbIndex, newval);
                } else {
                    kip.savePendingChange(kip.QuestionsAsked[index], playerName, tbIndex, newval);
                }
            }
            // Reread after saving so the undo button and colours reflect the stored state.
            QuestionResultsWithName latestqrn;
            if(isNew) {
                latestqrn = kip.getPendingNewMark(playerName);
            } else {
                latestqrn = kip.getPendingChange(kip.QuestionsAsked[index], playerName);
            }
            QuestionResults activeqr;
            if(latestqrn == null) {
                activeqr = oldqrn;
            } else {
                activeqr = latestqrn.qr;
            }
            // Undo has nothing to do when no pending entry exists, or when a pending new mark
            // still equals the saved scores.
            if(latestqrn == null || (isNew && oldqrn.areScoresEqual(latestqrn.qr))) {
                undoChangesButton.Enabled = false;
            } else {
                undoChangesButton.Enabled = true;
            }
            changeMarkBoxColors(activeqr, this.oldqrn);
        }
        void changeMarkBoxColors(QuestionResults qr, QuestionResults oldqr) {
            for(int i = 0; i < textBoxes.Count; ++i) {
                // Green marks a raised score and salmon a lowered one; for example, a score of 5
                // against a saved 2 shows green.
                if(qr.Scores[i] - oldqr.Scores[i] > 0) {
                    textBoxes[i].BackColor = Color.PaleGreen;
                } else if(qr.Scores[i] - oldqr.Scores[i] < 0) {
                    textBoxes[i].BackColor = Color.Salmon;
                } else {
                    textBoxes[i].BackColor = SystemColors.Window;
                }
            }
        }
        void undoChangesButton_Click(object sender, EventArgs e) {
            if(isNew){
                // A new mark is replaced by one built from the saved results, its total change set
                // to their total score, and the list is sorted again.
                QuestionResultsWithName qrn = kip.getPendingNewMark(playerName);
                kip.PendingNewMarks.Remove(qrn);
                kip.PendingNewMarks.Add(qrn = new QuestionResultsWithName(playerName, kip.QuestionsAsked[index], oldqrn));
                qrn.totalChange = qrn.qr.TotalScore;
                kip.PendingNewMarks.Sort(QuestionResultsWithName.Compare);
            } else {
                kip.removePendingChange(kip.QuestionsAsked[index], playerName);
            }
            undoChangesButton.Enabled = false;
            populateTextBoxes(oldqrn);
        }
        /// <summary>
        /// Height in pixels of one row of answer boxes.
        /// </summary>
        public static int VERT_OFFSET = 26;
        // Code to generate dialog boxes appended to the bottom of this file.
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                // components owns toolTip1, so disposing it also releases the tool tip.
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.hostBox = new System.Windows.Forms.TextBox();
            this.hostLabel = new System.Windows.Forms.Label();
            this.bonusLabel = new System.Windows.Forms.Label();
            this.bonusBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.undoChangesButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // hostBox
            // 
            this.hostBox.Location = new System.Drawing.Point(113,16);
            this.hostBox.Name = "hostBox";
            this.hostBox.Size = new System.Drawing.Size(37,20);
            this.hostBox.TabIndex = 0;
            this.hostBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.hostBox.Leave += new System.EventHandler(this.markBox_Leave);
            // 
            // hostLabel
            // 
            this.hostLabel.AutoEllipsis = true;
            this.hostLabel.Location = new System.Drawing.Point(12,19);
            this.hostLabel.Name = "hostLabel";
            this.hostLabel.Size = new System.Drawing.Size(95,17);
            this.hostLabel.TabIndex = 7;
            this.hostLabel.Text = "[Host]";
            this.hostLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bonusLabel
            // 
            this.bonusLabel.AutoEllipsis = true;
            this.bonusLabel.Location = new System.Drawing.Point(156,19);
            this.bonusLabel.Name = "bonusLabel";
            this.bonusLabel.Size = new System.Drawing.Size(95,17);
            this.bonusLabel.TabIndex = 9;
            this.bonusLabel.Text = "[Bonus]";
            this.bonusLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bonusBox
            // 
            this.bonusBox.Location = new System.Drawing.Point(257,16);
            this.bonusBox.Name = "bonusBox";
            this.bonusBox.Size = new System.Drawing.Size(37,20);
            this.bonusBox.TabIndex = 1;
            this.bonusBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.bonusBox.Leave += new System.EventHandler(this.markBox_Leave);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(205,49);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(91,37);
            this.okButton.TabIndex = 14;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // undoChangesButton
            // 
            this.undoChangesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.undoChangesButton.Location = new System.Drawing.Point(11,49);
            this.undoChangesButton.Name = "undoChangesButton";
            this.undoChangesButton.Size = new System.Drawing.Size(86,37);
            this.undoChangesButton.TabIndex = 15;
            this.undoChangesButton.Text = "Undo Changes";
            this.toolTip1.SetToolTip(this.undoChangesButton, "Undo changes for this question to the last system-saved state");
            this.undoChangesButton.UseVisualStyleBackColor = true;
            this.undoChangesButton.Click += new System.EventHandler(this.undoChangesButton_Click);
            // 
            // MoreAnswersDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(307,96);
            this.Controls.Add(this.undoChangesButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.bonusLabel);
            this.Controls.Add(this.bonusBox);
            this.Controls.Add(this.hostLabel);
            this.Controls.Add(this.hostBox);
            this.Name = "MoreAnswersDialog";
            this.Text = "MoreAnswersDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.TextBox hostBox;
        private System.Windows.Forms.Label hostLabel;
        private System.Windows.Forms.Label bonusLabel;
        private System.Windows.Forms.TextBox bonusBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button undoChangesButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
