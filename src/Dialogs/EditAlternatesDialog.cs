/*
 * Shows the alternates of one answer (every entry after the primary answer), one a line, for
 * editing. The Answer itself is not changed here; after OK the caller reads alternatesTextBox.Lines.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace KotHBot.Dialogs
{
    /// <summary>
    /// Shows the answer's primary in the label and its other entries in the text box, one a line.
    /// The caller reads the edited lines from alternatesTextBox after OK.
    /// </summary>
    public class EditAlternatesDialog : Form
    {
        /// <summary>
        /// Fills the box from AnswerText starting at index 1, so index 0 (the primary) appears only
        /// in the label. For example, with AnswerText ["cat", "kitty", "feline"] the box gets the
        /// lines "kitty" and "feline". An answer holding only its primary leaves the box empty.
        /// </summary>
        public EditAlternatesDialog(Answer a)
        {
            // Must run before anything else here, because the label and text box fields stay null
            // until InitializeComponent creates them.
            InitializeComponent();

            string primary = a.PrimaryAnswer;
            if (primary == null)
            { primary = ""; }
            // The label has AutoEllipsis set, so a long primary is cut off with an ellipsis at the
            // label's 276-pixel width.
            alternatesLabel.Text = "Alternates for \"" + primary + "\" (one a line):";

            List<string> alternates = new List<string>();
            for (int i = 1; i < a.AnswerText.Count; i++)
            {
                alternates.Add(a.AnswerText[i]);
            }
            alternatesTextBox.Lines = alternates.ToArray();
        }

        #region initialize stuff
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label alternatesLabel;
        /// <summary>
        /// Public so the caller can read the edited lines after the dialog closes.
        /// </summary>
        public System.Windows.Forms.TextBox alternatesTextBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;

        /// <summary>
        /// The components container is disposed only when disposing is true. The base call then
        /// releases the form and its child controls.
        /// </summary>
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
            this.alternatesLabel = new System.Windows.Forms.Label();
            this.alternatesTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // alternatesLabel
            // 
            this.alternatesLabel.AutoEllipsis = true;
            this.alternatesLabel.Location = new System.Drawing.Point(12, 9);
            this.alternatesLabel.Name = "alternatesLabel";
            this.alternatesLabel.Size = new System.Drawing.Size(276, 13);
            this.alternatesLabel.TabIndex = 3;
            this.alternatesLabel.Text = "Alternates:";
            // 
            // alternatesTextBox
            // 
            this.alternatesTextBox.AcceptsReturn = true;
            this.alternatesTextBox.Location = new System.Drawing.Point(12, 28);
            this.alternatesTextBox.Multiline = true;
            this.alternatesTextBox.Name = "alternatesTextBox";
            this.alternatesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.alternatesTextBox.Size = new System.Drawing.Size(276, 160);
            this.alternatesTextBox.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(152, 197);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(65, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(223, 197);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(65, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // EditAlternatesDialog
            // 
            // No AcceptButton: Enter must start a new line in the alternates box.
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(300, 232);
            this.Controls.Add(this.alternatesLabel);
            this.Controls.Add(this.alternatesTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditAlternatesDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Alternates";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
