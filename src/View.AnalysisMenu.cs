/*
 * Turns an analysis menu or button click on the View form into a report. The handler logs what the
 * user selected and checks preconditions. It then narrows the shared data in Program.gValues, and
 * sometimes MonitoringPoint.ampMPs, to suit the chosen test. It creates a summary table of the
 * matching type, runs one method on a new Output, and then shows the report window or the log.
 * State passes between steps through Program statics: header, menuItemNameLowerCase,
 * currentSummaryTable, gValues and the current output window. Every branch ends with
 * restoreTempView, so the next click starts again from the saved view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using GraphicsServer.GSNet.Charting;

namespace Belrilin
{
    public partial class View : Form
    {
        /// <summary>
        /// Handles every analysis menu item and analysis button. The sender's Name picks the
        /// report: the text after the first underscore becomes the header, and substrings of the
        /// lowercased full name choose the branch. Renaming a menu item therefore changes which
        /// report runs. Each exit after saveTempView restores the view, so that filtering done for
        /// one report does not carry into the next.
        /// </summary>
        public void mnuAnalysis_Click(System.Object sender, System.EventArgs e)
        {
            // The wait cursor is set before the checks and the logging below, which can take a
            // while on a large view.
            Cursor.Current = Cursors.WaitCursor;
            // Four Plots Per Page collects output windows into quadrants, so a second report
            // cannot be started while a report window is still visible in that mode.
            if (Program.oCurrentOutputWindow != null && ((Form)Program.oCurrentOutputWindow).Visible &&
                Program.optionsInUse.cbxFourPlotsPerPage.Checked)
            {
                Util.request("Sorry, you can't open multiple report windows when " +
                    "Four Plots Per Page is checked.  You must either close " +
                    "the open report or turn off Four Plots Per Page.");
                // This return comes before saveTempView, so there is no saved view to restore.
                return;
            }

            // If no database is open, the data picker is offered first. The second check stops
            // here when the user dismisses the picker without choosing a file.
            if (Program.currentMDBFilePath == null)
            {
                // The data picker is called with the same sender and event arguments as this
                // click.
                mnuFile_SelectData_Click(sender, e);
            }
            if (Program.currentMDBFilePath == null)
            {
                // Like the earlier check, this exit comes before saveTempView and needs no
                // restore.
                return;
            }

            // Each run starts with an empty summary table of type None. Branches that have a
            // summary replace it with their own type before running.
            Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.None, false, true);
            // The current view is saved here so that restoreTempView can undo the narrowing that
            // the branches below do to gValues and the monitoring point array.
            saveTempView();

            // The stats log is started before anything is written to it. The facility names come
            // first, then the batch log is started.
            Log.initStatsLog();
            // When no facilities are loaded, nothing is logged for them.
            if (Program.astrFacilities != null)
            {
                foreach (string s in Program.astrFacilities)
                {
                    Log.log(s);
                }
            }
            Log.initBatchLog();

            // The state left over from an earlier run or batch is cleared, so this run is
            // interactive and its output window is tracked from scratch.
            Program.bBatchMode = false;
            // Date ranges start switched off for every interactive run.
            DateRanges.bUsing = false;
            Program.genericObject = null;
            Program.stp = null;
            // The output window is cleared so the four-plots check at the top of the next click
            // only sees a window that this run actually shows.
            Program.setCurrentOutputWindow(null);

            string[] pieces;
            string name = "";

            // Menu items are not Controls, so their Name is read through ToolStripMenuItem. Any
            // other sender is cast to Control, and an unrelated sender type would throw
            // InvalidCastException.
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
                name = tsmi.Name;
            }
            else
            {
                Control control = (Control)sender;
                name = control.Name;
            }
            // The name must contain an underscore. Without one, pieces has a single element and
            // pieces[1] throws IndexOutOfRangeException.
            pieces = name.Split('_');

            // Only the second piece becomes the header. For example, "mnuGraph_Histogram" gives
            // "Histogram", and a name with more underscores loses everything after the second one.
            // Util.expand then gives the display text that later tests, such as "Prediction
            // Limit", compare against.
            Program.header = pieces[1];
            Program.header = Util.expand(Program.header);

            // The log keeps both the display header and the raw control name, because branches are
            // chosen from the name.
            Log.log("User selected " + Program.header + " (" + name + ")");
            Log.log("");
            Log.log("Selected:");

            // In multiple-constituent mode the selection is logged from the tree of locations and
            // wells. In single-constituent mode it is logged from the wells list instead.
            if (cmbxConstituent.Text == multConsts) {
                Log.log("Multiple-constituents:");
                // The top-level nodes of the tree are locations, and their child nodes are wells.
                foreach (TreeNode location in treeviewGroup.Nodes)
                {
                    if (location.Checked)
                    {
                        Log.log(location.Text);
                        // A location whose wells are all checked is logged as a single count line.
                        // Otherwise each checked well is logged with its gradient.
                        bool allWellsSelectedInThisLocation = true;
                        foreach (TreeNode well in location.Nodes)
                        {
                            if (!well.Checked)
                            {
                                allWellsSelectedInThisLocation = false;
                            }
                        }
                        if (allWellsSelectedInThisLocation)
                        {
                            Log.log("All " + location.Nodes.Count + " wells selected.");
                        }
                        else
                        {
                            foreach (TreeNode well in location.Nodes)
                            {
                                if (well.Checked)
                                {
                                    // The well's gradient is found by looking up its index from
                                    // the node text.
                                    Log.log("  " + well.Text + " (" + MonitoringPoint.MPGradientFromIndex(MonitoringPoint.MPIndexFromName(well.Text)) + ")");
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                Log.log("Single-constituent mode: " + cmbxConstituent.Text);
                // The wells list is read from Program.vwCurrentView rather than from this form.
                for (int i = 0; i < Program.vwCurrentView.clbWells.Items.Count; i++)
                {
                    if (Program.vwCurrentView.clbWells.GetItemChecked(i))
                    {
                        Log.log(Program.vwCurrentView.clbWells.Items[i].ToString());
                    }
                }
            }

            // Logging every checked date can be slow. Once a run takes longer than 5 seconds,
            // bSlowWrites stays set and later runs skip date logging. Nothing in this method
            // clears it again.
            if (Program.bSlowWrites)
            {
                Log.log("Not writing dates because Program.bSlowWrites == true");
            }
            else
            {
                // Only the first date list is timed. The compliance date list below does not count
                // toward the 5-second limit.
                DateTime startTime = DateTime.Now;
                for (int i = 0; i < Program.vwCurrentView.clbDates.Items.Count; i++)
                {
                    if (Program.vwCurrentView.clbDates.GetItemChecked(i))
                    {
                        Log.log(Program.vwCurrentView.clbDates.Items[i].ToString());
                    }
                }
                // For example, a run that needs 6 seconds to log its dates sets bSlowWrites, and
                // every later run logs the note above instead of the dates.
                if ((DateTime.Now - startTime).TotalSeconds > 5)
                {
                    Program.bSlowWrites = true;
                }
                
                // The second date list is visible only when compliance dates are picked
                // separately. The first list then holds the background dates.
                if (Program.vwCurrentView.clbDates2.Visible)
                {
                    Log.log("specifying compliance dates (dates above are background):");
                    for (int i = 0; i < Program.vwCurrentView.clbDates2.Items.Count; i++)
                    {
                        if (Program.vwCurrentView.clbDates2.GetItemChecked(i))
                        {
                            Log.log(Program.vwCurrentView.clbDates2.Items[i].ToString());
                        }
                    }
                }

                Log.log("");
            }

            // From here on, name is lowercase, so every substring test below must use lowercase
            // text.
            name = name.ToLower();
            // The lowercase name is also kept in Program, where code outside this branch chain
            // reads it. The maximize check near the end of the graph branch tests it for
            // "semilog".
            Program.menuItemNameLowerCase = (string)name.Clone();

            // When background wells are combined for Mann-Whitney, the background cutoff date is
            // asked for before any other check. DateTime.MinValue from the prompt means the user
            // cancelled.
            if (Program.menuItemNameLowerCase == "mnuinter_mannwhitney" && Program.optionsInUse.ot_cbxMannWCombineBackgroundWells.Checked)
            {                
                // This prompt sets Program.dtLastBackgroundDate, which the interwell Mann-Whitney
                // report reads later.
                Program.dtLastBackgroundDate = Util.askDate("Enter the last (most recent) date to be included in background:", "mm/dd/yyyy");
                if (Program.dtLastBackgroundDate == DateTime.MinValue)
                {
                    return; //user cancelled
                }
            }

            // && binds tighter than ||, so this reads as: Prediction Limit, or (Control Chart
            // whose non-parametric alternate is the prediction limit).
            if (Program.header == "Prediction Limit" || 
                Program.header == "Control Chart" && Program.optionsInUse.cc_rbtnNPPredictionLimit.Checked)
            {
                // Facility parameters are required only under UG standards. Evaluations per year
                // and the number of constituents must be positive integers. Interwell runs,
                // meaning names without "intra", also need the number of compliance wells.
                if (Program.strStandards == "UG")
                {
                    // A field that is blank, not a whole number, or zero fails isPositiveInteger
                    // and leads to the prompt.
                    if (!Stats.isPositiveInteger(Program.optionsInUse.pl_mtbxEvaluationsPerYear.Text.Trim(), false) ||
                        !Stats.isPositiveInteger(Program.optionsInUse.pl_mtbxNConstituents.Text.Trim(), false) ||
                        ((name.Contains("intra") && !Stats.isPositiveInteger(Program.optionsInUse.pl_mtbxNConstituents.Text.Trim(), false) ||
                        (!name.Contains("intra") && !Stats.isPositiveInteger(Program.optionsInUse.pl_mtbxNComplianceWells.Text.Trim(), false)))))
                    {
                        // wit fits the message to the report: control charts get the extra
                        // wording, and prediction limits get a single space.
                        string wit = Program.header == "Control Chart" ? " (or control charts where prediction limits are the non-parametric alternate) " : " ";
                        Log.log("prompting to enter facility parameters");
                        // Util.request returns the text of the button clicked, so comparing it
                        // with "Cancel" tells which choice was made.
                        if (Util.request("You must enter facility parameters before running prediction limits" + wit + "using the Unified Guidance methods.  Click Configure to enter them now.", MessageBoxIcon.Asterisk, new string[] { "Configure", "Cancel" }) == "Cancel")
                        {
                            Log.log("user cancelled");
                            restoreTempView();
                            return;
                        }

                        // The facility group is shown in red and the options open on the
                        // PredictionLimit tab, so the user goes straight to the missing fields.
                        // The values are checked again after the dialog closes.
                        Program.optionsInUse.pl_gbxFacility.ForeColor = Color.Red;
                        Program.optionsInUse.tabControl1.SelectTab("PredictionLimit");
                        // The options dialog is modal, so the values are checked again only after
                        // the user closes it.
                        Program.optionsInUse.ShowDialog();
                        if (!Stats.isPositiveInteger(Program.optionsInUse.pl_mtbxEvaluationsPerYear.Text.Trim(), false) ||
                            !Stats.isPositiveInteger(Program.optionsInUse.pl_mtbxNConstituents.Text.Trim(), false) ||
                            (name.Contains("intra") && !Stats.isPositiveInteger(Program.optionsInUse.pl_mtbxNConstituents.Text.Trim(), false) ||
                            !name.Contains("intra") && !Stats.isPositiveInteger(Program.optionsInUse.pl_mtbxNComplianceWells.Text.Trim(), false)))
                        {
                            Log.log("facility parameters are still incomplete: cancelling");
                            restoreTempView();
                            return;
                        }
                    }
                }
            }

            // Residuals and Screening have their own handlers. They return here and never reach
            // the generic checks below.
            if (Program.header.Contains("Residuals"))                       //Residuals
            {
                // View information is loaded before the residuals handler runs, because screening
                // and the generic branches load it themselves or skip it.
                Program.getViewInformation();
                handleAnalysisResidualsStuff(sender, e);
                restoreTempView();                
                return;
            }
            else if (Program.header.Contains("Screening"))                  //Screening
            {
                // Screening gets the lowercase name so it can choose its own variant.
                screeningAnalysis(name);
                restoreTempView();
                return;
            }
            else
            {
                // Piper and Stiff diagrams skip date ranges and getViewInformation. The user is
                // warned when overall date ranges exist, because those ranges will be ignored.
                bool bDonut = Program.header.Contains("Piper") || Program.header.Contains("Stiff");
                // Because of short-circuit evaluation, the date ranges file is checked only for
                // donut reports, and the prompt appears only when overall ranges exist.
                if (bDonut &&
                    DateRanges.overallDateRangesExist(DateRanges.strDateRangesFileName) &&
                    Util.request("Note that ranges set in the Date Ranges window do not apply to Piper and Stiff Diagrams (because a requirement of these reports is consistent data).",
                    MessageBoxIcon.Asterisk, new string[] { "Continue", "Cancel" }) != "Continue")
                {
                    restoreTempView();
                    return;
                }
                // The constituent tree is visible only in multiple-constituent mode. Those reports
                // either draw one multi-constituent time series or go through doBatch.
                if (treeviewGroup.Visible && !bDonut)       //multiple Constituent= multConsts
                {
                    if (Program.header.Contains("Multiple Constituent") &&
                        Program.header.Contains("Time Series"))     //multiple Constituent Time Series
                    {
                        // Either deselected-data option leads to the notice, because this report
                        // cannot show deselected values.
                        if (Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked || Program.optionsInUse.cbxShowDeselectedValuesTS.Checked)
                        {
                            if (Util.request("Note that showing deselected data (as selected in the options) is not available in conjunction with this report.",
                                MessageBoxIcon.Asterisk, new string[] { "Continue", "Cancel" }) != "Continue")
                            {
                                restoreTempView();
                                return;
                            }
                        }

                        // The time series reads the current tree selection itself, so gValues is
                        // not loaded for it.
                        Output op = new Output();
                        // View events are turned off while the report reads the view, so that
                        // changing the selection does not trigger view handlers. They are turned
                        // back on afterwards.
                        bEvents = false;
                        op.multConstTimeSeries();
                        bEvents = true;
                        // An empty header after a report call is how a report tells this method
                        // not to show its window.
                        if (Program.header != "")
                        {
                            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                            {
                                // In four-plots mode each shown report is also collected in
                                // alstQuadrants so it can be placed in a quadrant.
                                Program.alstQuadrants.Add(op);
                            }
                            Program.setCurrentOutputWindow(op);
                            op.Show();
                        }
                        restoreTempView();
                        return;
                    }
                    else                                        //normal multiple Constituent Graph
                    {
                        // Every other multiple-constituent report runs through doBatch, which gets
                        // the lowercase name to pick the report.
                        doBatch(sender, e, name);
                        restoreTempView();
                        return;
                    }
                }
                // The wait cursor is set again because the dialogs above may have reset it.
                Cursor.Current = Cursors.WaitCursor;
                // The options in use are compared before the report reads them.
                Program.optionsInUse.compareSettings();
                if (!bDonut)
                {
                    // Fills Program.gValues from the view's current selection. Piper and Stiff
                    // diagrams read their data in their own methods.
                    Program.getViewInformation();
                    // An empty data set means either that no constituent is chosen or that nothing
                    // matched. Only the first case gets a specific prompt.
                    if (Program.gValues.Count == 0)
                    {
                        // Empty text or the placeholder both mean no constituent is chosen.
                        if (cmbxConstituent.Text == "- PLEASE SELECT CONSTITUENT -" || cmbxConstituent.Text == "")
                        {
                            Util.request("Please select one or more constituents.");
                            restoreTempView();
                            return;
                        }
                        // The f_alsoBatchLogOrDialog priority sends this message beyond the stats
                        // log, so the user sees why nothing ran.
                        Log.log("No data", Log.LogPriority.f_alsoBatchLogOrDialog);
                        restoreTempView();
                        return;
                    }
                    // Compliance limit reports drop monitoring points with too few samples: fewer
                    // than 4 for confidence intervals and fewer than 3 otherwise. This can leave
                    // nothing to report, which the next check catches.
                    if (name.Contains("compliancelimit"))
                    {
                        // For example, with a confidence interval a point with 3 samples is
                        // removed, while any other compliance limit report keeps it.
                        Program.gValues = Program.gValues.removeMPsWithLessThanN(
                            name.Contains("confidence") ? 4 : 3);  //short term fix to issue no. 333
                    }
                    if (Program.gValues.Count == 0)
                    {
                        Log.log("No groups have sufficient sample size for this report.", Log.LogPriority.f_alsoBatchLogOrDialog);
                        restoreTempView();
                        return;
                    }
                }
                // The graph reports below are separate ifs, not an else-if chain, so every one
                // whose text appears in the name runs in turn.
                if (name.Contains("mnugraph"))                                          // \/ Graphs \/
                {
                    Program.chkU552();
                    if (name.Contains("outlier"))   //Outliers
                    {
                        // Outlier tests run on a single well unless background wells are combined
                        // and more than one background well is selected. In all other cases the
                        // user picks one monitoring point, and null means the user cancelled.
                        if (Program.gValues.selectedMPIndices().Count > 1)
                        {
                            if (!Program.optionsInUse.ot_cbxOutliersCombineBackgroundWells.Checked || Program.gValues.backgroundDataSharedMemory().selectedMPIndices().Count <= 1)  //1.2.162 doing it anyway when user unchecks would be too strict
                            {
                                Program.gValues = Program.gValues.getUserSpecifiedMP();
                                if (Program.gValues == null)
                                {
                                    restoreTempView();
                                    return;
                                }
                            }
                        }
                        // Creating a typed summary table can end with the user cancelling, which
                        // bUserCanceled reports. The reports here check it before doing any work.
                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.Outliers, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        Output ou = new Output();
                        // The window is shown only when the report succeeds and leaves the header
                        // set. Otherwise the log is shown so the user can read why.
                        if (ou.outliers() && Program.header != "")
                        {
                            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                            {
                                Program.alstQuadrants.Add(ou);
                            }
                            Program.setCurrentOutputWindow(ou);
                            ou.Show();
                        }
                        else
                        {
                            Util.showLog(true);
                        }
                    }
                    if (name.Contains("summaryreport"))                             //statistical summary
                    {                        
                        // The row and page counters are reset so that the summary print handler
                        // starts from the first row of the first page.
                        this.iRowNo = this.iPageNo = 0;
                        // The row and page counters above belong to this form, and
                        // printSummaryStatisticsEventHandler reads them while it draws.
                        CoolPrintPreviewDialog dlg2 = Util.getCoolPrintPreviewDialog("Summary Report", printSummaryStatisticsEventHandler, true, true, false, false);
                        // The preview's taskbar button is hidden while the new dialog is shown,
                        // then restored afterwards.
                        if (Program.printPreview != null)
                        {
                            Program.printPreview.ShowInTaskbar = false;
                        }
                        Program.setCurrentOutputWindow(dlg2);
                        // Show is non-modal, so the handler goes on and restores the view while
                        // the preview stays open.
                        dlg2.Show();
                        if (Program.printPreview != null)
                        {
                            Program.printPreview.ShowInTaskbar = true;
                        }
                    }
                    if (name.Contains("rankvonneumann"))                            //Rank Von Neumann Ratio
                    {
                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.RankVonNeumann, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        Output out3 = new Output();
                        // The result of rankVonNeumann is not tested here. Only the header decides
                        // whether the window is shown.
                        out3.rankVonNeumann();
                        if (Program.header != "")
                        {
                            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                            {
                                Program.alstQuadrants.Add(out3);
                            }
                            Program.setCurrentOutputWindow(out3);
                            out3.Show();
                        }
                    }
                    if (name.Contains("normality"))                                 //Normality
                    {
                        // Yes turns on the Ladder of Powers, No runs without it, and Cancel
                        // aborts.
                        String result = Util.request("Calculate Results using Ladder of Powers?", MessageBoxIcon.None, new string[] { "Yes", "No", "Cancel" });
                        if (result == "Cancel")
                        {
                            restoreTempView();
                            return;
                        }
                        Cursor.Current = Cursors.WaitCursor;
                        // Alpha is chosen from the item name: 0.01, 0.05, or 0.10 by default. The
                        // value 999 is the flag that the normality code uses for an alpha based on
                        // n, and it overrides the level chosen first.
                        if (name.Contains("alpha001"))
                        {
                            Normality.Alpha = 0.01f;
                        }
                        else if (name.Contains("alpha005"))
                        {
                            Normality.Alpha = 0.05f;
                        }
                        else
                        {
                            Normality.Alpha = 0.10f;
                        }
                        if (name.Contains("alphabasedonn"))
                        {
                            Normality.Alpha = 999;
                        }
                        // The normality results are built first, and the preview then prints them
                        // through printNormalityEventHandler.
                        normalityReport(name, result == "Yes");
                        CoolPrintPreviewDialog dlg = Util.getCoolPrintPreviewDialog("Normality", printNormalityEventHandler, true, true, false, false);
                        Program.setCurrentOutputWindow(dlg);
                        dlg.Show();
                    }
                    if (name.Contains("levene"))                         //Levene's
                    {
                        // The intrawell Levene test needs a single well and a background cutoff
                        // date. Cancelling either step aborts the run.
                        bool bIntra = name.Contains("intra");
                        if (bIntra)
                        {
                            if (Program.gValues.selectedMPIndices().Count > 1)
                            {
                                Program.gValues = Program.gValues.getUserSpecifiedMP();
                                if (Program.gValues == null)
                                {
                                    restoreTempView();
                                    return;
                                }
                            }
                            if (!Program.setLastBackgroundDateForIntra())
                            {
                                restoreTempView();
                                return;
                            }
                        }
                        // Levene's test stores its results in a summary table of type ANOVA.
                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.ANOVA, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        Output out4 = new Output();
                        // The plain-text report is printed by the Output's own handler. A failed
                        // test shows the log instead.
                        if (out4.levenes(bIntra))
                        {
                            CoolPrintPreviewDialog dlg2 = Util.getCoolPrintPreviewDialog("Levine's", out4.printPlainTextReportEventHandler, true, true, true, false);
                            Program.setCurrentOutputWindow(dlg2);
                            dlg2.Show();
                        }
                        else
                        {
                            Util.showLog(true);
                        }
                    }
                    if (name.Contains("probabilityplot"))                           //Probability Plot
                    {
                        // The setup dialog is modal, and the same dialog object is passed on so
                        // the plot reads the user's settings from it.
                        ProbabilityPlotSetup dlg = new ProbabilityPlotSetup();
                        dlg.ShowDialog();
                        if (dlg.DialogResult == DialogResult.Cancel)
                        {
                            restoreTempView();
                            return;
                        }
                        Output outa = new Output();
                        outa.probabilityPlot(dlg);
                        if (Program.header != "")
                        {
                            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                            {
                                Program.alstQuadrants.Add(outa);
                            }
                            Program.setCurrentOutputWindow(outa);
                            outa.Show();
                        }
                    }
                    if (name.Contains("configure"))                                 //Configure
                    {
                        // Configure only opens the options dialog. The view is still restored at
                        // the end of the graph branch.
                        Program.optionsInUse.ShowDialog();
                    }
                    // The multiple-constituent time series cannot run from single-constituent
                    // mode. This path only explains how to set the view up, then aborts.
                    if (name.Contains("timeseries"))                                //Time Series
                    {
                        if (name.Contains("multipleconstituent"))                       //Multiple-Constituent Time Series
                        {
                                Util.request("To run the Multiple-Constituent Time Series, the View must be configured as follows:" +
                                    Environment.NewLine + "1) The constituent drop-down list should read MULTIPLE CONSTITUENTS>>>" + 
                                    (Program.bWQStat ? " (this report is available without switching to Demo mode)" : "") +
                                    Environment.NewLine + "2) More than one constituent and exactly one " + Program.strMP.ToLower() + " should be selected.");
                                restoreTempView();
                                Log.log("Multiple Constituent Time series cancelled.", Log.LogPriority.d_alsoBatchLog);
                                return;
                        }
                        else
                        {
                            // Any answer except Continue, including closing the prompt, aborts the
                            // graph.
                            if (Program.gValues.selectedMPIndices(false).Count > 20 && Util.request("More than 20 " + Program.strMP + "s are selected.  Graph will be crowded.", MessageBoxIcon.Question, new string[] { "Cancel", "Continue" }) != "Continue")
                            {
                                restoreTempView();
                                return;
                            }
                            Output out5 = new Output();
                            // The default y scale is open-ended. When only some values are
                            // selected, choosing All scales the axis to every value in the view,
                            // so separate graphs of the same view share one scale.
                            double max = Double.MaxValue;
                            if (!Program.optionsInUse.cbxUserSetScale.Checked && Program.gValues.Count < Program.viewDataSet.Count)
                            {
                                String miau = Util.request("Click All to set the y-axis scale based on all values in the View, including deselected values.  This is to facilitate multiple Time Series graphs of a single View with a consistent scale.  Click Selected to scale to only the selected values.", MessageBoxIcon.Question, new string[] { "All", "Selected", "Cancel" });
                                if (miau == "Cancel" || miau == "")
                                {
                                    restoreTempView();
                                    Log.log("Time series cancelled.", Log.LogPriority.d_alsoBatchLog);
                                    return;
                                }
                                else if (miau == "All")
                                {
                                    // min0 is only an input for smoothing. The time series still
                                    // gets Double.MinValue as its lower bound.
                                    double min0 = Stats.min(Program.viewDataSet.toDoubleArray(false));
                                    max = Stats.max(Program.viewDataSet.toDoubleArray(false));
                                    // Util.smooth adjusts both bounds by reference, and only the
                                    // adjusted max is passed on.
                                    Util.smooth(ref min0, ref max);
                                }
                            }
                            // The whole date span is passed, so no date limit is applied here
                            // beyond the view's own selection.
                            out5.timeSeries(Double.MinValue, max, DateTime.MinValue, DateTime.MaxValue, false);
                            if (Program.header != "")
                            {
                                if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                                {
                                    Program.alstQuadrants.Add(out5);
                                }
                                Program.setCurrentOutputWindow(out5);
                                out5.Show();
                            }
                        }
                    }
                    if (name.Contains("histogram"))                                 //Histogram
                    {
                        Output out6 = new Output();
                        // The histogram's result is not tested. The window is shown whenever the
                        // header stays set.
                        out6.histogram();
                        if (Program.header != "")
                        {
                            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                            {
                                Program.alstQuadrants.Add(out6);
                            }
                            Program.setCurrentOutputWindow(out6);
                            out6.Show();
                        }
                    }
                    if (name.Contains("piper"))                                     //Piper Diagram
                    {
                        if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                        {
                            if (Util.request("Piper and Stiff Diagrams are not available in 4 Plots Per Page mode.  Clicking Continue will uncheck the 4 Plots Per Page checkbox.", MessageBoxIcon.Exclamation, new string[] { "Continue", "Cancel" }) == "Continue")
                            {
                                // Continuing turns four-plots mode off and saves the main options
                                // file, so the change lasts beyond this run.
                                Program.optionsInUse.cbxFourPlotsPerPage.Checked = false;
                                Program.optionsInUse.save(Program.optionsInUse.strMainOptionsFN, false);
                            }
                            else
                            {
                                restoreTempView();
                                return;
                            }
                        }
                        Output out7 = new Output();
                        // Piper diagrams are never added to the quadrants, because four-plots mode
                        // was turned off above.
                        if (out7.piper())
                        {
                            Program.setCurrentOutputWindow(out7);
                            out7.Show();
                        }
                        else
                        {
                            Util.showLog(true);
                        }
                    }
                    if (name.Contains("stiff"))                                     //Stiff Diagram
                    {
                        if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                        {
                            if (Util.request("Piper and Stiff Diagrams are not available in 4 Plots Per Page mode.  Clicking Continue will uncheck the 4 Plots Per Page checkbox.", MessageBoxIcon.Exclamation, new string[] { "Continue", "Cancel" }) == "Continue")
                            {
                                Program.optionsInUse.cbxFourPlotsPerPage.Checked = false;
                                Program.optionsInUse.save(Program.optionsInUse.strMainOptionsFN, false);
                            }
                            else
                            {
                                restoreTempView();
                                return;
                            }
                        }
                        Output out8 = new Output();
                        // The Stiff path matches the Piper path: four-plots mode must be off, and
                        // a failure shows the log.
                        if (out8.stiff())
                        {
                            Program.setCurrentOutputWindow(out8);
                            out8.Show();
                        }
                        else
                        {
                            Util.showLog(true);
                        }
                    }
                    if (name.Contains("seasonality"))                               //Seasonality
                        {            
                            // The seasonality summary table is created before the user is asked to
                            // pick a well.
                            Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.Seasonality, false, false);
                            if (Program.currentSummaryTable.bUserCanceled)
                            {
                                restoreTempView();
                                return;
                            }
                        // The combined variant keeps every selected well. Any other seasonality
                        // report is narrowed to one well chosen by the user.
                        if (!name.Contains("combined") && Program.gValues.selectedMPIndices().Count > 1)
                        {
                            Program.gValues = Program.gValues.getUserSpecifiedMP();
                            if (Program.gValues == null)
                            {
                                restoreTempView();
                                return;
                            }
                        }
                        // Cancelling the pick returns above. This check catches a well that has no
                        // selected data.
                        if (Program.gValues.Count == 0)
                        {
                            Util.request("No data.");
                            restoreTempView();
                            return;
                        }
                            Output o = new Output();
                            o.seasonality();
                            if (Program.header != "")
                            {
                                if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                                {
                                    Program.alstQuadrants.Add(o);
                                }
                                Program.setCurrentOutputWindow(o);
                                o.Show();
                            }
                        }
                    if (name.Contains("boxplot"))                                   //Box and Whiskers Plot
                    {
                        // This check runs before the crowding prompt, so an empty selection never
                        // asks the user about crowding.
                        if (Program.gValues.Count == 0)
                        {
                            Util.request("No data.");
                            restoreTempView();
                            return;
                        }
                        // More than 20 monitoring points makes the plot crowded, and the user must
                        // confirm before continuing.
                        if (Program.gValues.selectedMPIndices(false).Count > 20 && Util.request("More than 20 " + Program.strMP + "s are selected.  Graph will be crowded.", MessageBoxIcon.Question, new string[] { "Cancel", "Continue" }) != "Continue")
                        {
                            restoreTempView();
                            return;
                        }
                        Output out9 = new Output();
                        // The header taken from the menu name is replaced with a fixed title. The
                        // variants below replace it again.
                        Program.header = "Box & Whiskers Plot";
                        out9.strTitleSecondLine = "";
                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.BoxPlot, false, false);
                        // The background/compliance variant keeps copies of the data and of the
                        // monitoring point array in the generic objects. It then merges all
                        // upgradient ("u") points into one extra "Background" point, placed at the
                        // index equal to the old array length.
                        if (name.Contains("background"))
                        {
                            Program.genericObject = Program.gValues.clone();
                            Program.genericObject2 = (MonitoringPoint[])MonitoringPoint.ampMPs.Clone();
                            Program.header = "Background/Compliance Box & Whiskers Plot";
                            out9.strTitleSecondLine = Program.gValues.selectedMPNamesCommaDelimited(70);
                            // The merged point is given gradient "u", so it counts as background
                            // like the wells it stands for.
                            MonitoringPoint blankmp = new MonitoringPoint("Background", "u");
                            DataStore complThisU = new DataStore();
                            bool bMultipleG = false;
                            DataPoint dp0 = null;
                            // bMultipleG becomes true only when upgradient points come from more
                            // than one well. With a single background well the data and the array
                            // are left as they are.
                            foreach (DataPoint dp in Program.gValues)
                            {
                                if (dp.gradient.ToLower() == "u")
                                {
                                    // For example, upgradient points from wells 2, 2 and 5 set
                                    // bMultipleG at the third point, when the well index changes.
                                    if (dp0 != null && dp.MPIndex != dp0.MPIndex)
                                    {
                                        bMultipleG = true;
                                    }
                                    dp0 = dp.clone();
                                    DataPoint dpNew = dp.clone();
                                    // Each copied point moves to the index one past the current
                                    // array, which is where the merged Background point will sit.
                                    dpNew.MPIndex = MonitoringPoint.ampMPs.Length;
                                    complThisU.Add(dpNew);
                                }
                            }
                            // The array grows by one so that the index given to the merged
                            // background points is valid. Compliance data is then appended after
                            // those points.
                            if (bMultipleG)
                            {
                                Array.Resize(ref MonitoringPoint.ampMPs, MonitoringPoint.ampMPs.Length+1);
                                MonitoringPoint.ampMPs[MonitoringPoint.ampMPs.Length - 1] = blankmp;
                                Program.genericObject3 = MonitoringPoint.ampMPs;
                                // The compliance points are taken from the full data before
                                // gValues is replaced, so the merged set is background first and
                                // compliance after.
                                Program.gValues = Program.gValues.complianceData();
                                complThisU.AddRange(Program.gValues);
                                Program.gValues = complThisU;
                            }
                        }
                        // The annual plot rebuilds the monitoring point array so that each slot is
                        // one year. Points are sorted by date and slots start at 1. For example,
                        // data from 2019 to 2021 gives slots 1, 2 and 3. The array has room for
                        // indices up to 255 only, and the plot needs at least one data point
                        // because it reads gValues[0].
                        if (name.Contains("annual"))
                        {
                            Program.header = "Annual Box & Whiskers Plot";
                            out9.strTitleSecondLine = Program.gValues.selectedMPNamesCommaDelimited(70);
                            Program.gValues.sort(DataPointComparer.SortOrder.Date);
                            MonitoringPoint.ampMPs = new MonitoringPoint[256];
                            int index = 1;
                            // After sorting, the first point's year fills slot 1. Slot 0 is left
                            // empty.
                            MonitoringPoint.ampMPs[index] = new MonitoringPoint(Program.gValues[0].date.Year.ToString(), "D");
                            foreach (DataPoint dp in Program.gValues)
                            {
                                if (dp.date.Year.ToString() != MonitoringPoint.ampMPs[index].strName)
                                {
                                    MonitoringPoint.ampMPs[++index] = new MonitoringPoint(dp.date.Year.ToString(), "D");
                                }
                                // Each point's MPIndex is changed in place to its year slot, so
                                // the plot groups by year rather than by well.
                                dp.MPIndex = index;
                            }
                        }
                        // The seasonal plot groups the points by season in the same way. The array
                        // is then trimmed to index+1, so its length is the highest slot plus one.
                        if (name.Contains("seasonal"))
                        {
                            Program.header = "Seasonal Box & Whiskers Plot";
                            out9.strTitleSecondLine = Program.gValues.selectedMPNamesCommaDelimited(70);
                            Program.gValues.sort(DataPointComparer.SortOrder.Season);
                            MonitoringPoint.ampMPs = new MonitoringPoint[256];
                            int index = 1;
                            MonitoringPoint.ampMPs[index] = new MonitoringPoint(Program.gValues[0].strSeason, "D");
                            foreach (DataPoint dp in Program.gValues)
                            {
                                if (dp.strSeason != MonitoringPoint.ampMPs[index].strName)
                                {
                                    MonitoringPoint.ampMPs[++index] = new MonitoringPoint(dp.strSeason, "D");
                                }
                                // For example, points in seasons A, A, B get slots 1, 1 and 2.
                                dp.MPIndex = index;
                            }
                            Array.Resize(ref MonitoringPoint.ampMPs, index+1);
                        }
                        // For box plots the default max is Double.MinValue. When All is chosen,
                        // the lower bound used for smoothing is fixed at 0.
                        double max = Double.MinValue;
                        if (!Program.optionsInUse.cbxUserSetScale.Checked && Program.gValues.Count < Program.viewDataSet.Count)
                        {
                            String miau = Util.request("Click All to set the scale based on all values in the View, including deselected values.  This is to facilitate multiple Box Plot Reports of a single View with a consistent scale.  Click Selected to scale to only the selected values.", MessageBoxIcon.Question, new string[] { "All", "Selected", "Cancel" });
                            if (miau == "Cancel" || miau == "")
                            {
                                restoreTempView();
                                return;
                            }
                            else if (miau == "All")
                            {
                                // The lower bound is fixed at 0 so that smoothing only moves the
                                // top of the scale.
                                double min0 = 0;
                                max = Stats.max(Program.viewDataSet.toDoubleArray(false));
                                Util.smooth(ref min0, ref max);
                            }
                        }
                        // A max of Double.MinValue is passed when the user chose Selected or was
                        // not asked.
                        out9.BoxPlot(max);
                        if (Program.header != "")
                        {
                            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                            {
                                Program.alstQuadrants.Add(out9);
                            }
                            Program.setCurrentOutputWindow(out9);
                            out9.Show();
                        }
                    }
                    // Some charts read poorly when maximized: annual, seasonal, semilog, and a
                    // multiple-constituent view with two points. Their windows are put back to
                    // normal size.
                    if (Program.oCurrentOutputWindow != null && Program.oCurrentOutputWindow.GetType() == typeof(Output) && 
                        (((Output)Program.oCurrentOutputWindow).WindowState == FormWindowState.Maximized))
                    {
                        // && binds tighter than ||, so the count of two points applies only to the
                        // multiple-constituent case. The annual, seasonal and semilog cases go
                        // back to normal size at any count.
                        if (Program.header.StartsWith("Annual") || Program.header.StartsWith("Seasonal") ||
                            Program.menuItemNameLowerCase.Contains("semilog") || Program.header.Contains("multiple constituent") &&
                                Program.gValues.selectedMPIndices().Count == 2)
                        {
                            ((Output)Program.oCurrentOutputWindow).WindowState = FormWindowState.Normal;
                        }
                    }
                    // Every graph path that does not return early ends here, after any window has
                    // been shown.
                    restoreTempView();
                    return;
                }
                else if (name.Contains("mnuintra"))                                   // \/ INTRA-WELL TESTS \/
                {
                    // The intrawell trend tests below run on all selected points without asking
                    // the user to pick one.
                    if (name.Contains("regression"))                                // Regession
                    {
                        // Regression and Sen's slope both store their results in a summary table
                        // of type Trend.
                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.Trend, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        Output out0 = new Output();
                        // On failure the regression path shows the log without rebuilding the
                        // monitoring point array.
                        if (out0.regression() && Program.header != "")
                        {
                            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                            {
                                Program.alstQuadrants.Add(out0);
                            }
                            Program.setCurrentOutputWindow(out0);
                            out0.Show();
                        }
                        else
                        {
                            Util.showLog(true);
                        }
                    }
                    // Intrawell two-sample tests need one well and a background cutoff date. On
                    // failure, the monitoring point array is rebuilt, because the test may have
                    // changed it.
                    if (name.Contains("mannwhitney"))                               //Mann-Whitney
                    {
                        if (Program.gValues.selectedMPIndices().Count > 1)
                        {
                            Program.gValues = Program.gValues.getUserSpecifiedMP();
                            if (Program.gValues == null)
                            {
                                restoreTempView();
                                return;
                            }
                        }

                        // The background cutoff date is asked for after the well is picked.
                        // Cancelling the prompt, or a false result from this call, aborts.
                        if (!Program.setLastBackgroundDateForIntra())
                        {
                            restoreTempView();
                            return;
                        }

                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.WelchsMannWhitney, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        Output out1 = new Output();
                        // The arguments true, "", "" and null run the intrawell form of the test.
                        // The interwell call passes false.
                        if (out1.mannWhitney(true, "", "", null) && Program.header != "")
                        {
                            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                            {
                                Program.alstQuadrants.Add(out1);
                            }
                            Program.setCurrentOutputWindow(out1);
                            out1.Show();
                        }
                        else
                        {
                            // Rebuilding with setupMPArray(false) puts the monitoring point array
                            // back before the log is shown.
                            MonitoringPoint.setupMPArray(false);
                            Util.showLog(true);
                        }
                    }
                    if (name.Contains("welchs"))                                    //Welchs
                    {
                        if (Program.gValues.selectedMPIndices().Count > 1)
                        {
                            Program.gValues = Program.gValues.getUserSpecifiedMP();
                            if (Program.gValues == null)
                            {
                                restoreTempView();
                                return;
                            }
                        }

                        if (!Program.setLastBackgroundDateForIntra())
                        {
                            restoreTempView();
                            return;
                        }

                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.WelchsMannWhitney, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        Output out2 = new Output();
                        // Welch's test follows the same steps as Mann-Whitney and shares its
                        // summary table type, WelchsMannWhitney.
                        if (out2.Welchs(true) && Program.header != "")
                        {
                            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                            {
                                Program.alstQuadrants.Add(out2);
                            }
                            Program.setCurrentOutputWindow(out2);
                            out2.Show();
                        }
                        else
                        {
                            MonitoringPoint.setupMPArray(false);
                            Util.showLog(true);
                        }
                    }
                    if (name.Contains("controlchart"))                              //Control Chart
                    {
                        if (Program.gValues.selectedMPIndices().Count > 1)
                        {
                            Program.gValues = Program.gValues.getUserSpecifiedMP();
                            if (Program.gValues == null)
                            {
                                restoreTempView();
                                return;
                            }
                        }

                        if (!Program.setLastBackgroundDateForIntra())
                        {
                            restoreTempView();
                            return;
                        }

                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.ControlChart, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        Output out3 = new Output();
                        // The chart is built first. Only a success with the header still set leads
                        // to the title check below.
                        if (out3.controlChart() && Program.header != "")
                        {
                            // A control chart titled "None" produced no chart, so no window is
                            // shown for it.
                            if (out3.gsnwcTimeSeries.Chart.ChartTitle.Text != "None")
                            {
                                if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                                {
                                    Program.alstQuadrants.Add(out3);
                                }
                                Program.setCurrentOutputWindow(out3);
                                out3.Show();
                            }
                        }
                        else
                        {
                            MonitoringPoint.setupMPArray(false);
                            Util.showLog(true);
                        }
                    }
                    // The leading underscore makes this match the text right after the menu
                    // prefix, as in "mnuintra_predictionlimit".
                    if (name.Contains("_predictionlimit"))                          //Prediction Limit
                    {
                        if (Program.gValues.selectedMPIndices().Count > 1)
                        {
                            Program.gValues = Program.gValues.getUserSpecifiedMP();
                            if (Program.gValues == null)
                            {
                                restoreTempView();
                                return;
                            }
                        }
                        if (!Program.setLastBackgroundDateForIntra())
                        {
                            restoreTempView();
                            return;
                        }

                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.PredictionLimit, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        Output out4 = new Output();
                        // When the options force the non-parametric test, only that test runs, and
                        // the header check applies only to that path. A parametric run shows its
                        // window even if the header is empty.
                        if ((!Program.optionsInUse.pl_cbxAlwaysNP.Checked && out4.predictionLimit(true)) ||
                            (Program.optionsInUse.pl_cbxAlwaysNP.Checked && out4.predictionLimitNP(true, "NP test selected by user.", "", false) && Program.header != ""))
                        {
                            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                            {
                                Program.alstQuadrants.Add(out4);
                            }
                            Program.setCurrentOutputWindow(out4);
                            out4.Show();
                        }
                        else
                        {
                            // A failure of either test, parametric or non-parametric, rebuilds the
                            // monitoring point array before showing the log.
                            MonitoringPoint.setupMPArray(false);
                            Util.showLog(true);
                        }
                    }
                    if (name.Contains("_tolerancelimit"))                           //Tolerance Limit
                    {
                        if (Program.gValues.selectedMPIndices().Count > 1)
                        {
                            Program.gValues = Program.gValues.getUserSpecifiedMP();
                            if (Program.gValues == null)
                            {
                                restoreTempView();
                                return;
                            }
                        }
                        if (!Program.setLastBackgroundDateForIntra())
                        {
                            restoreTempView();
                            return;
                        }

                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.ToleranceLimit, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        Output out5 = new Output();
                        // The tolerance limit uses the same parametric and non-parametric choice
                        // as the prediction limit, with the tl_ options in place of the pl_ ones.
                        if ((!Program.optionsInUse.tl_cbxAlwaysNP.Checked && out5.toleranceLimit(true)) ||
                            (Program.optionsInUse.tl_cbxAlwaysNP.Checked && out5.toleranceLimitNP(true, "NP test selected by user.", "") && Program.header != ""))
                        {
                            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                            {
                                Program.alstQuadrants.Add(out5);
                            }
                            Program.setCurrentOutputWindow(out5);
                            out5.Show();
                        }
                        else
                        {
                            MonitoringPoint.setupMPArray(false);
                            Util.showLog(true);
                        }
                    }
                    if (name.Contains("sensslope"))                                 //Sen's Slope
                    {
                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.Trend, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        Output out6 = new Output();
                        // Sen's slope gets empty strings for both text arguments in this
                        // interactive run.
                        if (out6.sensSlope("", "") && Program.header != "")
                        {
                            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                            {
                                Program.alstQuadrants.Add(out6);
                            }
                            Program.setCurrentOutputWindow(out6);
                            out6.Show();
                        }
                        else
                        {
                            Util.showLog(true);
                        }
                    }
                    if (name.Contains("seasonalkendall"))                           //Seasonal Kendall
                    {
                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.SeasonalKendall, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        Output out7 = new Output();
                        // Seasonal Kendall runs on all selected points and has its own summary
                        // table type.
                        if (out7.seasonalKendall() && Program.header != "")
                        {
                            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                            {
                                Program.alstQuadrants.Add(out7);
                            }
                            Program.setCurrentOutputWindow(out7);
                            out7.Show();
                        }
                        else
                        {
                            Util.showLog(true);
                        }
                    }
                    if (name.Contains("ranksum"))                                   //Rank Sum
                    {
                        if (Program.gValues.selectedMPIndices().Count > 1)
                        {
                            Program.gValues = Program.gValues.getUserSpecifiedMP();
                            if (Program.gValues == null)
                            {
                                restoreTempView();
                                return;
                            }
                        }
                        if (!Program.setLastBackgroundDateForIntra())
                        {
                            restoreTempView();
                            return;
                        }

                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.ANOVA, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        Output out8 = new Output();
                        // adjustDataForIntra rewrites gValues into intrawell background and
                        // compliance groups. The rank sum test then needs at least 3 points in
                        // every group.
                        String intraWellName0 = Program.adjustDataForIntra(ref Program.gValues); //this will direct the function to use Program.gValues, which has been modified to reflect intrawell
                        // The Output keeps the name returned by adjustDataForIntra for use in its
                        // report.
                        out8.intraWellName = intraWellName0;
                        if (Program.gValues.minGroupSize() < 3)
                        {
                            Log.log("Minimum group size of 3 in non-parametric ANOVA not met", Log.LogPriority.f_alsoBatchLogOrDialog);
                            // The array is rebuilt before this exit as well, because
                            // adjustDataForIntra has already changed the data.
                            MonitoringPoint.setupMPArray(false);
                            restoreTempView();
                            return;
                        }

                        // The two-tailed test is used when the option is checked or when
                        // Util.autoTwoTail returns true. The report then goes to a plain-text
                        // preview rather than a chart window.
                        if (out8.rankSum(true, "", "", Program.optionsInUse.ot_cbx2Tail.Checked || Util.autoTwoTail(), false, false))
                        {
                            CoolPrintPreviewDialog dlg = Util.getCoolPrintPreviewDialog("Rank Sum", out8.printPlainTextReportEventHandler, true, true, true, false);
                            if (Program.printPreview != null)
                            {
                                // The earlier preview's taskbar button is hidden while the new
                                // dialog opens, and shown again afterwards.
                                Program.printPreview.ShowInTaskbar = false;
                            }
                            Program.setCurrentOutputWindow(dlg);
                            dlg.Show();
                            if (Program.printPreview != null)
                            {
                                Program.printPreview.ShowInTaskbar = true;
                            }
                        }
                        else
                        {
                            MonitoringPoint.setupMPArray(false);
                            Util.showLog(true);
                        }
                    }

                    // All intrawell paths that do not return early end here with one restore.
                    restoreTempView();
                    return;
                }
                else if (name.Contains("mnuinter"))                                 // \/ INTER-WELL TESTS \/
                {
                    if (name.Contains("controlchart"))                              //Control Chart
                    {
                        // The interwell control chart needs both compliance and background data.
                        // Only one compliance well is kept, and it is appended after all the
                        // background data.
                        DataStore complT = Program.gValues.complianceData();
                        if (complT.Count == 0)
                        {
                            // Util.error reports the missing compliance data, and the view is
                            // restored before returning.
                            Util.error("No compliance data selected.");
                            restoreTempView();
                            return;
                        }
                        if (Program.gValues.backgroundN() == 0)
                        {
                            Util.error("No background data selected.");
                            restoreTempView();
                            return;
                        }
                        if (complT.selectedMPIndices().Count > 1)
                        {
                            complT = complT.getUserSpecifiedMP();
                            if (complT == null)
                            {
                                restoreTempView();
                                return;
                            }
                        }
                        // The background data comes first and the single compliance well is
                        // appended after it.
                        Program.gValues = Program.gValues.backgroundData();
                        Program.gValues.AddRange(complT);
                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.ControlChart, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        Output out1 = new Output();
                        // On failure the array is rebuilt, the same as for the intrawell control
                        // chart.
                        if (out1.controlChart() && Program.header != "")
                        {
                            if (out1.gsnwcTimeSeries.Chart.ChartTitle.Text != "None")
                            {
                                if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                                {
                                    Program.alstQuadrants.Add(out1);
                                }
                                Program.setCurrentOutputWindow(out1);
                                out1.Show();
                            }
                        }
                        else
                        {
                            MonitoringPoint.setupMPArray(false);
                            Util.showLog(true);
                        }
                    }
                    if (name.Contains("_predictionlimit"))                          //Prediction Limit
                    {
                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.PredictionLimit, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        Output out1 = new Output();
                        // Interwell limits pass false and run on all selected wells. A failure
                        // shows the log without rebuilding the array.
                        if ((!Program.optionsInUse.pl_cbxAlwaysNP.Checked && out1.predictionLimit(false)) ||
                            (Program.optionsInUse.pl_cbxAlwaysNP.Checked && out1.predictionLimitNP(false, "NP test selected by user.", "", false) && Program.header != ""))
                        {
                            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                            {
                                Program.alstQuadrants.Add(out1);
                            }
                            Program.setCurrentOutputWindow(out1);
                            out1.Show();
                        }
                        else
                        {
                            Util.showLog(true);
                        }
                    }
                    if (name.Contains("_tolerancelimit"))                               //Tolerance Limit
                    {
                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.ToleranceLimit, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        Output out1 = new Output();
                        if ((!Program.optionsInUse.tl_cbxAlwaysNP.Checked && out1.toleranceLimit(false)) ||
                            (Program.optionsInUse.tl_cbxAlwaysNP.Checked && out1.toleranceLimitNP(false, "NP test selected by user.", "") && Program.header != ""))
                        {
                            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                            {
                                Program.alstQuadrants.Add(out1);
                            }
                            Program.setCurrentOutputWindow(out1);
                            out1.Show();
                        }
                        else
                        {
                            Util.showLog(true);
                        }
                    }
                    if (name.Contains("_mannwhitney"))                                  //Mann-Whitney
                    {
                        // The background cutoff date chosen at the start for combined background
                        // wells is used by this test.
                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.WelchsMannWhitney, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        // The header is set after the summary table is created, so the report
                        // window title uses the full test name.
                        Program.header = "Mann-Whitney (Wilcoxon Rank Sum)";
                        Output out1 = new Output();
                        if (out1.mannWhitney(false, "", "", null) && Program.header != "")
                        {
                            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                            {
                                Program.alstQuadrants.Add(out1);
                            }
                            Program.setCurrentOutputWindow(out1);
                            out1.Show();
                        }
                        else
                        {
                            Util.showLog(true);
                        }
                    }
                    if (name.Contains("welchs"))                                    //Welchs
                    {
                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.WelchsMannWhitney, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        // As with Mann-Whitney, the header is set after the summary table exists.
                        Program.header = "Welch's t-test";
                        Output out1 = new Output();
                        if (out1.Welchs(false) && Program.header != "")
                        {
                            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                            {
                                Program.alstQuadrants.Add(out1);
                            }
                            Program.setCurrentOutputWindow(out1);
                            out1.Show();
                        }
                        else
                        {
                            Util.showLog(true);
                        }
                    }
                    if (name.Contains("anova"))                                     //Anova
                    {
                        // ANOVA and its rank sum alternate both write to the ANOVA summary table.
                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.ANOVA, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        Output out3 = new Output();
                        // Like the limits above, ANOVA can be forced to its non-parametric form,
                        // which is the rank sum test. Two-tailed mode comes either from the option
                        // or from the automatic rule.
                        if ((!Program.optionsInUse.an_cbxAlwaysNP.Checked && out3.PANOVA(false)) ||
                            (Program.optionsInUse.an_cbxAlwaysNP.Checked && out3.rankSum(false, "NP test selected by user.", "", Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail(), false, false)))
                        {
                            // ANOVA output is a plain-text report shown in a print preview, not a
                            // chart window.
                            CoolPrintPreviewDialog dlg = Util.getCoolPrintPreviewDialog("Anova", out3.printPlainTextReportEventHandler, true, true, true, false);
                            Program.setCurrentOutputWindow(dlg);
                            dlg.Show();
                        }
                        else
                        {
                            Util.showLog(true);
                        }
                    }
                }
                // This check is not chained to the branches above, so it runs for any name
                // containing the text. Any name that is not a tolerance interval is treated as a
                // confidence interval.
                if (name.Contains("mnucompliancelimits"))  //compliance limit
                {
                    // Compliance limit names have already been through the sample-size filter,
                    // which drops points with fewer than 4 or fewer than 3 samples.
                    if (Program.gValues.selectedMPIndices(false).Count > 20 && Util.request("More than 20 " + Program.strMP + "s are selected.  Graph will be crowded.", MessageBoxIcon.Question, new string[] { "Cancel", "Continue" }) != "Continue")
                    {
                        restoreTempView();
                        return;
                    }
                    if (name.Contains("toleranceinterval"))   //tolerance interval
                    {
                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.ToleranceInterval, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        Output oti = new Output();
                        // Both interval reports pass conf_cbxAlwaysNP as their first argument, so
                        // one option decides the non-parametric form for both.
                        if (oti.ToleranceInterval(Program.optionsInUse.conf_cbxAlwaysNP.Checked, 0) && Program.header != "")
                        {
                            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                            {
                                Program.alstQuadrants.Add(oti);
                            }
                            Program.setCurrentOutputWindow(oti);
                            oti.Show();
                        }
                        else
                        {
                            Util.showLog(true);
                        }
                    }
                    else  //confidence interval
                    {
                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.ConfidenceInterval, false, false);
                        if (Program.currentSummaryTable.bUserCanceled)
                        {
                            restoreTempView();
                            return;
                        }
                        Output oci = new Output();
                        // Like the tolerance interval, the confidence interval shows its window
                        // only on success with the header set, and otherwise shows the log.
                        if (oci.ConfidenceInterval(Program.optionsInUse.conf_cbxAlwaysNP.Checked, 0) && Program.header != "")
                        {
                            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                            {
                                Program.alstQuadrants.Add(oci);
                            }
                            Program.setCurrentOutputWindow(oci);
                            oci.Show();
                        }
                        else
                        {
                            Util.showLog(true);
                        }
                    }
                }
                // The interwell branch does not return, so it reaches this restore after the
                // compliance limit check. A name that matches no branch also ends here.
                restoreTempView();
            }
        }
    }
}
