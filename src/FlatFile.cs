/*
 * Runs a flat-file import dialog. The constructor stores the file path. loadFile previews about
 * 300 non-empty lines in a grid whose row 0 holds one role dropdown per column, and a rule-based
 * guesser pre-assigns those roles from header words and cell contents. The user can adjust the
 * roles and the date, non-detect and trace options, or save and restore them in a line-based
 * settings file. btnContinue_Click copies the data, constituent and monitoringPoint tables into
 * backup tables, streams the whole file, resolves or creates constituents and points, and inserts
 * rows whose systemFlags are raised by 10 until the run ends. A Status form on a second thread
 * shows progress through shared Program fields, and the button then becomes Undo, which restores
 * from the backups that FormClosing empties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Text;
using System.Drawing;

namespace Belrilin
{
    public partial class FlatFile : Form
    {
        /// <summary>
        /// Path of the file being imported. It is set once by the constructor, and loadFile and
        /// btnContinue_Click reopen it from the start every time they read it.
        /// </summary>
        string strInputFile;
        /// <summary>
        /// Counters reset at the start of each import run. Every call to the two write methods
        /// increments them, even when the message is not shown, so they count all errors and
        /// warnings rather than only the displayed ones.
        /// </summary>
        int iWarnings = 0;
        int iErrors = 0;
        /// <summary>
        /// Parallel arrays that lookForAlias fills on first use from aliases.txt. Entry i maps the
        /// text before the &gt;&gt;&gt; separator to the text after it. Null means the file has not
        /// been loaded yet.
        /// </summary>
        string[] astrAliasFromList;
        string[] astrAliasToList;
        
        /// <summary>
        /// Delimiter indicating columns within each row of a flat file
        /// </summary>
        char[] achDelimiter = {'\t'};

        /// <summary>
        /// loadFile clears this while it sets the header checkbox itself, so
        /// cbxHeaderRow_CheckedChanged does not start a second loadFile from inside the first one.
        /// </summary>
        bool bEvents = true;

        /// <summary>
        /// Stay at -1 until an import reads the limits from the ini settings. With -1 the count
        /// test in the write methods is false, so nothing passed to them is shown.
        /// </summary>
        int iMaxWarnings = -1;
        int iMaxErrors = -1;

        /// <summary>
        /// Last message actually shown by each write method. A message equal to it is skipped, so
        /// only back-to-back repeats are suppressed. Only the error text is reset at the start of
        /// each import.
        /// </summary>
        string strMostRecentError = "";
        string strMostRecentWarning = "";

        /// <summary>
        /// Holds one of the captions offered by btnExclusions_Click, or the label text restored
        /// from a settings file. btnContinue_Click maps "Exclude VOCs" to 1, "Exclude Non-VOCs" to
        /// 2 and anything else to 0, meaning no filtering.
        /// </summary>
        string strExclusions = "Import All";

        /// <summary>
        /// Takes the path of the file to import and only prepares the form and option defaults.
        /// Reading the file and building the grid are left to loadFile.
        /// </summary>
        public FlatFile(string pInputFile)
        {
            InitializeComponent();
            Cursor.Current = Cursors.WaitCursor;
            
            strInputFile = pInputFile;
            // Starts as Cancel so that closing the dialog before a finished import reports Cancel.
            // FlatFile_FormClosing sets the final value from the log text.
            DialogResult = DialogResult.Cancel;
            this.Text = "Flat File Import: " + strInputFile;

            // Index 3 is "< or U or ND". btnContinue_Click reads that index as accepting all three
            // non-detect markers instead of one chosen marker.
            cmbxNonDetectFlag.SelectedIndex = 3;
            // Index 0 is "J or TR". btnContinue_Click reads it as treating both J and TR as trace
            // flags, and it also allows the J/TR rewriting during import.
            cmbxTraceFlag.SelectedIndex = 0;

            // The trace flag list is disabled while Observed (flag), the designer default, is
            // checked. rbtnTrace_CheckedChanged and the end of loadFile apply the same rule.
            cmbxTraceFlag.Enabled = !rbtnTraceObserved.Checked;

            // The alias option is shown only when aliases.txt exists in the util folder under the
            // current data file's name, below the startup path. Import applies aliases only when
            // this box is both visible and checked.
            cbxUseStoredAliases.Visible = System.IO.File.Exists(Application.StartupPath + "\\util\\"+Program.currentDataFile+"\\aliases.txt");
        }

        /// <summary>
        /// Reads a few lines from a flat file to make the assignment of columns in the importing form.
        /// </summary>
        /// <returns></returns>
        public bool loadFile(bool bAutomaticallyDetectHeaderRow)
        {
            System.IO.StreamReader inStream;

            int y, z;
            string strThisLine = "";

            Cursor.Current = Cursors.WaitCursor;

            // If opening fails, loadFile returns false before the grid is touched.
            try
            {
                inStream = new System.IO.StreamReader(strInputFile);
            }
            catch (Exception pE)
            {
                Util.errorWithEmailOption("Unable to open file" + pE.Message);
                return false;
            }

            // The first two lines are read only to sniff the layout, the header row and the
            // delimiter. The grid itself is filled later from a fresh reader.
            strThisLine = inStream.ReadLine();

            if (strThisLine == null)
            {
                Util.error("File is empty.");
                return false;
            }

            // Both sniffed lines are lowercased only for the keyword and prefix tests below. The
            // grid shows the original casing because it reads the file again.
            strThisLine = strThisLine.ToLower();

            string strSecondLine = inStream.ReadLine();
            // With a single line the user may continue. The first line is then reused as the
            // second so the comparisons below still have two strings, and as a result no keyword
            // can mark that line as a header.
            if (strSecondLine == null)
            {
                if (Util.request("Only one line in file.", MessageBoxIcon.Warning, "Continue", "Cancel") != "Continue")
                {
                    inStream.Close();
                    return false;
                }
                else
                    strSecondLine = strThisLine;
            }

            strSecondLine = strSecondLine.ToLower();

            // A first line starting with [ (optionally after a double quote) together with a
            // second line starting with a tab is taken as the compact matrix format named in the
            // message. Cancel is listed first, and any reply other than Continue aborts.
            if (strThisLine.StartsWith("[") || strThisLine.StartsWith("\"["))
            {
                if(strSecondLine.StartsWith("\t"))
                    if (Util.request("This functionality is designed to read flat files.  The selected file appears to be in Belrilin Compact Matrix format.", MessageBoxIcon.Warning, "Cancel", "Continue") != "Continue")
                    {
                        inStream.Close();
                        return false;
                    }
            }

            // Header guess: the first line counts as a header when it contains one of the keywords
            // param, const, qual, val, result, unit, samp or obs and the second line lacks that
            // same keyword. For example, "well,date,result" over "mw-1,1/2/95,3.2" is checked
            // because result appears only in the first line.
            if (bAutomaticallyDetectHeaderRow)
            {
                // Setting Checked raises CheckedChanged. With bEvents false, that handler skips
                // its own loadFile call, so this load is not started again.
                bEvents = false;

                cbxHeaderRow.Checked =
                    (strThisLine.Contains("param") && !strSecondLine.Contains("param"))
                    || (strThisLine.Contains("const") && !strSecondLine.Contains("const"))
                    || (strThisLine.Contains("qual") && !strSecondLine.Contains("qual"))
                    || (strThisLine.Contains("val") && !strSecondLine.Contains("val"))
                    || (strThisLine.Contains("result") && !strSecondLine.Contains("result"))
                    || (strThisLine.Contains("unit") && !strSecondLine.Contains("unit"))
                    || (strThisLine.Contains("samp") && !strSecondLine.Contains("samp"))
                    || (strThisLine.Contains("obs") && !strSecondLine.Contains("obs"));

                bEvents = true;
            }

            inStream.Close();

            // Tab is the default delimiter. A comma is used only when neither sniffed line
            // contains a tab, so a comma file with a tab anywhere in its first two lines is still
            // split on tabs.
            if (!strThisLine.Contains("\t") && !strSecondLine.Contains("\t"))
                achDelimiter = new char[1] { ',' };

            try
            {
                // Reopened at the start so the first line can become the column headers.
                inStream = new System.IO.StreamReader(strInputFile);//open file to read from beginning (don't close it until finished)
            }
            catch (Exception pE)
            {
                Util.errorWithEmailOption("Unable to open file" + pE.Message);
                return false;
            }

            // Clearing columns and rows lets loadFile run again and again. It reruns whenever the
            // header checkbox changes.
            dataGridView1.Columns.Clear();
            dataGridView1.Rows.Clear();

            //read first line to create the columns

            strThisLine = inStream.ReadLine();
            
            // Quoted commas are removed before splitting so that a value such as "1,234" stays in
            // one column.
            if(achDelimiter[0] == ',')
                strThisLine = processQuotes(strThisLine); //handle commas inside a cell of the spreadsheet

            // Column names are 1-based strings, and each header text is the matching cell of the
            // first line, whether or not that line is really a header.
            int x = 1;
            // Trailing delimiters are removed so no empty last column is created. For example,
            // "a<tab>b<tab><tab>" becomes "a<tab>b", which gives two columns.
            if (strThisLine.EndsWith(achDelimiter[0].ToString()))
                while (strThisLine.EndsWith(achDelimiter[0].ToString()))
                    strThisLine = strThisLine.Remove(strThisLine.Length - 1);

            foreach (string strThisValue in strThisLine.Split(achDelimiter))
                dataGridView1.Columns.Add((x++).ToString(), strThisValue);

            // With a header, the reader already sits past the first line, so the preview starts
            // with data. Without one, the file is reopened so the first line is also shown as
            // data, and its cells stay as the hidden header texts.
            if (cbxHeaderRow.Checked)
            {
                dataGridView1.ColumnHeadersVisible = true;
            }
            else
            {
                inStream.Close();
                dataGridView1.ColumnHeadersVisible = false;
                try
                {
                    inStream = new System.IO.StreamReader(strInputFile);//open file to read from beginning (don't close it until finished)
                }
                catch (Exception pE)
                {
                    Util.errorWithEmailOption("Unable to open file" + pE.Message);
                    return false;
                }
            }

            // Row 0 is reserved for the role dropdowns. Data rows start at index 1, which is why
            // the guessers test rows 1 to 3.
            dataGridView1.Rows.Add(1);
            y = 0;

            // The first line split again, limited to the column count, gives exactly one piece per
            // column, so each column gets its own dropdown cell starting at Unused.
            foreach (string strThisValue in strThisLine.Split(achDelimiter, dataGridView1.Columns.Count))
            {
                DataGridViewComboBoxCell comboBox = new DataGridViewComboBoxCell();
                // Eleven items are added, so with this limit the whole list shows without
                // scrolling.
                comboBox.MaxDropDownItems = 11;
                comboBox.Items.Add("Unused");
                comboBox.Items.Add("CAS#");
                comboBox.Items.Add("Constituent");
                comboBox.Items.Add("Date");
                comboBox.Items.Add("Flags");
                comboBox.Items.Add("Gradient");
                comboBox.Items.Add("MDL");
                comboBox.Items.Add("PQL");
                comboBox.Items.Add("Units");
                comboBox.Items.Add("Observed");
                // The last role item is the text held in Program.strMP. btnContinue_Click compares
                // against the same field, so that value itself acts as the point role's name.
                comboBox.Items.Add(Program.strMP);
                comboBox.Value = comboBox.Items[0];
                dataGridView1.Rows[0].Cells[y++] = comboBox;
            }
            // The handler is added on every call to loadFile, so after several loads it runs
            // several times per cell leave. Each run commits the edit and resets duplicate roles,
            // and repeating that gives the same outcome.
            dataGridView1.CellLeave += dataGridView1_CellValueChanged;
            Cursor.Current = Cursors.WaitCursor;
            //load first X lines to assign columns
            try
            {
                // Reads up to 300 further non-empty lines into rows 1 to 300. Empty lines are
                // skipped and do not use up a row.
                y = 1;
                int iLinesToRead = 301;
                while (y < iLinesToRead)
                {
                    strThisLine = inStream.ReadLine();
                    if (strThisLine == null) break;
                    if (strThisLine == "") continue; //ignore empty lines
                    strThisLine = strThisLine.Replace("�", "u");

                    if (strThisLine.EndsWith(achDelimiter[0].ToString()))
                        while (strThisLine.EndsWith(achDelimiter[0].ToString()))
                            strThisLine = strThisLine.Remove(strThisLine.Length - 1);

                    dataGridView1.Rows.Add(1);

                    // In data lines, trailing delimiters are stripped before quotes are processed,
                    // which is the reverse of the order used for the first line.
                    if (achDelimiter[0] == ',')
                        strThisLine = processQuotes(strThisLine); //handle commas inside a cell of the spreadsheet

                    z = 0;//column index
                    foreach (string strThisValue in strThisLine.Split(achDelimiter))
                    {
                        // A line with more cells than any before adds a column on the fly, with an
                        // empty header and its own Unused dropdown. The grid therefore widens to
                        // the widest previewed line.
                        if (z == dataGridView1.Columns.Count)
                        {
                            dataGridView1.Columns.Add(z.ToString(), "");
                            DataGridViewComboBoxCell comboBox = new DataGridViewComboBoxCell();
                            comboBox.MaxDropDownItems = 11;
                            comboBox.Items.Add("Unused");
                            comboBox.Items.Add("CAS#");
                            comboBox.Items.Add("Constituent");
                            comboBox.Items.Add("Date");
                            comboBox.Items.Add("Flags");
                            comboBox.Items.Add("Gradient");
                            comboBox.Items.Add("MDL");
                            comboBox.Items.Add("PQL");
                            comboBox.Items.Add("Units");
                            comboBox.Items.Add("Observed");
                            comboBox.Items.Add(Program.strMP);
                            comboBox.Value = comboBox.Items[0];
                            dataGridView1.Rows[0].Cells[z] = comboBox;
                        }
                        // Data cells are made read-only, so only the role dropdowns in row 0 can
                        // be edited.
                        dataGridView1.Rows[y].Cells[z].Value = strThisValue;
                        dataGridView1.Rows[y].Cells[z++].ReadOnly = true;
                    }
                    y++;
                }

                // After 300 rows, one more ReadLine checks whether more content follows. If it
                // does, a marker row reading "file continues..." is added, with one marked cell
                // per piece of the last line read, up to the column count.
                if (y == iLinesToRead) //if file is longer than lines loaded
                    if (inStream.ReadLine() != null) //and no EOF char yet
                    {
                        z=0;
                        dataGridView1.Rows.Add(1);
                        foreach (string strThisValue in strThisLine.Split(achDelimiter, dataGridView1.Columns.Count))
                        {
                            dataGridView1.Rows[y].Cells[z].Value = "file continues...";
                            dataGridView1.Rows[y].Cells[z++].ReadOnly = true;
                        }
                    }
            }
            catch (Exception e)
            {
                // Any read or grid error ends loading with false after the message is shown.
                Util.request("Error reading input file." + Environment.NewLine + e.Message);
                return false;
            }

            // Null cells in rows 0 to 3 become read-only empty strings. The guessers cast rows 1
            // to 3 to string and test them, so short lines would otherwise leave nulls there.
            for(int x1=0;x1<4 && dataGridView1.Rows.Count>x1;x1++)
                for(int y1=0;y1<dataGridView1.Columns.Count;y1++)
                    if (dataGridView1.Rows[x1].Cells[y1].Value==null)
                    {
                        dataGridView1.Rows[x1].Cells[y1].Value = "";
                        dataGridView1.Rows[x1].Cells[y1].ReadOnly = true;
                    }

            //Now guess columns over two iterations.
            bool blDateAssigned=false;
            // One flag per role. Once a role is given to a column, it is not offered to any later
            // column, so each role is guessed at most once.
            bool blCASAssigned = false;
            bool blUnitsAssigned = false;
            bool blObservedAssigned = false;
            bool blConstAssigned = false;
            bool blMPAssigned = false;
            bool blFlagsAssigned = false;
            bool blMDLAssigned = false;
            bool blPQLAssigned = false;
            bool blGradAssigned = false;

            // Role guessing runs two passes over the columns. With a header row, pass 0 accepts
            // only columns whose header carries a role keyword, and pass 1 lets cell contents
            // decide for the rest. Without a header row, contents decide on both passes, and
            // several tests accept looser values on pass 1. A role is taken only when rows 1, 2
            // and 3 all pass its test.
            for (int iteration = 0; iteration < 2; iteration++)
            {
                for (x = 0; x < dataGridView1.Columns.Count; x++)
                {
                    // Columns that already have a role, from pass 0 or from an earlier test in
                    // this pass, are left alone.
                    if ((string)((DataGridViewComboBoxCell)dataGridView1.Rows[0].Cells[x]).Value == "Unused")
                    {
                        // The order of this else-if chain sets precedence. A column that passes
                        // several tests gets the earliest role, so Date beats CAS#, Units beats
                        // Observed, and Observed beats the point, Constituent and limit roles.
                        if (!blDateAssigned && isDate(x, 1, iteration) && isDate(x, 2, iteration) && isDate(x, 3, iteration))
                        {
                            ((DataGridViewComboBoxCell)dataGridView1.Rows[0].Cells[x]).Value = "Date";
                            blDateAssigned = true;
                            // The format that parses row 1 is written into the date format box,
                            // and the import later parses every date with that format.
                            cmbxDateFormat.Text = date_format((string)dataGridView1.Rows[1].Cells[x].Value);
                        }
                        else
                            if (!blCASAssigned && isCAS(x, 1, iteration) && isCAS(x, 2, iteration) && isCAS(x, 3, iteration))
                        {
                            ((DataGridViewComboBoxCell)dataGridView1.Rows[0].Cells[x]).Value = "CAS#";
                            blCASAssigned = true;
                        }
                        else
                                if (!blUnitsAssigned && isUnits(x, 1, iteration) && isUnits(x, 2, iteration) && isUnits(x, 3, iteration))
                        {
                            ((DataGridViewComboBoxCell)dataGridView1.Rows[0].Cells[x]).Value = "Units";
                            blUnitsAssigned = true;
                        }
                        else
                                    if (!blObservedAssigned && isObserved(x, 1, iteration) && isObserved(x, 2, iteration) && isObserved(x, 3, iteration)) //needs to be after date in case column has "1/3/95" type dates
                        {
                            ((DataGridViewComboBoxCell)dataGridView1.Rows[0].Cells[x]).Value = "Observed";
                            blObservedAssigned = true;
                        }
                        else
                                    if (!blMPAssigned && isMP(x, 1, iteration) && isMP(x, 2, iteration) && isMP(x, 3, iteration))
                        {
                            ((DataGridViewComboBoxCell)dataGridView1.Rows[0].Cells[x]).Value = Program.strMP;
                            blMPAssigned = true;
                        }
                        else
                                        if (!blConstAssigned && isConst(x, 1, iteration) && isConst(x, 2, iteration) && isConst(x, 3, iteration))
                        {
                            ((DataGridViewComboBoxCell)dataGridView1.Rows[0].Cells[x]).Value = "Constituent";
                            blConstAssigned = true;
                        }
                        else
                                        if (!blFlagsAssigned && isFlags(x, 1, iteration) && isFlags(x, 2, iteration) && isFlags(x, 3, iteration))
                        {
                            ((DataGridViewComboBoxCell)dataGridView1.Rows[0].Cells[x]).Value = "Flags";
                            blFlagsAssigned = true;
                            // setFlags scans the chosen column to preselect the non-detect and
                            // trace markers that the import will look for.
                            setFlags(x);
                        }
                        else
                                            if (!blMDLAssigned && isMDL(x, 1, iteration) && isMDL(x, 2, iteration) && isMDL(x, 3, iteration))
                        {
                            ((DataGridViewComboBoxCell)dataGridView1.Rows[0].Cells[x]).Value = "MDL";
                            blMDLAssigned = true;
                        }
                        else
                                            if (!blPQLAssigned && isPQL(x, 1, iteration) && isPQL(x, 2, iteration) && isPQL(x, 3, iteration))
                        {
                            ((DataGridViewComboBoxCell)dataGridView1.Rows[0].Cells[x]).Value = "PQL";
                            blPQLAssigned = true;
                        }
                        else
                                            if (!blGradAssigned && isGradient(x, 1, iteration) && isGradient(x, 2, iteration) && isGradient(x, 3, iteration))
                        {
                            ((DataGridViewComboBoxCell)dataGridView1.Rows[0].Cells[x]).Value = "Gradient";
                            blGradAssigned = true;
                        }
                    }
                }
            }
            // Sorting is disabled so the dropdown row always stays at the top.
            for (x = 0; x < dataGridView1.Columns.Count; x++)
                dataGridView1.Columns[x].SortMode = DataGridViewColumnSortMode.NotSortable;

            if (inStream != null)
                inStream.Close();

            // Reapplies the trace-list rule after loading, in case the radio buttons changed while
            // the grid was rebuilt.
            cmbxTraceFlag.Enabled = !rbtnTraceObserved.Checked;

            return true;
        }

        /// <summary>
        /// Keeps roles unique. After an edit in row 0, every other column showing the same role is
        /// reset to Unused. It is wired to CellLeave in loadFile and also called on every
        /// dirty-state change.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, EventArgs e)
        {
            // The edit is committed first so that CurrentCell.Value holds the newly picked item
            // rather than the previous one.
            dataGridView1.CommitEdit(DataGridViewDataErrorContexts.CurrentCellChange);
            if (dataGridView1.CurrentCell == null)
                return;

            if (dataGridView1.CurrentCell.RowIndex == 0) //if the current cell is in the header row
            {
                for (int x = 0; x < dataGridView1.Columns.Count; x++) //then set any other cells that have the new value to unused
                {
                    // Example: picking Date in column 3 while column 1 shows Date resets column 1
                    // to Unused. Picking Unused matches other Unused cells too, and setting them
                    // to Unused changes nothing.
                    if (
                        dataGridView1.CurrentCell.Value != null 
                        && x != dataGridView1.CurrentCell.ColumnIndex
                        && dataGridView1.CurrentCell.Value.ToString()
                            == dataGridView1.Rows[0].Cells[x].Value.ToString()
                        )
                    ((DataGridViewComboBoxCell)dataGridView1.Rows[0].Cells[x]).Value = "Unused";
                }
            }
        }

        /// <summary>
        /// If data entry form exports in csv, which can use +,commas in a single value,
        /// then remove delimiters from a single cell.
        /// </summary>
        /// <param name="strThisLine">Line being parsed, broken out into cells by commas.</param>
        /// <returns></returns>
        private string processQuotes(string strThisLine)
        {
            // Walks the line one character at a time, toggling an in-quote state at each double
            // quote. The quotes themselves are dropped, commas inside a quoted span are deleted,
            // and everything else is copied. For example, a,"1,234",b becomes a,1234,b, so
            // splitting on commas then gives three cells.
            string strClean = "";
            bool blInsideString = false;
            foreach (char c in strThisLine.ToCharArray())
            {
                if (c == '\"')
                    blInsideString = !blInsideString;
                else
                    if ((blInsideString) && (c == ',')) //ignore
                    { }
                    else strClean += c.ToString();
            }

            // Trailing commas are trimmed only while the text is longer than 5 characters. For
            // example, "ab,,,," (6 characters) loses one comma and stops at "ab,,," (5
            // characters).
            while (strClean.EndsWith(",") && strClean.Length > 5)
                strClean = strClean.Remove(strClean.Length - 1);


            return strClean;
        }

        /// <summary>
        /// Is the value in the position a date or not?
        /// </summary>
        /// <param name="col"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool isDate(int col, int row, int iteration)
        {
            // With a header row, a header containing date accepts the column. On pass 0 any other
            // header refuses it. On pass 1 the column is refused if it or any column to its right
            // has date in its header; otherwise the cell contents decide. An exception while
            // testing counts as a match.
            try
            {
                // An empty cell refuses the column outright, before the header is even looked at.
                if ((string)dataGridView1.Rows[row].Cells[col].Value == "")
                    return false;

                if (cbxHeaderRow.Checked) //if there's a header row, check it first
                {
                    if (dataGridView1.Columns[col].HeaderText.ToLower().Contains("date"))
                        return true;
                    
                    if(iteration==0)//on second iteration, keep looking
                        return false;
                    
                    //look for other column with "date" in header, before discounting
                    for( int x=col; x < dataGridView1.Columns.Count; x++)
                        if(dataGridView1.Columns[x].HeaderText.ToLower().Contains("date"))
                            return false;
                    //now guess based on contents only, below
                }

                // Content test: the value parses under one of the listed formats with a year after
                // 1940.
                if (date_format((string)dataGridView1.Rows[row].Cells[col].Value) != "")
                    return true;
                else
                    return false;
            }
            catch (Exception) { return true; }
        }

        /// <summary>
        /// Is the value in the position a CAS # or not?
        /// </summary>
        /// <param name="col"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool isCAS(int col, int row, int iteration)
        {
            try
            {
                if (cbxHeaderRow.Checked)
                {
                    // A header containing cas matches, but not when it contains case, casi or
                    // cast, so for example "Case Number" and "Casing" are not taken as CAS.
                    string strTest = dataGridView1.Columns[col].HeaderText.ToLower();
                    if(strTest.Contains("cas")&&!strTest.Contains("case")
                        &&!strTest.Contains("casi")&&!strTest.Contains("cast"))
                        return true;
                    // On pass 1 the search to the right looks for plain cas without those
                    // exclusions, so a later column headed, for example, "Case" still blocks
                    // matching by content.
                    if (iteration == 0)//on second iteration, keep looking for other columns that may overrule
                        return false;
                    //look for other column with "cas" in header, before discounting
                    for (int x = col; x < dataGridView1.Columns.Count; x++)
                        if (dataGridView1.Columns[x].HeaderText.ToLower().Contains("cas"))
                            return false;
                }

                // Content rule: 4 to 11 characters, at least one hyphen, only digits and hyphens,
                // and not a date. For example, 123-45-6 (8 characters) passes.
                if (((string)dataGridView1.Rows[row].Cells[col].Value).Length < 4 || ((string)dataGridView1.Rows[row].Cells[col].Value).Length > 11)
                    return false;

                if (!((string)dataGridView1.Rows[row].Cells[col].Value).Contains("-"))
                    return false;

                bool blAllZero = false;

                string strCAS = (string)dataGridView1.Rows[row].Cells[col].Value;
                for (int x = 0; x < strCAS.Length; x++)
                {
                    char c = strCAS[x];
                    if (!"-0123456789".Contains(c.ToString())) return false;
                    if (c != '-') blAllZero = false;
                }

                if (blAllZero) return false;

                // Without a header row, text such as 01-02-95 passes the digit-and-hyphen test but
                // is refused here, because it parses as mm-dd-yy.
                if (isDate(col, row, 1)) return false;

                return true;
            }
            catch (Exception) { return true; }
        }

        /// <summary>
        /// Is the value in the position units or not?
        /// </summary>
        /// <param name="col"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool isUnits(int col, int row, int iteration)
        {
            try
            {
                // Any exception in this test, including a failed cast, makes the method report a
                // match.
                string strValue = ((string)dataGridView1.Rows[row].Cells[col].Value).ToLower();

                if (strValue == "")
                    return false;

                if (cbxHeaderRow.Checked)
                {
                    if (dataGridView1.Columns[col].HeaderText.ToLower().Contains("unit"))
                        return true;

                    if (iteration == 0)//on second iteration, keep looking for other columns that may overrule
                        return false;
                    //look for other column with "unit" in header, before discounting
                    for (int x = col; x < dataGridView1.Columns.Count; x++)
                        if (dataGridView1.Columns[x].HeaderText.ToLower().Contains("unit"))
                            return false;
                }

                // Content accepts text containing g/l, the phrases ph units, std units or standard
                // units, exactly su, or a value longer than 2 characters that occurs inside the
                // run ppmppbstdunitsfeet, such as ppm, ppb, feet or units.
                if (strValue.Contains("g/l")
                    || ("ppmppbstdunitsfeet".Contains(strValue) && strValue.Length > 2)
                    || strValue.Contains("ph units") || strValue.Contains("std units") || strValue.Contains("standard units")
                    || strValue=="su"
                    )
                    return true;

                // On pass 1, any text containing a slash also counts as units, for example ft/day.
                if (iteration == 1 && strValue.Contains("/")) //if unidentifieable after first iteration
                    return true;

                return false;
            }
            catch (Exception) { return true; }
        }


        /// <summary>
        /// Is the value in the position numeric or not?
        /// </summary>
        /// <param name="col"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool isObserved(int col, int row, int iteration)
        {
            try
            {
                if (cbxHeaderRow.Checked)
                {
                    // A header with val or obs, or with result but not type, accepts the column.
                    // For example, "Result Value" matches but "Result Type" does not.
                    string strTest = dataGridView1.Columns[col].HeaderText.ToLower();
                    if (strTest.Contains("val") || strTest.Contains("obs")||
                        (strTest.Contains("result")&&!strTest.Contains("type")))
                        return true;

                    if (iteration == 0)//on second iteration, keep looking for other columns that may overrule
                        return false;
                    //look for other column with "val" in header, before discounting
                    for (int x = col; x < dataGridView1.Columns.Count; x++)
                    {
                        strTest = dataGridView1.Columns[col].HeaderText.ToLower();
                        if (strTest.Contains("val")||strTest.Contains("obs")||strTest.Contains("result"))
                            return false;
                    }
                }

                // Content accepts values up to 11 characters. A bare < is refused and ND< prefixes
                // are accepted on either pass. On pass 1, anything containing ND or exactly BLOD
                // is also accepted. Otherwise DataPoint.validVal decides.
                string strTestValue = (string)dataGridView1.Rows[row].Cells[col].Value;

                if (strTestValue == "")
                    return false;
                else if (strTestValue.Length > 11)
                    return false;
                else if (strTestValue == "<")
                    return false;
                else if (strTestValue.Contains("ND<"))
                    return true;
                else if (iteration == 1 && strTestValue.Contains("ND"))//if unidentifieable after first iteration
                    return true;
                else if(iteration == 1 && strTestValue == "BLOD") //if unidentifiable after first iteration
                    return true;
                else
                    return DataPoint.validVal(strTestValue);
            }
            catch (Exception) { return true; }
        }

        /// <summary>
        /// Is the value in the position a constituent name or not?
        /// </summary>
        /// <param name="col"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool isConst(int col, int row, int iteration)
        {
            try
            {
                string strValue = dataGridView1.Rows[row].Cells[col].Value.ToString().ToLower();

                if (strValue == "") return false;

                if (cbxHeaderRow.Checked)
                {
                    string strTest = dataGridView1.Columns[col].HeaderText.ToLower();
                    // Header words const, param, parm, analyte or chemical accept the column,
                    // unless the header also says group, as in "Parameter Group".
                    if (strTest.Contains("const") || strTest.Contains("param") ||
                        strTest.Contains("parm") ||
                        strTest.Contains("analyte") || strTest.Contains("chemical"))
                        if (!strTest.Contains("group"))
                            return true;

                    if (iteration == 0)//on second iteration, keep looking for other columns that may overrule
                        return false;
                    //look for other column with "const" in header, before discounting
                    for (int x = col; x < dataGridView1.Columns.Count; x++)
                    {
                        strTest = dataGridView1.Columns[col].HeaderText.ToLower();
                        if (strTest.Contains("const") || 
                            strTest.Contains("param") ||
                            strTest.Contains("parm") ||
                            strTest.Contains("analyte"))
                            if(!strTest.Contains("group"))
                                    return false;
                    }
                }

                // Content can only accept on pass 1: at least 2 characters, not starting with nd,
                // no slash, not a number per Stats.isNumber, and not a date. Constituent columns
                // without a keyword header are therefore claimed only after the more specific
                // content roles had their chance.
                if (strValue.Length < 2)
                    return false;
                else if (strValue.StartsWith("nd"))
                    return false;
                else if (strValue.Contains("/"))
                    return false;
                else if (Stats.isNumber(strValue))
                    return false;
                else if (iteration == 1 && !isDate(col, row, iteration)) //if unidentifieable after first iteration
                    return true;
                else
                    return false;
            }
            catch (Exception) { return true; }
        }
        
        private bool isGradient(int col, int row, int iteration)
        {
            try
            {
                string strValue = dataGridView1.Rows[row].Cells[col].Value.ToString().ToLower();

                if (strValue == "") return false;

                if (cbxHeaderRow.Checked)
                {
                    string strTest = dataGridView1.Columns[col].HeaderText.ToLower();
                    // A header with gradient, or with both well and type as in "Well Type",
                    // accepts the column. A header with qual refuses it at once, even on pass 1.
                    if (strTest.Contains("gradient") || (strTest.Contains("well") && strTest.Contains("type")))
                         return true;
                    if (strTest.Contains("qual"))
                       return false;

                    if (iteration == 0)//on second iteration, keep looking for other columns that may overrule
                        return false;
                    //look for other column with "gradient" in header, before discounting
                    for (int x = col; x < dataGridView1.Columns.Count; x++)
                    {
                        strTest = dataGridView1.Columns[col].HeaderText.ToLower();
                        if (strTest.Contains("gradient") || (strTest.Contains("well") && strTest.Contains("type")))
                                    return false;
                    }
                }
                // Content accepts only the lowercased values d, u, down or up.
                if (strValue != "d" && strValue != "u" && strValue != "down" && strValue != "up")
                    return false;
                
                return true;
            }
            catch (Exception) { return true; }
        }

        /// <summary>
        /// Is the value in the position a MP name or not?
        /// </summary>
        /// <param name="col"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool isMP(int col, int row, int iteration)
        {
            try
            {
                string strValue = dataGridView1.Rows[row].Cells[col].Value.ToString().ToLower();

                if (strValue == "") return false;

                if (cbxHeaderRow.Checked)
                {
                    string strTest = dataGridView1.Columns[col].HeaderText.ToLower();
                    // The header accepts on well, station, exactly mp, id (but not with fcid or
                    // facility), loc, or sample together with name or point. For example "Sample
                    // Point" matches, while "Facility ID" does not.
                    if(strTest.Contains("well") || strTest.Contains("station") || strTest == "mp"
                        || (strTest.Contains("id") && !strTest.Contains("fcid") && !strTest.Contains("facility"))
                        || (strTest.Contains("loc") || (strTest.Contains("sample") && (strTest.Contains("name")||strTest.Contains("point")))))
                            return true;

                    if (iteration == 0)//on second iteration, keep looking for other columns that may overrule
                        return false;
                    //look for other column with "well|station|id" in header, before discounting
                    for (int x = col; x < dataGridView1.Columns.Count; x++)
                    {
                        strTest = dataGridView1.Columns[col].HeaderText.ToLower();
                        if (strTest.Contains("well") || strTest.Contains("station") || strTest == "mp"
                            || (strTest.Contains("id") && !strTest.Contains("fcid") && !strTest.Contains("facility"))
                            ||(strTest.Contains("loc") || (strTest.Contains("sample") && strTest.Contains("name"))))
                                return false;
                    }
                }

                // Content rule: 2 to 12 characters, and either starting with mw or well, or
                // starting with a letter and ending with a digit. For example, b12 passes and lead
                // fails.
                if (strValue.Length > 12) return false;
                else if (strValue.Length < 2) return false;
                else if (strValue.StartsWith("mw")) return true;
                else if (strValue.StartsWith("well")) return true;
                else if ("abcdefghijklmnopqrstuvwxyz".Contains(strValue[0].ToString()))
                {
                    if ("0123456789".Contains(strValue[strValue.Length - 1].ToString()))
                        return true;
                }

                else return false;
            }
            catch (Exception) { return true; }
            
            // Reached when the value starts with a letter but does not end with a digit.
            return false;
        }


        private bool isFlags(int col, int row, int iteration)
        {
            try
            {
                string strValue = dataGridView1.Rows[row].Cells[col].Value.ToString().ToLower();

                if (cbxHeaderRow.Checked)
                {
                    string strTest = dataGridView1.Columns[col].HeaderText.ToLower();
                    // The header accepts on flag or qualif anywhere, or on exactly nd or qual.
                    if (strTest.Contains("flag") || strTest.Contains("qualif") || strTest == "nd" || strTest == "qual")
                        return true;

                    if (iteration == 0)//on second iteration, keep looking for other columns that may overrule
                        return false;
                    //look for other column with "flag|qualif" in header, before discounting
                    for (int x = col; x < dataGridView1.Columns.Count; x++)
                    {
                        strTest = dataGridView1.Columns[col].HeaderText.ToLower();
                        if (strTest.Contains("flag") || strTest.Contains("qualif"))
                            return false;
                    }
                }

                // Content accepts at most 3 characters equal to nd, j, < or tr. An empty cell is
                // refused here.
                if (strValue.Length > 3) return false;
                else if (strValue == "nd" || strValue == "j" || strValue == "<" || strValue == "tr")
                    return true;
                else return false;
            }
            catch (Exception) { return true; }
        }
        private bool isMDL(int col, int row, int iteration)
        {
            try
            {
                string strValue = (string)dataGridView1.Rows[row].Cells[col].Value;
                if (cbxHeaderRow.Checked)
                {
                    // Underscores become spaces first, so "Detection_Limit" matches "detection
                    // lim". Any header mentioning reporting limit is refused. Otherwise dl
                    // anywhere, exactly lod, the detection-limit spellings, or limit without q
                    // accept, for example "MDL" or "RDL".
                    string strTest = dataGridView1.Columns[col].HeaderText.ToLower().Replace("_"," ");
                    if (!strTest.Contains("reporting limit"))
                        if (
                            strTest.Contains("dl")
                            || strTest == "lod"
                            || (strTest.Contains("detection lim"))
                            || (strTest.Contains("det. lim"))
                            || (strTest.Contains("det lim"))
                            || (strTest.Contains("limit") && !strTest.Contains("q"))
                        )
                            return true;
                    if (iteration == 0)//on second iteration, keep looking for other columns that may overrule
                        return false;
                    //look for other column with "dl" in header, before discounting
                    for (int x = col; x < dataGridView1.Columns.Count; x++)
                    {
                        strTest = dataGridView1.Columns[col].HeaderText.ToLower();
                        if (strTest.Contains("dl") || (strTest.Contains("detection lim"))
                            || (strTest.Contains("det. lim"))||(strTest.Contains("det lim"))
                            || (strTest.Contains("limit") && !strTest.Contains("q")))
                            return false;
                    }
                }

                // Without a header match, content accepts only on pass 1 and only a value
                // DataPoint.validVal accepts. Because MDL is tried before PQL, the first such
                // leftover column becomes MDL.
                if(iteration==1 && DataPoint.validVal(strValue)) //if unidentifieable after first iteration
                    return true;
                else return false;
            }
            catch (Exception) { return true; }
        }
        private bool isPQL(int col, int row, int iteration)
        {
            try
            {
                string strValue = (string)dataGridView1.Rows[row].Cells[col].Value;
                if (cbxHeaderRow.Checked)
                {
                    string strTest = dataGridView1.Columns[col].HeaderText.ToLower();
                    // The header accepts on ql anywhere (PQL, RQL), exactly loq, practical, or lim
                    // together with quant.
                    if (
                        strTest.Contains("ql")
                        || strTest == "loq"
                        || strTest.Contains("practical")
                        || (strTest.Contains("lim") && strTest.Contains("quant"))
                    )
                        return true;

                    if (iteration == 0)//on second iteration, keep looking for other columns that may overrule
                        return false;
                    //look for other column with "ql" in header, before discounting
                    for (int x = col; x < dataGridView1.Columns.Count; x++)
                    {
                        strTest = dataGridView1.Columns[col].HeaderText.ToLower();
                        if (strTest.Contains("pql") || strTest.Contains("ql") 
                        || strTest.Contains("practical")
                        || (strTest.Contains("lim") && strTest.Contains("quant")))
                            return false;
                    }
                }

                // On pass 1, content accepts a valid value whose parsed number is below 99999.9.
                if(iteration==1 && DataPoint.validVal(strValue) && Util.safeDoubleParse(strValue, "", 1d) < 99999.9)
                    return true;
                else
                    return false;
            }
            catch (Exception) { return true; }
        }

        /// <summary>
        /// Returns the first entry of the date format list that parses tdate with a year after
        /// 1940, or "" if none does. Many strings fit several formats, so the list order decides:
        /// 01/02/95 fits mm/dd/yy before dd/mm/yy and is reported as month-first.
        /// </summary>
        private string date_format(string tdate)
        {
            // A parse that gives a year of 1940 or earlier counts as no match for that format, and
            // the next format is tried.
            int min_year = 1940;
            if (tdate == null || tdate == "")
                return "";
            else
            {
                // Text without digits is never a date, and any dot also refuses the string, so
                // decimal readings are not taken for dates.
                if (!tdate.Any(char.IsDigit))
                    return "";

                if (tdate.Contains("."))
                    return "";

                DateTime dt = new DateTime();

                foreach (string format in cmbxDateFormat.Items)//assume the first match is correct
                {
                    // The list writes months as mm, but .NET custom formats read mm as minutes, so
                    // it is switched to MM before parsing.
                    string ef2 = format.Replace("mm", "MM");

                    try
                    {
                        dt = DateTime.ParseExact(
                            tdate,
                            ef2,
                            null,
                            System.Globalization.DateTimeStyles.AllowWhiteSpaces);
                        if (dt.Year > min_year)
                            return format;
                    }
                    catch (Exception)
                    {
                        //ignore exceptions, they are expected to happen
                    }

                    // For formats with a two-digit month, single-digit month and day variants are
                    // tried too. For example, 1/3/95 fails MM/dd/yy and M/dd/yy, succeeds with
                    // M/d/yy, and returns the list text mm/dd/yy.
                    if (ef2.Contains("MM")) //if not already covered
                    {
                        try
                        {
                            dt = DateTime.ParseExact(
                                tdate,
                                ef2.Replace("MM", "M"),//try  m/dd/yy
                                null,
                                System.Globalization.DateTimeStyles.AllowWhiteSpaces);
                            if (dt.Year > min_year)
                                return format;
                        }
                        catch (Exception)
                        {
                            //ignore exceptions, they are expected to happen
                        }
                        try
                        {
                            dt = DateTime.ParseExact(
                                tdate,
                                ef2.Replace("MM", "M").Replace("dd", "d"),//try  m/d/yy
                                null,
                                System.Globalization.DateTimeStyles.AllowWhiteSpaces);
                            if (dt.Year > min_year)
                                return format;
                        }
                        catch (Exception)
                        {
                            //ignore exceptions, they are expected to happen
                        }
                        try
                        {
                            dt = DateTime.ParseExact(
                                tdate,
                                ef2.Replace("dd", "d"),//try  mm/d/yy
                                null,
                                System.Globalization.DateTimeStyles.AllowWhiteSpaces);
                            if (dt.Year > min_year)
                                return format;
                        }
                        catch (Exception)
                        {
                            //ignore exceptions, they are expected to happen
                        }
                    }
                }
            }

            return ""; //none found
        }

        /// <summary>
        /// Read through flags and if 'ND' is present, then set the combobox to log non-detects with <
        /// </summary>
        /// <param name="col"></param>
        private void setFlags(int col)
        {
            // Temporary .t~p files, which makeFlatFileFromDumpStat writes, keep the default flag
            // choices.
            if (strInputFile.EndsWith(".t~p"))
                return; //not a client-submitted file, but converted from sprsht

            // Every preview row is scanned in order, so later rows overwrite earlier picks. Within
            // one value, < is tested after nd and wins. For example, a column holding ND and later
            // J< ends with "<".
            for (int row = 1; row < dataGridView1.Rows.Count; row++)
                if (dataGridView1.Rows[row].Cells[col] != null)
                    if (dataGridView1.Rows[row].Cells[col].Value != null)
                    {
                        string strThisFlag = ((string)dataGridView1.Rows[row].Cells[col].Value).ToLower();
                        if (strThisFlag != null)
                        {
                            if (strThisFlag.Contains("nd"))
                                cmbxNonDetectFlag.Text = "ND";
                            if (strThisFlag.Contains("<"))
                                cmbxNonDetectFlag.Text = "<";

                            if (strThisFlag.Contains("tr"))
                                cmbxTraceFlag.Text = "TR";
                        }
                    }
        }
        
        /// <summary>
        /// Toggling the header option rebuilds the preview and guesses the roles again, with
        /// automatic header detection off so the user's choice stands. Any roles set by hand are
        /// lost.
        /// </summary>
        private void cbxHeaderRow_CheckedChanged(object sender, EventArgs e)
        {
            if (bEvents)
                loadFile(false);
        }
        
        /// <summary>
        /// The button reads Close, or Accept after an import. Closing triggers
        /// FlatFile_FormClosing, which empties the backup tables, so the import can no longer be
        /// undone.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Stop output when the maximum number of errors is exceeded (controlled in Belrilin.ini under FLAT_FILE_IMPORT)
        /// Same message will not be repeated twice in a row
        /// </summary>
        /// <param name="pMessage"></param>
        private void writeErrorToScrollingList(string pMessage)
        {
            // For example, with a limit of 100, calls 1 to 100 may show their text (unless it
            // repeats the last shown error), and from the 101st call on nothing is shown, while
            // the counter keeps rising.
            if (iErrors++ < iMaxErrors && (pMessage!=strMostRecentError))
            {
                tbxOutput.Text += Environment.NewLine + pMessage;
                strMostRecentError = pMessage;
                // The import runs on the UI thread inside a click handler, so the box is repainted
                // right away instead of when the run ends.
                tbxOutput.Update();
            }
        }

        /// <summary>
        /// Stop output when the maximum number of warnings is exceeded (controlled in Belrilin.ini under FLAT_FILE_IMPORT)
        /// Same warning will not be repeated twice in a row
        /// </summary>
        /// <param name="pMessage"></param>
        private void writeWarningToScrollingList(string pMessage)
        {
            // Same scheme as the error list, with its own counter, limit and last-shown text.
            if (iWarnings++ < iMaxWarnings && pMessage != strMostRecentWarning)
            {
                tbxOutput.Text += Environment.NewLine + pMessage;
                strMostRecentWarning = pMessage;
                tbxOutput.Update();
            }
        }

        /// <summary>
        /// import the flat file!
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnContinue_Click(object sender, EventArgs e)
        {
            // Set when any stored flag text contains O, so a note about that letter is logged
            // after the run.
            bool blThereWereOOFlagsWarning = false;
            // After the loop, if rows were inserted but no non-detect or trace row was seen, the
            // user gets a warning.
            bool blThisFileContainsNDorTrace = false;
            bool blThisFileContainsObservedData = false;

            strMostRecentError = "";

            // 0 imports everything, 1 skips constituents that Util.isVOC accepts, and 2 skips
            // those it rejects.
            int iExclusions = 0;

            if (strExclusions == "Exclude VOCs") iExclusions = 1;
            if (strExclusions == "Exclude Non-VOCs") iExclusions = 2;

            // Once an import has run, the button reads Undo. Pressing it puts the form back into
            // its pre-import state, then empties each of data, constituent and monitoringPoint,
            // refills it from its backup and empties the backup. If a step throws, the later steps
            // are skipped and the message is shown.
            if (btnContinue.Text == "Undo")
            {
                tbxOutput.Text = "";
                tbxOutput.Visible = false;
                ControlBox = true;

                btnContinue.Text = "Import";
                btnCancel.Text = "Close";

                try
                {

                    using (OleDbConnection conn = new OleDbConnection(Program.dbConnectString))//ADO.NET connection
                    {
                        conn.Open();
                        OleDbCommand cmd = conn.CreateCommand();

                        cmd.CommandText = "DELETE FROM data";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "INSERT INTO data SELECT * FROM data_backup";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "DELETE FROM data_backup";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM constituent";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "INSERT INTO constituent SELECT * FROM constituent_backup";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "DELETE FROM constituent_backup";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM monitoringPoint";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "INSERT INTO monitoringPoint SELECT * FROM monitoringPoint_backup";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "DELETE FROM monitoringPoint_backup";
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    Util.errorWithEmailOption("Undo failed: " + ex.Message);
                }

                return;
            }

            tbxOutput.ForeColor = System.Drawing.Color.Black;
            bool blConstituentWasAdded = false;
            bool blWarnedAboutMP = false;
            bool blIgnoreNewMPs = false;
            bool blLongMPWarning = false;

            //Read options (or other settings) here so they can't change while running and thereby mess it up
            
            iMaxWarnings = Program.getIntFromINI("FLAT_FILE_IMPORT", "MAXIMUM_WARNINGS", 100);
            // Limits and the stop option are read once per run, with 100 as the default limit.
            // STOP_ON_ERROR counts as on only when its text is true in any letter case.
            iMaxErrors = Program.getIntFromINI("FLAT_FILE_IMPORT", "MAXIMUM_ERRORS", 100);
            bool blStopOnError = Program.getFromINI("FLAT_FILE_IMPORT", "STOP_ON_ERROR", "false").ToLower() == "true";
        
            // Counters start at zero for each run, so limits apply per import.
            iWarnings = 0;
            iErrors = 0;

            // Remembers the last duplicate-handling choice. Once it contains " All" (Replace All
            // or Add All), later duplicates are handled without asking.
            string strFileAction = "";
            // Set by the Always D answer, so later new points get d without another prompt.
            bool blSetGradientToDown = false;
            
            bool blThisFileContainsExistingFile=false;

            string strThisLine = "";

            Cursor.Current = Cursors.WaitCursor;

            // Index 0 of the trace list and index 3 of the non-detect list each mean that every
            // listed marker is accepted.
            bool blTreatTraceAsND = (cmbxTraceFlag.SelectedIndex == 0);
            bool blTreatNDAsND = (cmbxNonDetectFlag.SelectedIndex == 3);

            using (OleDbConnection conn = new OleDbConnection(Program.dbConnectString))//ADO.NET connection
            {
                conn.Open();
                OleDbCommand cmd = conn.CreateCommand();

                // ExecuteScalar gives null only when data has no rows. So this flag means the
                // target already holds data. It turns on the duplicate check, the new-point
                // prompt and the added-constituent note.
                cmd.CommandText = "SELECT systemFlags FROM data";
                if (cmd.ExecuteScalar() != null)
                    blThisFileContainsExistingFile = true;
            }
            
            // Snapshot for Undo: each backup table is emptied and then filled with a full copy of
            // its table. If this fails, the message is shown and the import still goes ahead.
            try
            {
                using (OleDbConnection conn = new OleDbConnection(Program.dbConnectString))//ADO.NET connection
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "DELETE FROM data_backup";
                    cmd.ExecuteNonQuery(); //make sure it's clean.
                    cmd.CommandText = "INSERT INTO data_backup SELECT * FROM data";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "DELETE FROM constituent_backup";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "INSERT INTO constituent_backup SELECT * FROM constituent";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "DELETE FROM monitoringPoint_backup";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "INSERT INTO monitoringPoint_backup SELECT * FROM monitoringPoint";
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e1)
            {
                Util.errorWithEmailOption("Backup for undo failed: " + e1.Message);
                //that's okay
            }

            //Assign columns and check for required fields

            int iConst = -1;
            int iWell = -1;
            int iDate = -1;
            int iFlag = -1;
            int iGrad = -1;
            int iMDL = -1;
            int iPQL = -1;
            int iUnits = -1;
            int iObserved = -1;
            int iCAS = -1;

            // Reads each column's role from row 0. If two columns carried the same role, the
            // rightmost one would win, though the change handler normally keeps roles unique.
            for (int x = 0; x < dataGridView1.Columns.Count; x++)
            {
                string strType = (string)((DataGridViewComboBoxCell)dataGridView1.Rows[0].Cells[x]).Value;
                if(strType=="CAS#") iCAS=x;
                if (strType == "Constituent") iConst = x;
                if (strType == "Date") iDate = x;
                if (strType == "Flags") iFlag = x;
                if (strType == "Gradient") iGrad = x;
                if (strType == "MDL") iMDL = x;
                if (strType == "PQL") iPQL = x;
                if (strType == "Units") iUnits = x;
                if (strType == "Observed") iObserved = x;
                if (strType == Program.strMP) iWell = x;
            }

            // Builds the list of missing required roles. For example, with no Date and no Observed
            // column the message ends with " Date, Observed".
            string strA = "";
            if(iConst==-1)
                strA += (strA!=""?",":"")+ " Constituent";
            if (iDate == -1)
                strA += (strA != "" ? "," : "") + " Date"; 
            if (iObserved == -1)
                strA += (strA != "" ? "," : "") + " Observed";
            if (iWell == -1)
                strA += (strA != "" ? ", " : " ") + Program.strMP;

            if (strA != "")
            {
                Util.error( "Required column(s) not found: " + strA);
                return;
            }

            // Without a Units column, units are taken later from a closing parenthesis at the end
            // of each constituent name, or set to n/a.
            if (iUnits == -1)
                if (Util.request("You have not assigned a column for Units.  Units will be set to 'n/a' if not found " +
                                "at the end of the constituent name in parentheses.", MessageBoxIcon.Information, "OK", "Cancel") != "OK")
                    return;

            // The date format box can be typed into, so it may be empty, and the run cannot parse
            // dates without a format.
            if (cmbxDateFormat.Text == "")
            {
                Util.error("You must select a date format.");
                return;
            }

            // When there is a Flags column but no limit column, the user can say the Observed
            // column holds the reporting limits. The Observed index then also serves as the MDL or
            // PQL index, so one cell feeds both values.
            if (iFlag != -1)//if flags were assigned, ask for reporting limits if they weren't assigned
                if (iMDL == -1 && iPQL == -1)
                {
                    string strA1 = Util.request("You have assigned a Flags column but no reporting limit column (MDL or PQL). Are reporting limits in the Observed column?", MessageBoxIcon.Question, "Yes", "No", "Cancel");

                    // An empty reply is handled the same way as Cancel.
                    if (strA1 == "Cancel" || strA1 == "")
                        return;

                    if (strA1 == "Yes")
                    {

                        strA1 = Util.request("Are the reporting limits in the Observed column MDL or PQL?", MessageBoxIcon.Question, "MDL", "PQL", "Cancel");
                        if (strA1 == "Cancel" || strA1 == "")
                            return;
                        if (strA1 == "MDL")
                            iMDL = iObserved;
                        else
                            iPQL = iObserved;
                    }
                }

            // Counts characters for the progress percentage. EndOfStream is already true after the
            // last line is read, so that line is not added, and the total runs a little short,
            // which lets progress reach 100 before the last lines.
            long lInputLength = 0; //count characters so can get percentage complete
            System.IO.StreamReader inStream;
            try //open now so error is caught before hiding window
            {
                inStream = new System.IO.StreamReader(strInputFile);
                while ((strThisLine = inStream.ReadLine()) != null && !inStream.EndOfStream)
                    lInputLength += strThisLine.Length;
                inStream.Close();
            }
            catch(Exception ex)
            {
                Util.request(ex.Message, "Unable to open file");
                return;
            }
            
            long lCurrentLength = 0;
            
            // The log box now covers the grid, Import becomes Undo, Close becomes Accept, and the
            // title-bar buttons are hidden so the window cannot be closed while the run is in
            // progress.
            tbxOutput.Visible = true;
            btnContinue.Text = "Undo";
            btnCancel.Text = "Accept";
            ControlBox = false;
            tbxOutput.Text += Environment.NewLine + "Beginning import.";
            if (strExclusions != "Import All")
                tbxOutput.Text += Environment.NewLine + strExclusions;

            tbxOutput.Update();

            // These flags are shared with the Status form thread: bBatchMode is raised here and
            // lowered when the run ends, bBatchModePaused is polled inside the loop, and
            // iBatchPercentage carries the progress.
            Program.bBatchModePaused = false;
            Program.bBatchMode = true;

            // The Status form runs on its own thread through statusStart. The loop below treats
            // that thread ending as the import being stopped.
            Thread pWorker = new Thread(new ThreadStart(statusStart));
            pWorker.Start();

            while (Program.status == null); //wait, do not pass go
            while (Program.status.progressBar1 == null);
            // Reached only once Program.status and its progress bar exist, because the two loops
            // above spin until the worker thread has built them.
            Program.iBatchPercentage = 0;
            

            try //open really now
            {
                inStream = new System.IO.StreamReader(strInputFile);
            }
            catch (Exception ex)
            {
                Util.request(ex.Message, "Unable to open file");
                return;
            }

            // ParseExact with the chosen format is used for formats without separators and for
            // day-first formats. All other formats go through DateTime.Parse, which reads the text
            // by the current culture's rules and does not consult the selected format.
            bool blFourDigitYear = false;
            if ((!cmbxDateFormat.Text.Contains("-") && !cmbxDateFormat.Text.Contains("/"))
                || cmbxDateFormat.Text.StartsWith("dd")) //there is no method to ask for 4 digit year
                blFourDigitYear = true;

            try
            {
                using (OleDbConnection conn = new OleDbConnection(Program.dbConnectString))//ADO.NET connection
                {
                    conn.Open(); //needed to execute non-query command
                    
                    if (cbxHeaderRow.Checked) //skip the header source
                        strThisLine = inStream.ReadLine();

                    while (true) //until loop is broken
                    {
                        // Progress is the share of counted characters read so far. For example,
                        // 5,000 of 20,000 characters gives 25.
                        Program.iBatchPercentage = (int)(100d * lCurrentLength / lInputLength);
                        System.Threading.Thread.Sleep(0);//wait to get time from other thread

                        // While bBatchModePaused is true, the loop sets bMessageReceived and waits
                        // in half-second steps, then clears bMessageReceived once the pause ends.
                        if (Program.bBatchModePaused)
                        {
                            Program.bMessageReceived = true;
                            while (Program.bBatchModePaused) 
                                System.Threading.Thread.Sleep(500);
                            Program.bMessageReceived = false;
                        }
                        if (!pWorker.IsAlive)//then something went wrong in status form
                        {
                            // The stop note is put in front of the log so it is seen first. The
                            // rows already written stay until Undo.
                            tbxOutput.Text += Environment.NewLine + "Import cancelled.";
                            tbxOutput.Text = "Note: Import was stopped.  Click Undo if you would like to reverse changes to the database." + Environment.NewLine + tbxOutput.Text;
                            inStream.Close();
                            return;
                        }

                        // With STOP_ON_ERROR on, the run ends at the line after the first counted
                        // error. That line was already skipped, and rows inserted before it stay.
                        if (blStopOnError && iErrors > 0)
                        {
                            inStream.Close();
                            return;
                        }

                        //Get info from flat file

                        object resultObj;

                        int iConstituentID = -1;
                        int iMPID = -1;
                        // -999 marks a missing MDL, PQL or observed value (strSD). It is written
                        // into the data row as a plain number.
                        string strMDL = "-999";
                        string strPQL = "-999";
                        string strSD = "-999";
                        string strGradient = "d";

                        string strFlags = "";
                        string strUnits = "";
                        string strDate;
                        
                        // Set when the file's units differ from the stored units of the same
                        // constituent but a conversion exists. Observed values and limits are then
                        // multiplied by it before the insert.
                        double dConversionFactor = 1;
                        string strUnitsKnown = "";

                        if (iWarnings == iMaxWarnings)
                            writeWarningToScrollingList(Environment.NewLine + "Further warnings will not be displayed, per the setting in the Belrilin.ini file (FLAT_FILE_IMPORT/MAXIMUM_WARNINGS)." + Environment.NewLine);
                        if (iErrors == iMaxErrors)
                            writeErrorToScrollingList(Environment.NewLine + "Further errors will not be displayed, per the setting in the Belrilin.ini file (FLAT_FILE_IMPORT/MAXIMUM_ERRORS)." + Environment.NewLine);

                        strThisLine = inStream.ReadLine();

                        if (strThisLine == null) //end of file!
                            break;
                        
                        // Counted before the blank-line check, so blank lines still move the
                        // progress on, although line breaks are not counted.
                        lCurrentLength += strThisLine.Length;

                        if (strThisLine == "") continue;//ignore blank lines

                        // Single quotes become backticks before any field is taken, so names
                        // stored from this file carry backticks wherever the file had apostrophes.
                        strThisLine = strThisLine.Replace("'", "`"); //prevent insertion errors

                        if (achDelimiter[0] == ',')
                            strThisLine = processQuotes(strThisLine); //handle commas inside a cell of the spreadsheet

                        string[] astrParse = strThisLine.Split(achDelimiter);

                        // In tab files, where processQuotes is not run, any cell that still
                        // contains double quotes loses them and is trimmed.
                        if (strThisLine.Contains("\""))
                            for (int y = 0; y < astrParse.Length; y++)
                                if (astrParse[y].Contains("\""))
                                    astrParse[y] = astrParse[y].Replace("\"", "").Trim();
 
                        // n/a marks a missing CAS number. It is stored with a new constituent but
                        // left out of the Adding line in the log.
                        string strThisCAS = "n/a";
                        if (iCAS != -1)
                        {
                            if (astrParse.Length > iCAS)
                            {
                                strThisCAS = astrParse[iCAS].Trim();
                                if (strThisCAS == "")
                                    strThisCAS = "n/a"; //no CAS exists for this constituent
                            }
                        }

                        string strThisUnits = "n/a";
                        if (iUnits != -1)
                        {
                            if (astrParse.Length > iUnits)
                            {
                                strThisUnits = astrParse[iUnits].Trim();
                                if (strThisUnits == "")
                                    strThisUnits = "n/a"; //no units exist for this constituent
                                // Parentheses around units are removed, so for example (mg/L)
                                // becomes mg/L and matches the stored form.
                                if (strThisUnits.Contains("("))
                                    strThisUnits = strThisUnits.Replace("(", "").Replace(")", "");
                                strThisUnits = strThisUnits.Replace("�", "u");
                            }
                        }

                        // Lines too short to reach the Constituent column are skipped with an
                        // error.
                        if (astrParse.Length <= iConst)
                        {
                            writeErrorToScrollingList("ERROR - Line Ignored at " + Program.iBatchPercentage + "%.  Empty constituent name.");
                            continue;
                        }
                        string strConst = astrParse[iConst].Trim();
                        
                        if (iUnits == -1) //if there's no unit assigned...
                        {
                            // Example: "Lead (mg/L)" is taken apart from its end. Characters move
                            // into strThisUnits until the name ends with (, giving "mg/L)". The (
                            // and the trailing space then leave the name, giving "Lead", and the )
                            // leaves the units, giving "mg/L". "X ()" gives units n/a.
                            if (strConst.EndsWith(")"))//just before assigning constituent id, maybe the constituent name had units in parentheses at the end of it (ignore that data for reporting limits)
                            {
                                strThisUnits = "";
                                while (!strConst.EndsWith("("))
                                {
                                    char cA = strConst[strConst.Length - 1];
                                    strThisUnits = cA.ToString()+strThisUnits;
                                    strConst = strConst.Remove(strConst.Length - 1);
                                    // A name with no ( shrinks to under 2 characters. An error is
                                    // logged, and the check after the loop skips the line.
                                    if (strConst.Length < 2)
                                    {
                                        writeErrorToScrollingList("ERROR - Line Ignored at " + Program.iBatchPercentage + "%.  Unmatched parentheses when extracting units.");
                                        break;
                                    }
                                }
                                if (!strConst.EndsWith("("))
                                    continue;
                                strConst = strConst.Remove(strConst.Length - 1).Trim();
                                
                                if (strThisUnits == ")")
                                    strThisUnits = "n/a";
                                else
                                    strThisUnits = strThisUnits.Remove(strThisUnits.Length - 1);
                            }
                        }
                        // Any remaining parentheses in the name become square brackets before
                        // lookup and storage, so "Name (total)" is stored as "Name [total]".
                        if (strConst.Contains("("))
                            strConst = strConst.Replace("(", "[").Replace(")", "]");

                        // The VOC filter runs on the cleaned name, before any database lookup, so
                        // excluded lines add no constituent or point.
                        if (iExclusions != 0)
                        {
                            bool blIsVOC = Util.isVOC(strConst);
                            if (iExclusions == 1 & blIsVOC) //VOC exclusions on
                                continue;
                            else if (iExclusions == 2)//non-VOC exclusions on
                                if (!blIsVOC)
                                    continue;
                        }

                        
                        using (OleDbCommand cmdx = conn.CreateCommand())
                        {

                            // First lookup: exact name and units, both compared in lower case. A
                            // hit needs no conversion.
                            cmdx.CommandText = "SELECT constituentID FROM constituent WHERE LCase(name) = ? AND LCase(units) = ?";
                            cmdx.Parameters.AddWithValue("?", strConst.ToLower());
                            cmdx.Parameters.AddWithValue("?", strThisUnits.ToLower());
                            resultObj = cmdx.ExecuteScalar();
                            if (resultObj != null)
                            {
                                iConstituentID = (int)resultObj;
                            }
                            else
                            {
                                strUnitsKnown = "[UNKNOWN]";
                                if (strConst == "")
                                {
                                    // Here strSD is still -999 and strFlags still empty, so the
                                    // test in parentheses is false, and the silent skip depends
                                    // only on progress having reached 100.
                                    if (!(iErrors < iMaxErrors && strThisUnits != "n/a" && strThisCAS != "n/a" && strSD != "-999" && strFlags != "")
                                        && Program.iBatchPercentage >= 100)
                                        continue;//avoid log spam at the end of the file
                                    if (strThisLine.Trim() == "")
                                        writeErrorToScrollingList("ERROR - Empty line found at " + Program.iBatchPercentage + "%.");
                                    else
                                        writeErrorToScrollingList("ERROR - Line Ignored at " + Program.iBatchPercentage + "%.  Empty constituent name.");
                                    continue;
                                }
                                // Aliases are applied only after the exact lookup fails. The
                                // aliased name then goes through the name-only lookup below.
                                if (cbxUseStoredAliases.Visible && cbxUseStoredAliases.Checked)
                                    strConst = lookForAlias(strConst);

                                // Second lookup reads every stored units variant for the name. An
                                // exact units match (case-sensitive here) wins. Otherwise the
                                // first variant whose conversion factor is not NaN is used, and
                                // values are converted to those units.
                                cmdx.CommandText = "SELECT units, constituentID FROM constituent WHERE LCase(name) = ?"; //unfortunately Access ignores SQL collate
                                cmdx.Parameters.Clear();
                                cmdx.Parameters.AddWithValue("?", strConst.ToLower());
                            
                                OleDbDataReader resultsRdr = cmdx.ExecuteReader();
                                while (resultsRdr.Read())
                                {
                                    if (resultsRdr.GetString(0) == strThisUnits)
                                    {
                                        iConstituentID = resultsRdr.GetInt32(1);
                                        break;
                                    }

                                    strUnitsKnown = resultsRdr.GetString(0);

                                    if (!Double.IsNaN(
                                        Util.unitConversionFactor(strConst,strThisUnits,strUnitsKnown)))
                                    {
                                        iConstituentID = resultsRdr.GetInt32(1);
                                        strUnits = strUnitsKnown;
                                        dConversionFactor = Util.unitConversionFactor(strConst, strThisUnits, strUnits);
                                        break;
                                    }
                                }
                                // If there is still no match, an existing name with units that
                                // cannot be converted skips the line. A new name is inserted with
                                // the file's CAS and units, and its id is read back by name.
                                if (iConstituentID == -1) //if no match found
                                    if (resultsRdr.HasRows)
                                    {
                                        writeErrorToScrollingList("ERROR - Line Ignored at " + Program.iBatchPercentage + "%.  Inconsistent units for " + strConst + " that could not be converted: " + strThisUnits + ", " + strUnitsKnown + ".");
                                        continue;
                                    }
                                    else
                                    {
                                        // A new constituent triggers the closing note about
                                        // alternative spellings only when existing data is being
                                        // added to.
                                        if (blThisFileContainsExistingFile)
                                            blConstituentWasAdded = true;
                                        tbxOutput.Text += Environment.NewLine + "Adding constituent " 
                                            + strConst + " (" + strThisUnits + ")" + (strThisCAS.ToLower() == "n/a"?"":" "+strThisCAS);
                                        tbxOutput.Update();
                                        OleDbCommand cmdIns = conn.CreateCommand();
                                        cmdIns.CommandText = "INSERT INTO constituent (name, cas, units) VALUES (?, ?, ?)";
                                        cmdIns.Parameters.AddWithValue("?", strConst);
                                        cmdIns.Parameters.AddWithValue("?", strThisCAS);
                                        cmdIns.Parameters.AddWithValue("?", strThisUnits);
                                        cmdIns.ExecuteNonQuery();

                                        cmdIns.CommandText = "SELECT constituentID FROM constituent WHERE LCase(name) = ?";
                                        cmdIns.Parameters.Clear();
                                        cmdIns.Parameters.AddWithValue("?", strConst.ToLower());
                                        iConstituentID = (int)cmdIns.ExecuteScalar();
                                    }
                                resultsRdr.Close();
                            }
                            


                            if (astrParse.Length <= iWell)
                            {
                                writeErrorToScrollingList("ERROR - Line Ignored at " + Program.iBatchPercentage + "%.  Empty " + Program.strMP + " name.");
                                continue;
                            }
                            // Point names lose all spaces, and their parentheses become square
                            // brackets. For example, "MW 1 (new)" becomes "MW1[new]".
                            string strMP = astrParse[iWell].Trim().Replace(" ","").Replace("(", "[").Replace(")", "]");
                            // Names longer than 16 characters are cut to 16, with a single notice
                            // per run, so two long names that share their first 16 characters end
                            // up as one point.
                            if (strMP.Length > 16)
                            {
                                if (!blLongMPWarning)
                                {
                                    tbxOutput.Text += Environment.NewLine + "Important: " + Program.strMP + " names > 16 characters will be truncated.";
                                    tbxOutput.Update();
                                    blLongMPWarning = true;
                                }
                                strMP = strMP.Substring(0, 16); //database field is 16 chars only
                            }
                            OleDbCommand cmdy = conn.CreateCommand();
                            // The lookup ignores case and uses the cleaned name. A hit reuses the
                            // existing point.
                            cmdy.CommandText = "SELECT monitoringPointID FROM monitoringPoint WHERE LCase(name) = ?";
                            cmdy.Parameters.AddWithValue("?", strMP.ToLower());
                            resultObj = cmdy.ExecuteScalar();
                            if (resultObj != null)
                                iMPID = (int)resultObj;
                            else
                            {
                                if (strMP == "")
                                {
                                    writeErrorToScrollingList("ERROR - Line Ignored at " + Program.iBatchPercentage + "%.  Empty " + Program.strMP + " name");
                                    continue;
                                }
                                // When adding to existing data, the first unknown point prompts
                                // once. Add All or Ignore All then applies to every later new
                                // point, and Cancel ends the run with the rows inserted so far
                                // kept until Undo.
                                if (blThisFileContainsExistingFile)
                                {
                                    if (!blWarnedAboutMP)
                                    {
                                        blWarnedAboutMP = true;
                                        string strMPAction = Util.request("The flat file contains at least one monitoring point name not in the existing file: " + strMP + ".  You can Add All new monitoring points (you will have the opportunity to Alias different spellings later) or Ignore them.", MessageBoxIcon.Question, "Add All", "Ignore All", "Cancel");
                                        Program.bBringStatusWindowToFront = true;
                                        if (strMPAction == "Cancel" || strMPAction == "")
                                        {
                                            tbxOutput.Text += Environment.NewLine + "Import cancelled.";
                                            inStream.Close();
                                            return;
                                        }
                                        if (strMPAction == "Ignore All")
                                            blIgnoreNewMPs = true;
                                    }
                                    if (blIgnoreNewMPs)
                                        continue;
                                }
                                // A new point's gradient comes from the Gradient column when one
                                // is present: down and up in any case become d and u, an empty
                                // cell becomes d, and any other text is kept for the check below.
                                // Without such a column, the user is asked for each new point
                                // unless Always D was chosen.
                                strGradient = "d";

                                if (iGrad != -1 && astrParse.Length > iGrad)
                                {
                                    strGradient = astrParse[iGrad].Trim();
                                    if (strGradient.Length > 1)
                                    {
                                        if (strGradient.ToLower() == "down")
                                            strGradient = "d";
                                        else if (strGradient.ToLower() == "up")
                                            strGradient = "u";
                                    }
                                    if (strGradient == "")
                                        strGradient = "d";
                                }
                                else
                                {
                                    if (!blSetGradientToDown)
                                    {
                                        // The reply is lowercased, so the captions D, U, Always D
                                        // and Cancel are compared as d, u, always d and cancel.
                                        strGradient = Util.request(Program.strMP + " " + strMP + ": (D)ownstream/downgradient/downwind or (U)p?", MessageBoxIcon.Question, "D", "U", "Always D", "Cancel").ToLower();
                                        Program.bBringStatusWindowToFront = true;
                                    }
                                    if (strGradient == "cancel")
                                    {
                                        tbxOutput.Text += Environment.NewLine + "Import cancelled.";
                                        inStream.Close();
                                        return;
                                    }
                                    if (strGradient == "always d")
                                    {
                                        blSetGradientToDown = true;
                                        strGradient = "d";
                                    }
                                    if (strGradient == "")
                                        strGradient = "d";
                                }
                                
                                tbxOutput.Text += Environment.NewLine + "Adding " + Program.strMP + " " + strMP + " (" + strGradient + ")";
                                tbxOutput.Update();

                                // Anything other than d or u in either case is replaced by d with
                                // a note. For example, a cell reading "side" is stored as d,
                                // although the Adding line above still shows "side".
                                if (strGradient.ToLower() != "d" && strGradient.ToLower() != "u")
                                {
                                    tbxOutput.Text += Environment.NewLine + "Cannot understand gradient, using 'd'";
                                    strGradient = "d";
                                }

                                // The id comes from MonitoringPoint.getNextFreeID and is written
                                // into the SQL text directly. The name and gradient are passed as
                                // parameters.
                                iMPID = MonitoringPoint.getNextFreeID();

                                OleDbCommand cmdim = conn.CreateCommand();
                                cmdim.CommandText = "INSERT INTO monitoringPoint (monitoringPointId, name, gradient) " +
                                                        "VALUES (" + iMPID + ", ?, ?)"; 
                                cmdim.Parameters.AddWithValue("?", strMP);
                                cmdim.Parameters.AddWithValue("?", strGradient);
                                cmdim.ExecuteNonQuery();

                            }//If it gets here then point was created or already existed.

                            if (iMDL != -1) //use id first since if it's 0 then assume n/a
                                if (astrParse.Length > iMDL)
                                {
                                    // Thousands separators are removed, so "1,000" is tested as
                                    // 1000. A blank or non-numeric limit becomes -999.
                                    strMDL = astrParse[iMDL].Trim().Replace(",","");
                                    if (strMDL=="")
                                        strMDL = "-999";
                                    if (!Stats.isNumber(strMDL))
                                        strMDL = "-999";
                                }
                            
                            if (iPQL != -1) //use id first since if it's 0 then assume n/a
                                if (astrParse.Length > iPQL)
                                {
                                    strPQL = astrParse[iPQL].Trim().Replace(",", "");
                                    if (strPQL == "" || strPQL.ToLower()=="n/a")
                                        strPQL = "-999";
                                    if (!Stats.isNumber(strPQL))
                                        strPQL = "-999";
                                }
                            // The MDL as read is kept. Rows not logged as non-detects (system flag
                            // other than 1) store this value, while non-detects store the adjusted
                            // strMDL.
                            string strOriginalMDL = strMDL;
                            // Non-detect limit choice: <PQL stores the negated PQL, or -999 when
                            // there is no PQL. "<PQL, <MDL if PQL missing" does the same only when
                            // a PQL exists. <MDL keeps the MDL. For example, a PQL of 5 gives -5.
                            if (rbtnNDLTPQL.Checked)
                                if (strPQL == "-999")
                                    strMDL = "-999";
                                else
                                    strMDL = (-1*Double.Parse(strPQL)).ToString();
                            if (rbtnNDLTPQL_Or_MDL.Checked)
                                if (strPQL != "-999")
                                    strMDL = (-1 * Double.Parse(strPQL)).ToString();

                            if (astrParse.Length <= iDate)
                            {
                                writeErrorToScrollingList("ERROR - Line Ignored at " + Program.iBatchPercentage + "%.  Missing date.");
                                continue;
                            }
                            strDate = astrParse[iDate].Trim();

                            DateTime dtDate;
                            try
                            {
                                // For separator-free and day-first formats, a value one character
                                // shorter than the format gets a leading zero. For example,
                                // 1021995 under mmddyyyy becomes 01021995, which is 2 January
                                // 1995.
                                if (blFourDigitYear)
                                {
                                    if(strDate.Length==cmbxDateFormat.Text.Length-1)
                                        strDate = "0"+strDate; //fix for converting one digit months
                                    dtDate = DateTime.ParseExact(strDate, cmbxDateFormat.Text.Replace("mm", "MM"), null, System.Globalization.DateTimeStyles.None);
                                }
                                else
                                {
                                    dtDate = DateTime.Parse(strDate);
                                }
                            }
                            catch (Exception)
                            {
                                writeErrorToScrollingList("ERROR - Line Ignored at " + Program.iBatchPercentage + "%.  Not a date or does not match format (" + cmbxDateFormat.Text.Replace("mm", "MM") + "): " + strDate);
                                continue;
                            }

                            strFlags = ""; //unless it's assigned

                            if (iFlag != -1)
                                if (astrParse.Length > iFlag)
                                {
                                    // Flags are cleaned: parentheses and commas are dropped, n/a
                                    // becomes empty, and text longer than 4 characters is cut to 3
                                    // with a warning. For example, "(J,B)" becomes "JB".
                                    strFlags = astrParse[iFlag].Trim();
                                    if (strFlags.Contains("("))
                                        strFlags = strFlags.Replace("(","").Replace(")","");
                                    strFlags = strFlags.Replace(",","");

                                    if (strFlags.ToLower() == "n/a")
                                        strFlags = "";
                                    if (strFlags.Length > 4)
                                    {
                                        writeWarningToScrollingList("Flags are limited to 3 characters.  " + strFlags + " will be truncated to " + strFlags.Substring(0, 3));
                                        strFlags = strFlags.Substring(0, 3);
                                    }
                                }

                            // Uppercasing makes the letter-marker checks below case-insensitive.
                            strFlags = strFlags.ToUpper();
                            if (!blThereWereOOFlagsWarning && strFlags.Contains("O"))
                                blThereWereOOFlagsWarning = true;

                            // strST is the system flag: 0 for a detected value, 1 for a non-detect
                            // logged by its limit, and 2 for the trace long form with MDL, PQL and
                            // observed. The insert adds 10 to mark the rows of this run.
                            string strST = "0";//setting for system flags below
                            // Non-detect test: with the all-markers option, any of ND, U or <
                            // counts; otherwise only the chosen marker does. For example, flags
                            // "UJ" count as a non-detect under the default, and the matched
                            // markers are removed, leaving "J".
                            if (blTreatNDAsND && (strFlags.Contains("ND") || strFlags.Contains("U") || strFlags.Contains("<"))
                                || strFlags.Contains(cmbxNonDetectFlag.Text)) 	//check for ND
                            {
                                blThisFileContainsNDorTrace = true;

                                strST = "1";  //use mdl (for nds and trace) and set flags
                                if (blTreatNDAsND)
                                    strFlags = strFlags.Replace("ND", "").Replace("U", "").Replace("<", "");
                                else
                                    strFlags = strFlags.Replace(cmbxNonDetectFlag.Text, "");
                                // A non-detect needs a limit. Under <PQL that limit is the negated
                                // PQL, so a missing PQL also skips the line.
                                if (strMDL == "-999")
                                {
                                    writeErrorToScrollingList("ERROR - Line Ignored at " + Program.iBatchPercentage + "%.  Flag indicates Non-detect but "+(rbtnNDLTPQL.Checked?" PQL":" detection limit")+" unknown: " + strMP + ", " + strConst + ", " + strDate);
                                    continue;
                                }
                            }
                            // The trace test mirrors the non-detect test, using J or TR. Observed
                            // (flag) leaves strST as it is. <PQL(flag) logs the row as a
                            // non-detect at the PQL. The long form sets strST to 2 and removes the
                            // trace markers from the flags.
                            if (blTreatTraceAsND && (strFlags.Contains("J") || strFlags.Contains("TR"))
                                || strFlags.Contains(cmbxTraceFlag.Text))	//check for trace
                            {
                                blThisFileContainsNDorTrace = true;

                                if (rbtnTraceLongForm.Checked)
                                    strST = "2";//will do obs & MDL check, then continue now
                                else if(rbtnTraceLTPQL.Checked)
                                {
                                    strST = "1";
                                    // The PQL text is used as the limit exactly as read.
                                    strMDL = strPQL;
                                }
                                
                                if (rbtnTraceLongForm.Checked)
                                {
                                    if (blTreatTraceAsND)
                                        strFlags = strFlags.Replace("J", "").Replace("TR", "");
                                    else
                                        strFlags = strFlags.Replace(cmbxTraceFlag.Text, "");
                                }
                                // With the all-markers trace option, flags are rewritten to the
                                // trace letter selected in Program.optionsInUse.ARLWindow. For
                                // example, with J selected, TR becomes J, and JTR becomes JJ and
                                // then J.
                                if (blTreatTraceAsND && Program.optionsInUse.ARLWindow.rbtnJ.Checked)
                                    strFlags = strFlags.Replace("TR", "J").Replace("JJ", "J");
                                else if (blTreatTraceAsND && Program.optionsInUse.ARLWindow.rbtnTR.Checked)
                                    strFlags = strFlags.Replace("J", "TR").Replace("TRTR", "TR");
                                    
                                // Operator precedence makes this (long form and no MDL) or (not
                                // Observed and no PQL). Both non-Observed options therefore need a
                                // PQL, and the long form also needs an MDL.
                                if (rbtnTraceLongForm.Checked && strMDL == "-999" || !rbtnTraceObserved.Checked && strPQL =="-999")
                                {
                                    writeErrorToScrollingList("ERROR - Line Ignored at " + Program.iBatchPercentage + "%.  Flag indicates Trace but " + (rbtnTraceLongForm.Checked ? "MDL and/or " : "") + "PQL unknown: " + strMP + ", " + strConst + ", " + strDate);
                                    continue;
                                }
                            }
                            strFlags = strFlags.Replace(" ", ""); //bugfix for trailing spaces

                            // A missing Observed cell skips only detected rows. Non-detect and
                            // trace rows can go in without one, and their strSD stays -999.
                            if (astrParse.Length <= iObserved && strST=="0")
                            {
                                writeErrorToScrollingList("ERROR - Line Ignored at " + Program.iBatchPercentage + "%.  Observed field missing.");
                                continue;
                            }
                            // The Observed cell is read for detected rows, and for long-form trace
                            // rows only when it holds a number.
                            if (strST == "0" || (rbtnTraceLongForm.Checked && strST == "2"
                            && astrParse.Length > iObserved && Stats.isNumber(astrParse[iObserved].Trim())))
                            {
                                strSD = astrParse[iObserved].Trim().Replace(",", "");
                                // For text values, unless <MDL is chosen, an available PQL
                                // replaces the MDL. Values starting with ND, U or <, or equal to
                                // BLOD, become non-detects, with the limit taken from the text
                                // when none was given. For example, "ND<0.5" gives 0.5 and "<2"
                                // gives 2.
                                if (!Stats.isNumber(strSD))
                                {
                                    if (!rbtnNDLTMDL.Checked && strPQL!="-999")//we can choose to log non-detects using reporting limit, which might be PQL
                                        strMDL = strPQL;
                                    if (strSD.ToUpper().StartsWith("ND") || strSD.ToUpper() == "BLOD" || strSD.ToUpper().StartsWith("U"))
                                    {
                                        if (strMDL == "-999")
                                        {
                                            strMDL = strSD.ToUpper().Replace("ND<", "").Replace("ND", "").Replace("BLOD","");
                                            if (strMDL == "" || !Stats.isNumber(strMDL)) 
                                            {
                                                writeErrorToScrollingList("ERROR - Line Ignored at " + Program.iBatchPercentage + "%.  Flag indicates Non-detect but RL unknown: " + strMP + ", " + strConst + ", " + strDate);
                                                continue; 
                                            }
                                        }
                                        strST = "1";
                                        strSD = "-999";
                                        blThisFileContainsNDorTrace = true;
                                        // The minus sign is added only when it is missing, so a
                                        // PQL that was already negated does not flip back to
                                        // positive.
                                        if (!rbtnNDLTMDL.Checked && !strMDL.StartsWith("-"))
                                            strMDL = "-" + strMDL;
                                    }
                                    if (strSD.ToUpper().StartsWith("<"))
                                    {
                                        if (strMDL == "-999")
                                        {
                                            strMDL = strSD.ToUpper().Substring(1);
                                            if (strMDL == "") { writeErrorToScrollingList("ERROR - Line Ignored at " + Program.iBatchPercentage + "%.  Flag indicates Non-detect but RL unknown: " + strMP + ", " + strConst + ", " + strDate); continue; }
                                            if (!Stats.isNumber(strMDL)) { writeErrorToScrollingList("ERROR - Line Ignored at " + Program.iBatchPercentage + "%.  Flag indicates Non-detect but RL (" + strMDL + ") not a number: " + strMP + ", " + strConst + ", " + strDate); continue; }
                                        }
                                        strST = "1";
                                        strSD = "-999";
                                        blThisFileContainsNDorTrace = true;
                                        if (!rbtnNDLTMDL.Checked && !strMDL.StartsWith("-"))
                                            strMDL = "-" + strMDL;
                                    }

                                    // Anything still not numeric skips the line: n/a silently, and
                                    // an empty cell or any other text with an error.
                                    if (!Stats.isNumber(strSD)) // if it's still not a number after the ND and < checks
                                    {
                                        if (strSD.ToLower() == "n/a") // some strings are common, let's just ignore them
                                            continue;
                                        else if(strSD=="" && strST=="0")
                                        {
                                            writeErrorToScrollingList("ERROR - Line Ignored at " + Program.iBatchPercentage + "%. Missing Observed value: " + strMP + ", " + strConst + ", " + strDate);
                                            continue;
                                        }
                                        else
                                        {
                                            writeErrorToScrollingList("ERROR - Line Ignored at " + Program.iBatchPercentage + "%.  Cannot understand text in Observed column: " + strSD + "  " + strMP + ", " + strConst + ", " + strDate);
                                            continue;
                                        }
                                    }
                                }
                            }

                            // When a conversion applies, each value present is multiplied by the
                            // factor, and a negated limit stays negative. For example, a factor of
                            // 1000 turns an observed 0.005 into 5.
                            if (dConversionFactor != 1)
                            {
                                writeWarningToScrollingList("Converting from " + strThisUnits + " to " + strUnits + ": " + strConst);
                                if (strSD != "-999")
                                    strSD = ((double)(double.Parse(strSD) * dConversionFactor)).ToString();
                                if (strMDL != "-999")
                                    strMDL = ((double)(double.Parse(strMDL.Replace(" ", "")) * dConversionFactor)).ToString();
                                if (strPQL != "-999")
                                    strPQL = ((double)(double.Parse(strPQL) * dConversionFactor)).ToString();
                                if (strOriginalMDL != "-999")
                                    if (Stats.isNumber(strOriginalMDL))
                                        strOriginalMDL = ((double)(double.Parse(strOriginalMDL) * dConversionFactor)).ToString();
                            }

                            // Duplicates are looked up in data_backup, the snapshot taken before
                            // this run. Rows inserted earlier from this same file are therefore
                            // never reported as duplicates. The date is matched as a #...# literal
                            // built in month/day/year order.
                            OleDbCommand cmdimp = conn.CreateCommand();
                            if (blThisFileContainsExistingFile)
                                cmdimp.CommandText = "SELECT systemFlags FROM data_backup WHERE constituentID = " + iConstituentID + " AND monitoringPointID = " + iMPID + " AND sampledate = #" + dtDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "#";
                            // Without existing data there is no lookup, and every row is inserted.
                            if (!blThisFileContainsExistingFile || cmdimp.ExecuteScalar() == null)
                            {
                                blThisFileContainsObservedData = true; //at least one record gets inserted
                                // Values go into the SQL text as bare numbers and the date as
                                // MM/dd/yyyy text; only the flags are a parameter. systemflags is
                                // strST plus 10, for example 11 for a non-detect, so this run's
                                // rows can be told apart until the flags are lowered.
                                cmdimp.CommandText = "INSERT INTO data (constituentID, monitoringPointID, mdl, pql, observed, sampledate, userflags, systemflags) values ("+iConstituentID+","+iMPID+","+(strST!="1"?strOriginalMDL:strMDL)+","+strPQL+","+strSD+",'"+dtDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "',?," + (int.Parse(strST) + 10) + ")";
                                cmdimp.Parameters.AddWithValue("?", strFlags);
                                cmdimp.ExecuteNonQuery();
                            }
                            else
                            {
                                // The user is asked about each duplicate until an All choice is
                                // made. Replace first deletes the rows for the same constituent,
                                // point and date whose systemFlags is below 10, which are rows not
                                // added by this run. Both Replace and Add then insert the new row.
                                if (!strFileAction.Contains(" All"))
                                {
                                    strFileAction = Util.request("The output file already contains data for " + strConst + " " + strMP + " " + dtDate.ToShortDateString() + ".  You may replace the existing value(s) or Add the new value as a duplicate.", MessageBoxIcon.Warning, "Replace", "Replace All", "Add", "Add All", "Cancel");
                                    Program.bBringStatusWindowToFront = true;
                                    tbxOutput.Text += Environment.NewLine + "The output file already contains data for " + strConst + " " + strMP + " " + dtDate.ToShortDateString() + ".  User's choice: "+strFileAction;
                                    tbxOutput.Update();

                                    // Cancel returns at once. The finally block still lowers the
                                    // marker flags and releases the status thread.
                                    if (strFileAction == "Cancel")
                                    {
                                        inStream.Close();
                                        return;
                                    }
                                    Cursor.Current = Cursors.WaitCursor;
                                }
                                if (strFileAction.Contains("Replace"))
                                {
                                    cmdimp.CommandText = "DELETE FROM data WHERE constituentID = "+iConstituentID+" AND monitoringPointID = "+iMPID+" AND sampledate = #"+dtDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture)+ "# AND systemFlags < 10";
                                    cmdimp.ExecuteNonQuery();
                                }
                                blThisFileContainsObservedData = true;
                                cmdimp.CommandText = "INSERT INTO data (constituentID, monitoringPointID, mdl, pql, observed, sampledate, userflags, systemflags) values (" + iConstituentID + "," + iMPID + "," + (strST != "1" ? strOriginalMDL : strMDL) + "," + strPQL + "," + strSD + ",'" + dtDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "',?," + (int.Parse(strST) + 10) + ")";
                                cmdimp.Parameters.AddWithValue("?", strFlags);
                                cmdimp.ExecuteNonQuery();
                            }
                        }
                    }
                    Program.bBatchMode = false; //stop worker thread
                    Program.bMessageReceived = true;

                    // Notes a file that inserted data but had no non-detect or trace rows, which
                    // is allowed.
                    if (!blThisFileContainsNDorTrace & blThisFileContainsObservedData)
                    {
                        tbxOutput.Text += Environment.NewLine + "Warning: no non-detect/trace values were found in the file.";
                        tbxOutput.Update();
                        Util.request("Warning: no non-detect/trace values were found in the file.  This is not necessarily a problem, but is notable.");
                        Program.bBringStatusWindowToFront = true;
                    }
                    // When nothing was inserted, this is counted as an error, so the closing
                    // message reports that errors were found.
                    if (!blThisFileContainsObservedData)
                    {
                        tbxOutput.Text += Environment.NewLine + "ERROR: no data to import.";
                        tbxOutput.Update();
                        iErrors++;
                        Util.request("ERROR: no data to import.");
                        Program.bBringStatusWindowToFront = true;
                    }

                    OleDbCommand cmdf = conn.CreateCommand();
                    // Lowers the +10 marker on this run's rows back to 0, 1 or 2. The finally
                    // block repeats this. Once this statement has run, no row of
                    // this run is above 9, so the repeat only matters when the loop was left
                    // early.
                    cmdf.CommandText = "UPDATE data SET systemFlags = (systemFlags - 10) WHERE systemFlags > 9";
                    cmdf.ExecuteNonQuery();

                    // FlatFile_FormClosing looks for exactly this text to return OK, so changing
                    // it changes the dialog result.
                    tbxOutput.Text += Environment.NewLine + Environment.NewLine + "Import finished normally.";
                    if (blConstituentWasAdded)
                        Util.request("Note: at least one constituent found in the flat file was not found in the file being appended to, and was added as a new constituent.  This can sometimes result from different spellings, e.g. TDS vs. Total Dissolved Solids.  You should scroll through the output carefully noting any lines that say 'Adding Constituent' and verify that they are in fact new constituents, and not different spellings of existing constituents.  If you need to Alias (or combine) constituents, this is available under File->Edit Current Data File.", MessageBoxIcon.Warning, "OK");
                    if (iErrors > 0)
                    {
                        // The Undo hint is given only when the run added to existing data.
                        tbxOutput.Text = "Errors were found (details are below)." + (blThisFileContainsExistingFile ? "  Click Undo if you would like to reverse changes to the database." : "") + Environment.NewLine + tbxOutput.Text;
                        Util.request("Errors were found (rows that generated errors were ignored).  Scroll through the output for details.");
                    }
                    else
                        Util.request("Import succeeded.");
                } //end of using block

                Hide();
                Show();
            }
            catch(Exception ex)
            {
                // Any unexpected failure ends the run with a message. The finally block still
                // lowers the marker flags and stops the status thread.
                Util.request(ex.Message, "Error importing data");
                tbxOutput.Text += Environment.NewLine + Environment.NewLine + "Import stopped.";
                inStream.Close();
                return;
            }
            finally 
            {
                System.Threading.Thread.Sleep(500);//wait for worker to pause

                if (blThisFileContainsExistingFile)
                {
                    DB.writeFileIndicatingMajorChanges();
                    System.Threading.Thread.Sleep(5);
                }
                if(inStream!=null) //can be null if errors were encountered on open
                    inStream.Close();//make sure it's closed even if an exception was thrown above

                // Repeated from the normal path so the status thread is also released after a
                // cancel, an error or an early return.
                Program.bBatchMode = false; //stop worker thread
                Program.bMessageReceived = true;
                
                //undo temp system flag changes
                    using (OleDbConnection conn = new OleDbConnection(Program.dbConnectString))//ADO.NET connection
                    {
                        conn.Open();
                        OleDbCommand cmdf = conn.CreateCommand();
                        cmdf.CommandText = "UPDATE data SET systemFlags = (systemFlags - 10) WHERE systemFlags > 9";
                        cmdf.ExecuteNonQuery();
                        Log.log("reset temp system flags");
                    }
            }
            // The note about O is logged once per run, after everything else, if any stored flag
            // contained that letter.
            if (blThereWereOOFlagsWarning)
                Log.log("Note: the flag 'O' is reserved for Outliers.  If it has any other meaning in your data file, another character should be substituted.",
                    Log.LogPriority.f_alsoBatchLogOrDialog);
        }

        /// <summary>
        /// Runs on the worker thread. It creates the Status form in Program.status and shows it
        /// modally, so the thread lives until that dialog closes. btnContinue_Click polls for the
        /// form and checks whether the thread is still alive.
        /// </summary>
        private void statusStart()
        {
            Program.status = new Status();
            Program.status.ShowDialog();
        }

        /// <summary>
        /// Reads files saved in the original file format exported from WQDB before version 2.
        /// </summary>
        public static bool makeFlatFileFromDumpStat(string fn)
        {
            string strThisLine;
            System.IO.StreamReader inStream;
            System.IO.StreamWriter outStream;
            int iConstStart = -1;
            int iWellEnd = -1;
            int iDateEnd = -1;
            int iUnitsEnd = -1;

            // A .csv input is copied unchanged to a .t~p file with the same, fully lowercased
            // path, and counts as converted.
            if (fn.ToLower().EndsWith(".csv"))
            {
                System.IO.File.Copy(fn, fn.ToLower().Replace(".csv", ".t~p"), true);
                return true;
            }

            // The output path replaces the last four characters (the dot and extension) with .t~p,
            // so data.txt becomes data.t~p.
            string fnO = fn.Substring(0, fn.Length - 4) + ".t~p";	//output file
            int iLength;

            try
            {
                inStream = new System.IO.StreamReader(fn);
            }
            catch (Exception e)
            {
                Util.request(e.Message, "Unable to open file");
                return false;
            }

            strThisLine = inStream.ReadLine();
            // The report layout is recognised by its first two lines. On a mismatch, the reason is
            // left in Program.genericObject and false is returned.
            if (strThisLine == null || (!strThisLine.Contains("Database Records for") && !strThisLine.Contains("Sampling Data for")))
            {
                Program.genericObject = "not a dumpstat file?";
                return false;
            }

            strThisLine = inStream.ReadLine();
            if (strThisLine == null || !strThisLine.Contains("Constituent "))
            {
                Program.genericObject = "not a dumpstat file?";
                return false;
            }

            // Field positions are found by scanning the heading line for letters: from index 10
            // the first S gives iConstStart, the next e at least 12 further gives iWellEnd, then
            // the next r gives iDateEnd, and then "Un" gives iUnitsEnd. Every slice below depends
            // on these fixed-width positions.
            string strTest = (string)strThisLine.Clone();
            iLength = strTest.Length;

            for (int x = 10; x < iLength; x++)
                if (strTest[x] == 'S')
                {
                    iConstStart = x;
                    break;
                }
            for (int x = iConstStart + 12; x < iLength; x++)
                if (strTest[x] == 'e')
                {
                    iWellEnd = x;
                    break;
                }
            for (int x = iWellEnd + 6; x < iLength; x++)
                if (strTest[x] == 'r')
                {
                    iDateEnd = x;
                    break;
                }
            for (int x = iDateEnd + 6; x < iLength; x++)
                if (strTest[x] == 'U' && strTest[x + 1] == 'n')
                {
                    iUnitsEnd = x;
                    break;
                }

            
            try
            {
                outStream = new System.IO.StreamWriter(fnO);
            }
            catch (Exception e)
            {
                Util.request(e.Message, "Unable to open temp file for writing");
                return false;
            }

            // The tab header uses words that the header detectors recognise (const, well, date,
            // result, units, dl in MDL, flag), so loadFile can mark it as a header and assign
            // every role from it.
            outStream.WriteLine("Const\tWell\tDate\tResult\tUnits\tMDL\tFlag");
            while ((strThisLine = inStream.ReadLine()) != null)
            {
                // The text before iConstStart goes under Const. The slice from iConstStart goes
                // under Well, with spaces turned into underscores that are removed again when it
                // is longer than 12 characters.
                string strbuf = strThisLine.Substring(0, iConstStart - 1).Trim();
                string strbuf2 = strThisLine.Substring(iConstStart, iWellEnd - 10 - iConstStart).Trim().Replace(" ","_");
                if (strbuf2.Length > 12)
                    strbuf2 = strbuf2.Replace("_", ""); //reverse automatic underscoring of long names in dumpstat

                // The 10 characters ending just before iWellEnd are taken as the date. Result and
                // units run from iDateEnd and iUnitsEnd to the end of the line.
                string strbuf3 = strThisLine.Substring(iWellEnd - 9, 10).Trim(); //date
                string strbuf4 = strThisLine.Substring(iDateEnd).Trim();	//result
                string strbuf5 = strThisLine.Substring(iUnitsEnd).Trim().Replace(" ","_");	//units
                if (strbuf5.Length > 8)
                    strbuf5 = strbuf5.Replace("_", "");
                string strbuf6 = "";   //possibly building flag if there are multiple conditions. Only one flag per record in new version.

                // A result containing ND gets flag ND, and an asterisk between iWellEnd and
                // iDateEnd adds O, so the flag can be ND, O or NDO.
                if (strbuf4.Contains("ND"))
                    strbuf6 += "ND";

                if (strThisLine.Substring(iWellEnd, iDateEnd - iWellEnd).Contains("*"))    //outlier flag
                    strbuf6 += "O";

                // The result's first space-separated word goes under Result, and its second word,
                // if any, under MDL. For example, text starting with "ND 0.5" writes ND and 0.5.
                string[] astrResult = strbuf4.Split(new char[1] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                outStream.WriteLine(strbuf + "\t" + strbuf2 + "\t" + strbuf3 + "\t" + strbuf4.Split(new char[1] { ' ' })[0] + "\t" + strbuf5 + "\t" + (astrResult.Length > 1 ? astrResult[1] : "") + "\t" + strbuf6);
            }
            outStream.Close();
            inStream.Close();
            return true;

        }

        /// <summary>
        /// Closing always empties the three backup tables, so after this Undo cannot be done. The
        /// dialog result is OK only when the log contains the normal-finish text.
        /// </summary>
        private void FlatFile_FormClosing(object sender, FormClosingEventArgs e)
        {
            try //clear the undo backup tables
            {
                using (OleDbConnection conn = new OleDbConnection(Program.dbConnectString))//ADO.NET connection
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "DELETE FROM data_backup";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM constituent_backup";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM monitoringPoint_backup";
                    cmd.ExecuteNonQuery();
                }
            }
            catch(Exception ex)
            {
                Log.log("Error deleting backup tables: "+ex.Message);
            }

            if (tbxOutput.Text.Contains("Import finished normally."))
                DialogResult = DialogResult.OK;
            else
                DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Reads the settings in the order the save handler writes them. A file starting with v.2
        /// has the exclusions label next; otherwise the first line is the date format index. Any
        /// parse failure stops the restore part-way and shows a message.
        /// </summary>
        private void retrieveSavedSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd1 = new OpenFileDialog();
            ofd1.CheckFileExists = true;
            ofd1.Filter = "Belrilin Saved Importer Settings Files (*.sis)|*.sis";
            ofd1.DefaultExt = ".sis";
            ofd1.AddExtension = true;
            ofd1.CheckFileExists = true;
            ofd1.Title = "Specify Saved Settings File:";
            ofd1.ValidateNames = true;
            if (ofd1.ShowDialog() != DialogResult.OK)
                return;

            System.IO.StreamReader tr1 = null;
            try
            {
                tr1 = new System.IO.StreamReader(ofd1.FileName);
                string strNumber = tr1.ReadLine();

                if (strNumber == "v.2")
                {
                    strNumber = tr1.ReadLine();
                    lblExclusions.Text = strNumber;
                    // The label text becomes strExclusions only when it lacks "...". The
                    // designer's "Exclude Data..." text therefore leaves the current exclusions
                    // unchanged.
                    if(!strNumber.Contains("..."))
                        strExclusions = strNumber;
                    cmbxDateFormat.SelectedIndex = int.Parse(tr1.ReadLine());
                }
                else
                {
                    cmbxDateFormat.SelectedIndex = int.Parse(strNumber);
                }

                cmbxNonDetectFlag.SelectedIndex = int.Parse(tr1.ReadLine());
                cmbxTraceFlag.SelectedIndex = int.Parse(tr1.ReadLine());
                cbxHeaderRow.Checked = bool.Parse(tr1.ReadLine());
                rbtnTraceLTPQL.Checked = bool.Parse(tr1.ReadLine());
                rbtnTraceObserved.Checked = bool.Parse(tr1.ReadLine());
                rbtnTraceLongForm.Checked = bool.Parse(tr1.ReadLine());
                rbtnNDLTMDL.Checked = bool.Parse(tr1.ReadLine());
                rbtnNDLTPQL.Checked = bool.Parse(tr1.ReadLine());

                // Only as many roles as both the file and the current grid hold are restored, and
                // any extra saved lines are left unread.
                int iMax = Math.Min(int.Parse(tr1.ReadLine()), dataGridView1.ColumnCount);

                for(int i=0;i<iMax;i++)
                {
                    string strThis = tr1.ReadLine();
                    // Each dropdown is replaced by a clone carrying the saved value instead of
                    // being edited in place. The check after it only logs a note when the value
                    // did not take.
                    DataGridViewComboBoxCell dCell = 
                        (DataGridViewComboBoxCell)((DataGridViewComboBoxCell)dataGridView1.Rows[0].Cells[i]).Clone();
                    dCell.Value = strThis;
                    dataGridView1.Rows[0].Cells[i] = dCell;
                    
                    if (
                        (string)((DataGridViewComboBoxCell)dataGridView1.Rows[0].Cells[i]).Value != strThis)
                        Log.log("Note that intermittent inability to set DataGridViewComboBoxCell.Value occurred!");
                        
                }
            }
            catch (Exception ef)
            {
                Util.request("Unable to restore settings: " + ef.Message);
            }
            finally
            {
                if (tr1 != null)
                    tr1.Close();
            }
            Refresh();
        }

        /// <summary>
        /// Writes v.2, the exclusions label, three list indexes, six check states, the column count
        /// and one role per column, and then the label again. The reader stops after the roles, so
        /// that last line is never read back.
        /// </summary>
        private void saveCurrentSettingsAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd1 = new SaveFileDialog();
            sfd1.CheckPathExists = true;
            sfd1.DefaultExt = ".sso";
            sfd1.AddExtension = true;
            sfd1.Filter = "Belrilin Saved Importer Settings Files (*.sis)|*.sis";
            sfd1.FileName = "My Settings.sis";
            sfd1.OverwritePrompt = true;
            sfd1.RestoreDirectory = true;
            sfd1.Title="Filename for Saved Settings:";
            sfd1.ValidateNames = true;
            if (sfd1.ShowDialog()!=DialogResult.OK)
                return;

            System.IO.StreamWriter tw1 = null;

            try
            {
                tw1 = new System.IO.StreamWriter(sfd1.FileName);

                //write version first
                tw1.WriteLine("v.2");
                //Then write exclusions
                tw1.WriteLine(lblExclusions.Text);
                tw1.WriteLine(cmbxDateFormat.SelectedIndex);
                tw1.WriteLine(cmbxNonDetectFlag.SelectedIndex);
                tw1.WriteLine(cmbxTraceFlag.SelectedIndex);
                tw1.WriteLine(cbxHeaderRow.Checked);
                tw1.WriteLine(rbtnTraceLTPQL.Checked);
                tw1.WriteLine(rbtnTraceObserved.Checked);
                tw1.WriteLine(rbtnTraceLongForm.Checked);
                tw1.WriteLine(rbtnNDLTMDL.Checked);
                tw1.WriteLine(rbtnNDLTPQL.Checked);
                tw1.WriteLine(dataGridView1.ColumnCount);
                // Moving the current cell to row 1 ends any open dropdown edit, so its value is
                // committed before being read. This needs at least one data row.
                dataGridView1.CurrentCell = dataGridView1.Rows[1].Cells[0]; //moves out of a cell so dropdown gets assigned
                for (int i = 0; i < dataGridView1.ColumnCount; i++)
                {
                    tw1.WriteLine((string)((DataGridViewComboBoxCell)dataGridView1.Rows[0].Cells[i]).Value);
                }
                tw1.WriteLine(lblExclusions.Text);
            }
            catch (Exception ef)
            {
                Util.request("Unable to save settings: "+ef.Message);
                return;
            }
            finally
            {
                if (tw1!=null)
                    tw1.Close();
            }

        }

        /// <summary>
        /// Opens the save/restore menu at the mouse pointer. The label sits over btnSave, which has
        /// no click handler of its own.
        /// </summary>
        private void lblSettings_Click(object sender, EventArgs e)
        {
            contextMenuStrip1.Show(MousePosition,ToolStripDropDownDirection.BelowRight);
        }

        private void FlatFile_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Program.ShowHelp("RunningtheImporter.htm");
        }

        /// <summary>
        /// Sends every dirty-state change, such as a new dropdown pick, to the same handler
        /// CellLeave uses, so roles stay unique as soon as one is picked.
        /// </summary>
        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            dataGridView1_CellValueChanged(sender, e);
        }

        /// <summary>
        /// Shared by all three trace radio buttons, and keeps the trace list disabled while
        /// Observed (flag) is checked.
        /// </summary>
        private void rbtnTrace_CheckedChanged(object sender, EventArgs e)
        {
            cmbxTraceFlag.Enabled = !rbtnTraceObserved.Checked;
        }

        /// <summary>
        /// Returns the alias target for a constituent name, or the name unchanged. Import calls it
        /// only when the exact name-and-units lookup has failed.
        /// </summary>
        private string lookForAlias(string pConst)
        {
            // The first call loads aliases.txt in two passes: one counts lines to size the arrays,
            // and the second splits each line at the first >>> after removing double quotes. A
            // failure in either pass shows the message and returns the name unchanged.
            if (astrAliasFromList==null) //load aliases
            {
                int iI = 0;
                
                System.IO.StreamReader tR1 = null;
                try
                {
                    tR1 = new System.IO.StreamReader(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\aliases.txt");
                    while (tR1.ReadLine() != null)
                    {
                        iI++;
                        if (tR1.EndOfStream)
                            break;
                    }
                    tR1.Close();
                }
                catch (Exception eff)
                {
                    Util.errorWithEmailOption(eff.Message);
                    return pConst;
                }

                astrAliasFromList = new string[iI];
                astrAliasToList = new string[iI];

                try
                {
                    int iL = 0;
                    string strM;
                    string[] strDiv = { ">>>" };
                    tR1 = new System.IO.StreamReader(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\aliases.txt");
                    while ((strM = tR1.ReadLine()) != null)
                    {
                        if (!strM.Contains(strDiv[0]))
                            Util.errorWithEmailOption("Corrupt aliases.txt file.  Other errors may follow.");
                        strM = strM.Replace("\"", "");
                        astrAliasFromList[iL] = strM.Split(strDiv, 2, StringSplitOptions.None)[0];
                        astrAliasToList[iL++] = strM.Split(strDiv, 2, StringSplitOptions.None)[1];
                        if (tR1.EndOfStream)
                            break;
                    }
                    tR1.Close();
                }
                catch (Exception eff)
                {
                    Util.errorWithEmailOption(eff.Message);
                    return pConst;
                }
            }

            for(int i=astrAliasFromList.Length-1;i>=0;i--)//search list of aliases backwards to enable newer aliases to override older ones
            {
                // Matching is exact and case-sensitive, so the line Lead>>>Pb maps Lead to Pb but
                // leaves lead as it is.
                if (astrAliasFromList[i] == pConst)
                {
                    string strX = "Aliasing " + pConst + " to " + astrAliasToList[i];
                    if (!tbxOutput.Text.Contains(strX))
                        tbxOutput.Text += Environment.NewLine + strX;
                    return astrAliasToList[i];
                }
            }

            return pConst;
        }

        /// <summary>
        /// The chosen caption is stored as it is and shown on the label. An empty reply is stored
        /// too and then acts like Import All, because only the two Exclude captions turn filtering
        /// on.
        /// </summary>
        private void btnExclusions_Click(object sender, EventArgs e)
        {
            strExclusions = Util.request("To exclude either VOCs or non-VOCs from the import (using util/not_VOC.txt - see that file for details) click the corresponding button.  Click Import All to continue without exclusions.  Current choice = "+strExclusions, MessageBoxIcon.None, "Import All", "Exclude VOCs", "Exclude Non-VOCs");
            lblExclusions.Text = strExclusions;
        }

        /// <summary>
        /// The label sits over the exclusions button, so a click on it runs the same prompt.
        /// </summary>
        private void lblExclusions_Click(object sender, EventArgs e)
        {
            btnExclusions_Click(sender,e);
        }
    }
}
