/*
 * Runs the data-file menu items of the program end to end: importing flat, DumpStat and matrix
 * text files, opening, converting, creating, appending, saving and exporting. Each test drives
 * TheProgram.Run with a view callback, queues the file or dialog answers a menu item will ask for,
 * clicks the item by name and reads the resulting rows back with SQL through DataFile.Rows.
 * TheProgram.Again restarts the program on the same folder, so a test can check what survives an
 * exit. Results are copied out of the callback and asserted after the program has closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Belrilin.Tests
{
    public class DataFileTests
    {
        /// <summary>
        /// Ordered by well, constituent and date so each row has a fixed index; a non-detect such
        /// as &lt;0.005 reads back as observed -999 with mdl -0.005, and a detect has mdl -999.
        /// </summary>
        const string AllRows = "SELECT m.name, m.gradient, c.name, c.units, d.observed, d.mdl, d.userflags FROM data d JOIN monitoringPoint m ON m.monitoringPointID = d.monitoringPointID JOIN constituent c ON c.constituentID = d.constituentID ORDER BY m.name, c.name, d.sampledate";

        /// <summary>
        /// string.Join writes a null userflags as empty, which is why unflagged rows end with a
        /// comma.
        /// </summary>
        static string[] Lines(List<object[]> rows) => rows.Select(r => string.Join(",", r)).ToArray();

        static string InUse(string made) => Util.SetDotBelrilinFileIsInUse(made, true);

        static void Click(View view, string item) => TheProgram.Item(view, item).PerformClick();

        [Fact]
        public void ImportFlatFileMakesANewDataFileWithItsRows()
        {
            string made = null;
            string[] rows = null;
            TheProgram.Run(view =>
            {
                // Import returns the path of the data file it made.
                made = DataFile.Import(view, DataFile.Sample);
                rows = Lines(DataFile.Rows(AllRows));
            });
            Assert.Equal(18, rows.Length);
            Assert.Equal("MW-1,u,Arsenic,mg/l,-999,-0.005,", rows[1]);
            Assert.Equal("MW-2,d,Arsenic,mg/l,0.025,-999,J", rows[7]);
            Assert.Equal("MW-3,d,Chloride,mg/l,25,-999,", rows[17]);
            Assert.True(File.Exists(made));
        }

        [Fact]
        public void ImportSkipsAnUnreadableLineAndSaysSo()
        {
            int rows = 0;
            TheProgram.Run(view =>
            {
                // The extra line's date can't be read, so the count stays at the sample's 18 rows
                // and a dialog reports errors.
                DataFile.Import(view, DataFile.Sample + "MW-3\td\tnot a date\tArsenic\tmg/l\t0.5\t\n");
                rows = DataFile.Rows("SELECT * FROM data").Count;
            });
            Assert.Equal(18, rows);
            Assert.Contains(TheProgram.Dialogs, d => d.Contains("Errors were found"));
        }

        [Fact]
        public void ExitSavesTheDataFileAndTheNextStartReopensIt()
        {
            string made = null, reopened = null;
            int rows = 0;
            TheProgram.Run(view =>
            {
                made = DataFile.Import(view, DataFile.Sample);
                // Exit saves, removes the in-use marker and writes the file's path as the first
                // line of util/startup.txt, which the restart below reads.
                Click(view, "mnuFile_Exit");
            });
            Assert.True(File.Exists(made));
            Assert.False(File.Exists(InUse(made)));
            Assert.Equal(made, File.ReadAllLines(Path.Combine(TheProgram.Folder, "util", "startup.txt"))[0]);
            TheProgram.Again(view => { reopened = Program.currentDataFile; rows = DataFile.Rows("SELECT * FROM data").Count; });
            // currentDataFile holds the name without folder or extension.
            Assert.Equal("Site", reopened);
            Assert.Equal(18, rows);
        }

        [Fact]
        public void ADataFileGivenAsTheArgumentIsOpenedInsteadOfTheLastOne()
        {
            string site = null, opened = null;
            TheProgram.Run(view =>
            {
                site = DataFile.Import(view, DataFile.Sample);
                DataFile.Import(view, DataFile.Sample.Replace("MW-3", "MW-4"), "Other");
            });
            // Again is given the Site path as its argument, so Site opens although Other was made
            // last; its last well is MW-3, not Other's MW-4.
            TheProgram.Again(view => opened = Program.currentDataFile + " " + Lines(DataFile.Rows("SELECT name FROM monitoringPoint ORDER BY name")).Last(), site);
            Assert.Equal("Site MW-3", opened);
        }

        [Fact]
        public void SelectDataOpensAnotherDataFileAndLocksIt()
        {
            string site = null, other = null, opened = null;
            TheProgram.Run(view =>
            {
                site = DataFile.Import(view, DataFile.Sample);
                other = DataFile.Import(view, DataFile.Sample.Replace("MW-3", "MW-4"), "Other");
                // Queues the path the file dialog of the next menu item will return.
                TheProgram.AnswerFile(site);
                Click(view, "mnuFile_SelectData");
                opened = Program.currentDataFile + " " + Lines(DataFile.Rows("SELECT name FROM monitoringPoint ORDER BY name")).Last();
            });
            Assert.Equal("Site MW-3", opened);
            // Switching to Site leaves Other's file in place.
            Assert.True(File.Exists(other));
        }

        [Fact]
        public void SelectDataConvertsALegacyMdbIntoADataFile()
        {
            string old = null, opened = null;
            int rows = 0;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                old = Path.Combine(DataFile.TempFolder(), "Old.mdb");
                // Copies the working database of the open file as Old.mdb; the path may use
                // backslashes, so they are turned into forward slashes first.
                File.Copy(Program.currentMDBFilePath.Replace('\\', '/'), old);
                TheProgram.AnswerFile(old);
                TheProgram.Answer("Your file has been converted", "Okay");
                Click(view, "mnuFile_SelectData");
                opened = Program.currentDataFile;
                rows = DataFile.Rows("SELECT * FROM data").Count;
            });
            Assert.Equal("Old", opened);
            Assert.Equal(18, rows);
            // The conversion writes Old.Belrilin beside the .mdb and opens it.
            Assert.True(File.Exists(Path.ChangeExtension(old, ".Belrilin")));
        }

        [Fact]
        public void CancelAtOverwriteOnImportLeavesTheDataFileAsItWasAndNoFileOpen()
        {
            string site = null, title = null;
            TheProgram.Run(view =>
            {
                site = DataFile.Import(view, DataFile.Sample);
                // Importing Site.txt would make a data file named Site again, so the overwrite
                // prompt comes up, and Cancel stops the import.
                TheProgram.AnswerFile(Path.ChangeExtension(site, ".txt"));
                TheProgram.Answer("Overwrite", "Cancel");
                Click(view, "mnuFile_Import_FlatFile");
                title = view.Text;
                Click(view, "mnuFile_Exit");
            });
            Assert.Contains("No data file selected", title);
            // RowsIn reads Site's file directly after exit, proving the cancelled import left all
            // 18 rows.
            Assert.Equal(18, DataFile.RowsIn(site, "SELECT * FROM data").Count);
        }

        [Fact]
        public void CreateEmptyClosesTheOpenFileAndLeavesAnEmptyOneOpenToEdit()
        {
            string site = null, made = Path.Combine(DataFile.TempFolder(), "New.mdb"), title = null;
            string[] rows = null, wells = null;
            TheProgram.Run(view =>
            {
                site = DataFile.Import(view, DataFile.Sample);
                TheProgram.AnswerFile(made);
                Click(view, "mnuFile_CreateEmpty");
                title = view.Text;
                // Each editor is modal, so its answer is queued before the button that opens it is
                // clicked, and each button needs the right tab selected first.
                TheProgram.Answer<DB>(db =>
                {
                    void New(string tab, string button)
                    {
                        TheProgram.All(db).OfType<TabControl>().First().SelectedTab = TheProgram.All(db).OfType<TabPage>().First(t => t.Name == tab);
                        TheProgram.All(db).OfType<Button>().First(b => b.Name == button).PerformClick();
                    }
                    TheProgram.Answer<EditDBMP>(m => { m.tbxName.Text = "MW-9"; m.rbtnDownGradient.Checked = true; TheProgram.Press(m, "Save"); });
                    New("tabPageMPs", "btnNewMP");
                    TheProgram.Answer<EditDBConst>(c => { c.tbxName.Text = "Lead"; c.tbxUnits.Text = "mg/l"; TheProgram.Press(c, "Save"); });
                    New("tabPageConstituents", "btnNewConstituent");
                    // Index 0 is the only well and the only constituent, the ones just made.
                    TheProgram.Answer<EditDBRecord>(r => { r.cmbxMP.SelectedIndex = 0; r.cmbxConstituent.SelectedIndex = 0; r.tbxDate.Text = "05/01/2020"; r.rbtnDetect.Checked = true; r.tbxObserved.Text = "0.01"; TheProgram.Press(r, "Save"); });
                    New("tabPageData", "btnNewRecord");
                    db.Close();
                });
                Click(view, "mnuFile_Edit");
                rows = Lines(DataFile.Rows(AllRows));
                // Raising Activated by reflection makes the main window refresh its well list as
                // it does when it regains focus.
                typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { EventArgs.Empty });
                // All items followed by the checked items, so one assertion checks both what is
                // listed and what is selected.
                wells = view.clbWells.Items.Cast<string>().Concat(view.clbWells.CheckedItems.Cast<string>()).ToArray();
            });
            Assert.Contains("Data: New", title);
            Assert.Equal(new[] { "MW-9 (d)", "MW-9 (d)" }, wells);   // the main window lists the new well, selected
            Assert.Equal(new[] { "MW-9,d,Lead,mg/l,0.01,-999," }, rows);
            Assert.Equal(18, DataFile.RowsIn(site, "SELECT * FROM data").Count);
        }

        [Fact]
        public void SaveAllWritesTheZipAndRollsTheBackups()
        {
            string made = null;
            TheProgram.Run(view =>
            {
                made = DataFile.Import(view, DataFile.Sample);
                Click(view, "mnuFile_SaveAll");
                // Two saves in a row make the backup names roll, filling the backup folder.
                Click(view, "mnuFile_SaveAll");
            });
            using (var zip = ZipFile.OpenRead(made))
                Assert.Contains(zip.Entries, e => e.FullName == "working.mdb");
            string backup = Path.Combine(TheProgram.Folder, "backup");
            // Passes if Site2, Site3 and Site4 are all among the backup folder's files; other
            // files may be there too.
            Assert.Subset(new HashSet<string>(Directory.GetFiles(backup).Select(Path.GetFileName)), new HashSet<string> { "Site2.Belrilin", "Site3.Belrilin", "Site4.Belrilin" });
        }

        [Fact]
        public void AppendAddsTheRowsOfAFlatFileToTheOpenDataFile()
        {
            string[] rows = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                string more = Path.Combine(DataFile.TempFolder(), "more.txt");
                // One new Arsenic date for MW-1 plus two rows for a new well MW-4, with CRLF line
                // ends.
                File.WriteAllText(more, "Well\tGradient\tDate\tConstituent\tUnits\tValue\tFlags\r\nMW-1\tu\t09/15/2020\tArsenic\tmg/l\t0.013\t\r\nMW-4\td\t09/15/2020\tArsenic\tmg/l\t<0.005\t\r\nMW-4\td\t09/15/2020\tChloride\tmg/l\t30\t\r\n");
                TheProgram.AnswerFile(more);
                DataFile.AnswerImporter();
                // The new well MW-4 sets off a prompt, and Add All takes it into the open file.
                TheProgram.Answer("monitoring point name not in the existing file", "Add All");
                Click(view, "mnuFile_Append");
                rows = Lines(DataFile.Rows(AllRows));
            });
            Assert.Equal(21, rows.Length);
            // MW-1's Arsenic has three earlier dates, so its 2020 value sorts fourth; MW-4's
            // non-detect reads back as -999 with mdl -0.005.
            Assert.Equal("MW-1,u,Arsenic,mg/l,0.013,-999,", rows[3]);
            Assert.Equal("MW-4,d,Arsenic,mg/l,-999,-0.005,", rows[19]);
        }

        [Fact]
        public void ImportDumpStatExportMakesADataFile()
        {
            // makeFlatFileFromDumpStat takes the columns from the header: the date ends under the "e" of Date, the result starts under the "r" of Number
            string Line(string c, string w, string d, string r, string u) => c.PadRight(20) + w.PadRight(15) + d.PadRight(17) + r.PadRight(18) + u;
            // Columns start at 0, 20, 35, 52 and 70: the date fills 35 to 44, ending under the "e"
            // of Date at 44, and the result starts at 52, under the "r" of Number, as does "Units"
            // at 70.
            string dump = "Database Records for Site\r\n" + "Constituent".PadRight(20) + "Station".PadRight(21) + "Date  Number".PadRight(29) + "Units\r\n"
                + Line("Arsenic", "MW-1", "03/15/2019", "0.010 0.005", "mg/l") + "\r\n"
                + Line("Arsenic", "MW-1", "09/16/2019", "ND 0.005", "mg/l") + "\r\n"
                + Line("Arsenic", "MW-2", "03/15/2019", "0.020 0.005", "mg/l") + "\r\n";
            string file = Path.Combine(DataFile.TempFolder(), "Dump.txt");
            File.WriteAllText(file, dump);
            string[] rows = null;
            TheProgram.Run(view =>
            {
                TheProgram.AnswerFile(file);
                DataFile.AnswerImporter();
                Click(view, "mnuFile_Import_DumpStat");
                rows = Lines(DataFile.Rows(AllRows));
            });
            // "0.010 0.005" gives observed 0.01 with mdl 0.005, "ND 0.005" gives -999 with a
            // positive mdl, and every well comes out down-gradient.
            Assert.Equal(new[] { "MW-1,d,Arsenic,mg/l,0.01,0.005,", "MW-1,d,Arsenic,mg/l,-999,0.005,", "MW-2,d,Arsenic,mg/l,0.02,0.005," }, rows);
            Assert.True(File.Exists(Path.ChangeExtension(file, ".Belrilin")));
        }

        [Fact]
        public void ExportedFlatFileImportsBackToTheSameRows()
        {
            string[] before = null, after = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                before = Lines(DataFile.Rows(AllRows));
                string flat = Path.Combine(DataFile.TempFolder(), "Site flat.txt");
                TheProgram.AnswerFile(flat);
                Click(view, "mnuFile_Export_FlatFile");
                // Imports the exported text as a new file named Back, whose rows must match Site's
                // exactly.
                DataFile.Import(view, File.ReadAllText(flat), "Back");
                after = Lines(DataFile.Rows(AllRows));
            });
            Assert.Equal(18, before.Length);
            Assert.Equal(before, after);
        }

        [Fact]
        public void ExportedTextMatrixImportsBackToTheSameRows()
        {
            string[] before = null, after = null;
            string made = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                before = Lines(DataFile.Rows(AllRows));
                string matrix = Path.Combine(DataFile.TempFolder(), "Site BelrilinMatrix.txt");
                TheProgram.AnswerFile(matrix);
                Click(view, "mnuFile_Export_BelrilinFile");
                // The same path is queued twice: first for the export's save dialog, then for the
                // import's open dialog.
                TheProgram.AnswerFile(matrix);
                Click(view, "mnuFile_Import_BelrilinFormat");
                made = Program.strOriginalFileName;
                after = Lines(DataFile.Rows(AllRows));
            });
            Assert.Equal(18, before.Length);
            Assert.Equal(before, after);
            // The matrix import names its data file after the text file, without the matrix
            // suffix.
            Assert.EndsWith("Site.Belrilin", made);
        }
    

        [Fact]
        public void ExportSelectedDataWritesTheChosenConstituentAndWells()
        {
            string file = Path.Combine(DataFile.TempFolder(), "selected data.txt");
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                TheProgram.Pick(view, "Arsenic");
                // Unchecks the third well, so only MW-1 and MW-2 Arsenic rows are written.
                view.clbWells.SetItemChecked(2, false);
                TheProgram.AnswerFile(file);
                Click(view, "mnuFile_ExportSelectedData");
            });
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(7, lines.Length);
            // Each line gives well, gradient, constituent, a "n/a" column, units, date, then
            // detect, limit, flag and value columns, with "n/a" where a field is empty.
            Assert.Equal("MW-1\tu\tArsenic\tn/a\tmg/l\t09/16/2019\tn/a\t0.005\tND\t", lines[2]);
            Assert.Equal("MW-2\td\tArsenic\tn/a\tmg/l\t09/16/2019\tn/a\tn/a\tJ\t0.025", lines[5]);
        }

        [Fact]
        public void ShowDataFileInFolderOpensTheDataFilesFolder()
        {
            string site = null;
            TheProgram.Run(view =>
            {
                site = DataFile.Import(view, DataFile.Sample);
                Click(view, "mnuFile_ShowDataFileInFolder");
            });
            // Opened(1) gives the one path the program asked the shell to open: the folder holding
            // the data file.
            Assert.Equal(new[] { Path.GetDirectoryName(site) }, TheProgram.Opened(1));
        }
    }
}
