using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace KotHBot
{
    public class Util
    {
        /// <summary>
        /// Converts the text in a text field to a number, checks if it is valid (ge) with bounds checking, and changes it if valid. Otherwise, throws an error message. Recursive, continues
        /// to ask until they give a valid input (show error message for invalid).
        /// </summary>
        /// <param name="myVar">The integer variable to change.</param>
        /// <param name="ge">The number so that the variable must be greater than or equal to this or you die painfully.</param>
        /// <param name="myText">The text field which is where the user changes it.</param>
        /// <returns>If it is a valid input (for the variable).</returns>
        public static bool ensureIntegerInput(ref int myVar, int ge, ref TextBox myText)
        {
            try
            {
                int n = int.Parse(myText.Text); //do all of this before you do anything bad	
                if (n >= ge)
                {
                    myVar = n;
                    return true;
                }
                else
                {
                    MessageBox.Show("Please enter a valid number larger than or equal to " + ge + ".", "Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    myText.Text = "" + myVar; //keep the text consistent with the numbers
                    return false;
                }
            }
            catch
            {
                MessageBox.Show("Please enter a valid number larger than or equal to " + ge + ".", "Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                myText.Text = "" + myVar; //keep the text consistent with the numbers
                return false;
            }
        }

        /// <summary>
        /// Checks whether a textbox is a valid integer that is greater than or equal to a given number.
        /// </summary>
        /// <param name="tb">The textbox whose value you are interested in.</param>
        /// <param name="ge">The minimum value it must be greater than or equal to (the floor)</param>
        /// <returns>If the integer is valid.</returns>
        public static bool isValidInput(TextBox tb, int ge)
        {
            try
            {
                int n = int.Parse(tb.Text); //do all of this before you do anything bad	
                if (n >= ge)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gets an integer input from the text box. If invalid, shows an error message and makes
        /// the variable whatever it was before.
        /// </summary>
        /// <param name="myVar">The integer you want to change.</param>
        /// <param name="myText">The textbox from which the info is coming.</param>
        public static void ensureIntegerInput(ref int myVar, ref TextBox myText)
        {
            try
            {
                myVar = int.Parse(myText.Text); //do all of this before you do anything bad				           
            }
            catch
            {
                MessageBox.Show("Please enter a valid integer value.", "Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                myText.Text = "" + myVar;
            }
        }

        /// <summary>
        /// Encrypts a passowrd to make it harder for them to extract it.
        /// </summary>
        /// <param name="s">The password.</param>
        /// <param name="key">The key (username).</param>
        /// <returns>The new password.</returns>
        public static string encryptString(string s, char key)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
            {
                sb.Append((char)(c + key));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Decrypts a passowrd to make it usable.
        /// </summary>
        /// <param name="s">The encrypted password.</param>
        /// <param name="key">The key (username).</param>
        /// <returns>The password.</returns>
        public static string decryptString(string s, char key)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
            {
                sb.Append((char)(c - key));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns a formatted string of the time in seconds (e.g. 1:12, or 14:35).
        /// </summary>
        /// <param name="seconds">The number of seconds to transform into a nice string.</param>
        /// <param name="leadingZero">If there is a leading zero on single-digit seconds if leadingZero is true.</param>
        /// <returns>The formatted string.</returns>
        public static string formatTimeSeconds(int seconds, bool leadingZero)
        {
            StringBuilder sb = new StringBuilder();
            if (leadingZero)
            {
                sb.Append(seconds / 60 / 10).Append((seconds / 60) % 10);
            }
            else
            {
                sb.Append(seconds / 60);
            }
            sb.Append(":").Append((seconds % 60) / 10).Append((seconds % 60) % 10);
            return sb.ToString();
        }

        public static string formatTimeMilliseconds(int milliseconds)
        {
            StringBuilder sb = new StringBuilder(formatTimeSeconds(milliseconds / 1000, true));
            sb.Append(".").Append((milliseconds % 1000) / 100);
            return sb.ToString();
        }

        /// <summary>
        /// Strips a string based on the parameters apssed in.
        /// The parameter space, punct, and articles must be set to true
        /// to be usable.
        /// </summary>
        /// <param name="s">The string to strip</param>
        /// <param name="removeSpace">If we are supposed to remove the space.</param>
        /// <param name="removePunct">If we are supposed to remove the punctuation.</param>
        /// <param name="removeArticles">If we are supposed to remove the articles.</param>
        /// <returns>The string after striping has been performed. Lowercase and has no space.</returns>
        public static string strip(string s, bool removeSpace, bool removePunct, bool removeArticles)
        {
            string t = (string)s.Clone();
            t = t.ToLower().Trim();
            string[] articles = new string[] { " the ", " at ", " of ", " a ", " an ", " and " };
            string[] before = new string[] { "the ", "at ", "of ", "a ", "an ", "and " };
            string[] punct = new string[] { ",", "-", "'", "\"", "!", "?", ":", ";", ".", "$", "&", "(", ")", "[", "]", "@", "*", "/", @"\", "_", "+", "#" };
            if (removeArticles)
            {
                foreach (string s2 in articles)
                {
                    t = t.Replace(s2, "");
                }
                foreach (string s2 in before)
                {
                    if (t.StartsWith(s2))
                    {
                        t = t.Substring(s2.Length);
                    }
                }
            }
            if (removeSpace)
            {
                t = t.Replace(" ", "");
            }
            if (removePunct)
            {
                foreach (string s2 in punct)
                {
                    t = t.Replace(s2, "");
                }
            }
            return t;
        }

        /// <summary>
        /// Used to see the edit distance between two strings, to do NPA4 for accepting answers. It is asked from intercollegiate games.
        /// It is the Damerau-Levenshtein Distance (DLed).
        /// </summary>
        /// <param name="s1">The first string.</param>
        /// <param name="s2">The second string.</param>
        /// <returns>The Damerau-Levenshtein Distance between s1 and s2.</returns>
        public static int DLEditDistance(string s1, string s2)
        {
            int[,] dp = new int[s1.Length + 1, s2.Length + 1];
            for (int i = 0; i <= s1.Length; i++)
            {
                dp[i, 0] = i;
            }
            for (int i = 1; i <= s2.Length; i++)
            {
                dp[0, i] = i;
            }
            for (int i = 1; i <= s1.Length; i++)
            {
                for (int j = 1; j <= s2.Length; j++)
                {
                    int d = (s1[i - 1] == s2[j - 1]) ? 0 : 1;
                    dp[i, j] = Math.Min(Math.Min(dp[i - 1, j] + 1, dp[i, j - 1] + 1),
                        dp[i - 1, j - 1] + d);
                    if (i > 1 && j > 1 && s1[i - 1] == s2[j - 2] && s1[i - 2] == s2[j - 1])
                    {
                        dp[i, j] = Math.Min(dp[i, j], dp[i - 2, j - 2] + d);
                    }
                }
            }
            return dp[s1.Length, s2.Length];
        }


        /// <summary>
        /// Parses a name for a data grid box that begins with a number and lies in (e.g. "1. Name" or "13. Name")
        /// </summary>
        /// <param name="name">The name to parse (remve the "#. ").</param>
        /// <returns>The parsed name. There are two file formats used for this method. When you download from the website,
        /// we need to strip the "#. " from it. When we are dealing with files locally (which come from shadow using Save file),
        /// there is no data grid, so those files only have the "#. "removed</returns>
        public static string parseName(string name)
        {
            return name.Substring(name.IndexOf('.') + 2);
        }

        /// <summary>
        /// Constructs a number like 1st, 2nd, 3rd, 7th, 12th, or 103rd.
        /// </summary>
        /// <param name="n">The number to get the suffix for.</param>
        /// <returns>Either st, rd, nd, or th added to the number.</returns>
        public static string getNumberSuffix(int n)
        {
            string s;
            if (n % 100 >= 11 && n % 100 <= 13)
            {
                s = "th";
            }
            else if (n % 10 == 1)
            {
                s = "st";
            }
            else if (n % 10 == 2)
            {
                s = "nd";
            }
            else if (n % 10 == 3)
            {
                s = "rd";
            }
            else
            {
                s = "th";
            }
            return "" + n + s;
        }

        /// <summary>
        /// Uses the built-in binary serializer to serialize a chat message to send over the web.
        /// Since it is C# only, doing it this way is much easier.
        /// </summary>
        /// <param name="cm">The chat message to send.</param>
        /// <returns>The serialized bytes for the message.</returns>
        public static byte[] getMessageAsBytes(ChatMessage cm)
        {
            Message m = new Message(Message.Types.ChatMessage, cm);
            return getMessageAsBytes(m);
        }

        /// <summary>
        /// Serializes a message to send over the web.
        /// </summary>
        /// <param name="m">The message to send.</param>
        /// <returns>The serialized bytes for the message.</returns>
        public static byte[] getMessageAsBytes(Message m)
        {
            IFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, m);
            return stream.GetBuffer();
        }

        /// <summary>
        /// Deserializes bytes into a message.
        /// </summary>
        /// <param name="b">The bytes sent to us.</param>
        /// <returns>The bytes transformed into the original message.</returns>
        public static Message getBytesAsMessage(byte[] b)
        {
            IFormatter formatter = new BinaryFormatter();
            formatter.Binder = new MessageBinder();
            MemoryStream stream = new MemoryStream(b);
            return (Message)formatter.Deserialize(stream);
        }

        /// <summary>
        /// Lets the formatter build only the types that messages hold: the program's own, Object,
        /// Color, primitives, strings and lists of these. Bytes from another machine that name any
        /// other type are refused.
        /// </summary>
        private class MessageBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type t = Type.GetType(typeName + ", " + assemblyName);
                if (t == null || !isMessageType(t))
                {
                    throw new SerializationException("A message cannot hold the type " + typeName + ".");
                }
                return t;
            }

            private static bool isMessageType(Type t)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                {
                    return isMessageType(t.GetGenericArguments()[0]);
                }
                return t.Assembly == typeof(Message).Assembly || t.IsPrimitive || t == typeof(string)
                    || t == typeof(object) || t == typeof(System.Drawing.Color);
            }
        }

        public static bool isWhisperString(string s)
        {
            return s.Length >= 2 && s[0] == '/' && s[1] == '/';
        }

        /// <summary>
        /// Given a name of a person, find the copy of him/her in the list of people. Is just a linear search
        /// across the list, expecting the name to exist (but doesn't count on it).
        /// </summary>
        /// <param name="thelist">The list of people to search.</param>
        /// <param name="name">The name of the person to find in the list.</param>
        /// <returns>The object from the list, or null if it doesn't exist.</returns>
        public static Person getPersonFromList(List<Person> thelist, string name)
        {
            Person p = null;
            if (thelist != null) //if it has been initialized to content
            {
                for (int i = 0; i < thelist.Count && p == null; i++)
                {
                    if (thelist[i].Name.Equals(name))
                    {
                        p = thelist[i];
                    }
                }
            }
            return p;
        }

        /// <summary>
        /// Gets a number as an integer, adding a plus sign if the number is positive (for use with showing the change
        /// of an integer).
        /// </summary>
        /// <param name="n">The number to use.</param>
        /// <returns>The string representation including the plus sign.</returns>
        public static string getSignedString(int n)
        {
            return (n > 0 ? "+" : "") + n;
        }

        public static string getShortMonth(int n)
        {
            string[] m = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
            return m[n];
        }

        /// <summary>
        /// Determines whether a message type is important for keep
        /// track of whether people are valid or not. (LOUSY WORKAROUNG).
        /// I should just have a *SAME_EVENT* type where other people do errors/error q-n/warning.
        /// </summary>
        /// <param name="type">The message type to check.</param>
        /// <returns>If they do.</returns>
        public static bool isImportantMessage(Message.Types type)
        {
            return !(type == Message.Types.ChatMessage ||
                type == Message.Types.ListOfAllChatters ||
                type == Message.Types.UsernameBad ||
                type == Message.Types.UsernameFromClient ||
                type == Message.Types.KickYourself);
        }

        /// <summary>
        /// Gets a string of people's results, sorted in decreasing point value (sort happens before calling this so we assume already sorted).
        /// </summary>
        /// <param name="qr">A copy of the list of people, already sorted.</param>
        /// <returns>The string representation of the results.</returns>
        public static string getResultsString(List<KotHInProgress.QuestionResults> qr, int maxpoints, bool showTies)
        {
            StringBuilder sb = new StringBuilder();
            int curIndex = 1;

            for (int i = 1; i <= qr.Count; i++)
            {
                if (i > 1)
                {
                    if (qr[i - 1].pts != qr[i - 2].pts || qr[i - 1].tie != qr[i - 2].tie)
                    {
                        curIndex = i;
                    }
                }
                sb.Append(Util.getNumberSuffix(curIndex)).Append(". ").Append(qr[i - 1].name).Append(" (").Append(qr[i - 1].pts).Append(" points - ").Append(maxpoints == 0 ? "0.0" : string.Format("{0:##0.0}", qr[i - 1].pts * 100.0 / maxpoints)).Append("%)");
                if (showTies && i < qr.Count && qr[i - 1].pts == qr[i].pts && qr[i - 1].tie > qr[i].tie) //higher tie num is better
                {
                    sb.Append(" [won tiebreaker]");
                }
                sb.Append("\r\n");
            }
            return sb.ToString();
        }

        public static bool isChangeUsernameString(string s, out string newname)
        {
            bool valid = s.Length > 6 && s.StartsWith("/nick ");
            if (valid)
            {
                newname = s.Substring(6);
            }
            else
            {
                newname = null;
            }
            return valid;
        }
    }
}
