/*
 * Asks how many blank root or bonus questions to add and where new root questions go, then exposes
 * the choices through read-only properties once the dialog closes. The constructor decides which
 * options exist. Counts are parsed when the user leaves the root count box and again while the
 * form closes, where invalid text keeps the dialog open unless the user cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace KotHBot.Dialogs
{
    public class AddNewQuestionDialog : Form
    {  
        private System.ComponentModel.IContainer components;
        private TabControl addQuesControl;
        private TabPage normalQuesTab;
        private TabPage bonusQuesTab;
        private Label label2;
        private TextBox numAddText;
        private Label label1;
        private RadioButton beforeRadio;
        private RadioButton atEndRadio;
        private CheckBox includeBonus;
        private Button button1;
        private Button button2;
        private Label label3;
        private TextBox numBonusText;
        private Label label5;
        private Label bonusLabel;
        private ToolTip toolTip1;

        /// <summary>
        /// Last accepted counts. Both start at 1 to match the text boxes' default text and are only
        /// replaced by parsed values of 1 or more.
        /// </summary>
        private int numToAdd, numBonus;
        /// <summary>
        /// Tracks atEndRadio.Checked by being flipped on each change of that radio instead of being
        /// read from it.
        /// </summary>
        private bool atEnd;
        /// <summary>
        /// Set by the Cancel button or by Escape so that FormClosing skips the count checks.
        /// </summary>
        private bool userCanceled;

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.addQuesControl = new System.Windows.Forms.TabControl();
            this.normalQuesTab = new System.Windows.Forms.TabPage();
            this.beforeRadio = new System.Windows.Forms.RadioButton();
            this.atEndRadio = new System.Windows.Forms.RadioButton();
            this.includeBonus = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numAddText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bonusQuesTab = new System.Windows.Forms.TabPage();
            this.numBonusText = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.bonusLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.addQuesControl.SuspendLayout();
            this.normalQuesTab.SuspendLayout();
            this.bonusQuesTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // addQuesControl
            // 
            this.addQuesControl.Controls.Add(this.normalQuesTab);
            this.addQuesControl.Controls.Add(this.bonusQuesTab);
            this.addQuesControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.addQuesControl.Location = new System.Drawing.Point(0, 0);
            this.addQuesControl.Name = "addQuesControl";
            this.addQuesControl.SelectedIndex = 0;
            this.addQuesControl.Size = new System.Drawing.Size(252, 174);
            this.addQuesControl.TabIndex = 0;
            this.addQuesControl.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.addQuesControl_PreviewKeyDown);
            // 
            // normalQuesTab
            // 
            this.normalQuesTab.Controls.Add(this.beforeRadio);
            this.normalQuesTab.Controls.Add(this.atEndRadio);
            this.normalQuesTab.Controls.Add(this.includeBonus);
            this.normalQuesTab.Controls.Add(this.label2);
            this.normalQuesTab.Controls.Add(this.numAddText);
            this.normalQuesTab.Controls.Add(this.label1);
            this.normalQuesTab.Location = new System.Drawing.Point(4, 22);
            this.normalQuesTab.Name = "normalQuesTab";
            this.normalQuesTab.Padding = new System.Windows.Forms.Padding(3);
            this.normalQuesTab.Size = new System.Drawing.Size(244, 148);
            this.normalQuesTab.TabIndex = 0;
            this.normalQuesTab.Text = "Root Questions";
            this.normalQuesTab.UseVisualStyleBackColor = true;
            // 
            // beforeRadio
            // 
            this.beforeRadio.AutoSize = true;
            this.beforeRadio.Enabled = false;
            this.beforeRadio.Location = new System.Drawing.Point(105, 99);
            this.beforeRadio.Name = "beforeRadio";
            this.beforeRadio.Size = new System.Drawing.Size(131, 17);
            this.beforeRadio.TabIndex = 5;
            this.beforeRadio.Text = "Before current position";
            this.toolTip1.SetToolTip(this.beforeRadio, "Place all newly added questions before the question highlighted in the previous b" +
                    "ox");
            this.beforeRadio.UseVisualStyleBackColor = true;
            // 
            // atEndRadio
            // 
            this.atEndRadio.AutoSize = true;
            this.atEndRadio.Checked = true;
            this.atEndRadio.Location = new System.Drawing.Point(20, 99);
            this.atEndRadio.Name = "atEndRadio";
            this.atEndRadio.Size = new System.Drawing.Size(74, 17);
            this.atEndRadio.TabIndex = 4;
            this.atEndRadio.TabStop = true;
            this.atEndRadio.Text = "At the end";
            this.toolTip1.SetToolTip(this.atEndRadio, "Place all newly added questions at the end of the KotH");
            this.atEndRadio.UseVisualStyleBackColor = true;
            this.atEndRadio.CheckedChanged += new System.EventHandler(this.atEndRadio_CheckedChanged);
            // 
            // includeBonus
            // 
            this.includeBonus.AutoSize = true;
            this.includeBonus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.includeBonus.Location = new System.Drawing.Point(20, 63);
            this.includeBonus.Name = "includeBonus";
            this.includeBonus.Size = new System.Drawing.Size(144, 17);
            this.includeBonus.TabIndex = 3;
            this.includeBonus.Text = "Include bonus for each? ";
            this.toolTip1.SetToolTip(this.includeBonus, "Should each blank question also have a bonus?");
            this.includeBonus.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(116, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "new blank question(s)";
            // 
            // numAddText
            // 
            this.numAddText.Location = new System.Drawing.Point(63, 26);
            this.numAddText.Name = "numAddText";
            this.numAddText.Size = new System.Drawing.Size(37, 20);
            this.numAddText.TabIndex = 1;
            this.numAddText.Text = "1";
            this.numAddText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numAddText, "Number of blank questions to add to the KotH");
            this.numAddText.Leave += new System.EventHandler(this.numAddText_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Add";
            // 
            // bonusQuesTab
            // 
            this.bonusQuesTab.Controls.Add(this.numBonusText);
            this.bonusQuesTab.Controls.Add(this.label5);
            this.bonusQuesTab.Controls.Add(this.bonusLabel);
            this.bonusQuesTab.Controls.Add(this.label3);
            this.bonusQuesTab.Location = new System.Drawing.Point(4, 22);
            this.bonusQuesTab.Name = "bonusQuesTab";
            this.bonusQuesTab.Padding = new System.Windows.Forms.Padding(3);
            this.bonusQuesTab.Size = new System.Drawing.Size(244, 148);
            this.bonusQuesTab.TabIndex = 1;
            this.bonusQuesTab.Text = "Bonus Questions";
            this.bonusQuesTab.UseVisualStyleBackColor = true;
            // 
            // numBonusText
            // 
            this.numBonusText.Location = new System.Drawing.Point(38, 79);
            this.numBonusText.Name = "numBonusText";
            this.numBonusText.Size = new System.Drawing.Size(27, 20);
            this.numBonusText.TabIndex = 3;
            this.numBonusText.Text = "1";
            this.numBonusText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numBonusText, "The number of bonus questions to add to the currently selected question");
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Add";
            // 
            // bonusLabel
            // 
            this.bonusLabel.AutoSize = true;
            this.bonusLabel.Location = new System.Drawing.Point(71, 82);
            this.bonusLabel.Name = "bonusLabel";
            this.bonusLabel.Size = new System.Drawing.Size(131, 13);
            this.bonusLabel.TabIndex = 1;
            this.bonusLabel.Text = "blank bonus question(s) to";
            // 
            // label3
            // 
            this.label3.AutoEllipsis = true;
            this.label3.Location = new System.Drawing.Point(3, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(230, 50);
            this.label3.TabIndex = 0;
            this.label3.Text = "Each bonus question will be added after the selected index. You may create a tree" +
                " of bonus questions by adding more than one.";
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(80, 176);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(81, 30);
            this.button1.TabIndex = 1;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(167, 176);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(81, 30);
            this.button2.TabIndex = 2;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // AddNewQuestionDialog
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(252, 211);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.addQuesControl);
            this.Name = "AddNewQuestionDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add New Question";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddNewQuestionDialog_FormClosing);
            this.addQuesControl.ResumeLayout(false);
            this.normalQuesTab.ResumeLayout(false);
            this.normalQuesTab.PerformLayout();
            this.bonusQuesTab.ResumeLayout(false);
            this.bonusQuesTab.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        public AddNewQuestionDialog(bool allowBefore, bool allowBonus, string quesString)
        {
            InitializeComponent();
            numToAdd = numBonus = 1;
            // Must match atEndRadio starting checked, because the toggle handler assumes the two
            // agree.
            atEnd = true;

            userCanceled = false;
            beforeRadio.Enabled = allowBefore;
            // Appends the caller's question label to the fixed text, e.g. "blank bonus question(s)
            // to 2.3" for "2.3".
            bonusLabel.Text += " " + quesString;
            if (!allowBonus)
            {
                // With the bonus tab gone, ActiveTabIndex can only be 0, so closing validates only
                // the root count.
                addQuesControl.TabPages.Remove(bonusQuesTab);
            }
        }

        /// <summary>
        /// Gets the number of questions to add
        /// </summary>
        public int NumToAdd
        {
            get { return numToAdd; }
        }

        /// <summary>
        /// Gets the number of bonuses to add
        /// </summary>
        public int NumBonus
        {
            get { return numBonus; }
        }

        /// <summary>
        /// Gets whether to include a bonus for each question
        /// </summary>
        public bool Bonus
        {
            get { return includeBonus.Checked; }
        }

        /// <summary>
        /// Gets whether to add the question(s) at the end of the KotH (as opposed to immediately
        /// before the selected question)
        /// </summary>
        public bool AtEnd
        {
            get { return atEnd; }
        }


        /// <summary>
        /// Gets the active tab that the user has selected
        /// </summary>
        public int ActiveTabIndex
        {
            get { return addQuesControl.SelectedIndex; }
        }
        #region form events
        private void numAddText_Leave(object sender, EventArgs e)
        {
            // Parses the root count on focus loss. Text below 1 or not a number shows an error and
            // restores the previous value, e.g. "0" reverts to "1".
            Util.ensureIntegerInput(ref numToAdd, 1, ref numAddText);
        }

        private void AddNewQuestionDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Checks run only when the reported close reason is None and the user did not cancel.
            // Any other close leaves the counts as last parsed.
            if (e.CloseReason == CloseReason.None && !userCanceled)
            {
                // Only the selected tab's box is checked. The other count keeps its last value.
                if (ActiveTabIndex == 0)
                {
                    if (!Util.isValidInput(numAddText, 1))
                    {
                        // Keeps the dialog open. The call below shows the error and resets the
                        // text to the last valid count.
                        e.Cancel = true;
                        Util.ensureIntegerInput(ref numToAdd, 1, ref numAddText);
                        userCanceled = false;
                    }
                    else
                    {
                        Util.ensureIntegerInput(ref numToAdd, 1, ref numAddText);
                    }
                }
                else
                {
                    if (!Util.isValidInput(numBonusText, 1))
                    {
                        e.Cancel = true;
                        Util.ensureIntegerInput(ref numBonus, 1, ref numBonusText);
                        userCanceled = false;
                    }
                    else
                    {
                        // numBonusText has no Leave handler, so numBonus is only updated here.
                        Util.ensureIntegerInput(ref numBonus, 1, ref numBonusText);
                    }
                }
            }
        }
        #endregion

        private void addQuesControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape while the tab strip has focus marks the close that follows as a cancel,
                // so validation cannot block it.
                userCanceled = true;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            userCanceled = true;
        }

        private void atEndRadio_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when the radio is checked and when it is unchecked.
            // Flipping from the initial true therefore keeps atEnd equal to atEndRadio.Checked.
            atEnd = !atEnd;
        }
    }
}
