using System;

namespace KotHBot
{
    /// <summary>
    /// This is so when people tie for the lead, we can still find out who actually won.
    /// </summary>
    [Serializable]
    public class Tiebreaker
    {
        /// <summary>
        /// The name of the person who got the tiebreaker.
        /// </summary>
        public string name;

        /// <summary>
        /// How high they had to go to get it. (0 means no one tied/you only get a tiebreaker if there is a tie.)
        /// </summary>
        public int tiebreaker;

        public Tiebreaker(string n, int t)
        {
            name = n;
            tiebreaker = t;
        }
    }
}
