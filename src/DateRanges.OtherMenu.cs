/*
 * Lets the date-range form edit the background and overall date ranges stored as text on each
 * monitoring-point node of a two-level tree: constituent groups at the top, point nodes beneath. A
 * shared menu handler strips ranges, finds and replaces a date, copies one range kind onto the
 * other, or shortens ranges until a Mann-Kendall test finds no trend, and it saves pending changes
 * first. The trend option drives the main view's well and date checkboxes and the global data
 * store, then prints a report built in Program.genericObject. btnSave.Enabled serves as the
 * unsaved-changes flag for every handler here, and extractDateRange is the common parser of a
 * node's "background:" and "overall:" ranges.
 */
using System;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Belrilin
{
	public partial class DateRanges : Form
	{
		/// <summary>
		/// Choosing "[Remove]" as the start date copies it to the end date too, so both combo boxes
		/// mark the range for removal together.
		/// </summary>
		private void cmbxStartDate_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cmbxStartDate.Text == "[Remove]")
			{
				cmbxEndDate.Text = cmbxStartDate.Text;
			}
		}

		/// <summary>
		/// This mirrors the start-date handler: "[Remove]" on the end date is copied to the start
		/// date.
		/// </summary>
		private void cmbxEndDate_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cmbxEndDate.Text == "[Remove]")
			{
				cmbxStartDate.Text = cmbxEndDate.Text;
			}
		}

		private void DateRanges_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			Program.ShowHelp("SetBackground.htm");
		}

		private void btnOther_Click(object sender, EventArgs e)
		{
			// The menu drops up and to the left of the cursor, so it opens over the form rather
			// than below the button.
			otherMenuStrip.Show(Control.MousePosition, ToolStripDropDownDirection.AboveLeft);
		}

		/// <summary>
		/// One handler serves several menu items, chosen by substrings of the item's lower-cased
		/// Name in a fixed order: "removedateranges", then "replace", then "trends", then
		/// "backgroundeqoverall". Any other name falls through to copying background ranges into
		/// overall ranges, so the order of the tests matters when one name holds more than one of
		/// these substrings.
		/// </summary>
		private void mnuOther_Click(object sender, EventArgs e)
		{
			int modifiedCount;
			float alpha;
			string rangePrefix;
			// Pending edits must be saved first; if the user picks anything but "Yes", nothing
			// happens.
			if (this.btnSave.Enabled && Util.request("You must save changes before this operation.  Save changes now?", MessageBoxIcon.Question, new string[] { "Yes", "Cancel" }) != "Yes")
			{
				return;
			}
			else
			{
				if (this.btnSave.Enabled)
				{
					this.btnSave_Click(sender, e);
				}
				string menuItemName = ((ToolStripMenuItem)sender).Name.ToLower();
				if (menuItemName.Contains("removedateranges"))
				{
					// The tree is written to the temp file before any edit, so Cancel on the
					// result dialog can restore it.
					this.save(DateRanges.strTempFileName);
					this.treeviewGroup.BeginUpdate();
					modifiedCount = 0;
					foreach (TreeNode groupNode in this.treeviewGroup.Nodes)
					{
						foreach (TreeNode pointNode in groupNode.Nodes)
						{
							// Nodes marked DELETED keep their text unchanged.
							if (pointNode.Text.StartsWith("DELETED ") || pointNode.Text == "DELETED")
							{
								continue;
							}
							string originalText = (string)pointNode.Text.Clone();
							// Items whose name holds "overall" strip overall ranges; the rest
							// strip background ranges. "_all" in the name ignores the checkboxes,
							// and without it only checked nodes change.
							if (menuItemName.Contains("overall"))
							{
								if (!pointNode.Checked && !menuItemName.Contains("_all"))
								{
									continue;
								}
								// A range after ", " is cut from the comma to the end of the text.
								// Any range written after it is lost as well.
								if (pointNode.Text.Contains(", overall:"))
								{
									pointNode.Text = pointNode.Text.Remove(pointNode.Text.IndexOf(", overall:"));
								}
								if (pointNode.Text.Contains(" overall:"))
								{
									if (pointNode.Text.Contains(", "))
									{
										// A range written first is cut from its leading space
										// through the next comma. For "MW1
										// overall:1/1/2000-6/1/2005, background:X" it removes
										// indices 3 to 29 and leaves "MW1 background:X".
										pointNode.Text = pointNode.Text.Remove(pointNode.Text.IndexOf(" overall:"), pointNode.Text.IndexOf(", ") - pointNode.Text.IndexOf(" overall:") + 1);
									}
									else
									{
										pointNode.Text = pointNode.Text.Remove(pointNode.Text.IndexOf(" overall:"));
									}
								}
								// A node counts as modified only if its text actually changed.
								if (pointNode.Text == originalText)
								{
									continue;
								}
								modifiedCount++;
							}
							else
							{
								if (!pointNode.Checked && !menuItemName.Contains("_all"))
								{
									continue;
								}
								if (pointNode.Text.Contains(", background:"))
								{
									pointNode.Text = pointNode.Text.Remove(pointNode.Text.IndexOf(", background:"));
								}
								if (pointNode.Text.Contains(" background:"))
								{
									if (pointNode.Text.Contains(", "))
									{
										pointNode.Text = pointNode.Text.Remove(pointNode.Text.IndexOf(" background:"), pointNode.Text.IndexOf(", ") - pointNode.Text.IndexOf(" background:") + 1);
									}
									else
									{
										pointNode.Text = pointNode.Text.Remove(pointNode.Text.IndexOf(" background:"));
									}
								}
								if (pointNode.Text == originalText)
								{
									continue;
								}
								modifiedCount++;
							}
						}
					}
					this.treeviewGroup.EndUpdate();
					this.setLblStatus();
					// OK keeps the edits and flags them unsaved. Cancel falls through to the undo
					// path below.
					if (Util.request(string.Concat(modifiedCount.ToString(), " constituent/", Program.strMP.ToLower(), " pairs modified."), MessageBoxIcon.Asterisk, new string[] { "OK", "Cancel" }) == "OK")
					{
						this.btnSave.Enabled = true;
						return;
					}
					this.treeviewGroup.BeginUpdate();
					foreach (TreeNode groupNode in this.treeviewGroup.Nodes)
					{
						foreach (TreeNode pointNode in groupNode.Nodes)
						{
							// Each node is cut back to its first space-separated word, the point
							// name, before the snapshot taken above is read back in.
							pointNode.Text = pointNode.Text.Split(new char[] { ' ' })[0];
						}
					}
					this.readSavedDateRanges(DateRanges.strTempFileName);
					this.treeviewGroup.EndUpdate();
					this.setLblStatus();
					return;
				}
				else if (menuItemName.Contains("replace"))
				{
					// The command aborts unless the date-range file holds ranges of at least one
					// kind.
					if (!DateRanges.overallDateRangesExist(DateRanges.strDateRangesFileName) && !DateRanges.backgroundDateRangesExist(DateRanges.strDateRangesFileName))
					{
						Util.error("No Date Ranges exist.");
						return;
					}
					else
					{
						DateTime findDate = new DateTime();
						DateTime replaceDate = new DateTime();
						if (Util.request("You will be prompted to enter a date, and a second date to replace it with.", MessageBoxIcon.Asterisk, new string[] { "Continue", "Cancel" }) != "Continue")
						{
							return;
						}
						findDate = Util.askDate("Date to find (in checked nodes):", "");
						// askDate returning DateTime.MinValue is treated as the user backing out.
						if (findDate == DateTime.MinValue)
						{
							return;
						}
						replaceDate = Util.askDate(string.Concat("Date to replace ", findDate.ToShortDateString(), " with:"), "");
						if (replaceDate == DateTime.MinValue)
						{
							return;
						}
						modifiedCount = 0;
						this.treeviewGroup.BeginUpdate();
						foreach (TreeNode groupNode in this.treeviewGroup.Nodes)
						{
							foreach (TreeNode pointNode in groupNode.Nodes)
							{
								if (!pointNode.Checked)
								{
									continue;
								}
								// The digit look-arounds stop a match inside a longer date.
								// Finding 1/1/2000 does not hit "11/1/2000", because the "1" in
								// front of it is a digit.
								string findPattern = "(?<!\\d)" + Regex.Escape(findDate.ToShortDateString()) + "(?!\\d)";
								if (Regex.IsMatch(pointNode.Text, findPattern))
								{
									// This counts nodes that contain the date, not the number of
									// matches.
									modifiedCount++;
								}
								// The replacement text has "$" doubled because Regex.Replace
								// treats "$" as the start of a substitution.
								pointNode.Text = Regex.Replace(pointNode.Text, findPattern, replaceDate.ToShortDateString().Replace("$", "$$"));
							}
						}
						this.treeviewGroup.EndUpdate();
						if (modifiedCount == 0)
						{
							Util.request(string.Concat(findDate.ToShortDateString(), " was not found in checked nodes."));
							return;
						}
						else
						{
							this.btnSave.Enabled = true;
							Util.request(string.Concat(modifiedCount.ToString(), " constituent/", Program.strMP.ToLower(), " pairs modified."));
							return;
						}
					}
				}
				else if (menuItemName.Contains("trends"))
				{
					// Program.genericObject gathers the report text as "~"-separated entries. It
					// starts as null so the code can tell later whether any range was adjusted.
					Program.genericObject = null;
					Log.log("User chose Remove Trends...", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
					int checkedCount = 0;
					int backgroundCount = 0;
					int checkedBackgroundCount = 0;
					int overallCount = 0;
					int checkedOverallCount = 0;
					int rangeCount = 0;
					int checkedRangeCount = 0;
					int totalCount = 0;
					// This pass counts all point nodes, the nodes holding each range kind, and how
					// many of each are checked. The counts decide the prompt wording and which
					// nodes get processed.
					foreach (TreeNode groupNode in this.treeviewGroup.Nodes)
					{
						foreach (TreeNode pointNode in groupNode.Nodes)
						{
							totalCount++;
							if (pointNode.Text.Contains("background:"))
							{
								if (pointNode.Checked)
								{
									checkedBackgroundCount++;
								}
								backgroundCount++;
							}
							if (pointNode.Text.Contains("overall:"))
							{
								if (pointNode.Checked)
								{
									checkedOverallCount++;
								}
								overallCount++;
							}
							if (!pointNode.Checked)
							{
								continue;
							}
							checkedCount++;
						}
					}
					alpha = 0.05f;
					if (Program.optionsInUse.tr_cbxUseModifiedAlpha.Checked)
					{
						// The configured alpha is used only when its option is ticked. If the text
						// does not parse, 0.05 is kept.
						alpha = Util.safeFloatParse(Program.optionsInUse.tr_mtbxAlpha.Text, "alpha on Other tab of Configure Belrilin", alpha);
					}
					string trendMessage = string.Concat("  Each date range will be shortened until Mann-Kendall at the ", alpha.ToString(), " alpha level finds no significant trend in that constituent/", Program.strMP.ToLower(), ".");
					string scopeMessage = "";
					// When only background ranges exist, they are used; when only overall ranges
					// exist, those are used. When both exist, or neither does, the user is asked.
					if (backgroundCount <= 0 || overallCount != 0)
					{
						if (overallCount <= 0 || backgroundCount != 0)
						{
							rangePrefix = Util.request("Remove trends from:", MessageBoxIcon.Question, new string[] { "Background", "Overall", "Cancel" });
							if (rangePrefix == "Cancel" || rangePrefix == "")
							{
								return;
							}
							rangePrefix = string.Concat(rangePrefix.ToLower(), ":");
						}
						else
						{
							rangePrefix = "overall:";
						}
					}
					else
					{
						rangePrefix = "background:";
					}
					if (rangePrefix == "background:")
					{
						rangeCount = backgroundCount;
						checkedRangeCount = checkedBackgroundCount;
					}
					else
					{
						rangeCount = overallCount;
						checkedRangeCount = checkedOverallCount;
					}
					// With nothing checked, every node holding the chosen range kind is processed.
					// The message says "all nodes" only when every node holds one.
					if (checkedCount == 0)
					{
						if (rangeCount == totalCount)
						{
							scopeMessage = "This operation will apply to all nodes (alternately you can click Cancel and check specific nodes to process).";
						}
						if (rangeCount < totalCount)
						{
							scopeMessage = string.Concat("This operation will apply to ", rangeCount.ToString(), " nodes having assigned date ranges (alternately you can click Cancel and check specific nodes to process).");
						}
					}
					if (checkedRangeCount == totalCount)
					{
						scopeMessage = "This operation will apply to all nodes.";
					}
					if (scopeMessage == "")
					{
						scopeMessage = string.Concat("This operation will apply to the ", checkedRangeCount.ToString(), " nodes that are both checked and have assigned date ranges.");
					}
					string warning = "";
					// The slow-run warning appears when more than 10 nodes will be processed,
					// whether they are picked by checkbox or by default.
					if (checkedCount == 0 && rangeCount > 10 || checkedRangeCount > 10)
					{
						warning = string.Concat(Environment.NewLine, "WARNING: THIS COULD TAKE A WHILE.");
					}
					string adjustChoice = Util.request(string.Concat(scopeMessage, trendMessage, warning, Environment.NewLine, Environment.NewLine, "Belrilin can attempt to remove trends by increasing the Start Date or by decreasing the End Date:"), MessageBoxIcon.Asterisk, new string[] { "Start Date", "End Date", "Cancel" });
					if (adjustChoice != "Start Date" && adjustChoice != "End Date")
					{
						return;
					}
					Cursor.Current = Cursors.WaitCursor;
					// For each processed node, this loop points the main view at that single well
					// and its date range, reads the data, and trims one end of the range while a
					// trend remains.
					foreach (TreeNode constituentNode in this.treeviewGroup.Nodes)
					{
						// The constituent ID is looked up at most once per constituent, and only
						// when one of its nodes is processed. int.MinValue marks it as not yet
						// fetched.
						int constituentID = int.MinValue;
						foreach (TreeNode pointNode in constituentNode.Nodes)
						{
							if (!pointNode.Text.Contains(rangePrefix))
							{
								continue;
							}
							if (pointNode.Checked || checkedCount == 0)
							{
								Log.log(string.Concat("Processing ", constituentNode.Text, " ", pointNode.Text));
								if (constituentID == int.MinValue)
								{
									using (OleDbConnection oleDbConnection = new OleDbConnection(Program.dbConnectString))
									{
										oleDbConnection.Open();
										OleDbCommand oleDbCommand = oleDbConnection.CreateCommand();
										oleDbCommand.CommandText = "SELECT constituentID FROM constituent WHERE name = ?";
										// The constituent name is the group text before " (".
										oleDbCommand.Parameters.AddWithValue("@name", constituentNode.Text.Remove(constituentNode.Text.IndexOf(" (")));
										constituentID = (int)oleDbCommand.ExecuteScalar();
									}
								}
								for (int j = 0; j < constituentNode.Nodes.Count; j++)
								{
									// Only the well whose index matches this node's index under
									// its constituent is checked, so the view's well list must
									// keep the same order as the tree's children.
									Program.vwCurrentView.clbWells.SetItemChecked(j, j == pointNode.Index);
								}
								// The range is "start-end". The end part has its commas stripped
								// so it compares equal to the date list entries.
								string dateRange = DateRanges.extractDateRange(pointNode.Text, rangePrefix == "background:");
								string startDate = dateRange.Split(new char[] { '-' })[0];
								string endDate = dateRange.Split(new char[] { '-' })[1].Replace(",", "");
								Log.log(string.Concat("Using date range ", startDate, "-", endDate));
								bool inRange = false;
								// Dates are checked from the entry equal to startDate through the
								// entry equal to endDate, inclusive, in both date lists. For list
								// 1/1, 2/1, 3/1, 4/1 and range 2/1-3/1, only 2/1 and 3/1 end up
								// checked. If startDate is not in the list, nothing is checked.
								for (int k = 0; k < Program.vwCurrentView.clbDates.Items.Count; k++)
								{
									if (!inRange && Program.vwCurrentView.clbDates.Items[k].ToString() == startDate)
									{
										inRange = true;
									}
									Program.vwCurrentView.clbDates.SetItemChecked(k, inRange);
									Program.vwCurrentView.clbDates2.SetItemChecked(k, inRange);
									if (inRange && Program.vwCurrentView.clbDates.Items[k].ToString() == endDate)
									{
										inRange = false;
									}
								}
								Program.gValues = Program.readDataFile(constituentID);
								Program.gValues.logMe("raw data");
								// ARL substitution for non-detects and trace values runs only when
								// the data holds non-detects. Its settings are logged so the run
								// can be traced.
								if (Program.gValues.percentNDs(true, false) > 0)
								{
									if (Program.optionsInUse.ARLWindow.cbxUseND_DB_ARLs.Checked || !Program.optionsInUse.ARLWindow.rbtnNDNoReplacement.Checked)
									{
										Program.ARL_ND();
									}
									else
									{
										Log.log("No ARL for NDs");
									}
									if (Program.optionsInUse.ARLWindow.cbxUsePQL_DB_ARLs.Checked || !Program.optionsInUse.ARLWindow.rbtnTraceNoReplacement.Checked)
									{
										Program.ARL_Trace();
									}
									else
									{
										Log.log("No ARL for trace values");
									}
									if (Program.optionsInUse.ARLWindow.rbtnNDMDL.Checked)
									{
										Log.log("Non-detect substitution = RL (i.e. not RL/2)");
									}
									else if (Program.optionsInUse.ARLWindow.rbtnNDMDL2.Checked)
									{
										Log.log("Non-detect substitution = RL/2");
									}
									else
									{
										MonitoringPoint.SetupbUsingSimpleSubstitutionForIntrawell();
									}
									if (Program.optionsInUse.ARLWindow.rbtnTracePQL.Checked)
									{
										Log.log("<MDL+PQL PQL substitution = PQL");
									}
									else if (Program.optionsInUse.ARLWindow.rbtnTracePQL2.Checked)
									{
										Log.log("<MDL+PQL PQL substitution = PQL/2");
									}
									else
									{
										Log.log("<MDL+PQL PQL substitution = MDL+PQL/2");
									}
									if (Program.optionsInUse.ARLWindow.rbtnFlaggedTracePQL.Checked)
									{
										Log.log("Flagged trace PQL substitution = PQL");
									}
									else
									{
										Log.log("Flagged trace PQL substitution = PQL/2");
									}
								}
								if (Program.optionsInUse.cbxAutomaticallyProcessResamples.Checked)
								{
									Program.autoResampleHandling();
								}
								DataStore values = Program.gValues;
								// A node whose read yields no values is skipped without changes.
								if (values.Count == 0)
								{
									continue;
								}
								if (adjustChoice == "Start Date")
								{
									DateTime originalStart = values[0].date;
									// While the test still finds a trend, the earliest value is
									// dropped. The node's start date moves to the next value's
									// date, so the tree text always matches the data now being
									// tested.
									while (Stats.trend(values, alpha))
									{
										Log.log(string.Concat(new object[] { "trend: dropping ", values[0], ", new start date is ", values[1].date.ToString() }));
										pointNode.Text = pointNode.Text.Replace(string.Concat(rangePrefix, DateRanges.extractDateRange(pointNode.Text, (rangePrefix == "background:")).Split(new char[] { '-' })[0]), string.Concat(rangePrefix, values[1].date.ToShortDateString()));
										values.RemoveAt(0);
									}
									// An unchanged start date adds nothing to the report.
									if (values[0].date == originalStart)
									{
										continue;
									}
									if (Program.genericObject == null)
									{
										Program.genericObject = "";
									}
									// Each entry records the constituent (shortened to 50
									// characters), the point, and the old and new start dates.
									string summary = string.Concat(new object[] { Program.genericObject, "~", Util.shorten(constituentNode.Text, 50), " ", values[0].MP.strNameNoGradient, " from ", originalStart.ToShortDateString(), " to ", values[0].date.ToShortDateString() });
									Program.genericObject = summary;
								}
								else
								{
									DateTime originalEnd = values[values.Count - 1].date;
									// This is the end-date version: the latest value is dropped,
									// and the range keeps its start while its end moves to the
									// previous value's date.
									while (Stats.trend(values, alpha))
									{
										Log.log(string.Concat(new object[] { "trend: dropping ", values[values.Count - 1], ", new end date is ", values[values.Count - 2].date.ToString() }));
										pointNode.Text = pointNode.Text.Replace(string.Concat(rangePrefix, DateRanges.extractDateRange(pointNode.Text, (rangePrefix == "background:"))), string.Concat(new object[] { rangePrefix, DateRanges.extractDateRange(pointNode.Text, (rangePrefix == "background:")).Split(new char[] { '-' })[0], "-", values[values.Count - 2].date.ToShortDateString() }));
										values.RemoveAt(values.Count - 1);
									}
									if (values[values.Count - 1].date == originalEnd)
									{
										continue;
									}
									if (Program.genericObject == null)
									{
										Program.genericObject = "";
									}
									// This entry gives the old and new end dates for the point.
									string summary = string.Concat(new object[] { Program.genericObject, "~", Util.shorten(constituentNode.Text, 50), " ", values[0].MP.strNameNoGradient, " from ", originalEnd.ToShortDateString(), " to ", values[values.Count - 1].date.ToShortDateString() });
									Program.genericObject = summary;
								}
							}
						}
					}
					this.btnSave.Enabled = true;
					// These globals set up the plain-text report that the print preview below
					// renders from Program.genericObject.
					Program.header = "Trends Removed";
					Program.currentConstituent = View.multConsts;
					Program.menuItemNameLowerCase = "";
					if (Program.genericObject == null)
					{
						Program.genericObject = "No date ranges were adjusted.";
					}
					else
					{
						if (adjustChoice == "Start Date")
						{
							Program.genericObject = string.Concat("The following start dates were adjusted to remove trends:~", Program.genericObject);
						}
						else
						{
							Program.genericObject = string.Concat("The following end dates were adjusted to remove trends:~", Program.genericObject);
						}
						this.btnSave.Enabled = true;
					}
					Output output = new Output();
					Util.getCoolPrintPreviewDialog("Belrilin Print Preview", new PrintPageEventHandler(output.printPlainTextReportEventHandler), false, true, false, false).ShowDialog();
					// The main view is rebuilt because the loop above overwrote its well and date
					// checkboxes.
					Program.vwCurrentView.initializeView();
					return;
				}
				Cursor.Current = Cursors.WaitCursor;
				// Each checked node that has an overall range gets it as its background range. The
				// background range is added when missing and replaced when present.
				if (menuItemName.Contains("backgroundeqoverall"))
				{
					if (!DateRanges.overallDateRangesExist(DateRanges.strDateRangesFileName))
					{
						Util.error("No Overall Date Ranges exist.");
						return;
					}
					else
					{
						this.treeviewGroup.BeginUpdate();
						foreach (TreeNode groupNode in this.treeviewGroup.Nodes)
						{
							foreach (TreeNode pointNode in groupNode.Nodes)
							{
								if (!pointNode.Checked)
								{
									continue;
								}
								string backgroundRange = DateRanges.extractDateRange(pointNode.Text, true);
								string overallRange = DateRanges.extractDateRange(pointNode.Text, false);
								if (overallRange == "")
								{
									continue;
								}
								if (backgroundRange == "")
								{
									pointNode.Text = string.Concat(pointNode.Text, ", background:", overallRange);
								}
								else
								{
									pointNode.Text = pointNode.Text.Replace(string.Concat("background:", backgroundRange), string.Concat("background:", overallRange));
								}
							}
						}
						this.treeviewGroup.EndUpdate();
					}
				}
				else if (!DateRanges.backgroundDateRangesExist(DateRanges.strDateRangesFileName))
				{
					Util.error("No Background Date Ranges exist.");
					return;
				}
				else
				{
					this.treeviewGroup.BeginUpdate();
					foreach (TreeNode groupNode in this.treeviewGroup.Nodes)
					{
						foreach (TreeNode pointNode in groupNode.Nodes)
						{
							if (!pointNode.Checked)
							{
								continue;
							}
							string backgroundRange = DateRanges.extractDateRange(pointNode.Text, true);
							string overallRange = DateRanges.extractDateRange(pointNode.Text, false);
							if (backgroundRange == "")
							{
								continue;
							}
							if (overallRange == "")
							{
								pointNode.Text = string.Concat(pointNode.Text, ", overall:", backgroundRange);
							}
							else
							{
								pointNode.Text = pointNode.Text.Replace(string.Concat("overall:", overallRange), string.Concat("overall:", backgroundRange));
							}
						}
					}
					this.treeviewGroup.EndUpdate();
				}
				// The copy branches end here, so both mark the tree unsaved and refresh the status
				// label.
				this.btnSave.Enabled = true;
				this.setLblStatus();
			}
		}

		/// <summary>
		/// This returns the "start-end" text after "background:" when p is true, or after
		/// "overall:" when p is false, and "" if the tag is absent. The text from the tag onward
		/// has every comma removed and is cut at its first space, then the tag's length (11 or 8)
		/// is dropped. For "MW1 overall:1/1/2000-6/1/2005, background:X" with p false, the result
		/// is "1/1/2000-6/1/2005".
		/// </summary>
		internal static string extractDateRange(string strLineFromFile, bool p)
		{
			if (!p)
			{
				if (!strLineFromFile.Contains("overall:"))
				{
					return "";
				}
				strLineFromFile = strLineFromFile.Substring(strLineFromFile.IndexOf("overall:"));
				strLineFromFile = strLineFromFile.Replace(",", "");
				if (!strLineFromFile.Contains(" "))
				{
					return strLineFromFile.Substring(8);
				}
				return strLineFromFile.Split(new char[] { ' ' })[0].Substring(8);
			}
			else
			{
				if (!strLineFromFile.Contains("background:"))
				{
					return "";
				}
				strLineFromFile = strLineFromFile.Substring(strLineFromFile.IndexOf("background:"));
				strLineFromFile = strLineFromFile.Replace(",", "");
				if (!strLineFromFile.Contains(" "))
				{
					return strLineFromFile.Substring(11);
				}
				return strLineFromFile.Split(new char[] { ' ' })[0].Substring(11);
			}
		}

		private void btnSaveAs_Click(object sender, EventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog()
			{
				AddExtension = false,
				CheckPathExists = true,
				DefaultExt = ".ssd",
				Filter = "Belrilin Saved Date Range Files (*.ssd)|*.ssd",
				FileName = "My Date Ranges.ssd",
				OverwritePrompt = true,
				RestoreDirectory = true,
				Title = "Filename for Saved Date Ranges:",
				ValidateNames = true
			};
			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			StreamWriter streamWriter = null;
			try
			{
				streamWriter = new StreamWriter(saveFileDialog.FileName);
				// Group lines are written as they are, and each point line gets one leading space,
				// which tells the two levels apart in the file.
				foreach (TreeNode groupNode in this.treeviewGroup.Nodes)
				{
					streamWriter.WriteLine(groupNode.Text);
					foreach (TreeNode pointNode in groupNode.Nodes)
					{
						streamWriter.WriteLine(string.Concat(" ", pointNode.Text));
					}
				}
			}
			catch (Exception exception)
			{
				// A write error is reported to the user, and the finally block still closes the
				// file.
				Util.errorWithEmailOption(exception.Message);
			}
			finally
			{
				if (streamWriter != null)
				{
					streamWriter.Close();
				}
			}
		}

		private void btnLoadSaved_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog()
			{
				CheckFileExists = true,
				Filter = "Belrilin Saved Date Range Files (*.ssd)|*.ssd",
				DefaultExt = ".ssd",
				AddExtension = true,
				Title = "Specify Date Range File:",
				ValidateNames = true
			};
			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// Loaded ranges replace the tree's contents, and Save is enabled so they can be
			// written out.
			this.readSavedDateRanges(openFileDialog.FileName);
			this.btnSave.Enabled = true;
			this.setLblStatus();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// A disabled Save button means no unsaved changes, which is the state mnuOther_Click
			// checks.
			this.save();
			this.btnSave.Enabled = false;
		}

		protected override void Dispose(bool disposing)
		{
			// The designer's components container is disposed only on an explicit Dispose and only
			// when it exists.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
