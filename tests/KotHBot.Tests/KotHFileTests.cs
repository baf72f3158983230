using System.IO;
using System.Text;
using KotHBot;
using KotHBot.Dialogs;
using Xunit;

namespace KotHBot.Tests
{
    public class KotHFileTests
    {
        [Fact]
        public void SavedKotHOpensEqualAndScrambled()
        {
            KotH k = TestUtil.MakeKotH();
            k.Intro = "Hello there";
            k.Defaults.Time = 45;
            string file = Path.GetTempFileName();
            MainWindow.saveKotHToFile(k, file);
            Assert.DoesNotContain("Capital of France", Encoding.Unicode.GetString(File.ReadAllBytes(file)));
            Assert.DoesNotContain("Capital of France", Encoding.UTF8.GetString(File.ReadAllBytes(file)));

            KotH opened = MainWindow.loadKotHFromFile(file);
            Assert.Equal(k.Title, opened.Title);
            Assert.Equal(k.MadeBy, opened.MadeBy);
            Assert.Equal(k.Intro, opened.Intro);
            Assert.True(k.Defaults.isEqual(opened.Defaults));
            Assert.Equal(k.Questions.Count, opened.Questions.Count);
            for (int i = 0; i < k.Questions.Count; i++)
            {
                Assert.True(k.Questions[i].isEqual(opened.Questions[i]));
            }
            Assert.Equal(k.LastSavedTime, opened.LastSavedTime);
        }

        [Fact]
        public void FileThatIsNotAKotHIsRefused()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "just some text, not a KotH");
            Assert.Throws<InvalidDataException>(() => MainWindow.loadKotHFromFile(file));
        }

        [Fact]
        public void EditorDoneMakesCurrentKotHAndProtectedKotHNeedsItsPassword()
        {
            MainWindow mw = TestUtil.NewMainWindow("Ann");
            try
            {
                KotH k = TestUtil.MakeKotH();
                k.IsPassProtected = true;
                k.Password = "secret";
                mw.updateKotH(k);
                Assert.False(mw.isKotHPasswordRight("wrong"));
                Assert.False(mw.isKotHPasswordRight(null));
                Assert.True(mw.isKotHPasswordRight("secret"));

                KotHEditor editor = mw.openKotHEditor(false);
                Assert.Same(mw, editor.MdiParent);
                editor.GetKotH.Title = "Edited";
                editor.doneClicked = true;
                editor.Close();
                Assert.Equal("Edited", mw.CurrentKotH.Title);
                Assert.Equal("Test KotH", k.Title);
            }
            finally
            {
                TestUtil.Close(mw);
            }
        }
    }
}
