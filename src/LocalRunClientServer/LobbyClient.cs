/*
 * A participant connects, sends its name, answers a password request if one comes, and counts as
 * joined once the host's full list of people arrives. From then on, important outgoing messages
 * are numbered through AckSystem and resent until acknowledged. Incoming numbered messages are
 * acknowledged and filtered for repeats with MessagesReceived. Lobby chat, arrivals, departures
 * and renames update the lobby window, while KotH traffic goes to MainWindow.clientReceived. The
 * leaving flag, set by leave, makes received and disconnected ignore everything that follows.
 */
using System.Collections.Generic;
using ALAZ.SystemEx.NetEx.SocketsEx;

namespace KotHBot.LocalRunClientServer
{
    /// <summary>
    /// A participant's side of a lobby: sends its name (and the lobby password when asked), keeps
    /// the people list, shows lobby chat, and sends and acknowledges the important messages. KotH
    /// messages from the host are handed to the main window.
    /// </summary>
    public class LobbyClient : IMessageHandler
    {
        private MainWindow mainWindow;
        private ISocketConnection connection;
        private AckSystem acks;
        private MessagesReceived messagesReceived;
        /// <summary>
        /// Stays false until ListOfAllChatters arrives. It decides whether outgoing messages are
        /// numbered and whether leave announces ILeftChat.
        /// </summary>
        private bool joined;
        /// <summary>
        /// Once set, nothing more from the host is handled and the coming disconnect is not
        /// reported.
        /// </summary>
        private bool leaving;
        /// <summary>
        /// Changes after joining only when a PersonEnteringChat rename names it as the old name.
        /// </summary>
        private string name;

        public LobbyClient(MainWindow mw, string myName)
        {
            mainWindow = mw;
            name = myName;
            acks = new AckSystem();
            messagesReceived = new MessagesReceived();
        }

        /// <summary>
        /// Connects and sends the name; throws when nothing answers at that address.
        /// </summary>
        public void connect(string ip, int port)
        {
            // NetworkService hands this client's callbacks to the main window's thread. The name
            // goes out at once, because the host treats the connection as a newcomer until a name
            // arrives.
            connection = SocketClient.Connect(ip, port, new NetworkService(mainWindow, this));
            send(new Message(Message.Types.UsernameFromClient, name));
        }

        public string Name
        {
            get { return name; }
        }

        public bool Joined
        {
            get { return joined; }
        }

        /// <summary>
        /// Sends to the host; once joined, an important message is numbered and resent until it
        /// is acknowledged.
        /// </summary>
        public void send(Message m)
        {
            // Before joining, messages go out unnumbered. The host routes a non-member's messages
            // to its newcomer handling, which sends no acknowledgement, so a tracked message would
            // never be cleared. Acknowledgements themselves are never tracked.
            if (joined && Util.isImportantMessage(m.Type) && m.Type != Message.Types.Acknowledgement)
            {
                m.Number = Message.NextCount;
                acks.addAck(m, connection);
                acks.startTimer(m);
            }
            connection.BeginSend(Util.getMessageAsBytes(m));
        }

        /// <summary>
        /// /nick: a new name before joining, or a rename once in.
        /// </summary>
        public void changeName(string newName)
        {
            // Once joined, the local name is left unchanged here. It changes only when the host's
            // rename broadcast comes back; a taken name brings UsernameBad instead.
            if (joined)
            {
                send(new Message(Message.Types.UsernameFromClient, new ChangeUsername(name, newName)));
            }
            else
            {
                // Before joining (for instance after UsernameBad), the new name is simply sent
                // again as a fresh join attempt.
                name = newName;
                mainWindow.UserName = newName;
                send(new Message(Message.Types.UsernameFromClient, newName));
            }
        }

        /// <summary>
        /// Tells the host this participant leaves, and disconnects.
        /// </summary>
        public void leave()
        {
            // Set first, so the disconnect this causes and anything still queued from the host are
            // ignored rather than reported as a lost connection.
            leaving = true;
            if (joined)
            {
                // Sent directly and unnumbered, because the connection closes right after and no
                // acknowledgement could be waited for.
                connection.BeginSend(Util.getMessageAsBytes(new Message(Message.Types.ILeftChat)));
            }
            connection.BeginDisconnect();
        }

        private void showEnteredOrLeft(string who, ChatMessage.EnumSpecialMessages special)
        {
            ChatMessage cm = new ChatMessage(who, "", true);
            cm.Special = special;
            mainWindow.showInLobby(cm);
        }

        public void received(ISocketConnection c, Message m)
        {
            if (leaving)
            {
                return;
            }
            // An acknowledgement clears the pending copy of one of this client's numbered
            // messages.
            if (m.Type == Message.Types.Acknowledgement)
            {
                acks.ackReceived((int)m.Object);
                return;
            }
            // A Number of -1 marks an unnumbered message. A numbered one is acknowledged even when
            // it repeats, since a repeat means the host missed the earlier acknowledgement. Only
            // the first copy goes on to be handled.
            if (m.Number != -1)
            {
                connection.BeginSend(Util.getMessageAsBytes(new Message(Message.Types.Acknowledgement, m.Number)));
                if (messagesReceived.hasReceived(m.Number))
                {
                    return;
                }
                messagesReceived.addReceived(m.Number);
            }
            switch (m.Type)
            {
                case Message.Types.UsernameBad:
                    mainWindow.showBotMessageInLobby("The name " + m.Object + " is already taken here. Type /nick NEWNAME to choose another.");
                    break;
                case Message.Types.PasswordNeeded:
                    // A null password (the dialog was dismissed) ends the lobby without a message.
                    string password = mainWindow.AskPassword(false);
                    if (password == null)
                    {
                        mainWindow.lobbyEnded(null);
                    }
                    else
                    {
                        send(new Message(Message.Types.UsernamePassword, new UsernamePassword(name, null, password)));
                    }
                    break;
                case Message.Types.PasswordBad:
                    mainWindow.lobbyEnded("The password is not correct.");
                    break;
                case Message.Types.ListOfAllChatters:
                    // The list's first name is the host's, because the host keeps itself first,
                    // and the list also contains this participant's own name. Receipt is confirmed
                    // with ListOfAllChattersReceived.
                    joined = true;
                    List<string> names = (List<string>)m.Object;
                    mainWindow.LobbyWindow.ChatBoxes[0].Host = new Person(names[0], true);
                    foreach (string n in names)
                    {
                        mainWindow.LobbyWindow.addPersonToLobby(new Person(n));
                    }
                    mainWindow.UserName = name;
                    mainWindow.showBotMessageInLobby("You have joined " + names[0] + "'s lobby as " + name + ".");
                    send(new Message(Message.Types.ListOfAllChattersReceived));
                    break;
                case Message.Types.PersonEnteringChat:
                    // The object is a plain name for an arrival, or a ChangeUsername for a rename.
                    ChangeUsername cu = m.Object as ChangeUsername;
                    if (cu == null)
                    {
                        mainWindow.LobbyWindow.addPersonToLobby(new Person((string)m.Object));
                        showEnteredOrLeft((string)m.Object, ChatMessage.EnumSpecialMessages.EnteredRoom);
                        break;
                    }
                    mainWindow.LobbyWindow.removePersonFromLobby(new Person(cu.oldname));
                    mainWindow.LobbyWindow.addPersonToLobby(new Person(cu.newname));
                    // The host broadcasts a rename to everyone, the renamer included, so this is
                    // where an accepted /nick takes effect locally.
                    if (cu.oldname.Equals(name))
                    {
                        name = cu.newname;
                        mainWindow.UserName = name;
                    }
                    mainWindow.showBotMessageInLobby(cu.oldname + " is now known as " + cu.newname);
                    mainWindow.personRenamed(cu.oldname, cu.newname);
                    break;
                case Message.Types.PersonLeavingChat:
                    mainWindow.LobbyWindow.removePersonFromLobby(new Person((string)m.Object));
                    showEnteredOrLeft((string)m.Object, ChatMessage.EnumSpecialMessages.LeftRoom);
                    break;
                case Message.Types.ListOfHosts:
                    mainWindow.hostsListed((List<HostInfo>)m.Object, connection);
                    break;
                case Message.Types.HostNameBad:
                    mainWindow.lobbyEnded("That host is not on the remote server any more.");
                    break;
                case Message.Types.KickYourself:
                    mainWindow.lobbyEnded("The host has closed the lobby.");
                    break;
                case Message.Types.ChatMessage:
                    // Lobby chat is shown in the lobby. Other chat belongs to the KotH and goes to
                    // the main window, like every type not handled above.
                    if (((ChatMessage)m.Object).IsLobbyMessage)
                    {
                        mainWindow.showInLobby((ChatMessage)m.Object);
                    }
                    else
                    {
                        mainWindow.clientReceived(m);
                    }
                    break;
                default:
                    mainWindow.clientReceived(m);
                    break;
            }
        }

        public void disconnected(ISocketConnection c)
        {
            // After leave this callback is expected and stays silent.
            if (!leaving)
            {
                mainWindow.lobbyEnded("The connection to the host was lost.");
            }
        }
    }
}
