/*
 * Manages the main window's display state. It enables or locks controls depending on whether a
 * camera is connected and which guide mode is chosen, and switches the main window and its child
 * windows between the start colors and a red night palette held in the shared formBackColor,
 * textBackColor and buttonBackColor fields. It also copies the current object's guide star files
 * to fixed "__Actual" names, draws a crosshair into an image mask and clears the focus graph
 * bitmaps. It latches guide relay states into the bgwRelState flags for display and searches
 * detected stars for a match to stored pattern vectors, first with the three-star check and then
 * with the two-star check.
 */
using ASCOM.DriverAccess;

using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace SC11
{
	//***********************************************************
	public partial class mainWin : Form
	{
		/// <summary>
		/// Puts the window into the no-camera state. Camera, guide and calibration controls are
		/// disabled, setup choices (simulation, ethernet, guide mode, filter wheel) stay editable,
		/// and the light frame type is forced on.
		/// </summary>
		private void displayNoCam()
		{
			ipLabel.Visible = false;
			tabCooler.Visible = false;
			pGuideDisplay.Enabled = false;
			pMainCamera.Enabled = false;
			pGuideCamera.Enabled = false;
			rbLight.Checked = true;
			cbSimulate.Enabled = true;
			cbEthernet.Enabled = true;
			rbExternalGuide.Enabled = true;
			rbInternalGuide.Enabled = true;
			rbWithoutGuide.Enabled = true;
			rbSeperateGuideCamera.Enabled = true;
			cbFilterWheel.Enabled = true;
			bCalibrate.Enabled = false;
			numCalX.Enabled = false;
			numCalY.Enabled = false;
			numCalExpTime.Enabled = false;
			cbMeridianFlip.Enabled = false;
			cbManual.Enabled = false;
			bCalibrate.Enabled = false;
			bCalibrateAO.Enabled = false;
		}
		/// <summary>
		/// Reverses displayNoCam once a camera is connected. Setup choices are locked, and guide
		/// and calibration controls are enabled only when a guide mode other than "without guide"
		/// is selected.
		/// </summary>
		private void displayCam()
		{
			tabCooler.Visible = true;
			if (!rbWithoutGuide.Checked)
			{
				pGuideDisplay.Enabled = true;
				pGuideCamera.Enabled = true;
				pCalibrate.Enabled = true;
				numCalX.Enabled = true;
				numCalY.Enabled = true;
				numCalExpTime.Enabled = true;
				cbMeridianFlip.Enabled = true;
				cbManual.Enabled = true;
				bCalibrate.Enabled = true;
				// bCalibrateAO is only ever switched on here, so when cbAO is unchecked it keeps
				// whatever enabled state it already had.
				if (cbAO.Checked) bCalibrateAO.Enabled = true;
			}
			pMainCamera.Enabled = true;
			cbSimulate.Enabled = false;
			cbEthernet.Enabled = false;
			rbExternalGuide.Enabled = false;
			rbInternalGuide.Enabled = false;
			rbWithoutGuide.Enabled = false;
			rbSeperateGuideCamera.Enabled = false;
			cbFilterWheel.Enabled = false;
			// The position button follows the guide mode: with no guiding there is nothing to
			// position, so it is disabled.
			if (rbWithoutGuide.Checked)
			{
				bPos.Enabled = false;
			}
			else bPos.Enabled = true;
		}
		/// <summary>
		/// Copies the three guide star files named after the object text to fixed working names;
		/// for object "M51", M51_Dark.fit, M51_Light.fit and M51.txt become __Actual_Dark.fit,
		/// __Actual_Light.fit and __Actual.txt.
		/// </summary>
		private void copyGuideData()
		{
			string fileStr = null;
			// Each target is deleted first because File.Copy without the overwrite flag throws
			// IOException when the destination exists.
			if (File.Exists("C:\\SbigControl\\GuideStarData\\__Actual_Dark.fit")) File.Delete("C:\\SbigControl\\GuideStarData\\__Actual_Dark.fit");
			fileStr = "C:\\SbigControl\\GuideStarData\\" + tObject.Text + "_Dark.fit";
			// A missing source makes File.Copy throw FileNotFoundException; by then that step's
			// old __Actual file is already deleted and earlier copies have completed.
			File.Copy(fileStr, "C:\\SbigControl\\GuideStarData\\__Actual_Dark.fit");
			if (File.Exists("C:\\SbigControl\\GuideStarData\\__Actual_Light.fit")) File.Delete("C:\\SbigControl\\GuideStarData\\__Actual_Light.fit");
			fileStr = "C:\\SbigControl\\GuideStarData\\" + tObject.Text + "_Light.fit";
			File.Copy(fileStr, "C:\\SbigControl\\GuideStarData\\__Actual_Light.fit");
			if (File.Exists("C:\\SbigControl\\GuideStarData\\__Actual.txt")) File.Delete("C:\\SbigControl\\GuideStarData\\__Actual.txt");
			fileStr = "C:\\SbigControl\\GuideStarData\\" + tObject.Text + ".txt";
			File.Copy(fileStr, "C:\\SbigControl\\GuideStarData\\__Actual.txt");
		}
		/// <summary>
		/// The image alarm option is only offered while the audio alarm is on, and it is unchecked
		/// when hidden so a hidden option cannot stay active.
		/// </summary>
		private void checkAudioAlarm()
		{
			if (cbAudioAlarm.Checked)
			{
				cbAlarmImage.Visible = true;
			}
			else
			{
				cbAlarmImage.Checked = false;
				cbAlarmImage.Visible = false;
			}
		}
		/// <summary>
		/// Sets the first ct elements to val; ct of zero or less leaves the array unchanged, and ct
		/// above the array length throws IndexOutOfRangeException.
		/// </summary>
		private void initBoolArray(bool[] bpt, int ct, bool val)
		{
			for (int i = 0; i < ct; i++)
				bpt[i] = val;
		}

		/// <summary>
		/// mode true switches to the red palette and false restores the start colors. Comparing
		/// against the form's current BackColor makes a repeated call with the same mode leave
		/// every control color unchanged.
		/// </summary>
		private void setBackColorNightView(bool mode)
		{
			bool setColorFlag = false;
			if ((mode) && (BackColor == startFormBackColor))
			{
				formBackColor = Color.IndianRed;
				textBackColor = Color.PaleVioletRed;
				buttonBackColor = Color.Red;
				setColorFlag = true;
			}
			else if((!mode)&&(BackColor!=startFormBackColor))
			{
				formBackColor = startFormBackColor;
				textBackColor = startTextBackColor;
				buttonBackColor = startButtonBackColor;
				setColorFlag = true;
			}
			// The ASCOM window's button color field is refreshed on every call, even when no color
			// change follows.
			ascomWindow.buttonBackColor = buttonBackColor;
			if (setColorFlag)
			{
				this.BackColor = formBackColor;
				cbAO.BackColor = formBackColor;
				cbSuspendGuiding.BackColor = formBackColor;
				tObject.BackColor = textBackColor;
				tExposure.BackColor = textBackColor;
				tMinExpTime.BackColor = textBackColor;
				cbFilterWheel.BackColor = textBackColor;
				numAoAggress.BackColor = textBackColor;
				numRelayAggress.BackColor = textBackColor;
				numRelayAggressX.BackColor = textBackColor;
				cbXY.BackColor = textBackColor;
				numAverage.BackColor = textBackColor;
				numCalX.BackColor = textBackColor;
				numCalY.BackColor = textBackColor;
				tName.BackColor = textBackColor;
				numCalExpTime.BackColor = textBackColor;
				// Buttons whose state flag is set keep their current color, so an active-state
				// highlight is not overwritten by the palette switch.
				if(!out1Active)
					bOut1.BackColor = buttonBackColor;
				if(!out2Active)
					bOut2.BackColor = buttonBackColor;
				if (!targetActive)
					bTarget.BackColor = buttonBackColor;
				tPosGuide.BackColor = textBackColor;
				tPosMain.BackColor = textBackColor;
				// The connect button likewise keeps its color while a connection is active.
				if (!Module1.connectActive) bConnect.BackColor = buttonBackColor;
				bAscom.BackColor = buttonBackColor;
				bFocus.BackColor = buttonBackColor;
				bFocusGuider.BackColor = buttonBackColor;
				bExposure.BackColor = buttonBackColor;
				bGuide.BackColor = buttonBackColor;
				bRepos.BackColor = buttonBackColor;
				bSelectGuideStar.BackColor = buttonBackColor;
				bCalibrate.BackColor = buttonBackColor;
				bCalibrateAO.BackColor = buttonBackColor;
				bXp.BackColor = buttonBackColor;
				bXm.BackColor = buttonBackColor;
				bYp.BackColor = buttonBackColor;
				bYm.BackColor = buttonBackColor;
				bClrMax.BackColor = buttonBackColor;
				bCCDInfo.BackColor = buttonBackColor;
				bOpenImage.BackColor = buttonBackColor;
				bSettings.BackColor = buttonBackColor;
				bFilterSet.BackColor = buttonBackColor;
				bSetWorkingPath.BackColor = buttonBackColor;
				bOptions.BackColor = buttonBackColor;
				bSetSequence.BackColor = buttonBackColor;
				bColor.BackColor = buttonBackColor;
				bUserManual.BackColor = buttonBackColor;
				tabMainCooler.BackColor = formBackColor;
				tabGuiderCooler.BackColor = formBackColor;
				bSetTemp1.BackColor = buttonBackColor;
				bSetTemp2.BackColor = buttonBackColor;
				bCooler1.BackColor = buttonBackColor;
				bCooler2.BackColor = buttonBackColor;
				focusWindow.BackColor = formBackColor;
				focusWindow.menuStrip1.BackColor = formBackColor;
				focusWindow.numClip.BackColor = textBackColor;
				focusWindow.numExpTime.BackColor = textBackColor;
				focusWindow1.BackColor = formBackColor;
				focusWindow1.menuStrip1.BackColor = formBackColor;
				focusWindow1.numClip.BackColor = textBackColor;
				focusWindow1.numExpTime.BackColor = textBackColor;
				fwTarget.BackColor = formBackColor;
				fwTarget.menuStrip1.BackColor = formBackColor;
				fwTarget.numClip.BackColor = textBackColor;
				fwTarget.numExpTime.BackColor = textBackColor;
				imageWindow.BackColor = formBackColor;
				imageWindow.menuStrip1.BackColor = formBackColor;
				imageWindow.numClip.BackColor = textBackColor;
				expWin.BackColor = formBackColor;
				expWin.menuStrip1.BackColor = formBackColor;
				expWin.numClip.BackColor = textBackColor;
				guideWin.BackColor = formBackColor;
				reposWin.BackColor = formBackColor;
				options.BackColor = formBackColor;
				options.tAperture.BackColor = textBackColor;
				options.tApertureB.BackColor = textBackColor;
				options.tTelescope.BackColor = textBackColor;
				options.tTelescopeB.BackColor = textBackColor;
				options.tObserver.BackColor = textBackColor;
				options.tFocalLength.BackColor = textBackColor;
				options.tFocalLengthB.BackColor = textBackColor;
				options.bOk.BackColor = buttonBackColor;
				infoW.BackColor = formBackColor;
				cameraSelect.BackColor = formBackColor;
				cameraSelect.bOk.BackColor = buttonBackColor;
				guideStarEnter.BackColor = formBackColor;
				guideStarEnter.bLastPosition.BackColor = buttonBackColor;
				guideStarEnter.bOk.BackColor = buttonBackColor;
				guideStarEnter.numGuideEnterX.BackColor = textBackColor;
				guideStarEnter.numGuideEnterY.BackColor = textBackColor;
				sequence.BackColor = formBackColor;
				sequence.OkButton.BackColor = textBackColor;
				sequence.tExposure1.BackColor = textBackColor;
				sequence.tExposure2.BackColor = textBackColor;
				sequence.tExposure3.BackColor = textBackColor;
				sequence.tExposure4.BackColor = textBackColor;
				sequence.tExposure5.BackColor = textBackColor;
				sequence.tExposure6.BackColor = textBackColor;
				sequence.cbFilterWheel1.BackColor = textBackColor;
				sequence.cbFilterWheel2.BackColor = textBackColor;
				sequence.cbFilterWheel3.BackColor = textBackColor;
				sequence.cbFilterWheel4.BackColor = textBackColor;
				sequence.cbFilterWheel5.BackColor = textBackColor;
				sequence.cbFilterWheel6.BackColor = textBackColor;
				sequence.numNrOfImages1.BackColor = textBackColor;
				sequence.numNrOfImages2.BackColor = textBackColor;
				sequence.numNrOfImages3.BackColor = textBackColor;
				sequence.numNrOfImages4.BackColor = textBackColor;
				sequence.numNrOfImages5.BackColor = textBackColor;
				sequence.numNrOfImages6.BackColor = textBackColor;
				settings.BackColor = formBackColor;
				settings.bDefault.BackColor = buttonBackColor;
				settings.bOk.BackColor = buttonBackColor;
				settings.numADU.BackColor = textBackColor;
				settings.numAoThreshold.BackColor = textBackColor;
				settings.numAoX.BackColor = textBackColor;
				settings.numAoY.BackColor = textBackColor;
				settings.numBorderPixel.BackColor = textBackColor;
				settings.numDefaultFilter.BackColor = textBackColor;
				settings.numFadeReact.BackColor = textBackColor;
				settings.numFlatHisto.BackColor = textBackColor;
				settings.numFocusSize.BackColor = textBackColor;
				settings.numLooseStarAbort.BackColor = textBackColor;
				settings.numMinRelTime.BackColor = textBackColor;
				settings.numMinStarSize.BackColor = textBackColor;
				settings.numOverAverage.BackColor = textBackColor;
				settings.numPixelDAC.BackColor = textBackColor;
				settings.numRefind.BackColor = textBackColor;
				settings.numRelayPixel.BackColor = textBackColor;
				settings.numReposAO.BackColor = textBackColor;
				settings.numReposMinPixel.BackColor = textBackColor;
				settings.numWorkADU.BackColor = textBackColor;
				settings.tRmsMax.BackColor = textBackColor;
				setFilterWindow.BackColor = formBackColor;
				setFilterWindow.OkButton.BackColor = buttonBackColor;
				setFilterWindow.tFilter1.BackColor = textBackColor;
				setFilterWindow.tFilter2.BackColor = textBackColor;
				setFilterWindow.tFilter3.BackColor = textBackColor;
				setFilterWindow.tFilter4.BackColor = textBackColor;
				setFilterWindow.tFilter5.BackColor = textBackColor;
				setFilterWindow.tFilter6.BackColor = textBackColor;
				setFilterWindow.tFilter7.BackColor = textBackColor;
				setFilterWindow.tFilter8.BackColor = textBackColor;
				setFilterWindow.tFilter9.BackColor = textBackColor;
				setFilterWindow.tFilter10.BackColor = textBackColor;
				setTempWindow.BackColor = formBackColor;
				setTempWindow.bOk.BackColor = buttonBackColor;
				setTempWindow.numMaxPower.BackColor = buttonBackColor;
				setTempWindow.numSetTemp.BackColor = buttonBackColor;
				selectColor.BackColor = formBackColor;
				selectColor.bOk.BackColor = buttonBackColor;
				msgWin.BackColor = formBackColor;
				msgWin.bCancel.BackColor = buttonBackColor;
				msgWin.bOk.BackColor = buttonBackColor;
				ascomWindow.BackColor = formBackColor;
				// The autofocus and focuser buttons keep their active coloring while those
				// functions run.
				if(!ascomWindow.autofocusActive)
					ascomWindow.bAFstart.BackColor = buttonBackColor;
				if (!ascomWindow.focuserActive) ascomWindow.bConnectFocuser.BackColor = buttonBackColor;
				ascomWindow.bGotoRotatorPos.BackColor = buttonBackColor;
				ascomWindow.bConnectRotator.BackColor = buttonBackColor;
				ascomWindow.bCorrRotatorPos.BackColor = buttonBackColor;
				ascomWindow.bGotoTelescope.BackColor = buttonBackColor;
				ascomWindow.bQueryTelescope.BackColor = buttonBackColor;
				ascomWindow.bGetActualImage.BackColor = buttonBackColor;
				ascomWindow.bGetImage.BackColor = buttonBackColor;
				ascomWindow.bGetLastCoordinates.BackColor = buttonBackColor;
				ascomWindow.bConnectTelescope.BackColor = buttonBackColor;
				ascomWindow.bClose.BackColor = buttonBackColor;
				ascomWindow.bSettings.BackColor = buttonBackColor;
				ascomWindow.numAutoFocusMinutes.BackColor = textBackColor;
				ascomWindow.numFocusDefaultFilter.BackColor = textBackColor;
				ascomWindow.numFocusPos.BackColor = textBackColor;
				ascomWindow.numRotatorCorrPos.BackColor = textBackColor;
				ascomWindow.numRotatorPos.BackColor = textBackColor;
				ascomWindow.tObject.BackColor = textBackColor;
			}

		}

		//*****************************************

		private void drawCrossHair(Camera cameraPt, ImageMemory mem)
		{
			// Marks a crosshair in the row-major width*height mask through the middle row and
			// middle column, leaving a 12-pixel gap at the center. For width 100 and height 80,
			// row 40 starts at index 4000, columns 0–43 and 56–99 are set, and column 50 is set on
			// rows 0–33 and 46–79. Only true values are written, so earlier marks stay, and the
			// mask must hold at least width*height entries.
			int i;
			int j;
			int width;
			int height;
			bool[] mask=null;
			width = cameraPt.SubWin.width;
			height = cameraPt.SubWin.height;
			mask = mem.Mask;
			j = (height / 2) * width;
			for (i = 0; i < (width / 2 - 6); i++)
			{
				mask[j + i] = true;
			}
			for (i = (width / 2 + 6); i < width; i++)
			{
				mask[j + i] = true;
			}
			i = width / 2;
			for (j = 0; j < (height / 2 - 6); j++)
			{
				mask[j * width + i] = true;
			}
			for (j = (height / 2 + 6); j < height; j++)
			{
				mask[j * width + i] = true;
			}
		}
		//***********************************************************
                                   
		private void initFgraph(bool mode)
		{
			// mode true selects focusWindow1's bitmap and graphics, false selects focusWindow's.
			// Every pixel over the graph panel's width and height is set to light gray, and the
			// bitmap is then drawn 20 pixels right of the graphics origin. The bitmap must be at
			// least the panel's size, or SetPixel throws.
			int i;
			int j;
			if (mode)
			{
				for (i = 0; i < focusWindow1.pGraph.Width; i++)
				{
					for (j = 0; j < focusWindow1.pGraph.Height; j++)
					{
						bmFgraph1.SetPixel(i, j, Color.LightGray);
					}
				}
				gFgraph1.DrawImageUnscaled(bmFgraph1, 20, 0);
			}
			else
			{
				for (i = 0; i < focusWindow.pGraph.Width; i++)
				{
					for (j = 0; j < focusWindow.pGraph.Height; j++)
					{
						bmFgraph.SetPixel(i, j, Color.LightGray);
					}
				}
				gFgraph.DrawImageUnscaled(bmFgraph, 20, 0);
			}
		}
		//**********************************************************

		private void setRelayDisplayFlag()
		{
			// The ASCOM telescope's pulse guide state is read when ASCOM is available, the
			// telescope is active and ASCOM guiding is checked; otherwise the camera relay is
			// queried, passing the meridian flip setting.
			if ((ascomAvailable) && (ascomWindow.telescopeActive) && (ascomWindow.cbGuide.Checked))
			{
				// The flags are only ever set to true here, never cleared, so a relay seen active
				// at any poll stays shown until other code resets the flag.
				if (!bgwRelStateXp) bgwRelStateXp = ascomWindow.aGuide.XpActive;
				if (!bgwRelStateXm) bgwRelStateXm = ascomWindow.aGuide.XmActive;
				if (!bgwRelStateYp) bgwRelStateYp = ascomWindow.aGuide.YpActive;
				if (!bgwRelStateYm) bgwRelStateYm = ascomWindow.aGuide.YmActive;
			}
			else
			{
				camGuider.getRelay(cbMeridianFlip.Checked);
				if (!bgwRelStateXp) bgwRelStateXp = camGuider.Relay.XpActive;
				if (!bgwRelStateXm) bgwRelStateXm = camGuider.Relay.XmActive;
				if (!bgwRelStateYp) bgwRelStateYp = camGuider.Relay.YpActive;
				if (!bgwRelStateYm) bgwRelStateYm = camGuider.Relay.YmActive;
			}
		}
		/// <summary>
		/// Searches for an ordered triple of distinct detected stars that matches one of the stored
		/// pattern vectors. x and y are handed to the check methods, and the result reports whether
		/// any check succeeded.
		/// </summary>
		unsafe private bool patternStarMatchUnrotated(_PatternVector[,] pSrc, _starStruct* ss, int ctS, int ct, double* x, double* y)
		{
			bool found = false;
			int i;
			int j;
			int i1;
			int j1;
			int i2;
			int j2;
			bool corrBool = false;
			_PatternVector p1;

			p1 = new _PatternVector();

			found = false;
			corrBool = false;
			// When either count is 2, corrBool starts true, so only the two-star check runs and
			// the while loop makes a single pass.
			if ((ctS == 2) || (ct == 2)) corrBool = true;

			//try to find a match, first winout correction
			while (found == false)
			{
				// Sets how much of the pattern array to scan from the stored star count: 2 gives
				// 1x1, 3 gives 3x1, 4 gives 4x3, and any other count gives ctS rows by 6 columns.
				// For ctS 4, twelve vectors are tried, so pSrc must be at least that large.
				if (ctS == 2) { i2 = 1; j2 = 1; }
				else
				{
					i2 = ctS;
					if (ctS == 3) { j2 = 1; }
					else
					{
						if (ctS == 4) { j2 = 3; }
						else { j2 = 6; }
					}
				}
				for (i1 = 0; ((i1 < i2) && (!found)); i1++)
				{
					for (j1 = 0; ((j1 < j2) && (!(found))); j1++)
					{
						p1 = pSrc[i1,j1];
						// With three or more detected stars, every ordered triple of distinct
						// indices is tried, ct*(ct-1)*(ct-2) of them, so ct 5 gives 60 tries per
						// vector. Otherwise the first two stars are checked, with the second
						// passed twice.
						if (ct >= 3)
						{
							for (i = 0; ((i < ct) && (!found)); i++)
							{
								for (j = 0; ((j < ct) && (!found)); j++)
								{
									if (j != i)
									{
										for (int k = 0; ((k < ct) && (!found)); k++)
										{
											if ((k != j) && (k != i))
											{
												if (corrBool) found = pattern2StarCheck(p1, ss[i], ss[j], ss[k], x, y);
												else found = pattern3StarCheck(p1, ss[i], ss[j], ss[k], x, y);
											}
										}
									}

								}
							}
						}
						else found = pattern2StarCheck(p1, ss[0], ss[1], ss[1], x, y);
					}
				}
				// After the pass with the two-star check the loop stops whether or not a match was
				// found. A first pass without a match switches to the two-star check and repeats,
				// while a match ends the loop through the while condition.
				if (corrBool) break;
				corrBool = true;
			}
			return found;
		}
	}
}
