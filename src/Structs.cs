/*
 * Holds one quiz question: its text, its list of answers and its own copy of a QuestionProperties
 * object. It can deep-clone itself, compare itself field by field with another question, and
 * encrypt or decrypt its text and every answer with a single char key. getPointsWorth computes the
 * score a question is worth; getPointsWorthString formats that score, and getPropertiesString
 * wraps it in a bracketed summary. NewKIPStruct pairs a KotHInProgress with a flag for showing the
 * leaderboard.
 */
using System;
using System.Collections.Generic;
namespace KotHBot
{
    [Serializable]
    public class Question : ICloneable
    {
        private List<Answer> answers;
        private QuestionProperties properties;
        private string questionText;

        public Question(int quesNum, int bonusNum, QuestionProperties qp)
        {
            // The bonus-layer and question-number assignments below go to this clone, not to the
            // qp passed in.
            properties = (QuestionProperties)qp.Clone();
            answers = new List<Answer>();
            properties.BonusLayers = bonusNum;
            properties.QuestionNumber = quesNum;
            questionText = "";
        }

        public bool isEqual(Question rhs)
        {
            // The Count check comes first so the loop can index rhs.answers safely. Answers are
            // compared in order, and the loop stops at the first mismatch.
            bool ret = properties.isEqual(rhs.properties) && questionText.Equals(rhs.questionText) && answers.Count == rhs.answers.Count;
            for (int i = 0; i < answers.Count && ret != false; i++)
            {
                if (!answers[i].isEqual(rhs.answers[i]))
                    ret = false;
            }
            return ret;
        }

        public object Clone()
        {
            Question ret = new Question(properties.QuestionNumber, properties.BonusLayers, properties);
            ret.properties = (QuestionProperties)properties.Clone();
            ret.questionText = (String)questionText.Clone();
            foreach (Answer a in answers)
            {
                ret.answers.Add((Answer)a.Clone());
            }
            return ret;
        }

        /// <summary>
        /// The same key is applied to the question text and to each answer.
        /// </summary>
        public void encrypt(char key)
        {
            questionText = Util.encryptString(questionText, key);
            foreach (Answer a in answers)
            {
                a.encrypt(key);
            }
        }

        public void decrypt(char key)
        {
            questionText = Util.decryptString(questionText, key);
            foreach (Answer a in answers)
            {
                a.decrypt(key);
            }
        }

        public QuestionProperties Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        public String QuestionText
        {
            get { return questionText; }
            set { questionText = value; }
        }

        public List<Answer> Answers
        {
            get { return answers; }
            set { answers = value; }
        }

        public void addAnswer(Answer a)
        {
            // Duplicates are found with ==, not isEqual, so an equal-valued but separate Answer is
            // still added.
            bool found = false;
            foreach (Answer aa in Answers)
                if (aa == a)
                    found = true;
            if (!found)
                Answers.Add(a);
        }

        public int getPointsWorth(bool includeBonus)
        {
            List<int> required, optional;
            required = new List<int>();
            optional = new List<int>();
            int tot = 0;
            // A positive AllOrNothing value replaces the per-answer sum entirely.
            if (properties.AllOrNothing > 0)
            { // single value answer
                tot = properties.AllOrNothing;
            }
            else
            {
                foreach (Answer a in answers)
                {
                    if (a.RequiredAnswer) required.Add(a.Points);
                    else optional.Add(a.Points);
                }
                required.Sort();
                optional.Sort();
                // For example, with NumAnswersRequired 3, required points [5,10] and optional
                // points [2,3,8], the loops add 10 and 5 from required and then 8 from optional,
                // giving 23.
                int ansReq = properties.NumAnswersRequired;
                // If more answers are marked required than may be given, the question is worth 0
                // before any bonus.
                if (ansReq < required.Count)
                    tot = 0;
                else
                {
                    // Both lists are sorted ascending and walked from the end, so the highest
                    // values are taken first, and required answers fill the quota before optional
                    // ones.
                    for (int i = required.Count - 1; i >= 0 && ansReq > 0; i--, ansReq--)
                        tot += required[i];
                    for (int i = optional.Count - 1; i >= 0 && ansReq > 0; i--, ansReq--)
                        tot += optional[i];
                }
            }
            if (includeBonus)
                tot += properties.BonusPoints;
            return tot;
        }

        public String getPointsWorthString()
        {
            int tot = getPointsWorth(false);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(tot.ToString());
            // The bonus is shown only when the base total is positive. The plural then uses the
            // combined total, so base 1 and bonus 2 gives "1 + 2 points".
            if (properties.BonusPoints > 0 && tot > 0)
            {
                sb.Append(" + " + properties.BonusPoints);
                tot += properties.BonusPoints;
            }
            sb.Append(" point" + (tot == 1 ? "" : "s"));
            return sb.ToString();
        }

        public String getPropertiesString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // This produces a string shaped like "[time, N points (-X incorrect), K answers,
            // ...]", where the optional flags are added only when set.
            sb.Append("[").Append(Util.formatTimeSeconds(properties.Time, false)).Append(", ");
            sb.Append(getPointsWorthString());
            if (properties.PointsPerIncorrectAnswer > 0)
            {
                sb.Append(" (-").Append(properties.PointsPerIncorrectAnswer).Append(" incorrect)");
            }
            sb.Append(", ");
            sb.Append(properties.NumAnswersRequired).Append(" answer" + (properties.NumAnswersRequired == 1 ? "" : "s"));
            if (properties.AllowInfinite)
            {
                sb.Append(", LIMITLESS ANSWERS");
            }
            if (properties.AllowNegative)
            {
                sb.Append(", NEGATIVE SCORES");
            }
            sb.Append("]");
            return sb.ToString();
        }
    }

    [Serializable]
    public struct NewKIPStruct
    {
        /// <summary>
        /// The in-progress game this struct carries, together with whether its leaderboard should
        /// be shown.
        /// </summary>
        public KotHInProgress kip;
        public bool showLeaderboard;

        public NewKIPStruct(KotHInProgress k, bool show)
        {
            kip = k;
            showLeaderboard = show;
        }
    }
}
