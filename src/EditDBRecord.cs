/*
 * A dialog that adds, edits or deletes one row of the data table in the OLE DB database. The
 * constructor fills the constituent and monitoring-point lists from the caller's combo boxes. When
 * given a grid row, it loads the row's cells into the fields and picks the value-type radio button
 * from the system flag. Save validates the fields, looks up the constituent ID, then either
 * inserts a row after a duplicate check or updates the existing row column by column using the ID
 * in cell 11, and marks the database as changed. Field edits route through one handler that
 * disables Delete and clears the <PQL display flag, so the constructor's order of assignments
 * matters.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace Belrilin
{
    public class EditDBRecord : Form
    {
        /// <summary>
        /// True when the row is stored as &lt;MDL but shown with the &lt;PQL button because its
        /// user flags contain a trace flag. Save checks it to switch back to the &lt;MDL button
        /// before writing. Any field change clears it through somethingChanged.
        /// </summary>
        private bool bReallyLTMDLbutShownAsLTPQL = false;

        private IContainer components;
        private GroupBox groupBox1;
        private Label label3;
        private Label lblRL;
        private Label lblRL2;
        private Label label6;
        private Button btnSave;
        private Button btnCancel;
        private Label label7;
        private Button btnDelete;
        public RadioButton rbtnDetect;
        public RadioButton rbtnND;
        public RadioButton rbtnTrace;
        public TextBox tbxObserved;
        public TextBox tbxMDL;
        public TextBox tbxPQL;
        public TextBox tbxFlags;
        public TextBox tbxDate;
        public ComboBox cmbxConstituent;
        public ComboBox cmbxMP;
        /// <summary>
        /// The grid row being edited. Its cell 11 supplies the record ID for every UPDATE and for
        /// the DELETE. It stays an empty row in add mode, where the update path is not taken and
        /// Delete is disabled.
        /// </summary>
        private DataGridViewRow dgvrOrigRow = new DataGridViewRow();

        private ToolTip toolTip1;
        public RadioButton rbtnNDPQL;

        /// <summary>
        /// Cells read here: 0 constituent name, 1 text shown in parentheses after it, 2 monitoring
        /// point name, 3 date, 4 system flag byte, 5 observed, 6 MDL, 7 PQL, 8 user flags, 9 tested
        /// for null to choose add mode, and 12 tested for a trailing '*'.
        /// </summary>
        public EditDBRecord(DataGridViewRow row, String columnName, ComboBox pCmbxConstituent, ComboBox pCmbxMP, String strDate)
        {
            //passed row will be null if we are trying to add a new record instead of editing an existing record

            bool bExistingRow = true;
            // Kept in a local because setting radio buttons and text boxes below fires
            // somethingChanged, which resets the field; the final value is copied into the field
            // at the end.
            bool bShownAsLTPQL = false;

            InitializeComponent();

            // Copies every item except the caller's last, so a caller list of 4 yields 3 entries.
            // For an empty caller list the bound is -1 and the loop does not run.
            for (int i = 0; i < pCmbxConstituent.Items.Count - 1/*last is always empty, just a spacer*/; i++)
            {
                cmbxConstituent.Items.Add(pCmbxConstituent.Items[i]);
            }
            if (cmbxConstituent.Items.Count == 0)
            {
                Util.request("No constituents in data file.  You will have to add at least one constituent first.");
            }

            for (int i = 0; i < pCmbxMP.Items.Count - 1/*last is always empty, just a spacer*/; i++)
            {
                cmbxMP.Items.Add(pCmbxMP.Items[i]);
            }
            if (cmbxMP.Items.Count == 0)
            {
                Util.request("No monitoring points in data file.  You will have to add at least one monitoring point first.");
            }

            // Only prefills the date; for an existing row it is overwritten from cell 3 below.
            if (strDate != null)
                tbxDate.Text = strDate;

            // Add mode keeps the caller's current selections. The "Add a Record" title makes Save
            // insert rather than update.
            if (row == null)
            {
                this.Text = "Add a Record";
                cmbxConstituent.Text = pCmbxConstituent.Text;
                cmbxMP.Text = pCmbxMP.Text;
                btnDelete.Enabled = false;
                return;
            }

            // A row with no value in cell 9 is also treated as new: the title switches Save to the
            // insert path and Delete stays disabled, though the row's values still fill the
            // fields.
            if (row.Cells[9].Value == null)
            {
                this.Text = "Add a Record";
                bExistingRow = false;
            }

            tbxDate.Text = ((DateTime)row.Cells[3].Value).ToShortDateString();


            // Maps the system flag to a button: LT_MDL to <MDL, LT_MDL_PQL to <MDL+PQL, ND to
            // Detect. Any other value checks no button, so Save rejects it until one is chosen,
            // and Delete is disabled.
            if (row.Cells[4].Value != null)
            {
                if ((byte)row.Cells[4].Value == (byte)sysFlag.LT_MDL)
                {
                    rbtnND.Checked = true;
                }
                else if ((byte)row.Cells[4].Value == (byte)sysFlag.LT_MDL_PQL)
                {
                    rbtnTrace.Checked = true;
                }
                else if ((byte)row.Cells[4].Value == (byte)sysFlag.ND)
                {
                    rbtnDetect.Checked = true;
                }
                else
                {
                    bExistingRow = false;
                }

                // An LT_MDL row whose user flags contain a trace flag is shown with <PQL instead.
                // Checking it unchecks <MDL in the same group, which fires somethingChanged.
                if ((byte)row.Cells[4].Value == (byte)sysFlag.LT_MDL)
                {
                    //this is a work around so I can treat <LTPQL as LT_MDL in the system, but show them as <LTPQL to the user
                    if (row.Cells[8].Value != null && Util.containsTraceFlag(row.Cells[8].Value.ToString()) == true)
                    {
                        rbtnNDPQL.Checked = true;
                        bReallyLTMDLbutShownAsLTPQL = true;
                        bShownAsLTPQL = true;
                    }
                }
            }

            // A stored observed value of -0.999 is left out, so the box stays empty.
            if (row.Cells[5].Value != null && row.Cells[5].Value.ToString() != "-0.999")
                tbxObserved.Text = row.Cells[5].Value.ToString();

            if (row.Cells[6].Value != null)
                tbxMDL.Text = row.Cells[6].Value.ToString();

            if (row.Cells[7].Value != null)
                tbxPQL.Text = row.Cells[7].Value.ToString();

            if (row.Cells[8].Value != null)
                tbxFlags.Text = row.Cells[8].Value.ToString();

            // Builds "name (text)". Save later takes the part before the first '(' as the
            // constituent name. Setting Text on a drop-down list selects the matching item.
            cmbxConstituent.Text = row.Cells[0].Value.ToString() + " (" + row.Cells[1].Value.ToString() + ")";
            cmbxMP.Text = row.Cells[2].Value.ToString() + " (" + MonitoringPoint.MPGradientFromIndex(MonitoringPoint.MPIndexFromName(row.Cells[2].Value.ToString())) + ")";
            dgvrOrigRow = row;

            // A trailing '*' in cell 12 marks a row already stored as <PQL with a negated MDL. The
            // minus sign is dropped for display, so "-0.5" shows as "0.5", and Save negates it
            // again because <PQL stays checked. The local flag is cleared so Save does not switch
            // this row back to <MDL.
            if (row.Cells[12].Value != null && row.Cells[12].Value.ToString().EndsWith("*") == true)
            {
                tbxMDL.Text = tbxMDL.Text.Replace("-", "");//remove possible neg sign.  It's really a positive value.
                rbtnNDPQL.Checked = true;
                bShownAsLTPQL = false; // already stored as <PQL: save negates the MDL again
            }

            // Applied last because the assignments above each fire somethingChanged, which
            // disables Delete and clears the <PQL display flag.
            btnDelete.Enabled = bExistingRow;
            bReallyLTMDLbutShownAsLTPQL = bShownAsLTPQL;

            // PQL is editable only for <MDL+PQL.
            tbxPQL.Enabled = rbtnTrace.Checked;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Checking <MDL unchecks <PQL in the same group, so the checks and writes below treat
            // the row as <MDL, with its MDL stored unnegated and the LT_MDL flag. This also fires
            // somethingChanged.
            if (bReallyLTMDLbutShownAsLTPQL)
            {
                //turn it back to what is was for DB save
                rbtnND.Checked = true;
            }

            long index = 0;

            using (OleDbConnection connection = new OleDbConnection(Program.dbConnectString))
            {
                connection.Open();
                OleDbCommand dbCommand = connection.CreateCommand();


                if (cmbxConstituent.Text == "")
                {
                    Util.error("No constituent is selected.");
                    return;
                }

                if (cmbxMP.Text == "")
                {
                    Util.error("No " + Program.strMP + " is selected.");
                    return;
                }

                // Reached when the loaded system flag matched no button and the user picked none.
                if (!rbtnDetect.Checked && !rbtnND.Checked && !rbtnTrace.Checked && !rbtnNDPQL.Checked)
                {
                    Util.error("No record type is selected.");
                    return;
                }

                if (rbtnDetect.Checked && tbxObserved.Text == "")
                {
                    Util.error("Observed value is required for detected values.");
                    return;
                }

                if (rbtnND.Checked && tbxMDL.Text == "")
                {
                    Util.error("MDL is required for non-detect values.");
                    if (bReallyLTMDLbutShownAsLTPQL)
                    {
                        //turn it back to what is was for DB save
                        rbtnNDPQL.Checked = true;
                    }
                    return;
                }

                if (rbtnTrace.Checked && (tbxPQL.Text == "" || tbxMDL.Text == ""))
                {
                    Util.error("MDL and PQL are required for trace values.");
                    return;
                }

                // Numeric checks run only on non-empty fields; empty ones are saved as -999 by
                // valueOrMissing.
                if (tbxObserved.Text != "" && !Stats.isNumber(tbxObserved.Text))
                {
                    Util.error("Invalid observed value.");
                    return;
                }

                if (tbxMDL.Text != "" && !Stats.isNumber(tbxMDL.Text))
                {
                    Util.error("Invalid RL.");
                    return;
                }

                if (tbxPQL.Text != "" && !Stats.isNumber(tbxPQL.Text))
                {
                    Util.error("Invalid PQL.");
                    return;
                }

                try
                {
                    // Parsing once here means the later DateTime.Parse calls on the same text do
                    // not throw.
                    DateTime.Parse(tbxDate.Text);
                   
                }
                catch (Exception)
                {
                    Util.error("Invalid Date.");
                    return;
                }

                // Quotes and spaces are rejected before anything is written.
                if (tbxFlags.Text.Contains("'") == true || tbxFlags.Text.Contains("\"") == true)
                {
                    Util.error("Flags cannot contain quotes.");
                    return;
                }

                if (tbxFlags.Text.Contains(" ") == true)
                {
                    Util.error("Flags cannot contain spaces.");
                    return;
                }

                // Longer flags prompt the user. "Truncate" keeps the first three characters, so
                // "ABCD" becomes "ABC"; any other reply abandons the save.
                if (tbxFlags.Text.Length > 3)
                {
                    String strReply = Util.request("Flags are limited to 3 characters.", MessageBoxIcon.Warning, new string[] { "Truncate", "Cancel" });
                    if (strReply != "Truncate")
                    {
                        return;
                    }
                    tbxFlags.Text = tbxFlags.Text.Substring(0,3);
                }

                
                try
                {
                    // Looks up the ID by the text before the first '(', so "Lead (x)" queries
                    // "Lead". With no match, ExecuteScalar returns null, the int cast throws, and
                    // the save stops with an error.
                    dbCommand.CommandText = "SELECT constituentID FROM constituent WHERE name = ?";
                    dbCommand.Parameters.AddWithValue("@name", cmbxConstituent.Text.Split('(')[0].Trim());
                    index =  (int) dbCommand.ExecuteScalar();
                }
                catch (Exception ex)
                {
                    Util.errorWithEmailOption("Unable to get constituent id: " + ex.Message);
                    return;
                }
                // The same command object is reused for each statement, and OleDb binds ? marks by
                // position, so old parameters must be removed.
                dbCommand.Parameters.Clear();

                int mpIndex;
                mpIndex = MonitoringPoint.MPIndexFromName(Util.removeEndParens(cmbxMP.Text).Trim());


                // The form title chooses the path. "Add a Record" was set in the constructor for a
                // null row or a row with an empty cell 9.
                if (this.Text == "Add a Record")//insert new record
                {
                    // Counts rows with the same monitoring point, constituent and date. When any
                    // exist, the insert continues only on "Yes".
                    dbCommand.CommandText = "SELECT COUNT(*) FROM data WHERE monitoringPointID = " + MonitoringPoint.MPIndexFromName(Util.removeEndParens(cmbxMP.Text).Trim()) + " AND constituentID = " +
                            index + " AND sampledate = ?";
                    dbCommand.Parameters.Add("@sampledate", OleDbType.Date).Value = DateTime.Parse(tbxDate.Text);

                    int nDupCount = (int)dbCommand.ExecuteScalar();
                    dbCommand.Parameters.Clear();
                    if (nDupCount > 0)
                    {
                        string strReply = Util.request("There is already at least one record for " + cmbxConstituent.Text.Split('(')[0].Trim() + ", " + cmbxMP.Text + ", " + tbxDate.Text + ".  Add this record as a duplicate?", MessageBoxIcon.Question, new string[] { "Yes", "Cancel" });

                        if (strReply != "Yes")
                            return;
                    }

                    try
                    {
                        // Default flag mapping: Detect stores ND, <MDL stores LT_MDL, and anything
                        // else stores LT_MDL_PQL. Empty numbers become -999.
                        double dMDL = valueOrMissing(tbxMDL.Text);
                        dbCommand.CommandText = "INSERT INTO data (monitoringPointID,constituentID, MDL, PQL, observed, sampledate, userflags, systemflags) VALUES (" +
                            mpIndex + "," + index + ",?,?,?,?,?," + (rbtnDetect.Checked ? ((byte)sysFlag.ND) : (rbtnND.Checked) ? ((byte)sysFlag.LT_MDL) : ((byte)sysFlag.LT_MDL_PQL)) + ")";

                        // <PQL is stored as LT_MDL with the MDL negated, so "0.5" is written as
                        // -0.5. An empty MDL stays -999 rather than becoming 999.
                        if (rbtnNDPQL.Checked)
                        {
                            dMDL = (tbxMDL.Text == "" ? -999 : -1.0 * Double.Parse(tbxMDL.Text));
                            dbCommand.CommandText = "INSERT INTO data (monitoringPointID,constituentID, MDL, PQL, observed, sampledate, userflags, systemflags) VALUES (" +
                            mpIndex + "," + index + ",?,?,?,?,?," + (((byte)sysFlag.LT_MDL)) + ")";
                        }

                        // Parameters are added in the order of the ? marks: MDL, PQL, observed,
                        // date, user flags.
                        dbCommand.Parameters.AddWithValue("@MDL", dMDL);
                        dbCommand.Parameters.AddWithValue("@PQL", valueOrMissing(tbxPQL.Text));
                        dbCommand.Parameters.AddWithValue("@observed", valueOrMissing(tbxObserved.Text));
                        dbCommand.Parameters.Add("@sampledate", OleDbType.Date).Value = DateTime.Parse(tbxDate.Text);
                        dbCommand.Parameters.AddWithValue("@userflags", tbxFlags.Text);

                        dbCommand.ExecuteNonQuery();
                        dbCommand.Parameters.Clear();
                    }
                    catch (Exception ex)
                    {
                        Util.errorWithEmailOption("Unable to write to db: " + ex.Message);
                    }

                    // A date not yet in the current view's date list is recorded as a major
                    // change; otherwise it is minor.
                    if (Program.vwCurrentView.clbDates.FindStringExact(DateTime.Parse(tbxDate.Text).ToShortDateString()) < 0)
                        DB.writeFileIndicatingMajorChanges();
                    else
                        DB.writeFileIndicatingMinorChanges();

                }
                else //update current record
                {

                    // Each column gets its own statement keyed on the record ID from cell 11 of
                    // the original row.
                    dbCommand.CommandText = "UPDATE data set monitoringPointID = " + mpIndex + " WHERE ID = " + dgvrOrigRow.Cells[11].Value?.ToString();
                    dbCommand.ExecuteNonQuery();

                    dbCommand.CommandText = "UPDATE data set constituentID = " + index + " WHERE ID = " + dgvrOrigRow.Cells[11].Value?.ToString();
                    dbCommand.ExecuteNonQuery();

                    dbCommand.CommandText = "UPDATE data set MDL = ? WHERE ID = " + dgvrOrigRow.Cells[11].Value?.ToString();
                    // Same negation rule as the insert: a <PQL MDL of "0.5" is written as -0.5,
                    // and empty stays -999.
                    double dMDL = valueOrMissing(tbxMDL.Text);
                    //this is a work around, I record LT PQLs internally as LT MDLs and I negate the MDL
                    if (rbtnNDPQL.Checked)
                    {
                        dMDL = (tbxMDL.Text == "" ? -999 : -1.0 * Double.Parse(tbxMDL.Text));
                    }
                    dbCommand.Parameters.AddWithValue("@MDL", dMDL);

                    dbCommand.ExecuteNonQuery();
                    dbCommand.Parameters.Clear();


                    dbCommand.CommandText = "UPDATE data set PQL = ? WHERE ID = " + dgvrOrigRow.Cells[11].Value?.ToString();
                    dbCommand.Parameters.AddWithValue("@PQL", valueOrMissing(tbxPQL.Text));
                    dbCommand.ExecuteNonQuery();
                    dbCommand.Parameters.Clear();

                    dbCommand.CommandText = "UPDATE data set observed = ? WHERE ID = " + dgvrOrigRow.Cells[11].Value?.ToString();
                    dbCommand.Parameters.AddWithValue("@observed", valueOrMissing(tbxObserved.Text));
                    dbCommand.ExecuteNonQuery();
                    dbCommand.Parameters.Clear();

                    dbCommand.CommandText = "UPDATE data set sampledate = ? WHERE ID = " + dgvrOrigRow.Cells[11].Value?.ToString();
                    dbCommand.Parameters.Add("@sampledate", OleDbType.Date).Value = DateTime.Parse(tbxDate.Text);
                    dbCommand.ExecuteNonQuery();
                    dbCommand.Parameters.Clear();

                    dbCommand.CommandText = "UPDATE data set userflags = ? WHERE ID = " + dgvrOrigRow.Cells[11].Value?.ToString();
                    dbCommand.Parameters.AddWithValue("@userflags", tbxFlags.Text);
                    dbCommand.ExecuteNonQuery();
                    dbCommand.Parameters.Clear();

                    // With <PQL checked, the other buttons in the group are unchecked, so this
                    // writes LT_MDL. The else branch maps Detect, <MDL and <MDL+PQL as the insert
                    // does.
                    if (rbtnNDPQL.Checked)
                    {
                        dbCommand.CommandText = "UPDATE data set systemflags = " + (rbtnDetect.Checked ? ((byte)sysFlag.ND) : (rbtnND.Checked || rbtnNDPQL.Checked) ? ((byte)sysFlag.LT_MDL) : ((byte)sysFlag.LT_MDL_PQL)) + " WHERE ID = " + dgvrOrigRow.Cells[11].Value?.ToString();
                    }
                    else
                    {
                        dbCommand.CommandText = "UPDATE data set systemflags = " + (rbtnDetect.Checked ? ((byte)sysFlag.ND) : (rbtnND.Checked) ? ((byte)sysFlag.LT_MDL) : ((byte)sysFlag.LT_MDL_PQL)) + " WHERE ID = " + dgvrOrigRow.Cells[11].Value?.ToString();
                    }
                    dbCommand.ExecuteNonQuery();

                    // Updates are always recorded as a minor change.
                    DB.writeFileIndicatingMinorChanges();
                }

                //update whatever was changed in the viewDataset (we knew old row, and index could have changed)

                if (Program.currentConstituent == cmbxConstituent.Text.Split('(')[0].Trim())
                {
                    // When the saved constituent is the one in view, only the first view entry
                    // with the same date and monitoring point has its user flags cleared.
                    DateTime dtDate = DateTime.Parse(tbxDate.Text);

                    for (int i = 0; i < Program.viewDataSet.Count; i++)
                    {
                        if (Program.viewDataSet[i].date == dtDate && Program.viewDataSet[i].MPIndex == mpIndex)
                        {
                            Program.viewDataSet[i].userFlags = "";
                            break;
                        }
                    }

                }

                DialogResult = DialogResult.OK;

                this.Close();
            }
        }

        /// <summary>
        /// Maps an empty field to the -999 missing marker: "" gives -999 and "2.5" gives 2.5. Other
        /// text goes to Double.Parse, which throws if it is not a number.
        /// </summary>
        private static double valueOrMissing(String text)
        {
            return text == "" ? -999 : Double.Parse(text);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Only a "Yes" reply deletes; any other reply leaves the dialog open.
            String strReply = Util.request("Are you sure you want to permanently delete this record?", MessageBoxIcon.Warning, new string[] { "Yes", "Cancel" });

            if (strReply != "Yes")
                return;


            deleteRow();

            this.Text = "DELETE";
            DB.writeFileIndicatingMinorChanges();

            DialogResult = DialogResult.OK;

            this.Close();
        }

        /// <summary>
        /// Deletes by the record ID in cell 11 of the original row. Returns false after reporting
        /// any database error.
        /// </summary>
        private bool deleteRow()
        {
            using (OleDbConnection connection = new OleDbConnection(Program.dbConnectString))
            {
                connection.Open();

                OleDbCommand dbCommand = connection.CreateCommand();

                try
                {
                    //using index instead of Monitoring Point, Constituent and Date to make edit faster (we already know exact row we want to delete
                    dbCommand.CommandText = "DELETE FROM data WHERE ID = " + dgvrOrigRow.Cells[11].Value?.ToString();
                    dbCommand.ExecuteNonQuery();
                }
                catch (Exception ee)
                {
                    Util.errorWithEmailOption("Unable to delete record:\n" + ee.Message);
                    return false;
                }
            }             
            return true;
        }

        /// <summary>
        /// Handles every text box, both combo boxes and the Detect, &lt;MDL and &lt;MDL+PQL
        /// buttons, but not &lt;PQL. Once anything changes, Delete is disabled, PQL is editable
        /// only for &lt;MDL+PQL, and the &lt;PQL display flag is dropped.
        /// </summary>
        private void somethingChanged(object sender, EventArgs e)
        {
            btnDelete.Enabled = false;
            tbxPQL.Enabled = rbtnTrace.Checked;
            bReallyLTMDLbutShownAsLTPQL = false;
        }

        /// <summary>
        /// F1 opens the help page for editing data files.
        /// </summary>
        private void EditDBRecord_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Program.ShowHelp("EditingDataFiles.htm");
        }

        /// <summary>
        /// Disposes the designer container, which holds the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: all four value-type buttons sit in groupBox1, so checking one unchecks
        /// the others. Enter triggers Save and Esc triggers Cancel through AcceptButton and
        /// CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditDBRecord));
            this.rbtnDetect = new System.Windows.Forms.RadioButton();
            this.rbtnND = new System.Windows.Forms.RadioButton();
            this.rbtnTrace = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbxObserved = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblRL = new System.Windows.Forms.Label();
            this.tbxMDL = new System.Windows.Forms.TextBox();
            this.lblRL2 = new System.Windows.Forms.Label();
            this.tbxPQL = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbxFlags = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.tbxDate = new System.Windows.Forms.TextBox();
            this.cmbxConstituent = new System.Windows.Forms.ComboBox();
            this.cmbxMP = new System.Windows.Forms.ComboBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.rbtnNDPQL = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbtnDetect
            // 
            this.rbtnDetect.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.rbtnDetect.AutoSize = true;
            this.rbtnDetect.Location = new System.Drawing.Point(9, 19);
            this.rbtnDetect.Name = "rbtnDetect";
            this.rbtnDetect.Size = new System.Drawing.Size(57, 17);
            this.rbtnDetect.TabIndex = 2;
            this.rbtnDetect.Text = "Detect";
            this.rbtnDetect.UseVisualStyleBackColor = true;
            this.rbtnDetect.CheckedChanged += new System.EventHandler(this.somethingChanged);
            // 
            // rbtnND
            // 
            this.rbtnND.AutoSize = true;
            this.rbtnND.Location = new System.Drawing.Point(77, 19);
            this.rbtnND.Name = "rbtnND";
            this.rbtnND.Size = new System.Drawing.Size(54, 17);
            this.rbtnND.TabIndex = 3;
            this.rbtnND.Text = "<MDL";
            this.rbtnND.UseVisualStyleBackColor = true;
            this.rbtnND.CheckedChanged += new System.EventHandler(this.somethingChanged);
            // 
            // rbtnTrace
            // 
            this.rbtnTrace.AutoSize = true;
            this.rbtnTrace.Location = new System.Drawing.Point(212, 19);
            this.rbtnTrace.Name = "rbtnTrace";
            this.rbtnTrace.Size = new System.Drawing.Size(81, 17);
            this.rbtnTrace.TabIndex = 4;
            this.rbtnTrace.Text = "<MDL+PQL";
            this.rbtnTrace.UseVisualStyleBackColor = true;
            this.rbtnTrace.CheckedChanged += new System.EventHandler(this.somethingChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbtnNDPQL);
            this.groupBox1.Controls.Add(this.rbtnTrace);
            this.groupBox1.Controls.Add(this.rbtnDetect);
            this.groupBox1.Controls.Add(this.rbtnND);
            this.groupBox1.Location = new System.Drawing.Point(11, 82);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(298, 44);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Value Type";
            // 
            // tbxObserved
            // 
            this.tbxObserved.Location = new System.Drawing.Point(300, 53);
            this.tbxObserved.Name = "tbxObserved";
            this.tbxObserved.Size = new System.Drawing.Size(65, 20);
            this.tbxObserved.TabIndex = 6;
            this.tbxObserved.TextChanged += new System.EventHandler(this.somethingChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(305, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Observed:";
            // 
            // lblRL
            // 
            this.lblRL.AutoSize = true;
            this.lblRL.Location = new System.Drawing.Point(406, 38);
            this.lblRL.Name = "lblRL";
            this.lblRL.Size = new System.Drawing.Size(24, 13);
            this.lblRL.TabIndex = 9;
            this.lblRL.Text = "RL:";
            // 
            // tbxMDL
            // 
            this.tbxMDL.Location = new System.Drawing.Point(385, 53);
            this.tbxMDL.Name = "tbxMDL";
            this.tbxMDL.Size = new System.Drawing.Size(65, 20);
            this.tbxMDL.TabIndex = 8;
            this.tbxMDL.TextChanged += new System.EventHandler(this.somethingChanged);
            // 
            // lblRL2
            // 
            this.lblRL2.AutoSize = true;
            this.lblRL2.Location = new System.Drawing.Point(485, 38);
            this.lblRL2.Name = "lblRL2";
            this.lblRL2.Size = new System.Drawing.Size(30, 13);
            this.lblRL2.TabIndex = 11;
            this.lblRL2.Text = "RL2:";
            this.toolTip1.SetToolTip(this.lblRL2, "this is the PQL in observations using the <MDL+PQL syntax");
            // 
            // tbxPQL
            // 
            this.tbxPQL.Location = new System.Drawing.Point(468, 53);
            this.tbxPQL.Name = "tbxPQL";
            this.tbxPQL.Size = new System.Drawing.Size(65, 20);
            this.tbxPQL.TabIndex = 10;
            this.toolTip1.SetToolTip(this.tbxPQL, "this is the PQL in observations using the <MDL+PQL syntax");
            this.tbxPQL.TextChanged += new System.EventHandler(this.somethingChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(565, 38);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Flags:";
            // 
            // tbxFlags
            // 
            this.tbxFlags.Location = new System.Drawing.Point(549, 53);
            this.tbxFlags.Name = "tbxFlags";
            this.tbxFlags.Size = new System.Drawing.Size(65, 20);
            this.tbxFlags.TabIndex = 12;
            this.tbxFlags.TextChanged += new System.EventHandler(this.somethingChanged);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(326, 99);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(53, 23);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(383, 99);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(55, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(46, 38);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(33, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Date:";
            // 
            // tbxDate
            // 
            this.tbxDate.Location = new System.Drawing.Point(31, 53);
            this.tbxDate.Name = "tbxDate";
            this.tbxDate.Size = new System.Drawing.Size(65, 20);
            this.tbxDate.TabIndex = 16;
            this.tbxDate.TextChanged += new System.EventHandler(this.somethingChanged);
            // 
            // cmbxConstituent
            // 
            this.cmbxConstituent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxConstituent.FormattingEnabled = true;
            this.cmbxConstituent.Location = new System.Drawing.Point(11, 7);
            this.cmbxConstituent.Name = "cmbxConstituent";
            this.cmbxConstituent.Size = new System.Drawing.Size(363, 21);
            this.cmbxConstituent.TabIndex = 18;
            this.cmbxConstituent.SelectedIndexChanged += new System.EventHandler(this.somethingChanged);
            // 
            // cmbxMP
            // 
            this.cmbxMP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxMP.FormattingEnabled = true;
            this.cmbxMP.Location = new System.Drawing.Point(442, 7);
            this.cmbxMP.Name = "cmbxMP";
            this.cmbxMP.Size = new System.Drawing.Size(184, 21);
            this.cmbxMP.TabIndex = 19;
            this.cmbxMP.SelectedIndexChanged += new System.EventHandler(this.somethingChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(511, 99);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(119, 23);
            this.btnDelete.TabIndex = 20;
            this.btnDelete.Text = "Delete This Record...";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // rbtnNDPQL
            // 
            this.rbtnNDPQL.AutoSize = true;
            this.rbtnNDPQL.Location = new System.Drawing.Point(145, 19);
            this.rbtnNDPQL.Name = "rbtnNDPQL";
            this.rbtnNDPQL.Size = new System.Drawing.Size(52, 17);
            this.rbtnNDPQL.TabIndex = 5;
            this.rbtnNDPQL.Text = "<PQL";
            this.rbtnNDPQL.UseVisualStyleBackColor = true;
            // 
            // EditDBRecord
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(639, 129);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.cmbxMP);
            this.Controls.Add(this.cmbxConstituent);
            this.Controls.Add(this.tbxDate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblRL2);
            this.Controls.Add(this.tbxObserved);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblRL);
            this.Controls.Add(this.tbxPQL);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbxMDL);
            this.Controls.Add(this.tbxFlags);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EditDBRecord";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Database Record";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.EditDBRecord_HelpRequested);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
