/*
 * Edits a KotH in a form: the constructor loads the object returned by Clone, or a new KotH, into
 * the controls, and the Leave, TextChanged and CheckedChanged handlers write control values
 * straight back into that working object, so there is no separate apply step. On the Questions
 * tab, currQuestionBox's selected index points into koth.Questions, and the answer list's row
 * index points into that question's Answers, so many handlers need a question to be selected. When
 * kip is non-null, the overall properties and questions already asked are locked. Closing through
 * Done passes the working object to the MDI parent's updateKotH; closing any other way first asks
 * before discarding.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace KotHBot.Dialogs {
    public class KotHEditor : Form {
        /// <summary>
        /// Stored back by titleText_Leave when the title box is left with zero-length text.
        /// Whitespace-only text has a non-zero length, so it is kept as typed.
        /// </summary>
        private static string defaultTitleText = "Default Title";
        /// <summary>
        /// Stored back by madeByText_Leave when the creator box is left with zero-length text.
        /// </summary>
        private static string defaultMadeByText = "The Elite";
        /// <summary>
        /// Set only for the duration of the Close call in doneButton_Click, so
        /// KotHEditor_FormClosing can tell a Done close from Cancel, the title-bar close or the
        /// Escape key.
        /// </summary>
        public bool doneClicked;

        /// <summary>
        /// Working object that every handler edits. The parent receives it only through updateKotH
        /// on a Done close.
        /// </summary>
        private KotH koth;
        /// <summary>
        /// A non-null value marks editing while a run is in progress. It locks
        /// kothPropertiesGroupBox and any question already asked, and it is passed on to
        /// ModifyQuestionsEditor.
        /// </summary>
        private KotHInProgress kip;
        /// <summary>
        /// Last points value accepted for currPointsBox. currPointsBox_Leave compares against it to
        /// decide whether the selected answer must be updated.
        /// </summary>
        private int currPoints;

        //constructor
        public KotHEditor(KotH newkoth, KotHInProgress newkip) {
            Init();
            if (newkoth != null) {
                // From here on, edits go to the object returned by Clone, not to newkoth.
                this.koth = (KotH)newkoth.Clone();
            }
            else {
                this.koth = new KotH();
            }
            this.kip = newkip;
            this.madeByText.Text = koth.MadeBy;
            this.titleText.Text = koth.Title;
            this.introBox.Text = koth.Intro;
            // passwordText starts disabled in the designer. Setting Checked to true raises
            // passwordCheckChanged, which flips it to enabled; setting false on an unchecked box
            // raises nothing. The text is filled only after this step, so the handler's Clear
            // cannot wipe it.
            this.passwordCheck.Checked = koth.IsPassProtected;
            if (koth.IsPassProtected) {
                this.passwordText.Text = koth.Password;
            }

            this.timeDefaultBox.Text = String.Format("{0}", koth.Defaults.Time);
            this.bonusDefault.Text = String.Format("{0}", koth.Defaults.BonusPoints);
            this.numAnswersDefault.Text = String.Format("{0}", koth.Defaults.NumAnswersRequired);
            this.pointsCorrectDefault.Text = String.Format("{0}", koth.Defaults.DefaultPointsPerAnswer);
            this.pointsDeductDefault.Text = String.Format("{0}", koth.Defaults.PointsPerIncorrectAnswer);

            // Setting Checked raises each box's CheckedChanged handler, which only writes the same
            // value back into koth.Defaults.
            this.automarkDefault.Checked = koth.Defaults.AutoMark;
            this.allowChatDefault.Checked = koth.Defaults.AllowChat;
            this.allowInfiniteDefault.Checked = koth.Defaults.AllowInfinite;
            this.allowNegativeDefault.Checked = koth.Defaults.AllowNegative;
            // Zero means all-or-nothing is off. The box text must be set before Checked below,
            // because the check handler parses that text. Example: AllOrNothing 3 puts "3" in the
            // box, Checked becomes true, and the handler enables the box and parses 3 back. With
            // 0, the box is disabled with "1" as a ready value.
            if (koth.Defaults.AllOrNothing > 0) {
                this.allNothingDefaultBox.Text = koth.Defaults.AllOrNothing.ToString();
            } else {
                this.allNothingDefaultBox.Enabled = false;
                this.allNothingDefaultBox.Text = (1).ToString();
            }
            this.allNothingDefaultCheck.Checked = (koth.Defaults.AllOrNothing != 0);

            // Title, creator, password and intro are read-only while a run is in progress. The
            // defaults group stays editable.
            if (kip != null) {
                this.kothPropertiesGroupBox.Enabled = false;
            }

            // Only outside a run are the asked flags cleared, so the " [a]" markers and the
            // per-question locks apply only to an in-progress edit.
            if (kip == null) {
                foreach (Question q in koth.Questions) {
                    q.Properties.BeenAsked = false;
                }
            }
            // The combo box starts with no selection, so this call fills the list and hides both
            // question panels.
            populateQuestionBox();
        }

        //local methods
        private void Init() {
            // currPoints starts at 1, the same minimum that currPointsBox_Leave enforces.
            this.doneClicked = false;
            this.currPoints = 1;
            InitializeComponent();
        }

        /// <summary>
        /// Returns the working object however the form was closed. Only a Done close also hands it
        /// to the parent.
        /// </summary>
        public KotH GetKotH {
            get {
                return koth;
            }
        }

        private void populateQuestionBox() {
            // The index is read before Items.Clear, because clearing the items resets the
            // selection.
            int selectedIndex = currQuestionBox.SelectedIndex;

            currQuestionBox.Items.Clear();
            foreach (Question q in koth.Questions) {
                // Questions already asked get an " [a]" suffix. The rest of the entry comes from
                // QuestionNumberString.
                currQuestionBox.Items.Add(q.Properties.QuestionNumberString + (q.Properties.BeenAsked ? " [a]" : ""));
            }

            // Keeps the same position if it still exists. Example: with index 4 selected and the
            // modify dialog leaving 3 questions, 3 <= 4, so the selection becomes -1 and the
            // panels hide.
            if (koth.Questions.Count <= selectedIndex) {
                currQuestionBox.SelectedIndex = -1;
            } else {
                currQuestionBox.SelectedIndex = selectedIndex;
            }
            // Called explicitly because the assignment above raises no SelectedIndexChanged when
            // the index does not change, such as when it stays at -1.
            updateQuestionInformation();
        }

        //event handlers
        private void passwordCheckChanged(object sender, EventArgs e) {
            // Toggles instead of copying Checked, so it relies on the event firing only on a real
            // change. When the box becomes disabled its text is cleared, but the Password value
            // stored earlier by passwordText_Leave is not touched here.
            passwordText.Enabled = !passwordText.Enabled;
            koth.IsPassProtected = passwordCheck.Checked;
            if (!passwordText.Enabled) {
                passwordText.Clear();
            }
        }

        private void KotHEditor_FormClosing(object sender, FormClosingEventArgs e) {
            // Any close other than Done (Cancel, the title bar, or the Escape key through
            // CancelButton) asks first. Answering No cancels the close.
            if (!doneClicked) {
                if (MessageBox.Show("Canceling will discard all changes. Do you want to continue?", "Warning",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No) {
                    e.Cancel = true;
                    return;
                }
            }
            // This check runs after the discard prompt and only when Done was pressed, so Cancel
            // never asks for a password. The editor then stays open and the parent keeps its KotH.
            if (doneClicked && passwordCheck.Checked && passwordText.Text.Length == 0) {
                MessageBox.Show("You have not entered a valid password. Please enter a password, or turn off password protection.", "Password",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }
            // Requires MdiParent to be a MainWindow. A different parent type makes the cast throw,
            // and a null parent fails on the call.
            if (doneClicked) {
                ((MainWindow)MdiParent).updateKotH(koth);
            }
        }

        private void doneButton_Click(object sender, EventArgs e) {
            // Close raises FormClosing synchronously, so the flag is true during the checks. It is
            // reset afterwards so that, if a missing password keeps the form open, a later Cancel
            // still prompts.
            doneClicked = true;
            Close();
            doneClicked = false;
        }

        private void cancelButton_Click(object sender, EventArgs e) {
            Close();
        }

        private void madeByText_Leave(object sender, EventArgs e) {
            this.koth.MadeBy = this.madeByText.Text;
            // An emptied box is refilled with the default name, and koth gets the same string.
            if (madeByText.Text.Length == 0) {
                this.koth.MadeBy = this.madeByText.Text = KotHEditor.defaultMadeByText;
            }
        }

        private void titleText_Leave(object sender, EventArgs e) {
            this.koth.Title = this.titleText.Text;
            if (titleText.Text.Length == 0)
            {
                this.koth.Title = this.titleText.Text = KotHEditor.defaultTitleText;
            }
        }

        private void passwordText_Leave(object sender, EventArgs e) {
            // The password is stored only when the box loses focus. The empty-password check in
            // KotHEditor_FormClosing reads the control, not koth.
            this.koth.Password = passwordText.Text;
        }

        private void modifyButton_Click(object sender, EventArgs e) {
            // The dialog gets the current question list and the defaults, and its Questions are
            // read back after ShowDialog returns, whatever result it gave. The list is then
            // rebuilt so indices and " [a]" markers match.
            ModifyQuestionsEditor mq = new ModifyQuestionsEditor(this.koth.Defaults, this.kip);
            mq.Questions = this.koth.Questions;
            mq.ShowDialog();
            this.koth.Questions = mq.Questions;
            populateQuestionBox();
        }

        private void timeDefaultBox_Leave(object sender, EventArgs e) {
            // The stored value goes in by reference with a lower bound of 1, and whatever comes
            // back is stored. Time, required answer count, points per answer and all-or-nothing
            // use 1; deductions and bonus use 0.
            int value = this.koth.Defaults.Time;
            Util.ensureIntegerInput(ref value, 1, ref this.timeDefaultBox);
            this.koth.Defaults.Time = value;
        }

        private void pointsCorrectDefault_Leave(object sender, EventArgs e) {
            int value = this.koth.Defaults.DefaultPointsPerAnswer;
            Util.ensureIntegerInput(ref value, 1, ref this.pointsCorrectDefault);
            this.koth.Defaults.DefaultPointsPerAnswer = value;
        }

        private void pointsDeductDefault_Leave(object sender, EventArgs e) {
            int value = this.koth.Defaults.PointsPerIncorrectAnswer;
            Util.ensureIntegerInput(ref value, 0, ref this.pointsDeductDefault);
            this.koth.Defaults.PointsPerIncorrectAnswer = value;
        }

        private void automarkDefault_CheckedChanged(object sender, EventArgs e) {
            this.koth.Defaults.AutoMark = automarkDefault.Checked;
        }

        private void currQuestionBox_SelectedIndexChanged(object sender, EventArgs e) {
            updateQuestionInformation();
        }

        private void updateQuestionInformation() {
            // With no question selected, both panels are hidden so that no handler below can index
            // koth.Questions with -1.
            if (currQuestionBox.SelectedIndex == -1) {
                questionGroupBox.Visible = false;
                answerGroupBox.Visible = false;
                return;
            }
            Question q = koth.Questions[currQuestionBox.SelectedIndex];

            questionGroupBox.Visible = true;
            answerGroupBox.Visible = true;
            // Inside a run, a question already asked is shown but cannot be edited.
            if (q.Properties.BeenAsked && kip != null) {
                questionGroupBox.Enabled = false;
                answerGroupBox.Enabled = false;
            } else {
                questionGroupBox.Enabled = true;
                answerGroupBox.Enabled = true;
            }

            questionBox.Text = q.QuestionText;
            this.timeBox.Text = String.Format("{0}", q.Properties.Time);
            this.deductBox.Text = String.Format("{0}", q.Properties.PointsPerIncorrectAnswer);
            this.bonusBox.Text = String.Format("{0}", q.Properties.BonusPoints);
            this.requiredBox.Text = String.Format("{0}", q.Properties.NumAnswersRequired);
            // Setting these check boxes raises their CheckedChanged handlers. Because
            // SelectedIndex already points at q, they only write q's own values back.
            this.automarkBox.Checked = q.Properties.AutoMark;
            this.infiniteBox.Checked = q.Properties.AllowInfinite;
            this.allowChatBox.Checked = q.Properties.AllowChat;
            this.allowNegativeBox.Checked = q.Properties.AllowNegative;
            this.currPointsBox.Text = String.Format("{0}", q.Properties.DefaultPointsPerAnswer);
            // The points box and currPoints take the question's points per answer, so a new answer
            // added before any answer is selected gets that value.
            this.currPoints = q.Properties.DefaultPointsPerAnswer;
            // Same zero-means-off rule as the defaults. The text is filled before Checked changes
            // so that allNothingCheck_CheckedChanged parses this question's value. Example: moving
            // from a question with 0 to one with 2 sets the text to "2", the check turns on, and
            // the handler enables the box and stores 2.
            if (q.Properties.AllOrNothing > 0) {
                this.allNothingBox.Text = q.Properties.AllOrNothing.ToString();
            } else {
                this.allNothingBox.Enabled = false;
                this.allNothingBox.Text = (1).ToString();
            }
            this.allNothingCheck.Checked = (q.Properties.AllOrNothing != 0);

            // The selection is cleared before the rows are replaced, so the answer editor stops
            // pointing at a row of the previous question.
            answerListView.SelectedIndices.Clear();
            answerListView.Items.Clear();
            // Rows are built in q.Answers order, so row n is answer n. The answer handlers below
            // depend on this.
            foreach (Answer a in q.Answers) {
                addAnswerToListView(a);
            }

            this.answerCountLabel.Text = "Current Answer Count: " + q.Answers.Count;
        }

        private void timeBox_Leave(object sender, EventArgs e) {
            // The value is read and written through the current SelectedIndex. This and the other
            // per-question handlers assume a question is selected, which holds while their group
            // box is visible.
            int value = this.koth.Questions[currQuestionBox.SelectedIndex].Properties.Time;
            Util.ensureIntegerInput(ref value, 1, ref this.timeBox);
            this.koth.Questions[currQuestionBox.SelectedIndex].Properties.Time = value;
        }

        private void deductBox_Leave(object sender, EventArgs e) {
            int value = this.koth.Questions[currQuestionBox.SelectedIndex].Properties.PointsPerIncorrectAnswer;
            Util.ensureIntegerInput(ref value, 0, ref this.deductBox);
            this.koth.Questions[currQuestionBox.SelectedIndex].Properties.PointsPerIncorrectAnswer = value;
        }

        private void bonusBox_Leave(object sender, EventArgs e) {
            int value = this.koth.Questions[currQuestionBox.SelectedIndex].Properties.BonusPoints;
            Util.ensureIntegerInput(ref value, 0, ref this.bonusBox);
            this.koth.Questions[currQuestionBox.SelectedIndex].Properties.BonusPoints = value;
        }

        private void requiredBox_Leave(object sender, EventArgs e) {
            int value = this.koth.Questions[currQuestionBox.SelectedIndex].Properties.NumAnswersRequired;
            Util.ensureIntegerInput(ref value, 1, ref this.requiredBox);
            this.koth.Questions[currQuestionBox.SelectedIndex].Properties.NumAnswersRequired = value;
        }

        private void automarkBox_CheckedChanged(object sender, EventArgs e) {
            this.koth.Questions[currQuestionBox.SelectedIndex].Properties.AutoMark = automarkBox.Checked;
        }

        private void infiniteBox_CheckedChanged(object sender, EventArgs e) {
            this.koth.Questions[currQuestionBox.SelectedIndex].Properties.AllowInfinite = infiniteBox.Checked;
        }

        private void allowChatBox_CheckedChanged(object sender, EventArgs e) {
            this.koth.Questions[currQuestionBox.SelectedIndex].Properties.AllowChat = allowChatBox.Checked;
        }

        private void questionBox_Leave(object sender, EventArgs e) {
            this.koth.Questions[currQuestionBox.SelectedIndex].QuestionText = this.questionBox.Text;
        }

        private void answerBox_KeyDown(object sender, KeyEventArgs e) {
            // Only non-blank input is added, after trimming. The box is then emptied for the next
            // entry.
            if (e.KeyCode == Keys.Enter && answerBox.Text.Trim().Length > 0) {
                e.Handled = true;
                addNewAnswer(answerBox.Text.Trim());
                answerBox.Text = "";
            }
        }

        private void addAnswerButton_Click(object sender, EventArgs e) {
            if (answerBox.Text.Trim().Length > 0) {
                addNewAnswer(answerBox.Text.Trim());
                answerBox.Text = "";
            }
        }
        
        private void addNewAnswer(String ans) {
            // New answers take Exact, Required and Points from the answer editor fields, which
            // keep their last values once the selection is cleared.
            Question q = koth.Questions[currQuestionBox.SelectedIndex];

            Answer newAnswer = new Answer();
            newAnswer.PrimaryAnswer = ans;
            newAnswer.ExactSpelling = currExactBox.Checked;
            newAnswer.RequiredAnswer = currRequiredBox.Checked;
            // int.Parse reads the box text as it is. That text was last set from a question, from
            // a selected answer, or by currPointsBox_Leave.
            newAnswer.Points = int.Parse(currPointsBox.Text);
            q.addAnswer(newAnswer);
            // The row is appended at the end, so row and answer positions stay matched only while
            // addAnswer also places the answer last.
            addAnswerToListView(newAnswer);

            this.answerCountLabel.Text = "Current Answer Count: " + q.Answers.Count;
        }

        private void answerBox_Enter(object sender, EventArgs e) {
            // Clearing the selection stops the editor fields from writing into an existing answer,
            // so they act as settings for the next new answer.
            answerListView.SelectedIndices.Clear();
            currAnswerBox.Text = "";
            currAnswerBox.Enabled = false;
            editAlternatesButton.Enabled = false;
        }

        private void addAnswerToListView(Answer a) {
            // Column order (answer, points, exact, required, alternates) must match the headers
            // added in InitializeComponent.
            ListViewItem newItem = answerListView.Items.Add(a.PrimaryAnswer);
            newItem.SubItems.Add(String.Format("{0}", a.Points));
            newItem.SubItems.Add(a.ExactSpelling ? "Yes" : "No");
            newItem.SubItems.Add(a.RequiredAnswer ? "Yes" : "No");
            newItem.SubItems.Add(String.Format("{0}", a.AlternateCount));
        }

        private void updateRowInListView(Answer a, int row) {
            ListViewItem temp = answerListView.Items[row];
            // Text is set after SubItems.Clear, then the four detail columns are added again in
            // the same order as in addAnswerToListView.
            temp.SubItems.Clear();
            temp.Text = a.PrimaryAnswer;
            temp.SubItems.Add(String.Format("{0}", a.Points));
            temp.SubItems.Add(a.ExactSpelling ? "Yes" : "No");
            temp.SubItems.Add(a.RequiredAnswer ? "Yes" : "No");
            temp.SubItems.Add(String.Format("{0}", a.AlternateCount));
        }

        private void answerListView_SelectedIndexChanged(object sender, EventArgs e) {
            // MultiSelect is off, so index 0 is the only selected row.
            if (answerListView.SelectedIndices.Count > 0) {
                currAnswerBox.Enabled = true;
                editAlternatesButton.Enabled = true;
                Answer a = koth.Questions[currQuestionBox.SelectedIndex].Answers[answerListView.SelectedIndices[0]];
                // Filling these controls raises their change handlers while the row is selected.
                // They write the same values back and refresh the row.
                currAnswerBox.Text = a.PrimaryAnswer;
                currExactBox.Checked = a.ExactSpelling;
                currRequiredBox.Checked = a.RequiredAnswer;
                currPointsBox.Text = String.Format("{0}", a.Points);
                // Kept in step with the box so that currPointsBox_Leave sees no change unless the
                // user edits it.
                currPoints = a.Points;
            }
            else {
                // On deselection only the answer text is cleared. Exact, Required and Points keep
                // their values for the next new answer.
                currAnswerBox.Text = "";
                currAnswerBox.Enabled = false;
                editAlternatesButton.Enabled = false;
            }
        }

        private void currExactBox_CheckedChanged(object sender, EventArgs e) {
            if (answerListView.SelectedIndices.Count > 0) {
                Answer a = koth.Questions[currQuestionBox.SelectedIndex].Answers[answerListView.SelectedIndices[0]];
                a.ExactSpelling = currExactBox.Checked;
                updateRowInListView(a, answerListView.SelectedIndices[0]);
            }
        }

        private void currPointsBox_Leave(object sender, EventArgs e) {
            int old = currPoints;
            // The bound is applied to currPoints itself. The answer is touched only when the value
            // changed and a row is selected; with no selection, the value just becomes the points
            // for the next new answer.
            Util.ensureIntegerInput(ref currPoints, 1, ref this.currPointsBox);
            if (currPoints != old && answerListView.SelectedIndices.Count > 0) {
                Answer a = koth.Questions[currQuestionBox.SelectedIndex].Answers[answerListView.SelectedIndices[0]];
                a.Points = currPoints;
                updateRowInListView(a, answerListView.SelectedIndices[0]);
            }
        }

        private void currAnswerBox_TextChanged(object sender, EventArgs e) {
            // Runs on every keystroke, so the answer and its row follow the text as it is typed,
            // including an empty string.
            if (answerListView.SelectedIndices.Count > 0) {
                Answer a = koth.Questions[currQuestionBox.SelectedIndex].Answers[answerListView.SelectedIndices[0]];
                a.PrimaryAnswer = currAnswerBox.Text;
                updateRowInListView(a, answerListView.SelectedIndices[0]);
            }
        }

        private void currRequiredBox_CheckedChanged(object sender, EventArgs e) {
            if (answerListView.SelectedIndices.Count > 0) {
                Answer a = koth.Questions[currQuestionBox.SelectedIndex].Answers[answerListView.SelectedIndices[0]];
                a.RequiredAnswer = currRequiredBox.Checked;
                updateRowInListView(a, answerListView.SelectedIndices[0]);
            }
        }

        private void editAlternatesButton_Click(object sender, EventArgs e) {
            if (answerListView.SelectedIndices.Count > 0) {
                Answer a = koth.Questions[currQuestionBox.SelectedIndex].Answers[answerListView.SelectedIndices[0]];
                EditAlternatesDialog aDialog = new EditAlternatesDialog(a);
                if (aDialog.ShowDialog() == DialogResult.OK) {
                    // The primary text is saved and set again around ClearAnswers, then each
                    // non-blank line is added after trimming. Example: the lines "  colour ", ""
                    // and "color" add "colour" and "color".
                    String primary = a.PrimaryAnswer;
                    a.ClearAnswers();
                    a.PrimaryAnswer = primary;
                    foreach (String s in aDialog.alternatesTextBox.Lines) {
                        if (!s.Trim().Equals("")) {
                            a.addAnswerText(s.Trim());
                        }
                    }
                    updateRowInListView(a, answerListView.SelectedIndices[0]);
                }
            }
        }

        private void saveAsButton_Click(object sender, EventArgs e) {
            saveFileDialog1.Filter = "KotH Files|*.koth";
            // Any result other than Cancel saves the working object to the chosen path. Nothing is
            // passed to the parent, and the editor stays open.
            if(saveFileDialog1.ShowDialog() != DialogResult.Cancel) {
                MainWindow.saveKotHToFile(koth, saveFileDialog1.FileName);
            }
        }

        private void allowNegativeBox_CheckedChanged(object sender, EventArgs e) {
            this.koth.Questions[currQuestionBox.SelectedIndex].Properties.AllowNegative = allowNegativeBox.Checked;
        }

        private void allowInfiniteDefault_CheckedChanged(object sender, EventArgs e) {
            this.koth.Defaults.AllowInfinite = allowInfiniteDefault.Checked;
        }

        private void allowChatDefault_CheckedChanged(object sender, EventArgs e) {
            this.koth.Defaults.AllowChat = allowChatDefault.Checked;
        }

        private void allowNegativeDefault_CheckedChanged(object sender, EventArgs e) {
            this.koth.Defaults.AllowNegative = allowNegativeDefault.Checked;
        }

        private void numAnswersDefault_Leave(object sender, EventArgs e) {
            int value = this.koth.Defaults.NumAnswersRequired;
            Util.ensureIntegerInput(ref value, 1, ref this.numAnswersDefault);
            this.koth.Defaults.NumAnswersRequired = value;
        }

        private void bonusDefault_Leave(object sender, EventArgs e) {
            int value = this.koth.Defaults.BonusPoints;
            Util.ensureIntegerInput(ref value, 0, ref this.bonusDefault);
            this.koth.Defaults.BonusPoints = value;
        }

        private void introBox_Leave(object sender, EventArgs e) {
            this.koth.Intro = this.introBox.Text;
        }

        private void answerListView_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete) {
                // The row and the answer are removed at the same index to keep them aligned.
                if (answerListView.SelectedIndices.Count > 0) {
                    int selInd = answerListView.SelectedIndices[0];

                    answerListView.Items.RemoveAt(selInd);
                    koth.Questions[currQuestionBox.SelectedIndex].Answers.RemoveAt(selInd);

                    // The same index is selected again so the following answer moves into the
                    // editor. Example: with 3 answers, deleting row 0 selects the former row 1;
                    // deleting row 2 leaves 2 rows, 2 < 2 fails, and nothing is selected.
                    if (selInd < answerListView.Items.Count) {
                        answerListView.SelectedIndices.Clear();
                        answerListView.SelectedIndices.Add(selInd);
                    }

                    this.answerCountLabel.Text = "Current Answer Count: " + koth.Questions[currQuestionBox.SelectedIndex].Answers.Count;
                }
            }
        }

        private void allNothingDefaultCheck_CheckedChanged(object sender, EventArgs e) {
            allNothingDefaultBox.Enabled = allNothingDefaultCheck.Checked;
            // Unchecking stores 0, which means off. Checking parses whatever the box holds, which
            // starts as "1".
            if (allNothingDefaultCheck.Checked == false) {
                koth.Defaults.AllOrNothing = 0;
            } else {
                koth.Defaults.AllOrNothing = int.Parse(allNothingDefaultBox.Text);
            }
        }

        private void allNothingDefaultBox_Leave(object sender, EventArgs e) {
            int value = this.koth.Defaults.AllOrNothing;
            // While the check is on, leaving the box keeps the value at 1 or more, so a stored
            // value of 0 means off.
            Util.ensureIntegerInput(ref value, 1, ref this.allNothingDefaultBox);
            this.koth.Defaults.AllOrNothing = value;
        }

        private void allNothingCheck_CheckedChanged(object sender, EventArgs e) {
            // Same rule per question: unchecked stores 0, and checked parses allNothingBox's
            // current text.
            allNothingBox.Enabled = allNothingCheck.Checked;
            if (allNothingCheck.Checked == false) {
                koth.Questions[currQuestionBox.SelectedIndex].Properties.AllOrNothing = 0;
            } else {
                koth.Questions[currQuestionBox.SelectedIndex].Properties.AllOrNothing = int.Parse(allNothingBox.Text);
            }
        }

        private void allNothingBox_Leave(object sender, EventArgs e) {
            int value = this.koth.Questions[currQuestionBox.SelectedIndex].Properties.AllOrNothing;
            Util.ensureIntegerInput(ref value, 1, ref this.allNothingBox);
            this.koth.Questions[currQuestionBox.SelectedIndex].Properties.AllOrNothing = value;
        }

        private void moveUpButton_Click(object sender, EventArgs e) {
            // These buttons move the selection, not the questions; the order in koth.Questions
            // stays the same. With no selection, they select the first question.
            if (currQuestionBox.Items.Count == 0) {
                return;
            }
            if (currQuestionBox.SelectedIndex == -1) {
                currQuestionBox.SelectedIndex = 0;
                return;
            }
            // Count is added before subtracting so that the C# remainder never sees a negative
            // value. Example: with 4 questions, moving up from index 0 gives (4 + 0 - 1) % 4 = 3,
            // so it wraps to the last.
            currQuestionBox.SelectedIndex = (currQuestionBox.Items.Count + currQuestionBox.SelectedIndex - 1) % currQuestionBox.Items.Count;
        }

        private void moveDownButton_Click(object sender, EventArgs e) {
            if (currQuestionBox.Items.Count == 0) {
                return;
            }
            if (currQuestionBox.SelectedIndex == -1) {
                currQuestionBox.SelectedIndex = 0;
                return;
            }
            // Wraps forward. Example: with 4 questions, moving down from index 3 gives (3 + 1) % 4
            // = 0.
            currQuestionBox.SelectedIndex = (currQuestionBox.SelectedIndex + 1) % currQuestionBox.Items.Count;
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Holds the tooltip component so that Dispose releases it along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Components are released only on an explicit dispose. The base Form then disposes the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.doneButton = new System.Windows.Forms.Button();
            this.saveAsButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.currQuestionBox = new System.Windows.Forms.ComboBox();
            this.modifyButton = new System.Windows.Forms.Button();
            this.questionBox = new System.Windows.Forms.TextBox();
            this.timeBox = new System.Windows.Forms.TextBox();
            this.bonusBox = new System.Windows.Forms.TextBox();
            this.deductBox = new System.Windows.Forms.TextBox();
            this.requiredBox = new System.Windows.Forms.TextBox();
            this.automarkBox = new System.Windows.Forms.CheckBox();
            this.infiniteBox = new System.Windows.Forms.CheckBox();
            this.allowChatBox = new System.Windows.Forms.CheckBox();
            this.allowNegativeBox = new System.Windows.Forms.CheckBox();
            this.answerBox = new System.Windows.Forms.TextBox();
            this.addAnswerButton = new System.Windows.Forms.Button();
            this.madeByText = new System.Windows.Forms.TextBox();
            this.passwordCheck = new System.Windows.Forms.CheckBox();
            this.passwordText = new System.Windows.Forms.TextBox();
            this.titleText = new System.Windows.Forms.TextBox();
            this.introBox = new System.Windows.Forms.TextBox();
            this.timeDefaultBox = new System.Windows.Forms.TextBox();
            this.bonusDefault = new System.Windows.Forms.TextBox();
            this.pointsDeductDefault = new System.Windows.Forms.TextBox();
            this.numAnswersDefault = new System.Windows.Forms.TextBox();
            this.automarkDefault = new System.Windows.Forms.CheckBox();
            this.allowInfiniteDefault = new System.Windows.Forms.CheckBox();
            this.allowChatDefault = new System.Windows.Forms.CheckBox();
            this.allowNegativeDefault = new System.Windows.Forms.CheckBox();
            this.pointsCorrectDefault = new System.Windows.Forms.TextBox();
            this.allNothingCheck = new System.Windows.Forms.CheckBox();
            this.allNothingBox = new System.Windows.Forms.TextBox();
            this.editAlternatesButton = new System.Windows.Forms.Button();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.currPointsBox = new System.Windows.Forms.TextBox();
            this.currAnswerBox = new System.Windows.Forms.TextBox();
            this.currRequiredBox = new System.Windows.Forms.CheckBox();
            this.currExactBox = new System.Windows.Forms.CheckBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.answerGroupBox = new System.Windows.Forms.GroupBox();
            this.answerCountLabel = new System.Windows.Forms.Label();
            this.answerListView = new System.Windows.Forms.ListView();
            this.answerCol = new System.Windows.Forms.ColumnHeader();
            this.pointsCol = new System.Windows.Forms.ColumnHeader();
            this.spellingCol = new System.Windows.Forms.ColumnHeader();
            this.requiredCol = new System.Windows.Forms.ColumnHeader();
            this.alternateNumCol = new System.Windows.Forms.ColumnHeader();
            this.questionGroupBox = new System.Windows.Forms.GroupBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.allNothingDefaultBox = new System.Windows.Forms.TextBox();
            this.allNothingDefaultCheck = new System.Windows.Forms.CheckBox();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.kothPropertiesGroupBox = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            label1 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label20 = new System.Windows.Forms.Label();
            label21 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            this.tabPage2.SuspendLayout();
            this.answerGroupBox.SuspendLayout();
            this.questionGroupBox.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.kothPropertiesGroupBox.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(24, 62);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(102, 13);
            label1.TabIndex = 1;
            label1.Text = "This KotH Made By:";
            this.toolTip1.SetToolTip(label1, "The name of the KotH creator.");
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(71, 21);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(57, 13);
            label3.TabIndex = 5;
            label3.Text = "KotH Title:";
            this.toolTip1.SetToolTip(label3, "The title of the KotH to show up in KotH results and on the toolbar when it is ru" +
                    "nning.");
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(176, 102);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(56, 13);
            label2.TabIndex = 4;
            label2.Text = "Password:";
            this.toolTip1.SetToolTip(label2, "Password to edit this KotH (only applicable if password protected is enabled).");
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(38, 142);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(90, 13);
            label5.TabIndex = 7;
            label5.Text = "Introductory Text:";
            this.toolTip1.SetToolTip(label5, "This text will be displayed when the KotH starts to run.");
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(19, 23);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(74, 13);
            label8.TabIndex = 0;
            label8.Text = "Question List";
            this.toolTip1.SetToolTip(label8, "The list of questions to be asked.");
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(18, 69);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(82, 13);
            label18.TabIndex = 19;
            label18.Text = "Time (seconds):";
            this.toolTip1.SetToolTip(label18, "Time (in seconds) they will have to answer.");
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(263, 69);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(182, 13);
            label17.TabIndex = 21;
            label17.Text = "Points to Deduct for Wrong Answers:";
            this.toolTip1.SetToolTip(label17, "Points to deduct for each incorrect answer. This value can be zero.");
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(297, 105);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(148, 13);
            label16.TabIndex = 22;
            label16.Text = "Number of Answers Required:";
            this.toolTip1.SetToolTip(label16, "You can require only a subset of the answers to be required.");
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(28, 105);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(72, 13);
            label15.TabIndex = 23;
            label15.Text = "Bonus Points:";
            this.toolTip1.SetToolTip(label15, "Points to award if they get all answers correct.");
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(19, 23);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(89, 13);
            label4.TabIndex = 0;
            label4.Text = "Current Question:";
            this.toolTip1.SetToolTip(label4, "The current question whose properties are being viewed.");
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(11, 22);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(76, 13);
            label9.TabIndex = 3;
            label9.Text = "Question Text:";
            this.toolTip1.SetToolTip(label9, "The text of the question to ask participants.");
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(5, 107);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(82, 13);
            label7.TabIndex = 7;
            label7.Text = "Time (seconds):";
            this.toolTip1.SetToolTip(label7, "Time (in seconds) they will have to answer.");
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(250, 107);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(182, 13);
            label11.TabIndex = 9;
            label11.Text = "Points to Deduct for Wrong Answers:";
            this.toolTip1.SetToolTip(label11, "Points to deduct for each incorrect answer. This value can be zero.");
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(284, 143);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(148, 13);
            label12.TabIndex = 10;
            label12.Text = "Number of Answers Required:";
            this.toolTip1.SetToolTip(label12, "You can require only a subset of the answers to be required.");
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(15, 143);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(72, 13);
            label13.TabIndex = 11;
            label13.Text = "Bonus Points:";
            this.toolTip1.SetToolTip(label13, "Points to award if they get all answers correct.");
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(389, 61);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(45, 13);
            label10.TabIndex = 19;
            label10.Text = "Answer:";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(389, 88);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(39, 13);
            label14.TabIndex = 20;
            label14.Text = "Points:";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(161, 181);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(133, 13);
            label19.TabIndex = 32;
            label19.Text = "Points Per Correct Answer:";
            this.toolTip1.SetToolTip(label19, "Points to award if they get all answers correct.");
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // doneButton
            // 
            this.doneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.doneButton.Location = new System.Drawing.Point(319, 569);
            this.doneButton.Name = "doneButton";
            this.doneButton.Size = new System.Drawing.Size(93, 40);
            this.doneButton.TabIndex = 18;
            this.doneButton.Text = "Done";
            this.toolTip1.SetToolTip(this.doneButton, "Done editing this KotH, keep changes.");
            this.doneButton.UseVisualStyleBackColor = true;
            this.doneButton.Click += new System.EventHandler(this.doneButton_Click);
            // 
            // saveAsButton
            // 
            this.saveAsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveAsButton.Location = new System.Drawing.Point(418, 569);
            this.saveAsButton.Name = "saveAsButton";
            this.saveAsButton.Size = new System.Drawing.Size(93, 40);
            this.saveAsButton.TabIndex = 19;
            this.saveAsButton.Text = "Save As...";
            this.toolTip1.SetToolTip(this.saveAsButton, "Save this KotH to a file to edit or run at a later time.");
            this.saveAsButton.UseVisualStyleBackColor = true;
            this.saveAsButton.Click += new System.EventHandler(this.saveAsButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(517, 569);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(93, 40);
            this.cancelButton.TabIndex = 20;
            this.cancelButton.Text = "Cancel";
            this.toolTip1.SetToolTip(this.cancelButton, "Cancel and discard changes.");
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // currQuestionBox
            // 
            this.currQuestionBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.currQuestionBox.FormattingEnabled = true;
            this.currQuestionBox.Location = new System.Drawing.Point(114, 20);
            this.currQuestionBox.Name = "currQuestionBox";
            this.currQuestionBox.Size = new System.Drawing.Size(80, 21);
            this.currQuestionBox.TabIndex = 0;
            this.toolTip1.SetToolTip(this.currQuestionBox, "The current question whose properties are being viewed.");
            this.currQuestionBox.SelectedIndexChanged += new System.EventHandler(this.currQuestionBox_SelectedIndexChanged);
            // 
            // modifyButton
            // 
            this.modifyButton.Location = new System.Drawing.Point(277, 20);
            this.modifyButton.Name = "modifyButton";
            this.modifyButton.Size = new System.Drawing.Size(130, 21);
            this.modifyButton.TabIndex = 2;
            this.modifyButton.Text = "Modify Questions...";
            this.toolTip1.SetToolTip(this.modifyButton, "Add, remove, or change the order of questions.");
            this.modifyButton.UseVisualStyleBackColor = true;
            this.modifyButton.Click += new System.EventHandler(this.modifyButton_Click);
            // 
            // questionBox
            // 
            this.questionBox.Location = new System.Drawing.Point(93, 22);
            this.questionBox.Multiline = true;
            this.questionBox.Name = "questionBox";
            this.questionBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.questionBox.Size = new System.Drawing.Size(462, 76);
            this.questionBox.TabIndex = 1;
            this.toolTip1.SetToolTip(this.questionBox, "The text of the question to ask participants.");
            this.questionBox.Leave += new System.EventHandler(this.questionBox_Leave);
            // 
            // timeBox
            // 
            this.timeBox.Location = new System.Drawing.Point(93, 104);
            this.timeBox.Name = "timeBox";
            this.timeBox.Size = new System.Drawing.Size(86, 20);
            this.timeBox.TabIndex = 2;
            this.toolTip1.SetToolTip(this.timeBox, "Time (in seconds) they will have to answer.");
            this.timeBox.Leave += new System.EventHandler(this.timeBox_Leave);
            // 
            // bonusBox
            // 
            this.bonusBox.Location = new System.Drawing.Point(93, 140);
            this.bonusBox.Name = "bonusBox";
            this.bonusBox.Size = new System.Drawing.Size(86, 20);
            this.bonusBox.TabIndex = 4;
            this.toolTip1.SetToolTip(this.bonusBox, "Points to award if they get all answers correct.");
            this.bonusBox.Leave += new System.EventHandler(this.bonusBox_Leave);
            // 
            // deductBox
            // 
            this.deductBox.Location = new System.Drawing.Point(440, 104);
            this.deductBox.Name = "deductBox";
            this.deductBox.Size = new System.Drawing.Size(86, 20);
            this.deductBox.TabIndex = 3;
            this.toolTip1.SetToolTip(this.deductBox, "Points to deduct for each incorrect answer. This value can be zero.");
            this.deductBox.Leave += new System.EventHandler(this.deductBox_Leave);
            // 
            // requiredBox
            // 
            this.requiredBox.Location = new System.Drawing.Point(440, 140);
            this.requiredBox.Name = "requiredBox";
            this.requiredBox.Size = new System.Drawing.Size(86, 20);
            this.requiredBox.TabIndex = 5;
            this.toolTip1.SetToolTip(this.requiredBox, "The number of answers the program is expecting from the participant.");
            this.requiredBox.Leave += new System.EventHandler(this.requiredBox_Leave);
            // 
            // automarkBox
            // 
            this.automarkBox.AutoSize = true;
            this.automarkBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.automarkBox.Location = new System.Drawing.Point(20, 218);
            this.automarkBox.Name = "automarkBox";
            this.automarkBox.Size = new System.Drawing.Size(81, 17);
            this.automarkBox.TabIndex = 6;
            this.automarkBox.Text = "Auto-Mark?";
            this.toolTip1.SetToolTip(this.automarkBox, "Force KotHBot to mark all answers received.  In lobby-run KotHs, marks can be cha" +
                    "nged at any time.");
            this.automarkBox.UseVisualStyleBackColor = true;
            this.automarkBox.CheckedChanged += new System.EventHandler(this.automarkBox_CheckedChanged);
            // 
            // infiniteBox
            // 
            this.infiniteBox.AutoSize = true;
            this.infiniteBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.infiniteBox.Location = new System.Drawing.Point(134, 218);
            this.infiniteBox.Name = "infiniteBox";
            this.infiniteBox.Size = new System.Drawing.Size(134, 17);
            this.infiniteBox.TabIndex = 7;
            this.infiniteBox.Text = "Allow Infinite Answers?";
            this.toolTip1.SetToolTip(this.infiniteBox, "When checked, allows the user to enter as many answers as they can before time ru" +
                    "ns out");
            this.infiniteBox.UseVisualStyleBackColor = true;
            this.infiniteBox.CheckedChanged += new System.EventHandler(this.infiniteBox_CheckedChanged);
            // 
            // allowChatBox
            // 
            this.allowChatBox.AutoSize = true;
            this.allowChatBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.allowChatBox.Location = new System.Drawing.Point(301, 218);
            this.allowChatBox.Name = "allowChatBox";
            this.allowChatBox.Size = new System.Drawing.Size(82, 17);
            this.allowChatBox.TabIndex = 8;
            this.allowChatBox.Text = "Allow Chat?";
            this.toolTip1.SetToolTip(this.allowChatBox, "Determines whether participants can chat in the lobby while this question is bein" +
                    "g asked.");
            this.allowChatBox.UseVisualStyleBackColor = true;
            this.allowChatBox.CheckedChanged += new System.EventHandler(this.allowChatBox_CheckedChanged);
            // 
            // allowNegativeBox
            // 
            this.allowNegativeBox.AutoSize = true;
            this.allowNegativeBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.allowNegativeBox.Location = new System.Drawing.Point(416, 218);
            this.allowNegativeBox.Name = "allowNegativeBox";
            this.allowNegativeBox.Size = new System.Drawing.Size(139, 17);
            this.allowNegativeBox.TabIndex = 9;
            this.allowNegativeBox.Text = "Allow Negative Scores?";
            this.toolTip1.SetToolTip(this.allowNegativeBox, "If checked, players can score negative points on this question.");
            this.allowNegativeBox.UseVisualStyleBackColor = true;
            this.allowNegativeBox.CheckedChanged += new System.EventHandler(this.allowNegativeBox_CheckedChanged);
            // 
            // answerBox
            // 
            this.answerBox.Location = new System.Drawing.Point(22, 15);
            this.answerBox.Multiline = true;
            this.answerBox.Name = "answerBox";
            this.answerBox.Size = new System.Drawing.Size(353, 20);
            this.answerBox.TabIndex = 10;
            this.toolTip1.SetToolTip(this.answerBox, "The answer to add to the list.");
            this.answerBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.answerBox_KeyDown);
            this.answerBox.Enter += new System.EventHandler(this.answerBox_Enter);
            // 
            // addAnswerButton
            // 
            this.addAnswerButton.Location = new System.Drawing.Point(388, 11);
            this.addAnswerButton.Name = "addAnswerButton";
            this.addAnswerButton.Size = new System.Drawing.Size(115, 27);
            this.addAnswerButton.TabIndex = 1;
            this.addAnswerButton.TabStop = false;
            this.addAnswerButton.Text = "Add to Answers";
            this.toolTip1.SetToolTip(this.addAnswerButton, "Adds the current answer (with the default properties shown to the right) to the a" +
                    "nswer list.");
            this.addAnswerButton.UseVisualStyleBackColor = true;
            this.addAnswerButton.Click += new System.EventHandler(this.addAnswerButton_Click);
            // 
            // madeByText
            // 
            this.madeByText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.madeByText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.madeByText.Location = new System.Drawing.Point(141, 59);
            this.madeByText.Name = "madeByText";
            this.madeByText.Size = new System.Drawing.Size(428, 20);
            this.madeByText.TabIndex = 1;
            this.toolTip1.SetToolTip(this.madeByText, "The name of the KotH creator.");
            this.madeByText.Leave += new System.EventHandler(this.madeByText_Leave);
            // 
            // passwordCheck
            // 
            this.passwordCheck.AutoSize = true;
            this.passwordCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.passwordCheck.Location = new System.Drawing.Point(13, 101);
            this.passwordCheck.Name = "passwordCheck";
            this.passwordCheck.Size = new System.Drawing.Size(130, 17);
            this.passwordCheck.TabIndex = 2;
            this.passwordCheck.Text = "Password Protected? ";
            this.toolTip1.SetToolTip(this.passwordCheck, "If password protected, only you will be able to edit this KotH.");
            this.passwordCheck.UseVisualStyleBackColor = true;
            this.passwordCheck.CheckedChanged += new System.EventHandler(this.passwordCheckChanged);
            // 
            // passwordText
            // 
            this.passwordText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.passwordText.Enabled = false;
            this.passwordText.Location = new System.Drawing.Point(238, 99);
            this.passwordText.Name = "passwordText";
            this.passwordText.PasswordChar = '*';
            this.passwordText.Size = new System.Drawing.Size(332, 20);
            this.passwordText.TabIndex = 3;
            this.toolTip1.SetToolTip(this.passwordText, "Password to edit this KotH (only applicable if password protected is enabled).");
            this.passwordText.Leave += new System.EventHandler(this.passwordText_Leave);
            // 
            // titleText
            // 
            this.titleText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.titleText.Location = new System.Drawing.Point(142, 19);
            this.titleText.Name = "titleText";
            this.titleText.Size = new System.Drawing.Size(427, 20);
            this.titleText.TabIndex = 0;
            this.toolTip1.SetToolTip(this.titleText, "The title of the KotH to show up in KotH results and on the toolbar when it is ru" +
                    "nning.");
            this.titleText.Leave += new System.EventHandler(this.titleText_Leave);
            // 
            // introBox
            // 
            this.introBox.Location = new System.Drawing.Point(142, 139);
            this.introBox.Multiline = true;
            this.introBox.Name = "introBox";
            this.introBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.introBox.Size = new System.Drawing.Size(428, 99);
            this.introBox.TabIndex = 4;
            this.toolTip1.SetToolTip(this.introBox, "This text will be displayed when the KotH starts to run.");
            this.introBox.Leave += new System.EventHandler(this.introBox_Leave);
            // 
            // timeDefaultBox
            // 
            this.timeDefaultBox.Location = new System.Drawing.Point(106, 66);
            this.timeDefaultBox.Name = "timeDefaultBox";
            this.timeDefaultBox.Size = new System.Drawing.Size(86, 20);
            this.timeDefaultBox.TabIndex = 5;
            this.toolTip1.SetToolTip(this.timeDefaultBox, "Time (in seconds) they will have to answer.");
            this.timeDefaultBox.Leave += new System.EventHandler(this.timeDefaultBox_Leave);
            // 
            // bonusDefault
            // 
            this.bonusDefault.Location = new System.Drawing.Point(106, 102);
            this.bonusDefault.Name = "bonusDefault";
            this.bonusDefault.Size = new System.Drawing.Size(86, 20);
            this.bonusDefault.TabIndex = 7;
            this.toolTip1.SetToolTip(this.bonusDefault, "Points to award if they get all answers correct.");
            this.bonusDefault.Leave += new System.EventHandler(this.bonusDefault_Leave);
            // 
            // pointsDeductDefault
            // 
            this.pointsDeductDefault.Location = new System.Drawing.Point(453, 66);
            this.pointsDeductDefault.Name = "pointsDeductDefault";
            this.pointsDeductDefault.Size = new System.Drawing.Size(86, 20);
            this.pointsDeductDefault.TabIndex = 6;
            this.toolTip1.SetToolTip(this.pointsDeductDefault, "Points to deduct for each incorrect answer. This value can be zero.");
            this.pointsDeductDefault.Leave += new System.EventHandler(this.pointsDeductDefault_Leave);
            // 
            // numAnswersDefault
            // 
            this.numAnswersDefault.Location = new System.Drawing.Point(453, 102);
            this.numAnswersDefault.Name = "numAnswersDefault";
            this.numAnswersDefault.Size = new System.Drawing.Size(86, 20);
            this.numAnswersDefault.TabIndex = 8;
            this.toolTip1.SetToolTip(this.numAnswersDefault, "The number of answers the program is expecting from the participant.");
            this.numAnswersDefault.Leave += new System.EventHandler(this.numAnswersDefault_Leave);
            // 
            // automarkDefault
            // 
            this.automarkDefault.AutoSize = true;
            this.automarkDefault.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.automarkDefault.Location = new System.Drawing.Point(23, 216);
            this.automarkDefault.Name = "automarkDefault";
            this.automarkDefault.Size = new System.Drawing.Size(81, 17);
            this.automarkDefault.TabIndex = 10;
            this.automarkDefault.Text = "Auto-Mark?";
            this.toolTip1.SetToolTip(this.automarkDefault, "Force KotHBot to mark all answers received. ");
            this.automarkDefault.UseVisualStyleBackColor = true;
            this.automarkDefault.CheckedChanged += new System.EventHandler(this.automarkDefault_CheckedChanged);
            // 
            // allowInfiniteDefault
            // 
            this.allowInfiniteDefault.AutoSize = true;
            this.allowInfiniteDefault.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.allowInfiniteDefault.Location = new System.Drawing.Point(137, 216);
            this.allowInfiniteDefault.Name = "allowInfiniteDefault";
            this.allowInfiniteDefault.Size = new System.Drawing.Size(134, 17);
            this.allowInfiniteDefault.TabIndex = 11;
            this.allowInfiniteDefault.Text = "Allow Infinite Answers?";
            this.toolTip1.SetToolTip(this.allowInfiniteDefault, "When checked, allows the user to enter infinitely many answers.");
            this.allowInfiniteDefault.UseVisualStyleBackColor = true;
            this.allowInfiniteDefault.CheckedChanged += new System.EventHandler(this.allowInfiniteDefault_CheckedChanged);
            // 
            // allowChatDefault
            // 
            this.allowChatDefault.AutoSize = true;
            this.allowChatDefault.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.allowChatDefault.Location = new System.Drawing.Point(304, 216);
            this.allowChatDefault.Name = "allowChatDefault";
            this.allowChatDefault.Size = new System.Drawing.Size(82, 17);
            this.allowChatDefault.TabIndex = 12;
            this.allowChatDefault.Text = "Allow Chat?";
            this.toolTip1.SetToolTip(this.allowChatDefault, "Determines whether participants can chat in the lobby while a question is being a" +
                    "sked.");
            this.allowChatDefault.UseVisualStyleBackColor = true;
            this.allowChatDefault.CheckedChanged += new System.EventHandler(this.allowChatDefault_CheckedChanged);
            // 
            // allowNegativeDefault
            // 
            this.allowNegativeDefault.AutoSize = true;
            this.allowNegativeDefault.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.allowNegativeDefault.Location = new System.Drawing.Point(419, 216);
            this.allowNegativeDefault.Name = "allowNegativeDefault";
            this.allowNegativeDefault.Size = new System.Drawing.Size(139, 17);
            this.allowNegativeDefault.TabIndex = 13;
            this.allowNegativeDefault.Text = "Allow Negative Scores?";
            this.toolTip1.SetToolTip(this.allowNegativeDefault, "If checked, players can score negative points on a question.");
            this.allowNegativeDefault.UseVisualStyleBackColor = true;
            this.allowNegativeDefault.CheckedChanged += new System.EventHandler(this.allowNegativeDefault_CheckedChanged);
            // 
            // pointsCorrectDefault
            // 
            this.pointsCorrectDefault.Location = new System.Drawing.Point(300, 178);
            this.pointsCorrectDefault.Name = "pointsCorrectDefault";
            this.pointsCorrectDefault.Size = new System.Drawing.Size(86, 20);
            this.pointsCorrectDefault.TabIndex = 9;
            this.toolTip1.SetToolTip(this.pointsCorrectDefault, "Points to award if they get all answers correct.");
            this.pointsCorrectDefault.Leave += new System.EventHandler(this.pointsCorrectDefault_Leave);
            // 
            // allNothingCheck
            // 
            this.allNothingCheck.AutoSize = true;
            this.allNothingCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.allNothingCheck.Location = new System.Drawing.Point(173, 181);
            this.allNothingCheck.Name = "allNothingCheck";
            this.allNothingCheck.Size = new System.Drawing.Size(95, 17);
            this.allNothingCheck.TabIndex = 12;
            this.allNothingCheck.Text = "All or Nothing?";
            this.toolTip1.SetToolTip(this.allNothingCheck, "When checked, player will receive the specified points only if all answers are gi" +
                    "ven.");
            this.allNothingCheck.UseVisualStyleBackColor = true;
            this.allNothingCheck.CheckedChanged += new System.EventHandler(this.allNothingCheck_CheckedChanged);
            // 
            // allNothingBox
            // 
            this.allNothingBox.Location = new System.Drawing.Point(279, 178);
            this.allNothingBox.Name = "allNothingBox";
            this.allNothingBox.Size = new System.Drawing.Size(86, 20);
            this.allNothingBox.TabIndex = 13;
            this.allNothingBox.Text = "1";
            this.toolTip1.SetToolTip(this.allNothingBox, "When checked, player will receive the specified points only if all answers are gi" +
                    "ven.");
            this.allNothingBox.Leave += new System.EventHandler(this.allNothingBox_Leave);
            // 
            // editAlternatesButton
            // 
            this.editAlternatesButton.Enabled = false;
            this.editAlternatesButton.Location = new System.Drawing.Point(388, 158);
            this.editAlternatesButton.Name = "editAlternatesButton";
            this.editAlternatesButton.Size = new System.Drawing.Size(167, 24);
            this.editAlternatesButton.TabIndex = 17;
            this.editAlternatesButton.Text = "Edit Alternates...";
            this.toolTip1.SetToolTip(this.editAlternatesButton, "Edit which alternate answers should also be accepted for the selected answer");
            this.editAlternatesButton.UseVisualStyleBackColor = true;
            this.editAlternatesButton.Click += new System.EventHandler(this.editAlternatesButton_Click);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.moveDownButton.Location = new System.Drawing.Point(235, 20);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(29, 21);
            this.moveDownButton.TabIndex = 22;
            this.moveDownButton.Text = "\u00E2";
            this.moveDownButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.moveDownButton, "Move down in the list of questions");
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.moveUpButton.Location = new System.Drawing.Point(200, 20);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(29, 21);
            this.moveUpButton.TabIndex = 21;
            this.moveUpButton.Text = "\u00E1";
            this.moveUpButton.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.moveUpButton, "Move up in the list of questions");
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // currPointsBox
            // 
            this.currPointsBox.Location = new System.Drawing.Point(440, 85);
            this.currPointsBox.Name = "currPointsBox";
            this.currPointsBox.Size = new System.Drawing.Size(115, 20);
            this.currPointsBox.TabIndex = 14;
            this.toolTip1.SetToolTip(this.currPointsBox, "The number of points to award if this answer is given");
            this.currPointsBox.Leave += new System.EventHandler(this.currPointsBox_Leave);
            // 
            // currAnswerBox
            // 
            this.currAnswerBox.Location = new System.Drawing.Point(440, 58);
            this.currAnswerBox.Name = "currAnswerBox";
            this.currAnswerBox.Size = new System.Drawing.Size(115, 20);
            this.currAnswerBox.TabIndex = 13;
            this.toolTip1.SetToolTip(this.currAnswerBox, "The primary answer text of the currently selected answer.");
            this.currAnswerBox.TextChanged += new System.EventHandler(this.currAnswerBox_TextChanged);
            // 
            // currRequiredBox
            // 
            this.currRequiredBox.AutoSize = true;
            this.currRequiredBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.currRequiredBox.Location = new System.Drawing.Point(388, 134);
            this.currRequiredBox.Name = "currRequiredBox";
            this.currRequiredBox.Size = new System.Drawing.Size(75, 17);
            this.currRequiredBox.TabIndex = 16;
            this.currRequiredBox.Text = "Required?";
            this.toolTip1.SetToolTip(this.currRequiredBox, "If checked, a player will receive 0 for the whole question if this answer is not " +
                    "given");
            this.currRequiredBox.UseVisualStyleBackColor = true;
            this.currRequiredBox.CheckedChanged += new System.EventHandler(this.currRequiredBox_CheckedChanged);
            // 
            // currExactBox
            // 
            this.currExactBox.AutoSize = true;
            this.currExactBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.currExactBox.Location = new System.Drawing.Point(388, 111);
            this.currExactBox.Name = "currExactBox";
            this.currExactBox.Size = new System.Drawing.Size(59, 17);
            this.currExactBox.TabIndex = 15;
            this.currExactBox.Text = "Exact?";
            this.toolTip1.SetToolTip(this.currExactBox, "If checked, a player must enter the exact spelling of the answer to receive poin" +
                    "ts");
            this.currExactBox.UseVisualStyleBackColor = true;
            this.currExactBox.CheckedChanged += new System.EventHandler(this.currExactBox_CheckedChanged);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Title = "Save KotH";
            // 
            // tabPage2
            // 
            this.tabPage2.AutoScroll = true;
            this.tabPage2.AutoScrollMargin = new System.Drawing.Size(15, 15);
            this.tabPage2.BackColor = System.Drawing.Color.Transparent;
            this.tabPage2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage2.Controls.Add(this.moveDownButton);
            this.tabPage2.Controls.Add(this.moveUpButton);
            this.tabPage2.Controls.Add(this.answerGroupBox);
            this.tabPage2.Controls.Add(this.questionGroupBox);
            this.tabPage2.Controls.Add(this.modifyButton);
            this.tabPage2.Controls.Add(this.currQuestionBox);
            this.tabPage2.Controls.Add(label4);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(605, 541);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Questions";
            // 
            // answerGroupBox
            // 
            this.answerGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.answerGroupBox.Controls.Add(this.answerCountLabel);
            this.answerGroupBox.Controls.Add(this.editAlternatesButton);
            this.answerGroupBox.Controls.Add(this.currPointsBox);
            this.answerGroupBox.Controls.Add(this.currAnswerBox);
            this.answerGroupBox.Controls.Add(this.currRequiredBox);
            this.answerGroupBox.Controls.Add(this.currExactBox);
            this.answerGroupBox.Controls.Add(label14);
            this.answerGroupBox.Controls.Add(label10);
            this.answerGroupBox.Controls.Add(this.addAnswerButton);
            this.answerGroupBox.Controls.Add(this.answerBox);
            this.answerGroupBox.Controls.Add(this.answerListView);
            this.answerGroupBox.Location = new System.Drawing.Point(15, 312);
            this.answerGroupBox.Name = "answerGroupBox";
            this.answerGroupBox.Size = new System.Drawing.Size(564, 210);
            this.answerGroupBox.TabIndex = 20;
            this.answerGroupBox.TabStop = false;
            this.answerGroupBox.Text = "Answers";
            this.answerGroupBox.Visible = false;
            // 
            // answerCountLabel
            // 
            this.answerCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.answerCountLabel.AutoSize = true;
            this.answerCountLabel.Location = new System.Drawing.Point(20, 188);
            this.answerCountLabel.Name = "answerCountLabel";
            this.answerCountLabel.Size = new System.Drawing.Size(116, 13);
            this.answerCountLabel.TabIndex = 21;
            this.answerCountLabel.Text = "Current Answer Count: ";
            // 
            // answerListView
            // 
            this.answerListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.answerListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.answerCol,
            this.pointsCol,
            this.spellingCol,
            this.requiredCol,
            this.alternateNumCol});
            this.answerListView.FullRowSelect = true;
            this.answerListView.HideSelection = false;
            this.answerListView.Location = new System.Drawing.Point(22, 41);
            this.answerListView.MultiSelect = false;
            this.answerListView.Name = "answerListView";
            this.answerListView.Size = new System.Drawing.Size(353, 141);
            this.answerListView.TabIndex = 12;
            this.answerListView.UseCompatibleStateImageBehavior = false;
            this.answerListView.View = System.Windows.Forms.View.Details;
            this.answerListView.SelectedIndexChanged += new System.EventHandler(this.answerListView_SelectedIndexChanged);
            this.answerListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.answerListView_KeyDown);
            // 
            // answerCol
            // 
            this.answerCol.Text = "Answer";
            this.answerCol.Width = 105;
            // 
            // pointsCol
            // 
            this.pointsCol.Text = "Points";
            this.pointsCol.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.pointsCol.Width = 50;
            // 
            // spellingCol
            // 
            this.spellingCol.Text = "Exact?";
            this.spellingCol.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spellingCol.Width = 52;
            // 
            // requiredCol
            // 
            this.requiredCol.Text = "Required?";
            this.requiredCol.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.requiredCol.Width = 65;
            // 
            // alternateNumCol
            // 
            this.alternateNumCol.Text = "Alternates";
            this.alternateNumCol.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.alternateNumCol.Width = 62;
            // 
            // questionGroupBox
            // 
            this.questionGroupBox.Controls.Add(this.allNothingBox);
            this.questionGroupBox.Controls.Add(this.allNothingCheck);
            this.questionGroupBox.Controls.Add(this.allowNegativeBox);
            this.questionGroupBox.Controls.Add(this.allowChatBox);
            this.questionGroupBox.Controls.Add(this.infiniteBox);
            this.questionGroupBox.Controls.Add(this.automarkBox);
            this.questionGroupBox.Controls.Add(this.requiredBox);
            this.questionGroupBox.Controls.Add(this.deductBox);
            this.questionGroupBox.Controls.Add(this.bonusBox);
            this.questionGroupBox.Controls.Add(label13);
            this.questionGroupBox.Controls.Add(label12);
            this.questionGroupBox.Controls.Add(label11);
            this.questionGroupBox.Controls.Add(this.timeBox);
            this.questionGroupBox.Controls.Add(label7);
            this.questionGroupBox.Controls.Add(this.questionBox);
            this.questionGroupBox.Controls.Add(label9);
            this.questionGroupBox.Location = new System.Drawing.Point(15, 52);
            this.questionGroupBox.Name = "questionGroupBox";
            this.questionGroupBox.Size = new System.Drawing.Size(564, 241);
            this.questionGroupBox.TabIndex = 19;
            this.questionGroupBox.TabStop = false;
            this.questionGroupBox.Text = "Question Properties";
            this.questionGroupBox.Visible = false;
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.AutoScrollMargin = new System.Drawing.Size(5, 5);
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.kothPropertiesGroupBox);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(605, 541);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "KotH Properties";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.allNothingDefaultBox);
            this.groupBox2.Controls.Add(this.allNothingDefaultCheck);
            this.groupBox2.Controls.Add(this.pointsCorrectDefault);
            this.groupBox2.Controls.Add(label19);
            this.groupBox2.Controls.Add(this.textBox6);
            this.groupBox2.Controls.Add(this.allowNegativeDefault);
            this.groupBox2.Controls.Add(this.allowChatDefault);
            this.groupBox2.Controls.Add(this.allowInfiniteDefault);
            this.groupBox2.Controls.Add(this.automarkDefault);
            this.groupBox2.Controls.Add(this.numAnswersDefault);
            this.groupBox2.Controls.Add(this.pointsDeductDefault);
            this.groupBox2.Controls.Add(this.bonusDefault);
            this.groupBox2.Controls.Add(label15);
            this.groupBox2.Controls.Add(label16);
            this.groupBox2.Controls.Add(label17);
            this.groupBox2.Controls.Add(this.timeDefaultBox);
            this.groupBox2.Controls.Add(label18);
            this.groupBox2.Location = new System.Drawing.Point(7, 267);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(580, 257);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "KotH Defaults";
            // 
            // allNothingDefaultBox
            // 
            this.allNothingDefaultBox.Location = new System.Drawing.Point(300, 141);
            this.allNothingDefaultBox.Name = "allNothingDefaultBox";
            this.allNothingDefaultBox.Size = new System.Drawing.Size(86, 20);
            this.allNothingDefaultBox.TabIndex = 34;
            this.allNothingDefaultBox.Text = "1";
            this.allNothingDefaultBox.Leave += new System.EventHandler(this.allNothingDefaultBox_Leave);
            // 
            // allNothingDefaultCheck
            // 
            this.allNothingDefaultCheck.AutoSize = true;
            this.allNothingDefaultCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.allNothingDefaultCheck.Location = new System.Drawing.Point(194, 144);
            this.allNothingDefaultCheck.Name = "allNothingDefaultCheck";
            this.allNothingDefaultCheck.Size = new System.Drawing.Size(95, 17);
            this.allNothingDefaultCheck.TabIndex = 33;
            this.allNothingDefaultCheck.Text = "All or Nothing?";
            this.allNothingDefaultCheck.UseVisualStyleBackColor = true;
            this.allNothingDefaultCheck.CheckedChanged += new System.EventHandler(this.allNothingDefaultCheck_CheckedChanged);
            // 
            // textBox6
            // 
            this.textBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox6.BackColor = System.Drawing.SystemColors.Control;
            this.textBox6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox6.Location = new System.Drawing.Point(9, 19);
            this.textBox6.Multiline = true;
            this.textBox6.Name = "textBox6";
            this.textBox6.ReadOnly = true;
            this.textBox6.Size = new System.Drawing.Size(561, 41);
            this.textBox6.TabIndex = 31;
            this.textBox6.TabStop = false;
            this.textBox6.Text = "All properties specified in this area will be the default for any new questions a" +
                "dded. You can still change the properties on a per-question basis on the \'Questi" +
                "ons\' tab.";
            // 
            // kothPropertiesGroupBox
            // 
            this.kothPropertiesGroupBox.Controls.Add(this.introBox);
            this.kothPropertiesGroupBox.Controls.Add(label5);
            this.kothPropertiesGroupBox.Controls.Add(this.titleText);
            this.kothPropertiesGroupBox.Controls.Add(label3);
            this.kothPropertiesGroupBox.Controls.Add(label2);
            this.kothPropertiesGroupBox.Controls.Add(this.passwordText);
            this.kothPropertiesGroupBox.Controls.Add(this.passwordCheck);
            this.kothPropertiesGroupBox.Controls.Add(label1);
            this.kothPropertiesGroupBox.Controls.Add(this.madeByText);
            this.kothPropertiesGroupBox.Location = new System.Drawing.Point(7, 17);
            this.kothPropertiesGroupBox.Name = "kothPropertiesGroupBox";
            this.kothPropertiesGroupBox.Size = new System.Drawing.Size(580, 244);
            this.kothPropertiesGroupBox.TabIndex = 7;
            this.kothPropertiesGroupBox.TabStop = false;
            this.kothPropertiesGroupBox.Text = "Overall KotH Properties";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(613, 567);
            this.tabControl1.TabIndex = 0;
            // 
            // KotHEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(5, 5);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(618, 616);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.saveAsButton);
            this.Controls.Add(this.doneButton);
            this.Controls.Add(this.tabControl1);
            this.MinimumSize = new System.Drawing.Size(315, 280);
            this.Name = "KotHEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "KotH Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.KotHEditor_FormClosing);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.answerGroupBox.ResumeLayout(false);
            this.answerGroupBox.PerformLayout();
            this.questionGroupBox.ResumeLayout(false);
            this.questionGroupBox.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.kothPropertiesGroupBox.ResumeLayout(false);
            this.kothPropertiesGroupBox.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Controls created in InitializeComponent. The handlers above read and write them by these
        /// names, so renaming one means updating both places.
        /// </summary>
        private ToolTip toolTip1;
        private Button doneButton;
        private Button saveAsButton;
        private Button cancelButton;
        private SaveFileDialog saveFileDialog1;
        private TabPage tabPage2;
        private GroupBox answerGroupBox;
        private Button editAlternatesButton;
        private TextBox currPointsBox;
        private TextBox currAnswerBox;
        private CheckBox currRequiredBox;
        private CheckBox currExactBox;
        private Label label14;
        private Label label10;
        private Button addAnswerButton;
        private TextBox answerBox;
        private ListView answerListView;
        private ColumnHeader answerCol;
        private ColumnHeader pointsCol;
        private ColumnHeader spellingCol;
        private ColumnHeader requiredCol;
        private ColumnHeader alternateNumCol;
        private GroupBox questionGroupBox;
        private CheckBox allowNegativeBox;
        private CheckBox allowChatBox;
        private CheckBox infiniteBox;
        private CheckBox automarkBox;
        private TextBox requiredBox;
        private TextBox deductBox;
        private TextBox bonusBox;
        private Label label13;
        private Label label12;
        private Label label11;
        private TextBox timeBox;
        private Label label7;
        private TextBox questionBox;
        private Label label9;
        private Button modifyButton;
        private ComboBox currQuestionBox;
        private Label label4;
        private TabPage tabPage1;
        private GroupBox groupBox2;
        private TextBox pointsCorrectDefault;
        private Label label19;
        private TextBox textBox6;
        private CheckBox allowNegativeDefault;
        private CheckBox allowChatDefault;
        private CheckBox allowInfiniteDefault;
        private CheckBox automarkDefault;
        private TextBox numAnswersDefault;
        private TextBox pointsDeductDefault;
        private TextBox bonusDefault;
        private Label label15;
        private Label label16;
        private Label label17;
        private TextBox timeDefaultBox;
        private Label label18;
        private GroupBox kothPropertiesGroupBox;
        private TextBox introBox;
        private Label label5;
        private TextBox titleText;
        private Label label3;
        private Label label2;
        private TextBox passwordText;
        private CheckBox passwordCheck;
        private Label label1;
        private TextBox madeByText;
        private TabControl tabControl1;
        private CheckBox allNothingCheck;
        private TextBox allNothingBox;
        private TextBox allNothingDefaultBox;
        private CheckBox allNothingDefaultCheck;
        private Button moveDownButton;
        private Button moveUpButton;
        private Label answerCountLabel;
        private Label label8;
        private Label label20;
        private Label label21;
    }
}
