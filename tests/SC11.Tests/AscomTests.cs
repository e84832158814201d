/*
 * xUnit tests that drive the program's ASCOM window as a user would, through its buttons and
 * fields, against the simulator drivers. The ascom helper opens the settings dialog and picks the
 * drivers. Each test then connects a focuser, telescope or rotator and waits on its state with
 * PumpUntil, which has a time limit in seconds. Windows are closed in finally blocks. The
 * persistence test restarts the program in the same folder.
 */
using System;
using System.Windows.Forms;
using Xunit;
using static SC11.Tests.TestSupport;

namespace SC11.Tests
{
    /// <summary>
    /// Tests in the one "Program" collection are run one after another by xUnit, which they need
    /// since they share Module1's static flags and the program folder.
    /// </summary>
    [Collection("Program")]
    public class AscomTests
    {
        /// <summary>Chooses the stand-in's drivers in the ASCOM settings window, as a user does.</summary>
        private static AscomWin ascom(mainWin w)
        {
            // Used by every test here to put the three simulator drivers into the window's labels
            // before anything is connected.
            AscomWin a = Get<AscomWin>(w, "ascomWindow");
            AscomSettings s = Get<AscomSettings>(a, "ascomSettings");
            // The timer is started before the click so it can answer the settings window once that
            // window shows; it polls every 100 ms.
            Timer ok = new Timer { Interval = 100 };
            ok.Tick += delegate
            {
                // Ticks before the window is visible do nothing, so the timer keeps waiting.
                if (!s.Visible) return;
                // Stopped first so that a tick during selectDrivers or PerformClick cannot press
                // OK a second time.
                ok.Stop();
                s.selectDrivers("ASCOM.Simulator.Telescope", "ASCOM.Simulator.Focuser", "ASCOM.Simulator.Rotator");
                s.bOk.PerformClick();
            };
            ok.Start();
            Click(a, "bSettings_Click");
            return a;
        }

        [Fact]
        public void FocuserGoesToThePositionAndTheSettingsAreKept()
        {
            FreshFolder();
            mainWin w = StartProgram();
            try
            {
                AscomWin a = ascom(w);
                Assert.Equal("ASCOM.Simulator.Focuser", Get<Label>(a, "lFocuser").Text);
                // message() is passed below as the failure text of the assertion.
                Func<string> message = AnswerMessage(Get<MsgWin>(w, "msgWin"));
                Click(a, "bConnectFocuser_Click");
                Assert.True(a.focuserActive);
                // a position above the focuser's largest single move is shown
                Assert.True(PumpUntil(() => a.numFocusPos.Value == a.focuserPosition, 2), message());
                int start = a.focuserPosition;
                a.numFocusPos.Value = 23000;
                Click(a, "bGotoFocusPos_Click");
                // The move to 23000 must finish within 5 seconds.
                Assert.True(PumpUntil(() => a.focuserPosition == 23000, 5));
                // A second click on the same button disconnects the focuser.
                Click(a, "bConnectFocuser_Click");
            }
            finally { w.Close(); }
            // These static flags outlive the first window, so they are cleared before StartProgram
            // runs a second time in the same process.
            Module1.programClosing = false;
            Module1.wincloseFlag = false;
            // FreshFolder is not called again, so the restart reads the settings the first run
            // saved.
            mainWin again = StartProgram();
            try
            {
                // The telescope driver chosen before the restart is shown again, so the driver
                // choice was kept.
                Assert.Equal("ASCOM.Simulator.Telescope", Get<Label>(Get<AscomWin>(again, "ascomWindow"), "lTelescope").Text);
            }
            finally { again.Close(); }
        }

        [Fact]
        public void LastCoordinatesOfAnImagedObjectAreFoundAndGoneTo()
        {
            // The camera is connected because an exposure is taken below.
            mainWin w = StartConnected(FreshFolder());
            try
            {
                AscomWin a = ascom(w);
                Func<string> noInternet = AnswerMessage(Get<MsgWin>(a, "mw"));
                Click(a, "bConnectTelescope_Click");
                Assert.True(a.telescopeActive);
                // The exact text is checked: the telescope still connects without the internet.
                Assert.Equal("No internet connection!\nGoto and Query are not possible!", noInternet());
                Get<TextBox>(w, "tObject").Text = "M42";
                // Waits until the window reports a nonzero right ascension.
                Assert.True(PumpUntil(() => a.Ra != 0, 3));
                double ra = a.Ra, dec = a.Dec;
                // an image taken with the mount connected keeps its coordinates
                Get<TextBox>(w, "tExposure").Text = "0.2";
                Click(w, "bExposure_Click");
                Assert.True(PumpUntil(() => !Get<bool>(w, "buttonImaging") && Settled(w), 20));

                // Zeroing first makes the next click prove that it sets the coordinates and does
                // not just keep old ones.
                a.objectRa = a.objectDec = 0;
                Click(a, "bGetLastCoordinates_Click");
                Assert.Equal(ra, a.objectRa, 6);
                Assert.Equal(dec, a.objectDec, 6);
                Assert.Equal("LAST POSITION", Get<TextBox>(a, "tObject").Text);

                // With the name "Unknown" the last coordinates are still found.
                a.ObjectName = "Unknown";
                Click(a, "bGetLastCoordinates_Click");
                Assert.Equal(ra, a.objectRa, 6);
                // The goto target is 0.1 further in right ascension and 2 degrees lower in
                // declination; only the declination is awaited, to within 1e-6.
                a.objectRa = ra + 0.1;
                a.objectDec = dec - 2;
                Click(a, "bGotoTelescope_Click");
                Assert.True(PumpUntil(() => Math.Abs(a.Dec - (dec - 2)) < 1e-6, 5));
            }
            finally { w.Close(); }
        }

        [Fact]
        public void GuideCorrectionsGoToTheMountWhenItsGuideBoxIsChecked()
        {
            mainWin w = GuideTests.connected();
            try
            {
                Get<NumericUpDown>(w, "numAverage").Value = 1;
                AscomWin a = ascom(w);
                Func<string> noInternet = AnswerMessage(Get<MsgWin>(a, "mw"));
                Click(a, "bConnectTelescope_Click");
                Assert.NotNull(noInternet());
                // The Guide box must stay usable although the telescope reported no internet.
                Assert.True(a.cbGuide.Enabled, "the Guide box works without the internet");
                a.cbGuide.Checked = true;
                GuideTests.selectStar(w);
                GuideTests.calibrate(w);
                Assert.True(Get<bool>(w, "relCalOk"), "calibrated through the mount's pulses");

                Click(w, "bGuide_Click");
                // The guider status must reach 2000 with relActive cleared before the declination
                // is read as the starting value.
                Assert.True(PumpUntil(() => Get<int>(w, "camGuiderStatus") == 2000 && !a.relActive, 20));
                double dec = a.Dec;
                // Moving the simulated guide star 4 pixels in Y makes a Y error that guiding must
                // correct.
                Get<Camera>(w, "camGuider").SimulationOffsetY -= 4;
                Assert.True(PumpUntil(() => a.aGuide.YpActive || a.aGuide.YmActive, 10), "a Y pulse goes to the mount");
                // half the sidereal rate in declination while the pulse lasts
                Assert.True(PumpUntil(() => Math.Abs(a.Dec - dec) > 7.5 / 3600.0, 10), a.Dec.ToString());
            }
            finally { w.Close(); }
        }

        [Fact]
        public void AutofocusFindsTheBestFocuserPositionAndGoesThere()
        {
            mainWin w = StartConnected(FreshFolder());
            try
            {
                // One frame and 0.1 s exposures keep the autofocus run short enough for its 60
                // second limit.
                Get<NumericUpDown>(w, "numAverage").Value = 1;
                Get<FocusWin>(w, "focusWindow").numExpTime.Value = 0.1m;
                AscomWin a = ascom(w);
                Click(a, "bConnectFocuser_Click");
                // The run starts 300 steps below the position where the simulated stars are
                // sharpest.
                a.numFocusPos.Value = 25000;
                Click(a, "bGotoFocusPos_Click");
                Assert.True(PumpUntil(() => a.focuserPosition == 25000, 5));
                Click(a, "bAFstart_Click");
                Assert.True(a.autofocusActive);
                Assert.True(PumpUntil(() => !a.autofocusActive, 60));
                // the simulated stars are sharpest at 25300; the scan steps by 100
                Assert.True(PumpUntil(() => Math.Abs(a.focuserPosition - 25300) <= 100 && !(bool)Call(a, "isFocuserMoving"), 5), a.focuserPosition.ToString());
                // The run recorded nine widths, one for each measured focuser position.
                Assert.Equal(9, Get<System.Collections.Generic.List<double>>(w, "afWidths").Count);
            }
            finally { w.Close(); }
        }

        [Fact]
        public void RotatorCorrectionKeepsTheOffsetAndGotoWrapsIt()
        {
            FreshFolder();
            mainWin w = StartProgram();
            try
            {
                AscomWin a = ascom(w);
                Click(a, "bConnectRotator_Click");
                Assert.True(a.rotatorActive);
                // After the correction the reading is 350 and the offset is -350, which fits
                // position = internal - offset with the internal reading at 0.
                a.numRotatorCorrPos.Value = 350;
                Click(a, "bCorrRotatorPos_Click");
                Assert.Equal(350.0, a.rotatorPosition, 3);
                Assert.Equal(-350.0, a.rotatorOffset, 3);
                a.numRotatorPos.Value = 20;
                Click(a, "bGotoRotatorPos_Click");
                Assert.True(PumpUntil(() => Math.Abs(a.rotatorPosition - 20) < 0.01, 5), a.rotatorPosition.ToString());
                // The goto to 20 puts the internal rotator at 20 + (-350) = -330, which wraps by
                // 360 to 30.
                Assert.Equal(30.0, a.internalRotatorPosition, 2);
            }
            finally { w.Close(); }
        }
    }
}
