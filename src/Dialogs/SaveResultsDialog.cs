/*
 * Lets the host choose what to include, then writes a contest to a forum-ready text file, either
 * as results for a contest in progress or as a profile of its questions alone. The constructor
 * picks the mode: results mode keeps the KotHInProgress for participants and scores, and profile
 * mode keeps only the KotH and hides the per-question results group. init builds the form and
 * proposes a file name from the title. saveButton_Click then writes a header, the optional intro,
 * one block per question and, in results mode only, a ranked score table, with the radio buttons
 * steering each part.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace KotHBot.Dialogs {
    public class SaveResultsDialog : Form {

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private SaveFileDialog saveFileDialog1;
        private RadioButton dontshowAnswers;
        private RadioButton hideWithFont;
        private RadioButton showAnswers;
        private GroupBox groupBox1;
        private GroupBox perQuestionBox;
        private RadioButton dontshowResults;
        private RadioButton totalScores;
        private RadioButton fullResults;
        private Button saveButton;
        private Button cancelButton;
        private ToolTip toolTip1;
        private RadioButton hideWithSpoilers;
        private GroupBox introTextGroupBox;
        private RadioButton introShow;
        private RadioButton introDontShow;
        private GroupBox propertiesGroupBox;
        private RadioButton propertiesDontShow;
        private RadioButton propertiesShow;

        /// <summary>
        /// Set only by the results constructor; null in profile mode.
        /// </summary>
        private KotHInProgress kip;
        private KotH koth;
        /// <summary>
        /// True in results mode; it decides the header wording, the file name suffix and whether
        /// the final score table is written.
        /// </summary>
        private bool results;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.dontshowAnswers = new System.Windows.Forms.RadioButton();
            this.hideWithFont = new System.Windows.Forms.RadioButton();
            this.showAnswers = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.hideWithSpoilers = new System.Windows.Forms.RadioButton();
            this.perQuestionBox = new System.Windows.Forms.GroupBox();
            this.fullResults = new System.Windows.Forms.RadioButton();
            this.totalScores = new System.Windows.Forms.RadioButton();
            this.dontshowResults = new System.Windows.Forms.RadioButton();
            this.saveButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.introShow = new System.Windows.Forms.RadioButton();
            this.introDontShow = new System.Windows.Forms.RadioButton();
            this.propertiesDontShow = new System.Windows.Forms.RadioButton();
            this.propertiesShow = new System.Windows.Forms.RadioButton();
            this.introTextGroupBox = new System.Windows.Forms.GroupBox();
            this.propertiesGroupBox = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.perQuestionBox.SuspendLayout();
            this.introTextGroupBox.SuspendLayout();
            this.propertiesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // dontshowAnswers
            // 
            this.dontshowAnswers.AutoSize = true;
            this.dontshowAnswers.Location = new System.Drawing.Point(9, 15);
            this.dontshowAnswers.Name = "dontshowAnswers";
            this.dontshowAnswers.Size = new System.Drawing.Size(78, 17);
            this.dontshowAnswers.TabIndex = 4;
            this.dontshowAnswers.Text = "Don\'t show";
            this.toolTip1.SetToolTip(this.dontshowAnswers, "Answers are not shown in the results file.");
            this.dontshowAnswers.UseVisualStyleBackColor = true;
            // 
            // hideWithFont
            // 
            this.hideWithFont.AutoSize = true;
            this.hideWithFont.Location = new System.Drawing.Point(93, 15);
            this.hideWithFont.Name = "hideWithFont";
            this.hideWithFont.Size = new System.Drawing.Size(119, 17);
            this.hideWithFont.TabIndex = 5;
            this.hideWithFont.Text = "Hide with [font] tags";
            this.toolTip1.SetToolTip(this.hideWithFont, "All answers are hidden with forum [font color=black][/font] tags.");
            this.hideWithFont.UseVisualStyleBackColor = true;
            // 
            // showAnswers
            // 
            this.showAnswers.AutoSize = true;
            this.showAnswers.Location = new System.Drawing.Point(355, 15);
            this.showAnswers.Name = "showAnswers";
            this.showAnswers.Size = new System.Drawing.Size(52, 17);
            this.showAnswers.TabIndex = 6;
            this.showAnswers.Text = "Show";
            this.toolTip1.SetToolTip(this.showAnswers, "Answers are shown in full view.");
            this.showAnswers.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.hideWithSpoilers);
            this.groupBox1.Controls.Add(this.showAnswers);
            this.groupBox1.Controls.Add(this.hideWithFont);
            this.groupBox1.Controls.Add(this.dontshowAnswers);
            this.groupBox1.Location = new System.Drawing.Point(8, 59);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(411, 44);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Answers";
            // 
            // hideWithSpoilers
            // 
            this.hideWithSpoilers.AutoSize = true;
            this.hideWithSpoilers.Checked = true;
            this.hideWithSpoilers.Location = new System.Drawing.Point(218, 15);
            this.hideWithSpoilers.Name = "hideWithSpoilers";
            this.hideWithSpoilers.Size = new System.Drawing.Size(131, 17);
            this.hideWithSpoilers.TabIndex = 7;
            this.hideWithSpoilers.TabStop = true;
            this.hideWithSpoilers.Text = "Hide with [spoiler] tags";
            this.toolTip1.SetToolTip(this.hideWithSpoilers, "All answers are hidden with forum [spoiler][/spoiler] tags");
            this.hideWithSpoilers.UseVisualStyleBackColor = true;
            // 
            // perQuestionBox
            // 
            this.perQuestionBox.Controls.Add(this.fullResults);
            this.perQuestionBox.Controls.Add(this.totalScores);
            this.perQuestionBox.Controls.Add(this.dontshowResults);
            this.perQuestionBox.Location = new System.Drawing.Point(8, 109);
            this.perQuestionBox.Name = "perQuestionBox";
            this.perQuestionBox.Size = new System.Drawing.Size(411, 44);
            this.perQuestionBox.TabIndex = 8;
            this.perQuestionBox.TabStop = false;
            this.perQuestionBox.Text = "Per Question Results";
            // 
            // fullResults
            // 
            this.fullResults.AutoSize = true;
            this.fullResults.Location = new System.Drawing.Point(331, 19);
            this.fullResults.Name = "fullResults";
            this.fullResults.Size = new System.Drawing.Size(74, 17);
            this.fullResults.TabIndex = 2;
            this.fullResults.Text = "Full results";
            this.toolTip1.SetToolTip(this.fullResults, "Full results, including which answers were given by which participants, are shown" +
        " in the results file.");
            this.fullResults.UseVisualStyleBackColor = true;
            // 
            // totalScores
            // 
            this.totalScores.AutoSize = true;
            this.totalScores.Checked = true;
            this.totalScores.Location = new System.Drawing.Point(157, 19);
            this.totalScores.Name = "totalScores";
            this.totalScores.Size = new System.Drawing.Size(101, 17);
            this.totalScores.TabIndex = 1;
            this.totalScores.TabStop = true;
            this.totalScores.Text = "Just total scores";
            this.toolTip1.SetToolTip(this.totalScores, "Just the total scores for each question are shown; details about who answered what" +
        " are hidden.");
            this.totalScores.UseVisualStyleBackColor = true;
            // 
            // dontshowResults
            // 
            this.dontshowResults.AutoSize = true;
            this.dontshowResults.Location = new System.Drawing.Point(9, 19);
            this.dontshowResults.Name = "dontshowResults";
            this.dontshowResults.Size = new System.Drawing.Size(78, 17);
            this.dontshowResults.TabIndex = 0;
            this.dontshowResults.Text = "Don\'t show";
            this.toolTip1.SetToolTip(this.dontshowResults, "Per-question results are not shown.");
            this.dontshowResults.UseVisualStyleBackColor = true;
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.saveButton.Location = new System.Drawing.Point(335, 160);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(84, 34);
            this.saveButton.TabIndex = 9;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(245, 160);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(84, 34);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // introShow
            // 
            this.introShow.AutoSize = true;
            this.introShow.Checked = true;
            this.introShow.Location = new System.Drawing.Point(9, 18);
            this.introShow.Name = "introShow";
            this.introShow.Size = new System.Drawing.Size(52, 17);
            this.introShow.TabIndex = 0;
            this.introShow.TabStop = true;
            this.introShow.Text = "Show";
            this.toolTip1.SetToolTip(this.introShow, "Show the introductory text at the top of the results file.");
            this.introShow.UseVisualStyleBackColor = true;
            // 
            // introDontShow
            // 
            this.introDontShow.AutoSize = true;
            this.introDontShow.Location = new System.Drawing.Point(93, 18);
            this.introDontShow.Name = "introDontShow";
            this.introDontShow.Size = new System.Drawing.Size(80, 17);
            this.introDontShow.TabIndex = 1;
            this.introDontShow.Text = "Don\'t Show";
            this.toolTip1.SetToolTip(this.introDontShow, "Don\'t show the introductory text at the top of the results file.");
            this.introDontShow.UseVisualStyleBackColor = true;
            // 
            // propertiesDontShow
            // 
            this.propertiesDontShow.AutoSize = true;
            this.propertiesDontShow.Location = new System.Drawing.Point(93, 18);
            this.propertiesDontShow.Name = "propertiesDontShow";
            this.propertiesDontShow.Size = new System.Drawing.Size(80, 17);
            this.propertiesDontShow.TabIndex = 1;
            this.propertiesDontShow.Text = "Don\'t Show";
            this.toolTip1.SetToolTip(this.propertiesDontShow, "Don\'t show question properties, such as time/points/number of answers required.");
            this.propertiesDontShow.UseVisualStyleBackColor = true;
            // 
            // propertiesShow
            // 
            this.propertiesShow.AutoSize = true;
            this.propertiesShow.Checked = true;
            this.propertiesShow.Location = new System.Drawing.Point(9, 18);
            this.propertiesShow.Name = "propertiesShow";
            this.propertiesShow.Size = new System.Drawing.Size(52, 17);
            this.propertiesShow.TabIndex = 0;
            this.propertiesShow.TabStop = true;
            this.propertiesShow.Text = "Show";
            this.toolTip1.SetToolTip(this.propertiesShow, "Show question properties, such as time/points/number of answers required.");
            this.propertiesShow.UseVisualStyleBackColor = true;
            // 
            // introTextGroupBox
            // 
            this.introTextGroupBox.Controls.Add(this.introDontShow);
            this.introTextGroupBox.Controls.Add(this.introShow);
            this.introTextGroupBox.Location = new System.Drawing.Point(8, 12);
            this.introTextGroupBox.Name = "introTextGroupBox";
            this.introTextGroupBox.Size = new System.Drawing.Size(199, 41);
            this.introTextGroupBox.TabIndex = 11;
            this.introTextGroupBox.TabStop = false;
            this.introTextGroupBox.Text = "Introductory Text";
            // 
            // propertiesGroupBox
            // 
            this.propertiesGroupBox.Controls.Add(this.propertiesDontShow);
            this.propertiesGroupBox.Controls.Add(this.propertiesShow);
            this.propertiesGroupBox.Location = new System.Drawing.Point(221, 12);
            this.propertiesGroupBox.Name = "propertiesGroupBox";
            this.propertiesGroupBox.Size = new System.Drawing.Size(198, 41);
            this.propertiesGroupBox.TabIndex = 12;
            this.propertiesGroupBox.TabStop = false;
            this.propertiesGroupBox.Text = "Question Properties";
            // 
            // SaveResultsDialog
            // 
            this.AcceptButton = this.saveButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(431, 203);
            this.Controls.Add(this.propertiesGroupBox);
            this.Controls.Add(this.introTextGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.perQuestionBox);
            this.Controls.Add(this.groupBox1);
            this.Name = "SaveResultsDialog";
            this.Text = "Save Results";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.perQuestionBox.ResumeLayout(false);
            this.perQuestionBox.PerformLayout();
            this.introTextGroupBox.ResumeLayout(false);
            this.introTextGroupBox.PerformLayout();
            this.propertiesGroupBox.ResumeLayout(false);
            this.propertiesGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public SaveResultsDialog(KotHInProgress k, string directory) {
            this.kip = k;
            this.koth = k.Koth;
            init(directory, true);
            results = true;
        }

        public SaveResultsDialog(KotH k, string directory) {
            this.koth = k;
            init(directory, false);
            results = false;

            // kip is null in this mode, so checking dontshowResults keeps saveButton_Click away
            // from the per-question code that reads it. The form shrinks by the hidden group's
            // 44-pixel height.
            perQuestionBox.Visible = false;
            int heightChange = this.perQuestionBox.Size.Height;
            int startingHeight = this.Size.Height;
            this.Size = new Size(this.Size.Width, startingHeight - heightChange);
            dontshowResults.Checked = true;
        }

        /// <summary>
        /// Must run before any control is touched, because it creates the controls.
        /// </summary>
        private void init(string directory, bool isRunning) {
            InitializeComponent();
            saveFileDialog1.Filter = "Text Files|*.txt";
            saveFileDialog1.InitialDirectory = directory;
            string fileName = koth.Title;
            // These are the characters Windows forbids in file names: both slashes become spaces
            // and the rest are dropped. In results mode, the title "Round 1/2: Music" becomes
            // "Round 1 2 Music Results.txt".
            string[] cannotHave = { @"/", @"\", ":", @"*", @"?", "\"", "<", ">", "|" };
            string[] repl = { " ", " ", "", "", "", "", "", "", ""};
            for (int i = 0; i < cannotHave.Length; i++) {
                fileName = fileName.Replace(cannotHave[i], repl[i]);
            }
            fileName += (isRunning ? " Results" : "") + ".txt";
            saveFileDialog1.FileName = fileName;
        }

        private void saveButton_Click(object sender, EventArgs e) {
            // Cancelling the file picker leaves this dialog open; the form closes only after a
            // file has been written.
            if (saveFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.Cancel) {
                TextWriter f;
                try {
                    f = new StreamWriter(saveFileDialog1.FileName);
                } catch (Exception ex) {
                    MessageBox.Show("Could not save to file: " + ex.Message, "Save Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                f.WriteLine("KotH " + (results ? "Results" : "Profile"));
                f.WriteLine("============");
                f.WriteLine("\"" + koth.Title + "\" made by " + koth.MadeBy + " at " + koth.LastSavedTime);
                if (results) {
					// A self-run contest names its first participant as the runner.
					f.WriteLine(kip.IsSelfRun ? "Self-Run by " + kip.Participants[0].Name : "Hosted by " + kip.Host.Name);
                    f.WriteLine("" + kip.QuestionsAsked.Count + "/" + koth.Questions.Count + " questions asked");
                }
                f.WriteLine(((results ? "Results" : "Profile")) + " saved on " + DateTime.Now + ", saved with "
                    + MainWindow.PROGRAM_NAME + " Version " + String.Format("{0:0.00}", MainWindow.VERSION_NUMBER));
                f.WriteLine("============");
                f.WriteLine();

                if (introShow.Checked) {
                    f.WriteLine("Intro Text: " + koth.Intro);
                    f.WriteLine();
                    f.WriteLine();
                }

                // Results mode lists only the questions asked, in the order asked, while profile
                // mode lists every question in stored order.
                List<int> usedQuestions;
                if (results) {
                    usedQuestions = kip.QuestionsAsked;
                } else {
                    usedQuestions = new List<int>();
                    for (int i = 0; i < koth.Questions.Count; i++) {
                        usedQuestions.Add(i);
                    }
                }

                foreach (int i in usedQuestions) {
                    if (propertiesShow.Checked) {
                        f.WriteLine(koth.Questions[i].getPropertiesString());
                    }
                    f.WriteLine(koth.Questions[i].Properties.QuestionNumberString + ". " + koth.Questions[i].QuestionText);

                    if (!dontshowAnswers.Checked) {
                        f.Write("Answer(s): ");
                        // Font tags stay on the answer line, while spoiler tags start on a new
                        // line after the label.
                        if (hideWithFont.Checked) {
                            f.Write("[font color=black]");
                        } else if (hideWithSpoilers.Checked) {
                            f.WriteLine();
                            f.Write("[spoiler]");
                        }
                        // Answers are joined as a spoken list: with three answers, j 0 writes ",
                        // ", j 1 writes " and " and j 2 writes nothing, giving "A, B and C". A
                        // single answer gets no separator.
                        for (int j = 0; j < koth.Questions[i].Answers.Count; j++) {
                            f.Write(koth.Questions[i].Answers[j].PrimaryAnswer);
                            if (j < koth.Questions[i].Answers.Count - 2) {
                                f.Write(", ");
                            } else if (j == koth.Questions[i].Answers.Count - 2) {
                                f.Write(" and ");
                            }
                        }
                        if (hideWithFont.Checked) {
                            f.Write("[/font]");
                        } else if (hideWithSpoilers.Checked) {
                            f.Write("[/spoiler]");
                        }
                        f.WriteLine();
                    }

                    if (!dontshowResults.Checked) {
                        if (fullResults.Checked) {
                            f.WriteLine("Individual Results: ");
                            if (hideWithFont.Checked) {
                                f.Write("[font color=black]");
                            } else if (hideWithSpoilers.Checked) {
                                f.Write("[spoiler]");
                            }

                            // Rows follow the layout of each result's Scores list: one slot per
                            // answer, then a bonus slot, then host slots. The row count is taken
                            // from the first participant's list.
                            int directIndex = kip.getDirectIndex(i);
                            for (int j = 0; j < kip.Participants[0].KothResults.QuestionResults[directIndex].Scores.Count; j++) {
                                if (j < koth.Questions[i].Answers.Count) {
                                    f.Write(koth.Questions[i].Answers[j].PrimaryAnswer + ": ");
                                } else if (j == koth.Questions[i].Answers.Count) {
                                    f.Write("[Bonus]: ");
                                } else {
                                    f.Write("[Host]: ");
                                }
                                // Only players with a non-zero score in a slot are named on that
                                // slot's row, separated by commas.
                                string separator = "";
                                for (int k = 0; k < kip.Participants.Count; k++) {
                                    if (kip.Participants[k].KothResults.QuestionResults[directIndex].Scores[j] != 0) {
                                        f.Write(separator + kip.Participants[k].Name + " " + Util.getSignedString(kip.Participants[k].KothResults.QuestionResults[directIndex].Scores[j]));
                                        separator = ", ";
                                    }
                                }
                                f.WriteLine();
                            }

                            if (hideWithFont.Checked) {
                                f.Write("[/font]");
                            } else if (hideWithSpoilers.Checked) {
                                f.WriteLine("[/spoiler]");
                            }
                        }

                        // Written for both the total and full options; only "Don't show" skips it.
                        f.Write("Total Results: ");
                        for (int j = 0; j < kip.Participants.Count; j++) {
                            f.Write(kip.Participants[j].Name + " ");
                            int score = kip.Participants[j].KothResults.QuestionResults[kip.getDirectIndex(i)].TotalScore;
                            f.Write(Util.getSignedString(score));

                            if (j != kip.Participants.Count - 1) {
                                f.Write(", ");
                            }
                        }
                    }
                    // Blank lines separate one question block from the next.
                    f.WriteLine();
                    f.WriteLine();
                    f.WriteLine();
                }
                if (results) {
                    f.WriteLine("============");
                    f.WriteLine();

					// Each player's whole-contest score and tiebreaker are packed into entries so
					// they can be ranked together.
					List<KotHInProgress.QuestionResults> totalResults = new List<KotHInProgress.QuestionResults>();
					foreach (Person p in kip.Participants) {
						totalResults.Add(new KotHInProgress.QuestionResults(p.Name, p.KothResults.CurrentScore, p.KothResults.Tiebreaker));
					}
					totalResults.Sort(KotHInProgress.QuestionResults.Compare);

                    // The maximum counts only the questions asked, so a partial contest is
                    // measured against what was possible so far.
                    int maxScore = 0;
                    foreach (int i in usedQuestions) {
                        maxScore += koth.Questions[i].getPointsWorth(true);
                    }

                    // Labelled FINAL only once every question has been asked.
                    f.WriteLine((kip.QuestionsAsked.Count == koth.Questions.Count ? "FINAL" : "CURRENT") + " RESULTS");
                    f.WriteLine("---------------");
                    f.WriteLine("The maximum number of points is " + maxScore);
                    f.WriteLine(Util.getResultsString(totalResults, maxScore, true));
                }
                // Closing the writer flushes the text to disk before the form itself closes.
                f.Close();
                Close();
            }
        }
    }
}
