using System.Windows.Forms;
using ALAZ.SystemEx.NetEx.SocketsEx;

namespace KotHBot.LocalRunClientServer
{
    /// <summary>
    /// What a lobby host or participant does with its connections; always called on the UI
    /// thread.
    /// </summary>
    public interface IMessageHandler
    {
        void received(ISocketConnection connection, Message m);
        void disconnected(ISocketConnection connection);
    }

    /// <summary>
    /// Turns the socket library's callbacks, which come on network threads, into messages handed
    /// to the handler on the main window's thread through BeginInvoke.
    /// </summary>
    public class NetworkService : ISocketService
    {
        private Form form;
        private IMessageHandler handler;

        public delegate void ReceivedDelegate(ISocketConnection connection, Message m);
        public delegate void DisconnectedDelegate(ISocketConnection connection);

        public NetworkService(Form f, IMessageHandler h)
        {
            form = f;
            handler = h;
        }

        /// <summary>
        /// A connection is first handled when its first message arrives.
        /// </summary>
        public void OnConnected(ISocketConnection connection)
        {
        }

        public void OnReceived(ISocketConnection connection, byte[] buffer)
        {
            Message m = Util.getBytesAsMessage(buffer);
            form.BeginInvoke(new ReceivedDelegate(handler.received), new object[] { connection, m });
        }

        public void OnDisconnected(ISocketConnection connection)
        {
            if (!form.IsDisposed)
            {
                form.BeginInvoke(new DisconnectedDelegate(handler.disconnected), new object[] { connection });
            }
        }
    }
}
