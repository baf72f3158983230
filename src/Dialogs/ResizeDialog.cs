/*
 * Dialog for editing two panel heights. The constructor seeds both fields and text boxes. Each box
 * goes through Util.ensureIntegerInput when it loses focus, and FormClosing checks both again with
 * Util.isValidInput before an OK close, keeping the dialog open on bad input. Cancel and Escape
 * set userCanceled so those checks are skipped, and the caller reads ResponseHeight and
 * LeaderboardHeight afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
namespace KotHBot.Dialogs
{
    public class ResizeDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox responseBox;
        private System.Windows.Forms.TextBox leaderboardBox;
        private System.Windows.Forms.Button restoreButton;
        /// <summary>
        /// Working copies of the heights, filled from the boxes and handed back through the
        /// properties.
        /// </summary>
        private int responseHeight;
        private int leaderboardHeight;
        /// <summary>
        /// Set by the Cancel button or the Escape key, and makes FormClosing skip the input checks.
        /// </summary>
        private bool userCanceled;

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
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.responseBox = new System.Windows.Forms.TextBox();
            this.leaderboardBox = new System.Windows.Forms.TextBox();
            this.restoreButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(248, 12);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(65, 30);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(248, 48);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(65, 30);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Response Details Height:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(35, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Leaderboard Height:";
            // 
            // responseBox
            // 
            this.responseBox.Location = new System.Drawing.Point(145, 18);
            this.responseBox.Name = "responseBox";
            this.responseBox.Size = new System.Drawing.Size(72, 20);
            this.responseBox.TabIndex = 4;
            this.responseBox.Leave += new System.EventHandler(this.responseBox_Leave);
            // 
            // leaderboardBox
            // 
            this.leaderboardBox.Location = new System.Drawing.Point(145, 45);
            this.leaderboardBox.Name = "leaderboardBox";
            this.leaderboardBox.Size = new System.Drawing.Size(72, 20);
            this.leaderboardBox.TabIndex = 5;
            this.leaderboardBox.Leave += new System.EventHandler(this.leaderboardBox_Leave);
            // 
            // restoreButton
            // 
            this.restoreButton.Location = new System.Drawing.Point(112, 71);
            this.restoreButton.Name = "restoreButton";
            this.restoreButton.Size = new System.Drawing.Size(105, 23);
            this.restoreButton.TabIndex = 6;
            this.restoreButton.Text = "Restore Defaults";
            this.restoreButton.UseVisualStyleBackColor = true;
            this.restoreButton.Click += new System.EventHandler(this.restoreButton_Click);
            // 
            // ResizeDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(321, 102);
            this.Controls.Add(this.restoreButton);
            this.Controls.Add(this.leaderboardBox);
            this.Controls.Add(this.responseBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Name = "ResizeDialog";
            this.Text = "Change Height of Controls";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ResizeDialog_FormClosing);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ResizeDialog_PreviewKeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public ResizeDialog(int response, int leaderboard)
        {
            InitializeComponent();
            responseHeight = response;
            leaderboardHeight = leaderboard;
            userCanceled = false;
            responseBox.Text = response.ToString();
            leaderboardBox.Text = leaderboard.ToString();
        }
        public int ResponseHeight
        {
            get { return responseHeight; }
            set { responseHeight = value; }
        }
        public int LeaderboardHeight
        {
            get { return leaderboardHeight; }
            set { leaderboardHeight = value; }
        }

        private void responseBox_Leave(object sender, EventArgs e)
        {
            Util.ensureIntegerInput(ref responseHeight, 50, ref responseBox);
        }

        private void leaderboardBox_Leave(object sender, EventArgs e)
        {
            Util.ensureIntegerInput(ref leaderboardHeight, 50, ref leaderboardBox);
        }

        private void ResizeDialog_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                userCanceled = true;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            userCanceled = true;
        }

        private void ResizeDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A modal form closed through a button's DialogResult reports CloseReason.None, so
            // only those closes are validated here.
            if (e.CloseReason == CloseReason.None && userCanceled == false)
            {

                if (Util.isValidInput(responseBox, 50))
                    Util.ensureIntegerInput(ref responseHeight, 50, ref responseBox);
                else
                {
                    // Keeps the dialog open, and the response box still goes through
                    // ensureIntegerInput. The leaderboard box is not checked until the response
                    // box passes.
                    e.Cancel = true;
                    Util.ensureIntegerInput(ref responseHeight, 50, ref responseBox);
                    userCanceled = false;
                }

                if (e.Cancel == false)
                {
                    if (Util.isValidInput(leaderboardBox, 50))
                        Util.ensureIntegerInput(ref leaderboardHeight, 50, ref leaderboardBox);
                    else
                    {
                        e.Cancel = true;
                        Util.ensureIntegerInput(ref leaderboardHeight, 50, ref leaderboardBox);
                        userCanceled = false;
                    }
                }
            }

        }

        private void restoreButton_Click(object sender, EventArgs e)
        {
            // Sets both boxes and both fields, because the boxes' Leave handlers do not run here
            // to copy the text into the fields.
            responseBox.Text = 285.ToString();
            leaderboardBox.Text = 305.ToString();
            ResponseHeight = 285;
            LeaderboardHeight = 305;
        }
   
    }
}
