using System;

namespace KotHBot
{
    /// <summary>
    /// This is sent when the client wants to send a message to one other person (his buddy). I used to just
    /// send that message as bytes, but I need the person too, and this is the most organized way to do it.
    /// </summary>
    [Serializable]
    public class MessageWithPerson
    {
        /// <summary>
        /// The actual message that they are sending.
        /// </summary>
        public Message message;

        /// <summary>
        /// The person to send the message to (the other person).
        /// </summary>
        public string person;

        public MessageWithPerson(Message m, string p)
        {
            message = m;
            person = p;
        }
    }
}
