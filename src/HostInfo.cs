using System;

namespace KotHBot
{
    /// <summary>
    /// Used when the server returns the current hosts that it is running. It doesn't tell you whether they are locked or not.
    /// </summary>
    [Serializable]
    public class HostInfo
    {
        /// <summary>
        /// The name of the host.
        /// </summary>
        public string hostName;

        /// <summary>
        /// The number of people chatting on the host.
        /// </summary>
        public int numChatters;

        /// <summary>
        /// The number of people playing KotH on the host.
        /// </summary>
        public int numKothers;

        /// <summary>
        /// Whether the host is locked behind a password.
        /// </summary>
        public bool password;

        /// <summary>
        /// A string which shows either the name and ratings of all KotHs running, or what the host is doing
        /// (basically if nothing is being played on the host, what the chatters are doing otherwise).
        /// </summary>
        public string kothInfo;

        public HostInfo(string host, int chat, int koth, bool pass, string info)
        {
            hostName = host;
            numChatters = chat;
            numKothers = koth;
            password = pass;
            kothInfo = info;
        }
    }
}
