/*
 * Holds the per-question settings that marking and display read: chat and auto-mark flags, answer
 * limits, point values, time and the question's label. The label in questionNumberString has no
 * setter of its own. formQuestionNumberString rebuilds it whenever QuestionNumber or BonusLayers
 * actually changes. The class is serializable and cloneable, and isEqual compares every field so
 * an edited copy can be checked against the original.
 */
using System;
using System.Text;

namespace KotHBot
{
    [Serializable]
    public class QuestionProperties: ICloneable
    {
        private bool allowChat;
        private bool autoMark;
        private bool beenAsked;
        
        /// <summary>
        /// When set, QuestionResults keeps accepting answers past NumAnswersRequired.
        /// </summary>
        private bool allowInfinite;
        private bool allowNegative;

        private int numAnswersRequired;
        private int defaultPointsPerAnswer;
        private int pointsPerIncorrectAnswer;
        private int bonusPoints;
        /// <summary>
        /// Zero means no all-or-nothing rule, and a positive value replaces the total for a full
        /// answer set in QuestionResults.finalizeMarking. The setter rejects negatives and keeps
        /// the old value.
        /// </summary>
        private int allOrNothing;
        private int time;

        private string questionNumberString;
        private int questionNumber;
        private int bonusLayers;

        public QuestionProperties()
        {
            AllowChat = true;
            AutoMark = false;
            BeenAsked = false;
            allowInfinite = false;
            allowNegative = false;
            NumAnswersRequired = 1;
            DefaultPointsPerAnswer = 1;
            PointsPerIncorrectAnswer = 0;
            BonusLayers = 0;
            BonusPoints = 0;
            // The number and label are set together here because the QuestionNumber and
            // BonusLayers setters rebuild the label only on a change, and assigning 0 layers
            // through BonusLayers is no change.
            questionNumber = 1;
            questionNumberString = "Q1";
            time = 30;
            allOrNothing = 0;
        }

        public bool isEqual(QuestionProperties rhs)
        {
            return (allowChat == rhs.allowChat &&
                autoMark == rhs.autoMark &&
                beenAsked == rhs.beenAsked &&
                allowInfinite == rhs.allowInfinite &&
                allowNegative == rhs.allowNegative &&
                numAnswersRequired == rhs.numAnswersRequired &&
                defaultPointsPerAnswer == rhs.defaultPointsPerAnswer &&
                pointsPerIncorrectAnswer == rhs.pointsPerIncorrectAnswer &&
                bonusPoints == rhs.bonusPoints &&
                allOrNothing == rhs.allOrNothing &&
                time == rhs.time &&
                questionNumberString.Equals(rhs.questionNumberString) &&
                questionNumber == rhs.questionNumber &&
                bonusLayers == rhs.bonusLayers);
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            // Example with defaults: [formatted time allowed, expecting 1 answers, infinite
            // answers NOT allowed, negative scores are NOT possible].
            str.Append("[").Append(Util.formatTimeSeconds(Time,false)).Append(" allowed, ");
            str.Append("expecting ").Append(NumAnswersRequired).Append(" answers, ");
            str.Append("infinite answers ").Append((allowInfinite)? "ARE":"NOT").Append(" allowed, ");
            str.Append("negative scores ").Append((allowNegative)?"ARE":"are NOT").Append(" possible");
            str.Append("]");
            return str.ToString();
        }

        public object Clone()
        {
            // MemberwiseClone copies every value field, and the label string is immutable, so the
            // clone stays independent of the original.
            QuestionProperties qp = (QuestionProperties)this.MemberwiseClone();
            qp.questionNumberString = (string)this.questionNumberString.Clone();
            return qp;
        }

        private void formQuestionNumberString()
        {
            // Example: questionNumber 3 with bonusLayers 2 gives "Q3bb", and with 0 layers it
            // gives "Q3".
            questionNumberString = "Q" + string.Format("{0}", questionNumber);
            for (int i = 0; i < bonusLayers; i++)
            {
                questionNumberString += "b";
            }
        }

        public bool AllowChat
        {
            get { return allowChat; }
            set { allowChat = value; }
        }
        public bool AutoMark
        {
            get { return autoMark; }
            set { autoMark = value; }
        }
        public bool BeenAsked
        {
            get { return beenAsked; }
            set { beenAsked = value; }
        }
        public bool AllowInfinite
        {
            get { return allowInfinite; }
            set { allowInfinite = value; }
        }
        public bool AllowNegative
        {
            get { return allowNegative; }
            set { allowNegative = value; }
        }
        public int DefaultPointsPerAnswer
        {
            get { return defaultPointsPerAnswer; }
            set { defaultPointsPerAnswer = value; }
        }
        public int PointsPerIncorrectAnswer
        {
            get { return pointsPerIncorrectAnswer; }
            set { pointsPerIncorrectAnswer = value; }
        }
        public int NumAnswersRequired
        {
            get { return numAnswersRequired; }
            set { numAnswersRequired = value; }
        }
        public int BonusPoints
        {
            get { return bonusPoints; }
            set { bonusPoints = value; }
        }
        public int Time
        {
            get { return time; }
            set { time = value; }
        }
        public int AllOrNothing
        {
            get { return allOrNothing; }
            set { if (value>=0) allOrNothing = value; }
        }
        public int QuestionNumber
        {
            get { return questionNumber; }
            // Values of zero or below, or equal to the current number, are ignored and leave the
            // label untouched.
            set { if (value > 0 && value != questionNumber) { questionNumber = value; formQuestionNumberString(); } }
        }
        public int BonusLayers
        {
            get { return bonusLayers; }
            // Negative values are ignored, and each layer appends one "b" to the label.
            set { if (value >= 0 && value != bonusLayers) { bonusLayers = value; formQuestionNumberString(); } }
        }
        public string QuestionNumberString
        {
            get { return questionNumberString; }
        }
    }

}
