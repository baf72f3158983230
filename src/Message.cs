/*
 * Defines the serializable envelope passed between host and students: a Types value naming the
 * kind of message, an optional payload object and a sequence number. Messages start with number
 * -1, and a process-wide counter advanced under a lock hands out increasing numbers that callers
 * can assign through Number.
 */
using System;

namespace KotHBot
{
    [Serializable]
    public class Message
    {
        /// <summary>
        /// Shared by every Message in the process and changed only by NextCount, with countLock
        /// guarding it so concurrent callers never receive the same value.
        /// </summary>
        private static int count = 0;
        private static object countLock = new object();

        private int number;
        /// <summary>
        /// The payload's meaning depends on type; it is null when the one-argument constructor is
        /// used.
        /// </summary>
        private object obj;
        private Types type;

        public Message(Types t) : this(t, null)
        {
        }

        public Message(Types t, object o)
        {
            type = t;
            obj = o;
            // -1 marks a message that has not yet been given a number from NextCount.
            number = -1;
        }

        #region properties

        /// <summary>
        /// Every read increments the counter and returns the new value, so the first read gives 1
        /// and the next gives 2. The copy c is taken inside the lock so each caller gets its own
        /// increment.
        /// </summary>
        public static int NextCount {
            get {
                int c;
                lock (countLock) {
                    count++;
                    c = count;
                }
                return c;
            }
        }

        public Types Type {
            get { return type; }
            set { type = value; }
        }
        public object Object
        {
            get { return obj; }
            set { obj = value; }
        }

        public int Number
        {
            get { return number; }
            set { number = value; }
        }
        #endregion

        #region types
        /// <summary>
        /// Values are implicit from zero, so inserting a member in the middle shifts the numbers of
        /// every member after it.
        /// </summary>
        public enum Types
        {
            Acknowledgement,     // From either side.
            ChatMessage,         // From either side.
            UsernameFromClient,  // From the client only.
            UsernameBad,         // From the server only.
            ListOfAllChatters,   // From the server only.
            ListOfAllChattersReceived,  // From the client only.
            PersonEnteringChat,  // From the server only.
            PersonLeavingChat,   // From the server only.
            ILeftChat,           // From the client only.
            NewKothInProgress,   // From the server only.
            AbortKothInProgress,    // From either side.
            StartQuestion,       // From the server only.
            FinishedAskingQuestion,  // From the server only.
            CancelQuestion,       // From either side.
            TimeAdded,      // From either side.
            MarksForLastQuestion,  // From the server only.
            MarkChanges, // From either side.
            KothUpdates, // From either side.
            KickYourself, // From the server only.
            DeleteUserFromKoth, // From the server only.
            ToggleLeaderboard, // From the server only.

            // Added for distance learning student/host
            IAmClient,
            PasswordNeeded, // From the server only.
            ListOfHosts,    // From the server only.
            UsernamePassword, // From the client only.
            HostNameOK,     // From the server only.
            HostNameBad,    // From the server only.
            PasswordBad,    //  From the server only.
            MessageToEveryone, // From either side.
            MessageToPerson, // From either side.
            MessageFromPerson, // From the server only.
            PasswordChanged, // From the host only.
			TiebreakerUpdated, // From the server only.
			EndTime, // From the server only.
        }
        #endregion
    }

}
