/*
 * Shows one label and text box per participant, laid out in two columns with rows VERT_OFFSET
 * pixels apart, so players' tiebreaker values can be viewed or edited. The form and its buttons
 * move down to fit the rows. Each edit is written straight into the participant's
 * KothResults.Tiebreaker when its box loses focus, not when OK is pressed. HasChanged reports
 * whether any value actually differed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace KotHBot.Dialogs
{
    public class TiebreakerDialog : Form
    {
        public static int VERT_OFFSET = 26;

        private List<TextBox> textBoxes;
        private List<Label> labels;
        private KotHInProgress kip;
        private Button okButton;
        private Button helpButton;
        private bool hasChanged;

        public TiebreakerDialog(KotHInProgress thekip, bool editable)
        {
            InitializeComponent();

            kip = thekip;
            // Two participants per row, rounded up. For example, 5 participants give 3 rows, so
            // the buttons and form grow by (3 - 1) * 26 = 52 pixels.
            int numRows = (kip.Participants.Count + 1) / 2;

            textBoxes = new List<TextBox>();
            labels = new List<Label>();
            hasChanged = false;

            this.SuspendLayout();

            okButton.Location = new Point(okButton.Location.X, okButton.Location.Y + (numRows - 1) * VERT_OFFSET);
            helpButton.Location = new Point(helpButton.Location.X, helpButton.Location.Y + (numRows - 1) * VERT_OFFSET);
            Size = new Size(Size.Width, Size.Height + (numRows - 1) * VERT_OFFSET);

            int[] labelX = new int[] { 8, 152 };
            int[] labelY = new int[] { 15, 15 };
            int[] boxX = new int[] { 109, 253 };
            int[] boxY = new int[] { 12, 12 };

            for (int a = 0; a < kip.Participants.Count; a++)
            {
                TextBox newBox = new TextBox();
                // Even indices go in the left column and odd ones in the right, one row per pair.
                // For example, participant 3 gets x = 253 and y = 12 + 26 * 1 = 38.
                newBox.Location = new Point(boxX[a % 2], boxY[a % 2] + VERT_OFFSET * (a / 2));
                // markBox_Leave recovers the participant index from this name, so the "box" prefix
                // and index must stay in step.
                newBox.Name = "box" + a;
                newBox.Size = new System.Drawing.Size(37, 20);
                newBox.TabIndex = a;
                newBox.TextAlign = HorizontalAlignment.Right;
                newBox.Leave += new EventHandler(this.markBox_Leave);
                newBox.Text = kip.Participants[a].KothResults.Tiebreaker.ToString();
                // A read-only view disables the boxes, so markBox_Leave never runs.
                newBox.Enabled = editable;
                textBoxes.Add(newBox);
                Controls.Add(newBox);

                Label newLab = new Label();
                newLab.AutoEllipsis = true;
                newLab.Location = new Point(labelX[a % 2], labelY[a % 2] + VERT_OFFSET * (a / 2));
                newLab.Name = "label" + a;
                newLab.Size = new System.Drawing.Size(95, 17);
                newLab.Text = kip.Participants[a].Name;
                newLab.TextAlign = ContentAlignment.TopRight;
                labels.Add(newLab);
                Controls.Add(newLab);
            }

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public bool HasChanged
        {
            get { return hasChanged; }
        }

        void markBox_Leave(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            // Skips the three-letter "box" prefix. For example, "box12" gives index 12.
            int index = int.Parse(tb.Name.Substring(3));

            int oldPoints = kip.Participants[index].KothResults.Tiebreaker;
            int points = oldPoints;

            // points is passed by ref, so the value stored below is whatever ensureIntegerInput
            // leaves in it.
            Util.ensureIntegerInput(ref points, 0, ref tb);

            if (oldPoints != points)
            {
                hasChanged = true;
            }

            // Written back even when unchanged; only hasChanged depends on the comparison.
            kip.Participants[index].KothResults.Tiebreaker = points;
        }

        void helpButton_Click(object sender, EventArgs e)
        {
            string s = "Assign higher numbers to players who you want to win in a tiebreaker. ";
            s += "For example, if you want player X to win in a tiebreaker over player Y, make sure player X's tiebreaker score is larger than player Y's. ";
            s += "You can resolve ties with any number of players in this fashion. ";
            s += "Only the host in a lobby-run KotH can modify the tiebreakers.";
            MessageBox.Show(s, "Tiebreaker Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #region initialize stuff

        private System.ComponentModel.IContainer components;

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
            this.okButton = new System.Windows.Forms.Button();
            this.helpButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(215, 47);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 14;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // helpButton
            // 
            this.helpButton.Location = new System.Drawing.Point(134, 47);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(75, 23);
            this.helpButton.TabIndex = 15;
            this.helpButton.Text = "Help";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // TiebreakerDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(302, 84);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.okButton);
            this.Name = "TiebreakerDialog";
            this.Text = "Tiebreakers";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
