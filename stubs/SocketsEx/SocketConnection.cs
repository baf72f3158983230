/*
 * STAND-IN: part of the small replacement for the outside socket library
 * ALAZ.SystemEx.NetEx.SocketsEx; see ISocketConnection.cs.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ALAZ.SystemEx.NetEx.SocketsEx
{
    /// <summary>
    /// One TCP connection; each buffer goes out as a 4-byte little-endian length, then the bytes.
    /// </summary>
    internal sealed class SocketConnection : ISocketConnection
    {
        private readonly Socket socket;
        private readonly NetworkStream stream;
        private readonly ISocketService service;
        private readonly Action<SocketConnection> closed;
        private readonly object sendLock = new object();
        private readonly object stateLock = new object();
        private readonly IPEndPoint remoteEndPoint;
        private volatile bool isClosed;
        private object userData;

        /// <summary>
        /// Wraps a connected client; closed, if given, is called once when the connection closes.
        /// </summary>
        public SocketConnection(TcpClient client, ISocketService service, Action<SocketConnection> closed)
        {
            client.NoDelay = true;
            socket = client.Client;
            stream = client.GetStream();
            remoteEndPoint = (IPEndPoint)socket.RemoteEndPoint;
            this.service = service;
            this.closed = closed;
        }

        public object UserData
        {
            get { return userData; }
            set { userData = value; }
        }

        /// <summary>
        /// Tells the service of the connection, then starts the background reader thread.
        /// </summary>
        public void Open()
        {
            try
            {
                service.OnConnected(this);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("SocketsEx: OnConnected failed: " + ex);
            }
            Thread reader = new Thread(new ThreadStart(this.readLoop));
            reader.IsBackground = true;
            reader.Name = "SocketsEx reader " + remoteEndPoint;
            reader.Start();
        }

        public void BeginSend(byte[] buffer)
        {
            if (buffer == null || isClosed)
            {
                return;
            }
            int length = buffer.Length;
            byte[] header = { (byte)length, (byte)(length >> 8), (byte)(length >> 16), (byte)(length >> 24) };
            bool failed = false;
            lock (sendLock)
            {
                try
                {
                    if (!isClosed)
                    {
                        stream.Write(header, 0, 4);
                        stream.Write(buffer, 0, length);
                    }
                }
                catch (Exception)
                {
                    failed = true;
                }
            }
            // Closed outside the send lock, so OnDisconnected may send on other connections.
            if (failed)
            {
                close();
            }
        }

        public void BeginDisconnect()
        {
            close();
        }

        private void readLoop()
        {
            try
            {
                byte[] header = new byte[4];
                while (readExactly(header))
                {
                    int length = header[0] | header[1] << 8 | header[2] << 16 | header[3] << 24;
                    byte[] buffer = new byte[length];
                    if (!readExactly(buffer))
                    {
                        break;
                    }
                    try
                    {
                        service.OnReceived(this, buffer);
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine("SocketsEx: OnReceived failed: " + ex);
                    }
                }
            }
            catch (Exception)
            {
                // The peer went away or the socket was closed here; either way, disconnect.
            }
            close();
        }

        /// <summary>
        /// Fills the buffer; false when the stream ends first.
        /// </summary>
        private bool readExactly(byte[] buffer)
        {
            int offset = 0;
            while (offset < buffer.Length)
            {
                int read = stream.Read(buffer, offset, buffer.Length - offset);
                if (read <= 0)
                {
                    return false;
                }
                offset += read;
            }
            return true;
        }

        private void close()
        {
            lock (stateLock)
            {
                if (isClosed)
                {
                    return;
                }
                isClosed = true;
            }
            try
            {
                socket.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
                // Already shut down or never fully connected.
            }
            socket.Close();
            if (closed != null)
            {
                closed(this);
            }
            try
            {
                service.OnDisconnected(this);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("SocketsEx: OnDisconnected failed: " + ex);
            }
        }
    }
}
