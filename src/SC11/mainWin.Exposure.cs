/*
 * Runs the main camera's exposure as a state machine that the background worker steps through
 * camMainStatus: 0 idle, 95 waiting for the filter wheel, 100 start, 110 exposing, 120 readout and
 * 130 saving. Each call handles only the current state, so one image spans many calls.
 * takeExposureSettings copies the frame type, binning and header texts into fields that
 * bgwMainCamera and saveImage read later. After saving, the image may become the focus dark or the
 * basis for the next flat time, and the guide target may be dithered. Then a running sequence
 * continues, or endImaging returns the machine to 0. Progress codes sent by the worker are handled
 * by showExposureProgress, which passes codes it does not handle to other handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace SC11
{
    public partial class mainWin : Form
    {
        /// <summary>
        /// Camera.LogFile is set to this path when the log box is checked as the settings are
        /// taken, and to null otherwise.
        /// </summary>
        private const string logPath = "C:\\SbigControl\\SC11.log";
        /// <summary>What the exposure button handed to the engine: frame type (0 light, 1 dark,
        /// 2 flat, 3 bias), binning (0 1x1, 1 2x2) and the names and header values of the file.</summary>
        private int expFrameType;
        private int expBinning;
        private string expPrefix, expObject, expPath, expObserver, expTelescope, expFocalLength, expAperture;
        private string expFile;
        /// <summary>
        /// Computed in state 130 and shown by message 5 in tExposure; it is not written to
        /// startExpTime here.
        /// </summary>
        private double flatNextExpTime;

        /// <summary>
        /// frameType must be 0 to 3, because saveImage uses it as an index into frameTypeNames.
        /// </summary>
        private void takeExposureSettings(int frameType, int binning, string prefix)
        {
            expFrameType = frameType;
            expBinning = binning;
            expPrefix = prefix;
            expObject = tObject.Text;
            expPath = lWorkingPath.Text;
            expObserver = options.tObserver.Text;
            expTelescope = options.tTelescope.Text;
            expFocalLength = options.tFocalLength.Text;
            expAperture = options.tAperture.Text;
            Camera.LogFile = cbLogFile.Checked ? logPath : null;
        }

        /// <summary>
        /// The order must match the frame type codes: index 0 light to 3 bias.
        /// </summary>
        private static readonly string[] frameTypeNames = { "Light Frame", "Dark Frame", "Flat Field", "Bias Frame" };

        /// <summary>
        /// The main camera's exposure: start (shutter open for light and flat), count down, read
        /// out, save as FITS and hand the file to the window. Imaging break stops it.
        /// </summary>
        private unsafe void bgwMainCamera(BackgroundWorker worker)
        {
            ushort err = 0;
            bool done;
            switch (camMainStatus)
            {
                // Idle: starts only when imaging was requested, no break is pending and autofocus
                // is not holding. A sequence applies its own step settings, which may route
                // through 95; otherwise the settings from takeExposureSettings are used.
                case 0:
                    if (buttonImaging && !imagingBreak && !afImagingWait)
                    {
                        if (sequenceActive)
                            prepareSequenceStep(worker);
                        else
                            camMainStatus = 100;
                    }
                    break;
                // prepareSequenceStep chose this state while the wheel moves; it goes on once
                // camFilterStatus is back at 0, which bgwFilterWheel also sets after a wheel
                // error.
                case 95:
                    if (imagingBreak)
                        endImaging(worker);
                    else if (camFilterStatus == 0 && !afImagingWait)
                        camMainStatus = 100;
                    break;
                case 100:
                    camMain.FlatField = expFrameType == 2;
                    // Binning is set before the size check, so that check compares against the
                    // binned sub-window.
                    camMain.setBinning(expBinning);
                    // The buffer is reallocated only when it is missing or its size differs from
                    // the sub-window; otherwise it is reused.
                    if (Module1.imageData(iptMain) == null || Module1.imageWidth(iptMain) != camMain.SubWin.width || Module1.imageHeight(iptMain) != camMain.SubWin.height)
                        CSBIGImg.AllocateImageBuffer(iptMain, camMain.SubWin.height, camMain.SubWin.width);
                    // The shutter is open for light (0) and flat (2) frames, and closed for darks
                    // and bias frames.
                    err = camMain.startExposure(startExpTime, expFrameType == 0 || expFrameType == 2);
                    if (err != 0)
                    {
                        endImaging(worker);
                        setGuiError(worker, err, "StartExposure", bgwStatus);
                        break;
                    }
                    // trace[0].Start is the tick that trace[1] and trace[3] are measured from, in
                    // milliseconds.
                    camMain.trace[0].Start = Environment.TickCount;
                    camMainStatus = 110;
                    break;
                case 110:
                    if (imagingBreak)
                    {
                        camMain.shutDown();
                        endImaging(worker);
                        break;
                    }
                    // The camera is polled only on timer ticks; clearing the flag allows one poll
                    // per tick.
                    if (!exposureTimerTick)
                        break;
                    exposureTimerTick = false;
                    err = camMain.exposureDone(out done);
                    // endExposure runs only once the exposure reports done, and its error takes
                    // the same path as a query error.
                    if (err == 0 && done)
                        err = camMain.endExposure();
                    if (err != 0)
                    {
                        camMain.shutDown();
                        endImaging(worker);
                        setGuiError(worker, err, "Exposure", bgwStatus);
                        break;
                    }
                    sendReportProgress(worker, 2);
                    if (done)
                    {
                        camMain.trace[1].Time = Environment.TickCount - camMain.trace[0].Start;
                        camMainStatus = 120;
                    }
                    break;
                case 120:
                    if (imagingBreak)
                    {
                        camMain.shutDown();
                        endImaging(worker);
                        break;
                    }
                    // Each call reads only part of the image and sets done when all of it is in
                    // the buffer, so state 120 repeats over several calls.
                    err = camMain.readout(Module1.imageData(iptMain), 64, out done);
                    if (err != 0)
                    {
                        camMain.shutDown();
                        endImaging(worker);
                        setGuiError(worker, err, "Readout", bgwStatus);
                        break;
                    }
                    sendReportProgress(worker, 2);
                    if (done)
                        camMainStatus = 130;
                    break;
                case 130:
                    camMain.trace[3].Time = Environment.TickCount - camMain.trace[0].Start;
                    // A null file name ends the imaging and reports error code 32.
                    expFile = saveImage();
                    if (expFile == null)
                    {
                        endImaging(worker);
                        setGuiError(worker, 32, "Save FITS", bgwStatus);
                        break;
                    }
                    Camera.log("image " + expFile);
                    // Only 1x1 darks are stored; the copy takes width times height pixels from the
                    // buffer.
                    if (expFrameType == 1 && expBinning == 0)
                    {
                        // A dark of the main camera is subtracted from its focus frames.
                        focusDark = new ushort[camMain.SubWin.width * camMain.SubWin.height];
                        ushort* d = Module1.imageData(iptMain);
                        for (int i = 0; i < focusDark.Length; i++) focusDark[i] = d[i];
                    }
                    // Message 5 is sent before 4, so the new flat time is shown before the image
                    // opens.
                    if (autoFlatCalcTime)
                    {
                        flatNextExpTime = flatExposureTime(Module1.imageData(iptMain), Module1.imageWidth(iptMain), Module1.imageHeight(iptMain), startExpTime);
                        sendReportProgress(worker, 5);
                    }
                    sendReportProgress(worker, 4);
                    // r.Next(-3, 4) yields -3 to 3. For example, 2 and -1 put the target 2 pixels
                    // right of and 1 above or below the guide star, depending on the y axis.
                    if (cbDither.Checked && camGuiderStatus != 0)
                    {
                        // Dither: the guide star's target moves between images.
                        Random r = new Random();
                        camGuider.ditherX = r.Next(-3, 4);
                        camGuider.ditherY = r.Next(-3, 4);
                        targetX = guideStarX + camGuider.ditherX;
                        targetY = guideStarY + camGuider.ditherY;
                    }
                    // The step counter moves on only after a successful save; past the last step
                    // of the last repetition, the imaging ends.
                    if (sequenceActive && nextSequenceStep())
                        prepareSequenceStep(worker);
                    else
                        endImaging(worker);
                    break;
            }
        }

        /// <summary>
        /// In a sequence, message 8 switches the outputs to match the cleared seqOut flags, and
        /// guiding is enabled again. Every path then clears the flags, resets the state to 0 and
        /// sends message 3.
        /// </summary>
        private void endImaging(BackgroundWorker worker)
        {
            if (sequenceActive)
            {
                seqOut1 = false;
                seqOut2 = false;
                bgwNoGuiding = false;
                sendReportProgress(worker, 8);
            }
            sequenceActive = false;
            camMainStatus = 0;
            buttonImaging = false;
            imagingBreak = false;
            sendReportProgress(worker, 3);
        }

        /// <summary>
        /// Saves the image as FITS in the working path: prefix and object name, numbered so that no
        /// file is overwritten; the header carries the exposure and the Options data. Returns the
        /// file, or null when it can't be written.
        /// </summary>
        private unsafe string saveImage()
        {
            string name = expPrefix + expObject;
            if (name == "")
                name = "Image";
            string file;
            // Numbering takes the first free number from 001: when M31_001.fit and M31_002.fit
            // exist, the new file is M31_003.fit. Past 999 the number gets four digits.
            int n = 1;
            do
            {
                file = Path.Combine(expPath, name + "_" + n.ToString("000") + ".fit");
                n++;
            }
            while (File.Exists(file));
            // The start time is the time of saving minus the exposure time, not the start tick.
            DateTime start = DateTime.UtcNow.AddSeconds(-startExpTime);
            CSBIGImg.SetKeyword(iptMain, "DATE-OBS", start.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture), "start of exposure (UTC)");
            CSBIGImg.SetKeyword(iptMain, "EXPTIME", startExpTime, "exposure time [s]");
            CSBIGImg.SetKeyword(iptMain, "IMAGETYP", frameTypeNames[expFrameType], "frame type");
            // Binning index 0 or 1 is written as the factor 1 or 2.
            CSBIGImg.SetKeyword(iptMain, "XBINNING", expBinning + 1, "binning");
            CSBIGImg.SetKeyword(iptMain, "YBINNING", expBinning + 1, "binning");
            CSBIGImg.SetKeyword(iptMain, "CCD-TEMP", Math.Round(camMain.Cooler.currentTemp, 2), "CCD temperature [C]");
            CSBIGImg.SetKeyword(iptMain, "INSTRUME", camMain.Name, "camera");
            CSBIGImg.SetKeyword(iptMain, "OBJECT", expObject, null);
            CSBIGImg.SetKeyword(iptMain, "OBSERVER", expObserver, null);
            CSBIGImg.SetKeyword(iptMain, "TELESCOP", expTelescope, null);
            CSBIGImg.SetKeyword(iptMain, "FOCALLEN", expFocalLength, "focal length [mm]");
            CSBIGImg.SetKeyword(iptMain, "APTDIA", expAperture, "aperture [mm]");
            // Any nonzero result from SaveFITS gives null, which state 130 treats as a save error.
            return CSBIGImg.SaveFITS(iptMain, file, false) == 0 ? file : null;
        }

        /// <summary>
        /// The exposure time that brings the next flat to the Settings' flat level: the time scaled
        /// by the flat level over the mean of the central quarter, both above the bias offset.
        /// </summary>
        private unsafe double flatExposureTime(ushort* img, int width, int height, double time)
        {
            double sum = 0;
            int n = 0;
            // Central area: for 400x300, rows 75 to 224 and columns 100 to 299, so n = 150 * 200 =
            // 30000.
            for (int y = height / 4; y < height * 3 / 4; y++)
                for (int x = width / 4; x < width * 3 / 4; x++, n++)
                    sum += img[y * width + x];
            double offset = camMain.Info.mainChip.offset;
            double level = n > 0 ? sum / n - offset : 0;
            // For example, with 2 s, a flat level of 30000, an offset of 1000 and a mean of 15500,
            // the level is 14500 and t = 2 * 29000 / 14500 = 4 s. When the level is 0 or less, the
            // time is kept.
            double t = level > 0 ? time * ((double)settings.numFlatHisto.Value - offset) / level : time;
            // The result is rounded to 0.01 s and clamped to 0.01 to 3600 s, the range usableLine
            // accepts.
            return Math.Max(0.01, Math.Min(3600.0, Math.Round(t, 2)));
        }

        /// <summary>
        /// 2 progress and rest time, 3 the exposure ended, 4 show the saved image, 5 the next
        /// flat's exposure time.
        /// </summary>
        private void showExposureProgress(int msg)
        {
            // Handles the codes that the worker sends through sendReportProgress.
            switch (msg)
            {
                case 2:
                    progbPercent.Visible = lRestTime.Visible = true;
                    // With expStatus 1 it shows the exposure percentage and the remaining time: 60
                    // s at 25 % shows 45 s. Otherwise it shows the readout percentage.
                    if (camMain.expStatus == 1)
                    {
                        progbPercent.Value = Math.Max(0, Math.Min(100, camMain.PercentExpose));
                        lRestTime.Text = Math.Max(0, startExpTime - startExpTime * camMain.PercentExpose / 100.0).ToString("0") + " s";
                    }
                    else
                    {
                        progbPercent.Value = Math.Max(0, Math.Min(100, camMain.PercentLoad));
                        lRestTime.Text = "Readout";
                    }
                    break;
                case 3:
                    progbPercent.Value = 0;
                    lRestTime.Text = "-";
                    progbPercent.Visible = lRestTime.Visible = false;
                    bExposure.BackColor = buttonBackColor;
                    break;
                case 4:
                    // Opens the file name that state 130 stored in expFile.
                    expWin.openImage(expFile, false);
                    expWin.Show();
                    if (ascomAvailable)
                        ascomWindow.keepCoordinates();
                    if (cbAudioAlarm.Checked && cbAlarmImage.Checked && dingSound != null)
                    {
                        // Any exception from playing the sound is ignored, so the image is still
                        // shown.
                        try { dingSound.Play(); }
                        catch (Exception) { }
                    }
                    break;
                case 5:
                    tExposure.Text = flatNextExpTime.ToString("0.##");
                    break;
                case 10:
                case 11:
                    showFocus(msg);
                    break;
                case 20: case 21: case 22: case 23: case 24: case 25: case 26: case 27: case 28:
                    showGuiding(msg);
                    break;
                case 30:
                case 31:
                    showAutofocus(msg);
                    break;
                default:
                    // Codes 6, 7 and 8, and any other code not listed above, go to
                    // showFilterAndSequence.
                    showFilterAndSequence(msg);
                    break;
            }
        }
    }
}
