/*
 * Event handlers for the main form, covering two features. The residuals handler clones the
 * current dataset, optionally removes outliers, and tests normality to pick a transformation. It
 * then fits a least-squares line against date, replaces Program.gValues with the residuals, and
 * opens an Output window that plots them. The tree view handler reads keywords from the clicked
 * menu item's lowercased name. Those keywords choose between expanding, inverting, printing a list
 * of checked items, or checking and unchecking constituents by position, VOC status, or detect
 * percentages counted in the database. State is shared through Program's static fields, so
 * renaming a menu item changes which branch runs.
 */
using System;
using System.Windows.Forms;

namespace Belrilin
{
    public partial class View : Form
    {
        /// <summary>
        /// The sender's ToString text, lowercased, picks the plot. "vs" gives a scatter of
        /// residuals against time (when "time" is also present) or against predicted values.
        /// "probability" gives a probability plot, and "neumann" gives rank von Neumann.
        /// </summary>
        private void handleAnalysisResidualsStuff(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            string strRatingOrScreening = "";
            // With more than one monitoring point selected, the user picks one; a null result
            // (cancel) ends the handler on the next line.
            if (Program.gValues.selectedMPIndices().Count > 1) { Program.gValues = Program.gValues.getUserSpecifiedMP(); }
            if (Program.gValues == null) { Program.header = ""; return; }
            // Works on a clone, so the transformation below leaves Program.gValues untouched until
            // it is replaced by the residual store.
            DataStore data = Program.gValues.clone();
            int n = data.Count;
            Log.log("Running Linear Regression to calculate residuals, " + Program.currentConstituent + ", " + data[0].MP.strName, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
            // Seven points, for example, stop here with "minimum is 8, yours is 7" and no plot.
            if (n < 8)
            {
                Log.log("REPORT NOT PRODUCED: insufficient data (minimum is " + (int)8 + ", yours is " + n + ")", Log.LogPriority.f_alsoBatchLogOrDialog);
                Program.header = ""; return;
            }
            Log.log(Util.autoFormat(data.percentNDs(true, false)) + "% censored values");
            // Outlier removal acts on Program.gValues, so data is recloned and n recounted
            // afterwards; cancelling during flagging ends without a plot.
            if (Program.optionsInUse.tr_cbxRemoveOutliers.Checked)
            {
                Outliers.autoFlagOutliers();
                if (Outliers.bUserCanceled) { return; }
                Outliers.autoRemoveOutliers();
                data = Program.gValues.clone(); n = data.Count;
            }
            // Stays untransformed unless the normality test or a user-specified transformation
            // replaces it below.
            Stats.Transformation t = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
            if (Program.optionsInUse.tr_cbxTestForNormality.Checked)
            {
                Normality.setNormalityTest(Program.optionsInUse.tr_cmbxNormalityTest.Text);
                if (Program.optionsInUse.tr_cmbxNormalityAlpha.Enabled)
                {
                    // Without "at alpha = " in the combo text, alpha follows sample size: under 10
                    // points 0.1, 10 to 19 points 0.05, 20 or more 0.01. For example, 15 points
                    // gives 0.05. Otherwise the number after that phrase is parsed.
                    if (!Program.optionsInUse.tr_cmbxNormalityAlpha.Text.ToLower().Contains("at alpha = "))
                    {
                        Normality.Alpha = data.Count < 10 ? 0.1f : (data.Count < 20 ? 0.05f : 0.01f);
                    }
                    else { Normality.Alpha = float.Parse(Program.optionsInUse.tr_cmbxNormalityAlpha.Text.Replace("at Alpha = ", "")); }
                }
                else { Normality.Alpha = 0.05f; }
                // Stays null when neither "never" nor "specific" is chosen, leaving the choice to
                // runResidualsNormalityAndGetTransform with the ladder-of-powers flag. The best W
                // statistic flag counts only when its checkbox is both checked and enabled.
                Stats.Transformation requestedTransformation = null;
                if (Program.optionsInUse.tr_rbtnNeverTransform.Checked) { Log.log("never transform is checked"); requestedTransformation = new Stats.Transformation(Stats.Transformation.WhatTransformation.None); }
                if (Program.optionsInUse.tr_rbtnUseSpecificTransformation.Checked) { Log.log("use specific transform = " + Program.optionsInUse.tr_cmbxTransformation.Text); requestedTransformation = new Stats.Transformation(Program.optionsInUse.tr_cmbxTransformation.Text); }
                t = data.runResidualsNormalityAndGetTransform(requestedTransformation, Program.optionsInUse.tr_rbtnUseLadderOfPowers.Checked, (Program.optionsInUse.tr_cbxUseBestWStat.Checked && Program.optionsInUse.tr_cbxUseBestWStat.Enabled));
                // Alpha is left out of the text for the coefficient of variation test, and "after
                // <name>" appears only when a real transformation was chosen.
                strRatingOrScreening += "Normality test on residuals: " + Util.expand(Normality.actualNormalityTest.ToString())
                    +
                    (
                        (Normality.desiredNormalityTest != Normality.NormalityTest.CoefficientOfVariation) ? 
                        " @alpha = " + Normality.Alpha.ToString() : ""
                    )
                    + ", calculated = "
                    + Util.autoFormat(Normality.fCalculatedResult) + ((t != null) && !t.nonTransform ? " after " + t.LongName() : "")
                    + ", critical = " + Util.autoFormat(Normality.fTabulatedResult) + ".  ";
                // A null result from the normality run becomes an explicit no-transform, so
                // t.nonTransform below can be read.
                if (t == null) { t = new Stats.Transformation(Stats.Transformation.WhatTransformation.None); }
            }
            // A specific transformation without normality testing is built straight from the combo
            // text and applied unchecked.
            if (Program.optionsInUse.tr_rbtnUseSpecificTransformation.Checked && !Program.optionsInUse.tr_cbxTestForNormality.Checked) { Log.log("user-set transformation = " + Program.optionsInUse.tr_cmbxTransformation.Text); strRatingOrScreening += "  User-set transformation = " + Program.optionsInUse.tr_cmbxTransformation.Text; t = new Stats.Transformation(Program.optionsInUse.tr_cmbxTransformation.Text); }
            if (!t.nonTransform)
            {
                // A false result from transform ends the handler with no plot.
                if (!data.transform(t, true)) { return; }
            }
            // Date order makes data[0] the earliest point, which the mean-date calculation below
            // uses as its origin.
            data.sort(DataPointComparer.SortOrder.Date);
            // The slope is per day, so the log multiplies by 365.24 to show a yearly rate.
            double fSlope = Stats.leastSquare(data); // slope of least square fit: average unit/day for all data
            Log.log("tentative slope = " + fSlope + " units per day or " + fSlope * 365.24 + " units per year");
            // The fitted line passes through the mean date and this mean y, so each prediction is
            // the mean plus slope times days from the mean date.
            double fY_of_x = Stats.average(data.toDoubleArray(false)); // average of all dependent y column
            DateTime dtZeroOfX = data[0].date; // the zero or start of the days
            double fEltInSeries; // the amount past dtZeroOfX that each data point is
            fEltInSeries = 0;
            // Offsets from the first date are summed in ticks and averaged. Points on days 0, 10
            // and 20 average to 10 days, so dtZeroOfX becomes the first date plus 10 days.
            foreach (DataPoint dp in data) { fEltInSeries += (dp.date - data[0].date).Ticks; }
            fEltInSeries /= data.Count; //this is mean value if [0] is Tick 0, and others the amount
            Log.log("mean ticks past " + data[0].date.ToShortDateString() + " = " + fEltInSeries);
            dtZeroOfX += new TimeSpan((long)fEltInSeries); // fix the zero to a given point in the middle of the dataset such that the calculations come out symmetric about that mean elt in collection point
            Log.log("mean date = " + dtZeroOfX.ToShortDateString());
            DataStore dsResiduals = new DataStore();
            // Called with the same transformation t while the store is still empty, before any
            // residual point is added.
            dsResiduals.transform(t, true);
            foreach (DataPoint dp in data)
            {
                // TimeSpan.Days truncates to whole days. Example: mean 5.0, slope 0.01, and a
                // point 30 days after the mean date give a prediction of 5.3. A value of 5.5 then
                // yields a residual of 0.2, and the prediction is kept in fExtraField for the
                // vs-predicted scatter.
                double fPred = (fY_of_x + (fSlope * (dp.date - dtZeroOfX).Days));
                DataPoint dp2 = dp.clone();
                dp2.fTransformedVal = dp.ToDouble() - fPred;
                dp2.fExtraField = (float)fPred;
                dsResiduals.Add(dp2);
                Log.log(dp.date.ToShortDateString() + " " + dp.ToDouble() + ", predicted value = " + fPred + ", residual = " + dp2.fTransformedVal);
            }
            // The Output plotting methods read Program.gValues, so the residuals replace the data
            // here and the original values are not restored.
            Program.gValues = dsResiduals;
            string strOption = sender.ToString().ToLower();
            Program.header = ""; Output cur = null;
            if (strOption.Contains("vs")) {
                Program.header = Program.gValues[0].MP.strNameNoGradient + " Residuals" + (strOption.Contains("time") ? "" : " vs. Predicted");
                // scatter receives true for residuals vs. predicted and false for residuals vs.
                // time.
                cur = new Output(); Program.oCurrentOutputWindow = cur; cur.scatter((strOption.Contains("time") ? false : true));
            } else if (strOption.Contains("probability")) { 
                Program.header = "Probability Plot - Residuals"; cur = new Output(); Program.oCurrentOutputWindow = cur; cur.probabilityPlot(null);
            } else if (strOption.Contains("neumann")) { Program.header = "Rank Von Neumann - Residuals"; cur = new Output(); Program.oCurrentOutputWindow = cur; cur.rankVonNeumann(); }
            cur.bUseCombinedDataPage = (Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked ? false : true); // if not showing deselected values, then just show current as data pages, don't use the combined group else don't use current
            if (Program.header != "") {
                // With four plots per page, the window joins alstQuadrants and is titled by its
                // position, e.g. the third window is "Quadrant 3 of 4".
                if (Program.optionsInUse.cbxFourPlotsPerPage.Checked) { Program.alstQuadrants.Add(cur); cur.Text = "Quadrant " + (Program.alstQuadrants.Count) + " of 4"; }
                cur.Show();
            }
            MonitoringPoint.setupMPArray(true);
        }
        /// <summary>
        /// Stores a new Status form in Program.status and blocks until that modal dialog closes.
        /// </summary>
        private void statusStart() { Program.status = new Status(); Program.status.ShowDialog(); }
        // Mono's ToolStripItemCollection.Find ignores searchAllChildren, so nested menu items are searched here.
        internal static ToolStripItem[] findItems(ToolStripItemCollection items, string key, bool searchAllChildren) { var found = new System.Collections.Generic.List<ToolStripItem>(); foreach (ToolStripItem i in items) { if (string.Equals(i.Name, key, StringComparison.OrdinalIgnoreCase)) found.Add(i); if (searchAllChildren && i is ToolStripDropDownItem) found.AddRange(findItems(((ToolStripDropDownItem)i).DropDownItems, key, true)); } return found.ToArray(); }
        /// <summary>
        /// Hides the options form first, since WinForms throws when ShowDialog is called on a form
        /// that is already visible.
        /// </summary>
        private void mnuOptionsConfigureBelrilin_Click(object sender, EventArgs e)
        {
            Log.log("menu Options->Configure", Log.LogPriority.b_blankLineBefore);
            Program.optionsInUse.Hide();
            Program.optionsInUse.ShowDialog();
        }
        private void showLog(object sender, EventArgs e) { Util.showLog(true); }
        private void mnuOptionsSpecificSummaryTable_Click(object sender, EventArgs e)
        {
            // A false result from switchToD abandons the table.
            if (!Program.switchToD()) { return; }
            string strReportOption_Raw = ((ToolStripMenuItem)sender).Name;
            // Strips the menu prefix and the suffixes, so "mnuOptions_SummaryTables_X_Export"
            // becomes "X", which is matched against the reportType names.
            string strReportOption = strReportOption_Raw.Replace("mnuOptions_SummaryTables_", "").Replace("_Export", "").Replace("_ViewPrint", "");
            Log.log("menu Options->Specific Summary Table " + strReportOption, Log.LogPriority.b_blankLineBefore);
            SummaryTable.reportType rType = SummaryTable.reportType.None;
            // A name matching no enum value leaves rType as None.
            foreach (SummaryTable.reportType t in Enum.GetValues(typeof(SummaryTable.reportType))) { if (t.ToString() == strReportOption) { rType = t; break; } }
            Program.currentSummaryTable = new SummaryTable(rType, false, true);
            // Names containing "Export" write a file; any other name opens the print dialog on the
            // same table.
            if (((ToolStripMenuItem)sender).Name.Contains("Export")) { Program.currentSummaryTable.writeFile(); }
            else { Program.stp = new SummaryTablePrint(); Program.stp.ShowDialog(); }
        }

        //select from treeview
        private void mnuTreeView_Click(object sender, EventArgs e)
        {
            Log.log("menu tree view click", Log.LogPriority.b_blankLineBefore);
            Cursor.Current = Cursors.WaitCursor;
            string strAmt = "";
            // The lowercased menu item name is the command, tested by substring in the order
            // below. The first branch that matches returns, so expand and collapse finish before
            // saveTempView is reached.
            string strClicked = ((ToolStripMenuItem)sender).Name.ToLower();
            Log.log(strClicked);
            string[] pwi = null;
            // Each character of the exclude-flags text, uppercased, adds one NOT LIKE clause on
            // userFlags. For example, "ab" gives " AND NOT userFlags LIKE '%A%' AND NOT userFlags
            // LIKE '%B%'", with single quotes doubled for the SQL literal.
            string strExcludeFlagString = ""; if (Program.optionsInUse.tbxExcludeFlags.Text != "") { foreach (Char c in Program.optionsInUse.tbxExcludeFlags.Text.ToUpper()) { strExcludeFlagString += " AND NOT userFlags LIKE '%" + c.ToString().Replace("'", "''") + "%'"; } }
            // Names ending in "_ca" preset strAmt to "10", which the lessthan branch uses instead
            // of prompting.
            if (strClicked.EndsWith("_ca")) { strAmt = "10"; }
            if (strClicked.Contains("expandall")) { treeviewGroup.ExpandAll(); return; }
            if (strClicked.Contains("collapseall")) { treeviewGroup.CollapseAll(); return; }
            // Saves the current view before any branch below changes check states.
            saveTempView();
            // With "constituents" in the name, only top-level nodes are flipped; otherwise every
            // well under every constituent is flipped and the constituents are left as they are.
            if (strClicked.Contains("invert"))
            {
                treeviewGroup.UseWaitCursor = true;
                foreach (TreeNode constituent in treeviewGroup.Nodes)
                {
                    if (strClicked.Contains("constituents")) { constituent.Checked = !constituent.Checked; }
                    else
                    {
                        foreach (TreeNode well in constituent.Nodes) { well.Checked = !well.Checked; }
                    }
                }
                cleanUpTreeView(); treeviewGroup.UseWaitCursor = false; treeviewGroup.EndUpdate(); return;
            }
            // The report branch prints a list of checked items through print preview, asking first
            // when everything is checked.
            if (strClicked.Contains("_reports_"))
            {
                // The scan stops at the first unchecked node, so bCheckedAll stays true only when
                // every constituent and every well is checked.
                bool bCheckedAll = true;
                foreach (TreeNode constituent in treeviewGroup.Nodes)
                {
                    if (!constituent.Checked) { bCheckedAll = false; }
                    foreach (TreeNode well in constituent.Nodes) { if (!well.Checked) { bCheckedAll = false; } }
                    if (!bCheckedAll) { break; }
                }
                Program.header = "Report";
                if (bCheckedAll && Util.request("All items are selected.  Continue anyway?", MessageBoxIcon.Exclamation, new string[] { "Cancel", "Continue" }) != "Continue") { return; }
                iRowNo = iPageNo = 0;
                int x = 0;
                if (strClicked.Contains("_pair"))
                {
                    // The buffer is sized at two slots per node plus four per well, with at least 3 wells,
                    // and it is trimmed to the used length x afterwards. Each heading takes a slot
                    // plus a blank one.
                    pwi = new string[(2 * treeviewGroup.Nodes.Count + 4) * System.Math.Max(3, treeviewGroup.Nodes[0].Nodes.Count)];
                    // One block per well index j, taken from the first constituent's children. The
                    // j-th child of every constituent is read, so each constituent needs its wells
                    // in the same order and at least as many. A well with no checked pairs gets x
                    // -= 2, so its heading is overwritten. Otherwise, for example, "MW-1", blank,
                    // "A, B", blank, blank advances x by 5.
                    if (strClicked.Contains("bywell"))
                    {
                        for (int j = 0; j < treeviewGroup.Nodes[0].Nodes.Count; j++)
                        {
                            pwi[x++] = treeviewGroup.Nodes[0].Nodes[j].Text; x++;
                            strAmt = "";
                            foreach (TreeNode wells in treeviewGroup.Nodes) { if (wells.Nodes[j].Checked && wells.Checked) { strAmt += (strAmt == "" ? wells.Text : ", " + wells.Text); } }
                            if (strAmt == "") { x -= 2; }
                            else { foreach (string s in Util.cheapFormat(strAmt, 120)) { pwi[x++] = s; } x += 2; }
                        }
                    }
                    else
                    {
                        // Only checked constituents that are not gray get a block: heading, blank,
                        // wrapped list of checked wells, then one blank. The heading is kept even
                        // when no well is checked.
                        for (int j = 0; j < treeviewGroup.Nodes.Count; j++)
                        {
                            if (treeviewGroup.Nodes[j].ForeColor != System.Drawing.Color.Gray && treeviewGroup.Nodes[j].Checked)
                            {
                                pwi[x++] = treeviewGroup.Nodes[j].Text; x++;
                                strAmt = "";
                                foreach (TreeNode wells in treeviewGroup.Nodes[j].Nodes) { if (wells.Checked) { strAmt += (strAmt == "" ? wells.Text : ", " + wells.Text); } }
                                if (strAmt != "") { foreach (string s in Util.cheapFormat(strAmt, 120)) { pwi[x++] = s; } }
                                x++;
                            }
                        }
                    }
                }
                else
                {
                    // Each checked, non-gray constituent takes its name plus one blank slot, so
                    // two slots per node always suffice.
                    pwi = new string[treeviewGroup.Nodes.Count * 2]; strAmt = "";
                    foreach (TreeNode constituents in treeviewGroup.Nodes) { if (constituents.Checked && constituents.ForeColor != System.Drawing.Color.Gray) { pwi[x++] = constituents.Text; x++; } }
                }
                // Trims unused trailing slots; the array reaches
                // printTreeViewSelectionsEventHandler through Program.genericObject.
                System.Array.Resize(ref pwi, x);
                Program.genericObject = pwi;
                Util.getCoolPrintPreviewDialog("Belrilin Print Preview", new System.Drawing.Printing.PrintPageEventHandler(printTreeViewSelectionsEventHandler), false, false, false, false).ShowDialog();
                return;
            }
            // Names containing "deselect_" uncheck, and all others check, through the same
            // branches below.
            treeviewGroup.BeginUpdate(); bool bSelect = !(strClicked.Contains("deselect_"));
            // Uses SelectedNode.Index as an index into the top-level nodes. It sets every well
            // under that constituent and colours the constituent black when selecting, gray when
            // deselecting.
            if (strClicked.Contains("allwellsforthisconstituent"))
            {
                treeviewGroup.UseWaitCursor = true;
                foreach (TreeNode well in treeviewGroup.Nodes[treeviewGroup.SelectedNode.Index].Nodes) { well.Checked = bSelect; }
                treeviewGroup.Nodes[treeviewGroup.SelectedNode.Index].ForeColor = (bSelect ? System.Drawing.Color.Black : System.Drawing.Color.Gray);
                cleanUpTreeView(); treeviewGroup.EndUpdate(); treeviewGroup.UseWaitCursor = false; calculateSummaryStats(false); return;
            }
            /* check above/below selection */
            if (!strClicked.Contains("_where_"))
            {
                // Every name without "_where_" ends in this branch, so the VOC and percentage
                // branches need "_where_" in the name. With 10 constituents and index 4 selected,
                // "_above" covers 0 to 3, "_below" covers 5 to 9, and neither covers all 10.
                // "_everything" also sets the wells.
                treeviewGroup.UseWaitCursor = true;
                int from = 0, to = treeviewGroup.Nodes.Count;
                if (strClicked.Contains("_above")) { to = treeviewGroup.SelectedNode.Index; }
                if (strClicked.Contains("_below")) { from = treeviewGroup.SelectedNode.Index + 1; }
                for (int i = from; i < to; i++) {
                    treeviewGroup.Nodes[i].Checked = bSelect;
                    treeviewGroup.Nodes[i].ForeColor = bSelect ? System.Drawing.Color.Black : System.Drawing.Color.Gray;
                    if (strClicked.Contains("_everything")) { foreach (TreeNode well in treeviewGroup.Nodes[i].Nodes) { well.Checked = bSelect; well.ForeColor = bSelect ? System.Drawing.Color.Black : System.Drawing.Color.Gray; } }
                }
                cleanUpTreeView(); treeviewGroup.EndUpdate(); treeviewGroup.UseWaitCursor = false; calculateSummaryStats(false); return;
            }

            /* voc / not voc  - don't need MPs selected */
            if (strClicked.Contains("voc"))
            {
                treeviewGroup.UseWaitCursor = true;
                foreach (TreeNode constituent in treeviewGroup.Nodes)
                {
                    // The name before the first "(" is trimmed and lowercased for isVOC, e.g.
                    // "Benzene (ug/L)" becomes "benzene". "isvoc" sets VOCs and "isnotvoc" sets
                    // the rest.
                    if (Util.isVOC(constituent.Text.Split(new char[] { '(' })[0].Trim().ToLower()))
                    {
                        if (strClicked.Contains("isvoc")) { constituent.Checked = bSelect; }
                    }
                    else { if (strClicked.Contains("isnotvoc")) { constituent.Checked = bSelect; } }
                }
                cleanUpTreeView(); treeviewGroup.EndUpdate(); treeviewGroup.UseWaitCursor = false; calculateSummaryStats(false); return;
            }
            // f is the percentage threshold. strWhere narrows every count query by monitoring
            // point, and strWhereMR holds the date bounds for most-recent checks.
            string strWhere = "", strWhereMR = ""; float f = 0;
            // An empty answer cancels, and the next check rejects values outside 0 to 100.
            if (strClicked.Contains("greaterthan")) { strAmt = Util.ask("Greater than what percentage (0-100)?", "", true); if (strAmt == "") { treeviewGroup.EndUpdate(); treeviewGroup.UseWaitCursor = false; return; } f = float.Parse(strAmt); }
            // For "_ca" names the preset "10" is used without asking.
            if (strClicked.Contains("lessthan")) { if (strAmt != "10") { strAmt = Util.ask("Less than what percentage (0-100)?", "", true); if (strAmt == "") { treeviewGroup.EndUpdate(); treeviewGroup.UseWaitCursor = false; return; } } f = float.Parse(strAmt); }
            if (f > 100 || f < 0) { Util.error("Invalid."); treeviewGroup.EndUpdate(); treeviewGroup.UseWaitCursor = false; return; }
            // The first pass keeps the last list item starting with "leach". Failing that, it
            // keeps the last item starting with "lch" or containing "leach"; failing both, the
            // user is asked. Only the text before the first space becomes the SQL name filter.
            if (strClicked.Contains("inleachate")) { string strLch = null; foreach (string lb in clbWells.Items) { if (lb.ToLower().StartsWith("leach")) { strLch = lb; } } if (strLch == null) { foreach (string lb in clbWells.Items) { if (lb.ToLower().StartsWith("lch") || lb.ToLower().Contains("leach")) { strLch = lb; } } } if (strLch == null) { strLch = Util.getUserSpecifiedMP("Select Leachate " + Program.strMP); } if (strLch == null) { treeviewGroup.EndUpdate(); treeviewGroup.UseWaitCursor = false; return; } strWhere = " AND monitoringpoint.name = '" + strLch.Split(new char[] { ' ' })[0].Replace("'", "''") + "'"; }
            // Limits counts to monitoring points whose gradient field is 'u'.
            if (strClicked.Contains("inbackground")) { strWhere = " AND monitoringpoint.gradient = 'u'"; }

            // d starts at the last listed date and moves to the latest checked one, with
            // dPreceeding set to the item before it. If no date is checked, d stays the last item
            // and dPreceeding stays MinValue.
            if (strClicked.Contains("mostrecent"))
            {
                int iStart = 0;
                DateTime d = DateTime.Parse(clbDates.Items[(clbDates.Items.Count - 1)].ToString()), dPreceeding = DateTime.MinValue;
                for (int j = clbDates.Items.Count - 1; j >= 0; j--)
                {
                    if (clbDates.GetItemChecked(j))
                    {
                        d = DateTime.Parse(clbDates.Items[j].ToString());
                        if (j > 1) { dPreceeding = DateTime.Parse(clbDates.Items[j - 1].ToString()); }
                        break;
                    }
                }
                // When the last date is unchecked but others are checked, the user confirms and an
                // upper bound on d is added. The invariant MM/dd/yyyy literal keeps month and day
                // order independent of locale.
                if ((clbDates.Items.Count > 1) && !clbDates.GetItemChecked(clbDates.Items.Count - 1) && (clbDates.CheckedIndices.Count > 0))
                {
                    if (Util.request("Because the most recent date is deselected, you will be using " + d.ToShortDateString() + " as the 'most recent date' in this operation.", MessageBoxIcon.Information, new string[] { "Continue", "Cancel" }) != "Continue")
                    { treeviewGroup.EndUpdate(); treeviewGroup.UseWaitCursor = false; return; }
                    strWhereMR = strWhereMR + " AND data.sampleDate <= #" + d.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "#";
                }
                // Dates under 14 days apart offer a range, e.g. Mar 20 after Mar 10. With
                // dPreceeding at MinValue the gap is huge, so no prompt appears.
                if ((d - dPreceeding).Days < 14)
                {
                    strAmt = Util.request("Multiple recent dates found.  Would you like to match only the most recent date (" + d.ToShortDateString() + ") or a range?", MessageBoxIcon.Question, new string[] { "Range", d.ToShortDateString(), "Cancel" });
                    if (strAmt == "Cancel" || strAmt == "") { treeviewGroup.EndUpdate(); treeviewGroup.UseWaitCursor = false; return; }
                    if (strAmt == "Range")
                    {
                        strAmt = Util.ask("Enter the number of days preceeding " + d.ToShortDateString() + " to include in the most recent sample.", "0", true);
                        if (strAmt == "") { treeviewGroup.EndUpdate(); treeviewGroup.UseWaitCursor = false; return; }
                        // Fractions are dropped at the dot: "7.5" becomes 7, and ".5" becomes
                        // empty and then 0.
                        if (strAmt.Contains("."))
                        {
                            strAmt = strAmt.Split(new char[] { '.' })[0];
                        }
                        if (strAmt == "") { strAmt = "0"; }
                        iStart = int.Parse(strAmt);
                        if (iStart < 0 || iStart > 99) { Util.error("Must be between 0 and 99."); treeviewGroup.EndUpdate(); treeviewGroup.UseWaitCursor = false; return; }
                    }
                }
                // Moves d back by the range; Mar 20 with 5 days becomes Mar 15.
                // "excludemostrecent" keeps dates before d, and other names keep dates on or after
                // d.
                d = d.Subtract(new TimeSpan(iStart, 0, 0, 0));
                if (strClicked.Contains("excludemostrecent")) { strWhereMR = strWhereMR + " AND data.sampleDate < #" + d.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "#"; }
                else { strWhereMR = strWhereMR + " AND data.sampleDate >= #" + d.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "#"; }
            }
            Cursor.Current = Cursors.WaitCursor;
            // Pair commands go to selectByPair with the date clause, select flag and threshold;
            // strWhere and the exclude-flag clause are not passed to it.
            if (strClicked.Contains("_pair_"))
            {
                // "excludemostrecent" is removed so selectByPair does not treat it as a plain
                // "mostrecent" match. It applies the date filter in strWhereMR to the percentages.
                if (strClicked.Contains("excludemostrecent")) { strClicked = strClicked.Replace("excludemostrecent", ""); }
                treeviewGroup.UseWaitCursor = true;
                selectByPair(strClicked, strWhereMR, bSelect, f);
                cleanUpTreeView(); treeviewGroup.EndUpdate(); treeviewGroup.UseWaitCursor = false; calculateSummaryStats(false);
                return;
            }
            // For each constituent this counts all rows and the matching rows, then computes a
            // percentage: 10 detects out of 40 gives 25%, which passes "greaterthan" 20.
            foreach (TreeNode constituent in treeviewGroup.Nodes)
            {
                // Tested on every pass of the loop, so the note is logged once per constituent.
                if (Program.optionsInUse.tbxExcludeFlags.Text.StartsWith("-")) { Log.log("Note that the minus sign in the Exclude data flags field is not implemented here: Exclude flags will be ignored.", Log.LogPriority.f_alsoBatchLogOrDialog); strExcludeFlagString = ""; }
                // Only constituents whose check state would change are queried.
                if (bSelect != constituent.Checked)
                {
                    using (System.Data.OleDb.OleDbConnection cn = new System.Data.OleDb.OleDbConnection(Program.dbConnectString))
                    {
                        cn.Open(); System.Data.OleDb.OleDbCommand cmd = cn.CreateCommand();
                        cmd.CommandText = "SELECT COUNT(*) FROM data, constituent, monitoringPoint WHERE monitoringPoint.monitoringPointID = data.monitoringPointID AND constituent.constituentid = data.constituentid AND constituent.name = '" + constituent.Text.Split(new char[] { '(' })[0].Trim().Replace("'", "''") + "'" + strWhere + strExcludeFlagString;
                        int iValuesTotal = (int)cmd.ExecuteScalar();
                        cn.Close();
                        // A constituent with no rows is skipped, which also keeps the percentage
                        // division away from zero.
                        if (iValuesTotal >= 1)
                        {
                            int iValuesPerWell;
                            using (System.Data.OleDb.OleDbConnection cn2 = new System.Data.OleDb.OleDbConnection(Program.dbConnectString))
                            {
                                cn2.Open(); System.Data.OleDb.OleDbCommand cmd2 = cn2.CreateCommand();
                                cmd2.CommandText = "SELECT COUNT(*) FROM data, constituent, monitoringPoint WHERE monitoringPoint.monitoringPointID = data.monitoringPointID AND constituent.constituentid = data.constituentid AND constituent.name = '" + constituent.Text.Split(new char[] { '(' })[0].Trim().Replace("'", "''") + "'" + strWhere + strExcludeFlagString;
                                // The matching count uses systemFlags = 0 for "isdetect" and
                                // exactly 1 otherwise.
                                if (strClicked.Contains("isdetect")) { cmd2.CommandText += " AND data.systemFlags = 0"; }
                                else { cmd2.CommandText += " AND data.systemFlags = 1"; }
                                iValuesPerWell = (int)cmd2.ExecuteScalar();
                                cn2.Close();
                            }
                            float fPct = (100.0f * iValuesPerWell / iValuesTotal);
                            // "notpreviously" selects only when every matching value falls in the
                            // recent range: 3 of 3 selects, 2 of 3 does not. Without it, any
                            // recent match selects. The recent count here uses systemFlags >= 1
                            // for non-detects.
                            if (strClicked.Contains("mostrecent"))
                            {
                                using (System.Data.OleDb.OleDbConnection cn4 = new System.Data.OleDb.OleDbConnection(Program.dbConnectString))
                                {
                                    cn4.Open(); System.Data.OleDb.OleDbCommand cmd4 = cn4.CreateCommand();
                                    cmd4.CommandText = "SELECT COUNT(*) FROM data, constituent, monitoringPoint WHERE monitoringPoint.monitoringPointID = data.monitoringPointID AND constituent.constituentid = data.constituentid AND constituent.name = '" + constituent.Text.Split(new char[] { '(' })[0].Trim().Replace("'", "''") + "'" + strWhere + strWhereMR + strExcludeFlagString;
                                    if (strClicked.Contains("isdetect")) { cmd4.CommandText += " AND data.systemFlags = 0"; }
                                    else { cmd4.CommandText += " AND data.systemFlags >= 1"; }
                                    int iRecentValues = (int)cmd4.ExecuteScalar();
                                    cn4.Close();
                                    if (strClicked.Contains("notpreviously"))
                                    {
                                        if ((iRecentValues > 0) && (iValuesPerWell == iRecentValues)) { constituent.Checked = bSelect; }
                                    }
                                    else
                                    {
                                        if (iRecentValues > 0) { constituent.Checked = bSelect; }
                                    }
                                }
                            }
                            // Runs after the most-recent test as well. When neither "greaterthan"
                            // nor "lessthan" is present, f is 0, and fPct < 0 never holds, so only
                            // the most-recent test can select.
                            if (strClicked.Contains("greaterthan"))
                            {
                                if (fPct > f) { constituent.Checked = bSelect; }
                            }
                            else
                            {
                                if (fPct < f) { constituent.Checked = bSelect; }
                            }
                        }
                    }
                }
            }
            // After every constituent is processed, the tree is tidied and redrawn and the summary
            // statistics are recalculated.
            cleanUpTreeView(); treeviewGroup.EndUpdate(); calculateSummaryStats(false);
        }
    }
}
