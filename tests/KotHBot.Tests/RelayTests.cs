/*
 * Runs the lobby and KotH flows through a Relay on the test port, so hosts and participants all
 * connect to the relay rather than to each other. A host registers by name with hostThroughRelay.
 * A participant picks a host from a ListOfHostsDialog through the ChooseHost callback, which
 * returns the host name and the password. The tests cover the host list and its refresh, refused
 * names and passwords, a vanished host, chat, a full question round with mark changes, a late
 * joiner, leaving and the host closing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using KotHBot;
using KotHBot.Dialogs;
using KotHBotRelay;
using Xunit;

namespace KotHBot.Tests
{
    public class RelayTests : NetworkTest
    {
        private readonly Relay relay = new Relay();

        public RelayTests()
        {
            relay.start(port);
        }

        public override void Dispose()
        {
            // Windows are closed before the relay stops.
            base.Dispose();
            relay.stop();
        }

        private MainWindow host(string name, string password)
        {
            MainWindow h = start(name);
            // A null return only means the request went out; registration completes later, when
            // the window's status turns to Server.
            Assert.Null(h.hostThroughRelay("127.0.0.1", port, password));
            TestUtil.WaitFor(() => h.Host == MainWindow.HostStatus.Server);
            return h;
        }

        private MainWindow connect(string name, string hostName, string password)
        {
            MainWindow c = start(name);
            // Answers the host dialog without showing it, returning the host name first and the
            // password second.
            c.ChooseHost = delegate(ListOfHostsDialog d) { return new[] { hostName, password }; };
            Assert.Null(c.connectToLobby("127.0.0.1", port));
            return c;
        }

        private MainWindow join(string name, string hostName, string password)
        {
            MainWindow c = connect(name, hostName, password);
            TestUtil.WaitFor(() => c.LobbyClient != null && c.LobbyClient.Joined);
            return c;
        }

        private static string[] rows(ListOfHostsDialog d)
        {
            // Reads the dialog's private list through reflection and flattens each row into its
            // column texts joined by a bar.
            ListView list = (ListView)typeof(ListOfHostsDialog).GetField("hostListView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d);
            return list.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
        }

        [Fact]
        public void HostRegistersAndParticipantChoosesFromTheRefreshedList()
        {
            MainWindow h = host("Hank", "pw");
            Assert.Equal(new[] { "Hank" }, TestUtil.People(h.LobbyWindow));
            MainWindow again = start("Hank");
            // A second host under a name already registered is refused by the relay and falls back
            // to running alone.
            Assert.Null(again.hostThroughRelay("127.0.0.1", port, null));
            TestUtil.WaitFor(() => told.Contains("Hank: The host name Hank is already in use on the remote server."));
            Assert.Equal(MainWindow.HostStatus.Selfrun, again.Host);

            string[] first = null, refreshed = null;
            MainWindow a = start("Ann");
            // Runs while the dialog is open: it records the first list, registers Gina as a second
            // host, calls the refresh handler through reflection and waits for two rows, then
            // disposes the dialog and picks Hank.
            a.ChooseHost = delegate(ListOfHostsDialog d)
            {
                first = rows(d);
                d.Show();
                host("Gina", null);
                typeof(ListOfHostsDialog).GetMethod("refreshButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d, new object[] { null, null });
                TestUtil.WaitFor(() => rows(d).Length == 2);
                refreshed = rows(d);
                d.Dispose();
                return new[] { "Hank", "pw" };
            };
            Assert.Null(a.connectToLobby("127.0.0.1", port));
            TestUtil.WaitFor(() => a.LobbyClient.Joined);
            // The fourth column follows the password: Yes for Hank, who hosted with pw, and No for
            // Gina, who hosted without one.
            Assert.Equal(new[] { "Hank|1|N/A|Yes|Chatting" }, first);
            Assert.Contains("Gina|1|N/A|No|Chatting", refreshed);
            Assert.Equal(new[] { "Hank", "Ann" }, TestUtil.People(a.LobbyWindow));
            TestUtil.WaitFor(() => TestUtil.People(h.LobbyWindow).Length == 2);

            // The changed password applies to later joins: Bob's old password is refused and Cy's
            // new one is let in.
            h.changeLobbyPassword("new");
            connect("Bob", "Hank", "pw");
            TestUtil.WaitFor(() => told.Contains("Bob: The password is not correct."));
            join("Cy", "Hank", "new");
        }

        [Fact]
        public void GoneHostAndTakenNameAreReported()
        {
            host("Hank", null);
            // Choosing a host name that the relay does not hold is reported, and the window keeps
            // running alone.
            MainWindow a = connect("Ann", "Nobody", null);
            TestUtil.WaitFor(() => told.Contains("Ann: That host is not on the remote server any more."));
            Assert.Equal(MainWindow.HostStatus.Selfrun, a.Host);
            MainWindow b = connect("Hank", "Hank", null);
            TestUtil.WaitFor(() => TestUtil.LobbyText(b).Contains("The name Hank is already taken"));
        }

        [Fact]
        public void LobbyAndKotHWorkOverTheRelay()
        {
            MainWindow h = host("Hank", null);
            MainWindow a = join("Ann", "Hank", null);
            MainWindow b = join("Bob", "Hank", null);
            a.chatTextEntered(a.LobbyWindow.ChatBoxes[0], "hi via relay");
            TestUtil.WaitFor(() => TestUtil.LobbyText(b).Contains("<Ann> hi via relay"));
            h.chatTextEntered(h.LobbyWindow.ChatBoxes[0], "/me hosts");
            TestUtil.WaitFor(() => TestUtil.LobbyText(a).Contains("*** Hank hosts ***"));
            b.chatTextEntered(b.LobbyWindow.ChatBoxes[0], "/nick Bea");
            TestUtil.WaitFor(() => TestUtil.People(a.LobbyWindow).Contains("Bea"));

            // A full round over the relay: the host asks, Ann's paris scores 1 in her first
            // question result on the host, ending time moves to tallying, and the submitted marks
            // reach Bob's view.
            h.updateKotH(TestUtil.MakeKotH());
            Assert.Null(h.runToLobby());
            TestUtil.WaitFor(() => a.KotHInProgress != null && b.KotHInProgress != null);
            h.askQuestion();
            TestUtil.WaitFor(() => a.KotHInProgress.State == KotHInProgress.States.AskingQuestion);
            a.chatTextEntered(a.AnswerWindows.ChatBoxes[0], "paris");
            TestUtil.WaitFor(() => h.KotHInProgress["Ann"].KothResults.QuestionResults[0].TotalScore == 1);
            h.endTime();
            TestUtil.WaitFor(() => h.KotHInProgress.State == KotHInProgress.States.TallyingAnswers);
            h.submitMarks();
            TestUtil.WaitFor(() => b.KotHInProgress.State == KotHInProgress.States.BetweenQuestions && b.KotHInProgress["Ann"].KothResults.CurrentScore == 1);
            // The mark change is staged first and only sent with commitChanges; Bea's score on
            // Ann's copy shows it arrived.
            h.KotHInProgress.savePendingChange(0, "Bea", 0, 1);
            h.commitChanges();
            TestUtil.WaitFor(() => a.KotHInProgress["Bea"].KothResults.CurrentScore == 1);

            // A participant who joins while the KotH runs receives it and is told in the answer
            // window that they joined late.
            MainWindow c = join("Cy", "Hank", null);
            TestUtil.WaitFor(() => c.KotHInProgress != null);
            Assert.Contains("You have joined late", c.AnswerWindows.ChatBoxes[0].getChatText());
        }

        [Fact]
        public void LeavingAndHostDroppingOverTheRelay()
        {
            MainWindow h = host("Hank", null);
            MainWindow a = join("Ann", "Hank", null);
            MainWindow b = join("Bob", "Hank", null);
            a.LobbyWindow.ConfirmExit = false;
            a.LobbyWindow.Close();
            TestUtil.WaitFor(() => TestUtil.LobbyText(b).Contains("*** Ann has left the room ***"));
            Assert.Equal(new[] { "Hank", "Bob" }, TestUtil.People(h.LobbyWindow));

            h.LobbyWindow.ConfirmExit = false;
            h.LobbyWindow.Close();
            TestUtil.WaitFor(() => told.Contains("Bob: The host has closed the lobby."));
            // The pause gives any second notice time to arrive, so the single match shows the
            // closing is reported only once.
            TestUtil.Pump(300);
            Assert.Single(told.Where(t => t == "Bob: The host has closed the lobby."));
            Assert.Equal(MainWindow.HostStatus.Selfrun, b.Host);
        }
    }
}
