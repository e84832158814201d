using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SC11
{
    public partial class mainWin : Form
    {
        /// <summary>One image of a sequence: its line (0 to 5), its number in the line and its pass.</summary>
        private struct SequenceStep
        {
            public int line;
            public int image;
        }

        private List<SequenceStep> sequenceSteps = new List<SequenceStep>();
        private int sequenceStep;
        private int filterTarget;
        private bool seqOut1, seqOut2;

        /// <summary>
        /// The filter wheel: 5100 starts the move to the chosen slot (filterPos, 0 based), 5110
        /// waits until the wheel is there.
        /// </summary>
        private unsafe void bgwFilterWheel(BackgroundWorker worker)
        {
            ushort err;
            switch (camFilterStatus)
            {
                case 5100:
                    if (cbFilterWheelIndex == 0)
                    {
                        camFilterStatus = 0;
                        break;
                    }
                    filterTarget = *filterPos + 1;
                    err = camMain.cfwGoto(filterTarget);
                    if (err != 0)
                    {
                        camFilterStatus = 0;
                        setGuiError(worker, err, "CFW Goto", bgwStatus);
                        break;
                    }
                    camFilterStatus = 5110;
                    sendReportProgress(worker, 6);
                    break;
                case 5110:
                    if (!buttonTimerTick)
                        break;
                    buttonTimerTick = false;
                    int slot;
                    bool moving;
                    err = camMain.cfwQuery(out slot, out moving);
                    if (err != 0)
                    {
                        camFilterStatus = 0;
                        setGuiError(worker, err, "CFW Query", bgwStatus);
                        break;
                    }
                    if (!moving && slot == filterTarget)
                    {
                        camFilterStatus = 0;
                        sendReportProgress(worker, 7);
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds one pass of the sequence from its used lines (checked, at least one image, an
        /// exposure of 0.01 to 3600 s): line by line all images of a line before the next,
        /// otherwise one image of each line in turn. False when no line is usable.
        /// </summary>
        private unsafe bool getSequenceData()
        {
            sequenceSteps.Clear();
            int maxImages = 0;
            for (int i = 0; i < 6; i++)
                if (usableLine(i))
                    maxImages = Math.Max(maxImages, sequenceEntries[i]._nrOfImages);
            if (sequence.cbLineByLine.Checked)
            {
                for (int i = 0; i < 6; i++)
                    if (usableLine(i))
                        for (int k = 0; k < sequenceEntries[i]._nrOfImages; k++)
                            sequenceSteps.Add(new SequenceStep { line = i, image = k + 1 });
            }
            else
            {
                for (int k = 0; k < maxImages; k++)
                    for (int i = 0; i < 6; i++)
                        if (usableLine(i) && k < sequenceEntries[i]._nrOfImages)
                            sequenceSteps.Add(new SequenceStep { line = i, image = k + 1 });
            }
            sequenceStep = 0;
            sequenceFirstTimeCt = 0;
            return sequenceSteps.Count > 0;
        }

        private unsafe bool usableLine(int i)
        {
            SequenceEntry* e = &sequenceEntries[i];
            return e->_use != 0 && e->_nrOfImages > 0 && e->_exposure >= 0.01 && e->_exposure <= 3600;
        }

        /// <summary>
        /// Shows which line, image and repetition runs (start: the first of the sequence).
        /// </summary>
        private void showSequenceInfo(bool start)
        {
            if (sequenceSteps.Count == 0)
            {
                lSequence.Text = "-";
                return;
            }
            int step = start ? 0 : Math.Min(sequenceStep, sequenceSteps.Count * Math.Max(1, sequenceRepetitionCt) - 1);
            SequenceStep s = sequenceSteps[step % sequenceSteps.Count];
            lSequence.Text = "Line " + (s.line + 1) + "  Image " + s.image + "  Repeat " + (step / sequenceSteps.Count + 1) + "/" + Math.Max(1, sequenceRepetitionCt);
        }

        /// <summary>
        /// Takes the exposure of the current sequence step: its type, binning, time, name prefix,
        /// outputs and guiding; moves the wheel to its filter first when that is another.
        /// </summary>
        private unsafe void prepareSequenceStep(BackgroundWorker worker)
        {
            SequenceStep s = sequenceSteps[sequenceStep % sequenceSteps.Count];
            SequenceEntry* e = &sequenceEntries[s.line];
            expFrameType = e->_dark != 0 ? 1 : e->_flat != 0 ? 2 : e->_bias != 0 ? 3 : 0;
            expBinning = e->_X2 != 0 ? 1 : 0;
            startExpTime = expFrameType == 3 ? 0.01 : e->_exposure;
            expPrefix = new string(e->_name);
            seqOut1 = e->_out1 != 0;
            seqOut2 = e->_out2 != 0;
            bgwNoGuiding = e->_st7noGuide != 0;
            sendReportProgress(worker, 8);
            if (cbFilterWheelIndex > 0 && e->_filter != *filterPos)
            {
                *filterPos = e->_filter;
                camFilterStatus = 5100;
                camMainStatus = 95;
            }
            else
                camMainStatus = 100;
        }

        /// <summary>
        /// After an image of a sequence: the next step, or the end of the sequence.
        /// </summary>
        private bool nextSequenceStep()
        {
            sequenceStep++;
            return sequenceStep < sequenceSteps.Count * Math.Max(1, sequenceRepetitionCt);
        }

        /// <summary>
        /// 6 the wheel moves, 7 it arrived, 8 a sequence step starts (outputs and info).
        /// </summary>
        private unsafe void showFilterAndSequence(int msg)
        {
            switch (msg)
            {
                case 6:
                    lFilterWheel.Text = "Filter moving";
                    break;
                case 7:
                    lFilterWheel.Text = "Filter " + filterTarget + ": " + getFilterName(filterTarget - 1);
                    drawAllFilterImages();
                    if (ascomWindow.cbAutoFocusCFW.Checked && ascomWindow.focuserActive && afStatus == 0)
                        ascomWindow.autofocusActive = true;
                    if (cbNewGuideExpTime.Checked)
                        bgwGuideConditionChanged = true;
                    break;
                case 8:
                    showSequenceInfo(false);
                    if (comActive || cbSimulate.Checked)
                    {
                        if (seqOut1 != out1Active)
                        {
                            if (seqOut1) out1On(); else out1Off();
                        }
                        if (seqOut2 != out2Active)
                        {
                            if (seqOut2) out2On(); else out2Off();
                        }
                    }
                    break;
            }
        }
    }
}
