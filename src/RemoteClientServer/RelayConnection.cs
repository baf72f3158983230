using System.Collections.Generic;
using ALAZ.SystemEx.NetEx.SocketsEx;
using KotHBot.LocalRunClientServer;

namespace KotHBot.RemoteClientServer
{
    /// <summary>
    /// The host's link to a remote relay server: registers the lobby under the host's name, and
    /// carries each participant's messages (MessageFromPerson in, MessageToPerson and
    /// MessageToEveryone out), so the host's lobby and KotH code runs as it does directly.
    /// </summary>
    public class RelayHost : IMessageHandler
    {
        private MainWindow mainWindow;
        private LobbyServer lobby;
        private ISocketConnection relay;
        private Dictionary<string, RelayConnection> connections;
        private bool closing;

        public RelayHost(MainWindow mw, LobbyServer lobbyServer)
        {
            mainWindow = mw;
            lobby = lobbyServer;
            connections = new Dictionary<string, RelayConnection>();
        }

        /// <summary>
        /// Connects and asks the relay to register the host; throws when nothing answers there.
        /// </summary>
        public void connect(string ip, int port, string password)
        {
            relay = SocketClient.Connect(ip, port, new NetworkService(mainWindow, this));
            send(new Message(Message.Types.UsernamePassword, new UsernamePassword(lobby.HostPerson.Name, null, password)));
        }

        /// <summary>
        /// Sends to the relay itself.
        /// </summary>
        public void send(Message m)
        {
            relay.BeginSend(Util.getMessageAsBytes(m));
        }

        public void close()
        {
            closing = true;
            relay.BeginDisconnect();
        }

        public void forget(string name)
        {
            connections.Remove(name);
        }

        public void received(ISocketConnection connection, Message m)
        {
            switch (m.Type)
            {
                case Message.Types.HostNameOK:
                    mainWindow.relayHostRegistered();
                    break;
                case Message.Types.HostNameBad:
                    closing = true;
                    mainWindow.relayHostRefused();
                    break;
                case Message.Types.MessageFromPerson:
                    MessageWithPerson mp = (MessageWithPerson)m.Object;
                    RelayConnection c;
                    if (!connections.TryGetValue(mp.person, out c))
                    {
                        c = new RelayConnection(this, mp.person);
                        connections[mp.person] = c;
                    }
                    lobby.received(c, mp.message);
                    break;
            }
        }

        public void disconnected(ISocketConnection connection)
        {
            if (!closing)
            {
                mainWindow.lobbyEnded("The connection to the remote server was lost.");
            }
        }
    }

    /// <summary>
    /// One participant as the host sees it through the relay: what is sent to it goes to the relay
    /// wrapped in MessageToPerson.
    /// </summary>
    public class RelayConnection : ISocketConnection
    {
        private RelayHost relayHost;
        private string name;
        private object userData;

        public RelayConnection(RelayHost host, string personName)
        {
            relayHost = host;
            name = personName;
        }

        public void BeginSend(byte[] buffer)
        {
            relayHost.send(new Message(Message.Types.MessageToPerson, new MessageWithPerson(Util.getBytesAsMessage(buffer), name)));
        }

        /// <summary>
        /// The relay drops the participant itself; the host only forgets this link.
        /// </summary>
        public void BeginDisconnect()
        {
            relayHost.forget(name);
        }

        public object UserData
        {
            get { return userData; }
            set { userData = value; }
        }
    }
}
