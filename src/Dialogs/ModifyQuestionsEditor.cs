/*
 * Lets a user edit a list of questions in which each base question (bonus layer 0) is followed by
 * its bonus layers, all sharing one question number. Each edit rewrites the questions list and its
 * numbering, then populateQuestionList rebuilds the list box from it, so list-box indices and list
 * indices stay one to one. Adding, removing, moving and shuffling work on whole number groups, or
 * on one bonus layer inside a group. When an in-progress KotH is passed in, entries below
 * oldCount, as recorded by the Questions setter, are shown as old and cannot be removed, moved or
 * moved past; the selection handler enables the buttons to match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace KotHBot.Dialogs {
    /// <summary>
    /// Provides a simple interface to modify a questions list within a KotH.
    /// </summary>
    public class ModifyQuestionsEditor : Form {
        /// <summary>
        /// Working list, ordered group by group: a base question, then its bonus layers in rising
        /// layer order, all with the same QuestionNumber.
        /// </summary>
        private List<Question> questions;
        /// <summary>
        /// Passed to every Question created by the add handler.
        /// </summary>
        QuestionProperties baseProperties;
        /// <summary>
        /// Non-null means an active KotH, which locks the first oldCount entries against removal
        /// and reordering.
        /// </summary>
        KotHInProgress kip;
        /// <summary>
        /// Stays -1 until Questions is assigned, so before that no index is below it and nothing
        /// counts as old.
        /// </summary>
        int oldCount;
        #region Constructors
        /// <summary>
        /// Constructs a question list modification editor
        /// </summary>
        /// <param name="qp">the properties to apply to new questions</param>
        /// <param name="thekip">the KotHInProgress if we are modifying an active KotH; null otherwise</param>
        public ModifyQuestionsEditor(QuestionProperties qp, KotHInProgress thekip) {
            // Created before InitializeComponent so the list exists even if Questions is never
            // assigned.
            questions = new List<Question>();
            InitializeComponent();
            oldCount = -1;
            this.baseProperties = qp;
            this.kip = thekip;
            // With an active KotH, randomizing stays off for good; the move and remove buttons are
            // turned back on only by the selection handler when the selected entry allows it.
            if(kip != null) {
                randomizeButton.Enabled = false;
                moveUpButton.Enabled = moveDownButton.Enabled = false;
                removeButton.Enabled = false;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// A list of the questions at the modify-questions screen
        /// </summary>
        public List<Question> Questions {
            get {  return questions; }
            set {
                questions = value;
                // Everything present when the list is assigned becomes the old part; questions
                // added later fall at or beyond this count.
                this.oldCount = questions.Count;
                populateQuestionList();
            }
        }
        public int OldCount { get { return oldCount; } }
        /// <summary>
        /// Updates the QuestionsListBox with the current set of questions.
        /// </summary>
        private void populateQuestionList() {
            questionListBox.Items.Clear();
            String entryText;
            for(int i = 0;i < questions.Count;++i) {
                // Each entry shows its number string, with " [a]" when it has been asked and "
                // [old]" when it is locked by an active KotH.
                entryText = questions[i].Properties.QuestionNumberString + (questions[i].Properties.BeenAsked ? " [a]" : "");
                if(kip != null && i < oldCount) {
                    entryText += " [old]";
                }
                questionListBox.Items.Add(entryText);
            }
        }
        /// <summary>
        /// Handles when the Add New Questions button is clicked.
        /// </summary>
        private void addQuesButton_Click(object sender, EventArgs e) {
            // SelectedIndex is -1 when nothing is selected, which clears both flags and leaves the
            // dialog's number text empty.
            int index = questionListBox.SelectedIndex;
            // The first flag allows inserting before the selection only at a base question, so no
            // group is split; the second allows bonus layers. Both require a selection that is not
            // an old question.
            AddNewQuestionDialog diag = new AddNewQuestionDialog(
                index >= 0 && questions[index].Properties.BonusLayers == 0 && (kip == null || !(questionListBox.SelectedIndex < oldCount)),
                index >= 0 && (kip == null || !(questionListBox.SelectedIndex < oldCount)),
                index >= 0 ? questions[index].Properties.QuestionNumberString : "");
            // Tab 0 adds whole new question numbers; any other tab adds bonus layers to the
            // selected group.
            if(diag.ShowDialog() == DialogResult.OK) {
                if(diag.ActiveTabIndex == 0) {
                    List<Question> newOrder;
                    // Appending reuses the same list object, so questions needs no reassignment;
                    // inserting copies only the entries before the selection into a new list.
                    if(diag.AtEnd) {
                        newOrder = questions;
                    } else {
                        newOrder = new List<Question>();
                        for(int i = 0; i < index; ++i) {
                            newOrder.Add(questions[i]);
                        }
                    }
                    // New numbers run from startNum + 1. For example, appending 2 after a last
                    // number of 5 gives 6 and 7, while inserting 2 before question 3 gives new 3
                    // and 4; on an empty list numbering starts at 1.
                    int startNum = 0;
                    if(questionListBox.Items.Count > 0) {
                        if(diag.AtEnd) {
                            startNum = questions[questionListBox.Items.Count - 1].Properties.QuestionNumber;
                        } else {
                            startNum = questions[index].Properties.QuestionNumber-1;
                        }
                    }
                    // Each new number gets a base question and, when Bonus is set, one bonus layer
                    // numbered 1.
                    for(int i = 1; i <= diag.NumToAdd; ++i) {
                        newOrder.Add(new Question(startNum + i, 0, baseProperties));
                        if(diag.Bonus) {
                            newOrder.Add(new Question(startNum + i, 1, baseProperties));
                        }
                    }
                    // Entries from the selection on shift down by NumToAdd numbers; in the example
                    // above the old question 3 becomes 5.
                    if(!diag.AtEnd) {
                        for(int i = index; i < questions.Count; ++i) {
                            questions[i].Properties.QuestionNumber += diag.NumToAdd;
                            newOrder.Add(questions[i]);
                        }
                        this.questions = newOrder;
                    }
                } else {
                    // New layers go right after the selected entry, and later layers of the same
                    // group move deeper. For example, with layers 0, 1 and 2 and layer 1 selected,
                    // adding 2 creates layers 2 and 3 and the old layer 2 becomes 4.
                    List<Question> newOrder = new List<Question>();
                    int qnum = questions[index].Properties.QuestionNumber;
                    for(int i = 0; i <= index; ++i) {
                        newOrder.Add(questions[i]);
                    }
                    for(int i = 1; i <= diag.NumBonus; ++i) {
                        newOrder.Add(new Question(qnum, questions[index].Properties.BonusLayers + i, baseProperties));
                    }
                    for(int i = index + 1; i < questions.Count; ++i) {
                        if(questions[i].Properties.QuestionNumber == qnum) {
                            questions[i].Properties.BonusLayers += diag.NumBonus;
                        }
                        newOrder.Add(questions[i]);
                    }
                    this.questions = newOrder;
                }
                populateQuestionList();
            }
        }
        /// <summary>
        /// Removes the selected entry and every entry right after it that shares its number. A base
        /// question takes its whole group, and later numbers close the gap; a bonus layer takes
        /// only itself and the deeper layers.
        /// </summary>
        private void removeQuestions() {
            if(questionListBox.SelectedIndices.Count == 0) {
                return;
            }
            int index = questionListBox.SelectedIndex;
            int qNum = questions[index].Properties.QuestionNumber;
            int numberBonus = questions[index].Properties.BonusLayers;
            questions.RemoveAt(index);
            questionListBox.Items.RemoveAt(index);
            // The list and the list box lose items in step, so Items.Count always matches
            // questions.Count; i stays fixed because each removal shifts the next item into place.
            for(int i = index; i < questionListBox.Items.Count && questions[i].Properties.QuestionNumber == qNum;) {
                questions.RemoveAt(i);
                questionListBox.Items.RemoveAt(i);
            }
            // Renumbering happens only when a whole group went away, since removing bonus layers
            // leaves the number still in use.
            if(numberBonus == 0) {
                for(int i = index; i < questions.Count; ++i) {
                    questions[i].Properties.QuestionNumber--;
                }
            }
            populateQuestionList();
            // Keeps the selection at the same position, or moves it to the new last entry; on an
            // empty list this sets -1, which clears the selection.
            questionListBox.SelectedIndex = index < questions.Count ? index : questions.Count - 1;
            return;
        }
        private void questionListBox_KeyDown(object sender,KeyEventArgs e) {
            // Same rule the selection handler uses to enable the remove button, since the Delete
            // key does not go through that button.
            if(e.KeyCode == Keys.Delete && (kip == null || questionListBox.SelectedIndex >= oldCount)) {
                removeQuestions();
            }
        }
        void removeButton_Click(object sender, EventArgs e) {
            removeQuestions();
        }

        void questionListBox_SelectedIndexChanged(object sender, EventArgs e) {
            // Both move buttons start disabled and are turned back on only when their checks pass.
            moveUpButton.Enabled = moveDownButton.Enabled = false;
            if(questionListBox.SelectedIndex == -1) {
                removeButton.Enabled = false;
                return;
            }
            removeButton.Enabled = kip == null || questionListBox.SelectedIndex >= oldCount;
            if(canMoveUp()) {
                moveUpButton.Enabled = true;
            }if(canMoveDown()) {
                moveDownButton.Enabled = true;
            }
        }

        /// <summary>
        /// The first movable index is 0, or oldCount with an active KotH, so nothing can move into
        /// the old part. A layer-1 bonus cannot move up, because the entry above it is its own base
        /// question.
        /// </summary>
        private bool canMoveUp() {
            int start = kip == null ? 0 : oldCount;
            return questionListBox.SelectedIndex > start && questions[questionListBox.SelectedIndex].Properties.BonusLayers != 1;
        }
        /// <summary>
        /// A bonus layer can move down only when a deeper layer of its group follows it. A base
        /// question can move down only when some other group comes after its own.
        /// </summary>
        private bool canMoveDown() {
            int index = questionListBox.SelectedIndex;
            return index != questions.Count-1 && ((questions[index].Properties.BonusLayers != 0 && this.bonusQBelow())
                || (questions[index].Properties.BonusLayers == 0 && !this.allQsBelowTheSame()))
                && (kip == null || index >= oldCount);
        }

        /// <summary>
        /// True when the next entry is a deeper layer, which in a well-formed list means the same
        /// group.
        /// </summary>
        private bool bonusQBelow() {
            int index = questionListBox.SelectedIndex;
            return questions[index].Properties.BonusLayers > 0
                && index + 1 < questions.Count && questions[index + 1].Properties.BonusLayers > questions[index].Properties.BonusLayers;
        }

        /// <summary>
        /// True when the selected entry's group runs to the end of the list, so no later group
        /// exists to swap with.
        /// </summary>
        private bool allQsBelowTheSame() {
            int qnum = questions[questionListBox.SelectedIndex].Properties.QuestionNumber;
            for(int i = questionListBox.SelectedIndex + 1; i < questions.Count; ++i) {
                if(qnum != questions[i].Properties.QuestionNumber) {
                    return false;
                }
            }
            return true;
        }



        /// <summary>
        /// A base question swaps its whole group with the group before it; a bonus layer swaps with
        /// the layer directly above it.
        /// </summary>
        private void moveUpButton_Click(object sender, EventArgs e) {
            if(questionListBox.SelectedIndex == -1 || questions[questionListBox.SelectedIndex].Properties.BonusLayers == 0) {
                List<Question> qs = new List<Question>();
                // find the question set to switch to
                int preStart = questionListBox.SelectedIndex - 1,
                    start = questionListBox.SelectedIndex;  // start is the 'node' that will be replaced (the entire 'node' at once, i.e. all bonus qs with it as well
                int num = -1;
                if(preStart >= 0) {                 // check it is a valid index first
                    num = questions[preStart].Properties.QuestionNumber;
                    qs.Add(questions[preStart--]);
                } // for the loop to work, the next value of preStart must be valid or negative
                // Walks back over the previous group and stores it in qs in reverse order, so
                // preStart ends just before that group's first index.
                while(preStart >= 0 && questions[preStart].Properties.QuestionNumber == num) {
                    qs.Add(questions[preStart--]);
                }
                preStart++;     // correct the ending position
                num = questions[start].Properties.QuestionNumber;
                int offset;
                // move the needed question up
                for(offset = 0; start + offset < questions.Count && questions[start + offset].Properties.QuestionNumber == num; ++offset) {
                    questions[preStart] = questions[start + offset];
                    questions[preStart].Properties.QuestionNumber -= 1;
                    preStart++;
                }
                // move the rest of the questions up
                for(int i = qs.Count - 1; i >= 0; --i) {
                    questions[preStart] = qs[i];
                    questions[preStart].Properties.QuestionNumber += 1;
                    preStart++;
                }
                // now update the display
                populateQuestionList();
                // The selected base now sits qs.Count places earlier; 4 - 2 = 2 in the example.
                questionListBox.SelectedIndex = start - qs.Count;
                // all done
            } else {
                int index = questionListBox.SelectedIndex;      // grab the selected index
                // Layer numbers are swapped along with the positions, so layers stay in rising
                // order within the group.
                questions[index].Properties.BonusLayers -= 1;
                questions[index - 1].Properties.BonusLayers += 1;       // move it up
                Question tempQ = questions[index];
                questions[index] = questions[index - 1];
                questions[index - 1] = tempQ;
                populateQuestionList();     // update the page
                questionListBox.SelectedIndex = index - 1;
            }
        }
        // See moveUpButton_Click for detailed comments.
        private void moveDownButton_Click(object sender, EventArgs e) {
            if(questionListBox.SelectedIndex == -1 || questions[questionListBox.SelectedIndex].Properties.BonusLayers == 0) {
                List<Question> qs = new List<Question>();
                int start = questionListBox.SelectedIndex,
                    end;
                int num = questions[start].Properties.QuestionNumber;
                // After this scan start is the first index of the next group; the empty loop body
                // is intended.
                for(; start < questions.Count && questions[start].Properties.QuestionNumber == num; ++start) {
                }
                num = questions[start].Properties.QuestionNumber;
                // end is the last index of the selected group.
                end = start - 1;
                while(start < questions.Count && questions[start].Properties.QuestionNumber == num) {
                    qs.Add(questions[start++]);
                }
                // start now points to the last index of the next group, and the block is filled
                // from there backward.
                start--;
                int i;
                // Copies the selected group to the tail, numbered one higher. For example, with
                // group 2 at 2..3 and group 3 at 4..6, items 3 and 2 go to 6 and 5 as number 3.
                for(i = 0; i < end - questionListBox.SelectedIndex + 1; i++) {
                    questions[start] = questions[end - i];
                    questions[start].Properties.QuestionNumber += 1;
                    start--;
                }
                // The saved next group fills the remaining front positions, numbered one lower; in
                // the example, items 6, 5 and 4 go to 4, 3 and 2 as number 2.
                for(i = qs.Count - 1; i >= 0; --i) {
                    questions[start] = qs[i];
                    questions[start].Properties.QuestionNumber -= 1;
                    start--;
                }
                int oldIndex = questionListBox.SelectedIndex;
                populateQuestionList();
                // The selected base moves qs.Count places later: 2 + 3 = 5 in the example.
                questionListBox.SelectedIndex = oldIndex + qs.Count;
            } else {
                int index = questionListBox.SelectedIndex;      // grab the selected index
                // The selected layer trades places and layer numbers with the next, deeper layer,
                // which bonusQBelow required.
                questions[index].Properties.BonusLayers += 1;
                questions[index + 1].Properties.BonusLayers -= 1;       // move it down
                Question tempQ = questions[index];
                questions[index] = questions[index + 1];
                questions[index + 1] = tempQ;
                populateQuestionList();     // update the page
                questionListBox.SelectedIndex = index + 1;
            }
        }

        private void randomizeButton_Click(object sender, EventArgs e) {
            if(questions.Count < 2) return;
            List<Question> newList = new List<Question>();
            List<int> qIndices = new List<int>();
            int prev = -1;

            // Records the first index of every run of equal numbers, so each group is shuffled as
            // one block.
            for(int i = 0; i < questions.Count; ++i) {       //start functionality; make a list of question numbers
                if(questions[i].Properties.QuestionNumber != prev) {        //and a parallel list of objects in questions
                    prev = questions[i].Properties.QuestionNumber;
                    qIndices.Add(i);
                }
            }
            Random rand = new Random();
            int tempVal, index;
            // Shuffles the group start indices by swapping each slot k with a random slot from 0
            // to k.
            for(int k = qIndices.Count - 1; k >= 0; --k) {
                index = rand.Next() % (k + 1);
                tempVal = qIndices[k];
                qIndices[k] = qIndices[index];
                qIndices[index] = tempVal;
            }
            // Rebuilds the list by copying each group's run, in the shuffled order of its start
            // index.
            foreach(int start in qIndices) {
                prev = questions[start].Properties.QuestionNumber;
                index = start;
                while(index < questions.Count && questions[index].Properties.QuestionNumber == prev) {
                    newList.Add(questions[index++]);
                }
            }
            int num = 0, i2 = 0;
            prev = -1;
            // Gives each run of equal original numbers the next number from 1 up. prev keeps the
            // run's original number, so renumbering a run does not affect how the next run is
            // detected.
            while(i2 < newList.Count) {          // go through and fix the numbering
                while(i2 < newList.Count && newList[i2].Properties.QuestionNumber == prev) {
                    newList[i2++].Properties.QuestionNumber = num;
                }
                if(i2 < newList.Count) {
                    ++num;
                    prev = newList[i2].Properties.QuestionNumber;
                }
            }
            // When anything was selected, the selection moves to the first entry, because the old
            // position now holds a different question.
            i2 = questionListBox.SelectedIndex;
            questions = newList;             // update things
            populateQuestionList();
            if(i2 != -1) {
                questionListBox.SelectedIndex = 0;
            }
        }

        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                // components owns toolTip1, so disposing it also releases the tool tip.
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.addQuesButton = new System.Windows.Forms.Button();
            this.questionListBox = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.doneButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.randomizeButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.moveUpButton = new System.Windows.Forms.Button();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // addQuesButton
            // 
            this.addQuesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addQuesButton.Location = new System.Drawing.Point(119,22);
            this.addQuesButton.Name = "addQuesButton";
            this.addQuesButton.Size = new System.Drawing.Size(145,30);
            this.addQuesButton.TabIndex = 0;
            this.addQuesButton.Text = "Add New Questions...";
            this.toolTip1.SetToolTip(this.addQuesButton, "Adds new blank questions to the list");
            this.addQuesButton.UseVisualStyleBackColor = true;
            this.addQuesButton.Click += new System.EventHandler(this.addQuesButton_Click);
            // 
            // questionListBox
            // 
            this.questionListBox.FormattingEnabled = true;
            this.questionListBox.Location = new System.Drawing.Point(12,22);
            this.questionListBox.Name = "questionListBox";
            this.questionListBox.Size = new System.Drawing.Size(95,264);
            this.questionListBox.TabIndex = 1;
            this.questionListBox.SelectedIndexChanged += new System.EventHandler(this.questionListBox_SelectedIndexChanged);
            this.questionListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.questionListBox_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12,6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73,13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Questions List";
            // 
            // doneButton
            // 
            this.doneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.doneButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.doneButton.Location = new System.Drawing.Point(120,257);
            this.doneButton.Name = "doneButton";
            this.doneButton.Size = new System.Drawing.Size(144,30);
            this.doneButton.TabIndex = 3;
            this.doneButton.Text = "Done";
            this.toolTip1.SetToolTip(this.doneButton, "Finish and save changes");
            this.doneButton.UseVisualStyleBackColor = true;
            // 
            // removeButton
            // 
            this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeButton.Location = new System.Drawing.Point(119,58);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(145,30);
            this.removeButton.TabIndex = 4;
            this.removeButton.Text = "Remove Selected Question";
            this.toolTip1.SetToolTip(this.removeButton, "Removes the selected question (and any associated bonus questions)");
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // randomizeButton
            // 
            this.randomizeButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.randomizeButton.Location = new System.Drawing.Point(119,116);
            this.randomizeButton.Name = "randomizeButton";
            this.randomizeButton.Size = new System.Drawing.Size(145,30);
            this.randomizeButton.TabIndex = 5;
            this.randomizeButton.Text = "Randomize Order";
            this.toolTip1.SetToolTip(this.randomizeButton,"Randomizes the order of all questions in the list");
            this.randomizeButton.UseVisualStyleBackColor = true;
            this.randomizeButton.Click += new System.EventHandler(this.randomizeButton_Click);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,((byte)(2)));
            this.moveUpButton.Location = new System.Drawing.Point(175,184);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(34,26);
            this.moveUpButton.TabIndex = 7;
            this.moveUpButton.Text = "á";
            this.toolTip1.SetToolTip(this.moveUpButton,"Move selected question up (including associated bonus questions)");
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Font = new System.Drawing.Font("Wingdings",8.25F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((byte)(2)));
            this.moveDownButton.Location = new System.Drawing.Point(175,216);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(34,26);
            this.moveDownButton.TabIndex = 8;
            this.moveDownButton.Text = "â";
            this.toolTip1.SetToolTip(this.moveDownButton,"Move selected question down (including associated bonus questions)");
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(130,168);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(124,13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Move Selected Question";
            // 
            // ModifyQuestionsEditor
            // 
            this.AcceptButton = this.doneButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(5, 5);
            this.ClientSize = new System.Drawing.Size(272,299);
            this.Controls.Add(this.moveDownButton);
            this.Controls.Add(this.moveUpButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.randomizeButton);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.doneButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.questionListBox);
            this.Controls.Add(this.addQuesButton);
            this.MinimumSize = new System.Drawing.Size(40, 40);
            this.Name = "ModifyQuestionsEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modify Questions";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button addQuesButton;
        private System.Windows.Forms.ListBox questionListBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button doneButton;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button randomizeButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button moveUpButton;
        private System.Windows.Forms.Button moveDownButton;
    }
}
