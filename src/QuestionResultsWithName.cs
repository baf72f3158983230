using System;
using System.Linq;

namespace KotHBot
{
    /// <summary>
    /// This is used by the host to keep track of what the user got in a question.
    /// It also contains their name. This is needed because the client doesn't know who
    /// owns the results he is sending the host. The server doesn't know until he asks the host
    /// which is done right after the KotH ends. So we transverse this info to the users with
    /// the client.
    /// </summary>
    [Serializable]
    public class QuestionResultsWithName
    {
        /// <summary>
        /// What they actually got on the question.
        /// </summary>
        public QuestionResults qr;

        /// <summary>
        /// What their name is.
        /// </summary>
        public string name;

        /// <summary>
        /// Which question they got that on (this is important because when multiple questions are added in the middle
        /// you can have this in the middle then the rest of the questions a race after (total change > 0)).
        /// </summary>
        public int quesnum;

        /// <summary>
        /// This is How much they changed from the first to the last time they got the question.
        /// When multiple questions are added in the middle (race), you need to know how much
        /// total someone changed on the question before sorting them. This is how you accomplish that.
        /// The only way this won't be an issue is if they didn't play, in which case the site will use their last score
        /// as it's initial (and final) result.
        /// 
        /// Has nothing to do with what they got from the question or their rating afterwards.
        /// </summary>
        public int totalChange;

        public QuestionResultsWithName(string n, int quesNumber, QuestionResults q)
        {
            name = n;
            qr = (QuestionResults)q.Clone(); //always needed just for smaller questions
            quesnum = quesNumber;
            totalChange = 0;
        }

        /// <summary>
        /// Used to know whether this question is greater, less than, or equal to another question
        /// when sorting in the users results queue.
        /// 
        /// They are compared first by quesnum (so they still sort by question number (and question numbers greater than 0, aka races absolutely always go underneath the question
        /// they happen off of).
        /// 
        /// Then by totalChange in reverse order (because greater change means it is sorted higher (lower in index)).
        /// And finally, if both of those values are tied, then by name lexicagraphically.
        /// </summary>
        /// <param name="q1">The first Question.</param>
        /// <param name="q2">The second Question.</param>
        /// <returns>If the first question is greater than the second question, a positive number. If they are tied, 0. Otherwise negative.</returns>
        public static int Compare(QuestionResultsWithName q1, QuestionResultsWithName q2)
        {
            if (q1.quesnum != q2.quesnum)
            {
                return q1.quesnum - q2.quesnum;
            }
            else if (q1.totalChange != q2.totalChange)
            {
                return q2.totalChange - q1.totalChange;
            }
            else
            {
                return q1.name.CompareTo(q2.name);
            }
        }
    }
}
