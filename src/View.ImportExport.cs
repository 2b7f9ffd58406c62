/*
 * Handles the File menu actions that bring data into the current data file and write it out, plus
 * a few tree-view menu actions. The three whole-file imports (flat file, the format converted by
 * FlatFile.makeFlatFileFromDumpStat, and compact matrix) follow one sequence. They refuse to run
 * while print preview is shown, save the view, close the file and pick a source. Then they empty
 * util\<currentDataFile> and tmp, copy a blank database in with copyInEmptyMDB, and load through
 * FlatFile or Form1.ImportBelrilinTextFile. On success they write the .Belrilin file, reopen it
 * and rebuild the view; otherwise setNoDataFile blanks the form. Program statics such as
 * strOriginalFileName, currentMDBFilePath and genericObject carry state between these steps, so
 * their values at each point steer later calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Net.Mail;


namespace Belrilin
{
    public partial class View : Form
    {
        /// <summary>
        /// Runs each time the tree-view context menu opens and fills the Pair-&gt;Where submenus
        /// with one entry per saved view and per summary-table report type that has rows. View
        /// entries are only added when missing, so they persist across openings. The four
        /// summary-table submenus are emptied and rebuilt on every opening. Every added item sends
        /// its click to mnuTreeView_Click, which tells items apart by their Name.
        /// </summary>
        private void treeViewMenuStrip_Opened(Object sender, EventArgs e)
        // i.e. Tools->Select->Pair->Where->in_View_x

        {
            // Saved views are the .vi1 files in util\<currentDataFile>, and only the bare name is
            // kept, e.g. "...\Site\Wells A.vi1" becomes "Wells A".
            string[] views = Directory.GetFiles(Application.StartupPath + @"\util\" + Program.currentDataFile, "*.vi1");
            for (int i = 0; i < views.Length; i++)
                views[i] = Path.GetFileNameWithoutExtension(views[i]);

            ToolStripMenuItem t0, t0b, t1a, t1b, t1c, t2, t3, t3a, t3b, t3d, t3e;

            for (int i = 0; i < views.Length; i++)
            {
                // The temporary view is never offered as a choice.
                if (views[i] == tmpViewName) continue;

                // Spaces become '?' only in the item Name, e.g. "Wells A" gives the suffix
                // "Wells?A"; the visible text keeps the space.
                string viewName = views[i].Replace(' ', '?');

                // All four items for a view are added together, so finding the select item means
                // this view was added on an earlier opening and is skipped to avoid duplicates.
                if (findItems(treeViewMenuStrip.Items, "treeViewMenuStrip_Select_Where_Pair_IsSelectedInView_" + viewName, true).Length > 0)
                    continue;

                // The Select and DeSelect -> Where Pair menus each hold an IsSelectedInView and an
                // IsNotSelectedInView submenu, looked up by their Names; the new view items go
                // under these four.
                ToolStripMenuItem select = (ToolStripMenuItem)((ToolStripMenuItem)treeViewMenuStrip.Items[("treeViewMenuStrip_Select")]).DropDownItems[("treeViewMenuStrip_Select_WherePair")];
                ToolStripMenuItem deselect = (ToolStripMenuItem)((ToolStripMenuItem)treeViewMenuStrip.Items[("treeViewMenuStrip_DeSelect")]).DropDownItems[("treeViewMenuStrip_DeSelect_WherePair")];

                ToolStripMenuItem unselected = (ToolStripMenuItem)select.DropDownItems[("treeViewMenuStrip_Select_Where_Pair_IsSelectedInView")];
                ToolStripMenuItem notUnselected = (ToolStripMenuItem)select.DropDownItems[("treeViewMenuStrip_Select_Where_Pair_IsNotSelectedInView")];
                ToolStripMenuItem unSelected = (ToolStripMenuItem)deselect.DropDownItems[("treeViewMenuStrip_DeSelect_Where_Pair_IsSelectedInView")];
                ToolStripMenuItem notunSelected = (ToolStripMenuItem)deselect.DropDownItems[("treeViewMenuStrip_DeSelect_Where_Pair_IsNotSelectedInView")];

                // Each view gets the same label under four menus; the Name prefix tells
                // mnuTreeView_Click which action applies and the suffix which view.
                t0 = new ToolStripMenuItem(views[i]); t0.Click += new System.EventHandler(mnuTreeView_Click); t0.Name = "treeViewMenuStrip_Select_Where_Pair_IsSelectedInView_" + viewName; unselected.DropDownItems.Add(t0); // select->pair->where->isselectedinview
                t0b = new ToolStripMenuItem(views[i]); t0b.Click += new System.EventHandler(mnuTreeView_Click); t0b.Name = "treeViewMenuStrip_DeSelect_Where_Pair_IsSelectedInView_" + viewName; unSelected.DropDownItems.Add(t0b); // deselect->pair->where->isselectedinview
                t1a = new ToolStripMenuItem(views[i]); t1a.Click += new System.EventHandler(mnuTreeView_Click); t1a.Name = "treeViewMenuStrip_Select_Where_Pair_IsNotSelectedInView_" + viewName; notUnselected.DropDownItems.Add(t1a); // select->pair->where->isnotselectedinview
                t1b = new ToolStripMenuItem(views[i]); t1b.Click += new System.EventHandler(mnuTreeView_Click); t1b.Name = "treeViewMenuStrip_DeSelect_Where_Pair_IsNotSelectedInView_" + viewName; notunSelected.DropDownItems.Add(t1b); // deselect->pair->where->isnotselectedinview
            }

            // Unlike the view items, the summary-table submenus are rebuilt from scratch on every
            // opening.
            ToolStripMenuItem select2 = (ToolStripMenuItem)((ToolStripMenuItem)treeViewMenuStrip.Items[("treeViewMenuStrip_Select")]).DropDownItems[("treeViewMenuStrip_Select_WherePair")];
            t2 = (ToolStripMenuItem)select2.DropDownItems[("treeViewMenuStrip_Select_Where_Pair_IsSignificantInSummaryTable")];
            t3a = (ToolStripMenuItem)select2.DropDownItems[("treeViewMenuStrip_Select_Where_Pair_IsNotSignificantInSummaryTable")];
            ToolStripMenuItem deselect2 = (ToolStripMenuItem)((ToolStripMenuItem)treeViewMenuStrip.Items[("treeViewMenuStrip_DeSelect")]).DropDownItems[("treeViewMenuStrip_DeSelect_WherePair")];
            t3 = (ToolStripMenuItem)deselect2.DropDownItems[("treeViewMenuStrip_DeSelect_Where_Pair_IsSignificantInSummaryTable")];
            t3b = (ToolStripMenuItem)deselect2.DropDownItems[("treeViewMenuStrip_DeSelect_Where_Pair_IsNotSignificantInSummaryTable")];


            // Removing from the last index down keeps the remaining indices valid while the
            // collection shrinks.
            for (int i = t2.DropDownItems.Count - 1; i >= 0; i--) // remove existing menu items from the sub menus
                t2.DropDownItems.RemoveAt(i);
            for (int i = t3a.DropDownItems.Count - 1; i >= 0; i--)
                t3a.DropDownItems.RemoveAt(i);
            for (int i = t3.DropDownItems.Count - 1; i >= 0; i--)
                t3.DropDownItems.RemoveAt(i);
            for (int i = t3b.DropDownItems.Count - 1; i >= 0; i--)
                t3b.DropDownItems.RemoveAt(i);


            // Every report type except None and BoxPlot is considered. A type only gets items when
            // the current summary table has at least one row for it, so a type with zero rows is
            // left out.
            foreach (SummaryTable.reportType _rt in Enum.GetValues(typeof(SummaryTable.reportType)))
            {
                switch (_rt)
                {
                    case SummaryTable.reportType.None:
                        break;
                    case SummaryTable.reportType.BoxPlot:
                        break;
                    default:
                        // The name check keeps the same report type from being added twice.
                        if ((findItems(treeViewMenuStrip.Items, "treeViewMenuStrip_Select_Where_Pair_IsSignificantInSummaryTable_" + _rt.ToString(), true).Length == 0) &&
                            Program.currentSummaryTable.rows(_rt) > 0
                            )
                        {
                            // The text comes from Util.expand of the enum name, while the Name
                            // keeps the raw enum name for mnuTreeView_Click. Each add is followed
                            // by RemoveByKey so a named "no summary tables" placeholder, if
                            // present, disappears once a real entry exists.
                            t0 = new ToolStripMenuItem(Util.expand(_rt.ToString())); t0.Click += new System.EventHandler(mnuTreeView_Click); t0.Name = "treeViewMenuStrip_Select_Where_Pair_IsSignificantInSummaryTable_" + _rt.ToString(); t2.DropDownItems.Add(t0); // select->pair->where->issignificantinsummarytable
                            t2.DropDownItems.RemoveByKey("noSummaryTablesExistToolStripMenuItem");
                            t3d = new ToolStripMenuItem(Util.expand(_rt.ToString())); t3d.Click += new System.EventHandler(mnuTreeView_Click); t3d.Name = "treeViewMenuStrip_DeSelect_Where_Pair_IsSignificantInSummaryTable_" + _rt.ToString(); t3.DropDownItems.Add(t3d); // deselect->pair->where->issignificantinsummarytable
                            t3.DropDownItems.RemoveByKey("noSummaryTablesExistToolStripMenuItem2");
                            t1c = new ToolStripMenuItem(Util.expand(_rt.ToString())); t1c.Click += new System.EventHandler(mnuTreeView_Click); t1c.Name = "treeViewMenuStrip_Select_Where_Pair_IsNotSignificantInSummaryTable_" + _rt.ToString(); t3a.DropDownItems.Add(t1c); // select->pair->where->isnotsignificantinsummarytable
                            t3a.DropDownItems.RemoveByKey("noSummaryTablesExistToolStripMenuItem1");
                            t3e = new ToolStripMenuItem(Util.expand(_rt.ToString())); t3e.Click += new System.EventHandler(mnuTreeView_Click); t3e.Name = "treeViewMenuStrip_DeSelect_Where_Pair_IsNotSignificantInSummaryTable_" + _rt.ToString(); t3b.DropDownItems.Add(t3e); // deselect->pair->where->isnotsignificantinsummarytable
                            t3b.DropDownItems.RemoveByKey("No Summary Tables Exist");
                        }

                        break;
                }
            }

            // When no report type qualified, a placeholder with no Name and no click handler is
            // added to the deselect, not-significant submenu.
            if (t3b.DropDownItems.Count == 0)
            {
                t0 = new ToolStripMenuItem("No Summary Tables Exist"); t3b.DropDownItems.Add(t0);
            }
        }
        /// <summary>
        /// Appends a flat file (.txt) to the current data file.
        /// </summary>
        private void mnuFile_Import_Append_Click(Object sender, EventArgs e)
        {
            Log.log("menu combine data files", Log.LogPriority.b_blankLineBefore);

            // A cancel while saving the view stops the append. If no database path is set, the
            // data file selection handler runs first, and the append stops if there is still none
            // afterwards.
            if (!Program.vwCurrentView.saveViewIfNecessary()) { Log.log("Cancel append"); return; }
            if (Program.currentMDBFilePath == null)
                mnuFile_SelectData_Click(sender, null);
            if (Program.currentMDBFilePath == null)
                return;

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.CheckFileExists = true;
            ofd.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
            ofd.DefaultExt = ".txt";
            if ((Program.strDraft != null) && (Program.strDraft != ""))
                ofd.InitialDirectory = Application.StartupPath + @"\data";
            ofd.AddExtension = false;
            ofd.Title = "Select flat file to append to current data file:";
            if ((Program.strDraft != null) && (Program.strDraft != ""))
                ofd.InitialDirectory = Application.StartupPath + @"\data";
            if (ofd.ShowDialog() != DialogResult.OK)
                return;
            string strSourceFile = ofd.FileName;

            // Binary files are refused before anything is saved or copied.
            if (Util.isBinaryFile(strSourceFile))
            {
                Util.request("Input file must be in text format.");
                return;
            }

            // The view and monitoring points are saved before the backups below, so the copies
            // hold their current state.
            Cursor.Current = Cursors.WaitCursor;
            saveView();
            MonitoringPoint.save();

            // The database, the source text, the monitoring point file and the view's .vi1-.vi6
            // and .vj4 files are copied into util\archive as .rwd files, overwriting earlier
            // copies. Each failure is only logged, so a missing view file does not stop the
            // append.
            try { System.IO.File.Copy(Program.currentMDBFilePath, Application.StartupPath + @"\util\archive\destmdb.rwd", true); }
            catch (Exception ex) { Log.log("'Rewind' backup failed 1: " + ex.Message); }
            try { System.IO.File.Copy(strSourceFile, Application.StartupPath + @"\util\archive\srctxt.rwd", true); }
            catch (Exception ex) { Log.log("'Rewind' backup failed 2: " + ex.Message); }
            try { System.IO.File.Copy(MonitoringPoint.strSerializedFile, Application.StartupPath + @"\util\archive\locbin.rwd", true); }
            catch (Exception ex) { Log.log("'Rewind' backup failed 3: " + ex.Message); }
            try { System.IO.File.Copy(Application.StartupPath + @"\util\" + Program.currentDataFile + @"\" + Program.currentViewName + ".vi1", Application.StartupPath + @"\util\archive\vi1.rwd", true); }
            catch (Exception ex) { Log.log("'Rewind' backup failed 4: " + ex.Message); }
            try { System.IO.File.Copy(Application.StartupPath + @"\util\" + Program.currentDataFile + @"\" + Program.currentViewName + ".vi2", Application.StartupPath + @"\util\archive\vi2.rwd", true); }
            catch (Exception ex) { Log.log("'Rewind' backup failed 5: " + ex.Message); }
            try { System.IO.File.Copy(Application.StartupPath + @"\util\" + Program.currentDataFile + @"\" + Program.currentViewName + ".vi3", Application.StartupPath + @"\util\archive\vi3.rwd", true); }
            catch (Exception ex) { Log.log("'Rewind' backup failed 6: " + ex.Message); }
            try { System.IO.File.Copy(Application.StartupPath + @"\util\" + Program.currentDataFile + @"\" + Program.currentViewName + ".vi4", Application.StartupPath + @"\util\archive\vi4.rwd", true); }
            catch (Exception ex) { Log.log("'Rewind' backup failed 7: " + ex.Message); }
            try { System.IO.File.Copy(Application.StartupPath + @"\util\" + Program.currentDataFile + @"\" + Program.currentViewName + ".vi5", Application.StartupPath + @"\util\archive\vi5.rwd", true); }
            catch (Exception ex) { Log.log("'Rewind' backup failed 8: " + ex.Message); }
            try { System.IO.File.Copy(Application.StartupPath + @"\util\" + Program.currentDataFile + @"\" + Program.currentViewName + ".vi6", Application.StartupPath + @"\util\archive\vi6.rwd", true); }
            catch (Exception ex) { Log.log("'Rewind' backup failed 9: " + ex.Message); }
            try { System.IO.File.Copy(Application.StartupPath + @"\util\" + Program.currentDataFile + @"\" + Program.currentViewName + ".vj4", Application.StartupPath + @"\util\archive\vj4.rwd", true); }
            catch (Exception ex) { Log.log("'Rewind' backup failed 10: " + ex.Message); }

            // The import dialog opens only if loadFile(true) succeeds, with bEvents false while it
            // is open. If loading fails the dialog is never shown, its DialogResult stays None,
            // and the rebuild below is skipped.
            FlatFile ff = new FlatFile(strSourceFile);
            if (ff.loadFile(true))
            { bEvents = false; ff.ShowDialog(); bEvents = true; }

            // The .Belrilin file and the view are rebuilt only when the import dialog is confirmed;
            // any other result leaves the data file untouched.
            if (ff.DialogResult == DialogResult.OK)
            {
                // Confirming rewrites the .Belrilin file before the view is reinitialised and
                // redrawn.
                Program.createDotBelrilinFile(true);
                initializeView();
                updateView(false);
            }
        }
        /// <summary>
        /// Menu handler.  A #24 ( 'Power curves and site-wide false positive rates' ).
        /// </summary>
        private void mnuOptions_powerCurvesAndSiteWideFalsePositives_Click(object sender, EventArgs e)
        {
            // Opens the power curve window modally.
            Log.log("menu Options->Power Curves", Log.LogPriority.b_blankLineBefore);

            // With black-and-white output checked, the user is warned that comparing several
            // curves is not supported. Any answer but Continue, including closing the box, returns
            // without opening the window.
            if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
            {
                if (
                    Util.request("Note: individual power curves are implemented for Black and White Output (which is currently " +
                    "checked on the Output tab of the Configure " + (Program.bWQStat ? "WQStat Plus" : "Belrilin") +
                    " window) but comparison of multiple power curves is not.", MessageBoxIcon.Warning, new string[] { "Continue", "Cancel" }) != "Continue"
                   )
                    return;
            }

            powerCurve pc = new powerCurve();
            pc.ShowDialog();
        }
        /// <summary>
        /// Menu handler.  A #4 ( 'Import Flat File' ).  Import a flat file (.txt).
        /// </summary>
        private void mnuFile_Import_FlatFile_Click(Object sender, EventArgs e)
        {
            // Builds a new data file from a text flat file chosen by the user. The .Belrilin file
            // is written beside the source, and the view reopens on it if the import dialog is
            // confirmed.
            Log.log("menu File->Import Flat File", Log.LogPriority.b_blankLineBefore);

            // Switching data file is blocked while the print preview window is visible.
            if ((Program.printPreview != null) && (Program.printPreview.Visible))
            {
                Util.error("Cannot switch data file when Stored Print Jobs window is open.");
                Log.log("Cancel File->Import Flat File (1)");
                return;
            }

            // A cancel while saving the current view stops the import before anything is closed.
            if (!Program.vwCurrentView.saveViewIfNecessary())
            {
                Log.log("Cancel File->Import Flat File");
                return;
            }

            // The current file is closed before the source is chosen, so cancelling the dialog
            // below still follows the close.
            Program.closeThisFile();

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.CheckFileExists = true;
            ofd.Title = "Select a Flat File to Import";
            ofd.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
            ofd.DefaultExt = ".txt";
            if ((Program.strDraft != null) && (Program.strDraft != ""))
                ofd.InitialDirectory = Application.StartupPath + @"\data";
            ofd.AddExtension = false;
            if (ofd.ShowDialog() != DialogResult.OK)
                return;
            string strSourceFile = ofd.FileName;

            // A source ending in a spreadsheet extension, e.g. "Site.xlsx", triggers a warning
            // whose first button is Cancel. Only Continue goes on.
            if ((ofd.FileName.EndsWith(".xls")) || (ofd.FileName.EndsWith(".xlsx")) || (ofd.FileName.EndsWith(".xlsm")) || (ofd.FileName.EndsWith(".xlsb")))
            {
                if (Util.request("WARNING: this functionality imports text files, not Microsoft Excel(tm) files.  If this is an Excel file, you will have to open it in Excel and save it as type text.", MessageBoxIcon.Warning, new string[] { "Cancel", "Continue" }) != "Continue")
                    return;
            }

            // Paths flagged by Util.hasBadCharacters are refused.
            if (Util.hasBadCharacters(ofd.FileName))
            {
                Util.error("Sorry, file/path names in Belrilin cannot contain single quote or pound sign.");
                return;
            }

            // Sources inside util are refused, because folders under util are emptied below.
            if (ofd.FileName.StartsWith(Application.StartupPath + @"\util\"))
            {
                Util.error("Data files may not be located in folder " + Application.StartupPath + @"\util or any of its subfolders.");
                return;
            }

            // strDestFile is the full path without its extension, e.g. "C:\d\Site.txt" gives
            // "C:\d\Site". A root ending in a space, as in "C:\d\Site .txt", is refused.
            string strDestFile = strSourceFile.Remove(strSourceFile.LastIndexOf('.'));
            if (strDestFile.EndsWith(" "))
            {
                Util.error("Check the file name: file name root must not end in a space.");
                return;
            }

            // strRootName is the bare root, e.g. "Site", and names the folder of the working
            // database below.
            string strRootName = Util.fnRootNoPath(ofd.FileName);

            // Holds the source path only until it is replaced by the .Belrilin path a few lines
            // down.
            Program.strOriginalFileName = ofd.FileName;

            // Ensures util\<currentDataFile> exists, then empties it and tmp so nothing from an
            // earlier file reaches the new import.
            if (!Directory.Exists(Application.StartupPath + @"\util\" + Program.currentDataFile))
                Directory.CreateDirectory(Application.StartupPath + @"\util\" + Program.currentDataFile);
            Util.deleteAllFilesInFolder(Application.StartupPath + @"\util\" + Program.currentDataFile); // does not need to use Deleter since not temporary
            Util.deleteAllFilesInFolder(Application.StartupPath + @"\tmp");
            Program.currentMDBFilePath = Application.StartupPath + @"\util\" + strRootName + @"\working.mdb";

            // The .Belrilin path doubles as a flag read at form load. It must be set before the
            // import runs.
            Program.strOriginalFileName = strDestFile + ".Belrilin"; // this serves as a signal to form1.load that we have selected an original-format Belrilin file

            // copyInEmptyMDB returns "" after showing its own error, so the handler only has to
            // stop.
            if (copyInEmptyMDB() == "")  // copies in empty.mdb because MDBio class uses efficient append queries rather than writting using OleDbCommands
                return;

            // The existing .Belrilin file is overwritten only on an explicit Continue.
            if (System.IO.File.Exists(Program.strOriginalFileName))
                if (Util.request("Overwrite " + ofd.FileName.Remove(ofd.FileName.LastIndexOf('.')) + ".Belrilin?", MessageBoxIcon.Exclamation, new string[] { "Cancel", "Continue" }) != "Continue")
                    { setNoDataFile(); return; }

            // FlatFile.loadFile() looks for strSourceFile and loads it into working.MDB
            string strContents = Application.StartupPath + @"\tmp\import.txt";
            // The source is also copied to tmp\import.txt, overwriting any earlier copy.
            System.IO.File.Copy(strSourceFile, strContents, true);

            // genericObject is reset before loading so no value from an earlier step carries into
            // it.
            Program.genericObject = null;
            FlatFile ff = new FlatFile(strSourceFile);
            if (ff.loadFile(true))
                ff.ShowDialog();
            // Events are turned back on whatever the load or dialog outcome.
            bEvents = true;

            // Only a confirmed dialog creates and opens the .Belrilin file; any other result calls
            // setNoDataFile so the form shows no half-imported data.
            if (ff.DialogResult == DialogResult.OK)
            {
                Program.createDotBelrilinFile(true);
                Program.openThisFile(Program.strOriginalFileName);
                initializeView();
                // The confirmation offers to open the containing folder via
                // mnuFile_ShowDataFileInFolder_Click.
                if (Util.request("Data file created:\n\n" + Util.fnRootNoPath(Program.strOriginalFileName) + ".Belrilin", "", MessageBoxIcon.Asterisk, new string[] { "Continue", "Show in Folder" }) == "Show in Folder")
                    mnuFile_ShowDataFileInFolder_Click(null, null);
            }
            else
                setNoDataFile();
        }
        /// <summary>
        /// Menu handler.  A #4 ( 'File->Export Flat File' )
        /// </summary>
        private void mnuFile_Export_FlatFile_Click(Object sender, EventArgs e)
        {
            // Export needs a current data file and refuses otherwise.
            if (Program.currentDataFile == null)
            {
                Util.error("No data file selected.");
                return;
            }

            Log.log("menu File->Export Flat File", Log.LogPriority.b_blankLineBefore);

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.AddExtension = true;
            sfd.CheckPathExists = true;
            sfd.DefaultExt = ".txt";
            sfd.Filter = "Text Files (*.txt)|*.txt";
            // Default name "<root> flat.txt", e.g. "Site flat.txt" for Site.Belrilin.
            sfd.FileName = Util.fnRootNoPath(Program.strOriginalFileName) + " flat.txt";
            sfd.OverwritePrompt = true;
            sfd.RestoreDirectory = true;
            sfd.Title = "Name of Output Flat File:";
            sfd.ValidateNames = true;
            if (sfd.ShowDialog() != DialogResult.OK)
                return;

            // DataExport.exportToFlatFile writes the data to the chosen path; the dialog has
            // already confirmed any overwrite.
            DataExport.exportToFlatFile(sfd.FileName);
        }
        /// <summary>
        /// Menu handler.  A #4 ( 'Export Belrilin File' )
        /// </summary>
        private void mnuFile_Export_BelrilinFile_Click(Object sender, EventArgs e)
        {
            // Writes the current data in compact matrix form to a .txt file that
            // mnuFile_Import_BelrilinFormat_Click can read back.
            if (Program.currentDataFile == null)
            {
                Util.error("No data file selected.");
                return;
            }
            Log.log("menu File->Export Belrilin Compact Matrix File", Log.LogPriority.b_blankLineBefore);

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.AddExtension = true;
            sfd.CheckPathExists = true;
            sfd.DefaultExt = ".txt";
            sfd.Filter = "Text Files (*.txt)|*.txt";
            // The " BelrilinMatrix" suffix is what the matrix import strips again, so a round trip
            // keeps the root name.
            sfd.FileName = Util.fnRootNoPath(Program.strOriginalFileName) + " " + (Program.bWQStat ? "WQ15" : "BelrilinMatrix") + ".txt";
            sfd.OverwritePrompt = true;
            sfd.RestoreDirectory = true;
            sfd.Title = "Name of Output File:";
            sfd.ValidateNames = true;
            if (sfd.ShowDialog() != DialogResult.OK)
                return;

            // The second argument is passed as true.
            DataExport.exportToBelrilinFormat(sfd.FileName, true);
        }

        /// <summary>
        /// Runs two tree-view actions in a row through mnuTreeView_Click by renaming the clicked
        /// item, since that handler picks its action from the sender's Name. First everything is
        /// deselected, then pairs are selected where the background, meaning all data except the
        /// most recent event, has under 10% of values above the MDL. The item's own Name is
        /// restored at the end so later clicks reach this handler again.
        /// </summary>
        private void mnutreeView_CA_Click(Object sender, EventArgs e)
        {
            // Only Continue runs the two actions; Cancel or closing the box leaves the selection
            // as it was.
            if (Util.request("This will deselect all and then select constituent/" + Program.strMP.ToLower() +
                     " pairs in which the background (or all data except for the most recent sampling event) contains < 10% values > MDL.  " +
                     "Such a View is suitable for running Intra" + Program.strMP + " Non-Statistical VOC Screening per CA " +
                     "regulations current as of 11/05.  The \"inverse\" of such a View (create another View and use Select->Where->" +
                     "Constituent/" + Program.strMP + " Pair->Is Not Selected In View-><this View>) will be those constituent/" + Program.strMP +
                     " pairs that should be analyzed statistically.", MessageBoxIcon.Asterisk, new string[] { "Continue", "Cancel" }) != "Continue")
                return;

            ((ToolStripMenuItem)sender).Name = "_deselect_everything";
            // The first pass deselects everything so the second starts from an empty selection.
            mnuTreeView_Click(sender, e);
            ((ToolStripMenuItem)sender).Name = "_select_where_pair_isdetectlessthan_excludemostrecent_ca";
            // The second pass applies the detection rule with the most recent sampling event
            // excluded.
            mnuTreeView_Click(sender, e);
            ((ToolStripMenuItem)sender).Name = "mnutreeView_CA";
        }
        /// <summary>
        /// Menu handler.  A #4 ( 'Import Dumpstat' ).  Imports a DumpStat(tm) export file.
        /// </summary>
        private void mnuFile_Import_DumpStat_Click(Object sender, EventArgs e)
        {
            // Imports an export file by first trying to convert it into a flat file with
            // FlatFile.makeFlatFileFromDumpStat, then running the normal flat file import on the
            // result.
            Log.log("menu File->Import Dumpstat", Log.LogPriority.b_blankLineBefore);

            if ((Program.printPreview != null) && (Program.printPreview.Visible))
            {
                Util.error("Cannot switch data file when Stored Print Jobs window is open.");
                Log.log("Cancel File->Import Dumpstat (1)");
                return;
            }

            if (!Program.vwCurrentView.saveViewIfNecessary())
            {
                Log.log("Cancel File->Import Dumpstat");
                return;
            }

            Program.closeThisFile();

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.CheckFileExists = true;
            ofd.Title = "Select a DumpStat(tm) Export File";
            // The filter lists .TXT, .CSV and .PRN plus all files, and no extension is added to
            // typed names.
            ofd.Filter = "DumpStat Export Files (*.TXT;*.CSV;*.PRN)|*.TXT;*.CSV;*.PRN|All files (*.*)|*.*";
            ofd.AddExtension = false;
            if ((Program.strDraft != null) && (Program.strDraft != ""))
                ofd.InitialDirectory = Application.StartupPath + @"\data";

            if (ofd.ShowDialog() != DialogResult.OK)
                return;
            string strSourceFile = ofd.FileName;

            // Sources under util are refused because those folders are emptied below.
            if (ofd.FileName.StartsWith(Application.StartupPath + @"\util\"))
            {
                Util.error("Data files may not be located in folder " + Application.StartupPath + @"\util or any of its subfolders.");
                return;
            }

            // Holds the source path only until the .Belrilin path replaces it after conversion.
            Program.strOriginalFileName = strSourceFile;

            // Ensures util\<currentDataFile> exists, then empties it and tmp before the conversion
            // writes there.
            if (!Directory.Exists(Application.StartupPath + @"\util\" + Program.currentDataFile))
                Directory.CreateDirectory(Application.StartupPath + @"\util\" + Program.currentDataFile);
            Util.deleteAllFilesInFolder(Application.StartupPath + @"\util\" + Program.currentDataFile); // does not need to use Deleter since not temporary
            Util.deleteAllFilesInFolder(Application.StartupPath + @"\tmp");

            Program.genericObject = null; // to be used as a return value for second response from request() below

            // FlatFile.loadFile() looks for strContents and loads it into working.MDB

            string strContents = Application.StartupPath + @"\tmp\" + Util.fnWithExtNoPath(strSourceFile);
            // The source is copied into tmp under its own name, e.g. "C:\d\Site.csv" becomes
            // "<startup>\tmp\Site.csv", and the conversion works on that copy.
            System.IO.File.Copy(strSourceFile, strContents, true);

            // On a successful conversion the import reads the generated file next to the copy,
            // e.g. "...\tmp\Site.csv" gives "...\tmp\Site.t~p". On failure with genericObject set,
            // the user chooses Stop or Continue. On failure with genericObject still null, the
            // import goes on with the original source without asking.
            if (FlatFile.makeFlatFileFromDumpStat(strContents)) // then a flat file was built for us from the dump stat file, proceed to flat file import, sub "flat file structure" for "dumpstat structure"
                strSourceFile = strContents.Remove(strContents.LastIndexOf(".")) + ".t" + "~p";
            else if (Program.genericObject != null)
                if (Util.request("Not a DumpStat export, or format not recognized.", MessageBoxIcon.Exclamation, new string[] { "Stop", "Continue" }) != "Continue")
                    { setNoDataFile(); return; }

            // Stops when the blank database cannot be copied in; copyInEmptyMDB has already shown
            // the error.
            if (copyInEmptyMDB() == "")  // copies in empty.mdb because MDBio class uses efficient append queries rather than writting using OleDbCommands
                return;

            // The .Belrilin file sits beside the source, e.g. "C:\d\Site.csv" becomes
            // "C:\d\Site.Belrilin".
            Program.strOriginalFileName = ofd.FileName.Remove(ofd.FileName.LastIndexOf('.')) + ".Belrilin";

            // An existing .Belrilin file is overwritten only on an explicit Continue; otherwise
            // the form is reset to no data file.
            if (System.IO.File.Exists(Program.strOriginalFileName))
                if (Util.request("Overwrite " + ofd.FileName.Remove(ofd.FileName.LastIndexOf('.')) + ".Belrilin?", MessageBoxIcon.Exclamation, new string[] { "Cancel", "Continue" }) != "Continue")
                    { setNoDataFile(); return; }

            // Events stay off and the wait cursor shows while the file is loaded and the import
            // dialog is open.
            bEvents = false;
            Cursor.Current = Cursors.WaitCursor;

            FlatFile ff = new FlatFile(strSourceFile);
            if (ff.loadFile(true))
                ff.ShowDialog();
            bEvents = true;

            // A confirmed dialog creates, opens and shows the new file; anything else resets the
            // form with setNoDataFile.
            if (ff.DialogResult == DialogResult.OK)
            {
                Program.createDotBelrilinFile(true);
                Program.openThisFile(Program.strOriginalFileName);
                initializeView();
                if (Util.request("Data file created:\n\n" + Util.fnRootNoPath(Program.strOriginalFileName) + ".Belrilin", "", MessageBoxIcon.Asterisk, new string[] { "Continue", "Show in Folder" }) == "Show in Folder")
                    mnuFile_ShowDataFileInFolder_Click(null, null);
            }
            else
                setNoDataFile();
        }


        /// <summary>
        /// Copies empty.mdb from the startup folder over util\&lt;currentDataFile&gt;\working.mdb,
        /// replacing any earlier one. It returns that path on success. On failure it shows the
        /// system message and returns "", the value every caller tests to stop.
        /// </summary>
        public string copyInEmptyMDB()
        {
            string strWorkingMDBFilePath = Application.StartupPath + @"\util\" + Program.currentDataFile + @"\working.mdb";

            try { System.IO.File.Copy(Application.StartupPath + @"\empty.mdb", strWorkingMDBFilePath, true); }
            catch (Exception ex)
            {
                Util.error("Windows is not allowing creation of a file called " + strWorkingMDBFilePath + ".  The response from Windows is " +
                 "as follows.\n\n" + ex.Message);
                return "";
            }

            return strWorkingMDBFilePath;
        }



        /// <summary>
        /// Menu handler.  A #4 ( 'File->Import->Belrilin Format' ).  Import a Belrilin Compact Matrix format file (.txt).
        /// </summary>
        private void mnuFile_Import_BelrilinFormat_Click(Object sender, EventArgs e)
        {
            // Imports a compact matrix .txt file, normally one written by
            // mnuFile_Export_BelrilinFile_Click, through Form1.ImportBelrilinTextFile instead of
            // FlatFile.
            Log.log("menu File->Import Belrilin Format", Log.LogPriority.b_blankLineBefore);

            if ((Program.printPreview != null) && (Program.printPreview.Visible))
            {
                Util.error("Cannot switch data file when Stored Print Jobs window is open.");
                return;
            }

            if (!Program.vwCurrentView.saveViewIfNecessary())
            {
                Log.log("Cancel File->Import Compact Matrix");
                return;
            }

            Program.closeThisFile();

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.CheckFileExists = true;
            ofd.Title = "Select a Belrilin Compact Matrix Data File to Import";
            ofd.Filter = "Text Files (*.txt)|*.txt";
            ofd.DefaultExt = ".txt";
            if ((Program.strDraft != null) && (Program.strDraft != ""))
                ofd.InitialDirectory = Application.StartupPath + @"\data";
            ofd.AddExtension = false;
            if (ofd.ShowDialog() != DialogResult.OK)
                return;

            // The extension test lowercases first, so "Site.TXT" is accepted.
            if (!ofd.FileName.ToLower().EndsWith(".txt"))
            {
                Util.error("This functionality imports Belrilin Compact Matrix format files, which should have extension .txt.");
                return;
            }

            // The wait cursor shows from here through the import.
            Cursor.Current = Cursors.WaitCursor;

            // Removes the suffix added on export, e.g. "Site BelrilinMatrix.txt" gives root "Site".
            string strRootName = Util.fnRootNoPath(ofd.FileName).Replace(" BelrilinMatrix", "");

            if (ofd.FileName.StartsWith(Application.StartupPath + @"\util\"))
            {
                Util.error("Data files may not be located in folder " + Application.StartupPath + @"\util or any of its subfolders.");
                return;
            }

            if (Util.hasBadCharacters(ofd.FileName))
            {
                Util.error("Sorry, file/path names in Belrilin cannot contain single quote or pound sign.");
                return;
            }

            // The root is checked after the suffix is removed, so "Site .txt" and "Site
            // BelrilinMatrix.txt" are both refused.
            if (strRootName.EndsWith(" "))
            {
                Util.error("Check the file name: file name root must not end in a space.");
                return;
            }

            // The suffix is removed from the full path, e.g. "C:\d\Site BelrilinMatrix.txt" gives
            // "C:\d\Site.txt", before its extension is swapped below.
            Program.strOriginalFileName = ofd.FileName.Replace(" BelrilinMatrix", "");

            // Ensures util\<currentDataFile> exists, then empties it and tmp before the blank
            // database is copied in.
            if (!Directory.Exists(Application.StartupPath + @"\util\" + Program.currentDataFile))
                Directory.CreateDirectory(Application.StartupPath + @"\util\" + Program.currentDataFile);
            Util.deleteAllFilesInFolder(Application.StartupPath + @"\util\" + Program.currentDataFile); // does not need to use Deleter since not temporary
            Util.deleteAllFilesInFolder(Application.StartupPath + @"\tmp");


            if (copyInEmptyMDB() == "")  // copies in empty.mdb because MDBio class uses efficient append queries rather than writting using OleDbCommands
                return;

            // "C:\d\Site BelrilinMatrix.txt" ends up as "C:\d\Site.Belrilin". The replacement is
            // case-insensitive, so ".TXT" is handled too.
            Program.strOriginalFileName = Util.ReplaceCaseInsensitive(Program.strOriginalFileName, ".txt", ".Belrilin");
            Program.currentMDBFilePath = Application.StartupPath + @"\util\" + strRootName + @"\working.mdb";

            // Overwriting an existing .Belrilin file needs an explicit Continue; otherwise the
            // form is reset with setNoDataFile.
            if (System.IO.File.Exists(Program.strOriginalFileName))
                if (Util.request("Overwrite " + Program.strOriginalFileName + "?", MessageBoxIcon.Exclamation, new string[] { "Cancel", "Continue" }) != "Continue")
                    { setNoDataFile(); return; }

            // The import reads a copy in tmp\import.txt, not the chosen file itself.
            string strContents = Application.StartupPath + @"\tmp\import.txt";
            System.IO.File.Copy(ofd.FileName, strContents, true);

            // genericObject holds "no prompt" only while ImportBelrilinTextFile runs and is reset
            // to null afterwards on both paths.
            Program.genericObject = "no prompt";
            // On success, client and facility are set before the .Belrilin file is written and
            // opened. On failure the form is reset with setNoDataFile.
            if (Form1.ImportBelrilinTextFile(strContents))
            {
                Program.genericObject = null;
                Program.setClientAndFacility();
                Program.createDotBelrilinFile(true);
                Program.openThisFile(Program.strOriginalFileName);
                initializeView();
                if (Util.request("Data file created:\n\n" + Util.fnRootNoPath(Program.strOriginalFileName) + ".Belrilin", "", MessageBoxIcon.Asterisk, new string[] { "Continue", "Show in Folder" }) == "Show in Folder")
                    mnuFile_ShowDataFileInFolder_Click(null, null);
            }
            else
                setNoDataFile();
            Program.genericObject = null;
        }
        /// <summary>
        /// Puts the form into its no-data-file state. It clears the dataset, database path and
        /// original file name, empties the lists, tree and summary label, and disables the
        /// analysis, options and view menus and the value controls. It returns at once when clbObs
        /// is disposed, so no disposed control is touched.
        /// </summary>
        public void setNoDataFile()
        {
            if (clbObs.IsDisposed)
                return;

            Program.viewDataSet = null;
            Program.currentMDBFilePath = null;
            Program.strOriginalFileName = "";
            cmbxConstituent.Items.Clear();
            clbWells.Items.Clear();
            clbDates.Items.Clear();
            clbDates2.Items.Clear();
            clbDates2.Visible = false;
            // Hiding clbDates2 and widening clbDates to clbWells' width restores the single date
            // list layout.
            clbDates.Width = clbWells.Width;
            toolTip1.SetToolTip(clbDates, "Click a row to toggle selection or right-click for options");
            // The background compliance item is looked up by Name and unchecked only if
            // DateMenuStrip holds it.
            if (DateMenuStrip.Items["mnuDate_backgroundCompliance"] != null)
                ((ToolStripMenuItem)DateMenuStrip.Items["mnuDate_backgroundCompliance"]).Checked = false;
            clbObs.Items.Clear();
            treeviewGroup.Nodes.Clear();
            setViewTitle(true);
            lblSummaryStats.Text = "";

            ((ToolStripMenuItem)menuStrip1.Items["analysisToolStripMenuItem"]).Enabled = false;
            ((ToolStripMenuItem)menuStrip1.Items["optionsToolStripMenuItem"]).Enabled = false;
            ((ToolStripMenuItem)menuStrip1.Items["viewToolStripMenuItem"]).Enabled = false;

            // With no data loaded, the constituent list and the original/alternate value buttons
            // are disabled.
            cmbxConstituent.Enabled = false;
            rbtnOrigVals.Enabled = false;
            rbtnAltVals.Enabled = false;

            // The current output window reference is dropped, and an open summary table is closed
            // through closeSumTab.
            Program.oCurrentOutputWindow = null;
            if (Program.currentSummaryTable != null)
                Program.currentSummaryTable.closeSumTab();
        }
    }
}
