/*
 * A Windows Forms dialog that writes and reads back two customization files, sites.lst and
 * msdlin.lst, in the application folder, and checks a list of facility names against a
 * tab-separated customer table. The site list text box is the shared state. btnCreate_Click
 * encodes it into sites.lst, and btnReadExistingSitesLst_Click decodes such a file back into it.
 * The draft and fine-print boxes round-trip through msdlin.lst in the same way. btnProcess_Click
 * calls lookup twice per listed site, once for exact and once for loose matches, and replaces the
 * box's contents with a report.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace Belrilin {
    public partial class cstmiz : Form {
        public cstmiz() {
            InitializeComponent();
        }

        /// <summary>
        /// Decodes a chosen sites.lst byte by byte, reversing what btnCreate_Click wrote, and shows
        /// the result in the site list box.
        /// </summary>
        private void btnReadExistingSitesLst_Click(object sender, EventArgs e) {
            OpenFileDialog oFD = new OpenFileDialog();
            oFD.CheckFileExists = true;
            oFD.Title = "Existing:";
            oFD.Filter = "*.lst Files (*.lst)|*.lst";
            oFD.DefaultExt = ".lst";
            oFD.AddExtension = false;
            if (oFD.ShowDialog() != DialogResult.OK)
                return;
            int idx;
            byte[] bytBuff;
            ArrayList lstBytes;
            byte ch;
            bytBuff = new byte[2000];
            lstBytes = new ArrayList();
            FileStream inFileStream = null;
            BinaryReader inFileBinaryReader = null;
            // The file is opened outside the try, so a failure to open is not caught by the
            // handler below.
            inFileStream = new FileStream(oFD.FileName, FileMode.Open);
            inFileBinaryReader = new BinaryReader(inFileStream);
            try {
                idx = 0;
                // The loop ends only at byte 170 or when ReadByte throws at end of file. If the
                // file has no 170 byte, the catch reports an error and the box is left unchanged.
                do {
                    ch = inFileBinaryReader.ReadByte();
                    // Byte 170 is the second UTF-8 byte of the "ª" that btnCreate_Click writes
                    // after the encoded text, so the fixed trailer after it is never read.
                    if (ch == 170)
                        break;
                    if (ch == 171)
                        ch = 97;
                    if (ch == 200)
                        ch = 83;
                    if (ch == 174)
                        idx--;
                    if (ch == 171)
                        ch = 97;
                    // The check of 105 must come before the mapping of 190 to 105. Otherwise a
                    // decoded "i" would be turned into a space a second time.
                    if (ch == 105)
                        ch = 32;
                    if (ch == 190)
                        ch = 105;
                    if (ch < 160)
                        lstBytes.Add(ch);
                    idx++;
                } while (true);
                // The writer stored characters last to first, so reversing restores the order. In
                // the example, "ba " becomes " ab".
                lstBytes.Reverse();
                bytBuff = (byte[])lstBytes.ToArray(typeof(byte));
                // Each "\n" becomes "\r\n" again, because the "\r" was dropped as "®".
                tbxSiteList.Text = System.Text.Encoding.UTF8.GetString(bytBuff).Replace("'", "`").Replace( "\n", "\r\n" );
            } catch (Exception ex) {
                Util.request("Unable to read file.  " + ex.Message);
                return;
            } finally // code necessary to properly dispose-of/close an input file stream
              {
                inFileStream.Close();
                inFileBinaryReader.Close();
            }
        }

        /// <summary>
        /// Writes sites.lst from the site list and msdlin.lst from the draft and fine-print boxes,
        /// overwriting any existing files in the startup folder.
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e) {
            // Only on the machine named here, each line's part before '/', passed through
            // Util.cleanUpFName, must appear in Program.strValidLs. Otherwise the user can cancel
            // the whole write or continue.
            if ( Environment.MachineName == "devbox.example" ) {
                if ( Program.strValidLs == null ) {
                    Util.request( "strValidLs == null" );
                }
                else if ( Program.strValidLs.Length < 10 ) {
                    Util.request( "strValidLs == " + Program.strValidLs );
                }
                else {
                    for ( int idx = 0; idx < tbxSiteList.Lines.Length; idx++ ) {
                        string strSimpleLine = Util.cleanUpFName( tbxSiteList.Lines[ idx ].Split( new char[] { '/' } )[ 0 ] );
                        if ( !Program.strValidLs.Contains( strSimpleLine ) ) {
                            if ( Util.request( "Not in strValidLs: '" + strSimpleLine + "' (short for " + tbxSiteList.Lines[ idx ] + ")", MessageBoxIcon.Asterisk, "Cancel", "Continue" ) != "Continue" ) {
                                return;
                            }
                        }
                    }
                }
            }
            // Every non-blank line gets a leading space, and the box is updated so the user sees
            // the text that is actually encoded. Blank lines stay empty.
            string[] ary = tbxSiteList.Lines;
            int idx2;
            for ( idx2 = 0; idx2 < ary.Length; idx2++ ) {
                if ( ary[ idx2 ] != "" && !ary[ idx2 ].StartsWith( " " ) ) {
                    ary[ idx2 ] = " " + ary[ idx2 ];
                }
            }
            tbxSiteList.Lines = ary;

            //ui text CANNOT contain "'"
            string txt = tbxSiteList.Text.Replace("\r", "®").Replace("a", "«").Replace( "i", "¾" ).Replace(" ", "i");
            string res = "";
            char[] chars = txt.ToCharArray();
            for (int idx3 = chars.Length - 1; idx3 >= 0; idx3--) {
                res += ((char)((idx3 % 10) + 160)).ToString();
                res += chars[idx3].ToString();
            }
            // "ª" ends the part the reader decodes. Everything from here on is a fixed tail that
            // btnReadExistingSitesLst_Click stops before.
            res += "ª";
            res += "10";
            res += "¥";
            res += "®¥g¤n£¾¢r¡\u00A0©n¨¾§g¦n¥E¤i£s¢r¡";

            StreamWriter outFile;
            outFile = new StreamWriter(Application.StartupPath + "\\" + "sites.lst", false, System.Text.Encoding.UTF8);
            outFile.Write(res);
            outFile.Close();
            byte[] bytBuff;
            byte intIdx;
            bytBuff = new byte[1000];
            intIdx = 0;
            // msdlin.lst layout is: byte 254, the draft text, byte 254, the fine print, then ten
            // 254 bytes. Each character is shifted down by 3 and cut to one byte, so "R" (82) is
            // stored as 79.
            bytBuff[intIdx++] = 254;
            foreach (char chr in tbxDraft.Text.ToCharArray()) {
                bytBuff[intIdx++] = (byte)(chr - 3);
            }
            bytBuff[intIdx++] = 254;
            foreach (char chr in tbxFinePrint.Text.ToCharArray()) {
                bytBuff[intIdx++] = (byte)(chr - 3);
            }
            for (int i = 0; i < 10; i++) {
                bytBuff[intIdx++] = 254;
            }
            // BinaryWriter writes the entire 1000-byte buffer, so zero bytes follow the final
            // markers. The reader stops at a 254 before reaching them.
            StreamWriter sw = new StreamWriter(Application.StartupPath + "\\" + "msdlin.lst", false, System.Text.Encoding.UTF8);
            BinaryWriter writer = new BinaryWriter(sw.BaseStream, Encoding.UTF8);
            writer.Write(bytBuff);
            writer.Close();
            Util.request("Created " + Application.StartupPath + "\\" + "sites.lst && msdlin.lst.");
        }
        /// <summary>
        /// Reads a chosen msdlin.lst as three runs of bytes, each ending at byte 254, and adds 3
        /// back to each byte.
        /// </summary>
        private void btnReadExistingMSD_Click(object sender, EventArgs e) {
            OpenFileDialog oFD = new OpenFileDialog();
            oFD.CheckFileExists = true;
            oFD.Title = "Existing:";
            oFD.Filter = "*.lst Files (*.lst)|*.lst";
            oFD.DefaultExt = ".lst";
            oFD.AddExtension = false;
            if (oFD.ShowDialog() != DialogResult.OK)
                return;
            int idx;
            byte[] bytBuff;
            byte ch;
            bytBuff = new byte[200];
            FileStream inFileStream = null;
            BinaryReader inFileBinaryReader = null;
            // If opening fails, the user is told, but execution continues. The first ReadByte then
            // throws, and the second catch shows that error.
            try {
                inFileStream = new FileStream(oFD.FileName, FileMode.Open);
                inFileBinaryReader = new BinaryReader(inFileStream);
            } catch ( Exception ) {
                Util.request( "unable to open file" );
            }
            try {
                idx = 0;
                do {
                    ch = inFileBinaryReader.ReadByte();
                    if (ch == 254)
                        break;
                    // Each field is collected in a 200-byte buffer. The labels ask for at most 14
                    // and 150 characters.
                    bytBuff[idx] = (byte)(ch + 3);
                    idx++;
                } while (true);
                // The first run is whatever precedes the first 254. For a file from
                // btnCreate_Click that run is empty, so it is read but not shown.
                var strTB1 = System.Text.Encoding.UTF8.GetString(bytBuff,0,idx);
                bytBuff = new byte[200];
                idx = 0;
                do {
                    ch = inFileBinaryReader.ReadByte();
                    if (ch == 254)
                        break;
                    bytBuff[idx] = (byte)(ch + 3);
                    idx++;
                } while (true);
                var strTB2 = System.Text.Encoding.UTF8.GetString(bytBuff,0,idx);
                bytBuff = new byte[200];
                idx = 0;
                do {
                    ch = inFileBinaryReader.ReadByte();
                    if (ch == 254)
                        break;
                    bytBuff[idx] = (byte)(ch + 3);
                    idx++;
                } while (true);
                var strTB3 = System.Text.Encoding.UTF8.GetString(bytBuff,0,idx);
                // The second run holds the draft words and the third holds the fine print,
                // matching the write order.
                tbxDraft.Text = strTB2;
                tbxFinePrint.Text = strTB3;
            } catch (Exception ex) {
                Util.request(ex.Message);
                return;
            } finally // code necessary to properly dispose-of/close an input file stream
              {
                if (inFileStream != null) { inFileStream.Close(); }
                if (inFileBinaryReader != null) { inFileBinaryReader.Close(); }
            }
        }

        /// <summary>
        /// Replaces the site list with a report built by looking up each listed site in a chosen
        /// tab-separated dump of the customer table.
        /// </summary>
        private void btnProcess_Click( object sender, EventArgs e ) {
            OpenFileDialog oFD = new OpenFileDialog();
            oFD.CheckFileExists = true;
            oFD.Title = "Belrilin_Customers table pasted into a text file:";
            oFD.Filter = "*.txt Files (*.txt)|*.txt";
            oFD.DefaultExt = ".txt";
            oFD.AddExtension = false;
            if ( oFD.ShowDialog() != DialogResult.OK ) {
                return;
            }
            var aryLines = tbxSiteList.Lines;
            tbxSiteList.Text = "";
            foreach ( var line in aryLines ) {
                if ( line == "" )
                    continue;
                // The exact lookup uses the text before '/' with leading spaces removed, so it
                // ignores the space that btnCreate_Click adds.
                var strResult0 = lookup( line.TrimStart( new char[] { ' ' } ).Split( new char[] { '/' } )[ 0 ], oFD.FileName, true /*exact match*/);
                // How each line is routed: with no exact match, the line is flagged and the loose
                // search still runs. A NEW match (or any other non-ACTIVE result without
                // "INACTIVE") is reported, and the loose search is skipped. An INACTIVE match is
                // reported, and the loose search runs. An ACTIVE match that is not overdue drops
                // the line from the report. An ACTIVE overdue match is reported on the same line,
                // and the loose search runs.
                if ( strResult0 == "" ) {
                    tbxSiteList.Text += line + "\r\n";
                    tbxSiteList.Text += "Exact match not found\r\n";
                }
                else {
                    if ( !strResult0.Contains( "EXACT MATCH: ACTIVE" ) ) {
                        tbxSiteList.Text += line + "\r\n";
                        tbxSiteList.Text += strResult0;
                        if ( !strResult0.Contains( "INACTIVE" ) ) {
                            tbxSiteList.Text += "\r\n";
                            continue;
                        }
                    }
                    else {
                        if ( strResult0.Contains( "EXACT MATCH: ACTIVE" ) && strResult0.Contains( "OVERDUE" ) ) {
                            tbxSiteList.Text += line + " " + strResult0;
                        }
                        else {
                            continue;
                        }
                    }
                }
                // Here the leading space is not trimmed before lookup is called.
                var strResult = lookup( line.Split( new char[] { '/' } )[ 0 ], oFD.FileName, false /*not exact match*/ );

                if ( strResult != "" ) {
                    // This avoids writing the site line twice. " >>>" catches the overdue case,
                    // where the line was followed by a space and ">>>EXACT MATCH".
                    if ( !tbxSiteList.Text.Contains( line + "\r\n" ) && !tbxSiteList.Text.Contains( line + " >>>" )) {
                        tbxSiteList.Text += line + "\r\n";//the sites.lst entry
                    }
                    tbxSiteList.Text += strResult;
                }
                if ( strResult0 == "" && strResult == "" ) {
                    if ( !tbxSiteList.Text.Contains( line + "\r\n" ) ) {
                        tbxSiteList.Text += line + "\r\n";//the sites.lst entry
                    }
                    tbxSiteList.Text += "NOT FOUND\r\n";
                }
                tbxSiteList.Text += "\r\n";
                // lookup returns "Stopped" when the dump file cannot be opened. Seeing it in the
                // report ends processing of the remaining lines.
                if ( tbxSiteList.Text.Contains( "Stopped" ) ) {
                    return;
                }
            }
        }

        /// <summary>
        /// Scans the whole dump file for each call and returns one report line per matching row, or
        /// "" if none match. Column 9 is the facility, 8 the status code, 12 a month such as
        /// "FEB-18", and 14 to 16 are copied into the report.
        /// </summary>
        private string lookup( string pSite, string pTxtFilePath, bool bExactMatchOnly ) {
            System.IO.StreamReader sr = null;
            try {
                sr = new System.IO.StreamReader( pTxtFilePath );
            }
            catch ( Exception ex ) {
                Util.request( ex.Message, "Unable to open db dump file" );
                return "Stopped";
            }

            // An empty site returns "" before any row is read, so btnProcess_Click treats it as
            // not found.
            if ( pSite == "" ) {
                sr.Close();
                return "";
            }

            pSite = Util.cleanUpFName( pSite );
            string strFirstWord = pSite.Split( new char[] { ' ' } )[ 0 ];
            string strR = "";

            try {
                do {
                    Cursor.Current = Cursors.WaitCursor;
                    string strLine = sr.ReadLine();
                    try {
                        string[] ary2 = strLine.Split( new char[] { '\t' } );
                        DateTime d;
                        string strStatus;
                        // Rows with fewer than 8 fields are skipped here. Rows with 8 to 16 fields
                        // throw when a higher column is indexed, and the empty catch below skips
                        // them too.
                        if ( ary2.Length < 8 ) {
                            continue;
                        }
                        if ( ary2[ 9 ] == "" ) {//Facility cell is empty
                            continue;
                        }
                        string strDBSiteFirstWord = ary2[ 9 ].Split( new char[] { ' ' } )[ 0 ];
                        // In exact mode, "match" means the cleaned facility contains the cleaned
                        // site as a substring. Several rows can therefore add lines.
                        if ( bExactMatchOnly && Util.cleanUpFName( ary2[ 9 ] ).Contains( pSite ) ) {
                            if ( ary2[ 12 ] != null && ary2[ 12 ] != "" && !ary2[ 12 ].StartsWith( "I" ) ) {
                                //01-FEB-18
                                string dStr = "01-" + ary2[ 12 ].Substring( 0, 3 ) + "-" + "20" + ary2[ 12 ].Substring( 4, 2 );
                                // "FEB-18" becomes "01-FEB-2018". More than 80 days between that
                                // date and now marks the row OVERDUE. A value shorter than 6
                                // characters throws, and the row is skipped.
                                d = Convert.ToDateTime( dStr );
                                strStatus = (DateTime.Now - d).Days > 80 ? "OVERDUE: " + ary2[ 12 ] : "";
                            }
                            else {
                                // Only in exact mode, a month value starting with "I" is also
                                // reported as NO MONTH SET.
                                strStatus = "NO MONTH SET";
                            }
                            strR += ">>>EXACT MATCH: ";
                            if ( ary2[ 8 ] == "A" ) { // active
                                strR += "ACTIVE, " + ary2[ 14 ] + ", " + ary2[ 15 ] + ", " + ary2[ 16 ] + ", " + strStatus;
                            }
                            else if ( ary2[ 8 ] == "N" ) { // new
                                strR += "NEW, " + ary2[ 14 ] + ", " + ary2[ 15 ] + ", " + ary2[ 16 ] + ", " + strStatus;
                            }
                            else {
                                strR += "INACTIVE!, " + ary2[ 14 ] + ", " + ary2[ 15 ] + ", " + ary2[ 16 ];
                            }
                            strR += "\r\n";
                        }
                        else if ( ( !bExactMatchOnly && Util.cleanUpFName( ary2[ 9 ] ) != pSite ) ) {

                            // Loose mode, where the cleaned facility is not equal to the site: it
                            // is an overlap when either the lowercased facility or the site
                            // contains the other. The continue at the end keeps an overlap row
                            // from also being reported as a first-word match.
                            if ( ary2[ 9 ].ToLower().Contains( pSite ) || pSite.Contains( ary2[ 9 ].ToLower() ) ) {
                                if ( ary2[ 12 ] != null && ary2[ 12 ] != "" ) {
                                    //01-FEB-18
                                    string dStr = "01-" + ary2[ 12 ].Substring( 0, 3 ) + "-" + "20" + ary2[ 12 ].Substring( 4, 2 );
                                    d = Convert.ToDateTime( dStr );
                                    strStatus = (DateTime.Now - d).Days > 80 ? "OVERDUE: " + ary2[ 12 ] : "";
                                }
                                else {
                                    strStatus = "NO MONTH SET";
                                }
                                strR += "Overlap '" + ary2[ 9 ] + "',";
                                if ( ary2[ 8 ] == "A" ) { // active
                                    strR += "ACTIVE, " + ary2[ 14 ] + ", " + ary2[ 15 ] + ", " + ary2[ 16 ] + ", " + strStatus;
                                }
                                else {
                                    strR += " INACTIVE, " + ary2[ 14 ] + ", " + ary2[ 15 ] + ", " + ary2[ 16 ];
                                }
                                strR += "\r\n";
                                continue;
                            }
                        }
                        if ( ( !bExactMatchOnly && Util.cleanUpFName( ary2[ 9 ] ) != pSite ) ) {
                            // It is a first-word match when the site's first word is longer than 2
                            // characters, is not a generic word such as "city", and appears in the
                            // raw facility text. It also matches when the facility's first word
                            // passes a similar filter and, lowercased, appears in the site.
                            if ( (strFirstWord.Length > 2 && !strFirstWord.ToLower().Contains( "city" ) &&
                                    !strFirstWord.ToLower().Contains( "plant" ) &&
                                    !strFirstWord.ToLower().Contains( "county" ) &&
                                    !strFirstWord.ToLower().Contains( "landfill" ) &&
                                    ary2[ 9 ].Contains( pSite.Split( new char[] { ' ' } )[ 0 ] ) ) ||
                                    (strDBSiteFirstWord.Length > 2 && !strDBSiteFirstWord.ToLower().Contains( "city" ) && !strDBSiteFirstWord.ToLower().Contains( "county" ) && !strDBSiteFirstWord.ToLower().Contains( "land" ) && !strDBSiteFirstWord.ToLower().Contains( "plant" ) &&
                                               pSite.Contains( ary2[ 9 ].ToLower().Split( new char[] { ' ' } )[ 0 ] ) )
                                    ) {
                                if ( ary2[ 12 ] != null && ary2[ 12 ] != "" ) {
                                    //01-FEB-18
                                    string dStr = "01-" + ary2[ 12 ].Substring( 0, 3 ) + "-" + "20" + ary2[ 12 ].Substring( 4, 2 );
                                    d = Convert.ToDateTime( dStr );
                                    strStatus = (DateTime.Now - d).Days > 80 ? "OVERDUE: " + ary2[ 12 ] : "";
                                }
                                else {
                                    strStatus = "NO MONTH SET";
                                }
                                strR += "First word match '" + ary2[ 9 ] + "',";
                                if ( ary2[ 8 ] == "A" ) { // active
                                    strR += "ACTIVE, " + ary2[ 14 ] + ", " + ary2[ 15 ] + ", " + ary2[ 16 ] + ", " + strStatus;
                                }
                                else {
                                    strR += " INACTIVE, " + ary2[ 14 ] + ", " + ary2[ 15 ] + ", " + ary2[ 16 ];
                                }
                                strR += "\r\n";
                            }
                        }
                    }
                    catch ( Exception ) { }
                } while ( !sr.EndOfStream );
            }
            catch ( Exception ex ) {
                // A failure outside a single row, such as the stream itself, is reported. The rows
                // gathered so far are still returned.
                Util.request( ex.Message, "Unable to read db file" );
            }
            sr.Close();
            return strR;
        }
    }
}
