/*
 * Checks scoring without any network: whether typed text matches an Answer, what a Question is
 * worth, and how QuestionResults and KotHResults fill per-slot scores and a total. The question
 * helper gives answer i the name names[i] and the i-th listed points, so slot indexes match the
 * fruit order.
 */
using System.Linq;
using KotHBot;
using Xunit;

namespace KotHBot.Tests
{
    public class MarkingTests
    {
        private static readonly string[] names = { "apple", "banana", "cherry", "damson" };

        /// <summary>
        /// Takes at most four point values, since names has four entries.
        /// </summary>
        private static Question question(params int[] points)
        {
            KotH k = new KotH();
            Question q = TestUtil.AddQuestion(k, "q", 30);
            for (int i = 0; i < points.Length; i++)
            {
                Answer a = new Answer();
                a.PrimaryAnswer = names[i];
                a.Points = points[i];
                q.Answers.Add(a);
            }
            return q;
        }

        [Fact]
        public void AnswerMarkAcceptsCloseSpellingUnlessExact()
        {
            Answer a = new Answer();
            a.PrimaryAnswer = "The Mississippi River";
            a.addAnswerText("Big Muddy");
            // A dropped letter, a missing leading word, a change of case and trailing punctuation
            // are all accepted, while an unrelated word is not.
            Assert.True(a.mark("mississipi river"));
            Assert.True(a.mark("big muddy!"));
            Assert.False(a.mark("missouri"));
            a.ExactSpelling = true;
            // ExactSpelling rejects the misspelling but still ignores case.
            Assert.False(a.mark("mississipi river"));
            Assert.True(a.mark("the mississippi river"));
        }

        [Fact]
        public void PointsWorthTakesRequiredFirstOrAllOrNothing()
        {
            Question q = question(5, 3, 4, 2);
            q.Answers[0].RequiredAnswer = q.Answers[1].RequiredAnswer = true;
            q.Properties.NumAnswersRequired = 3;
            // 12 is the two required answers, 5 and 3, plus 4, the best of the rest, for three
            // answers; passing true adds the bonus of 2, giving 14.
            Assert.Equal(12, q.getPointsWorth(false));
            q.Properties.BonusPoints = 2;
            Assert.Equal(14, q.getPointsWorth(true));
            q.Properties.NumAnswersRequired = 1;
            // When fewer answers are needed than there are required answers, the question is worth
            // 0, and an AllOrNothing value replaces the sum outright.
            Assert.Equal(0, q.getPointsWorth(false));
            q.Properties.AllOrNothing = 10;
            Assert.Equal(10, q.getPointsWorth(false));
        }

        [Fact]
        public void WrongAnswersCostPointsAndRepeatsAreNotCountedTwice()
        {
            Question q = question(2, 2, 2);
            q.Properties.NumAnswersRequired = 3;
            q.Properties.PointsPerIncorrectAnswer = 1;
            QuestionResults qr = new QuestionResults(q);
            // Apple typed twice is not scored twice; after apple, apple and nonsense the total is
            // 0 and the second-last slot holds -2, and banana then still leaves the total at 0.
            Assert.False(qr.processAnswer("apple", false));
            Assert.False(qr.processAnswer("apple", false));
            Assert.True(qr.processAnswer("nonsense", false));
            Assert.Equal(0, qr.TotalScore);
            Assert.Equal(-2, qr.Scores[qr.Scores.Count - 2]);
            Assert.True(qr.processAnswer("banana", false));
            Assert.Equal(0, qr.TotalScore);
        }

        [Fact]
        public void MissedRequiredAnswerLosesEverything()
        {
            Question q = question(2, 3);
            q.Answers[1].RequiredAnswer = true;
            q.Properties.NumAnswersRequired = 2;
            q.Properties.BonusPoints = 5;
            QuestionResults qr = new QuestionResults(q);
            // Apple alone, worth 2, misses the required banana, so even with a bonus of 5 the
            // finalized total is 0.
            qr.processAnswer("apple", true);
            qr.finalizeMarking();
            Assert.Equal(0, qr.TotalScore);
        }

        [Fact]
        public void BonusAndAllOrNothingNeedEnoughAnswers()
        {
            Question q = question(2, 2, 2);
            q.Properties.NumAnswersRequired = 2;
            q.Properties.BonusPoints = 5;
            QuestionResults full = new QuestionResults(q);
            full.processAnswer("apple", true);
            full.processAnswer("cherry", true);
            full.finalizeMarking();
            // Both needed answers are right: 2 plus 2 plus the bonus of 5 gives 9.
            Assert.Equal(9, full.TotalScore);

            q.Properties.AllOrNothing = 10;
            QuestionResults aon = new QuestionResults(q);
            aon.processAnswer("apple", true);
            aon.processAnswer("banana", true);
            aon.finalizeMarking();
            // AllOrNothing pays its 10 only when both needed answers are right; a single right
            // answer gets 0.
            Assert.Equal(10, aon.TotalScore);
            QuestionResults half = new QuestionResults(q);
            half.processAnswer("apple", true);
            half.processAnswer("wrong", true);
            half.finalizeMarking();
            Assert.Equal(0, half.TotalScore);

            // A penalty already taken stays in the slots, which still add up to the total.
            q.Properties.PointsPerIncorrectAnswer = 1;
            q.Properties.AllowInfinite = true;
            QuestionResults penalised = new QuestionResults(q);
            penalised.processAnswer("wrong", true);
            penalised.processAnswer("apple", true);
            penalised.processAnswer("banana", true);
            penalised.finalizeMarking();
            // With AllowInfinite, the -1 for the wrong guess plus two right answers still
            // finalizes to exactly 10, and the slots sum to the same value; with only one right
            // answer everything sums to 0.
            Assert.Equal(10, penalised.TotalScore);
            Assert.Equal(10, penalised.Scores.Sum());
            QuestionResults failed = new QuestionResults(q);
            failed.processAnswer("wrong", true);
            failed.processAnswer("apple", true);
            failed.finalizeMarking();
            Assert.Equal(0, failed.TotalScore);
            Assert.Equal(0, failed.Scores.Sum());
        }

        [Fact]
        public void DroppedResultTakesItsQuestionAlong()
        {
            KotHResults r = new KotHResults(TestUtil.MakeKotH());
            // After the result for question 0 is removed and one for question 1 added, the new
            // result sits at index 0; red earns 1 there, and processAnswer returns false.
            r.addQuestionResult(0);
            r.removeLastQuestionResult();
            r.addQuestionResult(1);
            Assert.False(r.processAnswer(1, "red", true));
            Assert.Equal(1, r.QuestionResults[0].Scores[0]);
        }
    }
}
