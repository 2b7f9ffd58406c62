/*
 * Drives the running program's main window as a user would, one test per scenario. Each test
 * imports DataFile.Sample, picks a constituent or the multiple-constituent mode, and clicks menu
 * items by name. Any dialog a click opens must have its answer queued first with Type, Untick or
 * TheProgram.Answer. The steps run inside TheProgram.Run on the program's own thread, so they copy
 * what they read into locals. The assertions check those locals after Run has returned and the
 * window is closed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Belrilin.Tests.TheProgram;
using static Belrilin.Tests.DatabaseEditingTests;

namespace Belrilin.Tests
{
    public class SelectionTests
    {
        /// <summary>
        /// Finds the item by Name among every ToolStrip field of View, context menus included, and
        /// clicks it without opening any menu.
        /// </summary>
        static void Click(View view, string item) => TheProgram.Item(view, item).PerformClick();

        /// <summary>
        /// Reads only the top-level constituent nodes; the well nodes under them are ignored.
        /// </summary>
        static string[] Checked(TreeView tree) => tree.Nodes.Cast<TreeNode>().Where(n => n.Checked).Select(n => n.Text).ToArray();

        [Fact]
        public void PickingAConstituentListsItsObservationsAndTheMultipleModeItsPairs()
        {
            // Captured by the lambda and filled on the program's thread; Run returns only after
            // the window has closed.
            string summary = null; int observations = 0; string[] tree = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                Pick(view, "Arsenic");
                observations = view.clbObs.Items.Count;
                summary = view.lblSummaryStats.Text;
                Pick(view, View.multConsts);
                // Flattens the tree to "constituent:well,well" strings, so one array compares
                // constituents and their wells together.
                tree = view.treeviewGroup.Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + string.Join(",", n.Nodes.Cast<TreeNode>().Select(w => w.Text))).ToArray();
            });
            Assert.Equal(9, observations);
            // Of Arsenic's 9 observations, 2 are censored, and the summary label reports both
            // counts.
            Assert.Contains("Observations = 9", summary);
            Assert.Contains("Censored = 2", summary);
            Assert.Equal(new[] { "Arsenic (mg/l):MW-1,MW-2,MW-3", "Chloride (mg/l):MW-1,MW-2,MW-3" }, tree);
        }

        [Fact]
        public void WellDateAndObservationMenusNarrowTheData()
        {
            int afterWells = 0, afterFlag = 0, afterDates = 0;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                Pick(view, "Arsenic");
                // SelectedIndex stands for the right-clicked row that the well menu acts on.
                view.clbWells.SelectedIndex = 1;            // MW-2, right-clicked
                Click(view, "mnuWell_Deselect_Below");     // drops MW-3
                afterWells = view.clbObs.Items.Count;
                // Queued before the click: the flag menu asks for a flag, and this answers it with
                // "j".
                Type("j");
                Click(view, "mnuObs_DeselectByFlag");      // drops MW-2's J value
                // CheckedItems counts ticks; the flag menu unticks but keeps the item listed, so
                // Items.Count would still be 6.
                afterFlag = view.clbObs.CheckedItems.Count;
                view.clbDates.Focus();                      // right-click on 03/16/2020
                // The chained assignment sets both SelectedIndex and Tag to 2, the third date.
                view.clbDates.Tag = view.clbDates.SelectedIndex = 2;
                Click(view, "mnuDate_Deselect_Above");
                afterDates = view.clbObs.Items.Count;
            });
            // 6 is Arsenic's 9 observations less MW-3's three; after the date menu only 2 stay
            // listed.
            Assert.Equal(6, afterWells);
            Assert.Equal(5, afterFlag);
            Assert.Equal(2, afterDates);
        }

        [Fact]
        public void TreeRulesSelectByPercentDetectsInBackgroundAndInvert()
        {
            string[] none = null, detected = null, inverted = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                Pick(view, View.multConsts);
                // Clears every check so that the rule below alone decides what gets checked.
                Click(view, "treeViewMenuStrip_DeSelect_Everything");
                none = Checked(view.treeviewGroup);
                Type("70"); // MW-1 (background): Arsenic 2 of 3 detects, Chloride 3 of 3
                // With 70 typed, Arsenic's 2 of 3 (66.7%) misses the threshold and Chloride's 3 of
                // 3 (100%) passes.
                Click(view, "treeViewMenuStrip_Select_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan");
                detected = Checked(view.treeviewGroup);
                // Inverting the constituents turns the one checked constituent off and the
                // unchecked one on.
                Click(view, "treeViewMenuStrip_InvertSelections_Constituents");
                inverted = Checked(view.treeviewGroup);
            });
            Assert.Empty(none);
            Assert.Equal(new[] { "Chloride (mg/l)" }, detected);
            Assert.Equal(new[] { "Arsenic (mg/l)" }, inverted);
        }

        [Fact]
        public void ListOfSelectedPairsSortedByConstituentAndByWell()
        {
            string[] listed = null, byWell = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                Pick(view, View.multConsts);
                // Node 1 is Chloride and its node 2 is MW-3, which is why Chloride lists only MW-1
                // and MW-2 below.
                view.treeviewGroup.Nodes[1].Nodes[2].Checked = false; // Chloride at MW-3
                // Each report opens a print preview; the queued answer closes it so the click
                // returns.
                TheProgram.Answer<CoolPrintPreviewDialog>(f => f.Close());
                Click(view, "selectionsMenuStrip_Reports_Pairs_SortByConstituent");
                // The report's lines come back through Program.genericObject as a string array;
                // its null entries are dropped before comparing.
                listed = ((string[])Program.genericObject).Where(s => s != null).ToArray();
                TheProgram.Answer<CoolPrintPreviewDialog>(f => f.Close());
                Click(view, "selectionsMenuStrip_Reports_Pairs_SortByWell");
                byWell = ((string[])Program.genericObject).Where(s => s != null).ToArray();
            });
            Assert.Equal(new[] { "Arsenic (mg/l)", "MW-1, MW-2, MW-3", "Chloride (mg/l)", "MW-1, MW-2" }, listed);
            Assert.Equal(new[] { "MW-1", "Arsenic (mg/l), Chloride (mg/l)", "MW-2", "Arsenic (mg/l), Chloride (mg/l)", "MW-3", "Arsenic (mg/l)" }, byWell);
        }

        [Fact]
        public void AlternateValuesTransformedThenReset()
        {
            string[] multiplied = null, added = null, reset = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                Pick(view, "Chloride");
                Type("2");
                // Chloride at MW-1 is 12, 14, 11, so doubling gives 24, 28, 22.
                Click(view, "mnuObs_AlternateValues_Transform_Multiply");
                multiplied = Program.viewDataSet.Cast<DataPoint>().Take(3).Select(d => d.altval).ToArray();
                Type("1");
                // Add works on the multiplied alternate values: 24 + 1 = 25, not 12 + 1.
                Click(view, "mnuObs_AlternateValues_Transform_Add");
                added = Program.viewDataSet.Cast<DataPoint>().Take(3).Select(d => d.altval).ToArray();
                Click(view, "mnuObs_AlternateValues_OriginalValues");
                reset = Program.viewDataSet.Cast<DataPoint>().Take(3).Select(d => d.altval).ToArray();
            });
            Assert.Equal(new[] { "24", "28", "22" }, multiplied);
            Assert.Equal(new[] { "25", "29", "23" }, added);
            // OriginalValues clears every alternate value back to null.
            Assert.All(reset, Assert.Null);
        }

        [Fact]
        public void ViewSavedUnderANameIsOpenedAgainWithItsWells()
        {
            bool saved = false; string[] wells = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                Pick(view, "Arsenic");
                view.clbWells.SelectedIndex = 1;
                Click(view, "mnuWell_Deselect_Below");
                // The name dialog here has a Save button rather than OK.
                Type("Mine", "Save");
                Click(view, "mnuFile_SaveViewAs");
                saved = System.IO.File.Exists(System.IO.Path.Combine(TheProgram.Folder, "util", "Site", "Mine.vi1"));
                Click(view, "mnuWell_Select_All");
                // Selecting all wells leaves unsaved changes; answering No keeps the file as
                // saved, with MW-3 dropped.
                TheProgram.Answer("Save changes", "No");
                // Picks "Mine" in the view list and opens it when mnuFile_SelectView shows the
                // dialog.
                TheProgram.Answer<SelectView>(f => { TheProgram.All(f).OfType<ListBox>().First().SelectedItem = "Mine"; TheProgram.Press(f, "Open"); });
                Click(view, "mnuFile_SelectView");
                wells = view.clbWells.CheckedItems.Cast<string>().ToArray();
            });
            Assert.True(saved);
            // MW-3 stays dropped, so the view was read back from Mine.vi1 and not from the unsaved
            // Select All.
            Assert.Equal(new[] { "MW-1 (u)", "MW-2 (d)" }, wells);
        }

        [Fact]
        public void ResetButtonShownByTheIniSavesTheViewAndReadsItBack()
        {
            bool hidden = true, shown = false; string vi3 = null, constituent = null; string[] wells = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                // Read before the ini is edited; that edit affects only the next run.
                hidden = view.btnReset.Visible;
                string iniPath = System.IO.Path.Combine(TheProgram.Folder, "util", "Site", "Belrilin.ini");
                // Turns the reset button on by rewriting the setting in the site's Belrilin.ini.
                System.IO.File.WriteAllText(iniPath, System.IO.File.ReadAllText(iniPath).Replace("SHOW_RESET_BUTTON_IN_VIEW=false", "SHOW_RESET_BUTTON_IN_VIEW=true"));
            });
            // Again skips LayOut, so the second run reads the edited ini and the data left by the
            // first run.
            TheProgram.Again(view =>
            {
                shown = view.btnReset.Visible;
                Pick(view, "Arsenic");
                view.clbWells.SelectedIndex = 1;
                Click(view, "mnuWell_Deselect_Below");     // drops MW-3
                view.btnReset.PerformClick();
                // The .vi3 file is named after the current view.
                vi3 = System.IO.File.ReadAllText(System.IO.Path.Combine(TheProgram.Folder, "util", "Site", Program.currentViewName + ".vi3"));
                wells = view.clbWells.CheckedItems.Cast<string>().ToArray();
                constituent = view.cmbxConstituent.Text + " " + view.clbObs.Items.Count;
            });
            Assert.False(hidden);
            Assert.True(shown);
            // The expected file holds only the dropped well's label, wrapped in U+FFFF characters.
            Assert.Equal("\uFFFFMW-3 (d)\uFFFF", vi3);
            Assert.Equal(new[] { "MW-1 (u)", "MW-2 (d)" }, wells);
            // The reset keeps Arsenic as the constituent and its 6 observations from MW-1 and
            // MW-2.
            Assert.Equal("Arsenic (mg/l) 6", constituent);
        }

        /// <summary>
        /// Clicks the menu item, then parses the first take alternate values; double.Parse throws
        /// if one is still null.
        /// </summary>
        static double[] AltValues(View view, string item, int take = 3)
        {
            Click(view, item);
            return Program.viewDataSet.Cast<DataPoint>().Take(take).Select(d => double.Parse(d.altval)).ToArray();
        }

        [Fact]
        public void AlternateValuesDeseasonalizedAndDetrended()
        {
            double[] deseasonalized = null, leastSquares = null, sens = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                Pick(view, "Chloride");                                    // MW-1: 12, 14, 11 on days 0, 185, 367
                // Each value less its month's mean plus the overall mean: 12 − 11.5 + 37/3 = 12
                // 5/6.
                deseasonalized = AltValues(view, "mnuObs_AlternateValues_Deseasonalize");
                // The detrend expectations start from the original 12, 14, 11, not from the
                // deseasonalized values.
                leastSquares = AltValues(view, "mnuObs_AlternateValues_Detrend_LeastSquare");
                sens = AltValues(view, "mnuObs_AlternateValues_Detrend_SensSlope");
            });
            // mean 37/3; March (12, 11) averages 11.5, September 14
            Assert.Equal(new[] { 12 + 5 / 6.0, 12 + 1 / 3.0, 11 + 5 / 6.0 }, deseasonalized, new Close(6));
            // Days 0, 185 and 367 have mean 184, so the centred days are −184, 1 and 183.
            double[] days = { -184, 1, 183 }, values = { 12, 14, 11 }; // days from their mean
            // The centred days sum to zero, so Σd·v equals Σd·(v − mean) and the values need no
            // centring.
            double slope = (-184 * 12 + 14 + 183 * 11) / (184.0 * 184 + 1 + 183 * 183);
            // Each value loses the fitted trend at its centred day, which keeps the mean at 37/3.
            Assert.Equal(values.Select((v, k) => v - slope * days[k]), leastSquares, new Close(6));
            // pairwise slopes 2/185, -1/367, -3/182: the median is -1/367 per day
            Assert.Equal(values.Select((v, k) => v + days[k] / 367), sens, new Close(6));
        }

        [Fact]
        public void AlternateValuesFromNonDetectsFlowResidualsAndTransforms()
        {
            string[] quantified = null; double[] copied = null, flow = null, residuals = null, power = null;
            TheProgram.Run(view =>
            {
                // Appends three tab-separated Flow records for MW-1, values 1, 2 and 4, on the
                // same three dates as the sample.
                DataFile.Import(view, DataFile.Sample + "MW-1\tu\t03/15/2019\tFlow\tcfs\t1\t\nMW-1\tu\t09/16/2019\tFlow\tcfs\t2\t\nMW-1\tu\t03/16/2020\tFlow\tcfs\t4\t\n");
                Pick(view, "Arsenic");
                Click(view, "mnuObs_AlternateValues_QuantifiedNDs");
                quantified = Program.viewDataSet.Cast<DataPoint>().Take(3).Select(d => d.altval).ToArray();
                // Copies the alternate values into fTransformedVal, which holds doubles, so the
                // next assert compares with tolerance.
                Click(view, "mnuObs_AlternateValues_AltValuesIntoOriginalValues");
                copied = Program.viewDataSet.Cast<DataPoint>().Take(3).Select(d => d.fTransformedVal).ToArray();
                Pick(view, "Chloride");
                flow = AltValues(view, "mnuObs_AlternateValues_FlowAdjust");   // MW-2 and MW-3 have no flow: Continue
                residuals = AltValues(view, "mnuObs_AlternateValues_Transform_Residuals");
                Click(view, "mnuObs_AlternateValues_OriginalValues");
                // Power then acts on the log values, giving ln(v)² as the last assert expects.
                Click(view, "mnuObs_AlternateValues_Transform_NaturalLog");
                Type("2");
                power = AltValues(view, "mnuObs_AlternateValues_Transform_Power");
            });
            Assert.Equal(new[] { "0.01", "0.0025", "0.012" }, quantified);     // the non-detect <0.005 at half its limit
            Assert.Equal(new[] { 0.01, 0.0025, 0.012 }, copied, new Close(6));
            // ln(Chloride) on ln(flow): slope ln(11/12)/(2 ln 2); each value loses slope (ln flow - ln 2), then all move back to the mean 37/3
            double b = Math.Log(11 / 12.0) / (2 * Math.Log(2)), low = 12 * Math.Exp(b * Math.Log(2)), shift = 37 / 3.0 - (2 * low + 14) / 3;
            // Both low and 11·e^(−b ln 2) equal √132 ≈ 11.49, which is why shift counts low twice.
            Assert.Equal(new[] { low + shift, 14 + shift, 11 * Math.Exp(-b * Math.Log(2)) + shift }, flow, new Close(4));
            Assert.Equal(flow.Select(v => v - 37 / 3.0), residuals, new Close(3));   // from the flow-adjusted values, which keep the mean 37/3
            Assert.Equal(new[] { 12.0, 14, 11 }.Select(v => Math.Log(v) * Math.Log(v)), power, new Close(6));
        }

        /// <summary>
        /// Compares doubles within 10^−digits, so Close(6) accepts differences under 0.000001.
        /// </summary>
        class Close : System.Collections.Generic.IEqualityComparer<double>
        {
            readonly double tolerance;
            public Close(int digits) { tolerance = Math.Pow(10, -digits); }
            public bool Equals(double x, double y) => Math.Abs(x - y) < tolerance;
            /// <summary>
            /// One hash for all values means no two values that Equals accepts can get different
            /// hashes.
            /// </summary>
            public int GetHashCode(double d) => 0;
        }

        [Fact]
        public void TreeRulesByVocMostRecentDetectAndAllNonDetectPairs()
        {
            string[] voc = null, notVoc = null, recent = null, caScope = null; string[] benzeneAfterNonDetects = null;
            TheProgram.Run(view =>
            {
                // Lists checked pairs as the constituent's first word plus the well, e.g. "Benzene
                // MW-3".
                string[] CheckedPairs() => view.treeviewGroup.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>().Where(w => w.Checked).Select(w => n.Text.Split(' ')[0] + " " + w.Text)).ToArray();
                // Benzene is added with non-detects at MW-2 on both dates; MW-3 has <1 and then a
                // detect of 2 on 03/16/2020.
                DataFile.Import(view, DataFile.Sample + "MW-2\td\t03/15/2019\tBenzene\tug/l\t<1\t\nMW-2\td\t09/16/2019\tBenzene\tug/l\t<1\t\nMW-3\td\t09/16/2019\tBenzene\tug/l\t<1\t\nMW-3\td\t03/16/2020\tBenzene\tug/l\t2\t\n");
                Pick(view, View.multConsts);
                Click(view, "treeViewMenuStrip_DeSelect_Everything");
                Click(view, "treeViewMenuStrip_Select_Where_Constituent_IsVOC");
                voc = Checked(view.treeviewGroup);
                Click(view, "treeViewMenuStrip_Select_Where_Constituent_IsNotVOC");
                // Selecting non-VOCs and then deselecting VOCs leaves exactly the two non-VOC
                // constituents checked.
                Click(view, "treeViewMenuStrip_DeSelect_Where_Constituent_IsVOC");
                notVoc = Checked(view.treeviewGroup);
                Click(view, "treeViewMenuStrip_DeSelect_Everything");
                // Of the Benzene pairs, only MW-3 is detected on the latest date after only
                // non-detects before.
                Click(view, "treeViewMenuStrip_Select_Where_Pair_IsDetect_InMostRecentSampleAndNotPreviously"); // sampleDate >= #03/16/2020#
                recent = CheckedPairs();
                Click(view, "treeViewMenuStrip_Select_Everything");
                // Benzene at MW-2 is 100% non-detect and drops out, while MW-3 with its detect
                // stays.
                Click(view, "treeViewMenuStrip_Deselect100percentND");
                benzeneAfterNonDetects = view.treeviewGroup.Nodes.Cast<TreeNode>().First(n => n.Text.StartsWith("Benzene")).Nodes.Cast<TreeNode>().Where(w => w.Checked).Select(w => w.Text).ToArray();
                // CA's tree item (a right-click adds it) selects pairs under 10% detects before the most recent date
                TheProgram.Answer<CAModAlpha>(f => { foreach (string box in new[] { "tbxWells", "tbxConstituents", "tbxEvals" }) f.Controls.Find(box, true)[0].Text = "2"; TheProgram.Press(f, "OK"); });
                // This menu opens CAModAlpha; the answer queued above fills tbxWells,
                // tbxConstituents and tbxEvals with 2 and presses OK.
                Click(view, "mnuOptions_CA");
                var node = view.treeviewGroup.Nodes[0].Bounds;
                // Raises the protected OnMouseDown by reflection with the right button, 2 pixels
                // inside the first node's bounds.
                typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(view.treeviewGroup, new object[] { new MouseEventArgs(MouseButtons.Right, 1, node.X + 2, node.Y + 2, 0) });
                Click(view, "mnutreeView_CA");
                caScope = CheckedPairs();
            });
            Assert.Equal(new[] { "Benzene (ug/l)" }, voc);
            Assert.Equal(new[] { "Arsenic (mg/l)", "Chloride (mg/l)" }, notVoc);
            Assert.Equal(new[] { "Benzene MW-3" }, recent);
            Assert.Equal(new[] { "MW-1", "MW-3" }, benzeneAfterNonDetects);   // MW-1 has no Benzene data and is left as it was
            Assert.Equal(new[] { "Benzene MW-2", "Benzene MW-3" }, caScope);   // MW-3's one detect is on the most recent date
        }

        /// <summary>Answers the next Large Window: the user clicks the boxes of <paramref name="rows"/>, then closes it ("Save changed selections?" Yes).</summary>
        static void Untick(params int[] rows) => TheProgram.Answer<LargeWindow>(f =>
        {
            // Takes the first CheckedListBox in the window; the rows given to Untick index into
            // it.
            var list = TheProgram.All(f).OfType<CheckedListBox>().First();
            // A left mouse-down at 0,0 is raised on the list before any row is unticked.
            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            // Unticks each given row; rows not listed keep their state.
            foreach (int row in rows) list.SetItemChecked(row, false);
            // Closing raises the save prompt, which the default answer accepts with Yes.
            f.Close();
        });

        [Fact]
        public void ListMenusSortByValueLargeWindowAndBackgroundComplianceDates()
        {
            string firstBySort = null, observations = null; string[] wells = null, afterReport = null; bool twoLists = false;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                Pick(view, "Chloride");
                // The view's data set is reordered, giving the nine Chloride values in ascending
                // order.
                Click(view, "mnuObs_SortBy_Value");
                firstBySort = string.Join(",", Program.viewDataSet.Cast<DataPoint>().Select(d => d.ToDouble()));
                // The well row that the large-window menu is opened on.
                view.clbWells.SelectedIndex = 0;
                // Queued before the click: row 2 of the large window's list is MW-3.
                Untick(2);                                  // MW-3
                Click(view, "mnuWell_LargeWindow");
                Application.DoEvents();                     // the View re-reads the data once the window has closed
                wells = view.clbWells.CheckedItems.Cast<string>().ToArray();
                // Joins the listed count with the first line of the summary label.
                observations = view.clbObs.Items.Count + " " + view.lblSummaryStats.Text.Split('\n')[0];
                view.clbDates.Focus();                      // right-click on the first date
                view.clbDates.Tag = view.clbDates.SelectedIndex = 0;
                // The background compliance choice shows a second dates list, clbDates2.
                Click(view, "mnuDate_backgroundCompliance");
                twoLists = view.clbDates2.Visible;
                Click(view, "mnuGraph_TimeSeries");         // a report rebuilds the wells list from the View's tree
                afterReport = view.clbWells.CheckedItems.Cast<string>().ToArray();
            });
            Assert.Equal("11,12,14,20,22,25,40,45,52", firstBySort);
            Assert.Equal(new[] { "MW-1 (u)", "MW-2 (d)" }, wells);
            // The report must not bring MW-3 back into the wells list.
            Assert.Equal(wells, afterReport);
            // Chloride's 9 observations less MW-3's three.
            Assert.Equal("6 Observations = 6", observations);
            Assert.True(twoLists);
        }

        [Fact]
        public void NewViewThenAnOtherDeleted()
        {
            bool made = false, deleted = false;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                Pick(view, "Arsenic");
                Type("Second");
                Click(view, "mnuFile_NewView");
                string folder = System.IO.Path.Combine(TheProgram.Folder, "util", "Site");
                made = System.IO.File.Exists(System.IO.Path.Combine(folder, "Second.vi1"));
                Type("Third");
                // Pressing New... asks for a name, which the queued Type("Third") answers; answers
                // are matched by dialog type.
                TheProgram.Answer<SelectView>(f => TheProgram.Press(f, "New..."));
                Click(view, "mnuFile_SelectView");
                // Deletes "Second" and closes the list.
                TheProgram.Answer<SelectView>(f => { TheProgram.All(f).OfType<ListBox>().First().SelectedItem = "Second"; TheProgram.Press(f, "Delete..."); f.Close(); });
                Click(view, "mnuFile_SelectView");
                // Only Second.vi1 is gone; Third.vi1, made from the dialog, is kept.
                deleted = !System.IO.File.Exists(System.IO.Path.Combine(folder, "Second.vi1")) && System.IO.File.Exists(System.IO.Path.Combine(folder, "Third.vi1"));
            });
            Assert.True(made);
            Assert.True(deleted);
        }

        [Fact]
        public void ObservationsUntickedInTheLargeWindowDropOut()
        {
            int ticked = 0; string summary = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                Pick(view, "Arsenic");
                // Rows 0 and 1 are MW-1's first two Arsenic observations.
                Untick(0, 1);                               // MW-1's first two
                Click(view, "mnuObs_LargeWindow");
                Application.DoEvents();
                ticked = view.clbObs.CheckedItems.Count;
                summary = view.lblSummaryStats.Text;
            });
            Assert.Equal(7, ticked);
            // The summary counts 9 − 2 = 7 and reports the 2 deselected.
            Assert.Contains("Observations = 7 (2 deselected)", summary);
        }

        [Fact]
        public void AnEditingSessionWithARecordEditedAndAWellRenamedRebuildsTheWells()
        {
            string[] wells = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                Pick(view, "Arsenic");
                EditDatabase(view, db =>
                {
                    Pick(Find<ComboBox>(db, "cmbxMP"), "MW-1 (u)");
                    Pick(Find<ComboBox>(db, "cmbxConstituent"), "Arsenic (mg/l)");
                    // The EditDBRecord answer waits for the record dialog and saves a new observed
                    // value.
                    TheProgram.Answer<EditDBRecord>(r => { r.tbxObserved.Text = "0.015"; TheProgram.Press(r, "Save"); });     // a minor change
                    ClickCell(Find<DataGridView>(db, "dataGridView1"), On(2019, 3, 15), 12);
                    Find<TabControl>(db, "tabControl1").SelectedTab = Find<TabPage>(db, "tabPageMPs");
                    // Renames MW-3 to MW-3B in the measuring-point dialog.
                    TheProgram.Answer<EditDBMP>(m => { m.tbxName.Text = "MW-3B"; TheProgram.Press(m, "Save"); });             // a major change
                    ClickCell(Find<DataGridView>(db, "dataGridViewMPs"), r => (string)r.Cells[0].Value == "MW-3");
                });
                // Xvfb has no window manager to activate the main window again as the database window closes
                typeof(Form).GetMethod("OnActivated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(view, new object[] { EventArgs.Empty });
                wells = view.clbWells.Items.Cast<string>().ToArray();
            });
            // The renamed well keeps its "(d)" label, and the list is rebuilt after the editing
            // session.
            Assert.Equal(new[] { "MW-1 (u)", "MW-2 (d)", "MW-3B (d)" }, wells);
        }

        [Fact]
        public void ADeletedViewMadeAgainUnderItsNameHasEverythingSelected()
        {
            string[] deselected = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                Type("Second");
                Click(view, "mnuFile_NewView");
                Pick(view, View.multConsts);
                // Unchecks Arsenic at MW-1 so that the saved "Second" view differs from everything
                // selected.
                view.treeviewGroup.Nodes[0].Nodes[0].Checked = false;     // Arsenic at MW-1
                Click(view, "mnuFile_SaveView");
                Type("Third");
                Click(view, "mnuFile_NewView");
                TheProgram.Answer<SelectView>(f => { TheProgram.All(f).OfType<ListBox>().First().SelectedItem = "Second"; TheProgram.Press(f, "Delete..."); f.Close(); });
                // Deletes the saved "Second" while "Third" is the current view.
                Click(view, "mnuFile_SelectView");
                Type("Second");
                Click(view, "mnuFile_NewView");
                // Gathers each constituent node and its well nodes into one list of unchecked
                // names.
                deselected = view.treeviewGroup.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).Where(n => !n.Checked).Select(n => n.Text).ToArray();
            });
            // A new view under a deleted view's name starts with every node checked; nothing of
            // the old selection returns.
            Assert.Empty(deselected);
        }
    }
}
