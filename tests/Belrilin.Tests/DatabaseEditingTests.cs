/*
 * Drives the program's database editing windows through their own controls, then checks the
 * database with SQL. Each test starts the program, imports sample data and opens windows with menu
 * items or buttons. The handler for each dialog is arranged with TheProgram.Answer before the
 * click that opens it, so each Answer line describes the window that the following click or
 * ClickCell brings up. Values are captured in outer variables during the run and asserted after
 * it, along with the messages collected in TheProgram.Dialogs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Belrilin.Tests
{
    public class DatabaseEditingTests
    {
        /// <summary>
        /// Returns the first control with that name among TheProgram.All(form); First throws when
        /// none matches, and the cast throws when the match is not a T.
        /// </summary>
        internal static T Find<T>(Control form, string name) where T : Control => (T)TheProgram.All(form).First(c => c.Name == name);

        /// <summary>
        /// IndexOf gives -1 for an absent entry, so a missing item clears the selection instead of
        /// failing.
        /// </summary>
        internal static void Pick(ComboBox box, string item) => box.SelectedIndex = box.Items.IndexOf(item);

        /// <summary>Clicks a cell of a grid as the mouse does: the grid raises its CellMouseClick.</summary>
        internal static void ClickCell(DataGridView grid, Func<DataGridViewRow, bool> row, int column = 0) =>
            typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] {
                new DataGridViewCellMouseEventArgs(column, grid.Rows.Cast<DataGridViewRow>().First(row).Index, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });

        /// <summary>
        /// Builds a row test for ClickCell: a row matches when its fourth cell holds that date, so
        /// On(2019, 3, 15) picks the first row dated 03/15/2019; a cell that is not a DateTime
        /// makes the unboxing cast throw.
        /// </summary>
        internal static Func<DataGridViewRow, bool> On(int year, int month, int day) => r => (DateTime)r.Cells[3].Value == new DateTime(year, month, day);

        /// <summary>File &gt; Edit, <paramref name="steps"/> in the database window, then closes it.</summary>
        internal static void EditDatabase(View view, Action<DB> steps)
        {
            // A failing step is stored instead of thrown inside the handler, so db.Close() still
            // runs; it is rethrown afterwards, wrapped, with the step's exception as the inner
            // one.
            Exception failure = null;
            // Arranged before the menu click below, because that click is what opens the database
            // window.
            TheProgram.Answer<DB>(db => { try { steps(db); } catch (Exception ex) { failure = ex; } db.Close(); });
            TheProgram.Item(view, "mnuFile_Edit").PerformClick();
            if (failure != null) throw new Exception("in the database window", failure);
        }

        /// <summary>
        /// Flattens each result row into one comma-joined string, so name, date and value become
        /// text like "MW-1,03/15/2019 00:00:00,0.015" that is compared as a whole.
        /// </summary>
        static string[] Rows(string sql) => DataFile.Rows(sql).Select(r => string.Join(",", r)).ToArray();

        /// <summary>
        /// Ends with a space after its WHERE clause, so callers append "AND ..." conditions and an
        /// ORDER BY directly.
        /// </summary>
        const string Arsenic = "SELECT m.name, d.sampledate, d.observed, d.mdl, d.userflags, d.systemflags FROM data d JOIN monitoringPoint m ON m.monitoringPointID = d.monitoringPointID JOIN constituent c ON c.constituentID = d.constituentID WHERE c.name = 'Arsenic' ";

        [Fact]
        public void SampleRecordsAreEditedAddedAndDeletedAndAMissingOneIsShown()
        {
            string[] missing = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                EditDatabase(view, db =>
                {
                    var grid = Find<DataGridView>(db, "dataGridView1");
                    Pick(Find<ComboBox>(db, "cmbxMP"), "MW-1 (u)");
                    Pick(Find<ComboBox>(db, "cmbxConstituent"), "Arsenic (mg/l)");
                    // Handles the record opened by the ClickCell below: the first Save with "abc"
                    // must be refused with "Invalid observed value.", then a valid value and the
                    // flag J are saved, as the first expected row shows.
                    TheProgram.Answer<EditDBRecord>(r => { r.tbxObserved.Text = "abc"; TheProgram.Press(r, "Save"); r.tbxObserved.Text = "0.015"; r.tbxFlags.Text = "J"; TheProgram.Press(r, "Save"); });
                    ClickCell(grid, On(2019, 3, 15), 12);
                    // Handles the new record from btnNewRecord: the impossible date 13/45/2020 is
                    // refused with "Invalid Date.", and the second Save stores a MW-2 record for
                    // 05/01/2020.
                    TheProgram.Answer<EditDBRecord>(r => { Pick(r.cmbxMP, "MW-2 (d)"); r.rbtnNDPQL.Checked = true; r.tbxMDL.Text = "0.003"; r.tbxDate.Text = "13/45/2020"; TheProgram.Press(r, "Save"); r.tbxDate.Text = "05/01/2020"; TheProgram.Press(r, "Save"); });
                    Find<Button>(db, "btnNewRecord").PerformClick();
                    // Deletes the record opened by the next ClickCell, the MW-1 Arsenic sample of
                    // 09/16/2019.
                    TheProgram.Answer<EditDBRecord>(r => TheProgram.Press(r, "Delete This Record..."));
                    ClickCell(grid, On(2019, 9, 16), 12);
                    var dates = Find<ComboBox>(db, "cmbxDate");
                    // The blank check keeps DateTime.Parse from throwing on an empty entry;
                    // FindIndex then selects 09/16/2019, the date whose Arsenic sample was just
                    // deleted.
                    dates.SelectedIndex = dates.Items.Cast<string>().ToList().FindIndex(d => d != "" && DateTime.Parse(d) == new DateTime(2019, 9, 16));
                    Pick(Find<ComboBox>(db, "cmbxConstituent"), "");
                    Find<CheckBox>(db, "cbxShowMissingData").Checked = true;
                    // Yellow rows are the ones shown as missing; each is recorded as its first and
                    // third cells, and only "Arsenic MW-1" is expected, for the deleted sample.
                    missing = grid.Rows.Cast<DataGridViewRow>().Where(r => r.DefaultCellStyle.BackColor == System.Drawing.Color.Yellow).Select(r => r.Cells[0].Value + " " + r.Cells[2].Value).ToArray();
                });
                // sampledate is compared as text, so > '2020-04' keeps samples from April 2020 on,
                // along with all MW-1 rows; the edited row, the other MW-1 row and the new MW-2
                // row are expected, and the deleted 09/16/2019 row must be absent.
                Assert.Equal(new[] { "MW-1,03/15/2019 00:00:00,0.015,-999,J,0", "MW-1,03/16/2020 00:00:00,0.012,-999,,0", "MW-2,05/01/2020 00:00:00,-999,-0.003,,1" },
                    Rows(Arsenic + "AND (m.name = 'MW-1' OR d.sampledate > '2020-04') ORDER BY m.name, d.sampledate"));
            });
            Assert.Equal(new[] { "Arsenic MW-1" }, missing);
            Assert.Contains(TheProgram.Dialogs, d => d.Contains("Invalid observed value."));
            Assert.Contains(TheProgram.Dialogs, d => d.Contains("Invalid Date."));
        }

        [Fact]
        public void ConstituentsAreEditedWithTheirDataRescaledAddedDeletedAndTheirLimitsSavedAndLoaded()
        {
            string sdd = Path.Combine(DataFile.TempFolder(), "limits.sdd");
            string[] saved = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                EditDatabase(view, db =>
                {
                    Find<TabControl>(db, "tabControl1").SelectedTab = Find<TabPage>(db, "tabPageConstituents");
                    var grid = Find<DataGridView>(db, "dataGridViewConstituents");
                    // Handles Arsenic, opened by the ClickCell below: the first Save with lower
                    // limit "one" is refused with "Lower compliance limit must be a number.", then
                    // the valid limits, label and digit count are saved.
                    TheProgram.Answer<EditDBConst>(c =>
                    {
                        c.tbxUnits.Text = "ug/l"; c.tbxCAS.Text = "7440-38-2"; c.tbxAltMDL.Text = "0.5"; c.tbxUCL.Text = "10"; c.tbxLCL.Text = "one";
                        TheProgram.Press(c, "Save");
                        c.tbxLCL.Text = "1"; c.tbxAdlLimit.Text = "5"; c.tbxAdlLimitLabel.Text = "MCL"; c.tbxSigDigits.Text = "2";
                        TheProgram.Press(c, "Save");
                    });
                    ClickCell(grid, r => (string)r.Cells[0].Value == "Arsenic");
                    // Handles the new constituent from btnNewConstituent, named Lead with mg/l
                    // units.
                    TheProgram.Answer<EditDBConst>(c => { c.tbxName.Text = "Lead"; c.tbxUnits.Text = "mg/l"; TheProgram.Press(c, "Save"); });
                    Find<Button>(db, "btnNewConstituent").PerformClick();
                    // Deletes Chloride, opened by the next ClickCell; the last assertion checks
                    // that no data row still points to a constituentID that no longer exists.
                    TheProgram.Answer<EditDBConst>(c => TheProgram.Press(c, "Delete This Constituent..."));
                    ClickCell(grid, r => (string)r.Cells[0].Value == "Chloride");
                    // Each of the two buttons asks for a file, so the path is answered before each
                    // one.
                    TheProgram.AnswerFile(sdd);
                    Find<Button>(db, "btnSaveColumnsAs").PerformClick();
                    saved = File.ReadAllLines(sdd);
                    // One tab-separated line for Lead; loading it gives Lead the 0.015 limit seen
                    // in its expected row.
                    File.WriteAllText(sdd, "Lead\tn/a\tmg/l\t\t\t0.015\t\t\t\t3\t\n");
                    TheProgram.AnswerFile(sdd);
                    Find<Button>(db, "btnLoadSaved").PerformClick();
                });
                Assert.Equal(new[] { "Arsenic,7440-38-2,ug/l,0.5,-999,10,1,5,MCL,2", "Lead,n/a,mg/l,-999,-999,0.015,-999,-999, ,0" },
                    Rows("SELECT name, cas, units, alternateMDL, alternatePQL, ComplianceLimit, LowerComplianceLimit, additionalLimit, additionalLimitLabel, numSigDigits FROM constituent ORDER BY name"));
                Assert.Equal(new[] { "MW-1,03/15/2019 00:00:00,10,-999,,0", "MW-1,09/16/2019 00:00:00,-999,-5,,1" }, Rows(Arsenic + "AND m.name = 'MW-1' AND d.sampledate < '2020-01' ORDER BY d.sampledate"));
                Assert.Empty(DataFile.Rows("SELECT * FROM data WHERE constituentID NOT IN (SELECT constituentID FROM constituent)"));
            });
            // Field 9 of the saved tab-separated line is dropped before comparing, so fields 0 to
            // 8 and 10 must equal the ten expected values.
            Assert.Equal("Arsenic,7440-38-2,ug/l,0.5,,10,1,5,MCL,2", string.Join(",", saved[0].Split('\t').Where((f, i) => i != 9)));
            Assert.Contains(TheProgram.Dialogs, d => d.Contains("Lower compliance limit must be a number."));
        }

        [Fact]
        public void MonitoringPointsAreRenamedRegradedAndAdded()
        {
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                EditDatabase(view, db =>
                {
                    Find<TabControl>(db, "tabControl1").SelectedTab = Find<TabPage>(db, "tabPageMPs");
                    // Handles MW-3, opened by the ClickCell below: "MW-1" is refused as already in
                    // the database, "MW 3" for its space, and the third Save renames it MW-3B with
                    // an up gradient, keeping ID 2.
                    TheProgram.Answer<EditDBMP>(m => { m.tbxName.Text = "MW-1"; TheProgram.Press(m, "Save"); m.tbxName.Text = "MW 3"; TheProgram.Press(m, "Save"); m.tbxName.Text = "MW-3B"; m.rbtnUpGradient.Checked = true; TheProgram.Press(m, "Save"); });
                    ClickCell(Find<DataGridView>(db, "dataGridViewMPs"), r => (string)r.Cells[0].Value == "MW-3");
                    // Handles the point from btnNewMP, which is saved as MW-4 with a down gradient
                    // and gets the next ID, 3.
                    TheProgram.Answer<EditDBMP>(m => { m.tbxName.Text = "MW-4"; m.rbtnDownGradient.Checked = true; TheProgram.Press(m, "Save"); });
                    Find<Button>(db, "btnNewMP").PerformClick();
                });
                Assert.Equal(new[] { "0,MW-1,u", "1,MW-2,d", "2,MW-3B,u", "3,MW-4,d" }, Rows("SELECT * FROM monitoringPoint ORDER BY monitoringPointID"));
            });
            Assert.Contains(TheProgram.Dialogs, d => d.Contains("Name cannot contain spaces"));
            Assert.Contains(TheProgram.Dialogs, d => d.Contains("name is already in the database"));
        }

        [Fact]
        public void AliasesMergeAConstituentAndAMonitoringPointAndABackupIsMade()
        {
            string backup = Path.Combine(DataFile.TempFolder(), "backup.Belrilin");
            string aliases = null;
            TheProgram.Run(view =>
            {
                // The extra line adds an "As" sample at MW-1 on 06/15/2020, giving a second
                // constituent to merge into Arsenic.
                DataFile.Import(view, DataFile.Sample + "MW-1\tu\t06/15/2020\tAs\tmg/l\t0.013\t\n");
                EditDatabase(view, db =>
                {
                    Find<TabControl>(db, "tabControl1").SelectedTab = Find<TabPage>(db, "tabPageConstituents");
                    // Merges As into Arsenic, then writes a backup to the answered path before
                    // closing; the merge is recorded as "As>>>Arsenic" in aliases.txt.
                    TheProgram.Answer<Aliasing>(a =>
                    {
                        Pick(Find<ComboBox>(a, "cmbxRemove"), "As (mg/l)");
                        Pick(Find<ComboBox>(a, "cmbxMoveTo"), "Arsenic (mg/l)");
                        TheProgram.Press(a, "Perform Operation");
                        TheProgram.AnswerFile(backup);
                        TheProgram.Press(a, "Create Backup Copy...");
                        a.Close();
                    });
                    Find<Button>(db, "btnAliasConst").PerformClick();
                    Find<TabControl>(db, "tabControl1").SelectedTab = Find<TabPage>(db, "tabPageMPs");
                    // Merges MW-3 into MW-2, then attempts "DELETED (d)" into MW-1; the assertions
                    // show that ID 2 is kept under the name DELETED with no data counted under it.
                    TheProgram.Answer<Aliasing>(a =>
                    {
                        Pick(Find<ComboBox>(a, "cmbxRemove"), "MW-3 (d)");
                        Pick(Find<ComboBox>(a, "cmbxMoveTo"), "MW-2 (d)");
                        TheProgram.Press(a, "Perform Operation");
                        Pick(Find<ComboBox>(a, "cmbxRemove"), "DELETED (d)");
                        Pick(Find<ComboBox>(a, "cmbxMoveTo"), "MW-1 (u)");
                        TheProgram.Press(a, "Perform Operation");
                        a.Close();
                    });
                    Find<Button>(db, "btnAliasMP").PerformClick();
                });
                Assert.Equal(new[] { "Arsenic", "Chloride" }, Rows("SELECT name FROM constituent ORDER BY name"));
                Assert.Equal(new[] { "MW-1,06/15/2020 00:00:00,0.013,-999,,0" }, Rows(Arsenic + "AND d.sampledate > '2020-04'"));
                Assert.Equal(new[] { "MW-1,7", "MW-2,12" }, Rows("SELECT m.name, COUNT(*) FROM data d JOIN monitoringPoint m ON m.monitoringPointID = d.monitoringPointID GROUP BY m.name ORDER BY m.name"));
                Assert.Equal(new[] { "DELETED" }, Rows("SELECT name FROM monitoringPoint WHERE monitoringPointID = 2"));
                aliases = File.ReadAllText(Path.Combine(TheProgram.Folder, "util", Program.currentDataFile, "aliases.txt"));
            });
            Assert.Equal("As>>>Arsenic", aliases.Trim());
            Assert.True(File.Exists(backup));
            Assert.Contains(TheProgram.Dialogs, d => d.Contains("Settings are incomplete or invalid."));
        }

        [Fact]
        public void AFileOfAnotherFacilityIsGivenTheChosenOneWhenOpened()
        {
            string facility = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                DataFile.Rows("UPDATE other SET facilityName = 'Acme'");
                TheProgram.Item(view, "mnuFile_Exit").PerformClick();
            });
            // Arranged before Again reopens the program: a double-click with nothing chosen must
            // give "You must select a row.", then Demo/Demo is chosen and confirmed.
            TheProgram.Answer<SelectClient>(c =>
            {
                var list = Find<ListBox>(c, "lbxMain");
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
                list.SelectedIndex = list.Items.IndexOf("Demo/Demo");
                TheProgram.Press(c, "OK");
            });
            // The reopened file must carry the chosen facility, Demo, in place of the Acme set
            // before exit.
            TheProgram.Again(view => facility = Rows("SELECT facilityName FROM other").Single());
            Assert.Equal("Demo", facility);
            Assert.Contains(TheProgram.Dialogs, d => d.Contains("You must select a row."));
        }

        [Fact]
        public void ObservationsAreEditedAddedAndDeletedFromTheListAndAWellChangesGradient()
        {
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                TheProgram.Pick(view, "Arsenic");
                // Maps a well name without gradient and a date to that observation's index in
                // Program.viewDataSet, which is used as the clbObs index; First throws if there is
                // no such pair.
                Func<string, int, int, int, int> obs = (mp, y, m, d) => Enumerable.Range(0, Program.viewDataSet.Count).First(i => Program.viewDataSet[i].MP.strNameNoGradient == mp && Program.viewDataSet[i].date == new DateTime(y, m, d));
                view.clbObs.SelectedIndex = obs("MW-2", 2019, 9, 16);
                // Handles mnuObs_Edit_DB: "x" is refused with the value message, then 0.03 is
                // stored for MW-2 on 09/16/2019.
                TheProgram.Answer<EditObs>(e => { e.tbxValue.Text = "x"; TheProgram.Press(e, "OK"); e.tbxValue.Text = "0.03"; TheProgram.Press(e, "OK"); });
                TheProgram.Item(view, "mnuObs_Edit_DB").PerformClick();
                // Handles mnuObs_Add_DB: 02/30/2020 does not exist and is refused with "Date is
                // not valid.", then a MW-3 "<0.004" sample is added on 06/15/2020.
                TheProgram.Answer<EditObs>(e => { e.cbxMP.Text = "MW-3"; e.tbxValue.Text = "<0.004"; e.tbxDate.Text = "02/30/2020"; TheProgram.Press(e, "OK"); e.tbxDate.Text = "06/15/2020"; TheProgram.Press(e, "OK"); });
                TheProgram.Item(view, "mnuObs_Add_DB").PerformClick();
                view.clbObs.SelectedIndex = obs("MW-1", 2019, 3, 15);
                TheProgram.Item(view, "mnuObs_Delete_DB").PerformClick();
                // Well entries carry more text after the name, so MW-1 is found by its "MW-1 "
                // prefix.
                view.clbWells.SelectedIndex = view.clbWells.Items.IndexOf(view.clbWells.Items.Cast<object>().First(w => w.ToString().StartsWith("MW-1 ")));
                TheProgram.Item(view, "mnuWell_ChangeGradient").PerformClick();
                Assert.Equal(new[] { "MW-1,09/16/2019 00:00:00,-999,-0.005,,1", "MW-1,03/16/2020 00:00:00,0.012,-999,,0", "MW-2,09/16/2019 00:00:00,0.03,-999,J,0", "MW-3,06/15/2020 00:00:00,-999,0.004,,1" },
                    Rows(Arsenic + "AND (m.name = 'MW-1' OR (m.name = 'MW-2' AND d.sampledate LIKE '2019-09%') OR d.sampledate > '2020-04') ORDER BY m.name, d.sampledate"));
                Assert.Equal(new[] { "d" }, Rows("SELECT gradient FROM monitoringPoint WHERE name = 'MW-1'"));
            });
            Assert.Contains(TheProgram.Dialogs, d => d.Contains("Date is not valid."));
            Assert.Contains(TheProgram.Dialogs, d => d.Contains("Value is not valid"));
        }
    }
}
