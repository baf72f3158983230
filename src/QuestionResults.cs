/*
 * Tracks one participant's marking of one question: a score slot per answer plus two extra slots,
 * a running total, and counts of answers taken and matched. processAnswer marks each submitted
 * answer as it arrives. finalizeMarking later applies the required-answer, bonus and
 * all-or-nothing rules to the same slots and total. The question link is not serialized, so
 * finishDeserialization must restore it before either method runs.
 */
using System.Collections.Generic;
using System;

namespace KotHBot
{
    [Serializable]
    public class QuestionResults: ICloneable
    {
        [NonSerialized]
        private Question question;  // the question for this set of results
        /// <summary>
        /// Slot i holds the points earned for answer i, and the slot at Count - 2 takes penalties,
        /// bonus and all-or-nothing adjustments.
        /// </summary>
        private List<int> scores;   // the scores list of all points, including incorrect answers
        private int totalScore;
        private int answerCount;
        private int correctAnswerCount;

        /// Constructor designed for
        /// pre-making the structure
        /// when you have a new question
        public QuestionResults(Question q)
        {
            question = q;
            totalScore = 0;
            scores = new List<int>();
            // A question with three answers gets five slots, all starting at zero.
            for (int i = 0; i < q.Answers.Count + 2; i++)
            {
                scores.Add(0);  // mark all points as 0 at the beginning
            }
            answerCount = 0;
            correctAnswerCount = 0;
        }

        /// <summary>
        /// Copies the score values one by one, so later edits to either list never reach the other.
        /// </summary>
        public object Clone()
        {
            QuestionResults qr = new QuestionResults(question);
            qr.scores = new List<int>();
            foreach (int i in scores)
            {
                qr.scores.Add(i);
            }
            qr.totalScore = totalScore;
            qr.answerCount = answerCount;
            qr.correctAnswerCount = correctAnswerCount;
            return qr;
        }
        ////////////////////////////
        //                          //
        //  PROPERTIES              //
        //                          //
        /////////////////////////////
        public int TotalScore
        {
            get { return totalScore; }
            set { totalScore = value; }
        }
        public List<int> Scores
        {
            get { return scores; }
        }

        public void finishDeserialization(Question q)
        {
            question = q;
        }

        public bool areScoresEqual(QuestionResults rhs)
        {
            bool same = true;
            for (int i = 0; i < scores.Count && same != false; i++)
                if (scores[i] != rhs.scores[i])
                    same = false;
            return same;
        }

        public bool isAnswerAllowed()
        {
            // Example: with NumAnswersRequired 2 and infinite answers off, the third answer is
            // refused.
            return (question.Properties.AllowInfinite || answerCount < question.Properties.NumAnswersRequired);
        }

        /// processes an answer given by a participant;
        /// returns true once no further answers are allowed
        public bool processAnswer(string answer, bool selfrun)
        {
            if (isAnswerAllowed() == false)
                return true;
            // Counted before marking, so wrong and unmarked answers use up the allowance too.
            answerCount++;
            bool foundMatch = false;
            // When RemoteSetting.RemoteServer is set, only the count moves and no score changes
            // here.
            if (RemoteSetting.RemoteServer == false)
            {
                if (correctAnswerCount < question.Properties.NumAnswersRequired)
                {

                    if (selfrun || question.Properties.AutoMark)
                    {
                        // The first matching answer not yet credited takes its points, so
                        // repeating an already credited answer falls through to the penalty.
                        for (int i = 0; i < question.Answers.Count && !foundMatch; i++)
                        {
                            if ((question.Answers[i]).mark(answer) && scores[i] == 0)  // score[i] check is to make sure the answer hasn't already been put in
                            {
                                foundMatch = true;
                                correctAnswerCount++;
                                scores[i] = question.Answers[i].Points;
                                totalScore += scores[i];
                            }
                        }
                        if (!foundMatch)
                        {
                            // Example: with PointsPerIncorrectAnswer 1, a miss takes that slot
                            // from 0 to -1 and lowers the total by 1.
                            scores[scores.Count - 2] -= question.Properties.PointsPerIncorrectAnswer;  // -2 for the incorrect score being second last, not last
                            totalScore -= question.Properties.PointsPerIncorrectAnswer;
                        }
                    }
                }
            }
            return (isAnswerAllowed() == false);
        }

        public void finalizeMarking()
        {
            int answersGiven = 0;
            bool allRequiredAnswered = true;
            bool oneMissed = false;
            // Stops at the first required answer still at zero, so answers after it are not
            // counted.
            for (int i = 0; i < question.Answers.Count && allRequiredAnswered != false; i++)
            {
                if (scores[i] > 0)  // > instead of != to ignore disabled answers
                    answersGiven++;
                else
                    oneMissed = true;
                if (allRequiredAnswered && scores[i] == 0 && question.Answers[i].RequiredAnswer)
                {
                    allRequiredAnswered = false;
                    // Example: if required answer 1 is missed with a total of 4, slot 1 gets -4
                    // and the total drops to 0, and no bonus rule follows.
                    if (totalScore > 0)
                    {
                        scores[i] -= totalScore;  // remove their points from asnwers given for that person
                        totalScore = 0;
                    }
                }
            }
            if (allRequiredAnswered)
            {
                // Example: three 2-point answers, none required, NumAnswersRequired 2,
                // AllOrNothing 10; two correct gives a total of 4, so slot Count - 2 becomes 6 and
                // the total becomes 10.
                if (answersGiven >= question.Properties.NumAnswersRequired || oneMissed == false) // bonus or AON to award
                {
                    if (question.Properties.AllOrNothing > 0)
                    {
                        // this question was all or nothing, and the user
                        // got all the right answers. Thus, give them the AON
                        scores[scores.Count - 2] += question.Properties.AllOrNothing - totalScore;
                        totalScore = question.Properties.AllOrNothing;
                    }
                    else
                    {
                        scores[scores.Count - 2] += question.Properties.BonusPoints;
                        totalScore += question.Properties.BonusPoints;
                    }
                }
                else if (question.Properties.AllOrNothing > 0) // otherwise take away AON points if AON
                {
                    // With only one correct in that example, the total is 2, so this slot becomes
                    // -2 and the total 0.
                    scores[scores.Count - 2] -= totalScore;
                    totalScore = 0;
                }
            }
        }
    }
}
