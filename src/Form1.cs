/*
 * Imports and rescales data files in a bracket-headed text format, inside a borderless form that
 * only shows a wait message. The format is a first line beginning with '[', a second line of
 * constituent names with units in parentheses, a third line of CAS numbers, then data rows. A data
 * row that starts in the first column names a monitoring point and its gradient. An indented data
 * row holds a date, a sampling event number, flags and one cell per constituent.
 * multiplyAllUnitsBy1000 copies such a file with every numeric cell times 1000.
 * ImportBelrilinTextFile writes it into the OleDb tables other, constituent, monitoringPoint and
 * data, and hands files without the '[' header to the FlatFile dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using Belrilin;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace Belrilin
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Scratch cell text shared by both routines. Because it is static, every instance and the
        /// static import write to the same field, so it holds nothing useful between calls.
        /// </summary>
        private static string strTemp = "";

        public Form1()
        {
            InitializeComponent();
        }

        //=================================================================================
        private void button1_Click(object sender, EventArgs e) //Multiply and export text
        {
            // Runs the whole scaling copy synchronously on the UI thread.
            multiplyAllUnitsBy1000();
        }
        //=================================================================================
        private void multiplyAllUnitsBy1000() //Multiply and export text
        {
            // The reader and writer are closed in the finally block, which also runs when the
            // header checks return early.
            StreamReader sTRIn;
            StreamWriter sTROut;
            String strThisLine = "";
            bool bAlreadyReplacedSpaces = false;
            char[] cdelim1 = { '\t' };
            char[] cdelim3 = { '+' };
            char[] cdelim4 = { ' ' };
            string strPQL, strMDL, strData;
            string[] astrs4;
            string strFlags = "";

            // Shows the wait cursor until the Application_Idle handler resets it.
            Cursor.Current = Cursors.WaitCursor;

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.CheckFileExists = true;
            ofd.Filter = "All Belrilin Data Files (*.mdb;*.txt)|*.mdb;*.txt" + "|Belrilin-format MS Access databases (*.mdb)|*.mdb" + "|Belrilin-format Text files (*.txt)|*.txt";
            ofd.DefaultExt = ".mdb;*.txt"; ofd.AddExtension = false;
            // Starts the dialog at the current database path when there is one.
            if (Program.currentMDBFilePath != null) ofd.FileName = Program.currentMDBFilePath;
            if (ofd.ShowDialog() != DialogResult.OK) return;
            String inputFile = ofd.FileName;
            // The copy goes next to the input with a suffix, for example data.txt becomes
            // data.txt.out.txt, and an existing file of that name is overwritten.
            String outputFile = inputFile + ".out.txt";

            try
            {
                sTRIn = new StreamReader(inputFile);
            }
            catch (Exception ee) { Util.request(ee.Message, "Unable to open input file"); return; }

            try
            {
                sTROut = new StreamWriter(outputFile);
            }
            catch (Exception ee) { Util.request(ee.Message, "Unable to open output file"); return; }

            try
            {
                strThisLine = sTRIn.ReadLine();
                // Any file whose first line lacks a leading '[' is rejected, including an .mdb
                // picked through the filter. An empty file makes ReadLine return null, and
                // StartsWith then throws into the catch below, which logs it.
                if (!strThisLine.StartsWith("["))
                {
                    Util.error(inputFile + " does not appear to be a Belrilin-format text file.  Specifically, the first character is not a left square bracket ([), though this may also indicate that the file is not saved in text format.  Please try opening the file in Notepad or a similar text editor.");
                    return;
                }
                else
                {
                    sTROut.WriteLine(strThisLine);
                    strThisLine = sTRIn.ReadLine();
                    if (!strThisLine.Contains("("))
                    {
                        Util.error(inputFile + " does not appear to be a valid Belrilin-format text file.  Specifically, the character '(' was not found on the second line, which should contain constituents followed by their units in parentheses.");
                        return;
                    }

                    sTROut.WriteLine(strThisLine);

                    char[] cdelim2 = (strThisLine.Contains("\t")) ? cdelim1 : cdelim4;

                    int iconstituents = strThisLine.Split(cdelim2, StringSplitOptions.RemoveEmptyEntries).Length;

                    String[] astrsrow3 = new String[iconstituents + 4];
                    String[] astrs3 = new String[iconstituents + 4];
                    int[] aconstituentIDs = new int[iconstituents + 4];

                    // The third line, holding CAS numbers, is copied unchanged.
                    strThisLine = sTRIn.ReadLine();
                    sTROut.WriteLine(strThisLine);

                    while (true)
                    {
                        strThisLine = sTRIn.ReadLine();
                        if (strThisLine == null) break;

                        // Only the first row holding both spaces and tabs triggers the prompt.
                        // Cancel ends the loop, and the rows already written stay in the output.
                        if ((strThisLine.Contains(" ")) && (strThisLine.Contains("\t")) && !bAlreadyReplacedSpaces)
                        {
                            if (Util.request("Found data row containing both space and tab characters.  Belrilin will remove the space(s).  If this is not the proper response, click Cancel, edit the file and re-select it.",
                                MessageBoxIcon.Question, new string[] { "OK", "Cancel" }) != "OK") break;
                            else { bAlreadyReplacedSpaces = true; strThisLine = strThisLine.Replace(" ", ""); }
                        }

                        // Leading delimiters yield no empty tokens, so index 0 is the first real
                        // cell. At most iconstituents + 4 pieces are produced, and the last piece
                        // keeps any remainder.
                        astrsrow3 = strThisLine.Split(cdelim2, iconstituents + 3 + 1, StringSplitOptions.RemoveEmptyEntries);
                        // A row that starts in the first column is a monitoring point row and
                        // carries no values, so it is copied as is.
                        if ((!strThisLine.StartsWith(" ") && (!strThisLine.StartsWith("\t"))))
                        {
                            sTROut.WriteLine(strThisLine);
                        }
                        else
                        {
                            // Copies the leading whitespace and the first three tokens verbatim. A
                            // token starts whenever a non-blank follows a blank, and the copy
                            // stops as the fourth starts. For "\t1/5/2020\t3\tn/a\t5" the writer
                            // receives "\t1/5/2020\t3\tn/a\t".
                            int iTabCount = 0;
                            char cprevChar = ' ';
                            foreach (char cthisChar in strThisLine.ToCharArray())
                            {
                                if (cthisChar != ' ' && cthisChar != '\t')
                                {
                                    if (cprevChar == ' ' || cprevChar == '\t') iTabCount++;
                                }
                                if (iTabCount > 3) break;
                                sTROut.Write(cthisChar);
                                cprevChar = cthisChar;
                            }

                            // Value cells sit at astrsrow3[3] onward. A row with fewer than
                            // iconstituents + 3 tokens throws here, and the outer catch logs it
                            // and ends the copy.
                            for (int i = 0; i < iconstituents; i++)
                            {
                                strTemp = astrsrow3[i + 3];
                                strData = strMDL = strPQL = "-999";
                                strFlags = "";
                                if (strTemp.Contains("("))
                                {
                                    // Flags keep their parentheses. "12(J)" yields strFlags "(J)"
                                    // and strTemp "12".
                                    strFlags = "(" + strTemp.Split('(')[1].Split(')')[0] + ")"; strTemp = strTemp.Split('(')[0];
                                }
                                if (strTemp.StartsWith("<"))
                                {
                                    strTemp = strTemp.Substring(1);
                                    if (strTemp.Contains("+"))
                                    {
                                        // An exponent's '+' would be taken as the PQL+MDL
                                        // separator, so such values stop the copy.
                                        if (strTemp.Contains("e+")) throw new DataException("Found value beginning with '<' and containing 'e+', which is illegal.");
                                        // The limit of 3 keeps any further '+' inside the last
                                        // piece. "<5+2+3" becomes "<5000+2000+3000", while "<5+2"
                                        // has two pieces and is written as "<5000+2000".
                                        astrs4 = strTemp.Split(cdelim3, 3);
                                        strPQL = astrs4[0];
                                        strMDL = astrs4[1];
                                        if (astrs4.Length == 3) sTROut.Write("<" + multiply(strPQL) + "+" + multiply(strMDL) + "+" + multiply(astrs4[2]) + strFlags);
                                        else sTROut.Write("<" + multiply(strPQL) + "+" + multiply(strMDL) + strFlags);
                                    }
                                    else
                                    {
                                        strPQL = strTemp;
                                        sTROut.Write("<" + multiply(strPQL) + strFlags);
                                    }
                                }
                                else
                                {
                                    strData = strTemp;
                                    // Non-numeric cells such as "n/a" pass through multiply
                                    // unchanged.
                                    sTROut.Write(multiply(strData) + strFlags);
                                }
                                // A delimiter follows every value, the last one included, so each
                                // rewritten row ends with a delimiter.
                                sTROut.Write(cdelim2);
                            }
                            sTROut.WriteLine();
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                // Any parse or index error ends the copy at that row, and the output keeps what
                // was written so far.
                Log.log("Error converting data: " + ee.Message, Log.LogPriority.f_alsoBatchLogOrDialog);
            }
            finally
            {
                sTRIn.Close();
                sTROut.Close();
            }
        }
        //=================================================================================
        private string multiply(string value)
        {
            // Parses and formats with the current culture, unlike the import, which parses with
            // the invariant culture. "0.5" becomes "500"; text that Stats.isNumber rejects is
            // returned untouched.
            if (!Stats.isNumber(value)) return value;
            else return ((double.Parse(value) * 1000.0)).ToString();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Registers the idle handler once, when the form first loads.
            Application.Idle += new EventHandler(Application_Idle);
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            // Restores the default cursor whenever the message loop goes idle. The import reads a
            // default cursor at entry as a stop request, so the wait cursor must be set before it
            // is called.
            Cursor.Current = Cursors.Default;
        }
        //==================================================================================
        public static bool ImportBelrilinTextFile(String strInputFile)
        {
            // The using block disposes the connection on every return path below, including the
            // early ones.
            using (OleDbConnection cn = new OleDbConnection(Program.dbConnectString))
            {
                bool bLogFlagWarningDisplayed = false;
                bool bNDsAtPQL = false;

                cn.Open();

                OleDbCommand cmd = cn.CreateCommand();

                StreamReader sTRIn; String strThisLine = ""; String strCommand = "No"; String strUnits; object cas;
                bool done = false;
                bool bAlreadyReplacedSpaces = false, bFirstBlankFlagWarningDisplayed = false;
                char[] cdelim1 = { '\t' }, cdelim3 = { '+' }, cdelim4 = { ' ' };
                int mpID = -1;
                String PQL, MDL, Data;
                String strValueFlags = "";
                String strFlags = "";
                String FlagString = "";

                // Paths shorter than five characters, which cannot hold a name plus ".txt", are
                // refused.
                if (strInputFile.Length < 5) return false;
                if (Util.isBinaryFile(strInputFile))
                {
                    Util.request("Input file has extension .txt but is not a text file.");
                    return false;
                }
                // A default cursor here means the stop signal described at Application_Idle, so
                // nothing is read.
                if (Cursor.Current == Cursors.Default) return false;//in case user hit the Stop key

                try
                {
                    sTRIn = new StreamReader(strInputFile);
                }
                catch (Exception ee)
                {
                    Log.log("Unable to open file: " + ee.Message, Log.LogPriority.f_alsoBatchLogOrDialog);
                    return false;
                }
                try
                {
                    strThisLine = sTRIn.ReadLine();
                    // Each line read has single quotes turned into backticks and double quotes
                    // removed before it is used.
                    strThisLine = strThisLine.Replace("'", "`"); strThisLine = strThisLine.Replace("\"", "");
                    if (!strThisLine.StartsWith("["))
                    {
                        // Without the '[' header the user may switch to the FlatFile dialog. The
                        // reader is closed first, so that dialog can open the same path.
                        if (Util.request("This file does not appear to be in Belrilin Compact Matrix format. Belrilin will attempt to import it as a Flat File.",
                            MessageBoxIcon.Asterisk, new string[] { "Continue", "Cancel" }) != "Continue") return false;
                        else
                        {
                            sTRIn.Close();
                            return flatFile(strInputFile);
                        }
                    }
                    else
                    {
                        // Stores the text between '[' and the first ']' as the facility name. For
                        // "[Site A] NDs at PQL", IndexOf(']') is 7 and Substring(1, 6) gives "Site
                        // A".
                        if (strThisLine.Contains("]") && strThisLine.Substring(1, strThisLine.IndexOf(']')).Length > 0)
                        {
                            setCommand(cmd, "UPDATE other SET facilityName = ?", strThisLine.Substring(1, strThisLine.IndexOf(']') - 1));
                            cmd.ExecuteNonQuery();
                        }

                        // This header marker makes every "<" value below store its PQL negated, as
                        // a trailing '*' does for single values.
                        if (strThisLine.Contains("NDs at PQL")) bNDsAtPQL = true;
                        strThisLine = sTRIn.ReadLine();

                        // A space just before a tab on the constituent row is refused. The
                        // reported position is 1-based.
                        if (strThisLine.Contains(" \t"))
                        {
                            Util.error("Format error: line 2 (constituent row) contains a space followed by a tab, which could indicate a missing column.  Approximate character position " + (strThisLine.IndexOf(" \t") + 1).ToString() + ".");
                            Cursor.Current = Cursors.Default;
                            sTRIn.Close();
                            return false;
                        }

                        strThisLine = strThisLine.Replace("'", "`");
                        strThisLine = strThisLine.Replace("\"", "");
                        if (!strThisLine.Contains("("))
                        {
                            Util.error(strInputFile + " does not appear to be a valid Belrilin-format text file.  Specifically, the character '(' was not found on the second line, which should contain constituents followed by their units in parentheses.");
                            sTRIn.Close();
                            return false;
                        }
                        char[] cdelim2 = (strThisLine.Contains("\t")) ? cdelim1 : cdelim4;
                        String[] astrConstituentRow = strThisLine.Split(cdelim2, StringSplitOptions.RemoveEmptyEntries);
                        int iconstituents = astrConstituentRow.Length;
                        String[] astrsrow2 = new String[iconstituents + 4];
                        String[] astrsrow2A = new String[iconstituents + 4];
                        String[] astrArray = new String[iconstituents + 4];
                        int[] aconstituentIDs = new int[iconstituents + 4];
                        strThisLine = sTRIn.ReadLine();
                        strThisLine = strThisLine.Replace("'", "`"); strThisLine = strThisLine.Replace("\"", "");
                        // The CAS row must begin with the delimiter, so it lines up with the
                        // indented data rows. The finally block closes the reader on this return
                        // and on every later one.
                        if (!strThisLine.StartsWith(new string(cdelim2)))
                        {
                            Util.error(strInputFile + " does not appear to be a valid Belrilin-format text file.  Specifically, the third line, which should contain CAS numbers, contains a non-delimiter character in the first character position.");
                            return false;
                        }

                        // CAS tokens are matched to constituents by index. Constituents beyond the
                        // last CAS token are stored with 'n/a'.
                        String[] astrsNumberRow = strThisLine.Split(cdelim2, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < iconstituents; i++)
                        {
                            // The name is the text before '(' trimmed, so "Benzene (ug/L)" looks
                            // up "Benzene". An existing constituent reuses its ID, and the units
                            // in the file are not compared.
                            strTemp = astrConstituentRow[i].Split('(')[0].Trim();
                            if (strTemp != "")
                            {
                                if (strTemp.StartsWith("\"")) strTemp = strTemp.Substring(1);
                                setCommand(cmd, "Select constituentID from constituent where name = ?", strTemp);
                                cas = cmd.ExecuteScalar();
                                if (cas != null) aconstituentIDs[i] = (int)cas;
                                else
                                {
                                    if (!astrConstituentRow[i].Contains("(") || !astrConstituentRow[i].Contains(")"))
                                    {
                                        Util.error("Constituent " + strTemp + " is not followed by units in parentheses.");
                                        return false;
                                    }
                                    strUnits = astrConstituentRow[i].Split('(')[1].Split(')')[0];
                                    if (strUnits == "")
                                    {
                                        Util.error("Constituent " + strTemp + " is not followed by units in parentheses.");
                                        return false;
                                    }
                                    strUnits = strUnits.Replace(char.ConvertFromUtf32(0xfffd)[0], 'u');
                                    if (i < astrsNumberRow.Length) setCommand(cmd, "Insert into constituent (name, cas, units) values (?, ?, ?)", strTemp, astrsNumberRow[i], strUnits);
                                    else setCommand(cmd, "Insert into constituent (name, cas, units) values (?, 'n/a', ?)", strTemp, strUnits);
                                    cmd.ExecuteNonQuery();
                                    setCommand(cmd, "Select constituentID from constituent where name = ?", strTemp);
                                    // Reads the ID back by name, because the insert does not
                                    // return the key the database assigned.
                                    aconstituentIDs[i] = (int)cmd.ExecuteScalar();
                                }
                            }
                        }//for
                        string dateString = "";
                        string prevdateString = "";
                        String[] astrs = new String[] { };
                        string[] astrs3;
                        while (true)
                        {
                            // Set again on each row, because the prompts and Application.DoEvents
                            // below can let the idle handler reset the cursor.
                            Cursor.Current = Cursors.WaitCursor;
                            strThisLine = sTRIn.ReadLine();
                            Log.log(strThisLine);
                            if (strThisLine == null)
                            {
                                Log.log("strThiLine == null");
                                break;
                            }

                            // Trailing tabs and spaces are trimmed, so empty trailing cells
                            // produce no tokens. Lines shorter than three characters and lines
                            // starting with DELETED are then skipped.
                            strThisLine = strThisLine.TrimEnd(new char[] { '\t', ' ' });

                            if (strThisLine.Length >= 3)
                            {
                                if (!strThisLine.StartsWith("DELETED"))
                                {
                                    // Every row holding both spaces and tabs loses all its spaces.
                                    // Only the first such row asks the user, and Cancel aborts the
                                    // import.
                                    if (strThisLine.Contains(" ") && strThisLine.Contains("\t"))
                                    {
                                        if (!bAlreadyReplacedSpaces)
                                        {
                                            if (Util.request("Found data row containing both space and tab characters.  This could indicate a serious formatting error, because spaces are generally illegal in the data portion of the file.  Click OK to ignore spaces or click Cancel and edit the text file.",
                                                MessageBoxIcon.Exclamation, new string[] { "OK", "Cancel" }) != "OK") return false;
                                            bAlreadyReplacedSpaces = true; Cursor.Current = Cursors.WaitCursor;
                                        }
                                        String strTempLine = "";
                                        foreach (char cVal in strThisLine)
                                        {
                                            if (cVal != ' ') strTempLine = strTempLine + cVal.ToString();
                                        }
                                        strThisLine = strTempLine;
                                    }

                                    // Looks for an empty cell in indented rows, searching from the
                                    // third character on. The user is warned once, and OK accepts
                                    // all later empty cells silently.
                                    if (strThisLine[0] == '\t' && strThisLine.Substring(2).Contains("\t\t") && !bFirstBlankFlagWarningDisplayed)
                                    {
                                        if (Util.request("Found what appears to be an empty cell in the data portion of the file (two consecutive tab characters).  Empty data cells must contain 'n/a'.  This could be a serious formatting error.  Click OK to ignore all instances of this problem or click Cancel and edit the text file.",
                                            MessageBoxIcon.Exclamation, new string[] { "OK", "Cancel" }) != "OK") return false;
                                        bFirstBlankFlagWarningDisplayed = true; Cursor.Current = Cursors.WaitCursor;
                                    }

                                    strThisLine = strThisLine.Replace("'", "`");
                                    strThisLine = strThisLine.Replace("\"", "");
                                    astrs = strThisLine.Split(cdelim2, iconstituents + 3 + 1, StringSplitOptions.RemoveEmptyEntries);
                                    // A row in the first column starts a new monitoring point. The
                                    // date carry-over is reset so the new point never inherits the
                                    // previous point's date.
                                    if (!strThisLine.StartsWith(" ") && (!strThisLine.StartsWith("\t")))
                                    {
                                        dateString = "";
                                        prevdateString = "";
                                        // Parentheses in the name become square brackets, so
                                        // "MW-1(A)" is stored as "MW-1[A]". Application.DoEvents
                                        // lets the title change paint during the long loop.
                                        strTemp = astrs[0].Trim().Replace("(", "[").Replace(")", "]");
                                        Program.vwCurrentView.Text = "Importing " + strTemp;
                                        Application.DoEvents();
                                        // A lone token ending in d or u carries its gradient in
                                        // its last letter. "MW1d" makes astrs ["MW1", "d"], while
                                        // strTemp keeps "MW1d".
                                        if (astrs.Length == 1 && strTemp.Length > 1)
                                        {
                                            if (strTemp.ToLower().EndsWith("d") || strTemp.ToLower().EndsWith("u"))
                                            {
                                                string friendlyGradient = strTemp.Substring(strTemp.Length - 1);
                                                astrs = new string[] { strTemp.Remove(strTemp.Length - 1), friendlyGradient };
                                            }
                                        }
                                        setCommand(cmd, "SELECT monitoringPointID FROM monitoringPoint WHERE name = ?", strTemp);
                                        cas = cmd.ExecuteScalar();
                                        // A known point keeps its ID and only has its gradient
                                        // updated. Both branches accept only d, u, D or U as the
                                        // gradient.
                                        if (cas != null)
                                        {
                                            mpID = (int)cas;
                                            if (astrs.Length <= 1)
                                            {
                                                Util.error("Missing gradient for " + strTemp + ".\n\nImport cancelled.");
                                                return false;
                                            }
                                            if (astrs.Length > 1 && astrs[1] != "d" && astrs[1] != "u" && astrs[1] != "D" && astrs[1] != "U")
                                            {
                                                Util.error("Gradient for " + strTemp + " not understood: " + astrs[1] + "\nImport cancelled.");
                                                return false;
                                            }
                                            setCommand(cmd, "UPDATE monitoringPoint SET gradient = ? WHERE name = ?", astrs[1], strTemp);
                                            cmd.ExecuteNonQuery();
                                        }
                                        else
                                        {
                                            // New point names longer than 16 characters stop the
                                            // import.
                                            if (strTemp.Length > 16)
                                            {
                                                Util.request(Program.strMP + " name " + strTemp + " exceeds maximum length of " + (16), MessageBoxIcon.Error, new string[] { "Cancel" });
                                                return false;
                                            }
                                            // The new ID is MAX + 1. On an empty table MAX returns
                                            // DBNull, the cast throws, and the first ID becomes 0.
                                            setCommand(cmd, "SELECT MAX(monitoringPointID) FROM monitoringPoint");
                                            cas = cmd.ExecuteScalar();
                                            try { mpID = 1 + (int)cas; }
                                            catch (Exception) { mpID = 0; }
                                            if (astrs.Length <= 1)
                                            {
                                                Util.error("Missing gradient for " + strTemp + ".\n\nImport cancelled.");
                                                return false;
                                            }
                                            if (astrs.Length > 1 && astrs[1] != "d" && astrs[1] != "u" && astrs[1] != "D" && astrs[1] != "U")
                                            {
                                                Util.error("Gradient for " + strTemp + " not understood: " + astrs[1] + "\nImport cancelled.");
                                                return false;
                                            }
                                            // The ID is concatenated into the SQL, while the name
                                            // and gradient go as parameters.
                                            setCommand(cmd, "INSERT INTO monitoringPoint (monitoringPointId, name, gradient) VALUES (" + mpID.ToString() + ", ?, ?)", strTemp, ((astrs.Length < 2) ? "d" : astrs[1]));
                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    else if (mpID != -1)
                                    {
                                        // Rows with three or fewer tokens carry no values and are
                                        // ignored. Indented rows met before any point row are
                                        // already skipped, because mpID stays -1.
                                        if (astrs.Length > 2)
                                        {
                                            // A flags column of "n/a" means no row-level flags.
                                            if (astrs[2].ToLower() == "n/a") strFlags = "";
                                            else strFlags = astrs[2];
                                            if (astrs[1].ToLower() != "n/a")
                                            {
                                                // Rows sharing a sampling event number reuse the
                                                // date of the first row in that run. With "1/5/2020
                                                // 3" followed by "1/6/2020 3", the second row is
                                                // stored with "1/5/2020". An event number of "n/a"
                                                // leaves the row's own date in place.
                                                if (astrs[1] == prevdateString) astrs[0] = dateString;
                                                else
                                                {
                                                    prevdateString = astrs[1];
                                                    if (!Stats.isPositiveInteger(prevdateString, true))
                                                    {
                                                        Util.error("Expecting a sampling event number (column following date).  Found this value in the text file: '" + prevdateString + "'.\n\nImport cannot continue.");
                                                        return false;
                                                    }
                                                    dateString = astrs[0];
                                                }
                                            }
                                            for (int i = 0; i < iconstituents; i++)
                                            {
                                                // Missing trailing cells produce no data rows.
                                                if ((i + 3) >= astrs.Length) break;
                                                // Thousands separators are removed, so "1,250" is
                                                // read as "1250". strUnits then keeps the raw cell
                                                // text for the error messages below.
                                                strTemp = astrs[i + 3].Replace(",", "");
                                                strUnits = strTemp;
                                                // -999 marks a field with no value. FlagString goes
                                                // to systemflags: 0 for a detected value, 1 for
                                                // "<PQL", 2 for "<PQL+MDL".
                                                Data = MDL = PQL = "-999";
                                                FlagString = "0";
                                                strValueFlags = "";
                                                if (strTemp.Contains("("))
                                                {
                                                    // Per-value flags lose their parentheses, so "12(J)"
                                                    // gives strValueFlags "J". They are stored appended
                                                    // to the row's flags.
                                                    strValueFlags = strTemp.Split('(')[1].Split(')')[0];
                                                    strTemp = strTemp.Split('(')[0];
                                                }
                                                if (strTemp.StartsWith("<"))
                                                {
                                                    strTemp = strTemp.Substring(1);
                                                    // Exponents are excluded so "<1e+3" stays a single
                                                    // number. "<5+2" gives PQL 5 and MDL 2, and "<5+2+3"
                                                    // also gives Data 3.
                                                    if (strTemp.Contains("+") && (!strTemp.Contains("e+") && !strTemp.Contains("e-")))
                                                    {
                                                        astrs3 = strTemp.Split(cdelim3, 3);
                                                        PQL = astrs3[0]; MDL = astrs3[1];
                                                        if (astrs3.Length == 3) Data = astrs3[2];
                                                        else Data = "-999";
                                                        FlagString = "2";
                                                    } //if string contains + but not e+
                                                    else
                                                    {
                                                        PQL = strTemp;
                                                        MDL = "-999";
                                                        Data = "-999";
                                                        FlagString = "1";
                                                        // "<5*", or "<5" under the header's NDs at PQL
                                                        // marker, stores PQL "-5". The number is parsed in
                                                        // the invariant culture, with thousands separators
                                                        // allowed.
                                                        if (strTemp.EndsWith("*") || bNDsAtPQL)
                                                        {
                                                            if (strTemp.EndsWith("*")) strTemp = strTemp.Substring(0, strTemp.Length - 1);
                                                            if (!Stats.isNumber(strTemp)) { Util.error("Invalid PQL value: " + strTemp); return false; }

                                                            PQL = (double.Parse(strTemp, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture) * -1).ToString(CultureInfo.InvariantCulture);
                                                        }
                                                    }//if not + sign or e+
                                                }//if number begins with <
                                                else
                                                {
                                                    Data = strTemp;
                                                    PQL = "-999";
                                                    MDL = "-999";
                                                    // "n/a" cells get no data row at all.
                                                    if (Data.ToLower() == "n/a") continue;
                                                } //not PQL

                                                // Constituent, point and system flag values are
                                                // concatenated into the SQL. OleDb binds '?' by
                                                // position, so the order of the AddWithValue calls
                                                // below fixes which column each value reaches.
                                                cmd.CommandText =
                                                    "Insert into data (constituentID, monitoringPointID, mdl, pql, observed, sampledate, userflags, systemflags) values (" +
                                                    aconstituentIDs[i].ToString() + "," + mpID.ToString() + ",?,?,?,?,?," + FlagString + ")";
                                                cmd.Parameters.Clear();
                                                // Records once that a flag contains the letter O;
                                                // the note is logged after the import finishes.
                                                if (!bLogFlagWarningDisplayed && (strFlags + strValueFlags).ToUpper().Contains("O")) bLogFlagWarningDisplayed = true;
                                                try
                                                {
                                                    // A cell that will not parse in the invariant
                                                    // culture, such as "ND", throws a FormatException
                                                    // that the catch below handles. The date is passed
                                                    // as the raw string.
                                                    cmd.Parameters.AddWithValue("?", double.Parse(PQL, NumberStyles.Float, CultureInfo.InvariantCulture));
                                                    cmd.Parameters.AddWithValue("?", double.Parse(MDL, NumberStyles.Float, CultureInfo.InvariantCulture));
                                                    cmd.Parameters.AddWithValue("?", double.Parse(Data, NumberStyles.Float, CultureInfo.InvariantCulture));
                                                    cmd.Parameters.AddWithValue("?", astrs[0]);
                                                    cmd.Parameters.AddWithValue("?", strFlags + strValueFlags);
                                                    cmd.ExecuteNonQuery();
                                                }
                                                catch (Exception ee)
                                                {
                                                    DateTime x;
                                                    // An unparseable date aborts the import. Any other
                                                    // failure skips only that cell.
                                                    if (!DateTime.TryParse(astrs[0], out x))
                                                    {
                                                        strUnits = astrs[0];
                                                        Util.error("Expecting a date, found this value in the text file: '" + strUnits + "'.\n\nImport cannot continue.");
                                                        return false;
                                                    }
                                                    Log.log("Cannot understand the following value found in the text file: '" + strUnits + "'.  Failed SQL: " + cmd.CommandText + " Error: " + ee.Message);
                                                    // strCommand starts as "No". The prompt repeats
                                                    // while the user answers Yes; after No, later bad
                                                    // cells are only logged. Cancel aborts the import,
                                                    // keeping the rows already inserted.
                                                    if (!done) strCommand =
                                                            Util.request("Cannot understand the following value found in the text file: '" + strUnits + "'.\n\nImport will continue.  Do you want to continue to view errors?",
                                                            MessageBoxIcon.Exclamation, new string[] { "Yes", "No", "Cancel" });
                                                    if (strCommand == "Cancel") return false;
                                                    if (strCommand == "No") done = true;
                                                    Cursor.Current = Cursors.WaitCursor;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }//if Belrilin header
                }
                catch (Exception ee)
                {
                    // Catches everything else, for example a null line when the file ends inside
                    // the header.
                    Util.request(ee.Message, "Error importing data");
                    return false;
                }
                finally
                {
                    sTRIn.Close();
                }

                // Shown only after a successful import, so aborted runs never show the O-flag
                // note.
                if (bLogFlagWarningDisplayed) Log.log("Note: the flag 'O' is reserved for Outliers.  If it has any other meaning in your data file, another character should be substituted.", Log.LogPriority.f_alsoBatchLogOrDialog);
                return true;
            }//end using
        }

        /// <summary>
        /// Each use of the shared command replaces its text and clears the old parameters, then
        /// adds the values positionally to match the '?' marks in order.
        /// </summary>
        private static void setCommand(OleDbCommand cmd, string text, params object[] values)
        {
            cmd.CommandText = text;
            cmd.Parameters.Clear();
            foreach (object value in values) cmd.Parameters.AddWithValue("?", value);
        }

        private static bool flatFile(string strInputFile)
        {
            Cursor.Current = Cursors.WaitCursor;

            FlatFile ff = new FlatFile(strInputFile);
            // The dialog is shown only when loadFile succeeds, and the result is true only if the
            // dialog ended with OK.
            if (ff.loadFile(true)) ff.ShowDialog();
            return ff.DialogResult == DialogResult.OK;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Shows Normality.shapiroWilk for Program.gValues, then Normality.shapiroWTable for
            // its count at 0.05, in two message boxes.
            Util.request(Normality.shapiroWilk(Program.gValues).ToString(), MessageBoxIcon.None, new string[]{"OK"});
            Util.request(Normality.shapiroWTable(Program.gValues.Count, 0.05f).ToString(), MessageBoxIcon.None, new string[]{"OK"});
        }
    }
}
