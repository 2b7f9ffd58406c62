/*
 * Tests the Date Ranges window, which sets background and overall date ranges for each constituent
 * and well pair in a two-level tree and checks pairs by menu rules. InDateRanges imports data,
 * arranges a handler for the window and opens it from the Options menu; the handler runs the steps
 * and always closes the window. Private controls and menu items are reached by reflection through
 * Field. The tree is read back as "constituent well text" strings, which the assertions compare.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static Belrilin.Tests.TheProgram;

namespace Belrilin.Tests
{
    public class DateRangesTests
    {
        /// <summary>
        /// Reads an instance field, public or not, by name; a wrong name makes GetField return null
        /// and GetValue throw.
        /// </summary>
        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        /// <summary>
        /// Lists each well node under its constituent as the constituent's first word plus the well
        /// text, e.g. "Arsenic MW-1 background:03/15/2019-09/16/2019".
        /// </summary>
        static string[] Pairs(DateRanges f) => f.treeviewGroup.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>().Select(w => n.Text.Split(' ')[0] + " " + w.Text)).ToArray();

        static void Click(DateRanges f, string item) => Field<ToolStripMenuItem>(f, item).PerformClick();

        /// <summary>Picks the start and end dates (entries of the two lists) and presses Set Background or Set Overall.</summary>
        static void Set(DateRanges f, string which, string start, string end)
        {
            // SelectedItem takes the list's own entry text; null leaves no start date chosen,
            // which the window refuses.
            Field<ComboBox>(f, "cmbxStartDate").SelectedItem = start;
            Field<ComboBox>(f, "cmbxEndDate").SelectedItem = end;
            TheProgram.Press(f, "Set " + which + " Where Checked");
        }


        /// <summary>Imports <paramref name="data"/>, opens Options &gt; Date Ranges and runs <paramref name="steps"/> in the window, then closes it.</summary>
        static void InDateRanges(Action<DateRanges> steps, string data = DataFile.Sample)
        {
            TheProgram.Run(view =>
            {
                DataFile.Import(view, data);
                // finally closes the window even when a step throws, and the exception still
                // propagates to the test.
                TheProgram.Answer<DateRanges>(f => { try { steps(f); } finally { f.Close(); } });
                TheProgram.Item(view, "mnuOptions_background").PerformClick();
            });
        }

        [Fact]
        public void BackgroundAndOverallSetWhereCheckedThenOverallCopiedFromBackground()
        {
            string saved = null;
            InDateRanges(f =>
            {
                Set(f, "Background", null, "09/16/2019");                 // no start date: refused
                Set(f, "Background", "03/15/2019", "09/16/2019");
                f.treeviewGroup.Nodes[1].Checked = false;                 // Chloride and its wells
                // The [Most Recent] end is saved as 12/31/2099, as the expected file shows; with
                // Chloride unchecked, only Arsenic gets this overall range.
                Set(f, "Overall", "03/15/2019", "[Most Recent]");
                f.treeviewGroup.Nodes[0].Checked = false;
                f.treeviewGroup.Nodes[1].Nodes[0].Checked = true;         // Chloride at MW-1 only
                // With only Chloride MW-1 checked, copying background to overall gives just that
                // pair an overall range.
                Click(f, "otherMenuStrip_OverallEqBackground");
                TheProgram.Press(f, "Save");
                saved = File.ReadAllText(DateRanges.strDateRangesFileName);
            });
            // The two trailing empty strings mean the file ends with two line breaks; Chloride
            // MW-2 and MW-3 keep only their background range.
            Assert.Equal(string.Join(Environment.NewLine,
                "Arsenic (mg/l)",
                " MW-1 background:03/15/2019-09/16/2019, overall:03/15/2019-12/31/2099",
                " MW-2 background:03/15/2019-09/16/2019, overall:03/15/2019-12/31/2099",
                " MW-3 background:03/15/2019-09/16/2019, overall:03/15/2019-12/31/2099",
                "Chloride (mg/l)",
                " MW-1 background:03/15/2019-09/16/2019, overall:03/15/2019-09/16/2019",
                " MW-2 background:03/15/2019-09/16/2019",
                " MW-3 background:03/15/2019-09/16/2019", "", ""), saved);
            Assert.Contains(TheProgram.Dialogs, d => d.Contains("You must select a Start Date."));
        }

        [Fact]
        public void RangesRemovedWhereCheckedAndADateReplaced()
        {
            string[] pairs = null;
            InDateRanges(f =>
            {
                Set(f, "Background", "03/15/2019", "09/16/2019");
                // With Arsenic unchecked, the removal strikes only Chloride's background ranges,
                // which is why the Chloride pairs come back with no range text.
                f.treeviewGroup.Nodes[0].Checked = false;
                Click(f, "toolStripMenuItem_RemoveDateRanges_Background_WhereChecked");
                f.treeviewGroup.Nodes[0].Checked = true;
                // The two typed answers are the date to replace and its replacement, so 09/16/2019
                // becomes 03/16/2020 in every checked range.
                Type("09/16/2019");
                Type("03/16/2020");
                Click(f, "otherMenuStrip_Replace");
                pairs = Pairs(f);
            });
            Assert.Equal(new[] { "Arsenic MW-1 background:03/15/2019-03/16/2020", "Arsenic MW-2 background:03/15/2019-03/16/2020", "Arsenic MW-3 background:03/15/2019-03/16/2020",
                "Chloride MW-1", "Chloride MW-2", "Chloride MW-3" }, pairs);
        }

        /// <summary>
        /// Like Pairs, but only for checked wells and with both texts cut to their first word, e.g.
        /// "Arsenic MW-1".
        /// </summary>
        static string[] Checked(DateRanges f) => f.treeviewGroup.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>().Where(w => w.Checked).Select(w => n.Text.Split(' ')[0] + " " + w.Text.Split(' ')[0])).ToArray();

        [Fact]
        public void CheckAndUncheckWhereRulesPickConstituentsAndPairsByTheirData()
        {
            string[] byBackground = null, byPair = null, notVoc = null;
            InDateRanges(f =>
            {
                Set(f, "Background", "03/15/2019", "[Most Recent]");
                Click(f, "otherMenuStrip_Uncheck_Everything");
                // The typed 80 is the threshold for the next rule; the later 30 is the threshold
                // for the non-detect rule.
                Type("80");
                Click(f, "otherMenuStrip_Check_Where_Constituent_IsDetect_InBackgroundWells_GreaterThan");  // Arsenic 2 of 3 detects at MW-1 (u), Chloride 3 of 3
                byBackground = Checked(f);
                Type("30");
                Click(f, "otherMenuStrip_Check_Where_Pair_IsNonDetect_GreaterThan");                         // one non-detect in three at Arsenic MW-1 and MW-2
                byPair = Checked(f);
                // Neither constituent counts as a VOC here, so this rule unchecks every pair and
                // the list comes back empty.
                Click(f, "otherMenuStrip_Uncheck_Where_Constituent_IsNotVOC");
                notVoc = Checked(f);
            });
            Assert.Equal(new[] { "Chloride MW-1", "Chloride MW-2", "Chloride MW-3" }, byBackground);
            Assert.Equal(new[] { "Arsenic MW-1", "Arsenic MW-2", "Chloride MW-1", "Chloride MW-2", "Chloride MW-3" }, byPair);
            Assert.Empty(notVoc);
        }

        /// <summary>Opens Date Ranges, unchecks everything and checks by the Other&gt;&gt; menu's rule <paramref name="item"/> (its items for Views are added as the menu opens); the pairs then checked.</summary>
        static string[] CheckOnlyWhere(View view, string item, Action<DateRanges> first = null)
        {
            string[] pairs = null;
            TheProgram.Answer<DateRanges>(f =>
            {
                // first runs before everything is unchecked, so it can set ranges that a rule
                // depends on.
                first?.Invoke(f);
                Click(f, "otherMenuStrip_Uncheck_Everything");
                // Pressing Other>> opens the menu, which is when its items for views are added;
                // findItems then looks up the named item among them.
                TheProgram.Press(f, "Other>>");
                View.findItems(Field<ContextMenuStrip>(f, "otherMenuStrip").Items, item, true)[0].PerformClick();
                pairs = Checked(f);
                f.Close();
            });
            // The handler above is arranged first, because this click opens the window.
            TheProgram.Item(view, "mnuOptions_background").PerformClick();
            return pairs;
        }

        [Fact]
        public void CheckWherePairIsSelectedInAViewFindsTheViewSavedWithCapitals()
        {
            string[] inView = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                // Answers the save-as prompt of the next menu item with ArsOnly and Save; the rule
                // item's name then ends with that same capitalised name.
                TheProgram.Type("ArsOnly", "Save");
                TheProgram.Item(view, "mnuFile_SaveViewAs").PerformClick();
                inView = CheckOnlyWhere(view, "otherMenuStrip_Check_Where_Pair_IsSelectedInView_ArsOnly");
            });
            Assert.Equal(6, inView.Length);   // ArsOnly.vi5 selects every pair
        }

        [Fact]
        public void CheckWherePairIsSignificantInTheSummaryTableOfTheLastReport()
        {
            string[] significant = null;
            // Each well gets eight quarterly samples from 01/15/2010, with offsets
            // 0,1,2,1,-1,0,1,2 on bases 10, 10 and 20, so MW-1 and MW-2 lie in 9..12 and MW-3 in
            // 19..22.
            TheProgram.Run(view =>
            {
                // background MW-1 (u); MW-3 (d) far above its prediction limit, MW-2 (d) within it
                DataFile.Import(view, Header + string.Concat(new[] { ("MW-1", 'u', 10), ("MW-2", 'd', 10), ("MW-3", 'd', 20) }.SelectMany(w => new[] { 0, 1, 2, 1, -1, 0, 1, 2 }.Select((d, i) =>
                    $"{w.Item1}\t{w.Item2}\t{new DateTime(2010, 1, 15).AddMonths(3 * i):MM/dd/yyyy}\tChloride\tmg/l\t{w.Item3 + d}\t\n"))));
                Pick(view, "Chloride");
                // The prediction limit report runs first so that its summary table exists; the
                // first step then sets background from 01/15/2010 before the rule reads the table.
                TheProgram.Item(view, "mnuInter_PredictionLimit").PerformClick();
                significant = CheckOnlyWhere(view, "otherMenuStrip_Check_Where_Pair_IsSignificantInSummaryTable_PredictionLimit", f => Set(f, "Background", "01/15/2010", "[Most Recent]"));
            });
            Assert.Equal(new[] { "Chloride MW-3" }, significant);
        }

        [Fact]
        public void RangesSavedAsAnSsdFileLoadedBackAndPrinted()
        {
            string ssd = Path.Combine(DataFile.TempFolder(), "ranges.ssd"), written = null;
            string[] removed = null, loaded = null; ArrayList printed = null;
            InDateRanges(f =>
            {
                Set(f, "Background", "03/15/2019", "[Most Recent]");
                // The same path answers both the save prompt and the load prompt.
                TheProgram.AnswerFile(ssd);
                TheProgram.Press(f, "Save Ranges As...");
                written = File.ReadAllText(ssd);
                Click(f, "toolStripMenuItem_RemoveDateRanges_Background_ALL");
                removed = Pairs(f);
                TheProgram.AnswerFile(ssd);
                TheProgram.Press(f, "Load Saved...");
                loaded = Pairs(f);
                TheProgram.Answer<CoolPrintPreviewDialog>(p => p.Close());
                TheProgram.Press(f, "View/Print Report...");
                // The report lines are read from Program.genericObject after the preview closes;
                // one line is expected because every pair has the same background range.
                printed = (ArrayList)Program.genericObject;
            });
            Assert.StartsWith("Arsenic (mg/l)" + Environment.NewLine + " MW-1 background:03/15/2019-12/31/2099" + Environment.NewLine, written);
            Assert.All(removed, p => Assert.DoesNotContain("background", p));
            Assert.All(loaded, p => Assert.EndsWith(" background:03/15/2019-12/31/2099", p));
            Assert.Equal(new[] { "All constituent/well pairs have background:03/15/2019-[Most Recent]." }, printed.Cast<string>());
        }

        /// <summary>
        /// Column order that every imported line in these tests follows, separated by tabs.
        /// </summary>
        const string Header = "Well\tGradient\tDate\tConstituent\tUnits\tValue\tFlags\n";

        /// <summary>Quarterly Chloride from 01/15/2010 at MW-1 (u) rising 1..8 and at MW-2 (d) level at 5; an Arsenic non-detect.</summary>
        static readonly string Rising = Header + string.Concat(Enumerable.Range(0, 8).Select(i =>
            $"MW-1\tu\t{new DateTime(2010, 1, 15).AddMonths(3 * i):MM/dd/yyyy}\tChloride\tmg/l\t{i + 1}\t\nMW-2\td\t{new DateTime(2010, 1, 15).AddMonths(3 * i):MM/dd/yyyy}\tChloride\tmg/l\t5\t\n"))
            + "MW-1\tu\t01/15/2010\tArsenic\tmg/l\t<0.005\t\n";

        [Fact]
        public void RemoveTrendsMovesTheStartUntilMannKendallFindsNone()
        {
            string[] pairs = null; string report = null;
            InDateRanges(f =>
            {
                Set(f, "Background", "01/15/2010", "[Most Recent]");
                TheProgram.Answer("increasing the Start Date", "Start Date");
                TheProgram.Answer<CoolPrintPreviewDialog>(p => p.Close());
                // MW-1 Chloride rises from 1 to 8, so its start moves a year, to 01/15/2011,
                // leaving four values; the level MW-2 and the single Arsenic value keep
                // 01/15/2010.
                Click(f, "otherMenuStrip_RemoveTrends");
                pairs = Pairs(f);
                // The report text is read from Program.genericObject once the preview has been
                // closed.
                report = (string)Program.genericObject;
            }, Rising);
            // 8, 7, 6, 5 rising values: all S = max are significant two-sided at 0.05 (1/5! < 0.025); 4 are not (1/4! > 0.025)
            Assert.Equal(new[] { "Arsenic MW-1 background:01/15/2010-12/31/2099", "Arsenic MW-2 background:01/15/2010-12/31/2099",
                "Chloride MW-1 background:01/15/2011-12/31/2099", "Chloride MW-2 background:01/15/2010-12/31/2099" }, pairs);
            Assert.Equal("The following start dates were adjusted to remove trends:~~Chloride (mg/l) MW-1 from 01/15/2010 to 01/15/2011", report);
        }

        /// <summary>
        /// Returns the entries of one IntraDates ListBox as strings.
        /// </summary>
        static string[] Items(IntraDates f, string list) => Field<ListBox>(f, list).Items.Cast<object>().Select(x => x.ToString()).ToArray();

        [Fact]
        public void IntrawellCutoffOfferedFromTheStoredBackgroundRangeThenMovedOrFixed()
        {
            string[] background = null, compliance = null; DateTime cutoff = default; string movedN = null, fixedN = null;
            TheProgram.Run(view =>
            {
                // Eight quarterly MW-1 Chloride values from 01/15/2010 to 10/15/2011; the stored
                // background 01/15/2010 to 01/15/2011 covers the first five dates and leaves three
                // for compliance, the lengths asserted below.
                DataFile.Import(view, Header + string.Concat(new[] { 10, 11, 12, 13, 9, 10, 11, 12 }.Select((v, i) => $"MW-1\td\t{new DateTime(2010, 1, 15).AddMonths(3 * i):MM/dd/yyyy}\tChloride\tmg/l\t{v}\t\n")) + "MW-1\td\t01/15/2010\tArsenic\tmg/l\t<0.005\t\n");
                TheProgram.Answer<DateRanges>(f => { Set(f, "Background", "01/15/2010", "01/15/2011"); TheProgram.Press(f, "Save"); f.Close(); });
                TheProgram.Item(view, "mnuOptions_background").PerformClick();
                Pick(view, "Chloride");
                TheProgram.Answer<IntraDates>(f =>
                {
                    background = Items(f, "lbxBackground"); compliance = Items(f, "lbxCompliance");
                    var list = Field<ListBox>(f, "lbxCompliance");
                    list.SelectedIndex = 0;                                          // the first compliance date becomes the last background date
                    // OnClick is raised by reflection because setting SelectedIndex does not raise
                    // Click; moving 04/15/2011 into background makes that date the cutoff and
                    // background N six.
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
                    TheProgram.Press(f, "OK");
                });
                TheProgram.Item(view, "mnuIntra_PredictionLimit").PerformClick();
                cutoff = Program.dtLastBackgroundDate;
                movedN = LastRow("BackgroundN");
                // Fixed counts instead: the last 2 values are compliance and the 4 before them are
                // background, so N drops to 4.
                TheProgram.Answer<IntraDates>(f => { f.rbtnLastValsComplianceAndPriorBG.Checked = true; f.tbxCompliance.Text = "2"; f.tbxPrior.Text = "4"; TheProgram.Press(f, "OK"); });
                TheProgram.Item(view, "mnuIntra_PredictionLimit").PerformClick();
                fixedN = LastRow("BackgroundN");
            });
            Assert.Equal(5, background.Length);
            Assert.Equal(3, compliance.Length);
            Assert.Equal(new DateTime(2011, 4, 15), cutoff);
            Assert.Equal("6", movedN);
            Assert.Equal("4", fixedN);
        }

        static string LastRow(string column)
        {
            // Takes the last row of the current summary table and the cell in the named column,
            // located by its position among the report type's column names; an unknown name gives
            // index -1, and the indexing throws.
            var rows = Program.currentSummaryTable.readRows(false);
            return ((object[])rows[rows.Count - 1])[Array.IndexOf(SummaryTable.columnNames(Program.currentSummaryTable.ReportType, true), column)].ToString();
        }
    }
}
