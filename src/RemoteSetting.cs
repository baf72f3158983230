/*
 * A lazily created single instance holding one flag that starts false. The static RemoteServer
 * property reads and writes that flag through GetSingle.
 */
namespace KotHBot
{
    public class RemoteSetting
    {
        private bool isRemoteServer;

        private static RemoteSetting single;

        private RemoteSetting()
        {
            isRemoteServer = false;
        }

        public static bool RemoteServer
        {
            get { return RemoteSetting.GetSingle().isRemoteServer; }
            set { RemoteSetting.GetSingle().isRemoteServer = value; }
        }

        /// <summary>
        /// Creates the instance on first use and returns the same one afterwards.
        /// </summary>
        public static RemoteSetting GetSingle()
        {
            if (single == null)
            {
                single = new RemoteSetting();
            }
            return single;
        }
    }
}
