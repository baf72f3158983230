/*
 * STAND-IN: part of the small replacement for the outside socket library
 * ALAZ.SystemEx.NetEx.SocketsEx; see ISocketConnection.cs.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ALAZ.SystemEx.NetEx.SocketsEx
{
    /// <summary>
    /// Listens on a TCP port and hands every accepted connection to the service.
    /// </summary>
    public class SocketServer
    {
        private readonly ISocketService service;
        private readonly object stateLock = new object();
        private readonly List<SocketConnection> connections = new List<SocketConnection>();
        private TcpListener listener;
        private int port;
        private bool stopped;

        public SocketServer(ISocketService service)
        {
            this.service = service;
        }

        /// <summary>
        /// The port actually listened on (useful after Start(0)).
        /// </summary>
        public int Port
        {
            get { return port; }
        }

        /// <summary>
        /// Listens on all addresses at the port (0 = any free port); throws SocketException when
        /// the port cannot be opened. Connections are accepted on a background thread.
        /// </summary>
        public void Start(int port)
        {
            lock (stateLock)
            {
                TcpListener newListener = new TcpListener(IPAddress.Any, port);
                newListener.Start();
                listener = newListener;
                this.port = ((IPEndPoint)newListener.LocalEndpoint).Port;
            }
            Thread acceptor = new Thread(new ThreadStart(this.acceptLoop));
            acceptor.IsBackground = true;
            acceptor.Name = "SocketsEx accept " + this.port;
            acceptor.Start();
        }

        /// <summary>
        /// Stops listening and disconnects every accepted connection. Safe to call twice.
        /// </summary>
        public void Stop()
        {
            SocketConnection[] open;
            lock (stateLock)
            {
                if (stopped)
                {
                    return;
                }
                stopped = true;
                open = connections.ToArray();
                connections.Clear();
            }
            if (listener != null)
            {
                listener.Stop();
            }
            foreach (SocketConnection connection in open)
            {
                connection.BeginDisconnect();
            }
        }

        private void acceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception ex)
                {
                    if (!stopped)
                    {
                        Console.Error.WriteLine("SocketsEx: accept failed: " + ex);
                    }
                    return;
                }
                SocketConnection connection;
                try
                {
                    connection = new SocketConnection(client, service, new Action<SocketConnection>(this.forget));
                }
                catch (Exception)
                {
                    // The client left before it could be set up; keep accepting.
                    client.Close();
                    continue;
                }
                lock (stateLock)
                {
                    if (stopped)
                    {
                        client.Close();
                        return;
                    }
                    connections.Add(connection);
                }
                connection.Open();
            }
        }

        private void forget(SocketConnection connection)
        {
            lock (stateLock)
            {
                connections.Remove(connection);
            }
        }
    }

    /// <summary>
    /// Opens connections to a SocketServer.
    /// </summary>
    public static class SocketClient
    {
        private const int ConnectTimeoutMilliseconds = 5000;

        /// <summary>
        /// Connects by TCP (SocketException when nothing answers within about 5 s), tells the
        /// service through OnConnected, then starts reading.
        /// </summary>
        public static ISocketConnection Connect(string host, int port, ISocketService service)
        {
            TcpClient client = new TcpClient();
            SocketConnection connection;
            try
            {
                IAsyncResult result = client.BeginConnect(host, port, null, null);
                if (!result.AsyncWaitHandle.WaitOne(ConnectTimeoutMilliseconds))
                {
                    throw new SocketException((int)SocketError.TimedOut);
                }
                client.EndConnect(result);
                connection = new SocketConnection(client, service, null);
            }
            catch
            {
                client.Close();
                throw;
            }
            connection.Open();
            return connection;
        }
    }
}
