/*
 * Event handlers and helpers of the main window for the camera control program. The info methods
 * append the properties of the main camera, the guider camera or its guide chip to the info
 * window's text box. Most mode buttons (focus, target, position, select star, calibrate) start a
 * mode only when every camera status field is zero; pressing the button again while its mode runs
 * clears the flag. Many handlers do not act on the hardware themselves. Instead they set shared
 * flags such as bgwGuideConditionChanged, the bgwRel* flags and the button* flags, which other
 * code polls. Dialogs are made to wait by showing a form and pumping Application.DoEvents until a
 * Module1 flag clears. Two serial port control lines drive two switchable outputs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace SC11
{
    /// <summary>
    /// This is the main window for the SbigControl program
    /// </summary>
    public partial class mainWin : Form
    {
        /// <summary>
        /// This function writes the information to the window labled "Info".
        /// </summary>
        private void infoMainCamera()
        {
            // Appends one line per property to infoW.rtbInfo without clearing it first, so the
            // listing lands after any text already there. Pixel size and gain come from
            // readoutInfo[0], the first readout mode only.
            int badColumns;
            double NoiseRms;
            int Offset;
            double Gain, pixelWidth, pixelHeight;
            int width, height;

            width = camMain.Width;
            infoW.rtbInfo.AppendText("Width: " + width.ToString() + " pixel\n");
            height = camMain.Height;
            infoW.rtbInfo.AppendText("Height: " + height.ToString() + " pixel\n");

            pixelWidth = camMain.Info.mainChip.readoutInfo[0].pixelWidth;
            infoW.rtbInfo.AppendText("Pixel-Width: " + pixelWidth.ToString("0.##") + " um\n");
            pixelHeight = camMain.Info.mainChip.readoutInfo[0].pixelHeight;
            infoW.rtbInfo.AppendText("Pixel-Height: " + pixelHeight.ToString("0.##") + " um\n");

            Gain = camMain.Info.mainChip.readoutInfo[0].gain;
            infoW.rtbInfo.AppendText("Gain: " + Gain.ToString("0.####") + " e-/ADU\n");

            Offset = camMain.Info.mainChip.offset;
            infoW.rtbInfo.AppendText("Ofset: " + Offset.ToString() + "\n");

            NoiseRms = camMain.Info.mainChip.noiseRms;
            infoW.rtbInfo.AppendText("Noise: " + NoiseRms.ToString() + "\n");

            badColumns = camMain.Info.badColumns;
            infoW.rtbInfo.AppendText("Bad columns: " + badColumns.ToString() + "\n");

            // Convert.ToInt32 turns imagingABG into a number; zero prints "NABG", and any other
            // value prints "ABG".
            if (Convert.ToInt32(camMain.Info.imagingABG) == 0)
                infoW.rtbInfo.AppendText("NABG\n");
            else
                infoW.rtbInfo.AppendText("ABG\n");

            // Each capability bit is tested on its own. For example, capabilitiesBits = 0x0003
            // reports a frame transfer device, an electronic shutter, and "Mechanical Shutter:
            // No".
            if ((camMain.Info.mainChip.capabilitiesBits & 0x0001) == 0)
                infoW.rtbInfo.AppendText("CCD: Full Frame Device\n");
            else
                infoW.rtbInfo.AppendText("CCD: Frame Transfer Device\n");
            if ((camMain.Info.mainChip.capabilitiesBits & 0x0002) == 0)
                infoW.rtbInfo.AppendText("Electronic Shutter: No\n");
            else
                infoW.rtbInfo.AppendText("Electronic Shutter: Yes (interline imaging CCD)\n");
            if ((camMain.Info.mainChip.capabilitiesBits & 0x0004) == 0)
                infoW.rtbInfo.AppendText("External Remote Guide support: No\n");
            else
                infoW.rtbInfo.AppendText("External Remote Guide support: Yes\n");
            if ((camMain.Info.mainChip.capabilitiesBits & 0x0008) == 0)
                infoW.rtbInfo.AppendText("Biorad TDI acquisition support: No\n");
            else
                infoW.rtbInfo.AppendText("Biorad TDI acquisition support: Yes\n");
            if ((camMain.Info.mainChip.capabilitiesBits & 0x0010) == 0)
                infoW.rtbInfo.AppendText("AO8 dedected: No\n");
            else
                infoW.rtbInfo.AppendText("AO8 dedected: Yes\n");
            if ((camMain.Info.mainChip.capabilitiesBits & 0x0020) == 0)
                infoW.rtbInfo.AppendText("Internal Frame Buffer: No\n");
            else
                infoW.rtbInfo.AppendText("Internal Frame Buffer: Yes\n");
            if ((camMain.Info.mainChip.capabilitiesBits & 0x0040) == 0)
                infoW.rtbInfo.AppendText("StartExposure2 required: No\n");
            else
                infoW.rtbInfo.AppendText("StartExposure2 required: Yes\n");
            // Tests the same bit 0x0002 as the electronic shutter line, so these two lines always
            // give opposite answers.
            if ((camMain.Info.mainChip.capabilitiesBits & 0x0002) == 0)
                infoW.rtbInfo.AppendText("Mechanical Shutter: Yes\n");
            else
                infoW.rtbInfo.AppendText("Mechanical Shutter: No, only an electronic shutter\n");
            // Bit 0 of ccdBits chooses mono or color. Bit 1 is looked at only for a color sensor,
            // to pick the Bayer or Truesense matrix.
            if ((camMain.Info.ccdBits & 0x0001u) == 0)
                infoW.rtbInfo.AppendText("Imaging: Mono CCD\n");
            else
            {
                infoW.rtbInfo.AppendText("Imaging: Color CCD\n");
                if ((camMain.Info.ccdBits & 0x0002u) == 0)
                    infoW.rtbInfo.AppendText("Color Matrix: Bayer\n");
                else
                    infoW.rtbInfo.AppendText("Color Matrix: Truesense\n");
            }
        }

        /// <summary>
        /// This function writes the information to the window labled "Info".
        /// </summary>
        private void infoGuideCamera()
        {
            // Same layout and bit tests as infoMainCamera, but every value is read from camGuider
            // and its main chip.
            int badColumns;
            double NoiseRms;
            int Offset;
            double Gain, pixelWidth, pixelHeight;
            int width, height;

            width = camGuider.Width;
            infoW.rtbInfo.AppendText("Width: " + width.ToString() + " pixel\n");
            height = camGuider.Height;
            infoW.rtbInfo.AppendText("Height: " + height.ToString() + " pixel\n");

            pixelWidth = camGuider.Info.mainChip.readoutInfo[0].pixelWidth;
            infoW.rtbInfo.AppendText("Pixel-Width: " + pixelWidth.ToString("0.##") + " um\n");
            pixelHeight = camGuider.Info.mainChip.readoutInfo[0].pixelHeight;
            infoW.rtbInfo.AppendText("Pixel-Height: " + pixelHeight.ToString("0.##") + " um\n");

            Gain = camGuider.Info.mainChip.readoutInfo[0].gain;
            infoW.rtbInfo.AppendText("Gain: " + Gain.ToString("0.####") + " e-/ADU\n");

            Offset = camGuider.Info.mainChip.offset;
            infoW.rtbInfo.AppendText("Ofset: " + Offset.ToString() + "\n");

            NoiseRms = camGuider.Info.mainChip.noiseRms;
            infoW.rtbInfo.AppendText("Noise: " + NoiseRms.ToString() + "\n");

            badColumns = camGuider.Info.badColumns;
            infoW.rtbInfo.AppendText("Bad columns: " + badColumns.ToString() + "\n");

            if (Convert.ToInt32(camGuider.Info.imagingABG) == 0)
                infoW.rtbInfo.AppendText("NABG\n");
            else
                infoW.rtbInfo.AppendText("ABG\n");

            if ((camGuider.Info.mainChip.capabilitiesBits & 0x0001) == 0)
                infoW.rtbInfo.AppendText("CCD: Full Frame Device\n");
            else
                infoW.rtbInfo.AppendText("CCD: Frame Transfer Device\n");
            if ((camGuider.Info.mainChip.capabilitiesBits & 0x0002) == 0)
                infoW.rtbInfo.AppendText("Electronic Shutter: No\n");
            else
                infoW.rtbInfo.AppendText("Electronic Shutter: Yes (interline imaging CCD)\n");
            if ((camGuider.Info.mainChip.capabilitiesBits & 0x0004) == 0)
                infoW.rtbInfo.AppendText("External Remote Guide support: No\n");
            else
                infoW.rtbInfo.AppendText("External Remote Guide support: Yes\n");
            if ((camGuider.Info.mainChip.capabilitiesBits & 0x0008) == 0)
                infoW.rtbInfo.AppendText("Biorad TDI acquisition support: No\n");
            else
                infoW.rtbInfo.AppendText("Biorad TDI acquisition support: Yes\n");
            if ((camGuider.Info.mainChip.capabilitiesBits & 0x0010) == 0)
                infoW.rtbInfo.AppendText("AO8 dedected: No\n");
            else
                infoW.rtbInfo.AppendText("AO8 dedected: Yes\n");
            if ((camGuider.Info.mainChip.capabilitiesBits & 0x0020) == 0)
                infoW.rtbInfo.AppendText("Internal Frame Buffer: No\n");
            else
                infoW.rtbInfo.AppendText("Internal Frame Buffer: Yes\n");
            if ((camGuider.Info.mainChip.capabilitiesBits & 0x0040) == 0)
                infoW.rtbInfo.AppendText("StartExposure2 required: No\n");
            else
                infoW.rtbInfo.AppendText("StartExposure2 required: Yes\n");
            if ((camGuider.Info.mainChip.capabilitiesBits & 0x0002) == 0)
                infoW.rtbInfo.AppendText("Mechanical Shutter: Yes\n");
            else
                infoW.rtbInfo.AppendText("Mechanical Shutter: No, only an electronic shutter\n");
            if ((camGuider.Info.ccdBits & 0x0001u) == 0)
                infoW.rtbInfo.AppendText("Imaging: Mono CCD\n");
            else
            {
                infoW.rtbInfo.AppendText("Imaging: Color CCD\n");
                if ((camGuider.Info.ccdBits & 0x0002u) == 0)
                    infoW.rtbInfo.AppendText("Color Matrix: Bayer\n");
                else
                    infoW.rtbInfo.AppendText("Color Matrix: Truesense\n");
            }
        }

        /// <summary>
        /// This function writes the information to the window labled "Info".
        /// </summary>
        private void infoGuideChip()
        {
            // Reads the guideChip record for pixel size, gain, offset, noise and capability bits.
            // Width, height and ccdBits still come from camGuider and its Info, and no bad-column
            // or ABG line is written.
            double NoiseRms;
            int Offset;
            double Gain, pixelWidth, pixelHeight;
            int width, height;

            width = camGuider.Width;
            infoW.rtbInfo.AppendText("Width: " + width.ToString() + " pixel\n");
            height = camGuider.Height;
            infoW.rtbInfo.AppendText("Height: " + height.ToString() + " pixel\n");

            pixelWidth = camGuider.Info.guideChip.readoutInfo[0].pixelWidth;
            infoW.rtbInfo.AppendText("Pixel-Width: " + pixelWidth.ToString("0.##") + " um\n");
            pixelHeight = camGuider.Info.guideChip.readoutInfo[0].pixelHeight;
            infoW.rtbInfo.AppendText("Pixel-Height: " + pixelHeight.ToString("0.##") + " um\n");

            Gain = camGuider.Info.guideChip.readoutInfo[0].gain;
            infoW.rtbInfo.AppendText("Gain: " + Gain.ToString("0.####") + " e-/ADU\n");

            Offset = camGuider.Info.guideChip.offset;
            infoW.rtbInfo.AppendText("Ofset: " + Offset.ToString() + "\n");

            NoiseRms = camGuider.Info.guideChip.noiseRms;
            infoW.rtbInfo.AppendText("Noise: " + NoiseRms.ToString() + "\n");

            if ((camGuider.Info.guideChip.capabilitiesBits & 0x0001) == 0)
                infoW.rtbInfo.AppendText("CCD: Full Frame Device\n");
            else
                infoW.rtbInfo.AppendText("CCD: Frame Transfer Device\n");
            if ((camGuider.Info.guideChip.capabilitiesBits & 0x0002) == 0)
                infoW.rtbInfo.AppendText("Electronic Shutter: No\n");
            else
                infoW.rtbInfo.AppendText("Electronic Shutter: Yes (interline imaging CCD)\n");
            if ((camGuider.Info.guideChip.capabilitiesBits & 0x0004) == 0)
                infoW.rtbInfo.AppendText("External Remote Guide support: No\n");
            else
                infoW.rtbInfo.AppendText("External Remote Guide support: Yes\n");
            if ((camGuider.Info.guideChip.capabilitiesBits & 0x0008) == 0)
                infoW.rtbInfo.AppendText("Biorad TDI acquisition support: No\n");
            else
                infoW.rtbInfo.AppendText("Biorad TDI acquisition support: Yes\n");
            // For the guide chip the list goes from bit 0x0008 straight to bit 0x0020; no 0x0010
            // line is written.
            if ((camGuider.Info.guideChip.capabilitiesBits & 0x0020) == 0)
                infoW.rtbInfo.AppendText("Internal Frame Buffer: No\n");
            else
                infoW.rtbInfo.AppendText("Internal Frame Buffer: Yes\n");
            if ((camGuider.Info.guideChip.capabilitiesBits & 0x0040) == 0)
                infoW.rtbInfo.AppendText("StartExposure2 required: No\n");
            else
                infoW.rtbInfo.AppendText("StartExposure2 required: Yes\n");
            if ((camGuider.Info.guideChip.capabilitiesBits & 0x0002) == 0)
                infoW.rtbInfo.AppendText("Mechanical Shutter: Yes\n");
            else
                infoW.rtbInfo.AppendText("Mechanical Shutter: No, only an electronic shutter\n");
            if ((camGuider.Info.ccdBits & 0x0001u) == 0)
                infoW.rtbInfo.AppendText("Imaging: Mono CCD\n");
            else
            {
                infoW.rtbInfo.AppendText("Imaging: Color CCD\n");
                if ((camGuider.Info.ccdBits & 0x0002u) == 0)
                    infoW.rtbInfo.AppendText("Color Matrix: Bayer\n");
                else
                    infoW.rtbInfo.AppendText("Color Matrix: Truesense\n");
            }
        }

        /// <summary>
        /// Setting the partner checkbox raises its own CheckedChanged, which copies the value back
        /// here. Because the value is then already equal, Checked does not change again and the
        /// chain stops. As a result, both cameras get the flag and saveIni runs twice.
        /// </summary>
        private void cbLeaveCoolerOn2_CheckedChanged(object sender, EventArgs e)
        {
            camGuider.LeaveCoolerOn = cbLeaveCoolerOn2.Checked;
            cbLeaveCoolerOn1.Checked = cbLeaveCoolerOn2.Checked;
            saveIni();
        }

        /// <summary>
        /// Mirror of the handler above, with the main camera as the source.
        /// </summary>
        private void cbLeaveCoolerOn1_CheckedChanged(object sender, EventArgs e)
        {
            camMain.LeaveCoolerOn = cbLeaveCoolerOn1.Checked;
            cbLeaveCoolerOn2.Checked = cbLeaveCoolerOn1.Checked;
            saveIni();
        }

        /// <summary>
        /// Same mirroring scheme as the leave-cooler-on pair, for the automatic cooler start flag
        /// of the guider.
        /// </summary>
        private void cbCoolerAutoOn2_CheckedChanged(object sender, EventArgs e)
        {
            camGuider.AutoCoolerOn = cbCoolerAutoOn2.Checked;
            cbCoolerAutoOn1.Checked = cbCoolerAutoOn2.Checked;
            saveIni();
        }

        /// <summary>
        /// Main camera side of the automatic cooler pair; the partner box's handler sets
        /// camGuider.AutoCoolerOn.
        /// </summary>
        private void cbCoolerAutoOn1_CheckedChanged(object sender, EventArgs e)
        {
            camMain.AutoCoolerOn = cbCoolerAutoOn1.Checked;
            cbCoolerAutoOn2.Checked = cbCoolerAutoOn1.Checked;
            saveIni();
        }

        /// <summary>
        /// Both cooler buttons run the same coolerOnOff, so either one toggles the cooler.
        /// </summary>
        private void bCooler1_Click(object sender, EventArgs e)
        {
            coolerOnOff();
        }

        private void bCooler2_Click(object sender, EventArgs e)
        {
            coolerOnOff();
        }

        private void bFocus_Click(object sender, EventArgs e)
        {
            // Starts main camera focusing only when all seven status fields are zero. If a mode is
            // already running, a press clears buttonFocus only when that is focusing with the main
            // camera; otherwise the press does nothing.
            if (camMainStatus == 0 && camFocusStatus == 0 &&
                camGuiderStatus == 0 && camCalibrateStatus == 0 &&
                camSelectStarStatus == 0 && camPosStatus == 0 && camTargetStatus == 0)
            {
                Module1.showMainCamera = true; // Show main camera  
                // The focus window chosen here must match the camera picked by
                // Module1.showMainCamera just above.
                focusWindowPoint = focusWindow;
                initFocusWin(false, false);
                buttonFocus = true;
            }
            else if (buttonFocus && Module1.showMainCamera)
            {
                buttonFocus = false;
            }
        }

        private void bFocusGuider_Click(object sender, EventArgs e)
        {
            // Guider version of bFocus_Click. A press stops focusing only when the guider camera
            // is the one being shown.
            if (camMainStatus == 0 && camFocusStatus == 0 &&
                camGuiderStatus == 0 && camCalibrateStatus == 0 &&
                camSelectStarStatus == 0 && camPosStatus == 0 && camTargetStatus == 0)
            {
                Module1.showMainCamera = false; // Show guider camera
                focusWindowPoint = focusWindow1;
                initFocusWin(true, false);
                buttonFocus = true;
            }
            else if (buttonFocus && !Module1.showMainCamera)
            {
                buttonFocus = false;
            }
        }

        private void bTarget_Click(object sender, EventArgs e)
        {
            // Target mode uses the guider camera with initFocusWin's second argument set to true.
            // A later press clears buttonTarget whichever camera is shown.
            if (camMainStatus == 0 && camFocusStatus == 0 &&
                camGuiderStatus == 0 && camCalibrateStatus == 0 &&
                camSelectStarStatus == 0 && camPosStatus == 0 && camTargetStatus == 0)
            {
                Module1.showMainCamera = false; // Show guider camera
                focusWindowPoint = focusWindow1;
                initFocusWin(true, true);
                buttonTarget = true;
            }
            else if (buttonTarget)
            {
                buttonTarget = false;
            }
        }

        private void bColor_Click(object sender, EventArgs e)
        {
            // Runs only when an entry after the first is selected in cbFilterWheel. The loop keeps
            // the UI responsive until selectColor clears Module1.selectColorOpen or the program is
            // closing. Then it sets camFilterStatus to 5100 for the code that polls it.
            if (cbFilterWheel.SelectedIndex > 0)
            {
                selectColor.initSelectColor();
                selectColor.Show();
                Module1.selectColorOpen = true;
                while (Module1.selectColorOpen && !Module1.programClosing)
                {
                    Application.DoEvents();
                }
                camFilterStatus = 5100;
            }
        }

        private void bSetSequence_Click(object sender, EventArgs e)
        {            
            // Clears sequenceActive before the dialog opens. The wait loop also ends if
            // Module1.programActive turns false.
            sequenceActive = false;
            Module1.sequenceOpen = true;
            sequence.Show();
            while (Module1.sequenceOpen && !Module1.programClosing && Module1.programActive)
            {
                Application.DoEvents();
            }
            if (cbSequence.Checked)
            {                
                getSequenceData();
                // Without line-by-line mode the sequence runs once; with it, the count comes from
                // the dialog's numRepeat.
                if (!sequence.cbLineByLine.Checked)
                {
                    sequenceRepetitionCt = 1;
                }
                else
                {
                    sequenceRepetitionCt = (int)sequence.numRepeat.Value;
                }
                showSequenceInfo(true);
            }
        }

        private void cbAudioAlarm_CheckedChanged(object sender, EventArgs e)
        {
            checkAudioAlarm();
        }

        private void bSelectGuideStar_Click(object sender, EventArgs e)
        {
            // Works as a toggle: a press while selection is pending cancels it. A new selection
            // starts only when idle, a check that uses camReposStatus in place of camPosStatus.
            if (buttonSelectStar == true)
            {
                buttonSelectStar = false;
            }
            else
            {
                if (camMainStatus == 0 && camFocusStatus == 0 &&
                    camGuiderStatus == 0 && camCalibrateStatus == 0 && 
                    camSelectStarStatus == 0 && camReposStatus == 0 && camTargetStatus == 0)
                {
                    buttonSelectStar = true;
                }
            }
        }

        private void bCalibrate_Click(object sender, EventArgs e)
        {
            if (buttonCalibrate == true)
            {
                buttonCalibrate = false;
            }
            else
            {
                if (camMainStatus == 0 && camFocusStatus == 0 &&
                camGuiderStatus == 0 && camCalibrateStatus == 0 && 
                camSelectStarStatus == 0 && camReposStatus == 0 && camTargetStatus == 0)
                {
                    buttonCalibrate = true;
                    // Unchecking the meridian flip raises its CheckedChanged, which resets that
                    // box's text and color.
                    cbMeridianFlip.Checked = false;
                }
            }
        }

        private void bCalibrateAO_Click(object sender, EventArgs e)
        {

            // Same toggle-and-idle check as bCalibrate_Click, for buttonCalibrateAo, but the
            // meridian flip box is left alone.
            if (buttonCalibrateAo == true)
            {
                buttonCalibrateAo = false;
            }
            else
            {
                if (camMainStatus == 0 && camFocusStatus == 0 &&
                    camGuiderStatus == 0 && camCalibrateStatus == 0 && 
                    camSelectStarStatus == 0 && camReposStatus == 0 && camTargetStatus == 0)
                {
                    buttonCalibrateAo = true;
                }
            }
        }

        private void cbAutoRefind_CheckedChanged(object sender, EventArgs e)
        {
            // The handler only stores the setting; the new state is read elsewhere.
            saveIni();
        }

        private void cbDither_CheckedChanged(object sender, EventArgs e)
        {
            // Resets the accumulated dither offsets so a changed dither setting starts from zero.
            // It then flags the guiding loop to pick up the change.
            camGuider.ditherX = 0;
            camGuider.ditherY = 0;
            bgwGuideConditionChanged = true;
            saveIni();
        }

        private void bOpenImage_Click(object sender, EventArgs e)
        {
            imageWindow.Show();
            imageWindow.openImage(lWorkingPath.Text, true);
            // Limits the image window to the screen size minus 45 pixels. For example, on a
            // 1920-pixel-wide screen, a 2000-pixel window becomes 1875 pixels wide.
            if (imageWindow.Width > ScreenWidth - 45)
                imageWindow.Width = ScreenWidth - 45;
            if (imageWindow.Height > ScreenHeight - 45)
                imageWindow.Height = ScreenHeight - 45;
        }

        private void bClrMax_Click(object sender, EventArgs e)
        {
            // Zeroes both maxima and rewrites the labels, which then read "Maxim X:  0.00" and "Y:
            // 0.00".
            Module1.maxCorrY = 0.0;
            Module1.maxCorrX = Module1.maxCorrY;
            lMaxCorrX.Text = "Maxim X:  " + Module1.maxCorrX.ToString("0.00");
            lMaxCorrY.Text = "Y:  " + Module1.maxCorrY.ToString("0.00");
        }

        private void cbNightView_CheckedChanged(object sender, EventArgs e)
        {
            setBackColorNightView(cbNightView.Checked);
        }

        private void bUserManual_Click(object sender, EventArgs e)
        {
            try
            {
                // Starting the PDF path hands it to the system's default viewer. If that throws
                // Win32Exception, the path is passed in quotes to xdg-open instead.
                System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath + "\\SbigControl.pdf");
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Mono starts no viewer for a document by itself; the desktop's opener does.
                System.Diagnostics.Process.Start("xdg-open", "\"" + System.Windows.Forms.Application.StartupPath + "\\SbigControl.pdf\"");
            }
        }

        private void rbBias_CheckedChanged(object sender, EventArgs e)
        {
            // A bias frame forces the exposure text to "0.01" ("0.##" format) and locks the field.
            // Unchecking unlocks the field but leaves that text in place.
            if (rbBias.Checked == true)
            {
                tExposure.Text = 0.01.ToString("0.##");
                tExposure.Enabled = false;
            }
            else
            {
                tExposure.Enabled = true;
            }
        }

        private void cbMeridianFlip_CheckedChanged(object sender, EventArgs e)
        {
            // The label and color show whether meridian flip is active, making the checked state
            // easy to see.
            if (cbMeridianFlip.Checked == true)
            {
                cbMeridianFlip.Text = "Meridian-Flip ACTIVE!";
                cbMeridianFlip.ForeColor = Color.Yellow;
            }
            else
            {
                cbMeridianFlip.Text = "Meridian-Flip";
                cbMeridianFlip.ForeColor = Color.Black;
            }
        }

        private void pbGuideDisplay_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking the guide display during guiding, but not while imaging, shuts the guider
            // camera down, flags the change and sets camGuiderStatus to 2100 for the polling code.
            if (buttonGuide == true && buttonImaging == false)
            {
                camGuider.shutDown();
                bgwGuideConditionChanged = true;
                camGuiderStatus = 2100;
            }
        }

        private void bYp_MouseDown(object sender, MouseEventArgs e)
        {
            // Press-and-hold controls: each MouseDown sets a direction flag and the matching
            // MouseUp clears it, so the flag stays true only while the button is held.
            bgwRelYp = true;
        }

        private void bYm_MouseDown(object sender, MouseEventArgs e)
        {
            bgwRelYm = true;
        }

        private void bXm_MouseDown(object sender, MouseEventArgs e)
        {
            bgwRelXm = true;
        }

        private void bXp_MouseDown(object sender, MouseEventArgs e)
        {
            bgwRelXp = true;
        }

        private void bYp_MouseUp(object sender, MouseEventArgs e)
        {
            bgwRelYp = false;
        }

        private void bYm_MouseUp(object sender, MouseEventArgs e)
        {
            bgwRelYm = false;
        }

        private void bXm_MouseUp(object sender, MouseEventArgs e)
        {
            bgwRelXm = false;
        }

        private void bXp_MouseUp(object sender, MouseEventArgs e)
        {
            bgwRelXp = false;
        }

        private void cbSequence_CheckedChanged(object sender, EventArgs e)
        {            
            if (cbSequence.Checked)
            {               
                // The repeat count is read before getSequenceData. If that call returns false, the
                // box is unchecked again, which re-enters this handler and hides lSequence.
                sequenceRepetitionCt = (int)sequence.numRepeat.Value;
                if (getSequenceData())
                {
                    showSequenceInfo(true);                   
                    lSequence.Visible = true;
                }
                else
                    cbSequence.Checked = false;
            }
            else
            {                
                lSequence.Visible = false;
            }
        }

        private void tMinExpTime_TextChanged(object sender, EventArgs e)
        {
            // Changes to any guide setting here only raise bgwGuideConditionChanged for the
            // guiding loop to handle.
            bgwGuideConditionChanged = true;
        }

        private void rbG12_CheckedChanged(object sender, EventArgs e)
        {
            // Each of the four radio buttons sets the same flag; CheckedChanged fires for both the
            // button being cleared and the one being set.
            bgwGuideConditionChanged = true;
        }

        private void rbG16_CheckedChanged(object sender, EventArgs e)
        {
            bgwGuideConditionChanged = true;
        }

        private void rbG24_CheckedChanged(object sender, EventArgs e)
        {
            bgwGuideConditionChanged = true;
        }

        private void rbG32_CheckedChanged(object sender, EventArgs e)
        {
            bgwGuideConditionChanged = true;
        }

        private void bAscom_Click(object sender, EventArgs e)
        {
            ascomWindow.Show();
        }

        private void tObject_TextChanged(object sender, EventArgs e)
        {
            // Marks the object name as changed before any cleanup. Every assignment to Text below
            // raises this handler again, nested.
            objectChanged = true;

            // Strips leading spaces one at a time: " M31" becomes "M31", and a lone space becomes
            // empty. The loop ends at the first non-space character or on empty text.
            while (tObject.Text != "")
            {
                if (tObject.Text == " ")
                {
                    tObject.Text = "";
                    break;
                }
                else
                {
                    if (tObject.Text[0] == ' ')
                    {
                        tObject.Text = tObject.Text.Substring(1);
                    }
                    else
                    {
                        break;
                    }
                }
            }

            // If the text contains a character that is not allowed in file names, the last
            // character is removed and the caret moves to the end. For example, typing "/" after
            // "M31" leaves "M31".
            if (tObject.Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                tObject.Text = tObject.Text.Remove(tObject.Text.Length - 1);
                tObject.SelectionStart = tObject.Text.Length;
                tObject.SelectionLength = 0;
            }

            // The ASCOM window receives the name only after it has been cleaned.
            ascomWindow.ObjectName = tObject.Text;
        }

        private void cbXY_CheckedChanged(object sender, EventArgs e)
        {
            // In XY mode the label reads "Rel.Y" and a separate X aggressiveness field with its
            // label is shown; otherwise a single "Relay" value is used.
            if (cbXY.Checked)
            {
                lRelY.Text = "Rel.Y";
                numRelayAggressX.Visible = true;
                lRelX.Visible = true;
            }
            else
            {
                lRelY.Text = "Relay";
                numRelayAggressX.Visible = false;
                lRelX.Visible = false;
            }
            saveIni();
        }

        private void bOut1_Click(object sender, EventArgs e)
        {
            // The outputs toggle only while the serial connection is active or simulation is on.
            if (comActive || cbSimulate.Checked)
            {
                if (out1Active)
                    out1Off();
                else
                    out1On();
            }
        }

        private void bOut2_Click(object sender, EventArgs e)
        {
            if (comActive || cbSimulate.Checked)
            {
                if (out2Active)
                    out2Off();
                else
                    out2On();
            }
        }

        /// <summary>
        /// Output 1 is driven inverted: off sets RTS true and on sets it false. In simulation, only
        /// the button color and flag change.
        /// </summary>
        private void out1Off()
        {
            if (cbSimulate.Checked == false)
            {
                serialPort1.RtsEnable = true;
            }
            bOut1.BackColor = buttonBackColor;
            out1Active = false;
        }

        private void out1On()
        {
            if (cbSimulate.Checked == false)
            {
                serialPort1.RtsEnable = false;
            }
            bOut1.BackColor = Color.YellowGreen;
            out1Active = true;
        }

        private void out2Off()
        {
            if (cbSimulate.Checked == false)
            {
                serialPort1.DtrEnable = false;
            }
            bOut2.BackColor = buttonBackColor;
            out2Active = false;
        }

        /// <summary>
        /// Output 2 follows DTR directly: on sets DTR true. Like output 1, the serial port is left
        /// untouched in simulation.
        /// </summary>
        private void out2On()
        {
            if (cbSimulate.Checked == false)
            {
                serialPort1.DtrEnable = true;
            }
            bOut2.BackColor = Color.YellowGreen;
            out2Active = true;
        }

        private void bPos_Click(object sender, EventArgs e)
        {
            // Both position windows are initialized before buttonPos is set, so they are ready
            // when the mode starts.
            if (camMainStatus == 0 && camFocusStatus == 0 &&
                camGuiderStatus == 0 && camCalibrateStatus == 0 &&
                camSelectStarStatus == 0 && camPosStatus == 0 && camTargetStatus == 0)
            {
                initPosWin();
                initPosWin1();
                buttonPos = true;
            }
            else if (buttonPos == true)
            {
                buttonPos = false;
            }
        }

        private void cbFixGuideExposure_CheckedChanged(object sender, EventArgs e)
        {
            // Flags the guiding loop about the changed setting and stores it.
            bgwGuideConditionChanged = true;
            saveIni();
        }

        private void bSpectro_Click(object sender, EventArgs e)
        {
            // Every click creates a new Spectro window and replaces the reference in spec.
            spec = new Spectro();
            spec.Show();
        }

        protected override void Dispose(bool disposing)
        {
            // DisposeComponents runs inside try so that base.Dispose(true) runs even if it throws.
            // On the finalizer path only the base class is called.
            if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
