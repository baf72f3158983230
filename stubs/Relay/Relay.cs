/*
 * STAND-IN for the remote relay server (a separate game server that is not rebuilt here). It does
 * only what the program needs of it: hosts register under their name with an optional lobby
 * password; a participant's first message gets the list of hosts; a participant joins a host by
 * name and password; from then on it carries messages between each host and its participants
 * (MessageFromPerson, MessageToPerson, MessageToEveryone), tells a host when one of its
 * participants drops (ILeftChat), and kicks a host's participants when the host leaves.
 * Start: mono Relay.exe PORT
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ALAZ.SystemEx.NetEx.SocketsEx;
using KotHBot;

namespace KotHBotRelay
{
    public class Relay : ISocketService
    {
        /// <summary>
        /// A registered host and its participants by name.
        /// </summary>
        private class HostEntry
        {
            public ISocketConnection connection;
            public string name, password;
            public Dictionary<string, ISocketConnection> participants = new Dictionary<string, ISocketConnection>();
            public bool kothRunning;
        }

        /// <summary>
        /// What a connection is: a host, or a participant with its name and, once joined, its host.
        /// </summary>
        private class Peer
        {
            public HostEntry host;
            public string name;
            public bool isHost;
        }

        private SocketServer server;
        private Dictionary<string, HostEntry> hosts = new Dictionary<string, HostEntry>();
        private object relayLock = new object();

        public void start(int port)
        {
            server = new SocketServer(this);
            server.Start(port);
        }

        public void stop()
        {
            server.Stop();
        }

        public static void Main(string[] args)
        {
            Relay relay = new Relay();
            relay.start(args.Length > 0 ? int.Parse(args[0]) : 13370);
            Console.WriteLine("Relay listening on port " + (args.Length > 0 ? args[0] : "13370"));
            Thread.Sleep(Timeout.Infinite);
        }

        private static void send(ISocketConnection c, Message m)
        {
            c.BeginSend(Util.getMessageAsBytes(m));
        }

        private List<HostInfo> hostList()
        {
            List<HostInfo> list = new List<HostInfo>();
            foreach (HostEntry h in hosts.Values)
            {
                list.Add(new HostInfo(h.name, h.participants.Count + 1, h.kothRunning ? h.participants.Count : -1, h.password != null,
                    h.kothRunning ? "Running a KotH" : "Chatting"));
            }
            return list;
        }

        public void OnConnected(ISocketConnection connection)
        {
            connection.UserData = new Peer();
        }

        public void OnReceived(ISocketConnection connection, byte[] buffer)
        {
            Message m = Util.getBytesAsMessage(buffer);
            lock (relayLock)
            {
                Peer peer = (Peer)connection.UserData;
                if (peer.isHost)
                {
                    fromHost(peer.host, m);
                }
                else if (peer.host != null)
                {
                    send(peer.host.connection, new Message(Message.Types.MessageFromPerson, new MessageWithPerson(m, peer.name)));
                }
                else if (m.Type == Message.Types.UsernameFromClient || m.Type == Message.Types.IAmClient)
                {
                    send(connection, new Message(Message.Types.ListOfHosts, hostList()));
                }
                else if (m.Type == Message.Types.UsernamePassword)
                {
                    join(connection, peer, (UsernamePassword)m.Object);
                }
            }
        }

        private void join(ISocketConnection connection, Peer peer, UsernamePassword up)
        {
            if (up.hostsName == null)
            {
                if (hosts.ContainsKey(up.myName))
                {
                    send(connection, new Message(Message.Types.HostNameBad));
                    return;
                }
                HostEntry h = new HostEntry();
                h.connection = connection;
                h.name = up.myName;
                h.password = up.password;
                hosts[h.name] = h;
                peer.isHost = true;
                peer.host = h;
                send(connection, new Message(Message.Types.HostNameOK));
                return;
            }
            HostEntry host;
            if (!hosts.TryGetValue(up.hostsName, out host))
            {
                send(connection, new Message(Message.Types.HostNameBad));
            }
            else if (host.password != null && !host.password.Equals(up.password))
            {
                send(connection, new Message(Message.Types.PasswordBad));
            }
            else if (host.participants.ContainsKey(up.myName) || host.name.Equals(up.myName))
            {
                send(connection, new Message(Message.Types.UsernameBad, up.myName));
            }
            else
            {
                peer.name = up.myName;
                peer.host = host;
                host.participants[up.myName] = connection;
                send(connection, new Message(Message.Types.HostNameOK));
                send(host.connection, new Message(Message.Types.MessageFromPerson,
                    new MessageWithPerson(new Message(Message.Types.UsernameFromClient, up.myName), up.myName)));
            }
        }

        private void fromHost(HostEntry host, Message m)
        {
            switch (m.Type)
            {
                case Message.Types.PasswordChanged:
                    host.password = (string)m.Object;
                    break;
                case Message.Types.MessageToEveryone:
                    foreach (ISocketConnection c in host.participants.Values)
                    {
                        send(c, (Message)m.Object);
                    }
                    break;
                case Message.Types.MessageToPerson:
                    MessageWithPerson mp = (MessageWithPerson)m.Object;
                    ISocketConnection to;
                    if (mp.message.Type == Message.Types.NewKothInProgress)
                    {
                        host.kothRunning = true;
                    }
                    else if (mp.message.Type == Message.Types.AbortKothInProgress)
                    {
                        host.kothRunning = false;
                    }
                    if (host.participants.TryGetValue(mp.person, out to))
                    {
                        send(to, mp.message);
                    }
                    break;
            }
        }

        public void OnDisconnected(ISocketConnection connection)
        {
            lock (relayLock)
            {
                Peer peer = (Peer)connection.UserData;
                if (peer == null || peer.host == null)
                {
                    return;
                }
                if (peer.isHost)
                {
                    hosts.Remove(peer.host.name);
                    foreach (ISocketConnection c in new List<ISocketConnection>(peer.host.participants.Values))
                    {
                        send(c, new Message(Message.Types.KickYourself));
                        c.BeginDisconnect();
                    }
                }
                else if (peer.host.participants.Remove(peer.name))
                {
                    send(peer.host.connection, new Message(Message.Types.MessageFromPerson,
                        new MessageWithPerson(new Message(Message.Types.ILeftChat), peer.name)));
                }
            }
        }
    }
}
