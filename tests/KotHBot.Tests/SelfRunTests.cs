/*
 * Runs a KotH with no network, where the one window is both host and only participant and types
 * into its own answer tab, named after the user. The tests step through the questions from
 * TestUtil.MakeKotH: answering, the clock running out, taking away time, cancelling, and saving
 * the chat log. Each test closes its window in a finally block.
 */
using System;
using KotHBot;
using KotHBot.UserControls;
using Xunit;

namespace KotHBot.Tests
{
    public class SelfRunTests
    {
        [Fact]
        public void SelfRunAsksMarksAndFinishes()
        {
            MainWindow mw = TestUtil.NewMainWindow("Ann");
            try
            {
                mw.updateKotH(TestUtil.MakeKotH());
                Assert.Null(mw.selfRun());
                KotHInProgress kip = mw.KotHInProgress;
                ChatBox box = mw.AnswerWindows.getChatWithTabTitle("Ann");
                // The tab's Answerer is the first participant object itself.
                Assert.Same(kip.Participants[0], box.Answerer);
                Assert.Contains("You have chosen to run", box.getChatText());

                mw.askQuestion();
                Assert.Equal(KotHInProgress.States.AskingQuestion, kip.State);
                // This line, which starts with two slashes, is not taken as an answer, so the
                // question stays open.
                mw.chatTextEntered(box, "// a note about paris");
                Assert.Equal(KotHInProgress.States.AskingQuestion, kip.State);
                // A right answer from the only participant ends the question at once and scores 1.
                mw.chatTextEntered(box, "paris");
                Assert.Equal(KotHInProgress.States.BetweenQuestions, kip.State);
                Assert.Equal(1, kip.Participants[0].KothResults.CurrentScore);
                Assert.Contains("+1 points to Ann", box.getChatText());

                // Typing next in the tab asks the following question, index 1.
                mw.chatTextEntered(box, "next");
                Assert.Equal(1, kip.CurrentQuestionIndex);
                mw.chatTextEntered(box, "red");
                // Red adds a second point, and ending time on this last question finishes the
                // KotH.
                mw.endTime();
                Assert.Equal(2, kip.Participants[0].KothResults.CurrentScore);
                Assert.Contains("You have completed this KotH!", box.getChatText());
            }
            finally
            {
                TestUtil.Close(mw);
            }
        }
    
        [Fact]
        public void ClockRunsOutAndCancelledQuestionLeavesNoMarks()
        {
            MainWindow mw = TestUtil.NewMainWindow("Ann");
            try
            {
                KotH k = TestUtil.MakeKotH();
                // A one-second clock on question 0; the wait allows up to 5000 ms for it to run
                // out, and the question is then marked with 0 points.
                k.Questions[0].Properties.Time = 1;
                mw.updateKotH(k);
                mw.selfRun();
                KotHInProgress kip = mw.KotHInProgress;
                ChatBox box = mw.AnswerWindows.getChatWithTabTitle("Ann");

                mw.askQuestion();
                TestUtil.WaitFor(() => kip.State == KotHInProgress.States.BetweenQuestions, 5000);
                Assert.Contains("TIME!", box.getChatText());
                Assert.Contains("0 points to Ann", box.getChatText());

                mw.askQuestion();
                Assert.Equal(1, kip.CurrentQuestionIndex);
                mw.chatTextEntered(box, "red");
                // The amount is in milliseconds, as -5000 is announced as 5 seconds subtracted.
                mw.addTime(-5000);
                Assert.Contains("5 seconds have been subtracted from the clock!", box.getChatText());
                // Cancelling returns to between questions, marks question 1 as not asked and keeps
                // the selection on it, so the next askQuestion repeats it.
                mw.cancelQuestion();
                Assert.Equal(KotHInProgress.States.BetweenQuestions, kip.State);
                Assert.False(kip.Koth.Questions[1].Properties.BeenAsked);
                Assert.Equal(1, mw.AskQuestionsComboBox.SelectedIndex);

                mw.askQuestion();
                mw.chatTextEntered(box, "blue");
                mw.endTime();
                // Only the repeated round counts: blue fills slot 1, and slot 0 stays 0 although
                // red was typed before the cancel.
                Assert.Equal(1, kip.Participants[0].KothResults.CurrentScore);
                Assert.Equal(1, kip.Participants[0].KothResults.QuestionResults[1].Scores[1]);
                Assert.Equal(0, kip.Participants[0].KothResults.QuestionResults[1].Scores[0]);
            }
            finally
            {
                TestUtil.Close(mw);
            }
        }

        [Fact]
        public void ChatLogOfTheKotHWindowIsSaved()
        {
            MainWindow mw = TestUtil.NewMainWindow("Ann");
            try
            {
                mw.updateKotH(TestUtil.MakeKotH());
                mw.selfRun();
                mw.chatTextEntered(mw.AnswerWindows.getChatWithTabTitle("Ann"), "hello log");
                string file = System.IO.Path.GetTempFileName();
                // Writes the answer windows' log to a temporary file; the log holds the window
                // title and the typed line.
                mw.saveChatLog(mw.AnswerWindows, file);
                string log = System.IO.File.ReadAllText(file);
                Assert.Contains("Ann's Answer Window", log);
                Assert.Contains("hello log", log);
            }
            finally
            {
                TestUtil.Close(mw);
            }
        }
    }
}
