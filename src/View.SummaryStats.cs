/*
 * Lists the current view's observations in a checklist, computes summary statistics over the
 * active data points, and handles clicks on observations and monitoring points that change what is
 * active. populateScrollingList rebuilds the list from Program.viewDataSet and then calls
 * calculateSummaryStats; checking or unchecking a row flips that point's active flag and
 * recomputes, except while the wait cursor is set. When the constituent box shows the
 * multiple-constituents entry, the statistics panel instead counts checked nodes in treeviewGroup.
 * allIntraBGDatesSet checks the date-ranges file for every checked pair, and cleanUpBatchJob
 * leaves batch mode and restores the form.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Belrilin
{
    public partial class View : Form
    {
        /// <summary>
        /// Constituent nodes at the top level, each with monitoring-point child nodes; their
        /// checked states drive the multi-constituent counts and allIntraBGDatesSet.
        /// </summary>
        public MyTreeView treeviewGroup;

        /// <summary>
        /// populateScrollingList
        /// </summary>
        public void populateScrollingList(bool bWarnAboutZeros)
        {
            // The global alt-value switch is cleared while the rows are built and restored at the
            // end, so the row strings are made with it off, while calculateSummaryStats runs with
            // the caller's setting.
            bool bUsingAlt = Program.bUsingAltValues;
            Program.bUsingAltValues = false;
            clbObs.BeginUpdate();
            // The scroll position is saved so that clearing and refilling the list does not jump
            // back to the top.
            int topIndex = clbObs.TopIndex;
            clbObs.Items.Clear();

            // The wait cursor also tells clbObs_ItemCheck to skip its recompute while rows are
            // being added; it is not reset here.
            Cursor.Current = Cursors.WaitCursor;
            foreach (DataPoint dp in Program.viewDataSet.alstMyData)
            {
                // The value is padded to 15 characters, so "12.5" becomes "12.5" followed by 11
                // spaces; a value of 15 or more characters gets one extra space so the column
                // always ends in a space.
                string strFlags = dp.ToStringNoFlags().PadRight(15);
                if (!strFlags.EndsWith(" ")) { strFlags += " "; } // so we can uniquely identify the flags in populateReport()
                // A point whose monitoring-point index is past the current array stops the loop,
                // leaving the list holding only the rows added so far.
                if (dp.MPIndex >= MonitoringPoint.ampMPs.Length)
                {
                    Util.request("This View may include monitoring point(s) that no longer exist in the data file.  You should probably re-read the data file (i.e. re-select the constituent).");
                    break;
                }
                // Each row holds the name (20 wide), the date as M/d/yy (10 wide), the value, then
                // the alt value or the value again, then the user flags. The row is checked when
                // the point is active.
                clbObs.Items.Add(dp.MP.strName.PadRight(20) +
                                 dp.date.ToString("M/d/yy", System.Globalization.DateTimeFormatInfo.InvariantInfo).PadRight(10) +
                                 strFlags +
                                 (dp.altval != null ? dp.altval.PadRight(15) : strFlags) +
                                 dp.userFlags + " ",
                                 dp.active);
            }
            clbObs.TopIndex = topIndex;
            clbObs.EndUpdate();
            Program.bUsingAltValues = bUsingAlt;

            calculateSummaryStats(bWarnAboutZeros);
        }

        /// <summary>
        /// calculateSummaryStats
        /// </summary>
        public void calculateSummaryStats(bool bWarnAboutZeros)
        {
            // Every call marks the view as changed, even when it only refreshes the display.
            bViewChangedSinceSaved = true;
            if (cmbxConstituent.Text == multConsts)
            {
                int nConstituents = 0,
                    nConstituentPairs = 0;
                string strExcluded = "";
                foreach (TreeNode nodeConstituent in treeviewGroup.Nodes)
                {
                    if (nodeConstituent.Checked)
                    {
                        bool bMPInThisConstituent = false;
                        foreach (TreeNode nodeMP in nodeConstituent.Nodes)
                        {
                            if (nodeMP.Checked)
                            {
                                bMPInThisConstituent = true;
                                nConstituentPairs++;
                            }
                        }
                        if (!bMPInThisConstituent)
                        {
                            // The same note is used however many checked constituents lack a
                            // checked point. Example: A has 2 checked points and B has none,
                            // giving "1 constituents selected", the note, and "2 …/constituent
                            // pairs selected".
                            strExcluded = "\n(excluding constituents with\nno " + Program.strMP.ToLower() + "s selected)";
                        }
                        else
                        {
                            nConstituents++;
                        }
                    }
                }
                lblSummaryStats.Text = "\n" + nConstituents + " constituents selected" + strExcluded;
                lblSummaryStats.Text += "\n\n" + nConstituentPairs + " " + Program.strMP.ToLower() + "/constituent pairs selected";
                return;
            }

            // With no data set the label keeps its previous text.
            if (Program.viewDataSet == null)
            {
                return;
            }
            int n = Program.viewDataSet.Count;
            ArrayList alstObs = new ArrayList();
            double dMin = double.MaxValue,
                   dMax = double.MinValue,
                   dSum = 0;

            // skewness -- we have to keep a couple of things across obs.
            double dGSum = 0,
                   dFSum = 0,
                   d;

            int nCensored = 0,
                nTotal = 0,
                nDeleted = 0;

            // The median comes from this array, while the other statistics use the values gathered
            // in the loop below.
            double[] adData = Program.viewDataSet.getActiveData().toDoubleArray(false);
            foreach (DataPoint dp in Program.viewDataSet)
            {
                // Deselected points are only counted for the "deselected" note and take no part in
                // any statistic.
                if (!dp.active)
                {
                    nDeleted++;
                    continue;
                }
                nTotal++;
                // In alt-value mode a point counts as censored when its text starts with "<";
                // otherwise it counts when its type is NonDetect or Trace.
                if (Program.bUsingAltValues)
                {
                    if (dp.ToString().StartsWith("<"))
                    {
                        nCensored++;
                    }
                }
                else
                {
                    if (dp is NonDetect || dp is Trace)
                    {
                        nCensored++;
                    }
                }
                d = dp.ToDouble();
                alstObs.Add(d);
                dSum += d;
                if (d > dMax)
                {
                    dMax = d;
                }
                if (d < dMin)
                {
                    dMin = d;
                }
            }
            // With no active points nTotal is 0, so the mean is NaN, and dMin and dMax keep their
            // sentinels, which the label shows as NaN.
            double dMean = dSum / nTotal;
            // Sums of cubed and squared deviations from the mean feed the skewness. For 1, 2, 6
            // the mean is 3, the cubes sum to 18 and the squares sum to 14.
            foreach (double dObs in alstObs)
            {
                dGSum += Math.Pow(dObs - dMean, 3);
                dFSum += Math.Pow(dObs - dMean, 2);
            }
            // The warning needs all of these: the caller asked for it, the minimum is zero or
            // below, the header names none of the three plot types, and zeroOkay rejects the
            // constituent.
            if (bWarnAboutZeros &&
                dMin <= 0 &&
                !Program.header.Contains("Stiff") &&
                !Program.header.Contains("Piper") &&
                !Program.header.Contains("Screening") &&
                !zeroOkay(cmbxConstituent.Text))
            {
                Log.log("Warning: minimum value is <= 0.  This may lead to problems with some statistics.", Log.LogPriority.f_alsoBatchLogOrDialog);
            }

            // Skewness is (ΣΔ³/n) / (√(ΣΔ²/n))³. For 1, 2, 6 that is 6 / 2.160³ ≈ 0.595. Identical
            // values give 0/0, which is NaN.
            lblSummaryStats.Text = "Observations = " + nTotal + (nDeleted > 0 ? " (" + nDeleted + " deselected)" : "") + "\n" +
                                    "Censored = " + nCensored + "\n" +
                                    Program.strMP + "s = " + Program.viewDataSet.selectedMPIndices().Count + "\n" +
                                    "Maximum Value = " + Util.autoFormat(dMax == double.MinValue ? "NaN" : dMax.ToString()) + "\n" +
                                    "Minimum Value = " + Util.autoFormat(dMin == double.MaxValue ? "NaN" : dMin.ToString()) + "\n" +
                                    "Mean Value = " + Util.autoFormat(dMean) + "\n" +
                                    "Median Value = " + Util.autoFormat(Stats.median(adData)) + "\n" +
                                    "Standard Deviation = " + Util.autoFormat(Stats.standardDeviation((double[])alstObs.ToArray(typeof(double)))) + "\n" +
                                    "Skewness = " + Util.autoFormat((dGSum / nTotal) / Math.Pow(Math.Sqrt(dFSum / nTotal), 3));
        }

        /// <summary>
        /// Matching ignores case. "eh" and "orp" count only when followed by a space, comma or
        /// hyphen, so "ORP, field" matches; the other names match anywhere, so "Total Uranium"
        /// matches.
        /// </summary>
        private bool zeroOkay(string pConst)
        {
            string strConstituent = pConst.ToLower();

            if (strConstituent.StartsWith("eh ") || strConstituent.StartsWith("eh,") || strConstituent.StartsWith("eh-"))
            {
                return true;
            }

            if (strConstituent.StartsWith("orp ") || strConstituent.StartsWith("orp,") || strConstituent.StartsWith("orp-"))
            {
                return true;
            }

            if (strConstituent.Contains("oxygen reduction potential") ||
                strConstituent.Contains("uranium") ||
                strConstituent.Contains("radon") ||
                strConstituent.Contains("tritium") ||
                strConstituent.Contains("radium") ||
                strConstituent.Contains("gross alpha") ||
                strConstituent.Contains("gross beta"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// data point (de)selected
        /// </summary>
        private void clbObs_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Only unchecking marks the observations as edited; rechecking does not clear the
            // mark.
            if (e.NewValue != CheckState.Checked) { bObservationsEdited = true; }
            // The row index is used directly as the data set index, so row i must stay point i as
            // populateScrollingList adds them.
            Program.viewDataSet[e.Index].active = (e.NewValue == CheckState.Checked);
            // During a rebuild the recompute is skipped; populateScrollingList computes once after
            // all rows are added.
            if (Cursor.Current == Cursors.WaitCursor) { return; }
            calculateSummaryStats(false);
        }

        /// <summary>
        /// mnuWell_Click
        /// </summary>
        private void mnuWell_Click(object sender, System.EventArgs e)
        {
            Util.handlePopupMenuChoice(sender, e, clbWells, this);
        }

        /// <summary>
        /// clbWells_MouseDown: right button shows the popup (aka context)
        /// menu, any other button toggles the monitoring point.
        /// </summary>
        private void clbWells_MouseDown(object sender, MouseEventArgs e)
        {
            // A point outside every item gives a negative index, and the click is ignored.
            int nItemIndex = clbWells.IndexFromPoint(e.Location);
            if (nItemIndex < 0) { return; }  // if the mouse is not over an item,
            if (e.Button == MouseButtons.Right)
            {
                // The row under the mouse is recorded in Tag and made the selection before the
                // menu opens.
                clbWells.Tag = nItemIndex;
                clbWells.SelectedIndex = nItemIndex;
                WellMenuStrip.Show(Control.MousePosition, ToolStripDropDownDirection.BelowRight);
            }
            else
            {
                // Please note that clicking in the box changes the checkbox
                // state, but does not change the selected Location as well.

                clbWells.SelectedIndex = -1;
                // The check state is toggled by hand after clearing the selection, so a click
                // toggles the box without selecting the row.
                clbWells.SetItemChecked(nItemIndex, !clbWells.GetItemChecked(nItemIndex));

                // update data if monitoringPoint selections change and the data are already there
                if (lblHdrLocation.Enabled && (!treeviewGroup.Visible))
                {
                    btnGetData_Click(sender, e);
                }

                // The tree is updated to match the new check state before the statistics are
                // recomputed on Program.vwCurrentView.
                SelectOrDeselectWellInGroup(nItemIndex, clbWells.GetItemChecked(nItemIndex));
                cleanUpTreeView();

                Program.vwCurrentView.calculateSummaryStats(false);
            }
        }

        /// <summary>
        /// allIntraBGDatesSet
        /// </summary>
        internal bool allIntraBGDatesSet()
        {
            // Without the date-ranges file no pair can have background dates.
            if (!DateRanges.fileExists(DateRanges.strDateRangesFileName)) { return false; }  // there's probably no ranges at all

            foreach (TreeNode nodeConstituent in treeviewGroup.Nodes)
            {
                if (!nodeConstituent.Checked) { continue; }
                foreach (TreeNode nodeMP in nodeConstituent.Nodes)
                {
                    if (!nodeMP.Checked) { continue; }
                    string strDateRanges = DateRanges.getThisLine(nodeConstituent.Text, nodeMP.Text, DateRanges.strDateRangesFileName);
                    // One checked pair whose line lacks "background:" fails the whole check. With
                    // no checked pairs the method returns true.
                    if (!strDateRanges.Contains("background:")) { return false; }
                }
            }
            return true;
        }

        /// <summary>
        /// cleanUpBatchJob
        /// </summary>
        public void cleanUpBatchJob(bool bCloseCombinedPrintJobsWindow)
        {
            // Batch mode is cleared first, before the preview window is dealt with.
            Program.bBatchMode = false;
            if (Program.printPreview != null)
            {
                // The preview is closed when the caller asks or when it holds no pages; otherwise
                // it stays open for the user.
                if (bCloseCombinedPrintJobsWindow || Program.printPreview._preview.PageImages.Count == 0)
                {
                    Program.printPreview.Close();
                }
                else
                {
                    // If you display the (c&d) batch combined print preview window
                    // it has a blank white page.  Hiding and re-showing it forces
                    // the page to repaint.
                    Program.printPreview.ControlBox = true;
                    Program.printPreview.Hide();
                    Program.printPreview.Show();
                }
            }
            // The tree is cleaned up and the monitoring-point array rebuilt before the form is
            // enabled again and its title reset.
            cleanUpTreeView();
            MonitoringPoint.setupMPArray(false);
            Enabled = true;
            setViewTitle(false);
        }
    }
}
