/*
 * Represents one participant: name, host flag, results and the socket used to reach them. The
 * socket is not serialized, so a deserialized Person has no socket until Socket is assigned again.
 * Both sendMessage overloads end in one path, where Util.getMessageAsBytes turns the Message into
 * bytes and BeginSend sends them. Any exception is shown in a modal message box instead of being
 * thrown.
 */
using System;
using ALAZ.SystemEx.NetEx.SocketsEx;

namespace KotHBot
{
    /// <summary>
    /// This class is defined to hold information about
    /// a user, such as their name, as well as their 
    /// communication socket (if they're not the host)
    /// </summary>
    /// 
    [Serializable]
    public class Person
    {
        private string name;
        [NonSerialized]
        private ISocketConnection socket;
        /// <summary>
        /// Starts null and is set through KothResults, and it is kept when the person is
        /// serialized.
        /// </summary>
        private KotHResults kothResults;
        private bool isHost;

        public Person(string thename) : this (thename, false) { }
        public Person(string thename, bool host)
        {
            name = thename;
            socket = null;
            kothResults = null;
            isHost = host;
        }

        /// <summary>
        /// Property to set and get the name
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Property to set and get whether
        /// this person is the host
        /// </summary>
        public bool IsHost
        {
            get { return isHost; }
            set { isHost = value; }
        }
        /// <summary>
        /// Property to set and get the network socket
        /// </summary>
        public ISocketConnection Socket
        {
            get { return socket; }
            set { socket = value; }
        }
        /// <summary>
        /// Method to send a message to the host
        /// </summary>
        /// <param name="cm">The content of the message, a ChatMessage</param>
        public void sendMessage(ChatMessage cm)
        {
            // Wraps the chat message as a Message of type ChatMessage and reuses the general
            // overload.
            this.sendMessage(new Message(Message.Types.ChatMessage, cm));
        }

        /// <summary>
        /// Method to send a message to the host
        /// </summary>
        /// <param name="m">the message to be sent.</param>
        public void sendMessage(Message m)
        {
            try
            {
                // A socket left null, as the constructor leaves it, also ends in the catch below.
                Socket.BeginSend(Util.getMessageAsBytes(m));
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Error trying to send message to " + Name + ": " + e.Message, "Send Message Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }
        }

        public KotHResults KothResults
        {
            get { return kothResults; }
            set { kothResults = value; }
        }
    }
}
