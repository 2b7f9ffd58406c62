/*
 * Lets the user put overall date ranges on checked constituent/monitoring-point pairs in a
 * two-level tree, saves those ranges and the check marks to list files, and prints a summary of
 * them. Group nodes are constituent headers with units in parentheses. Each child's text is a name
 * followed by an optional ' background:start-end' part and/or ' overall:start-end' part, so the
 * node text is the stored data itself. Before an overall edit, the tree is saved to a temp file so
 * that revertToSavedDateRanges can rebuild it if the user stops or cancels. btnPrint_Click fills
 * Program.genericObject with report lines, and printEventHandler draws them page by page using the
 * iRowNo and iPageNo counters. getThisLine reads the same file format statically to find the range
 * line of one pair.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Printing;
using System.Diagnostics.Eventing.Reader;

namespace Belrilin
{
    public partial class DateRanges : Form
    {
        /// <summary>
        /// Applies the chosen Start/End dates as an overall range to every checked pair that is not
        /// deleted, or strips overall ranges when either box holds [Remove]. The tree is first
        /// saved to strTempFileName, so a Stop answer on a background conflict, or Cancel on the
        /// final summary, can restore it through revertToSavedDateRanges. On success it only
        /// enables btnSave; the real file is written later, by save().
        /// </summary>
        private void btnSetOverall_Click(object sender, EventArgs e)
        {
            // Looks for any pair that already has an overall range; if one exists, the warning
            // below is not shown again.
            bool bOverallAlreadySet = false;
            foreach (TreeNode tn in treeviewGroup.Nodes)
            {
                foreach (TreeNode tn2 in tn.Nodes)
                {
                    if (tn2.Text.Contains("overall:"))
                        bOverallAlreadySet = true;
                }
            }
            // Removing ranges never shows the warning. Otherwise it appears only when no overall
            // range exists yet, and any answer but Continue aborts before anything changes.
            if (cmbxStartDate.Text != "[Remove]")
            {
                if (!bOverallAlreadySet && Util.request("WARNING: this functionality is frequently misunderstood. 'Overall' date ranges restrict your data in all cases, and are less commonly used. For intrawell background use Background date ranges.", MessageBoxIcon.Warning, new string[] { "Cancel", "Continue" }) != "Continue") 
                    return;
            }

            Cursor.Current = Cursors.WaitCursor;

            // The End Date is checked before removal is decided, so it must be filled in even when
            // Start holds [Remove].
            if (cmbxEndDate.Text == "")
            {
                Util.error("You must select an End Date.");
                return;
            }

            string strEnd = cmbxEndDate.Text;
            // [Most Recent] is stored as the date 12/31/2099; the print code turns that date back
            // into [Most Recent].
            if (strEnd == "[Most Recent]") strEnd = "12/31/2099";

            // strEnd is tested after the [Most Recent] mapping, so [Remove] in either box means
            // removal, and both dates are then ignored.
            bool bRemoveRange = (cmbxStartDate.Text == "[Remove]" || strEnd == "[Remove]");

            if (!bRemoveRange && cmbxStartDate.Text == "")
            {
                Util.error("You must select a Start Date.");
                return;
            }

            // Equal dates are rejected too, because the end must be strictly later. Both strings
            // go through DateTime.Parse, so text that is not a date throws here.
            if (!bRemoveRange && DateTime.Parse(strEnd) <= DateTime.Parse(cmbxStartDate.Text))
            {
                Util.error("Start date must be earlier than end date.");
                return;
            }

            // Undo snapshot. This call also rewrites the check-state file. If no pair has a range,
            // the temp file is deleted, and a later revert then leaves every pair as a bare name.
            save(strTempFileName);

            // Redraws are held while node texts change; every early return below calls EndUpdate
            // first.
            treeviewGroup.BeginUpdate();
            int iChanges = 0;
            bool bOverallSet = false;
            foreach (TreeNode tn in treeviewGroup.Nodes)
            {
                foreach (TreeNode tn2 in tn.Nodes)
                {
                    // Pairs marked DELETED are neither edited nor counted.
                    if (!(tn2.Text.StartsWith("DELETED ") || tn2.Text == "DELETED"))
                    {
                        // Copy of the text before editing; comparing against it afterwards decides
                        // whether this pair counts as changed.
                        string strClone=(string)tn2.Text.Clone();
                        if (tn2.Checked)
                        {
                            // An existing overall range is stripped before a new one is added.
                            // When it follows a background range, everything from ', overall:' to
                            // the end is cut: 'MW1 background:1/1/2000-1/1/2005,
                            // overall:1/1/1990-1/1/2010' becomes 'MW1
                            // background:1/1/2000-1/1/2005'.
                            if (tn2.Text.Contains(", overall:"))
                                tn2.Text = tn2.Text.Remove(tn2.Text.IndexOf(", overall:"));
                            // When overall comes first and a ', ' follows, the cut runs from '
                            // overall:' through the comma and keeps the space after it. In 'MW1
                            // overall:A-B, background:C-D' it removes ' overall:A-B,' and leaves
                            // 'MW1 background:C-D'. With no comma, the rest of the text is cut.
                            if(tn2.Text.Contains(" overall:"))
                                if(tn2.Text.Contains(", "))
                                    tn2.Text = tn2.Text.Remove(tn2.Text.IndexOf(" overall:"),tn2.Text.IndexOf(", ")-tn2.Text.IndexOf(" overall:")+1);
                            else
                                tn2.Text = tn2.Text.Remove(tn2.Text.IndexOf(" overall:"));

                            // For a removal, the stripping above is the whole edit. Otherwise the
                            // new range is appended, after checking that any background range lies
                            // inside it.
                            if (!bRemoveRange)
                            {
                                if (tn2.Text.Contains(" background:"))
                                {
                                    // The background range text is split on '-', and its first
                                    // piece, the background start, is compared with the new
                                    // overall start. Stop ends the whole operation and restores
                                    // the snapshot, including pairs already edited earlier in this
                                    // loop.
                                    if (DateTime.Parse(extractDateRange(tn2.Text, true).Split(new char[] { '-' })[0]) < DateTime.Parse(cmbxStartDate.Text))
                                        if (Util.request(tn.Text + " " + tn2.Text + " has a background start date prior to the overall start date you are attempting to set.  Background should be part of the overall date range.", MessageBoxIcon.Warning, new string[] { "Stop", "Continue" }) != "Continue")
                                        {
                                            treeviewGroup.EndUpdate();
                                            revertToSavedDateRanges();
                                            return;
                                        }
                                    // The second piece, with commas removed, is the background end
                                    // date; it is compared with the new overall end.
                                    if (DateTime.Parse(extractDateRange(tn2.Text, true).Split(new char[] { '-' })[1].Replace(",","")) > DateTime.Parse(strEnd))
                                        if (Util.request(tn.Text + " " + tn2.Text + " has a background end date after the overall start date you are attempting to set.  Background should be part of the overall date range.", MessageBoxIcon.Warning, new string[] { "Stop", "Continue" }) != "Continue")
                                        {
                                            treeviewGroup.EndUpdate();
                                            revertToSavedDateRanges();
                                            return;
                                        }
                                    // With a background part present, the overall range is joined
                                    // with ', ', giving 'NAME background:X-Y, overall:A-B'.
                                    // Otherwise the text becomes 'NAME overall:A-B'.
                                    tn2.Text += ", overall:" + cmbxStartDate.Text + "-" + strEnd;
                                }
                                else
                                {
                                    tn2.Text += " overall:" + cmbxStartDate.Text + "-" + strEnd;
                                }
                            }
                        }
                        // A pair counts as modified only if its text differs from the copy.
                        // Applying the same range it already had strips and re-adds identical
                        // text, so that pair is not counted.
                        if (tn2.Text != strClone)
                        {
                            // bOverallSet adds the extra warning to the summary below; a removal
                            // leaves no 'overall:', so it stays false.
                            if (tn2.Text.Contains("overall:"))
                                bOverallSet = true;
                            iChanges++;
                        }
                    }
                }
            }
            treeviewGroup.EndUpdate();

            setLblStatus();
            // Any answer but OK, including closing the dialog, reverts every edit to the snapshot
            // and leaves btnSave unchanged.
            if (Util.request(iChanges.ToString() + " constituent/" + Program.strMP.ToLower() + " pairs modified." + (bOverallSet?Environment.NewLine + Environment.NewLine +"IMPORTANT: Data outside of Overall date ranges will be deselected in all Views! (This is unlike Background date ranges, which only apply to intrawell analyses and are confirmed before each use.)":""), MessageBoxIcon.Information, new string[] { "OK", "Cancel" }) != "OK")
            {
                // Undone:
                revertToSavedDateRanges();
                return;
            }
            // Marks unsaved edits; DateRanges_FormClosing offers to save only while this is
            // enabled.
            btnSave.Enabled = true;
        }
        /// <summary>
        /// Counts all pairs, checked pairs, and pairs with background and with overall ranges, then
        /// sets the status text and enables buttons and menu items from those counts. It runs after
        /// loading and after each overall edit.
        /// </summary>
        private void setLblStatus()
        {
            int iPairs = 0;
            int iChecked = 0;
            int iBackground = 0;
            int iOverall = 0;
            foreach (TreeNode tn in treeviewGroup.Nodes)
                foreach (TreeNode tn2 in tn.Nodes)
                {
                    iPairs++;
                    if (tn2.Checked) iChecked++;

                    if (tn2.Text.Contains("background:")) iBackground++;
                    if (tn2.Text.Contains("overall:")) iOverall++;
                }

            // Equal counts are tested before the single-kind cases. For example, 4 background and
            // 4 overall ranges among 12 pairs gives '4 of 12 set, background and overall.', and
            // this holds whichever pairs carry them, since only the counts are compared.
            if (iBackground == 0 && iOverall == 0) lblStatus.Text = "No date ranges set.";
            else if (iBackground == iOverall) lblStatus.Text = iOverall.ToString() + " of " + iPairs.ToString() + " set, background and overall.";
            else if (iOverall == 0) lblStatus.Text = iBackground.ToString() + " background set.";
            else if (iBackground == 0) lblStatus.Text = iOverall.ToString() + " overall set.";
            else lblStatus.Text = iBackground.ToString() + " background and " + iOverall.ToString() + " overall set.";

            // btnSaveAs and btnPrint copy this value before btnOther is forced to true below, so
            // they still need at least one range to exist.
            btnOther.Enabled = (iOverall + iBackground > 0);
            btnSaveAs.Enabled = btnOther.Enabled;
            btnPrint.Enabled = btnOther.Enabled;

            // Both set buttons need at least one checked pair.
            btnSetBackground.Enabled = iChecked > 0;
            btnSetOverall.Enabled = btnSetBackground.Enabled;
            btnOther.Enabled = true; // always true, since you should always be able to select from Views, etc.

            // Remove and Replace items need some range of either kind. The
            // background-equals-overall item needs an overall range to exist, and the reverse item
            // needs a background range.
            bool bDateRangesSet = (iBackground > 0 || iOverall > 0);

            ((ToolStripMenuItem)otherMenuStrip.Items["otherMenuStrip_RemoveTrends"]).Enabled = bDateRangesSet;
            ((ToolStripMenuItem)otherMenuStrip.Items["otherMenuStrip_BackgroundEqOverall"]).Enabled = (iOverall > 0);
            ((ToolStripMenuItem)otherMenuStrip.Items["otherMenuStrip_OverallEqBackground"]).Enabled = (iBackground > 0);

            ((ToolStripMenuItem)otherMenuStrip.Items["otherMenuStrip_Replace"]).Enabled = bDateRangesSet;
            ((ToolStripMenuItem)otherMenuStrip.Items["otherMenuStrip_RemoveDateRanges"]).Enabled = bDateRangesSet;
        }
        /// <summary>
        /// On closing, offers to save only if btnSave shows unsaved edits.
        /// </summary>
        private void DateRanges_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If the current data file's folder under util no longer exists, the prompt is skipped
            // and nothing is written.
            if (!Directory.Exists(Application.StartupPath + "\\util\\" + Program.currentDataFile)) return; // MIGHT BE DELETING FROM GWDEMO etc
            if (btnSave.Enabled && Util.request("Save changes?", MessageBoxIcon.None, new string[] { "Yes", "No" }) == "Yes")
                save();
        }
        /// <summary>
        /// Saves to the real per-data-file list, after calling DB.writeFileIndicatingMinorChanges.
        /// </summary>
        private void save()
        {
            DB.writeFileIndicatingMinorChanges();
            save(strDateRangesFileName);
        }
        /// <summary>
        /// Writes each group line, then its pair lines with a leading space, then a blank line, to
        /// fn. It deletes fn again if no pair has a range. Separately from fn, it always rewrites
        /// strBGChecksFileName with the check marks, so the temp snapshot also updates that file.
        /// </summary>
        private void save(string fn)
        {
            bool bAtLeastOneDateRange = false;
            StreamWriter sw = null;
            try
            {
                // Overwrites rather than appends, so the file always holds the whole tree.
                sw = new StreamWriter(fn, false);
                foreach (TreeNode tn in treeviewGroup.Nodes)
                {
                    sw.WriteLine(tn.Text);
                    foreach (TreeNode tn2 in tn.Nodes)
                    {
                        // The leading space is what marks a pair line for the readers; group lines
                        // have none.
                        sw.WriteLine(" " + tn2.Text);
                        // A space in a pair's text means something follows the name, i.e. the pair
                        // has a range.
                        if (tn2.Text.Contains(" ")) bAtLeastOneDateRange = true;
                    }
                }
                // readSavedDateRanges treats this closing blank line as a group line, which resets
                // its current group.
                sw.WriteLine("");
                sw.Close();
                if (!bAtLeastOneDateRange)
                {
                    Log.log("No date ranges set.");
                    // No ranges at all is stored as no file; readSavedDateRanges then returns
                    // without touching the tree.
                    File.Delete(fn);
                }
            }
            catch (Exception ex)
            {
                // The error is reported, and the check-state save below still runs.
                Util.errorWithEmailOption("Error saving settings.  " + ex.Message);
            }
            // SAVE CHECK STATES
            try
            {
                // Check-state format: each group name, prefixed with '$' when the group is
                // checked, followed by its checked pairs only, each with a leading space; there is
                // no blank final line.
                sw = new StreamWriter(strBGChecksFileName);
                foreach (TreeNode tn in treeviewGroup.Nodes)
                {
                    if (tn.Checked)
                        sw.WriteLine("$" + tn.Text);
                    else
                        sw.WriteLine(tn.Text);
                    foreach (TreeNode tn2 in tn.Nodes)
                        if (tn2.Checked) sw.WriteLine(" " + tn2.Text);
                }
            }
            catch (Exception ex)
            {
                Util.errorWithEmailOption(ex.Message);
            }
            finally
            {
                // Closes the check-state writer whether or not writing failed.
                if (sw != null) sw.Close();
            }
        }
        /// <summary>
        /// On first display, restores check marks from their file and then ranges from the real
        /// list. btnSave starts disabled because nothing has been edited yet.
        /// </summary>
        private void DateRanges_Shown(object sender, EventArgs e)
        {
            treeviewGroup.UseWaitCursor = true;

            readSavedCheckStates();
            readSavedDateRanges(strDateRangesFileName);
            
            btnSave.Enabled = false;
            setLblStatus();
            cleanUpTreeView(false);
            treeviewGroup.UseWaitCursor = false;
        }
        /// <summary>
        /// Reloads check marks from strBGChecksFileName, matching groups by full text and pairs by
        /// their first word, both case-insensitively. If the file cannot be opened, the current
        /// marks stay as they are. Otherwise every mark is cleared first, so pairs absent from the
        /// file end up unchecked.
        /// </summary>
        private void readSavedCheckStates()
        {
            Cursor.Current = Cursors.WaitCursor;

            string strLastParameterRead = "";
            string strLastGroupRead = "";

            StreamReader sr = null;
            try
            {
                sr = new StreamReader(strBGChecksFileName);
            }
            catch (Exception)
            {
                Log.log("strBGChecksFile not found");
                return;
            }

            treeviewGroup.BeginUpdate();

            foreach (TreeNode tn in treeviewGroup.Nodes)
            {
                tn.Checked = false;
                foreach (TreeNode tn2 in tn.Nodes)
                    tn2.Checked = false;
            }

            while (!sr.EndOfStream)
            {
                string s = sr.ReadLine();
                // Lines starting with a space are pairs, keyed by the first word after that space:
                // ' MW-1 overall:...' gives 'mw-1'.
                if (s[0] == ' ')
                {
                    strLastParameterRead = s.Substring(1).Split(new char[] { ' ' })[0].ToLower(); 
                }
                else
                {
                    // A group line only sets the current group before moving to the next line. The
                    // '$' prefix is removed so the name can match node text; group nodes
                    // themselves are not checked here.
                    strLastGroupRead = s.ToLower();
                    if (strLastGroupRead[0] == '$')
                    {
                        strLastGroupRead = s.Substring(1).ToLower();
                    }
                    continue;
                }
                // Searches for the current group and, inside it, the pair; only the first matching
                // pair is checked.
                foreach (TreeNode tnG in treeviewGroup.Nodes)
                {
                    if (tnG.Text.ToLower() == strLastGroupRead) //case insensitive for e.g. barr. c just in case
                    {
                        foreach (TreeNode tnC in tnG.Nodes)
                        {
                            if (tnC.Text.Split(new char[] { ' ' })[0].ToLower() == strLastParameterRead)
                            {
                                treeviewGroup.Nodes[tnG.Index].Nodes[tnC.Index].Checked = true;
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            treeviewGroup.EndUpdate();
            sr.Close();
            treeviewGroup.UseWaitCursor = false;
        }
        /// <summary>
        /// Undoes unsaved range changes: each pair node is cut back to its bare name, then the
        /// temp file saved before the change reapplies the earlier ranges.
        /// </summary>
        private void revertToSavedDateRanges()
        {
            // Cutting each pair to its first word drops ranges added since the snapshot; pairs the
            // temp file does not list stay bare.
            foreach (TreeNode tn in treeviewGroup.Nodes)
                foreach (TreeNode tn2 in tn.Nodes)
                    tn2.Text = tn2.Text.Split(new char[] { ' ' })[0];

            // If the temp file was deleted because no ranges existed, this returns at once, and
            // the bare names are already the restored state.
            readSavedDateRanges(strTempFileName);
        }

        /// <summary>
        /// Applies a saved range file to the tree: each pair line replaces the text of the matching
        /// pair node in the current group. Pairs that are not listed keep their present text, which
        /// is why revertToSavedDateRanges strips them first.
        /// </summary>
        private void readSavedDateRanges(string fn) //invoked upon form load, or when reverting unsaved changes
        {
            // A missing file means no ranges were saved, so the tree is left unchanged.
            if (!File.Exists(fn)) return;

            string strLastDateRange = "";
            string strLastGroupRead = "";
            string strLastParameterRead = "";

            StreamReader sr = new StreamReader(fn);

            treeviewGroup.BeginUpdate();

            while (!sr.EndOfStream)
            {
                string s = sr.ReadLine();
                // Any line that is empty or contains '(' is taken as a group header, so pair text
                // must not contain '('. The key is the text before '(', lowercased: 'Arsenic
                // (mg/L)' gives 'arsenic ' with its trailing space. Node texts are keyed the same
                // way below, so the two match.
                if (s == "" || s.Contains("("))
                {
                    strLastGroupRead = s.Split(new char[] { '(' })[0].ToLower();
                    continue;
                }
                else
                {
                    // Pair lines normally start with one space, but lines without it are accepted
                    // too. The rest of the line becomes the node's new text.
                    if (s[0] == ' ')
                    {
                        strLastDateRange = s.Substring(1);
                    }
                    else
                    {
                        strLastDateRange = s;
                    }
                    // The pair key is the first word, the bare name, as in the other readers.
                    strLastParameterRead = strLastDateRange.Split(new char[] { ' ' })[0].ToLower();
                }
                foreach (TreeNode tnG in treeviewGroup.Nodes)
                {
                    if (tnG.Text.Split(new char[] { '(' })[0].ToLower() == strLastGroupRead)
                    {
                        foreach (TreeNode tnC in tnG.Nodes)
                        {
                            if (tnC.Text.Split(new char[] { ' ' })[0].ToLower() == strLastParameterRead)
                            {
                                // Indexing back through treeviewGroup.Nodes reaches the same node
                                // as tnC.
                                treeviewGroup.Nodes[tnG.Index].Nodes[tnC.Index].Text = strLastDateRange;
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            treeviewGroup.EndUpdate();

            sr.Close();
        }
        /// <summary>
        /// Each time the menu opens, adds entries for saved views and for summary-table report
        /// types that are not yet present. All of them go to mnuTreeView_Click, which tells them
        /// apart by the Name set here. Entries already added are kept, so opening the menu again
        /// does not duplicate them.
        /// </summary>
        private void otherMenuStrip_Opened(object sender, EventArgs e)
        {
            
            ToolStripMenuItem m;

            // Views are the *.vi1 files in the current data file's util folder, named by file name
            // without extension; the temporary view is skipped.
            string[] strViews = Directory.GetFiles(Application.StartupPath + "\\util\\" + Program.currentDataFile, "*.vi1");
            for (int l = 0; l < strViews.Length; l++)
            {
                strViews[l] = Path.GetFileNameWithoutExtension(strViews[l]);
                if (strViews[l] == View.tmpViewName) continue;
                // Spaces become '?' in the item's Name key, while its Text keeps the real view
                // name.
                string strReplaceWith = strViews[l].Replace(' ', '?');
                // Only the check/is-selected name is looked up. If it exists, the view is skipped,
                // along with its other three items.
                if (View.findItems(otherMenuStrip.Items, "otherMenuStrip_Check_Where_Pair_IsSelectedInView_" + strReplaceWith, true).Length > 0) continue; //don't re-add

                // Finds the four parent lists by key: check and uncheck, each with an 'is
                // selected' list and an 'is not selected' list.
                ToolStripMenuItem check_Where_Pair_IsSelectedInViewToolStripMenuItem = (ToolStripMenuItem)((ToolStripMenuItem)otherMenuStrip.Items["otherMenuStrip_Check"]).DropDownItems["otherMenuStrip_Check_Where"];
                ToolStripMenuItem twoview_ConstituentsInBothToolStripMenuItem = (ToolStripMenuItem)((ToolStripMenuItem)check_Where_Pair_IsSelectedInViewToolStripMenuItem.DropDownItems["otherMenuStrip_Check_Where_Pair"]).DropDownItems["otherMenuStrip_Check_Where_Pair_IsSelectedInView"];
                ToolStripMenuItem twoview_ConstituentsInEitherButNotBothToolStripMenuItem = (ToolStripMenuItem)((ToolStripMenuItem)check_Where_Pair_IsSelectedInViewToolStripMenuItem.DropDownItems["otherMenuStrip_Check_Where_Pair"]).DropDownItems["otherMenuStrip_Check_Where_Pair_IsNotSelectedInView"];
                ToolStripMenuItem uncheck_Where_Pair_IsSelectedInViewToolStripMenuItem = (ToolStripMenuItem)((ToolStripMenuItem)otherMenuStrip.Items["otherMenuStrip_Uncheck"]).DropDownItems["otherMenuStrip_Uncheck_Where"];
                ToolStripMenuItem twoview_ConstituentsInBothToolStripMenuItem2 = (ToolStripMenuItem)((ToolStripMenuItem)uncheck_Where_Pair_IsSelectedInViewToolStripMenuItem.DropDownItems["otherMenuStrip_Uncheck_Where_Pair"]).DropDownItems["otherMenuStrip_Uncheck_Where_Pair_IsSelectedInView"];
                ToolStripMenuItem twoview_ConstituentsInEitherButNotBothToolStripMenuItem2 = (ToolStripMenuItem)((ToolStripMenuItem)uncheck_Where_Pair_IsSelectedInViewToolStripMenuItem.DropDownItems["otherMenuStrip_Uncheck_Where_Pair"]).DropDownItems["otherMenuStrip_Uncheck_Where_Pair_IsNotSelectedInView"];

                #region adding to check where is selected where is selected on fly
                
                // Adds one item per view to each of the four lists; the Name holds the action, the
                // condition and the view key.
                m = new ToolStripMenuItem();
                m.Text = strViews[l];
                m.Click += new EventHandler(mnuTreeView_Click);
                m.Name = "otherMenuStrip_Check_Where_Pair_IsSelectedInView_" + strReplaceWith;
                twoview_ConstituentsInBothToolStripMenuItem.DropDownItems.Add(m);

                m = new ToolStripMenuItem();
                m.Text = strViews[l];
                m.Click += new EventHandler(mnuTreeView_Click);
                m.Name = "otherMenuStrip_UnCheck_Where_Pair_IsSelectedInView_" + strReplaceWith;
                twoview_ConstituentsInBothToolStripMenuItem2.DropDownItems.Add(m);

                m = new ToolStripMenuItem();
                m.Text = strViews[l];
                m.Click += new EventHandler(mnuTreeView_Click);
                m.Name = "otherMenuStrip_Check_Where_Pair_IsNotSelectedInView_" + strReplaceWith;
                twoview_ConstituentsInEitherButNotBothToolStripMenuItem.DropDownItems.Add(m);

                m = new ToolStripMenuItem();
                m.Text = strViews[l];
                m.Click += new EventHandler(mnuTreeView_Click);
                m.Name = "otherMenuStrip_UnCheck_Where_Pair_IsNotSelectedInView_" + strReplaceWith;
                twoview_ConstituentsInEitherButNotBothToolStripMenuItem2.DropDownItems.Add(m);
                
                #endregion
            }

            // Same pattern for each report type: None and BoxPlot get no entries, and a type is
            // added only when the current summary table has rows for it.
            foreach (SummaryTable.reportType r in Enum.GetValues(typeof(SummaryTable.reportType)))
            {
                switch (r)
                {
                    case (SummaryTable.reportType.None):
                        break;
                    case (SummaryTable.reportType.BoxPlot): //not supported
                        break;
                    default:
                        // Inside the switch, continue skips to the next report type in the foreach
                        // loop.
                        if (View.findItems(otherMenuStrip.Items, "otherMenuStrip_Check_Where_Pair_IsSignificantInSummaryTable_" + r.ToString(), true).Length > 0) continue; //don't re-add
                        if (Program.currentSummaryTable.rows(r) <= 0) continue;

                        ToolStripMenuItem check_Where_IsSignificantInStatisticsToolStripMenuItem = (ToolStripMenuItem)((ToolStripMenuItem)otherMenuStrip.Items["otherMenuStrip_Check"]).DropDownItems["otherMenuStrip_Check_Where"];
                        ToolStripMenuItem twosumm_ConstituentsInBothToolStripMenuItem = (ToolStripMenuItem)((ToolStripMenuItem)check_Where_IsSignificantInStatisticsToolStripMenuItem.DropDownItems["otherMenuStrip_Check_Where_Pair"]).DropDownItems["otherMenuStrip_Check_Where_Pair_IsSignificantInSummaryTable"];
                        ToolStripMenuItem twosumm_ConstituentsInEitherButNotBothToolStripMenuItem = (ToolStripMenuItem)((ToolStripMenuItem)check_Where_IsSignificantInStatisticsToolStripMenuItem.DropDownItems["otherMenuStrip_Check_Where_Pair"]).DropDownItems["otherMenuStrip_Check_Where_Pair_IsNotSignificantInSummaryTable"];
                        ToolStripMenuItem uncheck_Where_IsSignificantInStatisticsToolStripMenuItem = (ToolStripMenuItem)((ToolStripMenuItem)otherMenuStrip.Items["otherMenuStrip_Uncheck"]).DropDownItems["otherMenuStrip_Uncheck_Where"];
                        ToolStripMenuItem twosumm_ConstituentsInBothToolStripMenuItem2 = (ToolStripMenuItem)((ToolStripMenuItem)uncheck_Where_IsSignificantInStatisticsToolStripMenuItem.DropDownItems["otherMenuStrip_Uncheck_Where_Pair"]).DropDownItems["otherMenuStrip_Uncheck_Where_Pair_IsSignificantInSummaryTable"];
                        ToolStripMenuItem twosumm_ConstituentsInEitherButNotBothToolStripMenuItem2 = (ToolStripMenuItem)((ToolStripMenuItem)uncheck_Where_IsSignificantInStatisticsToolStripMenuItem.DropDownItems["otherMenuStrip_Uncheck_Where_Pair"]).DropDownItems["otherMenuStrip_Uncheck_Where_Pair_IsNotSignificantInSummaryTable"];

                        // adding to check where is selected
                        m = new ToolStripMenuItem();
                        m.Click += new EventHandler(mnuTreeView_Click);
                        m.Text = Util.expand(r.ToString());
                        m.Name = "otherMenuStrip_Check_Where_Pair_IsSignificantInSummaryTable_" + r.ToString(); 
                        twosumm_ConstituentsInBothToolStripMenuItem.DropDownItems.Add(m);
                        // Once a real entry exists, that list's 'no summary tables exist'
                        // placeholder is removed. Each of the four lists has its own placeholder
                        // key.
                        twosumm_ConstituentsInBothToolStripMenuItem.DropDownItems.RemoveByKey("noSummaryTablesExistToolStripMenuItem");

                        m = new ToolStripMenuItem();
                        m.Click += new EventHandler(mnuTreeView_Click);
                        m.Text = Util.expand(r.ToString());
                        m.Name = "otherMenuStrip_UnCheck_Where_Pair_IsSignificantInSummaryTable_" + r.ToString();
                        twosumm_ConstituentsInBothToolStripMenuItem2.DropDownItems.Add(m);
                        twosumm_ConstituentsInBothToolStripMenuItem2.DropDownItems.RemoveByKey("noSummaryTablesExistToolStripMenuItem2");

                        m = new ToolStripMenuItem();
                        m.Click += new EventHandler(mnuTreeView_Click);
                        m.Text = Util.expand(r.ToString());
                        m.Name = "otherMenuStrip_Check_Where_Pair_IsNotSignificantInSummaryTable_" + r.ToString();
                        twosumm_ConstituentsInEitherButNotBothToolStripMenuItem.DropDownItems.Add(m);
                        twosumm_ConstituentsInEitherButNotBothToolStripMenuItem.DropDownItems.RemoveByKey("noSummaryTablesExistToolStripMenuItem1");

                        m = new ToolStripMenuItem();
                        m.Click += new EventHandler(mnuTreeView_Click);
                        m.Text = Util.expand(r.ToString());
                        m.Name = "otherMenuStrip_UnCheck_Where_Pair_IsNotSignificantInSummaryTable_" + r.ToString();
                        twosumm_ConstituentsInEitherButNotBothToolStripMenuItem2.DropDownItems.Add(m);
                        twosumm_ConstituentsInEitherButNotBothToolStripMenuItem2.DropDownItems.RemoveByKey("noSummaryTablesExistToolStripMenuItem3");
                        
                        break;
                }
            }
        }

        /// <summary>
        /// Per-data-file range list, written by save(string) and read by readSavedDateRanges and
        /// getThisLine.
        /// </summary>
        public static string strDateRangesFileName { get { return Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\backgrnd.lst"; } }
        /// <summary>
        /// A single temp snapshot shared by all data files, since its path has no data-file folder.
        /// </summary>
        public static string strTempFileName { get { return Application.StartupPath + "\\util\\backgrnd.tmp"; } } //dynamically created for Revert Changes functionality
        /// <summary>
        /// Per-data-file check-state list, written by save(string) and read by
        /// readSavedCheckStates.
        /// </summary>
        public static string strBGChecksFileName { get { return Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\dt_rn_ck.lst"; } }

        /// <summary>
        /// Static lookup of one pair's saved range line in fn. It returns the line lowercased with
        /// a leading space, such as ' mw-1 overall:1/1/2000-12/31/2099'. It returns "" when the
        /// file, group or pair is missing, when the line is malformed, or when anything throws.
        /// </summary>
        public static string getThisLine(string pConst, string pMP, string fn) // gets the date range for the given constituent and monitoring point
        {
            try
            {
                if (!fileExists(fn)) return "";

                // Group lines are stored with units, so a bare constituent name gets ' (units)'
                // appended before matching. If Util.getUnits gives 'mg/L', 'Arsenic' becomes
                // 'Arsenic (mg/L)' and then 'arsenic (mg/l)'.
                if (!pConst.Contains(" (")) pConst += " (" + Util.getUnits(pConst) + ")";

                string strVal = "";
                StreamReader sr = new StreamReader(fn);
                pConst = pConst.ToLower();
                pMP = pMP.ToLower();

                // Reads lines until one equals the full group header; EndOfStream is checked
                // before each read.
                do
                {
                    if (sr.EndOfStream) break; //succeed
                } while (sr.ReadLine().ToLower() != pConst); //keep going until into proper parameter group

                // Also true when the header is the last line, since then no pair lines follow.
                if (sr.EndOfStream) // didn't find the parameter group: this can happen, for instance, when fps that did not previously have date ranges assigned are now read into the current data file.
                {
                    sr.Close();
                    return "";
                }

                // Scans pair lines, dropping the leading space. It stops at end of file, at the
                // next group header (a line containing ' ('), or at the first line that starts
                // with the pair name plus a space and has a background or overall range. That
                // trailing space keeps 'mw-1' from matching 'mw-10'.
                do
                {
                    strVal = sr.ReadLine().ToLower();
                    if (strVal != "" && strVal[0] == ' ') strVal = strVal.Substring(1);
                } while (!sr.EndOfStream && (!strVal.Contains(" (") && (!strVal.StartsWith(pMP + " ") || (!strVal.Contains("background:") && !strVal.Contains("overall:")))));

                sr.Close();

                // Reaching the next group header means this group holds no range for the pair.
                if (strVal.Contains(" (")) return "";

                // The second word must contain '-', as a range does. If the scan ended on the
                // blank last line, strVal is empty, the index fails, and the catch returns "".
                if (!strVal.Split(new char[] { ' ' })[1].Contains("-")) { Log.log("format error in date ranges file; not using line " + strVal); return ""; }
                return " " + strVal;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Builds the report lines in Program.genericObject and opens a print preview that draws
        /// them through printEventHandler. If every included pair with a range has the same range,
        /// one summary line is printed. Otherwise each group with ranges is listed, with either its
        /// common range or one line per pair.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            Program.genericObject = new ArrayList();

            bool bDifferentDates = false;
            bool bAtLeastOne = false;
            bool bUnselectedFPsExist = false;
            // Only unchecked pairs that have a range make the question below appear.
            foreach (TreeNode tn in treeviewGroup.Nodes)
                foreach (TreeNode tn2 in tn.Nodes)
                    if (!tn2.Checked)
                        if (tn2.Text.Contains(" "))
                            bUnselectedFPsExist = true;

            bool bIncludeUnselected = false;
            string strResult="";
            if (bUnselectedFPsExist)
            {
                strResult = Util.request("Some date ranges are unchecked.", MessageBoxIcon.Question, new string[] { "Include Unchecked", "Checked Only", "Cancel" });
                // An empty answer, as from closing the dialog, cancels just like Cancel.
                if (strResult == "Cancel" || strResult=="") return;
                if (strResult == "Include Unchecked") bIncludeUnselected = true;
            }

            // The reference range comes from the first pair in the tree, whether or not it is
            // included; this needs at least one group with at least one pair. extractDateRange
            // returns a bare name unchanged, so a reference without a range never equals a real
            // range.
            string strLastDateRange = extractDateRange(treeviewGroup.Nodes[0].Nodes[0].Text).Replace("12/31/2099", "[Most Recent]");
            foreach (TreeNode tn in treeviewGroup.Nodes)
                if (tn.Checked || bIncludeUnselected)
                    foreach (TreeNode tn2 in tn.Nodes)
                        if (tn2.Checked || bIncludeUnselected)
                        {
                            if (tn2.Text.Contains(" ")) bAtLeastOne = true;
                            // Once a range has been seen, any included pair that differs from the
                            // reference, including one with no range, marks the dates as
                            // differing. Pairs before the first ranged one are not compared.
                            if (bAtLeastOne && (extractDateRange(tn2.Text).Replace("12/31/2099", "[Most Recent]")) != strLastDateRange)
                                bDifferentDates = true;
                        }

            // Uniform case: all included pairs share the first pair's range, or none of them has a
            // range.
            if (!bDifferentDates)
            {
                if (bAtLeastOne)
                    ((ArrayList)Program.genericObject).Add("All constituent/" + Program.strMP.ToLower() + " pairs have " + extractDateRange(treeviewGroup.Nodes[0].Nodes[0].Text).Replace("12/31/2099", "[Most Recent]") + ".");
                else
                    ((ArrayList)Program.genericObject).Add("No date ranges have been set.");
            }
            else
            {
                foreach (TreeNode tngroup in treeviewGroup.Nodes)
                    if (tngroup.Checked || bIncludeUnselected)
                    {
                        // Repeats the same test within one group, against that group's first pair.
                        bool bAtLeastOne_ThisGroup = false;
                        bool bDifferentDates_ThisGroup = false;

                        strLastDateRange = extractDateRange(tngroup.Nodes[0].Text).Replace("12/31/2099", "[Most Recent]");
                            foreach (TreeNode tn in tngroup.Nodes)
                                if (tn.Checked || bIncludeUnselected)
                                {
                                    // After a ranged pair, a pair without a range also marks the
                                    // group as differing.
                                    if (tn.Text.Contains(" "))
                                        bAtLeastOne_ThisGroup = true;
                                    else
                                        if(bAtLeastOne_ThisGroup)
                                        bDifferentDates_ThisGroup=true;
                            if (bAtLeastOne_ThisGroup && extractDateRange(tn.Text).Replace("12/31/2099", "[Most Recent]") != strLastDateRange)
                                bDifferentDates_ThisGroup=true;
                    }

                        // Groups with no included ranged pair are left out of the report.
                        if(bAtLeastOne_ThisGroup)
                        {
                            ((ArrayList)Program.genericObject).Add(tngroup.Text.Replace("12/31/2099", "[Most Recent]"));
                            // A differing group lists each included ranged pair's full text under
                            // the header, indented with a tab. A uniform group gets a single tab
                            // line with the range of its first pair.
                            if(bDifferentDates_ThisGroup)
                            {
                                foreach (TreeNode tn in tngroup.Nodes)
                                    if ((tn.Checked || bIncludeUnselected) && tn.Text.Contains(" "))
                                            ((ArrayList)Program.genericObject).Add("\t" + tn.Text.Replace("12/31/2099", "[Most Recent]"));
                            }
                            else
                                ((ArrayList)Program.genericObject).Add("\t" + extractDateRange(tngroup.Nodes[0].Text).Replace("12/31/2099", "[Most Recent]"));
                        }
                    }
            }
            // The preview calls printEventHandler once per page; its row and page counters are
            // reset after the last page.
            Util.getCoolPrintPreviewDialog("Belrilin Print Preview", printEventHandler, false, false, false, false).ShowDialog();
        }

        /// <summary>
        /// Draws one page: white background, fine print, an optional draft watermark and border,
        /// header lines with the page number, then up to fLines report rows starting at iRowNo.
        /// iRowNo and iPageNo keep their values between calls, so each page continues where the
        /// previous one stopped.
        /// </summary>
        private void printEventHandler(object obj, PrintPageEventArgs ev)
        {
            float fLineHeight = ini.TEXT_REPORT__LINE_HEIGHT;
            float fLeftMargin = Program.getFloatFromINI("TEXT_REPORT", "LEFT_MARGIN", 0);
            float fTopMargin = Program.getFloatFromINI("TEXT_REPORT", "TOP_MARGIN", 0);
            float fTopMarginBody = Program.getFloatFromINI("TEXT_REPORT", "TOP_MARGIN_BODY", 70);
            float fLeftMarginBody = Program.getFloatFromINI("TEXT_REPORT", "LEFT_MARGIN_BODY", 70);
            int fLines = Program.getIntFromINI("TEXT_REPORT", "LINES", 70);

            Graphics myGraphics = ev.Graphics;

            // Clean Up Background
            myGraphics.FillRectangle(new SolidBrush(Color.White), myGraphics.VisibleClipBounds);

            // this is for the really-tiny-font copyright notice at the top.  nust be inlined
            myGraphics.DrawString(Program.finePrint, new Font(ini.fontFamText, (float)(4), FontStyle.Regular), Brushes.Black, 1, 1);

            // The draft text is roughly centred by moving 12 units left per character: 'DRAFT' on
            // an 850-wide area starts at 425 - 60 = 365.
            if (Program.strDraft != null && Program.strDraft != "")
                myGraphics.DrawString(Program.strDraft, new Font(FontFamily.GenericSerif, 40, FontStyle.Bold | FontStyle.Italic), Brushes.Gray, (int)(myGraphics.VisibleClipBounds.Width * 0.5 - Program.strDraft.Length * 12), (int)(myGraphics.VisibleClipBounds.Height * 0.5));

            if (Program.optionsInUse.cbxBorderAroundDataPage.Checked)
            {
                myGraphics.DrawRectangle(new Pen(Color.Black), new Rectangle(0, 0, (int)(myGraphics.VisibleClipBounds.Width * 0.999), (int)(myGraphics.VisibleClipBounds.Height * 0.999)));
            }
            // Body font size is the INI value (default 7) times the user's font scale.
            Font fText = new Font(ini.fontFamText, (float)(Program.getFloatFromINI("TEXT_REPORT", "BODY_FONT_SIZE", 7) * Program.optionsInUse.fFontScale2), FontStyle.Regular);

            // Drawing is clipped to an 850 by 1100 area, the same 850 width that the centred
            // header boxes use.
            myGraphics.Clip = new Region(new Rectangle(0, 0, 850, 1100));



            // Wide margins add a percentage of the page width to every margin and remove a
            // matching share of lines. At 5% of 850, each margin grows by 42.5, and 70 lines
            // become 70 - 7 = 63. A percentage outside 0 to 50 falls back to 5.
            if (Program.optionsInUse.cbxWideMargins.Checked)
            {
                // Wide margins
                float fMarginWidthPercent = Program.getFloatFromINI("TEXT_REPORT", "MARGIN_WIDTH_PERCENTAGE", 5);
                if (fMarginWidthPercent > 50 || fMarginWidthPercent < 0) fMarginWidthPercent = 5f;
                float fMarginWidth = fMarginWidthPercent * myGraphics.VisibleClipBounds.Width / 100;
                fLeftMargin = fLeftMargin + fMarginWidth;
                fLeftMarginBody = fLeftMarginBody + fMarginWidth;
                fTopMargin = fTopMargin + fMarginWidth;
                fTopMarginBody = fTopMarginBody + fMarginWidth;
                fLines = fLines - (int)(fLines * fMarginWidthPercent / 50);
            }
            StringFormat centerText = new StringFormat();
            centerText.Alignment = StringAlignment.Center;
            myGraphics.DrawString("Date Ranges", new Font("Times New Roman", (float)(Program.getFloatFromINI("TEXT_REPORT", "TITLE_FONT_SIZE", 14) * Program.optionsInUse.fFontScale2), FontStyle.Bold), Brushes.Black, new Rectangle(0, (int)fTopMargin, 850, 80), centerText);
            myGraphics.DrawString("Date: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString(), fText, Brushes.Black, new Rectangle(0, 30 + (int)fTopMargin, 850, 40), centerText);
            myGraphics.DrawString(Program.strFName + (Program.strCName == "" ? "" : "     Client: " + Program.strCName) + "     Data: " + Program.currentDataFileTruncated, fText, Brushes.Black, new Rectangle(0, 45 + (int)fTopMargin, 850, 40), centerText);
            // Pre-increment, so the first page prints 'Page 1'.
            myGraphics.DrawString("Page " + ++iPageNo, fText, Brushes.Black, 700, fTopMargin);

            // Rule line drawn 8 units above the body.
            myGraphics.DrawLine(new Pen(Color.Black, (float)0.5), 0, fTopMarginBody - 8, 850, fTopMarginBody - 8);


            int i = 0;

            // Row i is drawn at fTopMarginBody + (i + 1) * fLineHeight, so the first row sits one
            // line below the body top.
            while (iRowNo < ((ArrayList)(Program.genericObject)).Count && i < fLines)
            {
                myGraphics.DrawString((string)((ArrayList)(Program.genericObject))[iRowNo++], fText, Brushes.Black, new PointF(fLeftMargin, (i++) * fLineHeight + fTopMarginBody + fLineHeight));
            }

            // Rows remain, so another page is requested and the counters are kept.
            if (iRowNo < ((ArrayList)(Program.genericObject)).Count)
            {
                ev.HasMorePages = true;
                return;
            }
            // Last page drawn: both counters reset, so the next preview render or print starts
            // again at page 1, row 0.
            iRowNo = iPageNo = 0;
        }

        /// <summary>
        /// Returns everything after the first space, i.e. the range part of a pair's text: 'MW-1
        /// overall:1/1/2000-12/31/2099' gives 'overall:1/1/2000-12/31/2099'. With no space, IndexOf
        /// returns -1, so the start is 0 and the length is the whole text, and the bare name comes
        /// back unchanged. A null argument throws, and the catch returns "".
        /// </summary>
        internal string extractDateRange(string pNodeText)
        {
            try
            {
                return pNodeText.Substring(pNodeText.IndexOf(" ") + 1, pNodeText.Length - pNodeText.IndexOf(" ") - 1);
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
