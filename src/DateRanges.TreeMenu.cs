/*
 * Handles the context menus and the background button for the constituent/well tree on the
 * DateRanges form. Each menu handler reads the lowercased Name of the clicked item and picks its
 * action only from substrings in it, such as "uncheck_", "_above", "_where_", "greaterthan" or
 * "mostrecent". The plain range, invert and VOC choices only flip Checked states. The criteria
 * choices count rows in the OleDb database, either per constituent or per constituent/well pair
 * through selectByPair, and set the nodes that pass. mnuTreeView_Click calls BeginUpdate before it
 * branches, and each of its exits ends the update and clears the wait cursor; cleanUpTreeView then
 * pushes parent states down to wells or pulls them up from wells. btnSetBackground_Click rewrites
 * the background date range text of checked wells, taking a temporary save first so the change can
 * be rolled back.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Drawing;

namespace Belrilin
{
    public partial class DateRanges : Form
    {
        /// <summary>
        /// Handles the constituent tree's context menu items. Every choice is matched with
        /// Contains, so the order of the tests below matters: a name reaches the range branch only
        /// after the expand, collapse, invert and this-constituent tests have all failed, and it
        /// reaches the criteria code only if it contains "_where_".
        /// </summary>
        private void mnuTreeView_Click(object sender, System.EventArgs e)
        {
            // Dispatch is driven by the item's Name, not its Text, and lowercasing it lets every
            // test below use lowercase substrings.
            string strMenuChoice = ((ToolStripMenuItem)sender).Name.ToLower();

            Log.log("menu item: " + strMenuChoice);

            string strSignificant = "";

            // A name ending in "_ca" presets the cutoff to "10". The "lessthan" branch then uses
            // that value instead of asking, while a "greaterthan" choice asks anyway and
            // overwrites it.
            if (strMenuChoice.EndsWith("_ca"))
                strSignificant = "10";
                
            btnSave.Enabled = true;  // enable the Save button (so user can save criteria in later)

            // BeginUpdate suspends redrawing while many nodes change. Each return path below pairs
            // it with EndUpdate, which any new exit must also do or the tree will not redraw.
            treeviewGroup.BeginUpdate();
            treeviewGroup.UseWaitCursor = true;

            if (strMenuChoice.Contains("expandall"))
            {
                treeviewGroup.ExpandAll();
                treeviewGroup.EndUpdate();
                treeviewGroup.UseWaitCursor = false;

                return;
            }

            else if (strMenuChoice.Contains("collapseall"))
            {
                treeviewGroup.CollapseAll();
                treeviewGroup.EndUpdate();
                treeviewGroup.UseWaitCursor = false;

                return;
            }

            else if (strMenuChoice.Contains("invert"))
            {
                treeviewGroup.UseWaitCursor = true;
                
                // Inverting acts on either the constituent level or the well level, never both,
                // and the "constituents" test is repeated for each top-level node.
                foreach (TreeNode nodeConstituent in treeviewGroup.Nodes)
                {
                    if (strMenuChoice.Contains("constituents"))
                        nodeConstituent.Checked = !nodeConstituent.Checked;
                    
                    else // must be wells
                        foreach (TreeNode nodeChild in nodeConstituent.Nodes)
                            nodeChild.Checked = !nodeChild.Checked;
                }

                enableSetButtonsIfAnyNodesChecked();

                // Parents are then rebuilt from their wells, so a constituent ends checked only if
                // at least one of its wells is checked.
                cleanUpTreeView(false);

                treeviewGroup.UseWaitCursor = false;
                treeviewGroup.EndUpdate();

                return;
            }

            bool bSelect = !strMenuChoice.Contains("uncheck_");  // if "uncheck" is not found, then this is a "Check" operation (not "Uncheck")

            if (strMenuChoice.Contains("allwellsforthisconstituent"))
            {
                treeviewGroup.UseWaitCursor = true;

                // SelectedNode.Index is used as an index into the root collection, so this branch
                // expects the selected node to be a constituent.
                foreach (TreeNode nodeWell in treeviewGroup.Nodes[treeviewGroup.SelectedNode.Index].Nodes)
                    nodeWell.Checked = bSelect;

                // Pulls the constituent's state up from the wells just set, so it is checked when
                // any of its wells is.
                cleanUpTreeView(false);
                
                treeviewGroup.EndUpdate();
                treeviewGroup.UseWaitCursor = false;
                
                enableSetButtonsIfAnyNodesChecked();

                return;
            }

            else if (!strMenuChoice.Contains("_where_")) // we are checking or unchecking an entire range
            {
                // The range is half-open, from iCountStart up to but not including iCountEnd. With
                // 5 constituents and the third one selected (Index 2), "_above" covers indices
                // 0–1, "_below" covers 3–4, and a name with neither covers all five; "_above" and
                // "_below" never change the selected node itself.
                int iCountStart = 0;
                int iCountEnd = treeviewGroup.Nodes.Count;

                if (strMenuChoice.Contains("_above"))
                    iCountEnd = treeviewGroup.SelectedNode.Index;

                if (strMenuChoice.Contains("_below"))
                    iCountStart = treeviewGroup.SelectedNode.Index + 1;

                for (int i = iCountStart; i < iCountEnd; i++)
                {
                    treeviewGroup.Nodes[i].Checked = bSelect;

                    if (strMenuChoice.Contains("_everything")) // select MP's (children) too
                        foreach (TreeNode nodeChild in treeviewGroup.Nodes[i].Nodes)
                            nodeChild.Checked = bSelect;
                }

                // Pushes parent states down across the whole tree, so every well, including wells
                // under constituents outside the range, ends up matching its constituent.
                cleanUpTreeView(true);

                treeviewGroup.EndUpdate();
                treeviewGroup.UseWaitCursor = false;
                
                enableSetButtonsIfAnyNodesChecked();

                return;
            }

			// at this point, we're dealing with checking/unchecking specific criteria 

            else if (strMenuChoice.Contains("voc"))
            {
                foreach (TreeNode nodeConstituent in treeviewGroup.Nodes)
                {
                    // The constituent name is the node text before the first '(' with spaces
                    // trimmed, e.g. "Name (units)" gives "Name". The same split is used wherever a
                    // constituent node is matched against the database.
                    if (Util.isVOC(nodeConstituent.Text.Split('(')[0].Trim()))
                    {
                        // Names containing "isvoc" act only on VOCs and "isnotvoc" acts only on
                        // the rest. "isnotvoc" does not contain "isvoc", so each choice changes
                        // one group and leaves the other as it was.
                        if (strMenuChoice.Contains("isvoc"))
                            nodeConstituent.Checked = bSelect;
                    }
                    else if (strMenuChoice.Contains("isnotvoc"))
                        nodeConstituent.Checked = bSelect;
                }

                cleanUpTreeView(true);

                treeviewGroup.EndUpdate();
                treeviewGroup.UseWaitCursor = false;

                enableSetButtonsIfAnyNodesChecked();

                return;
            }

            // These values gather the optional filters built below. fCutoffPercentage stays 0 when
            // the name has neither "greaterthan" nor "lessthan". A percentage cannot be below 0,
            // so the later "lessthan" test then never passes, and only the most-recent test
            // decides.
            string strLeachateFilterSQL = "";
            string strLeachateMPName = null;
            string strDateSQL = "";
            float fCutoffPercentage = 0;

            if (strMenuChoice.Contains("greaterthan"))
            {
                strSignificant = Util.ask("Greater than what percentage (0-100)?", "", true);

                // An empty answer counts as cancel and ends the update without changing any node.
                if (strSignificant == "")
                {
                    treeviewGroup.EndUpdate();
                    treeviewGroup.UseWaitCursor = false;

                    return;
                }

                // Text that is not a number is rejected.
                if (!float.TryParse(strSignificant, out fCutoffPercentage))
                {
                    Util.error("Invalid.");
                    treeviewGroup.EndUpdate();
                    treeviewGroup.UseWaitCursor = false;

                    return;
                }
            }

            if (strMenuChoice.Contains("lessthan"))
            {
                // For "_ca" items strSignificant is already "10", so no prompt is shown and the
                // cutoff parses to 10.
                if (strSignificant != "10")
                    strSignificant = Util.ask("Less than what percentage (0-100)?", "", true);

                if (strSignificant == "")
                {
                    treeviewGroup.EndUpdate();
                    treeviewGroup.UseWaitCursor = false;

                    return;
                }

                if (!float.TryParse(strSignificant, out fCutoffPercentage))
                {
                    Util.error("Invalid.");
                    treeviewGroup.EndUpdate();
                    treeviewGroup.UseWaitCursor = false;

                    return;
                }
            }

            // This check runs for every criteria choice, including those without a percentage,
            // where the cutoff is still 0 and passes. For example, 150 or -5 is rejected, while 0
            // and 100 are allowed.
            if (fCutoffPercentage > 100 || fCutoffPercentage < 0)
            {
                Util.error("Invalid.");
                treeviewGroup.EndUpdate();
                treeviewGroup.UseWaitCursor = false;

                return;  // Cancel
            }

            // tack on leachate criteria
            if (strMenuChoice.Contains("inleachate"))
            {
                string strLeachateMP = null;
                // The leachate point is looked up among the wells listed in the current view. This
                // first pass keeps the last item whose name starts with "leach"; with no break, a
                // later match replaces an earlier one.
                foreach (string strWell in Program.vwCurrentView.clbWells.Items)
                {
                    if (strWell.ToLower().StartsWith("leach"))
                        strLeachateMP = strWell;
                }

                if (strLeachateMP == null)
                {
                    // Only if the first pass finds nothing, a looser pass accepts names that start
                    // with "lch" or contain "leach" anywhere, again keeping the last match.
                    foreach (string strWell in Program.vwCurrentView.clbWells.Items)
                    {
                        if (strWell.ToLower().StartsWith("lch") || strWell.ToLower().Contains("leach"))
                            strLeachateMP = strWell;
                    }
                }

                if (strLeachateMP == null) // try asking user to select it
                    strLeachateMP = Util.getUserSpecifiedMP("Select Leachate " + Program.strMP);

                if (strLeachateMP == null)
                {
                    treeviewGroup.EndUpdate();
                    treeviewGroup.UseWaitCursor = false;

                    return;  // user Cancelled or no leachate MP's
                }

                // The point name is bound as a positional parameter. The loop below adds it after
                // the constituent parameter so it lines up with the second '?' in the query.
                strLeachateFilterSQL = " AND monitoringpoint.name = ?";
                // The list item text is cut at its first space to get the point's name, the same
                // rule applied to well node text elsewhere.
                strLeachateMPName = strLeachateMP.Split(' ')[0];
            }

            // tack on background criteria
            if (strMenuChoice.Contains("inbackground"))
            {
                // This test comes after "inleachate", so a name containing both ends up with the
                // upgradient filter and no point parameter. Clearing strLeachateMPName keeps the
                // number of parameters equal to the number of placeholders.
                strLeachateFilterSQL = " AND monitoringpoint.gradient = 'u'";
                strLeachateMPName = null;
            }
            
            // tack on most recent criteria
            if (strMenuChoice.Contains("mostrecent")) // mostrecent or excludemostrecent
            {
                int iRange = 0;
                // The last two entries in the date list are used as the most recent and second
                // most recent dates. This assumes the list is sorted in ascending order. With a
                // single date there is no second date to compare.
                if (Program.vwCurrentView.clbDates.Items.Count < 1)
                {
                    Util.error("No dates available.");
                    treeviewGroup.EndUpdate();
                    treeviewGroup.UseWaitCursor = false;

                    return;
                }

                // Date list items are parsed with DateTime.Parse under the current culture.
                DateTime dtMostRecentDate = DateTime.Parse(Program.vwCurrentView.clbDates.Items[Program.vwCurrentView.clbDates.Items.Count - 1].ToString());

                // The question is asked only when the two latest dates are fewer than 14 whole
                // days apart, e.g. 10 days. At 14 days or more, or with a single date, iRange
                // stays 0 and the window starts at the most recent date itself.
                if (Program.vwCurrentView.clbDates.Items.Count > 1 && (dtMostRecentDate - DateTime.Parse(Program.vwCurrentView.clbDates.Items[Program.vwCurrentView.clbDates.Items.Count - 2].ToString())).Days < 14)
                {
                    string strTest = Util.request("Multiple recent dates found.  Would you like to match only the most recent date (" + dtMostRecentDate.ToShortDateString() + ") or a range?",
                                            MessageBoxIcon.Question, new string[] { "Range", dtMostRecentDate.ToShortDateString(), "Cancel" });

                    // An empty answer is handled like Cancel. Choosing the date button leaves
                    // iRange at 0.
                    if (strTest == "Cancel" || strTest == "") {
                        treeviewGroup.EndUpdate();
                        treeviewGroup.UseWaitCursor = false;

                        return;
                    }

                    else if (strTest == "Range")
                    {
                        strTest = Util.ask("Enter the number of days preceeding " + dtMostRecentDate.ToShortDateString() + " to include in the most recent sample.", "0", true);

                        if (strTest == "") {
                            treeviewGroup.EndUpdate();
                            treeviewGroup.UseWaitCursor = false;

                            return;
                        }

                        // Decimal input is cut at the first '.', so "7.9" becomes 7, and ".5"
                        // becomes an empty string that the next step turns into 0.
                        if (strTest.Contains("."))
                            strTest = strTest.Split('.')[0];

                        if (strTest == "")
                            strTest = "0";

                        // Text that is still not a whole number, such as "abc", is rejected here.
                        if (!int.TryParse(strTest, out iRange)) {
                            Util.error("Invalid.");
                            treeviewGroup.EndUpdate();
                            treeviewGroup.UseWaitCursor = false;

                            return;
                        }

                        if (iRange < 0 || iRange > 99) {
                            Util.error("Must be between 0 and 99.");
                            treeviewGroup.EndUpdate();
                            treeviewGroup.UseWaitCursor = false;

                            return;
                        }
                    }
                }

                // With iRange 10, the cutoff moves 10 days before the latest date, so samples
                // spread over those days are treated as one sampling event.
                dtMostRecentDate = dtMostRecentDate.Subtract(new TimeSpan(iRange, 0, 0, 0));

                // The date is written as MM/dd/yyyy with the invariant culture and wrapped in '#'
                // as a date literal for the provider's SQL, so the text does not depend on
                // regional settings. "excludemostrecent" keeps rows before the cutoff; plain
                // "mostrecent" keeps rows on or after it.
                if (strMenuChoice.Contains("excludemostrecent")) // >= and < (most recent sampling event)
                    strDateSQL = strDateSQL + " AND data.sampleDate < #" + dtMostRecentDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "#";

                else // >= (most recent sampling event)
                    strDateSQL = strDateSQL + " AND data.sampleDate >= #" + dtMostRecentDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "#";
            }

            // OK, we're ready to perform the selects

            Cursor.Current = Cursors.WaitCursor;

            if (strMenuChoice.Contains("_pair_")) // do not include this check within the loop since pair operation is not based on constituents
            {
                treeviewGroup.UseWaitCursor = true;

                // Removing "excludemostrecent" also removes its "mostrecent" substring. This keeps
                // selectByPair from running the most-recent test; it applies strDateSQL to the
                // percentages instead.
                if (strMenuChoice.Contains("excludemostrecent"))  // shortcut to prevent double work in method to remove duplicate criteria
                    strMenuChoice = strMenuChoice.Replace("excludemostrecent", "");

                // selectByPair gets the possibly shortened name, so any "mostrecent" test there
                // applies only to the non-excluding form.
                selectByPair(strMenuChoice, strDateSQL, bSelect, fCutoffPercentage);
                
                // For "inview" the states read from the saved view are kept as read; other pair
                // choices pull each constituent's state up from its wells.
                if (!strMenuChoice.Contains("inview")) 
                    cleanUpTreeView(false);

                treeviewGroup.EndUpdate();
                treeviewGroup.UseWaitCursor = false;

                enableSetButtonsIfAnyNodesChecked();

                return;
            }

			// this for loop applies to constituents (only)

            foreach (TreeNode nodeConstituent in treeviewGroup.Nodes) // design choice here: consider "uncheck_" operations as starting with everything CHECKED (not unchecked)
            {
                // Only constituents whose state differs from the target are tested. A check pass
                // therefore skips constituents that are already checked, and an uncheck pass skips
                // those already unchecked.
                if (bSelect != nodeConstituent.Checked)
                {
                    // A new connection is opened for each tested constituent. The finally block
                    // disposes it even when the zero-count case continues to the next node.
                    OleDbConnection conn = new OleDbConnection(Program.dbConnectString);

                    try
                    {
                        conn.Open();

                        OleDbCommand cmd = conn.CreateCommand();
                        // OleDb binds parameters by position, not by name, so the order of
                        // AddWithValue calls must follow the order of '?' marks: the constituent
                        // first, then the optional leachate point.
                        cmd.Parameters.AddWithValue("@constituent", nodeConstituent.Text.Split('(')[0].Trim());
                        if (strLeachateMPName != null)
                            cmd.Parameters.AddWithValue("@mp", strLeachateMPName);
                        
                        cmd.CommandText = "SELECT COUNT(*) FROM data, constituent, monitoringPoint WHERE monitoringPoint.monitoringPointID = data.monitoringPointID "
                                            + "AND constituent.constituentid = data.constituentid "
                                            + "AND constituent.name = ?" + strLeachateFilterSQL;

                        // The total number of rows for this constituent under the same point
                        // filter is the denominator. A constituent with no rows is skipped and
                        // left unchanged.
                        int iCountOverall = (int)cmd.ExecuteScalar();

                        if (iCountOverall < 1)
                            continue;

                        cmd.CommandText = "SELECT COUNT(*) FROM data, constituent, monitoringPoint WHERE monitoringPoint.monitoringPointID = data.monitoringPointID "
                                            + "AND constituent.constituentid = data.constituentid "
                                            + "AND constituent.name = ?" + strLeachateFilterSQL;
                        
                        // Detections are rows with systemFlags 0; for the other choices, rows with
                        // systemFlags 1 are counted.
                        if (strMenuChoice.Contains("isdetect"))
                            cmd.CommandText += " AND data.systemFlags = 0";
                        else
                            cmd.CommandText += " AND data.systemFlags = 1";

                        int iCountDetects = (int)cmd.ExecuteScalar();

                        // Example: 3 detections among 12 rows give 25.0. The multiplication by
                        // 100.0 happens in double before the cast, so integer division cannot
                        // truncate the result.
                        float fTest = (float)((100.0 * iCountDetects) / iCountOverall);

                        if (strMenuChoice.Contains("mostrecent"))
                        {
                            // The most-recent count adds the date filter to the same query. In
                            // this count the non-detect case tests systemFlags >= 1.
                            cmd.CommandText = "SELECT COUNT(*) FROM data, constituent, monitoringPoint WHERE monitoringPoint.monitoringPointID = data.monitoringPointID "
                                + "AND constituent.constituentid = data.constituentid "
                                + "AND constituent.name = ?" + strLeachateFilterSQL + strDateSQL;
                            
                            if (strMenuChoice.Contains("isdetect"))
                                cmd.CommandText += " AND data.systemFlags = 0";
                            else
                                cmd.CommandText += " AND data.systemFlags >= 1";

                            int iCountMostRecent = (int)cmd.ExecuteScalar();

                            // "notpreviously" checks a constituent only when every counted row
                            // lies inside the recent window. For example, 2 detections overall and
                            // 2 in the window pass, while 3 overall and 2 in the window do not.
                            if (strMenuChoice.Contains("notpreviously"))
                            {
                                if (iCountMostRecent > 0 && iCountDetects == iCountMostRecent)
                                    nodeConstituent.Checked = bSelect;
                            }
                            else
                            {
                                if (iCountMostRecent > 0)
                                    nodeConstituent.Checked = bSelect;
                            }
                        }

                        // The percentage test runs after the most-recent test and can set the node
                        // on its own. Neither test ever puts a node back to the other state.
                        if (strMenuChoice.Contains("greaterthan"))
                        {
                            if (fTest > fCutoffPercentage)
                                nodeConstituent.Checked = bSelect;
                        }

                        else // must be lessthan
                        {
                            if (fTest < fCutoffPercentage)
                                nodeConstituent.Checked = bSelect;
                        }

                        // Runs after each tested constituent and pushes every constituent's state
                        // down to all of its wells across the tree.
                        cleanUpTreeView(true);
                    }
                    finally
                    {
                        conn.Dispose();
                    }
                }
            }

            // The final exit restores the cursor, ends the update and refreshes the Set buttons,
            // like the early returns above.
            treeviewGroup.UseWaitCursor = false;
            treeviewGroup.EndUpdate();
            enableSetButtonsIfAnyNodesChecked();
        }

        /// <summary>
        /// Keeps parent and child check states consistent. With bForceDown, every well copies its
        /// constituent's state. Otherwise each constituent is rebuilt from its wells: it is checked
        /// if at least one well is checked, so a constituent with no wells ends unchecked. The
        /// caller's wait-cursor state is saved and restored, and the Set buttons are refreshed at
        /// the end.
        /// </summary>
        private void cleanUpTreeView(bool bForceDown)
		{
            bool bWasWaiting = treeviewGroup.UseWaitCursor;
            treeviewGroup.UseWaitCursor = true;

			// make sure child nodes match parents
            foreach (TreeNode nodeConstituent in treeviewGroup.Nodes)
			{
				if (bForceDown)
				{
					foreach (TreeNode nodeChild in nodeConstituent.Nodes)
						nodeChild.Checked = nodeConstituent.Checked;
				}
				else // bForceUp
				{
					nodeConstituent.Checked = false;

					foreach (TreeNode nodeChild in nodeConstituent.Nodes)
						if (nodeChild.Checked)
							nodeConstituent.Checked = true;
				}
			}

            treeviewGroup.UseWaitCursor = bWasWaiting;
            enableSetButtonsIfAnyNodesChecked();
		}

        /// <summary>
        /// Applies the pair-level choices to constituent/well nodes. "dataondate" tests whether a
        /// pair has rows within a chosen window, "inview" copies check states from a saved view
        /// file, and anything else tests detection percentages, most-recent rules or summary-table
        /// significance. When checking, a constituent is checked along with any of its wells that
        /// pass. The caller calls EndUpdate after this returns.
        /// </summary>
        private void selectByPair(String strMenuChoice, String strDateSQL, bool bSelect, float fCutoffPercentage)
        {
            if (strMenuChoice.Contains("dataondate")) // data on specific date
            {
                int iRange = 0;
                
                // The last entry of the view's date list is offered as the default answer.
                string strTest = Program.vwCurrentView.clbDates.Items[Program.vwCurrentView.clbDates.Items.Count - 1].ToString();
                DateTime dateMostRecent = new DateTime(); //automatically initializes to the earliest DateTime instance.
                TimeSpan tsRange= new TimeSpan();
                GetUserString gus = new GetUserString("Please enter a date.  You will then have the option to specify a range around this date.", "OK", "Cancel", "", strTest);
                gus.bCheckForLegalFileName = false;

                gus.ShowDialog();
                strTest = gus.UserString;

                // Closing the dialog with Cancel, a returned "Cancel" or an empty answer all abort
                // without changing any node.
                if (gus.DialogResult == DialogResult.Cancel || strTest == "Cancel" || strTest == "")
                {
                    treeviewGroup.EndUpdate();
                    treeviewGroup.UseWaitCursor = false;

                    return;
                }
                
                else if (!DateTime.TryParse(strTest, out dateMostRecent)) 
                {
                    Util.error("Invalid");

                        treeviewGroup.EndUpdate();
                        treeviewGroup.UseWaitCursor = false;

                        return;
                }

                // The second answer is a half-width in days, applied on both sides of the chosen
                // date.
                gus = new GetUserString("Enter the number of days before AND after " + dateMostRecent.ToShortDateString() + " to include in this sampling event.", "OK", "Cancel", "", "0");
                gus.bCheckForLegalFileName = false;

                gus.ShowDialog();
                strTest = gus.UserString;

                if (gus.DialogResult == DialogResult.Cancel)
                {
                    treeviewGroup.EndUpdate();
                    treeviewGroup.UseWaitCursor = false;

                    return;
                }

                // Uses the same truncation as the most-recent prompt: "3.5" becomes 3 and an empty
                // answer becomes 0.
                if (strTest.Contains("."))
                    strTest = strTest.Split('.')[0];

                if (strTest == "")
                    strTest = "0";

                if (!int.TryParse(strTest, out iRange))
                {
                    Util.error("Invalid");

                    treeviewGroup.EndUpdate();
                    treeviewGroup.UseWaitCursor = false;

                    return;
                }

                // The same digits are parsed again as a TimeSpan. A bare integer such as "7"
                // parses as 7 days, so tsRange matches iRange.
                if (!TimeSpan.TryParse(strTest, out tsRange))
                {
                    Util.error("Invalid");

                    treeviewGroup.EndUpdate();
                    treeviewGroup.UseWaitCursor = false;

                    return;
                }

                if (iRange < 0 || iRange > 365)
                {
                    Util.error("Must be between 0 and 365.");
                    treeviewGroup.EndUpdate();
                    treeviewGroup.UseWaitCursor = false;

                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                foreach (TreeNode nodeConstituent in treeviewGroup.Nodes)
                {
                    foreach (TreeNode nodeWell in nodeConstituent.Nodes)
                    {
                        // Only wells whose state differs from the target are queried, which limits
                        // the queries to the nodes this call could change.
                        if (bSelect != nodeWell.Checked)
                        {
                            // Each tested pair gets its own connection, and the using block
                            // disposes it, including when the loop continues.
                            using (OleDbConnection conn = new OleDbConnection(Program.dbConnectString))
                            {
                                conn.Open();

                                OleDbCommand cmd = conn.CreateCommand();
                                cmd.Parameters.AddWithValue("@constituent", nodeConstituent.Text.Split('(')[0].Trim());
                                // The well name is the first space-delimited token of the well
                                // node's text.
                                cmd.Parameters.AddWithValue("@well", nodeWell.Text.Split(' ')[0]);

                                // Both bounds are inclusive: with date D and a range of 3, rows
                                // from 3 days before D through 3 days after D are counted.
                                cmd.CommandText = "SELECT COUNT(*) FROM data, constituent, monitoringPoint WHERE monitoringPoint.monitoringPointID = data.monitoringPointID " +
                                                  "AND constituent.constituentid = data.constituentid " +
                                                  "AND constituent.name = ? AND monitoringpoint.name = ?" + 
                                                  " AND data.sampleDate >= #" + (dateMostRecent - tsRange).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "# AND data.sampleDate <= #" +
                                                  (dateMostRecent + tsRange).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "#";

                                // A pair with no rows is handled only by "hasnodata", and continue
                                // skips the "hasdata" test. "hasnodata" does not contain
                                // "hasdata", so each choice acts on just one of the two cases.
                                if ((int)cmd.ExecuteScalar() < 1)
                                {
                                    if (strMenuChoice.Contains("hasnodata"))
                                    {
                                        nodeWell.Checked = bSelect;

                                        if (bSelect)
                                            nodeConstituent.Checked = true;
                                    }
                                    
                                    continue;
                                }

                                else if (strMenuChoice.Contains("hasdata"))
                                {
                                    nodeWell.Checked = bSelect;

                                    if (bSelect)
                                        nodeConstituent.Checked = true;
                                }
                            }
                        }
                    }
                }

                // Only the wait cursor is reset here; the caller ends the update.
                treeviewGroup.UseWaitCursor = false;

                return;
            }
            
            else if(strMenuChoice.Contains("inview")) // looking in .vi5 to determine what was selected
            {
                // The view name as saved is the clicked item's text (strMenuChoice is its lowercased
                // name). The file path is built from the startup folder and the current data file.
                string strViewToCheck = View.findItems(otherMenuStrip.Items, strMenuChoice, true)[0].Text;
                // The view file sits in the util folder under the startup path, in a subfolder
                // named after the current data file, with the extension .vi5.
                strViewToCheck = Application.StartupPath + @"\util\" + Program.currentDataFile + @"\" + strViewToCheck + ".vi5";

                // A view file written no later than major.m~ is treated as out of date.
                // File.GetLastWriteTime reports a fixed early time for a missing file, so a
                // missing view file also raises this warning before the existence test below.
                if (File.GetLastWriteTime(strViewToCheck) <= File.GetLastWriteTime(Application.StartupPath + @"\util\" + Program.currentDataFile + @"\major.m~"))
                {
                    // Any answer other than Continue returns before anything is read; the caller
                    // still ends the update.
                    if (Util.request("The target View is not current.  It is recommended that you click Cancel and open that View (so that it will be updated) " +
                                     "before completing this operation. Click Continue only if you are certain that wells/constituents have not been added since " +
                                     "the target View was saved.", MessageBoxIcon.Asterisk, new string[]{"Cancel", "Continue"}) != "Continue")
                    {
                        treeviewGroup.UseWaitCursor = false;
                        return;
                    }
                }
                
                if (File.Exists(strViewToCheck))
                {
                    // The reader takes one character per node in tree order: a constituent's
                    // character, then one for each of its wells, then the next constituent. Only
                    // '1' means selected. Any other character, or -1 once the file ends, counts as
                    // not selected, so nodes past the end of a short file are treated as not
                    // selected.
                    StreamReader sr = new StreamReader(strViewToCheck);

                    for (int i = 0; i < treeviewGroup.Nodes.Count; i++)
                    {
                        if (sr.Read() == '1')
                        {
                            if (strMenuChoice.Contains("isselected"))
                                treeviewGroup.Nodes[i].Checked = bSelect;
                        }
                        else if (strMenuChoice.Contains("isnotselected"))
                            treeviewGroup.Nodes[i].Checked = bSelect;

                        for (int j = 0; j < treeviewGroup.Nodes[i].Nodes.Count; j++)
                        {
                            if (sr.Read() == '1')
                            {
                                if (strMenuChoice.Contains("isselected"))
                                    treeviewGroup.Nodes[i].Nodes[j].Checked = bSelect;
                            }
                            else if (strMenuChoice.Contains("isnotselected"))
                                treeviewGroup.Nodes[i].Nodes[j].Checked = bSelect;

                            // A constituent that stays checked while one of its wells is unchecked
                            // is expanded, so the mixed state can be seen.
                            if (treeviewGroup.Nodes[i].Checked && !treeviewGroup.Nodes[i].Nodes[j].Checked)
                                treeviewGroup.Nodes[i].Expand();
                        }
                    }

                    // The reader is closed only on this path.
                    sr.Close();
                }
                else
                    Util.request("No stored selections for multiple constituents exists for this View.");
                
                treeviewGroup.UseWaitCursor = false;
                
                return;
            }

            else // summarytable or data exist
            {
                // st stays null unless the lowercased name of a reportType value appears in the
                // menu name. The first match, in the order Enum.GetValues returns the values, is
                // used.
                SummaryTable st = null;
                
                if (strMenuChoice.Contains("summarytable"))
                {
                    foreach (SummaryTable.reportType reportType in Enum.GetValues(typeof(SummaryTable.reportType)))
                    {
                        if (strMenuChoice.Contains(reportType.ToString().ToLower()))
                        {
                            st = new SummaryTable(reportType, false, true);
                            break;
                        }
                    }
                }

                // One connection serves every pair in this branch. The single command is reused,
                // so its parameters are cleared and bound again for each pair.
                using (OleDbConnection conn = new OleDbConnection(Program.dbConnectString))
                {
                    conn.Open();

                    OleDbCommand cmd = conn.CreateCommand();
                    // Outside the most-recent rules, strDateSQL (an excluded most recent event) narrows the percentages.
                    string strPercentDateSQL = strMenuChoice.Contains("mostrecent") ? "" : strDateSQL;

                    foreach (TreeNode nodeConstituent in treeviewGroup.Nodes)
                    {
                        foreach (TreeNode nodeWell in nodeConstituent.Nodes)
                        {
                            if (bSelect != nodeWell.Checked)
                            {
                                if (strMenuChoice.Contains("summarytable"))
                                {
                                    // see if current pair matches significance criteria
                                    if (strMenuChoice.Contains("issignificant"))
                                    {
                                        // Significance is looked up with the full constituent node
                                        // text, while the well is passed as the first
                                        // space-delimited token of its node text.
                                        if (st.paramWellSignificant(nodeConstituent.Text, nodeWell.Text.Split(' ')[0]))
                                        {
                                            nodeWell.Checked = bSelect;

                                            if (bSelect) nodeConstituent.Checked = true;
                                        }
                                    }
                                    else if (st.paramWellNotSignificant(nodeConstituent.Text, nodeWell.Text.Split(' ')[0]))
                                    {
                                        nodeWell.Checked = bSelect;

                                        if (bSelect) nodeConstituent.Checked = true;
                                    }
                                }
                                else // must be datasample
                                {
                                    string strExcludeCriteria = "";

                                    cmd.Parameters.Clear();
                                    cmd.Parameters.AddWithValue("@constituent", nodeConstituent.Text.Split('(')[0].Trim());
                                    cmd.Parameters.AddWithValue("@well", nodeWell.Text.Split(' ')[0]);

                                    // Each character of the exclude-flags option adds one clause
                                    // and one parameter, in the same order, after the constituent
                                    // and well parameters. For example, "jb" becomes "JB" and adds
                                    // two "AND NOT userFlags LIKE ?" clauses bound to "%J%" and
                                    // "%B%", so rows carrying either flag are left out of every
                                    // count for the pair.
                                    if (Program.optionsInUse.tbxExcludeFlags.Text != "")
                                    {
                                        string strFlagsToExclude = Program.optionsInUse.tbxExcludeFlags.Text.ToUpper();

                                        for (int i = 0; i < strFlagsToExclude.Length; i++)
                                        {
                                            char c = strFlagsToExclude[i];
                                            strExcludeCriteria = strExcludeCriteria + " AND NOT userFlags LIKE ?";
                                            cmd.Parameters.AddWithValue("@flag" + i, "%" + c.ToString() + "%");
                                        }
                                    }

                                    cmd.CommandText = "SELECT COUNT(*) FROM data, constituent, monitoringPoint WHERE monitoringPoint.monitoringPointID = data.monitoringPointID " +
                                                      "AND constituent.constituentid = data.constituentid " +
                                                      "AND constituent.name = ? AND monitoringPoint.name = ?" + strPercentDateSQL + strExcludeCriteria;

                                    // The denominator counts rows after the date and flag filters.
                                    // A pair with no rows left is skipped unchanged.
                                    int iCountOverall = (int)cmd.ExecuteScalar();

                                    if (iCountOverall < 1)
                                        continue;

                                    cmd.CommandText = "SELECT COUNT(*) FROM data, constituent, monitoringPoint WHERE monitoringPoint.monitoringPointID = data.monitoringPointID "
                                                      + "AND constituent.constituentid = data.constituentid AND constituent.name = ? AND monitoringPoint.name = ?" + strPercentDateSQL + strExcludeCriteria;

                                    // At pair level, non-detects are rows with any nonzero
                                    // systemFlags.
                                    if (strMenuChoice.Contains("isdetect"))
                                        cmd.CommandText += " AND data.systemFlags = 0";
                                    else
                                        cmd.CommandText += " AND data.systemFlags <> 0";

                                    int iCountDetects = (int)cmd.ExecuteScalar();

                                    // Example: 1 detection in 4 rows gives 25.0, which passes
                                    // "greaterthan" with a cutoff of 20.
                                    float fTest = (float)((100.0 * iCountDetects) / iCountOverall);

                                    if (strMenuChoice.Contains("mostrecent")) // date range still includes exclusion criteria
                                    {
                                        cmd.CommandText = "SELECT COUNT(*) FROM data, constituent, monitoringPoint WHERE monitoringPoint.monitoringPointID = data.monitoringPointID "
                                                          + "AND constituent.constituentid = data.constituentid "
                                                          + "AND constituent.name = ? AND monitoringPoint.name = ?" + strDateSQL + strExcludeCriteria;

                                        if (strMenuChoice.Contains("isdetect"))
                                            cmd.CommandText += " AND data.systemFlags = 0";
                                        else
                                            cmd.CommandText += " AND data.systemFlags <> 0";

                                        int iCountMostRecent = (int)cmd.ExecuteScalar();

                                        if (strMenuChoice.Contains("notpreviously")) // exclude mostrecent dates
                                        {
                                            // Example: a pair with 4 detections overall and all 4
                                            // inside the window passes; 5 overall with 4 in the
                                            // window does not.
                                            if (iCountMostRecent > 0 && iCountDetects == iCountMostRecent)
                                            {
                                                nodeWell.Checked = bSelect;

                                                if (bSelect) nodeConstituent.Checked = true;
                                            }
                                        }
                                        else
                                        {
                                            if (iCountMostRecent > 0)
                                            {
                                                nodeWell.Checked = bSelect;

                                                if (bSelect) nodeConstituent.Checked = true;
                                            }
                                        }
                                    }

                                    // As at constituent level, this test runs after the
                                    // most-recent test and can set the pair by itself.
                                    if (strMenuChoice.Contains("greaterthan"))
                                    {
                                        if (fTest > fCutoffPercentage)
                                        {
                                            nodeWell.Checked = bSelect;

                                            if (bSelect) nodeConstituent.Checked = true;
                                        }
                                    }

                                    else // must be lessthan
                                    {
                                        if (fTest < fCutoffPercentage)
                                        {
                                            nodeWell.Checked = bSelect;

                                            if (bSelect) nodeConstituent.Checked = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                treeviewGroup.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Handles the well-node menu items. The choice acts either on the selected well's position
        /// under every constituent, or on a run of sibling wells above or below the selected well.
        /// </summary>
        private void mnuTreeViewWell_Click(object sender, System.EventArgs e)
        {
            Log.log("menu tree view well click (in DateRanges)", Log.LogPriority.b_blankLineBefore);

            Cursor.Current = Cursors.WaitCursor;
            treeviewGroup.UseWaitCursor = true;

            string strMenuChoice = ((ToolStripMenuItem)sender).Name.ToLower();

            btnSave.Enabled = true;
            bool bSelect = !strMenuChoice.Contains("uncheck_");

            if (strMenuChoice.Contains("thiswellforallconstituents"))
            {
                treeviewGroup.BeginUpdate();

                // The question about gray constituents is asked at most once, at the first gray
                // constituent met, and its answer applies to all gray constituents after that.
                bool bUnselectedConstituentsToo = false;
                bool bResponseTaken = false;
                foreach (TreeNode nodeConstituent in treeviewGroup.Nodes)
                {
                    if (!bResponseTaken && nodeConstituent.ForeColor == Color.Gray)
                    {
                        bUnselectedConstituentsToo = Util.request("Include constituents not selected in the current View?", MessageBoxIcon.Question, new string[] { "Yes", "No" }) == "Yes";
                        bResponseTaken = true;
                    }
                    // The selected well's Index is reused under each constituent, so every
                    // constituent needs at least that many wells, listed in the same order.
                    if (nodeConstituent.ForeColor != Color.Gray || bUnselectedConstituentsToo)
                        nodeConstituent.Nodes[treeviewGroup.SelectedNode.Index].Checked = bSelect;
                }

                // Pulls each constituent's state up from its wells after the column change.
                cleanUpTreeView(false);
                treeviewGroup.EndUpdate();

                treeviewGroup.UseWaitCursor = false;

                return;
            }

            else // must be _above or _below
            {
                // Uses the same half-open range as the constituent menu, but over the selected
                // well's siblings. No cleanUpTreeView call follows, so the parent's state is left
                // as it was.
                int iStart = 0;
                int iEnd = treeviewGroup.SelectedNode.Parent.Nodes.Count;

                if (strMenuChoice.Contains("_above"))
                    iEnd = treeviewGroup.SelectedNode.Index;

                if (strMenuChoice.Contains("_below"))
                    iStart = treeviewGroup.SelectedNode.Index + 1;

                for (int i = iStart; i < iEnd; i++)
                    treeviewGroup.SelectedNode.Parent.Nodes[i].Checked = bSelect;
            }

            treeviewGroup.UseWaitCursor = false;

            enableSetButtonsIfAnyNodesChecked();
        }

        /// <summary>
        /// With two dates chosen, sets them as the background range of every checked well not
        /// marked DELETED. With "[Remove]" chosen, it only strips existing background ranges.
        /// </summary>
        private void btnSetBackground_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            string strEndDate = cmbxEndDate.Text;

            if (strEndDate == "")
            {
                Util.error("You must select an End Date.");

                return;
            }

            // "[Most Recent]" is replaced by a far-future date so the range stays open-ended and
            // still parses as a date.
            if (strEndDate == "[Most Recent]")
                strEndDate = "12/31/2099";

            // "[Remove]" in either box switches to strip-only mode, which skips the start-date and
            // order checks below.
            bool bRemoveBeforeAfter = cmbxStartDate.Text == "[Remove]" || strEndDate == "[Remove]";

            if (!bRemoveBeforeAfter && cmbxStartDate.Text == "")
            {
                Util.error("You must select a Start Date.");

                return;
            }

            // The dates are compared only when no "[Remove]" choice is made; an empty start date
            // was rejected above.
            if (!bRemoveBeforeAfter && DateTime.Parse(strEndDate) <= DateTime.Parse(cmbxStartDate.Text))
            {
                Util.error("Start date must be earlier than end date.");

                return;
            }

            // The temporary save is the rollback point: the Stop answers below reload it with
            // readSavedDateRanges.
            save(strTempFileName);

            treeviewGroup.BeginUpdate();

            int iNumAffected = 0;

            foreach (TreeNode nodeConstituent in treeviewGroup.Nodes)
            {
                foreach (TreeNode nodeWell in nodeConstituent.Nodes)
                {
                    if (!nodeWell.Text.StartsWith("DELETED ") && nodeWell.Text != "DELETED")
                    {
                        // The text is copied before editing; comparing against the copy afterwards
                        // counts only wells whose text actually changed.
                        string strBackup = (string)nodeWell.Text.Clone();
                        
                        if (nodeWell.Checked)
                        {
                            // remove any existing background settings, if any
                            if (nodeWell.Text.Contains(", background:"))
                                nodeWell.Text = nodeWell.Text.Remove(nodeWell.Text.IndexOf(", background:"));

                            // When background comes first, the text from " background:" through
                            // the comma of the next field is removed. For example, "X
                            // background:A-B, overall:C-D" loses " background:A-B," and becomes "X
                            // overall:C-D". With no comma, everything from " background:" onward
                            // is removed.
                            if (nodeWell.Text.Contains(" background:"))
                            {
                                if (nodeWell.Text.Contains(", "))
                                    nodeWell.Text = nodeWell.Text.Remove(nodeWell.Text.IndexOf(" background:"),
                                                                         nodeWell.Text.IndexOf(", ") - nodeWell.Text.IndexOf(" background:") + 1);
                                else
                                    nodeWell.Text = nodeWell.Text.Remove(nodeWell.Text.IndexOf(" background:"));
                            }

                            if (!bRemoveBeforeAfter)
                            {
                                DateTime dateWork, dateOverallStart, dateOverallEnd;

                                if (nodeWell.Text.Contains(" overall:"))
                                {
                                    // The overall range comes back from extractDateRange as
                                    // start-end and is split on '-'; commas are also stripped from
                                    // the end part.
                                    dateOverallStart = DateTime.Parse(extractDateRange(nodeWell.Text, false).Split('-')[0]);
                                    dateWork = DateTime.Parse(cmbxStartDate.Text);

                                    // The background must lie inside the overall range. Answering
                                    // anything but Continue stops the whole operation, not just
                                    // this well.
                                    if (dateOverallStart > dateWork &&
                                        Util.request(nodeConstituent.Text + " " + nodeWell.Text + " has an overall start date after the background start date you are attempting to set.  Background should be part of the overall date range.",
                                                         MessageBoxIcon.Exclamation, new string[] { "Stop", "Continue" }) != "Continue")
                                    {
                                        // On Stop, the update is ended and the temporary save is
                                        // reloaded, which discards edits already made to earlier
                                        // wells in this pass.
                                        Cursor.Current = Cursors.WaitCursor;

                                        treeviewGroup.EndUpdate();
                                        readSavedDateRanges(strTempFileName);

                                        Cursor.Current = Cursors.Default;
                                        return;
                                    }

                                    dateOverallEnd = DateTime.Parse(extractDateRange(nodeWell.Text, false).Split('-')[1].Replace(",", ""));
                                    dateWork = DateTime.Parse(strEndDate);

                                    if (dateOverallEnd < dateWork &&
                                        Util.request(nodeConstituent.Text + " " + nodeWell.Text + " has an overall end date prior to the background end date you are attempting to set.  Background should be part of the overall date range.",
                                                         MessageBoxIcon.Exclamation, new string[] { "Stop", "Continue" }) != "Continue")
                                    {
                                        Cursor.Current = Cursors.WaitCursor;

                                        treeviewGroup.EndUpdate();
                                        readSavedDateRanges(strTempFileName);
                                        
                                        Cursor.Current = Cursors.Default;
                                        return;
                                    }

                                    // After an overall range, background is appended with ", " so
                                    // the removal step at the top finds ", background:" next time.
                                    nodeWell.Text += ", background:" + cmbxStartDate.Text + "-" + strEndDate;
                                }
                                else
                                    nodeWell.Text += " background:" + cmbxStartDate.Text + "-" + strEndDate;
                            }

                            if (nodeWell.Text != strBackup)
                                iNumAffected++;
                        }
                    }
                }
            }

            // The count covers checked wells whose text changed. Any answer other than OK rolls
            // the changes back through revertToSavedDateRanges.
            if (Util.request(iNumAffected.ToString() + " constituent/" + Program.strMP.ToLower() + " pairs modified.", MessageBoxIcon.Asterisk, new string[] { "OK", "Cancel" }) != "OK")
            {
                revertToSavedDateRanges();
            }

            else // Set Background
                btnSave.Enabled = true;

            // EndUpdate runs on both the OK and the Cancel outcome.
            treeviewGroup.EndUpdate();
            setLblStatus();
        }
    }
}
