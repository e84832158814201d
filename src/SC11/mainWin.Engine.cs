using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SC11
{
    public partial class mainWin : Form
    {
        //***********************************************************
        // connect, cooler, close
        //***********************************************************

        private void bConnect_Click(object sender, EventArgs e)
        {
            if (!Module1.connectFlag)
                connect();
            else
                disconnect();
        }

        private int cbFilterWheelIndex;
        private string connectText;

        /// <summary>
        /// Opens the main camera and its guider, sets up the filter wheel and coolers, then starts
        /// the engine. If opening fails, the connected flags stay unset and the engine is not
        /// started.
        /// </summary>
        private unsafe void connect()
        {
            ushort err;
            // The button stays disabled while opening, so a second click can't start another
            // connect or a disconnect halfway through.
            bConnect.Enabled = false;
            Cursor = Cursors.WaitCursor;
            camMain = cam1;
            camGuider = cam2;
            camMain.Simulation = cbSimulate.Checked;
            camGuider.Simulation = cbSimulate.Checked;
            camMain.Guider = false;
            camGuider.Guider = !rbSeperateGuideCamera.Checked;
            camGuider.externGuider = rbExternalGuide.Checked;
            camGuider.extraCamera = rbSeperateGuideCamera.Checked;
            // A text that isn't an IPv4 address gives 0 here.
            camMain.Ip = parseIp(settings.tCameraIp.Text);
            Camera.LogFile = cbLogFile.Checked ? logPath : null;
            ipLabel.Text = "IP: " + settings.tCameraIp.Text;
            if (rbSeperateGuideCamera.Checked)
                err = openTwoCameras();
            else
            {
                // Without a separate guide camera the guider opens a chip of the main camera, so
                // the main camera has to be open first.
                err = camMain.open(cbEthernet.Checked, 0);
                if (err == 0)
                    err = camGuider.openChip(camMain);
            }
            if (err != 0)
            {
                // Both cameras are closed whichever of them failed, so a half-open pair isn't left
                // behind.
                camMain.close();
                camGuider.close();
                Cursor = Cursors.Default;
                bConnect.Enabled = true;
                // Codes above 41 all show the entry at 41.
                msgWin.Display("Connect camera: " + Module1.sbigErrorString[Math.Min((int)err, 41)], true, false, true, 0);
                return;
            }
            camTemp = camMain;
            cbFilterWheelIndex = cbFilterWheel.SelectedIndex;
            // Index 0 means no filter wheel.
            if (cbFilterWheelIndex > 0)
            {
                err = camMain.cfwInit(cfwModel);
                // A failed init is only reported; connecting goes on with the slot count the
                // camera reports.
                if (err != 0)
                    msgWin.Display("Filter wheel: " + Module1.sbigErrorString[Math.Min((int)err, 41)], true, false, false, 0);
                *filterMaxPos = camMain.cfwSlots;
                *filterPos = 0;
                lFilterWheel.Text = "Filter 1: " + getFilterName(0);
                drawAllFilterImages();
            }
            Module1.connectFlag = true;
            Module1.connectActive = true;
            bConnect.Text = "Disconnect";
            bConnect.BackColor = Color.YellowGreen;
            ipLabel.Visible = cbEthernet.Checked;
            displayCam();
            camMain.AutoCoolerOn = cbCoolerAutoOn1.Checked;
            camMain.LeaveCoolerOn = cbLeaveCoolerOn1.Checked;
            camGuider.AutoCoolerOn = cbCoolerAutoOn2.Checked;
            camGuider.LeaveCoolerOn = cbLeaveCoolerOn2.Checked;
            bCooler1.BackColor = camMain.Cooler.active ? Color.YellowGreen : buttonBackColor;
            bCooler2.BackColor = camGuider.Cooler.active ? Color.YellowGreen : buttonBackColor;
            if (camMain.AutoCoolerOn)
                setCoolerState(camMain, true);
            // Without a separate guide camera the guider shares the main camera, whose cooler is
            // handled just above.
            if (camGuider.AutoCoolerOn && rbSeperateGuideCamera.Checked)
                setCoolerState(camGuider, true);
            // This is set before the worker starts; bgw_DoWork clears it when its loop ends.
            bgwActive = true;
            backgroundWorker.RunWorkerAsync();
            Cursor = Cursors.Default;
            bConnect.Enabled = true;
        }

        /// <summary>
        /// The address a.b.c.d as the driver takes it (a in the highest byte); 0 when it isn't one.
        /// </summary>
        private static uint parseIp(string text)
        {
            System.Net.IPAddress a;
            if (!System.Net.IPAddress.TryParse(text.Trim(), out a) || a.GetAddressBytes().Length != 4)
                return 0;
            byte[] b = a.GetAddressBytes();
            return (uint)(b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]);
        }

        /// <summary>
        /// 2nd camera for guiding: with more than one camera on USB, CameraSelect chooses the main
        /// one; the other guides with its imaging chip.
        /// </summary>
        private unsafe ushort openTwoCameras()
        {
            // In simulation there is no USB query, and the main camera is index 0.
            int mainIndex = 0;
            if (!cbSimulate.Checked)
            {
                string[] names;
                ushort err = Camera.queryUsb(out names);
                if (err != 0)
                    return err;
                // Fewer than two cameras returns 1, which the caller treats as a failed open.
                if (names.Length < 2)
                    return 1;
                cameraSelect.rbCamera1.Text = names[0];
                cameraSelect.rbCamera2.Text = names[1];
                waitFlags[2] = true;
                cameraSelect.Show();
                // Messages are pumped until waitFlags[2] is cleared or the window closes; the
                // radio buttons at that moment decide the main camera.
                while (waitFlags[2] && !Module1.wincloseFlag)
                    Application.DoEvents();
                mainIndex = cameraSelect.rbCamera2.Checked ? 1 : 0;
            }
            ushort e = camMain.open(false, mainIndex);
            if (e == 0)
                e = camGuider.open(false, 1 - mainIndex);
            return e;
        }

        private void disconnect()
        {
            bConnect.Enabled = false;
            // The engine is stopped before the cameras are closed, so no engine step calls a
            // closed camera.
            stopWorker();
            if (!camMain.LeaveCoolerOn)
            {
                camMain.Cooler.active = false;
                camMain.setCooler();
            }
            if (!camGuider.LeaveCoolerOn && rbSeperateGuideCamera.Checked)
            {
                camGuider.Cooler.active = false;
                camGuider.setCooler();
            }
            camMain.close();
            camGuider.close();
            Module1.connectFlag = false;
            Module1.connectActive = false;
            bConnect.Text = connectText;
            lFilterWheel.Text = "Filter Wheel";
            bConnect.BackColor = buttonBackColor;
            bCooler1.BackColor = buttonBackColor;
            bCooler2.BackColor = buttonBackColor;
            displayNoCam();
            bConnect.Enabled = true;
        }

        /// <summary>
        /// Ends the background worker and waits until it has stopped.
        /// </summary>
        private void stopWorker()
        {
            if (!backgroundWorker.IsBusy)
                return;
            backgroundWorker.CancelAsync();
            DateTime end = DateTime.Now.AddSeconds(5);
            // IsBusy turns false only after the worker's completion is posted to this thread, so
            // messages must be pumped while waiting. After 5 s the wait gives up, even if the
            // worker is still busy.
            while (backgroundWorker.IsBusy && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Asks the engine to switch the camera's cooler on or off with its current settings.
        /// </summary>
        private void setCoolerState(Camera cam, bool on)
        {
            cam.Cooler.active = on;
            // tempStatus 1 makes the engine's next temperature tick send the cooler settings to
            // the camera.
            cam.tempStatus = 1;
            Button b = cam == camMain ? bCooler1 : bCooler2;
            b.BackColor = on ? Color.YellowGreen : buttonBackColor;
        }

        private void coolerOnOff()
        {
            if (!Module1.connectFlag)
                return;
            // The guider tab addresses the guide camera only when it is a separate camera;
            // otherwise the main camera's cooler is switched.
            Camera cam = (tabCooler.SelectedTab == tabGuiderCooler && rbSeperateGuideCamera.Checked) ? camGuider : camMain;
            setCoolerState(cam, !cam.Cooler.active);
        }

        private unsafe void setTemp(Camera cam, Label lSetTemp)
        {
            // NumericUpDown.Value throws outside Minimum..Maximum, so the camera values are
            // clamped first.
            setTempWindow.numSetTemp.Value = Math.Max(setTempWindow.numSetTemp.Minimum, Math.Min(setTempWindow.numSetTemp.Maximum, cam.Cooler.targetTemp));
            setTempWindow.numMaxPower.Value = Math.Max(setTempWindow.numMaxPower.Minimum, Math.Min(setTempWindow.numMaxPower.Maximum, cam.Cooler.maxPower));
            waitFlags[4] = true;
            setTempWindow.Show();
            while (waitFlags[4] && !Module1.wincloseFlag)
                Application.DoEvents();
            cam.Cooler.targetTemp = (int)setTempWindow.numSetTemp.Value;
            cam.Cooler.maxPower = (int)setTempWindow.numMaxPower.Value;
            cam.Cooler.softStart = setTempWindow.cbSetSoftCool.Checked;
            cam.Cooler.softStop = setTempWindow.cbSoftWarmUp.Checked;
            cam.Cooler.noCooler = setTempWindow.cbNoCooler.Checked;
            cam.TOSOFT = (int)setTempWindow.numToSoft.Value;
            lSetTemp.Text = cam.Cooler.noCooler ? "-" : cam.Cooler.targetTemp.ToString() + "°";
            // The new settings are sent to the camera only while its cooler is on; otherwise they
            // wait for the next switch-on.
            if (cam.Cooler.active)
                cam.tempStatus = 1;
            saveIni();
        }

        private void bSetTemp1_Click(object sender, EventArgs e)
        {
            setTemp(camMain, lSetTemp1);
        }

        private void bSetTemp2_Click(object sender, EventArgs e)
        {
            setTemp(camGuider, lSetTemp2);
        }

        private void timer1s_Tick(object sender, EventArgs e)
        {
            camMain.timer1s();
            camGuider.timer1s();
            // These counters count down once per second and stop at 0.
            if (toDisconnect > 0) toDisconnect--;
            if (toMaxWaitExpStart > 0) toMaxWaitExpStart--;
        }

        private void mainWin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // These flags are set before disconnecting so the engine loop and every DoEvents wait
            // end instead of blocking the close.
            Module1.programClosing = true;
            Module1.wincloseFlag = true;
            Module1.programActive = false;
            if (Module1.connectFlag)
                disconnect();
            timer1s.Enabled = false;
            timerTemp.Enabled = false;
            if (comActive)
                serialPort1.Close();
            saveIni();
        }

        //***********************************************************
        // exposure
        //***********************************************************

        private void bExposure_Click(object sender, EventArgs e)
        {
            // While imaging, the button only asks for a break; the engine ends the exposure at its
            // next step.
            if (buttonImaging)
            {
                imagingBreak = true;
                return;
            }
            // A new exposure starts only when no camera job is running.
            if (camMainStatus == 0 && camFocusStatus == 0 && camCalibrateStatus == 0 &&
                camSelectStarStatus == 0 && camPosStatus == 0 && camTargetStatus == 0)
            {
                double t;
                if (!double.TryParse(tExposure.Text, out t))
                {
                    msgWin.Display("Illegal exposure time entry! Check comma format!", true, false, true, 0);
                    return;
                }
                // This is the same range that flatExposureTime clamps its result to.
                if (t < 0.01 || t > 3600)
                {
                    msgWin.Display("Illegal exposure time entry! Check range 0.01 to 3600", true, false, true, 0);
                    return;
                }
                if (cbSequence.Checked && !getSequenceData())
                {
                    cbSequence.Checked = false;
                    return;
                }
                sequenceActive = cbSequence.Checked;
                // A bias always uses 0.01 s, whatever the entry says.
                startExpTime = rbBias.Checked ? 0.01 : t;
                takeExposureSettings(rbDark.Checked ? 1 : rbFlat.Checked ? 2 : rbBias.Checked ? 3 : 0, rb2x2.Checked ? 1 : 0, tName.Text);
                autoFlatCalcTime = rbFlat.Checked && cbFlatAuto.Checked;
                imagingBreak = false;
                buttonImaging = true;
                bExposure.BackColor = Color.YellowGreen;
                saveIni();
            }
        }

        //***********************************************************
        // engine
        //***********************************************************

        /// <summary>
        /// The engine: runs while connected, steps the cameras' jobs on the timer ticks and the
        /// button flags, and reports to the window only through sendReportProgress.
        /// </summary>
        private void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            // The loop ends on a cancel request or when the program is closing.
            while (!worker.CancellationPending && !Module1.programClosing)
            {
                if (tempTimerTick)
                {
                    tempTimerTick = false;
                    bgwTemperature(worker, camMain);
                    // Without a separate guide camera the guider has no cooler of its own to poll.
                    if (rbSeperateGuideCamera.Checked)
                        bgwTemperature(worker, camGuider);
                    sendReportProgress(worker, 1);
                }
                bgwMainCamera(worker);
                bgwFilterWheel(worker);
                bgwFocus(worker);
                bgwGuider(worker);
                bgwAutofocus(worker);
                sendReportProgress(worker, 52);
                Thread.Sleep(10);
            }
            bgwActive = false;
        }

        private void bgwTemperature(BackgroundWorker worker, Camera cam)
        {
            ushort err;
            // tempStatus is cleared before the call, so a failed setCooler is not retried until
            // the next request.
            if (cam.tempStatus == 1)
            {
                cam.tempStatus = 0;
                err = cam.setCooler();
                if (err != 0)
                {
                    setGuiError(worker, err, "SetTemperatureRegulation", bgwStatus);
                    return;
                }
            }
            err = cam.queryTemperature();
            // Any error ends this tick's temperature work, and regulate is skipped.
            if (err != 0)
            {
                setGuiError(worker, err, "QueryTemperatureStatus", bgwStatus);
                return;
            }
            err = cam.regulate();
            if (err != 0)
                setGuiError(worker, err, "SetTemperatureRegulation", bgwStatus);
        }

        /// <summary>
        /// Shows what the engine reported: 0 a driver error, 1 the chip temperatures and cooler
        /// powers, 2 to 5 the exposure (showExposureProgress).
        /// </summary>
        private void bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int msg = e.ProgressPercentage;
            // This clears the flag for this message number, so guiState needs an entry for every
            // number sent.
            guiState[msg] = false;
            switch (msg)
            {
                case 0:
                    msgWin.Display(gui_sbigDrvFunction + ": " + Module1.lastSbigError, true, false, false, 0);
                    break;
                case 1:
                    lChipTemp1.Text = camMain.Cooler.currentTemp.ToString("0.0") + "°";
                    lCooler1.Text = camMain.Cooler.currentPower.ToString() + "%";
                    // Without a separate guide camera the guider row shows the main camera's
                    // values.
                    Camera g = rbSeperateGuideCamera.Checked ? camGuider : camMain;
                    lChipTemp2.Text = g.Cooler.currentTemp.ToString("0.0") + "°";
                    lCooler2.Text = g.Cooler.currentPower.ToString() + "%";
                    break;
                default:
                    showExposureProgress(msg);
                    break;
            }
            bgwGuiBusy = false;
        }
    }
}
