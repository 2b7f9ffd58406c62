/*
 * Checks or unchecks constituent/well pairs in the grouping tree, where top-level nodes are
 * constituents and their children are wells. selectByPair picks its rule from substrings of the
 * lowercased menu item name: data within a window around a date, the selection stored in another
 * saved View, significance in a summary table, or the percentage of detects or nondetects against
 * a cutoff. The date and percentage rules count rows with parameterized OleDb queries whose
 * parameters setPairParameters binds. For the custom rule, the matched pairs are gathered in
 * Program.genericObject and shown as a printable report. mnuTreeViewWell_Click sets the check
 * state of a run of sibling wells.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Belrilin
{
	public partial class View : Form
	{
		/// <summary>
		/// bSelect is the check state to apply. The date-window and percentage rules skip pairs
		/// already in that state. Checking a well also checks its constituent, while unchecking a
		/// well leaves its constituent as it is.
		/// </summary>
		private void selectByPair(string menuChoice, string DateSQL, bool bSelect, float Cutoff)
		{
			if (menuChoice.StartsWith("custom"))
			{
				// The custom rule builds its report text from scratch in Program.genericObject, so
				// any earlier contents are dropped here.
				Program.genericObject = "";
				Log.log("Constituent/well pairs deselected due to 100% nondetects:", Log.LogPriority.d_alsoBatchLog);
			}
			// left holds the constituent whose heading was last written to the report, and text
			// holds the comma-led list of its wells not yet written.
			string left = "";
			string text = "";
			SummaryTable st = null;
			string text2;
			if (menuChoice.Contains("dataondate"))
			{
				int num = 0;
				// The date prompt is prefilled with the text of the last entry in the date list.
				string text3 = clbDates.Items[clbDates.Items.Count - 1].ToString();
				DateTime dateTime = default(DateTime);
				TimeSpan timeSpan = default(TimeSpan);
				GetUserString getUserString = new GetUserString("Please enter a date.  You will then have the option to specify a range around this date.", "OK", "Cancel", "", text3);
				getUserString.bCheckForLegalFileName = false;
				getUserString.ShowDialog();
				text2 = getUserString.UserString;
				// Each exit from this date branch ends the tree update and clears the wait cursor,
				// whether the user cancels, the input is invalid or the search finishes.
				if (getUserString.DialogResult == DialogResult.Cancel || text2 == "Cancel" || text2 == "")
				{
					treeviewGroup.EndUpdate();
					treeviewGroup.UseWaitCursor = false;
				}
				else if (!DateTime.TryParse(text2, out dateTime))
				{
					Util.error("Invalid");
					treeviewGroup.EndUpdate();
					treeviewGroup.UseWaitCursor = false;
				}
				else
				{
					GetUserString getUserString2 = new GetUserString("Enter the number of days before AND after " + dateTime.ToShortDateString() + " to include in this sampling event.", "OK", "Cancel", "", "0");
					getUserString2.bCheckForLegalFileName = false;
					getUserString2.ShowDialog();
					text2 = getUserString2.UserString;
					if (getUserString2.DialogResult == DialogResult.Cancel)
					{
						treeviewGroup.EndUpdate();
						treeviewGroup.UseWaitCursor = false;
					}
					else
					{
						// Any fractional part is cut off before parsing, so "2.7" becomes "2", and
						// an empty answer means zero days.
						if (text2.Contains("."))
						{
							text2 = text2.Split('.')[0];
						}
						if (text2 == "")
						{
							text2 = "0";
						}
						if (!int.TryParse(text2, out num))
						{
							Util.error("Invalid");
							treeviewGroup.EndUpdate();
							treeviewGroup.UseWaitCursor = false;
						}
						else if (!TimeSpan.TryParse(text2, out timeSpan))
						{
							Util.error("Invalid");
							treeviewGroup.EndUpdate();
							treeviewGroup.UseWaitCursor = false;
						}
						else if (num < 0 || num > 365)
						{
							Util.error("Must be between 0 and 365.");
							treeviewGroup.EndUpdate();
							treeviewGroup.UseWaitCursor = false;
						}
						else
						{
							Cursor.Current = Cursors.WaitCursor;
							foreach (TreeNode node in treeviewGroup.Nodes)
							{
								foreach (TreeNode node2 in node.Nodes)
								{
									// Pairs already in the target state are skipped, so no query
									// is run for them.
									if (bSelect == node2.Checked)
									{
										continue;
									}
									using (OleDbConnection oleDbConnection = new OleDbConnection(Program.dbConnectString))
									{
										oleDbConnection.Open();
										OleDbCommand oleDbCommand = oleDbConnection.CreateCommand();
										oleDbCommand.CommandText = "SELECT COUNT(*) FROM data, constituent, monitoringPoint WHERE monitoringPoint.monitoringPointID = data.monitoringPointID AND constituent.constituentid = data.constituentid AND constituent.name = ? AND monitoringpoint.name = ? AND data.sampleDate >= ? AND data.sampleDate <= ?";
										// The constituent name is the node text before any "(",
										// trimmed. The two dates fill the last two placeholders in
										// order.
										setPairParameters(oleDbCommand, node.Text.Split('(')[0].Trim(), node2.Text, new List<object>
										{
											(dateTime - timeSpan).Date,
											(dateTime + timeSpan).Date
										});
										if ((int)oleDbCommand.ExecuteScalar() < 1)
										{
											// "hasnodata" marks pairs with no rows in the window,
											// and "hasdata" marks pairs with at least one row.
											// These two substrings do not overlap.
											if (menuChoice.Contains("hasnodata"))
											{
												node2.Checked = bSelect;
												if (bSelect)
												{
													node.Checked = true;
												}
											}
										}
										else if (menuChoice.Contains("hasdata"))
										{
											node2.Checked = bSelect;
											if (bSelect)
											{
												node.Checked = true;
											}
										}
										oleDbConnection.Close();
									}
								}
							}
							treeviewGroup.EndUpdate();
							treeviewGroup.UseWaitCursor = false;
						}
					}
				}
			}
			else if (menuChoice.Contains("inview"))
			{
				// The View's name as saved is the clicked item's text (menuChoice is its lowercased name).
				string text4 = findItems(treeViewMenuStrip.Items, menuChoice, true)[0].Text;
				// Saved selections live in a .vi5 file named after the clicked View, inside the
				// folder for the current data file.
				text4 = Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\" + text4 + ".vi5";
				// If the View file is not newer than major.m~, it may predate added wells or
				// constituents. The user must then choose Continue or the method returns with
				// nothing changed. A missing file has a very early write time, so it also triggers
				// this prompt.
				if (File.GetLastWriteTime(text4) <= File.GetLastWriteTime(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\major.m~") && Util.request("The target View is not current.  It is recommended that you click Cancel, open that View, and then return to this View and complete this operation. Click Continue only if you are certain that wells/constituents have not been added since the target View was saved.", MessageBoxIcon.Asterisk, "Cancel", "Continue") != "Continue")
				{
					return;
				}
				bool flag = false;
				bool flag2 = false;
				if (File.Exists(text4))
				{
					// The file is read one character per node in tree order: one for each
					// constituent, followed by one for each of its wells.
					StreamReader streamReader = new StreamReader(text4);
					for (int i = 0; i < treeviewGroup.Nodes.Count; i++)
					{
						// 49 is the character '1', meaning the node was checked in that View. At
						// end of file Read returns -1, so any extra nodes in the tree count as
						// unchecked.
						if (streamReader.Read() == 49)
						{
							if (menuChoice.Contains("isselected"))
							{
								treeviewGroup.Nodes[i].Checked = bSelect;
							}
						}
						else if (menuChoice.Contains("isnotselected"))
						{
							treeviewGroup.Nodes[i].Checked = bSelect;
						}
						for (int j = 0; j < treeviewGroup.Nodes[i].Nodes.Count; j++)
						{
							if (streamReader.Read() == 49)
							{
								if (menuChoice.Contains("isselected"))
								{
									treeviewGroup.Nodes[i].Nodes[j].Checked = bSelect;
								}
							}
							else if (menuChoice.Contains("isnotselected"))
							{
								treeviewGroup.Nodes[i].Nodes[j].Checked = bSelect;
							}
							// A checked constituent that has an unchecked well is expanded so the
							// partial selection can be seen.
							if (treeviewGroup.Nodes[i].Checked && !treeviewGroup.Nodes[i].Nodes[j].Checked)
							{
								treeviewGroup.Nodes[i].Expand();
							}
							// When checking pairs that were unchecked in the other View, each
							// checked well also checks its constituent.
							if (menuChoice.Contains("isnotselected") && bSelect && treeviewGroup.Nodes[i].Nodes[j].Checked)
							{
								treeviewGroup.Nodes[i].Checked = true;
							}
						}
						// Only checked constituents with no checked wells go on to the prompt
						// below.
						if (!treeviewGroup.Nodes[i].Checked)
						{
							continue;
						}
						bool flag3 = false;
						{
							foreach (TreeNode node3 in treeviewGroup.Nodes[i].Nodes)
							{
								if (node3.Checked)
								{
									flag3 = true;
								}
							}
							if (flag3)
							{
								continue;
							}
							// flag2 limits the question to the first such constituent. The answer,
							// kept in flag, then applies to every later one.
							if (!flag2)
							{
								flag2 = true;
								string strMsg = Util.request("This operation will result in at least one constituent node checked with no " + Program.strMP.ToLower() + "s checked.  In such cases, the program can set all " + Program.strMP.ToLower() + "s to checked if desired.", MessageBoxIcon.Question, "Set Checked", "Leave Unchecked", "Cancel");
								// Cancelling closes the reader and restores the tree saved before
								// the operation, undoing the changes made so far.
								if (strMsg == "" || strMsg == "Cancel")
								{
									treeviewGroup.EndUpdate();
									treeviewGroup.UseWaitCursor = false;
									streamReader.Close();
									restoreTempView();
									return;
								}
								if (strMsg == "Set Checked")
								{
									flag = true;
								}
							}
						}
						if (!flag)
						{
							continue;
						}
						foreach (TreeNode node4 in treeviewGroup.Nodes[i].Nodes)
						{
							node4.Checked = true;
						}
					}
					streamReader.Close();
				}
				else
				{
					Util.errorWithEmailOption("No stored selections for multiple constituents exists for this View.");
				}
				treeviewGroup.UseWaitCursor = false;
			}
			else
			{
				if (menuChoice.Contains("summarytable"))
				{
					// The report type is the first enumeration member whose lowercased name
					// appears in the menu choice.
					SummaryTable.reportType[] values = (SummaryTable.reportType[])Enum.GetValues(typeof(SummaryTable.reportType));
					for (int k = 0; k < values.Length; k++)
					{
						SummaryTable.reportType tmp = values[k];
						if (menuChoice.Contains(tmp.ToString().ToLower()))
						{
							st = new SummaryTable(tmp, suppressErrors: false, bRunnerModeOrNotVisible: true);
							break;
						}
					}
				}
				// text2 now holds the answer to the date-scope question; null means the question
				// has not been asked yet, so it is asked at most once per run.
				text2 = null;
				using (OleDbConnection searchC = new OleDbConnection(Program.dbConnectString))
				{
					searchC.Open();
					OleDbCommand oleDbCommand3 = searchC.CreateCommand();
					// Outside the most-recent rules, DateSQL (an excluded most recent event) narrows the percentages.
					string percentDateSQL = menuChoice.Contains("mostrecent") ? "" : DateSQL;
					foreach (TreeNode node5 in treeviewGroup.Nodes)
					{
						foreach (TreeNode node6 in node5.Nodes)
						{
							if (bSelect == node6.Checked)
							{
								continue;
							}
							if (menuChoice.Contains("summarytable"))
							{
								// Summary-table rules decide each pair from the table alone, with
								// no query.
								if (menuChoice.Contains("issignificant"))
								{
									if (st.paramWellSignificant(node5.Text, node6.Text))
									{
										node6.Checked = bSelect;
										if (bSelect)
										{
											node5.Checked = true;
										}
									}
								}
								else if (st.paramWellNotSignificant(node5.Text, node6.Text))
								{
									node6.Checked = bSelect;
									if (bSelect)
									{
										node5.Checked = true;
									}
								}
								continue;
							}
							string text5 = "";
							List<object> filterValues = new List<object>();
							// Each excluded flag character adds one clause and one "%c%" pattern.
							// For example, "AB" excludes rows whose userFlags contain A or B.
							if (Program.optionsInUse.tbxExcludeFlags.Text != "")
							{
								string text6 = Program.optionsInUse.tbxExcludeFlags.Text.ToUpper();
								for (int l = 0; l < text6.Length; l++)
								{
									char c = text6[l];
									text5 += " AND NOT userFlags LIKE ?";
									filterValues.Add("%" + c + "%");
								}
							}
							// A leading minus sign turns off flag exclusion for this operation.
							if (Program.optionsInUse.tbxExcludeFlags.Text.StartsWith("-"))
							{
								Log.log("Note that the minus sign in the Exclude data flags field is not implemented here: Exclude flags will be ignored.", Log.LogPriority.f_alsoBatchLogOrDialog);
								text5 = "";
								filterValues.Clear();
							}
							// The scope question is only asked when some, but not all, dates are
							// checked, and never for the most-recent rules.
							if (clbDates.CheckedItems.Count != clbDates.Items.Count && clbDates.CheckedItems.Count > 0 && !menuChoice.Contains("mostrecent"))
							{
								if (text2 == null)
								{
									text2 = Util.request("Because not all dates are selected, you have the option of applying this operation just to those dates selected, or to all dates.", MessageBoxIcon.Question, "All", "Selected", "Cancel");
									treeviewGroup.UseWaitCursor = true;
									Cursor.Current = Cursors.WaitCursor;
								}
								if (text2 == "Cancel" || text2 == "")
								{
									treeviewGroup.EndUpdate();
									treeviewGroup.UseWaitCursor = false;
									restoreTempView();
									return;
								}
								if (text2 == "Selected")
								{
									string text7 = "";
									string text8 = "";
									List<object> selectedDates = new List<object>();
									List<object> unselectedDates = new List<object>();
									text7 = " AND sampledate IN (";
									foreach (string checkedItem in clbDates.CheckedItems)
									{
										text7 += "?,";
										// Each date is parsed from the item text before its first
										// space.
										selectedDates.Add(DateTime.Parse(checkedItem.Split(' ')[0]));
									}
									text8 = " AND sampledate NOT IN (";
									for (int m = 0; m < clbDates.Items.Count; m++)
									{
										if (!clbDates.GetItemChecked(m))
										{
											text8 += "?,";
											unselectedDates.Add(DateTime.Parse(((string)clbDates.Items[m]).Split(' ')[0]));
										}
									}
									// The shorter parameter list is used. With 10 dates and 3
									// checked, IN lists 3 values; with 8 checked, NOT IN lists the
									// 2 unchecked ones.
									if (unselectedDates.Count >= selectedDates.Count)
									{
										text5 += text7;
										filterValues.AddRange(selectedDates);
									}
									else
									{
										text5 += text8;
										filterValues.AddRange(unselectedDates);
									}
									// This drops the trailing comma from the placeholder list
									// before the parenthesis is closed.
									text5 = text5.Remove(text5.Length - 1);
									text5 += ") ";
								}
							}
							string constituentName = node5.Text.Split('(')[0].Trim();
							oleDbCommand3.CommandText = "SELECT COUNT(*) FROM data, constituent, monitoringPoint WHERE monitoringPoint.monitoringPointID = data.monitoringPointID AND constituent.constituentid = data.constituentid AND constituent.name = ? AND monitoringPoint.name = ?" + percentDateSQL + text5;
							setPairParameters(oleDbCommand3, constituentName, node6.Text, filterValues);
							int num2 = (int)oleDbCommand3.ExecuteScalar();
							// Pairs with no rows are skipped, so the division below never has a
							// zero count.
							if (num2 < 1)
							{
								continue;
							}
							// systemFlags = 0 counts detects, and any other value counts
							// nondetects.
							oleDbCommand3.CommandText = "SELECT COUNT(*) FROM data, constituent, monitoringPoint WHERE monitoringPoint.monitoringPointID = data.monitoringPointID AND constituent.constituentid = data.constituentid AND constituent.name = ? AND monitoringPoint.name = ?" + percentDateSQL + text5;
							if (menuChoice.Contains("isdetect"))
							{
								oleDbCommand3.CommandText += " AND data.systemFlags = 0";
							}
							else
							{
								oleDbCommand3.CommandText += " AND data.systemFlags <> 0";
							}
							setPairParameters(oleDbCommand3, constituentName, node6.Text, filterValues);
							int num3 = (int)oleDbCommand3.ExecuteScalar();
							// For example, 2 matching rows out of 8 gives 25.
							float num4 = (float)(100 * num3) / (float)num2;
							// num5 counts matching rows inside the DateSQL window. The pair then
							// still goes through the cutoff comparison below.
							if (menuChoice.Contains("mostrecent"))
							{
								oleDbCommand3.CommandText = "SELECT COUNT(*) FROM data, constituent, monitoringPoint WHERE monitoringPoint.monitoringPointID = data.monitoringPointID AND constituent.constituentid = data.constituentid AND constituent.name = ? AND monitoringPoint.name = ?" + DateSQL + text5;
								if (menuChoice.Contains("isdetect"))
								{
									oleDbCommand3.CommandText += " AND data.systemFlags = 0";
								}
								else
								{
									oleDbCommand3.CommandText += " AND data.systemFlags <> 0";
								}
								setPairParameters(oleDbCommand3, constituentName, node6.Text, filterValues);
								int num5 = (int)oleDbCommand3.ExecuteScalar();
								if (menuChoice.Contains("notpreviously"))
								{
									// num3 == num5 means every matching row falls inside the
									// window, so none occurred before it.
									if (num5 > 0 && num3 == num5)
									{
										node6.Checked = bSelect;
										if (bSelect)
										{
											node5.Checked = true;
										}
									}
								}
								else if (num5 > 0)
								{
									node6.Checked = bSelect;
									if (bSelect)
									{
										node5.Checked = true;
									}
								}
							}
							if (menuChoice.Contains("greaterthan"))
							{
								if (!(num4 > Cutoff))
								{
									continue;
								}
								// The report lists pairs that are checked and pass the cutoff, and
								// the check is made before this pair's state is changed. Each new
								// constituent writes "~~name", and the wells gathered for the
								// previous one are flushed as "~well, well", with Substring(2)
								// dropping the leading ", ".
								if (menuChoice.StartsWith("custom") && node5.Checked && node6.Checked)
								{
									if (left != node5.Text)
									{
										if (text != "")
										{
											Program.genericObject += "~" + text.Substring(2);
										}
										Program.genericObject += "~~" + node5.Text;
										left = node5.Text;
										text = "";
									}
									text = text + ", " + node6.Text;
								}
								node6.Checked = bSelect;
								if (bSelect)
								{
									node5.Checked = true;
								}
							}
							else if (num4 < Cutoff)
							{
								// The "less than" rules match only below the cutoff, so a
								// percentage equal to the cutoff matches neither rule.
								node6.Checked = bSelect;
								if (bSelect)
								{
									node5.Checked = true;
								}
							}
						}
					}
					if (searchC.State == ConnectionState.Open)
					{
						searchC.Close();
					}
					// Only the custom rule goes on to build and show a report.
					if (!menuChoice.StartsWith("custom"))
					{
						return;
					}
					// This flushes the wells of the last constituent, which the loop leaves
					// pending.
					if (text != "")
					{
						Program.genericObject += "~" + text.Substring(2);
					}
					else
					{
						Program.genericObject += "~No constituent/well pairs were deselected due to 100% NDs.";
						// flag4 stays true only if every constituent and every well is checked.
						// Otherwise the report adds a hint about selecting all nodes.
						bool flag4 = true;
						foreach (TreeNode node7 in treeviewGroup.Nodes)
						{
							if (node7.Checked)
							{
								foreach (TreeNode node8 in node7.Nodes)
								{
									if (!node8.Checked)
									{
										flag4 = false;
										break;
									}
								}
							}
							else
							{
								flag4 = false;
							}
							if (!flag4)
							{
								break;
							}
						}
						if (!flag4)
						{
							Program.genericObject += " If this is not the expected result, try selecting all nodes before running this operation.";
						}
					}
					// The report reads Program.header, Program.menuItemNameLowerCase and
					// Program.genericObject when it is printed, so these must be set before the
					// window is shown.
					Output output = new Output();
					Program.header = "100% Non-Detects";
					Program.menuItemNameLowerCase = "deselect100ndswithreport";
					CoolPrintPreviewDialog currentOutputWindow = Util.getCoolPrintPreviewDialog("Belrilin Print Preview", output.printPlainTextReportEventHandler, false, false, false, false);
					Program.setCurrentOutputWindow(currentOutputWindow);
					currentOutputWindow.Show();
					treeviewGroup.UseWaitCursor = false;
				}
			}
		}

		/// <summary>
		/// OleDb parameters are positional, so they are added in the same order as the "?" marks:
		/// constituent, then well, then the extra values. Clearing first lets one command be reused
		/// with new text.
		/// </summary>
		private static void setPairParameters(OleDbCommand command, string constituentName, string wellName, List<object> extraValues)
		{
			command.Parameters.Clear();
			command.Parameters.AddWithValue("?", constituentName);
			command.Parameters.AddWithValue("?", wellName);
			foreach (object value in extraValues)
			{
				// DateTime values get an explicit Date type instead of the type AddWithValue would
				// infer.
				if (value is DateTime)
				{
					command.Parameters.Add("?", OleDbType.Date).Value = value;
				}
				else
				{
					command.Parameters.AddWithValue("?", value);
				}
			}
		}

		/// <summary>
		/// The current tree is saved before anything changes. The selected node must be a well,
		/// since its Parent supplies the sibling list.
		/// </summary>
		private void mnuTreeViewWell_Click(object sender, EventArgs e)
		{
			Log.log("menu tree view well click", Log.LogPriority.b_blankLineBefore);
			Cursor.Current = Cursors.WaitCursor;
			string text = ((ToolStripMenuItem)sender).Name.ToLower();
			saveTempView();
			// Names containing "deselect_" uncheck, and all others check.
			bool flag = !text.Contains("deselect_");
			int num = 0;
			int count = treeviewGroup.SelectedNode.Parent.Nodes.Count;
			// With six wells and the third one selected (index 2), "_above" sets indices 0 to 1
			// and "_below" sets 3 to 5. The selected well itself is not changed in either case.
			if (text.Contains("_above"))
			{
				count = treeviewGroup.SelectedNode.Index;
			}
			if (text.Contains("_below"))
			{
				num = treeviewGroup.SelectedNode.Index + 1;
			}
			for (int i = num; i < count; i++)
			{
				treeviewGroup.SelectedNode.Parent.Nodes[i].Checked = flag;
			}
		}
	}
}
