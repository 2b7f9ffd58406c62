/*
 * Holds the process-wide state and the main data path for a groundwater statistics program. Main
 * starts the program: it enforces a single instance, prepares logs, licence and update checks,
 * reopens the last data file and runs the main form. openThisFile unpacks a packaged file, or
 * copies an .mdb, into util\<name>\working.mdb, and dbConnectString points every OleDb query
 * there. readDataFile loads one constituent's selected rows into a DataStore, and
 * getViewInformation copies them into gValues. It then replaces reporting limits (ARL_ND,
 * ARL_Trace), resolves resamples and caps values per well, and adjustDataForIntra or
 * getMannWhitneyCombinedBG regroup MPIndex values for a test. createDotBelrilinFile zips the
 * working folder back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GraphicsServer;
using GraphicsServer.GSNet.Charting;
using Microsoft.Win32;

namespace Belrilin
{
    /// <summary>
    /// Every member is static, so the fields below are shared by every form and analysis that calls
    /// in. Methods mostly pass results through these fields rather than parameters, so call order
    /// matters. For example, gValues must be rebuilt by getViewInformation before ARL_ND,
    /// ARL_Trace, autoResampleHandling or the per-well caps touch it, and strOriginalFileName must
    /// be set before dbConnectString is read.
    /// </summary>
    internal static class Program
    {
        public const string ADDL_FINE_PRINT = "";

        /// <summary>
        /// checkForUpdates compares this text verbatim with the first line of the server's version
        /// file, and treats a trailing letter from a to k as a testing build. uploadTrackingInfo
        /// strips its "v." prefix.
        /// </summary>
        public const string VERSION = "v.10.0.16";

        /// <summary>
        /// When util enforce.bin exists, readSFile compares its first two characters with the two
        /// characters stored after the licence data, so it must hold at least two characters.
        /// </summary>
        public const string SHORT_VERSION = "10";

        public const string COPYRIGHT = "(c) 2024 Belrilin Technologies";

        /// <summary>
        /// Main skips its install-folder warning when the startup path contains this fragment.
        /// </summary>
        public const string WORKSHOP_FOLDER_FRAGMENT = "10wks";

        public const string DEFAULT_INSTALL_FOLDER = "Belrilin10";

        public const string K_FN = "key.lst";

        /// <summary>
        /// Main also skips that warning when Environment.MachineName equals this value.
        /// </summary>
        public const string DEV_MACHINE_NAME = "devhost.example";

        public const bool NEW_BELRILIN_VERSION_EXISTS = false;

        /// <summary>
        /// Created and shown by Main before the slow startup steps, so the user sees something
        /// while licence files, updates and the last data file load.
        /// </summary>
        public static SplashScreen ss = null;

        /// <summary>
        /// Full path of the file the user opened. Null or empty means no data file. currentDataFile
        /// and currentDataFileTruncated derive the working folder name from it. openThisFile
        /// rewrites an .mdb path to the packaged extension, so the next save writes the new format
        /// next to the old file.
        /// </summary>
        public static string strOriginalFileName = "";

        public static bool bSlowWrites = false;

        /// <summary>
        /// Main sets this true when util key.lst is missing and false otherwise. switchToD reads it
        /// to tell an unkeyed demo apart from a purchased copy.
        /// </summary>
        public static bool bDVersion = true;

        /// <summary>
        /// Selects the alternative product behaviour. It changes message wording, adds the FTP
        /// upload in Main, skips the licence files and the client list, and makes switchToD
        /// restrict some features.
        /// </summary>
        public static bool bWQStat = false;

        /// <summary>
        /// Main sets this when util isr.bin exists. It fixes the client and licence text, and Main
        /// then skips the valid-list, licence and tracking steps.
        /// </summary>
        public static bool bRegulator = false;

        /// <summary>
        /// Appended to finePrint. openThisFile uses it to choose the "&lt;standards&gt;.std" file
        /// that is copied as the options file when none exists yet.
        /// </summary>
        public static string strStandards = "EPA";

        public static int iBatchPercentage = 0;

        public static BatchStart bsMain = null;

        public static bool bBringStatusWindowToFront = false;

        /// <summary>
        /// getViewInformation replaces this with an empty store every time it rebuilds gValues.
        /// </summary>
        public static DataStore gOutliers = new DataStore();

        public static int iBackgroundN = 0;

        /// <summary>
        /// Main downloads the remote copy to this path at every start, and chkU552 reads it.
        /// </summary>
        private static string strLocalU552File = Application.StartupPath + "\\util\\U552.jp1";

        /// <summary>
        /// "*" means no list is in force, so uploadTrackingInfo and setClientAndFacility skip their
        /// list checks. readValidLList resets it to "*" and then loads the AppData list text, or
        /// "NONE!" when that file cannot be read.
        /// </summary>
        public static string strValidLs = "*";

        public static string strBgIndicator = " (Bg)";

        public static ArrayList alstExtraRows = new ArrayList(5);

        /// <summary>
        /// Besides being a label, this carries the result of checkForUpdates back to Main. It holds
        /// "INTERNET OKAY" when the server was reached, "NO INTERNET" on failure, or a message when
        /// a stamped build skips the check. Main downloads the valid list only for the first value
        /// and then clears it.
        /// </summary>
        public static string strRecentLimitLabel = "";

        public static string strRecentLimitValue = "";

        public static string strRecentVerticalLineDate = "";

        public static double fCoolPrintPreviewZoomLevel = 1.0;

        public static ZoomMode zCoolPrintPreviewZoomMode = ZoomMode.Custom;

        /// <summary>
        /// Days left in the demo period, as text, set by beginD for the window title.
        /// </summary>
        public static string strDText = "";

        /// <summary>
        /// Word used for a monitoring point; it is lower-cased inside log and dialog sentences,
        /// such as the intrawell warning.
        /// </summary>
        public static string strMP = "Well";

        public static Color clrDefaultIntraColor = Color.DarkBlue;

        public static Color clrBarColor = Color.Cyan;

        public static SymbolShape ssDefaultSymbol = SymbolShape.symbolShapeCircle;

        public static SymbolShape ssDefaultSymbolTurned = SymbolShape.symbolShapeCross;

        /// <summary>
        /// Facility name used in page headers, tracking and the list checks. The fallback paths of
        /// setAsD and setClientAndFacility set it to "Demo", "Unknown" or "UNLICENSED".
        /// </summary>
        public static string strFName = null;

        /// <summary>
        /// "DEMO" marks demo mode: setAsD sets it and Main tests it. Any non-empty value also skips
        /// checkForUpdates, and printGenericHandler prints it as a large watermark. readMFile loads
        /// it from the licence file, after first resetting it to null so that a failed open (which
        /// calls setAsD) can be detected.
        /// </summary>
        public static string strDraft = null;

        /// <summary>
        /// Licence line shown in finePrint; null leaves that part blank.
        /// </summary>
        public static string strL = null;

        public static bool bCloseAlways = false;

        public static bool bOKAlwaysToMultipleLinkedPages = false;

        public static int iZoomFactor = 150;

        /// <summary>
        /// When true, dialogs and step-by-step logging are skipped across the data path, and
        /// bUsingAltValues always reads false.
        /// </summary>
        public static bool bBatchMode = false;

        /// <summary>
        /// Window last passed to setCurrentOutputWindow; openThisFile clears it when a file is
        /// opened.
        /// </summary>
        public static object oCurrentOutputWindow = null;

        /// <summary>
        /// Untyped hand-off slot. printGenericHandler casts it to an ArrayList of text lines, and
        /// setClientAndFacility treats the string "no prompt" as a request to skip its client
        /// dialog.
        /// </summary>
        public static object genericObject = null;

        public static object genericObject2 = null;

        public static object genericObject3 = null;

        /// <summary>
        /// Main form. readDataFile reads its well and date check lists directly, so it must exist
        /// before any data is read.
        /// </summary>
        public static View vwCurrentView = null;

        /// <summary>
        /// Inactive points split off by getViewInformation. adjustDataForIntra adds the points it
        /// removes before a background range starts, then narrows the set to one well, re-indexed
        /// as background.
        /// </summary>
        public static DataStore dsInactiveData = null;

        public static SummaryTable currentSummaryTable = null;

        public static Status status = null;

        public static SummaryTablePrint stp = null;

        public static CoolPrintPreviewDialog printPreview = null;

        /// <summary>
        /// Source set that getViewInformation copies into gValues; when it is null, that method
        /// only logs and returns.
        /// </summary>
        public static DataStore viewDataSet = null;

        /// <summary>
        /// Working data for the current analysis. getViewInformation rebuilds it, and the
        /// limit-replacement, resample, per-well cap, intrawell and Mann-Whitney methods change it
        /// in place or replace it.
        /// </summary>
        public static DataStore gValues = null;

        /// <summary>
        /// MinValue means no cutoff has been chosen yet. MaxValue, returned by the IntraDates
        /// dialog, means adjustDataForIntra splits by the fixed counts below instead of by a date.
        /// </summary>
        public static DateTime dtLastBackgroundDate = DateTime.MinValue;

        /// <summary>
        /// int.MinValue means unset. Used with iFixedComplianceN only when dtLastBackgroundDate is
        /// MaxValue; the compliance count stays unset when the user chooses the first values as
        /// background.
        /// </summary>
        public static int iFixedBackgroundN = int.MinValue;

        public static int iFixedComplianceN = int.MinValue;

        public static DataStore dsCombinedDataPages;

        public static DataStore dsCombinedDataPagesDeselected;

        public static MonitoringPoint[] awMPsForCombinedDataPages;

        public static string strConstForCombinedDataPage;

        public static string strTestForCombinedDataPage;

        public static ASTM astmCurrentASTM;

        /// <summary>
        /// Title of the running analysis. Code tests it for substrings such as "Interval",
        /// "prediction limit", "anova", "control", "rank" and "Screening" to pick options and
        /// fonts, and it is printed as the report title.
        /// </summary>
        public static string header = "";

        /// <summary>
        /// Menu item name of the running analysis. The substrings "mnuinter_", "outlier" and
        /// "inter" decide whether reporting limits are pooled across wells.
        /// </summary>
        public static string menuItemNameLowerCase = "";

        /// <summary>
        /// Significant digits for the current constituent; 0 means none set. The currentConstituent
        /// setter resets it and then fills it from the data file or the options.
        /// </summary>
        public static byte numSigDigits = 0;

        /// <summary>
        /// Backing field of bUsingAltValues; the getter adds the batch-mode rule.
        /// </summary>
        private static bool bAltValsChecked;

        public static bool bAutoTwoTail_pH;

        public static bool bAutoTwoTail_Alk;

        /// <summary>
        /// Holds the symbol font Main loads from util sym.tt.
        /// </summary>
        public static PrivateFontCollection pfc;

        public const int MAX_MPS = 256;

        public const int MAX_WELL_NAME_LENGTH = 16;

        public const string DEFAULT_VIEW_NAME = "Default View";

        /// <summary>
        /// Backing field of currentViewName; it starts as the default view name.
        /// </summary>
        private static string strCurrentViewName = "Default View";

        /// <summary>
        /// Client name. It comes from the licence file, setClientAndFacility, setAsD or the
        /// regulator branch in Main, and is printed after "Client:" unless empty.
        /// </summary>
        public static string strCName;

        /// <summary>
        /// Options form whose controls are read directly as settings throughout. Main creates it
        /// before any file is opened, and the constituent, data-reading and limit methods all
        /// depend on it.
        /// </summary>
        public static Options optionsInUse;

        /// <summary>
        /// Licence entries from readSFile, each of the form "facility/client". A single entry, or
        /// "x" as the second entry, makes setClientAndFacility take the facility from the first
        /// one.
        /// </summary>
        public static string[] astrFacilities = null;

        public static bool bBatchModePaused;

        public static bool bMessageReceived = false;

        public static ArrayList alstQuadrants = null;

        /// <summary>
        /// Constituent name as stored in the data file, with any parenthesised suffix removed by
        /// the currentConstituent setter. The SQL queries bind this value, not the CAS text the
        /// getter may return.
        /// </summary>
        public static string strCurrentConstituent;

        /// <summary>
        /// Backing field of currentMDBFilePath. openThisFile writes it directly without the .mdb
        /// check, and connectToDatabase sets it to null when the file is not a usable data file.
        /// </summary>
        private static string strCurrentMDBFilePath;

        /// <summary>
        /// ID of the constituent whose rows readDataFile loaded last, used in its SQL text.
        /// </summary>
        private static int iConstID = 0;

        /// <summary>
        /// Page and row counters for printGenericHandler. They persist between PrintPage calls so
        /// each page continues where the last one stopped, and are reset to 0 after the final page.
        /// </summary>
        private static int iPageNo = 0;

        private static int iRowNo = 0;

        /// <summary>
        /// Makes the reserved "O" flag note appear at most once per process, across all
        /// getViewInformation calls.
        /// </summary>
        private static bool bWarnedAboutOFlag = false;

        /// <summary>
        /// Win32 call that writes a key into an .ini file, creating the section or file as needed.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Win32 call that reads a key from an .ini file into retVal, or copies the default when
        /// the key is absent. size limits how many characters are copied.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Alternate values are never used in batch mode, whatever was stored. For example, a
        /// stored true reads false while bBatchMode is true.
        /// </summary>
        public static bool bUsingAltValues
        {
            get
            {
                return Program.bAltValsChecked && !Program.bBatchMode;
            }
            set
            {
                Program.bAltValsChecked = value;
            }
        }

        /// <summary>
        /// Version text, licence line and standards joined into one line. It is printed at the top
        /// of each text report page and logged, and uploadTrackingInfo extracts a licensee name
        /// from it.
        /// </summary>
        public static string finePrint
        {
            get
            {
                // The licence line gets a trailing period if it lacks one, so "Not for commercial
                // use" becomes "Not for commercial use.". With strL null that part is empty, which
                // leaves two spaces before the standards.
                return string.Concat(new string[]
                {
                    "Belrilin™ v.10.0.16 ",
                    (Program.strL == null) ? "" : (Program.strL + (Program.strL.EndsWith(".") ? "" : ".")),
                    " ",
                    Program.strStandards
                });
            }
        }

        /// <summary>
        /// When the CAS option is checked, the getter returns the data file's CAS number instead of
        /// the name. Any database error returns the stored name.
        /// </summary>
        public static string currentConstituent
        {
            get
            {
                if (Program.optionsInUse.cbxUseCAS.Checked)
                {
                    try
                    {
                        using (OleDbConnection oleDbConnection = new OleDbConnection(Program.dbConnectString))
                        {
                            oleDbConnection.Open();
                            OleDbCommand oleDbCommand = oleDbConnection.CreateCommand();
                            oleDbCommand.CommandText = "SELECT cas from constituent where name = ?";
                            oleDbCommand.Parameters.AddWithValue("?", Program.strCurrentConstituent);
                            string text = (string)oleDbCommand.ExecuteScalar();
                            // Blank and "n/a" CAS entries mean there is no CAS number, so the name
                            // is used.
                            if (text != "" && text != "n/a")
                            {
                                return text;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        return Program.strCurrentConstituent;
                    }
                }
                return Program.strCurrentConstituent;
            }
            // The setter normalises the name, then refreshes numSigDigits for the new constituent.
            set
            {
                // Null leaves both the current constituent and its digits untouched.
                if (value == null)
                {
                    return;
                }
                // Cuts at the first "(" and then drops one more character, the space before it, so
                // "Arsenic (total)" becomes "Arsenic".
                if (value.Contains("("))
                {
                    value = value.Split(new char[]
                    {
                        '('
                    })[0];
                    value = value.Remove(value.Length - 1);
                }
                Program.strCurrentConstituent = value;
                // Reset first, so a missing or unreadable per-constituent value leaves 0 rather
                // than the previous constituent's count.
                Program.numSigDigits = 0;
                try
                {
                    using (OleDbConnection oleDbConnection = new OleDbConnection(Program.dbConnectString))
                    {
                        oleDbConnection.Open();
                        OleDbCommand oleDbCommand = oleDbConnection.CreateCommand();
                        oleDbCommand.CommandText = "SELECT numSigDigits from constituent where name = ?";
                        oleDbCommand.Parameters.AddWithValue("?", Program.strCurrentConstituent);
                        // The cast requires the column to come back as a byte. A DBNull or any
                        // other type throws, is swallowed, and leaves 0.
                        object obj = oleDbCommand.ExecuteScalar();
                        if (obj != null)
                        {
                            Program.numSigDigits = (byte)obj;
                        }
                    }
                }
                catch (Exception)
                {
                }
                // The options-wide digit count is used only when the constituent has none of its
                // own, rounding of limits is on and the digits box is not blank.
                if (Program.numSigDigits == 0 && Program.optionsInUse.cbxRoundLimits.Checked && Program.optionsInUse.tbxDigits.Text != "")
                {
                    // Accepts counts from 1 to 9. Anything else shows an error and leaves
                    // numSigDigits at 0, which means no rounding.
                    if (!Stats.isPositiveInteger(Program.optionsInUse.tbxDigits.Text, false) || int.Parse(Program.optionsInUse.tbxDigits.Text) > 9)
                    {
                        Util.error("Invalid number of significant digits set on Output Tab of Configure " + (Program.bWQStat ? "WQStat Plus" : "Belrilin") + " (must be between 1 and 9).");
                        return;
                    }
                    Program.numSigDigits = byte.Parse(Program.optionsInUse.tbxDigits.Text);
                }
            }
        }

        /// <summary>
        /// Path of the working database that dbConnectString's callers open.
        /// </summary>
        public static string currentMDBFilePath
        {
            get
            {
                return Program.strCurrentMDBFilePath;
            }
            set
            {
                // Null is allowed and means no database. Any other value must end in .mdb (any
                // case), or a FileLoadException is thrown and the field keeps its old value.
                if (value != null && !value.ToLower().EndsWith(".mdb"))
                {
                    throw new FileLoadException("File name must end in .mdb.");
                }
                Program.strCurrentMDBFilePath = value;
            }
        }

        public static string currentViewName
        {
            get
            {
                return Program.strCurrentViewName;
            }
            set
            {
                Program.strCurrentViewName = value;
            }
        }

        /// <summary>
        /// File name without its folder, cut to the user's length when truncation is on; this is
        /// what printed headers show after "Data:".
        /// </summary>
        public static string currentDataFileTruncated
        {
            get
            {
                // Null and empty are treated alike here and both give "".
                if (Program.strOriginalFileName == null || Program.strOriginalFileName == "")
                {
                    return "";
                }
                string text = Util.fnRootNoPath(Program.strOriginalFileName);
                if (Program.optionsInUse.cbxTruncate.Checked)
                {
                    try
                    {
                        // A non-numeric length, or one longer than the name, throws and keeps the
                        // full name. For example, "SiteA2023" with length 4 gives "Site".
                        text = text.Substring(0, int.Parse(Program.optionsInUse.tbxTruncate.Text));
                    }
                    catch (Exception)
                    {
                    }
                }
                return text;
            }
        }

        /// <summary>
        /// File name without folder. It names the per-file working folder under util, so it must be
        /// set before dbConnectString, getFromINI or the save routines run. Null (never opened) and
        /// "" stay distinct for callers.
        /// </summary>
        public static string currentDataFile
        {
            get
            {
                if (Program.strOriginalFileName == null)
                {
                    return null;
                }
                if (Program.strOriginalFileName == "")
                {
                    return "";
                }
                return Util.fnRootNoPath(Program.strOriginalFileName);
            }
        }

        public static string dbConnectString
        {
            get
            {
                if (!File.Exists(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\working.mdb"))
                {
                    File.Copy(Application.StartupPath + "\\empty.mdb", Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\working.mdb");
                }
                return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\working.mdb";
            }
        }

        /// <summary>
        /// Checks that the working database has a monitoringpoint table before client and facility
        /// details are read from it.
        /// </summary>
        public static void connectToDatabase()
        {
            Cursor.Current = Cursors.WaitCursor;
            using (OleDbConnection oleDbConnection = new OleDbConnection(Program.dbConnectString))
            {
                oleDbConnection.Open();
                OleDbCommand oleDbCommand = oleDbConnection.CreateCommand();
                // Count(*) is used only as a probe; its value is discarded.
                oleDbCommand.CommandText = "SELECT Count(*) FROM monitoringpoint";
                try
                {
                    oleDbCommand.ExecuteScalar();
                }
                catch (Exception ex)
                {
                    // On failure the path is cleared so later code sees no database, and
                    // setClientAndFacility is not reached.
                    Log.log(ex.Message);
                    Util.errorWithEmailOption("The file does not appear to be a Belrilin data file.");
                    Program.strCurrentMDBFilePath = null;
                    return;
                }
            }
            Program.setClientAndFacility();
        }

        /// <summary>
        /// Sends the licensee and facility names to the usage service with the version number.
        /// Nothing is sent when no list is in force or the facility is listed or unlicensed.
        /// </summary>
        public static void uploadTrackingInfo()
        {
            // Skipped when the list or facility is unset, the list is "*", the cleaned facility
            // name already appears in the list, or the facility name contains "unlicensed" in any
            // case.
            if (Program.strValidLs == null || Program.strFName == null || Program.strValidLs == "*" || Program.strValidLs.Contains(Util.cleanUpFName(Program.strFName)) || Program.strFName.ToLower().Contains("unlicensed"))
            {
                return;
            }
            try
            {
                Log.log(Program.finePrint + " trac " + Program.strFName);
                string text = "";
                // Takes the words of finePrint after the first "by", "of" or "to" as the licensee
                // name, after "only" and periods are removed. For example, "... Licensed to Site
                // Lab only." gives "Site Lab ". When none of those words occurs, the whole
                // finePrint is used.
                string[] array = Program.finePrint.Replace("only", "").Replace(".", "").Split(new char[]
                {
                    ' '
                });
                bool flag = false;
                foreach (string text2 in array)
                {
                    if (flag)
                    {
                        text = text + text2 + " ";
                    }
                    if (text2 == "by" || text2 == "of" || text2 == "to")
                    {
                        flag = true;
                    }
                }
                if (!flag)
                {
                    text = Program.finePrint;
                }
                // A name longer than 98 characters is cut to 97.
                if (text.Length > 98)
                {
                    text = text.Substring(0, 97);
                }
                string text3;
                // The second value is the variant tag, the regulator tag or the client name, then
                // "/" and the facility.
                if (Program.bWQStat)
                {
                    text3 = "WQStat/" + Program.strFName;
                }
                else if (Program.bRegulator)
                {
                    text3 = "Regulator/" + Program.strFName;
                }
                else
                {
                    text3 = Program.strCName + "/" + Program.strFName;
                }
                // Cut to 98 characters, unlike the 97 above.
                if (text3.Length > 98)
                {
                    text3 = text3.Substring(0, 98);
                }
                Log.log(text3);
                // "&" separates query fields, so it is replaced before the address is built.
                text3 = text3.Replace("&", "a");
                // The file util nsrtr.bin suppresses the request entirely.
                if (File.Exists(Application.StartupPath + "\\util\\nsrtr.bin"))
                {
                    return;
                }
                // The response text is ignored. Network and other errors are logged below and
                // never reach the caller.
                Uri address = new Uri("http://www.vendor.example/sw/usage/?k=TRACKING_KEY_PLACEHOLDER&un=" + text + "&sn=" + text3 + "&v=" + Program.VERSION.Replace("v.", ""));
                WebClient webClient = new WebClient();
                webClient.DownloadString(address);
            }
            catch (Exception ex)
            {
                Log.log("In uploadTrackingInfo(): " + ex.Message);
            }
        }

        /// <summary>
        /// Set by readDataFile, either from its argument or from the name lookup.
        /// </summary>
        public static int constID
        {
            get
            {
                return Program.iConstID;
            }
            set
            {
                Program.iConstID = value;
            }
        }

        /// <summary>
        /// Asks the user for the intrawell background cutoff and stores it in dtLastBackgroundDate,
        /// or switches to fixed counts. Returns false on any cancel, leaving the stored cutoff
        /// unchanged.
        /// </summary>
        public static bool setLastBackgroundDateForIntra()
        {
            // Interactive runs need gValues for exactly one well. getUserSpecifiedMP asks for one
            // when several are selected, and a null result aborts.
            if (!Program.bBatchMode)
            {
                if (Program.gValues == null)
                {
                    return false;
                }
                if (Program.gValues.selectedMPIndices().Count != 1)
                {
                    Program.gValues = Program.gValues.getUserSpecifiedMP();
                }
                if (Program.gValues == null)
                {
                    return false;
                }
            }
            // When the second date list is visible, the user is told that the lists already split
            // background from compliance, and may cancel.
            if (Program.vwCurrentView.clbDates2.Visible && Util.request("Note: the background/compliance date lists in the View control what values are used for each " + Program.strMP.ToLower() + ", based on gradient.  You will still be expected to define the cutoff for intra" + Program.strMP.ToLower() + " tests.", MessageBoxIcon.Asterisk, new string[]
            {
                "Continue",
                "Cancel"
            }) != "Continue")
            {
                return false;
            }
            IntraDates intraDates = new IntraDates();
            // The dialog may dispose itself while being constructed, which also counts as a
            // cancel.
            if (intraDates.IsDisposed)
            {
                return false;
            }
            intraDates.ShowDialog();
            // MinValue is the dialog's cancel result.
            if (intraDates.lastBackgroundDate == DateTime.MinValue)
            {
                return false;
            }
            // MaxValue selects fixed counts instead of a date. safeIntParse gets 8 as the fallback
            // for the background count and 1 for the compliance count.
            if (intraDates.lastBackgroundDate == DateTime.MaxValue)
            {
                // With "first values as background" only the background count applies, so the
                // compliance count goes back to unset and adjustDataForIntra will not trim the
                // data.
                if (intraDates.rbtnFirstValsBG.Checked)
                {
                    Program.iFixedBackgroundN = Util.safeIntParse(intraDates.tbxFixedBackgroundN.Text, "Fixed background n", 8);
                    Program.iFixedComplianceN = int.MinValue;
                }
                else
                {
                    Program.iFixedComplianceN = Util.safeIntParse(intraDates.tbxCompliance.Text, "Fixed compliance n", 1);
                    Program.iFixedBackgroundN = Util.safeIntParse(intraDates.tbxPrior.Text, "Fixed background n", 8);
                }
            }
            // A MaxValue stored here tells adjustDataForIntra to split by counts.
            Program.dtLastBackgroundDate = intraDates.lastBackgroundDate;
            return true;
        }

        /// <summary>
        /// Rebuilds gValues from viewDataSet for the current analysis and prepares it in a fixed
        /// order. Alternate values come first, then removal of inactive points, sorting by well,
        /// reporting-limit replacement and substitution choices, resample handling and finally the
        /// interval cap.
        /// </summary>
        public static void getViewInformation()
        {
            Cursor.Current = Cursors.WaitCursor;
            if (Program.viewDataSet == null)
            {
                Log.log("getViewInformation called with Program.viewDataSet == null");
                return;
            }
            // Alternate values are used only when their radio button is on, the group tree is
            // hidden and the run is not batch.
            Program.bUsingAltValues = (Program.vwCurrentView.rbtnAltVals.Checked && !Program.vwCurrentView.treeviewGroup.Visible && !Program.bBatchMode);
            Program.gValues = new DataStore();
            Program.gOutliers = new DataStore();
            // Rebuilds MonitoringPoint.ampMPs so MPIndex values index it correctly; the limit and
            // substitution steps below read that array.
            MonitoringPoint.setupMPArray(false);
            if (Program.bUsingAltValues)
            {
                foreach (DataPoint dataPoint in Program.viewDataSet)
                {
                    DataPoint dataPoint2;
                    // Each point is re-parsed from its full text with the " (exclude)" marker
                    // removed, which can give a different point type. Well index, date and active
                    // state are then copied from the original.
                    DataPoint.processVal(dataPoint.ToStringComplete().Replace(" (exclude)", ""), out dataPoint2);
                    dataPoint2.MPIndex = dataPoint.MPIndex;
                    dataPoint2.date = dataPoint.date;
                    dataPoint2.active = dataPoint.active;
                    Program.gValues.Add(dataPoint2);
                    // A user flag "O" in any case triggers the reserved-flag note, once per
                    // process.
                    if (!Program.bWarnedAboutOFlag && dataPoint.userFlags.ToUpper().Contains("O"))
                    {
                        Log.log("Note: the flag 'O' is reserved for Outliers.  If it has any other meaning in your data file, another character should be substituted", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
                        Program.bWarnedAboutOFlag = true;
                    }
                }
                Log.log("Using Alternate Values");
            }
            else
            {
                foreach (DataPoint dataPoint3 in Program.viewDataSet)
                {
                    if (!Program.bWarnedAboutOFlag && dataPoint3.userFlags.ToUpper().Contains("O"))
                    {
                        Log.log("Note: the flag 'O' is reserved for Outliers.  If it has any other meaning in your data file, another character should be substituted", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
                        Program.bWarnedAboutOFlag = true;
                    }
                    // Clones keep later edits to gValues from altering viewDataSet.
                    Program.gValues.Add(dataPoint3.clone());
                }
            }
            // Inactive points go to dsInactiveData, and gValues keeps only gValues.getActiveData()
            // whenever any inactive point exists.
            Program.dsInactiveData = new DataStore();
            foreach (DataPoint dataPoint4 in Program.gValues)
            {
                if (!dataPoint4.active)
                {
                    Program.dsInactiveData.Add(dataPoint4);
                }
            }
            if (Program.dsInactiveData.Count > 0)
            {
                Program.gValues = Program.gValues.getActiveData();
            }
            // Grouping by well is what the per-well loops, autoResampleHandling and the interval
            // cap rely on.
            Program.gValues.sort(DataPointComparer.SortOrder.MP);
            if (!Program.bBatchMode)
            {
                Log.log("");
                Log.log("Data Selected:");
                Log.log(Program.currentConstituent + " ");
                Log.writeValuesToLog(Program.gValues);
            }
            // Limit replacement and substitution decisions run only when percentNDs reports some
            // non-detects; data with none skip the whole block.
            if (Program.gValues.percentNDs(true, false) > 0.0)
            {
                // Non-detect limits are replaced when a database limit is to be used or a rule
                // other than "no replacement" is chosen.
                if (Program.optionsInUse.ARLWindow.cbxUseND_DB_ARLs.Checked || !Program.optionsInUse.ARLWindow.rbtnNDNoReplacement.Checked)
                {
                    Program.ARL_ND();
                }
                else
                {
                    Log.log("No ARL for NDs");
                }
                // Trace limits follow the same rule with their own options.
                if (Program.optionsInUse.ARLWindow.cbxUsePQL_DB_ARLs.Checked || !Program.optionsInUse.ARLWindow.rbtnTraceNoReplacement.Checked)
                {
                    Program.ARL_Trace();
                }
                else
                {
                    Log.log("No ARL for trace values");
                }
                if (Program.optionsInUse.ARLWindow.rbtnNDMDL.Checked)
                {
                    Log.log("Non-detect substitution = RL (i.e. not RL/2)");
                }
                else if (Program.optionsInUse.ARLWindow.rbtnNDMDL2.Checked)
                {
                    Log.log("Non-detect substitution = RL/2");
                }
                else if (!Program.menuItemNameLowerCase.Contains("mnuinter_") && (!Program.menuItemNameLowerCase.Contains("outlier") || !Program.optionsInUse.ot_cbxOutliersCombineBackgroundWells.Checked || Program.gValues.backgroundDataSharedMemory().selectedMPIndices().Count <= 1))
                {
                    MonitoringPoint.SetupbUsingSimpleSubstitutionForIntrawell();
                }
                else
                {
                    // The threshold is 15% non-detects in gValues.backgroundDataSharedMemory().
                    // For example, 10% gives RL/2 for every selected well and 20% gives the full
                    // RL.
                    double num = Program.gValues.backgroundDataSharedMemory().percentNDs(true, false);
                    Log.log("%NDs in background = " + num.ToString());
                    if (num < 15.0)
                    {
                        Log.log("NDs >= 0% and < 15%; using simple substitution (RL/2) for Non-detects");
                        foreach (int index in Program.gValues.selectedMPIndices())
                        {
                            MonitoringPoint.ampMPs[index].bUsingSimpleSubstitution = true;
                        }
                    }
                    else
                    {
                        Log.log("NDs >= 15%; Non-detect substitution = RL");
                        foreach (int index2 in Program.gValues.selectedMPIndices())
                        {
                            MonitoringPoint.ampMPs[index2].bUsingSimpleSubstitution = false;
                        }
                    }
                }
                if (Program.optionsInUse.ARLWindow.rbtnTracePQL.Checked)
                {
                    Log.log("<MDL+PQL PQL substitution = PQL");
                }
                else if (Program.optionsInUse.ARLWindow.rbtnTracePQL2.Checked)
                {
                    Log.log("<MDL+PQL PQL substitution = PQL/2");
                }
                else
                {
                    Log.log("<MDL+PQL PQL substitution = MDL+PQL/2");
                }
                if (Program.optionsInUse.ARLWindow.rbtnFlaggedTracePQL.Checked)
                {
                    Log.log("Flagged trace PQL substitution = PQL");
                }
                else
                {
                    Log.log("Flagged trace PQL substitution = PQL/2");
                }
            }
            // Resamples are resolved after limit replacement, on the sorted active data.
            if (Program.optionsInUse.cbxAutomaticallyProcessResamples.Checked)
            {
                Program.autoResampleHandling();
            }
            // Interval analyses then cap the number of values kept per well.
            if (Program.header.Contains("Interval"))
            {
                Program.processGValuesForConfTolInt();
            }
        }

        /// <summary>
        /// Keeps at most the chosen number of active values per well for confidence and tolerance
        /// intervals, marking the rest inactive without removing them.
        /// </summary>
        public static void processGValuesForConfTolInt()
        {
            // safeIntParse gets 8 as the fallback for an unreadable box.
            int num = Util.safeIntParse(Program.optionsInUse.conf_cmbxLimitEachWellToThis.Text, "", 8);
            if (Program.optionsInUse.conf_cbxLimitEachWellTo.Checked)
            {
                int num2 = 1;
                int num3 = -1;
                // Walks from the end, so the values kept for each well are the last ones in
                // gValues order and earlier ones beyond the limit are inactivated. For example,
                // with a limit of 8 and 10 active values for one well, the first two become
                // inactive.
                for (int i = Program.gValues.Count - 1; i >= 0; i--)
                {
                    // A new MPIndex restarts the count at this value, if active. This only works
                    // because gValues is grouped by MPIndex.
                    if (num3 != Program.gValues[i].MPIndex)
                    {
                        num3 = Program.gValues[i].MPIndex;
                        num2 = 0;
                        if (Program.gValues[i].active)
                        {
                            num2++;
                        }
                    }
                    else if (Program.gValues[i].active && ++num2 > num)
                    {
                        Log.log(string.Concat(new string[]
                        {
                            "Inactivating ",
                            Program.gValues[i].MP.strNameNoGradient,
                            " ",
                            Program.gValues[i].date.ToShortDateString(),
                            " ",
                            Program.gValues[i].ToStringComplete(),
                            " because user has chosen to limit n per well to ",
                            num.ToString()
                        }));
                        // Only the active flag changes; the point stays in gValues so it can still
                        // be shown as deselected.
                        Program.gValues[i].active = false;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same per-well cap as processGValuesForConfTolInt, driven by the trend-test
        /// options. getViewInformation does not call it.
        /// </summary>
        public static void processGValuesForTrendTest()
        {
            int num = Util.safeIntParse(Program.optionsInUse.tr_cmbxLimitEachWellToThis.Text, "", 8);
            if (Program.optionsInUse.tr_cbxLimitEachWellTo.Checked)
            {
                int num2 = 1;
                int num3 = -1;
                for (int i = Program.gValues.Count - 1; i >= 0; i--)
                {
                    if (num3 != Program.gValues[i].MPIndex)
                    {
                        num3 = Program.gValues[i].MPIndex;
                        num2 = 0;
                        if (Program.gValues[i].active)
                        {
                            num2++;
                        }
                    }
                    else if (Program.gValues[i].active && ++num2 > num)
                    {
                        Log.log(string.Concat(new string[]
                        {
                            "Inactivating ",
                            Program.gValues[i].MP.strNameNoGradient,
                            " ",
                            Program.gValues[i].date.ToShortDateString(),
                            " ",
                            Program.gValues[i].ToStringComplete(),
                            " because user has chosen to limit n per well to ",
                            num.ToString()
                        }));
                        Program.gValues[i].active = false;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the reporting limit (MDL) of non-detects in gValues, either with the data
        /// file's alternate limit or with a statistic of the existing limits, computed per well or
        /// from pooled background.
        /// </summary>
        public static void ARL_ND()
        {
            // -999 is the "no value" sentinel throughout this method; a limit is written only when
            // it differs.
            float num = -999f;
            if (Program.optionsInUse.ARLWindow.cbxUseND_DB_ARLs.Checked)
            {
                try
                {
                    using (OleDbConnection oleDbConnection = new OleDbConnection(Program.dbConnectString))
                    {
                        oleDbConnection.Open();
                        OleDbCommand oleDbCommand = oleDbConnection.CreateCommand();
                        oleDbCommand.CommandText = "Select alternateMDL from constituent where name = ?";
                        oleDbCommand.Parameters.AddWithValue("?", Program.strCurrentConstituent);
                        // A NULL or non-float column makes the cast throw. The error is shown, the
                        // sentinel stays, and the option-based rules below apply.
                        num = (float)oleDbCommand.ExecuteScalar();
                    }
                }
                catch (Exception ex)
                {
                    Util.errorWithEmailOption("Unable to check for alternate MDL in data file: " + ex.Message);
                }
            }
            // A database value overrides every other rule and goes to every non-trace non-detect
            // in all wells; Trace points keep their limits here.
            if (num != -999f)
            {
                Log.log("Alternate RL exists in database: " + num.ToString());
                foreach (DataPoint dataPoint in Program.gValues)
                {
                    if (dataPoint is NonDetect && !dataPoint.isTrace(true))
                    {
                        ((NonDetect)dataPoint).MDL = num;
                    }
                }
            }
            else
            {
                if (Program.optionsInUse.ARLWindow.rbtnNDNoReplacement.Checked)
                {
                    Log.log("No replacement of RLs.");
                    return;
                }
                // Same pooling test as in getViewInformation: per well unless interwell, or
                // outlier analysis pooling more than one background well.
                if (!Program.menuItemNameLowerCase.Contains("mnuinter_") && (!Program.menuItemNameLowerCase.Contains("outlier") || !Program.optionsInUse.ot_cbxOutliersCombineBackgroundWells.Checked || Program.gValues.backgroundDataSharedMemory().selectedMPIndices().Count <= 1))
                {
                    foreach (int num2 in Program.gValues.selectedMPIndices())
                    {
                        // The sentinel is reset for each well, so one well's value never carries
                        // into the next.
                        num = -999f;
                        MonitoringPoint monitoringPoint = MonitoringPoint.ampMPs[num2];
                        Log.log("Processing " + monitoringPoint.strName + " for ARL replacement.");
                        // Each well's statistic uses only that well's active values.
                        DataStore dataStore = Program.gValues.getThisMP(num2);
                        dataStore = dataStore.getActiveData();
                        if (dataStore.Count != 0)
                        {
                            // Highest: the largest MDL among Trace points and non-trace
                            // non-detects. It stays -999, and nothing is replaced, when the well
                            // has none.
                            if (Program.optionsInUse.ARLWindow.rbtnNDHighestMDL.Checked)
                            {
                                foreach (DataPoint dataPoint2 in dataStore)
                                {
                                    if (dataPoint2 is Trace)
                                    {
                                        if (((Trace)dataPoint2).MDL > num)
                                        {
                                            num = ((Trace)dataPoint2).MDL;
                                        }
                                    }
                                    else if (dataPoint2 is NonDetect && !dataPoint2.isTrace(true))
                                    {
                                        if (((NonDetect)dataPoint2).MDL > num)
                                        {
                                            num = ((NonDetect)dataPoint2).MDL;
                                        }
                                    }
                                }
                                Log.log("Highest MDL = " + num.ToString());
                            }
                            else if (Program.optionsInUse.ARLWindow.rbtnNDMedianMDL.Checked)
                            {
                                // Median of the same MDLs; for example, 0.5, 1.0 and 2.0 give 1.0.
                                ArrayList arrayList = new ArrayList(dataStore.Count);
                                foreach (DataPoint dataPoint3 in dataStore)
                                {
                                    if (dataPoint3 is Trace)
                                    {
                                        arrayList.Add(((Trace)dataPoint3).MDL);
                                    }
                                    else if (dataPoint3 is NonDetect && !dataPoint3.isTrace(true))
                                    {
                                        arrayList.Add(((NonDetect)dataPoint3).MDL);
                                    }
                                }
                                if (arrayList.Count > 0)
                                {
                                    num = Stats.median((float[])arrayList.ToArray(typeof(float)));
                                    Log.log("Median MDL = " + num.ToString());
                                }
                            }
                            else if (Program.optionsInUse.ARLWindow.rbtnNDMostRecentMDL.Checked)
                            {
                                // Most recent: the candidates are sorted by date and the last
                                // one's MDL is taken.
                                DataStore dataStore2 = new DataStore();
                                foreach (DataPoint dataPoint4 in dataStore)
                                {
                                    if (dataPoint4 is Trace)
                                    {
                                        dataStore2.Add(dataPoint4);
                                    }
                                    else if (dataPoint4 is NonDetect && !dataPoint4.isTrace(true))
                                    {
                                        dataStore2.Add(dataPoint4);
                                    }
                                }
                                if (dataStore2.Count > 0)
                                {
                                    dataStore2.sort(DataPointComparer.SortOrder.Date);
                                    num = ((NonDetect)dataStore2[dataStore2.Count - 1]).MDL;
                                    Log.log("Most recent MDL = " + num.ToString());
                                }
                            }
                            // Writes the chosen value to every Trace and non-trace non-detect of
                            // this well.
                            foreach (DataPoint dataPoint5 in Program.gValues)
                            {
                                if (dataPoint5.MPIndex == num2 && num != -999f)
                                {
                                    if (dataPoint5 is Trace)
                                    {
                                        ((Trace)dataPoint5).MDL = num;
                                    }
                                    else if (dataPoint5 is NonDetect && !dataPoint5.isTrace(true))
                                    {
                                        ((NonDetect)dataPoint5).MDL = num;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Pooled mode computes one value from gValues.backgroundDataSharedMemory() and
                    // applies it to every well.
                    if (Program.optionsInUse.ARLWindow.rbtnNDHighestMDL.Checked)
                    {
                        foreach (DataPoint dataPoint6 in Program.gValues.backgroundDataSharedMemory())
                        {
                            if (dataPoint6 is Trace)
                            {
                                if (((Trace)dataPoint6).MDL > num)
                                {
                                    num = ((Trace)dataPoint6).MDL;
                                }
                            }
                            else if (dataPoint6 is NonDetect && !dataPoint6.isTrace(true))
                            {
                                if (((NonDetect)dataPoint6).MDL > num)
                                {
                                    num = ((NonDetect)dataPoint6).MDL;
                                }
                            }
                        }
                        Log.log("Highest MDL = " + num.ToString());
                        // With no non-detects in background, the highest MDL in all of gValues is
                        // used instead.
                        if (num == -999f)
                        {
                            Log.log("No NDs in background: ARLs will be based on highest MDL in compliance data");
                            foreach (DataPoint dataPoint7 in Program.gValues)
                            {
                                if (dataPoint7 is Trace)
                                {
                                    if (((Trace)dataPoint7).MDL > num)
                                    {
                                        num = ((Trace)dataPoint7).MDL;
                                    }
                                }
                                else if (dataPoint7 is NonDetect && !dataPoint7.isTrace(true))
                                {
                                    if (((NonDetect)dataPoint7).MDL > num)
                                    {
                                        num = ((NonDetect)dataPoint7).MDL;
                                    }
                                }
                            }
                            Log.log("Highest MDL = " + num.ToString());
                        }
                    }
                    else if (Program.optionsInUse.ARLWindow.rbtnNDMedianMDL.Checked)
                    {
                        ArrayList arrayList2 = new ArrayList();
                        foreach (DataPoint dataPoint8 in Program.gValues.backgroundDataSharedMemory())
                        {
                            if (dataPoint8 is Trace)
                            {
                                arrayList2.Add(((Trace)dataPoint8).MDL);
                            }
                            else if (dataPoint8 is NonDetect && !dataPoint8.isTrace(true))
                            {
                                arrayList2.Add(((NonDetect)dataPoint8).MDL);
                            }
                        }
                        if (arrayList2.Count > 0)
                        {
                            num = Stats.median((float[])arrayList2.ToArray(typeof(float)));
                            Log.log("Median MDL = " + num.ToString());
                        }
                        // Falls back to all of gValues when background gave no median. The list is
                        // still empty at this point, because a non-empty list would already have
                        // produced a median.
                        if (num == -999f)
                        {
                            Log.log("No NDs in background: ARLs will be based on median MDL in compliance data");
                            foreach (DataPoint dataPoint9 in Program.gValues)
                            {
                                if (dataPoint9 is Trace)
                                {
                                    arrayList2.Add(((Trace)dataPoint9).MDL);
                                }
                                else if (dataPoint9 is NonDetect && !dataPoint9.isTrace(true))
                                {
                                    arrayList2.Add(((NonDetect)dataPoint9).MDL);
                                }
                            }
                            if (arrayList2.Count > 0)
                            {
                                num = Stats.median((float[])arrayList2.ToArray(typeof(float)));
                                Log.log("Median MDL = " + num.ToString());
                            }
                        }
                    }
                    else if (Program.optionsInUse.ARLWindow.rbtnNDMostRecentMDL.Checked)
                    {
                        DataStore dataStore3 = new DataStore();
                        foreach (DataPoint dataPoint10 in Program.gValues.backgroundDataSharedMemory())
                        {
                            if (dataPoint10 is Trace)
                            {
                                dataStore3.Add(dataPoint10);
                            }
                            else if (dataPoint10 is NonDetect && !dataPoint10.isTrace(true))
                            {
                                dataStore3.Add(dataPoint10);
                            }
                        }
                        if (dataStore3.Count > 0)
                        {
                            dataStore3.sort(DataPointComparer.SortOrder.Date);
                            num = ((NonDetect)dataStore3[dataStore3.Count - 1]).MDL;
                            Log.log("Most recent MDL = " + num.ToString());
                        }
                        // Same fallback for most recent: the candidate store was empty, so it now
                        // holds only points taken from all of gValues.
                        if (num == -999f)
                        {
                            Log.log("No NDs in background: ARLs will be based on most recent MDL in compliance data");
                            foreach (DataPoint dataPoint11 in Program.gValues)
                            {
                                if (dataPoint11 is Trace)
                                {
                                    dataStore3.Add(dataPoint11);
                                }
                                else if (dataPoint11 is NonDetect && !dataPoint11.isTrace(true))
                                {
                                    dataStore3.Add(dataPoint11);
                                }
                            }
                            if (dataStore3.Count > 0)
                            {
                                dataStore3.sort(DataPointComparer.SortOrder.Date);
                                num = ((NonDetect)dataStore3[dataStore3.Count - 1]).MDL;
                                Log.log("Most recent MDL = " + num.ToString());
                            }
                            Log.log("Most recent MDL = " + num.ToString());
                        }
                    }
                    // The pooled value replaces limits on every Trace and non-trace non-detect in
                    // all wells.
                    foreach (DataPoint dataPoint12 in Program.gValues)
                    {
                        if (num != -999f)
                        {
                            if (dataPoint12 is Trace)
                            {
                                ((Trace)dataPoint12).MDL = num;
                            }
                            else if (dataPoint12 is NonDetect && !dataPoint12.isTrace(true))
                            {
                                ((NonDetect)dataPoint12).MDL = num;
                            }
                        }
                    }
                }
            }
            // The replaced data are logged for interactive runs.
            if (!Program.bBatchMode)
            {
                Log.log("");
                Log.log("Data After MDL Replacement:");
                Log.writeValuesToLog(Program.gValues);
            }
        }

        /// <summary>
        /// Replaces the PQL of trace values in gValues in the same way as ARL_ND: the data file's
        /// alternate PQL first, otherwise a per-well or pooled statistic.
        /// </summary>
        public static void ARL_Trace()
        {
            float num = -999f;
            if (Program.optionsInUse.ARLWindow.cbxUsePQL_DB_ARLs.Checked)
            {
                try
                {
                    using (OleDbConnection oleDbConnection = new OleDbConnection(Program.dbConnectString))
                    {
                        oleDbConnection.Open();
                        OleDbCommand oleDbCommand = oleDbConnection.CreateCommand();
                        oleDbCommand.CommandText = "Select alternatePQL from constituent where name = ?";
                        oleDbCommand.Parameters.AddWithValue("?", Program.strCurrentConstituent);
                        // A NULL or non-float column throws. Unlike ARL_ND, the failure is only
                        // logged, not shown.
                        num = (float)oleDbCommand.ExecuteScalar();
                    }
                }
                catch (Exception ex)
                {
                    Log.log("Unable to check for alternate PQL in data file: " + ex.Message);
                }
            }
            // A database value goes to every point isTrace(true) accepts. Trace points get it as
            // PQL and the others get it as MDL through the NonDetect cast. The method then returns
            // before the "after replacement" log.
            if (num != -999f)
            {
                Log.log("Alternate PQL exists in database: " + num.ToString());
                foreach (DataPoint dataPoint in Program.gValues)
                {
                    if (dataPoint.isTrace(true))
                    {
                        if (dataPoint is Trace)
                        {
                            ((Trace)dataPoint).PQL = num;
                        }
                        else
                        {
                            ((NonDetect)dataPoint).MDL = num;
                        }
                    }
                }
                return;
            }
            // "No replacement" stops here, after the database check.
            if (Program.optionsInUse.ARLWindow.rbtnTraceNoReplacement.Checked)
            {
                Log.log("No replacement of PQLs.");
                return;
            }
            // Pooled mode applies whenever the menu name contains "inter", a wider test than
            // ARL_ND's, and there is no outlier case.
            if (!Program.menuItemNameLowerCase.Contains("inter"))
            {
                foreach (int num2 in Program.gValues.selectedMPIndices())
                {
                    num = -999f;
                    MonitoringPoint monitoringPoint = MonitoringPoint.ampMPs[num2];
                    Log.log("Processing " + monitoringPoint.strName + " for PQL replacement.");
                    DataStore dataStore = Program.gValues.getThisMP(num2);
                    dataStore = dataStore.getActiveData();
                    if (dataStore.Count != 0)
                    {
                        // Highest PQL among the well's trace values.
                        if (Program.optionsInUse.ARLWindow.rbtnTraceHighestPQL.Checked)
                        {
                            foreach (DataPoint dataPoint2 in dataStore)
                            {
                                if (dataPoint2.isTrace(true) && dataPoint2.PQL > num)
                                {
                                    num = dataPoint2.PQL;
                                }
                            }
                            Log.log("Highest PQL = " + num.ToString());
                        }
                        else if (Program.optionsInUse.ARLWindow.rbtnTraceMedianPQL.Checked)
                        {
                            // Median of the trace PQLs, or the sentinel when none exist.
                            ArrayList arrayList = new ArrayList(dataStore.Count);
                            foreach (DataPoint dataPoint3 in dataStore)
                            {
                                if (dataPoint3.isTrace(true))
                                {
                                    arrayList.Add(dataPoint3.PQL);
                                }
                            }
                            if (arrayList.Count > 0)
                            {
                                num = Stats.median((float[])arrayList.ToArray(typeof(float)));
                                Log.log("Median PQL = " + num.ToString());
                            }
                        }
                        else if (Program.optionsInUse.ARLWindow.rbtnTraceMostRecentPQL.Checked)
                        {
                            // Most recent trace PQL after sorting the well's trace values by date.
                            DataStore dataStore2 = new DataStore();
                            foreach (DataPoint dataPoint4 in dataStore)
                            {
                                if (dataPoint4.isTrace(true))
                                {
                                    dataStore2.Add(dataPoint4);
                                }
                            }
                            if (dataStore2.Count > 0)
                            {
                                dataStore2.sort(DataPointComparer.SortOrder.Date);
                                num = dataStore2[dataStore2.Count - 1].PQL;
                                Log.log("Most recent PQL = " + num.ToString());
                            }
                        }
                        // Applies this well's value to its trace values; the sentinel leaves them
                        // unchanged.
                        foreach (DataPoint dataPoint5 in Program.gValues)
                        {
                            if (dataPoint5.MPIndex == num2 && dataPoint5.isTrace(true) && num != -999f)
                            {
                                if (dataPoint5 is Trace)
                                {
                                    ((Trace)dataPoint5).PQL = num;
                                }
                                else
                                {
                                    ((NonDetect)dataPoint5).MDL = num;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Pooled mode takes the statistic from background and falls back to all of gValues
                // when background has no trace values.
                if (Program.optionsInUse.ARLWindow.rbtnTraceHighestPQL.Checked)
                {
                    foreach (DataPoint dataPoint6 in Program.gValues.backgroundDataSharedMemory())
                    {
                        if (dataPoint6.isTrace(true) && dataPoint6.PQL > num)
                        {
                            num = dataPoint6.PQL;
                        }
                    }
                    Log.log("Highest PQL = " + num.ToString());
                    if (num == -999f)
                    {
                        Log.log("No trace values in background: ARLs will be based on highest PQL in compliance data");
                        foreach (DataPoint dataPoint7 in Program.gValues)
                        {
                            if (dataPoint7.isTrace(true) && dataPoint7.PQL > num)
                            {
                                num = dataPoint7.PQL;
                            }
                        }
                        Log.log("Highest PQL = " + num.ToString());
                    }
                }
                else if (Program.optionsInUse.ARLWindow.rbtnTraceMedianPQL.Checked)
                {
                    ArrayList arrayList2 = new ArrayList();
                    foreach (DataPoint dataPoint8 in Program.gValues.backgroundDataSharedMemory())
                    {
                        if (dataPoint8.isTrace(true))
                        {
                            arrayList2.Add(dataPoint8.PQL);
                        }
                    }
                    if (arrayList2.Count > 0)
                    {
                        num = Stats.median((float[])arrayList2.ToArray(typeof(float)));
                        Log.log("Median PQL = " + num.ToString());
                    }
                    if (num == -999f)
                    {
                        Log.log("No trace values in background: ARLs will be based on median PQL in compliance data");
                        foreach (DataPoint dataPoint9 in Program.gValues)
                        {
                            if (dataPoint9.isTrace(true))
                            {
                                arrayList2.Add(dataPoint9.PQL);
                            }
                        }
                        if (arrayList2.Count > 0)
                        {
                            num = Stats.median((float[])arrayList2.ToArray(typeof(float)));
                            Log.log("Median PQL = " + num.ToString());
                        }
                    }
                }
                else if (Program.optionsInUse.ARLWindow.rbtnTraceMostRecentPQL.Checked)
                {
                    DataStore dataStore3 = new DataStore();
                    foreach (DataPoint dataPoint10 in Program.gValues.backgroundDataSharedMemory())
                    {
                        if (dataPoint10.isTrace(true))
                        {
                            dataStore3.Add(dataPoint10);
                        }
                    }
                    if (dataStore3.Count > 0)
                    {
                        dataStore3.sort(DataPointComparer.SortOrder.Date);
                        num = dataStore3[dataStore3.Count - 1].PQL;
                        Log.log("Most recent PQL = " + num.ToString());
                    }
                    if (num == -999f)
                    {
                        Log.log("No trace values in background: ARLs will be based on most recent PQL in compliance data");
                        foreach (DataPoint dataPoint11 in Program.gValues)
                        {
                            if (dataPoint11.isTrace(true))
                            {
                                dataStore3.Add(dataPoint11);
                            }
                        }
                        if (dataStore3.Count > 0)
                        {
                            dataStore3.sort(DataPointComparer.SortOrder.Date);
                            num = dataStore3[dataStore3.Count - 1].PQL;
                            Log.log("Most recent PQL = " + num.ToString());
                        }
                    }
                }
                // One value is written to all trace values in every well.
                foreach (DataPoint dataPoint12 in Program.gValues)
                {
                    if (dataPoint12.isTrace(true) && num != -999f)
                    {
                        if (dataPoint12 is Trace)
                        {
                            ((Trace)dataPoint12).PQL = num;
                        }
                        else
                        {
                            ((NonDetect)dataPoint12).MDL = num;
                        }
                    }
                }
            }
            if (!Program.bBatchMode)
            {
                Log.log("");
                Log.log("Data After PQL Replacement:");
                Log.writeValuesToLog(Program.gValues);
            }
        }

        /// <summary>
        /// Removes original samples, and for multi-resample plans some resamples, from gValues
        /// according to the retest plan. A resample is an entry whose user flags contain "R", and
        /// it must directly follow the sample it repeats within the same well.
        /// </summary>
        public static void autoResampleHandling()
        {
            ArrayList arrayList = new ArrayList();
            Log.log("Automatic resample handling is enabled, plan is " + Program.optionsInUse.dat_tbxRetest.Text, Log.LogPriority.b_blankLineBefore);
            // Plans of 3 or 4 are refused whenever the run is two-tailed, either automatically or
            // through the two-tail option that matches the header.
            if ((Util.autoTwoTail() || (Program.header.ToLower().Contains("prediction limit") && Program.optionsInUse.pl_cbx2Tail.Checked) || (Program.header.ToLower().Contains("anova") && Program.optionsInUse.an_cbx2Tail.Checked) || (Program.header.ToLower().Contains("interval") && Program.optionsInUse.conf_cbx2Tail.Checked) || (Program.header.ToLower().Contains("control") && Program.optionsInUse.cc_cbx2Tail.Checked) || (Program.header.ToLower().Contains("rank") && Program.optionsInUse.cc_cbx2Tail.Checked)) && (Program.optionsInUse.RetestPlan.Contains("3") || Program.optionsInUse.RetestPlan.Contains("4")))
            {
                Log.log("Automatic handling of resamples is not available for 'x of 3' or 'x of 4' resample plans in two-tailed mode.");
                return;
            }
            // Sorting keeps each well's samples together, so an original sits immediately before
            // its resamples.
            Program.gValues.sort(DataPointComparer.SortOrder.MP);
            // num holds the MPIndex of the previous entry; -1 means there is none yet.
            int num = -1;
            for (int i = 0; i < Program.gValues.Count; i++)
            {
                int num2 = Program.gValues[i].MPIndex;
                if (Program.gValues[i].userFlags.ToUpper().Contains("R"))
                {
                    string strName = Program.gValues[i].MP.strName;
                    // A resample with no earlier sample of the same well cannot be paired, so
                    // handling stops for the whole constituent.
                    if (num2 != num)
                    {
                        Log.log("First sample for " + strName + " is a resample?  Resample processing for this constituent cancelled.");
                        return;
                    }
                    // bTwoResamples means the next entry is also a resample of this well, and
                    // bThreeResamples adds the one after it. bFourResamples checks three following
                    // resamples on its own.
                    bool bTwoResamples = i < Program.gValues.Count - 1 && Program.isResampleOf(i + 1, num2);
                    bool bThreeResamples = bTwoResamples && i < Program.gValues.Count - 2 && Program.isResampleOf(i + 2, num2);
                    bool bFourResamples = i < Program.gValues.Count - 3 && Program.isResampleOf(i + 1, num2) && Program.isResampleOf(i + 2, num2) && Program.isResampleOf(i + 3, num2);
                    string text = Program.optionsInUse.dat_tbxRetest.Text;
                    // Every return inside this switch discards the indices collected so far, so no
                    // well of this constituent changes.
                    switch (text)
                    {
                        // One resample: the original is removed and the resample kept. A second
                        // consecutive resample does not fit the plan and cancels handling.
                        case "1 of 2":
                            if (i < Program.gValues.Count - 1 && Program.isResampleOf(i + 1, num2))
                            {
                                Log.log("Two consecutive resamples found for " + strName + " but resample plan is 1 of 2.  Resample processing for this constituent cancelled.");
                                return;
                            }
                            Log.log(strName + ": automatic handling of resamples removing the original sample = " + Program.valueAndDate(i - 1));
                            // Indices are collected now and removed after the scan, so positions
                            // stay valid while scanning.
                            arrayList.Add(i - 1);
                            break;
                        // The lower resample is kept. Original 5 with resamples 3 and 7 removes 5
                        // and 7; with a single resample only the original goes.
                        case "1 of 3":
                            if (bThreeResamples)
                            {
                                Log.log("Three consecutive resamples found for " + strName + " but resample plan is 1 of 3.  Resample processing for this constituent cancelled.");
                                return;
                            }
                            if (bTwoResamples)
                            {
                                arrayList.Add(i - 1);
                                if (Program.gValues[i].ToDouble() > Program.gValues[i + 1].ToDouble())
                                {
                                    Log.log(strName + ": automatic handling of resamples removing the original sample = " + Program.valueAndDate(i - 1) + " and the higher resample = " + Program.valueAndDate(i));
                                    arrayList.Add(i);
                                }
                                else
                                {
                                    Log.log(strName + ": automatic handling of resamples removing the original sample = " + Program.valueAndDate(i - 1) + " and the higher resample = " + Program.valueAndDate(i + 1));
                                    arrayList.Add(i + 1);
                                }
                            }
                            else
                            {
                                Log.log(strName + ": found 1 resample.  Automatic handling of resamples (1 of 3 plan) will remove the original sample = " + Program.valueAndDate(i - 1) + " and keep the resample.");
                                arrayList.Add(i - 1);
                            }
                            // Skips the entry after the first resample so a second resample is not
                            // treated as a new first one.
                            i++;
                            break;
                        // The higher resample is kept. Original 5 with resamples 3 and 7 removes 5
                        // and 3.
                        case "2 of 3":
                            if (bThreeResamples)
                            {
                                Log.log("Three consecutive resamples found for " + strName + " but resample plan is 2 of 3.  Resample processing for this constituent cancelled.");
                                return;
                            }
                            if (bTwoResamples)
                            {
                                arrayList.Add(i - 1);
                                if (Program.gValues[i].ToDouble() > Program.gValues[i + 1].ToDouble())
                                {
                                    Log.log(strName + ": automatic handling of resamples removing the original sample = " + Program.valueAndDate(i - 1) + " and the lower resample = " + Program.valueAndDate(i + 1));
                                    arrayList.Add(i + 1);
                                }
                                else
                                {
                                    Log.log(strName + ": automatic handling of resamples removing the original sample = " + Program.valueAndDate(i - 1) + " and the lower resample = " + Program.valueAndDate(i));
                                    arrayList.Add(i);
                                }
                            }
                            else
                            {
                                Log.log(strName + ": found 1 resample.  Automatic handling of resamples (2 of 3 plan) will remove the original sample = " + Program.valueAndDate(i - 1) + " and keep the resample.");
                                arrayList.Add(i - 1);
                            }
                            i++;
                            break;
                        // Three resamples keep only the lowest, two keep the lower, and one is
                        // kept as is. The scan then skips the next two entries.
                        case "1 of 4":
                            if (bFourResamples)
                            {
                                Log.log("Four consecutive resamples found for " + strName + ", expected 3.  Resample processing for this constituent cancelled.");
                                return;
                            }
                            if (bThreeResamples)
                            {
                                // flag marks i for removal, flag2 marks i+1, and flag3 marks i+2.
                                bool flag = true;
                                bool flag2 = true;
                                // i is kept when it is not above either other resample; the same
                                // test is then applied to i+1.
                                if (Program.gValues[i].ToDouble() <= Program.gValues[i + 1].ToDouble() && Program.gValues[i].ToDouble() <= Program.gValues[i + 2].ToDouble())
                                {
                                    flag = false;
                                }
                                if (Program.gValues[i + 1].ToDouble() <= Program.gValues[i].ToDouble() && Program.gValues[i + 1].ToDouble() <= Program.gValues[i + 2].ToDouble())
                                {
                                    flag2 = false;
                                }
                                // If i and i+1 tie as the minimum, i is removed so exactly one
                                // value survives.
                                if (!flag && !flag2)
                                {
                                    flag = true;
                                }
                                // i+2 is removed whenever one of the first two is kept. For
                                // example, 4, 2, 6 removes 4 and 6 and keeps 2, while 5, 6, 1
                                // removes 5 and 6 and keeps 1.
                                bool flag3 = !flag || !flag2;
                                Log.log(strName + ": automatic handling of resamples (1 of 4 plan) removing the original sample = " + Program.valueAndDate(i - 1) + " and the higher two resamples = " + (flag ? Program.valueAndDate(i) : "") + (flag2 ? ((flag ? ", " : "") + Program.valueAndDate(i + 1)) : "") + (flag3 ? (", " + Program.valueAndDate(i + 2)) : ""));
                                arrayList.Add(i - 1);
                                if (flag)
                                {
                                    arrayList.Add(i);
                                }
                                if (flag2)
                                {
                                    arrayList.Add(i + 1);
                                }
                                if (flag3)
                                {
                                    arrayList.Add(i + 2);
                                }
                            }
                            else if (bTwoResamples)
                            {
                                // Two resamples under this plan keep the lower one.
                                arrayList.Add(i - 1);
                                if (Program.gValues[i].ToDouble() > Program.gValues[i + 1].ToDouble())
                                {
                                    Log.log(strName + ": found 2 resamples.  Automatic handling of resamples removing the original sample = " + Program.valueAndDate(i - 1) + " and the higher resample = " + Program.valueAndDate(i));
                                    arrayList.Add(i);
                                }
                                else
                                {
                                    Log.log(strName + ": fount 2 resamples.  Automatic handling of resamples removing the original sample = " + Program.valueAndDate(i - 1) + " and the higher resample = " + Program.valueAndDate(i + 1));
                                    arrayList.Add(i + 1);
                                }
                            }
                            else
                            {
                                Log.log(strName + ": found 1 resample.  Automatic handling of resamples (1 of 4 plan) will remove the original sample = " + Program.valueAndDate(i - 1) + " and keep the resample.");
                                arrayList.Add(i - 1);
                            }
                            i += 2;
                            break;
                        // Three resamples expected: the highest and lowest are removed and the
                        // middle kept. For example, 3, 5, 4 removes 3 and 5 and keeps 4, while 5,
                        // 5, 5 marks only i and keeps two values.
                        case "2 of 4":
                            if (bFourResamples)
                            {
                                Log.log("Four consecutive resamples found for " + strName + ", expected 3.  Resample processing for this constituent cancelled.");
                                return;
                            }
                            if (bThreeResamples)
                            {
                                bool flag4 = false;
                                bool flag5 = false;
                                bool flag6 = false;
                                // flag4 marks i when it is the highest or the lowest of the three,
                                // ties included.
                                if (Program.gValues[i].ToDouble() >= Program.gValues[i + 1].ToDouble() && Program.gValues[i].ToDouble() >= Program.gValues[i + 2].ToDouble())
                                {
                                    flag4 = true;
                                }
                                if (Program.gValues[i].ToDouble() <= Program.gValues[i + 1].ToDouble() && Program.gValues[i].ToDouble() <= Program.gValues[i + 2].ToDouble())
                                {
                                    flag4 = true;
                                }
                                // flag5 and flag6 each use one strict comparison, so tied values
                                // are not all marked.
                                if (Program.gValues[i + 1].ToDouble() > Program.gValues[i].ToDouble() && Program.gValues[i + 1].ToDouble() >= Program.gValues[i + 2].ToDouble())
                                {
                                    flag5 = true;
                                }
                                if (Program.gValues[i + 1].ToDouble() < Program.gValues[i].ToDouble() && Program.gValues[i + 1].ToDouble() <= Program.gValues[i + 2].ToDouble())
                                {
                                    flag5 = true;
                                }
                                if (Program.gValues[i + 2].ToDouble() >= Program.gValues[i].ToDouble() && Program.gValues[i + 2].ToDouble() > Program.gValues[i + 1].ToDouble())
                                {
                                    flag6 = true;
                                }
                                if (Program.gValues[i + 2].ToDouble() <= Program.gValues[i].ToDouble() && Program.gValues[i + 2].ToDouble() < Program.gValues[i + 1].ToDouble())
                                {
                                    flag6 = true;
                                }
                                Log.log(strName + ": automatic handling of resamples removing the original sample = " + Program.valueAndDate(i - 1) + " and the higher and lower resamples = " + (flag4 ? Program.valueAndDate(i) : "") + (flag5 ? ((flag4 ? ", " : "") + Program.valueAndDate(i + 1)) : "") + (flag6 ? (", " + Program.valueAndDate(i + 2)) : ""));
                                arrayList.Add(i - 1);
                                if (flag4)
                                {
                                    arrayList.Add(i);
                                }
                                if (flag5)
                                {
                                    arrayList.Add(i + 1);
                                }
                                if (flag6)
                                {
                                    arrayList.Add(i + 2);
                                }
                            }
                            else
                            {
                                // Fewer than three resamples leaves this well unchanged, but the
                                // scan still skips two entries.
                                Log.log("Expected 3 consecutive resamples but found fewer.  Not handling resamples for " + strName + ".");
                            }
                            i += 2;
                            break;
                        // An unrecognised plan stops handling for the whole constituent.
                        default:
                            Log.log("Retest plan " + Program.optionsInUse.dat_tbxRetest.Text + " not implemented");
                            return;
                    }
                }
                // Remembered so the next entry can tell whether it continues the same well.
                num = num2;
            }
            // Indices were collected in ascending order, so removing from the highest first keeps
            // the lower ones valid.
            arrayList.Reverse();
            foreach (int num3 in arrayList)
            {
                Program.gValues.RemoveAt(num3);
            }
            if (!Program.bBatchMode)
            {
                Log.log("");
                Log.log("Data After Retest Handling:");
                Log.writeValuesToLog(Program.gValues);
            }
        }

        /// <summary>
        /// True when the entry at index belongs to the given well and its user flags contain "R" in
        /// any case.
        /// </summary>
        private static bool isResampleOf(int index, int mpIndex)
        {
            return Program.gValues[index].MPIndex == mpIndex && Program.gValues[index].userFlags.ToUpper().Contains("R");
        }

        /// <summary>
        /// Value and short date for log text, such as "3.2 (5/1/2020)" under the en-US culture Main
        /// sets.
        /// </summary>
        private static string valueAndDate(int index)
        {
            return Program.gValues[index].ToDouble().ToString() + " (" + Program.gValues[index].date.ToShortDateString() + ")";
        }

        /// <summary>
        /// int.MinValue tells the overload to take the constituent from the view's combo box.
        /// </summary>
        public static DataStore readDataFile()
        {
            return Program.readDataFile(int.MinValue);
        }

        /// <summary>
        /// Reads the checked wells and dates of one constituent from the working database into a
        /// DataStore, merging rows that share a well and rounded date. It then applies stored
        /// overall date ranges and exclude flags by marking points inactive. When the view shows a
        /// second date list, it runs a second query for wells whose gradient is not 'u'.
        /// </summary>
        public static DataStore readDataFile(int pConstID)
        {
            DataStore dataStore = new DataStore();
            using (OleDbConnection oleDbConnection = new OleDbConnection(Program.dbConnectString))
            {
                oleDbConnection.Open();
                OleDbCommand oleDbCommand = oleDbConnection.CreateCommand();
                string text = "";
                string text2 = "";
                // The two lists hold parameter values in the order their "?" placeholders appear
                // in the SQL.
                List<object> wellValues = new List<object>();
                List<object> dateAndFlagValues = new List<object>();
                DataStore dataStore3 = new DataStore();
                CheckedListBox clbWells = Program.vwCurrentView.clbWells;
                CheckedListBox clbDates = Program.vwCurrentView.clbDates;
                // A supplied ID is used as it is, and the current constituent name is not updated.
                if (pConstID != int.MinValue)
                {
                    Program.constID = pConstID;
                }
                else
                {
                    if (!Program.bBatchMode)
                    {
                        // Goes through the setter, which strips any parenthesised suffix and
                        // refreshes numSigDigits. Placeholder, multi-constituent or empty choices
                        // return an empty store.
                        Program.currentConstituent = Program.vwCurrentView.Controls["cmbxConstituent"].Text;
                        if (Program.strCurrentConstituent == null || Program.strCurrentConstituent == "- PLEASE SELECT CONSTITUENT -" || Program.strCurrentConstituent == View.multConsts || Program.strCurrentConstituent == "")
                        {
                            return dataStore;
                        }
                    }
                    oleDbCommand.CommandText = "Select constituentID from constituent where name = ?";
                    oleDbCommand.Parameters.AddWithValue("?", Program.strCurrentConstituent);
                    try
                    {
                        // An unknown name makes ExecuteScalar return null and the cast throw. That
                        // and other errors return an empty store, except a missing constituent
                        // table, which is logged in detail and rethrown as "Code 8A12".
                        Program.constID = (int)oleDbCommand.ExecuteScalar();
                    }
                    catch (Exception ex)
                    {
                        if (ex.Message.Contains("The Microsoft Jet database engine cannot find the input table or query 'constituent'"))
                        {
                            Log.log("in new error handling code: cannot find the input table or query 'constituent'");
                            Log.log("cmd.Connection.ConnectionString = " + oleDbCommand.Connection.ConnectionString);
                            Log.log("cmd.Connection.DataSource = " + oleDbCommand.Connection.DataSource);
                            string text3 = "cmd.Connection.State = ";
                            ConnectionState state = oleDbCommand.Connection.State;
                            Log.log(text3 + state.ToString());
                            Log.log("cmd.Connection.CommandText = " + oleDbCommand.CommandText);
                            throw new Exception("Code 8A12", new Exception(""));
                        }
                        return dataStore;
                    }
                    // The same command is reused for the data query, so the name parameter must be
                    // removed.
                    oleDbCommand.Parameters.Clear();
                }
                // A well filter is added only when some wells are unchecked. Each checked item
                // contributes its text up to the first space as a name parameter.
                if (clbWells.CheckedItems.Count != clbWells.Items.Count)
                {
                    text = " AND monitoringPoint.monitoringPointID IN (SELECT monitoringPointID FROM monitoringPoint WHERE name IN (";
                    foreach (object obj in clbWells.CheckedItems)
                    {
                        string text4 = (string)obj;
                        text += "?,";
                        wellValues.Add(text4.Split(new char[]
                        {
                            ' '
                        })[0]);
                    }
                    // Drops the comma after the last placeholder.
                    text = text.Remove(text.Length - 1);
                    text += ")) ";
                }
                // With no wells checked the filter matches nothing and the collected names are
                // discarded.
                if (clbWells.CheckedItems.Count == 0)
                {
                    text = "AND False ";
                    wellValues.Clear();
                }
                // When only some dates are checked, both an IN list of checked dates and a NOT IN
                // list of unchecked ones are built, and the shorter text wins. For example, 100
                // dates with 90 checked use NOT IN with 10 placeholders.
                if (clbDates.CheckedItems.Count != clbDates.Items.Count)
                {
                    string text5 = " AND sampledate IN (";
                    List<object> checkedDates = new List<object>();
                    foreach (object obj2 in clbDates.CheckedItems)
                    {
                        text5 += "?,";
                        checkedDates.Add(Program.parseListDate((string)obj2));
                    }
                    string text6 = " AND sampledate NOT IN (";
                    List<object> uncheckedDates = new List<object>();
                    for (int i = 0; i < clbDates.Items.Count; i++)
                    {
                        if (!clbDates.GetItemChecked(i))
                        {
                            text6 += "?,";
                            uncheckedDates.Add(Program.parseListDate((string)clbDates.Items[i]));
                        }
                    }
                    if (text6.Length > text5.Length)
                    {
                        text2 = text5;
                        dateAndFlagValues.AddRange(checkedDates);
                    }
                    else
                    {
                        text2 = text6;
                        dateAndFlagValues.AddRange(uncheckedDates);
                    }
                    // Drops the trailing comma and closes the list.
                    text2 = text2.Remove(text2.Length - 1);
                    text2 += ") ";
                }
                // With no dates checked nothing matches, and date values are discarded.
                if (clbDates.CheckedItems.Count == 0)
                {
                    text2 = "AND False ";
                    dateAndFlagValues.Clear();
                }
                bool flag = false;
                // Inspects the immediate caller through the call stack. When it is
                // DateRanges.mnuOther_Click, exclude flags go into the SQL so excluded rows are
                // never read.
                StackTrace stackTrace = new StackTrace();
                if (stackTrace.GetFrame(1).GetMethod().ReflectedType.AssemblyQualifiedName.Contains("Belrilin.DateRanges") && stackTrace.GetFrame(1).GetMethod().Name == "mnuOther_Click")
                {
                    flag = true;
                }
                // Flags go into the SQL only for that caller, or for batch runs that show no
                // deselected values. In every other case rows are read and flagged points are
                // deactivated after reading (see below), so each case is handled once.
                if (Program.optionsInUse.tbxExcludeFlags.Text != "" && (flag || (Program.bBatchMode && !Program.optionsInUse.cbxShowDeselectedValuesTS.Checked && !Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked)))
                {
                    // A leading "-" inverts the list. Here each remaining flag character must be
                    // present, each through its own LIKE test.
                    if (Program.optionsInUse.tbxExcludeFlags.Text.StartsWith("-"))
                    {
                        Log.log("Adding text to SQL to include only " + Program.optionsInUse.tbxExcludeFlags.Text.Substring(1) + " flags");
                        string text8 = Program.optionsInUse.tbxExcludeFlags.Text.Substring(1).ToUpper();
                        int j = 0;
                        while (j < text8.Length)
                        {
                            char c = text8[j];
                            text2 += " AND userFlags LIKE ?";
                            dateAndFlagValues.Add("%" + c.ToString() + "%");
                            j++;
                        }
                    }
                    else
                    {
                        // Otherwise a row is dropped when its flags contain any listed character;
                        // "JB" adds NOT LIKE tests for "%J%" and "%B%".
                        Log.log("Adding text to SQL to exclude " + Program.optionsInUse.tbxExcludeFlags.Text + " flags");
                        string text9 = Program.optionsInUse.tbxExcludeFlags.Text.ToUpper();
                        int j = 0;
                        while (j < text9.Length)
                        {
                            char c = text9[j];
                            text2 += " AND NOT userFlags LIKE ?";
                            dateAndFlagValues.Add("%" + c.ToString() + "%");
                            j++;
                        }
                    }
                }
                // With the second date list shown, this first query reads only gradient 'u' wells
                // under the first list, and the remaining wells are read later under the second
                // list.
                if (Program.vwCurrentView.clbDates2.Visible)
                {
                    text2 += " AND monitoringPoint.gradient = 'u'";
                }
                // The constituent ID is an integer and is concatenated into the text. Every other
                // value is a positional parameter, added below in placeholder order: well names
                // first, then dates and flag patterns. The ORDER BY is what the duplicate merging
                // below depends on.
                oleDbCommand.CommandText = "SELECT data.monitoringPointID, sampledate, observed, mdl, pql, userflags, systemflags FROM data, monitoringPoint WHERE monitoringPoint.monitoringPointID = data.monitoringPointID AND constituentID = " + Program.constID.ToString() + text + text2 + " ORDER BY data.monitoringPointID, data.sampledate";
                Program.addParameters(oleDbCommand, wellValues);
                Program.addParameters(oleDbCommand, dateAndFlagValues);
                using (OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader())
                {
                    DataPoint dataPoint = new DataPoint();
                    while (oleDbDataReader.Read())
                    {
                        DataPoint dataPoint2 = null;
                        // The system-flag byte picks the point type: 0 a plain value, 1 a
                        // NonDetect with MDL, 2 a Trace with MDL and PQL.
                        if (oleDbDataReader.GetByte(6) == 0)
                        {
                            dataPoint2 = new DataPoint();
                        }
                        else if (oleDbDataReader.GetByte(6) == 1)
                        {
                            dataPoint2 = new NonDetect();
                            ((NonDetect)dataPoint2).MDL = (float)oleDbDataReader.GetDouble(3);
                        }
                        else if (oleDbDataReader.GetByte(6) == 2)
                        {
                            dataPoint2 = new Trace();
                            ((Trace)dataPoint2).MDL = (float)oleDbDataReader.GetDouble(3);
                            ((Trace)dataPoint2).PQL = (float)oleDbDataReader.GetDouble(4);
                        }
                        // The monitoringPointID becomes MPIndex, which is why openThisFile checks
                        // that IDs are zero-based and continuous.
                        dataPoint2.MPIndex = oleDbDataReader.GetInt32(0);
                        dataPoint2.date = oleDbDataReader.GetDateTime(1);
                        // Monthly mode moves every date to the first of its month, so same-month
                        // samples merge below; 17 March 2021 becomes 1 March 2021.
                        if (Program.optionsInUse.rbtnMonth.Checked && Program.optionsInUse.rbtnMonth.Enabled)
                        {
                            dataPoint2.date = new DateTime(dataPoint2.date.Year, dataPoint2.date.Month, 1);
                        }
                        // Season mode moves each date to the start of its season in alstSeasons.
                        // When that start falls later in the same year, the previous year's start
                        // is used; a 15 January 2021 sample in a season starting 1 December
                        // becomes 1 December 2020.
                        if (Program.optionsInUse.rbtnSeason.Checked && Program.optionsInUse.rbtnSeason.Enabled)
                        {
                            int year;
                            if (dataPoint2.date < new DateTime(dataPoint2.date.Year, ((DateTime)Program.optionsInUse.alstSeasons[dataPoint2.season]).Month, ((DateTime)Program.optionsInUse.alstSeasons[dataPoint2.season]).Day))
                            {
                                year = dataPoint2.date.Year - 1;
                            }
                            else
                            {
                                year = dataPoint2.date.Year;
                            }
                            dataPoint2.date = new DateTime(year, ((DateTime)Program.optionsInUse.alstSeasons[dataPoint2.season]).Month, ((DateTime)Program.optionsInUse.alstSeasons[dataPoint2.season]).Day);
                        }
                        dataPoint2.observed = oleDbDataReader.GetDouble(2);
                        try
                        {
                            // A NULL flags column throws. The point gets "!" and the problem is
                            // reported, but reading continues.
                            dataPoint2.userFlags = oleDbDataReader.GetString(5);
                        }
                        catch (Exception)
                        {
                            dataPoint2.userFlags = "!";
                            Log.log("Corrupted data flag found.  Inserting ! as the flag.  Import will continue, but this error should not be ignored: please contact tech support.", Log.LogPriority.f_alsoBatchLogOrDialog);
                        }
                        // Rows come ordered by well and raw date, and rounding never reorders
                        // dates within a well, so the same well and date means a duplicate. The
                        // copy already added to the result is moved into the duplicate group.
                        if (dataPoint2.date == dataPoint.date && dataPoint2.MPIndex == dataPoint.MPIndex)
                        {
                            if (dataStore3.Count == 0)
                            {
                                dataStore3.Add(dataStore[dataStore.Count - 1]);
                                dataStore.RemoveAt(dataStore.Count - 1);
                            }
                            dataStore3.Add(dataPoint2);
                        }
                        else
                        {
                            // A finished duplicate group is replaced by one merged point from
                            // combineDups.
                            if (dataStore3.Count != 0)
                            {
                                dataStore.Add(Program.combineDups(dataStore3));
                                dataStore3 = new DataStore();
                            }
                            dataStore.Add(dataPoint2);
                            // A clone is kept as the comparison point for the next row.
                            dataPoint = dataPoint2.clone();
                        }
                    }
                    // Merges a group still open after the last row.
                    if (dataStore3.Count != 0)
                    {
                        dataStore.Add(Program.combineDups(dataStore3));
                        dataStore3 = new DataStore();
                    }
                }
                // Second pass for the other wells under the second date list, with the same well
                // filter, rounding and merging. Its results are appended to the same store.
                if (Program.vwCurrentView.clbDates2.Visible)
                {
                    text = "";
                    text2 = "";
                    wellValues.Clear();
                    dateAndFlagValues.Clear();
                    // Parameters from the first query must be cleared because placeholders are
                    // positional.
                    oleDbCommand.Parameters.Clear();
                    dataStore3 = new DataStore();
                    CheckedListBox clbDates2 = Program.vwCurrentView.clbDates2;
                    if (clbWells.CheckedItems.Count != clbWells.Items.Count)
                    {
                        text = " AND monitoringPoint.monitoringPointID IN (SELECT monitoringPointID FROM monitoringPoint WHERE name IN (";
                        foreach (object obj3 in clbWells.CheckedItems)
                        {
                            string text10 = (string)obj3;
                            text += "?,";
                            wellValues.Add(text10.Split(new char[]
                            {
                                ' '
                            })[0]);
                        }
                        text = text.Remove(text.Length - 1);
                        text += ")) ";
                    }
                    if (clbWells.CheckedItems.Count == 0)
                    {
                        text = "AND False ";
                        wellValues.Clear();
                    }
                    if (clbDates2.CheckedItems.Count != clbDates2.Items.Count)
                    {
                        string text11 = " AND sampledate IN (";
                        List<object> checkedDates2 = new List<object>();
                        foreach (object obj4 in clbDates2.CheckedItems)
                        {
                            text11 += "?,";
                            checkedDates2.Add(Program.parseListDate((string)obj4));
                        }
                        string text12 = " AND sampledate NOT IN (";
                        List<object> uncheckedDates2 = new List<object>();
                        for (int i = 0; i < clbDates2.Items.Count; i++)
                        {
                            if (!clbDates2.GetItemChecked(i))
                            {
                                text12 += "?,";
                                uncheckedDates2.Add(Program.parseListDate((string)clbDates2.Items[i]));
                            }
                        }
                        if (text12.Length > text11.Length)
                        {
                            text2 = text11;
                            dateAndFlagValues.AddRange(checkedDates2);
                        }
                        else
                        {
                            text2 = text12;
                            dateAndFlagValues.AddRange(uncheckedDates2);
                        }
                        text2 = text2.Remove(text2.Length - 1);
                        text2 += ") ";
                    }
                    if (clbDates2.CheckedItems.Count == 0)
                    {
                        text2 = "AND False ";
                        dateAndFlagValues.Clear();
                    }
                    // In this pass exclude flags always go into the SQL, whoever the caller is.
                    if (Program.optionsInUse.tbxExcludeFlags.Text != "")
                    {
                        string text14 = Program.optionsInUse.tbxExcludeFlags.Text.ToUpper();
                        int num2 = 0;
                        while (num2 < text14.Length)
                        {
                            char c = text14[num2];
                            text2 += " AND NOT userFlags LIKE ?";
                            dateAndFlagValues.Add("%" + c.ToString() + "%");
                            num2++;
                        }
                    }
                    // Selects every gradient other than 'u', so no well is read by both passes.
                    oleDbCommand.CommandText = "SELECT monitoringPoint.monitoringPointID, sampledate, observed, mdl, pql, userflags, systemflags FROM data, monitoringPoint WHERE monitoringPoint.monitoringPointID = data.monitoringPointID AND constituentID = " + Program.constID.ToString() + text + text2 + "AND monitoringPoint.gradient <> 'u' ORDER BY data.monitoringPointID, data.sampledate";
                    Program.addParameters(oleDbCommand, wellValues);
                    Program.addParameters(oleDbCommand, dateAndFlagValues);
                    using (OleDbDataReader oleDbDataReader2 = oleDbCommand.ExecuteReader())
                    {
                        DataPoint dataPoint = new DataPoint();
                        while (oleDbDataReader2.Read())
                        {
                            DataPoint dataPoint3 = null;
                            if (oleDbDataReader2.GetByte(6) == 0)
                            {
                                dataPoint3 = new DataPoint();
                            }
                            else if (oleDbDataReader2.GetByte(6) == 1)
                            {
                                dataPoint3 = new NonDetect();
                                ((NonDetect)dataPoint3).MDL = (float)oleDbDataReader2.GetDouble(3);
                            }
                            else if (oleDbDataReader2.GetByte(6) == 2)
                            {
                                dataPoint3 = new Trace();
                                ((Trace)dataPoint3).MDL = (float)oleDbDataReader2.GetDouble(3);
                                ((Trace)dataPoint3).PQL = (float)oleDbDataReader2.GetDouble(4);
                            }
                            dataPoint3.MPIndex = oleDbDataReader2.GetInt32(0);
                            dataPoint3.date = oleDbDataReader2.GetDateTime(1);
                            if (Program.optionsInUse.rbtnMonth.Checked && Program.optionsInUse.rbtnMonth.Enabled)
                            {
                                dataPoint3.date = new DateTime(dataPoint3.date.Year, dataPoint3.date.Month, 1);
                            }
                            if (Program.optionsInUse.rbtnSeason.Checked && Program.optionsInUse.rbtnSeason.Enabled)
                            {
                                int year2;
                                if (dataPoint3.date < new DateTime(dataPoint3.date.Year, ((DateTime)Program.optionsInUse.alstSeasons[dataPoint3.season]).Month, ((DateTime)Program.optionsInUse.alstSeasons[dataPoint3.season]).Day))
                                {
                                    year2 = dataPoint3.date.Year - 1;
                                }
                                else
                                {
                                    year2 = dataPoint3.date.Year;
                                }
                                dataPoint3.date = new DateTime(year2, ((DateTime)Program.optionsInUse.alstSeasons[dataPoint3.season]).Month, ((DateTime)Program.optionsInUse.alstSeasons[dataPoint3.season]).Day);
                            }
                            dataPoint3.observed = oleDbDataReader2.GetDouble(2);
                            dataPoint3.userFlags = oleDbDataReader2.GetString(5);
                            if (dataPoint3.date == dataPoint.date && dataPoint3.MPIndex == dataPoint.MPIndex)
                            {
                                if (dataStore3.Count == 0)
                                {
                                    dataStore3.Add(dataStore[dataStore.Count - 1]);
                                    dataStore.RemoveAt(dataStore.Count - 1);
                                }
                                dataStore3.Add(dataPoint3);
                            }
                            else
                            {
                                if (dataStore3.Count != 0)
                                {
                                    dataStore.Add(Program.combineDups(dataStore3));
                                    dataStore3 = new DataStore();
                                }
                                dataStore.Add(dataPoint3);
                                dataPoint = dataPoint3.clone();
                            }
                        }
                        if (dataStore3.Count != 0)
                        {
                            dataStore.Add(Program.combineDups(dataStore3));
                            dataStore3 = new DataStore();
                        }
                    }
                }
            }
            // combineDups returns null for an empty group; a null at the end of the store is
            // removed.
            if (dataStore.Count != 0 && dataStore[dataStore.Count - 1] == null)
            {
                dataStore.RemoveAt(dataStore.Count - 1);
            }
            // Stored overall date ranges deactivate points outside each well's range. The range is
            // looked up once per well, since the data are grouped by well.
            if (DateRanges.overallDateRangesExist(DateRanges.strDateRangesFileName))
            {
                bool flag2 = false;
                MonitoringPoint.setupMPArray(false);
                DateTime dateTime = DateTime.Parse("1/1/1000");
                DateTime dateTime2 = DateTime.Parse("1/1/3000");
                int num3 = -1;
                foreach (DataPoint dataPoint4 in dataStore)
                {
                    if (dataPoint4.MPIndex != num3)
                    {
                        // The range text is "start-end". A blank range, or an unreadable start or
                        // end, falls back to 1/1/1000 or 1/1/3000, which leaves that side open.
                        // For example, "1/1/2015-12/31/2020" deactivates a 1 March 2021 sample.
                        string text15 = DateRanges.extractDateRange(DateRanges.getThisLine(Program.strCurrentConstituent, dataPoint4.MP.strNameNoGradient, DateRanges.strDateRangesFileName), false);
                        if (text15 == "")
                        {
                            dateTime = DateTime.Parse("1/1/1000");
                            dateTime2 = DateTime.Parse("1/1/3000");
                        }
                        else
                        {
                            if (!DateTime.TryParse(text15.Split(new char[]
                            {
                                '-'
                            })[0], out dateTime))
                            {
                                dateTime = DateTime.Parse("1/1/1000");
                            }
                            if (!DateTime.TryParse(text15.Split(new char[]
                            {
                                '-'
                            })[1], out dateTime2))
                            {
                                dateTime2 = DateTime.Parse("1/1/3000");
                            }
                        }
                        num3 = dataPoint4.MPIndex;
                    }
                    if (dataPoint4.date < dateTime || dataPoint4.date > dateTime2)
                    {
                        flag2 = true;
                        dataPoint4.active = false;
                    }
                }
                if (flag2)
                {
                    Log.log("Reading data file.  Note: data deselected based on stored Overall date ranges.", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
                }
            }
            // Exclude flags not already applied in the SQL are applied here by deactivating
            // points, so they stay visible as deselected values.
            if (Program.optionsInUse.tbxExcludeFlags.Text != "" && (!Program.bBatchMode || Program.optionsInUse.cbxShowDeselectedValuesTS.Checked || Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked))
            {
                if (Program.optionsInUse.tbxExcludeFlags.Text.StartsWith("-"))
                {
                    Log.log("Because first character of 'exclude flags' is a minus sign (-), the behavior is inverted and only those values containing the flags will be active.");
                    string text16 = Program.optionsInUse.tbxExcludeFlags.Text.ToLower();
                    // Inverted list: every point starts inactive and is reactivated when its flags
                    // contain any listed character other than "-", in any case.
                    foreach (DataPoint dataPoint5 in dataStore)
                    {
                        dataPoint5.active = false;
                        foreach (char c2 in text16)
                        {
                            if (c2 != '-' && dataPoint5.userFlags.ToLower().Contains(c2.ToString()))
                            {
                                dataPoint5.active = true;
                            }
                        }
                    }
                }
                else
                {
                    bool flag3 = false;
                    string text17 = Program.optionsInUse.tbxExcludeFlags.Text.ToLower();
                    // Normal list: a point whose flags contain any listed character becomes
                    // inactive, and the note is logged once.
                    foreach (DataPoint dataPoint6 in dataStore)
                    {
                        foreach (char c3 in text17)
                        {
                            if (dataPoint6.userFlags.ToLower().Contains(c3.ToString()))
                            {
                                flag3 = true;
                                dataPoint6.active = false;
                            }
                        }
                    }
                    if (flag3)
                    {
                        Log.log("Reading data file.  Note: data deselected based on exclude flags set in options window.", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
                    }
                }
            }
            return dataStore;
        }

        /// <summary>
        /// Parses the text before the first space of a date list item by en-US rules, so
        /// "03/15/2021 (2)" gives 15 March 2021 whatever the machine's culture.
        /// </summary>
        private static DateTime parseListDate(string item)
        {
            return DateTime.Parse(item.Split(new char[]
            {
                ' '
            })[0], CultureInfo.GetCultureInfo("en-US"));
        }

        /// <summary>
        /// OleDb binds "?" placeholders by position, so values are added in list order. Dates get
        /// an explicit Date type, and other values have their type inferred.
        /// </summary>
        private static void addParameters(OleDbCommand command, List<object> values)
        {
            foreach (object value in values)
            {
                if (value is DateTime)
                {
                    command.Parameters.Add("?", OleDbType.Date).Value = value;
                }
                else
                {
                    command.Parameters.AddWithValue("?", value);
                }
            }
        }

        /// <summary>
        /// Merges points that share a well and date into one point. Flags are combined, limits take
        /// the largest value, and detected values are averaged or replaced by their median. Points
        /// carrying excluded flags are dropped first, unless every point carries one.
        /// </summary>
        private static DataPoint combineDups(DataStore dups)
        {
            bool flag = true;
            bool flag2 = true;
            float num = -999f;
            float num2 = -999f;
            double num3 = -999.0;
            double num4 = 0.0;
            Trace trace = null;
            DataPoint dataPoint = null;
            string text = "";
            // Exclude flags count here only when the list does not start with "-".
            string text2 = Program.optionsInUse.tbxExcludeFlags.Text.ToLower();
            // flag4 stays true while every point carries an excluded flag, and flag5 turns true as
            // soon as any does.
            bool flag4 = true;
            bool flag5 = false;
            if (Program.optionsInUse.tbxExcludeFlags.Text != "")
            {
                foreach (DataPoint dataPoint2 in dups)
                {
                    bool flag6 = false;
                    foreach (char c in text2)
                    {
                        if (!Program.optionsInUse.tbxExcludeFlags.Text.StartsWith("-") && (dataPoint2.userFlags.ToLower().Contains(c.ToString()) || dataPoint2.userFlags.ToLower().Contains(c.ToString())))
                        {
                            flag6 = true;
                        }
                    }
                    if (flag6)
                    {
                        flag5 = true;
                    }
                    else
                    {
                        flag4 = false;
                    }
                }
            }
            // In a mixed group the excluded points are removed, walking backwards so removal does
            // not shift unvisited indices. When all points are excluded, all are kept.
            if (flag5 && !flag4)
            {
                for (int i = dups.Count - 1; i >= 0; i--)
                {
                    foreach (char c2 in text2)
                    {
                        if (!Program.optionsInUse.tbxExcludeFlags.Text.StartsWith("-") && (dups[i].userFlags.ToLower().Contains(c2.ToString()) || dups[i].userFlags.ToLower().Contains(c2.ToString())))
                        {
                            dups.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            // An empty group gives null, which readDataFile drops from the end of its store.
            if (dups.Count == 0)
            {
                return null;
            }
            foreach (DataPoint dataPoint3 in dups)
            {
                bool flag7 = false;
                if (flag5 && !flag4)
                {
                    foreach (char c3 in text2)
                    {
                        if (!Program.optionsInUse.tbxExcludeFlags.Text.StartsWith("-") && (dataPoint3.userFlags.ToLower().Contains(c3.ToString()) || dataPoint3.userFlags.ToLower().Contains(c3.ToString())))
                        {
                            flag7 = true;
                        }
                    }
                }
                if (!flag7)
                {
                    // Flags are merged as distinct characters in order of first appearance; "J"
                    // and "JR" give "JR".
                    foreach (char c4 in dataPoint3.userFlags)
                    {
                        if (!text.Contains(c4.ToString()))
                        {
                            text += c4.ToString();
                        }
                    }
                    num4 += dataPoint3.ToDouble();
                    // flag2 stays true only when every point passes the NonDetect type test, and
                    // dataPoint ends as the last point that does not.
                    if (!(dataPoint3 is NonDetect))
                    {
                        flag2 = false;
                        dataPoint = dataPoint3;
                    }
                    // flag stays true only when every point is exactly a NonDetect, while the
                    // largest MDL is tracked.
                    if (dataPoint3.GetType() == typeof(NonDetect))
                    {
                        if (((NonDetect)dataPoint3).MDL > num2)
                        {
                            num2 = ((NonDetect)dataPoint3).MDL;
                        }
                    }
                    else
                    {
                        flag = false;
                    }
                    // For Trace points the largest MDL, PQL and observed value are tracked, and
                    // the last Trace seen is kept.
                    if (dataPoint3 is Trace)
                    {
                        if (((Trace)dataPoint3).MDL > num2)
                        {
                            num2 = ((Trace)dataPoint3).MDL;
                        }
                        if (((Trace)dataPoint3).PQL > num)
                        {
                            num = ((Trace)dataPoint3).PQL;
                        }
                        if (dataPoint3.observed > num3)
                        {
                            num3 = dataPoint3.observed;
                        }
                        trace = (Trace)dataPoint3;
                    }
                }
            }
            // A group of more than one point gets "D" unless it already has it, so "JR" becomes
            // "JRD".
            if (dups.Count > 1 && !text.Contains("D") && !text.Contains("d"))
            {
                text += "D";
            }
            // All exact non-detects: the first point is returned, carrying the largest MDL and the
            // merged flags.
            if (flag)
            {
                ((NonDetect)dups[0]).MDL = num2;
                ((NonDetect)dups[0]).userFlags = text;
                return dups[0];
            }
            // All NonDetect-type points, traces included: the last Trace is returned with the
            // largest MDL, PQL and observed value.
            if (flag2)
            {
                trace.MDL = num2;
                trace.PQL = num;
                trace.observed = num3;
                trace.userFlags = text;
                return trace;
            }
            if (!Program.optionsInUse.rbtnIndividualObservations.Checked && Program.optionsInUse.rbtnMedianOfEach.Checked)
            {
                dataPoint.observed = Stats.median(dups.toDoubleArray(false));
            }
            else
            {
                dataPoint.observed = num4 / (double)dups.Count;
            }
            dataPoint.userFlags = text;
            return dataPoint;
        }

        /// <summary>
        /// Splits one well's data into background (MPIndex 0) and compliance (MPIndex 1) for
        /// intrawell tests. It replaces MonitoringPoint.ampMPs with two copies of the well,
        /// re-points each value and returns the well's name. p must be non-empty and hold one well.
        /// </summary>
        public static string adjustDataForIntra(ref DataStore p)
        {
            // The cutoff is saved because a stored date range overrides it below, and the original
            // is restored at the end.
            DateTime dateTime = Program.dtLastBackgroundDate;
            MonitoringPoint monitoringPoint = p[0].MP;
            int mpindex = p[0].MPIndex;
            string strName = monitoringPoint.strName;
            // Entry 0 is the well as gradient "u", and entry 1 is the well's name without gradient
            // as "d"; later output reads these two entries.
            MonitoringPoint.ampMPs = new MonitoringPoint[2];
            MonitoringPoint.ampMPs[0] = monitoringPoint.Clone();
            MonitoringPoint.ampMPs[0].strGradient = "u";
            MonitoringPoint.ampMPs[1] = monitoringPoint.Clone();
            MonitoringPoint.ampMPs[1].strName = monitoringPoint.strNameNoGradient;
            MonitoringPoint.ampMPs[1].strGradient = "d";
            // A stored background range narrows the data. Points before its start are removed into
            // dsInactiveData, and its end becomes the cutoff for this call only.
            if (DateRanges.bUsing)
            {
                string text = DateRanges.extractDateRange(DateRanges.getThisLine(Program.strCurrentConstituent, monitoringPoint.strNameNoGradient, DateRanges.strDateRangesFileName), true);
                if (text != "")
                {
                    // The end date has commas removed before parsing.
                    string text2 = text.Split(new char[]
                    {
                        '-'
                    })[0];
                    string s = text.Split(new char[]
                    {
                        '-'
                    })[1].Replace(",", "");
                    DateTime maxValue = DateTime.MaxValue;
                    DateTime d;
                    // Unreadable dates show an error and fall back to no start limit and the
                    // existing cutoff.
                    if (!DateTime.TryParse(s, out d) || !DateTime.TryParse(text2, out maxValue))
                    {
                        Util.errorWithEmailOption("Invalid date(s) found in stored background date ranges!");
                        maxValue = DateTime.MinValue; d = Program.dtLastBackgroundDate;
                    }
                    Log.log("Using background date range " + text2 + "-" + s);
                    // Walks backwards so removal keeps earlier indices valid.
                    for (int i = p.Count; i > 0; i--)
                    {
                        if (p[i - 1].date < maxValue)
                        {
                            p[i - 1].active = false;
                            Program.dsInactiveData.Add(p[i - 1]);
                            p.RemoveAt(i - 1);
                        }
                    }
                    if (p.Count == 0)
                    {
                        Log.log("ERROR: all data are prior to start date of intrawell background date range.", Log.LogPriority.f_alsoBatchLogOrDialog);
                    }
                    Program.dtLastBackgroundDate = d;
                }
            }
            // Sorting by date makes the first values the oldest for the count split.
            p.sort(DataPointComparer.SortOrder.Date);
            // MaxValue selects fixed counts instead of a date cutoff.
            if (Program.dtLastBackgroundDate == DateTime.MaxValue)
            {
                if (Program.iFixedComplianceN > int.MinValue)
                {
                    // With both counts set, too few values only logs. Too many keeps the latest
                    // background-plus-compliance values; 15 values with counts 8 and 1 drop the
                    // first 6 and keep 9.
                    if (p.Count < Program.iFixedComplianceN + Program.iFixedBackgroundN)
                    {
                        Log.log(string.Concat(new string[]
                        {
                            "Insufficient data for fixed n of",
                            Program.iFixedBackgroundN.ToString(),
                            " background and ",
                            Program.iFixedComplianceN.ToString(),
                            " compliance"
                        }));
                    }
                    else if (Program.iFixedComplianceN + Program.iFixedBackgroundN < p.Count)
                    {
                        DataStore dataStore = new DataStore();
                        int num = p.Count - (Program.iFixedBackgroundN + Program.iFixedComplianceN);
                        Log.log(string.Concat(new string[]
                        {
                            "Removing first ",
                            num.ToString(),
                            " values to have ",
                            Program.iFixedBackgroundN.ToString(),
                            " background and ",
                            Program.iFixedComplianceN.ToString(),
                            " compliance values"
                        }));
                        for (int j = num; j < p.Count; j++)
                        {
                            dataStore.Add(p[j]);
                        }
                        // p is passed by ref, so the caller receives the shortened store.
                        p = dataStore;
                    }
                }
                // The first iFixedBackgroundN values become background and the rest compliance. In
                // "first values" mode no trimming happens, so every later value is compliance.
                for (int k = 0; k < p.Count; k++)
                {
                    if (k < Program.iFixedBackgroundN)
                    {
                        p[k].MPIndex = 0;
                    }
                    else
                    {
                        p[k].MPIndex = 1;
                    }
                }
            }
            else
            {
                // With a date cutoff, values after it are compliance and values on or before it
                // are background.
                foreach (DataPoint dataPoint in p)
                {
                    if (dataPoint.date > Program.dtLastBackgroundDate)
                    {
                        dataPoint.MPIndex = 1;
                    }
                    else
                    {
                        dataPoint.MPIndex = 0;
                    }
                }
            }
            // Inactive points of this well are kept and shown as background.
            Program.dsInactiveData = Program.dsInactiveData.getThisMP(mpindex);
            foreach (object obj in Program.dsInactiveData)
            {
                ((DataPoint)obj).MPIndex = 0;
            }
            // Restores the caller's cutoff so a date range used above does not persist.
            Program.dtLastBackgroundDate = dateTime;
            return strName;
        }

        /// <summary>
        /// Prepares pooled background for the Mann-Whitney test. It keeps background data, asks for
        /// the cutoff when none is set, and gives each well a new "d" entry in ampMPs for its
        /// values after the cutoff. Returns false on cancel or when no background well remains.
        /// </summary>
        public static bool getMannWhitneyCombinedBG()
        {
            Log.log("Combining background data", Log.LogPriority.d_alsoBatchLog);
            // If any selected well has gradient "d", gValues is replaced by
            // gValues.backgroundData(), and an empty result aborts.
            if (Program.gValues.selectedMPGradients().Contains("d"))
            {
                Log.log("downgradient well(s) found...");
                Program.gValues = Program.gValues.backgroundData();
                if (Program.gValues.selectedMPIndices().Count == 0)
                {
                    Log.log("No background well data selected, unable to continue", Log.LogPriority.d_alsoBatchLog);
                    return false;
                }
            }
            // The date is asked for only when unset, and it stays set afterwards for later calls.
            if (Program.dtLastBackgroundDate == DateTime.MinValue)
            {
                Program.dtLastBackgroundDate = Util.askDate("Enter the last (most recent) date to be included in background:", "mm/dd/yyyy");
                if (Program.dtLastBackgroundDate == DateTime.MinValue)
                {
                    return false;
                }
            }
            Program.gValues.sort(DataPointComparer.SortOrder.MP);
            int num = -1;
            int num2 = -1;
            int num3 = 0;
            int num4 = 0;
            for (int i = 0; i < Program.gValues.Count; i++)
            {
                // Each new well in the MPIndex-sorted data gets a clone appended to ampMPs as "d".
                // With three existing entries, the first well's compliance index becomes 3.
                if (Program.gValues[i].MPIndex != num)
                {
                    num = Program.gValues[i].MPIndex;
                    MonitoringPoint[] array = new MonitoringPoint[MonitoringPoint.ampMPs.Length + 1];
                    MonitoringPoint.ampMPs.CopyTo(array, 0);
                    array[MonitoringPoint.ampMPs.Length] = Program.gValues[i].MP.Clone();
                    array[MonitoringPoint.ampMPs.Length].strGradient = "d";
                    MonitoringPoint.ampMPs = array;
                    num2 = MonitoringPoint.ampMPs.Length - 1;
                }
                // Values after the cutoff move to the well's new entry, while earlier ones keep
                // the original index as background.
                if (Program.gValues[i].date > Program.dtLastBackgroundDate)
                {
                    Program.gValues[i].MPIndex = num2;
                    num4++;
                }
                else
                {
                    num3++;
                }
            }
            return true;
        }

        /// <summary>
        /// Finds the executable behind the registry's HTTP open command, or "" when the key or its
        /// value cannot be read.
        /// </summary>
        private static string getDefaultBrowserPathname()
        {
            string text = string.Empty;
            RegistryKey registryKey = null;
            try
            {
                registryKey = Registry.ClassesRoot.OpenSubKey("HTTP\\shell\\open\\command", false);
                // Quotes are removed and the text lower-cased, then cut after the last ".exe"; a
                // value such as "C:\B\X.exe" -- "%1" gives c:\b\x.exe.
                text = registryKey.GetValue(null).ToString().ToLower().Replace("\"", "");
                if (!text.EndsWith("exe"))
                {
                    text = text.Substring(0, text.LastIndexOf(".exe") + 4);
                }
            }
            catch (Exception ex)
            {
                Log.log("Exception in getDefaultBrowserPathname(): " + ex.Message);
                return "";
            }
            finally
            {
                if (registryKey != null)
                {
                    registryKey.Close();
                }
            }
            return text;
        }

        /// <summary>
        /// Entry point. It enforces a single instance, sets up the environment, runs the licence
        /// and update checks, reopens the last data file and runs the main form's message loop. Any
        /// exception that escapes ends the program after offering an error report.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            try
            {
                bool createdNew;
                // The named mutex is held for the whole run; createdNew false means another
                // process already holds it.
                using (new Mutex(true, "Belrilin", out createdNew))
                {
                    if (!createdNew)
                    {
                        // A file argument means the user opened a file from the shell while the
                        // program was already running.
                        if (args != null && args.Length != 0)
                        {
                            MessageBox.Show("Belrilin is already running.  Please return to Belrilin and use File->Select Data File...");
                        }
                        else
                        {
                            MessageBox.Show("Sorry, the Belrilin engine is already running on this machine.  Multiple instances are not allowed.");
                        }
                        return;
                    }
                    // Paths containing a single quote or pound sign are refused before anything is
                    // written.
                    if (Util.hasBadCharacters(Application.StartupPath))
                    {
                        MessageBox.Show("Sorry, Belrilin cannot operate on/from pathnames containing the single quote or pound sign characters.");
                        return;
                    }
                    Cursor.Current = Cursors.WaitCursor;
                    // Handlers are attached before any form exists, so every later UI exception
                    // and the exit are handled.
                    Application.ApplicationExit += Program.application_ApplicationExit;
                    Application.ThreadException += Program.Application_ThreadException;
                    // The en-US culture makes date and number parsing and formatting independent
                    // of the machine's regional settings.
                    Application.CurrentCulture = new CultureInfo("en-US");
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Program.ss = new SplashScreen();
                    Program.ss.bIsWQStat = Program.bWQStat;
                    Program.ss.Show();
                    Program.ss.Update();
                    Cursor.Current = Cursors.WaitCursor;
                    string[] array = Application.StartupPath.Split(new char[]
                    {
                        '\\'
                    });
                    // Clears the hidden attribute on every folder in the startup path except the
                    // drive root; "C:\A\B" checks "C:\A\" and "C:\A\B\". Failures are ignored.
                    for (int i = 0; i < array.Length; i++)
                    {
                        string text = "";
                        for (int j = 0; j <= i; j++)
                        {
                            text = text + array[j] + "\\";
                        }
                        if (i > 0)
                        {
                            try
                            {
                                DirectoryInfo directoryInfo = new DirectoryInfo(text);
                                if ((directoryInfo.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                                {
                                    directoryInfo.Attributes &= ~FileAttributes.Hidden;
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    // Associates the packaged data file extension with the main executable.
                    Util.RegisterForFileExtension(".Belrilin", Application.StartupPath + "\\San10.exe");
                    // Both logs and the ini file must initialise, or the program quits without a
                    // message here.
                    if (!Log.initStatsLog())
                    {
                        return;
                    }
                    if (!Log.initBatchLog())
                    {
                        return;
                    }
                    if (!ini.readIniFile())
                    {
                        return;
                    }
                    // Warns when the program is not run from the standard folder, except in the
                    // variant, workshop-folder and development-machine cases.
                    if (!Program.bWQStat && !Application.StartupPath.Contains("C:\\ProgramData\\Belrilin10") && !Application.StartupPath.Contains(Program.WORKSHOP_FOLDER_FRAGMENT) && Environment.MachineName != Program.DEV_MACHINE_NAME)
                    {
                        Log.log("Belrilin is not running from its default folder (C:\\ProgramData\\Belrilin10). This will cause the auto-update feature to fail.  Note: Belrilin runs best on the local C: drive, and is licensed for installation on an unlimited number of PCs.", Log.LogPriority.f_alsoBatchLogOrDialog);
                    }
                    // util\tmp holds the copies used while opening and saving data files.
                    try
                    {
                        if (!Directory.Exists(Application.StartupPath + "\\tmp"))
                        {
                            Directory.CreateDirectory(Application.StartupPath + "\\tmp");
                        }
                    }
                    catch (Exception ex)
                    {
                        Util.errorWithEmailOption("error creating tmp folder" + ex.Message);
                    }
                    // util isr.bin switches to the regulator licence text and client.
                    if (File.Exists(Application.StartupPath + "\\util\\isr.bin"))
                    {
                        Program.bRegulator = true;
                        Program.strL = "Software for use by regulators in official oversight duties.";
                        Program.strCName = "GOVT. USE ONLY";
                        Log.log(Program.strL, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
                    }
                    try
                    {
                        // Licence files found only beside the executable are copied into util,
                        // where the readers look.
                        if (!File.Exists(Application.StartupPath + "\\util\\key.lst") && File.Exists(Application.StartupPath + "\\key.lst"))
                        {
                            File.Copy(Application.StartupPath + "\\key.lst", Application.StartupPath + "\\util\\key.lst");
                        }
                        if (!File.Exists(Application.StartupPath + "\\util\\msdlin.lst") && File.Exists(Application.StartupPath + "\\msdlin.lst"))
                        {
                            File.Copy(Application.StartupPath + "\\msdlin.lst", Application.StartupPath + "\\util\\msdlin.lst");
                        }
                        if (!File.Exists(Application.StartupPath + "\\util\\sites.lst") && File.Exists(Application.StartupPath + "\\sites.lst"))
                        {
                            File.Copy(Application.StartupPath + "\\sites.lst", Application.StartupPath + "\\util\\sites.lst");
                        }
                    }
                    catch (Exception ex2)
                    {
                        Log.log("Copy licensing files operation failed: " + ex2.Message, Log.LogPriority.f_alsoBatchLogOrDialog);
                    }
                    // With no key file the program runs as a demo; the diagnostic info file is
                    // still written.
                    if (!File.Exists(Application.StartupPath + "\\util\\key.lst"))
                    {
                        Log.log("no key");
                        Program.bDVersion = true;
                        Program.writeLInfoFile();
                        Program.setAsD();
                    }
                    else
                    {
                        Program.bDVersion = false;
                        // The variant and regulator modes skip the licence files, and a failed
                        // read falls back to demo.
                        if (!Program.bWQStat && !Program.bRegulator && !Program.getLInfo())
                        {
                            Program.setAsD();
                        }
                    }
                    // Options and the main form must exist before a data file is opened, because
                    // openThisFile reads both.
                    Program.optionsInUse = new Options();
                    StreamReader streamReader = null;
                    Program.vwCurrentView = new View();
                    Util.deleteAllFilesInFolder(Application.StartupPath + "\\tmp");
                    try
                    {
                        // startup.txt, written by writeStartupDotTxt, holds the file path, window
                        // state, X, Y, width and height, one per line. A command-line file
                        // replaces the stored path.
                        streamReader = new StreamReader(Application.StartupPath + "\\util\\startup.txt");
                        string text2 = streamReader.ReadLine();
                        if (args != null && args.Length != 0)
                        {
                            text2 = args[0];
                        }
                        string a = streamReader.ReadLine();
                        Program.vwCurrentView.Location = new Point(int.Parse(streamReader.ReadLine()), int.Parse(streamReader.ReadLine()));
                        Log.log("Util.PointIsOnAConnectedScreen(vwCurrentView.Location) = " + Util.PointIsOnAConnectedScreen(Program.vwCurrentView.Location).ToString());
                        // A stored position far off-screen or on a missing display is replaced
                        // with a fixed one.
                        if (Program.vwCurrentView.Location.X < -500 || Program.vwCurrentView.Location.Y < -500 || !Util.PointIsOnAConnectedScreen(Program.vwCurrentView.Location))
                        {
                            Program.vwCurrentView.Location = new Point(307, 103);
                        }
                        Program.vwCurrentView.Size = new Size(int.Parse(streamReader.ReadLine()), int.Parse(streamReader.ReadLine()));
                        if (a == "Maximized")
                        {
                            Program.vwCurrentView.WindowState = FormWindowState.Maximized;
                        }
                        // The file may exist under its own name or under either name from
                        // Util.SetDotBelrilinFileIsInUse.
                        if (File.Exists(text2) || File.Exists(Util.SetDotBelrilinFileIsInUse(text2, false)) || File.Exists(Util.SetDotBelrilinFileIsInUse(text2, true)))
                        {
                            if (!Program.openThisFile(text2))
                            {
                                // An open failure throws into the catch below, which starts with
                                // no data file and the form centred.
                                throw new Exception("Unable to open file " + text2, new Exception(""));
                            }
                        }
                        else
                        {
                            Log.log("unable to find startup data file " + text2 + ": setting to no data file selected");
                            Program.vwCurrentView.setNoDataFile();
                        }
                        streamReader.Close();
                    }
                    catch (Exception)
                    {
                        Log.log("exception reading startup.txt");
                        Program.vwCurrentView.setNoDataFile();
                        Program.vwCurrentView.StartPosition = FormStartPosition.CenterScreen;
                    }
                    finally
                    {
                        if (streamReader != null)
                        {
                            streamReader.Close();
                        }
                    }
                    try
                    {
                        try
                        {
                            // Restores the last view name for the opened file; any failure gives
                            // the default view.
                            streamReader = new StreamReader(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\whatview.txt");
                            Program.currentViewName = streamReader.ReadLine();
                        }
                        catch (Exception)
                        {
                            Program.currentViewName = "Default View";
                        }
                    }
                    finally
                    {
                        if (streamReader != null)
                        {
                            streamReader.Close();
                        }
                    }
                    // The variant uploads util wrote.txt by FTP under a name made unique by the
                    // tick count. A failure here reaches the outer handler and ends the program.
                    if (Program.bWQStat)
                    {
                        WebClient webClient2 = new WebClient();
                        Uri address2 = new Uri("ftp://www.vendor.example/public_ftp/incoming/wrote" + DateTime.Now.Ticks.ToString() + ".txt");
                        webClient2.Credentials = new NetworkCredential("FTP_USER_PLACEHOLDER", "FTP_PASSWORD_PLACEHOLDER");
                        webClient2.UploadFile(address2, "STOR", Application.StartupPath + "\\util\\wrote.txt");
                    }
                    // A failed lookup returns "", which also counts as no browser.
                    if (!File.Exists(Program.getDefaultBrowserPathname()))
                    {
                        Log.log("The system may not have a default internet browser.  If the Belrilin help pages are unavailable, please go to your Windows settings and select a default browser.");
                    }
                    Program.alstQuadrants = new ArrayList(4);
                    Program.vwCurrentView.setStandardsCheckmark();
                    Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.None, false, true);
                    Program.astmCurrentASTM = new ASTM();
                    Util.shorten("", 0);
                    // Demo builds stop here when beginD reports that the trial has expired.
                    if (Program.strDraft == "DEMO" && !Program.beginD())
                    {
                        return;
                    }
                    if (Program.strDraft != "DEMO")
                    {
                        // True means the installer download was opened, so the data file is saved
                        // and the program ends.
                        if (Program.checkForUpdates())
                        {
                            Program.closeThisFile();
                            return;
                        }
                        if (Program.bRegulator)
                        {
                            Program.strRecentLimitLabel = "";
                        }
                        else
                        {
                            // The valid list is downloaded only when checkForUpdates reached the
                            // server. It is then read from disk and the licence is read again,
                            // both before tracking.
                            if (Program.strRecentLimitLabel == "INTERNET OKAY")
                            {
                                Program.downloadValidLList();
                            }
                            Program.strRecentLimitLabel = "";
                            Program.readValidLList();
                            if (!Program.getLInfo())
                            {
                                Program.setAsD();
                            }
                            Program.uploadTrackingInfo();
                        }
                    }
                    Program.pfc = new PrivateFontCollection();
                    Program.pfc.AddFontFile(Application.StartupPath + "\\util\\sym.tt");
                    // Refreshes the local U552 file at every start. A random query value makes
                    // each request address distinct, and failures leave the old copy in place.
                    try
                    {
                        WebClient webClient = new WebClient();
                        Uri address = new Uri("https://www.vendor.example/other/U552.jp1?p=" + new Random().Next(99999999).ToString());
                        ServicePointManager.Expect100Continue = true;
                        // Forces TLS 1.2 for this and later HTTPS requests in the process.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        webClient.DownloadFile(address, Program.strLocalU552File);
                        Log.log("downloaded U552 file");
                    }
                    catch (Exception ex3)
                    {
                        Log.log("unable to download U552 file: " + ex3.Message);
                    }
                    // The startup dialog is shown unless util ssscr.bin exists.
                    if (!File.Exists(Application.StartupPath + "\\util\\ssscr.bin"))
                    {
                        new Startup().ShowDialog();
                    }
                    Log.log("No analysis has been run.", Log.LogPriority.d_alsoBatchLog);
                    // Blocks until the main form closes.
                    Application.Run(Program.vwCurrentView);
                }
            }
            catch (Exception ex4)
            {
                // Logs the failure and copies state for support, then offers a report. An inner "
                // USER CLICKED EMAIL " message skips the question.
                Log.log("Exception " + ex4.Message + " in Main()");
                Program.copyStatsLog();
                if (ex4.InnerException != null && ex4.InnerException.Message == " USER CLICKED EMAIL " || Util.request("Error: " + ex4.Message + "\n" + (Program.bWQStat ? "WQStat Plus" : "Belrilin") + " will terminate.  Would you like to submit error details to technical support?  (Unless you know what caused this, we recommend clicking Yes.)", MessageBoxIcon.Hand, new string[]
                {
                    "Yes",
                    "No"
                }) == "Yes")
                {
                    Program.sendEmail("fatal", ex4);
                    return;
                }
                Util.error("Please report the information below to technical support (use a screen capture if possible).\n\n" + ex4.Message + "\n\n" + ex4.StackTrace);
            }
        }

        /// <summary>
        /// Sets strFName and strCName for the open data file from the file's "other" table and the
        /// licence entries. It asks the user when needed and writes the chosen facility back to the
        /// file.
        /// </summary>
        public static void setClientAndFacility()
        {
            // With no database, or a "no prompt" request, placeholder names are set and the file
            // is not touched.
            if (Program.strCurrentMDBFilePath == null || (Program.genericObject != null && Program.genericObject.GetType() == typeof(string) && (string)Program.genericObject == "no prompt"))
            {
                if (Program.bWQStat || Program.bRegulator)
                {
                    Program.strFName = "Unknown";
                    return;
                }
                Program.strCName = "UNLICENSED";
                Program.strFName = "UNLICENSED";
                return;
            }
            // Variant and regulator modes take the facility from the file, asking once and saving
            // the answer when none is stored.
            if (Program.bWQStat || Program.bRegulator)
            {
                try
                {
                    using (OleDbConnection oleDbConnection = new OleDbConnection(Program.dbConnectString))
                    {
                        oleDbConnection.Open();
                        OleDbCommand oleDbCommand = oleDbConnection.CreateCommand();
                        oleDbCommand.CommandText = "SELECT facilityName from other";
                        using (OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader())
                        {
                            if (oleDbDataReader.Read())
                            {
                                Program.strFName = oleDbDataReader.GetString(0);
                            }
                            else
                            {
                                Program.strFName = "UNLICENSED";
                            }
                        }
                    }
                    if (Program.strFName == "UNLICENSED")
                    {
                        Program.strFName = Util.ask("Enter a facility name, 40 characters or less:");
                        // Long answers are cut to 40 characters, and an empty answer keeps
                        // "UNLICENSED".
                        if (Program.strFName.Length > 42)
                        {
                            Program.strFName = Program.strFName.Substring(0, 40);
                        }
                        if (Program.strFName == "")
                        {
                            Program.strFName = "UNLICENSED";
                        }
                        else
                        {
                            try
                            {
                                using (OleDbConnection oleDbConnection2 = new OleDbConnection(Program.dbConnectString))
                                {
                                    oleDbConnection2.Open();
                                    OleDbCommand oleDbCommand2 = oleDbConnection2.CreateCommand();
                                    oleDbCommand2.CommandText = "UPDATE other SET facilityName = ?";
                                    oleDbCommand2.Parameters.AddWithValue("?", Program.strFName);
                                    oleDbCommand2.ExecuteNonQuery();
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.log("Unable to set facility name in data file: " + ex.Message);
                                // A failed save clears the name.
                                Program.strFName = "";
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    Program.strFName = "Unknown";
                }
                return;
            }
            try
            {
                // When a list containing the "goforit2" token is in force, switches to demo if the
                // cleaned facility name appears in the list or the facility list is empty. Errors,
                // such as an unset name, are only logged.
                if (!Program.bRegulator && Program.strDraft != null && Program.strDraft != "DEMO" && Program.strValidLs != null && Program.strValidLs != "*" && Program.strValidLs.Contains("goforit2"))
                {
                    bool flag = false;
                    foreach (string facility in Program.astrFacilities)
                    {
                        if (!Program.strValidLs.Contains(Util.cleanUpFName(Program.strFName)))
                        {
                            flag = true;
                        }
                    }
                    if (!flag)
                    {
                        Program.setAsD();
                        return;
                    }
                }
            }
            catch (Exception)
            {
                Log.log("WIN20 error2 in setClientAndFacility()");
            }
            // One licence entry, or "x" as the second, fixes the facility to that entry's part
            // before "/".
            if (Program.astrFacilities != null && (Program.astrFacilities.Length == 1 || Program.astrFacilities[1] == "x"))
            {
                Program.strFName = Program.astrFacilities[0].Split(new char[]
                {
                    '/'
                })[0];
            }
            try
            {
                // The file's stored facility name then takes priority; no row, or an error, gives
                // "UNLICENSED".
                using (OleDbConnection oleDbConnection3 = new OleDbConnection(Program.dbConnectString))
                {
                    oleDbConnection3.Open();
                    OleDbCommand oleDbCommand3 = oleDbConnection3.CreateCommand();
                    oleDbCommand3.CommandText = "SELECT facilityName from other";
                    using (OleDbDataReader oleDbDataReader2 = oleDbCommand3.ExecuteReader())
                    {
                        if (oleDbDataReader2.Read())
                        {
                            Program.strFName = oleDbDataReader2.GetString(0);
                        }
                        else
                        {
                            Program.strFName = "UNLICENSED";
                        }
                    }
                }
            }
            catch (Exception)
            {
                Program.strFName = "UNLICENSED";
            }
            Program.strCName = null;
            // The client is the part after "/" of the licence entry that starts with the facility
            // name, in any case, with the last match winning; "Site A/Client X" gives "Client X".
            if (Program.astrFacilities != null)
            {
                foreach (string text in Program.astrFacilities)
                {
                    if (text.ToLower().StartsWith(Program.strFName.ToLower()))
                    {
                        Program.strCName = text.Split(new char[]
                        {
                            '/'
                        })[1];
                    }
                }
            }
            // With no match the user picks from the licence list. View events are switched off
            // during the dialog and restored afterwards.
            if (Program.strCName == null)
            {
                SelectClient selectClient = new SelectClient();
                bool bEvents = Program.vwCurrentView.bEvents;
                Program.vwCurrentView.bEvents = false;
                DialogResult dialogResult = selectClient.ShowDialog();
                Program.vwCurrentView.bEvents = bEvents;
                if (dialogResult != DialogResult.OK)
                {
                    Program.strCName = "UNLICENSED";
                    Program.strFName = "UNLICENSED";
                    // Cancel also closes the file, while other non-OK results leave it open as
                    // unlicensed.
                    if (dialogResult == DialogResult.Cancel)
                    {
                        Program.closeThisFile();
                        return;
                    }
                }
                else
                {
                    try
                    {
                        // A choice without "/" leaves the client empty.
                        Program.strCName = selectClient.userChoice.Split(new char[]
                        {
                            '/'
                        })[1];
                    }
                    catch (Exception)
                    {
                        Program.strCName = "";
                    }
                    // The facility is the text before the first "/".
                    Program.strFName = selectClient.userChoice.Split(new char[]
                    {
                        '/'
                    })[0];
                    try
                    {
                        // A list containing both the "goforit3" and "goforit4" tokens forces
                        // unlicensed names.
                        if (!Program.bRegulator && Program.strDraft != null && Program.strDraft != "DEMO" && Program.strValidLs != null && Program.strValidLs != "*" && Program.strValidLs.Contains("goforit3") && Program.strValidLs.Contains("goforit4"))
                        {
                            Program.strCName = "UNLICENSED";
                            Program.strFName = "UNLICENSED";
                        }
                    }
                    catch (Exception)
                    {
                        Log.log("WIN20 error3 in setClientAndFacility()");
                    }
                    try
                    {
                        // The chosen facility is saved in the file so the next open finds it; a
                        // failure clears it.
                        using (OleDbConnection oleDbConnection4 = new OleDbConnection(Program.dbConnectString))
                        {
                            oleDbConnection4.Open();
                            OleDbCommand oleDbCommand4 = oleDbConnection4.CreateCommand();
                            oleDbCommand4.CommandText = "UPDATE other SET facilityName = ?";
                            oleDbCommand4.Parameters.AddWithValue("?", Program.strFName);
                            oleDbCommand4.ExecuteNonQuery();
                        }
                    }
                    catch (Exception ex2)
                    {
                        Log.log("Unable to set facility name in data file: " + ex2.Message);
                        Program.strFName = "";
                    }
                }
            }
        }

        /// <summary>
        /// Reads the local U552 file line by line, drops each line's first ten characters and every
        /// "$" and "^", and tests whether the facility name or finePrint contains the rest.
        /// </summary>
        public static void chkU552()
        {
            bool flag = false;
            try
            {
                // A missing file is only logged.
                if (!File.Exists(Program.strLocalU552File))
                {
                    Log.log(Program.strLocalU552File + " not found");
                    return;
                }
                StreamReader streamReader = null;
                // Short lines make Substring throw, which ends the scan through the catch.
                streamReader = new StreamReader(Program.strLocalU552File);
                while (!streamReader.EndOfStream)
                {
                    string text = streamReader.ReadLine().Substring(10).Replace("$", "").Replace("^", "");
                    if (Program.strFName.Contains(text) || Program.finePrint.Contains(text))
                    {
                        flag = true;
                        break;
                    }
                }
                streamReader.Close();
            }
            catch (Exception ex)
            {
                Log.log("552 process failed: " + ex.Message);
            }
            if (flag)
            {
                Log.log(Program.strFName[999999].ToString());
            }
        }

        /// <summary>
        /// Copies util error.txt to the clipboard and tells the user how to report it. Choosing
        /// "Show Error Message" shows the message and stack, then asks again until "Close". Always
        /// returns true.
        /// </summary>
        public static bool sendEmail(string remark, Exception e)
        {
            Clipboard.SetText(File.ReadAllText(Application.StartupPath + "\\util\\error.txt"));
            while (Util.request("Please email support@vendor.example. In the body of your email please press CTRL+V to paste in the error description file, which has been copied to your Windows clipboard.\n\nWe will get back to you soon.  Alternately, please feel free to call (555) 010-0100.", MessageBoxIcon.Asterisk, new string[]
            {
                "Close",
                "Show Error Message"
            }) == "Show Error Message")
            {
                Util.request(e.Message + "\n\n" + e.StackTrace + "\n\nMore details in " + Application.StartupPath + "\\util\\error.txt.");
            }
            return true;
        }

        /// <summary>
        /// Compares VERSION with the server's version and, if the user agrees, installs the update
        /// in place or opens the installer download. Returns true only when the program should
        /// close for the browser download. Each run is logged to util udLog.txt, and the previous
        /// log is archived first.
        /// </summary>
        private static bool checkForUpdates()
        {
            // Set first; the failure paths below overwrite it.
            Program.strRecentLimitLabel = "INTERNET OKAY";
            bool flag = false;
            string text = Application.StartupPath + "\\util\\udLog.txt";
            if (File.Exists(text))
            {
                File.Copy(text, Application.StartupPath + "\\util\\archive\\udLog.txt", true);
            }
            StreamReader streamReader = null;
            StreamWriter streamWriter = new StreamWriter(text);
            string text2 = Application.StartupPath + "\\util\\u10.txt";
            string text3 = Application.StartupPath + "\\util\\u10_2.txt";
            string text4 = null;
            string a = null;
            WebClient webClient = null;
            try
            {
                streamWriter.WriteLine("Log of Belrilin Update Manager run " + DateTime.Now.ToLongDateString() + ", " + DateTime.Now.ToLongTimeString());
                // A trailing letter from a to k marks a testing build.
                if (Program.VERSION.EndsWith("a") || Program.VERSION.EndsWith("b") || Program.VERSION.EndsWith("c") || Program.VERSION.EndsWith("d") || Program.VERSION.EndsWith("e") || Program.VERSION.EndsWith("f") || Program.VERSION.EndsWith("g") || Program.VERSION.EndsWith("h") || Program.VERSION.EndsWith("i") || Program.VERSION.EndsWith("j") || Program.VERSION.EndsWith("k"))
                {
                    streamWriter.WriteLine("Version is in testing: v.10.0.16");
                    flag = true;
                }
                // Builds with a stamp never check.
                if (Program.strDraft != null && Program.strDraft != "")
                {
                    streamWriter.WriteLine("Not checking for updates because this version is stamped " + Program.strDraft);
                    streamWriter.Close();
                    Program.strRecentLimitLabel = "Not checking for updates because this version is stamped " + Program.strDraft;
                    return false;
                }
                webClient = new WebClient();
                Random random = new Random();
                // The version is fetched twice from two files, and the two must agree; a mismatch
                // skips updating until the next start.
                Uri uri = new Uri("https://www.vendor.example/other/u10.txt?p=" + random.Next(99999999).ToString());
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                streamWriter.WriteLine("Downloading " + uri.ToString() + " to " + text2);
                webClient.DownloadFile(uri, text2);
                streamReader = new StreamReader(text2);
                text4 = streamReader.ReadLine();
                streamReader.Close();
                uri = new Uri("https://www.vendor.example/other/u10_2.txt?p=" + random.Next(99999999).ToString());
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                streamWriter.WriteLine("Downloading " + uri.ToString() + " to " + text3);
                webClient.DownloadFile(uri, text3);
                streamReader = new StreamReader(text3);
                a = streamReader.ReadLine();
                streamReader.Close();
                if (text4 == a)
                {
                    streamWriter.WriteLine("Consistency check on version info passed.");
                }
                else
                {
                    streamWriter.WriteLine(string.Concat(new string[]
                    {
                        "Consistency check on version info failed (version on server = ",
                        text4,
                        " & ",
                        a,
                        ").  Will try again next time."
                    }));
                    streamWriter.Close();
                    return false;
                }
                streamWriter.WriteLine("version on server is " + text4 + "; local version is v.10.0.16");
            }
            catch (Exception ex)
            {
                // Any network or file error is shown, logged, and sets "NO INTERNET".
                Util.request("Unable to check for updates. There may have been an internet error, or your IT policies are blocking internet access. If you continue to receive this message, please contact Belrilin Tech Support.", MessageBoxIcon.Exclamation, new string[]
                {
                    "OK"
                });
                streamWriter.WriteLine(ex.Message);
                streamWriter.Close();
                Program.strRecentLimitLabel = "NO INTERNET";
                return false;
            }
            // Testing builds add their own letter to the server version so the same base compares
            // equal; server "v.10.0.16" with local "v.10.0.16b" gives "v.10.0.16b".
            if (flag)
            {
                text4 += Program.VERSION.Substring(Program.VERSION.Length - 1);
                streamWriter.WriteLine("adjusting to " + text4 + " and comparing to v.10.0.16");
            }
            try
            {
                // Any difference, not only a newer server version, offers the update.
                if (text4 != Program.VERSION)
                {
                    if (MessageBox.Show("An update to this version is available.  Do you want to download and install it now?", "Belrilin Update Manager", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        bool flag2 = true;
                        try
                        {
                            // u10.txt is reused to hold the list of update files.
                            File.Delete(text2);
                        }
                        catch (Exception ex2)
                        {
                            streamWriter.WriteLine(string.Concat(new string[]
                            {
                                "Attempting to delete ",
                                text2,
                                ", exception ",
                                ex2.Message
                            }));
                            flag2 = false;
                        }
                        Random random2 = new Random();
                        Uri uri = null;
                        try
                        {
                            uri = new Uri("https://www.vendor.example/other/upt-dir10.txt?p=" + random2.Next(99999999).ToString());
                        }
                        catch (Exception ex3)
                        {
                            streamWriter.WriteLine("Attempting to create uri, exception " + ex3.Message);
                            flag2 = false;
                        }
                        streamWriter.WriteLine("Downloading directory file " + uri.ToString() + " to " + text2);
                        try
                        {
                            webClient.DownloadFile(uri, text2);
                        }
                        catch (Exception ex4)
                        {
                            streamWriter.WriteLine("Attempting to download directory file " + uri.ToString() + ", exception " + ex4.Message);
                            flag2 = false;
                        }
                        // A short pause after the download before the list is read.
                        Thread.Sleep(100);
                        if (flag2)
                        {
                            try
                            {
                                // The list is read in line pairs: a download address, then a path
                                // relative to the startup folder. Each file is saved first with
                                // "X" added to its name.
                                streamReader = new StreamReader(text2);
                                while (!streamReader.EndOfStream)
                                {
                                    string data = streamReader.ReadLine();
                                    // updateFilePath throws for a path outside the startup folder,
                                    // which fails the in-place method.
                                    string text5 = Program.updateFilePath(streamReader.ReadLine());
                                    uri = new Uri(data + "?p=" + random2.Next(99999999).ToString());
                                    streamWriter.WriteLine("Downloading " + uri.ToString() + " to " + text5 + "X");
                                    webClient.DownloadFile(uri, text5 + "X");
                                }
                                streamWriter.WriteLine("Done downloading.");
                                streamReader.Close();
                            }
                            catch (Exception ex5)
                            {
                                streamWriter.WriteLine("Attempting to download " + uri.ToString() + ", exception: " + ex5.Message);
                                flag2 = false;
                            }
                            // Files are swapped only after every download succeeds. An old "Z"
                            // copy is deleted, the current file renamed to "Z", and the "X" file
                            // renamed into place.
                            if (flag2)
                            {
                                try
                                {
                                    streamReader = new StreamReader(text2);
                                    while (!streamReader.EndOfStream)
                                    {
                                        streamReader.ReadLine();
                                        string text5 = Program.updateFilePath(streamReader.ReadLine());
                                        if (File.Exists(text5 + "Z"))
                                        {
                                            streamWriter.WriteLine("Deleting " + text5 + "Z");
                                            File.Delete(text5 + "Z");
                                        }
                                        if (File.Exists(text5))
                                        {
                                            streamWriter.WriteLine("Renaming " + text5 + " to " + text5 + "Z (to get it out of the way - can't delete if it's in use but can rename!)");
                                            File.Move(text5, text5 + "Z");
                                        }
                                        if (File.Exists(text5 + "X"))
                                        {
                                            streamWriter.WriteLine("Renaming " + text5 + "X to " + text5);
                                            File.Move(text5 + "X", text5);
                                        }
                                    }
                                    streamWriter.WriteLine("Done renaming.");
                                    streamReader.Close();
                                }
                                catch (Exception ex6)
                                {
                                    streamWriter.WriteLine("Attempting to rename, exception: " + ex6.Message);
                                    flag2 = false;
                                }
                            }
                        }
                        // The main executable must exist after the swap, or the in-place method
                        // counts as failed.
                        if (!File.Exists(Application.StartupPath + "\\San10.exe"))
                        {
                            streamWriter.WriteLine("San10.exe doesn't exist!");
                            flag2 = false;
                        }
                        // After an in-place update, the update.new marker replaces update.old and
                        // the process exits at once with code 1.
                        if (flag2)
                        {
                            streamWriter.WriteLine("New method succeeded.");
                            streamWriter.WriteLine();
                            streamWriter.WriteLine(string.Concat(new string[]
                            {
                                "Normal termination ",
                                DateTime.Now.ToLongDateString(),
                                ", ",
                                DateTime.Now.ToLongTimeString()
                            }));
                            streamWriter.Close();
                            if (streamReader != null)
                            {
                                streamReader.Close();
                            }
                            Util.request("Update succeeded. Please restart Belrilin.");
                            File.Delete(Application.StartupPath + "\\util\\update.old");
                            StreamWriter streamWriter2 = new StreamWriter(Application.StartupPath + "\\util\\update.new");
                            streamWriter2.WriteLine("asdf");
                            streamWriter2.Close();
                            Environment.Exit(1);
                        }
                        else
                        {
                            // Otherwise the installer download is opened in the default browser,
                            // its name built from the server version with the dots removed.
                            streamWriter.WriteLine("New method failed: trying old method.");
                        }
                        MessageBox.Show("Belrilin will close. Please Run the downloaded file.");
                        string text6 = "https://www.vendor.example/other/" + text4.Replace(".", "") + ".exe";
                        // A testing build's letter is removed again from that name.
                        if (flag)
                        {
                            streamWriter.WriteLine("Now replacing " + Program.VERSION.Substring(Program.VERSION.Length - 1) + ".exe with .exe in update file");
                            text6 = text6.Replace(Program.VERSION.Substring(Program.VERSION.Length - 1) + ".exe", ".exe");
                        }
                        streamWriter.WriteLine("User wants to download update.  Update file is " + text6);
                        Process.Start(text6);
                        streamWriter.WriteLine("Passing off download process to default Web browser.");
                        streamWriter.WriteLine(string.Concat(new string[]
                        {
                            "Belrilin will close.  Normal termination ",
                            DateTime.Now.ToLongDateString(),
                            ", ",
                            DateTime.Now.ToLongTimeString()
                        }));
                        streamWriter.Close();
                        // The update.old marker replaces update.new, and true tells Main to close.
                        File.Delete(Application.StartupPath + "\\util\\update.new");
                        StreamWriter streamWriter3 = new StreamWriter(Application.StartupPath + "\\util\\update.old");
                        streamWriter3.WriteLine("asdf");
                        streamWriter3.Close();
                        return true;
                    }
                    streamWriter.WriteLine("User declined update");
                }
                else
                {
                    streamWriter.WriteLine("Not downloading update because its version matches the installed version.");
                }
            }
            catch (Exception ex7)
            {
                Util.error("Unable to download update.");
                streamWriter.WriteLine(ex7.Message);
            }
            streamWriter.WriteLine();
            streamWriter.WriteLine(string.Concat(new string[]
            {
                "Normal termination ",
                DateTime.Now.ToLongDateString(),
                ", ",
                DateTime.Now.ToLongTimeString()
            }));
            streamWriter.Close();
            if (streamReader != null)
            {
                streamReader.Close();
            }
            return false;
        }

        private static string updateFilePath(string relativePath)
        {
            // The trailing backslash stops a sibling such as "C:\App2" from passing a check
            // against "C:\App\".
            string basePath = Path.GetFullPath(Application.StartupPath).TrimEnd(new char[] { '\\' }) + "\\";
            string fullPath = Path.GetFullPath(Application.StartupPath + relativePath);
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("Update file path is outside the application folder: " + relativePath);
            }
            return fullPath;
        }

        /// <summary>
        /// Writes the diagnostic info file, then loads licence data from util msdlin.lst and
        /// sites.lst. Returns false when either file is missing; read errors inside the readers
        /// fall back to demo but still return true.
        /// </summary>
        private static bool getLInfo()
        {
            Program.writeLInfoFile();
            Cursor.Current = Cursors.WaitCursor;
            if (!File.Exists(Application.StartupPath + "\\util\\sites.lst") || !File.Exists(Application.StartupPath + "\\util\\msdlin.lst"))
            {
                Util.request("Licensing files not found. The software will run in demo mode.");
                return false;
            }
            string path = Application.StartupPath + "\\util\\sites.lst";
            // Read-only licence files are made writable. A failure is reported but does not stop
            // the read.
            if ((File.GetAttributes(path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                Log.log("The file " + path + " is marked read-only. Belrilin will attempt to remove this attribute.");
                try
                {
                    File.SetAttributes(path, FileAttributes.Normal);
                }
                catch (Exception)
                {
                    Util.errorWithEmailOption("The file " + path + " is marked read-only and Belrilin is unable to remove the read-only attribute.");
                }
            }
            path = Application.StartupPath + "\\util\\msdlin.lst";
            if ((File.GetAttributes(path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                Log.log("The file " + path + " is marked read-only. Belrilin will attempt to remove this attribute.");
                try
                {
                    File.SetAttributes(path, FileAttributes.Normal);
                }
                catch (Exception)
                {
                    Util.errorWithEmailOption("The file " + path + " is marked read-only and Belrilin is unable to remove the read-only attribute.");
                }
            }
            Program.readMFile();
            if (Program.finePrint != null)
            {
                Log.log(Program.finePrint);
            }
            Program.readSFile();
            if (Program.astrFacilities != null)
            {
                string[] array = Program.astrFacilities;
                for (int i = 0; i < array.Length; i++)
                {
                    Log.log(array[i]);
                }
            }
            return true;
        }

        /// <summary>
        /// Writes util options3.snn with the time, executable path and version, the existence and
        /// times of the three licence files, and every util file with its times and attributes.
        /// </summary>
        private static void writeLInfoFile()
        {
            StreamWriter streamWriter = new StreamWriter(Application.StartupPath + "\\util\\options3.snn");
            streamWriter.WriteLine(DateTime.Now);
            streamWriter.WriteLine(Application.ExecutablePath);
            streamWriter.WriteLine(Program.VERSION);
            streamWriter.WriteLine(string.Concat(new string[]
            {
                Application.StartupPath,
                "\\util\\msdlin.lst ",
                File.Exists(Application.StartupPath + "\\util\\msdlin.lst").ToString(),
                " ",
                File.GetCreationTime(Application.StartupPath + "\\util\\msdlin.lst").ToString(),
                " ",
                File.GetLastWriteTime(Application.StartupPath + "\\util\\msdlin.lst").ToString()
            }));
            streamWriter.WriteLine(string.Concat(new string[]
            {
                Application.StartupPath,
                "\\util\\sites.lst ",
                File.Exists(Application.StartupPath + "\\util\\sites.lst").ToString(),
                " ",
                File.GetCreationTime(Application.StartupPath + "\\util\\sites.lst").ToString(),
                " ",
                File.GetLastWriteTime(Application.StartupPath + "\\util\\sites.lst").ToString()
            }));
            streamWriter.WriteLine(string.Concat(new string[]
            {
                Application.StartupPath,
                "KEY ",
                File.Exists(Application.StartupPath + "\\util\\key.lst").ToString(),
                " ",
                File.GetCreationTime(Application.StartupPath + "\\util\\key.lst").ToString(),
                " ",
                File.GetLastWriteTime(Application.StartupPath + "\\util\\key.lst").ToString()
            }));
            // Errors while listing files are ignored, and the file is closed either way.
            try
            {
                string[] files = Directory.GetFiles(Application.StartupPath + "\\util", "*.*");
                for (int i = 0; i < files.Length; i++)
                {
                    string arg = files[i];
                    streamWriter.WriteLine(arg + " " + File.GetLastAccessTime(arg).ToString() + " " + File.GetLastWriteTime(arg).ToString() + " " + File.GetCreationTime(arg).ToString() + " " + File.GetAttributes(arg).ToString());
                }
            }
            catch (Exception)
            {
            }
            streamWriter.Close();
        }

        /// <summary>
        /// Opens a help page by handing a quoted address to the shell; failures are shown to the
        /// user.
        /// </summary>
        public static void ShowHelp(string fn)
        {
            Cursor.Current = Cursors.WaitCursor;
            string strURL = "\"http:\\\\www.vendor.example\\help\\san10\\" + fn + "\"";
            try { Process.Start(strURL); }
            catch (Exception exc1) { Util.error("Unable to launch " + strURL + "\n" + exc1.Message); }
        }

        /// <summary>
        /// Handles unhandled UI-thread exceptions: it logs the details, ignores one memory-access
        /// message, stops any batch run and offers a report.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Log.log("in Application_ThreadException()");
            if (e != null && e.Exception != null && e.Exception.Message != null)
            {
                Log.log("e.Exception.Message = " + e.Exception.Message);
            }
            if (e != null && e.Exception != null && e.Exception.StackTrace != null)
            {
                Log.log("e.Exception.StackTrace = " + e.Exception.StackTrace);
            }
            if (e != null && e.Exception != null && e.Exception.InnerException != null && e.Exception.InnerException.Message != null)
            {
                Log.log("e.Exception.InnerException.Message = " + e.Exception.InnerException.Message);
            }
            if (e != null && e.Exception != null && e.Exception.InnerException != null && e.Exception.InnerException.StackTrace != null)
            {
                Log.log("e.Exception.InnerException.StackTrace = " + e.Exception.InnerException.StackTrace);
            }
            // An exception with this message is only logged and otherwise ignored.
            if (e.Exception.Message.StartsWith("Attempted to read or write protected memory."))
            {
                Log.log("the MS error, attempted to read or write protected memory...");
                return;
            }
            // Copies logs and the open file's state for support before asking the user.
            Program.copyStatsLog();
            if (Program.bBatchMode)
            {
                Log.log("ERROR: stopping batch job", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
            }
            // Batch mode is switched off so later dialogs are shown.
            Program.bBatchMode = false;
            if ((e.Exception.InnerException != null && e.Exception.InnerException.Message.Contains(" USER CLICKED EMAIL ")) || Util.request("Error: " + e.Exception.Message + "\n\nWould you like to submit error details to technical support?  (Unless you know what caused this, we recommend clicking Yes.)", MessageBoxIcon.Hand, new string[]
            {
                "Yes",
                "No"
            }) == "Yes")
            {
                if (!Program.sendEmail("non-fatal", e.Exception))
                {
                    Util.error("Unable to send email.  Please report the information below to technical support (use a screen capture if possible).\n\n" + e.Exception.Message + "\n\n" + e.Exception.StackTrace);
                    return;
                }
            }
            else
            {
                Log.log("Not sending email");
                // A user who declines still sees the details, but only when the exception has an
                // inner message that is not the email marker.
                if (e != null && e.Exception != null && e.Exception.InnerException != null && e.Exception.InnerException.Message != null && !e.Exception.InnerException.Message.Contains(" USER CLICKED EMAIL "))
                {
                    Util.request("Please report the information below to technical support (use a screen capture if possible).\n\n" + e.Exception.Message + "\n\n" + e.Exception.StackTrace);
                }
            }
        }

        /// <summary>
        /// Gathers state for support. It empties util error, copies statslog to error.txt, and with
        /// a file open also copies the options file, the per-file folder and the working database
        /// as .mdb2. All failures are ignored.
        /// </summary>
        private static void copyStatsLog()
        {
            try
            {
                Util.deleteAllFilesInFolder(Application.StartupPath + "\\util\\error");
                File.Copy(Application.StartupPath + "\\util\\statslog.txt", Application.StartupPath + "\\util\\error.txt", true);
                if (Program.optionsInUse != null && Program.currentDataFile != null && Program.currentMDBFilePath != null)
                {
                    File.Copy(Program.optionsInUse.strMainOptionsFN, Application.StartupPath + "\\util\\error2.txt", true);
                    File.Copy(Application.StartupPath + "\\util\\statslog.txt", Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\error.txt", true);
                    File.Copy(Program.optionsInUse.strMainOptionsFN, Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\error2.txt", true);
                    Util.copyFolder(Application.StartupPath + "\\util\\" + Program.currentDataFile, Application.StartupPath + "\\util\\error");
                    File.Copy(Program.currentMDBFilePath, Application.StartupPath + "\\util\\error\\" + Program.currentDataFile + ".mdb2", true);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Saves and closes any open file, then stores the window and file for the next start.
        /// </summary>
        private static void application_ApplicationExit(object sender, EventArgs e)
        {
            if (Program.currentMDBFilePath != null && Program.currentMDBFilePath != "")
            {
                Program.closeThisFile();
            }
            Program.writeStartupDotTxt();
        }

        /// <summary>
        /// Writes the six lines Main reads at start; nothing is written without a database path and
        /// a form.
        /// </summary>
        public static void writeStartupDotTxt()
        {
            try
            {
                if (Program.currentMDBFilePath != null && Program.vwCurrentView != null)
                {
                    StreamWriter streamWriter = new StreamWriter(Application.StartupPath + "\\util\\startup.txt");
                    streamWriter.WriteLine(Program.strOriginalFileName);
                    streamWriter.WriteLine(Program.vwCurrentView.WindowState);
                    // When the form is maximized or minimized, RestoreBounds gives its
                    // normal-window bounds so the next start restores a usable size. WindowState
                    // is written by name, which matches Main's "Maximized" test.
                    if (Program.vwCurrentView.WindowState != FormWindowState.Normal)
                    {
                        streamWriter.WriteLine(Program.vwCurrentView.RestoreBounds.Location.X);
                        streamWriter.WriteLine(Program.vwCurrentView.RestoreBounds.Location.Y);
                        streamWriter.WriteLine(Program.vwCurrentView.RestoreBounds.Size.Width);
                        streamWriter.WriteLine(Program.vwCurrentView.RestoreBounds.Size.Height);
                    }
                    else
                    {
                        streamWriter.WriteLine(Program.vwCurrentView.Location.X);
                        streamWriter.WriteLine(Program.vwCurrentView.Location.Y);
                        streamWriter.WriteLine(Program.vwCurrentView.Size.Width);
                        streamWriter.WriteLine(Program.vwCurrentView.Size.Height);
                    }
                    streamWriter.Close();
                }
            }
            catch (Exception ex)
            {
                Log.log("Exception (ignoring) in writeStarupDotText(): " + ex.Message);
            }
        }

        /// <summary>
        /// Switches to demo identity. strDraft "DEMO" is what Main and printGenericHandler test,
        /// and the single facility entry fixes the facility in setClientAndFacility.
        /// </summary>
        public static void setAsD()
        {
            Log.log("set as demo");
            Program.strCName = "Evaluation Only";
            Program.strDraft = "DEMO";
            Program.strL = "Not for commercial use.";
            Program.astrFacilities = new string[1];
            Program.astrFacilities[0] = "Demo/Demo";
            Program.strFName = "Demo";
        }

        /// <summary>
        /// Reads util sites.lst into astrFacilities. Bytes up to a terminator go through a fixed
        /// per-byte substitution, only bytes below a cutoff are kept, and the sequence is reversed,
        /// decoded as UTF-8 and split into lines. Any failure switches to demo.
        /// </summary>
        private static bool readSFile()
        {
            byte[] array = new byte[2000];
            ArrayList arrayList = new ArrayList();
            FileStream fileStream = null;
            BinaryReader binaryReader = null;
            try
            {
                fileStream = new FileStream(Application.StartupPath + "\\util\\sites.lst", FileMode.Open);
                binaryReader = new BinaryReader(fileStream);
            }
            catch (Exception)
            {
                Program.setAsD();
                return false;
            }
            try
            {
                int num = 0;
                byte b;
                while (true)
                {
                    b = binaryReader.ReadByte();
                    if (b == 170)
                    {
                        break;
                    }
                    if (b == 171)
                    {
                        b = 97;
                    }
                    if (b == 200)
                    {
                        b = 83;
                    }
                    if (b == 174)
                    {
                        num--;
                    }
                    if (b == 171)
                    {
                        b = 97;
                    }
                    if (b == 105)
                    {
                        b = 32;
                    }
                    if (b == 190)
                    {
                        b = 105;
                    }
                    if (b < 160)
                    {
                        arrayList.Add(b);
                    }
                    num++;
                }
                // When util enforce.bin exists, the two characters after the terminator must match
                // SHORT_VERSION, or the program runs as a demo.
                if (File.Exists(Application.StartupPath + "\\util\\enforce.bin") && (binaryReader.ReadChar() != Program.SHORT_VERSION.ToCharArray()[0] || binaryReader.ReadChar() != Program.SHORT_VERSION.ToCharArray()[1]))
                {
                    MessageBox.Show("Invalid sites.lst.  Setting as Demo.");
                    Program.setAsD();
                    return false;
                }
                arrayList.Reverse();
                array = (byte[])arrayList.ToArray(typeof(byte));
                // Apostrophes become backticks, and each line loses its leading spaces.
                Program.astrFacilities = Encoding.UTF8.GetString(array).Replace("'", "`").Split(new char[]
                {
                    '\n'
                });
                for (int i = 0; i < Program.astrFacilities.Length; i++)
                {
                    if (Program.astrFacilities[i].StartsWith(" "))
                    {
                        Program.astrFacilities[i] = Program.astrFacilities[i].TrimStart(new char[]
                        {
                            ' '
                        });
                    }
                }
            }
            catch (Exception ex2)
            {
                MessageBox.Show("Unable to read license file.  " + ex2.Message);
                MessageBox.Show("sites.lst appears to be corrupt.  Setting as Demo.  Please contact support@vendor.example or (555) 010-0100.");
                Program.setAsD();
            }
            finally
            {
                fileStream.Close();
                binaryReader.Close();
            }
            try
            {
                // A last-write year inside a fixed range shows a message and ends the program.
                if (File.GetLastWriteTime(Application.StartupPath + "\\util\\sites.lst").Year < 2014 && File.GetLastWriteTime(Application.StartupPath + "\\util\\sites.lst").Year > 1980)
                {
                    Util.request("Unable to find licensing compatible with this version. Please contact support@vendor.example. Belrilin will close.");
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error in readSFile(): " + ex.Message, ex);
            }
            return true;
        }

        /// <summary>
        /// Reads three fields from util msdlin.lst into strCName, strDraft and strL. Each field is
        /// the bytes up to a terminator, each byte shifted by a constant and the result decoded as
        /// UTF-8.
        /// </summary>
        private static void readMFile()
        {
            byte[] array = new byte[200];
            // Reset so the check below can tell whether opening failed, since setAsD sets it to
            // "DEMO".
            Program.strDraft = null;
            FileStream fileStream = null;
            BinaryReader binaryReader = null;
            try
            {
                fileStream = new FileStream(Application.StartupPath + "\\util\\msdlin.lst", FileMode.Open);
                binaryReader = new BinaryReader(fileStream);
            }
            catch (Exception)
            {
                Program.setAsD();
            }
            if (Program.strDraft == null)
            {
                try
                {
                    int num = 0;
                    byte b;
                    while ((b = binaryReader.ReadByte()) != 254)
                    {
                        // Each field holds at most 200 bytes. A longer field, or a missing
                        // terminator, throws and switches to demo.
                        array[num] = (byte)(b + 3);
                        num++;
                    }
                    Program.strCName = Encoding.UTF8.GetString(array, 0, num);
                    array = new byte[200];
                    num = 0;
                    while ((b = binaryReader.ReadByte()) != 254)
                    {
                        array[num] = (byte)(b + 3);
                        num++;
                    }
                    Program.strDraft = Encoding.UTF8.GetString(array, 0, num);
                    array = new byte[200];
                    num = 0;
                    while ((b = binaryReader.ReadByte()) != 254)
                    {
                        array[num] = (byte)(b + 3);
                        num++;
                    }
                    Program.strL = Encoding.UTF8.GetString(array, 0, num);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    MessageBox.Show("msdlin.lst appears to be corrupt.  Setting as Demo.  Please contact tech support.");
                    Program.setAsD();
                }
                finally
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                    if (binaryReader != null)
                    {
                        binaryReader.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the four failed-contact markers in the AppData folder, which resets the
        /// escalation in addFailedInternetAttempt.
        /// </summary>
        private static void clearAllFailedInternetAttempts()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\AQWIN20\\fl.004";
            string path2 = path.Replace(".004", ".003");
            string path3 = path2.Replace(".003", ".002");
            File.Delete(path3.Replace(".002", ".001"));
            File.Delete(path3);
            File.Delete(path2);
            File.Delete(path);
        }

        /// <summary>
        /// Records one more failed server contact through marker files .001 to .004. Each is
        /// created only when the previous one is over a day old, so the level rises at most once a
        /// day. At level 4, more than 55 days since it was written brings a key prompt or demo
        /// mode.
        /// </summary>
        private static void addFailedInternetAttempt()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\AQWIN20\\fl.004";
            string path2 = path.Replace(".004", ".003");
            string path3 = path2.Replace(".003", ".002");
            string text = path3.Replace(".002", ".001");
            // util inxwfykc.bin turns this tracking off.
            if (File.Exists(Application.StartupPath + "\\util\\inxwfykc.bin"))
            {
                Log.log("inxwfykc.bin found");
                return;
            }
            if (!Directory.Exists(Util.folderFromFileName(text)))
            {
                Directory.CreateDirectory(Util.folderFromFileName(text));
            }
            try
            {
                // The highest existing marker is checked first.
                if (File.Exists(path))
                {
                    long ticks = File.GetLastWriteTime(path).Ticks;
                    if ((DateTime.Now - new DateTime(ticks)).Days > 55)
                    {
                        // A key derived from today's date clears all markers. Otherwise demo
                        // starts, and an expired demo exits.
                        if (Util.request("Belrilin has been unable to access our servers for too long. If you have a key provided by tech support, you may enter it now. Otherwise the software will revert to demo mode.", "No Internet", MessageBoxIcon.Exclamation, new string[]
                        {
                            "Demo",
                            "Enter Key"
                        }) == "Enter Key" && Util.ask("Enter key provided by Belrilin tech support:") == ((DateTime.Now.Day + 1) * (DateTime.Now.Month + 1) * (DateTime.Now.Year - 1000)).ToString())
                        {
                            Program.clearAllFailedInternetAttempts();
                        }
                        else
                        {
                            Log.log("Over two months with no internet access and missing or invalid key; reverting to Demo mode.", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
                            if (!Program.beginD())
                            {
                                Environment.Exit(0);
                            }
                        }
                    }
                    else
                    {
                        Log.log("Belrilin has been unable to access our servers for some time. You must allow Belrilin to access the internet soon.", Log.LogPriority.f_alsoBatchLogOrDialog);
                    }
                }
                else if (File.Exists(path2))
                {
                    long ticks = File.GetLastWriteTime(path2).Ticks;
                    if ((DateTime.Now - new DateTime(ticks)).Days > 1)
                    {
                        Log.log("Belrilin has been unable to access our servers for some time. You must allow Belrilin to access the internet soon.", Log.LogPriority.f_alsoBatchLogOrDialog);
                        StreamWriter streamWriter = new StreamWriter(path);
                        streamWriter.WriteLine("TRUE");
                        streamWriter.Close();
                    }
                }
                else if (File.Exists(path3))
                {
                    long ticks = File.GetLastWriteTime(path3).Ticks;
                    if ((DateTime.Now - new DateTime(ticks)).Days > 1)
                    {
                        Log.log("Unable to check for updates. This software requires access to our internet servers at least monthly.", Log.LogPriority.f_alsoBatchLogOrDialog);
                        StreamWriter streamWriter2 = new StreamWriter(path2);
                        streamWriter2.WriteLine("TRUE");
                        streamWriter2.Close();
                    }
                }
                else if (File.Exists(text))
                {
                    long ticks = File.GetLastWriteTime(text).Ticks;
                    if ((DateTime.Now - new DateTime(ticks)).Days > 1)
                    {
                        StreamWriter streamWriter3 = new StreamWriter(path3);
                        streamWriter3.WriteLine("TRUE");
                        streamWriter3.Close();
                    }
                }
                else
                {
                    StreamWriter streamWriter4 = new StreamWriter(text);
                    streamWriter4.WriteLine("TRUE");
                    streamWriter4.Close();
                }
            }
            catch (Exception ex)
            {
                // Any error here also falls back to demo.
                Log.log("Exception WIN20: " + ex.Message + "; reverting to Demo mode.", Log.LogPriority.g_error);
                if (!Program.beginD())
                {
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// Loads strValidLs from the AppData file fl.005: the characters are reversed and "su s",
        /// "$" and spaces removed. A read failure sets "NONE!" and records a failed contact, unless
        /// util inxwfykc.bin exists.
        /// </summary>
        private static void readValidLList()
        {
            Program.strValidLs = "*";
            // util inxwfykd.bin leaves the list at "*".
            if (File.Exists(Application.StartupPath + "\\util\\inxwfykd.bin"))
            {
                Log.log("inxwfykd.bin found");
                return;
            }
            try
            {
                char[] array = new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\AQWIN20\\fl.005").ReadToEnd().ToCharArray();
                Array.Reverse(array);
                Program.strValidLs = new string(array).Replace("su s", "").Replace("$", "").Replace(" ", "");
                Log.log("WIN20 r succeeded");
            }
            catch (Exception)
            {
                if (File.Exists(Application.StartupPath + "\\util\\inxwfykc.bin"))
                {
                    Log.log("inxwfykc.bin found");
                    return;
                }
                Program.strValidLs = "NONE!";
                Log.log("WIN20 error reading fl.005");
                Program.addFailedInternetAttempt();
            }
        }

        /// <summary>
        /// Downloads the valid list twice and installs it in AppData only when both copies are
        /// identical and non-empty, then clears the failed-contact markers. Failures are only
        /// logged, and the old list stays.
        /// </summary>
        private static void downloadValidLList()
        {
            string text = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\AQWIN20\\fl.005";
            if (!Directory.Exists(Util.folderFromFileName(text)))
            {
                Directory.CreateDirectory(Util.folderFromFileName(text));
            }
            WebClient webClient = new WebClient();
            webClient.Credentials = new NetworkCredential("DOWNLOAD_USER_PLACEHOLDER", "DOWNLOAD_PASSWORD_PLACEHOLDER");
            try
            {
                string text2 = Application.StartupPath + "\\util\\win20_1.txt";
                string text3 = Application.StartupPath + "\\util\\win20_2.txt";
                Random random = new Random();
                Uri address = new Uri("https://www.vendor.example/other/win20_1.me?p=" + random.Next(99999999).ToString());
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                webClient.DownloadFile(address, text2);
                address = new Uri("https://www.vendor.example/other/win20_2.me?p=" + random.Next(99999999).ToString());
                webClient.DownloadFile(address, text3);
                if (Util.FileEquals(text2, text3) && new FileInfo(text2).Length > 0L)
                {
                    File.Copy(text2, text, true);
                    File.Delete(text2);
                    File.Delete(text3);
                    Program.clearAllFailedInternetAttempts();
                    Log.log("WIN20 d succeeded.");
                }
                else
                {
                    Log.log("Consistency check on v info failed.  Will try again next time.");
                }
            }
            catch (Exception ex)
            {
                Log.log("Exception in WIN20: " + ex.Message);
            }
        }

        /// <summary>
        /// Tracks the demo period. The marker file's last write time is the start date, and the
        /// file is created now on first run. Returns false, after a message, once 30 days have
        /// passed.
        /// </summary>
        private static bool beginD()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\msdlin\\msdlim.005";
            // util 2nddemo.bin switches to a second marker, which starts a separate period.
            if (File.Exists(Application.StartupPath + "\\util\\2nddemo.bin"))
            {
                path = path.Replace("005", "050");
            }
            long ticks;
            try
            {
                if (File.Exists(path))
                {
                    ticks = File.GetLastWriteTime(path).Ticks;
                }
                else
                {
                    Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\msdlin");
                    StreamWriter streamWriter = new StreamWriter(path);
                    streamWriter.WriteLine("TRUE");
                    streamWriter.Close();
                    ticks = DateTime.Now.Ticks;
                }
            }
            catch (Exception)
            {
                ticks = DateTime.Now.Ticks;
            }
            int days = (DateTime.Now - new DateTime(ticks)).Days;
            if (days >= 30)
            {
                MessageBox.Show("Thank you for trying us out!  The demo period has expired.  To find out more or to order your copy, please contact us at:\n\nBelrilin Technologies\nPost Office Box 0000\nAnytown, ST 00000\nPhone:  (555) 010-0100\nE-mail: support@vendor.example\nwww.vendor.example");
                return false;
            }
            // For example, a period started 10 days ago gives strDText "20".
            Program.strDText = (30 - days).ToString() ?? "";
            Program.vwCurrentView.setViewTitle(Program.currentDataFile == null);
            return true;
        }

        /// <summary>
        /// Reads a key from the open data file's .ini. Returns Default when no file is open, the
        /// .ini is missing or an error occurs, and logs values that differ from Default.
        /// </summary>
        public static string getFromINI(string Section, string Key, string Default)
        {
            try
            {
                if (Program.currentDataFile == null)
                {
                    return Default;
                }
                if (!File.Exists(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\Belrilin.ini"))
                {
                    // An older-named .ini is renamed into place for later calls, but this call
                    // still returns Default.
                    if (File.Exists(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\Belrilin9.ini"))
                    {
                        File.Move(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\Belrilin9.ini", Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\Belrilin.ini");
                    }
                    else
                    {
                        Log.log("INI file not found.");
                    }
                    return Default;
                }
                StringBuilder stringBuilder = new StringBuilder(255);
                // At most 255 characters are read, and a missing key yields Default.
                Program.GetPrivateProfileString(Section, Key, Default, stringBuilder, 255, Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\Belrilin.ini");
                // The case-insensitive compare keeps case-only differences out of the log.
                if (stringBuilder.ToString().ToLower() != Default.ToLower())
                {
                    Log.log(string.Concat(new string[]
                    {
                        "Non-default ",
                        Section,
                        " ",
                        Key,
                        " entry in .ini file (",
                        (stringBuilder.ToString() == "") ? "[none entered]" : stringBuilder.ToString(),
                        ", default is ",
                        Default,
                        ")"
                    }));
                }
                return stringBuilder.ToString();
            }
            catch
            {
            }
            return Default;
        }

        /// <summary>
        /// Passes Default's text as the fallback, so a missing key parses back to Default;
        /// unparsable text is logged and Default returned.
        /// </summary>
        public static int getIntFromINI(string Section, string Key, int Default)
        {
            try
            {
                return int.Parse(Program.getFromINI(Section, Key, Default.ToString()));
            }
            catch
            {
                Log.log("Invalid " + Section + " " + Key + " entry in .ini file, using default");
            }
            return Default;
        }

        /// <summary>
        /// Same as getIntFromINI, parsed with the current culture (en-US after Main).
        /// </summary>
        public static float getFloatFromINI(string Section, string Key, float Default)
        {
            try
            {
                return float.Parse(Program.getFromINI(Section, Key, Default.ToString()));
            }
            catch
            {
                Log.log("Invalid " + Section + " " + Key + " entry in .ini file, using default");
            }
            return Default;
        }

        /// <summary>
        /// Same pattern for doubles.
        /// </summary>
        public static double getDoubleFromINI(string Section, string Key, double Default)
        {
            try
            {
                return double.Parse(Program.getFromINI(Section, Key, Default.ToString()));
            }
            catch
            {
                Log.log("Invalid " + Section + " " + Key + " entry in .ini file, using default");
            }
            return Default;
        }

        /// <summary>
        /// Writes to the .ini in util, not the per-file .ini that getFromINI reads. Returns false
        /// only if the call throws.
        /// </summary>
        public static bool writeToINI(string Section, string Key, string Value)
        {
            try
            {
                Program.WritePrivateProfileString(Section, Key, Value, Application.StartupPath + "\\util\\Belrilin.ini");
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks a registration key with the online service and logs the run to util keyLog.txt.
        /// On success it writes util msdl2.dat with the machine name plus "1"; any error reports no
        /// connection and returns false.
        /// </summary>
        private static bool validKey(string key)
        {
            string text = "MASTER_KEY_PLACEHOLDER";
            string text2 = Application.StartupPath + "\\util\\keyLog.txt";
            if (File.Exists(text2))
            {
                File.Copy(text2, Application.StartupPath + "\\util\\archive\\keyLog.txt", true);
            }
            StreamWriter streamWriter = new StreamWriter(text2);
            WebClient webClient = null;
            try
            {
                streamWriter.WriteLine("Log of WQStat Key Manager run " + DateTime.Now.ToLongDateString() + ", " + DateTime.Now.ToLongTimeString());
                streamWriter.WriteLine("Key = " + key);
                webClient = new WebClient();
                string text3 = "initially no!";
                if (key != text)
                {
                    Uri address = new Uri("http://www.vendor.example/cgi-bin/hello.pl?" + key + "2");
                    text3 = webClient.DownloadString(address);
                    streamWriter.WriteLine("Downloaded " + text3);
                }
                if (!(text3 == "yes") && !(key == text))
                {
                    streamWriter.WriteLine("Key not found in online database; registration fails.");
                    Util.request("Key has already been used or is not found in online database; registration fails.", MessageBoxIcon.Hand, new string[]
                    {
                        "demo"
                    });
                    streamWriter.Close();
                    return false;
                }
                streamWriter.WriteLine("Success: registering version.");
                // Only a reply of exactly "yes" reaches this point.
                Util.request("Registration succeeded.  Thank you.");
                StreamWriter streamWriter2 = new StreamWriter(Application.StartupPath + "\\util\\msdl2.dat");
                streamWriter2.Write(Environment.MachineName + "1");
                streamWriter2.Close();
                streamWriter.Close();
                return true;
            }
            catch (Exception ex)
            {
                Util.request("Unable to connect to license server.", MessageBoxIcon.Exclamation, new string[]
                {
                    "OK"
                });
                streamWriter.WriteLine(ex.Message);
                streamWriter.Close();
            }
            return false;
        }

        /// <summary>
        /// Decides whether a restricted feature may run. Outside the variant it always may. In the
        /// variant a demo or stamped copy may, while a purchased copy must agree to switch to demo
        /// for the session.
        /// </summary>
        internal static bool switchToD()
        {
            bool result;
            if (!Program.bWQStat)
            {
                result = true;
            }
            else if (Program.bDVersion)
            {
                Util.request("A purchased copy of WQStat Plus would prompt you at this time to switch to Demo mode for the remainder of the session, in order to access this functionality.\n\nYou are already in Demo mode, but we wanted you to be aware that this feature is restricted (it is a feature of the more comprehensive Belrilin program, from which WQStat is derived).", MessageBoxIcon.Asterisk, new string[]
                {
                    "Continue"
                });
                Program.setAsD();
                result = true;
            }
            else if (Program.strDraft != null && Program.strDraft != "")
            {
                result = true;
            }
            else if (Util.request("This functionality is restricted in WQStat Plus (it is a feature of the more comprehensive Belrilin program, from which WQStat is derived).  To use it you must switch to Demo mode for the rest of this session.  Switch to Demo mode now?", MessageBoxIcon.Hand, new string[]
            {
                "Yes",
                "No"
            }) == "Yes")
            {
                Program.setAsD();
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads both files fully into memory and compares them byte for byte.
        /// </summary>
        public static bool filesIdentical(string path1, string path2)
        {
            return File.ReadAllBytes(path1).SequenceEqual(File.ReadAllBytes(path2));
        }

        /// <summary>
        /// Packs the per-file working folder into a zip at the original file's location, after
        /// rotating backups. bInUse chooses which of the two names from
        /// Util.SetDotBelrilinFileIsInUse is written. Returns true only when the written copy
        /// matches the temporary zip byte for byte.
        /// </summary>
        public static bool createDotBelrilinFile(bool bInUse)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // With no open file there is nothing to save.
            if (Program.strOriginalFileName == null || Program.strOriginalFileName == "")
            {
                return false;
            }
            string text = Program.vwCurrentView.Text;
            Program.vwCurrentView.Text = "Saving...";
            Program.vwCurrentView.lblSaving.Visible = true;
            Program.vwCurrentView.lblSaving.Show();
            Program.vwCurrentView.lblSaving.BringToFront();
            Program.vwCurrentView.Refresh();
            Program.vwCurrentView.Update();
            try
            {
                // Both names are deleted first so only the new copy remains.
                if (File.Exists(Util.SetDotBelrilinFileIsInUse(Program.strOriginalFileName, true)))
                {
                    File.Delete(Util.SetDotBelrilinFileIsInUse(Program.strOriginalFileName, true));
                }
            }
            catch (Exception ex)
            {
                Log.log("Unable to delete " + Util.SetDotBelrilinFileIsInUse(Program.strOriginalFileName, true) + ": " + ex.Message);
            }
            try
            {
                if (File.Exists(Util.SetDotBelrilinFileIsInUse(Program.strOriginalFileName, false)))
                {
                    File.Delete(Util.SetDotBelrilinFileIsInUse(Program.strOriginalFileName, false));
                }
            }
            catch (Exception ex2)
            {
                Log.log("Unable to delete " + Util.SetDotBelrilinFileIsInUse(Program.strOriginalFileName, false) + ": " + ex2.Message);
            }
            Log.log("Creating file " + Path.GetFileNameWithoutExtension(Program.strOriginalFileName) + ".Belrilin from " + Application.StartupPath + "\\util\\" + Program.currentDataFile);
            string filename = Application.StartupPath + "\\tmp\\" + Util.fnRootNoPath(Program.strOriginalFileName) + ".Belrilin";
            if (!Directory.Exists(Application.StartupPath + "\\backup"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\backup");
            }
            // The working folder is copied to tmp, and the zip is built from that copy.
            Util.deleteAllFilesInFolder(Application.StartupPath + "\\tmp\\" + Program.currentDataFile);
            Util.copyFolder(Application.StartupPath + "\\util\\" + Program.currentDataFile, Application.StartupPath + "\\tmp\\" + Program.currentDataFile);
            try
            {
                File.Delete(filename);
            }
            catch (Exception ex3)
            {
                Log.log(string.Concat(new string[]
                {
                    "Unable to delete ",
                    filename,
                    ": ",
                    ex3.Message,
                    " - Sleep(1000) and trying again"
                }));
                // Retries once after a second when the old temporary zip is locked; a second
                // failure propagates to the caller.
                Thread.Sleep(1000);
                File.Delete(filename);
            }
            ZipFile.CreateFromDirectory(Application.StartupPath + "\\tmp\\" + Program.currentDataFile, filename);
            Log.log(filename + " successfully created");
            string text2 = filename.Replace(Application.StartupPath + "\\tmp\\", Application.StartupPath + "\\backup\\");
            string text3 = Util.folderFromFileName(text2) + "\\" + Util.fnRootNoPath(text2) + "2.Belrilin";
            string text4 = Util.folderFromFileName(text2) + "\\" + Util.fnRootNoPath(text2) + "3.Belrilin";
            string text5 = Util.folderFromFileName(text2) + "\\" + Util.fnRootNoPath(text2) + "4.Belrilin";
            // Backups shift 3 to 4, 2 to 3 and 1 to 2, then the new file becomes backup 1, so four
            // generations are kept. Copy errors are only logged.
            try
            {
                if (File.Exists(text4))
                {
                    File.Delete(text5);
                    File.Move(text4, text5);
                }
                if (File.Exists(text3))
                {
                    File.Delete(text4);
                    File.Move(text3, text4);
                }
                if (File.Exists(text2))
                {
                    File.Delete(text3);
                    File.Move(text2, text3);
                }
                File.Copy(filename, text2, true);
            }
            catch (Exception ex4)
            {
                Log.log(string.Concat(new string[]
                {
                    "Copy ",
                    filename,
                    " to ",
                    text2,
                    " failed: ",
                    ex4.Message
                }));
            }
            // Up to five copy-and-verify attempts, with i running from 0 to 4; the loop bound is
            // never reached.
            int num = 4;
            for (int i = 0; i < 99999; i++)
            {
                try
                {
                    File.Copy(filename, Util.SetDotBelrilinFileIsInUse(Program.strOriginalFileName, bInUse), true);
                    if (Program.filesIdentical(filename, Util.SetDotBelrilinFileIsInUse(Program.strOriginalFileName, bInUse)))
                    {
                        Log.log(filename + " is identical with " + Util.SetDotBelrilinFileIsInUse(Program.strOriginalFileName, bInUse) + ", createDotBelrilinFile terminates normally");
                        // Success also saves startup.txt, so the next start reopens this file.
                        Program.writeStartupDotTxt();
                        Cursor.Current = current;
                        Program.vwCurrentView.Text = text;
                        Program.vwCurrentView.lblSaving.Visible = false;
                        return true;
                    }
                    Log.log("createDotBelrilinFile fails on interation " + i.ToString() + ": filesIdentical returns FALSE");
                    if (i == num)
                    {
                        Cursor.Current = current;
                        Program.vwCurrentView.lblSaving.Visible = false;
                        Program.vwCurrentView.Text = text;
                        return false;
                    }
                }
                catch (Exception ex5)
                {
                    Log.log("createDotBelrilinFile fails on interation " + i.ToString() + ": " + ex5.Message);
                    if (i == num)
                    {
                        Util.error("Unable to save file: " + ex5.Message);
                        Cursor.Current = current;
                        Program.vwCurrentView.Text = text;
                        Program.vwCurrentView.lblSaving.Visible = false;
                        return false;
                    }
                }
            }
            Program.vwCurrentView.Text = text;
            Program.vwCurrentView.lblSaving.Visible = false;
            Cursor.Current = current;
            return false;
        }

        /// <summary>
        /// Saves the current options and .ini as last_opt copies so the next new file starts with
        /// them. It then saves the file under its name for bInUse false and clears the view.
        /// </summary>
        public static void closeThisFile()
        {
            try
            {
                File.Copy(Program.optionsInUse.strMainOptionsFN, Application.StartupPath + "\\util\\last_opt.snn", true);
                File.Copy(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\Belrilin.ini", Application.StartupPath + "\\util\\last_opt.ini", true);
            }
            catch (Exception)
            {
                Log.log("Unable to copy options settings to " + Application.StartupPath + "\\util\\last_opt.*");
            }
            Program.createDotBelrilinFile(false);
            Program.vwCurrentView.setNoDataFile();
        }

        /// <summary>
        /// Opens a data file. A packaged file is unpacked, or an .mdb copied, into
        /// util\&lt;name&gt;\working.mdb, then options, monitoring points and views are prepared
        /// and .mdb files are converted to the packaged format. Returns false when the file is
        /// refused or cannot be copied.
        /// </summary>
        public static bool openThisFile(string fn)
        {
            if (fn == "")
            {
                return false;
            }
            bool flag = fn.ToLower().EndsWith(".mdb");
            if (flag)
            {
                // Reserved system files and the tmp folder are refused.
                if (fn.ToLower() == Application.StartupPath.ToLower() + "\\empty.mdb")
                {
                    Util.error("This is a reserved system file.");
                    return false;
                }
                if (fn.ToLower().EndsWith("\\sumtab2.mdb"))
                {
                    Util.error("This is a reserved system file name.");
                    return false;
                }
                if (fn.ToLower().EndsWith(".mdb.mdb"))
                {
                    Util.error("Unable to open a file with name ending in .mdb.mdb.  Please rename the file and try again.");
                    return false;
                }
                if (fn.ToLower().StartsWith(Application.StartupPath + "\\tmp\\"))
                {
                    Util.error("This is a reserved system folder.");
                    return false;
                }
            }
            Program.strOriginalFileName = fn;
            Program.strCurrentMDBFilePath = fn;
            Cursor.Current = Cursors.WaitCursor;
            Log.log("Opening data file " + fn, Log.LogPriority.d_alsoBatchLog);
            // The per-file working folder is emptied or created, and tmp is cleared.
            if (Directory.Exists(Application.StartupPath + "\\util\\" + Util.fnRootNoPath(fn)))
            {
                Util.deleteAllFilesInFolder(Application.StartupPath + "\\util\\" + Util.fnRootNoPath(fn));
            }
            else
            {
                Directory.CreateDirectory(Application.StartupPath + "\\util\\" + Util.fnRootNoPath(fn));
            }
            Util.deleteAllFilesInFolder(Application.StartupPath + "\\tmp");
            StreamReader streamReader;
            if (flag)
            {
                if (fn.ToLower().Contains("(in use by Belrilin on "))
                {
                    string text = fn.Remove(fn.IndexOf("(in use by Belrilin on ")) + ".mdb";
                    if (text.ToLower().EndsWith(".mdb.mdb"))
                    {
                        text = text.Remove(text.ToLower().IndexOf(".mdb.mdb")) + ".mdb";
                    }
                    try
                    {
                        File.Move(fn, text);
                    }
                    catch (Exception ex)
                    {
                        Util.errorWithEmailOption("Unable to rename file " + fn + ". Error received from Windows: " + ex.Message);
                    }
                    fn = text;
                }
                // A companion folder named after the .mdb is copied into the working folder.
                if (Directory.Exists(fn + " Belrilin Files"))
                {
                    Util.copyFolder(fn + " Belrilin Files", Application.StartupPath + "\\util\\" + Program.currentDataFile);
                }
            }
            if (fn.ToLower().EndsWith(".belrilin"))
            {
                // When the given name does not exist, the true name from
                // Util.SetDotBelrilinFileIsInUse is tried, then the false one.
                if (!File.Exists(fn))
                {
                    if (File.Exists(Util.SetDotBelrilinFileIsInUse(fn, true)))
                    {
                        fn = Util.SetDotBelrilinFileIsInUse(fn, true);
                    }
                    else
                    {
                        fn = Util.SetDotBelrilinFileIsInUse(fn, false);
                    }
                }
                Log.log("Copying to tmp and extracting to " + Application.StartupPath + "\\util\\" + Program.currentDataFile, Log.LogPriority.c_blankLineBeforeAndAfter);
                int num = 4;
                // Copies the file to tmp and extracts it only once the copy matches the source
                // byte for byte. After five failed attempts the open fails.
                for (int i = 0; i < 99999; i++)
                {
                    try
                    {
                        File.Copy(fn, Application.StartupPath + "\\tmp\\" + Util.fnRootNoPath(Util.SetDotBelrilinFileIsInUse(fn, false)) + ".belrilin", true);
                        if (Program.filesIdentical(fn, Application.StartupPath + "\\tmp\\" + Util.fnRootNoPath(Util.SetDotBelrilinFileIsInUse(fn, false)) + ".belrilin"))
                        {
                            ZipFile.ExtractToDirectory(Application.StartupPath + "\\tmp\\" + Util.fnRootNoPath(Util.SetDotBelrilinFileIsInUse(fn, false)) + ".belrilin", Application.StartupPath + "\\util\\" + Program.currentDataFile);
                            break;
                        }
                    }
                    catch (Exception ex2)
                    {
                        Log.log("openThisFile fails on interation " + i.ToString() + ": " + ex2.Message);
                        if (i == num)
                        {
                            return false;
                        }
                    }
                }
                try
                {
                    // The original is renamed to its in-use name while open; a failure is only
                    // logged.
                    File.Move(Program.strOriginalFileName, Util.SetDotBelrilinFileIsInUse(Program.strOriginalFileName, true));
                }
                catch (Exception ex3)
                {
                    Log.log("exception trying to lock " + Program.strOriginalFileName + ": " + ex3.Message);
                }
                fn = Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\working.mdb";
            }
            else if (File.Exists(Program.strOriginalFileName))
            {
                File.Copy(Program.strOriginalFileName, Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\working.mdb", true);
            }
            // "C:\d\site.mdb" becomes "C:\d\site" plus the packaged extension, which is where
            // saving will write.
            if (flag)
            {
                Program.strOriginalFileName = Program.strOriginalFileName.Replace(".mdb", "") + ".Belrilin";
            }
            Program.currentViewName = "Default View";
            // A file without its own options and .ini inherits the last closed file's.
            if (File.Exists(Application.StartupPath + "\\util\\last_opt.snn") && !File.Exists(Program.optionsInUse.strMainOptionsFN))
            {
                File.Copy(Application.StartupPath + "\\util\\last_opt.snn", Program.optionsInUse.strMainOptionsFN, true);
            }
            if (File.Exists(Application.StartupPath + "\\util\\last_opt.ini") && !File.Exists(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\Belrilin.ini"))
            {
                File.Copy(Application.StartupPath + "\\util\\last_opt.ini", Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\Belrilin.ini", true);
            }
            if (Program.strDraft == " ")
            {
                Program.strDraft = "";
            }
            // Goes through the property, so the path must end in .mdb.
            Program.currentMDBFilePath = Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\working.mdb";
            if (Program.currentMDBFilePath == null)
            {
                return false;
            }
            // Probes the database and sets client and facility.
            Program.connectToDatabase();
            try
            {
                ArrayList arrayList = new ArrayList();
                using (OleDbConnection oleDbConnection = new OleDbConnection(Program.dbConnectString))
                {
                    oleDbConnection.Open();
                    OleDbCommand oleDbCommand = oleDbConnection.CreateCommand();
                    oleDbCommand.CommandText = "SELECT name FROM monitoringpoint";
                    using (OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader())
                    {
                        while (oleDbDataReader.Read())
                        {
                            arrayList.Add(oleDbDataReader.GetString(0));
                        }
                    }
                }
                foreach (object obj in arrayList)
                {
                    string text2 = (string)obj;
                    // Parentheses in monitoring point names become square brackets in the
                    // database, so "MW(1)" becomes "MW[1]". Stored date ranges are keyed by the
                    // old names, so they are deleted with a notice.
                    if (text2.Contains("(") || text2.Contains(")"))
                    {
                        Log.log("Replacing " + text2 + " in data file with " + text2.Replace("(", "[").Replace(")", "]"));
                        using (OleDbConnection oleDbConnection2 = new OleDbConnection(Program.dbConnectString))
                        {
                            oleDbConnection2.Open();
                            OleDbCommand oleDbCommand2 = oleDbConnection2.CreateCommand();
                            oleDbCommand2.CommandText = "UPDATE monitoringPoint SET name = ? WHERE name = ?";
                            oleDbCommand2.Parameters.AddWithValue("?", text2.Replace("(", "[").Replace(")", "]"));
                            oleDbCommand2.Parameters.AddWithValue("?", text2);
                            oleDbCommand2.ExecuteNonQuery();
                        }
                        if (File.Exists(DateRanges.strDateRangesFileName))
                        {
                            Log.log("Replacing parentheses in " + Program.strMP.ToLower() + " names with square brackets.  Date ranges created using a prior version will not be accessible with this version.  They can still be used with the version that created them.", Log.LogPriority.f_alsoBatchLogOrDialog);
                            File.Delete(DateRanges.strDateRangesFileName);
                            File.Delete(DateRanges.strBGChecksFileName);
                        }
                    }
                }
            }
            catch (Exception ex4)
            {
                // On error the rest of the setup is skipped, yet true is returned.
                Util.request("Unable to replace parentheses in MP name with square brackets: " + ex4.Message);
                return true;
            }
            try
            {
                using (OleDbConnection oleDbConnection3 = new OleDbConnection(Program.dbConnectString))
                {
                    oleDbConnection3.Open();
                    OleDbCommand oleDbCommand3 = oleDbConnection3.CreateCommand();
                    // System flags above 9 are reduced by 10 to match the 0, 1 and 2 codes
                    // readDataFile expects; 11 becomes 1.
                    oleDbCommand3.CommandText = "UPDATE data SET systemFlags = (systemFlags - 10) WHERE systemFlags > 9";
                    oleDbCommand3.ExecuteNonQuery();
                }
            }
            catch (Exception ex5)
            {
                Log.log("Unable to execute UPDATE data SET systemFlags = (systemFlags - 10) WHERE systemFlags > 9: " + ex5.Message);
            }
            try
            {
                using (OleDbConnection oleDbConnection4 = new OleDbConnection(Program.dbConnectString))
                {
                    oleDbConnection4.Open();
                    OleDbCommand oleDbCommand4 = oleDbConnection4.CreateCommand();
                    oleDbCommand4.CommandText = "SELECT monitoringPointID FROM monitoringpoint";
                    using (OleDbDataReader oleDbDataReader2 = oleDbCommand4.ExecuteReader())
                    {
                        int num2 = 0;
                        while (oleDbDataReader2.Read())
                        {
                            // IDs must read 0, 1, 2 and so on in order, because readDataFile uses
                            // them as MPIndex into the monitoring point array. The first gap is
                            // reported once.
                            if (oleDbDataReader2.GetInt32(0) != num2++)
                            {
                                Util.errorWithEmailOption("Data file structure: monitoringPointID must be zero-based and continuous. Watch for unexpected behavior from this file.");
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex6)
            {
                Log.log("Unable to execute SELECT monitoringPointID FROM monitoringpoint: " + ex6.Message);
            }
            // Per-file copies of the summary database and aliases come from the util templates
            // when missing.
            if (!File.Exists(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\sumtab2.mdb"))
            {
                File.Copy(Application.StartupPath + "\\util\\sumtab2.mdb", Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\sumtab2.mdb");
            }
            // An .mdb of the same name in tmp replaces working.mdb.
            if (File.Exists(Application.StartupPath + "\\tmp\\" + Util.fnRootNoPath(Program.strOriginalFileName) + ".mdb"))
            {
                File.Copy(Application.StartupPath + "\\tmp\\" + Util.fnRootNoPath(Program.strOriginalFileName) + ".mdb", Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\working.mdb", true);
            }
            if (!File.Exists(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\aliases.txt") && File.Exists(Application.StartupPath + "\\util\\aliases.txt"))
            {
                File.Copy(Application.StartupPath + "\\util\\aliases.txt", Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\aliases.txt");
            }
            // The .ini comes from an older-named file or from the util default.
            if (!File.Exists(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\Belrilin.ini"))
            {
                if (File.Exists(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\Belrilin9.ini"))
                {
                    File.Move(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\Belrilin9.ini", Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\Belrilin.ini");
                }
                else if (File.Exists(Application.StartupPath + "\\util\\default.ini"))
                {
                    File.Copy(Application.StartupPath + "\\util\\default.ini", Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\Belrilin.ini");
                }
            }
            // The options file falls back to the standards file.
            if (!File.Exists(Program.optionsInUse.strMainOptionsFN))
            {
                File.Copy(Application.StartupPath + "\\util\\" + Program.strStandards + ".std", Program.optionsInUse.strMainOptionsFN);
            }
            // Settings are reloaded in this order: .ini, options, monitoring points, then the
            // summary table.
            ini.readIniFile();
            Program.optionsInUse.readSavedSettings(Program.optionsInUse.strMainOptionsFN, false);
            MonitoringPoint.setupMPArray(false);
            Program.currentSummaryTable = new SummaryTable(SummaryTable.reportType.None, false, true);
            streamReader = null;
            try
            {
                streamReader = new StreamReader(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\whatview.txt");
                Program.currentViewName = streamReader.ReadLine();
            }
            catch (Exception)
            {
                Program.currentViewName = "Default View";
            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                }
            }
            // The view is rebuilt unless the stored view is the temporary one.
            if (Program.vwCurrentView != null && Program.currentViewName != View.tmpViewName && Program.optionsInUse != null)
            {
                Program.vwCurrentView.initializeView();
                Program.vwCurrentView.checkViewIsCurrent();
            }
            Program.uploadTrackingInfo();
            Program.oCurrentOutputWindow = null;
            // A converted .mdb is saved at once in the new format under its in-use name, and the
            // user is told where it is.
            if (flag && Program.strOriginalFileName != null && Program.strOriginalFileName != "")
            {
                Program.createDotBelrilinFile(true);
                if (Util.request("Belrilin Version 10 uses a new data file type. Your file has been converted.\n\nOld file:\n     " + Util.fnRootNoPath(Program.strOriginalFileName) + ".mdb\n\nNew file:\n     " + Util.fnRootNoPath(Program.strOriginalFileName) + ".Belrilin\n\n.Belrilin files are self-contained, portable and network-ready.", "New data file format", MessageBoxIcon.Asterisk, new string[]
                {
                    "Okay",
                    "Show in Folder"
                }) == "Show in Folder")
                {
                    Program.vwCurrentView.mnuFile_ShowDataFileInFolder_Click(null, null);
                }
            }
            return true;
        }

        /// <summary>
        /// Makes o the current output window and restores it to normal size. An Output window gets
        /// a copy of the current ampMPs array, because intrawell and Mann-Whitney preparation
        /// replace that array later.
        /// </summary>
        public static void setCurrentOutputWindow(object o)
        {
            if (o is Output)
            {
                ((Output)o).WindowState = FormWindowState.Normal;
            }
            Program.oCurrentOutputWindow = o;
            if (o is Output)
            {
                ((Output)o).ampMPsCurrent = (MonitoringPoint[])MonitoringPoint.ampMPs.Clone();
            }
        }

        /// <summary>
        /// PrintPage handler for text reports. It draws the header and fine print, then as many
        /// lines of the ArrayList in genericObject as fit, continuing across calls through iRowNo
        /// and iPageNo.
        /// </summary>
        public static void printGenericHandler(object obj, PrintPageEventArgs ev)
        {
            // Margins, body start and lines per page come from the TEXT_REPORT section of the
            // .ini.
            float num = ini.TEXT_REPORT__LINE_HEIGHT;
            float num2 = Program.getFloatFromINI("TEXT_REPORT", "LEFT_MARGIN", 0f);
            float num3 = Program.getFloatFromINI("TEXT_REPORT", "TOP_MARGIN", 0f);
            float num4 = Program.getFloatFromINI("TEXT_REPORT", "TOP_MARGIN_BODY", 70f);
            float num5 = Program.getFloatFromINI("TEXT_REPORT", "LEFT_MARGIN_BODY", 70f);
            int num6 = Program.getIntFromINI("TEXT_REPORT", "LINES", 70);
            Graphics graphics = ev.Graphics;
            graphics.FillRectangle(new SolidBrush(Color.White), graphics.VisibleClipBounds);
            graphics.DrawString(Program.finePrint, new Font(ini.fontFamText, 4f, FontStyle.Regular), Brushes.Black, new PointF(1f, 1f));
            // The stamp, such as "DEMO", is drawn large near the page centre, shifted left by 12
            // units per character.
            if (Program.strDraft != null && Program.strDraft != "")
            {
                graphics.DrawString(Program.strDraft, new Font(FontFamily.GenericSerif, 40f, FontStyle.Italic | FontStyle.Bold), Brushes.Gray, new Point((int)((double)graphics.VisibleClipBounds.Width * 0.5 - (double)Program.strDraft.Length * 12.0), (int)((double)graphics.VisibleClipBounds.Height * 0.5)));
            }
            if (Program.optionsInUse.cbxBorderAroundDataPage.Checked)
            {
                graphics.DrawRectangle(new Pen(Color.Black), new Rectangle(0, 0, (int)((double)graphics.VisibleClipBounds.Width * 0.999), (int)((double)graphics.VisibleClipBounds.Height * 0.999)));
            }
            // Screening reports use the proportional font; the others use monospace so text
            // columns line up.
            Font font = new Font(ini.fontFamText, Program.getFloatFromINI("TEXT_REPORT", "BODY_FONT_SIZE", 7f) * Program.optionsInUse.fFontScale2, FontStyle.Regular);
            Font font2 = new Font(FontFamily.GenericMonospace, Program.getFloatFromINI("TEXT_REPORT", "BODY_FONT_SIZE", 7f) * Program.optionsInUse.fFontScale2);
            Font font3;
            if (Program.header.Contains("Screening"))
            {
                font3 = font;
            }
            else
            {
                font3 = font2;
            }
            // The clip covers 850 by 1100 units, a letter page in the default
            // hundredths-of-an-inch units.
            graphics.Clip = new Region(new Rectangle(0, 0, 850, 1100));
            if (Program.optionsInUse.cbxWideMargins.Checked)
            {
                // A percentage outside 0 to 50 falls back to 5. That share of the width is added
                // to every margin, and the line count shrinks by twice the percentage; 5% of 850
                // adds 42.5, and 70 lines become 63.
                float num7 = Program.getFloatFromINI("TEXT_REPORT", "MARGIN_WIDTH_PERCENTAGE", 5f);
                if (num7 > 50f || num7 < 0f)
                {
                    num7 = 5f;
                }
                float num8 = num7 * graphics.VisibleClipBounds.Width / 100f;
                num2 += num8;
                num5 += num8;
                num3 += num8;
                num4 += num8;
                num6 -= (int)((float)num6 * num7 / 50f);
            }
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            graphics.DrawString(Program.header, new Font("Times New Roman", Program.getFloatFromINI("TEXT_REPORT", "TITLE_FONT_SIZE", 14f) * Program.optionsInUse.fFontScale2, FontStyle.Bold), Brushes.Black, new Rectangle(0, (int)num3, 850, 80), stringFormat);
            graphics.DrawString(((Program.currentConstituent == View.multConsts) ? "" : ("Constituent: " + Program.currentConstituent + (Program.bUsingAltValues ? ", Alt. Values " : ""))) + "    Analysis Run " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + ((Program.currentViewName != "Default View") ? ("    View: " + Program.currentViewName) : ""), font, Brushes.Black, new Rectangle(0, 30 + (int)num3, 850, 40), stringFormat);
            graphics.DrawString(Program.strFName + ((Program.strCName == "") ? "" : ("     Client: " + Program.strCName)) + "     Data: " + Program.currentDataFileTruncated, font, Brushes.Black, new Rectangle(0, 45 + (int)num3, 850, 40), stringFormat);
            // The counter rises on every page, and numbers are shown from page 2.
            if (++Program.iPageNo > 1)
            {
                graphics.DrawString("Page " + Program.iPageNo.ToString(), font, Brushes.Black, new PointF(700f, num3));
            }
            graphics.DrawString(Program.finePrint, new Font(ini.fontFamText, 4f, FontStyle.Regular), Brushes.Black, new PointF(1f, 1f));
            graphics.DrawLine(new Pen(Color.Black, 0.5f), 0f, num4 - 8f, 850f, num4 - 8f);
            int num10 = 1;
            // At most num6 minus 1 rows fit on a page, each one line height lower; 70 gives 69
            // rows.
            while (Program.iRowNo < ((ArrayList)Program.genericObject).Count && num10 < num6)
            {
                graphics.DrawString((string)((ArrayList)Program.genericObject)[Program.iRowNo++], font3, Brushes.Black, new PointF(num2, (float)num10++ * num + num4 + num));
            }
            // Rows left over request another page. Otherwise the counters reset for the next
            // report.
            if (Program.iRowNo < ((ArrayList)Program.genericObject).Count)
            {
                ev.HasMorePages = true;
                return;
            }
            Program.iPageNo = (Program.iRowNo = 0);
            ev.HasMorePages = false;
        }

        /// <summary>
        /// Saves the view and closes the main form. Closing it ends Application.Run and raises
        /// ApplicationExit, which saves the file and startup.txt.
        /// </summary>
        internal static void exit()
        {
            if (Program.vwCurrentView != null)
            {
                Program.vwCurrentView.saveView();
                Program.vwCurrentView.Close();
            }
        }
    }
}
