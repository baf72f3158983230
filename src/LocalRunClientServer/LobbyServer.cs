/*
 * The host keeps people with its own Person at index 0, and HostPerson, sendToAll and close depend
 * on that order. A connection counts as a newcomer until join stores a Person in its UserData and
 * adds it to people; until then receivedFromNewcomer handles the name and password exchange.
 * Numbered messages from joined people are acknowledged and filtered for repeats through one
 * MessagesReceived per Person, while the host's important messages are tracked by AckSystem.
 * Leaving, by ILeftChat or by disconnect, runs personLeft, which acts only once per Person.
 */
using System.Collections.Generic;
using ALAZ.SystemEx.NetEx.SocketsEx;

namespace KotHBot.LocalRunClientServer
{
    /// <summary>
    /// The host's side of a lobby: who is in it (the host first), joining with a free name and the
    /// lobby password, lobby chat, renames and leaving, and acknowledged delivery of the important
    /// messages. KotH messages from participants are handed to the main window.
    /// </summary>
    public class LobbyServer : IMessageHandler
    {
        private MainWindow mainWindow;
        private SocketServer server;
        private List<Person> people;
        /// <summary>
        /// Holds one entry per joined Person, created in join. received indexes it directly, so a
        /// participant in people without an entry would throw.
        /// </summary>
        private Dictionary<Person, MessagesReceived> messagesReceived;
        private AckSystem acks;
        /// <summary>
        /// Null means an open lobby with no password step.
        /// </summary>
        private string password;
        /// <summary>
        /// Stays null unless set through Relay.
        /// </summary>
        private RemoteClientServer.RelayHost relay;

        public LobbyServer(MainWindow mw, Person host, string pass)
        {
            mainWindow = mw;
            people = new List<Person>();
            people.Add(host);
            messagesReceived = new Dictionary<Person, MessagesReceived>();
            acks = new AckSystem();
            password = pass;
        }

        /// <summary>
        /// Listens on the port of this machine; throws when the port cannot be opened.
        /// </summary>
        public void start(int port)
        {
            server = new SocketServer(new NetworkService(mainWindow, this));
            server.Start(port);
        }

        /// <summary>
        /// The relay that carries this lobby, when it is hosted through one.
        /// </summary>
        public RemoteClientServer.RelayHost Relay
        {
            set { relay = value; }
        }

        public List<Person> People
        {
            get { return people; }
        }

        public Person HostPerson
        {
            // Index 0 holds the host from the constructor onward, and close removes only the
            // people after it.
            get { return people[0]; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// Sends to one joined person; an important message is numbered and resent until it is
        /// acknowledged.
        /// </summary>
        public void send(Person p, Message m)
        {
            // Every important message is numbered here. The participant side, by contrast, numbers
            // only once it has joined.
            if (Util.isImportantMessage(m.Type) && m.Type != Message.Types.Acknowledgement)
            {
                m.Number = Message.NextCount;
                acks.addAck(m, p);
                acks.startTimer(m);
            }
            p.sendMessage(m);
        }

        /// <summary>
        /// Sends to every joined person but the host and the one given (who may be null).
        /// </summary>
        public void sendToAll(Message m, Person except)
        {
            // The host goes in at index 0 and the except person is left out. Sending starts at
            // index 1, so the host itself is never sent to. For example, with people [host, A, B]
            // and except A, the list is [host, B] and only B is sent the message.
            List<Person> to = new List<Person>();
            to.Add(HostPerson);
            foreach (Person p in people)
            {
                if (p != HostPerson && p != except)
                {
                    to.Add(p);
                }
            }
            // An important message is numbered once and tracked for the whole list.
            if (Util.isImportantMessage(m.Type))
            {
                m.Number = Message.NextCount;
                acks.addAck(m, to);
                acks.startTimer(m);
            }
            else if (relay != null && except == null)
            {
                // A non-important message meant for everyone goes to the relay as one
                // MessageToEveryone, with no direct sends.
                relay.send(new Message(Message.Types.MessageToEveryone, m));
                return;
            }
            for (int i = 1; i < to.Count; i++)
            {
                to[i].sendMessage(m);
            }
        }

        private bool isNameTaken(string name)
        {
            // The check runs against everyone, the host included.
            return Util.getPersonFromList(people, name) != null;
        }

        /// <summary>
        /// Renames the host everywhere, unless the name is taken.
        /// </summary>
        public bool renameHost(string newName)
        {
            if (isNameTaken(newName))
            {
                return false;
            }
            rename(HostPerson, newName);
            return true;
        }

        private void rename(Person p, string newName)
        {
            // The old name is captured before the Person changes. Its lobby entry is removed while
            // the old name still holds and added back under the new one.
            ChangeUsername cu = new ChangeUsername(p.Name, newName);
            mainWindow.LobbyWindow.removePersonFromLobby(p);
            p.Name = newName;
            mainWindow.LobbyWindow.addPersonToLobby(p);
            mainWindow.showBotMessageInLobby(cu.oldname + " is now known as " + newName);
            mainWindow.personRenamed(cu.oldname, newName);
            // Because except is null, the renamed participant also gets the broadcast, which is
            // how its own client learns the rename took effect.
            sendToAll(new Message(Message.Types.PersonEnteringChat, cu), null);
        }

        /// <summary>
        /// Tells everyone the lobby is closed and stops listening.
        /// </summary>
        public void close()
        {
            // Each participant is sent KickYourself and has its pending acknowledgements dropped
            // before its socket is closed.
            foreach (Person p in new List<Person>(people))
            {
                if (p != HostPerson)
                {
                    p.sendMessage(new Message(Message.Types.KickYourself));
                    acks.personDisconnected(p);
                    p.Socket.BeginDisconnect();
                }
            }
            // Keeps only the host. The disconnected callbacks that follow reach personLeft for
            // people no longer listed and stop there. With only the host present, RemoveRange(1,
            // 0) removes nothing.
            people.RemoveRange(1, people.Count - 1);
            // server is null when start was never called.
            if (server != null)
            {
                server.Stop();
            }
        }

        public void received(ISocketConnection connection, Message m)
        {
            Person p = connection.UserData as Person;
            // A connection whose UserData is null, a name string, or a Person no longer in people
            // is treated as a newcomer.
            if (p == null || !people.Contains(p))
            {
                receivedFromNewcomer(connection, m);
                return;
            }
            if (m.Type == Message.Types.Acknowledgement)
            {
                acks.ackReceived((int)m.Object, p);
                return;
            }
            // Each copy of a numbered message is acknowledged, but only the first is handled.
            if (m.Number != -1)
            {
                p.sendMessage(new Message(Message.Types.Acknowledgement, m.Number));
                if (messagesReceived[p].hasReceived(m.Number))
                {
                    return;
                }
                messagesReceived[p].addReceived(m.Number);
            }
            switch (m.Type)
            {
                case Message.Types.UsernameFromClient:
                    ChangeUsername cu = m.Object as ChangeUsername;
                    // A plain name string from a joined person is ignored; only a ChangeUsername
                    // renames. A taken name gets UsernameBad, sent directly and unnumbered.
                    if (cu != null)
                    {
                        if (isNameTaken(cu.newname))
                        {
                            p.sendMessage(new Message(Message.Types.UsernameBad, cu.newname));
                        }
                        else
                        {
                            rename(p, cu.newname);
                        }
                    }
                    break;
                case Message.Types.ChatMessage:
                    ChatMessage cm = (ChatMessage)m.Object;
                    // Lobby chat is shown on the host and forwarded to every participant except
                    // the sender.
                    if (cm.IsLobbyMessage)
                    {
                        mainWindow.showInLobby(cm);
                        sendToAll(m, p);
                    }
                    else
                    {
                        mainWindow.hostReceived(p, m);
                    }
                    break;
                case Message.Types.ILeftChat:
                    personLeft(p);
                    break;
                default:
                    mainWindow.hostReceived(p, m);
                    break;
            }
        }

        /// <summary>
        /// A connection that has not joined yet: its name, then the lobby password when the lobby
        /// is locked.
        /// </summary>
        private void receivedFromNewcomer(ISocketConnection connection, Message m)
        {
            string name = null;
            // Storing the name string as UserData keeps the connection a newcomer while
            // remembering its name. A disconnect before join therefore finds no Person and does
            // nothing.
            if (m.Type == Message.Types.UsernameFromClient && m.Object is string)
            {
                name = (string)m.Object;
                connection.UserData = name;
                // A free name in a locked lobby gets PasswordNeeded. A taken name falls through to
                // UsernameBad whether or not there is a password. A free name in an open lobby
                // goes straight to join.
                if (!isNameTaken(name) && password != null)
                {
                    connection.BeginSend(Util.getMessageAsBytes(new Message(Message.Types.PasswordNeeded)));
                    return;
                }
            }
            else if (m.Type == Message.Types.UsernamePassword)
            {
                UsernamePassword up = (UsernamePassword)m.Object;
                name = up.myName;
                // The name comes from the UsernamePassword itself. A wrong password closes the
                // connection; a right one still has to pass the name check below.
                if (password != null && !password.Equals(up.password))
                {
                    connection.BeginSend(Util.getMessageAsBytes(new Message(Message.Types.PasswordBad)));
                    connection.BeginDisconnect();
                    return;
                }
            }
            // Any other message type from a newcomer is dropped.
            if (name == null)
            {
                return;
            }
            if (isNameTaken(name))
            {
                connection.BeginSend(Util.getMessageAsBytes(new Message(Message.Types.UsernameBad, name)));
                return;
            }
            join(connection, name);
        }

        /// <summary>
        /// The newcomer joins: one who left a running KotH under this name gets its Person (and
        /// scores) back.
        /// </summary>
        private void join(ISocketConnection connection, string name)
        {
            // A Person from the running KotH with this name is reused so its scores carry over;
            // otherwise a new Person is made.
            Person p = mainWindow.KotHInProgress != null ? mainWindow.KotHInProgress[name] : null;
            if (p == null)
            {
                p = new Person(name);
            }
            p.Socket = connection;
            connection.UserData = p;
            people.Add(p);
            // Must exist before any numbered message from this Person reaches received.
            messagesReceived[p] = new MessagesReceived();
            List<string> names = new List<string>();
            foreach (Person q in people)
            {
                names.Add(q.Name);
            }
            // The list is built after the newcomer is added, so it starts with the host and ends
            // with the newcomer.
            send(p, new Message(Message.Types.ListOfAllChatters, names));
            sendToAll(new Message(Message.Types.PersonEnteringChat, name), p);
            mainWindow.LobbyWindow.addPersonToLobby(p);
            ChatMessage cm = new ChatMessage(name, "", true);
            cm.Special = ChatMessage.EnumSpecialMessages.EnteredRoom;
            mainWindow.showInLobby(cm);
        }

        private void personLeft(Person p)
        {
            // Remove returns false for someone already gone, so ILeftChat followed by the
            // disconnect it causes is handled only once.
            if (!people.Remove(p))
            {
                return;
            }
            // Pending acknowledgements addressed to this Person are dropped before its socket is
            // closed.
            acks.personDisconnected(p);
            p.Socket.BeginDisconnect();
            sendToAll(new Message(Message.Types.PersonLeavingChat, p.Name), null);
            mainWindow.LobbyWindow.removePersonFromLobby(p);
            ChatMessage cm = new ChatMessage(p.Name, "", true);
            cm.Special = ChatMessage.EnumSpecialMessages.LeftRoom;
            mainWindow.showInLobby(cm);
            mainWindow.participantLeft(p);
        }

        public void disconnected(ISocketConnection connection)
        {
            // Newcomers carry a name string or nothing and are skipped here. A Person already
            // removed stops at personLeft's first check.
            Person p = connection.UserData as Person;
            if (p != null)
            {
                personLeft(p);
            }
        }
    }
}
