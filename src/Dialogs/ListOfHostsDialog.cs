/*
 * Shows the available hosts in a single-selection list view and lets the user pick one. Each row
 * is tagged with its HostInfo, and the OK button is enabled only while a row is selected. When the
 * form closes after OK, the closing handler checks the selection and, if that host needs a
 * password, asks for one in a second dialog, cancelling the close if the user backs out. Refresh
 * sends an IAmClient message over the connection passed to the constructor, and refreshList
 * rebuilds the rows from a new list. After the dialog closes, callers read SelectedHost and
 * Password.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ALAZ.SystemEx.NetEx.SocketsEx;

namespace KotHBot.Dialogs
{
    public partial class ListOfHostsDialog : Form
    {
        private List<HostInfo> hosts;
        /// <summary>
        /// Set only by the OK click and read in FormClosing to tell an OK close from any other
        /// close; reset to false whenever that close is cancelled, so a later close through
        /// Disconnect is not treated as OK.
        /// </summary>
        private bool okClicked;
        private String password;
        private ISocketConnection connection;
    	
    	public ListOfHostsDialog(List<HostInfo> info, ISocketConnection conn)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it fills hostListView and sets okButton,
            // which InitializeComponent creates.
            populateList(info);
            okClicked = false;
            password = null;
            connection = conn;
        }

        private void populateList(List<HostInfo> info)
        {
            hostListView.Items.Clear();
            ListViewItem item;

            foreach(HostInfo i in info)
            {
                item = hostListView.Items.Add(i.hostName);
                item.Tag = i;
                item.SubItems.Add(i.numChatters.ToString());
                // A participant count of -1 is shown as "N/A" rather than as a number.
                item.SubItems.Add(i.numKothers == -1 ? "N/A" : i.numKothers.ToString());
                item.SubItems.Add(i.password ? "Yes" : "No");
                item.SubItems.Add(i.kothInfo);
            }

            hosts = info;

            // The list sorts ascending by host name, so index 0 is the alphabetically first host;
            // an empty list leaves nothing selected and the OK button disabled.
            if (hosts.Count > 0)
            {
                this.hostListView.SelectedIndices.Add(0);
            }

            okButton.Enabled = (hosts.Count > 0);
        }

        private void hostListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.hostListView.SelectedIndices.Count > 0)
            {
                this.okButton.Enabled = true;
                return;
            }
            this.okButton.Enabled = false;
        }

        public HostInfo SelectedHost
        {
            get
            {
                if (hostListView.SelectedIndices.Count == 0)
                    return null;
                // MultiSelect is off, so there is at most one selected item, and its Tag holds the
                // HostInfo stored by populateList.
                return (HostInfo)hostListView.SelectedItems[0].Tag;
            }
        }

        public String Password
        {
            get 
            {
                return password;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            okClicked = true;
        }

        private void ListOfHostsDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            HostInfo selection = SelectedHost;
            // A close through Disconnect, which is the dialog's cancel button, skips this block
            // entirely and leaves the stored password unchanged.
            if (this.okClicked)
            {
                if (selection != null)
                {
                    if (selection.password)
                    {
                        // The close is held until the password dialog returns; only an OK there
                        // lets the host dialog finish closing.
                        EnterPasswordDialog dialog = new EnterPasswordDialog();
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            password = dialog.Password;
                        }
                        else
                        {
                            okClicked = false;
                            // Cancelling keeps the host dialog open so the user can choose again.
                            e.Cancel = true;
                        }
                        dialog.Dispose();
                    }
                    else
                        password = null;
                }
                else
                {
                    okClicked = false;
                    e.Cancel = true;
                }
                
            }
        }
        

        public void refreshList(List<HostInfo> newlist)
        {
            hosts = newlist;
            populateList(newlist);
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            try
            {
                Message m = new Message(Message.Types.IAmClient);
                // The rows are not changed here; they change only when refreshList is called with
                // new data.
                connection.BeginSend(Util.getMessageAsBytes(m));
            }
            catch
            {
                // Any exception raised while building or sending the message ends up here.
                System.Windows.Forms.MessageBox.Show(
                            "Could not refresh the list of hosts because the remote server " +
                            "has been disconnected. Please try again later.",
                            "Copnnection Error",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

    }
}
