/*
 * xUnit tests of camera handling in the main window. They cover the simulator, the Ethernet driver
 * at a given address, the driver error path, a separate guide camera chosen in a selection window,
 * and the cooler. Each window test starts the program in a fresh folder through startWith, whose
 * setup runs before any connect. Dialogs are answered by a timer that waits for them to be
 * visible. The last test drives a Camera object directly, with no window.
 */
using System;
using System.Windows.Forms;
using Xunit;
using static SC11.Tests.TestSupport;

namespace SC11.Tests
{
    [Collection("Program")]
    public class CameraTests
    {
        /// <summary>
        /// cbSimulate is set before setup runs, so a setup can still change the Ethernet and
        /// address settings before the test clicks Connect.
        /// </summary>
        private static mainWin startWith(bool simulate, Action<mainWin> setup = null)
        {
            FreshFolder();
            mainWin w = StartProgram();
            Get<CheckBox>(w, "cbSimulate").Checked = simulate;
            if (setup != null) setup(w);
            return w;
        }

        /// <summary>
        /// The info text is read from the InfoWin that the button fills.
        /// </summary>
        private static string ccdInfo(mainWin w)
        {
            Click(w, "bCCDInfo_Click");
            return Get<InfoWin>(w, "infoW").rtbInfo.Text;
        }

        [Fact]
        public void SimulatedCameraConnectsListsBothChipsAndDisconnects()
        {
            mainWin w = startWith(true);
            try
            {
                Click(w, "bConnect_Click");
                Assert.True(Module1.connectFlag);
                Assert.Equal("Disconnect", Get<Button>(w, "bConnect").Text);
                string info = ccdInfo(w);
                Assert.Contains("Simulator connected", info);
                // The simulator lists both chips, 1536 and 656 pixels wide.
                Assert.Contains("*** Main chip ***\nWidth: 1536 pixel", info);
                Assert.Contains("*** Guide chip ***\nWidth: 656 pixel", info);
                Click(w, "bConnect_Click");
                Assert.False(Module1.connectFlag);
                // After disconnecting, the info window holds only this text.
                Assert.Equal("No camera connected!", ccdInfo(w));
            }
            finally { w.Close(); }
        }

        [Fact]
        public void CoolerSetInTheSetTempWindowBringsTheChipToItsSetpoint()
        {
            mainWin w = startWith(true);
            try
            {
                Click(w, "bConnect_Click");
                SetTemp st = Get<SetTemp>(w, "setTempWindow");
                // The timer sets 18 in the SetTemp window and presses its OK button once that
                // window is visible.
                Timer ok = new Timer { Interval = 100 };
                ok.Tick += delegate { if (st.Visible) { ok.Stop(); st.numSetTemp.Value = 18; st.bOk.PerformClick(); } };
                ok.Start();
                Click(w, "bSetTemp1_Click");
                Assert.Equal("18°", Get<Label>(w, "lSetTemp1").Text);
                Click(w, "bCooler1_Click");
                Label temp = Get<Label>(w, "lChipTemp1");
                // 18.0 is formatted with the current culture, as the label shows it, so the check
                // holds with either decimal separator; the chip has up to 15 seconds to get there.
                Assert.True(PumpUntil(() => temp.Text == 18.0.ToString("0.0") + "°", 15), temp.Text);
                // Any power reading other than 0% shows that the cooler works.
                Assert.NotEqual("0%", Get<Label>(w, "lCooler1").Text);
                // left on over a reconnect, the button shows it on
                Get<CheckBox>(w, "cbLeaveCoolerOn1").Checked = true;
                // Disconnect and then connect again with cbLeaveCoolerOn1 checked.
                Click(w, "bConnect_Click");
                Click(w, "bConnect_Click");
                // A YellowGreen button marks the cooler as on.
                Assert.Equal(System.Drawing.Color.YellowGreen, Get<Button>(w, "bCooler1").BackColor);
            }
            finally { w.Close(); }
        }

        [Fact]
        public void DriverConnectsOverEthernetAtTheAddressOfTheSettings()
        {
            // With cbSimulate off the driver path is used, over Ethernet at the loopback address.
            mainWin w = startWith(false, x =>
            {
                Get<CheckBox>(x, "cbEthernet").Checked = true;
                Get<Settings>(x, "settings").tCameraIp.Text = "127.0.0.1";
            });
            try
            {
                Click(w, "bConnect_Click");
                Assert.True(Module1.connectFlag);
                Assert.True(Get<Label>(w, "ipLabel").Visible);
                string info = ccdInfo(w);
                Assert.Contains("Camera: Stand-in Camera A", info);
                Assert.Contains("SNo: SI000001", info);
                Assert.Contains("Gain: 1.5 e-/ADU", info);
                Click(w, "bConnect_Click");
            }
            finally { w.Close(); }
        }

        [Fact]
        public void DriverErrorOnConnectIsShownAndLeavesTheWindowUnconnected()
        {
            mainWin w = startWith(false, x =>
            {
                Get<CheckBox>(x, "cbEthernet").Checked = true;
                Get<Settings>(x, "settings").tCameraIp.Text = "127.0.0.2";
            });
            try
            {
                string connectText = Get<Button>(w, "bConnect").Text;
                Func<string> message = AnswerMessage(Get<MsgWin>(w, "msgWin"));
                Click(w, "bConnect_Click");
                Assert.Equal("Connect camera: " + Module1.sbigErrorString[34], message());
                Assert.False(Module1.connectFlag);
                // The button text is unchanged, so the window still offers Connect.
                Assert.Equal(connectText, Get<Button>(w, "bConnect").Text);
                // the driver was closed again: the camera connects now
                Get<Settings>(w, "settings").tCameraIp.Text = "127.0.0.1";
                Click(w, "bConnect_Click");
                Assert.True(Module1.connectFlag);
                Click(w, "bConnect_Click");
            }
            finally { w.Close(); }
        }

        [Fact]
        public void SecondCameraForGuidingIsChosenInTheCameraSelectWindow()
        {
            // A separate guide camera makes Connect open the CameraSelect window.
            mainWin w = startWith(false, x => Get<RadioButton>(x, "rbSeperateGuideCamera").Checked = true);
            try
            {
                CameraSelect cs = Get<CameraSelect>(w, "cameraSelect");
                Timer pick = new Timer { Interval = 100 };
                // The second camera is picked as the main camera, which leaves the first camera,
                // A, for guiding.
                pick.Tick += delegate { if (cs.Visible) { pick.Stop(); cs.rbCamera2.Checked = true; cs.bOk.PerformClick(); } };
                pick.Start();
                Click(w, "bConnect_Click");
                Assert.True(Module1.connectFlag);
                Assert.Equal("Stand-in Camera A", cs.rbCamera1.Text);
                string info = ccdInfo(w);
                Assert.Contains("Dual Camera mode!", info);
                Assert.Contains("Camera: Stand-in Camera B", info);
                Assert.Contains("==== Guide Camera ====\nCamera: Stand-in Camera A", info);
                Click(w, "bConnect_Click");
            }
            finally { w.Close(); }
        }

        [Fact]
        public void SoftCoolDownLowersTheSetpointADegreeEveryStepAndPowerOverItsMaximumRaisesIt()
        {
            // Drives a simulated Camera directly, with no window, so each regulate step can be
            // counted.
            Camera c = new Camera();
            c.Simulation = true;
            c.open(false, 0);
            // The temperature is read before setCooler, which with soft start begins at 20 and not
            // at the 15 target.
            c.queryTemperature();
            // With TOSOFT at 1, one timer1s call lets the next regulate take one step.
            c.TOSOFT = 1;
            c.Cooler.targetTemp = 15;
            c.Cooler.maxPower = 100;
            c.Cooler.softStart = true;
            c.Cooler.active = true;
            c.setCooler();
            Assert.Equal(20, c.Cooler.currentSetpoint);
            c.timer1s();
            c.regulate();
            Assert.Equal(19, c.Cooler.currentSetpoint);
            // Without another timer1s call the setpoint stays at 19.
            c.regulate();
            Assert.Equal(19, c.Cooler.currentSetpoint);

            // A power of 50, over the maximum of 10, makes regulate raise the setpoint by one,
            // from 19 to 20.
            c.Cooler.maxPower = 10;
            c.Cooler.currentPower = 50;
            c.regulate();
            Assert.Equal(20, c.Cooler.currentSetpoint);
        }
    }
}
