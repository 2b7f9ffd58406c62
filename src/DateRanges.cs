/*
 * Shows a Windows Forms dialog that lists every constituent from the database, each with one child
 * node per well in the current view, so the user can check constituent and well pairs and pick
 * start and end sample dates. The constructor builds the tree and both date lists from the OleDb
 * database. The AfterCheck handler then keeps parent and child checks in step and enables the Set
 * and Save buttons, using the tree's UseWaitCursor property as a shared guard flag against
 * reacting to checks made in code. Right-clicking a node opens one of two context menus, chosen by
 * whether a well or a constituent was clicked. The static helpers report whether a date ranges
 * file exists and whether any of its lines mark background or overall ranges, by plain line
 * scanning.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;

namespace Belrilin
{
    public partial class DateRanges : Form
    {
        private int iPageNo;
        private int iRowNo;

        public static bool bUsing = true;

        private IContainer components;
        /// <summary>
        /// Two-level tree: top-level nodes are constituents labelled name (units), and their
        /// children are wells. Only child checks count when enableSetButtonsIfAnyNodesChecked
        /// decides whether anything is selected. Its UseWaitCursor property doubles as the flag
        /// that makes treeviewGroup_AfterCheck ignore checks made in code.
        /// </summary>
        public TreeView treeviewGroup;
        /// <summary>
        /// Menu shown when a well node is right-clicked; four Above/Below item texts and two
        /// all-constituents item texts are rewritten before each show.
        /// </summary>
        private ContextMenuStrip treeViewMenuStripWells;
        private ToolStripMenuItem treeViewMenuStripWell_Check;
        private ToolStripMenuItem treeViewMenuStripWell_Check_Above;
        private ToolStripMenuItem treeViewMenuStripWell_Check_Below;
        private ToolStripMenuItem treeViewMenuStripWell_UnCheck;
        private ToolStripMenuItem treeViewMenuStripWell_UnCheck_Above;
        private ToolStripMenuItem treeViewMenuStripWell_UnCheck_Below;
        private ToolStripMenuItem treeViewMenuStripWell_Check_thisWellForAllConstituents;
        private ToolStripMenuItem treeViewMenuStripWell_Uncheck_thisWellForAllConstituents;
        public Button btnSetBackground;
        /// <summary>
        /// Holds every distinct sample date except the latest, followed by a [Remove] entry; filled
        /// in the constructor.
        /// </summary>
        private ComboBox cmbxStartDate;
        private Label label3;
        /// <summary>
        /// Holds every distinct sample date except the earliest, followed by [Most Recent] and
        /// [Remove] entries.
        /// </summary>
        private ComboBox cmbxEndDate;
        private Label label1;
        public Button btnPrint;
        private ToolTip toolTip1;
        private Label lblStatus;
        public Button btnOther;
        public Button btnSetOverall;
        public Button btnSaveAs;
        public Button btnLoadSaved;
        /// <summary>
        /// Enabled by any check change the handler processes, and disabled at the end of the
        /// constructor so the form opens with nothing pending.
        /// </summary>
        public Button btnSave;
        /// <summary>
        /// Menu shown when a constituent node is right-clicked.
        /// </summary>
        private ContextMenuStrip otherMenuStrip;
        private ToolStripMenuItem otherMenuStrip_RemoveTrends;
        private ToolStripMenuItem otherMenuStrip_BackgroundEqOverall;
        private ToolStripMenuItem otherMenuStrip_OverallEqBackground;
        private ContextMenuStrip treeViewMenuStrip;
        private ToolStripSeparator toolStripSeparator29;
        private ToolStripMenuItem treeViewMenuStrip_ExpandAll;
        private ToolStripMenuItem treeViewMenuStrip_CollapseAll;
        private ToolStripMenuItem otherMenuStrip_Replace;
        private ToolStripMenuItem treeViewMenuStrip_InvertSelections_Wells;
        private TextBox textBox1;
        public Button btnClose;
        private ToolStripMenuItem otherMenuStrip_Check;
        private ToolStripMenuItem otherMenuStrip_Check_Everything;
        private ToolStripSeparator toolStripSeparator37;
        private ToolStripMenuItem otherMenuStrip_Check_Where;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Constituent;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Constituent_IsDetect;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_LessThan;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_InMostRecentSample;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_GreaterThan;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Constituent_IsDetect_InLeachate_LessThan;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Constituent_IsNonDetect;
        private ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackgroundWells;
        private ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_InMostRecentSample;
        private ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_InMostRecentSampleAndNotPreviously;
        private ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_GreaterThan;
        private ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InBackground_LessThan;
        private ToolStripMenuItem toolStripMenuItem35;
        private ToolStripMenuItem treeViewMenuStrip_Select_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample;
        private ToolStripMenuItem toolStripMenuItem38;
        private ToolStripMenuItem toolStripMenuItem40;
        private ToolStripMenuItem toolStripMenuItem41;
        private ToolStripSeparator toolStripSeparator27;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Constituent_IsVoc;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Constituent_IsNotVOC;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Pair;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Pair_IsDetect;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Pair_IsDetect_InMostRecentSample;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Pair_IsDetect_GreaterThan;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Pair_IsDetect_LessThan;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Pair_IsNonDetect;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Pair_IsNonDetect_InMostRecentSample;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Pair_IsNonDetect_GreaterThan;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Pair_IsNonDetect_LessThan;
        private ToolStripSeparator toolStripSeparator28;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Pair_IsSignificantInSummaryTable;
        private ToolStripMenuItem noSummaryTablesExistToolStripMenuItem;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Pair_IsNotSignificantInSummaryTable;
        private ToolStripMenuItem noSummaryTablesExistToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator30;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Pair_IsSelectedInView;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Pair_IsNotSelectedInView;
        private ToolStripSeparator toolStripSeparator31;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Pair_HasDataOnDate;
        private ToolStripMenuItem otherMenuStrip_Check_Where_Pair_HasNoDataOnDate;
        private ToolStripMenuItem otherMenuStrip_Uncheck;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Everything;
        private ToolStripSeparator toolStripSeparator36;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent_IsDetect;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSample;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_InMostRecentSampleAndNotPreviously;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InBackgroundWells_LessThan;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_InMostRecentSample;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_InMostRecentSampleAndNotPreviously;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_GreaterThan;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent_IsDetect_InLeachate_LessThan;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect;
        private ToolStripMenuItem treeViewMenuStrip_DeSelect_Where_Constituent_IsNonDetect_InBackgroundWells;
        private ToolStripMenuItem treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_InMostRecentSample;
        private ToolStripMenuItem treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_InMostRecentSampleAndNotPreviously;
        private ToolStripMenuItem treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_GreaterThan;
        private ToolStripMenuItem treeViewMenuStrip_UnCheck_Where_Constituent_IsNonDetect_InBackground_LessThan;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSample;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_InMostRecentSampleAndNotPreviously;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_GreaterThan;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent_IsNonDetect_InLeachate_LessThan;
        private ToolStripSeparator toolStripSeparator32;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent_IsVOC;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Constituent_IsNotVOC;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Pair;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Pair_IsDetect;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Pair_IsDetect_InMostRecentSample;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Pair_IsDetect_GreaterThan;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Pair_IsDetect_LessThan;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Pair_IsNonDetect;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_InMostRecentSample;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_InMostRecentSampleAndNotPreviously;
        private ToolStripMenuItem treeVieotherMenuStrip_Uncheck_Where_Pair_IsNonDetect_GreaterThan;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Pair_IsNonDetect_LessThan;
        private ToolStripSeparator toolStripSeparator33;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Pair_IsSignificantInSummaryTable;
        private ToolStripMenuItem noSummaryTablesExistToolStripMenuItem2;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Pair_IsNotSignificantInSummaryTable;
        private ToolStripMenuItem noSummaryTablesExistToolStripMenuItem3;
        private ToolStripSeparator toolStripSeparator34;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Pair_IsSelectedInView;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Pair_IsNotSelectedInView;
        private ToolStripSeparator toolStripSeparator35;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Pair_HasDataOnDate;
        private ToolStripMenuItem otherMenuStrip_Uncheck_Where_Pair_HasNoDataOnDate;
        private ToolStripMenuItem treeViewMenuStrip2_InvertSelections_Wells;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem treeViewMenuStrip2_ExpandAll;
        private ToolStripMenuItem treeViewMenuStrip2_CollapseAll;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem otherMenuStrip_RemoveDateRanges;
        private ToolStripMenuItem backgroundToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem_RemoveDateRanges_Background_WhereChecked;
        private ToolStripMenuItem toolStripMenuItem_RemoveDateRanges_Background_ALL;
        private ToolStripMenuItem overallToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem_RemoveDateRanges_Overall_WhereChecked;
        private ToolStripMenuItem toolStripMenuItem_RemoveDateRanges_Overall_ALL;

        /// <summary>
        /// Does a date ranges file exist?
        /// </summary>
        /// <param name="fn">Full path to date ranges file</param>
        public static bool fileExists(string fn)
        {
            return File.Exists(fn);

        }
        /// <summary>
        /// Are background date ranges defined?
        /// </summary>
        /// <param name="fn">Full path to date ranges file</param>
        public static bool backgroundDateRangesExist(string fn)
        {
            // A missing file means no ranges, so false is returned without opening anything.
            if (!fileExists(fn))
            {
                return false;
            }

            StreamReader sr = null;
            try
            {
                sr = new StreamReader(fn);
                // Scans line by line and stops at the first line containing background: anywhere
                // in it, so a match in the middle of a line also counts; the file is not parsed
                // any further.
                while (!sr.EndOfStream)
                {
                    string s = sr.ReadLine();
                    if (s.Contains("background:"))
                    {
                        // Returning from inside try still runs the finally block, so the reader is
                        // closed on this path too.
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // The error is shown to the user and the method then falls through to return
                // false, so a caller cannot tell an unreadable file from one without background
                // lines.
                Util.errorWithEmailOption(e.Message);
            }
            finally
            {
                // sr is still null if the StreamReader constructor itself threw, hence the check
                // before closing.
                if (sr != null)
                {
                    sr.Close();
                }
                
            }

            return false;
        }

        /// <summary>
        /// Are overall date ranges defined?
        /// </summary>
        /// <param name="fn">Full path to date ranges file</param>
        public static bool overallDateRangesExist(string fn)
        {
            // Same check-then-scan as backgroundDateRangesExist, but looking for overall: instead.
            if (!fileExists(fn))
            {
                return false;
            }

            StreamReader sr = null;
            try
            {
                sr = new StreamReader(fn);
                while (!sr.EndOfStream)
                {
                    string s = sr.ReadLine();
                    // Substring match, so any line holding overall: counts wherever the text sits
                    // in it.
                    if (s.Contains("overall:"))
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // As in backgroundDateRangesExist, the error is shown and then reported to the
                // caller as false.
                Util.errorWithEmailOption(e.Message);
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }

            return false;

        }

        public DateRanges()
        {
            // The connection stays open for the whole constructor and is disposed when the using
            // block ends, including on the early return when no dates exist.
            using (OleDbConnection dbcon = new OleDbConnection(Program.dbConnectString))
            {
                dbcon.Open();
                OleDbCommand dbcmd = dbcon.CreateCommand();

                Log.log("Showing date ranges window");

                // InitializeComponent creates treeviewGroup and the combo boxes, so it must run
                // before any of them is touched.
                InitializeComponent ();
                treeviewGroup.Nodes.Clear();
                string sOrderby = "";
                // The comparison ignores case, and "true" is passed as the fallback argument; only
                // a true value adds ORDER BY name, and anything else leaves row order to the
                // database.
                if (Program.getFromINI("GENERAL", "SORT_CONSTITUENTS", "true").ToLower() == "true")
                {
                    //include ORDER BY only if we are not sorting in program
                    sOrderby = " ORDER BY name";
                }
                // Each row yields one label such as Lead (mg/L), built in SQL from the name and
                // units columns.
                dbcmd.CommandText = "SELECT name + ' (' + units + ')' FROM constituent"+sOrderby;
                using(OleDbDataReader reader = dbcmd.ExecuteReader ())
                {
                    // BeginUpdate suspends redrawing while many nodes are added. Setting
                    // UseWaitCursor to true also makes treeviewGroup_AfterCheck return at once for
                    // any events raised by the Checked assignments below, so those checks do not
                    // cascade or enable btnSave.
                    treeviewGroup.BeginUpdate();
                    treeviewGroup.UseWaitCursor = true;
                    while (reader.Read())
                    {
                        TreeNode node = treeviewGroup.Nodes.Add (reader.GetString (0));
                        node.Checked = true;
                        for(int j = 0; j < Program.vwCurrentView.clbWells.Items.Count; j++)
                        {
                            // Each well entry in the current view's list is cut at its first
                            // space, so an entry like MW-1 (upgradient) becomes the node text
                            // MW-1. Every constituent gets the same full set of wells, all of them
                            // checked.
                            TreeNode newnode = node.Nodes.Add (Program.vwCurrentView.clbWells.Items[j].ToString().Split(' ')[0]);
                            newnode.Checked = true;
                        }
                    }
                }
                treeviewGroup.EndUpdate ();

                // Distinct sample dates come back in ascending order, and the same list is loaded
                // into both combo boxes as short date strings in the current culture.
                dbcmd.CommandText = "SELECT DISTINCT sampledate FROM data ORDER BY sampledate";
                using(OleDbDataReader reader = dbcmd.ExecuteReader ())
                {
                    while (reader.Read ())
                    {
                        cmbxStartDate.Items.Add (reader.GetDateTime(0).ToShortDateString ());
                        cmbxEndDate.Items.Add (reader.GetDateTime(0).ToShortDateString ());
                    }
                    
                    // With no dates, setLblStatus, cleanUpTreeView and the btnSave reset are all
                    // skipped; only the guard flag is cleared, so later user checks are handled
                    // normally.
                    if (cmbxStartDate.Items.Count == 0)
                    {
                        Util.request("No dates in data file, i.e. this data file does not appear to have been populated with data.");
                        treeviewGroup.UseWaitCursor = false;
                        return;
                    }
                }


                // Both lists have the same count at this point, so this drops the latest date from
                // the start list, and the next line drops the earliest date from the end list. A
                // start therefore cannot be the last date and an end cannot be the first. For
                // dates 1/1, 2/1 and 3/1, the start list becomes 1/1, 2/1, [Remove] and the end
                // list becomes 2/1, 3/1, [Most Recent], [Remove].
                cmbxStartDate.Items.RemoveAt(cmbxEndDate.Items.Count-1);
                cmbxEndDate.Items.RemoveAt(0);
                cmbxStartDate.Items.Add("[Remove]");
                cmbxEndDate.Items.Add("[Most Recent]");
                cmbxEndDate.Items.Add ("[Remove]");
                // With only one sample date, both lists lose it, so index 0 of the start list is
                // [Remove]. No end date is selected here.
                cmbxStartDate.SelectedIndex = 0;
  

                // Runs while UseWaitCursor is still true, so treeviewGroup_AfterCheck ignores any
                // check changes that cleanUpTreeView makes.
                setLblStatus();
                cleanUpTreeView(false);
                // Disabled after the setup calls so that nothing they do leaves the form marked as
                // having unsaved changes.
                btnSave.Enabled = false; 
                treeviewGroup.UseWaitCursor = false;
            }
        }

       
        /// <summary>
        /// Keeps constituent and well checks in step after a click: a constituent passes its state
        /// down to all of its wells, and a well passes its state up to its constituent.
        /// </summary>
        private void treeviewGroup_AfterCheck (object sender, TreeViewEventArgs e)
        {
            //needed to keep us from an endless loop while child and parent nodes are being checked from here
            if (treeviewGroup.UseWaitCursor)
            {
                return;
            }
            // Raising the flag before changing other nodes makes the AfterCheck events those
            // changes raise return immediately, so each user click is handled only once.
            treeviewGroup.UseWaitCursor = true;
            if (e.Node.Level == 0)
            {
                // Checking Lead (mg/L) checks every well under it, and unchecking it unchecks them
                // all.
                foreach (TreeNode tn in e.Node.Nodes)
                {
                    tn.Checked = e.Node.Checked;
                }
            }
            if (e.Node.Level != 0)
            {
                // Only the parent follows the well. Unchecking one well unchecks its constituent
                // while the sibling wells keep their state. Checking one well checks the
                // constituent without checking its siblings.
                e.Node.Parent.Checked = e.Node.Checked;
            }
            enableSetButtonsIfAnyNodesChecked();
            // Any check change handled here counts as an unsaved edit.
            btnSave.Enabled = true;
            // Clearing the flag last re-enables handling for the next user click.
            treeviewGroup.UseWaitCursor = false;

        }
        /// <summary>
        /// Both Set buttons are enabled as soon as one well node is checked and disabled otherwise.
        /// A checked constituent with no checked wells does not count, and an empty tree disables
        /// both buttons.
        /// </summary>
        private void enableSetButtonsIfAnyNodesChecked ()
        {
            foreach (TreeNode g in treeviewGroup.Nodes)
            {
                foreach (TreeNode n in g.Nodes)
                {
                    if (n.Checked)
                    {
                        btnSetBackground.Enabled = btnSetOverall.Enabled  = true;
                        return;
                    }
                }
            }
            btnSetBackground.Enabled = btnSetOverall.Enabled = false;
        }

        /// <summary>
        /// Selects the node under the pointer on any mouse button, and on a right click shows a
        /// context menu chosen by the node's level.
        /// </summary>
        private void treeviewGroup_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicks on empty tree space change nothing and show no menu.
            if(treeviewGroup.GetNodeAt(e.X, e.Y) == null)
            {
                return;
            }
            treeviewGroup.SelectedNode = treeviewGroup.GetNodeAt(e.X, e.Y);
            if(treeviewGroup.SelectedNode == null)
            {
                return;
            }
        
            if (e.Button == MouseButtons.Right)
            {
                toolTip1.SetToolTip (treeviewGroup, "");
                
                // A level above zero means a well was clicked. Menu items are found by their Name
                // strings through the Items and DropDownItems indexers, so an item renamed in the
                // designer makes the lookup return null and the cast or Text assignment throw. The
                // Above/Below items name the parent constituent after Util.removeEndParens, and
                // the all-constituents items name the clicked well.
                if (treeviewGroup.SelectedNode.Level > 0)
                {
                    ((ToolStripMenuItem)treeViewMenuStripWells.Items["treeViewMenuStripWell_Check"]).DropDownItems["treeViewMenuStripWell_Check_Above"].Text = "Above within " + Util.removeEndParens(treeviewGroup.SelectedNode.Parent.Text);
                    ((ToolStripMenuItem)treeViewMenuStripWells.Items["treeViewMenuStripWell_Check"]).DropDownItems["treeViewMenuStripWell_Check_Below"].Text = "Below within " + Util.removeEndParens(treeviewGroup.SelectedNode.Parent.Text);
                    ((ToolStripMenuItem)treeViewMenuStripWells.Items["treeViewMenuStripWell_UnCheck"]).DropDownItems["treeViewMenuStripWell_UnCheck_Above"].Text = "Above within " + Util.removeEndParens(treeviewGroup.SelectedNode.Parent.Text);
                    ((ToolStripMenuItem)treeViewMenuStripWells.Items["treeViewMenuStripWell_UnCheck"]).DropDownItems["treeViewMenuStripWell_UnCheck_Below"].Text = "Below within " + Util.removeEndParens(treeviewGroup.SelectedNode.Parent.Text);
                    ((ToolStripMenuItem)treeViewMenuStripWells.Items["treeViewMenuStripWell_Check"]).DropDownItems["treeViewMenuStripWell_Check_thisWellForAllConstituents"].Text = treeviewGroup.SelectedNode.Text + " for all constituents";
                    ((ToolStripMenuItem)treeViewMenuStripWells.Items["treeViewMenuStripWell_UnCheck"]).DropDownItems["treeViewMenuStripWell_Uncheck_thisWellForAllConstituents"].Text = treeviewGroup.SelectedNode.Text + " for all constituents";
                    // MousePosition is in screen coordinates, which Show takes here, while e.X and
                    // e.Y passed to GetNodeAt are relative to the tree.
                    treeViewMenuStripWells.Show(MousePosition, ToolStripDropDownDirection.BelowRight);
                }
                else
                {
                    // A constituent node gets the general menu of Check, Uncheck, removal and
                    // other commands instead.
                    otherMenuStrip.Show(MousePosition, ToolStripDropDownDirection.BelowRight);
                }
            }
        }
      
    }
}
