/*
 * Edits or adds one observation. The constructors fill the boxes from a DataPoint. OK either
 * changes the view's copy in place, or parses the boxes into a DataPoint, writes it to the data
 * table through writeRecord, and only then puts it into Program.viewDataSet. Both paths set
 * bObservationsEdited and repopulate the current view's list.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Belrilin {
  /// <summary>
  /// Edits one observation of the main window's list. The caller enables the fields that apply:
  /// with tbxValue disabled only the view's copy changes (alternate value and flags); with a
  /// DataPoint and tbxValue enabled the database record changes; without a DataPoint a new record
  /// is added to the database for the current constituent.
  /// </summary>
  public partial class EditObs : Form {
    /// <summary>
    /// Null when adding; otherwise the list entry being edited, which selects UPDATE over INSERT,
    /// locates the database row by its original location and date, and finds its slot in the view.
    /// </summary>
    private DataPoint dpOriginal = null;

    public EditObs() {
      InitializeComponent();
      lblMP.Text = Program.strMP + ":";
    }

    public EditObs(DataPoint dp) : this() {
      dpOriginal = dp;
      cbxMP.Text = dp.MP.strName;
      tbxDate.Text = dp.date.ToShortDateString();
      // A Trace with MDL 1, PQL 2 and observed 1.5 shows "<1+2+1.5", and with observed -999 only
      // "<1+2"; a NonDetect with MDL 1 shows "<1".
      if (dp is Trace) tbxValue.Text = "<" + ((Trace)dp).MDL + "+" + ((Trace)dp).PQL + (dp.observed == -999d ? "" : "+" + dp.observed);
      else if (dp is NonDetect) tbxValue.Text = "<" + ((NonDetect)dp).MDL;
      else tbxValue.Text = dp.observed.ToString();
      tbxAltVal.Text = dp.altval ?? "";
      tbxFlags.Text = dp.userFlags ?? "";
    }

    private void btnOK_Click(object sender, EventArgs e) {
      string strFlags = tbxFlags.Text.Trim();
      if (dpOriginal != null && !tbxValue.Enabled) {
        // Only the text before the first '(' is kept, so "5 (lab)" is stored as "5"; an empty
        // result clears altval.
        string strAlt = tbxAltVal.Text.Split('(')[0].Trim();
        if (strAlt != "" && !DataPoint.validVal(strAlt)) { Util.error("Alternate value is not a valid value (e.g. 5, <1, <1+2)."); return; }
        dpOriginal.altval = strAlt == "" ? null : strAlt;
        dpOriginal.userFlags = strFlags;
        Program.vwCurrentView.bObservationsEdited = true;
        Program.vwCurrentView.populateScrollingList(false);
      } else {
        DataPoint dp;
        if (!DataPoint.processVal(tbxValue.Text.Trim(), out dp)) { Util.error("Value is not valid (e.g. 5, <1 for a non-detect, <1+2 for a trace)."); return; }
        DateTime dt;
        if (!DateTime.TryParse(tbxDate.Text, out dt)) { Util.error("Date is not valid."); return; }
        int iMP = MonitoringPoint.MPIndexFromName(Util.removeEndParens(cbxMP.Text).Trim());
        if (iMP < 0) { Util.error(Program.strMP + " not found."); return; }
        // Nothing in the view changes until the write succeeds, so a bad value, date or location,
        // or a failed write, leaves the list as it was.
        if (!writeRecord(dp, dt, iMP, strFlags)) return;
        dp.date = dt;
        dp.MPIndex = iMP;
        dp.userFlags = strFlags;
        if (dpOriginal != null) {
          // The replacement keeps the original's alternate value and active state, and takes its
          // slot, which is found by reference rather than by equality.
          dp.altval = dpOriginal.altval;
          dp.active = dpOriginal.active;
          int i = indexInView(dpOriginal);
          if (i >= 0) Program.viewDataSet[i] = dp;
        } else {
          string strAlt = tbxAltVal.Text.Split('(')[0].Trim();
          // An invalid alternate value on a new record is dropped without a message, unlike on the
          // edit-in-place path.
          if (strAlt != "" && DataPoint.validVal(strAlt)) dp.altval = strAlt;
          Program.viewDataSet.Add(dp);
        }
        Program.vwCurrentView.bObservationsEdited = true;
        Program.vwCurrentView.populateScrollingList(false);
      }
      DialogResult = DialogResult.OK;
      Close();
    }

    private static int indexInView(DataPoint dp) {
      for (int i = 0; i < Program.viewDataSet.Count; i++)
        if (ReferenceEquals(Program.viewDataSet[i], dp)) return i;
      return -1;
    }

    /// <summary>Updates (edit) or inserts (add) the data row; false when the user stops or it fails.</summary>
    private bool writeRecord(DataPoint dp, DateTime dt, int iMP, string strFlags) {
      // A plain value keeps MDL and PQL at -999 with sysFlag.ND; a NonDetect also stores -999 as
      // observed.
      double dObs = dp.observed, dMDL = -999, dPQL = -999;
      byte bySys = (byte)sysFlag.ND;
      if (dp is Trace) { dMDL = (double)(decimal)((Trace)dp).MDL; dPQL = (double)(decimal)((Trace)dp).PQL; bySys = (byte)sysFlag.LT_MDL_PQL; }
      else if (dp is NonDetect) { dMDL = (double)(decimal)((NonDetect)dp).MDL; dObs = -999; bySys = (byte)sysFlag.LT_MDL; }
      try {
        using (OleDbConnection con = new OleDbConnection(Program.dbConnectString)) {
          con.Open();
          OleDbCommand cmd = con.CreateCommand();
          if (dpOriginal == null) {
            // Counts rows with the same location, constituent and date; if any exist and the
            // answer is not "Yes", nothing is written and false is returned.
            cmd.CommandText = "SELECT COUNT(*) FROM data WHERE monitoringPointID = ? AND constituentID = ? AND sampledate = ?";
            cmd.Parameters.AddWithValue("@mp", iMP);
            cmd.Parameters.AddWithValue("@const", Program.constID);
            cmd.Parameters.Add("@date", OleDbType.Date).Value = dt;
            if ((int)cmd.ExecuteScalar() > 0 && Util.request("There is already a record for " + cbxMP.Text + " on " + dt.ToShortDateString() + ".  Add this record as a duplicate?", MessageBoxIcon.Question, new string[] { "Yes", "Cancel" }) != "Yes") return false;
            // OleDb binds "?" markers by position, not by name, so the parameters are cleared and
            // re-added in exactly the column order of each statement.
            cmd.Parameters.Clear();
            cmd.CommandText = "INSERT INTO data (monitoringPointID, constituentID, observed, mdl, pql, userflags, systemflags, sampledate) VALUES (?,?,?,?,?,?,?,?)";
            cmd.Parameters.AddWithValue("@mp", iMP);
            cmd.Parameters.AddWithValue("@const", Program.constID);
          } else {
            cmd.CommandText = "UPDATE data SET observed = ?, mdl = ?, pql = ?, userflags = ?, systemflags = ? WHERE monitoringPointID = ? AND constituentID = ? AND sampledate = ?";
          }
          cmd.Parameters.AddWithValue("@observed", dObs);
          cmd.Parameters.AddWithValue("@mdl", dMDL);
          cmd.Parameters.AddWithValue("@pql", dPQL);
          cmd.Parameters.AddWithValue("@userflags", strFlags);
          cmd.Parameters.AddWithValue("@systemflags", bySys);
          if (dpOriginal != null) {
            // The WHERE clause uses the original location and date, so the existing row is found
            // even when the boxes hold different ones.
            cmd.Parameters.AddWithValue("@mp", dpOriginal.MPIndex);
            cmd.Parameters.AddWithValue("@const", Program.constID);
            cmd.Parameters.Add("@date", OleDbType.Date).Value = dpOriginal.date;
          } else {
            cmd.Parameters.Add("@date", OleDbType.Date).Value = dt;
          }
          cmd.ExecuteNonQuery();
        }
        // Logged only after the command has run, using the displayed location and value text.
        Log.log((dpOriginal == null ? "Added" : "Changed") + " database record " + cbxMP.Text + ", " + dt.ToShortDateString() + ", " + tbxValue.Text + " (" + strFlags + ")");
        return true;
      } catch (Exception ex) {
        Util.error("Unable to write to the database: " + ex.Message);
        return false;
      }
    }
  }
}
