/*
 * Event handlers and helpers for the main form. They keep the tree and the well checklist in step,
 * pick and unlock a data file before handing it to Program.openThisFile, open saved views, show
 * right-click menus for the tree and the two date lists, build normality-test report text, and
 * enable or rebuild menu items as menus open. Most handlers share static state on Program, such as
 * currentMDBFilePath, gValues, genericObject and header, and log each action through Log.log.
 * Choosing a data file is also the fallback for handlers that need one: they call
 * mnuFile_SelectData_Click and then recheck Program.currentMDBFilePath. The date-list right-click
 * handlers focus their list before showing the shared DateMenuStrip, which is how mnuDate_Click
 * later tells which list the menu belongs to.
 */
#region Using Directives

using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

#endregion

namespace Belrilin
{
    public partial class View : System.Windows.Forms.Form
    {
        #region Public Methods (3) 

        /// <summary>
        /// Brings node colours and the clbWells check states in line with the tree's check boxes.
        /// The top-level nodes are walked twice: first for colours, then to count, for each child
        /// index, how many top-level nodes have that child checked. Each child node's Index is used
        /// as an index into clbWells, so every top-level node must list its children in clbWells
        /// order and have no more children than clbWells has items.
        /// </summary>
        public void cleanUpTreeView()
        {
            //set color: for each node which has at least one descendant, check if any descendants are // not checked. if none that are not checked, set color (ForeColor) to Black.        
            foreach (TreeNode tnGroup in treeviewGroup.Nodes)
            {
                // Becomes true when at least one child of this top-level node is checked, and it
                // alone decides the parent's colour: black if any child is checked, gray if none
                // is or if there are no children.
                bool tmpBool = false;
                foreach (TreeNode tnConstituent in tnGroup.Nodes)
                {
                    // A child is drawn gray whenever its parent is unchecked, whatever the child's
                    // own check state.
                    tnConstituent.ForeColor = tnGroup.Checked ? Color.Black : Color.Gray;
                    if (tnConstituent.Checked)
                    {
                        tmpBool = true;
                    }
                }
                tnGroup.ForeColor = tmpBool ? Color.Black : Color.Gray;
            }

            // Get rowCheckCounts
            int[] numConstituentsChecked = new int[clbWells.Items.Count];
            // Counting pass: with three top-level nodes, for example, a well whose child node is
            // checked under two of them gets a count of 2.
            foreach (TreeNode tnGroup in treeviewGroup.Nodes)
            {
                foreach (TreeNode tnConstituent in tnGroup.Nodes)
                {
                    if (tnConstituent.Checked)
                    {
                        numConstituentsChecked[tnConstituent.Index]++;
                    }
                }
            }

            //set item indeterminate state for wells where some but not all constituents are checked.
            for (int i = 0; i < numConstituentsChecked.Length; i++)
            {
                // A count of 0 clears the well, and a count equal to the number of top-level nodes
                // checks it. Anything in between, such as 2 of 3, makes it indeterminate.
                if (numConstituentsChecked[i] == 0)
                {
                    clbWells.SetItemChecked(i, false);
                }
                else if (numConstituentsChecked[i] == treeviewGroup.Nodes.Count)
                {
                    clbWells.SetItemChecked(i, true);
                }
                else
                {
                    clbWells.SetItemCheckState(i, CheckState.Indeterminate);
                    // The same tooltip text is set on the whole list each time an indeterminate
                    // well is found. Nothing in this method clears it, so it stays once any well
                    // has been indeterminate.
                    toolTip1.SetToolTip(clbWells, "A gray (indeterminate) checkbox indicates that the " + Program.strMP.ToLower() + " is selected for some, but not all, constituents." + Environment.NewLine + "Click to select for all constituents, click again to deselect for all constituents.");  // 2023.11.22 v10.0.18: added Program.strMP.ToLower()
                }
            }
        }
            
        /// <summary>
        /// Logs with a blank line before the entry and hands shutdown to Program.exit.
        /// </summary>
        private void mnuFile_Exit_Click(Object sender, EventArgs e)
        {
            Log.log("menu File->Exit", Log.LogPriority.b_blankLineBefore);
            Program.exit();
        }

        /// <summary>
        /// Lets the user pick a data file, rejects unsuitable paths, clears an in-use lock on
        /// newer-format files, redirects old-format files when needed, and finally opens the result
        /// with Program.openThisFile. Every refusal or cancel returns early, and only a failed open
        /// calls setNoDataFile. Other handlers call this with a null EventArgs when no file is open
        /// and then recheck Program.currentMDBFilePath.
        /// </summary>
        public void mnuFile_SelectData_Click(Object sender, EventArgs e)
        {
            string newName = null;
            Log.log("menu File->Select Datafile", Log.LogPriority.b_blankLineBefore);
            // Switching files is refused while the stored print jobs window is showing.
            if (Program.printPreview != null && Program.printPreview.Visible)
            {
                Util.error("Cannot switch data file when Stored Print Jobs window is open.");
                return;
            }
            // A false result means the user cancelled saving the current view, so nothing is
            // changed.
            if (!Program.vwCurrentView.saveViewIfNecessary())
            {
                Log.log("Cancel File->Select Datafile");
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            // The current file is closed before the dialog appears, so a cancel or any rejection
            // below leaves no file open.
            Program.closeThisFile();
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.Title = "Select a Belrilin v.9.x or v.10.x Data File";
            openFileDialog1.Filter = "Belrilin Data Files|*.belrilin;*.mdb";
            openFileDialog1.AddExtension = false;
            // The start folder is the application's data subfolder only when Program.strDraft is
            // non-empty; otherwise the dialog's default folder is used.
            if (Program.strDraft != null && Program.strDraft != "")
            {
                openFileDialog1.InitialDirectory = Application.StartupPath + "\\data";
            }
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Cleared as soon as a file has been chosen and before the path checks, so a rejected
            // path also leaves no view data set.
            Program.viewDataSet = null;
            // Paths flagged by Util.hasBadCharacters are refused; the message names single quotes
            // and pound signs.
            if (Util.hasBadCharacters(openFileDialog1.FileName))
            {
                Util.error("Sorry, file/path names in Belrilin cannot contain single quote or pound sign.");
                return;
            }
            if (Util.fnRootNoPath(openFileDialog1.FileName).EndsWith(" "))
            {
                Util.error("File name root cannot end in a space.");
                return;
            }

            // The three folder checks compare against the startup path plus a trailing backslash,
            // so they refuse only files inside tmp, util or backup or their subfolders.
            // String.StartsWith here is case-sensitive.
            if (openFileDialog1.FileName.StartsWith(Application.StartupPath + "\\tmp\\"))
            {
                Util.error("Folder " + Application.StartupPath + "\\tmp is for internal use only.");
                return;
            }
            if (openFileDialog1.FileName.StartsWith(Application.StartupPath + "\\util\\"))
            {
                Util.error("Data files may not be located in folder " + Application.StartupPath + "\\util or any of its subfolders.");
                return;
            }
            if (openFileDialog1.FileName.StartsWith(Application.StartupPath + "\\backup\\"))
            {
                Util.error("Please copy the file out of the backup folder before using it.");
                return;
            }

            // thisFileName may be replaced below by the unlocked name or the copied name.
            string thisFileName = openFileDialog1.FileName;
            //GoldSim? Newer Belrilin file?
            if (thisFileName.ToLower().EndsWith(".belrilin"))
            {
                // make sure the .Belrilin is unlocked
                string machineName = Util.DotBelrilinFileIsInUseBy(thisFileName);
                // A non-empty machine name means the .belrilin file is marked in use. The unlock
                // step renames it to newName, and the file is reopened under that name.
                if (machineName != "")
                {
                    // The unlocked name is obtained before the user is asked; nothing is renamed
                    // until the File.Move below.
                    newName = Util.SetDotBelrilinFileIsInUse(thisFileName, false);
                    //get rid of .mdb.mdb from file name. This can occur if you open a corrupt folder and use File->New.
                    if (newName.ToLower().EndsWith(".mdb.mdb"))
                    {
                        // Keeps the text before the first ".mdb.mdb" and adds a single ".mdb", so
                        // "site.mdb.mdb" becomes "site.mdb".
                        newName = newName.Remove(newName.ToLower().IndexOf(".mdb.mdb")) + ".mdb";
                    }
                    // A lock held by this same machine is treated as left over from an unclean
                    // exit: it is only logged, and unlocking goes ahead without asking. A lock
                    // held by another machine needs the user to pick Unlock, and any other answer
                    // returns.
                    if (Util.DotBelrilinFileIsInUseBy(thisFileName) == Environment.MachineName)
                    {
                        Log.log("File was not properly closed. Unsaved changes made in last session may be lost.");
                    }
                    else if (Util.request("Selected data file is currently locked (by machine ID " + machineName + "). Click Unlock ONLY if you are certain that no one is using the file.", MessageBoxIcon.Exclamation, new string[] { "Keep Locked", "Unlock"}) != "Unlock")
                    {
                        return;
                    }
                    try
                    {
                        // Any existing file at the target name is deleted first, because File.Move
                        // throws when the destination already exists.
                        if (File.Exists(newName))
                        {
                            File.Delete(newName);
                        }
                        File.Move(thisFileName, newName);
                    }
                    catch (Exception ex)
                    {
                        // A rename failure is reported with the Windows message and stops the
                        // open, with thisFileName still pointing at the locked file.
                        Util.errorWithEmailOption("Unable to rename file " + thisFileName + ". Error received from Windows: " + ex.Message);
                        return;
                    }
                    // From here on the renamed file is processed; if its name ends in .mdb it also
                    // goes through the old-format checks below.
                    thisFileName = newName;
                }
            }
            // Old-format files, including one just renamed above, get two extra checks: one for a
            // newer-format sibling and one for the in-use marker in the name.
            if (thisFileName.ToLower().EndsWith(".mdb"))
            {
                // make sure newer Belrilin data file doesn't exist
                if (File.Exists(thisFileName.Remove(thisFileName.LastIndexOf('.')) + ".Belrilin"))
                {
                    // Any answer other than Continue returns without opening anything.
                    if (Util.request("You are opening \"" + Util.fnRootNoPath(thisFileName) + ".mdb\".\n\nA newer file called \"" + Util.fnRootNoPath(thisFileName) + ".Belrilin\" exists in the same folder.  You may want to cancel and then select the newer file.", MessageBoxIcon.Exclamation, new string[] { "Cancel", "Continue" }) != "Continue")
                    {
                        return;
                    }
                }
                //opening GoldSim mdb file, open it as new mdb
                if (thisFileName.Contains("(in use by Belrilin on"))
                {
                    // A name carrying the in-use marker is copied to the text before the marker
                    // plus ".mdb", overwriting any file already there, and the copy is opened
                    // instead of the marked file.
                    newName = thisFileName.Remove(thisFileName.IndexOf("(in use by Belrilin on")) + ".mdb";
                    File.Copy(thisFileName, newName, true);
                    thisFileName = newName;
                }
            }
            // setNoDataFile runs only when openThisFile reports failure; the earlier returns skip
            // it.
            if (!Program.openThisFile(thisFileName))
            {
                setNoDataFile();
                return;
            }
        }

        /// <summary>
        /// Saves the current view if needed, makes sure a data file is open by asking for one if
        /// not, then shows the SelectView dialog modally.
        /// </summary>
        public void mnuFile_OpenView_Click(Object sender, EventArgs e)
        {
            Log.log("menu Views->Open", Log.LogPriority.b_blankLineBefore);
            if (!saveViewIfNecessary())
            {
                Log.log("cancel Views-Open");
                return;
            }
            // With no file open, the file picker runs first, and the second check stops here if
            // the user still did not open one.
            if (Program.currentMDBFilePath == null)
            {
                mnuFile_SelectData_Click(sender, null);
            }
            if (Program.currentMDBFilePath == null)
            {
                return;
            }
            SelectView selViewFrm = new SelectView();
            selViewFrm.ShowDialog();
        }

        /// <summary>
        /// A right click on a tree node shows one of two context menus. Child nodes get the well
        /// menu, whose select and deselect captions name the parent; top-level nodes get the
        /// general tree menu. Clicks away from any node and left clicks do nothing here.
        /// </summary>
        private void treeviewGroup_MouseDown(object sender, MouseEventArgs e)
        {
            if (treeviewGroup.GetNodeAt(e.X, e.Y) == null)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                // The CA item is added at most once: only when the standards setting is "CA" and
                // no item with its name is already on the strip. Nothing here removes it, so it
                // stays on the strip if the setting changes later.
                if (Program.strStandards == "CA" && treeViewMenuStrip.Items.Find("mnutreeView_CA", false).Length == 0)   // 2022.01.28
                {
                    ToolStripMenuItem mnutreeView_CA = new ToolStripMenuItem("CA Intra" + Program.strMP.ToLower() + " NS Scope...");
                    mnutreeView_CA.Click += new EventHandler(mnutreeView_CA_Click);
                    mnutreeView_CA.Name = "mnutreeView_CA";
                    treeViewMenuStrip.Items.Add(mnutreeView_CA);
                }

                // A right click moves the selection to the node under the pointer, so the menu
                // handlers can act on treeviewGroup.SelectedNode.
                treeviewGroup.SelectedNode = treeviewGroup.GetNodeAt(e.X, e.Y);
                if (treeviewGroup.SelectedNode == null)
                {
                    return;
                }

                // A level above zero means a child node. Its parent's text, with the trailing
                // parentheses removed by Util.removeEndParens, goes into both menu captions after
                // "Select within " or "Deselect within ".
                if (treeviewGroup.SelectedNode.Level > 0)
                {

                    ((ToolStripMenuItem)treeViewMenuStripWells.Items["treeViewMenuStripWell_Select"]).Text = "Select within " + Util.removeEndParens(treeviewGroup.SelectedNode.Parent.Text);
                    ((ToolStripMenuItem)treeViewMenuStripWells.Items["treeViewMenuStripWell_DeSelect"]).Text = "Deselect within " + Util.removeEndParens(treeviewGroup.SelectedNode.Parent.Text);
                    treeViewMenuStripWells.Show(Control.MousePosition, ToolStripDropDownDirection.BelowRight);
                }
                else
                {
                    treeViewMenuStrip.Show(Control.MousePosition, ToolStripDropDownDirection.BelowRight);
                }
            }
        }
        #endregion Public Methods 

        #region Private Methods (14)
        /// <summary>
        /// Builds a normality report for the current constituent as padded text rows in
        /// Program.genericObject and sets Program.header. test picks the method: text containing
        /// "shapiro" selects the Shapiro-Wilk family, "coef" selects coefficient of variation, and
        /// anything else selects chi-squared. With bLadderOfPowers every
        /// Stats.Transformation.WhatTransformation value is tried; otherwise only the untransformed
        /// data is reported, plus a log row for the Shapiro and chi-squared tests. When upgradient
        /// data come from more than one well, a pooled background well is temporarily added to
        /// Program.gValues.
        /// </summary>
        private void normalityReport(string test, bool bLadderOfPowers)  // 2024.01.17
        {
            // 999 marks that alpha is chosen for each well from its n. The flag is captured once,
            // before the Shapiro loop overwrites Normality.Alpha, and 999 is exactly representable
            // as a float, so the equality test is exact.
            bool shapiroAlphaBasedOnN = Normality.Alpha == 999f;  // wow, floats can be directly compared like this?
            iPageNo = 0;
            iRowNo = 1;
            Stats.Transformation transform;
            int iTextHeadings = 22;
            DataStore ds;
            string resultStr;
            double calcStat;
            double critStat=-1;
            int n;
            // Kept so that the pooled rows appended to Program.gValues can be cut off again after
            // the report.
            int originalGValuesCount = Program.gValues.Count;
            MonitoringPoint mpPooled = new MonitoringPoint("Pooled Background", "u");
            DataStore genPooled = new DataStore();
            bool multipleWells = false;
            DataPoint dprev = null;
            // Each upgradient point, with a gradient of "u" in any case, is cloned into genPooled
            // with MPIndex set to the current length of ampMPs, the index the pooled well gets
            // when it is appended below. multipleWells becomes true as soon as two consecutive
            // upgradient points have different MPIndex values.
            foreach (DataPoint dp in Program.gValues)
            {
                if (dp.gradient.ToLower() == "u")
                {
                    if (dprev != null && dp.MPIndex != dprev.MPIndex)
                    {
                        multipleWells = true;
                    }
                    dprev = dp.clone();
                    DataPoint dpPooled = dp.clone();
                    dpPooled.MPIndex = MonitoringPoint.ampMPs.Length;  // index of new(last) MP
                    genPooled.Add(dpPooled);
                }
            }
            // With a single upgradient well no pooling happens, and gValues is left untouched.
            if (multipleWells)
            {
                // Non-detect handling for the pooled set is decided only when the set has any
                // non-detects. An explicit RL or RL/2 option is just logged; otherwise the share
                // of non-detects decides, so 10% uses simple substitution (RL/2) and 15% or more
                // uses RL.
                if (genPooled.percentNDs(true,false) > 0)
                {
                    if (Program.optionsInUse.ARLWindow.rbtnNDMDL.Checked)
                    {
                        Log.log("Pooled background non-detect substitution = RL (i.e. not RL/2)");
                    }
                    else if (Program.optionsInUse.ARLWindow.rbtnNDMDL2.Checked)
                    {
                        Log.log("Pooled background non-detect substitution = RL/2");
                    }
                    else
                    {
                        double percentNDsPooledGen = genPooled.percentNDs(true, false);
                        Log.log("%NDs in pooled background = " + percentNDsPooledGen);
                        if (percentNDsPooledGen < 15)
                        {
                            Log.log("Pooled background NDs >= 0% and < 15%; using simple substitution (RL/2) for Non-detects");
                            mpPooled.bUsingSimpleSubstitution = true;
                        }
                        else
                        {
                            Log.log("Pooled background NDs >= 15%; Non-detect substitution = RL");
                            mpPooled.bUsingSimpleSubstitution = false;
                        }
                    }
                }
                // The pooled well is appended to MonitoringPoint.ampMPs so that its index matches
                // the MPIndex given to the cloned points.
                Array.Resize<MonitoringPoint>(ref MonitoringPoint.ampMPs, MonitoringPoint.ampMPs.Length + 1);
                MonitoringPoint.ampMPs[MonitoringPoint.ampMPs.Length - 1] = mpPooled;
                Program.gValues.AddRange(genPooled);
            }
            // The initial capacity is only an estimate of four rows per selected well, and the
            // list grows as needed. The first row holds the five padded column headings.
            Program.genericObject = new ArrayList(Program.gValues.selectedMPIndices().Count * 4);
            ((ArrayList)Program.genericObject).Add(Util.pad(Program.strMP, iTextHeadings) + Util.pad("Transformation", iTextHeadings) + Util.pad("Calculated", iTextHeadings) + Util.pad("Critical", iTextHeadings) + Util.pad("Normal", iTextHeadings));
            if (test.ToLower().Contains("shapiro"))
            {
                Log.log("Running Shapiro-Wilk Normality Report, Alpha = " + (shapiroAlphaBasedOnN ? "(based on n)" : Normality.Alpha.ToString()) + ", Constituent = " + Program.currentConstituent, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
                foreach (int i in Program.gValues.selectedMPIndices())
                {
                    ds = Program.gValues.getThisMP(i);
                    n = ds.Count;
                    if (n < 3 )  
                    {
                        Log.log(MonitoringPoint.MPNameFromIndex(i) + " (n = " + n + "), insufficient data", Log.LogPriority.b_blankLineBefore);
                        continue;
                    }
                    if (shapiroAlphaBasedOnN)
                    {
                        // Alpha for each well when the sentinel is set: n below 10 gives 0.1, n
                        // from 10 to 19 or above 99 gives 0.05, and n from 20 to 99 gives 0.01; n
                        // = 30, for example, uses 0.01.
                        Normality.Alpha = n < 10 ? 0.1f : ((n < 20 || n > 99) ? 0.05f : 0.01f);
                    }
                    // The critical value comes from the Shapiro-Wilk table up to n = 49, from the
                    // Shapiro-Francia table for n from 50 to 99, and from the chi-square table
                    // above 99.
                    critStat = n > 49 ? (n > 99 ? Normality.chiSquareTable(n) : Normality.shapiroFTable(n, Normality.Alpha)) : Normality.shapiroWTable(n, Normality.Alpha);

                    // The row label names the substitute test and shows alpha as 0.05 whenever n
                    // is above 99, whatever Normality.Alpha holds.
                    resultStr = MonitoringPoint.MPNameFromIndex(i) + " (n = " + n + (n > 49 ? (n > 99 ? ": Chi-Squared used" : " - Shapiro-Francia used") : "") + ", alpha = " + (n > 99 ? 0.05f : Normality.Alpha) + ")";
                    ((ArrayList)Program.genericObject).Add(resultStr);

                    // Only transformations that ds.transform accepts produce a row; a rejected one
                    // is skipped without any log entry.
                    if (bLadderOfPowers)
                    {
                        // cycle through possible transformations
                        foreach (Stats.Transformation.WhatTransformation WT in Enum.GetValues(typeof(Stats.Transformation.WhatTransformation)))
                        {
                            transform = new Stats.Transformation(WT);
                            if (ds.transform(transform, true))
                            {
                                // The decision direction depends on n: above 99 the data count as
                                // normal when the chi-squared statistic is below the critical
                                // value, otherwise when the W or W' statistic exceeds it.
                                calcStat = n > 49 ? (n > 99 ? Normality.chiSquared(ds) : Normality.shapiroF(ds)) : Normality.shapiroWilk(ds);
                                ((ArrayList)Program.genericObject).Add(Util.pad("", iTextHeadings) + Util.pad(ds.transformation.shortName(), iTextHeadings) + Util.pad(Util.autoFormat(calcStat), iTextHeadings) + Util.pad(Util.autoFormat(critStat), iTextHeadings) +
                                    (n > 99 ? (critStat > calcStat ? "Yes" : "No") : (calcStat > critStat ? "Yes" : "No")));
                            }
                        }
                    }
                    else
                    {
                        //unspecified transformation only
                        calcStat = n > 49 ? (n > 99 ? Normality.chiSquared(ds) : Normality.shapiroF(ds)) : Normality.shapiroWilk(ds);
                        ((ArrayList)Program.genericObject).Add(Util.pad("", iTextHeadings) + Util.pad("None", iTextHeadings) + Util.pad(Util.autoFormat(calcStat), iTextHeadings) + Util.pad(Util.autoFormat(critStat), iTextHeadings) +
                            (n > 99 ? (critStat > calcStat ? "Yes" : "No") : (calcStat > critStat ? "Yes" : "No")));
                        // After the untransformed row, a log row is added when the log transform
                        // succeeds, labelled by ds.transformation.shortName().
                        if (ds.transform(new Stats.Transformation("log"), true))
                        {
                            calcStat = n > 49 ? (n > 99 ? Normality.chiSquared(ds) : Normality.shapiroF(ds)) : Normality.shapiroWilk(ds);
                            ((ArrayList)Program.genericObject).Add(Util.pad("", iTextHeadings) + Util.pad(ds.transformation.shortName(), iTextHeadings) + Util.pad(Util.autoFormat(calcStat), iTextHeadings) + Util.pad(Util.autoFormat(critStat), iTextHeadings) +
                               (n > 99 ? (critStat > calcStat ? "Yes" : "No") : (calcStat > critStat ? "Yes" : "No")));
                        }
                    }
                }
                Program.header = "Shapiro-Wilk Normality Test";
            }
            else if (test.ToLower().Contains("coef"))  // 2024.01.17
            {
                // Coefficient of variation uses a fixed cutoff of 1: data count as normal when the
                // standard deviation divided by the mean is below it. A standard deviation of 2
                // and a mean of 4, for example, give 0.5 and "Yes".
                critStat = 1;
                Log.log("Running Coefficient of Variation Normality Report, Constituent = " + Program.currentConstituent, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
                foreach (int i in Program.gValues.selectedMPIndices())
                {
                    ds = Program.gValues.getThisMP(i);
                    n = ds.Count;
                    if (n < 3)
                    {
                        Log.log(MonitoringPoint.MPNameFromIndex(i) + " (n = " + n + "), insufficient data", Log.LogPriority.b_blankLineBefore);
                        continue;
                    }
                    resultStr = MonitoringPoint.MPNameFromIndex(i) + " (n = " + n + ")";
                    ((ArrayList)Program.genericObject).Add(resultStr);

                    if (bLadderOfPowers)
                    {
                        // cycle through possible transformations
                        foreach (Stats.Transformation.WhatTransformation WT in Enum.GetValues(typeof(Stats.Transformation.WhatTransformation)))
                        {
                            transform = new Stats.Transformation(WT);
                            if (ds.transform(transform, true))
                            {
                                double[] vals = ds.toDoubleArray(false);
                                calcStat = Stats.standardDeviation(vals) / Stats.average(vals);
                                ((ArrayList)Program.genericObject).Add(Util.pad("", iTextHeadings) + Util.pad(ds.transformation.shortName(), iTextHeadings) + Util.pad(Util.autoFormat(calcStat), iTextHeadings) + Util.pad("1", iTextHeadings) +
                                    (calcStat < critStat ? "Yes" : "No"));
                            }
                        }
                    }
                    else
                    {
                        //unspecified transformation only
                        double[] vals = ds.toDoubleArray(false);
                        calcStat = Stats.standardDeviation(vals) / Stats.average(vals);
                        ((ArrayList)Program.genericObject).Add(Util.pad("", iTextHeadings) + Util.pad("None", iTextHeadings) + Util.pad(Util.autoFormat(calcStat), iTextHeadings) + Util.pad(Util.autoFormat(critStat), iTextHeadings) +
                            (calcStat < critStat ? "Yes" : "No"));
                    }
                }
                Program.header = "Coefficient of Variation Normality Test";
            }
            else
            {
                // The chi-squared branch always uses alpha 0.05 and takes each well's critical
                // value from Normality.chiSquareTable for its n.
                Log.log("Running Chi-Squared Normality Report, Alpha = 0.05, Constituent = " + Program.currentConstituent, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
                foreach (int i in Program.gValues.selectedMPIndices())
                {
                    ds = Program.gValues.getThisMP(i);
                    n = ds.Count;
                    if (n < 3)
                    {
                        Log.log(MonitoringPoint.MPNameFromIndex(i) + " (n = " + n + "), insufficient data", Log.LogPriority.b_blankLineBefore);
                        continue;
                    }
                    critStat = Normality.chiSquareTable(n);
                    ((ArrayList)Program.genericObject).Add(MonitoringPoint.MPNameFromIndex(i) + " (n = " + n + ")");
                    if (bLadderOfPowers)
                    {
                        // cycle through possible transformations
                        foreach (Stats.Transformation.WhatTransformation WT in Enum.GetValues(typeof(Stats.Transformation.WhatTransformation)))
                        {
                            transform = new Stats.Transformation(WT);
                            if (ds.transform(transform, true))
                            {
                                // Here "Yes" means the statistic does not exceed the critical
                                // value, so equality counts as normal.
                                calcStat = Normality.chiSquared(ds);
                                ((ArrayList)Program.genericObject).Add(Util.pad("", iTextHeadings) + Util.pad(ds.transformation.shortName(), iTextHeadings) + Util.pad(Util.autoFormat(calcStat), iTextHeadings) + Util.pad(Util.autoFormat(critStat), iTextHeadings) +
                                    (calcStat > critStat ? "No" : "Yes"));
                            }
                        }
                    }
                    else
                    {
                        //unspecified transformation only
                        calcStat = Normality.chiSquared(ds);
                        ((ArrayList)Program.genericObject).Add(Util.pad("", iTextHeadings) + Util.pad("None", iTextHeadings) + Util.pad(Util.autoFormat(calcStat), iTextHeadings) + Util.pad(Util.autoFormat(critStat), iTextHeadings) +
                            (calcStat > critStat ? "No" : "Yes"));
                        // As in the Shapiro branch, a log row follows the untransformed row only
                        // when the log transform succeeds.
                        if (ds.transform(new Stats.Transformation("log"), true))
                        {
                            calcStat = Normality.chiSquared(ds);
                            ((ArrayList)Program.genericObject).Add(Util.pad("", iTextHeadings) + Util.pad(ds.transformation.shortName(), iTextHeadings) + Util.pad(Util.autoFormat(calcStat), iTextHeadings) + Util.pad(Util.autoFormat(critStat), iTextHeadings) +
                           (calcStat > critStat ? "No" : "Yes"));
                        }
                    }
                }
                Program.header = "Chi-Squared Normality Test, Alpha = 0.05";
            }
            // Every report row, the heading included, is also written to the log.
            foreach (string str in (ArrayList)Program.genericObject)
            {
                Log.log(str);
            }
            // Only pooled rows were appended, so cutting gValues back to the remembered count
            // removes exactly those rows.
            if (originalGValuesCount != Program.gValues.Count)
            {  //remove pooled background from gValues
                Program.gValues.RemoveRange(originalGValuesCount, Program.gValues.Count - originalGValuesCount);
            }
        }

        /// <summary>
        /// Both date lists share DateMenuStrip, and their MouseDown handlers focus the list before
        /// showing it. Focus therefore tells which list the chosen command applies to, and
        /// clbDates2 is assumed whenever clbDates lacks focus.
        /// </summary>
        private void mnuDate_Click(Object sender, EventArgs e)
        {
            Log.log("menu Date->Select", Log.LogPriority.b_blankLineBefore);
            CheckedListBox clb;
            if (clbDates.Focused)
            {
                clb = clbDates;
            }
            else
            {
                clb = clbDates2;
            }
            Util.handlePopupMenuChoice(sender, e, clb, this);
        }

        #region Date Control MouseDown
        /// <summary>
        /// On MouseDown for the main date selection, select or deselect.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clbDates_MouseDown(object sender, MouseEventArgs e)
        {
            // Any mouse press marks the view as changed, even one that misses every item or only
            // opens the menu.
            bViewChangedSinceSaved = true;
            int index = this.clbDates.IndexFromPoint(e.Location);
            // IndexFromPoint returns a negative value when the pointer is not over an item, such
            // as below the last date.
            if (index < 0)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {//right button event
                //set focus
                this.clbDates.Focus();
                //set tag to index for "Move Date or Entire Quarter" view of contextMenu
                this.clbDates.Tag = index;
                //select re-clicked date for contextMenu
                this.clbDates.SelectedIndex = index;
                //show contextMenu.  ShowCheckMargin is true. Stupid Microsoft.
                DateMenuStrip.Show(Control.MousePosition, ToolStripDropDownDirection.BelowRight);
            }
            else
            {//default behavior only on left button event; otherwise messes up the contextMenu
                // The selection is cleared and the check toggled by hand, so a left click flips
                // the box at once, whereas the context-menu path keeps the item selected.
                this.clbDates.SelectedIndex = -1;
                this.clbDates.SetItemChecked(index, !this.clbDates.GetItemChecked(index));
                // The data is refetched only while the data summary is showing, recognised by an
                // enabled location header and a hidden tree; otherwise the click only changes the
                // check.
                if (this.lblHdrLocation.Enabled && !this.treeviewGroup.Visible) //data summary has been displayed by reportButton1_Click via getData
                {
                    btnGetData_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// On MouseDown for the secondary, compliance or aggregated monitoring date selection, select 
        /// or deselect.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clbDates2_MouseDown(object sender, MouseEventArgs e)
        {
            // Works like clbDates_MouseDown but for the second list, except that it does not set
            // bViewChangedSinceSaved.
            int index = this.clbDates2.IndexFromPoint(e.Location);
            if (index < 0)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {//right button event
                //set focus
                this.clbDates2.Focus();
                //set tag to index for "Move Date or Entire Quarter" view of contextMenu
                this.clbDates2.Tag = index;
                //select re-clicked date for contextMenu
                this.clbDates2.SelectedIndex = index;
                //show contextMenu.  ShowCheckMargin is true. Stupid Microsoft.
                DateMenuStrip.Show(Control.MousePosition, ToolStripDropDownDirection.BelowRight);
                return;
            }
            else    // left button event
            {   //default behavior on left button event; otherwise messes up the contextMenu
                this.clbDates2.SelectedIndex = -1;
                this.clbDates2.SetItemChecked(index, !this.clbDates2.GetItemChecked(index));
                if (this.lblHdrLocation.Enabled && !this.treeviewGroup.Visible) //data summary has been displayed by reportButton1_Click via getData
                {
                    btnGetData_Click(sender, e);
                }
            }
        }
        #endregion Date Control MouseDown
        #endregion Private Methods 

        /// <summary>
        /// Runs each time the menu opens, so item states follow the current file instead of being
        /// fixed once. Items that need a file are enabled only while Program.currentMDBFilePath is
        /// non-null. Items are found by name, so every key here must match a designer item name, or
        /// setting Enabled on the null lookup result throws.
        /// </summary>
        private void mnuFile_Opening(object sender, EventArgs e)
        {
            //update "File"
            ToolStripMenuItem mnuFile = (ToolStripMenuItem)menuStrip1.Items["fileToolStripMenuItem"];

            ((ToolStripMenuItem)mnuFile.DropDownItems["mnuFile_Edit"]).Enabled = (Program.currentMDBFilePath != null);
            ((ToolStripMenuItem)mnuFile.DropDownItems["mnuFile_Append"]).Enabled = (Program.currentMDBFilePath != null);
            ((ToolStripMenuItem)mnuFile.DropDownItems["mnuFile_Export"]).Enabled = (Program.currentMDBFilePath != null);
            ((ToolStripMenuItem)mnuFile.DropDownItems["mnuFile_ShowDataFileInFolder"]).Enabled = (Program.currentMDBFilePath != null);
            ((ToolStripMenuItem)mnuFile.DropDownItems["mnuFile_SaveAll"]).Enabled = (Program.currentMDBFilePath != null);

            //update "Views"
            ToolStripMenuItem mnuView = (ToolStripMenuItem)menuStrip1.Items["viewToolStripMenuItem"];

            ((ToolStripMenuItem)mnuView.DropDownItems["mnuFile_NewView"]).Enabled = (Program.currentMDBFilePath != null);
            ((ToolStripMenuItem)mnuView.DropDownItems["mnuFile_SaveView"]).Enabled = (Program.currentMDBFilePath != null);
            ((ToolStripMenuItem)mnuView.DropDownItems["mnuFile_SaveViewAs"]).Enabled = (Program.currentMDBFilePath != null);
            ((ToolStripMenuItem)mnuView.DropDownItems["mnuFile_SelectView"]).Enabled = (Program.currentMDBFilePath != null);
            ((ToolStripMenuItem)mnuView.DropDownItems["mnuFile_Reports"]).Enabled = (Program.currentMDBFilePath != null);
            ((ToolStripMenuItem)mnuView.DropDownItems["mnuFile_ExportSelectedData"]).Enabled = (Program.currentMDBFilePath != null);

            // mnuFile_Reports is then enabled or disabled by tree visibility alone, and the
            // tooltip explains why it is disabled.
            if (treeviewGroup.Visible)  // mnuView_Reports.Enabled will remain true for Step 1 tree view so summary statistics can be run for single constituent (screening levels are constituent specific)
            {
                mnuFile_Reports.ToolTipText = "";
                mnuFile_Reports.Enabled = true;           
            }
            else
            {
                mnuFile_Reports.ToolTipText = "Multiple Constituents only";
                mnuFile_Reports.Enabled = false;
            }
        }

        /// <summary>
        /// Opening Options needs a data file, so the picker runs. If it is declined, a warning is
        /// shown and the picker runs once more, and a second refusal returns without rebuilding the
        /// Summary Tables submenu.
        /// </summary>
        private void mnuOptions_Opening(object sender, EventArgs e)
        {
            if (Program.currentMDBFilePath == null)
            {
                mnuFile_SelectData_Click(sender, null);
            }
            if (Program.currentMDBFilePath == null)
            {
                Util.error("Continuing without selecting a data file may lead to errors.");
                mnuFile_SelectData_Click(sender, null);
                if (Program.currentMDBFilePath == null)
                {
                    return;
                }
            }
            // The Summary Tables submenu is rebuilt on every opening. An existing one is emptied
            // from the end, which keeps the remaining indices valid during RemoveAt; otherwise a
            // new one is created, prefixed "[Demo] " when Program.bWQStat is set.
            ToolStripMenuItem mnuOptions = (ToolStripMenuItem)menuStrip1.Items["optionsToolStripMenuItem"];
            if (findItems(menuStrip1.Items, "mnuOptions_SummaryTables", true).Length > 0)
            {
                for (int i = ((ToolStripMenuItem)mnuOptions.DropDownItems["mnuOptions_SummaryTables"]).DropDownItems.Count - 1;i >= 0;i-- )
                {
                    ((ToolStripMenuItem)mnuOptions.DropDownItems["mnuOptions_SummaryTables"]).DropDownItems.RemoveAt(i);
                }
            }
            else
            {
                ToolStripMenuItem submnuOptions_SummaryTables = new ToolStripMenuItem((Program.bWQStat ? "[Demo] " : "") + "Summary Tables");  // 2023.03.19
                submnuOptions_SummaryTables.Name = "mnuOptions_SummaryTables";
                mnuOptions.DropDownItems.Add(submnuOptions_SummaryTables);
            }
            // One entry is added for each report type other than None that has at least one row in
            // Program.currentSummaryTable and is not already anywhere in the menu strip. Each
            // entry gets View/Print and Export children that share
            // mnuOptionsSpecificSummaryTable_Click; their names carry the report type and end in
            // _ViewPrint or _Export.
            foreach (SummaryTable.reportType rt in Enum.GetValues(typeof(SummaryTable.reportType)))
            {
                if (rt != SummaryTable.reportType.None
                    && findItems(menuStrip1.Items, "mnuOptions_SummaryTables_" + rt.ToString(), true).Length == 0
                    && (Program.currentSummaryTable.rows(rt) > 0))
                {
                    ToolStripMenuItem submnuOptions_SummaryTables_SPECIFIC = new ToolStripMenuItem(Util.expand(rt.ToString()));
                    submnuOptions_SummaryTables_SPECIFIC.Name = "mnuOptions_SummaryTables_" + rt.ToString();
                    ((ToolStripMenuItem)mnuOptions.DropDownItems["mnuOptions_SummaryTables"]).DropDownItems.Add(submnuOptions_SummaryTables_SPECIFIC);

                    // View/Print...
                    ToolStripMenuItem submnuOptions_SummaryTables_SPECIFIC_SubSelect = new ToolStripMenuItem("View/Print...");
                    submnuOptions_SummaryTables_SPECIFIC_SubSelect.Click += new System.EventHandler(mnuOptionsSpecificSummaryTable_Click);
                    submnuOptions_SummaryTables_SPECIFIC_SubSelect.Name = "mnuOptions_SummaryTables_" + rt.ToString() + "_ViewPrint";
                    ((ToolStripMenuItem)((ToolStripMenuItem)mnuOptions.DropDownItems["mnuOptions_SummaryTables"]).DropDownItems[submnuOptions_SummaryTables_SPECIFIC.Name]).DropDownItems.Add(submnuOptions_SummaryTables_SPECIFIC_SubSelect);

                    // Export...
                    ToolStripMenuItem submnuOptions_SummaryTables_SPECIFIC_SubExport = new ToolStripMenuItem("Export...");
                    submnuOptions_SummaryTables_SPECIFIC_SubExport.Click += new System.EventHandler(mnuOptionsSpecificSummaryTable_Click);
                    submnuOptions_SummaryTables_SPECIFIC_SubExport.Name = "mnuOptions_SummaryTables_" + rt.ToString() + "_Export";
                    ((ToolStripMenuItem)((ToolStripMenuItem)mnuOptions.DropDownItems["mnuOptions_SummaryTables"]).DropDownItems[submnuOptions_SummaryTables_SPECIFIC.Name]).DropDownItems.Add(submnuOptions_SummaryTables_SPECIFIC_SubExport);
                }
            }
            // When no report type has rows, the empty submenu is removed so that Options shows no
            // Summary Tables entry.
            if (((ToolStripMenuItem)mnuOptions.DropDownItems["mnuOptions_SummaryTables"]).DropDownItems.Count == 0)
            {
                mnuOptions.DropDownItems.RemoveByKey("mnuOptions_SummaryTables");
            }         
        }
    }
}
