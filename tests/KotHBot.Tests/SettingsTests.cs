/*
 * Checks that window options outlive a restart by saving them through a main window, then clearing
 * the in-memory settings and reading the file back. It also checks that a file stamped with a
 * higher version number is refused, and that the timestamp option moves the time within a chat
 * message's text.
 */
using System.IO;
using KotHBot;
using Xunit;

namespace KotHBot.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void OptionsAreKeptAndReadAtNextStart()
        {
            MainWindow mw = TestUtil.NewMainWindow("Ann");
            mw.setTimestamp(InitSettings.TimestampSetting.BeforeName);
            mw.setFont(InitSettings.FontSetting.Largest);
            mw.setBeeps(false, true);
            mw.setPanelHeights(100, 120);
            mw.setPanelWidth(300);
            TestUtil.Close(mw);

            // The settings are reset before loading, so the checks below test what the file holds
            // after the window was closed rather than values left in memory by the setters.
            InitSettings.reset();
            Assert.True(InitSettings.loadFromFile());
            InitSettings s = InitSettings.GetSingle();
            Assert.Equal(InitSettings.TimestampSetting.BeforeName, s.Timestamp);
            Assert.Equal(InitSettings.FontSetting.Largest, s.Font);
            Assert.False(s.Beep10);
            Assert.True(s.Beep5);
            Assert.Equal(100, s.ResponseHeight);
            Assert.Equal(120, s.LeaderboardHeight);
            Assert.Equal(300, s.PanelWidth);
            Assert.Equal("Ann", s.LastNameUsed);

            // A new window picks its user name up from the loaded settings' last name used.
            mw = new MainWindow();
            Assert.Equal("Ann", mw.UserName);
            mw.Dispose();
        }

        [Fact]
        public void SettingsFromANewerVersionAreNotRead()
        {
            string file = Path.GetTempFileName();
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                // Only a version number is written, one above the program's own, so loadFromFile
                // has to refuse the file from that number alone.
                w.Write(MainWindow.VERSION_NUMBER + 1);
            }
            // The settings path is static and shared by every test, so it is put back in finally
            // even when the assertion fails.
            string old = MainWindow.settingsFilename;
            MainWindow.settingsFilename = file;
            try
            {
                Assert.False(InitSettings.loadFromFile());
            }
            finally
            {
                MainWindow.settingsFilename = old;
            }
        }

        [Fact]
        public void TimestampSettingPlacesTheTime()
        {
            InitSettings.reset();
            ChatMessage m = new ChatMessage("Ann", "hello");
            InitSettings.GetSingle().Timestamp = InitSettings.TimestampSetting.AfterName;
            // The patterns accept any two-digit hh:mm:ss time, so the check does not depend on
            // when the message was stamped.
            Assert.Matches(@"^<Ann> \(\d\d:\d\d:\d\d\) hello$", m.ToString());
            InitSettings.GetSingle().Timestamp = InitSettings.TimestampSetting.BeforeName;
            Assert.Matches(@"^\(\d\d:\d\d:\d\d\) <Ann> hello$", m.ToString());
            InitSettings.GetSingle().Timestamp = InitSettings.TimestampSetting.None;
            Assert.Equal("<Ann> hello", m.ToString());
            // A special message replaces the "<name> text" form with a sentence, and with
            // timestamps after the name the time goes at its end.
            m.Special = ChatMessage.EnumSpecialMessages.EnteredRoom;
            Assert.Equal("*** Ann has entered the room ***", m.ToString());
            InitSettings.GetSingle().Timestamp = InitSettings.TimestampSetting.AfterName;
            Assert.Matches(@"^\*\*\* Ann has entered the room \*\*\* \(\d\d:\d\d:\d\d\)$", m.ToString());
        }
    }
}
