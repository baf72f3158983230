/*
 * Supports the window tests by starting main windows against a temporary settings file and closing
 * them without blocking prompts. While a test waits on a condition or for a fixed time, the
 * Windows Forms message loop keeps running through Application.DoEvents, so work posted to the UI
 * thread can progress. Other helpers read a lobby window's people list and chat text, pick a free
 * loopback port, and build a small KotH whose questions are numbered in the order they are added.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using KotHBot;

namespace KotHBot.Tests
{
    /// <summary>
    /// Starts main windows as the program does, on a settings file of the test's own, and waits
    /// (bounded) while the window's messages are pumped.
    /// </summary>
    static class TestUtil
    {
        public static MainWindow NewMainWindow(string name)
        {
            // While the settings path still lies under the program's base directory, the first
            // call moves it to a new temp file and writes reset settings there. Later calls see
            // the temp path and keep whatever earlier tests saved.
            if (MainWindow.settingsFilename.StartsWith(AppDomain.CurrentDomain.BaseDirectory))
            {
                MainWindow.settingsFilename = Path.GetTempFileName();
                InitSettings.reset();
                InitSettings.saveToFile();
            }
            // Timestamps are switched off so that chat text compared by tests holds no times.
            InitSettings.GetSingle().Timestamp = InitSettings.TimestampSetting.None;
            MainWindow mw = new MainWindow();
            mw.Show();
            mw.UserName = name;
            return mw;
        }

        /// <summary>
        /// Closes the window as its user would, with the prompts of its chat windows answered yes
        /// and open editors dropped.
        /// </summary>
        public static void Close(MainWindow mw)
        {
            // Clearing ConfirmExit lets each chat window close without asking. Any other child
            // form is disposed before the main window is closed.
            foreach (Form child in mw.MdiChildren)
            {
                if (child is ChatWindow)
                {
                    ((ChatWindow)child).ConfirmExit = false;
                }
                else
                {
                    child.Dispose();
                }
            }
            mw.Close();
            mw.Dispose();
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free port, which is read back and then released for
            // the caller to use.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// The names in the people list of a lobby window.
        /// </summary>
        public static string[] People(ChatWindow lobby)
        {
            // The people list is taken as the first ListBox among the controls of the lobby's
            // first chat box. Its items are cast to string, which throws if any item is not a
            // string.
            ListBox list = lobby.ChatBoxes[0].Controls.OfType<ListBox>().First();
            return list.Items.Cast<string>().ToArray();
        }

        public static string LobbyText(MainWindow mw)
        {
            return mw.LobbyWindow.ChatBoxes[0].getChatText();
        }

        /// <summary>
        /// Polls every 10 ms and pumps pending window messages between checks. The timeout message
        /// names the calling line through CallerLineNumber. With the default of 10000 ms, the
        /// condition is retried until more than ten seconds have passed.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int milliseconds = 10000, [CallerLineNumber] int line = 0)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    throw new TimeoutException("Condition of line " + line + " not met in " + milliseconds + " ms");
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs the message loop for the whole period, with no condition to end it early.
        /// </summary>
        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static Question AddQuestion(KotH k, string text, int time, params string[] answers)
        {
            // Each new question is numbered one past the current count, so MakeKotH's two
            // questions become 1 and 2. Each one takes the KotH's defaults before its time is set.
            Question q = new Question(k.Questions.Count + 1, 0, k.Defaults);
            q.QuestionText = text;
            q.Properties.Time = time;
            foreach (string a in answers)
            {
                Answer ans = new Answer();
                ans.PrimaryAnswer = a;
                q.Answers.Add(ans);
            }
            k.Questions.Add(q);
            return q;
        }

        /// <summary>
        /// Two questions: "Capital of France?" (Paris) and "Two primary colours" (red, blue; both
        /// needed).
        /// </summary>
        public static KotH MakeKotH()
        {
            KotH k = new KotH();
            k.Title = "Test KotH";
            k.MadeBy = "Tester";
            k.Intro = "Welcome!";
            AddQuestion(k, "Capital of France?", 30, "Paris");
            // The second question needs both of its answers, and each added Answer carries only
            // its primary text.
            AddQuestion(k, "Two primary colours", 30, "red", "blue").Properties.NumAnswersRequired = 2;
            return k;
        }
    }
}
