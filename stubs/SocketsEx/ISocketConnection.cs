/*
 * STAND-IN: a small replacement for the outside socket library ALAZ.SystemEx.NetEx.SocketsEx,
 * which no package registry serves. It holds only what this program calls: real TCP on this
 * machine, one BeginSend arriving as one received buffer (each buffer is framed with a 4-byte
 * length prefix), listening on a port, connecting, disconnecting, and callbacks for a connection,
 * a received buffer and a disconnection. Written from the program's callers, not from the
 * original library.
 */
namespace ALAZ.SystemEx.NetEx.SocketsEx
{
    /// <summary>
    /// One open TCP connection, on either side.
    /// </summary>
    public interface ISocketConnection
    {
        /// <summary>
        /// Queues the buffer to be sent whole; sends from several threads never interleave. On a
        /// connection that is already closed the buffer is dropped without an error.
        /// </summary>
        void BeginSend(byte[] buffer);

        /// <summary>
        /// Closes the connection; the service is told through OnDisconnected.
        /// </summary>
        void BeginDisconnect();

        /// <summary>
        /// Whatever the owner wants to keep with the connection (for example its Person).
        /// </summary>
        object UserData { get; set; }
    }

    /// <summary>
    /// Told of what happens on the connections of a SocketServer or SocketClient. The calls come
    /// on background threads; the buffers of one connection arrive in the order they were sent.
    /// </summary>
    public interface ISocketService
    {
        void OnConnected(ISocketConnection connection);
        void OnReceived(ISocketConnection connection, byte[] buffer);
        void OnDisconnected(ISocketConnection connection);
    }
}
