/*
 * These xUnit tests drive the application's report windows from start to finish. Each test passes
 * a body to TheProgram.Run that imports data, picks constituents and clicks menu items, then
 * copies results into locals that are asserted after Run returns. A dialog is answered by a
 * handler registered with TheProgram.Answer or AnswerFile, or by text queued with Type, before the
 * action that opens it, so that registration always comes first. Protected Control and Form
 * handlers and non-public menu fields are reached through reflection. Results are read from print
 * preview page counts, chart annotations and series, exported CSV files, the batch log and text
 * taken from the printed PDF.
 */
extern alias sys;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GraphicsServer.GSNet.Charting;
using GraphicsServer.GSNet.SeriesData;
using Xunit;
using static Belrilin.Tests.TheProgram;

namespace Belrilin.Tests
{
    /// <summary>
    /// The tests share no fields; each keeps its own locals, set inside the Run body and checked
    /// outside it.
    /// </summary>
    public class ReportOutputTests
    {
        /// <summary>Imports the sample, selects Chloride (3 wells x 3 dates) and runs Graph > Time Series; returns its report window.</summary>
        static Output TimeSeriesOfChloride(View view)
        {
            DataFile.Import(view, DataFile.Sample);
            Pick(view, "Chloride");
            TheProgram.Item(view, "mnuGraph_TimeSeries").PerformClick();
            // The window is read from Program.oCurrentOutputWindow right after the click, and the
            // cast throws if that holds anything but an Output.
            return (Output)Program.oCurrentOutputWindow;
        }


        /// <summary>A left click on the chart of <paramref name="output"/> at the middle of <paramref name="area"/>.</summary>
        static void ClickChart(Output output, Rectangle area)
        {
            // The click lands at the centre of the area: for an area at (40, 20) sized 200 x 101,
            // X = 40 + 100 = 140 and Y = 20 + 50 = 70, since integer division truncates.
            var click = new MouseEventArgs(MouseButtons.Left, 1, area.X + area.Width / 2, area.Y + area.Height / 2, 0);
            // OnMouseDown and then OnMouseClick are protected members of Control, so reflection
            // invokes them on the chart control with the same event arguments, in the order a real
            // click raises them.
            foreach (string m in new[] { "OnMouseDown", "OnMouseClick" })
                typeof(Control).GetMethod(m, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(output.gsnwcTimeSeries, new object[] { click });
        }

        /// <summary>Clicks the chart's grid and sets its Y scale in the Custom Scale dialog.</summary>
        static void CustomScale(Output output, string yMin, string yMax)
        {
            // The CustomGraph handler is registered before the click that opens the dialog; it
            // finds both Y boxes by control name and confirms with OK.
            TheProgram.Answer<CustomGraph>(g =>
            {
                TheProgram.All(g).OfType<TextBox>().First(t => t.Name == "tbxYMin").Text = yMin;
                TheProgram.All(g).OfType<TextBox>().First(t => t.Name == "tbxYMax").Text = yMax;
                TheProgram.Press(g, "OK");
            });
            // The click goes to the centre of the chart's grid rectangle.
            ClickChart(output, output.gsnwcTimeSeries.Chart.Grid.Rectangle);
        }

        /// <summary>
        /// The field may be public or not; a misspelled name makes GetField return null and the
        /// call throw.
        /// </summary>
        static ToolStripItem MenuOf(Output output, string field) => (ToolStripItem)typeof(Output).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(output);

        [Fact]
        public void PrintGraphAddsOnePageToTheOpenStoredPrintJobs()
        {
            // The value -1 is one the page count can never reach, so a Run body that stops early
            // fails the assertion instead of passing.
            int pages = -1;
            TheProgram.Run(view =>
            {
                Output output = TimeSeriesOfChloride(view);
                // The combine handler is called directly before printing, so Print Graph adds to
                // the stored jobs whose page count is then read from Program.printPreview.
                Program.optionsInUse.btnCombinePrintJobs_Click(null, EventArgs.Empty);
                TheProgram.Press(output, "Print Graph");
                pages = Program.printPreview._preview.PageCount;
            });
            Assert.Equal(1, pages);
            Assert.Contains(TheProgram.Dialogs, d => d.Contains("Added to Stored Print Jobs."));
        }

        [Fact]
        public void ShiftClickOnPrintGraphCopiesTheGraphToTheClipboard()
        {
            bool copied = false;
            TheProgram.Run(view =>
            {
                Output output = TimeSeriesOfChloride(view);
                // Mono keeps the keys held down in its X11 keyboard's state table: Shift (0x10) is held there
                object keyboard = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
                // The table is indexed by virtual-key code, and a set high bit marks a key as
                // down.
                byte[] keys = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(keyboard);
                keys[0x10] = 0x80;
                // The finally block clears Shift even when the press throws, because the table
                // lives in a static field and would keep Shift held for later tests.
                try { TheProgram.Press(output, "Print Graph"); } finally { keys[0x10] = 0; }
                copied = Clipboard.ContainsImage();   // Mono serves it to other programs as an X pixmap
            });
            Assert.Contains(TheProgram.Dialogs, d => d.Contains("Image written to clipboard."));
            Assert.True(copied);
        }

        [Fact]
        public void DataPageOpensInThePrintPreviewWithItsPage()
        {
            int pages = -1;
            TheProgram.Run(view =>
            {
                Output output = TimeSeriesOfChloride(view);
                // The preview handler reads the page count and closes the dialog, so the handler
                // call below can return.
                TheProgram.Answer<CoolPrintPreviewDialog>(p => { pages = p._preview.PageCount; p.Close(); });
                output.btnViewData_Click(output, EventArgs.Empty);
            });
            Assert.Equal(1, pages);
        }

        [Fact]
        public void CommentAndLimitLineAreAddedToTheGraph()
        {
            string[] annotations = null, series = null;
            TheProgram.Run(view =>
            {
                Output output = TimeSeriesOfChloride(view);
                // The three GetUserString prompts are answered in the order they open: the comment
                // text, then the limit line's name, then its value; the colour question is matched
                // by its own text.
                TheProgram.Answer<GetUserString>(g => { TheProgram.All(g).OfType<TextBox>().First().Text = "Resampled in May"; TheProgram.Press(g, "OK"); });
                MenuOf(output, "commentToolStripMenuItem").PerformClick();
                TheProgram.Answer<GetUserString>(g => { TheProgram.All(g).OfType<TextBox>().First().Text = "GWPS"; TheProgram.Press(g, "OK"); });
                TheProgram.Answer<GetUserString>(g => { TheProgram.All(g).OfType<TextBox>().First().Text = "30"; TheProgram.Press(g, "OK"); });
                TheProgram.Answer("Line color for GWPS", "Red");
                MenuOf(output, "limitLineToolStripMenuItem").PerformClick();
                var chart = output.gsnwcTimeSeries.Chart;
                // Annotations are read by index, at most 50, and reading stops at the first null.
                annotations = Enumerable.Range(0, 50).Select(i => chart.AnnotationList.GetAnnotation(i)).TakeWhile(a => a != null).Select(a => a.Text).ToArray();
                series = Enumerable.Range(0, chart.SeriesDrawingList.Count).Select(i => chart.GetSeriesDrawing(i).GetSeries().SeriesName).ToArray();
            });
            Assert.Contains("Resampled in May", annotations);
            // The limit line appears as a series named from its name and value, here "GWPS = 30".
            Assert.Contains("GWPS = 30", series);
        }

        [Fact]
        public void ZoomShowsTheGraphLarge()
        {
            Zoom zoom = null;
            TheProgram.Run(view =>
            {
                Output output = TimeSeriesOfChloride(view);
                TheProgram.Press(output, "Zoom");
                // Single fails if no Zoom form is open or if more than one is.
                zoom = Application.OpenForms.OfType<Zoom>().Single();
                // The image is checked inside Run, while the form is still open.
                Assert.NotNull(TheProgram.All(zoom).OfType<PictureBox>().First().Image);
            });
            // The caption is read after Run returns, from the form reference kept in zoom.
            Assert.Equal("Time Series", zoom.Text);
        }
    
        [Fact]
        public void BatchRunReportsEachCheckedPairIntoTheStoredPrintJobsAndTheBatchLog()
        {
            int pages = -1; string batchLog = null;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                // View.multConsts picks more than one constituent, so the graph command becomes a
                // batch over Arsenic and Chloride, as the log assertions show.
                Pick(view, View.multConsts);
                // With batch print jobs combined, every printed graph gathers in
                // Program.printPreview, whose page count is read afterwards.
                Program.optionsInUse.cbxCombineBatchPrintJobs.Checked = true;
                // The batch prints graphs and sets "1" as the maximum number of wells.
                TheProgram.Answer<BatchStart>(b => { b.cbxPrintGraph.Checked = true; b.mtbxMaxWells.Text = "1"; TheProgram.Press(b, "OK"); });
                TheProgram.Answer<Log>(l => TheProgram.Press(l, "Close"));
                TheProgram.Item(view, "mnuGraph_TimeSeries").PerformClick();
                pages = Program.printPreview._preview.PageCount;
                // The batch writes its log to util/batchlog.txt under TheProgram.Folder.
                batchLog = File.ReadAllText(Path.Combine(TheProgram.Folder, "util", "batchlog.txt"));
            });
            Assert.Equal(6, pages); // 2 constituents x 3 wells, one well a report
            Assert.Contains("Running Time Series, Constituent = Arsenic", batchLog);
            Assert.Contains("Running Time Series, Constituent = Chloride", batchLog);
            Assert.Contains("Batch job finished normally", batchLog);
        }

        [Fact]
        public void BatchRunWithoutPrintingEndsWithTheLogWindow()
        {
            string logWindow = null; bool bothOpen = false, ended = false;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                Pick(view, View.multConsts);
                // Printing is turned off here, so the batch ends by showing its Log window.
                TheProgram.Answer<BatchStart>(b => { b.cbxPrintGraph.Checked = false; b.mtbxMaxWells.Text = "1"; TheProgram.Press(b, "OK"); });
                TheProgram.Answer<Log>(l => { logWindow = TheProgram.TextOf(l); TheProgram.Press(l, "Close"); });
                // under Mono the Log window froze where it opened while the Progress window was still open:
                // a watcher notes whether the two are ever open at once
                new System.Threading.Thread(() =>
                {
                    // The watcher polls about once a millisecond until ended is set; once bothOpen
                    // becomes true, the |= keeps it true.
                    for (; !ended; System.Threading.Thread.Sleep(1))
                        try { Status status = Program.status; bothOpen |= status != null && status.Visible && Application.OpenForms.OfType<Log>().Any(l => l.Visible); }
                        catch (InvalidOperationException) { } // the list of open forms changed while it was read
                }) { IsBackground = true }.Start();
                // The box plot command runs the batch here because several constituents are
                // picked.
                TheProgram.Item(view, "mnuGraph_BoxPlot").PerformClick();
                // Setting ended after the batch returns stops the watcher's loop.
                ended = true;
            });
            Assert.Contains("Batch job finished normally", logWindow);
            Assert.False(bothOpen);
        }

        [Fact]
        public void BoxPlotSummaryTableIsViewedDeselectedPrintedAndExported()
        {
            string[] rows = null; bool[] keptFromOptionsMenu = null; int pages = -1; string logWindow = null;
            // TheProgram.Printed gets a start time one second earlier than now, so it can find the
            // PDF printed during this test.
            DateTime start = DateTime.Now.AddSeconds(-1);
            string csv = Path.Combine(DataFile.TempFolder(), "boxplot.csv");
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                Pick(view, "Chloride");
                TheProgram.Item(view, "mnuGraph_BoxPlot").PerformClick();
                Output output = (Output)Program.oCurrentOutputWindow;
                // This handler answers the summary table opened by btnSummaryTable below.
                TheProgram.Answer<SummaryTablePrint>(st =>
                {
                    CheckedListBox list = TheProgram.All(st).OfType<CheckedListBox>().First();
                    rows = list.Items.Cast<object>().Select(i => i.ToString()).ToArray();
                    // Unchecking row 1 (MW-2) leaves it out of both the printed page and the
                    // exported CSV, as the assertions show.
                    list.SetItemChecked(1, false); // MW-2
                    // The preview handler counts pages, then prints through btnPrint before
                    // closing; that print is the PDF read afterwards with pdftotext.
                    TheProgram.Answer<CoolPrintPreviewDialog>(p => { pages = p._preview.PageCount; TheProgram.All(p).OfType<ToolStrip>().First().Items["btnPrint"].PerformClick(); p.Close(); });
                    TheProgram.Press(st, "Print...");
                    TheProgram.AnswerFile(csv);
                    TheProgram.Press(st, "Export...");
                    TheProgram.Press(st, "Close");
                });
                TheProgram.All(output).OfType<Button>().First(b => b.Name == "btnSummaryTable").PerformClick();
                MenuOf(output, "ViewPrintToolStripMenuItem").PerformClick();
                // Xvfb has no window manager to activate the window, which enables its log button
                typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(output, new object[] { EventArgs.Empty });
                // The Log handler is registered before View Log is pressed, so it captures the log
                // text.
                TheProgram.Answer<Log>(l => { logWindow = TheProgram.TextOf(l); TheProgram.Press(l, "Close"); });
                TheProgram.Press(output, "View Log...");
                var options = (ToolStripMenuItem)TheProgram.Item(view, "optionsToolStripMenuItem");
                // The Options drop-down is opened before its nested item is clicked and hidden
                // afterwards.
                options.ShowDropDown();
                TheProgram.Answer<SummaryTablePrint>(st =>
                {
                    CheckedListBox list = TheProgram.All(st).OfType<CheckedListBox>().First();
                    // The checked states are read back when the table is opened from the Options
                    // menu, to show that the MW-2 choice was kept.
                    keptFromOptionsMenu = Enumerable.Range(0, list.Items.Count).Select(list.GetItemChecked).ToArray();
                    TheProgram.Press(st, "Close");
                });
                TheProgram.Item(view, "mnuOptions_SummaryTables_BoxPlot_ViewPrint").PerformClick();
                options.HideDropDown();
            });
            // Each row is fixed width: characters 6 to 22 hold the well name, padded with spaces
            // and trimmed here.
            Assert.Equal(new[] { "MW-1 (Bg)", "MW-2", "MW-3" }, rows.Select(r => r.Substring(6, 17).Trim()));
            Assert.Equal(1, pages);
            Assert.Equal(new[] { true, false, true }, keptFromOptionsMenu);
            Assert.Contains("Running", logWindow);
            string[] lines = File.ReadAllLines(csv);
            Assert.Equal(4, lines.Length); // title, header, MW-1 and MW-3
            Assert.StartsWith("Chloride,MW-1 (Bg),3,12.33,", lines[2]);
            Assert.StartsWith("Chloride,MW-3,3,22.33,", lines[3]);
            // pdftotext with -layout keeps the page's columns and writes the text to standard
            // output, which "-" selects.
            var pdftotext = sys::System.Diagnostics.Process.Start(new sys::System.Diagnostics.ProcessStartInfo("pdftotext", "-layout \"" + TheProgram.Printed(start) + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            // Runs of spaces are collapsed to single spaces, so "Chloride   MW-3   3" becomes
            // "Chloride MW-3 3" and the lines compare regardless of column padding.
            string[] printed = pdftotext.StandardOutput.ReadToEnd().Split('\n').Select(l => string.Join(" ", l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))).ToArray();
            Assert.Contains(printed, l => l.StartsWith("Constituent Monitoring Point N Mean"));
            Assert.Contains(printed, l => l.StartsWith("Chloride MW-1 (Bg) 3 12.33 "));
            Assert.Contains(printed, l => l.StartsWith("Chloride MW-3 3 22.33 "));
            Assert.DoesNotContain(printed, l => l.Contains("MW-2"));
        }

        [Fact]
        public void PrintSelectedDataPreviewsAndSavesTheDataAndItsExceedances()
        {
            int pages = -1;
            string matrix = Path.Combine(DataFile.TempFolder(), "matrix.csv"), exceedances = Path.Combine(DataFile.TempFolder(), "over20.csv");
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                Pick(view, View.multConsts);
                // All DataPrint steps run inside this handler, which the File > Print click below
                // opens.
                TheProgram.Answer<DataPrint>(d =>
                {
                    TheProgram.Answer<CoolPrintPreviewDialog>(p => { pages = p._preview.PageCount; p.Close(); });
                    TheProgram.Press(d, "Print Preview...");
                    // The first save answers Spreadsheet and goes to the matrix file; the second
                    // answers Flat File and goes to the exceedance file.
                    TheProgram.Answer("Spreadsheet (Matrix) or Flat File?", "Spreadsheet");
                    TheProgram.AnswerFile(matrix);
                    TheProgram.Press(d, "Save to .CSV (for printing from Excel etc.)...");
                    // Checking cbxFixedLimit raises the restriction prompt, which is answered
                    // Fixed with the limit 20 typed in advance.
                    TheProgram.Answer("This feature restricts data", "Fixed");
                    Type("20");
                    d.cbxFixedLimit.Checked = true;
                    TheProgram.Answer("Spreadsheet (Matrix) or Flat File?", "Flat File");
                    TheProgram.AnswerFile(exceedances);
                    TheProgram.Press(d, "Save to .CSV (for printing from Excel etc.)...");
                    TheProgram.Press(d, "Close");
                });
                TheProgram.Item(view, "mnuFile_Print").PerformClick();
            });
            Assert.Equal(1, pages);
            Assert.Equal(new[] {
                ",MW-1 Arsenic (mg/l),MW-2 Arsenic (mg/l),MW-3 Arsenic (mg/l),MW-1 Chloride (mg/l),MW-2 Chloride (mg/l),MW-3 Chloride (mg/l)",
                "03/15/2019,0.01,0.02,0.008,12,40,20",
                "09/16/2019,<0.005,0.025 (J),0.009,14,45,22",
                "03/16/2020,0.012,<0.005,0.011,11,52,25" }, File.ReadAllLines(matrix));
            // Column 4 of the flat file holds the value; only values above 20 remain: MW-2
            // Chloride 40, 45, 52 and MW-3 22, 25, while MW-3's 20 and all Arsenic values drop
            // out.
            Assert.Equal(new[] { "40", "45", "52", "22", "25" }, File.ReadAllLines(exceedances).Select(l => l.Split(',')[4]));
        }

        [Fact]
        public void ReportWindowTitleVerticalLineAndCustomScaleThenAnotherWellOnClosing()
        {
            string title = null; Annotation line = null; double yMin = 0, yMax = 0; string[] wellsOffered = null, secondRun = null;
            int gridLeft = 0, gridRight = 0;
            TheProgram.Run(view =>
            {
                Output output = TimeSeriesOfChloride(view);
                var chart = output.gsnwcTimeSeries.Chart;
                // The title-click menu is answered with Edit Text, and the new title is queued
                // before the click that opens it.
                TheProgram.Answer("Time Series", "Edit Text");
                Type("Chloride at the landfill");
                ClickChart(output, new Rectangle(chart.ChartTitle.Location, chart.ChartTitle.Size));
                title = chart.ChartTitle.Text;
                // The date for the vertical line is typed before the menu item that asks for it.
                Type("09/16/2019");
                MenuOf(output, "verticalLineToolStripMenuItem").PerformClick();
                line = Enumerable.Range(0, 50).Select(i => chart.AnnotationList.GetAnnotation(i)).TakeWhile(a => a != null).Single(a => a.Vertical);
                // The grid's inner plot area runs from its left edge plus the left axis margin to
                // its right edge minus the right axis margin.
                gridLeft = chart.Grid.Location.X + chart.Grid.MarginAxisLeft;
                gridRight = chart.Grid.Location.X + chart.Grid.Size.Width - chart.Grid.MarginAxisRight;
                CustomScale(output, "0", "100");
                yMin = ((AxisLinear)chart.Grid.AxisY).MinAxisValueUser;
                yMax = ((AxisLinear)chart.Grid.AxisY).MaxAxisValueUser;
                output.Close();

                // The first prompt of Sen's Slope takes list index 0.
                TheProgram.Answer<GetUserChoice>(g => { g.lbxMain.SelectedIndex = 0; TheProgram.Press(g, "OK"); });
                TheProgram.Item(view, "mnuIntra_SensSlope").PerformClick();
                // After the first run, the "another well?" question is answered Yes, and the next
                // choice takes index 2, which is MW-3.
                TheProgram.Answer("Would you like to analyze another well?", "Yes");
                TheProgram.Answer<GetUserChoice>(g => { wellsOffered = g.lbxMain.Items.Cast<object>().Select(i => i.ToString()).ToArray(); g.lbxMain.SelectedIndex = 2; TheProgram.Press(g, "OK"); });
                // The second report's handler records its caption and second title line, queues No
                // for the next "another well?" question and closes the window.
                TheProgram.Answer<Output>(o => { secondRun = new[] { o.Text, o.strTitleSecondLine }; TheProgram.Answer("Would you like to analyze another well?", "No"); o.Close(); });
                ((Output)Program.oCurrentOutputWindow).Close();
            });
            Assert.Equal("Chloride at the landfill", title);
            // The vertical line's centre must fall inside the plot area with at least one pixel to
            // spare on each side.
            Assert.InRange(line.Location.X + line.Size.Width / 2, gridLeft + 1, gridRight - 1);
            Assert.Equal(0, yMin);
            Assert.Equal(100, yMax);
            Assert.Equal(new[] { "MW-1 (Bg)", "MW-2", "MW-3" }, wellsOffered);
            Assert.Equal(new[] { "Sen's Slope Estimator", "MW-3" }, secondRun);
        }

        [Fact]
        public void ConfidenceIntervalLimitLabelShowsItsWholeText()
        {
            Annotation label = null;
            TheProgram.Run(view =>
            {
                string rows = "Well\tGradient\tDate\tConstituent\tUnits\tValue\tFlags\n";
                // Five quarterly dates 91 days apart from 01/01/2015; MW-1 rises 80, 83, ... 92
                // and MW-2 rises 110, 112, ... 118.
                for (int i = 0; i < 5; i++)
                    rows += $"MW-1\td\t{new DateTime(2015, 1, 1).AddDays(91 * i):MM/dd/yyyy}\tSulfate\tmg/l\t{80 + 3 * i}\t\nMW-2\td\t{new DateTime(2015, 1, 1).AddDays(91 * i):MM/dd/yyyy}\tSulfate\tmg/l\t{110 + 2 * i}\t\n";
                DataFile.Import(view, rows);
                Pick(view, "Sulfate");
                // The limit 100 is queued for the confidence interval prompt.
                Type("100");
                TheProgram.Item(view, "mnuComplianceLimits_ConfidenceInterval").PerformClick();
                label = ((Output)Program.oCurrentOutputWindow).gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation("limitText");
            });
            SizeF text;
            // MeasureString on a 1 x 1 bitmap's graphics gives the label text's size in the
            // label's own font.
            using (var image = new Bitmap(1, 1)) using (Graphics g = Graphics.FromImage(image)) text = g.MeasureString(label.Text, label.TextFormat.Font);
            Assert.Equal("Limit = 100", label.Text);
            Assert.InRange(text.Width, 1, label.Size.Width); // the whole text fits its box on one line
            Assert.InRange(text.Height, 1, label.Size.Height);
        }

        [Fact]
        public void CustomScaleRedrawsTheSameSeriesAndUserLimitLine()
        {
            string[] before = null, after = null; double yMax = 0; string again = null;
            TheProgram.Run(view =>
            {
                Output output = TimeSeriesOfChloride(view);
                var chart = output.gsnwcTimeSeries.Chart;
                // Only series whose line is drawn, is not fully transparent and has more than one
                // Y point count, so single-point and hidden series are left out.
                Func<string[]> lines = () => Enumerable.Range(0, chart.SeriesDrawingList.Count).Select(chart.GetSeriesDrawing)
                    .Where(d => d.LinesOn && d.MarkerLine.Transparency < 100 && d.GetSeries().DataPointCount(SeriesComponent.Y) > 1).Select(d => d.SeriesName).ToArray();
                // The limit line's name and value are queued in the order its prompts ask for
                // them.
                Type("GWPS");
                Type("45");
                TheProgram.Answer("Line color for GWPS", "Red");
                MenuOf(output, "limitLineToolStripMenuItem").PerformClick();
                before = lines();
                CustomScale(output, "0", "100");
                after = lines();
                // GetActiveMaxValue gives the axis maximum actually in use after the custom scale.
                yMax = chart.Grid.AxisY.GetActiveMaxValue();
                // the dialog opens again on the user's scale, not the data's
                TheProgram.Answer<CustomGraph>(g => { again = string.Join("-", new[] { "tbxYMin", "tbxYMax" }.Select(n => TheProgram.All(g).OfType<TextBox>().First(t => t.Name == n).Text)); TheProgram.Press(g, "Cancel"); });
                // This click reopens the CustomGraph dialog, whose handler reads both boxes and
                // cancels.
                ClickChart(output, chart.Grid.Rectangle);
            });
            Assert.Equal(new[] { "MW-1 (Bg)", "MW-2", "MW-3", "GWPS = 45" }, before);
            Assert.Equal(before, after); // the limit line kept, no other line shown
            Assert.Equal(100, yMax);
            Assert.Equal("0-100", again);
        }

        [Fact]
        public void FourPlotsPerPagePrintsTheStoredQuadrantsOnOnePage()
        {
            string secondWindow = null; int jobs = -1;
            TheProgram.Run(view =>
            {
                DataFile.Import(view, DataFile.Sample);
                // Four plots per page is set before the first graph, so the report windows store
                // quadrants.
                Program.optionsInUse.cbxFourPlotsPerPage.Checked = true;
                Pick(view, "Chloride");
                TheProgram.Item(view, "mnuGraph_TimeSeries").PerformClick();
                Output first = (Output)Program.oCurrentOutputWindow;
                // The closing prompts are answered before first.Close, which raises them.
                TheProgram.Answer("combined data pages are not active", "Close");
                TheProgram.Answer("Store 1 of 4 quadrants?", "Yes");
                first.Close();
                Program.optionsInUse.btnCombinePrintJobs_Click(null, EventArgs.Empty);
                Pick(view, "Arsenic");
                TheProgram.Item(view, "mnuGraph_TimeSeries").PerformClick();
                Output second = (Output)Program.oCurrentOutputWindow;
                secondWindow = second.Text;
                // The button reads "Print 2 Quadrants" because two quadrants are stored by now.
                TheProgram.Press(second, "Print 2 Quadrants");
                jobs = Program.printPreview._preview.Documents.Count;
                TheProgram.Answer("combined data pages are not active", "Close");
            });
            Assert.Equal("Quadrant 2 of 4", secondWindow);
            // Both stored quadrants print as one document in the preview.
            Assert.Equal(1, jobs);
            Assert.Contains(TheProgram.Dialogs, d => d.Contains("Added to Stored Print Jobs."));
        }
    }
}
