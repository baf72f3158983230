/*
 * Modal dialog that collects an IP address, a port, an optional password and whether to use a
 * remote server. When showIP is true (connecting), the checkbox and password row are hidden and
 * the form shrinks to fit. When it is false (hosting), all fields are shown. The address last
 * typed is remembered in theIP, so unchecking the box shows "N/A" and checking it again restores
 * the address. The port is kept in thePort by Util.ensureIntegerInput when the port box loses
 * focus and again when OK closes the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace KotHBot.Dialogs
{
    public class ConnectToDialog : Form
    {
        /// <summary>
        /// Set by Cancel or Escape, so FormClosing skips port validation for those closes.
        /// </summary>
        private bool userCanceled;
        private int thePort;
        private string theIP;

        public ConnectToDialog(string ip, int port, bool showIP)
        {
            InitializeComponent();

            ipBox.Text = ip;
            theIP = ip;
            // In host mode the steps below net out to an enabled IP box showing ip. Writing "N/A"
            // does not reach theIP, because ipBox_TextChanged ignores that text.
            if (!showIP)
            {
                ipBox.Text = "N/A";
                passwordBox.Text = "";
                ipLabel.Enabled = ipBox.Enabled = false;
                remoteServerCheckBox.Checked = true;
                ipBox.Enabled = ipLabel.Enabled = true;
                ipBox.Text = theIP;
                toolTip1.SetToolTip(passwordBox, "If you would like to password-protect your lobby, enter your password here. " +
                                    "Otherwise, leave this field blank.");
            }
            else
            {
                remoteServerCheckBox.Visible = false;
                passwordLabel.Visible = passwordBox.Visible = false;
                //need to shrink it a bit
                int diff = remoteServerCheckBox.Height + passwordBox.Height;
                cancelButton.Location = new System.Drawing.Point(cancelButton.Location.X, cancelButton.Location.Y - diff);
                okButton.Location = new System.Drawing.Point(okButton.Location.X, okButton.Location.Y - diff);
                Size = new System.Drawing.Size(Size.Width, Size.Height - diff);
            }
            portBox.Text = port.ToString();
            thePort = port;

            userCanceled = false;
        }

        public string IPText
        {
            get { return ipBox.Text; }
        }

        public int Port
        {
            get { return thePort; }
        }

        /// <summary>
        /// In connect mode the checkbox is hidden but keeps its designer value of checked, so this
        /// returns true there.
        /// </summary>
        public bool RemoteHost
        {
            get { return remoteServerCheckBox.Checked; }
        }

        /// <summary>
        /// An empty box gives null rather than an empty string.
        /// </summary>
        public string Password
        {
            get
            {
                if (passwordBox.Text.Length <= 0)
                    return null;
                else
                    return passwordBox.Text;
            }
        }

        private void ConnectToDialog_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                userCanceled = true;
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            userCanceled = true;
        }

        private void portBox_Leave(object sender, EventArgs e)
        {
            // thePort is passed by ref, so Port reflects whatever ensureIntegerInput leaves in it.
            Util.ensureIntegerInput(ref thePort, 1, ref portBox);
        }

        /// <summary>
        /// Only closes with CloseReason.None are checked, which is what a button with a
        /// DialogResult produces. If the port box fails Util.isValidInput, the close is cancelled
        /// and the dialog stays open.
        /// </summary>
        private void ConnectToDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.None && !userCanceled)
            {
                if (!Util.isValidInput(portBox, 1))
                {
                    e.Cancel = true;
                    Util.ensureIntegerInput(ref thePort, 1, ref portBox);
                    userCanceled = false;
                }
                else
                {
                    Util.ensureIntegerInput(ref thePort, 1, ref portBox);
                }
            }
        }

        private void remoteServerCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (remoteServerCheckBox.Checked)
            {
                ipBox.Enabled = ipLabel.Enabled = true;
                ipBox.Text = theIP;
            }
            else
            {
                ipBox.Enabled = ipLabel.Enabled = false;
                ipBox.Text = "N/A";
            }
        }

        /// <summary>
        /// Keeps theIP in step with typing but ignores the placeholder, so the real address
        /// survives toggling the checkbox.
        /// </summary>
        private void ipBox_TextChanged(object sender, EventArgs e)
        {
            if (!ipBox.Text.Equals("N/A"))
            {
                theIP = ipBox.Text;
            }
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            string message;
            // A visible password box means the dialog was opened with showIP false.
            if (passwordBox.Visible) //host
            {
                message = "To start hosting on a remote server, you must enter the IP address and port where the KotHBot Remote Server " +
                    "application is running. If you want to host from your own machine, just choose the port you want to listen on, but you must have port forwarding set up " +
                    "on your router. For more details on this, visit a website like PortForward.com. Once you have set this up, " +
                    "simply tell your IP address/port combination to the people who wish to connect to your lobby. For an easy " +
                    "way to tell your IP address, visit www.whatismyip.com.";
            }
            else
            {
                message = "To connect to a remote server and look for hosts, you must enter the IP address and port where the KotHBot Remote Server" +
                    " application is running. If you want to directly connect to someone hosting a lobby, you must enter the IP address/port combination" +
                    " for the host's machine. If you are unable to connect, the likely cause is that the host has not correctly set up port forwarding" +
                    " from his router to KotHBot.";
            }
            MessageBox.Show(message, "Connection Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #region initialize stuff
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.TextBox portBox;
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.TextBox ipBox;
        private System.Windows.Forms.Label ipLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.CheckBox remoteServerCheckBox;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.TextBox passwordBox;
        private System.Windows.Forms.ToolTip toolTip1;
        private Button helpButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The OK and Cancel buttons carry DialogResult values, so clicking either closes the modal
        /// dialog. AcceptButton and CancelButton map Enter and Escape to them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.okButton = new System.Windows.Forms.Button();
            this.portBox = new System.Windows.Forms.TextBox();
            this.portLabel = new System.Windows.Forms.Label();
            this.ipBox = new System.Windows.Forms.TextBox();
            this.ipLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.remoteServerCheckBox = new System.Windows.Forms.CheckBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordBox = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.helpButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(146, 111);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(55, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // portBox
            // 
            this.portBox.Location = new System.Drawing.Point(113, 36);
            this.portBox.Name = "portBox";
            this.portBox.Size = new System.Drawing.Size(88, 20);
            this.portBox.TabIndex = 5;
            this.toolTip1.SetToolTip(this.portBox, "The port to connect to (or use). Only change if you are asked to by the host, or " +
                    "cannot open the default port.");
            this.portBox.Leave += new System.EventHandler(this.portBox_Leave);
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Location = new System.Drawing.Point(12, 39);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(95, 13);
            this.portLabel.TabIndex = 6;
            this.portLabel.Text = "Enter Port To Use:";
            // 
            // ipBox
            // 
            this.ipBox.Location = new System.Drawing.Point(113, 6);
            this.ipBox.Name = "ipBox";
            this.ipBox.Size = new System.Drawing.Size(88, 20);
            this.ipBox.TabIndex = 3;
            this.toolTip1.SetToolTip(this.ipBox, "The IP address to connect to. Not needed if you are hosting from your own machine" +
                    ".");
            this.ipBox.TextChanged += new System.EventHandler(this.ipBox_TextChanged);
            // 
            // ipLabel
            // 
            this.ipLabel.AutoSize = true;
            this.ipLabel.Location = new System.Drawing.Point(18, 9);
            this.ipLabel.Name = "ipLabel";
            this.ipLabel.Size = new System.Drawing.Size(89, 13);
            this.ipLabel.TabIndex = 4;
            this.ipLabel.Text = "Enter IP Address:";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(85, 111);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(55, 23);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // remoteServerCheckBox
            // 
            this.remoteServerCheckBox.AutoSize = true;
            this.remoteServerCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.remoteServerCheckBox.Checked = true;
            this.remoteServerCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.remoteServerCheckBox.Location = new System.Drawing.Point(76, 62);
            this.remoteServerCheckBox.Name = "remoteServerCheckBox";
            this.remoteServerCheckBox.Size = new System.Drawing.Size(125, 17);
            this.remoteServerCheckBox.TabIndex = 8;
            this.remoteServerCheckBox.Text = "Use Remote Server?";
            this.toolTip1.SetToolTip(this.remoteServerCheckBox, "Use a remote server to accept and manage connections. If unchecked, people will c" +
                    "onnect to your IP (and you must set up port forwarding as needed).");
            this.remoteServerCheckBox.UseVisualStyleBackColor = true;
            this.remoteServerCheckBox.CheckedChanged += new System.EventHandler(this.remoteServerCheckBox_CheckedChanged);
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(51, 88);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(56, 13);
            this.passwordLabel.TabIndex = 9;
            this.passwordLabel.Text = "Password:";
            // 
            // passwordBox
            // 
            this.passwordBox.Location = new System.Drawing.Point(113, 85);
            this.passwordBox.Name = "passwordBox";
            this.passwordBox.Size = new System.Drawing.Size(88, 20);
            this.passwordBox.TabIndex = 10;
            // 
            // helpButton
            // 
            this.helpButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.helpButton.Location = new System.Drawing.Point(12, 111);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(55, 23);
            this.helpButton.TabIndex = 11;
            this.helpButton.Text = "Help";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // ConnectToDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(211, 148);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.passwordBox);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.remoteServerCheckBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.portBox);
            this.Controls.Add(this.portLabel);
            this.Controls.Add(this.ipBox);
            this.Controls.Add(this.ipLabel);
            this.Controls.Add(this.okButton);
            this.Name = "ConnectToDialog";
            this.Text = "TestDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConnectToDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
