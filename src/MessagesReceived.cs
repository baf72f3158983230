/*
 * Records message numbers that have been seen so duplicates can be recognised. Every add is kept,
 * and lookups scan the whole list.
 */
using System;
using System.Collections.Generic;

namespace KotHBot
{
    class MessagesReceived
    {
        private List<int> received;

        public MessagesReceived()
        {
            received = new List<int>();
        }

        /// <summary>
        /// A number added twice is stored twice; hasReceived is unaffected.
        /// </summary>
        public void addReceived(int number)
        {
            received.Add(number);
        }

        public bool hasReceived(int number)
        {
            return received.Contains(number);
        }
    }
}
