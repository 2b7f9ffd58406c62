/*
 * Runs the screening reports of the main view. It first checks that a data file is open and that
 * the multi-constituent tree is showing. It then reloads data one checked constituent at a time,
 * by setting the constituent combo box and the well check list from the tree, and gathers report
 * lines into Program.genericObject. Constituent and MP pairs that produced a listed value are
 * checked on an unchecked copy of the tree, which is passed on in Program.genericObject2. The
 * total VOC branch opens a time-series window, and the other branches end in a print preview. The
 * page handler below prints Program.genericObject as a string array, paging with the iRowNo and
 * iPageNo fields that screeningAnalysis resets.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using Belrilin;
using GraphicsServer.GSNet;
using GraphicsServer.GSNet.Charting;

namespace Belrilin {
public partial class View : Form
{
    /// <summary>
    /// strMenuItemLowerCase picks the branch by substring, tested in this order: "wellca" (where
    /// "inter" chooses interwell), "doublequantification", then "tvoc", and anything else runs
    /// plain data screening, with "andtrace" adding trace values. The first test that matches wins.
    /// </summary>
    void screeningAnalysis(string strMenuItemLowerCase) {
        // With no data file open, the data selection dialog is offered; the second test catches
        // the user leaving it without choosing a file.
        if (Program.currentMDBFilePath == null) {
            mnuFile_SelectData_Click(null, null);
        }
        if (Program.currentMDBFilePath == null) {
            return;
        }
        // The constituent tree is only visible for the multiple-constituent entry, and every
        // branch below walks that tree.
        if (!this.treeviewGroup.Visible) {
            Util.request("To run Screening reports you must select '" + multConsts + "', the first item in the Constituent drop-down list.");
            return;
        }
        // Only asked when saved overall date ranges exist; any answer other than Continue ends the
        // run.
        if (DateRanges.overallDateRangesExist(DateRanges.strDateRangesFileName) &&
            Util.request("Note that Data Screening reports operate on a single consistent range of dates (otherwise it could become difficult " +
                         "to indicate which data were screened) and so ranges set in the Date Ranges window do not apply.  If this is a problem for you please contact us.",
                         MessageBoxIcon.Asterisk, new string[] {"Continue", "Cancel"}) != "Continue") {
            return;
        }
        Program.header = "VOC Screening";
        // Resets the shared paging counters so the printed report starts at the first row and page
        // 1.
        iRowNo = iPageNo = 0;
        // Report lines accumulate here as strings, one per printed line.
        Program.genericObject = new ArrayList();

        //See if multiple constituents have been selected.
        TreeView additionalOutputs = new TreeView();
        // Copy of the constituent tree with every node unchecked. Branches later check the
        // constituent and MP nodes that produced a listed value, addressing children by MP index,
        // so the child order follows the original tree.
        foreach (TreeNode node in Program.vwCurrentView.treeviewGroup.Nodes) {
            TreeNode newParent = new TreeNode(node.Text);
            foreach (TreeNode child in node.Nodes) {
                newParent.Nodes.Add(new TreeNode(child.Text) { Checked = false});
            }
            newParent.Checked = false;
            additionalOutputs.Nodes.Add(newParent);
        }

        int selectedConstituentCount = 0;
        int selectedMPCount = 0;
        // Takes the checked-MP count of the first checked constituent that has any checked MP. For
        // example, if the first checked constituent has none and the second has 3, the count is 3.
        foreach (TreeNode constTreeNode in Program.vwCurrentView.treeviewGroup.Nodes) {
            if (constTreeNode.Checked) {
                foreach (TreeNode x in constTreeNode.Nodes) {
                    if (x.Checked) {
                        selectedMPCount++;
                    }
                }
                if (selectedMPCount > 0) {
                    break;
                }
            }
        }
        //One or more MPs must be selectd for the outputs affecting all constituents on the same set of MPs
        bool same_mps_for_all_cons = true;
        // Counts checked constituents and ignores those with no checked MPs. Any other checked
        // constituent whose checked-MP count differs from selectedMPCount marks the selection as
        // varying. Only the counts are compared, not which MPs they are.
        foreach (TreeNode constTreeNode in Program.vwCurrentView.treeviewGroup.Nodes) {
            if (constTreeNode.Checked) {
                selectedConstituentCount++;


                int tempCount1 = 0;
                foreach (TreeNode x in constTreeNode.Nodes) {
                    if (x.Checked) {
                        tempCount1++;
                    }
                }
                if (tempCount1 != selectedMPCount && tempCount1 > 0)
                    same_mps_for_all_cons = false;
            }

        }
        if (selectedConstituentCount == 0) {
            Util.request("No constituents are selected.");
            return;
        }
        if (selectedMPCount == 0 && same_mps_for_all_cons) {
            Util.request("No " + Program.strMP.ToLower() + "s are selected.");
            return;
        }

        // The form stays disabled while data are reloaded; each exit path after this point enables
        // it again.
        this.Enabled = false;

        //See if both series are unchecked, in which case both series are used
        bool differentDates = false;
        // Background and compliance dates differ when any item's checked state differs between the
        // two lists, and the lists are only compared while the second list is shown.
        if (this.clbDates2.Visible) {
            for (int i = 0; i < this.clbDates.Items.Count; i++) {
                if (this.clbDates.GetItemChecked(i) != this.clbDates2.GetItemChecked(i)) {
                    differentDates = true;
                    break;
                }
            }
        }
        string strDates;
        // Examples of the label: "4 background and 2 compliance dates", the single checked date's
        // own text, or "3 dates".
        if (differentDates) {
            strDates = this.clbDates.CheckedItems.Count + " background and " + this.clbDates2.CheckedItems.Count + " compliance dates";
        }
        else {
            strDates = this.clbDates.CheckedItems.Count == 1 ? clbDates.CheckedItems[0].ToString() : this.clbDates.CheckedItems.Count + " dates";
        }
        string strMPs;
        if (selectedMPCount == 1) {
            // With one MP, the label is the first checked well's text, or only its first
            // space-separated word when upgradient labelling is off.
            strMPs = Program.optionsInUse.cbxLabelUpgradient.Checked ? this.clbWells.CheckedItems[0].ToString() : this.clbWells.CheckedItems[0].ToString().Split(' ')[0];


        }
        else {
            // For example, 4 MPs gives "4 " followed by the lower-cased MP term and "s".
            strMPs = selectedMPCount + " " + Program.strMP.ToLower() + (selectedMPCount == 1 ? "" : "s");
        }
        // Differing MP counts across constituents override the label with a generic plural.
        if (!same_mps_for_all_cons) {
            strMPs = "varying " + Program.strMP.ToLower() + "s";
        }
        //--------

        if (strMenuItemLowerCase.Contains("wellca")) {
            Log.log("Running CA Non-Statistical analysis", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);

            // Builds the "Inter" or "Intra" prefix from the menu text; if strMP were "Well", this
            // would read "Interwell ..." or "Intrawell ...".
            Program.header = "Int" + (strMenuItemLowerCase.Contains("inter") ? "er" : "ra") + Program.strMP.ToLower() + " Non-Statistical Screening Analysis";

            // An MP is flagged once its weighted count exceeds this value; it defaults to 3 when
            // the INI has no entry.
            int triggerThreshold = Program.getIntFromINI("CA_NON_STATISTICAL", "TRIGGER", 3);
            bool messageOrphan = false;
            ArrayList VOCIndices = new ArrayList();
            foreach (TreeNode constTreeNode in Program.vwCurrentView.treeviewGroup.Nodes) {
                if (!constTreeNode.Checked) {
                    continue;
                }
                // Intrawell takes every checked constituent without further checks. Interwell
                // loads each one and drops those with no background data, too many background
                // detects or no compliance data, noting the reason in the report.
                if (!strMenuItemLowerCase.Contains("inter")) {
                    VOCIndices.Add(constTreeNode.Index);
                }
                else {
                    // Choosing the constituent and copying its MP checks into the well list is how
                    // the following readDataFile and getViewInformation calls load this
                    // constituent's data. The same steps recur in each branch.
                    Program.vwCurrentView.Controls["cmbxConstituent"].Text = constTreeNode.Text;
                    for (int i = 0; i < constTreeNode.Nodes.Count; i++) {
                        this.clbWells.SetItemChecked(i, constTreeNode.Nodes[i].Checked);
                    }
                    Program.viewDataSet = Program.readDataFile();
                    Program.getViewInformation();
                    DataStore bkgDS = Program.gValues.backgroundDataSharedMemory();
                    if (bkgDS.Count == 0) {
                        ((ArrayList)Program.genericObject).Add("Excluding " + Program.currentConstituent + ": no background data.");
                        continue;
                    }
                    // Orphan test: fewer than 90% background non-detects, that is, more than 10%
                    // detects. For example, 85% NDs is reported as 15% detects and skipped. The
                    // explanatory note is added only before the first orphan.
                    if (bkgDS.percentNDs(false, false) < 90) {
                        if (!messageOrphan) {
                            ((ArrayList)Program.genericObject).Add("Note: 'Orphans' are those constituents having > 10% background detects.  Orphans are excluded from this analysis and should be");
                            ((ArrayList)Program.genericObject).Add("analyzed statistically.");
                        }
                        messageOrphan = true;
                        ((ArrayList)Program.genericObject).Add(Program.currentConstituent + " is an orphan (background detects = " + Util.autoFormat(100 - bkgDS.percentNDs(false, false)) + "%).");
                        continue;
                    }
                    if (Program.viewDataSet.complianceData().Count == 0) {
                        ((ArrayList)Program.genericObject).Add("Excluding " + Program.currentConstituent + ": no compliance data.");
                        continue;
                    }
                    VOCIndices.Add(constTreeNode.Index);
                }
            }
            ((ArrayList)Program.genericObject).Add("");
            // The blank line just added separates the exclusion notes from this summary.
            if (VOCIndices.Count == 0) {
                ((ArrayList)Program.genericObject).Add("No data to analyze.");
            }
            else {
                ((ArrayList)Program.genericObject).Add("Analysis of " + VOCIndices.Count + " VOC" + (VOCIndices.Count == 1 ? "" : "s") + " in " + strMPs + " on " + strDates + ".");
            }

            // The date column is kept in the value listing when strDates contains a space, as in
            // "3 dates". It is left out for a single date label without spaces.
            bool multipleIntervals = true;
            if (strDates.Contains(" ")) {
                multipleIntervals = false;
            }
            DataStore totalsDataSet = new DataStore();
            //Add the detects and traces to the totalsDataSet to flag those mps that have more than the trigger count
            ArrayList allLogs = new ArrayList();
            // Reloads each kept constituent. Interwell totals use only compliance data, while
            // intrawell uses the whole loaded set. Only detects and traces are kept, each with a
            // listing line that begins with the MP name.
            foreach (int iConstituentIndexToClone in VOCIndices) {
                TreeNode constTreeNode = Program.vwCurrentView.treeviewGroup.Nodes[iConstituentIndexToClone];
                Program.vwCurrentView.Controls["cmbxConstituent"].Text = constTreeNode.Text;
                for (int i = 0; i < constTreeNode.Nodes.Count; i++) {
                    this.clbWells.SetItemChecked(i, constTreeNode.Nodes[i].Checked);
                }
                Program.viewDataSet = Program.readDataFile();
                Program.getViewInformation();
                DataStore clone;
                if (strMenuItemLowerCase.Contains("inter")) {
                    clone = Program.viewDataSet.complianceDataSharedMemory();
                }
                else {
                    clone = Program.viewDataSet;
                }
                foreach (DataPoint dp in clone) {
                    if (dp is NonDetect && !dp.isTrace(true)) {
                        continue;
                    }
                    totalsDataSet.Add(dp);
                    allLogs.Add(dp.MP.strNameNoGradient + " " + Program.currentConstituent + " " + (multipleIntervals ? "" : dp.date.ToShortDateString()) + " " + dp.ToStringCompleteWithUnits());
                }
            }

            //Add mp names to rejectsNoTriggerWithAND if they exceed the trigger threshold
            ArrayList rejectsNoTriggerWithAND = new ArrayList();
            ArrayList mpIndicesWithData = totalsDataSet.selectedMPIndices();
            // A detect adds 9999, so one detect exceeds any threshold below 9999, and each trace
            // adds 1. For example, with threshold 3 an MP is flagged at its fourth trace. The
            // break keeps each MP listed once.
            foreach (int mpIndex in mpIndicesWithData) {
                DataStore mpDataSet = totalsDataSet.getThisMPSharedMemory(mpIndex);
                int andCount = 0;
                foreach (DataPoint dp in mpDataSet) {
                    //Each detect counts as 9999
                    if (!(dp is NonDetect)) {
                        andCount = andCount + 9999;
                    }
                    if (dp.isTrace(true)) {
                        andCount++;
                    }
                    if (andCount > triggerThreshold) {
                        rejectsNoTriggerWithAND.Add(MonitoringPoint.MPNameFromIndex(mpIndex));
                        break;
                    }
                }
            }

            // The flagged list is printed only when at least one constituent was analysed;
            // otherwise the earlier "No data to analyze." stands alone.
            if (VOCIndices.Count > 0) {
                ((ArrayList)Program.genericObject).Add("");
                ((ArrayList)Program.genericObject).Add(Program.strMP + "s needing further review:");
                if (rejectsNoTriggerWithAND.Count == 0) {
                    ((ArrayList)Program.genericObject).Add("-none-");
                }
                else {
                    ((ArrayList)Program.genericObject).AddRange(rejectsNoTriggerWithAND);
                }
            }

            if (totalsDataSet.Count > 0) {
                // Sorting brings lines with the same leading MP name together.
                allLogs.Sort();
                ((ArrayList)Program.genericObject).Add("");
                ((ArrayList)Program.genericObject).Add("The following is a listing of quantified values relevant to this analysis:");
                // Starts as "!" so the first line normally opens a new group. Each group gets a
                // heading marked compliance when the MP's gradient is "d" and background
                // otherwise. Its lines then drop the name but keep the space that followed it.
                string previousMPName = "!";
                foreach (string log in allLogs) {
                    if (!log.StartsWith(previousMPName + " ")) {
                        previousMPName = log.Split(' ')[0];
                        ((ArrayList)Program.genericObject).Add("");
                        ((ArrayList)Program.genericObject).Add(previousMPName + (MonitoringPoint.MPGradientFromIndex(MonitoringPoint.MPIndexFromName(previousMPName)) == "d" ? " (compliance)" : " (background)"));
                    }
                    ((ArrayList)Program.genericObject).Add("  " + log.Substring(previousMPName.Length));
                }
            }
        }
        else if (strMenuItemLowerCase.Contains("doublequantification")) {
            Log.log("Running Double Quantification Rule analysis", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
            ((ArrayList)Program.genericObject).Add("UG 'Double Quantification Rule' results for " + selectedConstituentCount + " constituent" + (selectedConstituentCount == 1 ? "" : "s") + " in " + strMPs + " on " + strDates + ":");
            ((ArrayList)Program.genericObject).Add("");
            // Counts every node, checked or not, so the index addresses the same constituent node
            // in additionalOutputs.
            int constTreeIdx = -1;
            foreach (TreeNode constTreeNode in Program.vwCurrentView.treeviewGroup.Nodes) {
                ++constTreeIdx;
                if (!constTreeNode.Checked) {
                    continue;
                }
                Program.vwCurrentView.Controls["cmbxConstituent"].Text = constTreeNode.Text;
                for (int i = 0; i < constTreeNode.Nodes.Count; i++) {
                    this.clbWells.SetItemChecked(i, constTreeNode.Nodes[i].Checked);
                }
                Program.viewDataSet = Program.readDataFile();
                Program.getViewInformation();
                foreach (int mpIdx in Program.gValues.selectedMPIndices()) {
                    DataStore mp = Program.gValues.getThisMP(mpIdx);
                    // Each pair of neighbouring values, in the MP's stored order, where both are
                    // non-trace detects yields one line. For example, three such values in a row
                    // give two lines, for pairs 1-2 and 2-3.
                    for (int i = 0; i < mp.Count - 1; i++) {
                        if (mp[i] is NonDetect || mp[i + 1] is NonDetect || mp[i].isTrace(false) || mp[i + 1].isTrace(false)) {
                            continue;
                        }
                        ((ArrayList)Program.genericObject).Add(Program.currentConstituent + ", " + mp[i].MP.strName + ", " + mp[i].date.ToShortDateString() + ": " + mp[i].ToStringCompleteWithUnits() + ", " + mp[i + 1].date.ToShortDateString() + ": " + mp[i + 1].ToStringCompleteWithUnits());
                        additionalOutputs.Nodes[constTreeIdx].Nodes[mpIdx].Checked = true;
                        additionalOutputs.Nodes[constTreeIdx].Checked = true;
                    }
                }
            }
            // Only the heading and the blank line were added, so no pair qualified.
            if (((ArrayList)Program.genericObject).Count == 2) {
                ((ArrayList)Program.genericObject).Add("-none-");
            }
        }
        else if (strMenuItemLowerCase.Contains("tvoc")) {
            Log.log("Running TVOC", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
            // totals2 gathers every value of every checked constituent; compliance2 receives the
            // summed points that are plotted.
            DataStore totals2 = new DataStore();
            DataStore compliance2 = new DataStore();
            string oldUnits = "";
            string newUnits = "";
            bool multiple_mps_combined = false;
            TreeNode treeNode;
            for (int i = 0; i < Program.vwCurrentView.treeviewGroup.Nodes.Count; i++) {
                treeNode = Program.vwCurrentView.treeviewGroup.Nodes[i];
                if (!treeNode.Checked) {
                    continue;
                }
                Program.vwCurrentView.Controls["cmbxConstituent"].Text = treeNode.Text;

                // Units are compared ignoring case, so ug/L followed by UG/L passes but ug/L
                // followed by mg/L ends the run before anything is summed.
                newUnits = Util.getUnits(treeNode.Text);
                if (oldUnits != newUnits && oldUnits != "" && oldUnits.ToLower() != newUnits.ToLower()) {
                    Util.error("Selected constituents must be reported in consistent units.");
                    this.Enabled = true;
                    return;
                }
                oldUnits = newUnits;

                for (int wellcounter = 0; wellcounter < treeNode.Nodes.Count; wellcounter++) {
                    this.clbWells.SetItemChecked(wellcounter, treeNode.Nodes[wellcounter].Checked);
                }
                Program.viewDataSet = Program.readDataFile();
                // This branch reads viewDataSet directly, without getViewInformation. A non-detect
                // is replaced by a new point that carries only its date and MP index, so its
                // reported value does not enter the sum.
                foreach (DataPoint dp in Program.viewDataSet) {
                    DataPoint dp1 = dp;
                    if (dp is NonDetect) {
                        dp1 = new DataPoint();
                        dp1.date = dp.date;
                        dp1.MPIndex = dp.MPIndex;
                    }
                    Log.log("adding datapoint " + treeNode.Text + " " + dp1.MP.strName + " " + dp1.date.ToShortDateString() + " " + dp1.ToStringComplete());
                    totals2.Add(dp1.clone());
                }
            }

            //Report if there are no detects
            if (totals2.Count == 0) {
                Util.error("No detects found.");
            }
            else {

                //Sum the constituents for each mp at this date offset and create a combined mp
                totals2.sort(DataPointComparer.SortOrder.Date);
                int prevDateOffset = Int32.MinValue;
                foreach (DataPoint dp in totals2) {
                    if (dp.dateOffset > prevDateOffset + 30) { //new MP and dateoffset
                        //Now we are on the second mp sum the mp indices.
                        //Make the first mp streaching all the way to the end, which is the sum of all MPs
                        if (compliance2.Count > 0 && dp.MPIndex != compliance2[compliance2.Count - 1].MPIndex) {
                            dp.MPIndex = compliance2[compliance2.Count - 1].MPIndex;
                            MonitoringPoint.ampMPs[dp.MPIndex].strName = "Combined " + Program.strMP + "s";
                            MonitoringPoint.ampMPs[dp.MPIndex].color = Color.Black;
                            MonitoringPoint.ampMPs[dp.MPIndex].ssSymbol = SymbolShape.Triangle;
                            MonitoringPoint.ampMPs[dp.MPIndex].strGradient = "d";
                            multiple_mps_combined = true;
                        }
                        compliance2.Add(dp);
                        prevDateOffset = dp.dateOffset;
                    }
                    else { //same MP and dateoffset new constituent
                        compliance2[compliance2.Count - 1].observed += dp.observed;
                    }
                }
            }
            // Only asked when MPs were merged; cancelling discards the totals and re-enables the
            // form.
            if (multiple_mps_combined && Util.request("This functionality was designed to be used on individual " + Program.strMP.ToLower() + "s.  Multiple " + Program.strMP.ToLower() + "s will be combined.", MessageBoxIcon.Exclamation, new string[] { "Continue", "Cancel" }) != "Continue") {
                Log.log("User cancelled after warning about multiple " + Program.strMP.ToLower() + "s");
                this.Enabled = true;
                return;
            }
            // The totals replace Program.gValues, and the header and constituent name change
            // before the series is drawn.
            Program.gValues = compliance2;
            Program.header = "Total VOC Time Series";
            Program.strCurrentConstituent = "Total VOC (" + newUnits + ")";
            Program.gValues.logMe("Totals");
            Output output = new Output();
            // Passes the full value and date ranges so the plot is not trimmed.
            output.timeSeries(Double.MinValue, Double.MaxValue, DateTime.MinValue, DateTime.MaxValue, false);
            // The window is shown only while Program.header is still non-empty after timeSeries.
            if (Program.header != "") {
                if (Program.optionsInUse.cbxFourPlotsPerPage.Checked) {
                    Program.alstQuadrants.Add(output);
                }
                Program.setCurrentOutputWindow(output);
                output.Show();
            }
            this.Enabled = true;
            // The TVOC branch returns here and skips the screening print preview.
            return;
        }
        else {
            Log.log("Running Data Screening", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
            Program.header = "Data Screening";

            // Menu text containing "andtrace" adds trace values to the listing.
            bool includeTraces = strMenuItemLowerCase.Contains("andtrace");
            ((ArrayList)Program.genericObject).Add("A listing of detects" + (includeTraces ? " and trace values for " : " for ") + selectedConstituentCount + " constituent" + (selectedConstituentCount == 1 ? "" : "s") + " in " + strMPs + " on " + strDates + ":");
            ((ArrayList)Program.genericObject).Add("");
            int constTreeIdx = -1;
            foreach (TreeNode constTreeNode in Program.vwCurrentView.treeviewGroup.Nodes) {
                ++constTreeIdx;
                if (!constTreeNode.Checked) {
                    continue;
                }
                Program.vwCurrentView.Controls["cmbxConstituent"].Text = constTreeNode.Text;
                for (int i = 0; i < constTreeNode.Nodes.Count; i++) {
                    this.clbWells.SetItemChecked(i, constTreeNode.Nodes[i].Checked);
                }
                Program.viewDataSet = Program.readDataFile();
                Program.getViewInformation();
                foreach (DataPoint d in Program.gValues) {
                    // Non-trace detects are always listed and plain non-detects never are. Trace
                    // values, even if stored as non-detects, are listed only when includeTraces is
                    // set.
                    if ((d is NonDetect || d.isTrace(false)) && !(includeTraces && d.isTrace(false))) {
                        continue;
                    }
                    ((ArrayList)Program.genericObject).Add(Program.currentConstituent + ", " + d.MP.strName + ", " + d.date.ToShortDateString() + ": " + d.ToStringCompleteWithUnits());
                    // Marks the constituent and its MP in the copy tree, addressing the child by
                    // MP index.
                    additionalOutputs.Nodes[constTreeIdx].Nodes[d.MPIndex].Checked = true;
                    additionalOutputs.Nodes[constTreeIdx].Checked = true;
                }
            }
            if (((ArrayList)Program.genericObject).Count == 2) {
                ((ArrayList)Program.genericObject).Add("-none-");
            }
        }
        // Hands the marked tree on alongside the report lines, then re-enables the form and
        // previews the lines through Program.printGenericHandler.
        Program.genericObject2 = additionalOutputs;
		Cursor.Current=Cursors.Default;
        this.Enabled = true;
        Util.getCoolPrintPreviewDialog("Screening Analysis", new PrintPageEventHandler(Program.printGenericHandler), false, false, false, false).Show();
	}
    /// <summary>
    /// PrintPage handler that draws one page per call. It reads Program.genericObject as a string
    /// array, continues from the shared iRowNo, and numbers pages with iPageNo.
    /// </summary>
    private void printTreeViewSelectionsEventHandler(object obj, PrintPageEventArgs ev) {
        float LINESPACE = ini.TEXT_REPORT__LINE_HEIGHT;
        // Margins, line count and font sizes come from the TEXT_REPORT INI section, with the
        // defaults shown here.
        float leftMargin = Program.getFloatFromINI("TEXT_REPORT", "LEFT_MARGIN", 0), topMargin = Program.getFloatFromINI("TEXT_REPORT", "TOP_MARGIN", 0), topMarginBody = Program.getFloatFromINI("TEXT_REPORT", "TOP_MARGIN_BODY", 70), leftMarginBody = Program.getFloatFromINI("TEXT_REPORT", "LEFT_MARGIN_BODY", 70);
        int linesPerPage = Program.getIntFromINI("TEXT_REPORT", "LINES", 70);
        Graphics g = ev.Graphics;
        // Paints the visible area white before anything else is drawn.
        g.FillRectangle(new SolidBrush(Color.White), g.VisibleClipBounds);

        // The fine print is drawn in a 4-point font at the top-left corner.
        g.DrawString(Program.finePrint, new Font(ini.fontFamText, 4.0f, FontStyle.Regular), Brushes.Black, new PointF(1, 1));
        if (Program.strDraft != null && Program.strDraft != "") {
            // The draft watermark is roughly centred by moving left 12 units per character from
            // the middle of the page.
            g.DrawString(Program.strDraft, new Font(FontFamily.GenericSerif, 40.0f, FontStyle.Bold | FontStyle.Italic), Brushes.Gray, new Point((int)(g.VisibleClipBounds.Width * 0.5 - Program.strDraft.Length * 12), (int)(g.VisibleClipBounds.Height * 0.5)));
        }
        if (Program.optionsInUse.cbxBorderAroundDataPage.Checked) {
            g.DrawRectangle(new Pen(Color.Black), new Rectangle(0, 0, (int)(g.VisibleClipBounds.Width * 0.999), (int)(g.VisibleClipBounds.Height * 0.999)));
        }
        // The body font size is the INI size times the user's font scale.
        Font bodyFont = new Font(ini.fontFamText, Program.getFloatFromINI("TEXT_REPORT", "BODY_FONT_SIZE", 7.0f) * Program.optionsInUse.fFontScale2, FontStyle.Regular);
        // Drawing is clipped to 850 by 1100, the same 850 width used by the centred title, header
        // lines and rule.
        g.Clip = new Region(new Rectangle(0, 0, 850, 1100));
        if (Program.optionsInUse.cbxWideMargins.Checked) {
            // A percentage outside 0 to 50 falls back to 5. That percentage of the page width is
            // added to every margin, and the line count shrinks by twice the percentage. For
            // example, 5% on a page 850 wide adds 42.5, and 70 lines become 63.
            float margin = Program.getFloatFromINI("TEXT_REPORT", "MARGIN_WIDTH_PERCENTAGE", 5);
            if (margin > 50 || margin < 0) {
                margin = 5;
            }
            float pixels = margin * g.VisibleClipBounds.Width / 100.0f;
            leftMargin = leftMargin + pixels;
            leftMarginBody = leftMarginBody + pixels;
            topMargin = topMargin + pixels;
            topMarginBody = topMarginBody + pixels;
            linesPerPage = linesPerPage - (int)(linesPerPage * margin / 50);
        }
        StringFormat fmtStringFormat = new StringFormat();
        fmtStringFormat.Alignment = StringAlignment.Center;
        // The title, date line and firm line are centred in full-width rectangles at 0, 30 and 45
        // below topMargin.
        g.DrawString(Program.currentViewName, new Font("Times New Roman", Program.getFloatFromINI("TEXT_REPORT", "TITLE_FONT_SIZE", 14.0f) * Program.optionsInUse.fFontScale2, FontStyle.Bold), Brushes.Black, new Rectangle(0, (int)topMargin, 850, 80), fmtStringFormat);
        g.DrawString("Date: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString(), bodyFont, Brushes.Black, new Rectangle(0, 30 + (int)topMargin, 850, 40), fmtStringFormat);
        g.DrawString(Program.strFName + (Program.strCName == "" ? "" : "     Client: " + Program.strCName) + "     Data: " + Program.currentDataFileTruncated, bodyFont, Brushes.Black, new Rectangle(0, 45 + (int)topMargin, 850, 40), fmtStringFormat);

        // iPageNo is incremented before drawing, so the first page reads Page 1.
        g.DrawString("Page " + (++iPageNo).ToString(), bodyFont, Brushes.Black, new PointF(700, topMargin));

        // The rule sits 8 units above the body's top margin.
        g.DrawLine(new Pen(Color.Black, 0.5F), 0, topMarginBody - 8, 850, topMarginBody - 8);
        int rowsDrawn = 0;
        // Rows start one line below topMarginBody and stop at the page's line limit or at the end
        // of the lines.
        while (iRowNo < ((string[])Program.genericObject).Length && rowsDrawn < linesPerPage) {
            g.DrawString(((string[])Program.genericObject)[iRowNo++], bodyFont, Brushes.Black, new PointF(leftMargin, rowsDrawn++ * LINESPACE + topMarginBody + LINESPACE));
        }
        // Another page is requested while rows remain. After the last page both counters return to
        // 0, so a reprint starts from the top.
        if (iRowNo < ((string[])Program.genericObject).Length) {
            ev.HasMorePages = true;
        }
        else {
            iRowNo = iPageNo = 0;
        }
    }
}
}
