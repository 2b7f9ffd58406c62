/*
 * Runs a dialog that merges one database item into another. It works on constituents or on
 * monitoring points, depending on a flag passed to the constructor. setupFirstComboBox fills the
 * first list. Picking an item fills the second list with the other items of the same kind, and Go
 * moves the data rows of the first item onto the second, then refreshes the calling DB form and
 * reloads the list. Auto merges constituents that share a CAS number and may rescale values when
 * units differ. Backup copies the data file.
 */
using System;
using System.IO;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Threading;
using System.Collections;

namespace Belrilin
{
    public class Aliasing : System.Windows.Forms.Form
    {
#region Fields

        /// <summary>
        /// Number of constituent entries at the head of cmbxRemove. An index below it selects the
        /// constituent branch. It stays 0 in monitoring point mode, so every index there selects
        /// the monitoring point branch.
        /// </summary>
        private int iConstCount;
        /// <summary>
        /// True lists constituents and false lists monitoring points. It is fixed for the life of
        /// the form.
        /// </summary>
        private bool bConstituents;
        /// <summary>
        /// Owner form whose constituent or monitoring point tab is rebuilt after a manual merge.
        /// </summary>
        private DB dbCallingForm;

        #endregion

        #region Construction, Destruction

        public Aliasing(bool bConst, DB pCallingForm)
        {
            bConstituents = bConst;
            dbCallingForm = pCallingForm;
            
            // InitializeComponent must run before setupFirstComboBox, because the combo boxes it
            // fills are created there.
            InitializeComponent();

            setupFirstComboBox();
        }
        
        #endregion

#region Controls

        private System.Windows.Forms.ComboBox cmbxRemove;
        private System.Windows.Forms.ComboBox cmbxMoveTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnBackup;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnGo;
        private System.Windows.Forms.Button btnAuto;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components;

#endregion

        #region Methods

#region Form Events

        /// <summary>
        /// Rebuilds the first list and resets the dialog to its start state: the second list is
        /// disabled and Go is disabled. It is called from the constructor and again after every Go,
        /// so merged items drop out of the list.
        /// </summary>
        private void setupFirstComboBox()
        {
            cmbxRemove.Items.Clear();

            if (bConstituents)
            {
                string strExtra = "";

                // The SORT_CONSTITUENTS INI setting defaults to "true" and is compared
                // case-insensitively. Any other value leaves the constituents in database order.
                if (Program.getFromINI("GENERAL", "SORT_CONSTITUENTS", "true").ToLower() == "true")
                    strExtra = " ORDER BY name";

                using (OleDbConnection dbConn = new System.Data.OleDb.OleDbConnection(Program.dbConnectString))
                {
                    dbConn.Open();
                    OleDbCommand dbCmd = dbConn.CreateCommand();
                    // Each entry reads "name (units)", for example "Lead (mg/l)". Later code
                    // splits on '(' to recover the name and units, so this format must match the
                    // parsing in the other handlers.
                    dbCmd.CommandText = "select name + ' (' + units + ')' from constituent" + strExtra;
                    using (OleDbDataReader dbRead = dbCmd.ExecuteReader())
                    {
                        while (dbRead.Read())
                            cmbxRemove.Items.Add(dbRead.GetString(0));

                    }
                }

                iConstCount = cmbxRemove.Items.Count;

                // With fewer than two constituents there is nothing to merge. The list is emptied
                // and iConstCount reset, so the check below reports the problem.
                if (iConstCount < 2)
                {
                    cmbxRemove.Items.Clear();
                    iConstCount = 0;
                }
            }
            else
            {
                using (OleDbConnection dbConn = new System.Data.OleDb.OleDbConnection(Program.dbConnectString))
                {
                    dbConn.Open();
                    OleDbCommand dbCmd = dbConn.CreateCommand();
                    dbCmd.CommandText = "select name + ' (' + gradient + ')' from monitoringpoint ORDER BY name";
                    using (OleDbDataReader dbRead = dbCmd.ExecuteReader())
                    {
                        while (dbRead.Read())
                        {
                            string strAdd = dbRead.GetString(0);
                            cmbxRemove.Items.Add(strAdd);
                        }
                        // iConstCount is 0 in this mode, so this fires when fewer than two points
                        // were read. With a single point, that entry is removed and the list ends
                        // empty.
                        if (cmbxRemove.Items.Count < iConstCount + 2)
                            cmbxRemove.Items.RemoveAt(cmbxRemove.Items.Count - 1);
                    }
                }
            }

            if (cmbxRemove.Items.Count < 2)
                Util.error("You have insufficient options to alias.  If you are unsure why you are receiving this message, please see the Help or contact technical support.");

            // The placeholder is not one of the items, so the Items.Contains checks in the
            // handlers stay false until a real entry is chosen.
            cmbxRemove.Text = "Please Select";
            cmbxMoveTo.Text = "Please Select";

            cmbxRemove.Focus();
            cmbxRemove.Enabled = true;
            cmbxMoveTo.Enabled = false;
            btnGo.Enabled = false;            
        }

        /// <summary>
        /// Lets the user pick a target path, defaulting to "Copy of &lt;root&gt;.Belrilin". It
        /// copies the data file there, overwriting any existing file. The source path comes from
        /// Util.SetDotBelrilinFileIsInUse, called after Program.createDotBelrilinFile(true). Any
        /// exception is reported with an email option.
        /// </summary>
        private void btnBackup_Click(object sender, System.EventArgs e)
        {
            try
            {

                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Title = "Save " + Program.currentDataFile + " As";
                dlg.AddExtension = true;
                dlg.CheckPathExists = true;
                dlg.FileName = "Copy of " + Util.fnRootNoPath(Program.strOriginalFileName) + ".Belrilin";
                dlg.DefaultExt = ".Belrilin";
                dlg.Filter = "Belrilin Data Files|*.Belrilin";
                dlg.ValidateNames = true;

                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                Program.createDotBelrilinFile(true);
                string strOutputFile = dlg.FileName;

                File.Copy(Util.SetDotBelrilinFileIsInUse(Program.strOriginalFileName, true), strOutputFile, true);
                Util.request("File copied successfully.");
                return;
            }
            catch (Exception ex)
            {
                Util.errorWithEmailOption("Backup operation failed: " + ex.Message);
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Go is enabled only when both combo texts are actual list items, so the placeholder or
        /// stale text keeps it off.
        /// </summary>
        private void cmbxMoveTo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cmbxRemove.Items.Contains(cmbxRemove.Text) && cmbxMoveTo.Items.Contains(cmbxMoveTo.Text))
                btnGo.Enabled = true;
            else
                btnGo.Enabled = false;
        }

        /// <summary>
        /// Rebuilds the second list from the same table as the chosen item, using the same query
        /// and ordering as the first list. Only the exact display string is skipped, so "Lead
        /// (ug/l)" still appears when "Lead (mg/l)" is chosen.
        /// </summary>
        private void cmbxRemove_SelectedIndexChanged(object sender, System.EventArgs e)
        {            
            // A text that is not a list item disables the rest of the workflow instead of
            // querying.
            if (!cmbxRemove.Items.Contains(cmbxRemove.Text))
            {
                cmbxMoveTo.Enabled = false;
                btnGo.Enabled = false;
                return;
            }

            cmbxMoveTo.Items.Clear();

            using (OleDbConnection dbConn = new System.Data.OleDb.OleDbConnection(Program.dbConnectString))
            {
                dbConn.Open();
                OleDbCommand dbCmd = dbConn.CreateCommand();
                // In constituent mode every index is below iConstCount. In monitoring point mode
                // iConstCount is 0, so this always takes the else branch.
                if (cmbxRemove.SelectedIndex < iConstCount)
                {
                    string strExtra = "";

                    if (Program.getFromINI("GENERAL", "SORT_CONSTITUENTS", "true").ToLower() == "true")
                        strExtra = " ORDER BY name";

                    dbCmd.CommandText = "select name + ' (' + units + ')' from constituent" + strExtra;                    
                }
                else
                    dbCmd.CommandText = "select name + ' (' + gradient + ')' from monitoringpoint ORDER BY name";

                using (OleDbDataReader dbRead = dbCmd.ExecuteReader())
                {
                    while (dbRead.Read())
                        if (dbRead.GetString(0) != cmbxRemove.Text)
                            cmbxMoveTo.Items.Add(dbRead.GetString(0));

                    cmbxMoveTo.Enabled = true;
                    cmbxMoveTo.Text = "Please Select";
                }
            }
        }

        /// <summary>
        /// Typed text goes through the same validation and rebuild as a selection change, then the
        /// current index is assigned to itself.
        /// </summary>
        private void cmbxRemove_TextUpdate(object sender, System.EventArgs e)
        {
            cmbxRemove_SelectedIndexChanged(sender, e);
            cmbxRemove.SelectedIndex = cmbxRemove.SelectedIndex;
        }

        /// <summary>
        /// Merges the selected first item into the second. In constituent mode it records the
        /// alias, can rescale values, re-points the data rows and deletes the constituent. In
        /// monitoring point mode it re-points the data rows and renames the old point to DELETED.
        /// </summary>
        private void btnGo_Click(object sender, System.EventArgs e)
        {
            // Names starting with DELETED are refused. Points merged earlier are renamed that way,
            // and their display text "DELETED (gradient)" is still listed.
            if (!cmbxRemove.Items.Contains(cmbxRemove.Text) || !cmbxMoveTo.Items.Contains(cmbxMoveTo.Text) || 
                    cmbxRemove.Text.StartsWith("DELETED") || cmbxMoveTo.Text.StartsWith("DELETED"))
            {                
                Util.error("Settings are incomplete or invalid.");
                return;
            }

            // Only the existence of noaliasp.bin is checked here. Once it exists, the confirmation
            // is skipped for all later merges.
            if (!File.Exists(Application.StartupPath + @"\noaliasp.bin") )
            {
                string response = Util.request("Remove " + cmbxRemove.Text + " from the database and assign all of its data to " + cmbxMoveTo.Text + "?",
                            MessageBoxIcon.Exclamation, new string[] { "Yes", "Cancel" });

                // Contains accepts both "Yes" and "Yes Always".
                if (!response.Contains("Yes"))
                    return;

                if (response == "Yes Always")
                    File.Copy(Application.StartupPath + @"\belrilin.ico", Application.StartupPath + @"\noaliasp.bin");
            }

            try
            {
                if (cmbxRemove.SelectedIndex < iConstCount)
                {
                    string oldText = "";
                    // The alias key uses the text before the first '(' on each side. For example,
                    // "Lead (mg/l)" merged into "Pb (mg/l)" gives "Lead>>>Pb".
                    string strCheck = cmbxRemove.Text.Split('(')[0].Trim() + ">>>" + cmbxMoveTo.Text.Split('(')[0].Trim();

                    if (File.Exists(Application.StartupPath + @"\util\" + Program.currentDataFile + @"\aliases.txt"))
                    {
                        StreamReader srIn = new StreamReader(Application.StartupPath + @"\util\" + Program.currentDataFile + @"\aliases.txt");
                        oldText = srIn.ReadToEnd();
                        srIn.Close();
                    }

                    // A substring test against the whole file keeps the same pair from being
                    // appended twice. The per-file list is then copied over util\aliases.txt.
                    if (!oldText.Contains(strCheck))
                    {
                        StreamWriter sw = new StreamWriter(Application.StartupPath + @"\util\" + Program.currentDataFile + @"\aliases.txt", true);
                        sw.WriteLine(strCheck);
                        sw.Close();

                        Thread.Sleep(500);

                        File.Copy(Application.StartupPath + @"\util\" + Program.currentDataFile + @"\aliases.txt", Application.StartupPath + @"\util\aliases.txt", true);
                    }
                    

                    int iConst, iMergeInto;
                    using (OleDbConnection dbConn = new System.Data.OleDb.OleDbConnection(Program.dbConnectString))
                    {
                        dbConn.Open();
                        OleDbCommand dbCmd = dbConn.CreateCommand();                        

                        dbCmd.CommandText = "SELECT ConstituentID FROM Constituent WHERE name = ? AND units = ?";
                        // OleDb binds ? parameters by position, so the name must be added before
                        // the units. The units come from the text after '(' with ')' removed, so
                        // "Lead (mg/l)" gives "mg/l".
                        dbCmd.Parameters.AddWithValue("@name", cmbxRemove.Text.Split('(')[0].Trim());
                        dbCmd.Parameters.AddWithValue("@units", cmbxRemove.Text.Split('(')[1].Replace(")", "").Trim());

                        iConst = (int)dbCmd.ExecuteScalar();
                        // Parameters are cleared so the second lookup does not inherit the first
                        // pair of values.
                        dbCmd.Parameters.Clear();

                        dbCmd.CommandText = "SELECT ConstituentID FROM Constituent WHERE name = ? AND units = ?";
                        dbCmd.Parameters.AddWithValue("@name", cmbxMoveTo.Text.Split('(')[0].Trim());
                        dbCmd.Parameters.AddWithValue("@units", cmbxMoveTo.Text.Split('(')[1].Replace(")", "").Trim());
                        iMergeInto = (int)dbCmd.ExecuteScalar();
                        dbCmd.Parameters.Clear();

                        // The compared pieces still end in ')' and are lowercased, so "mg/l)" and
                        // "MG/L)" count as equal and skip the prompt.
                        if (cmbxRemove.Text.Split('(')[1].ToLower() != cmbxMoveTo.Text.Split('(')[1].ToLower())
                        {
                            string response = Util.request("These constituents may have different units: (" + cmbxRemove.Text.Split('(')[1] + " and (" + cmbxMoveTo.Text.Split('(')[1] + ".",
                                MessageBoxIcon.Exclamation, new string[] { "Cancel", "Continue", "Convert" });

                            // "Cancel" returns before any data changes. "Continue" merges without
                            // rescaling, and "Convert" rescales first.
                            if (response == "Cancel")
                                return;

                            if (response == "Convert")
                            {
                                double factor = Util.unitConversionFactor(null, cmbxRemove.Text.Split('(')[1].Replace(")", ""), cmbxMoveTo.Text.Split('(')[1].Replace(")", ""));

                                // NaN from Util.unitConversionFactor means no known factor, so the
                                // user supplies one. An empty answer or non-numeric text aborts
                                // the merge before any update.
                                if (double.IsNaN(factor))
                                {
                                    response = Util.ask("Enter conversion factor to go from (" + cmbxRemove.Text.Split('(')[1] + " to (" + cmbxMoveTo.Text.Split('(')[1] +
                                        ". For example ppm to ppb = 1000, ug/l to mg/l = 0.001.");
                                    if (response == "")
                                        return;
                                    if (!Stats.isNumber(response))
                                    {
                                        Util.error("Not understood.");
                                        return;
                                    }

                                    factor = double.Parse(response);
                                }

                                // Scaling runs while the rows still carry iConst, before they are
                                // re-pointed, so the target's own rows are untouched. For example,
                                // a factor of 1000 turns observed 0.005 into 5.
                                dbCmd.CommandText = "UPDATE data SET observed = (observed * " + factor.ToString() + ") where constituentID = " + iConst.ToString();
                                dbCmd.ExecuteNonQuery();
                                // mdl and pql equal to -999 are excluded, so those values are left
                                // unscaled.
                                dbCmd.CommandText = "UPDATE data SET mdl = (mdl * " + factor.ToString() + ") where mdl <> -999 AND constituentID = " + iConst.ToString();
                                dbCmd.ExecuteNonQuery();
                                dbCmd.CommandText = "UPDATE data SET pql = (pql * " + factor.ToString() + ") where pql <> -999 AND constituentID = " + iConst.ToString();
                                dbCmd.ExecuteNonQuery();
                            }
                        }

                        // Re-points every data row of the removed constituent. The count shown
                        // next is this update's affected rows.
                        dbCmd.CommandText = "UPDATE data SET constituentID = " + iMergeInto.ToString() + " WHERE constituentID = " + iConst.ToString();
                        int iRows = dbCmd.ExecuteNonQuery();

                        Util.request(iRows.ToString() + " rows affected.");

                        // The constituent row is deleted only after its data has moved, so no data
                        // rows are left pointing at a missing ID.
                        dbCmd.CommandText = "DELETE FROM constituent WHERE constituentID = " + iConst.ToString();
                        dbCmd.ExecuteNonQuery();

                        dbCallingForm.setupConstituentTab();
                    }
                }
                else
                {
                    using (OleDbConnection dbConn = new System.Data.OleDb.OleDbConnection(Program.dbConnectString))
                    {
                        dbConn.Open();
                        OleDbCommand dbCmd = dbConn.CreateCommand();

                        dbCmd.CommandText = "SELECT monitoringPointID FROM monitoringPoint WHERE name = ?";
                        // Util.removeEndParens turns the display text back into the stored point
                        // name used for the lookup.
                        dbCmd.Parameters.AddWithValue("@name", Util.removeEndParens(cmbxRemove.Text));
                        int iConst = (int)dbCmd.ExecuteScalar();
                        dbCmd.Parameters.Clear();
                        dbCmd.CommandText = "SELECT monitoringPointID FROM monitoringPoint WHERE name = ?";
                        dbCmd.Parameters.AddWithValue("@name", Util.removeEndParens(cmbxMoveTo.Text));
                        int iMergeInto = (int)dbCmd.ExecuteScalar();
                        dbCmd.Parameters.Clear();

                        dbCmd.CommandText = "UPDATE data SET monitoringPointID = " + iMergeInto.ToString() + " WHERE monitoringPointID = " + iConst.ToString();

                        int iRows = dbCmd.ExecuteNonQuery();
                        Util.request(iRows.ToString() + " rows affected." + Environment.NewLine +
                            Environment.NewLine + "Removed " + Program.strMP.ToLower() +
                            " names are replaced with the word DELETED in user interface lists (they will never appear in program output)." +
                            "  If you want to remove them from the user interface, after you have finished aliasing " + Program.strMP.ToLower() +
                            "s, export to Belrilin Compact Matrix format and then re-import.  Also note that, unlike constituent aliases, " +
                            Program.strMP.ToLower() + " aliases are NOT stored for re-use in future imports.");

                        // The old point is renamed rather than deleted. The message above tells
                        // the user how such DELETED entries can be cleared.
                        dbCmd.CommandText = "UPDATE monitoringPoint SET name = 'DELETED' WHERE monitoringPointID = " + iConst.ToString();
                        dbCmd.ExecuteNonQuery();

                        dbCallingForm.setupMPTab();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Util.request("Operation failed. " + ex.Message);
            }

            // These run after a caught failure as well as after success. The early returns inside
            // the try skip them.
            DB.writeFileIndicatingMajorChanges();            
            setupFirstComboBox();
        }

        /// <summary>
        /// Groups constituents by CAS number. The first row read for each CAS becomes the kept
        /// constituent, and each later row with that CAS is queued to merge into it. Data moves and
        /// deletions happen only after the reader has been read to its end or the loop has been
        /// left early.
        /// </summary>
        private void btnAuto_Click(object sender, System.EventArgs e)
        {
            try
            {
                ArrayList arlConstituentID = new ArrayList();
                ArrayList arlNewConstituentID = new ArrayList();
                long lConstituentID = -1;

                string strCAS = "";
                string strUnits = "";
                string strName = "";

                if (Util.request("Click Continue to combine constituents having the same CAS#, converting inconsistent units if applicable.",
                            MessageBoxIcon.None, new string[] { "Continue", "Cancel" }) == "Cancel")
                    return;

                using (OleDbConnection dbConn = new System.Data.OleDb.OleDbConnection(Program.dbConnectString))
                {
                    dbConn.Open();
                    OleDbCommand dbCmd = dbConn.CreateCommand();
                    // Ordering by cas then units places rows with the same CAS next to each other.
                    // That is why comparing against the previous group's CAS finds every
                    // duplicate.
                    dbCmd.CommandText = "SELECT constituentID, cas, units, name FROM constituent ORDER BY cas, units";
                    using (OleDbDataReader dbRead = dbCmd.ExecuteReader())
                    {
                        bool bActionTaken = false;
                        bool bMergeAll = false;
                        while (dbRead.Read())
                        {
                            long lConstID = dbRead.GetInt32(0);
                            string strTmpCAS = dbRead.GetString(1);
                            string strTmpUnits = dbRead.GetString(2);
                            string strTmpName = dbRead.GetString(3);

                            // Rows with "n/a" or an empty CAS neither start nor join a group. This
                            // also means the initial empty strCAS can never match.
                            if (strTmpCAS.ToLower() == "n/a" || strTmpCAS == "")
                                continue;

                            if (strTmpCAS == strCAS)
                            {
                                if (!bMergeAll)
                                {
                                    string strResponse = Util.request("Alias " + strTmpName + " to " + strName + "?",
                                        MessageBoxIcon.Question, new string[] { "Yes", "No", "Yes Always", "Cancel" });

                                    // Cancel, or an empty response, returns before any queued
                                    // merge is applied. A "No" leaves the row unqueued, and later
                                    // rows are still compared against the same kept constituent.
                                    if (strResponse == "Cancel" || strResponse == "")
                                        return;
                                    else if (strResponse == "Yes Always")
                                        bMergeAll = true;
                                    else if (strResponse == "No")
                                        continue;
                                }

                                if (strUnits != strTmpUnits)
                                {
                                    // The factor goes from the kept constituent's units (strUnits)
                                    // to this row's units (strTmpUnits).
                                    double dFactor = Util.unitConversionFactor(null, strUnits, strTmpUnits);

                                    if (double.IsNaN(dFactor))
                                    {
                                        string strResponse = Util.ask("Enter conversion factor to go from " + strUnits + " to " + strTmpUnits + ". For example ppm to ppb = 1000, ug/l to mg/l = 0.001.");
                                        // An empty factor answer stops the scan. If any factor
                                        // other than 1.0 has been applied, the loop breaks and the
                                        // pairs queued so far are merged. Otherwise the method
                                        // returns with nothing merged.
                                        if (strResponse == "")
                                            if (bActionTaken)
                                            {
                                                Util.request("At least one constituent has had its units converted.  Constituents processed thus far will be combined to maintain consistency.");
                                                break;
                                            }
                                            else
                                                return;
                                        else if (!Stats.isNumber(strResponse))
                                        {
                                            // Non-numeric input falls back to a factor of 1.0,
                                            // which leaves the values unchanged.
                                            Util.error("Not understood: will use 1.0.");
                                            strResponse = "1.0";
                                        }

                                        dFactor = double.Parse(strResponse);
                                    }

                                    // A separate command object runs the updates while the reader
                                    // opened from dbCmd is still open.
                                    OleDbCommand dbUpdtCmd = (OleDbCommand)dbCmd.Clone();
                                    // The updates target lConstituentID, the group's kept
                                    // constituent, not the row being merged. mdl and pql equal to
                                    // -999 are left alone.
                                    dbUpdtCmd.CommandText = "UPDATE data SET observed = (observed * " + dFactor.ToString() + ") where constituentID = " + lConstituentID.ToString();
                                    dbUpdtCmd.ExecuteNonQuery();
                                    dbUpdtCmd.CommandText = "UPDATE data SET mdl = (mdl * " + dFactor.ToString() + ") where mdl <> -999 AND constituentID = " + lConstituentID.ToString();
                                    dbUpdtCmd.ExecuteNonQuery();
                                    dbUpdtCmd.CommandText = "UPDATE data SET pql = (pql * " + dFactor.ToString() + ") where pql <> -999 AND constituentID = " + lConstituentID.ToString();
                                    dbUpdtCmd.ExecuteNonQuery();

                                    if (dFactor != 1.0)
                                        bActionTaken = true;
                                }

                                // The two lists stay index-aligned: entry i of arlConstituentID
                                // merges into entry i of arlNewConstituentID.
                                arlConstituentID.Add(lConstID);
                                arlNewConstituentID.Add(lConstituentID);
                            }
                            else
                            {
                                strCAS = strTmpCAS;
                                strUnits = strTmpUnits;
                                strName = strTmpName;
                                lConstituentID = lConstID;
                            }
                        }
                        dbRead.Close();

                        int iIndex = 0;
                        // For example, with IDs 7 (mg/l) and 12 (ug/l) sharing a CAS, the pair
                        // 12→7 moves all rows of 12 to 7 and then deletes constituent 12. iIndex
                        // ends at 1.
                        foreach (long oldID in arlConstituentID)
                        {
                            dbCmd.CommandText = "UPDATE data SET constituentID = " + ((long)arlNewConstituentID[iIndex++]).ToString() + " WHERE constituentID = " + oldID.ToString();
                            dbCmd.ExecuteNonQuery();

                            dbCmd.CommandText = "DELETE FROM constituent WHERE constituentID = " + oldID.ToString();
                            dbCmd.ExecuteNonQuery();
                        }

                        // iIndex counts the pairs applied, so the major-change marker is written
                        // only when at least one constituent was removed.
                        Util.request(iIndex.ToString() + " constituents removed.");
                        if (iIndex > 0)
                            DB.writeFileIndicatingMajorChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                Util.request(ex.Message);
            }
        }

#endregion

#endregion

        #region Designer Methods and Properties

        /// <summary>
        /// Help requested on the form (for example via F1) opens the Alias.htm help page.
        /// </summary>
        private void Aliasing_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Program.ShowHelp("Alias.htm");
        }
        /// <summary>
        /// Disposes the designer components container, which holds the tooltip, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both lists are DropDownList with autocomplete from their items, so only listed entries
        /// can be selected. Both lists and Go start disabled, and setupFirstComboBox then enables
        /// only the first list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Aliasing));
            this.cmbxRemove = new System.Windows.Forms.ComboBox();
            this.cmbxMoveTo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnBackup = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnGo = new System.Windows.Forms.Button();
            this.btnAuto = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // cmbxRemove
            // 
            this.cmbxRemove.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbxRemove.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbxRemove.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxRemove.Enabled = false;
            this.cmbxRemove.FormattingEnabled = true;
            this.cmbxRemove.Location = new System.Drawing.Point(12, 107);
            this.cmbxRemove.MaxDropDownItems = 20;
            this.cmbxRemove.Name = "cmbxRemove";
            this.cmbxRemove.Size = new System.Drawing.Size(261, 21);
            this.cmbxRemove.TabIndex = 0;
            this.toolTip1.SetToolTip(this.cmbxRemove, "tip: keep the names your lab currently uses and you shouldn\'t have to re-do this");
            this.cmbxRemove.SelectedIndexChanged += new System.EventHandler(this.cmbxRemove_SelectedIndexChanged);
            this.cmbxRemove.TextUpdate += new System.EventHandler(this.cmbxRemove_TextUpdate);
            // 
            // cmbxMoveTo
            // 
            this.cmbxMoveTo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbxMoveTo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbxMoveTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxMoveTo.Enabled = false;
            this.cmbxMoveTo.FormattingEnabled = true;
            this.cmbxMoveTo.Location = new System.Drawing.Point(12, 148);
            this.cmbxMoveTo.MaxDropDownItems = 20;
            this.cmbxMoveTo.Name = "cmbxMoveTo";
            this.cmbxMoveTo.Size = new System.Drawing.Size(261, 21);
            this.cmbxMoveTo.TabIndex = 1;
            this.cmbxMoveTo.SelectedIndexChanged += new System.EventHandler(this.cmbxMoveTo_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 8);
            this.label1.MaximumSize = new System.Drawing.Size(280, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(279, 39);
            this.label1.TabIndex = 2;
            this.label1.Text = "This functionality permanently removes items from the database.  You may want to " +
                "create a backup copy of the data file before proceeding.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(179, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Remove this item from the database:";
            // 
            // btnBackup
            // 
            this.btnBackup.Location = new System.Drawing.Point(12, 52);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(127, 21);
            this.btnBackup.TabIndex = 4;
            this.btnBackup.Text = "Create Backup Copy...";
            this.btnBackup.UseVisualStyleBackColor = true;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 131);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(214, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "And move all data from that item to this item:";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(119, 218);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(49, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnGo
            // 
            this.btnGo.Enabled = false;
            this.btnGo.Location = new System.Drawing.Point(12, 174);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(127, 23);
            this.btnGo.TabIndex = 7;
            this.btnGo.Text = "Perform Operation";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // btnAuto
            // 
            this.btnAuto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                                                         System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAuto.Location = new System.Drawing.Point(12, 218);
            this.btnAuto.Name = "btnAuto";
            this.btnAuto.Size = new System.Drawing.Size(49, 23);
            this.btnAuto.TabIndex = 8;
            this.btnAuto.Text = "Auto...";
            this.toolTip1.SetToolTip(this.btnAuto, "combine constituents having same CAS#");
            this.btnAuto.UseVisualStyleBackColor = true;
            this.btnAuto.Click += new System.EventHandler(this.btnAuto_Click);
            // 
            // Aliasing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 247);
            this.Controls.Add(this.btnAuto);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnBackup);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbxMoveTo);
            this.Controls.Add(this.cmbxRemove);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Aliasing";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Aliasing";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Aliasing_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
