/*
 * Gathers the wells and constituents checked in the current view into a cached DataStore, filters
 * and regroups it as the options ask, and then prints it as a table of dates by monitoring points
 * through a print preview, or writes it to a CSV file. Both buttons run the same sequence:
 * validate, then setupValues to build or reuse the data, then either printDataEventHandler once
 * per page or saveToCSV. Program.gValues holds the working data, and MonitoringPoint.ampMPs is
 * switched between three name tables depending on the output. Option handlers set dsBig to null so
 * the next run rebuilds the data. Closing the form gives the view back.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.IO;

namespace Belrilin
{
	public class DataPrint : System.Windows.Forms.Form
	{
        /// <summary>
        /// The page cursor kept between PrintPage calls: iRowNo is the first date row of the next
        /// page, iDataColumn the first monitoring-point column, and iPageNo the last page number
        /// drawn. btnPreview_Click zeroes them before a run, and printDataEventHandler zeroes them
        /// after the last page, so printing from the preview starts again at the top.
        /// </summary>
        private int iRowNo, iDataColumn, iPageNo; 
        //may not reach rows/pg w/o reaching all cols/pg too, e.g. if there are 21 dates but only 13 'a' wells.


        public OleDbCommand OleDbCmd = new OleDbCommand(); //retrieve data without using vw stuff

        public OleDbDataReader OleDbDR;
        public OleDbConnection OleDbCtn; //ADO.NET conection object

        public OleDbCommand OleDbCmdSettings = new OleDbCommand(); //retrieve data without using vw stuff

        public OleDbDataReader OleDbDRSettings;
        public OleDbConnection OleDbCtnSettings; //ADO.NET conection object

        //variable's scope expanded so we don't refresh every time this window is brought up
        private DataStore dsBig;
        /// <summary>
        /// Base font for the table. btnFont_Click replaces it, printDataEventHandler scales it to
        /// 80% in portrait, and the title font takes its family.
        /// </summary>
        private Font font = new Font("Arial", 7);
        /// <summary>
        /// NaN until the user picks Fixed in cbxFixedLimit_CheckedChanged; Double.TryParse leaves 0
        /// here when the typed text does not parse.
        /// </summary>
        private double globalLimit = Double.NaN;
        /// <summary>
        /// Either a constituent-table column name or "Fixed". cbxFixedLimit_CheckedChanged sets it
        /// to "additionalLimit", "complianceLimit", "Fixed" or "", and restrictDataIfApplicable
        /// puts it into its SELECT text.
        /// </summary>
        private string strLimitType;
        /// <summary>
        /// Holds the Options exclude flags that validate blanked. setupValues writes them back and
        /// empties this field, so the Options text stays blank only between validation and the end
        /// of the data build.
        /// </summary>
        private string strStoredExcludeFlags = ""; //flags are stored elsewhere when one screen overrides another
        public DataPrint()
        {
            InitializeComponent();
        }

        public const int WELL_START = 7;  //!
        public const int WELL_LENGTH = 18; //!

        /// <summary>
        /// Created again on each preview by Util.getCoolPrintPreviewDialog, with
        /// printDataEventHandler attached as the page handler.
        /// </summary>
        private CoolPrintPreviewDialog PrintPreviewDialog1;
        /// <summary>
        /// Row labels for Single Sampling Event mode, one for each distinct constituent suffix
        /// found by combineDataIfApplicable, each keeping the space that followed the well name;
        /// null until that mode has run.
        /// </summary>
        private ArrayList alstConstituents;

        /// <summary>
        /// Three parallel monitoring-point tables filled by setupValues, all indexed by the MPIndex
        /// given to each point. The flat-file table names points "well,constituent" and the other
        /// two "well constituent". tempMPs is resized to the filled length as wells are added,
        /// while the other two keep null slots after the last well.
        /// </summary>
        private MonitoringPoint[] tmpMPsForFlatFileExport;
        private MonitoringPoint[] tmpMPsForOtherThanFlatFileExport;
        private MonitoringPoint[] tempMPs;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.RadioButton rbtnPortrait;
        private System.Windows.Forms.RadioButton rbtnLandscape;
        private System.Windows.Forms.Button btnFont;
        private System.Windows.Forms.TextBox tbxTitle;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.MaskedTextBox mtbxRowsPerPage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MaskedTextBox mtbxMarginPercent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rbtnSortByWell;
        private System.Windows.Forms.RadioButton rbtnSortByConstituent;
        private System.Windows.Forms.MaskedTextBox mtbxColumnsPerPage;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.CheckBox cbxAlwaysRepeatHeaders;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbxFlags;
        public System.Windows.Forms.CheckBox cbxFixedLimit;
        private System.Windows.Forms.Button btnSaveAsCSV;
        public System.Windows.Forms.CheckBox cbxCombineAsSingleEvent;
        private System.Windows.Forms.GroupBox groupBox3;

        /// <summary>
        /// Builds the data to print once and caches it in dsBig; later calls skip to the
        /// exclude-flag restore until a handler sets dsBig to null. For each checked well under
        /// each checked constituent, it sets the view to show only that well, reloads, marks the
        /// returned points with a running index j and appends them. The same j is therefore both
        /// the points' MPIndex and their slot in the name tables. After that the view is restored,
        /// the filters and grouping run on a clone, and Program.gValues holds the result.
        /// </summary>
        private void setupValues()
        {
            Cursor.Current = Cursors.WaitCursor;
            if (dsBig == null)//only set up if needed
            {
                dsBig = new DataStore();
                int j = 0;
                Program.header = "Selected Data";
                // The view is disabled while its controls are set from code in the loop below, and
                // enabled again once the loop ends.
                Program.vwCurrentView.Enabled = false;
                tempMPs = new MonitoringPoint[999]; //1000 might be a natural limit but avoid index>999 for now
                tmpMPsForFlatFileExport = new MonitoringPoint[999];
                tmpMPsForOtherThanFlatFileExport = new MonitoringPoint[999];
                int iWellCount = 0;
                foreach (TreeNode c in Program.vwCurrentView.treeviewGroup.Nodes)
                {
                    if (c.Checked)
                    {
                        foreach (TreeNode n in c.Nodes)
                        {
                            if (n.Checked)
                                iWellCount++;
                        }
                    }
                }
                // Two spare slots beyond the counted wells. The arrays are only reallocated when
                // this exceeds the default 999; for example, 1200 checked wells give arrays of
                // 1202.
                iWellCount += 2;
                if (iWellCount > 999)
                {
                    tempMPs = new MonitoringPoint[iWellCount];
                    tmpMPsForFlatFileExport = new MonitoringPoint[iWellCount];
                    tmpMPsForOtherThanFlatFileExport = new MonitoringPoint[iWellCount];
                }

                foreach (TreeNode ct in Program.vwCurrentView.treeviewGroup.Nodes) //for each constituent
                {
                    if (ct.Checked == true)
                    {
                        // The constituent is selected in the view first. Then every well in
                        // clbWells is unchecked except index i, which relies on clbWells listing
                        // wells in the same order as this tree node's children.
                        Program.vwCurrentView.Controls["cmbxConstituent"].Text = ct.Text;
                        for (int i = 0; i < ct.Nodes.Count; i++)//for each well associated with constituent
                        {
                            if (ct.Nodes[i].Checked == true)
                            {
                                for (int k = 0; k < ct.Nodes.Count; k++)//turn off all checkmarks in CheckedListBox
                                {
                                    Program.vwCurrentView.clbWells.SetItemChecked(k, false);
                                }
                                Program.vwCurrentView.clbWells.SetItemChecked(i, true);
                                // readDataFile and getViewInformation refill Program.gValues for
                                // the view's current selection. Those points are added to dsBig
                                // before the next iteration replaces gValues.
                                Program.viewDataSet = Program.readDataFile();
                                Program.getViewInformation(); //cmbxConstituent_SelectedIndexChanged

                                foreach (DataPoint dp in Program.gValues)
                                {
                                    // Every point from this well and constituent pair gets the
                                    // same index j, which later picks its column and its entry in
                                    // the name tables.
                                    dp.MPIndex = j;
                                }

                                //insert into dsBig
                                dsBig.AddRange(Program.gValues);
                                
                                // Resizing to j+1 on each well leaves tempMPs exactly as long as
                                // the wells added; after three wells its length is 3, whatever
                                // size it was allocated with.
                                Array.Resize<MonitoringPoint>(ref tempMPs, j + 1);
                                tempMPs[j] = new MonitoringPoint(ct.Nodes[i].Text + " " + ct.Text, "d");
                                tmpMPsForOtherThanFlatFileExport[j] = new MonitoringPoint(ct.Nodes[i].Text + " " + ct.Text, "d");
                                // Commas inside the well or constituent become underscores, so the
                                // comma joining them is the only one in the flat-file name.
                                tmpMPsForFlatFileExport[j] = new MonitoringPoint(ct.Nodes[i].Text.Replace(",", "_") + "," + ct.Text.Replace(",", "_"), "d");
                                j++;
                            }
                        }
                    }
                }
                
                
                Program.vwCurrentView.Enabled = true;
                Program.vwCurrentView.restoreTempView(); //restore previous settings

                // An empty selection is reported, but the method carries on, leaving an empty data
                // set for the preview or the CSV.
                if (dsBig.Count == 0)
                {
                    Util.error("No data selected.");
                    
                }
                
              

                // tempMPs becomes the global table here, so the symbol, color and line defaults
                // and combineDataIfApplicable work on it. The preview and the CSV export later
                // swap in one of the other two tables.
                MonitoringPoint.ampMPs = tempMPs;
                MonitoringPoint.symbolDefaults();
                MonitoringPoint.colorDefaults();
                MonitoringPoint.lineDefaults();
               
                // The filters then the grouping run on dsBig.clone() rather than on dsBig. Because
                // restriction runs first, grouping only sees points that passed the flag and limit
                // filters.
                Program.gValues = dsBig.clone();

                restrictDataIfApplicable();
                combineDataIfApplicable();

              
                // Sorting by MP name happens only when grouping by well; otherwise the read order,
                // constituent by constituent, is kept.
                if (rbtnSortByWell.Checked)
                    Program.gValues.sort(DataPointComparer.SortOrder.MPName);
            }//end if dsbig == null
            
                     
            Log.log(Program.gValues.Count + " values ready to print");


            // validate may have blanked the Options exclude flags. They are put back here on every
            // call, after the rebuild above if one happened.
            if (strStoredExcludeFlags != "")
            {
                Program.optionsInUse.tbxExcludeFlags.Text = strStoredExcludeFlags;
                strStoredExcludeFlags = "";
            }
        }

        /// <summary>
        /// Opens a font picker seeded with the current font. The result of ShowDialog is not
        /// checked, and the font is read back from the dialog either way. The change applies from
        /// the next preview and does not clear dsBig.
        /// </summary>
        private void btnFont_Click(object sender, System.EventArgs e)
        {
            Log.log("font button clicked");
            FontDialog dlgFont = new FontDialog();
            dlgFont.Font = font;
            dlgFont.ShowEffects = false;
            dlgFont.ShowApply = false;
            
            dlgFont.FontMustExist = true;
            dlgFont.ShowDialog();
            font = dlgFont.Font;
        }

        /// <summary>
        /// Writes Program.gValues to a CSV file chosen by the user, and returns false if either
        /// prompt is cancelled. Spreadsheet style builds a grid of sorted dates by selected
        /// monitoring points, one cell per point; flat-file style writes one line per point. Each
        /// branch first points MonitoringPoint.ampMPs at the name table built for that style.
        /// </summary>
        private bool saveToCSV()
        {

            string strStyle = Util.request("Spreadsheet (Matrix) or Flat File?", MessageBoxIcon.Question, new string[] { "Spreadsheet", "Flat File", "Cancel" });
            // An empty answer, as when the dialog is closed, is handled like Cancel.
            if (strStyle == "" || strStyle == "Cancel") return false;

            SaveFileDialog sfdg = new SaveFileDialog();

            sfdg.AddExtension = false;
            sfdg.CheckPathExists = true;
            sfdg.DefaultExt = ".csv";
            sfdg.Filter = "Comma-delimted text (*.csv)|*.csv";
            sfdg.FileName = "printdata.csv";
            sfdg.OverwritePrompt = true;
            sfdg.RestoreDirectory = true;
            sfdg.Title = "Filename for CSV file:";
            sfdg.ValidateNames = true;

            if (sfdg.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            StreamWriter sw = new StreamWriter(sfdg.FileName);

            
            if (strStyle == "Spreadsheet")
            {
                MonitoringPoint.ampMPs = tmpMPsForOtherThanFlatFileExport;

                ArrayList alstDates = Program.gValues.selectedDates();
                alstDates.Sort();
                string[] arrMPNames = Program.gValues.selectedMPNames();
                ArrayList alstMPKeys = Program.gValues.selectedMPIndices();
                // Rows are the sorted distinct dates and columns the selected monitoring points in
                // selectedMPIndices order. A cell stays null when no point has that date and
                // index, and is then written as an empty field.
                string[,] arrValues = new string[alstDates.Count, arrMPNames.Length];

                for (int i = 0; i < Program.gValues.Count; i++)
                {
                    DataPoint dp = Program.gValues[i];
                    int j;
                    int k;
                    // Linear lookups turn each point's MPIndex and date into column j and row k.
                    // If two points land in the same cell, the later one in gValues overwrites the
                    // earlier.
                    for (j = 0; j < alstMPKeys.Count; j++)
                    {
                        if (dp.MPIndex == (int)alstMPKeys[j])
                        {
                            break;
                        }
                    }
                    for (k = 0; k < alstDates.Count; k++)
                    {
                        if (dp.date == (DateTime)alstDates[k])
                        {
                            break;
                        }
                    }
                    arrValues[k, j] = dp.ToStringComplete();


                }
                //write titles
                for (int i = 0; i < arrMPNames.Length; i++)
                {
                    // The header row starts with an empty cell above the date column. Commas in
                    // names become spaces so each name stays a single field.
                    sw.Write("," + arrMPNames[i].Replace(",", " "));
                }
                sw.WriteLine();
                //write data
                for (int i = 0; i < (cbxCombineAsSingleEvent.Checked ? alstConstituents.Count : alstDates.Count); i++)
                {
                    // In Single Sampling Event mode each row is labelled with a constituent from
                    // alstConstituents instead of a date, and the number of rows follows that
                    // list.
                    if (cbxCombineAsSingleEvent.Checked)
                    {
                       sw.Write(((string)alstConstituents[i]).Replace(",", " "));
                    }
                    else
                    {
                        sw.Write(((DateTime)alstDates[i]).ToShortDateString());
                    }
                    
                    for (int j = 0; j < arrMPNames.Length; j++)
                    {
                        // Fields are not quoted, so replacing commas with spaces is what keeps
                        // every row at the same number of fields.
                        sw.Write("," + (arrValues[i, j] == null ? "" : arrValues[i, j].Replace(",", " ")));
                    }
                    sw.WriteLine();
                }

            }
            else //flat file
            {
                MonitoringPoint.ampMPs = tmpMPsForFlatFileExport;
                for (int i = 0; i < Program.gValues.Count; i++)
                {
                    DataPoint dp = Program.gValues[i];
                    // Fields are: date, the name up to its last space, the name after it, the
                    // value without flags, and the user flags. "W1,Lead (mg/l)" splits into
                    // "W1,Lead" and "(mg/l)", so well, constituent and units fill three fields.
                    sw.WriteLine(dp.date.ToShortDateString() + "," +
                     dp.MP.strName.Remove(dp.MP.strName.LastIndexOf(" ")) + ","+

                    dp.MP.strName.Remove(0, dp.MP.strName.LastIndexOf(" ")+1) + ","  +dp.ToStringNoFlags() + "," +  dp.userFlags);

                }



            }

            sw.Close();


            
            return true;
        }

        /// <summary>
        /// Checks the page-size fields and settles conflicts between the data-flag filter and the
        /// Options exclude flags before any data is built; returning false stops the calling
        /// button. More than 150 rows or 30 columns per page is rejected.
        /// </summary>
        private bool validate()
        {
            if (Util.safeIntParse(this.mtbxRowsPerPage.Text, "rows per page", 34) > 150)
            {
                Util.error("Maximum rows per page is 150.");
                return false;
            }
            if (Util.safeIntParse(this.mtbxColumnsPerPage.Text, "columns per page", 4) > 30) //arbitrary max
            {
                Util.error("Maximum columns per page is 30.");
                return false;
            }


            //Test for overriding Exclude... check
            if (this.tbxFlags.Text != "" && Program.optionsInUse.tbxExcludeFlags.Text != "")
            {
                string s = this.tbxFlags.Text;
                // Each character of the flag filter is checked case-insensitively against the
                // Options exclude flags; for example, a filter of "ab" against exclude flags "B"
                // prompts on 'b'. Continue saves and blanks the Options text, so later characters
                // no longer match and the user is asked at most once. Cancel stops with the
                // Options untouched.
                for (int i = 0; i < s.Length; i++)
                {
                    char c = s[i];
                    if (Program.optionsInUse.tbxExcludeFlags.Text.ToLower().Contains(c.ToString().ToLower()))
                    {
                        string strUI = Util.request("The flag " + c.ToString().ToUpper() + " is in the 'Exclude Flags' field on the Options window. The Exclude Flags field in Options will be ignored.", MessageBoxIcon.Warning, new string[] { "Continue", "Cancel" });
                    if (strUI != "Continue") { return false; }

                    strStoredExcludeFlags = Program.optionsInUse.tbxExcludeFlags.Text;
                    Program.optionsInUse.tbxExcludeFlags.Text = ""; }
                }
            }

            return true;
        }

        /// <summary>
        /// Applies up to two filters in turn to Program.gValues, each building a new DataStore. The
        /// first keeps points whose user flags share text with the flag field; the second keeps
        /// points above a limit. If a limit cannot be found, the method reports it and returns
        /// before replacing gValues. The flag filter's result then stands, but no limit filtering
        /// is applied.
        /// </summary>
        private void restrictDataIfApplicable()
        {

            double limit = Double.NaN;;
            if (this.tbxFlags.Text != "")
            {
                DataStore ds = new DataStore();
                foreach (DataPoint dp in Program.gValues)
                {
                    // Both strings reach Util.commonSubstring lowercased, so the match ignores
                    // case. Points with no user flags are always dropped.
                    if (dp.userFlags != "" && Util.commonSubstring(this.tbxFlags.Text.ToLower(), dp.userFlags.ToLower()) != "")
                    {
                        //found
                        ds.Add(dp);
                    }
                }
                Program.gValues = ds;
            } //end if testing flags
            if (cbxFixedLimit.Checked)
            {
                DataStore ds = new DataStore();
                foreach (DataPoint dp in Program.gValues)
                {
                    // Fixed uses the one typed value for every point. Otherwise the limit is
                    // looked up per point in the constituent table, which means one database round
                    // trip per point.
                    if (strLimitType == "Fixed")
                    {
                        limit = globalLimit;
                    } //take as given
                    else
                    {
                        // The constituent name is the MP name with its first word and its last
                        // word removed; for example, "W1 Total Lead (mg/l)" gives "Total Lead".
                        string mp = dp.MP.strNameNoGradient;
                        string strTmp1 = mp.Substring(mp.IndexOf(' ') + 1);
                        string constitNm = strTmp1.Substring(0, strTmp1.LastIndexOf(' '));
                        try
                        {
                            using (OleDbConnection connection = new OleDbConnection(Program.dbConnectString)) //advanced search for limit
                            {
                                connection.Open();
                                OleDbCommand cmd = connection.CreateCommand();

                                // strLimitType supplies the column, and the name is sent as a
                                // parameter. OleDb binds ? placeholders by position, so the
                                // "@name" label plays no part in matching.
                                cmd.CommandText = "SELECT " + strLimitType + " FROM constituent WHERE name = ?";
                                cmd.Parameters.AddWithValue("@name", constitNm);
                                object result = cmd.ExecuteScalar();
                                // A null value or -999 falls back to a lookup by cas, reusing the
                                // same parameter value, the constituent name. If no row exists at
                                // all, ExecuteScalar returns null, the unboxing cast throws, and
                                // the catch below reports the missing limit.
                                if (result is System.DBNull || ((double)result) == -999)
                                {
                                    cmd.CommandText = "SELECT " + strLimitType + " FROM constituent WHERE cas = ?";
                                    result = cmd.ExecuteScalar();
                                    if (result is System.DBNull) limit = -999;
                                    else limit = (double)result;
                                }
                                else
                                {
                                    limit = (double)result;
                                }
                                // -999 marks "no limit", whether it came from the database or from
                                // the DBNull fallback.
                                if (limit == -999)
                                {
                                    Util.error("No limit value for " + constitNm + ".");
                                    return;
                                }
                            } //end using

                        }
                        catch (Exception)
                        {
                            Util.error("No limit value for " + constitNm + ".");
                            return;

                        }

                    }//end else strlimittype

                    // Only values strictly above the limit are kept; with a limit of 15, a value
                    // of 15 is dropped and 15.1 is kept.
                    if (dp.ToDouble() > limit)
                    {
                        ds.Add(dp);
                    }

                }//end foreach DataPoint in gValues
                Program.gValues = ds;
            }

        }
        /// <summary>
        /// In Single Sampling Event mode, rearranges the data so rows are constituents. It first
        /// requires each MPIndex to have at most one point, and then records each distinct
        /// constituent suffix in alstConstituents. After that it cuts the names in the current
        /// monitoring-point table down to the well, and gives points with matching
        /// strNameNoGradient a shared MPIndex. The pairwise loops grow with the square of the
        /// number of points.
        /// </summary>
        private void combineDataIfApplicable()
        {
            //Combining data (one DataPoint from each mp for each row)
            if (this.cbxCombineAsSingleEvent.Checked)
            {
                Cursor.Current = Cursors.WaitCursor;
              
                foreach (DataPoint dp in Program.gValues) //see if you can do that
                {
                    foreach (DataPoint dpp in Program.gValues)
                    {
                        // Two different points sharing an MPIndex means one well and constituent
                        // has several values. Unchecking the box fires its CheckedChanged handler,
                        // which nulls dsBig, so the next build runs without combining; this run
                        // continues with the data uncombined.
                        if (dpp != dp && dpp.MPIndex == dp.MPIndex)
                        {
                            Util.error("Multiple values for " + dp.MP.strName + ".  Single Sampling Event checkbox will be unchecked.");
                            this.cbxCombineAsSingleEvent.Checked = false;
                            return;
                        }
                    }
                }
                // With no points there is nothing to group. An empty list keeps the later Count
                // and GetRange calls on alstConstituents valid.
                if (Program.gValues.Count == 0)
                {
                    alstConstituents = new ArrayList();
                    return;
                }
                DateTime dateSam = Program.gValues[0].date;
           

                alstConstituents = new ArrayList();
                foreach (DataPoint dp in Program.gValues) //see if you can do that
                {
             
                    // dateOffset is the row of this point's constituent: a new constituent takes
                    // the next index and a known one the index of its entry. For example, points
                    // for " Lead", then " Zinc", then " Lead" get 0, 1 and 0.
                    dp.dateOffset = alstConstituents.Count; //pull back to first for each constituent
                    bool bFound = false;
                    for (int i = 0; i < alstConstituents.Count; i++)
                    {
                        if (dp.MP.strName.EndsWith((string)alstConstituents[i]))
                        {
                            dp.dateOffset = i;
                            bFound = true;
                        }
                    }
                    if (!bFound)
                    {
                        // The stored label keeps everything from the first space on, leading space
                        // included; for example, "W1 Lead (mg/l)" adds " Lead (mg/l)". Later
                        // points are matched to it by suffix.
                        alstConstituents.Add(dp.MP.strName.Substring(dp.MP.strName.IndexOf(' ')));
                    }
                }
                // Renames each monitoring point in the current table to the part before its first
                // space, so "W1 Lead" becomes "W1".
                foreach (MonitoringPoint mp in MonitoringPoint.ampMPs)//monitoring points are now just constituents
                {
                    mp.strName = mp.strName.Substring(0, mp.strName.IndexOf(' '));
                }
                //groupby constit
                for (int i = 0; i < Program.gValues.Count; i++)
                {
                    for (int j = 0; j < i; j++)
                    {
                        // Each point takes the MPIndex of an earlier point with the same
                        // strNameNoGradient. Because earlier points were already reassigned, all
                        // points with equal names end up sharing the first one's index, and so one
                        // column.
                        if (Program.gValues[i].MP.strNameNoGradient == Program.gValues[j].MP.strNameNoGradient)
                        {
                            Program.gValues[i].MPIndex = Program.gValues[j].MPIndex;
                        }
                    }
                }
                // Only the default title changes, to "Data" followed by the first point's short
                // date; a title the user typed is kept.
                if (this.tbxTitle.Text == "Data")
                {
                    this.tbxTitle.Text = "Data " + dateSam.ToShortDateString();
                }
                    
                
            }
        }
        /// <summary>
        /// Resets the page cursor before building the data, so a new preview starts at page 1, row
        /// 0 and column 0. It then opens a preview whose PrintPage event calls
        /// printDataEventHandler once per page.
        /// </summary>
        private void btnPreview_Click(object sender, System.EventArgs e)
        {
            Log.log("Preview button clicked");
            if (!this.validate())
            {
                Log.log("Unable to validate");
                return;
            }


            this.iPageNo = this.iRowNo = this.iDataColumn = 0;
            setupValues();
            PrintPreviewDialog1 = Util.getCoolPrintPreviewDialog("Belrilin Print Preview", new PrintPageEventHandler(
                this.printDataEventHandler), false, false, false, false);
            // The document's orientation must agree with rbtnLandscape, because
            // printDataEventHandler picks its page size from the same radio button.
            this.PrintPreviewDialog1.Document.DefaultPageSettings.Landscape = this.rbtnLandscape.Checked;
            this.PrintPreviewDialog1.ShowDialog();


        }


        /// <summary>
        /// Handles PrintDocument's PrintPage event.
        /// </summary>
        public void printDataEventHandler(object obj, PrintPageEventArgs ev)
        {
            // Draws one page and moves the cursor on. The page shows rows from iRowNo and columns
            // from iDataColumn, each capped by the per-page counts. When all rows fit with space
            // left over, further column blocks are stacked lower on the same page. Pages go
            // through every row slice of one column block before moving to the next block; after
            // the last one, HasMorePages is cleared and the cursor reset.
            Log.log("entering printdataeventhandler");

            // Printing uses the table with "well constituent" names, including its trailing null
            // slots.
            MonitoringPoint.ampMPs = tmpMPsForOtherThanFlatFileExport;
            Cursor.Current = Cursors.WaitCursor;
                // Portrait shrinks the chosen font to 80%, so the default Arial 7 prints at 5.6.
                Font f = new Font(font.Name, font.Size * ((this.rbtnPortrait.Checked) ? 0.8f : 1.0f), font.Style);

                float PgWidth = 0.0f;    // pgWidth
                float PgHeight = 0.0f;   // pgHeight

                // Layout starts from the DATA_PAGE values in the INI settings, and the margin
                // percent is added on top of them below.
                float LEFT_MARGIN = Program.getFloatFromINI("DATA_PAGE", "LEFT_MARGIN", 0.0f);
                float TOP_MARGIN = Program.getFloatFromINI("DATA_PAGE", "TOP_MARGIN", 0.0f);

                float YPosTopData = Program.getFloatFromINI("DATA_PAGE", "TOP_MARGIN_BODY", 70.0f);
                float XPosLeftData = Program.getFloatFromINI("DATA_PAGE", "LEFT_MARGIN_BODY", 70.0f);

                float angleDeg = 0; //storing angle for data MP headers
                int intRowsPerPage, intColumnsPerPage;
                //stuff to print
                intRowsPerPage = Util.safeIntParse(this.mtbxRowsPerPage.Text, "rows per page", 50);
                intColumnsPerPage = Util.safeIntParse(this.mtbxColumnsPerPage.Text, "columns per page", 10);
                Graphics g = ev.Graphics;
                g.FillRectangle(new SolidBrush(Color.White), g.VisibleClipBounds);

                // Fixed page sizes in drawing units, with width and height swapped between the two
                // orientations.
                if (this.rbtnLandscape.Checked)
                {
                    PgWidth = 1094.0f;
                    PgHeight = 848.0f;
                }
                else
                {
                    PgWidth = 848.0f;
                    PgHeight = 1088.0f;
                }
                // The entered percent is split between opposite sides; for example, 4 becomes 2
                // per side, which on a portrait width of 848 is 16.96 on the left and on the
                // right. A halved value outside 0 to 25, that is an entry above 50, falls back to
                // 2 per side after a warning.
                float marginPercent = Util.safeFloatParse(this.mtbxMarginPercent.Text.Replace("%", ""), "margin percent", 2.0f) / 2;
                if (marginPercent > 25 || marginPercent < 0)
                {
                    Util.request("Margin percentage must be between 0 and 50.");
                    marginPercent = 2.0f;
                }
                float marginX = marginPercent * PgWidth / 100;
                float marginY = marginPercent * PgHeight / 100;

                LEFT_MARGIN += marginX;
                XPosLeftData += marginX;
                TOP_MARGIN += marginY;
                YPosTopData += marginY;
                PgWidth -= marginX * 2;
                PgHeight -= marginY * 2;
                // One extra column's width is left for the date labels. With the portrait numbers
                // above and 10 columns, PgWidth is 814.08 and columnWidth is (814.08 − 33.92) / 11
                // = 70.92.
                float columnWidth = (PgWidth - marginX * 2) / (intColumnsPerPage + 1);
                // Everything drawn after this is clipped to the area inside the margins.
                g.Clip = new Region(new RectangleF(LEFT_MARGIN, TOP_MARGIN, PgWidth, PgHeight));

                //draft if necessary
                if (Program.strDraft != null && Program.strDraft != "")
                {
                    // The watermark is roughly centred by allowing 12 units per character on each
                    // side of the page's horizontal midpoint.
                    g.DrawString(Program.strDraft, new Font(FontFamily.GenericSerif, 40, FontStyle.Bold | FontStyle.Italic), Brushes.Gray, new Point((int)(g.VisibleClipBounds.Width * .5 - Program.strDraft.Length * 12), (int)(g.VisibleClipBounds.Height * .5)));
                }


                // Fewer than 10 columns shift the data right by 3 units per missing column; 6
                // columns add 12.
                if (intColumnsPerPage < 10)
                {
                    XPosLeftData += 3 * (10 - intColumnsPerPage); //printing out to the same max page settings
                }

                // The page number is drawn from the second page on, near the right edge at the top
                // margin.
                this.iPageNo += 1;
                if (this.iPageNo > 1)
                {
                    g.DrawString("Page " + this.iPageNo, f, Brushes.Black, new PointF(PgWidth - 50, TOP_MARGIN));
                }

                float maxOffsetWidth = 0;
                // The widest monitoring-point name decides whether headers are slanted. The loop
                // stops at the first empty slot in the table.
                foreach (MonitoringPoint mp in MonitoringPoint.ampMPs)
                {
                    if (mp == null)
                        break;
                    if (g.MeasureString(mp.strName, f).Width > maxOffsetWidth)
                        maxOffsetWidth = g.MeasureString(mp.strName, f).Width;
                }
                //take that first column's width away from all the rest since it'll be sideways anyhow
                float mpDiff = 1.0f;
                // Names at least one column wide are drawn slanted. With columnWidth 70.92 the
                // angle is 800 / 70.92 ≈ 11.28 degrees. A name 150 wide then lowers the data top
                // by sin(11.28°)·150 ≈ 29.3, and mpDiff = cos(11.28°)·150 / 814.08 ≈ 0.181 takes
                // about 12.8 off both PgWidth and columnWidth, leaving columnWidth ≈ 58.1.
                if (maxOffsetWidth >= columnWidth)
                {
                    angleDeg = 800 / columnWidth;
                    YPosTopData = YPosTopData + (float)Math.Sin((angleDeg / 180) * Math.PI) * (maxOffsetWidth);
                    mpDiff = (float)Math.Cos((angleDeg / 180) * Math.PI) * (maxOffsetWidth) / (PgWidth);
                    PgWidth -= (mpDiff) * columnWidth;
                    columnWidth -= (mpDiff) * columnWidth;
                 
                }

                // Rows share the height left below the header area equally, so fewer rows per page
                // give taller rows.
                float rowHeight = (PgHeight - YPosTopData) / intRowsPerPage;


                if (Program.optionsInUse.cbxBorderAroundDataPage.Checked)
                g.DrawRectangle(new Pen(Color.Black), new Rectangle((int)Math.Ceiling(LEFT_MARGIN), (int)Math.Ceiling(TOP_MARGIN), (int)Math.Floor(PgWidth), (int)Math.Floor(PgHeight)));


                // The title and the information line sit in the band above this rule, 50 units
                // below the top margin.
                float truePageHeaderHeight = TOP_MARGIN + 50;
                g.DrawLine(new Pen(Color.Black, 0.5f), LEFT_MARGIN, truePageHeaderHeight, LEFT_MARGIN + PgWidth, truePageHeaderHeight); //horiz line for header
                StringFormat strFormat = new StringFormat();

                strFormat.Alignment = StringAlignment.Center;

                Font f2;
                // If the title font cannot be built from the chosen family, Times New Roman at the
                // same size is used instead.
                try
                {
                    f2 = new Font(font.FontFamily, Program.getFloatFromINI("DATA_PAGE", "TITLE_FONT_SIZE", 14.0f) * Program.optionsInUse.fFontScale2, f.Style);
                }
                catch (Exception ex)
                {
                    Log.log("ERROR1 in DataPrint.printDataEventHandler(): " + ex.Message);
                    f2 = new Font("Times New Roman", Program.getFloatFromINI("DATA_PAGE", "TITLE_FONT_SIZE", 14.0f) * Program.optionsInUse.fFontScale2);
                }

                g.DrawString(this.tbxTitle.Text, (f2), System.Drawing.Brushes.Black, new Rectangle((int)LEFT_MARGIN, (int)TOP_MARGIN + 2, (int)PgWidth, 80), strFormat);


                // The client part appears only when a client name is set; the date and time are
                // taken when the page is drawn.
                g.DrawString(Program.strFName + (Program.strCName == "" ? "" : "     Client: " + Program.strCName) + "     Data: " + Program.currentDataFileTruncated + "     Printed " + DateTime.Now.ToShortDateString() + ", " + DateTime.Now.ToShortTimeString(),
                    f, System.Drawing.Brushes.Black, new Rectangle((int)LEFT_MARGIN, 30 + (int)TOP_MARGIN, (int)PgWidth, 40), strFormat);


                ArrayList alstDates = Program.gValues.selectedDates();
              
                alstDates.Sort();
                int j;
                int intDataRowCount = alstDates.Count;

                // This page's slice of the sorted dates. For example, 120 dates at 50 rows per
                // page give slices 0–49, 50–99 and 100–119 on successive pages.
                alstDates = alstDates.GetRange(iRowNo, Math.Min(intRowsPerPage, intDataRowCount - iRowNo));
                int longestConstitName = 0;
                
                // In Single Sampling Event mode the same slice bounds pick constituent labels
                // instead of dates, and the longest label widens the label column below.
                if (this.cbxCombineAsSingleEvent.Checked)
                {
                    //first determine longest constituent alststring
                    foreach(string s in alstConstituents)
                    {
                        if(s.Length > longestConstitName)
                        {
                            longestConstitName = s.Length;
                        }
                    }
                    //employ guiding alstDates array, but here are the strings to use instead of dates
                    ArrayList alstConstitsForRow = alstConstituents.GetRange(iRowNo, Math.Min(intRowsPerPage, alstConstituents.Count - iRowNo));
                    for (j = 0; j < alstConstitsForRow.Count; j++)
                        {
                            g.DrawString((string)alstConstitsForRow[j], f, System.Drawing.Brushes.Black, new PointF(LEFT_MARGIN, j * rowHeight + YPosTopData + rowHeight));
                        }
                }
                else //not combinebyconstit
                { 
                for (j = 0; j < alstDates.Count; j++)
                {
                    // Year 9999 marks an extra row: its day of year minus one indexes
                    // Program.alstExtraRows, so 9999-01-03 prints entry 2 in bold. An index past
                    // the end of the list draws nothing.
                    if (((DateTime)alstDates[j]).Year == 9999)
                    {
                        if (Program.alstExtraRows != null && Program.alstExtraRows.Count > ((DateTime)alstDates[j]).DayOfYear - 1)
                        {
                            g.DrawString((string)Program.alstExtraRows[((DateTime)alstDates[j]).DayOfYear - 1], new Font(f, FontStyle.Bold), Brushes.Black, new PointF(LEFT_MARGIN, j * rowHeight + YPosTopData + rowHeight));
                        }
                    }
                    else
                    {
                        g.DrawString(((DateTime)alstDates[j]).ToShortDateString(), f, System.Drawing.Brushes.Black, new PointF(LEFT_MARGIN, j * rowHeight + YPosTopData + rowHeight));
                    }
                }
                }

                ArrayList alstMPKeys = Program.gValues.selectedMPIndices();

                int intDataColumnCount = alstMPKeys.Count;

                // Columns are sliced the same way as rows, starting from iDataColumn.
                alstMPKeys = alstMPKeys.GetRange(iDataColumn, Math.Min(intColumnsPerPage, intDataColumnCount - iDataColumn));

                string strOldConstituentName = "";
                string nextWell = "";
               
              
                bool bTitleChanged = false;
                // The label column widens by about half the font size per character of the longest
                // constituent label, and that width is taken from the data columns. A 20-character
                // label at size 5.6 moves the data right by 56 and narrows each of 10 columns by
                // 5.6.
                XPosLeftData += f.Size * longestConstitName / 2; //adjust to indent things if a long "0.00027 CONTAINED as..." alststring is present
                columnWidth -= f.Size * longestConstitName / 2 / (intColumnsPerPage); //need allow room for this adjustment

                
                // Each slanted header is drawn at the origin after translating to its column and
                // rotating. The rotation and translation are undone in reverse order, so the next
                // column starts from untransformed graphics.
                if (angleDeg > 0) //rotated column headers
                {
                    for (j = 0; j < alstMPKeys.Count; j++)
                    {

                        g.TranslateTransform(j * columnWidth + XPosLeftData, YPosTopData);
                        g.RotateTransform(-1F * angleDeg);

                        String tmp1ConstituentName = "";
                        nextWell = MonitoringPoint.MPNameFromIndexNoGradient((int)alstMPKeys[j]);
                        String[] arrParse1 = nextWell.Split(new char[] {' '});
                        String[] arrParse2 = strOldConstituentName.Split(new char[] { ' ' });
                        bTitleChanged = false;
                        // A header repeats only what changed since the last printed header: the
                        // first word when it differs, and the rest when that differs. "W1 Lead"
                        // followed by "W2 Lead" prints "W1 Lead" and then "W2". Always Repeat
                        // Headers, a flag filter or a limit filter print both parts every time.
                        if (this.cbxAlwaysRepeatHeaders.Checked ||
                            this.tbxFlags.Text != "" || this.cbxFixedLimit.Checked ||
                            arrParse1[0] != arrParse2[0])
                        {
                            tmp1ConstituentName += arrParse1[0];
                            bTitleChanged = true;
                        }
                        String strName3 = "";
                        for (int q = 1; q < arrParse1.Length; q++)
                        {
                            strName3 += arrParse1[q] + " ";
                        }
                        String strName4 = "";
                        for (int q = 1; q < arrParse2.Length; q++)
                        {
                            strName4 += arrParse2[q] + " ";
                        }
                        if (this.cbxAlwaysRepeatHeaders.Checked ||
                            this.tbxFlags.Text != "" || this.cbxFixedLimit.Checked ||
                            strName3 != strName4)
                        {
                            if (!this.cbxCombineAsSingleEvent.Checked) //we're combining by constit don't wanna rep headers too
                            {
                                tmp1ConstituentName += " " + strName3;
                                bTitleChanged = true;
                            }
                        }
                        // The comparison base moves on only when something was printed.
                        if (bTitleChanged)
                            strOldConstituentName = nextWell;

                        g.DrawString(Util.shorten(tmp1ConstituentName, 50), f, System.Drawing.Brushes.Black, new PointF(0, 0));


                        g.RotateTransform(angleDeg);
                        g.TranslateTransform(-1F * (j * columnWidth + XPosLeftData), -1F * YPosTopData);

                    }
                }
                else //rotate 0 deg
                {
                    for (j = 0; j < alstMPKeys.Count; j++)
                    {
                        // Upright headers show each full name through Util.shorten with 50, and no
                        // repetition check applies.
                        g.DrawString(Util.shorten(MonitoringPoint.MPNameFromIndexNoGradient((int)alstMPKeys[j]), 50), f, System.Drawing.Brushes.Black, new PointF(j * columnWidth + XPosLeftData, YPosTopData));

                    }

                }


                //data
                for (int i = 0; i < Program.gValues.Count; i++)
                {
                    DataPoint dp = Program.gValues[i];
                    bool bFoundMP = false;
                    bool bFoundDate = false;

                    int l;

                    // Linear lookups place each point at column l within this page's key slice and
                    // row k within its date slice. Points outside either slice are skipped, so
                    // every page scans all of gValues.
                    for (l = 0; l < alstMPKeys.Count; l++)
                    {
                        if (dp.MPIndex == (int)alstMPKeys[l])
                        {
                            bFoundMP = true;
                            break;
                        }
                    }
                    int k;
                    for (k = 0; k < alstDates.Count; k++)
                    {
                        if (dp.date == (DateTime)alstDates[k])
                        {
                            bFoundDate = true;
                            break;
                        }
                    }
                    
                    //DON'T PRINT OUTLIERS
                    if (bFoundMP && bFoundDate) //got data, print it
                    {
                         // A point is skipped only when it is inactive, the Options
                         // outlier-combine box is checked, and Program.header contains both
                         // "Outlier" and "Pooled". In every other case dp.ToString() is drawn.
                         if (dp.active || (!Program.optionsInUse.ot_cbxOutliersCombineBackgroundWells.Checked || !Program.header.Contains("Outlier") ||
                            !Program.header.Contains("Pooled")))
                            
                            { 
                                g.DrawString(dp.ToString(), f, System.Drawing.Brushes.Black, new PointF(l * columnWidth + XPosLeftData, k * rowHeight + YPosTopData + rowHeight));
                            }
                    }

                }

                // Further column blocks are stacked on this page only when rows per page is
                // greater than the total number of dates.
                if (intRowsPerPage > intDataRowCount)
                    //can just overprint otehrwise
                {
                    // Where the next block would start, measured from the header rule. It is
                    // computed once, while the available height PgHeight − YPosTopData shrinks as
                    // each block moves YPosTopData down.
                    float yPosNextRowStart = YPosTopData + rowHeight * (alstDates.Count + 2) + (float)Math.Sin((angleDeg / 180) * Math.PI) * (maxOffsetWidth) - truePageHeaderHeight;


                    // Each block moves down by its row count plus two rows, 20 more units, and the
                    // rise of slanted headers; 8 dates at rowHeight 15 with upright headers move
                    // 170.
                    TOP_MARGIN += rowHeight * (alstDates.Count + 2) + 20 + (float)Math.Sin((angleDeg / 180) * Math.PI) * (maxOffsetWidth);
                    YPosTopData += rowHeight * (alstDates.Count + 2) + 20 + (float)Math.Sin((angleDeg / 180) * Math.PI) * (maxOffsetWidth);
                    // A block is added while this is the last row slice, the next start fits in
                    // the remaining height, and columns remain beyond the current block.
                    while (iRowNo + intRowsPerPage >= intDataRowCount &&
                            yPosNextRowStart < PgHeight - YPosTopData && this.iDataColumn + intColumnsPerPage < intDataColumnCount)
                    //next line can go on this page, but more columns (will have to print in new section of page below)
                    {
                        Log.log("printing another section on this page");

                        // iDataColumn advances here for each stacked block; the step at the end of
                        // the method then moves past the last block drawn.
                        this.iDataColumn += intColumnsPerPage;
                        g.DrawLine(new Pen(Color.Black, 0.5f), LEFT_MARGIN, TOP_MARGIN + 55, LEFT_MARGIN + PgWidth, TOP_MARGIN + 55); //horiz line for header

                        //Date
                        alstDates = Program.gValues.selectedDates();
                        // Dates and keys are fetched and sliced again exactly as for the first
                        // block. iRowNo is unchanged, so the rows are the same.
                        alstDates.Sort();
                        intDataRowCount = alstDates.Count;
                        alstDates = alstDates.GetRange(iRowNo, Math.Min(intRowsPerPage, intDataRowCount - iRowNo));

                        if (this.cbxCombineAsSingleEvent.Checked)
                        {
                            //employ guiding alstDates array, but here are the strings to use instead of dates
                            ArrayList alstConstitsForRow = alstConstituents.GetRange(iRowNo, Math.Min(intRowsPerPage, alstConstituents.Count - iRowNo));
                            for (j = 0; j < alstConstitsForRow.Count; j++)
                            {
                                g.DrawString((string)alstConstitsForRow[j], f, System.Drawing.Brushes.Black, new PointF(LEFT_MARGIN, j * rowHeight + YPosTopData + rowHeight));
                            }
                        }
                        else //not combinebyconstit
                        {           
                        for (j = 0; j < alstDates.Count; j++)
                        {
                            if (((DateTime)alstDates[j]).Year == 9999)
                            {
                                if (Program.alstExtraRows != null && Program.alstExtraRows.Count > ((DateTime)alstDates[j]).DayOfYear - 1)
                                {
                                    g.DrawString((string)Program.alstExtraRows[((DateTime)alstDates[j]).DayOfYear - 1], new Font(f, FontStyle.Bold), Brushes.Black, new PointF(LEFT_MARGIN, j * rowHeight + YPosTopData + rowHeight));
                                }
                            }
                            else
                            {
                                g.DrawString(((DateTime)alstDates[j]).ToShortDateString(), f, System.Drawing.Brushes.Black, new PointF(LEFT_MARGIN, j * rowHeight + YPosTopData + rowHeight));
                            }
                        }
                        }

                        //MPs
                        alstMPKeys = Program.gValues.selectedMPIndices();
                        intDataColumnCount = alstMPKeys.Count;
                        alstMPKeys = alstMPKeys.GetRange(iDataColumn, Math.Min(intColumnsPerPage, intDataColumnCount - iDataColumn));

                        if (angleDeg > 0)
                        {
                            for (j = 0; j < alstMPKeys.Count; j++)
                            {
                                g.TranslateTransform(j * columnWidth + XPosLeftData, YPosTopData);
                                g.RotateTransform(-1F * angleDeg);

                                String tmp1ConstituentName = "";
                                nextWell = MonitoringPoint.MPNameFromIndexNoGradient((int)alstMPKeys[j]);
                                String[] arrParse1 = nextWell.Split(new char[] {' '});
                                String[] arrParse2 = strOldConstituentName.Split(new char[] { ' ' });

                                bTitleChanged = false;
                                // Slanted headers in stacked blocks compare word by word with the
                                // previous header and print each word that is new at its position;
                                // "W2 Lead" after "W1 Lead" prints "W2 ". Unlike the first block,
                                // a limit filter or Single Sampling Event mode does not change
                                // this, and the previous header carries over from the block above.
                                for (int q = 0; q < arrParse1.Length; q++)
                                {
                                    if (this.cbxAlwaysRepeatHeaders.Checked ||
                                            this.tbxFlags.Text != "" || q >= arrParse2.Length || arrParse1[q] != arrParse2[q])
                                    {
                                        tmp1ConstituentName +=  arrParse1[q] + " ";
                                        bTitleChanged = true;
                                    }
                                }
                                if (bTitleChanged)
                                    strOldConstituentName = nextWell;


                                g.DrawString(Util.shorten(tmp1ConstituentName, 50), f, System.Drawing.Brushes.Black, new PointF(0, 0));



                                g.RotateTransform(angleDeg);
                                g.TranslateTransform(-1F * (j * columnWidth + XPosLeftData), -1F * YPosTopData);

                            }
                        }

                        else //rotate 0 deg
                        {
                            for (j = 0; j < alstMPKeys.Count; j++)
                            {
                                g.DrawString(Util.shorten(MonitoringPoint.MPNameFromIndexNoGradient((int)alstMPKeys[j]), 50), f, System.Drawing.Brushes.Black, new PointF(j * columnWidth + XPosLeftData, YPosTopData));

                            }
                        }
                        //data
                        for (int i = 0; i < Program.gValues.Count; i++)
                        {
                            DataPoint dp = Program.gValues[i];
                            bool bFoundMP = false;
                            bool bFoundDate = false;

                            int l;
                            for (l = 0; l < alstMPKeys.Count; l++)
                            {
                                if (dp.MPIndex == (int)alstMPKeys[l])
                                {
                                    bFoundMP = true;
                                    break;
                                }
                            }
                            int k;
                            for (k = 0; k < alstDates.Count; k++)
                            {
                                if (dp.date == (DateTime)alstDates[k])
                                {
                                    bFoundDate = true;
                                    break;
                                }
                            }

                            //don't print outliers
                            if (bFoundMP && bFoundDate) //got data, print it
                            {
                                if (dp.active || (!Program.optionsInUse.ot_cbxOutliersCombineBackgroundWells.Checked || !Program.header.Contains("Outlier") ||
                            !Program.header.Contains("Pooled")))
                                { //got data, print it
                                    g.DrawString(dp.ToString(), f, System.Drawing.Brushes.Black, new PointF(l * columnWidth + XPosLeftData, k * rowHeight + YPosTopData + rowHeight));
                                }
                            }

                        }
                        TOP_MARGIN += rowHeight * (alstDates.Count + 2) + 20 + (float)Math.Sin((angleDeg / 180) * Math.PI) * (maxOffsetWidth);
                        YPosTopData += rowHeight * (alstDates.Count + 2) + 20 + (float)Math.Sin((angleDeg / 180) * Math.PI) * (maxOffsetWidth);
                    }
                }
                // The row cursor always advances by a full page, even when fewer rows were drawn;
                // the checks below carry it over into the next column block.
                this.iRowNo += intRowsPerPage;
                // More pages are assumed until both cursors have passed the end.
                ev.HasMorePages = true;
                Cursor.Current = Cursors.WaitCursor;

                if (this.iRowNo >= intDataRowCount)
                {

                    this.iDataColumn += intColumnsPerPage;
                    // After the last column block the cursor is zeroed, so printing from the
                    // preview starts again at page 1.
                    if (this.iDataColumn >= intDataColumnCount)
                    {
                        Log.log("setting hasmorepages to false");
                        ev.HasMorePages = false;
                        this.iPageNo = this.iRowNo = this.iDataColumn = 0;
                        Cursor.Current = Cursors.Default;
                        
                    }
                    else
                    {
                        // Back to the first date row for the next column block. For example, 120
                        // dates and 25 columns at 50 by 10 print pages 1–3 for columns 0–9, pages
                        // 4–6 for columns 10–19, and pages 7–9 for columns 20–24.
                        this.iRowNo = 0;
                    }
                }
        
           
            Log.log("end printdataeventhandler");
        }

        /// <summary>
        /// Changing orientation loads preset page counts, 50 rows by 13 columns in landscape and 68
        /// by 10 in portrait. Selecting Portrait unchecks Landscape, which fires this handler too.
        /// </summary>
        private void rbtnLandscape_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.rbtnLandscape.Checked)
            {
                this.mtbxRowsPerPage.Text = "50";
                this.mtbxColumnsPerPage.Text = "13";
            }
            else
            {
                this.mtbxRowsPerPage.Text = "68";
                this.mtbxColumnsPerPage.Text = "10";
            }
        }

        /// <summary>
        /// Pressing F1 on this form opens its help page.
        /// </summary>
        private void DataPrint_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            Program.ShowHelp("PrintData.htm");
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Both grouping radio buttons share this handler. Nulling dsBig makes the next setupValues
        /// rebuild the data from the view, because sorting only happens during a rebuild.
        /// </summary>
        private void rbtnSortBy_CheckedChanged(object sender, EventArgs e)
        {
            //clear the database to force requery
            dsBig = null;
        }

        /// <summary>
        /// Closing calls MonitoringPoint.setupMPArray(false) in place of the tables this form
        /// installed, and gives the view back enabled with its saved settings.
        /// </summary>
        private void DataPrint_FormClosing(object sender, FormClosingEventArgs e)
        {
            Log.log("leaving print data window");
            MonitoringPoint.setupMPArray(false);
            Program.vwCurrentView.Enabled = true;
            Program.vwCurrentView.restoreTempView(); //restore previous settings

        }

        /// <summary>
        /// Every change clears the cache, because restrictDataIfApplicable only runs during a
        /// rebuild. Checking the box asks which limit to use. Cancelling unchecks it, which
        /// re-enters this handler with Checked false and only nulls dsBig.
        /// </summary>
        private void cbxFixedLimit_CheckedChanged(object sender, EventArgs e)
        {
            //force refresh after param. change
            dsBig = null;
            if (cbxFixedLimit.Checked)
            {
                string strInput = Util.request("This feature restricts data to values exceeding either the Addl. Limit field or the Upper CL field for the consituent (see File->Data File Operations->Edit).  Or you can enter a fixed value here, which will apply to all constituents.", 
                    MessageBoxIcon.Question, new string[] { "Adl. Limit", "Upper CL", "Fixed", "Cancel" });
                if (strInput == "" || strInput == "Cancel")
                {
                    this.strLimitType = "";
                    cbxFixedLimit.Checked = false;
                    return;
                }
                if (strInput == "Fixed")
                {
                    // The previous fixed value is offered as the default. Double.TryParse stores 0
                    // for text that is not a number, so such an entry keeps only values above 0.
                    strInput = Util.ask("Enter the fixed limit for all selected constituents:", (double.IsNaN(this.globalLimit) ? "" : this.globalLimit.ToString()), true); //Account for numerics
                    if (strInput == "" || strInput == "Cancel")
                    {
                        cbxFixedLimit.Checked = false;
                        return;
                    }
                    Double.TryParse(strInput, out this.globalLimit);
                    this.strLimitType = "Fixed";
                    return;
                }
                if (strInput == "Adl. Limit")
                {
                    // Each answer maps to the constituent-table column that
                    // restrictDataIfApplicable reads.
                    this.strLimitType = "additionalLimit";
                    return;
                }
                if (strInput == "Upper CL")
                {
                    this.strLimitType = "complianceLimit";
                    return;
                }
                Util.request("syntax error");

            }

        }

        /// <summary>
        /// Runs the same validate-then-build sequence as the preview, without resetting the page
        /// cursor, which the CSV export does not use.
        /// </summary>
        private void btnSaveAsCSV_Click(object sender, EventArgs e)
        {
            Log.log("Save as CSV button clicked");
            if (!this.validate())
            {
                Log.log("Unable to validate");
                return;
            }
            setupValues();
            if (saveToCSV())
            {
                Util.request("Done.");
                
            }
        }

        /// <summary>
        /// Combining runs only during a rebuild, so toggling it clears the cache.
        /// </summary>
        private void cbxCombineAsSingleEvent_CheckedChanged(object sender, EventArgs e)
        {
          dsBig = null;
        }

        /// <summary>
        /// This box only affects how headers are drawn, yet it still forces a rebuild on the next
        /// run.
        /// </summary>
        private void cbxAlwaysRepeatHeaders_CheckedChanged(object sender, EventArgs e)
        {
            dsBig = null;
        }

        /// <summary>
        /// Every keystroke in the flag box clears the cache; the filter is applied on the next
        /// rebuild.
        /// </summary>
        private void tbxFlags_TextChanged(object sender, EventArgs e)
        {
            dsBig = null;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns toolTip1.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The rows and columns boxes take up to three digits and the margin
        /// box two digits with a percent sign. The grouping radios, Single Sampling Event, Always
        /// Repeat Headers, the flags box and the limit box are wired to handlers that clear dsBig.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataPrint));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cbxAlwaysRepeatHeaders = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbxFlags = new System.Windows.Forms.TextBox();
            this.btnSaveAsCSV = new System.Windows.Forms.Button();
            this.cbxCombineAsSingleEvent = new System.Windows.Forms.CheckBox();
            this.rbtnPortrait = new System.Windows.Forms.RadioButton();
            this.rbtnLandscape = new System.Windows.Forms.RadioButton();
            this.btnFont = new System.Windows.Forms.Button();
            this.tbxTitle = new System.Windows.Forms.TextBox();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.mtbxRowsPerPage = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mtbxMarginPercent = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rbtnSortByWell = new System.Windows.Forms.RadioButton();
            this.rbtnSortByConstituent = new System.Windows.Forms.RadioButton();
            this.mtbxColumnsPerPage = new System.Windows.Forms.MaskedTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbxFixedLimit = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbxAlwaysRepeatHeaders
            // 
            this.cbxAlwaysRepeatHeaders.AutoSize = true;
            this.cbxAlwaysRepeatHeaders.Location = new System.Drawing.Point(222, 106);
            this.cbxAlwaysRepeatHeaders.Name = "cbxAlwaysRepeatHeaders";
            this.cbxAlwaysRepeatHeaders.Size = new System.Drawing.Size(140, 17);
            this.cbxAlwaysRepeatHeaders.TabIndex = 167;
            this.cbxAlwaysRepeatHeaders.Text = "Always Repeat Headers";
            this.toolTip1.SetToolTip(this.cbxAlwaysRepeatHeaders, "uncheck to omit repetitive headers");
            this.cbxAlwaysRepeatHeaders.UseVisualStyleBackColor = true;
            this.cbxAlwaysRepeatHeaders.CheckedChanged += new System.EventHandler(this.cbxAlwaysRepeatHeaders_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 178);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(109, 13);
            this.label4.TabIndex = 168;
            this.label4.Text = "(Optional) Data Flags:";
            this.toolTip1.SetToolTip(this.label4, "only values with flags in this list (case-insensitive) will be included");
            // 
            // tbxFlags
            // 
            this.tbxFlags.Location = new System.Drawing.Point(117, 175);
            this.tbxFlags.Name = "tbxFlags";
            this.tbxFlags.Size = new System.Drawing.Size(38, 20);
            this.tbxFlags.TabIndex = 170;
            this.toolTip1.SetToolTip(this.tbxFlags, "only values with flags in this list (case-insensitive) will be included");
            this.tbxFlags.TextChanged += new System.EventHandler(this.tbxFlags_TextChanged);
            // 
            // btnSaveAsCSV
            // 
            this.btnSaveAsCSV.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveAsCSV.Location = new System.Drawing.Point(158, 14);
            this.btnSaveAsCSV.Name = "btnSaveAsCSV";
            this.btnSaveAsCSV.Size = new System.Drawing.Size(196, 20);
            this.btnSaveAsCSV.TabIndex = 174;
            this.btnSaveAsCSV.Text = "Save to .CSV (for printing from Excel etc.)...";
            this.toolTip1.SetToolTip(this.btnSaveAsCSV, "ignores most format settings (flags, GWPS and Group By options apply)");
            this.btnSaveAsCSV.UseVisualStyleBackColor = true;
            this.btnSaveAsCSV.Click += new System.EventHandler(this.btnSaveAsCSV_Click);
            // 
            // cbxCombineAsSingleEvent
            // 
            this.cbxCombineAsSingleEvent.AutoSize = true;
            this.cbxCombineAsSingleEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxCombineAsSingleEvent.Location = new System.Drawing.Point(6, 16);
            this.cbxCombineAsSingleEvent.Name = "cbxCombineAsSingleEvent";
            this.cbxCombineAsSingleEvent.Size = new System.Drawing.Size(116, 16);
            this.cbxCombineAsSingleEvent.TabIndex = 175;
            this.cbxCombineAsSingleEvent.Text = "Single Sampling Event";
            this.toolTip1.SetToolTip(this.cbxCombineAsSingleEvent, "saves space (requires that only one sampling event be selected in View)");
            this.cbxCombineAsSingleEvent.UseVisualStyleBackColor = true;
            this.cbxCombineAsSingleEvent.CheckedChanged += new System.EventHandler(this.cbxCombineAsSingleEvent_CheckedChanged);
            // 
            // rbtnPortrait
            // 
            this.rbtnPortrait.AutoSize = true;
            this.rbtnPortrait.Checked = true;
            this.rbtnPortrait.Location = new System.Drawing.Point(12, 21);
            this.rbtnPortrait.Name = "rbtnPortrait";
            this.rbtnPortrait.Size = new System.Drawing.Size(58, 17);
            this.rbtnPortrait.TabIndex = 54;
            this.rbtnPortrait.TabStop = true;
            this.rbtnPortrait.Text = "Portrait";
            this.rbtnPortrait.UseVisualStyleBackColor = true;
            // 
            // rbtnLandscape
            // 
            this.rbtnLandscape.AutoSize = true;
            this.rbtnLandscape.Location = new System.Drawing.Point(82, 21);
            this.rbtnLandscape.Name = "rbtnLandscape";
            this.rbtnLandscape.Size = new System.Drawing.Size(78, 17);
            this.rbtnLandscape.TabIndex = 55;
            this.rbtnLandscape.Text = "Landscape";
            this.rbtnLandscape.UseVisualStyleBackColor = true;
            this.rbtnLandscape.CheckedChanged += new System.EventHandler(this.rbtnLandscape_CheckedChanged);
            // 
            // btnFont
            // 
            this.btnFont.AutoSize = true;
            this.btnFont.Location = new System.Drawing.Point(12, 103);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(51, 23);
            this.btnFont.TabIndex = 56;
            this.btnFont.Text = "Font...";
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // tbxTitle
            // 
            this.tbxTitle.Location = new System.Drawing.Point(35, 145);
            this.tbxTitle.Name = "tbxTitle";
            this.tbxTitle.Size = new System.Drawing.Size(167, 20);
            this.tbxTitle.TabIndex = 64;
            this.tbxTitle.Text = "Data";
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(223, 205);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(91, 23);
            this.btnPreview.TabIndex = 1;
            this.btnPreview.Text = "Print Preview...";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(315, 205);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(52, 23);
            this.btnClose.TabIndex = 67;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 148);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 13);
            this.label7.TabIndex = 68;
            this.label7.Text = "Title:";
            // 
            // mtbxRowsPerPage
            // 
            this.mtbxRowsPerPage.Location = new System.Drawing.Point(95, 69);
            this.mtbxRowsPerPage.Mask = "000";
            this.mtbxRowsPerPage.Name = "mtbxRowsPerPage";
            this.mtbxRowsPerPage.PromptChar = ' ';
            this.mtbxRowsPerPage.Size = new System.Drawing.Size(30, 20);
            this.mtbxRowsPerPage.TabIndex = 58;
            this.mtbxRowsPerPage.Text = "50";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 57;
            this.label1.Text = "Rows Per Page:";
            // 
            // mtbxMarginPercent
            // 
            this.mtbxMarginPercent.Location = new System.Drawing.Point(147, 104);
            this.mtbxMarginPercent.Mask = "00%";
            this.mtbxMarginPercent.Name = "mtbxMarginPercent";
            this.mtbxMarginPercent.PromptChar = ' ';
            this.mtbxMarginPercent.Size = new System.Drawing.Size(30, 20);
            this.mtbxMarginPercent.TabIndex = 71;
            this.mtbxMarginPercent.Text = "4";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(98, 108);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 70;
            this.label2.Text = "Margins:";
            // 
            // rbtnSortByWell
            // 
            this.rbtnSortByWell.AutoSize = true;
            this.rbtnSortByWell.Location = new System.Drawing.Point(17, 21);
            this.rbtnSortByWell.Name = "rbtnSortByWell";
            this.rbtnSortByWell.Size = new System.Drawing.Size(46, 17);
            this.rbtnSortByWell.TabIndex = 73;
            this.rbtnSortByWell.Text = "Well";
            this.rbtnSortByWell.UseVisualStyleBackColor = true;
            this.rbtnSortByWell.CheckedChanged += new System.EventHandler(this.rbtnSortBy_CheckedChanged);
            // 
            // rbtnSortByConstituent
            // 
            this.rbtnSortByConstituent.AutoSize = true;
            this.rbtnSortByConstituent.Checked = true;
            this.rbtnSortByConstituent.Location = new System.Drawing.Point(78, 21);
            this.rbtnSortByConstituent.Name = "rbtnSortByConstituent";
            this.rbtnSortByConstituent.Size = new System.Drawing.Size(78, 17);
            this.rbtnSortByConstituent.TabIndex = 72;
            this.rbtnSortByConstituent.TabStop = true;
            this.rbtnSortByConstituent.Text = "Constituent";
            this.rbtnSortByConstituent.UseVisualStyleBackColor = true;
            this.rbtnSortByConstituent.CheckedChanged += new System.EventHandler(this.rbtnSortBy_CheckedChanged);
            // 
            // mtbxColumnsPerPage
            // 
            this.mtbxColumnsPerPage.Location = new System.Drawing.Point(282, 69);
            this.mtbxColumnsPerPage.Mask = "000";
            this.mtbxColumnsPerPage.Name = "mtbxColumnsPerPage";
            this.mtbxColumnsPerPage.PromptChar = ' ';
            this.mtbxColumnsPerPage.Size = new System.Drawing.Size(30, 20);
            this.mtbxColumnsPerPage.TabIndex = 76;
            this.mtbxColumnsPerPage.Text = "10";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(181, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 13);
            this.label3.TabIndex = 75;
            this.label3.Text = "Columns Per Page:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbtnSortByConstituent);
            this.groupBox1.Controls.Add(this.rbtnSortByWell);
            this.groupBox1.Location = new System.Drawing.Point(7, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(174, 51);
            this.groupBox1.TabIndex = 77;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Group By:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbtnPortrait);
            this.groupBox2.Controls.Add(this.rbtnLandscape);
            this.groupBox2.Location = new System.Drawing.Point(192, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(173, 51);
            this.groupBox2.TabIndex = 78;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Orientation:";
            // 
            // cbxFixedLimit
            // 
            this.cbxFixedLimit.AutoSize = true;
            this.cbxFixedLimit.Location = new System.Drawing.Point(178, 177);
            this.cbxFixedLimit.Name = "cbxFixedLimit";
            this.cbxFixedLimit.Size = new System.Drawing.Size(189, 17);
            this.cbxFixedLimit.TabIndex = 171;
            this.cbxFixedLimit.Text = "Exceeding a GWPS or other limit...";
            this.cbxFixedLimit.UseVisualStyleBackColor = true;
            this.cbxFixedLimit.CheckedChanged += new System.EventHandler(this.cbxFixedLimit_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnSaveAsCSV);
            this.groupBox3.Controls.Add(this.cbxCombineAsSingleEvent);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(8, 234);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(360, 39);
            this.groupBox3.TabIndex = 176;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Advanced/Other";
            // 
            // DataPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 276);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.cbxFixedLimit);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.tbxFlags);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbxAlwaysRepeatHeaders);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.mtbxColumnsPerPage);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.mtbxMarginPercent);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tbxTitle);
            this.Controls.Add(this.mtbxRowsPerPage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnFont);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DataPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Print Data";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataPrint_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DataPrint_HelpRequested);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
