using System;
using System.Diagnostics;
using System.IO;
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
            if (MainWindow.settingsFilename.StartsWith(AppDomain.CurrentDomain.BaseDirectory))
            {
                MainWindow.settingsFilename = Path.GetTempFileName();
                InitSettings.reset();
                InitSettings.saveToFile();
            }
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

        public static void WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    throw new TimeoutException("Condition not met in " + milliseconds + " ms");
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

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
            AddQuestion(k, "Two primary colours", 30, "red", "blue").Properties.NumAnswersRequired = 2;
            return k;
        }
    }
}
