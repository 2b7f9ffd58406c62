/*
 * Runs one statistical report or graph type, chosen from the menu, over every checked constituent
 * in the group tree. The menu item string picks the test by substring, and Program.header picks
 * the report routine. Before the loop, the user answers prompts for compliance limits, print-job
 * appending, background date ranges, graph scale and the BatchStart options, while a second thread
 * runs the progress window. For each constituent, the view data is reloaded and split into chunks
 * of selected monitoring points. Each chunk gets a new Output form that computes, prints or stores
 * its report and fills the shared Program.currentSummaryTable, and shared Program state is reset
 * and the window flashed at the end.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;

using System.Data.OleDb;
using System.Drawing.Printing;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

namespace Belrilin
{
	/// <summary>
	/// Form for main dashboard.
	/// </summary>
	public partial class View : System.Windows.Forms.Form
	{
        /// <summary>
        /// Win32 FlashWindowEx from user32.dll, used once at the end of a run to flash this form's
        /// caption and taskbar button so the user sees the batch has finished.
        /// </summary>
        [DllImport("user32.dll")] static extern bool FlashWindowEx(ref FLASHWINFO pwfi);
        /// <summary>
        /// Sequential layout keeps the fields in the order the native call reads them; cbSize must
        /// hold the structure's byte size, which is filled from Marshal.SizeOf just before the
        /// call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)] struct FLASHWINFO { public uint cbSize; public IntPtr hwnd; public uint dwFlags, uCount, dwTimeout; }
        /// <summary>
        /// Drives a whole batch run; menuitem is matched only through lowercase substrings such as
        /// "intra", "inter", "control", "boxplot" or "compliancelimit", and sender and e are passed
        /// on to the print-data button handler. The early returns before the print-job step leave
        /// the form enabled; from the print-job step on, every exit goes through cleanUpBatchJob.
        /// </summary>
        private void doBatch(object sender, System.EventArgs e, string menuitem)
		{

			// Program.switchToD gates the whole run; when it returns false nothing is prompted,
			// reset or logged.
			if (!Program.switchToD()) return;

			// Holds the Output form of the latest chunk; it stays null if no chunk ran, a case the
			// final four-plots-per-page step checks for.
			Output theOutputFormBatch = null;

			//remember how the window was's state
			System.Windows.Forms.FormWindowState fwStateSave = this.WindowState;

			// Number of monitoring points per report: int.MaxValue puts all selected points in one
			// report, so the chunk loop runs once. It can be lowered from the BatchStart box,
			// forced to 1 for intrawell tests, set to 999 for combined probability plots, or
			// switched by the Mann-Whitney prompt.
			int iMaxWellsPerReport = int.MaxValue;

			// The saved header is restored at the start of every chunk, which also undoes the Box
			// Plot header rewrite and any empty header left by a failed test in the previous
			// chunk.
			string strHeaderSave = Program.header; // because the Mann-Whitney will reset it to GW vs Background

			// Built even when its dialog is never shown, so its YMin, YMax, XMin and XMax always
			// supply the axis limits handed to the time-series routine.
			CustomGraph customGraph = new CustomGraph(true);

			// Set once the one-at-a-time/combined question has been asked, so that question comes
			// up at most once per batch, not once per constituent.
			bool bUsedMannWCombineMenu = false;
			// True only when this call started a new stored print job; it is handed to
			// cleanUpBatchJob on cancellation and decides whether the preview is closed when
			// nothing is to be printed.
			bool bPrintJobAdded = false;

            // Reset to type None so the first test that runs replaces it with its own table; every
            // report branch tests ReportType == None before creating one, so one table then serves
            // the whole batch.
            Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.None, false, true);

            // Stays empty unless the normality question is asked; only an answer of "Yes" later
            // turns on the ladder-of-powers argument of normalityReport.
            string loq = "";
            if (Program.header.Contains("Normality"))
            {
                loq = Util.request("Calculate Results using Ladder of Powers?", System.Windows.Forms.MessageBoxIcon.None, new string[] { "Yes", "No", "Cancel" });
                // Cancel ends the run here, before the combined-page state or any batch flag is
                // touched.
                if (loq == "Cancel") return;
            }

            // With the combined-background option, checked compliance wells are only warned about:
            // the first checked item whose second-to-last character is "d" in any case, as in "MW1
            // (d)", shows the message once, and the loop stops after OK.
            if (Program.header.Contains("Outlier") && Program.optionsInUse.ot_cbxOutliersCombineBackgroundWells.Checked)
            {
                foreach(string s in clbWells.CheckedItems)
                {
                    if (s.Substring(s.Length - 2,1).ToLower() == "d")
                    {
                        // answer will only be "OK" or "Cancel", never ""
                        if (Util.request("Because the Combined Background option is selected (see Other Tests" +
                            " tab of Configure Belrilin) compliance/downgradient " + Program.strMP.ToLower() + "s will be ignored.",
                                          MessageBoxIcon.Asterisk, new string[] { "OK", "Cancel" }) != "OK") return;
                        else break;
                    }
                }
            }
            
            // Stays null unless the header names a probability plot; the later uses of pps sit
            // behind the same header test, so they only run when this dialog was created.
            ProbabilityPlotSetup pps = null;
			if (Program.header.Contains("Probability Plot"))
			{
                pps = new ProbabilityPlotSetup();
				// ShowDialog blocks until the setup is closed; Cancel ends the run before any
				// batch state changes.
				pps.ShowDialog();
				if (pps.DialogResult == System.Windows.Forms.DialogResult.Cancel) return;
			}

            bool bInitializeForCombinedDataPages = true;

			// Quadrants left from an earlier four-plots-per-page run can be kept, to go on filling
			// those combined pages, or dropped. An empty answer counts as Cancel and only "No"
			// reinitializes; when no quadrants are stored, the combined-page state is always
			// reinitialized.
			if ((Program.alstQuadrants != null) && (Program.alstQuadrants.Count > 0))
			{
				string strAnsw = Util.request("You currently have " + Program.alstQuadrants.Count.ToString() + " quadrant" +
                  (Program.alstQuadrants.Count > 1 ? "s" : "") + " stored.  Do you want to keep " + (Program.alstQuadrants.Count > 1 ? "them" : "it") + "?",
						MessageBoxIcon.Question, new string[]{"Yes","No","Cancel"});

				if ((strAnsw == "") || (strAnsw == "Cancel")) return;
				else bInitializeForCombinedDataPages = strAnsw == "No";
			}

			// Initialize stuff for the combined data page (i.e. 4 graphs per data page  OR  boxplot table + Sen's Slopes+ANOVA table)
			if (bInitializeForCombinedDataPages) 
			{
			  // Clears everything that builds up across reports for the combined data pages:
			  // selected and deselected data, their monitoring points, the constituent and test
			  // names, and the stored quadrant forms.
			  Program.dsCombinedDataPages = new DataStore();
			  Program.dsCombinedDataPagesDeselected = new DataStore();
			  Program.awMPsForCombinedDataPages = new MonitoringPoint[0];
			  Program.strConstForCombinedDataPage = "";
			  Program.strTestForCombinedDataPage = "";
			  Program.alstQuadrants.Clear();
			}
            
            // Compliance Limit Page
            if (menuitem.Contains("compliancelimit"))
            {
                TreeNode tn;
                // Before the batch starts, each checked constituent must have an upper compliance
                // limit, and a lower one when the test is two-tailed, in the constituent table.
                // "Skip" moves to the next constituent and "Stop" ends the run.
                for (int tnindex = 0; tnindex < treeviewGroup.Nodes.Count; tnindex++)
                {
                    tn = treeviewGroup.Nodes[tnindex];
                    if (tn.Checked)
                    {
                        string strUserAnsw = "";
                        string strCurrentCL = "";
                        string strCurrentLowerCL = "n/a";
                        double dtb;
                        double dtbLower;
                        // The constituent name is the node text up to the first "(" with its last
                        // character removed, so "Lead (mg/L)" gives "Lead " and then "Lead"; a
                        // text without "(" also loses its last character.
                        string strConst = tn.Text.Split(new char[] { '(' })[0];
                        strConst = strConst.Remove(strConst.Length - 1);
                        // Each database access opens and disposes its own connection. OleDb
                        // parameters are positional "?" placeholders, so the names given to
                        // AddWithValue are only labels and the call order must match the
                        // placeholders.
                        using (OleDbConnection OleDbConn = new OleDbConnection(Program.dbConnectString))
                        {
                            OleDbConn.Open();
                            System.Data.OleDb.OleDbCommand OleDbCmd = OleDbConn.CreateCommand();
                            // get it from the database
                            OleDbCmd.CommandText = "SELECT ComplianceLimit FROM constituent WHERE name = ?";
                            OleDbCmd.Parameters.AddWithValue("@name", strConst);
                            // The scalar is cast straight to double, so the ComplianceLimit column
                            // must come back as a double for this name.
                            dtb = (double)OleDbCmd.ExecuteScalar();
                            OleDbConn.Close();
                        }

                        // A stored -999 leaves strCurrentCL empty, which forces the prompt below;
                        // any other value is offered as the default answer.
                        if (dtb != -999) strCurrentCL = dtb.ToString();

                        if ((strCurrentCL=="") || Program.optionsInUse.conf_cbxAlwaysPromptForCL.Checked)
                        {
                            // Util.ask returns "" when the user cancels; any other answer is later
                            // read with double.Parse, so it has to be numeric.
                            strUserAnsw = Util.ask("Enter the upper Compliance Limit for " + strConst + ":", strCurrentCL, true);
                            if (strUserAnsw == "")
                            {// user clicked cancel
                                if (Util.request("Stop batch job or Skip this constituent?", MessageBoxIcon.Question, new string[] { "Stop", "Skip" }) == "Stop")
                                {
                                    Log.log("User cancelled", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
                                    return;
                                }
                                else continue;
                            }
                            // Only when a limit was already stored and the entry differs is the
                            // user asked before overwriting. With no stored limit, or an unchanged
                            // entry, the value is written without asking: stored 5 and entered 6
                            // asks, while stored -999 writes the entry at once.
                            if ((strCurrentCL != "") && (strCurrentCL != "n/a") && (dtb != double.Parse(strUserAnsw)))// ask if they want to change the value in the database
                            {
                                if (Util.request("Would you like to change the value in the database from " + strCurrentCL + " to " + strUserAnsw + "?", MessageBoxIcon.Question, new string[] { "Yes", "No" }) == "Yes")
                                {
                                    using (OleDbConnection OleDbConn = new OleDbConnection(Program.dbConnectString))
                                    {
                                        OleDbConn.Open();
                                        System.Data.OleDb.OleDbCommand OleDbCmd = OleDbConn.CreateCommand();
                                        OleDbCmd.CommandText = "UPDATE constituent SET ComplianceLimit = ? WHERE name = ?";
                                        OleDbCmd.Parameters.AddWithValue("@limit", strUserAnsw);
                                        OleDbCmd.Parameters.AddWithValue("@name", strConst);
                                        OleDbCmd.ExecuteNonQuery();
                                        OleDbConn.Close();
                                    }
                                }
                            }
                            else
                            {
                                using (OleDbConnection OleDbConn = new OleDbConnection(Program.dbConnectString))
                                {
                                    OleDbConn.Open();
                                    System.Data.OleDb.OleDbCommand OleDbCmd = OleDbConn.CreateCommand();
                                    OleDbCmd.CommandText = "UPDATE constituent SET ComplianceLimit = ? WHERE name = ?";
                                    OleDbCmd.Parameters.AddWithValue("@limit", strUserAnsw);
                                    OleDbCmd.Parameters.AddWithValue("@name", strConst);
                                    OleDbCmd.ExecuteNonQuery();
                                    OleDbConn.Close();
                                }
                            }
                        }

                        // The lower limit follows the same steps when two-tailed tests are set in
                        // the options or Util.autoTwoTail says so for this constituent;
                        // strCurrentLowerCL starts as "n/a", and a stored -999 keeps it so, which
                        // forces the prompt.
                        if (Program.optionsInUse.conf_cbx2Tail.Checked || Util.autoTwoTail(strConst))
                        {// get LCL from database
                            using (OleDbConnection OleDbConn = new OleDbConnection(Program.dbConnectString))
                            {
                                OleDbConn.Open();
                                System.Data.OleDb.OleDbCommand OleDbCmd = OleDbConn.CreateCommand();
                                // get it from the database
                                OleDbCmd.CommandText = "SELECT LowerComplianceLimit FROM constituent WHERE name = ?";
                                OleDbCmd.Parameters.AddWithValue("@name", strConst);
                                dtbLower = (double)OleDbCmd.ExecuteScalar();
                                OleDbConn.Close();
                            }

                            if (dtbLower != -999) strCurrentLowerCL = dtbLower.ToString();

                            if ((strCurrentLowerCL=="n/a") || Program.optionsInUse.conf_cbxAlwaysPromptForCL.Checked)
                            {
                                // The "n/a" marker is never offered as a default; the input box
                                // starts empty in that case.
                                strUserAnsw = Util.ask("Enter the LOWER Compliance Limit for " + strConst + ":", (strCurrentLowerCL == "n/a" ? "" : strCurrentLowerCL), true);
                                // Cancelling here skips only the rest of this constituent; an
                                // upper limit written a moment ago stays in the database.
                                if (strUserAnsw == "")
                                {// user clicked cancel
                                    if (Util.request("Stop batch job or Skip this constituent?", MessageBoxIcon.Question, new string[] { "Stop", "Skip" }) == "Stop")
                                    {
                                        Log.log("User cancelled", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
                                        return;
                                    }
                                    else continue;
                                }
                                if ((strCurrentLowerCL != "") && (strCurrentLowerCL != "n/a") && (dtbLower != double.Parse(strUserAnsw)))// ask if they want to change the value in the database
                                {
                                    if (Util.request("Would you like to change the value in the database from "+strCurrentLowerCL+" to "+strUserAnsw+"?", MessageBoxIcon.Question, new string[] { "Yes", "No" }) == "Yes")
                                    {
                                        using (OleDbConnection OleDbConn = new OleDbConnection(Program.dbConnectString))
                                        {
                                            OleDbConn.Open();
                                            System.Data.OleDb.OleDbCommand OleDbCmd = OleDbConn.CreateCommand();
                                            OleDbCmd.CommandText = "UPDATE constituent SET LowerComplianceLimit = ? WHERE name = ?";
                                            OleDbCmd.Parameters.AddWithValue("@limit", strUserAnsw);
                                            OleDbCmd.Parameters.AddWithValue("@name", strConst);
                                            OleDbCmd.ExecuteNonQuery();
                                            OleDbConn.Close();
                                        }
                                    }
                                }
                                else
                                {
                                    using (OleDbConnection OleDbConn = new OleDbConnection(Program.dbConnectString))
                                    {
                                        OleDbConn.Open();
                                        System.Data.OleDb.OleDbCommand OleDbCmd = OleDbConn.CreateCommand();
                                        OleDbCmd.CommandText = "UPDATE constituent SET LowerComplianceLimit = ? WHERE name = ?";
                                        OleDbCmd.Parameters.AddWithValue("@limit", strUserAnsw);
                                        OleDbCmd.Parameters.AddWithValue("@name", strConst);
                                        OleDbCmd.ExecuteNonQuery();
                                        OleDbConn.Close();
                                    }
                                }
                            }
                       }
                    }
                }
            }

			// The wait cursor is set once the constituent prompts are done and the batch itself
			// begins.
			Cursor.Current = Cursors.WaitCursor;

			//combine print jobs?
			if (Program.optionsInUse.cbxCombineBatchPrintJobs.Checked)
			{
				// With combined print jobs, a missing preview starts a new stored job through the
				// options form's button handler. An existing preview with pages asks whether to
				// append, and one with no pages is reused without asking.
				if (Program.printPreview == null)
				{
					// start a new job
					Program.optionsInUse.btnCombinePrintJobs_Click(null,e);
					bPrintJobAdded = true;
				}
				else 
				{
					// start a new job or append is an option
					if (Program.printPreview._preview.PageCount > 0)
					{
						string strChoice = Util.request("Append this job to the existing Stored Print Jobs?",MessageBoxIcon.Question, new string [] {"Append", "Cancel"});
						if (strChoice == "Cancel") 
						{
							// bPrintJobAdded is still false here, since this branch runs only when
							// a preview already existed.
							cleanUpBatchJob(bPrintJobAdded);
							return; 
						}
					}
				}
			}	
                        
			// Batch mode is raised before the date and scale prompts, so each of their cancel
			// paths calls cleanUpBatchJob.
			Program.bBatchMode = true;

			// Get background dates for intrawell tests too
			if (Util.isIntraMPBgCompTest(menuitem, menuitem.Contains("intra")))
			{
				// Stored ranges can be reused ("Yes"), replaced through a new prompt ("No") or the
				// run cancelled, with an empty answer counted as Cancel. When ranges are reused
				// but not every pair has one, the user is told and setLastBackgroundDateForIntra
				// is called as well.
				if (DateRanges.backgroundDateRangesExist(DateRanges.strDateRangesFileName))
				{
					string strLastBGDateUsed = Util.request("Use stored background date ranges?", MessageBoxIcon.Question, new string[]{"Yes","No","Cancel"});
					if ((strLastBGDateUsed == "Cancel") || (strLastBGDateUsed == "")) 
					{
						cleanUpBatchJob(bPrintJobAdded);
						return;
					}
					else
					{
						if ((strLastBGDateUsed == "No") && !Program.setLastBackgroundDateForIntra())
						{
							cleanUpBatchJob(bPrintJobAdded);
							return;
						}
						else
						{
							if ((strLastBGDateUsed == "Yes") && !allIntraBGDatesSet())
							{
								// not all the dates are set, inform the user and allow the indentify of the rest
								if (Util.request(
									"Not all constituent/"+Program.strMP.ToLower()+" pairs have background date ranges set.  You will now be prompted for the background date range to use when undefined.",
									MessageBoxIcon.Asterisk, 
									new string [] {"OK", "Cancel"}
									) != "OK"
									|| !Program.setLastBackgroundDateForIntra()) 
								{
									cleanUpBatchJob(bPrintJobAdded);
									return;
								}
							}//end if (strLastBGDateUsed == "Yes" && !allIntraBGDatesSet()) 
							// DateRanges.bUsing ends up true exactly when "Yes" was chosen, also
							// when missing ranges were added just above.
							DateRanges.bUsing = (strLastBGDateUsed == "Yes");
						}//end if ((strLastBGDateUsed == "No") && !Program.setLastBackgroundDateForIntra())
					}// end if ((strLastBGDateUsed == "Cancel") || (strLastBGDateUsed == ""))
				}// end if (DateRanges.backgroundDateRangesExist(DateRanges.strDateRangesFileName))
				else // No background date ranges exist yet
				{
					// With no stored ranges there is nothing to reuse, so a range must be set or
					// the run ends; DateRanges.bUsing is left as it was.
					if (!Program.setLastBackgroundDateForIntra())
					{
						cleanUpBatchJob(bPrintJobAdded);
						return;
					}
				}// end if (DateRanges.backgroundDateRangesExist(DateRanges.strDateRangesFileName))
			}// end if (Util.isIntraMPBgCompTest(menuitem,menuitem.Contains("intra")))

			// Y-scale for time series, boxplot etc
			// get max min y for graph here i.e. one graph per data set
			if (Program.header.Contains("Time Series") && Program.optionsInUse.cbxUserSetScale.Checked)
			{
				// A user-set Y scale applies only to time series; closing the dialog with anything
				// but OK ends the run.
				customGraph.ShowDialog();
				if (customGraph.DialogResult != DialogResult.OK)
				{
					cleanUpBatchJob(bPrintJobAdded);
					return;
				}
				// Semi-log graphs plot natural logs, so the limits are converted: a YMax of 100
				// becomes about 4.605. A YMin of 0 or double.MinValue, and a YMax of
				// double.MaxValue, are left alone since their logs are not finite.
				if (Program.menuItemNameLowerCase.Contains("semi"))
				{
					if ((customGraph.YMin != 0) && (customGraph.YMin != double.MinValue))
						customGraph.YMin = Math.Log(customGraph.YMin,Math.E);
					if (customGraph.YMax != double.MaxValue)
						customGraph.YMax = Math.Log(customGraph.YMax,Math.E);
				}
			}

			// Working axis limits; they are read again from customGraph for each constituent
			// because the consistent-scale time-series step overwrites the Y pair.
			double dYMin = customGraph.YMin;
			double dYMax = customGraph.YMax;

			DateTime dtXMin = customGraph.XMin;
			DateTime dtXMax = customGraph.XMax;

			// Both BatchStart flags come only from menuitem substrings. The first is true for
			// anything that is neither a graph nor a compliance limit, plus outlier, Neumann and
			// seasonality items; the second for time series, box plots that are not annual,
			// seasonal or background, and compliance limits.
			Program.bsMain = new BatchStart
            (
                (
                !menuitem.Contains("mnugraph") && !menuitem.Contains("compliancelimit")
                || menuitem.Contains("outlier") || menuitem.Contains("neumann")
                || menuitem.Contains("seasonality")
                ),
                (
                menuitem.Contains("timeseries") || (menuitem.Contains("boxplot") && !menuitem.Contains("annual") && !menuitem.Contains("seasonal") && !menuitem.Contains("background"))
                || menuitem.Contains("compliancelimits")
                )
            );
			// Closing the BatchStart dialog without OK ends the run; its check boxes steer
			// printing for every chunk from here on.
			if (Program.bsMain.ShowDialog() != DialogResult.OK)
			{
				cleanUpBatchJob(bPrintJobAdded);
				return;
			}
			// The per-report limit is taken from the text box only when it is shown, enabled and
			// not empty; otherwise the value set so far stays, subject to the overrides just
			// below.
			if (Program.bsMain.bShowMaxWells && Program.bsMain.mtbxMaxWells.Enabled && (Program.bsMain.mtbxMaxWells.Text != ""))
			{
				Log.log("maximum groups per report = " + Program.bsMain.mtbxMaxWells.Text);
				iMaxWellsPerReport = Util.safeIntParse(Program.bsMain.mtbxMaxWells.Text, "maximum groups per report", 6);
			}

			// When neither graphs nor data are to be printed, a stored print job started by this
			// call is closed again, with its control box turned back on first.
			if (!Program.bsMain.cbxPrintData.Checked && !Program.bsMain.cbxPrintGraph.Checked)
			{
				if (bPrintJobAdded)
				{
					Program.printPreview.ControlBox = true;
					Program.printPreview.Close();
				}
			}

			// batch mode for intra-well tests is restricted to one at a time, i.e. no multiple GW's per analyse's page
			if (Util.isIntraMPTest(menuitem)) iMaxWellsPerReport = 1;
            // Probability plots not set to individual take up to 999 points per report; pps is
            // non-null here because the same header test created it.
            if (Program.header.Contains("Probability Plot") && !pps.rbtnIndividual.Checked) iMaxWellsPerReport = 999;

            // progress bar
            Program.bBatchModePaused = false;
			// Pause and progress values are reset before statusStart begins on its own thread;
			// that thread ending early is later read as cancellation.
			Program.iBatchPercentage = 0;
			Thread t = new Thread(new ThreadStart(statusStart));
			t.Start();

			// minimize the window since it is not needed during a batch
			this.WindowState = FormWindowState.Minimized;
			// Disabled so the dashboard takes no input while the loop drives its tree and well
			// list.
			this.Enabled = false;

			// Pause between chunks in milliseconds, read from the INI file with 100 as the
			// default; the value is made positive and truncated, so -250.7 becomes 250.
			int iDelay = (int) Math.Abs(Program.getFloatFromINI("BATCH","DELAY_MILLISECONDS",100));

			//while the thread catches up...
			while (Program.status == null) {}
			while (Program.status.progressBar1 == null) {}
			// Checked constituents are counted for the percentage; the count is at least 1
			// whenever the percentage is computed, since that happens only for a checked node.
			int iTotalConstitsToProcess = 0;
			foreach(TreeNode tn in treeviewGroup.Nodes)
				if (tn.Checked) iTotalConstitsToProcess++;

			int iCurrConst = 0;

			Log.log("Starting batch job " + DateTime.Now.ToShortDateString() + ", " + DateTime.Now.ToShortTimeString() + ".  Data file = " + Util.fnRootNoPath(Program.strOriginalFileName) + ".  View = " + Program.currentViewName + ".", 							Log.LogPriority.d_alsoBatchLog);
			Log.log("Site " + Program.strFName + " Client: " + Program.strCName);
			// The batch log records which outputs were chosen and whether they print only when
			// significant.
			if (Program.bsMain.cbxPrintGraph.Checked)
			{
				Log.log("Printing reports" + (Program.bsMain.cbxSignificantOnly.Checked ? " when significant" : ""));
			}
			if (Program.bsMain.cbxPrintData.Checked)
			{
				Log.log("Printing data pages" + (Program.bsMain.cbxSignificantOnly.Checked ? " when significant" : ""));
			}

            Program.optionsInUse.compareSettings();

			Program.chkU552();
			
			// for each selected constituent...
			foreach(TreeNode tnConst in treeviewGroup.Nodes)
			{
				
				// Axis limits go back to the dialog values for each constituent, since a
				// consistent-scale time series in the previous constituent may have replaced dYMin
				// and dYMax.
				dYMin = customGraph.YMin;
				dYMax = customGraph.YMax;

				dtXMin = customGraph.XMin;
				dtXMax = customGraph.XMax;

				// Make sure we clear any left over genericObject
				Program.genericObject = null;

				// The preview's close box stays hidden while constituents are processed; it is
				// turned on again only when the preview is closed for a run that prints nothing.
				if (Program.printPreview != null) Program.printPreview.ControlBox = false;

				if (tnConst.Checked)
				{
					// Integer percentage after this constituent: with 3 checked, it goes 33, 66,
					// 100.
					Program.iBatchPercentage = 100 * (++iCurrConst) / iTotalConstitsToProcess;
					
					// Keeps the full node text, not the trimmed name used in the compliance-limit
					// queries.
					Program.currentConstituent = tnConst.Text;

					clbWells.SelectedIndex = -1; // just in case

					// The well list is checked to match this constituent's child nodes by
					// position, so item i of clbWells has to belong to child node i.
					for (int iWell=0;iWell < tnConst.Nodes.Count; iWell++)
						clbWells.SetItemChecked(iWell,tnConst.Nodes[iWell].Checked);

					// Data is read again for every constituent, so each one starts from a full
					// Program.gValues rather than the subset left by the last chunk.
					Program.viewDataSet = Program.readDataFile();

					Program.getViewInformation();
				
					DataStore dsBackgroundData = null;

					// Background data is set aside only for interwell Welch, Mann-Whitney and
					// control-chart items, so it can be added back to chunks that hold one point
					// each.
					if ((menuitem.Contains("welch") || menuitem.Contains("whitney") || menuitem.Contains("control"))
						&& !menuitem.Contains("intra"))
					{
						dsBackgroundData = Program.gValues.backgroundData();
					}

					// For compliance limits, removeMPsWithLessThanN gets 4 for confidence items
					// and 3 otherwise; if that leaves nothing, the constituent is only logged.
					if (menuitem.Contains("compliancelimit"))
						Program.gValues = Program.gValues.removeMPsWithLessThanN(menuitem.Contains("confidence")? 4 : 3);

                    if (Program.gValues.Count == 0)
					{
						Log.log("No data for " + tnConst.Text, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
					}
					else
					{
						// Chunks are cut from this list of selected point indices, the next
						// iMaxWellsPerReport entries at a time.
						ArrayList alstSelectedMPIndices = Program.gValues.selectedMPIndices();
						
                        // The step is read on every pass, so a Mann-Whitney choice made in one
                        // pass changes the chunk size for the passes after it; with int.MaxValue
                        // the body runs once.
                        for (int index = 0; index < (int)alstSelectedMPIndices.Count; index += iMaxWellsPerReport)
						{
							System.Threading.Thread.Sleep(0);//forces a context switch for non busy threads
						
							// While paused, bMessageReceived is raised and the loop polls every
							// half second; it resumes once the pause flag is cleared elsewhere,
							// then lowers bMessageReceived.
							if (Program.bBatchModePaused == true)
							{
								Program.bMessageReceived = true;
								while (Program.bBatchModePaused) System.Threading.Thread.Sleep(500);
								Program.bMessageReceived = false;
							}

							// The progress thread having ended counts as cancellation: batch mode,
							// combined-page data and quadrants are reset, the window is restored
							// and the log shown before returning.
							if (t.IsAlive == false)
							{
								Log.log("Batch job cancelled " + DateTime.Now.ToShortDateString() + ", " + DateTime.Now.ToShortTimeString(), Log.LogPriority.d_alsoBatchLog);
								Program.bBatchMode = false;
								this.WindowState = FormWindowState.Minimized;
								Program.dsCombinedDataPages = new DataStore();
                                Program.dsCombinedDataPagesDeselected = new DataStore();
                                Program.awMPsForCombinedDataPages = new MonitoringPoint[0];
								// Clear has to come before the capacity is set, because ArrayList
								// throws when Capacity is set below Count.
								Program.alstQuadrants.Clear();
								Program.strTestForCombinedDataPage = "";
								// if the job is cancelled reset the alstQuadrants back to default size
								Program.alstQuadrants.Capacity = 4;
								this.WindowState = fwStateSave;
								Util.showLog(true);
								cleanUpBatchJob(false);
								return;
							}

							// Sleeps for the INI delay before building the next report.
							System.Threading.Thread.Sleep(iDelay);

							// Each chunk gets its own Output form, registered as the current
							// output window before any report code runs.
							theOutputFormBatch = new Output();

							Program.setCurrentOutputWindow(theOutputFormBatch);

							// From the second chunk on, the previous chunk has left
							// Program.gValues narrowed to its own points, so the view is rebuilt
							// before the next range is cut; background data is taken again for the
							// same reason.
							if ((iMaxWellsPerReport != int.MaxValue) && (index != 0))
							{
								Program.getViewInformation();
								
								if ((menuitem.Contains("welch") || menuitem.Contains("whitney") || menuitem.Contains("control"))
									&& !menuitem.Contains("intra"))
								{
									dsBackgroundData = Program.gValues.backgroundData();
								}
							}

							// The combine question appears only for non-control background
							// comparisons with more than one selected compliance point, once per
							// batch, and not when the combine-background option is set. "Combined
							// compliance" puts all points in one report; "One at a time" makes one
							// per point.
							if ((dsBackgroundData != null) && !menuitem.Contains("control")
                                && !bUsedMannWCombineMenu
								&& (Program.gValues.complianceData().selectedMPIndices().Count > 1)	// add 7-31-2003
								&& !Program.optionsInUse.ot_cbxMannWCombineBackgroundWells.Checked)
							{
								string strChoice = Util.request("More than one compliance "+Program.strMP.ToLower()+" is selected.  "+
									"Ordinarily the Mann-Whitney/Wilcoxon test compares one compliance group at a time "+
									"to the combined background data, and this is the default (\"One at a time\").  "+
									"The option is also available to combine the compliance data (\"Combined Compliance\")."
									,MessageBoxIcon.Question, new string[]{"One at a time","Combined compliance","Cancel"});
								if (strChoice == "Cancel")
								{
									cleanUpBatchJob(bPrintJobAdded);
									return;
								}
								if (strChoice == "Combined compliance") iMaxWellsPerReport = int.MaxValue;
								else iMaxWellsPerReport = 1;

								bUsedMannWCombineMenu = true;
							}

							// Filtering runs again here because the rebuilt view has its short
							// monitoring points back.
							if (menuitem.Contains("compliancelimit"))
								Program.gValues = Program.gValues.removeMPsWithLessThanN(menuitem.Contains("confidence") ? 4 : 3);

							if (Program.gValues.Count == 0)
							{
								Log.log("No data for " + tnConst.Text, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
							}
							else
							{
								// The chunk is cut from the rebuilt data and from the inactive
								// data alike. With 5 selected points and chunks of 2, index 0 and
								// index 2 take 2 points each, and index 4 takes the one left.
								if (iMaxWellsPerReport != int.MaxValue)
								{
									if ((index+iMaxWellsPerReport) > alstSelectedMPIndices.Count)
									{
										Program.gValues											= Program.gValues.getTheseMPs(alstSelectedMPIndices.GetRange(index,alstSelectedMPIndices.Count - index));
										Program.dsInactiveData	= Program.dsInactiveData.getTheseMPs(alstSelectedMPIndices.GetRange(index,alstSelectedMPIndices.Count - index));
									}
									else
									{
										Program.gValues											= Program.gValues.getTheseMPs(alstSelectedMPIndices.GetRange(index,iMaxWellsPerReport));
										Program.dsInactiveData	= Program.dsInactiveData.getTheseMPs(alstSelectedMPIndices.GetRange(index,iMaxWellsPerReport));
									}
								}

								if (dsBackgroundData != null) 
								{
									if ((Program.gValues[0].MP.strGradient.ToLower() == "u") && (iMaxWellsPerReport != int.MaxValue)) continue; // do not put two background wells on the same page

									// With one point per report, the background set kept earlier
									// is appended, so each compliance point is reported against
									// all of the background data.
									if (iMaxWellsPerReport == 1) Program.gValues.AddRange(dsBackgroundData);
								}

								Log.log("");
								Log.log("Data Selected:");
								Log.log(Program.currentConstituent + " ");
								Log.writeValuesToLog(Program.gValues);

								// Restored for every chunk, because report routines and the
								// box-plot branch change Program.header.
								Program.header = strHeaderSave;

								// Summary reports print through
								// printSummaryStatisticsEventHandler, either added to the stored
								// jobs when the preview is visible or sent straight to the
								// printer. When graphs are not printed, the handler is called with
								// this chunk's Output form and null event arguments.
								if (Program.header == "Summary Report")
								{
									iRowNo = iPageNo = 0;

									if (Program.bsMain.cbxPrintGraph.Checked)
									{
										if (Program.printPreview != null && Program.printPreview.Visible)
										{
											Output.addToStoredPrintJobs(new PrintPageEventHandler(printSummaryStatisticsEventHandler),false,false);
										}
										else
										{
											PrintDocument pr = new PrintDocument();
											pr.DocumentName = "Belrilin Report";

											if (Program.optionsInUse.cmbxPrinter.Text != "")
												pr.PrinterSettings.PrinterName = Program.optionsInUse.cmbxPrinter.Text;
											pr.PrintPage += new PrintPageEventHandler(printSummaryStatisticsEventHandler);
											// StandardPrintController prints without showing a
											// progress dialog.
											pr.PrintController = new StandardPrintController();
											pr.Print();
										}
									}
									else
										printSummaryStatisticsEventHandler(theOutputFormBatch,null);

									// Data pages are skipped while the batch is paused.
									if (Program.bsMain.cbxPrintData.Checked 
										&& !Program.bBatchModePaused)
										theOutputFormBatch.btnPrintData_Click(sender,e);
								}
								else
								{

								// Time series get one Y range for every chunk of a constituent
								// when the consistent-scale box is on, no scale was set by the
								// user, the header is not semi-log and this chunk holds fewer
								// points than the whole view.
								if (Program.header.Contains("Time Series"))
								{
                                    if (Program.gValues.Count < Program.viewDataSet.Count
                                        && Program.bsMain.cbxConsistentYScale.Checked
                                        && !Program.optionsInUse.cbxUserSetScale.Checked
                                        && !Program.header.Contains("Semi Log"))
                                    {
                                        Log.log("adjusting y scale to be consistent within constituent", Log.LogPriority.b_blankLineBefore);

                                        // The range spans the full view data, not just this chunk;
                                        // Util.smooth adjusts both ends by reference before they
                                        // replace dYMin and dYMax until the next constituent.
                                        double dumMin = Stats.min(Program.viewDataSet.toDoubleArray(false));
                                        double dumMax = Stats.max(Program.viewDataSet.toDoubleArray(false));
                                        Util.smooth(ref dumMin, ref dumMax);

                                        if (Program.menuItemNameLowerCase.Contains("semi"))
                                        {
                                            if (dumMin != 0) dumMin = Math.Log(dumMin, Math.E);
                                            dumMax = Math.Log(dumMax, Math.E);
                                        }
                                        
                                        dYMin = dumMin;
                                        dYMax = dumMax;
                                    }
                                    theOutputFormBatch.timeSeries(dYMin, dYMax, dtXMin, dtXMax, false);
								}

								// Box plots share one batch table; the header is rewritten so "Box
								// Plot" reads "Box & Whiskers Plot", and the rewrite does not pile
								// up because the header is restored for every chunk.
								if (Program.header.Contains("Box Plot"))
								{
                                    if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.BoxPlot, true, false);

                                    if (Program.currentSummaryTable.bUserCanceled)
                                    {
                                        // break leaves the chunk loop, and the constituent loop
                                        // then sees bUserCanceled and stops as well.
                                        cleanUpBatchJob(bPrintJobAdded);
                                        break;
                                    }

                                    Program.header = Program.header.Replace("Plot", "& Whiskers Plot");

                                    theOutputFormBatch.strTitleSecondLine = "";

                                    if (Program.header.Contains("Background"))
									{
										// Copies of the data and the monitoring point table are
										// kept in genericObject and genericObject2 before both are
										// rewritten below.
										Program.genericObject = Program.gValues.clone();
										Program.genericObject2 = MonitoringPoint.ampMPs.Clone();
										
										Program.header = "Background/Compliance Box & Whiskers Plot";

										theOutputFormBatch.strTitleSecondLine = Program.gValues.selectedMPNamesCommaDelimited(70);
										
										MonitoringPoint mpBkg = new MonitoringPoint("Background", "u");
										DataStore dsBkg = new DataStore();
										// Background points are copied into dsBkg under one new
										// point index, the current table length, which is the slot
										// mpBkg takes once the array grows by one.
										bool bMoreUpThanOneBkg = false;
										DataPoint dpLast = null;

										foreach(DataPoint dp in Program.gValues)
											if (dp.gradient.ToLower() == "u")
											{
												// A change of MPIndex between one upgradient point
												// and the next marks more than one background well;
												// with a single well, dsBkg is dropped and the data
												// keep their own wells.
												if ((dpLast != null) && (dp.MPIndex != dpLast.MPIndex)) bMoreUpThanOneBkg = true;
												dpLast = dp.clone();
												DataPoint dpBkgPoint = dp.clone(); 
												dpBkgPoint.MPIndex = MonitoringPoint.ampMPs.Length;
												dsBkg.Add(dpBkgPoint);
											}
										if (bMoreUpThanOneBkg)
										{
											Array.Resize(ref MonitoringPoint.ampMPs,MonitoringPoint.ampMPs.Length + 1);
											MonitoringPoint.ampMPs[MonitoringPoint.ampMPs.Length - 1] = mpBkg;
											// The merged data list the pooled background first,
											// then the compliance points.
											Program.gValues = Program.gValues.complianceData();
											dsBkg.AddRange(Program.gValues);
											Program.gValues = dsBkg;
										}
									}

									// Annual plots treat each year as a point: after a date sort,
									// the point table becomes 256 empty slots, slot 0 stays
									// unused, and each new year takes the next slot. Points from
									// years Y, Y and Y+1 get indices 1, 1 and 2; the sort keeps
									// each year together, and slots 1 to 255 hold at most 255
									// years.
									if (Program.header.Contains("Annual"))
									{
										theOutputFormBatch.strTitleSecondLine = Program.gValues.selectedMPNamesCommaDelimited(70);
                                        Program.gValues.sort(DataPointComparer.SortOrder.Date);
                                        MonitoringPoint.ampMPs = new MonitoringPoint[256];
										int iMP = 1;

										MonitoringPoint.ampMPs[iMP] = new MonitoringPoint(Program.gValues[0].date.Year.ToString(),"D");

										foreach(DataPoint dp in Program.gValues)
										{
											if (dp.date.Year.ToString() != MonitoringPoint.ampMPs[iMP].strName)
												MonitoringPoint.ampMPs[++iMP] = new MonitoringPoint(dp.date.Year.ToString(),"D");
											
											dp.MPIndex = iMP;
										}
									}
									
									// Seasonal plots do the same by season name after a season
									// sort, then trim the table to slots 0 through iMP.
									if (Program.header.Contains("Seasonal"))
									{
                                        if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                               Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.Seasonality, true, false);

										if (Program.currentSummaryTable.bUserCanceled)
										{
											cleanUpBatchJob(bPrintJobAdded);
											break;
										}

										theOutputFormBatch.strTitleSecondLine = Program.gValues.selectedMPNamesCommaDelimited(70);
										
										Program.gValues.sort(DataPointComparer.SortOrder.Season);
										
										MonitoringPoint.ampMPs = new MonitoringPoint[256];

										int iMP=1;
										MonitoringPoint.ampMPs[iMP] = new MonitoringPoint(Program.gValues[0].strSeason,"D");

										foreach (DataPoint dp in Program.gValues)
										{
											if (dp.strSeason != MonitoringPoint.ampMPs[iMP].strName)
												MonitoringPoint.ampMPs[++iMP] = new MonitoringPoint(dp.strSeason,"D");
											
											dp.MPIndex = iMP;
										}
										Array.Resize(ref MonitoringPoint.ampMPs,iMP+1);
									}

									// Plain box plots that show only part of the view pass the
									// smoothed maximum of the whole view for a shared scale;
									// seasonal, annual and background plots, and full views, pass
									// double.MinValue instead.
									if (Program.gValues.Count < Program.viewDataSet.Count
										 && Program.bsMain.cbxConsistentYScale.Checked
										 && !Program.header.Contains("Seasonal")
										 && !Program.header.Contains("Annual")
                                         && !Program.header.Contains("Background"))
									{
										double dumMin = Stats.min(Program.viewDataSet.toDoubleArray(false));
                                        double dumMax = Stats.max(Program.viewDataSet.toDoubleArray(false));
                                        Util.smooth(ref dumMin, ref dumMax);

										theOutputFormBatch.BoxPlot(dumMax);
									}
                                    else
										theOutputFormBatch.BoxPlot(double.MinValue);
								}

								// Rank von Neumann, outlier and seasonality reports share the
								// batch table; a cancelled table cleans up and skips the report
								// without leaving at once, and the cancellation check later in the
								// pass ends the loop.
								if (Program.header.Contains("Rank Von"))
								{
                                    if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                               Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.RankVonNeumann, true, false);

                                    if (Program.currentSummaryTable.bUserCanceled)
                                        cleanUpBatchJob(bPrintJobAdded);
                                    else
                                        theOutputFormBatch.rankVonNeumann();
								}

								if (Program.header.Contains("Outlier"))
								{
                                    if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.Outliers, true, false);

                                    if (Program.currentSummaryTable.bUserCanceled)
                                        cleanUpBatchJob(bPrintJobAdded);
                                    else
                                        theOutputFormBatch.outliers();
								}

								if (Program.header.Contains("Histogram"))
								{
									theOutputFormBatch.histogram();
								}

								if (Program.header.Contains("Seasonality")) 
								{
                                    if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                        Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.Seasonality, true, false);

                                    if (Program.currentSummaryTable.bUserCanceled)
                                        cleanUpBatchJob(bPrintJobAdded);
                                    else
                                        theOutputFormBatch.seasonality();
								}

                                // The setup from the opening dialog is passed on so every chunk's
                                // plot uses the same choices.
                                if (Program.header.Contains("Probability Plot"))
                                    theOutputFormBatch.probabilityPlot(pps);

                                // Levene tests always make a fresh ANOVA table for each chunk,
                                // with false as the second argument. For intrawell items the data
                                // is adjusted first, and an empty result clears the header.
                                if (Program.header.Contains("Levene"))
								{
									bool bIntraFlag = menuitem.Contains("intra");

									if (bIntraFlag)
									{
										Program.adjustDataForIntra(ref Program.gValues);
										if (Program.gValues.Count == 0) Program.header = "";// to exit the endless loop - if needed
									}

									Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.ANOVA, false, false);

									if (Program.currentSummaryTable.bUserCanceled)
									{
										cleanUpBatchJob(bPrintJobAdded);
										break;
									}
									
									// A failed test clears the header; a passing one prints its
									// plain-text report and data pages itself and goes on to the
									// next chunk, so this path never reaches doBatchPrinting or
									// the Close call further down.
									if (theOutputFormBatch.levenes(bIntraFlag) == false)
									{
										Program.header = "";// to exit the endless loop - if needed
									}
									else
									{
									// Print?
									if (Program.bsMain.cbxPrintGraph.Checked)
									{
										if ((Program.printPreview != null) && Program.printPreview.Visible)
										{
											Output.addToStoredPrintJobs(new 
												PrintPageEventHandler(theOutputFormBatch.printPlainTextReportEventHandler),false,false);
										}
										else
										{
											PrintDocument pr = new PrintDocument();
											pr.DocumentName = "Belrilin Report";

											if (Program.optionsInUse.cmbxPrinter.Text != "")
												pr.PrinterSettings.PrinterName = Program.optionsInUse.cmbxPrinter.Text;
											pr.PrintPage += new 
												PrintPageEventHandler(theOutputFormBatch.printPlainTextReportEventHandler);
											pr.PrintController = new StandardPrintController();
											pr.Print();
										}
									}

										if (!Program.bsMain.cbxPrintData.Checked || Program.bBatchModePaused) continue;

										theOutputFormBatch.btnPrintData_Click(sender,e); 
										continue;
									}
								}
								
                                // Normality alpha comes from the menu item: "alpha001" gives 0.01,
                                // "alpha005" 0.05 and anything else 0.1, while "alphabasedonn"
                                // overrides it with 999.
                                if (Program.header.Contains("Normality"))
								{
									if (menuitem.Contains("alpha001")) Normality.Alpha=0.01f;
									else if (menuitem.Contains("alpha005")) Normality.Alpha=0.05f;
									else Normality.Alpha= 0.1f;

                                    if (menuitem.Contains("alphabasedonn")) Normality.Alpha = 999;
									// The report prints through printNormalityEventHandler, and
									// this branch also skips doBatchPrinting and Close.
									normalityReport(menuitem, loq=="Yes");
									if (Program.bsMain.cbxPrintGraph.Checked)
									{
										if ((Program.printPreview != null) && Program.printPreview.Visible)
										{
											Output.addToStoredPrintJobs(new PrintPageEventHandler(printNormalityEventHandler),false,false);
										}
										else
										{
											PrintDocument pr = new PrintDocument();
											pr.DocumentName = "Belrilin Report";

											if (Program.optionsInUse.cmbxPrinter.Text != "")
												pr.PrinterSettings.PrinterName = Program.optionsInUse.cmbxPrinter.Text;
											pr.PrintPage += new PrintPageEventHandler(printNormalityEventHandler);
											pr.PrintController = new StandardPrintController();
											pr.Print();
										}
									}

                                    if (Program.bsMain.cbxPrintData.Checked && !Program.bBatchModePaused)
										theOutputFormBatch.btnPrintData_Click(sender,e);
                                }
								else
								{
									// Sen's slope matches either spelling of the header. From here
									// on each test follows one pattern: create the batch table on
									// first use, break if it was cancelled, then run the test and
									// clear the header if it fails, which skips printing for this
									// chunk.
									if (Program.header.Contains("Sens Slope") || Program.header.Contains("Sen's Slope"))
									{
                                        if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                               Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.Trend, true, false);

                                        if (Program.currentSummaryTable.bUserCanceled)
                                        {
                                            cleanUpBatchJob(bPrintJobAdded);
                                            break;
                                        }

                                        if (theOutputFormBatch.sensSlope("","") == false)
										{// error, abort
											Program.header = "";// to exit the endless loop - if needed
										}// end if (theOutputFormBatch.sensSlope("","") == false)
									}

									// Regression is keyed on the menu item rather than the header
									// and shares the trend table with Sen's slope.
									if (menuitem.Contains("regression"))
									{
                                        if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                            Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.Trend, true, false);

                                        if (Program.currentSummaryTable.bUserCanceled)
                                        {
                                            cleanUpBatchJob(bPrintJobAdded);
                                            break;
                                        }

                                        if (!theOutputFormBatch.regression())
                                            Program.header = "";	// exit the endless loop
                                    }

                                    // Rank sum creates an ANOVA table without a cancellation
                                    // check; it runs two-tailed when the option is set or
                                    // Util.autoTwoTail() returns true.
                                    if (Program.header.Contains("Rank Sum"))
									{
                                        if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                            Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.ANOVA, true, false);

                                        if (theOutputFormBatch.rankSum(true, "", "", Program.optionsInUse.ot_cbx2Tail.Checked || Util.autoTwoTail(), false, false) == false)
										{// error, abort
											Program.header = "";// to exit the endless loop - if needed
										}// end if 
									}

									if (menuitem.Contains("intra") && menuitem.Contains("control"))
									{	
                                        if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                        {
                                            // SUMMARY_TABLE/MIXED set to "true" in any case gives
                                            // a mixed table, made with false as the second
                                            // argument, from which earlier intrawell control-chart
                                            // records are deleted once, when the table is first
                                            // created.
                                            bool useMixedTable = Program.getFromINI("SUMMARY_TABLE", "MIXED", "false").ToLower() == "true";
                                            Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.ControlChart, !useMixedTable, false);
                                            if (Program.currentSummaryTable.bUserCanceled)
                                            {
                                                cleanUpBatchJob(bPrintJobAdded);
                                                break;
                                            }

                                            if (useMixedTable)
                                                Program.currentSummaryTable.deleteRecordsOfType("Intra", "ControlChart");
                                        }

                                        if (theOutputFormBatch.controlChart() == false)
										{// error, abort
											Program.header = "";// to exit the endless loop - if needed
										}// end if 
									}
									
									// Intrawell Mann-Whitney and Welch tests each run against
									// their own point's background data and share one table type.
									if (menuitem.Contains("intra") && Program.header.Contains("Whitney"))
									{
                                        if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                            Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.WelchsMannWhitney, true, false);

                                        if (Program.currentSummaryTable.bUserCanceled)
                                        {
                                            cleanUpBatchJob(bPrintJobAdded);
                                            break;
                                        }

                                        if (theOutputFormBatch.mannWhitney(true,"","",null) == false)
                                        {// error, abort
                                            Program.header = "";// to exit the endless loop - if needed
                                        }// end if 
									}
									
									if (menuitem.Contains("intra") && Program.header.Contains("Welch"))
									{	
                                        if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                            Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.WelchsMannWhitney, true, false);

                                        if (Program.currentSummaryTable.bUserCanceled)
                                        {
                                            cleanUpBatchJob(bPrintJobAdded);
                                            break;
                                        }

                                        if (theOutputFormBatch.Welchs(true) == false)
										{// error, abort
											Program.header = "";// to exit the endless loop - if needed
										}// end if 
									}
									
									if (Program.header.Contains("Seasonal Kendall"))
									{
                                        if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                            Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.SeasonalKendall, true, false);

                                        if (Program.currentSummaryTable.bUserCanceled)
                                        {
                                            cleanUpBatchJob(bPrintJobAdded);
                                            break;
                                        }

                                        if (theOutputFormBatch.seasonalKendall() == false)
										{// error, abort
											Program.header = "";// to exit the endless loop - if needed
										}// end if
									}
                                     
                                    if (menuitem.Contains("intra") && Program.header.Contains("Prediction"))
									{
                                        if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                        {
                                            bool useMixedTable = Program.getFromINI("SUMMARY_TABLE", "MIXED", "false").ToLower() == "true";
                                            Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.PredictionLimit, !useMixedTable, false);
                                            if (Program.currentSummaryTable.bUserCanceled)
                                            {
                                                cleanUpBatchJob(bPrintJobAdded);
                                                break;
                                            }

                                            if (useMixedTable)
                                                Program.currentSummaryTable.deleteRecordsOfType("Intra", "PredictionLimit");
                                        }

                                        // The always-NP option decides which routine runs, and the
                                        // && operators make sure only one of predictionLimit and
                                        // predictionLimitNP is called.
                                        if (
											(!Program.optionsInUse.pl_cbxAlwaysNP.Checked && theOutputFormBatch.predictionLimit(true) == false)
										|| (Program.optionsInUse.pl_cbxAlwaysNP.Checked && theOutputFormBatch.predictionLimitNP(true, "NP test selected by user.","",false) == false)
											)
										{// error, abort
											Program.header = "";// to exit the endless loop - if needed
										}// end if 
									}
									
									if (menuitem.Contains("intra") && Program.header.Contains("Tolerance"))
									{	
                                        if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                            Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.ToleranceLimit, true, false);

                                        if (Program.currentSummaryTable.bUserCanceled)
                                        {
                                            cleanUpBatchJob(bPrintJobAdded);
                                            break;
                                        }

                                        // Tolerance limits choose between the parametric and NP
                                        // routines in the same way, using their own always-NP
                                        // option.
                                        if (
											(!Program.optionsInUse.tl_cbxAlwaysNP.Checked && theOutputFormBatch.toleranceLimit(true) == false)
										|| (Program.optionsInUse.tl_cbxAlwaysNP.Checked && theOutputFormBatch.toleranceLimitNP(true, "NP test selected by user.","") == false)
											)
										{// error, abort
											Program.header = "";// to exit the endless loop - if needed
										}// end if 
									}
									
									// Interwell items contain "inter"; "interval" is excluded
									// because it also contains "inter", and "intra" never does. A
									// control chart is checked on its own, while the other tests
									// form one else-if chain, so prediction takes precedence when
									// a header names more than one.
									if ((menuitem.Contains("inter")) && (!menuitem.Contains("interval")))
									{
										if (menuitem.Contains("control"))
										{	
                                            if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                            {
                                                bool useMixedTable = Program.getFromINI("SUMMARY_TABLE", "MIXED", "false").ToLower() == "true";
                                                Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.ControlChart, !useMixedTable, false);
                                                if (Program.currentSummaryTable.bUserCanceled)
                                                {
                                                    cleanUpBatchJob(bPrintJobAdded);
                                                    break;
                                                }

                                                if (useMixedTable)
                                                    Program.currentSummaryTable.deleteRecordsOfType("Inter", "ControlChart");
                                            }

                                            if (theOutputFormBatch.controlChart() == false)
											{// error, abort
												Program.header = "";// to exit the endless loop - if needed
											}// end if 
										}
									
										if (Program.header.Contains("Prediction"))
										{	
                                            if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                            {
                                                // Interwell prediction limits share the mixed-table
                                                // rule, deleting earlier interwell prediction
                                                // records when the table is mixed.
                                                bool useMixedTable = Program.getFromINI("SUMMARY_TABLE", "MIXED", "false").ToLower() == "true";
                                                Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.PredictionLimit, !useMixedTable, false);
                                                if (Program.currentSummaryTable.bUserCanceled)
                                                {
                                                    cleanUpBatchJob(bPrintJobAdded);
                                                    break;
                                                }

                                                if (useMixedTable)
                                                    Program.currentSummaryTable.deleteRecordsOfType("Inter", "PredictionLimit");
                                            }

                                            if (
												(!Program.optionsInUse.pl_cbxAlwaysNP.Checked && theOutputFormBatch.predictionLimit(false) == false)
												|| (Program.optionsInUse.pl_cbxAlwaysNP.Checked && theOutputFormBatch.predictionLimitNP(false, "NP test selected by user.","",false) == false)
												)
											{// error, abort
												Program.header = "";// to exit the endless loop - if needed
											}// end if 
										}
										else if (Program.header.Contains("Mann Whitney"))
										{	
                                            if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                                Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.WelchsMannWhitney, true, false);

                                            if (Program.currentSummaryTable.bUserCanceled)
                                            {
                                                cleanUpBatchJob(bPrintJobAdded);
                                                break;
                                            }

                                            if (theOutputFormBatch.mannWhitney(false,"","",null) == false)
                                            {// error, abort
                                                Program.header = "";// to exit the endless loop - if needed
                                            }// end if 
                                        }
										else if (Program.header.Contains("Welch"))
										{	
                                            if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                                Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.WelchsMannWhitney, true, false);

                                            if (Program.currentSummaryTable.bUserCanceled)
                                            {
                                                cleanUpBatchJob(bPrintJobAdded);
                                                break;
                                            }

                                            if (theOutputFormBatch.Welchs(false) == false)
											{// error, abort
												Program.header = "";// to exit the endless loop - if needed
											}// end if
										}
										else if (menuitem.Contains("anova"))
										{
                                            if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                                Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.ANOVA, true, false);

                                            if (Program.currentSummaryTable.bUserCanceled)
                                            {
                                                cleanUpBatchJob(bPrintJobAdded);
                                                break;
                                            }

											// ANOVA falls back to the rank-sum routine when its
											// always-NP option is set, with ANOVA's own two-tail
											// option.
											if (
												(!Program.optionsInUse.an_cbxAlwaysNP.Checked && theOutputFormBatch.PANOVA(false) == false)
											|| (Program.optionsInUse.an_cbxAlwaysNP.Checked && theOutputFormBatch.rankSum(
												false,
												"NP test selected by user.",
												"",
                                                Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail(),
                                                false,false
												) == false)
												)
											{
												Program.header = "";// to exit the endless loop - if needed
											}// end if
										}
										else if (Program.header.Contains("Tolerance"))
										{	
                                            if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                                Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.ToleranceLimit, true, false);

                                            if (Program.currentSummaryTable.bUserCanceled)
                                            {
                                                cleanUpBatchJob(bPrintJobAdded);
                                                break;
                                            }

                                            if (
												(!Program.optionsInUse.tl_cbxAlwaysNP.Checked && theOutputFormBatch.toleranceLimit(false) == false)
												|| (Program.optionsInUse.tl_cbxAlwaysNP.Checked && theOutputFormBatch.toleranceLimitNP(false, "NP test selected by user.","") == false)
												)
											{// error, abort
												Program.header = "";// to exit the endless loop - if needed
											}// end if 
										}
									}

                                    // Confidence and tolerance intervals get the chunk's start
                                    // index and a flag set from conf_cbxAlwaysNP, which both of
                                    // them use.
                                    if (menuitem.Contains("confidenceinterval"))
									{	
                                        if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                            Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.ConfidenceInterval, true, false);

                                        if (Program.currentSummaryTable.bUserCanceled)
                                        {
                                            cleanUpBatchJob(bPrintJobAdded);
                                            break;
                                        }

                                        if (
											(!Program.optionsInUse.conf_cbxAlwaysNP.Checked && theOutputFormBatch.ConfidenceInterval(false, index) == false)
											|| (Program.optionsInUse.conf_cbxAlwaysNP.Checked && theOutputFormBatch.ConfidenceInterval(true, index) == false)
											)
										{// error, abort
											Program.header = "";// to exit the endless loop - if needed
										}// end if 
									}
									
									if (menuitem.Contains("toleranceinterval"))
									{	
                                        if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.None)
                                            Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.ToleranceInterval, true, false);

                                        if (Program.currentSummaryTable.bUserCanceled)
                                        {
                                            cleanUpBatchJob(bPrintJobAdded);
                                            break;
                                        }

                                        if (
											(!Program.optionsInUse.conf_cbxAlwaysNP.Checked && theOutputFormBatch.ToleranceInterval(false, index) == false)
											|| (Program.optionsInUse.conf_cbxAlwaysNP.Checked && theOutputFormBatch.ToleranceInterval(true, index) == false)
											)
										{// error, abort
											Program.header = "";// to exit the endless loop - if needed
										}// end if 
									}

									// Only a chunk whose test left the header set is printed; the
									// header is restored for the next chunk, so one failure does
									// not stop later ones.
									if (Program.header != "" && !Program.currentSummaryTable.bUserCanceled)
										theOutputFormBatch.doBatchPrinting(Program.bsMain);

									// The form is closed after printing, but the variable keeps it
									// for the page-break steps after the chunk loop.
									theOutputFormBatch.Close();

									// A cancelled table, or batch mode switched off, ends the
									// chunk loop.
									if (Program.currentSummaryTable.bUserCanceled || !Program.bBatchMode)
									{
										cleanUpBatchJob(bPrintJobAdded);
										break;
									}
									
								} // end if not a Normality report

								} // end else not a Summary Report

							}// end else no data

						}// end for well

						// The same test ends the constituent loop, so a cancellation stops the
						// whole batch.
						if (Program.currentSummaryTable.bUserCanceled || !Program.bBatchMode)
						{
							cleanUpBatchJob(bPrintJobAdded);
							break;
						}

						// With four plots per page and a page break between constituents, a
						// part-filled page is printed here instead of being filled with the next
						// constituent's plots; the quadrant list is replaced before the combined
						// data page prints.
						if (Program.optionsInUse.cbxFourPlotsPerPage.Checked
							&& Program.optionsInUse.cbxPageBreakBetweenConstituents.Checked
							&& Program.alstQuadrants.Count > 0)
						{
							if (Program.bsMain.cbxPrintGraph.Checked)
							{
								theOutputFormBatch.btnPrintGraph_Click(new object(),new EventArgs());
							}

							Program.alstQuadrants = new ArrayList(4);
							
							if (Program.bsMain.cbxPrintData.Checked && theOutputFormBatch.bUseCombinedDataPage)
							{
								theOutputFormBatch.btnPrintData_Click(null,new EventArgs());
							}
                        }
					}// if (Program.gValues.Count == 0)
				}// end if (tnConst.Checked)
            
            }// end for 

			// Treat final page break setting
			if (Program.optionsInUse.cbxFourPlotsPerPage.Checked
				&& Program.alstQuadrants.Count > 0
				&& Program.bBatchMode)
			{
				// Plots still waiting in quadrants after the last constituent are printed now,
				// unless batch mode has already been switched off.
				if (theOutputFormBatch == null)
				{
					// No report ran in this batch: the kept quadrants print through the last of them.
					theOutputFormBatch = (Output)Program.alstQuadrants[Program.alstQuadrants.Count - 1];
					Program.oCurrentOutputWindow = theOutputFormBatch;
				}
				if (Program.bsMain.cbxPrintGraph.Checked)
				{
					theOutputFormBatch.btnPrintGraph_Click(new object(),new EventArgs());
				}
                
                // Applies only when separate data pages go to a visible preview; the quadrant
                // count is passed to pushThisJobAhead.
                if (Program.bsMain.cbxPrintData.Checked && Program.bsMain.cbxPrintGraph.Checked 
                    && !theOutputFormBatch.bUseCombinedDataPage
                    && Program.printPreview != null 
                    && Program.printPreview.Visible)
                {
                    // point this job ahead so it doesn't come after the data pages
                    Program.printPreview.pushThisJobAhead(Program.alstQuadrants.Count);
                }

                // Replaced before the combined data page prints, as in the per-constituent step.
                Program.alstQuadrants = new ArrayList(4);

                if (Program.bsMain.cbxPrintData.Checked && theOutputFormBatch.bUseCombinedDataPage)
				{
					theOutputFormBatch.btnPrintData_Click(null,new EventArgs());
				}
			}// end if Program.optionsInUse.cbxFourPlotsPerPage.Checked


			// The combined-page state is reset whenever the run gets this far, so the next batch
			// starts fresh.
			Program.dsCombinedDataPages = new DataStore();
            Program.dsCombinedDataPagesDeselected = new DataStore();
            Program.awMPsForCombinedDataPages = new MonitoringPoint[0];
			// Cleared before the capacity is set, since ArrayList throws when Capacity falls below
			// Count.
			Program.alstQuadrants.Clear();
			Program.strTestForCombinedDataPage = "";
			// if the job is normally finished reset the alstQuadrants back to default size
			Program.alstQuadrants.Capacity = 4;

			// The window returns to the state saved before it was minimized for the run.
			this.WindowState = fwStateSave;

			// A count of zero means no constituent was checked, so only this line is logged.
			if (iCurrConst == 0)
			{
				Log.log("No constituents selected", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
			}
						
			// "Finished normally" is logged only if the last chunk's header survived and no table
			// was cancelled; a failed test in the last chunk leaves the header empty and
			// suppresses it.
			if ((Program.header != "") && (Program.currentSummaryTable != null) && !Program.currentSummaryTable.bUserCanceled)
				Log.log("Batch job finished normally " + DateTime.Now.ToShortDateString() + ", " + DateTime.Now.ToShortTimeString(),Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);

			// Both flags are set before waiting for the progress thread, which the loop below
			// waits on.
			Program.bBatchMode = false;
			Program.bMessageReceived = true;
			// The progress window closes on its next tick; the log is shown once it has (under Mono
			// the two windows' threads would otherwise wait on each other).
			while (t.IsAlive) { Application.DoEvents(); Thread.Sleep(10); }

            //Flash the window    2-24-2005
            FLASHWINFO f = new FLASHWINFO();
            // cbSize must be the structure's marshalled size for the call to accept it.
            f.cbSize = Convert.ToUInt32(Marshal.SizeOf(f));
            f.hwnd = this.Handle;
            f.dwFlags = 3; // caption and tray
            // Three flashes; a timeout of 0 uses the system's default flash rate.
            f.uCount = 3;
            f.dwTimeout = 0;
            FlashWindowEx(ref f);

            // Normal completion passes false to cleanUpBatchJob, as the thread-cancel path does,
            // and shows the log with false where that path uses true.
            cleanUpBatchJob(false);
            Util.showLog(false);
        }
    }
}
