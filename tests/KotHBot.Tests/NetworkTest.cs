using System;
using System.Collections.Generic;
using KotHBot;
using Xunit;

namespace KotHBot.Tests
{
    /// <summary>
    /// Copies of the program on one machine: each started main window tells into a shared list
    /// instead of a box, and every window (with its listeners and connections) is closed after the
    /// test.
    /// </summary>
    public abstract class NetworkTest : IDisposable
    {
        protected readonly List<MainWindow> windows = new List<MainWindow>();
        protected readonly List<string> told = new List<string>();
        protected readonly int port = TestUtil.FreePort();

        protected MainWindow start(string name)
        {
            MainWindow mw = TestUtil.NewMainWindow(name);
            mw.Tell = delegate(string s) { told.Add(name + ": " + s); };
            windows.Add(mw);
            return mw;
        }

        /// <summary>
        /// Joins the lobby hosted directly on the test's port.
        /// </summary>
        protected MainWindow join(string name)
        {
            MainWindow c = start(name);
            Assert.Null(c.connectToLobby("127.0.0.1", port));
            TestUtil.WaitFor(() => c.LobbyClient != null && c.LobbyClient.Joined);
            return c;
        }

        public virtual void Dispose()
        {
            foreach (MainWindow mw in windows)
            {
                TestUtil.Close(mw);
            }
        }
    }
}
