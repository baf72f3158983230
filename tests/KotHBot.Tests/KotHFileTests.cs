/*
 * Tests saving a KotH to a file and loading it back, refusing a file that holds something else,
 * and the path from the KotH editor into the main window, including the KotH's own password check.
 * Each test works on a KotH from TestUtil.MakeKotH.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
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
            // The question text must not appear as readable text in the saved bytes. It is checked
            // as UTF-16 and as UTF-8, so the test fails whichever of the two encodings the file is
            // written in.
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
            // The reopened file must carry the same LastSavedTime that k holds after saving.
            Assert.Equal(k.LastSavedTime, opened.LastSavedTime);
        }

        [Fact]
        public void FileThatIsNotAKotHIsRefused()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "just some text, not a KotH");
            // Loading plain text must throw InvalidDataException. It must not return a KotH or
            // fail some other way.
            Assert.Throws<InvalidDataException>(() => MainWindow.loadKotHFromFile(file));
        }

        [Fact]
        public void EditorDoneMakesCurrentKotHAndProtectedKotHNeedsItsPassword()
        {
            MainWindow mw = TestUtil.NewMainWindow("Ann");
            try
            {
                KotH k = TestUtil.MakeKotH();
                k.Questions[0].Answers[0].Points = 3;
                k.IsPassProtected = true;
                k.Password = "secret";
                mw.updateKotH(k);
                // A wrong password and a null password are both refused once IsPassProtected and
                // Password are set through updateKotH.
                Assert.False(mw.isKotHPasswordRight("wrong"));
                Assert.False(mw.isKotHPasswordRight(null));
                Assert.True(mw.isKotHPasswordRight("secret"));

                // With false, the editor opens as an MDI child of the main window. Assert.Same
                // checks that child link.
                KotHEditor editor = mw.openKotHEditor(false);
                Assert.Same(mw, editor.MdiParent);
                // Typing the question's default points over an answer's own points is kept.
                ((TabControl)editor.Controls.Find("tabControl1", true)[0]).SelectedIndex = 1;
                ((ComboBox)editor.Controls.Find("currQuestionBox", true)[0]).SelectedIndex = 0;
                ((ListView)editor.Controls.Find("answerListView", true)[0]).Items[0].Selected = true;
                TextBox points = (TextBox)editor.Controls.Find("currPointsBox", true)[0];
                Assert.Equal("3", points.Text);
                // Focus goes to the points box before its text changes and then moves to
                // answerBox. That focus change is what stores 1 over the answer's own 3 points, as
                // the next assert checks.
                editor.ActiveControl = points;
                points.Text = "1";
                editor.ActiveControl = editor.Controls.Find("answerBox", true)[0];
                Assert.Equal(1, editor.GetKotH.Questions[0].Answers[0].Points);
                editor.GetKotH.Title = "Edited";
                editor.doneClicked = true;
                editor.Close();
                // With doneClicked set, closing the editor makes its KotH the current one. The
                // Title check on k shows that the editor edited a different object than the one
                // passed to updateKotH.
                Assert.Equal("Edited", mw.CurrentKotH.Title);
                Assert.Equal("Test KotH", k.Title);
            }
            finally
            {
                // Closing runs in finally, so the window goes away even when an assert fails.
                TestUtil.Close(mw);
            }
        }
    }
}
