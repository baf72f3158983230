/*
 * Prompts for a password in one of two layouts chosen by the constructor flag. The lobby layout
 * shows an explanatory message and plain-text input, while the compact layout hides the message
 * and masks the input. The caller reads Password after the dialog closes with OK.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace KotHBot.Dialogs {
	public class EnterPasswordDialog : Form {

		#region Designer

		private System.ComponentModel.IContainer components = null;
		private Label enterPasswordLabel;
		private Button okButton;
		private Button cancelButton;
		private Label messageLabel;
		private TextBox passwordBox;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.enterPasswordLabel = new System.Windows.Forms.Label();
			this.passwordBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.messageLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// enterPasswordLabel
			// 
			this.enterPasswordLabel.AutoSize = true;
			this.enterPasswordLabel.Location = new System.Drawing.Point(14, 46);
			this.enterPasswordLabel.Name = "enterPasswordLabel";
			this.enterPasswordLabel.Size = new System.Drawing.Size(84, 13);
			this.enterPasswordLabel.TabIndex = 0;
			this.enterPasswordLabel.Text = "Enter Password:";
			// 
			// passwordBox
			// 
			this.passwordBox.Location = new System.Drawing.Point(104, 43);
			this.passwordBox.Name = "passwordBox";
			this.passwordBox.PasswordChar = '*';
			this.passwordBox.Size = new System.Drawing.Size(261, 20);
			this.passwordBox.TabIndex = 1;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(215, 73);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(72, 35);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(293, 73);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(72, 35);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// messageLabel
			// 
			this.messageLabel.Location = new System.Drawing.Point(12, 9);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(351, 30);
			this.messageLabel.TabIndex = 4;
			this.messageLabel.Text = "To remove the password protection for your lobby, keep the password box blank and" +
    " click OK.";
			// 
			// EnterPasswordDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(375, 120);
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.passwordBox);
			this.Controls.Add(this.enterPasswordLabel);
			this.Name = "EnterPasswordDialog";
			this.Text = "Password Required";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		public EnterPasswordDialog() : this(false) { }

		public EnterPasswordDialog(bool lobby) {
			InitializeComponent();

			// Without the message, every control below it moves up by the label height, and the
			// form shrinks by the same amount. With a 30-pixel label, the password row moves from
			// y 46 to 16.
			if (lobby == false) {
				int heightDiff = this.messageLabel.Height;
				this.messageLabel.Visible = false;
				this.enterPasswordLabel.Location = new Point(this.enterPasswordLabel.Location.X, this.enterPasswordLabel.Location.Y - heightDiff);
				this.passwordBox.Location = new Point(this.passwordBox.Location.X, this.passwordBox.Location.Y - heightDiff);
				this.okButton.Location = new Point(this.okButton.Location.X, this.okButton.Location.Y - heightDiff);
				this.cancelButton.Location = new Point(this.cancelButton.Location.X, this.cancelButton.Location.Y - heightDiff);
				this.Size = new Size(this.Size.Width, this.Size.Height - heightDiff);
			} else {
				this.passwordBox.PasswordChar = '\0';
			}
		}

		/// <summary>
		/// An empty box yields null, which the lobby message presents as removing the password.
		/// </summary>
		public string Password {
			get {
				if (passwordBox.Text.Length > 0) {
					return passwordBox.Text;
				} else {
					return null;
				}
			}
		}
	}
}
