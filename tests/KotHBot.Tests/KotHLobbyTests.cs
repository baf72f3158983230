/*
 * Runs a KotH end to end over the network between one host window and two participant windows, and
 * checks that every window ends up agreeing. The windows come from start and join of NetworkTest
 * on its port. Each test begins with runKotH, which hosts a lobby, joins Ann and Bob, and runs the
 * two-question test KotH. The test then drives the host through asking, answering, ending time,
 * marking, cancelling and editing. Every check on another window sits behind TestUtil.WaitFor,
 * because messages reach the other windows only after the local call returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using KotHBot;
using KotHBot.Dialogs;
using Xunit;

namespace KotHBot.Tests
{
    public class KotHLobbyTests : NetworkTest
    {
        /// <summary>
        /// h is the host and a and b are the participants Ann and Bob. runKotH sets all three.
        /// </summary>
        private MainWindow h, a, b;

        /// <summary>
        /// Hank hosts, Ann and Bob join, and Hank runs the two-question test KotH to the lobby.
        /// </summary>
        private void runKotH()
        {
            h = start("Hank");
            // Both hostLobby and runToLobby are expected to return null here. Any other value
            // fails the set-up.
            Assert.Null(h.hostLobby(port, null));
            a = join("Ann");
            b = join("Bob");
            h.updateKotH(TestUtil.MakeKotH());
            Assert.Null(h.runToLobby());
            // Participants get a KotHInProgress only once the host's run message arrives, so the
            // test waits for both.
            TestUtil.WaitFor(() => a.KotHInProgress != null && b.KotHInProgress != null);
        }

        private static string kothText(MainWindow mw)
        {
            // A participant has a single answer chat box, its own, as the check on a's
            // ChatBoxes[0] being Ann shows.
            return mw.AnswerWindows.ChatBoxes[0].getChatText();
        }

        private static int score(MainWindow mw, string name)
        {
            // The indexer gives null for a name not in the KotH (see the checks on Bob after he
            // leaves). Calling this for such a name throws NullReferenceException.
            return mw.KotHInProgress[name].KothResults.CurrentScore;
        }

        /// <summary>
        /// Asks the chosen question, lets Ann answer, ends the time and waits for tallying.
        /// </summary>
        private void askAndEnd(int index, string annAnswer)
        {
            // The combo box selection decides which question askQuestion sends.
            h.AskQuestionsComboBox.SelectedIndex = index;
            h.askQuestion();
            TestUtil.WaitFor(() => a.KotHInProgress.State == KotHInProgress.States.AskingQuestion && b.KotHInProgress.State == KotHInProgress.States.AskingQuestion);
            // With a null annAnswer, nobody answers before time ends.
            if (annAnswer != null)
            {
                a.chatTextEntered(a.AnswerWindows.ChatBoxes[0], annAnswer);
                // The test waits until the host has Ann's answer, so endTime cannot overtake it.
                TestUtil.WaitFor(() => h.AnswerWindows.getChatWithTabTitle("Ann").getChatText().Contains(annAnswer));
            }
            h.endTime();
            TestUtil.WaitFor(() => h.KotHInProgress.State == KotHInProgress.States.TallyingAnswers);
        }

        private void waitScoresAgree()
        {
            // Every participant's view of both scores must equal the host's.
            TestUtil.WaitFor(() => new[] { a, b }.All(mw => new[] { "Ann", "Bob" }.All(n => score(mw, n) == score(h, n))));
        }

        [Fact]
        public void RunToLobbyOpensKotHWindowsAndFollowsShowLeaderboard()
        {
            runKotH();
            // The host gets one answer chat box per participant, in join order.
            Assert.Equal(new[] { "Ann", "Bob" }, h.AnswerWindows.ChatBoxes.Select(c => c.Answerer.Name).ToArray());
            Assert.Contains("to the lobby", TestUtil.LobbyText(h));
            Assert.Equal("Ann", a.AnswerWindows.ChatBoxes[0].Answerer.Name);
            Assert.Contains("The host has chosen to run Tester's KotH", kothText(a));
            Assert.Equal(MainWindow.HostStatus.Client, a.KotHInProgress.HostStatus);

            // Hiding the leaderboard hides it only on participants; the host keeps seeing its own.
            h.setShowLeaderboard(false);
            TestUtil.WaitFor(() => !a.Controls.Find("leaderboardLabel", true)[0].Visible && !b.Controls.Find("leaderboardLabel", true)[0].Visible);
            Assert.True(h.Controls.Find("leaderboardLabel", true)[0].Visible);
        }

        [Fact]
        public void AskingAnswersNotesAndTimeReachEveryone()
        {
            runKotH();
            // No question is selected here, yet the first question, "Capital of France?", is the
            // one asked.
            h.askQuestion();
            TestUtil.WaitFor(() => a.KotHInProgress.State == KotHInProgress.States.AskingQuestion);
            Assert.Contains("Capital of France?", kothText(a));
            a.chatTextEntered(a.AnswerWindows.ChatBoxes[0], "paris");
            // A line starting with "// " reaches the host's tab but scores nothing. Ann's
            // lower-case "paris" scores 1 against the answer Paris.
            b.chatTextEntered(b.AnswerWindows.ChatBoxes[0], "// paris maybe");
            TestUtil.WaitFor(() => h.AnswerWindows.getChatWithTabTitle("Bob").getChatText().Contains("// paris maybe") && h.AnswerWindows.getChatWithTabTitle("Ann").getChatText().Contains("paris"));
            Assert.Equal(1, h.KotHInProgress["Ann"].KothResults.QuestionResults[0].TotalScore);
            Assert.Equal(0, h.KotHInProgress["Bob"].KothResults.QuestionResults[0].TotalScore);

            h.addTime(5000);
            TestUtil.WaitFor(() => kothText(b).Contains("5 seconds have been added to the clock!"));
            // The host added 5000 ms. More than 30000 ms left means the clock still held over
            // 25000 ms when the message arrived.
            Assert.True(b.KotHInProgress.MillisecondsLeft > 30000);
            h.endTime();
            TestUtil.WaitFor(() => TestUtil.LobbyText(a).Contains("TIME is up for everyone!") && TestUtil.LobbyText(b).Contains("TIME is up for everyone!"));
            Assert.Equal(KotHInProgress.States.TallyingAnswers, h.KotHInProgress.State);
            Assert.Contains("TIME!", kothText(a));
        }

        [Fact]
        public void SubmittedMarksAndCommittedChangesAgreeEverywhere()
        {
            runKotH();
            askAndEnd(0, "paris");
            // Bob gave no answer but is marked 2 points by hand. Ann keeps the 1 point her answer
            // scored automatically, giving 1 and 2 after submitMarks.
            h.KotHInProgress.savePendingNewMark("Bob", 2, 2);
            h.submitMarks();
            TestUtil.WaitFor(() => b.KotHInProgress.State == KotHInProgress.States.BetweenQuestions && a.KotHInProgress.State == KotHInProgress.States.BetweenQuestions);
            Assert.Equal(1, score(h, "Ann"));
            Assert.Equal(2, score(h, "Bob"));
            waitScoresAgree();
            Assert.Contains("The correct answer(s): Paris", kothText(a));
            Assert.Contains("+2 points to Bob", kothText(b));

            askAndEnd(1, "blue");
            h.submitMarks();
            waitScoresAgree();
            h.KotHInProgress.savePendingChange(0, "Ann", 0, 0);
            h.KotHInProgress.savePendingChange(1, "Bob", 0, 1);
            // The commit button counts the two pending changes. After the commit Ann has 1 and Bob
            // has 3.
            Assert.Equal("Commit Changes (2)", commitText(h));
            h.commitChanges();
            Assert.Equal(1, score(h, "Ann"));
            Assert.Equal(3, score(h, "Bob"));
            waitScoresAgree();
            Assert.Contains("has adjusted some scores!", TestUtil.LobbyText(h));
        }

        private static string commitText(MainWindow mw)
        {
            return mw.Controls.Find("commitChangesButton", true)[0].Text;
        }

        [Fact]
        public void CancelledQuestionsLoseTheirMarksEverywhere()
        {
            runKotH();
            askAndEnd(0, "paris");
            h.submitMarks();
            waitScoresAgree();
            h.AskQuestionsComboBox.SelectedIndex = 1;
            h.askQuestion();
            TestUtil.WaitFor(() => a.KotHInProgress.State == KotHInProgress.States.AskingQuestion);
            // Cancelling the question being asked leaves only question 0 among the asked
            // questions.
            h.cancelQuestion();
            TestUtil.WaitFor(() => a.KotHInProgress.State == KotHInProgress.States.BetweenQuestions);
            Assert.Equal(new[] { 0 }, a.KotHInProgress.QuestionsAsked);

            h.AskQuestionsComboBox.SelectedIndex = 0;
            // Cancelling question 0, which was already marked, takes back its marks everywhere.
            // Ann goes from 1 to 0, her results list empties on the host and in Bob's copy, and
            // the question is no longer marked as asked.
            h.cancelQuestion();
            TestUtil.WaitFor(() => score(a, "Ann") == 0 && a.KotHInProgress.QuestionsAsked.Count == 0);
            Assert.Equal(0, score(h, "Ann"));
            Assert.Empty(h.KotHInProgress["Ann"].KothResults.QuestionResults);
            Assert.Empty(b.KotHInProgress["Ann"].KothResults.QuestionResults);
            Assert.False(h.KotHInProgress.Koth.Questions[0].Properties.BeenAsked);
        }

        [Fact]
        public void TiebreakersReachParticipantsAndOrderTheLeaderboard()
        {
            runKotH();
            // The tiebreaker is set on the host's copy and only reaches participants through
            // tiebreakersChanged. With both scores at 0, Bob's tiebreaker of 3 puts him first.
            h.KotHInProgress["Bob"].KothResults.Tiebreaker = 3;
            h.tiebreakersChanged();
            TestUtil.WaitFor(() => a.KotHInProgress["Bob"].KothResults.Tiebreaker == 3);
            Assert.Equal(new[] { "1. Bob", "2. Ann" }, leaderboard(a));
            Assert.Equal(new[] { "1. Bob", "2. Ann" }, leaderboard(h));
            TiebreakerDialog dialog = new TiebreakerDialog(a.KotHInProgress, false);
            // Built from a participant's KotHInProgress with false, the dialog shows its
            // tiebreaker box disabled.
            Assert.False(dialog.Controls.OfType<TextBox>().First().Enabled);
            dialog.Dispose();
        }

        private static string[] leaderboard(MainWindow mw)
        {
            ListView list = (ListView)mw.Controls.Find("leaderboardListView", true)[0];
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void EditingARunningKotHUpdatesParticipants()
        {
            runKotH();
            // The editor is opened before question 0 is asked and closed after it is marked. The
            // edits therefore land on a KotH that has already been run.
            KotHEditor editor = h.openKotHEditor(false);
            askAndEnd(0, "paris");
            h.submitMarks();
            TestUtil.AddQuestion(editor.GetKotH, "Largest ocean?", 30, "Pacific");
            editor.GetKotH.Questions[1].QuestionText = "Two colours of the sky";
            editor.doneClicked = true;
            editor.Close();
            // Adding a question takes the count to 3 in every window, and question 0 stays marked
            // as asked.
            TestUtil.WaitFor(() => a.KotHInProgress.Koth.Questions.Count == 3 && b.KotHInProgress.Koth.Questions.Count == 3);
            Assert.Equal("Two colours of the sky", a.KotHInProgress.Koth.Questions[1].QuestionText);
            Assert.True(h.KotHInProgress.Koth.Questions[0].Properties.BeenAsked);
            Assert.True(a.KotHInProgress.Koth.Questions[0].Properties.BeenAsked);
            Assert.Equal(3, h.AskQuestionsComboBox.Items.Count);
            h.AskQuestionsComboBox.SelectedIndex = 2;
            h.askQuestion();
            TestUtil.WaitFor(() => kothText(a).Contains("Largest ocean?"));
            a.chatTextEntered(a.AnswerWindows.ChatBoxes[0], "pacific");
            // Question 2 is Ann's second answered question, so its score sits at
            // QuestionResults[1]. Results follow the order of answering, not the question's
            // number.
            TestUtil.WaitFor(() => h.KotHInProgress["Ann"].KothResults.QuestionResults[1].TotalScore == 1);

            // In Modify Questions a question added in this run can be removed, an old one not.
            ModifyQuestionsEditor modify = new ModifyQuestionsEditor(h.KotHInProgress.Koth.Defaults, h.KotHInProgress);
            modify.Questions = new List<Question>(h.KotHInProgress.Koth.Questions);
            modify.Questions.Add(new Question(4, 0, h.KotHInProgress.Koth.Defaults));
            modify.Show();
            ListBox list = (ListBox)modify.Controls.Find("questionListBox", true)[0];
            // The list box gets a fourth entry by hand so that index 3, the added question, can be
            // selected.
            list.Items.Add("4");
            Button remove = (Button)modify.Controls.Find("removeButton", true)[0];
            list.SelectedIndex = 3;
            Assert.True(remove.Enabled);
            list.SelectedIndex = 0;
            Assert.False(remove.Enabled);
            modify.Dispose();
        }

        [Fact]
        public void RenamedParticipantIsMarkedAndListedUnderTheNewName()
        {
            runKotH();
            // /nick typed in the lobby renames Bob. His KotH entry, answer tab and leaderboard
            // line then go by Bea.
            b.chatTextEntered(b.LobbyWindow.ChatBoxes[0], "/nick Bea");
            TestUtil.WaitFor(() => a.KotHInProgress["Bea"] != null && b.KotHInProgress["Bea"] != null);
            h.askQuestion();
            TestUtil.WaitFor(() => b.KotHInProgress.State == KotHInProgress.States.AskingQuestion);
            b.chatTextEntered(b.AnswerWindows.ChatBoxes[0], "paris");
            TestUtil.WaitFor(() => h.KotHInProgress["Bea"].KothResults.QuestionResults[0].TotalScore == 1);
            Assert.Contains("paris", h.AnswerWindows.getChatWithTabTitle("Bea").getChatText());
            Assert.Contains("1. Bea", leaderboard(a));
        }

        [Fact]
        public void LeaversAreNotWaitedForAndLateJoinersScoreAsTheHost()
        {
            runKotH();
            askAndEnd(0, "paris");
            // Cy joins after question 0 was tallied but before the marks went out. Cy still
            // receives them: Ann 1, Bob 2, Cy 0.
            MainWindow c = join("Cy");
            TestUtil.WaitFor(() => c.KotHInProgress != null);
            h.KotHInProgress.savePendingNewMark("Bob", 2, 2);
            h.submitMarks();
            TestUtil.WaitFor(() => c.KotHInProgress.State == KotHInProgress.States.BetweenQuestions);
            Assert.Equal(new[] { 1, 2, 0 }, new[] { "Ann", "Bob", "Cy" }.Select(n => score(c, n)).ToArray());

            // Bob closes only his answer windows. He stays connected, as his lobby line shows, and
            // the host keeps him in the KotH. Time can still end for everyone on the next
            // question.
            b.AnswerWindows.ConfirmExit = false;
            b.AnswerWindows.Close();
            b.chatTextEntered(b.LobbyWindow.ChatBoxes[0], "bye");
            TestUtil.WaitFor(() => TestUtil.LobbyText(h).Contains("<Bob> bye"));
            Assert.NotNull(h.KotHInProgress["Bob"]);
            h.AskQuestionsComboBox.SelectedIndex = 1;
            h.askQuestion();
            h.endTime();
            TestUtil.WaitFor(() => h.KotHInProgress.State == KotHInProgress.States.TallyingAnswers);
            TestUtil.WaitFor(() => TestUtil.LobbyText(a).Contains("TIME is up for everyone!"));
        }

        [Fact]
        public void LateJoinersReconnectsAndLeavers()
        {
            runKotH();
            askAndEnd(0, "paris");
            h.submitMarks();
            h.askQuestion();
            TestUtil.WaitFor(() => a.KotHInProgress.State == KotHInProgress.States.AskingQuestion);
            // Some of the question's time runs out before Cy joins. This puts Cy's clock below the
            // full 30 s, inside the range checked below.
            TestUtil.Pump(600);
            MainWindow c = join("Cy");
            TestUtil.WaitFor(() => c.KotHInProgress != null && c.KotHInProgress.State == KotHInProgress.States.AskingQuestion);
            Assert.Contains("You have joined late", kothText(c));
            Assert.InRange(c.KotHInProgress.MillisecondsLeft, 1000, 29999);
            Assert.NotNull(h.AnswerWindows.getChatWithTabTitle("Cy"));
            Assert.True(h.KotHInProgress.isTimeStillGoing(h.KotHInProgress["Cy"]));

            a.LobbyWindow.ConfirmExit = false;
            a.LobbyWindow.Close();
            // Closing Ann's lobby window disconnects her. The host keeps her KotH entry, and when
            // she joins again that same entry becomes her new person, with her score of 1.
            TestUtil.WaitFor(() => h.LobbyServer.People.Count == 3);
            Assert.NotNull(h.KotHInProgress["Ann"]);
            MainWindow a2 = join("Ann");
            TestUtil.WaitFor(() => a2.KotHInProgress != null);
            Assert.Equal(1, score(a2, "Ann"));
            Assert.Same(h.LobbyServer.People[3], h.KotHInProgress["Ann"]);

            b.AnswerWindows.ConfirmExit = false;
            b.AnswerWindows.Close();
            // In this test, closing Bob's answer windows clears his KotH at once. The host and Cy
            // then drop him from theirs.
            Assert.Null(b.KotHInProgress);
            TestUtil.WaitFor(() => h.KotHInProgress["Bob"] == null && c.KotHInProgress["Bob"] == null);
            Assert.Null(h.AnswerWindows.getChatWithTabTitle("Bob"));

            h.AnswerWindows.ConfirmExit = false;
            // Closing the host's answer windows ends the KotH for every participant.
            h.AnswerWindows.Close();
            TestUtil.WaitFor(() => a2.KotHInProgress == null && c.KotHInProgress == null);
            Assert.Contains("The host has ended the KotH.", TestUtil.LobbyText(c));
        }
    }
}
