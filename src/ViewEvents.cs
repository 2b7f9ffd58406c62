/*
 * Handles the observation list's popup menu and mouse gestures on the View form, and writes the
 * current view session to disk. mnuObs_Click finds its action from the lowercased Name of the
 * sender, which is a menu item or the list control itself, and tests it with substring matches.
 * Flag selection, sorting and the alternate-value tools change Program.viewDataSet and return. Row
 * edit, add and delete fall through to Util.handlePopupMenuChoice. clbObs_MouseDown renames the
 * list control so that shift-clicks and ctrl-clicks go through the same dispatcher. Several
 * branches switch Program.bUsingAltValues for their reads and put it back afterwards, and saveView
 * stores the dataset and control state as files named after the view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Globalization;

namespace Belrilin
{
    public partial class View : Form
    {

        #region form controls event handlers

        /// <summary>
        /// Dispatcher for the observation menu. Each block is chosen by substring tests on the
        /// action name, so the order of tests decides which block wins. The flag, sort and
        /// alternate-value blocks return when they finish. The edit, add and delete blocks do not
        /// exclude each other, and every action that reaches the end is also passed to the shared
        /// popup handler.
        /// </summary>
        private void mnuObs_Click(object sender, EventArgs e)
        {
            string action;
            // ToolStripMenuItem does not derive from Control, so it needs its own cast. The
            // Control branch covers clbObs after clbObs_MouseDown has set its Name to "edit_view"
            // or "edit_db".
            if (sender is ToolStripMenuItem)
            {
                action = ((ToolStripMenuItem)sender).Name.ToLower();
            }
            else
            {
                action = ((Control)sender).Name.ToLower();
            }

            // select or deselect by flag
            if (action.Contains("byflag"))
            {
                // An empty reply cancels and leaves every point unchanged.
                string flag = Util.ask("Enter a Flag (case-insensitive):");
                if (flag == "")
                {
                    return;
                }
                // Both the flag and userFlags are lowercased, and Contains does a substring match.
                // For example, "nd" matches a point flagged "ND,J".
                flag = flag.ToLower();
                foreach (DataPoint dp in Program.viewDataSet)
                {
                    if (dp.userFlags.ToLower().Contains(flag))
                    {
                        // Only points that carry the flag change. A "deselect" action sets them
                        // inactive, and any other byflag action sets them active.
                        dp.active = !action.Contains("deselect");
                    }
                }
                // Rebuilds the visible list from the changed active states.
                populateScrollingList(false);
                return;
            }

            // sorting
            if (action.Contains("sortby"))
            {
                // The first keyword that matches picks the sort key, so a name containing both
                // "value" and "alt" sorts by FinalValue. If no keyword matches, the list is only
                // redrawn.
                if (action.Contains("selectednot"))
                {
                    Program.viewDataSet.sort(DataPointComparer.SortOrder.Active);
                }
                else if (action.Contains("wellname"))
                {
                    Program.viewDataSet.sort(DataPointComparer.SortOrder.MP);
                }
                else if (action.Contains("date"))
                {
                    Program.viewDataSet.sort(DataPointComparer.SortOrder.Date);
                }
                else if (action.Contains("value"))
                {
                    Program.viewDataSet.sort(DataPointComparer.SortOrder.FinalValue);
                }
                else if (action.Contains("alt"))
                {
                    Program.viewDataSet.sort(DataPointComparer.SortOrder.AltVal);
                }
                else if (action.Contains("flags"))
                {
                    Program.viewDataSet.sort(DataPointComparer.SortOrder.Flags);
                }
                else if (action.Contains("gradient"))
                {
                    Program.viewDataSet.sort(DataPointComparer.SortOrder.Gradient);
                }
                populateScrollingList(false);
                return;
            }

            // alternate values
            if (action.Contains("alternateval"))
            {
                // None of the alternate-value sub-blocks below return on success, so one action
                // name can trigger several of them. The shared refresh at the end of this section
                // then runs.
                if (action.Contains("deseasonalize"))
                {
                    Stats.deseasonalize(Program.viewDataSet, Stats.DeseasOutputType.ModifyParameterAltValues, true, true, false);
                }

                // Writes one tab-separated row per point in alstMyData, after a header row whose
                // first column title is Program.strMP.
                if (action.Contains("export"))
                {
                    Log.log("menu Obs->Export", Log.LogPriority.b_blankLineBefore);
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.AddExtension = true;
                    sfd.CheckPathExists = true;
                    sfd.DefaultExt = ".txt";
                    sfd.Filter = "Text Files (*.txt)|*.txt";
                    sfd.FileName = "export.txt";
                    sfd.OverwritePrompt = true;
                    sfd.RestoreDirectory = true;
                    sfd.Title = "Name of Output Flat File:";
                    sfd.ValidateNames = true;
                    // Cancelling the save dialog leaves the whole alternate-value section without
                    // the refresh at its end.
                    if (sfd.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    StreamWriter swExport;
                    try
                    {
                        swExport = new StreamWriter(sfd.FileName, false);
                        swExport.WriteLine(Program.strMP + "\tGradient\tConstituent\tUnits\tDate\tVal\tAltVal\tFlags");
                    }
                    catch (Exception ex)
                    {
                        // If the file cannot be opened, the error is shown and nothing is written.
                        Util.request(ex.Message, "Unable to open file " + sfd.FileName);
                        return;
                    }

                    try
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        foreach (DataPoint dp in Program.viewDataSet.alstMyData)
                        {
                            string val = dp.ToStringNoFlags();
                            // The constituent name is the combo text before the first "(". For
                            // example, "Arsenic (mg/L)" gives "Arsenic", which is also used to
                            // look up the units.
                            string constituent = cmbxConstituent.Text.Split('(')[0].Trim();
                            // Dates are written as invariant M/d/yy, for example 3/7/21. The
                            // AltVal column falls back to the plain value when altval is null, so
                            // the column is never empty.
                            swExport.WriteLine(dp.MP.strNameNoGradient + "\t" + dp.MP.strGradient + "\t"
                                + constituent + "\t" + Util.getUnits(constituent) + "\t"
                                + dp.date.ToString("M/d/yy", DateTimeFormatInfo.InvariantInfo) + "\t"
                                + val + "\t" + (dp.altval != null ? dp.altval : val) + "\t" + dp.userFlags);
                        }
                    }
                    catch (Exception ex)
                    {
                        Util.errorWithEmailOption("Export failed. " + ex.Message);
                    }
                    finally
                    {
                        // The writer is closed even after a failed row, so rows written before the
                        // failure stay in the file.
                        if (swExport != null)
                        {
                            swExport.Close();
                        }
                    }
                }

                // Flow adjustment, done for each selected monitoring point. It regresses ln(value)
                // on ln(flow), removes the part explained by flow, back-transforms, and shifts the
                // results to the original mean. The results are written into altval.
                if (action.Contains("flow"))
                {
                    // Allowed only when the individual-observations option is checked.
                    if (!Program.optionsInUse.rbtnIndividualObservations.Checked)
                    {
                        Util.error("Flow adjustment cannot be used in conjunction with data combining strategies.  Please let us know that this functionality would be useful to you, as it could be made available in a future version.  Thanks.");
                        return;
                    }

                    // Alternate values are turned off while the data are read. Every return below
                    // puts the saved setting back first.
                    bool bSavedUsingAltValues = Program.bUsingAltValues;
                    Program.bUsingAltValues = false;
                    foreach (int mpIndex in Program.viewDataSet.selectedMPIndices())
                    {
                        DataStore mpData = Program.viewDataSet.getThisMP(mpIndex).getActiveData();
                        double[] values = mpData.toDoubleArray(true);
                        int count = values.Length;
                        double mean = Stats.average(values);
                        // Every flow starts as NaN, so any observation that finds no flow record
                        // on its date can be detected after the reader loop.
                        double[] flows = new double[count];
                        for (int i = 0; i < flows.Length; i++)
                        {
                            flows[i] = double.NaN;
                        }
                        Log.log("In flow adjustment, " + MonitoringPoint.MPNameFromIndex(mpIndex) + ": n=" + count.ToString() + ", mean=" + mean.ToString());
                        // A regression needs at least two points, so points with fewer are
                        // skipped.
                        if (count < 2)
                        {
                            continue;
                        }

                        object flowIDObject = null;
                        // The flow constituent is found by its lowercased name. ExecuteScalar
                        // returns null when no row matches, which stops the whole operation.
                        using (OleDbConnection con = new OleDbConnection(Program.dbConnectString))
                        {
                            con.Open();
                            OleDbCommand comm = con.CreateCommand();
                            comm.CommandText = "SELECT constituentID FROM constituent WHERE LCASE(name) = 'flow'";
                            flowIDObject = comm.ExecuteScalar();
                            con.Close();
                        }
                        if (flowIDObject == null)
                        {
                            Util.error("No constituent named flow.  Cannot continue.");
                            Program.bUsingAltValues = bSavedUsingAltValues;
                            return;
                        }
                        int flowID = (int)flowIDObject;

                        using (OleDbConnection con = new OleDbConnection(Program.dbConnectString))
                        {
                            con.Open();
                            OleDbCommand comm = con.CreateCommand();
                            // Reads every flow record for this monitoring point. Both IDs are
                            // integers written straight into the SQL text.
                            comm.CommandText = "SELECT observed, sampledate, systemflags FROM data WHERE constituentID = " + flowID.ToString()
                                + " AND monitoringPointID = " + mpIndex.ToString();
                            using (OleDbDataReader dr = comm.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    // A nonzero systemflags byte marks a censored flow value, and
                                    // that stops the whole operation, not just this point.
                                    if (dr.GetByte(2) != 0)
                                    {
                                        Util.error("Censored flow values not allowed.  Stopping.");
                                        if (con.State == ConnectionState.Open)
                                        {
                                            con.Close();
                                        }
                                        Program.bUsingAltValues = bSavedUsingAltValues;
                                        return;
                                    }
                                    // A flow is matched to an observation only by exact DateTime
                                    // equality. If several flow records share a date, the last one
                                    // read wins.
                                    for (int i = 0; i < mpData.Count; i++)
                                    {
                                        if (mpData[i].date == dr.GetDateTime(1))
                                        {
                                            flows[i] = dr.GetDouble(0);
                                        }
                                    }
                                }

                                // One unmatched observation is enough to skip this point. With
                                // several points selected, the user may continue with the rest or
                                // stop. With one point, only an error is shown.
                                bool bMissingFlow = false;
                                foreach (double flow in flows)
                                {
                                    if (double.IsNaN(flow))
                                    {
                                        if (Program.viewDataSet.selectedMPIndices().Count > 1)
                                        {
                                            if (Util.request("Insufficient flow data.  Cannot flow adjust " + MonitoringPoint.MPNameFromIndex(mpIndex) + ".",
                                                MessageBoxIcon.Exclamation, "Continue", "Stop") != "Continue")
                                            {
                                                if (con.State == ConnectionState.Open)
                                                {
                                                    con.Close();
                                                }
                                                Program.bUsingAltValues = bSavedUsingAltValues;
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            Util.error("Insufficient flow data.  Cannot flow adjust " + MonitoringPoint.MPNameFromIndex(mpIndex) + ".");
                                        }
                                        bMissingFlow = true;
                                        break;
                                    }
                                }
                                if (bMissingFlow)
                                {
                                    continue;
                                }

                                // regress log values on log flows
                                for (int i = 0; i < count; i++)
                                {
                                    // Natural logs of both series. A zero value or flow gives
                                    // -Infinity, and a negative one gives NaN, and these carry
                                    // into the sums.
                                    values[i] = Math.Log(values[i], Math.E);
                                    flows[i] = Math.Log(flows[i], Math.E);
                                }
                                // Running sums for a simple least-squares fit, with x = ln(flow)
                                // and y = ln(value).
                                double xSum = 0d;
                                double ySum = 0d;
                                double xySum = 0d;
                                double x2Sum = 0d;
                                for (int i = 0; i < count; i++)
                                {
                                    double xVal = flows[i];
                                    double yVal = values[i];
                                    xSum += xVal;
                                    ySum += yVal;
                                    xySum += xVal * yVal;
                                    x2Sum += xVal * xVal;
                                }
                                double xAvg = xSum / count;
                                double yAvg = ySum / count;
                                // The denominator x2Sum - n·xAvg² is zero when all log flows are
                                // equal. This exact floating-point test skips that point.
                                if (x2Sum == count * xAvg * xAvg)
                                {
                                    Log.log("avoiding division by 0, " + MonitoringPoint.MPNameFromIndex(mpIndex));
                                    continue;
                                }
                                // Example: x = {0,1,2} and y = {1,2,3} give xySum = 8, x2Sum = 5,
                                // n = 3, xAvg = 1 and yAvg = 2. Then slope = (8 - 6)/(5 - 3) = 1
                                // and intercept = 2 - 1 = 1.
                                double slope = (xySum - count * xAvg * yAvg) / (x2Sum - count * xAvg * xAvg);
                                Log.log("Least Square: slope = (xysum - (n*xavg*yavg)) / (x2sum - (n*xavg*xavg)) = (" + xySum.ToString() + " - ("
                                    + count.ToString() + "*" + xAvg.ToString() + "*" + yAvg.ToString() + ")) / (" + x2Sum.ToString() + " - ("
                                    + count.ToString() + "*" + xAvg.ToString() + "*" + xAvg.ToString() + ")) = " + slope.ToString());
                                double intercept = yAvg - slope * xAvg;
                                for (int i = 0; i < count; i++)
                                {
                                    // Keeps the residual re-centred on the mean log value: y -
                                    // (slope·x + intercept) + yAvg. In the example every point
                                    // lies on the line, so each becomes 2 and exp turns it into
                                    // about 7.389.
                                    values[i] -= slope * flows[i] + intercept - yAvg;
                                    values[i] = Math.Exp(values[i]);
                                }
                                // The back-transformed mean differs from the original arithmetic
                                // mean, so every value is shifted by the difference. In the
                                // example the originals e, e² and e³ have a mean of about 10.064,
                                // so each 7.389 moves up by 2.675 to 10.064.
                                double adjustedMean = Stats.average(values);
                                Log.log("subtracting " + Util.autoFormat(adjustedMean - mean) + " from each value");
                                for (int i = 0; i < count; i++)
                                {
                                    values[i] -= adjustedMean - mean;
                                }
                                // mpData holds only active points. Each adjusted value is copied
                                // to every view point with the same dateOffset and MPIndex.
                                for (int i = 0; i < count; i++)
                                {
                                    for (int j = 0; j < Program.viewDataSet.Count; j++)
                                    {
                                        if (Program.viewDataSet[j].dateOffset == mpData[i].dateOffset && Program.viewDataSet[j].MPIndex == mpIndex)
                                        {
                                            Program.viewDataSet[j].altval = values[i].ToString();
                                        }
                                    }
                                }
                            }
                            if (con.State == ConnectionState.Open)
                            {
                                con.Close();
                            }
                        }
                    }
                    Program.bUsingAltValues = bSavedUsingAltValues;
                }

                // Saves the alternate-values choice and selects original values while the active
                // points' altval are filled in. The saved choice is put back afterwards.
                if (action.Contains("quantifiednds"))
                {
                    bool bAltChecked = rbtnAltVals.Checked;
                    rbtnOrigVals.Checked = true;
                    foreach (DataPoint dp in Program.viewDataSet)
                    {
                        if (dp.active)
                        {
                            dp.altval = Util.autoFormat(dp.ToDouble(true, false));
                        }
                    }
                    rbtnAltVals.Checked = bAltChecked;
                }

                if (action.Contains("originalvalues"))
                {
                    // "altvaluesinto" copies each active point's alternate value, parsed by
                    // processVal, into fTransformedVal. Points without one keep their current
                    // value.
                    if (action.Contains("altvaluesinto"))
                    {
                        foreach (DataPoint dp in Program.viewDataSet)
                        {
                            if (dp.active && dp.altval != null)
                            {
                                dp.fTransformedVal = DataPoint.processVal(dp.altval);
                            }
                        }
                    }
                    else
                    {
                        foreach (DataPoint dp in Program.viewDataSet)
                        {
                            if (dp.active)
                            {
                                dp.altval = null;
                            }
                        }
                    }
                }

                // Residuals from each selected point's own mean, read with alternate values on.
                // For example, 3, 5 and 7 have a mean of 5 and give -2, 0 and 2.
                if (action.Contains("residuals"))
                {
                    DataStore newData = new DataStore();
                    bool bSavedUsingAltValues = Program.bUsingAltValues;
                    Program.bUsingAltValues = true;
                    foreach (int mpIndex in Program.viewDataSet.selectedMPIndices())
                    {
                        DataStore mpData = Program.viewDataSet.getThisMP(mpIndex);
                        double mean = Stats.average(mpData.toDoubleArray(false));
                        foreach (DataPoint dp in mpData)
                        {
                            dp.altval = Util.autoFormat(dp.ToDouble(false, false) - mean);
                        }
                        newData.AddRange(mpData);
                    }
                    // The view is replaced by the selected points' data only, so points at
                    // unselected locations leave the view.
                    Program.viewDataSet = newData;
                    Program.bUsingAltValues = bSavedUsingAltValues;
                }

                // Removes a linear time trend from each selected point, with alternate values off.
                // The slope is either least squares or Sen's slope divided by 365.
                if (action.Contains("detrend"))
                {
                    DataStore newData = new DataStore();
                    bool bSavedUsingAltValues = Program.bUsingAltValues;
                    Program.bUsingAltValues = false;
                    foreach (int mpIndex in Program.viewDataSet.selectedMPIndices())
                    {
                        DataStore mpData = Program.viewDataSet.getThisMP(mpIndex);
                        // Sorted by date before the slope is found. mpData[0] is used for the log
                        // line.
                        mpData.sort(DataPointComparer.SortOrder.Date);
                        double slope;
                        if (action.Contains("leastsquare"))
                        {
                            slope = Stats.leastSquare(mpData);
                        }
                        else
                        {
                            slope = Stats.sensSlope(mpData) / 365d;
                        }
                        Log.log(Program.strMP + " " + mpData[0].MP.strName + " slope = " + slope.ToString());
                        double trendSum = 0d;
                        foreach (DataPoint dp in mpData)
                        {
                            // Each value loses its trend part slope·dateOffset. The mean of those
                            // trend parts is then added back, so the series keeps its mean.
                            // Example: slope 0.1, offsets 0, 10, 20 and observed 5, 6, 7 give 5,
                            // 5, 5. The trend mean is 1, so the results are 6, 6, 6.
                            dp.altval = ((double)(dp.observed - slope * dp.dateOffset)).ToString();
                            trendSum += slope * dp.dateOffset;
                        }
                        double trendMean = trendSum / mpData.Count;
                        foreach (DataPoint dp in mpData)
                        {
                            dp.altval = (double.Parse(dp.altval) + trendMean).ToString();
                        }
                        newData.AddRange(mpData);
                    }
                    // As with residuals, the view now holds only the selected points' data.
                    Program.viewDataSet = newData;
                    Program.bUsingAltValues = bSavedUsingAltValues;
                }

                // Transforms apply to every point in the view, active or not. Each starts from
                // altval when present, otherwise from the value, so repeating a transform
                // compounds it.
                if (action.Contains("_transform_"))
                {
                    // The warning is skipped when bWQStat is set. Any answer other than OK leaves
                    // without changes.
                    if (!Program.bWQStat && Util.request("Important: it is generally unnecessary to manually power-transform data in Belrilin.  " +
                        "By default, data are tested prior to performing statistical tests and will be automatically transformed if necessary to construct a parametric test.  " +
                        "Manually transforming data prior to running such a statistical test may result in duplicate transformations.",
                        MessageBoxIcon.Exclamation, "Cancel", "OK") != "OK")
                    {
                        return;
                    }

                    if (action.Contains("naturallog"))
                    {
                        foreach (DataPoint dp in Program.viewDataSet)
                        {
                            // A zero value gives -Infinity and a negative one gives NaN, and these
                            // are stored as text.
                            dp.altval = Math.Log(dp.altval == null ? dp.ToDouble(true, false) : DataPoint.processVal(dp.altval), Math.E).ToString();
                        }
                    }
                    else if (action.Contains("power"))
                    {
                        GetUserString gus = new GetUserString("Enter Power (real number):", "OK", "Cancel");
                        if (gus.ShowDialog() == DialogResult.Cancel)
                        {
                            return;
                        }
                        // The reply is checked with Stats.isNumber before it is parsed for each
                        // point.
                        if (!Stats.isNumber(gus.UserString))
                        {
                            Util.error("Must be a number.");
                            return;
                        }
                        foreach (DataPoint dp in Program.viewDataSet)
                        {
                            dp.altval = Math.Pow(dp.altval == null ? dp.ToDouble(true, false) : DataPoint.processVal(dp.altval), double.Parse(gus.UserString)).ToString();
                            // Results written in exponent notation are reformatted with
                            // Util.autoFormat.
                            if (dp.altval.Contains("E"))
                            {
                                dp.altval = Util.autoFormat(dp.altval);
                            }
                        }
                    }
                    else if (action.Contains("multiply"))
                    {
                        GetUserString gus = new GetUserString("Enter Multiplier:", "OK", "Cancel");
                        if (gus.ShowDialog() == DialogResult.Cancel)
                        {
                            return;
                        }
                        if (!Stats.isNumber(gus.UserString))
                        {
                            Util.error("Must be a number.");
                            return;
                        }
                        foreach (DataPoint dp in Program.viewDataSet)
                        {
                            // The same pattern as power: validated input, a per-point product, and
                            // reformatting when the text is in exponent form.
                            dp.altval = ((dp.altval == null ? dp.ToDouble(true, false) : DataPoint.processVal(dp.altval)) * double.Parse(gus.UserString)).ToString();
                            if (dp.altval.Contains("E"))
                            {
                                dp.altval = Util.autoFormat(dp.altval);
                            }
                        }
                    }
                    else if (action.Contains("add"))
                    {
                        GetUserString gus = new GetUserString("Enter Addend:", "OK", "Cancel");
                        if (gus.ShowDialog() == DialogResult.Cancel)
                        {
                            return;
                        }
                        if (!Stats.isNumber(gus.UserString))
                        {
                            Util.error("Must be a number.");
                            return;
                        }
                        foreach (DataPoint dp in Program.viewDataSet)
                        {
                            // Unlike power and multiply, sums in exponent notation are stored
                            // without reformatting.
                            dp.altval = ((dp.altval == null ? dp.ToDouble(true, false) : DataPoint.processVal(dp.altval)) + double.Parse(gus.UserString)).ToString();
                        }
                    }
                }

                // Shared ending for every alternate-value action. It redraws the list and
                // recalculates the summary stats under the current radio choice.
                populateScrollingList(false);
                rbtnAltVals_CheckedChanged(sender, e);
                return;
            }

            // The selected list row indexes straight into viewDataSet, so the list order must
            // match the dataset order. With no selection, a blank DataPoint stands in for the
            // add-row default.
            DataPoint clickedObservation = this.clbObs.SelectedIndex >= 0 ? Program.viewDataSet[this.clbObs.SelectedIndex] : new DataPoint();
            //Edit observations
            if (action.Contains("edit_view"))   // Edit buffer data
            {
                // Editing in the view needs a selected row. Shift-click and right-click both
                // select one.
                if (this.clbObs.SelectedIndex < 0)
                {
                    Util.error("To edit a row, right-click or shift-click that row.");
                    return;
                }

                // Only the alternate value and flags can be edited here. An empty alternate value
                // is prefilled with the current value and selected, so typing replaces it.
                EditObs eo = new EditObs(clickedObservation);
                eo.Text = "Edit Row in this View";
                eo.tbxAltVal.Enabled = true;
                if (eo.tbxAltVal.Text == "")
                {
                    eo.tbxAltVal.Text = clickedObservation.ToString();
                }
                eo.tbxAltVal.SelectAll();
                eo.tbxFlags.Enabled = true;
                eo.ShowDialog();
            }

            // Edits the stored database record. Refused when the view row merges several records.
            if (action.Contains("edit_db")) //edit database row
            {
                if (this.clbObs.SelectedIndex < 0)
                {
                    Util.error("To edit a row, right-click that row.");
                    return;
                }

                //first make sure the record isn't composite
                using (OleDbConnection con = new OleDbConnection(Program.dbConnectString))
                {
                    con.Open();
                    OleDbCommand comm = con.CreateCommand();
                    // Counts records with the same constituent, date and monitoring point. The
                    // date is an Access #MM/dd/yyyy# literal formatted invariantly.
                    comm.CommandText = "SELECT COUNT(*) FROM data WHERE constituentID = " + Program.constID +
                        " AND sampledate = #" + clickedObservation.date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# AND monitoringPointID = " + clickedObservation.MPIndex;
                    // More than one matching record means the row is a composite, so editing stops
                    // here.
                    if ((int)comm.ExecuteScalar() > 1)
                    {
                        Util.error("This observation is a composite of more than one underlying database record.  " +
                                   "Duplicates must be edited through Edit Current Data File on the File menu.");
                        if (con.State == ConnectionState.Open)
                        {
                            con.Close();
                        }
                        return;
                    }

                    if (con.State == ConnectionState.Open)
                    {
                        con.Close();
                    }
                }

                // Value and flags can be edited for a record that maps to a single database row.
                EditObs eo = new EditObs(clickedObservation);
                eo.Text = "Change this Record in the Database";
                eo.tbxValue.Enabled = true;
                eo.tbxFlags.Enabled = true;
                eo.ShowDialog();
            }

            //adding to database
            if (action.Contains("add_db"))
            {
                // Opens an empty record form. The monitoring-point box is filled from the well
                // list and defaults to the clicked row's point. The date defaults to today, and
                // value, alternate value and flags can be edited.
                EditObs eo = new EditObs();
                eo.Text = "Add a Record to the Database";
                eo.cbxMP.Enabled = true;
                foreach (object o in clbWells.Items)
                {
                    eo.cbxMP.Items.Add(o);
                }

                eo.cbxMP.Text = clickedObservation.MP.strName;
                eo.tbxDate.Enabled = true;
                eo.tbxDate.Text = DateTime.Now.ToShortDateString();
                eo.tbxValue.Enabled = true;
                eo.tbxAltVal.Enabled = true;
                eo.tbxFlags.Enabled = true;
                eo.ShowDialog();
            }

            // Deletes after confirmation and then drops the same index from viewDataSet, so list
            // and dataset stay aligned.
            if (action.Contains("delete_db"))
            {
                if (this.clbObs.SelectedIndex < 0)
                {
                    Util.error("To delete a row, right-click that row.");
                    return;
                }
                if (Util.request("Permanently delete the selected row from the database?",
                            MessageBoxIcon.Question, "OK", "Cancel") == "OK")
                {
                    using (OleDbConnection con = new OleDbConnection(Program.dbConnectString))
                    {
                        con.Open();
                        OleDbCommand comm = con.CreateCommand();
                        // The date is built into the SQL text as an Access #date# literal, written
                        // in invariant month/day/year form. The names are passed as
                        // positional ? parameters, in the order they are added below.
                        comm.CommandText = "Delete from data where monitoringPointID = (select monitoringPointID from monitoringPoint where name = ?"
                            + ") AND constituentID = (select constituentID from constituent where name = ?"
                            + " AND units = ?"
                            + ") AND sampledate = #" + clickedObservation.date.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
                        comm.Parameters.AddWithValue("@mpName", clickedObservation.MP.strNameNoGradient);
                        // The name and units come from the constituent combo text in "name
                        // (units)" form. For example, "Arsenic (mg/L)" gives "Arsenic" and "mg/L".
                        comm.Parameters.AddWithValue("@constName", Program.vwCurrentView.Controls["cmbxConstituent"].Text.Split('(')[0].Trim());
                        comm.Parameters.AddWithValue("@units", Program.vwCurrentView.Controls["cmbxConstituent"].Text.Split('(')[1].Split(')')[0].Trim());
                        comm.ExecuteNonQuery();
                        con.Close();
                    }

                    Program.viewDataSet.RemoveAt(this.clbObs.SelectedIndex);
                    populateScrollingList(false);
                }
            }

            // Every action that has not returned yet, including edit, add and delete, ends with
            // the generic popup handler.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            Belrilin.Util.handlePopupMenuChoice(sender, e, clbObs, this);
        }

        /// <summary>
        /// A right-click selects the row under the cursor and opens the menu. A shift-click or
        /// ctrl-click renames the list control so that mnuObs_Click treats it as "edit_view" or
        /// "edit_db". The new Name stays on the control afterwards.
        /// </summary>
        private void clbObs_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.clbObs.Items.Count < 1) return;

            // IndexFromPoint gives -1 when the click misses every item, and that clears the
            // selection.
            if (this.clbObs.IndexFromPoint(e.Location) < 0)
            {
                this.clbObs.SelectedIndex = -1;
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                this.clbObs.SelectedIndex = this.clbObs.IndexFromPoint(e.Location);
                obsMenuStrip.Show(Control.MousePosition, ToolStripDropDownDirection.BelowRight);
                return;
            }

            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                ((Control)sender).Name = "edit_view";
                mnuObs_Click(sender, e);
                return;
            }

            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                ((Control)sender).Name = "edit_db";
                mnuObs_Click(sender, e);
                return;
            }
        }

        /// <summary>
        /// Writes the session only when the form is visible, the util folder for the current data
        /// file exists, a database path is set and a dataset exists. Otherwise it returns silently.
        /// Every file is named after the current view name with its own extension.
        /// </summary>
        public void saveView() // view session variables
        {
            if (!this.Visible)
            {
                return;
            }
            if (!Directory.Exists(Application.StartupPath + "\\util\\" + Program.currentDataFile))
            {
                return;
            }
            if (Program.currentMDBFilePath == null)
            {
                return;
            }
            if (Program.viewDataSet == null)
            {
                return;
            }

            // When the view name differs from tmpViewName, the changed flag is reset, and
            // whatview.txt, .vi8 and .vi9 are written further down.
            if (Program.currentViewName != tmpViewName) 
            {
                bViewChangedSinceSaved = false;
            }
            try
            {
                // .vi1 holds the binary-serialized dataset. FileMode.Create replaces any earlier
                // file.
                Stream s = File.Open(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\"
                    + Program.currentViewName + ".vi1", FileMode.Create); //wipe out old file
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf
                    = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Serialize(s, Program.viewDataSet);
                s.Close();

                //other settings
                StreamWriter sw = new StreamWriter(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\"
                    + Program.currentViewName + ".vi2");
                // .vi2 is seven lines in a fixed order: header enabled, constituent text,
                // alternate and original choices, trend dates shown, constituent ID and edited
                // flag. Reading it depends on that order.
                sw.WriteLine(this.lblHdrLocation.Enabled);
                sw.WriteLine(this.cmbxConstituent.Text);
                sw.WriteLine(this.rbtnAltVals.Checked);
                sw.WriteLine(this.rbtnOrigVals.Checked);
                sw.WriteLine(this.clbDates2.Visible); // true if trend, else false
                sw.WriteLine(Program.constID);
                sw.WriteLine(this.bObservationsEdited);
                sw.Close();

                sw = new StreamWriter(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\"
                    + Program.currentViewName + ".vi3");
                sw.Write('\uFFFF');
                for (int i = 0; i < clbWells.Items.Count; i++)
                {
                    if (!clbWells.GetItemChecked(i))
                    {
                        sw.Write(clbWells.Items[i] + "\uFFFF");
                    }
                }
                sw.Close();

                sw = new StreamWriter(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\"
                    + Program.currentViewName + ".vi4");
                sw.Write('\uFFFF');
                for (int i = 0; i < clbDates.Items.Count; i++)
                {
                    if (!clbDates.GetItemChecked(i))
                    {
                        sw.Write(clbDates.Items[i] + "\uFFFF");
                    }
                }
                sw.Close();

                sw = new StreamWriter(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\"
                    + Program.currentViewName + ".vj4");
                sw.Write('\uFFFF');
                for (int i = 0; i < clbDates2.Items.Count; i++)
                {
                    if (!clbDates2.GetItemChecked(i))
                    {
                        sw.Write(clbDates2.Items[i] + "\uFFFF");
                    }
                }
                sw.Close();

                sw = new StreamWriter(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\"
                    + Program.currentViewName + ".vi5");
                // .vi5 is one "1" or "0" per group and per child in tree order. For example, two
                // groups of two wells give six characters.
                foreach (TreeNode tn in treeviewGroup.Nodes)
                {
                    sw.Write(tn.Checked ? "1" : "0");
                    foreach (TreeNode tnChild in tn.Nodes)
                    {
                        sw.Write(tnChild.Checked ? "1" : "0");
                    }
                }
                sw.Close();

                sw = new StreamWriter(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\"
                    + Program.currentViewName + ".vi6");
                // .vi6 writes each unchecked well as a group, separator, well, separator pair.
                foreach (TreeNode tnGroup in treeviewGroup.Nodes)
                {
                    if (!tnGroup.Checked)
                    {
                        sw.Write("\uFFFF" + tnGroup.Text + "\uFFFF\uFFFF");
                        // empty well name slot means to uncheck entire group
                    }
                    foreach (TreeNode tn in tnGroup.Nodes)
                    {
                        if (!tn.Checked)
                        {
                            sw.Write(tnGroup.Text + "\uFFFF" + tn.Text + "\uFFFF");
                        }
                    }
                }
                sw.Close();

                sw = new StreamWriter(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\"
                  + Program.currentViewName + ".vi7");
                // .vi7 holds one expansion flag per group, in tree order.
                foreach (TreeNode tnGroup in treeviewGroup.Nodes)
                {
                    sw.Write(tnGroup.IsExpanded ? "1" : "0");
                }
                sw.Close();

                if (Program.currentViewName != tmpViewName)
                {
                    // whatview.txt records the current view name. .vi8 lists the group names, and
                    // .vi9 lists the children of the first group only, which needs at least one
                    // group.
                    sw = new StreamWriter(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\whatview.txt");
                    sw.WriteLine(Program.currentViewName);
                    sw.Close();

                    sw = new StreamWriter(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\"
                        + Program.currentViewName + ".vi8");
                    foreach (TreeNode tnGroup in treeviewGroup.Nodes)
                    {
                        sw.WriteLine(tnGroup.Text);
                    }
                    sw.Close();

                    sw = new StreamWriter(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\"
                      + Program.currentViewName + ".vi9");
                    foreach (TreeNode tnGroup in treeviewGroup.Nodes[0].Nodes)
                    {
                        sw.WriteLine(tnGroup.Text);
                    }
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged, and the files written before it stay on disk.
                Log.log("Error saving view.  " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the well at this index in every group, so each group must list at least index+1
        /// wells. Summary stats are recalculated once afterwards.
        /// </summary>
        public void SelectOrDeselectWellInGroup(int index, bool select)
        {
            this.treeviewGroup.UseWaitCursor = true;
            foreach (TreeNode tnGroup in this.treeviewGroup.Nodes)
            {
                tnGroup.Nodes[index].Checked = select;
            }
            this.treeviewGroup.UseWaitCursor = false;

            calculateSummaryStats(false);
        }

        private void cmbxConstituent_SelectedIndexChanged(object sender, EventArgs e)
        {
            Program.bBatchMode = false;
            // No reload happens while the wait cursor is showing.
            if (System.Windows.Forms.Cursor.Current == System.Windows.Forms.Cursors.WaitCursor)
            {
                return;
            }
            if (Program.bWQStat)
            {
                if (Program.strDraft == null || Program.strDraft == "" || Program.bDVersion)
                {
                    // In WQStat builds without a draft string, or with bDVersion, choosing
                    // multiple constituents shows a note. Cancel reselects the previous
                    // constituent by name prefix, and that raises this handler again for the
                    // reselected item.
                    if (this.cmbxConstituent.Text == View.multConsts
                        && Util.request("Note: WQStat Plus can access specific functionality under Multiple Consituents " +
                        "(in particular VOC Screenings and the Multiple Constituent Time Series) but multiple report runs " +
                        "are a feature of the full Belrilin(tm) program and will only be available in Demo mode.",
                        MessageBoxIcon.Asterisk, "Continue", "Cancel") != "Continue")
                    {
                        if (Program.strCurrentConstituent != null)
                        {
                            foreach (object o in this.cmbxConstituent.Items)
                            {
                                if (o.ToString().StartsWith(Program.strCurrentConstituent))
                                {
                                    this.cmbxConstituent.SelectedItem = o;
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            // Clears the edited flag before fetching the new constituent's data, then sets the
            // tooltips and moves focus to the tree or the list.
            this.bObservationsEdited = false;
            this.btnGetData_Click(sender, e);
            this.toolTipConstituents.Hide(this);
            this.toolTipConstituents.Tag = "false";
            this.toolTip1.Active = true;
            this.toolTip1.SetToolTip(this.cmbxConstituent, "select a constituent, or select MULTIPLE CONSTITUENTS>>> for more options");
            if (this.treeviewGroup.Visible)
            {
                this.treeviewGroup.Select();
            }
            else
            {
                this.clbObs.Select();
            }
        }

        private void rbtnAltVals_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the global alternate-values flag in step with the radio button and
            // recalculates the summary stats.
            Program.bUsingAltValues = this.rbtnAltVals.Checked;
            calculateSummaryStats(false);
        }

        private void cmbxConstituent_DropDown(object sender, EventArgs e)
        {
            // The list is rebuilt only while the placeholder text is showing. Later drop-downs
            // reuse the loaded items.
            if (cmbxConstituent.Text == "- PLEASE SELECT CONSTITUENT -") // then populate the drop down and leave it up
            {
                cmbxConstituent.Items.Clear();
                cmbxConstituent.Items.Add(multConsts);

                string tmpOrderClause = "";
                // Sorting is on unless the INI key SORT_CONSTITUENTS is set to something other
                // than "true".
                if (Program.getFromINI("GENERAL", "SORT_CONSTITUENTS", "true").ToLower() == "true")
                {
                    tmpOrderClause = " ORDER BY name";
                }
                using (OleDbConnection con = new OleDbConnection(Program.dbConnectString))
                {
                    con.Open();
                    OleDbCommand comm = con.CreateCommand();
                    // Each entry reads "name (units)", the format other handlers split on "(".
                    comm.CommandText = "SELECT name + ' (' + units + ')' FROM constituent" + tmpOrderClause;
                    using (OleDbDataReader dr = comm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            cmbxConstituent.Items.Add(dr.GetString(0));
                        }
                        // allow multconst selection at end of list if necessary
                        if (cmbxConstituent.Items.Count > 24)
                        {
                            cmbxConstituent.Items.Add(multConsts);
                        }
                    }
                    con.Close();
                }
            }
        }

        private void mnuFile_NewView_Click(object sender, EventArgs e)
        {
            Log.log("menu File->new view (old version)", Log.LogPriority.b_blankLineBefore);
            if (Program.currentMDBFilePath == null)
            {   //aborting
                Log.log("aborting");
                return;
            }
            // Stops if no database is open or saveViewIfNecessary returns false.
            if (!saveViewIfNecessary())
            {
                Log.log("new view cancelled");
                return;
            }
            //database is open and user is saved, clear for new view
            Program.vwCurrentView.newView();
        }
        #endregion  //form controls event handlers

        /// <summary>
        /// Re-enables the header labels, the observation list and both value radio buttons.
        /// </summary>
        private void enableAll()  // re-enable controls that might have been disabled by last operation, e.g. non-detect processing
        {
            this.lblHdrLocation.Enabled = true;
            this.lblHdrDate.Enabled = true;
            this.lblHdrFlags.Enabled = true;
            this.clbObs.Enabled = true;
            this.rbtnAltVals.Enabled = true;
            this.rbtnOrigVals.Enabled = true;
        }
    }
}
