/*
 * Defines two serializable data types for a quiz chat. ChatMessage is one chat line holding a
 * sender, text, time, a kind from EnumSpecialMessages and optional question data. Its ToString
 * builds the display line, looking up question text through a KotH reference and placing the time
 * according to the global InitSettings timestamp setting. Answer holds a question's accepted
 * answers plus marking rules, kept in two parallel lists: the answers as typed and stripped forms
 * used for fuzzy marking. addAnswerText, ClearAnswers and the PrimaryAnswer setter change both
 * lists together.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Drawing;

using System.Runtime.Serialization.Formatters.Binary;
using ALAZ.SystemEx.NetEx.SocketsEx;

namespace KotHBot
{
    [Serializable]	
	public class ChatMessage
	{
		private string sender;
		private string text;
        private bool isLobbyMessage;
        private Color textColor;
        private DateTime time;
		private EnumSpecialMessages special;
        /// <summary>
        /// Index into the KotH question list; -1 means the message refers to no question.
        /// </summary>
        private int questionIndex;
        /// <summary>
        /// Excluded from serialization, so after deserializing, Koth must be set again before
        /// ToString runs on a GivingQuestion message or on an AnsweringQuestion message that is not
        /// from the lobby, since both dereference it.
        /// </summary>
        [NonSerialized] private KotH koth;
        /// <summary>
        /// Both lists stay null until assigned through Answers and Required.
        /// </summary>
        private List<String> answers;
        private List<bool> required;

        public ChatMessage()
		{
			ChatMessage_helper("default-sender", "This is a default message.", false);
		}

        public ChatMessage(String theSender, String theMessage)
        {
            ChatMessage_helper(theSender, theMessage, false);
        }

        public ChatMessage(String theSender, String theMessage, Boolean fromLobby)
        {
            ChatMessage_helper(theSender, theMessage, fromLobby);
        }

        private void ChatMessage_helper(String theSender, String theMessage, Boolean fromLobby)
        {
            this.Sender = theSender;
            this.Text = theMessage;
            this.QuestionIndex = -1;
            this.TextColor = ColorCodes[(int)EnumSpecialMessages.NormalMessage];
            this.Time = DateTime.Now;
            this.Special = EnumSpecialMessages.NormalMessage;
            answers = null;
            required = null;
            isLobbyMessage = fromLobby;
        }

        public KotH Koth
        {
            set { koth = value; }
        }

		public string Sender 
		{
			get {return sender;}
			set {sender = value;}
		}
		public string Text 
		{
			get {return text;}
			set {
                    text = value;
                    // The stored text is trimmed, so Text never keeps leading or trailing
                    // whitespace, and the assigned value must not be null because Trim is called
                    // on it.
                    text = text.Trim();
                }
		}
        public bool IsLobbyMessage
        {
            get { return isLobbyMessage; }
            set { isLobbyMessage = value; }
        }
		public Color TextColor 
		{
			get {return textColor;}
			set {textColor  =value;}
		}
        public int QuestionIndex
        {
            get { return questionIndex; }
            set { questionIndex = value; }
        }
        public List<String> Answers
        {
            get { return answers; }
            set { answers = value; }
        }
        public List<bool> Required
        {
            get { return required; }
            set { required = value; }
        }
        public DateTime Time
        {
            get { return time; }
            set { time = value; }
        }
        public EnumSpecialMessages Special
        {
            get { return special; }
            // Setting Special also overwrites TextColor with that kind's entry in ColorCodes, so a
            // custom colour must be assigned after Special.
            set { special = value;  textColor = ColorCodes[(int)special]; }
        }

        /// <summary>
        /// Returns a well formatted string of this message, complete with timestamps,
        /// text, etc...
        /// </summary>
		public override string ToString()
		{
			DateTime currentTime;

            DateTime systemTime = DateTime.Now;
			// The stamp comes from the clock at the moment ToString is called; for example 2:05:09
			// in the afternoon gives "(14:05:09)".
			currentTime = systemTime.ToLocalTime();
			
			string timeAsString = "(" + String.Format("{0:HH}", currentTime) + ":"
                                      + String.Format("{0:mm}", currentTime) + ":"
                                      + String.Format("{0:ss}", currentTime) + ")";
			
            string mesg = "";
			string displayText = Text;
            StringBuilder htmlBuilder = new StringBuilder();
			
            if(Special == EnumSpecialMessages.GivingQuestion)
            {
                // The result wraps the question's properties string, its number string and its
                // text in newlines, for example "\n\n<properties>\n3. <question text>\n".
                htmlBuilder.Append("\n\n").Append(koth.Questions[QuestionIndex].getPropertiesString()).Append("\n");
                htmlBuilder.Append(koth.Questions[QuestionIndex].Properties.QuestionNumberString);
                htmlBuilder.Append(". ").Append(koth.Questions[QuestionIndex].QuestionText).Append("\n");

                displayText = htmlBuilder.ToString();
            }
            else if(Special == EnumSpecialMessages.AnsweringQuestion)
            {
                // Lobby answers are shown as typed; other answers get a prefix, for example "[3
                // Answer] Paris".
                if (IsLobbyMessage)
                    htmlBuilder.Append(Text);
                else
                    htmlBuilder.Append("[").Append(koth.Questions[QuestionIndex].Properties.QuestionNumberString)
                                           .Append(" Answer] ").Append(Text);
                displayText = htmlBuilder.ToString();
            }
            else if (special == EnumSpecialMessages.GivingAnswers)
            {
                // Answer announcements show only the sender with the optional stamp and no body.
                displayText = "";
            }
			switch(Special)
			{
				case EnumSpecialMessages.EnteredRoom:
					mesg = "*** " + Sender + " has entered the room ***";
					break;
				case EnumSpecialMessages.LeftRoom:
					mesg = "*** " + Sender + " has left the room ***";
					break;
				case EnumSpecialMessages.NormalMessage:
				case EnumSpecialMessages.HostMessage:
                case EnumSpecialMessages.BotMessage:
                case EnumSpecialMessages.GivingQuestion:
                case EnumSpecialMessages.AnsweringQuestion:
                case EnumSpecialMessages.GivingAnswers:
                case EnumSpecialMessages.WhisperMessage:
                    {
                        // Normal user message, time stamp between user name and message text
                        if (InitSettings.GetSingle().Timestamp == InitSettings.TimestampSetting.AfterName)
                        {
                            // For example, a message "hi" from Bob gives "<Bob> (14:05:09) hi".
                            mesg = "<" + Sender + "> " + timeAsString + " " + displayText;
                        }
                        // Set time stamp directly before user name
                        else if (InitSettings.GetSingle().Timestamp == InitSettings.TimestampSetting.BeforeName)
                        {
                            mesg = timeAsString + " <" + Sender + "> " + displayText;
                        }
                        // No time stamp
                        else
                        {
                            mesg = "<" + Sender + "> " + displayText;
                        }
					    break;
                    }
				case EnumSpecialMessages.SlashMe:
					// Uses Text directly, since displayText differs from Text only for question
					// and answer kinds.
					mesg = "*** " + Sender + " " + Text + " ***";
					break;
			}
            // These three kinds got no stamp in the first switch; here it is appended or
            // prepended, for example "(14:05:09) *** Bob has left the room ***" with BeforeName.
            switch (Special)
            {
                case EnumSpecialMessages.SlashMe:
                case EnumSpecialMessages.EnteredRoom:
                case EnumSpecialMessages.LeftRoom:
                    {
                        if (InitSettings.GetSingle().Timestamp == InitSettings.TimestampSetting.AfterName)
                        {
                            mesg = mesg + " " + timeAsString;
                        }
                        else if (InitSettings.GetSingle().Timestamp == InitSettings.TimestampSetting.BeforeName)
                        {
                            mesg = timeAsString + " " + mesg;
                        }
                        break;
                    }
            }

			return mesg;
		}

        /// <summary>
        /// Member values index ColorCodes, so any new member needs a colour at the matching
        /// position in that array.
        /// </summary>
        public enum EnumSpecialMessages
        {
            NormalMessage,
            HostMessage,
            BotMessage,
            SlashMe,
            EnteredRoom,
            LeftRoom,
            GivingQuestion,
            AnsweringQuestion,
            GivingAnswers,
            WhisperMessage
        };

        /// <summary>
        /// Ten colours, one per EnumSpecialMessages member in declaration order.
        /// </summary>
        public static Color[] ColorCodes =
		{
			Color.Black,      // Normal messages
            Color.Green,      // Host messages
            Color.DarkViolet, // Bot messages
			Color.Blue,       // Slash me messages
			Color.Maroon,     // Entered room
			Color.Maroon,     // Left room
            Color.DarkBlue,   // NewQuestion
            Color.DarkBlue,   // Player's answer
            Color.Red,        // Giving answer
            Color.Chocolate   // Whisper message
		};
	}
    
    
    [Serializable()]
    public class Answer : ICloneable
    {
        private List<String> answerText;
        /// <summary>
        /// Holds Util.strip(text, true, true, true) for the entry at the same index in answerText,
        /// so both lists always have equal length.
        /// </summary>
        private List<String> answerForMarking;
        private bool exactSpelling;
        private bool requiredAnswer;
        /// <summary>
        /// Every new answer is worth one point until Points is set.
        /// </summary>
        private int points;

        public Answer()
        {
            this.answerText = new List<String>();
            this.answerForMarking = new List<String>();
            exactSpelling = false;
            requiredAnswer = false;
            points = 1;
        }

        /// <summary>
        /// Compares the flags, the points and answerText entry by entry in order; the same answers
        /// in a different order count as unequal, and answerForMarking is not compared.
        /// </summary>
        public bool isEqual(Answer rhs)
        {
            if (this.exactSpelling != rhs.exactSpelling ||
                this.requiredAnswer != rhs.requiredAnswer ||
                this.points != rhs.points ||
                this.answerText.Count != rhs.answerText.Count)
            {
                return false;
            }
            else
            {
                bool isSame = true;
                for (int i = 0; i < this.answerText.Count && isSame == true; ++i)
                {
                    // string.Equals here is an ordinal, case-sensitive comparison, and the loop
                    // stops at the first mismatch.
                    if (! this.answerText[i].Equals(rhs.answerText[i]))
                        isSame = false;
                }
                return isSame;
            }
        }

        public Object Clone()
        {
            // MemberwiseClone copies the flags and points; both lists are then replaced with new
            // lists, so adding or removing answers on the clone leaves the original unchanged.
            Answer ans = (KotHBot.Answer)MemberwiseClone();
            ans.answerText = new List<string>();
            ans.answerForMarking = new List<string>();
            foreach (String ansTxt in this.answerText)
                ans.answerText.Add((String)ansTxt.Clone());

            foreach (String ansMarking in this.answerForMarking)
                ans.answerForMarking.Add((String)ansMarking.Clone());
            return ans;
        }

        /// <summary>
        /// Returns true if the given answer matches any accepted answer, and false if there are
        /// none.
        /// </summary>
        public bool mark(String answer)
        {
            int i;
            // Default marking does not perform exact marking!
            if (this.exactSpelling)
            {
                for (i = 0; i < answerText.Count; ++i)
                    if (Util.strip(this.answerText[i], true, true, false).Equals(Util.strip(answer, true, true, false)))
                        return true;
            }
            else
            {
                for (i = 0; i < answerForMarking.Count; ++i)
                    if (Util.DLEditDistance(Util.strip(answer, true, true, true), answerForMarking[i]) <= answer.Length / 5)
                        return true;
            }

            return false;
        }

        /// <summary>
        /// Replaces every entry of both lists in place; mark compares against whatever the lists
        /// hold at the time.
        /// </summary>
        public void encrypt(char key)
        {
            for (int i = 0; i < answerText.Count; ++i)
                this.answerText[i] = Util.encryptString(this.answerText[i], key);
            for (int i = 0; i < answerForMarking.Count; ++i)
                this.answerForMarking[i] = Util.encryptString(this.answerForMarking[i], key);
        }

        /// <summary>
        /// Applies Util.decryptString with the given key to every entry of both lists, in place.
        /// </summary>
        public void decrypt(char key)
        {
            for (int i = 0; i < this.answerText.Count; ++i)
                this.answerText[i] = Util.decryptString(this.answerText[i], key);
            for (int i = 0; i < this.answerForMarking.Count; ++i)
                this.answerForMarking[i] = Util.decryptString(this.answerForMarking[i], key);
        }

        public bool ExactSpelling
        {
            set { this.exactSpelling = value; }
            get { return this.exactSpelling; }
        }

        public bool RequiredAnswer
        {
            set { this.requiredAnswer = value; }
            get { return this.requiredAnswer; }
        }

        public int Points
        {
            set { this.points = value; }
            get { return this.points; }
        }

        public void addAnswerText(String ans)
        {
            answerText.Add(ans);
            // The stripped form is computed once here, so mark only has to strip the incoming
            // answer.
            answerForMarking.Add(Util.strip(ans, true, true, true));
        }

        public void ClearAnswers()
        {
            answerText.Clear();
            answerForMarking.Clear();
        }

        public String PrimaryAnswer
        {
            // The first entry is the primary answer and any further entries are alternates;
            // returns null when the list is empty.
            get {
                    if (answerText.Count > 0)
                        return this.answerText[0];
                    else
                        return null;
                }
            set
                {
                    if (answerText.Count == 0)
                        addAnswerText(value);
                    else
                    {
                        this.answerText[0] = value;
                        // Replaces index 0 in both lists so the marking form stays matched to the
                        // text.
                        this.answerForMarking[0] = Util.strip(value, true, true, true);
                    }
                }
        }

        public List<String> AnswerText
        {
            // Returns the live list; adding to it directly does not update answerForMarking.
            get { return answerText; }
        }

        public int AlternateCount
        {
            get
            {
                // For example, three accepted answers give two alternates, and an empty list gives
                // zero.
                if (answerText.Count <= 0)
                    return 0;
                else
                    return answerText.Count - 1;
            }
        }
    }
}
