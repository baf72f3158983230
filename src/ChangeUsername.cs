/*
 * Serializable pair holding a user's old and new name, both set by the constructor.
 */
using System;

namespace KotHBot
{
    [Serializable]
    public class ChangeUsername
    {
        public string oldname, newname;

        public ChangeUsername(string o, string n)
        {
            oldname = o;
            newname = n;
        }
    }
}
