using System;

namespace KotHBot
{
    [Serializable]
    public class UsernamePassword
    {
        /// <summary>
        /// The name I log in as.
        /// </summary>
        public string myName;

        /// <summary>
        /// The name of the host this name is logged in on.
        /// </summary>
        public string hostsName;

        /// <summary>
        /// The password for the username, if they have one. Otherwise, it's null.
        /// </summary>
        public string password;

        public UsernamePassword(string name)
            : this(name, null, null)
        {
        }

        public UsernamePassword(string name, string hostname, string pass)
        {
            myName = name;
            hostsName = hostname;
            password = pass;
        }
    }
}
