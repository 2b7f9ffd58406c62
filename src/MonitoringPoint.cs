/*
 * Keeps one global table of monitoring points, indexed by database ID, together with each point's
 * display style (color, line thickness, symbol) and a few report-wide style flags. setupMPArray is
 * the entry point: it reloads the table from the binary settings files when the name/gradient list
 * in the database still matches the mp.dat snapshot. Otherwise it rebuilds the table from the
 * database, rewrites mp.dat, applies default styles and saves the settings again. SerializeMPArray
 * and unserializeMPArray must read and write the same sequence of values: the array and three
 * bools in the first file, then the censored-flags string in the second. The remaining static
 * helpers look up names, gradients and indices in that shared table.
 */
using System;
using System.Text;
using System.Drawing;

using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using GraphicsServer.GSNet.Charting;

using System.Windows.Forms;
using System.Data.OleDb;

namespace Belrilin
{
    [Serializable()]
    public class MonitoringPoint
    {
        /// <summary>
        /// Shared table indexed by monitoringPointID and sized to the largest ID plus one, so IDs
        /// missing from the database leave null slots that every loop here skips.
        /// </summary>
        public static MonitoringPoint[] ampMPs;

        private string strname;
        public string strGradient;

        public string strName
        {
            get
            {
                // The background indicator is appended only when the option is checked, the name
                // is not "Background" and the gradient is "u" in any case. So a name built from
                // "MW-1" with gradient "U" can display with the indicator while strNameNoGradient
                // stays "MW-1".
                return strname + (Program.optionsInUse.cbxLabelUpgradient.Checked && strname != "Background" ?
                    (strGradient.ToLower() == "u" ? Program.strBgIndicator : "") : "");
            }
            set { strname = value; }
        }

        /// <summary>
        /// Raw stored name without the indicator. Lookups use it when the displayed form depends on
        /// the current option.
        /// </summary>
        public string strNameNoGradient
        {
            get { return strname; }
        }

        public SymbolShape ssSymbol;
        public string strSymbol;

        public Color colSymbolOutlineColor;
        public bool bHollowSymbol;

        public bool bShowSymbol = true;

        private Color colColor;
        public int iLineThickness;

        /// <summary>
        /// The static flags are report-wide and are saved in the settings file after the array, so
        /// changing them needs a save to persist.
        /// </summary>
        public static bool bUseSolidSymbols = false;
        public static bool bHollowCensoredValues = false;
        public static string strCensoredFlags = "";
        public static bool bColorsApplyToAllReports = false;

        public bool bUsingSimpleSubstitution; // for Mann-Kendall and Linregress when number of non-detects < 15%

        private sealed class MPSerializationBinder : SerializationBinder
        {
            /// <summary>
            /// Returning null lets the formatter use its default binding for the point type, Color,
            /// SymbolShape and bool, including their array forms once the brackets are trimmed. Any
            /// other type name aborts deserialization with a SerializationException.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                string baseName = typeName.TrimEnd('[', ']');
                if (baseName == typeof(MonitoringPoint).FullName || baseName == typeof(Color).FullName || baseName == typeof(SymbolShape).FullName || baseName == typeof(bool).FullName)
                    return null;
                throw new SerializationException("Unexpected type in settings file: " + typeName);
            }
        }

        /// <summary>
        /// Uses only the active data of each selected point. For example, 2 non-detects out of 20
        /// gives 10%, which is below 15, so the flag is set. 3 out of 20 gives exactly 15%, which
        /// clears it because the test is strict. Points with no active data keep their previous
        /// flag.
        /// </summary>
        public static void SetupbUsingSimpleSubstitutionForIntrawell() // specific for intrawell tests
        {
            if (Program.gValues == null)
            {
                Log.log("SetupbUsingSimpleSubstitutionForIntrawell called with gValues == null");
                return;
            }
            foreach(int i in Program.gValues.selectedMPIndices())
            {
                int iNDs = 0;
                MonitoringPoint MP = ampMPs[i];
                DataStore d = Program.gValues.getThisMP(i);
                d = d.getActiveData();
                if (d.Count == 0) // no data in use
                    continue;

                foreach (DataPoint p in d)
                {
                    if (p is NonDetect)
                        iNDs++;
                }
                double pctNDs = 100.0 * iNDs / d.Count;
                Log.log(MP.strName + " " + pctNDs + "% NDs" + (pctNDs < 15 ? "; using simple substitution" : "; Non-detect substitution = RL"));
                MP.bUsingSimpleSubstitution = pctNDs < 15;
            }
        }

        public MonitoringPoint(string name, string gradient)
        {
            // Goes through the strName setter, so the raw name is stored unchanged. The gradient
            // is lowercased here, which keeps the mp.dat snapshot comparable with the lowercased
            // database values in MPsHaveChanged.
            strName = name;
            strGradient = gradient.ToLower();
            ssSymbol = SymbolShape.Triangle;
            iLineThickness = 1;
            bHollowSymbol = false;
            bShowSymbol = true;
            colColor = Color.Black;
            colSymbolOutlineColor = Color.Black;
        }

        /// <summary>
        /// Must read values in the order SerializeMPArray wrote them. If anything throws, the
        /// failure is logged and the stream is closed. Values already read are kept, and later ones
        /// keep their previous contents.
        /// </summary>
        public static void unserializeMPArray(string fn1,string fn2)  
        { 
            Stream openFileStream = null;
            try
            {
                openFileStream = File.Open(fn1, FileMode.Open);
                BinaryFormatter deserializer = new BinaryFormatter();
                deserializer.Binder = new MPSerializationBinder();
                // A file ending in "sso1" is merged rather than loaded whole. Each stored point
                // replaces the first current point with the same displayed name, unmatched stored
                // points are dropped, and ampMPs must already be built.
                if (fn1.EndsWith("sso1"))
                {
                    MonitoringPoint[] mpar = (MonitoringPoint[])deserializer.Deserialize(openFileStream);
                    for(int i = 0; i < mpar.Length; i++)
                    {
                        for (int j = 0; j < MonitoringPoint.ampMPs.Length; j++)
                        {
                            if (MonitoringPoint.ampMPs[j] != null && mpar[i] != null && mpar[i].strName == MonitoringPoint.ampMPs[j].strName)
                            {
                                MonitoringPoint.ampMPs[j] = mpar[i].Clone();
                                break;
                            }
                        }
                    }
                }
                else
                    ampMPs = (MonitoringPoint[])deserializer.Deserialize(openFileStream);
                // The three bools follow the array in this exact order in both file forms.
                bUseSolidSymbols = (bool)deserializer.Deserialize(openFileStream);
                bHollowCensoredValues = (bool)deserializer.Deserialize(openFileStream);
                bColorsApplyToAllReports = (bool)deserializer.Deserialize(openFileStream);
                
                openFileStream.Close();

                // When the second file is absent, the censored flags reset to empty instead of
                // keeping an earlier value.
                if (File.Exists(fn2))
                {
                    openFileStream = File.Open(fn2, FileMode.Open);
                    deserializer = new BinaryFormatter();
                    deserializer.Binder = new MPSerializationBinder();
                    MonitoringPoint.strCensoredFlags = (string)deserializer.Deserialize(openFileStream);
                    openFileStream.Close();
                }
                else
                {
                    MonitoringPoint.strCensoredFlags = "";

                }
            }
            catch (Exception e)
            {
                Log.log("DataStore.unserializeMPArray() failed: " + e.Message);
                Log.log(e.StackTrace);
                if (e.InnerException != null && e.InnerException.Message != null)
                {
                    Log.log(e.InnerException.Message);
                    Log.log(e.InnerException.StackTrace);
                }

                if (openFileStream != null)
                    openFileStream.Close();
            }
        }

        /// <summary>
        /// Without a forced reset, a cached settings file and an unchanged point list mean the
        /// saved styles are reused. Otherwise the table is rebuilt from the database and every
        /// style returns to its default.
        /// </summary>
        public static void setupMPArray(bool bForceFullReset)
        {
            StreamWriter outf = null;
            if (!bForceFullReset && File.Exists(strSerializedFile) && !MPsHaveChanged())
            {
                MonitoringPoint.unserializeMPArray(MonitoringPoint.strSerializedFile, MonitoringPoint.strSerializedFile2);
                return;
            }
            try
            {
                // Creates or overwrites the snapshot that MPsHaveChanged later compares against
                // the database list.
                outf = new StreamWriter(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\mp.dat");
                using (OleDbConnection conn = new OleDbConnection(Program.dbConnectString))
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "SELECT MAX(monitoringPointID) FROM monitoringPoint";
                    // If the table is empty, MAX returns DBNull and the cast throws before ampMPs
                    // is assigned. The exception is logged and the old table stays.
                    ampMPs = new MonitoringPoint[1 + (Int32)cmd.ExecuteScalar()];
                    cmd.CommandText = "SELECT monitoringpointID, name, gradient FROM monitoringpoint ORDER BY monitoringpointID";
                    using (OleDbDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            int i = rdr.GetInt32(0);
                            ampMPs[i] = new MonitoringPoint(rdr.GetString(1), rdr.GetString(2));
                            // Writes the raw name plus the already-lowercased gradient with no
                            // separator, matching how MPsHaveChanged concatenates its comparison
                            // string.
                            outf.Write(ampMPs[i].strname + ampMPs[i].strGradient);
                        }
                    }


                }
                // Rebuilt tables start with solid symbols and hollow censored values, and this
                // must happen before symbolDefaults, which reads bUseSolidSymbols.
                bHollowCensoredValues = true;
                bUseSolidSymbols = true;
                bColorsApplyToAllReports = false;
                colorDefaults();
                lineDefaults();
                symbolDefaults();
                SerializeMPArray(MonitoringPoint.strSerializedFile, MonitoringPoint.strSerializedFile2);
            }
            catch (Exception e)
            {
                Log.log("Error initializing Monitorning Points from database. " + e.Message);
            }
            finally
            {
                if (outf != null)
                    outf.Close();
            }

        }

        /// <summary>
        /// Returns one more than the largest stored ID, for example 13 when the maximum is 12. An
        /// empty table yields DBNull, the cast fails and the result is 0.
        /// </summary>
        public static int getNextFreeID()
        {
            object ID;
            using (OleDbConnection conn = new OleDbConnection(Program.dbConnectString))
            {
                conn.Open();
                OleDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT MAX(monitoringPointID) FROM monitoringPoint";
                ID = cmd.ExecuteScalar();
            }

            try
            {
                return 1 + (int)ID;
            }
            catch (Exception)
            {
                return 0;
            }


        }

        /// <summary>
        /// Builds the copy through the constructor, so the gradient is lowercased again, then
        /// copies the style fields and the substitution flag onto it.
        /// </summary>
        public MonitoringPoint Clone()
        {
            MonitoringPoint m = new MonitoringPoint(strname, strGradient);
            m.bHollowSymbol = this.bHollowSymbol;
            m.bShowSymbol = this.bShowSymbol;
            m.colColor = this.colColor;
            m.colSymbolOutlineColor = this.colSymbolOutlineColor;
            m.iLineThickness = this.iLineThickness;
            m.ssSymbol = this.ssSymbol;
            m.bUsingSimpleSubstitution = this.bUsingSimpleSubstitution;
            return m;
        }

        public Color color
        {
            get
            {
                // Black-and-white output overrides only what is returned. The stored color is kept
                // and comes back once the option is cleared.
                if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                    return Color.Black;
                return colColor;
            }
            set
            {
                colColor = value;
            }
        }

        /// <summary>
        /// Returns the first index whose displayed name or raw name equals the argument, so a
        /// caller can pass either form. Returns -1 when nothing matches.
        /// </summary>
        public static int MPIndexFromName(string name)
        {
            for (int i = 0; i < ampMPs.Length; i++)
            {
                if (ampMPs[i] == null)
                    continue;
                if (ampMPs[i].strName == name || ampMPs[i].strNameNoGradient == name)
                    return i;
            }
            return -1;
        }

        public static string MPNameFromIndex(int index)
        {
            try
            {
                // An index outside the array, or a null slot, throws. The exception is caught,
                // logged and turned into an empty string, and the two helpers below behave the
                // same way.
                return ampMPs[index].strName;
            }
            catch (Exception)
            {
                Log.log("Requested name for MP index " + index + ", which does not exist.");
                return "";
            }
        }

        public static string MPNameFromIndexNoGradient(int index)
        {
            try
            {
                return ampMPs[index].strNameNoGradient;
            }
            catch (Exception)
            {
                Log.log("Requested name (no gradient) for MP index " + index + ", which does not exist.");
                return "";
            }
        }

        public static string MPGradientFromIndex(int index)
        {
            try
            {
                return ampMPs[index].strGradient;
            }
            catch (Exception)
            {
                Log.log("Requested gradient for MP index " + index + ", which does not exist.");
                return "";
            }
        }

        /// <summary>
        /// Keeps one entry per array slot, with empty strings for null slots, so a list position
        /// equals the point's index.
        /// </summary>
        public static object[] MPsFormattedForListBox()
        {
            object[] arr = new object[ampMPs.Length];
            for (int i = 0; i < ampMPs.Length; i++)
                arr[i] = (object)(ampMPs[i] == null ? "" : ampMPs[i].strName);
            return arr;
        }

        /// <summary>
        /// Appends a new point after the last slot, so its index equals the old array length.
        /// Copies of the supplied data points are tagged with that index and added to the global
        /// data.
        /// </summary>
        public static void addFakeMPForPrinting(string pName, string pGradient, DataStore pData)
        {
            MonitoringPoint MPToAdd = new MonitoringPoint(pName, pGradient);
            MonitoringPoint[] newArr = new MonitoringPoint[ampMPs.Length + 1];
            int j = 0;
            foreach (MonitoringPoint z in ampMPs)
                newArr[j++] = z;
            newArr[j] = MPToAdd;
            ampMPs = newArr;
            foreach (DataPoint p in pData)
            {
                DataPoint p2 = p.clone();
                p2.MPIndex = MonitoringPoint.ampMPs.Length - 1;
                Program.gValues.Add(p2);
            }
        }

        /// <summary>
        /// Rebuilds the name+gradient string in ID order and compares it with the text of mp.dat.
        /// Any failure, including a missing mp.dat, asks the user and reports a change, which makes
        /// setupMPArray rebuild from the database.
        /// </summary>
        public static bool MPsHaveChanged()
        {
            StreamReader inf = null;
            string compareString = "";
            try
            {
                using (OleDbConnection conn = new OleDbConnection(Program.dbConnectString))
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "SELECT name, gradient FROM monitoringpoint ORDER BY monitoringpointID";
                    using (OleDbDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            compareString += rdr.GetString(0) + rdr.GetString(1).ToLower();
                        }
                        inf = new StreamReader(Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\mp.dat");
                        if (inf.ReadToEnd() == compareString)  // if the list of MPs in the DB this time around is the same as in the mp.dat file
                            return false;   // then we'll go ahead and unserialize the binary
                        return true;        // otherwise set them up new from the database
                    }
                }
            }
            catch (Exception e)
            {
                Util.request("Unable to verify " + Program.strMP.ToLower() + " list: " + e.Message);
                return true;

            }
            finally
            {
                if (inf != null)
                    inf.Close();
            }
        }

        public static void save()
        {
            SerializeMPArray(MonitoringPoint.strSerializedFile, MonitoringPoint.strSerializedFile2);
        }
        /// <summary>
        /// Writes the array and then the three bools to the first file, and the censored flags to
        /// the second. unserializeMPArray reads them back in this order. If the first write fails,
        /// the second file is not touched and the user sees an error.
        /// </summary>
        public static void SerializeMPArray(string fn1, string fn2)
        {
            try
            {
                Stream saveFileStream = File.Open(fn1, FileMode.Create);
                BinaryFormatter serializer = new BinaryFormatter();
                serializer.Serialize(saveFileStream, ampMPs);
                serializer.Serialize(saveFileStream, bUseSolidSymbols);
                serializer.Serialize(saveFileStream, bHollowCensoredValues);
                serializer.Serialize(saveFileStream, bColorsApplyToAllReports);
                saveFileStream.Close();

                saveFileStream = File.Open(fn2, FileMode.Create);
                BinaryFormatter serializer2 = new BinaryFormatter();
                serializer2.Serialize(saveFileStream, MonitoringPoint.strCensoredFlags);
                saveFileStream.Close();
            }
            catch (Exception e)
            {
                Log.log("SerializeMPArray() failed: " + e.Message);
                Log.log(e.StackTrace);
                Util.errorWithEmailOption("Failed to save monitoring points.");
            }
        }

        public static void lineDefaults()
        {
            for (int i = 0; i < ampMPs.Length; i++)
                if (ampMPs[i] != null)
                    ampMPs[i].iLineThickness = 1;
        }

        public static void symbolDefaults()
        {
            string[] symbs;
            SymbolShape[] symbols;
             // Solid mode cycles through five shapes. The other mode uses ten entries, where the
             // second five repeat the shapes with different symbol strings.
             if (bUseSolidSymbols)
             {
                 symbs = new string[] { "\"", "!", "#", "%", "&&" };
                 symbols = new SymbolShape[] { SymbolShape.Triangle, SymbolShape.Square, SymbolShape.Diamond, SymbolShape.Star, SymbolShape.Pentagon };
             }
             else
             {
                 symbs = new string[] { "\"", "!", "#", "%", "&&", "(", "\'", ")", "+", "," };
                 symbols = new SymbolShape[] { SymbolShape.Triangle, SymbolShape.Square, SymbolShape.Diamond, SymbolShape.Star, SymbolShape.Pentagon, SymbolShape.Triangle, SymbolShape.Square, SymbolShape.Diamond, SymbolShape.Star, SymbolShape.Pentagon};
             }
             for (int i = 0; i < ampMPs.Length; i++)
                 if (ampMPs[i] != null)
                 {
                     // Uses the array index modulo the list length. For example, index 7 with five
                     // solid entries gives 7 % 5 = 2, so Diamond and the third string.
                     ampMPs[i].strSymbol = symbs[i % (symbs.Length)];
                     ampMPs[i].ssSymbol = symbols[i % (symbols.Length)];
                     ampMPs[i].bShowSymbol = true;
                     // Only the last five strings of the ten-entry list occur in this text, so
                     // only those points become hollow. All five solid-mode strings stay filled.
                     ampMPs[i].bHollowSymbol = "(')+,<32".Contains(ampMPs[i].strSymbol); // hollow character codes
                 }
        }

        public static void colorDefaults()
        {
            // 24 colors, assigned by index modulo 24, so index 25 gets the second entry, DarkRed.
            Color[] colors = new Color[]{ Color.Black, Color.DarkRed, Color.Red, Color.Green, Color.Purple, Color.DarkBlue, Color.Blue, Color.Gray, Color.Magenta, Color.DarkGreen, 
                Color.DarkMagenta, Color.DarkViolet, Color.DarkSlateBlue, Color.DarkSlateGray, Color.DarkKhaki, Color.DarkGoldenrod, Color.DarkOrange, Color.DarkOrchid,
                Color.Plum, Color.DarkSalmon, Color.DarkSeaGreen, Color.DeepSkyBlue, Color.OliveDrab, Color.PaleGreen };
            for (int i = 0; i < ampMPs.Length; i++)
                if (ampMPs[i] != null)
                     ampMPs[i].colColor = colors[i % colors.Length];
        }

        /// <summary>
        /// Both settings paths sit in a folder named after the current data file, so each data file
        /// keeps its own cache and mp.dat snapshot.
        /// </summary>
        public static string strSerializedFile
        {
            get { return Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\locatns.bin"; }
        }

        public static string strSerializedFile2
        {
            get {return Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\locatns2.bin"; }
        }

    }
}
