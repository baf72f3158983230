/*
 * Drives several main windows on one machine through a directly hosted lobby: hosting, joining,
 * chat, renames, refusals, leaving and a repeated message. Each test hosts first on the port
 * chosen by NetworkTest, so the host is always first in every people list. Network steps finish
 * asynchronously, so checks on other windows wait through TestUtil.WaitFor. Refusals show up
 * either in a window's lobby text or in the shared told list, where each entry is prefixed with
 * the window's starting name.
 */
using System.Collections.Generic;
using System.Linq;
using KotHBot;
using Xunit;

namespace KotHBot.Tests
{
    public class LobbyTests : NetworkTest
    {

        /// <summary>
        /// A null result from hostLobby means success; the end of the refusal test expects a
        /// non-null result when the port is already in use.
        /// </summary>
        private MainWindow host(string name, string password)
        {
            MainWindow h = start(name);
            Assert.Null(h.hostLobby(port, password));
            return h;
        }

        [Fact]
        public void HostAndJoinListEveryone()
        {
            MainWindow h = host("Hank", null);
            Assert.Equal(MainWindow.HostStatus.Server, h.Host);
            Assert.Equal(new[] { "Hank" }, TestUtil.People(h.LobbyWindow));
            MainWindow a = join("Ann");
            MainWindow b = join("Bob");
            Assert.Equal(MainWindow.HostStatus.Client, a.Host);
            // Waits until both the joiner and the host list all three people, then checks the
            // order, which follows arrival: host, then Ann, then Bob.
            TestUtil.WaitFor(() => TestUtil.People(a.LobbyWindow).Length == 3 && TestUtil.People(h.LobbyWindow).Length == 3);
            Assert.Equal(new[] { "Hank", "Ann", "Bob" }, TestUtil.People(a.LobbyWindow));
            Assert.Equal(new[] { "Hank", "Ann", "Bob" }, TestUtil.People(b.LobbyWindow));
            Assert.Contains("*** Bob has entered the room ***", TestUtil.LobbyText(a));
            Assert.Equal(port, InitSettings.GetSingle().LastPortUsed);
            Assert.Equal("127.0.0.1", InitSettings.GetSingle().LastIPUsed);
        }

        [Fact]
        public void LobbyChatMeAndNickReachEveryone()
        {
            MainWindow h = host("Hank", null);
            MainWindow a = join("Ann");
            MainWindow b = join("Bob");
            // Only Ann's local field changes, yet her message still arrives as Ann, so others see
            // the name the lobby holds rather than UserName.
            a.UserName = "Bob";
            a.chatTextEntered(a.LobbyWindow.ChatBoxes[0], "hello all");
            TestUtil.WaitFor(() => TestUtil.LobbyText(b).Contains("<Ann> hello all") && TestUtil.LobbyText(h).Contains("<Ann> hello all"));
            h.chatTextEntered(h.LobbyWindow.ChatBoxes[0], "/me waves");
            TestUtil.WaitFor(() => TestUtil.LobbyText(a).Contains("*** Hank waves ***") && TestUtil.LobbyText(b).Contains("*** Hank waves ***"));

            // A nick that is already in use is refused with a message to the asker only; a free
            // nick replaces Bob in every list, and b's own UserName follows once confirmed.
            b.chatTextEntered(b.LobbyWindow.ChatBoxes[0], "/nick Ann");
            TestUtil.WaitFor(() => TestUtil.LobbyText(b).Contains("The name Ann is already taken"));
            b.chatTextEntered(b.LobbyWindow.ChatBoxes[0], "/nick Bobby");
            TestUtil.WaitFor(() => TestUtil.People(a.LobbyWindow).Contains("Bobby") && TestUtil.People(h.LobbyWindow).Contains("Bobby"));
            Assert.DoesNotContain("Bob", TestUtil.People(a.LobbyWindow));
            TestUtil.WaitFor(() => b.UserName == "Bobby");
            b.chatTextEntered(b.LobbyWindow.ChatBoxes[0], "renamed");
            TestUtil.WaitFor(() => TestUtil.LobbyText(a).Contains("<Bobby> renamed"));
        }

        [Fact]
        public void TakenNameWrongPasswordAndNothingListeningAreRefused()
        {
            MainWindow h = host("Hank", "pw");
            // A second Hank whose password callback answers wrongly still connects; the name clash
            // is reported first, and the password fails only after the /nick retry.
            MainWindow a = start("Hank");
            a.AskPassword = delegate(bool lobby) { return "wrong"; };
            Assert.Null(a.connectToLobby("127.0.0.1", port));
            TestUtil.WaitFor(() => TestUtil.LobbyText(a).Contains("The name Hank is already taken"));
            a.chatTextEntered(a.LobbyWindow.ChatBoxes[0], "/nick Ann");
            TestUtil.WaitFor(() => told.Contains("Hank: The password is not correct."));
            Assert.Equal(MainWindow.HostStatus.Selfrun, a.Host);
            Assert.Equal(new[] { "Hank" }, TestUtil.People(h.LobbyWindow));

            a.AskPassword = delegate(bool lobby) { return "pw"; };
            // Reconnecting keeps the nick chosen earlier, so the list shows Ann rather than a
            // second Hank.
            Assert.Null(a.connectToLobby("127.0.0.1", port));
            TestUtil.WaitFor(() => a.LobbyClient.Joined);
            Assert.Equal(new[] { "Hank", "Ann" }, TestUtil.People(a.LobbyWindow));

            // Connecting where nothing listens and hosting on a port already taken both return a
            // non-null error.
            Assert.NotNull(start("Bob").connectToLobby("127.0.0.1", TestUtil.FreePort()));
            Assert.NotNull(start("Cy").hostLobby(port, null));
        }

        [Fact]
        public void LeavingClosingAndPasswordChange()
        {
            MainWindow h = host("Hank", null);
            MainWindow a = join("Ann");
            MainWindow b = join("Bob");
            a.LobbyWindow.ConfirmExit = false;
            a.LobbyWindow.Close();
            Assert.Equal(MainWindow.HostStatus.Selfrun, a.Host);
            TestUtil.WaitFor(() => TestUtil.LobbyText(b).Contains("*** Ann has left the room ***"));
            Assert.Equal(new[] { "Hank", "Bob" }, TestUtil.People(h.LobbyWindow));
            Assert.Equal(new[] { "Hank", "Bob" }, TestUtil.People(b.LobbyWindow));

            // The client is asked for the new password through AskPassword; the asked flag proves
            // the callback ran.
            h.changeLobbyPassword("secret");
            bool asked = false;
            a.AskPassword = delegate(bool lobby) { asked = true; return "secret"; };
            Assert.Null(a.connectToLobby("127.0.0.1", port));
            TestUtil.WaitFor(() => a.LobbyClient.Joined);
            Assert.True(asked);

            // Bob's connection drops without a word: the host treats it as leaving.
            ((ALAZ.SystemEx.NetEx.SocketsEx.ISocketConnection)typeof(KotHBot.LocalRunClientServer.LobbyClient).GetField("connection", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(b.LobbyClient)).BeginDisconnect();
            TestUtil.WaitFor(() => TestUtil.People(h.LobbyWindow).Length == 2);

            h.LobbyWindow.ConfirmExit = false;
            h.LobbyWindow.Close();
            Assert.Equal(MainWindow.HostStatus.Selfrun, h.Host);
            // Closing the host's window notifies each client through Tell and leaves it running
            // alone with no lobby window; Cy then fails because nothing listens.
            TestUtil.WaitFor(() => told.Contains("Ann: The host has closed the lobby."));
            Assert.Equal(MainWindow.HostStatus.Selfrun, a.Host);
            Assert.Null(a.LobbyWindow);
            Assert.NotNull(start("Cy").connectToLobby("127.0.0.1", port));
        }

        [Fact]
        public void ResentMessageIsActedOnOnce()
        {
            MainWindow h = host("Hank", null);
            MainWindow a = join("Ann");
            // Ann is index 1 on the host's side; the same Message, with a single Number, goes to
            // her twice.
            Person ann = h.LobbyServer.People[1];
            Message m = new Message(Message.Types.PersonEnteringChat, "Zed");
            m.Number = Message.NextCount;
            ann.sendMessage(m);
            ann.sendMessage(m);
            // Ann's later chat reaching the host, plus a short pump, gives both copies time to be
            // handled before checking that Zed was added and announced once.
            a.chatTextEntered(a.LobbyWindow.ChatBoxes[0], "after");
            TestUtil.WaitFor(() => TestUtil.LobbyText(h).Contains("<Ann> after"));
            TestUtil.Pump(200);
            Assert.Single(TestUtil.People(a.LobbyWindow).Where(n => n == "Zed"));
            Assert.Single(TestUtil.LobbyText(a).Split('\n').Where(l => l.Contains("Zed has entered")));
        }
    }
}
