/*
 * Handles the View window's File, Options, Analysis and Help menu events, plus a few mouse and
 * tree events. Choosing a statistical standard changes shared state in a fixed order: the ARL
 * settings are restored and saved, Program.strStandards is set, the standard's .std options are
 * read, and the menu checkmarks are refreshed. For CA, three count boxes are kept, options are
 * saved, and summary statistics are recomputed. Creating an empty data file closes the current
 * file, prepares its util folder, copies in an empty database, and writes a .Belrilin file before
 * reopening. Many handlers first call saveViewIfNecessary and stop when it returns false.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Belrilin
{
    public partial class View : Form
    {
        /// <summary>
        /// Combo text that marks Multiple Constituents mode; the Analysis menu compares
        /// cmbxConstituent.Text with it to turn Residuals off.
        /// </summary>
        public static string multConsts = "Multiple Constituents or Tests>>>";
        /// <summary>
        /// View name that View_FormClosing compares against so it does not record the temp view in
        /// whatview.txt.
        /// </summary>
        public static string tmpViewName = "";

        //-----------------------

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Saves the current view before re-initializing it, so the selections made up to now
            // are not lost by the reset.
            saveView();
            initializeView();
            updateView(false);
        }

        //------------------------

        public void setStandardsCheckmark()
        {
            // In WQStat mode the checkmarks are left unchanged until a draft month/year exists.
            if (Program.bWQStat)
            {   //Set the standards submenu in File->Current Data File.
                if (Program.strDraft == null || Program.strDraft == "")
                {
                    return;  //No month/year defined, can't run C/Us yet.
                }
            }

            //Update the M/M/C/Us submenu in File->Current Data File
            ToolStripMenuItem topItem = (ToolStripMenuItem)Program.vwCurrentView.menuStrip1.Items["optionsToolStripMenuItem"];
            ((ToolStripMenuItem)topItem.DropDownItems["mnuOptions_EPA"]).Checked = false;
            ((ToolStripMenuItem)topItem.DropDownItems["mnuOptions_UG"]).Checked = false;
            ((ToolStripMenuItem)topItem.DropDownItems["mnuOptions_CA"]).Checked = false;
            ((ToolStripMenuItem)topItem.DropDownItems["mnuOptions_ASTM"]).Checked = false;
            ((ToolStripMenuItem)topItem.DropDownItems["mnuOptions_" + Program.strStandards]).Checked = true;
        }


        //---------------------------------------------------------
        //Click event handler for mnuOptions_EPA, mnuOptions_UG, mnuOptions_CA, mnuOptions_ASTM
        private void mnuOptions_Standards_Click(object sender, EventArgs e)
        {
            // The standard comes from the clicked item's name, so "mnuOptions_CA" gives "CA".
            string strTheStandards = ((ToolStripMenuItem)sender).Name.Replace("mnuOptions_", "");
            Log.log("menu Options->Standards " + strTheStandards, Log.LogPriority.b_blankLineBefore);

            // A false result from switchToD stops the change before any setting is touched.
            if (!Program.switchToD()) return;  //For WQStat Plus

            if (strTheStandards == "ASTM")
            {
                // For ASTM the user first confirms in the ASTM dialog; Cancel leaves the current
                // standard and settings as they were.
                if (Program.astmCurrentASTM.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
            }

            //Save current monthly evals and wells if going to CA
            int iTempMonths = 0;
            int iTempConst = 0;
            int iTempWells = 0;
            if (strTheStandards == "CA")
            {
                // These three boxes are read before readSavedSettings can overwrite them, and they
                // are written back after it for CA.
                iTempMonths = Util.safeIntParse(Program.optionsInUse.pl_mtbxNComplianceWells.Text, "", 0);
                iTempConst = Util.safeIntParse(Program.optionsInUse.pl_mtbxNConstituents.Text, "", 0);
                iTempWells = Util.safeIntParse(Program.optionsInUse.pl_mtbxEvaluationsPerYear.Text, "", 0);
            }
            
            //if result of click would be that everything returns
            //		to the way it is, then give an error msg
            if ((strTheStandards == Program.strStandards) &&
                (strTheStandards != "ASTM") && (strTheStandards != "CA") && (!Program.bWQStat))
            {
                // Util.request returns the caption of the pressed button, so only "OK" goes on to
                // reload the defaults.
                if (Util.request(strTheStandards + " is already selected.  The only effect will be to restore any user-modified statistical settings under Configure " + (Program.bWQStat ? "WQStat Plus" : "Belrilin") + " to " + strTheStandards + " defaults.", MessageBoxIcon.Exclamation, new string[] { "OK", "Cancel" }) != "OK")
                {
                    return;
                }
            }

            if (strTheStandards == "ASTM")
            {
                // ASTM has its own ARL settings file; every other standard restores the default
                // ARL file.
                Program.optionsInUse.ARLWindow.restoreSettings(Application.StartupPath + @"\util\ASTM_ARL.dat");
            }
            else
            {
                Program.optionsInUse.ARLWindow.restoreSettings(Application.StartupPath + @"\util\ARLDEFLT.dat");
            }
            // Saved as the form's OK does, so its Cancel and the next start keep the standard's rules.
            Program.optionsInUse.ARLWindow.save(null);

            // Set before readSavedSettings and setStandardsCheckmark, which both need the new
            // standard name.
            Program.strStandards = strTheStandards;
            
            //::NOTE:: pass readAllFieldsAsStringList = true for all values to be read by Options.ReadSavedSettings
            Program.optionsInUse.readSavedSettings(Application.StartupPath + "\\util\\" + strTheStandards + ".std", true);
            // Checks the item for the new standard after clearing all four.
            setStandardsCheckmark();  //Update the M/M/C/Us submenu in File->Current Data File
            Program.oCurrentOutputWindow = null; //Removing this caused CA and ASTMs to have to be changed twice
            //   to use the new settings (bug), because the (ASTM only?) sender method saved options.
            if (strTheStandards == "CA")
            {
                // Puts the saved counts back into the same boxes they were read from, so a CA
                // reselect keeps the user's values.
                Program.optionsInUse.pl_mtbxNComplianceWells.Text = iTempMonths.ToString();
                Program.optionsInUse.pl_mtbxNConstituents.Text = iTempConst.ToString();
                Program.optionsInUse.pl_mtbxEvaluationsPerYear.Text = iTempWells.ToString();

                // Runs the CA alpha button handler only after the counts are restored, so it works
                // with the kept values.
                Program.optionsInUse.pl_btnCA_Alpha_Click(sender, e);
            }
            // Saves the options only after the CA values are set, so the saved file holds the
            // final settings.
            Program.optionsInUse.save(Program.optionsInUse.strMainOptionsFN, false);


            //Do this separately from Edit->Read Central-Parameters/Settings From File.
            if (File.Exists(Application.StartupPath + "\\util\\" + strTheStandards + ".msg"))
            {
                // An optional .msg file with the standard's name is shown in full as a notice
                // after switching.
                string strALLMSG = new StreamReader(Application.StartupPath + "\\util\\" + strTheStandards + ".msg").ReadToEnd();
                Util.request(strALLMSG);    //Can do this twice, e.g., for ASTM - once when the menu item is clicked and once when ASTM is selected.
            }

            // Recomputes the summary statistics under the newly loaded settings.
            calculateSummaryStats(false);
        }

        //--------------------------------------------------------------

        private void analysisToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // ASTM relabels two analyses and disables three others; the else branch puts the usual
            // labels back and enables them again.
            if (Program.strStandards == "ASTM")
            {
                // The label is built from Program.strMP in lower case, so a strMP of "Well" gives
                // "Intrawell ASTM".
                findItems(menuStrip1.Items, "mnuIntra_ControlChart", true)[0].Text = "Intra" + Program.strMP.ToLower() + " ASTM";
                findItems(menuStrip1.Items, "mnuInter_PredictionLimit", true)[0].Text = "Inter" + Program.strMP.ToLower() + " ASTM";

                //BOLD:
                findItems(menuStrip1.Items, "mnuIntra_ControlChart", true)[0].Font = new Font(findItems(menuStrip1.Items, "mnuIntra_ControlChart", true)[0].Font, FontStyle.Bold);
                // Both ASTM entries are shown in bold; new Font objects are made from an existing
                // font with the style changed.
                findItems(menuStrip1.Items, "mnuInter_PredictionLimit", true)[0].Font = new Font(findItems(menuStrip1.Items, "mnuIntra_ControlChart", true)[0].Font, FontStyle.Bold);

                findItems(menuStrip1.Items, "mnuIntra_PredictionLimit", true)[0].Enabled = false;
                findItems(menuStrip1.Items, "mnuIntra_ToleranceLimit", true)[0].Enabled = false;
                findItems(menuStrip1.Items, "mnuInter_ToleranceLimit", true)[0].Enabled = false;
            }
            else
            {
                // The & sets the keyboard mnemonic for the restored labels.
                findItems(menuStrip1.Items, "mnuIntra_ControlChart", true)[0].Text = "&Control Chart";
                findItems(menuStrip1.Items, "mnuInter_PredictionLimit", true)[0].Text = "Interwell &Prediction Limit";

                //No longer BOLD:
                findItems(menuStrip1.Items, "mnuIntra_ControlChart", true)[0].Font = new Font(findItems(menuStrip1.Items, "mnuIntra_ControlChart", true)[0].Font, FontStyle.Regular);
                findItems(menuStrip1.Items, "mnuInter_PredictionLimit", true)[0].Font = new Font(findItems(menuStrip1.Items, "mnuIntra_ControlChart", true)[0].Font, FontStyle.Regular);

                findItems(menuStrip1.Items, "mnuIntra_PredictionLimit", true)[0].Enabled = true;
                findItems(menuStrip1.Items, "mnuIntra_ToleranceLimit", true)[0].Enabled = true;
                findItems(menuStrip1.Items, "mnuInter_ToleranceLimit", true)[0].Enabled = true;
            }

            //Don't support Residuals for Multiple Results.
            if (cmbxConstituent.Text == multConsts)
            {
                // Residuals are disabled while multConsts is the combo text, and a tooltip says
                // why.
                findItems(menuStrip1.Items, "mnuIntra_Residuals", true)[0].Enabled = false;
                findItems(menuStrip1.Items, "mnuIntra_Residuals", true)[0].ToolTipText = "Not available in Multiple Constituent mode";
            }
            else
            {
                // Re-enables Residuals for a single constituent and clears the tooltip.
                findItems(menuStrip1.Items, "mnuIntra_Residuals", true)[0].Enabled = true;
                findItems(menuStrip1.Items, "mnuIntra_Residuals", true)[0].ToolTipText = "";
            }
        }

        //------------------------------------

        private void aboutBelrilinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the same Startup dialog as Help->Startup, modally.
            Startup sStartup = new Startup();
            sStartup.ShowDialog();
        }

        private void mnuHelp_Contents_Click(object sender, EventArgs e)
        {
            Log.log("menu Help->Contents", Log.LogPriority.b_blankLineBefore);
            // Opens the help contents page through Program.ShowHelp.
            Program.ShowHelp("Default.htm");
        }

        //-------------------------------------------------

        private void mnuHelp_ContextSensitive_Click(object sender, EventArgs e)
        {
            Log.log("menu Help->Context sensitive", Log.LogPriority.b_blankLineBefore);
            // Reuses the HelpRequested handler; its arguments are not read, so null is passed for
            // them.
            View_HelpRequested(sender, null);
        }

        //---------------------------------------------------

        private void mnuHelp_PrintableManual_Click(object sender, EventArgs e)
        {
            Log.log("menu Help->printable manual", Log.LogPriority.b_blankLineBefore);
            // The path is quoted for Process.Start, which keeps a startup folder with spaces in it
            // as one path.
            string strFullPrintableManualPath = "\"" + Application.StartupPath + "\\San10.pdf\"";
            // File.Exists is given the path with the quotes removed, because the quotes are not
            // part of the file name.
            if (!File.Exists(strFullPrintableManualPath.Replace("\"", "")))
            {
                Util.errorWithEmailOption("File " + strFullPrintableManualPath + " not found.");
                return;
            }

            try
            {
                // Wait cursor while the PDF viewer starts; any launch failure is caught and
                // reported instead of escaping the handler.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                System.Diagnostics.Process.Start(strFullPrintableManualPath);
            }
            catch (Exception exc1)
            {
                Util.errorWithEmailOption("Unable to launch " + strFullPrintableManualPath + "\n" + exc1.Message);
            }
        }

        //------------------------------------------------

        private void mnuHelp_StatisticalWriteUp_Click(object sender, EventArgs e)
        {
            Log.log("menu Help->Stats write-up", Log.LogPriority.b_blankLineBefore);
            // Quoted for the same reason as the printable manual path.
            string strPathToPDF = "\"" + Application.StartupPath + "\\Stats10.pdf\"";
            if (!File.Exists(strPathToPDF.Replace("\"", "")))
            {
                Util.errorWithEmailOption("File " + strPathToPDF + " not found.");
                return;
            }

            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                System.Diagnostics.Process.Start(strPathToPDF);
            }
            catch (Exception exc1)
            {
                // Unlike the printable manual, a launch failure here is reported with Util.error,
                // not with the email option.
                Util.error("Unable to launch " + strPathToPDF + "\n" + exc1.Message);
            }
        }

        //---------------------------------------------------

        private void View_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Always opens the View window help page, whatever control asked for help.
            Program.ShowHelp("TheViewWindow.htm");
        }

        //---------------------------------------------------

        private void mnuHelp_Startup_Click(object sender, EventArgs e)
        {
            Log.log("menu Help->Startup", Log.LogPriority.b_blankLineBefore);
            // Same modal Startup dialog as the About item.
            Startup sStartup = new Startup();
            sStartup.ShowDialog();
        }

        //------------

        private void mnuFile_Edit_Click(object sender, EventArgs e)
        {
            Log.log("menu File->Edit Database", Log.LogPriority.b_blankLineBefore);
            // A false result means the user cancelled the save prompt, so the database editor is
            // not opened.
            if (!saveViewIfNecessary())
            {
                Log.log("Edit db cancelled");
                return;
            }
            // The database editor runs as a modal dialog.
            DB dbForm = new DB();
            dbForm.ShowDialog();
        }

        //-------------

        private void mnuOptions_background_Click(object sender, EventArgs e)
        {
            Log.log("Menu Options->Date Ranges");
            // Goes through Program.vwCurrentView and, as with Edit, stops if the save prompt is
            // cancelled.
            if (!Program.vwCurrentView.saveViewIfNecessary())
            {
                Log.log("Cancel Options->Date Ranges");
                return;
            }
            DateRanges backgrForm = new DateRanges();
            backgrForm.ShowDialog();
        }

        //--------------------------------

        private void mnuFile_Print_Click(object sender, EventArgs e)
        {
            Log.log("File->Print Selected Data");
            // The view is saved to a temporary copy before printing and restored from it after the
            // print dialog.
            saveTempView();
            // The note is shown only when deselected values are shown on data pages and there are
            // exclusion flags; Cancel ends the command.
            if (Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked && Program.optionsInUse.tbxExcludeFlags.Text != "")
            {
                if (Util.request("Note: the option to Show Deselected Data on all Data Pages (currently checked in the Options window) does not apply to this report.  Belrilin 'data pages' show the data used in a graph or other analysis report, whereas the report you are accessing now shows the data selected in the current View.", MessageBoxIcon.Information, new string[] { "OK", "Cancel" }) != "OK")
                {
                    return;
                }
            }

            int iSelectedItems = 0;
            // Counts only the checked top-level nodes of the group tree; with none checked the
            // print is refused.
            foreach (TreeNode tn in Program.vwCurrentView.treeviewGroup.Nodes)
            {   //Check for no constituents selected.
                if (tn.Checked)
                {
                    iSelectedItems++;
                }
            }
            if (iSelectedItems == 0)
            {   //No constituents selected.
                Util.request("No constituents are selected.");
                return;
            }

            // bEvents is cleared while the print dialog is open and set again once it closes.
            bEvents = false;
            DataPrint dpForm = new DataPrint();
            dpForm.ShowDialog();
            bEvents = true;

            restoreTempView();
        }

        //--------------------------------------------------
        //Sub 1 of IMPLICIT Save Method.

        private void mnuFile_SaveView_Click(object sender, EventArgs e)
        {
            // Save View performs the full save, which also writes the .belrilin file.
            mnuFile_SaveAll_Click(null, null);  //And .belrilin file.
        }

        //--------------------------------

        private void View_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If the user cancels the save prompt, the window stays open.
            if (!saveViewIfNecessary())
            {
                e.Cancel = true;
                return;
            }
            if (Program.currentViewName != tmpViewName)
            {   //Only store view if it is not the temp view (which is the default view set when no data file is loaded).
                // Records the current view name in whatview.txt in the data file's util folder.
                StreamWriter swWhatViewFile = new StreamWriter(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\whatview.txt");
                swWhatViewFile.WriteLine(Program.currentViewName);
                swWhatViewFile.Close();
            }
        }

        //---------------

        private void View_Deactivate(object sender, System.EventArgs e)
        {
        }

        //-----------------------------------------

        public void cmbxConstituent_DropDownClosed(object sender, EventArgs e)
        {
            // An empty choice is replaced by the placeholder text, which View_MouseMove treats as
            // no constituent selected.
            if (cmbxConstituent.Text == "")
            {
                Cursor.Current = Cursors.WaitCursor;
                cmbxConstituent.Items.Add("- PLEASE SELECT CONSTITUENT -");
                cmbxConstituent.Text = "- PLEASE SELECT CONSTITUENT -";
            }
        }

        //--------------------------------

        private void mnuFile_CreateEmpty_Click(object sender, System.EventArgs e)
        {
            // The data file cannot be switched while the Stored Print Jobs window is visible.
            if ((Program.printPreview != null) && (Program.printPreview.Visible))
            {
                Util.error("Cannot switch data file when Stored Print Jobs window is open.");
                return;
            }
            
            // Buttons are returned by caption, so anything but "Continue" (Cancel or closing the
            // box) stops here.
            if (Util.request("This menu item creates a new, empty Belrilin data file, which can then be populated using options under File->Current Data File.  Before hand-entering data, please contact us to discuss Importing, which is quicker and less error-prone.", MessageBoxIcon.Warning, new string[] { "Cancel", "Continue" }) != "Continue")
            {
                return;
            }
            Log.log("menu File->New->Create Empty Data File", Log.LogPriority.b_blankLineBefore);

            System.Windows.Forms.SaveFileDialog sfdTheDataFile1 = new System.Windows.Forms.SaveFileDialog();
            sfdTheDataFile1.AddExtension = true;			// If the user omits the extension,
            sfdTheDataFile1.CheckPathExists = true;
            sfdTheDataFile1.DefaultExt = ".mdb";			// The program will automatically add extension
            sfdTheDataFile1.Filter = "Belrilin Data Files (*.mdb)|*.mdb";
            sfdTheDataFile1.OverwritePrompt = true;
            sfdTheDataFile1.RestoreDirectory = true;
            sfdTheDataFile1.Title = "Name of New Belrilin Data File:";
            sfdTheDataFile1.ValidateNames = true;
            // The dialog asks before overwriting and checks that the folder exists; any result
            // other than OK ends the command.
            if (sfdTheDataFile1.ShowDialog() != DialogResult.OK) return;

            // The extension check ignores case, so both "Site.MDB" and "Site.mdb" pass.
            if (!sfdTheDataFile1.FileName.ToLower().EndsWith(".mdb"))
            {
                Util.error("Belrilin data files must have extension .mdb.");
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            string strNewDataFile = sfdTheDataFile1.FileName;
            // Drops everything from the last dot on, so "C:\Data\Site.mdb" becomes "C:\Data\Site".
            strNewDataFile = strNewDataFile.Remove(strNewDataFile.LastIndexOf('.'));
            // Checks the full chosen name, not only the root, for characters the program does not
            // allow in paths.
            if (Util.hasBadCharacters(sfdTheDataFile1.FileName))
            {
                Util.error("Sorry, file/path names in Belrilin cannot contain single quote or pound sign.");
                return;
            }

            // A root such as "Site " is refused, which would otherwise give "Site .Belrilin".
            if (strNewDataFile.EndsWith(" "))
            {
                Util.error("Check the file name: file name root must not end in a space.");
                return;
            }
            // The new data file takes the .Belrilin extension, so "Data.MDB" makes "Data.Belrilin".
            strNewDataFile = strNewDataFile + ".Belrilin";

            // The current file is closed before the new name replaces Program.strOriginalFileName.
            Program.closeThisFile();
            // The new file is named first, so that empty.mdb goes into its own folder under util.
            Program.strOriginalFileName = strNewDataFile;
            // Makes sure the util folder exists, then empties it so no files left from an earlier
            // file of the same name remain.
            Directory.CreateDirectory(Application.StartupPath + @"\util\" + Program.currentDataFile);
            Util.deleteAllFilesInFolder(Application.StartupPath + @"\util\" + Program.currentDataFile);
            // An empty result from copyInEmptyMDB means the copy failed, so the .Belrilin file is
            // not created.
            if (copyInEmptyMDB() == "")
            {
                return;
            }
            // Writes the .Belrilin file for the new empty database before it is opened.
            Program.createDotBelrilinFile(true);

            // Events stay off while the file opens, and the view is not initialized: with no
            // dates it would close the file as empty. Data are added through File->Edit.
            bEvents = false;
            Program.openThisFile(strNewDataFile);
            bEvents = true;

            // Updates the window title for the newly opened file.
            setViewTitle(false);
        }

        //----------------------
        //NEW - Menu item to show data in normal set-up as a flat file.

        private void mnuFile_ExportData_Click(object sender, EventArgs e)
        {
            Log.log("menu File->Export Data", Log.LogPriority.b_blankLineBefore);

            SaveFileDialog saveFileDlg1 = new SaveFileDialog();
            saveFileDlg1.AddExtension = true;			// If the user omits the extension,
            saveFileDlg1.CheckPathExists = true;
            saveFileDlg1.DefaultExt = ".txt";			// The program will automatically add extension
            saveFileDlg1.Filter = "Text Files (*.txt)|*.txt";
            // Offers "selected data.txt" as the name; the .txt extension is added if the user
            // leaves it out.
            saveFileDlg1.FileName = "selected data.txt";
            saveFileDlg1.OverwritePrompt = true;
            saveFileDlg1.RestoreDirectory = true;
            saveFileDlg1.Title = "Exporting Data in this View to new flat file:";
            saveFileDlg1.ValidateNames = true;
            if (saveFileDlg1.ShowDialog() != DialogResult.OK) return;

            Cursor.Current = Cursors.WaitCursor;
            // Writes the data selected in this View to the chosen text file.
            DataExport.exportSelectedDataToFlatFile(saveFileDlg1.FileName);
        }


        //--------------------------------

        public void View_MouseMove(object sender, MouseEventArgs e)
        {
            // The Tag string "true" records that the constituent prompt is on screen, since a
            // ToolTip has no visible state of its own.
            if ((string)toolTipConstituents.Tag == "true")
            {
                // Hides the prompt once a real constituent is chosen, or when no data file is
                // loaded, and turns the general tooltips back on.
                if ((cmbxConstituent.Text != "- PLEASE SELECT CONSTITUENT -" && cmbxConstituent.Text != "") || this.Text.ToLower().Contains("no data file selected"))
                {
                    toolTip1.Active = true;
                    toolTipConstituents.Tag = "false";
                    toolTipConstituents.Hide(this);
                }
            }
            else
            {
                // Shows the prompt only when no constituent is chosen and a data file is loaded;
                // the general tooltips are paused while it shows.
                if (cmbxConstituent.Text == "- PLEASE SELECT CONSTITUENT -" || cmbxConstituent.Text == "")
                {
                    if (!this.Text.ToLower().Contains("no data file selected"))
                    {
                        toolTip1.Active = false;
                        toolTipConstituents.Tag = "true";
                        toolTipConstituents.Show("", this, 0);
                        // Places the prompt 2 pixels to the right of and 22 pixels below the
                        // constituent combo's bottom-right corner.
                        toolTipConstituents.Show("Select a constituent, or select MULTIPLE CONSTITUENTS>>> for more options", this, new Point(cmbxConstituent.Right + 2, cmbxConstituent.Bottom + 22));
                    }
                }
            }
        }

        //---------------------------

        private void View_MouseEnter(object sender, EventArgs e)
        {
            // Resetting the flag lets the next mouse move decide again whether to show the prompt.
            toolTipConstituents.Tag = "false";
        }

        //-------------------------------------------
        //Sub 2 of IMPLICIT Save Method.

        private void mnuFile_NewView_Click_1(object sender, EventArgs e)
        {
            Log.log("menu File->new view (new version)", Log.LogPriority.b_blankLineBefore);
            // With no database path loaded there is nothing to base a new view on.
            if (Program.currentMDBFilePath == null)
            {
                Log.log("aborting");
                return;
            }
            // A cancelled save prompt leaves the current view in place.
            if (!saveViewIfNecessary())
            {
                Log.log("new view cancelled");
                return;
            }
            Program.vwCurrentView.newView();
        }

        //-------------------------
        //NEW V4.0.0: Revised for .belrilin file.

        private void treeViewMenuStrip_Deselect100percentND_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Passes 99.99 to the greater-than rule named in the first argument, so that a pair at
            // 100 percent nondetects exceeds it.
            selectByPair("custom_deselect_where_pair_isnondetect_greaterthan", "", false, 99.99f);
        }

        //----------------

        private void treeviewGroup_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicks only show a reminder; the selection is handled by single clicks.
            Util.request("Please single-click; double-clicking is not needed.");
        }

        //Save Method.

        private void mnuFile_SaveAll_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The view is saved first, and then the .belrilin file is written to include it.
            saveView();
            // The view is saved first, and only then is the .belrilin file written.
            Program.createDotBelrilinFile(true);
            // Puts the normal cursor back once both writes have finished.
            Cursor.Current = Cursors.Default;
        }

        //------------------------------------------------
        //NEW V4.0.0: Re-add Show in Folder (Explorer).

        public void mnuFile_ShowDataFileInFolder_Click(object sender, EventArgs e)
        {
            // The user is warned first that the file stays in use while the program runs.
            Util.request("You will be shown an Explorer window with the current data file selected. Note that the data file is in use. Please close Belrilin before copying/sharing/renaming etc.");
            //"/select," makes Windows Explorer select the file.
            System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + Util.SetDotBelrilinFileIsInUse(Program.strOriginalFileName, true) + "\"");
        }


        //---------------------------
        //INITIAL DISPLAY.
        private void View_Shown(object sender, EventArgs e)
        {
            // Runs the constituent-prompt check once at first display; the mouse arguments are not
            // read, so null is passed.
            View_MouseMove(sender, null);
            // As Windows does on the next mouse move, an idle period puts the default cursor back.
            Application.Idle += (s, a) => { if (Cursor.Current != Cursors.Default) Cursor.Current = Cursors.Default; };
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer's components only on an explicit dispose, then lets the Form base
            // class finish.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
