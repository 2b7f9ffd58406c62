/*
 * Edits one row of the constituent table, or adds a new one, through a dialog opened from a grid
 * row. A null row puts the form in add mode, which is marked by the window title. In edit mode the
 * original DataGridViewRow is kept, and its cell 9 supplies the constituentID for every UPDATE and
 * DELETE. Save validates each textbox and checks for name clashes, then either inserts one record
 * or updates columns one at a time. A change of units can also rescale the stored data values.
 * Delete removes the constituent's data rows first and then the constituent itself.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

using System.Data.OleDb;

namespace Belrilin
{
    public partial class EditDBConst : Form
    {
        /// <summary>
        /// Grid row the form was opened with. It stays null in add mode, so any code that reads its
        /// cells must run only in edit mode.
        /// </summary>
        private DataGridViewRow dgvrOrigRow = null;

        /// <summary>
        /// Cells 0 to 8 map in order to name, CAS, units, alt MDL, alt PQL, upper CL, lower CL,
        /// additional limit and its label. Cell 9 is the constituentID and cell 10 is the
        /// significant-digit count. Cells 0 to 2 are read without a null check, so the caller must
        /// supply values for them.
        /// </summary>
        public EditDBConst(DataGridViewRow row)
        {
            InitializeComponent();

            // A null row means add mode. The title set here is the flag that btnSave_Click tests
            // later, so the two strings must stay identical.
            if (row == null)
            {
                this.Text = "Add a Constituent";
                btnDelete.Enabled = false;
                return;
            }

            tbxName.Text = row.Cells[0].Value.ToString();
            tbxCAS.Text = row.Cells[1].Value.ToString();
            tbxUnits.Text = row.Cells[2].Value.ToString();

            // NULLABLE, so may not have values
            if (row.Cells[3].Value != null) { tbxAltMDL.Text = row.Cells[3].Value.ToString(); }
            if (row.Cells[4].Value != null) { tbxAltPQL.Text = row.Cells[4].Value.ToString(); }
            if (row.Cells[5].Value != null) { tbxUCL.Text = row.Cells[5].Value.ToString(); }
            if (row.Cells[6].Value != null) { tbxLCL.Text = row.Cells[6].Value.ToString(); }
            if (row.Cells[7].Value != null) { tbxAdlLimit.Text = row.Cells[7].Value.ToString(); }
            if (row.Cells[8].Value != null) { tbxAdlLimitLabel.Text = row.Cells[8].Value.ToString(); }
            // Cell 9 is skipped here because the ID is not shown on the form. It is read straight
            // from dgvrOrigRow when saving or deleting.
            if (row.Cells[10].Value != null) { tbxSigDigits.Text = row.Cells[10].Value.ToString(); }

            // Stored only after the textboxes are filled. Filling them fires somethingChanged,
            // which disables Delete, so the button is turned back on below.
            dgvrOrigRow = row;

            // can't delete new row
            btnDelete.Enabled = true;

            // The tooltip text picks one of two program names from Program.bWQStat. It has to be
            // set here because the designer cannot evaluate that flag.
            toolTip1.SetToolTip(label8, "additional limit line to be added to graphs where implemented, if associated checkbox in Configure " + (Program.bWQStat ? "WQStat Plus" : "Belrilin") + " is checked");

        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure shows a message and returns without
        /// touching the database. The rename check comes right after the name is validated, so a
        /// clash is reported before any other field is examined.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // check textboxes
            if (!validateTextBox(tbxName, "Constituent name", 255, false, true)) { return; }

            // verify that the user is not renaming the constituent with the same name as a constituent that exists.  If they changed the name,
            //   then this will return 0, which is good, no error.  If they did not change the name or the constituent by some other name already
            //    exists, then this will find at least one record.  
            if (dgvrOrigRow != null && dgvrOrigRow.Cells[0] != null && dgvrOrigRow.Cells[0].Value.ToString().ToLower() != tbxName.Text.ToLower())
            {
                // Runs only in edit mode, when the name differs from the original without regard
                // to case. For example, renaming "lead" to "Lead" skips this query entirely.
                // Renaming "lead" to "arsenic" queries for the upper-cased text "ARSENIC".
                using (OleDbConnection dbConnection = new OleDbConnection(Program.dbConnectString))
                {
                    dbConnection.Open();
                    OleDbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = "SELECT COUNT(*) FROM constituent WHERE name = ?";
                    dbCommand.Parameters.AddWithValue("?", tbxName.Text.ToUpper());

                    int iCount = (int) dbCommand.ExecuteScalar();

                    // Any match blocks the rename, and the user is pointed to aliasing instead of
                    // merging the records here.
                    if (iCount > 0)
                    {
                        Util.request("This constituent name is already in the database.  If your intention is to combine these two constituents, please use the Aliasing button.");
                        return;
                    }
                }
            }

            // The CAS length is checked before spaces become underscores. The swap keeps the
            // length the same, so the 49-character limit still holds afterwards.
            if (!validateTextBox(tbxCAS, "CAS#", 49, false, false)) { return; }
            // The textbox itself is rewritten, so the underscored text is what gets saved and
            // compared with the original row. For example, "mg L" becomes "mg_L".
            tbxCAS.Text = tbxCAS.Text.Replace(' ', '_');    // to keep in one cell of spreadsheet
            if (!validateTextBox(tbxUnits, "Units", 24, false, true)) { return; }
            tbxUnits.Text = tbxUnits.Text.Replace(' ', '_');          // to keep in one cell of spreadsheet

            // These five fields are numeric but optional, so an empty box passes validation and is
            // stored as -999 further down.
            if (!validateTextBox(tbxAltMDL, "Alt. MDL", 255, true, false)) { return; }
            if (!validateTextBox(tbxAltPQL, "Alt. PQL", 255, true, false)) { return; }
            if (!validateTextBox(tbxUCL, "Upper compliance limit", 255, true, false)) { return; }
            if (!validateTextBox(tbxLCL, "Lower compliance limit", 255, true, false)) { return; }
            if (!validateTextBox(tbxAdlLimit, "Additional limit value", 255, true, false)) { return; }
            if (!validateTextBox(tbxAdlLimitLabel, "Additional limit label", 49, false, false)) { return; }
            // A maximum length of 1 combined with the numeric check limits this field to a single
            // character. For example, "12" fails the length check before the number test runs.
            if (!validateTextBox(tbxSigDigits, "Number of Significant Digits", 1, true, false)) { return; }

            // Only a blank label is treated as missing, because of the Trim. Choosing Continue
            // saves the limit without a label, and anything else returns to the form.
            if ((tbxAdlLimit.Text != "") && (tbxAdlLimitLabel.Text.Trim() == ""))
            {
                if (Util.request("You have entered an Additional Limit with no Additional Limit Label.", MessageBoxIcon.Exclamation, "Cancel", "Continue") != "Continue") { return; }
            }

            // The title set in the constructor tells add mode apart from edit mode. Delete also
            // changes the title, to "DELETE", but that path closes the form without reaching this
            // method.
            if (Text == "Add a Constituent")
            {
                // add a new record, after verifying that name has not been taken
                try
                {
                    // Add mode has no original row, so this duplicate check always runs. It
                    // compares the name exactly as typed.
                    using (OleDbConnection dbConnection = new OleDbConnection(Program.dbConnectString))
                    {
                        dbConnection.Open();
                        OleDbCommand dbCommand = dbConnection.CreateCommand();
                        dbCommand.CommandText = "SELECT COUNT(*) FROM constituent WHERE name = ?";
                        dbCommand.Parameters.AddWithValue("?", tbxName.Text);

                        int iCount = (int)dbCommand.ExecuteScalar();

                        if (iCount > 0)
                        {
                            Util.request("This constituent name is already in the database.");
                            return;
                        }
                    }

                    using (OleDbConnection dbConnection = new OleDbConnection(Program.dbConnectString))
                    {
                        dbConnection.Open();
                        OleDbCommand dbCommand = dbConnection.CreateCommand();

                        // The ten positional ? markers bind in the order the parameters are added
                        // below, so these two lists must stay aligned.
                        dbCommand.CommandText = "INSERT INTO constituent (name, cas, units, alternateMDL, alternatePQL, ComplianceLimit, LowerComplianceLimit, additionalLimit, additionalLimitLabel, numSigDigits) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
                        dbCommand.Parameters.AddWithValue("?", tbxName.Text);
                        // Blank fields get fixed fill values: "n/a" for CAS, -999 for the numeric
                        // limits, a single space for the label and "0" for significant digits.
                        dbCommand.Parameters.AddWithValue("?", (tbxCAS.Text == "" ? "n/a" : tbxCAS.Text));
                        dbCommand.Parameters.AddWithValue("?", tbxUnits.Text);
                        dbCommand.Parameters.AddWithValue("?", (tbxAltMDL.Text == "" ? "-999" : tbxAltMDL.Text));
                        dbCommand.Parameters.AddWithValue("?", (tbxAltPQL.Text == "" ? "-999" : tbxAltPQL.Text));
                        dbCommand.Parameters.AddWithValue("?", (tbxUCL.Text == "" ? "-999" : tbxUCL.Text));
                        dbCommand.Parameters.AddWithValue("?", (tbxLCL.Text == "" ? "-999" : tbxLCL.Text));
                        dbCommand.Parameters.AddWithValue("?", (tbxAdlLimit.Text == "" ? "-999" : tbxAdlLimit.Text));
                        dbCommand.Parameters.AddWithValue("?", (tbxAdlLimitLabel.Text == "" ? " " : tbxAdlLimitLabel.Text));
                        dbCommand.Parameters.AddWithValue("?", (tbxSigDigits.Text == "" ? "0" : tbxSigDigits.Text));

                        dbCommand.ExecuteNonQuery();

                        // Close does not end this method, so the change marker below is still
                        // written after the dialog starts closing.
                        DialogResult = DialogResult.OK;             // return OK so main can refresh constituent table
                        Close();                                    // close this dialog
                        DB.writeFileIndicatingMajorChanges();       // since data manipulation code depends on constituent ID in linked file, but only if you change the data itself, not the constituent order/name
                    }
                }
                catch (Exception excep)
                {
                    Util.errorWithEmailOption("Error 1 in save: " + excep.Message);
                }

            }
            else
            {
                // update the existing record
                try
                {
                    // Name, CAS and units are written only when they differ from the original
                    // cells. The limit fields are always rewritten.
                    if (tbxName.Text != dgvrOrigRow.Cells[0].Value.ToString())
                    {
                        using (OleDbConnection dbConnection = new OleDbConnection(Program.dbConnectString))
                        {
                            dbConnection.Open();
                            OleDbCommand dbCommand = dbConnection.CreateCommand();
                            dbCommand.CommandText = "UPDATE constituent SET name = ? WHERE constituentID = ?";
                            dbCommand.Parameters.AddWithValue("?", tbxName.Text);
                            dbCommand.Parameters.AddWithValue("?", dgvrOrigRow.Cells[9].Value);
                            dbCommand.ExecuteNonQuery();
                        }
                    }

                    if (tbxCAS.Text != dgvrOrigRow.Cells[1].Value.ToString())
                    {
                        using (OleDbConnection dbConnection = new OleDbConnection(Program.dbConnectString))
                        {
                            dbConnection.Open();
                            OleDbCommand dbCommand = dbConnection.CreateCommand();
                            dbCommand.CommandText = "UPDATE constituent SET cas = ? WHERE constituentID = ?";
                            dbCommand.Parameters.AddWithValue("?", tbxCAS.Text);
                            dbCommand.Parameters.AddWithValue("?", dgvrOrigRow.Cells[9].Value);
                            dbCommand.ExecuteNonQuery();
                        }
                    }

                    if (tbxUnits.Text != dgvrOrigRow.Cells[2].Value.ToString())
                    {
                        // A factor of exactly 1.0 means no question is asked and only the units
                        // text is updated. NaN means no factor is known, so the user is prompted
                        // with 1.0 as the default.
                        double dConversion = Util.unitConversionFactor(null, dgvrOrigRow.Cells[2].Value.ToString(), tbxUnits.Text);

                        if (dConversion != 1.0)
                        {
                            if (Util.request("Does this change in units require a corresponding change in the data values?", MessageBoxIcon.Question, "No", "Yes") == "Yes")
                            {
                                string uc = "";

                                if (double.IsNaN(dConversion))
                                {
                                    uc = Util.ask("Enter number to MULTIPLY all values by (typically 1000 or 0.001):", "1.0", true);
                                }
                                else
                                {
                                    uc = Util.ask("Enter number to MULTIPLY all values by (default is recommended):", dConversion.ToString(), true);
                                }
                                
                                // An empty answer is treated as a cancel. The factor falls back to
                                // 1.0, so no data is rescaled, but the new units text is still
                                // saved below.
                                if (uc == "") 
                                { 
                                    Util.request("Unit conversion cancelled.  The unit text has already been changed, so if your intention was to cancel everything, you must return the units to their original text."); 
                                    uc = "1.0"; 
                                }


                                // The parse uses 1.0 as its fallback. Whenever the final factor is
                                // 1.0, the data rows are left alone.
                                dConversion = Util.safeDoubleParse(uc, "user input", 1.0);

                                if (dConversion != 1.0)
                                {
                                    // One command object serves all three statements. The factor
                                    // and ID parameters are never cleared, so each later statement
                                    // binds the same two values. For example, with factor 0.001,
                                    // an observed value of 250 becomes 0.25, while a row whose mdl
                                    // is -999 keeps -999.
                                    using (OleDbConnection dbConnection = new OleDbConnection(Program.dbConnectString))
                                    {
                                        dbConnection.Open();
                                        OleDbCommand dbCommand = dbConnection.CreateCommand();
                                        // leave constant null and zero flag null
                                        dbCommand.CommandText = "UPDATE data SET observed = (observed * ?) WHERE constituentID = ? AND observed <> -999";
                                        dbCommand.Parameters.AddWithValue("?", dConversion);
                                        dbCommand.Parameters.AddWithValue("?", dgvrOrigRow.Cells[9].Value);
                                        dbCommand.ExecuteNonQuery();
                                        dbCommand.CommandText = "UPDATE data SET mdl = (mdl * ?) WHERE constituentID = ? AND mdl <> -999";
                                        dbCommand.ExecuteNonQuery();
                                        dbCommand.CommandText = "UPDATE data SET pql = (pql * ?) WHERE constituentID = ? AND pql <> -999";
                                        dbCommand.ExecuteNonQuery();
                                    }
                                }
                            }
                        }

                        // This runs whether or not the data was rescaled, so the units text always
                        // follows the textbox once it has changed.
                        using (OleDbConnection dbConnection = new OleDbConnection(Program.dbConnectString))
                        {
                            dbConnection.Open();
                            OleDbCommand dbCommand = dbConnection.CreateCommand();
                            dbCommand.CommandText = "UPDATE constituent SET units = ? WHERE constituentID = ?";
                            dbCommand.Parameters.AddWithValue("?", tbxUnits.Text);
                            dbCommand.Parameters.AddWithValue("?", dgvrOrigRow.Cells[9].Value);
                            dbCommand.ExecuteNonQuery();
                        }
                    }

                    // Positional OleDb parameters must be cleared between statements. Otherwise
                    // each later UPDATE would carry leftover values and bind them to the wrong
                    // markers.
                    using (OleDbConnection dbConnection = new OleDbConnection(Program.dbConnectString))
                    {
                        dbConnection.Open();
                        OleDbCommand dbCommand = dbConnection.CreateCommand();
                        dbCommand.CommandText = "UPDATE constituent SET alternateMDL = ? WHERE constituentID = ?";
                        dbCommand.Parameters.AddWithValue("?", (tbxAltMDL.Text == "" ? "-999" : tbxAltMDL.Text));
                        dbCommand.Parameters.AddWithValue("?", dgvrOrigRow.Cells[9].Value);
                        dbCommand.ExecuteNonQuery();
                        dbCommand.Parameters.Clear();
                        dbCommand.CommandText = "UPDATE constituent SET alternatePQL = ? WHERE constituentID = ?";
                        dbCommand.Parameters.AddWithValue("?", (tbxAltPQL.Text == "" ? "-999" : tbxAltPQL.Text));
                        dbCommand.Parameters.AddWithValue("?", dgvrOrigRow.Cells[9].Value);
                        dbCommand.ExecuteNonQuery();
                        dbCommand.Parameters.Clear();
                        dbCommand.CommandText = "UPDATE constituent SET ComplianceLimit = ? WHERE constituentID = ?";
                        dbCommand.Parameters.AddWithValue("?", (tbxUCL.Text == "" ? "-999" : tbxUCL.Text));
                        dbCommand.Parameters.AddWithValue("?", dgvrOrigRow.Cells[9].Value);
                        dbCommand.ExecuteNonQuery();
                        dbCommand.Parameters.Clear();
                        dbCommand.CommandText = "UPDATE constituent SET LowerComplianceLimit = ? WHERE constituentID = ?";
                        dbCommand.Parameters.AddWithValue("?", (tbxLCL.Text == "" ? "-999" : tbxLCL.Text));
                        dbCommand.Parameters.AddWithValue("?", dgvrOrigRow.Cells[9].Value);
                        dbCommand.ExecuteNonQuery();
                        dbCommand.Parameters.Clear();
                        dbCommand.CommandText = "UPDATE constituent SET additionalLimit = ? WHERE constituentID = ?";
                        dbCommand.Parameters.AddWithValue("?", (tbxAdlLimit.Text == "" ? "-999" : tbxAdlLimit.Text));
                        dbCommand.Parameters.AddWithValue("?", dgvrOrigRow.Cells[9].Value);
                        dbCommand.ExecuteNonQuery();
                        dbCommand.Parameters.Clear();
                        dbCommand.CommandText = "UPDATE constituent SET additionalLimitLabel = ? WHERE constituentID = ?";
                        dbCommand.Parameters.AddWithValue("?", (tbxAdlLimitLabel.Text == "" ? " " : tbxAdlLimitLabel.Text));
                        dbCommand.Parameters.AddWithValue("?", dgvrOrigRow.Cells[9].Value);
                        dbCommand.ExecuteNonQuery();
                        dbCommand.Parameters.Clear();
                        dbCommand.CommandText = "UPDATE constituent SET numSigDigits = ? WHERE constituentID = ?";
                        dbCommand.Parameters.AddWithValue("?", (tbxSigDigits.Text == "" ? "0" : tbxSigDigits.Text));
                        dbCommand.Parameters.AddWithValue("?", dgvrOrigRow.Cells[9].Value);
                        dbCommand.ExecuteNonQuery();
                    }
                    

                    // This runs only if every UPDATE above succeeded. An exception jumps straight
                    // to the catch block instead.
                    DB.writeFileIndicatingMajorChanges();   // since data manipulation code depends on constituent ID in linked file, but only if you change the data itself, not the constituent order/name

                }
                catch (Exception excep)
                {
                    Util.errorWithEmailOption("Error 2 in save: " + excep.Message);
                }

                // This sits outside the try, so the dialog returns OK and closes even after the
                // catch block has shown an error.
                DialogResult = DialogResult.OK;         // return OK so main can refresh constituent table
                Close();                                // close this dialog
            }

        }

        /// <summary>
        /// Checks run in this order: required, quotes, parentheses, length, then number. The first
        /// failure shows its message and returns false. An empty, optional numeric box passes,
        /// because the number test is skipped when the text is empty.
        /// </summary>
        private bool validateTextBox(TextBox tbx, string displayName, int maxLength, bool bNumber, bool bRequired)
        {
            // check for bad things

            if (bRequired && tbx.Text == "") { Util.error(displayName + " cannot be empty."); return false; }

            // Quotes and parentheses are rejected in every field, including names and labels, not
            // only the numeric ones.
            if ((tbx.Text.Contains("\'")) || (tbx.Text.Contains("\""))) { Util.error(displayName + " cannot contain quotes."); return false; }
            
            if ((tbx.Text.Contains("(")) || (tbx.Text.Contains(")"))) { Util.error(displayName + " cannot contain parentheses."); return false; }

            if (tbx.Text.Length > maxLength) { Util.error(displayName + " is limited to " + maxLength + " characters."); return false; }

            if (bNumber && tbx.Text != "" && !Stats.isNumber(tbx.Text)) { Util.error(displayName + " must be a number."); return false; }

            return true;        // passed all tests
        }

        /// <summary>
        /// Data rows are deleted before the constituent row. If that first step fails, the method
        /// returns and the constituent is kept.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // delete record after confirmation
            if (Util.request("Deleting a constituent will delete all data associated with that constituent.  Continue?", MessageBoxIcon.Exclamation, "Yes", "Cancel") != "Yes") { return; }

            try
            {
                // first, delete all associated data from the data table
                using (OleDbConnection dbConnection = new OleDbConnection(Program.dbConnectString))
                {
                    dbConnection.Open();
                    OleDbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = "DELETE FROM data WHERE constituentID = ?";
                    dbCommand.Parameters.AddWithValue("?", dgvrOrigRow.Cells[9].Value);
                    dbCommand.ExecuteNonQuery();
                }
            }
            catch (Exception excep)
            {
                Util.errorWithEmailOption("Unable to delete associated data:\n" + excep.Message);
                return;
            }

            // then constituent
            deleteRow();

            // The title changes from its add-mode value, so no other code that checks the title
            // will treat this form as adding a record.
            Text = "DELETE";        // we will delete this row, so set a flag in the Text field that prevents the form from checking old data versus new data

            // This is called after deleteRow whatever that returned. deleteRow reports its own
            // failure in a message.
            DB.writeFileIndicatingMajorChanges();       // since data manipulation code depends on these things, even constituent ID in linked file

            DialogResult = DialogResult.OK;             // return OK so main can refresh table
            Close();         // close this dialog
        }

        /// <summary>
        /// Returns false after showing an error if the DELETE throws, and true otherwise.
        /// </summary>
        private bool deleteRow()
        {
            try
            {
                using (OleDbConnection dbConnection = new OleDbConnection(Program.dbConnectString))
                {
                    dbConnection.Open();
                    OleDbCommand dbCommand = dbConnection.CreateCommand();
                    dbCommand.CommandText = "DELETE FROM constituent WHERE constituentID = ?";
                    dbCommand.Parameters.AddWithValue("?", dgvrOrigRow.Cells[9].Value);
                    dbCommand.ExecuteNonQuery();
                }
            }
            catch (Exception excep)
            {
                Util.errorWithEmailOption("Unable to delete record:\n" + excep.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Wired to every textbox except the significant-digits one, so editing only that field
        /// leaves Delete enabled. Delete starts out disabled in add mode anyway.
        /// </summary>
        private void somethingChanged(object sender, EventArgs e)
        {
            // cannot delete constituents if editing them (but can edit those being deleted)
            btnDelete.Enabled = false;
        }


        /// <summary>
        /// btnCancel also has DialogResult.Cancel set in the designer, so the caller receives
        /// Cancel when this closes the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            
            Close();
        }


        /// <summary>
        /// Opens the help page on editing data files for this dialog.
        /// </summary>
        private void EditDBConst_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Program.ShowHelp("EditingDataFiles.htm");
        }

        private void EditDBConst_FormClosed(object sender, FormClosedEventArgs e)
        {
            // odd, but this refreshes the constituents dropdown
            Program.currentConstituent = Program.currentConstituent;
        }
    }
}
