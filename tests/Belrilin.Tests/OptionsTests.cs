/*
 * Exercises the Options menu and its Configure dialog. Each test queues answers for the dialogs it
 * expects and clicks a menu item. It then checks what was saved to the options file, a sidecar or
 * .dat file, or what the next chart or report shows. Configure and TraceHandling wrap the dialog
 * chain, with the inner form's answer queued before the outer form opens it. Some tests restart
 * with TheProgram.Again to check that a setting outlives the run; the print tests turn the printed
 * PDF into page images and count dark pixels.
 */
extern alias sys;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Belrilin.Tests
{
    public class OptionsTests
    {
        static void Click(View view, string item) => TheProgram.Item(view, item).PerformClick();

        /// <summary>Opens Options &gt; Configure; <paramref name="act"/> works the dialog and presses its buttons.</summary>
        static void Configure(View view, Action<Options> act)
        {
            // Queued before the click that opens the dialog act then works.
            TheProgram.Answer<Options>(act);
            Click(view, "mnuOptionsConfigureBelrilin");
        }

        /// <summary>Opens Options &gt; Configure &gt; Data &gt; ND / Trace Handling...; <paramref name="act"/> works that form and presses its button.</summary>
        static void TraceHandling(View view, Action<ARL> act)
        {
            TheProgram.Answer<ARL>(act);
            // The Data tab is selected so its ND / Trace Handling button can be pressed; that
            // opens ARL, answered by act, and OK then closes Options.
            Configure(view, f => { f.tabControl1.SelectedTab = f.tabControl1.TabPages["Data"]; TheProgram.Press(f, "ND / Trace Handling..."); TheProgram.Press(f, "OK"); });
        }

        static string[] Saved() => File.ReadAllLines(Program.optionsInUse.strMainOptionsFN);

        /// <summary>The value line saved for a control on a tab page (name, Enabled, value).</summary>
        static string SavedValue(string control) { var s = Saved(); return s[Array.IndexOf(s, control) + 2]; }

        static Output Chart(View view, string constituent)
        {
            TheProgram.Pick(view, constituent);
            Click(view, "mnuGraph_TimeSeries");
            // The time series window becomes Program.oCurrentOutputWindow; the cast throws if it
            // isn't an Output.
            return (Output)Program.oCurrentOutputWindow;
        }

        /// <summary>
        /// The retest plans sit in a private context menu field of Options, read by reflection;
        /// First throws if no item has that name.
        /// </summary>
        static ToolStripMenuItem RetestItem(Options f, string name) =>
            ((ContextMenuStrip)typeof(Options).GetField("contextMenuStripRetests", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).Items.Cast<ToolStripMenuItem>().First(i => i.Name == name);

        [Fact]
        public void ConfigureOkSavesTheSettingAndTheNextChartUsesIt()
        {
            string saved = null, title = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                // Ticking the constituent-name title and pressing OK writes True to the options
                // file and makes the next chart's title the constituent name, compared after
                // trimming.
                Configure(view, f => { f.cbxGraphTitleIsConstName.Checked = true; TheProgram.Press(f, "OK"); });
                saved = SavedValue("cbxGraphTitleIsConstName");
                title = Chart(view, "Chloride")?.gsnwcTimeSeries.Chart.ChartTitle.Text;
            });
            Assert.Equal("True", saved);
            Assert.Equal("Chloride", title?.Trim());
        }

        [Fact]
        public void ConfigureRefusesAModifiedAlphaOutsideZeroToOneAndSavesNothing()
        {
            byte[] before = null, after = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                before = File.ReadAllBytes(Program.optionsInUse.strMainOptionsFN);
                Configure(view, f =>
                {
                    f.pl_cbxUseModifiedAlpha.Checked = true;
                    // 1.5 lies outside (0, 1), so OK shows the range message and the dialog stays
                    // open; Cancel then closes it, and the options file's bytes must match those
                    // read before.
                    f.pl_mtbxAlpha.Text = "1.5";
                    TheProgram.Press(f, "OK");
                    TheProgram.Press(f, "Cancel");
                });
                after = File.ReadAllBytes(Program.optionsInUse.strMainOptionsFN);
            });
            Assert.Contains(TheProgram.Dialogs, d => d.Contains("Modified alpha (prediction limit tab) must be > 0 and < 1"));
            Assert.Equal(before, after);
        }

        [Fact]
        public void SavedSettingsFileIsLoadedBackWithItsSidecars()
        {
            string sso = Path.Combine(DataFile.TempFolder(), "My Settings.sso");
            bool loaded = false;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                Configure(view, f =>
                {
                    f.cbxGraphTitleIsConstName.Checked = true;
                    TheProgram.AnswerFile(sso);
                    // Save As writes the .sso file and three sidecars; the box is then unticked
                    // and the same file loaded, so it reads ticked only if loading restored it.
                    TheProgram.Press(f, "Save Settings As...");
                    f.cbxGraphTitleIsConstName.Checked = false;
                    TheProgram.AnswerFile(sso);
                    TheProgram.Press(f, "Load Saved Settings...");
                    loaded = f.cbxGraphTitleIsConstName.Checked;
                    TheProgram.Press(f, "Cancel");
                });
            });
            Assert.True(loaded);
            Assert.All(new[] { ".sso1", ".sso2", ".sso3" }, ext => Assert.True(File.Exists(Path.ChangeExtension(sso, ext))));
        }

        [Fact]
        public void DefaultSemiannualSeasonsAndTheRetestPlanAreSaved()
        {
            string[] saved = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                // Setup Seasons first asks whether to use defaults, then how many seasons; Two
                // picks the semiannual split.
                TheProgram.Answer("Click OK to be prompted", "Defaults...");
                TheProgram.Answer("Choose Two for semiannual", "Two");
                Configure(view, f =>
                {
                    f.tabControl1.SelectedTab = f.tabControl1.TabPages["Data"];
                    TheProgram.Press(f, "Setup Seasons...");
                    f.cbxAutomaticallyProcessResamples.Checked = true;
                    RetestItem(f, "mnuRetest_1of3").PerformClick();
                    TheProgram.Press(f, "OK");
                });
                saved = Saved();
            });
            Assert.Contains(TheProgram.Dialogs, d => d.Contains("2 seasons assigned."));
            // The options file's second to fourth lines hold the season count and the two season
            // start dates as DateTime ticks.
            Assert.Equal(new[] { "2", new DateTime(2000, 2, 1).Ticks.ToString(), new DateTime(2000, 8, 1).Ticks.ToString() }, saved.Skip(1).Take(3));
            // The retest plan is saved like any control, its value two lines after its name.
            Assert.Equal("1 of 3", saved[Array.IndexOf(saved, "dat_tbxRetest") + 2]);
            Assert.Equal("True", saved[Array.IndexOf(saved, "cbxAutomaticallyProcessResamples") + 2]);
        }

        [Fact]
        public void EachStandardLoadsItsSettingsFileAndShowsItsMessage()
        {
            var chosen = new System.Collections.Generic.List<string>();
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                // Choosing ASTM or CA opens a form of its own: ASTM's is just confirmed, and CA's
                // modified-alpha form gets 2 in its wells, constituents and evaluations boxes.
                TheProgram.Answer<ASTM>(f => TheProgram.Press(f, "OK"));
                TheProgram.Answer<CAModAlpha>(f => { foreach (string box in new[] { "tbxWells", "tbxConstituents", "tbxEvals" }) f.Controls.Find(box, true)[0].Text = "2"; TheProgram.Press(f, "OK"); });
                foreach (string std in new[] { "UG", "CA", "ASTM", "EPA" })
                {
                    Click(view, "mnuOptions_" + std);
                    // Records Program.strStandards, the first line of the saved options file and
                    // the menu item's tick, so each standard must show in all three.
                    chosen.Add(Program.strStandards + " " + Saved()[0] + " " + ((ToolStripMenuItem)TheProgram.Item(view, "mnuOptions_" + std)).Checked);
                }
            });
            Assert.Equal(new[] { "UG UG True", "CA CA True", "ASTM ASTM True", "EPA EPA True" }, chosen);
            // Each standard's message text, read from util/<standard>.msg and trimmed, must appear
            // in some dialog.
            foreach (string std in new[] { "UG", "CA", "ASTM", "EPA" })
                Assert.Contains(TheProgram.Dialogs, d => d.Contains(File.ReadAllText(Path.Combine(TheProgram.Folder, "util", std + ".msg")).Trim()));
        }

        [Fact]
        public void SymbolAndColourOfAWellAreSavedAndTheNextChartUsesThem()
        {
            Color used = Color.Empty;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                TheProgram.Answer(f =>
                {
                    // This answer takes only a window whose private owner field holds a
                    // ColorDialog, sets red there and presses OK; any other window is left alone.
                    if (!(f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) is ColorDialog d)) return false;
                    d.Color = Color.Red;
                    TheProgram.Press(f, "OK");
                    return true;
                });
                // Clicks the first colour label, color0, by invoking its protected OnClick through
                // reflection; the colour dialog answered above is expected from that click.
                TheProgram.Answer<Colors>(f =>
                {
                    ((Label)f.Controls["color0"]).GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f.Controls["color0"], new object[] { EventArgs.Empty });
                    TheProgram.Press(f, "OK");
                });
                Configure(view, f => { TheProgram.Press(f, "Setup Symbols and Colors..."); TheProgram.Press(f, "OK"); });
                // Series 0 is MW-1's, so its marker line must come out red.
                used = Chart(view, "Chloride").gsnwcTimeSeries.Chart.GetSeriesDrawing(0).MarkerLine.Color;   // MW-1's series
            });
            Assert.Equal(Color.Red.ToArgb(), used.ToArgb());
        }

        [Fact]
        public void NonDetectRuleChosenInTheTraceHandlingWindowChangesTheReportedValue()
        {
            double rl = 0, half = 0;
            string[] dat = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                foreach (string rule in new[] { "RL", "RL/2" })
                {
                    // RL is chosen by rbtnNDMDL and RL/2 by rbtnNDMDL2.
                    TraceHandling(view, a => { ((RadioButton)a.Controls.Find(rule == "RL" ? "rbtnNDMDL" : "rbtnNDMDL2", true)[0]).Checked = true; TheProgram.Press(a, "OK"); });
                    Chart(view, "Arsenic");
                    // The smallest plotted Arsenic value is the non-detect's substitute, expected
                    // 0.005 under RL and half of it under RL/2.
                    double min = Program.gValues.Cast<DataPoint>().Min(d => d.ToDouble(false, false));
                    if (rule == "RL") rl = min; else half = min;
                }
                dat = File.ReadAllLines(Path.Combine(TheProgram.Folder, "util", "ARL.dat"));
            });
            Assert.Equal(0.005, rl, 6);
            Assert.Equal(0.0025, half, 6);
            // After the RL/2 pass, the fifth to seventh lines of ARL.dat are expected to read
            // False, False, True.
            Assert.Equal(new[] { "False", "False", "True" }, dat.Skip(4).Take(3));
        }

        [Fact]
        public void AStandardsNonDetectRuleHoldsAfterARestart()
        {
            bool halfRL = false;
            TheProgram.Run(view =>
            {
                // RL is chosen first and the EPA standard after it; after the restart the window
                // must show EPA's rule, not the earlier RL choice.
                TraceHandling(view, a => { ((RadioButton)a.Controls.Find("rbtnNDMDL", true)[0]).Checked = true; TheProgram.Press(a, "OK"); });
                Click(view, "mnuOptions_EPA");
            });
            TheProgram.Again(view =>
            {
                TraceHandling(view, a => { halfRL = ((RadioButton)a.Controls.Find("rbtnNDMDL2", true)[0]).Checked; TheProgram.Press(a, "Cancel"); });
            });
            Assert.True(halfRL); // EPA's rule: RL/2
        }

        [Fact]
        public void HelpHandsItsAddressesAndPathsOnAndGoesOn()
        {
            bool startupMarker = true;
            TheProgram.Run(view =>
            {
                // Empty PDFs are created in the program folder so the two manual items find a file
                // to open.
                File.WriteAllText(Path.Combine(TheProgram.Folder, "San10.pdf"), "");
                File.WriteAllText(Path.Combine(TheProgram.Folder, "Stats10.pdf"), "");
                Click(view, "mnuHelp_Contents");
                Click(view, "mnuHelp_ContextSensitive");
                Click(view, "mnuHelp_PrintableManual");
                Click(view, "mnuHelp_StatisticalWriteUp");
                Click(view, "aboutBelrilinToolStripMenuItem");
                // Unticking the don't-show box and pressing OK must leave no util/ssscr.bin marker
                // behind.
                TheProgram.Answer<Startup>(f => { ((CheckBox)f.Controls.Find("cbxDontShow", true)[0]).Checked = false; TheProgram.Press(f, "OK"); });
                Click(view, "mnuHelp_Startup");
                startupMarker = File.Exists(Path.Combine(TheProgram.Folder, "util", "ssscr.bin"));
            });
            string root = TheProgram.Folder + "/";
            // TheProgram.Opened(4) gives the last four targets handed off to be opened; sorted,
            // they must be the two PDF paths and the two help pages.
            Assert.Equal(new[] { root + "San10.pdf", root + "Stats10.pdf", "http://www.vendor.example/help/san10/Default.htm", "http://www.vendor.example/help/san10/TheViewWindow.htm" }, TheProgram.Opened(4).OrderBy(x => x));
            Assert.Contains(TheProgram.Dialogs, d => d.Contains("Do not show this screen at start-up"));
            Assert.False(startupMarker);
        }

        [Fact]
        public void LogWindowShowsTheBatchLogThenTheStatisticsLog()
        {
            string batch = null, stats = null;
            TheProgram.Run(view =>
            {
                TheProgram.Answer<Log>(f =>
                {
                    batch = f.Controls["textBox1"].Text;
                    // The Log window opens on the batch log; More Detail swaps in the statistics
                    // log, which alone holds the options-window size entry.
                    TheProgram.Press(f, "More Detail");
                    stats = f.Controls["textBox1"].Text;
                    TheProgram.Press(f, "Close");
                });
                Click(view, "mnuOptions_ShowLog");
            });
            Assert.Equal(File.ReadAllText(Log.batchLogFilePath), batch);
            Assert.Contains("SIZE OF OPTIONS WINDOW", stats);
            Assert.DoesNotContain("SIZE OF OPTIONS WINDOW", batch);
        }

        /// <summary>Presses Print in Options &gt; Configure; returns the PDF that the CUPS PDF queue made of it and the count of tabs.</summary>
        static (string pdf, int tabs) Print()
        {
            // One second earlier than now, so a PDF stamped within the same second still counts as
            // printed by this run.
            DateTime start = DateTime.Now.AddSeconds(-1);
            int tabs = 0;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                // The tabs of the first TabControl are counted before Print; Cancel then closes
                // Options without saving.
                Configure(view, f => { tabs = TheProgram.All(f).OfType<TabControl>().First().TabPages.Count; TheProgram.Press(f, "Print"); TheProgram.Press(f, "Cancel"); });
            });
            Assert.Contains(TheProgram.Dialogs, d => d.StartsWith("Print Printer"));
            return (TheProgram.Printed(start), tabs);
        }

        [Fact]
        public void PrintSendsEachTabToThePrinterAsAPage()
        {
            var (printed, tabs) = Print();
            // \b keeps /Type /Pages, the page tree's node, out of the count, so only page objects
            // are matched.
            Assert.Equal(tabs, Regex.Matches(File.ReadAllText(printed), @"/Type\s*/Page\b").Count);
            File.Delete(printed);
        }

        [Fact]
        public void EachPrintedPageShowsItsTabsControls()
        {
            string printed = Print().pdf, pages = DataFile.TempFolder();
            // pdftoppm writes one PNG per page at 36 dpi, small enough to test pixel by pixel; the
            // Process type is taken through the sys alias, and the test waits for it to exit.
            sys::System.Diagnostics.Process.Start("pdftoppm", "-r 36 -png \"" + printed + "\" \"" + Path.Combine(pages, "page") + "\"").WaitForExit();
            File.Delete(printed);
            // a tab drawn without its controls is a plain light page: the controls' text and frames are its dark pixels
            foreach (string page in Directory.GetFiles(pages, "*.png"))
                using (var bm = new Bitmap(page))
                    Assert.True(Enumerable.Range(0, bm.Width * bm.Height).Count(i => bm.GetPixel(i % bm.Width, i / bm.Width).GetBrightness() < 0.5f) > 100, page + " is blank");
        }

        static string IndividualAlpha(View view)
        {
            TheProgram.Pick(view, "Chloride");
            Click(view, "mnuInter_PredictionLimit");
            // Captures the number after the alpha label; the pattern must end on a digit, so a
            // following full stop is not taken.
            return Regex.Match(((Output)Program.oCurrentOutputWindow).gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation("explanatory").Text, @"Individual comparison alpha = ([0-9.]*[0-9])").Groups[1].Value;
        }

        [Fact]
        public void AlphaBasedOnViewsCountsTheReportsOfTheTickedViewAfterARestart()
        {
            string facility = null, views = null;
            TheProgram.Run(view =>
            {
                // Two extra MW-1 Chloride rows are appended to the sample text before import.
                DataFile.Import(view, DataFile.Sample + "MW-1\tu\t03/15/2018\tChloride\tmg/l\t13\t\nMW-1\tu\t09/17/2018\tChloride\tmg/l\t12\t\n");   // 5 background values
                Click(view, "mnuOptions_UG");
                TheProgram.Type("Both", "Save");
                Click(view, "mnuFile_SaveViewAs");
                // Facility settings of 2 evaluations a year and 10 constituents give 1 −
                // 0.9^(1/20) ≈ 0.005254.
                Configure(view, f => { f.pl_mtbxEvaluationsPerYear.Text = "2"; f.pl_mtbxNConstituents.Text = "10"; f.pl_mtbxNComplianceWells.Text = "1"; TheProgram.Press(f, "OK"); });
                facility = IndividualAlpha(view);
                // The PlAlphaViews answer ticks the first saved View; alpha based on Views is then
                // switched on.
                TheProgram.Answer<PlAlphaViews>(f => { TheProgram.All(f).OfType<CheckedListBox>().First().SetItemChecked(0, true); TheProgram.Press(f, "OK"); });
                Configure(view, f => { f.pl_cbxAlphaBasedOnViews.Checked = true; TheProgram.Press(f, "OK"); });
            });
            // After the restart the same report must use the View's count instead: 1 − 0.9^(1/2) ≈
            // 0.0513.
            TheProgram.Again(view => views = IndividualAlpha(view));
            // 2 evaluations a year of 10 constituents: 1 - 0.9^(1/20); the View selects both constituents, 2 interwell reports: 1 - 0.9^(1/2)
            Assert.Equal(Util.autoFormat(1 - Math.Pow(0.9, 1 / 20.0)), facility);
            Assert.Equal(Util.autoFormat(1 - Math.Pow(0.9, 1 / 2.0)), views);
        }

        [Fact]
        public void ValueWrittenToTheDataFilesIniIsReadBack()
        {
            string strMP = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                Configure(view, f => { TheProgram.Press(f, "Edit INI"); TheProgram.Press(f, "Cancel"); });
                string iniPath = TheProgram.Folder + @"\util\" + Program.currentDataFile + @"\Belrilin.ini";
                // The INI path is built with backslashes, while Opened reports it with slashes, so
                // it is compared after replacing them.
                Assert.Equal(new[] { iniPath.Replace('\\', '/') }, TheProgram.Opened(1));
                // Rewriting SAMPLING_LOCATION in the file and calling ini.readIniFile must update
                // Program.strMP.
                File.WriteAllText(iniPath, File.ReadAllText(iniPath).Replace("SAMPLING_LOCATION=Well", "SAMPLING_LOCATION=Piezometer"));
                ini.readIniFile();
                strMP = Program.strMP;
            });
            Assert.Equal("Piezometer", strMP);
        }
    }
}
