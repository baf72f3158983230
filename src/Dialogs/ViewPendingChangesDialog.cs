/*
 * Read-only report built entirely in the constructor. Each pending change to an older question and
 * each new mark becomes one line giving the name, the question label and a signed value. A
 * separator appears only when both lists have entries, and the OK button closes the dialog with
 * DialogResult.OK.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace KotHBot.Dialogs
{
    public class ViewPendingChangesDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.RichTextBox changesTextBox;

        public ViewPendingChangesDialog(List<QuestionResultsWithName> pending, List<QuestionResultsWithName> newMarks, KotH koth)
        {
            InitializeComponent();
            foreach (QuestionResultsWithName qwn in pending)
            {
                // A SelectionColor set before AppendText colors the text appended next, which is
                // how each line mixes a plain label with a colored value.
                changesTextBox.SelectionColor = Color.Black;
                // qwn.quesnum indexes koth.Questions directly, so it must be a valid position in
                // that list.
                changesTextBox.AppendText(qwn.name + " [" + koth.Questions[qwn.quesnum].Properties.QuestionNumberString + "] with a change of ");
                // Positive values show green, negative red and zero black; for example, 3 reads
                // green and -2 red.
                if (qwn.totalChange > 0)
                    changesTextBox.SelectionColor = Color.ForestGreen;
                else if (qwn.totalChange < 0)
                    changesTextBox.SelectionColor = Color.Red;
                else
                    changesTextBox.SelectionColor = Color.Black;
                changesTextBox.AppendText(Util.getSignedString(qwn.totalChange) + "\n");
            }
            if (newMarks.Count > 0 && pending.Count > 0)
            {
                changesTextBox.SelectionColor = Color.Black;
                changesTextBox.AppendText("\n-----------------------\n\n");
            }
            foreach (QuestionResultsWithName qwn in newMarks)
            {
                // New marks use violet for the label, matching the purple named in the legend
                // above the list.
                changesTextBox.SelectionColor = Color.DarkViolet;
                changesTextBox.AppendText(qwn.name + " [" + koth.Questions[qwn.quesnum].Properties.QuestionNumberString + "] with a score of ");
                if (qwn.totalChange > 0)
                    changesTextBox.SelectionColor = Color.ForestGreen;
                else if (qwn.totalChange < 0)
                    changesTextBox.SelectionColor = Color.Red;
                else
                    changesTextBox.SelectionColor = Color.Black;
                changesTextBox.AppendText(Util.getSignedString(qwn.totalChange) + "\n");
            }
        }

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
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.changesTextBox = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.BackColor = System.Drawing.SystemColors.Control;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(12, 12);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(304, 46);
            this.textBox1.TabIndex = 0;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "The following changes have not been submitted to the system. Entires in black indicate changes to old questions, and entries in purple are new marks for the last question.";
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(219, 316);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(97, 32);
            this.button1.TabIndex = 1;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // changesTextBox
            // 
            this.changesTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.changesTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.changesTextBox.Location = new System.Drawing.Point(12, 54);
            this.changesTextBox.Name = "changesTextBox";
            this.changesTextBox.ReadOnly = true;
            this.changesTextBox.Size = new System.Drawing.Size(303, 253);
            this.changesTextBox.TabIndex = 2;
            this.changesTextBox.Text = "";
            // 
            // ViewPendingChangesDialog
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(328, 357);
            this.Controls.Add(this.changesTextBox);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Name = "ViewPendingChangesDialog";
            this.Text = "Pending Mark Updates";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
