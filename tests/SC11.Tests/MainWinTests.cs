/*
 * Starts the program without a camera and checks two window-wide behaviours. The night view must
 * colour the main, settings and ASCOM windows, and settings changed in the window must come back
 * after a close and a fresh start in the same process.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static SC11.Tests.TestSupport;

namespace SC11.Tests
{
    [Collection("Program")]
    public class MainWinTests
    {
        [Fact]
        public void StartOpensTheMainWindowAndNightViewRecoloursItsWindows()
        {
            FreshFolder();
            mainWin w = StartProgram();
            try
            {
                Assert.True(w.Visible);
                Settings settings = Get<Settings>(w, "settings");
                AscomWin ascom = Get<AscomWin>(w, "ascomWindow");
                Get<CheckBox>(w, "cbNightView").Checked = true;
                Assert.Equal(Color.IndianRed, w.BackColor);
                Assert.Equal(Color.IndianRed, settings.BackColor);
                Assert.Equal(Color.IndianRed, ascom.BackColor);
                Get<CheckBox>(w, "cbNightView").Checked = false;
                // Unticking must give the settings window a colour other than IndianRed again.
                Assert.NotEqual(Color.IndianRed, settings.BackColor);
            }
            finally { w.Close(); }
        }

        [Fact]
        public void SettingsChangedInTheWindowAreBackAfterARestart()
        {
            string dir = FreshFolder();
            mainWin w = StartProgram();
            Get<RadioButton>(w, "rbExternalGuide").Checked = true;
            Get<ComboBox>(w, "cbFilterWheel").SelectedIndex = 2;
            Get<Label>(w, "lWorkingPath").Text = dir;
            Get<Settings>(w, "settings").numFocusSize.Value = 100;
            Get<CheckBox>(w, "cbSimulate").Checked = true;
            w.Location = new System.Drawing.Point(60, 50);
            // The close is what stores the changed settings for the next start.
            w.Close();

            // These Module1 fields are static and stay as the close left them, so they are cleared
            // before the second start in the same process.
            Module1.programClosing = false;
            Module1.wincloseFlag = false;
            mainWin again = StartProgram();
            try
            {
                Assert.True(Get<RadioButton>(again, "rbExternalGuide").Checked);
                Assert.Equal(2, Get<ComboBox>(again, "cbFilterWheel").SelectedIndex);
                Assert.Equal(dir, Get<Label>(again, "lWorkingPath").Text);
                Assert.Equal(100, Get<Settings>(again, "settings").numFocusSize.Value);
                Assert.Equal(new System.Drawing.Point(60, 50), again.Location);
            }
            finally { again.Close(); }
        }
    }
}
