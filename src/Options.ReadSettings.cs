/*
 * Loads, checks and edits the Options dialog's saved settings, and prints its tab pages.
 * readSavedSettings reads a line-based file in a fixed order: a standards-name line, a season
 * count, that many DateTime tick values, then records of tab name, control name, enabled flag and
 * one value line per control kind. Group boxes hold nested records that end at a line starting
 * with '!'. compareSettings walks a .std file of the same layout and only logs controls whose
 * current value differs. The shared bEvents flag makes the CheckedChanged handlers return early
 * while values are set in code, and printing goes from printButton_Click through printDocument to
 * PrintDocument_PrintPage, one tab per page.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.IO;
using System.Drawing.Printing;

namespace Belrilin
{
	/// <summary>
	/// Options Dialog Box
	/// </summary>
    public partial class Options : Form
    {
        /// <summary>
        /// This prints one tab page per printed page, captured as a bitmap at screen size and
        /// placed at the top-left corner of the margin. It is not scaled, so a large tab may be
        /// clipped. The page is selected first, so that its controls count as visible.
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle area = e.MarginBounds;
            TabPage tp = this.tabControl1.TabPages[currentPageIndex];
            this.tabControl1.SelectedTab = tp;
            Bitmap bm = new Bitmap(tp.Width, tp.Height);
            tp.DrawToBitmap(bm, new Rectangle(0, 0, bm.Width, bm.Height));
            // Point.Empty is the origin because the bitmap's origin is the tab page's own
            // top-left, so each child's Left/Top maps straight onto it.
            drawControls(tp, bm, Point.Empty);
            e.Graphics.DrawImage(bm, area.Location);
            // currentPageIndex is shared with printButton_Click, which resets it to 0. With 3
            // tabs, calls print tabs 0, 1 and 2, and HasMorePages turns false after the third.
            currentPageIndex++;
            e.HasMorePages = currentPageIndex < this.tabControl1.TabPages.Count;
        }

        /// <summary>
        /// Mono's DrawToBitmap draws a control without the controls on it, so each visible child
        /// is drawn over its parent at <paramref name="at"/> plus its location, the back-most first.
        /// </summary>
        private static void drawControls(Control parent, Bitmap bm, Point at)
        {
            // In a WinForms Controls collection index 0 is the top of the z-order, so walking from
            // the last index down paints back to front and later draws cover earlier ones.
            for (int i = parent.Controls.Count - 1; i >= 0; i--)
            {
                Control c = parent.Controls[i];
                if (!c.Visible)
                    continue;
                // Child bounds are relative to the parent, so the parent's drawn position is
                // added. A group box at (10,20) holding a checkbox at (5,5) puts the checkbox at
                // (15,25).
                Rectangle r = new Rectangle(at.X + c.Left, at.Y + c.Top, c.Width, c.Height);
                c.DrawToBitmap(bm, r);
                // Recursing with r.Location carries the accumulated offset down each level of
                // nesting.
                drawControls(c, bm, r.Location);
            }
        }

        /// <summary>
        /// Prints every tab of the dialog after the user accepts the print dialog, then puts the
        /// user's tab back on screen.
        /// </summary>
        private void printButton_Click(object sender, System.EventArgs e)
        {
            // The index must start at 0 for each job, or a second print would begin past the last
            // tab and index out of range.
            currentPageIndex = 0;
            // PrintPage changes SelectedTab for each page it prints, so the tab shown before
            // printing is saved here and restored below, whether or not the dialog was accepted.
            TabPage shown = this.tabControl1.SelectedTab;
            PrintDialog dialog = new PrintDialog();
            dialog.Document = printDocument;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                printDocument.Print();
            }
            this.tabControl1.SelectedTab = shown;
        }
        /// <summary>
        /// Path of the options file kept under the util folder in a subfolder named by
        /// Program.currentDataFile, built with backslash separators.
        /// </summary>
        public string strMainOptionsFN
        {
            get { return Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\options.snn"; }
        }
        /// <summary>
        /// While false, the CheckedChanged handlers below skip their prompts, defaults and focus
        /// changes. Code that sets many controls at once clears it first and sets it back to true
        /// afterward.
        /// </summary>
        private bool bEvents = true;
        /// <summary>
        /// One document is reused for every print job, and its PrintPage handler is attached once
        /// in the constructor.
        /// </summary>
        private PrintDocument printDocument = new PrintDocument();

		/// <summary>
		/// Builds the dialog, sets captions that depend on Program.strMP, applies default
		/// selections, may load EPA.std, fills the printer list and wires printing. The steps run
		/// with bEvents false so the handlers stay quiet.
		/// </summary>
		public Options()
		{
			InitializeComponent();
            Size = new Size(691, 562);

            bEvents = false;

            // Group box, checkbox and tooltip captions are put together at run time around
            // Program.strMP, in its original case or lowered with ToLower.
            pl_gbxIntra.Text = "Intra" + Program.strMP + " Other";
            tl_gbxIntra.Text = "Intra" + Program.strMP;
            ot_cbxPiperCombineWells.Text = "Combine " + Program.strMP + "s";
            ot_cbxOutliersCombineBackgroundWells.Text = "Combine Background " + Program.strMP + "s on the Outlier Report...";
            ot_cbxMannWCombineBackgroundWells.Text = "Combine Background " + Program.strMP + "s on Mann-Whitney...";
            toolTip1.SetToolTip(ot_cbxMannWCombineBackgroundWells, "compare historical vs. recent combined background " + Program.strMP.ToLower() + "s on Wilcoxon/Mann-Whitney report");
            pl_mtbxUserSetKObsPerWell.Text = "Compliance Observations per " + Program.strMP;
            pl_mtbxUserSetKWells.Text = "Compliance " + Program.strMP + "s (for Inter" + Program.strMP.ToLower() + ")";
            pl_gbxDeseasonlize.Text = "Deseasonalize (Intra- and Inter" + Program.strMP + ")";
            cc_gbxDeseasonalize.Text = "Deseasonalize (Intra- and Inter" + Program.strMP + ")";
            toolTip1.SetToolTip(pl_mtbxUserSetKWells, "Number of " + Program.strMP.ToLower() + "s being compared to limit, by default the number plotted");

            ARLWindow = new ARL();

            // Each of these four combo boxes falls back to index 2 when the designer left it
            // unselected. Each list therefore needs at least three items, or the assignment throws
            // ArgumentOutOfRangeException.
            if (cmbxDeselectedDataTS.SelectedIndex < 0)
            {
                cmbxDeselectedDataTS.SelectedIndex = 2;
            }
            if (cmbxDeselectedDataDataPage.SelectedIndex < 0)
            {
                cmbxDeselectedDataDataPage.SelectedIndex = 2;
            }
            if (cc_cmbxDeselectedData.SelectedIndex < 0)
            {
                cc_cmbxDeselectedData.SelectedIndex = 2;
            }
            if (pl_cmbxDeselectedData.SelectedIndex < 0)
            {
                pl_cmbxDeselectedData.SelectedIndex = 2;
            }
            // The call passes false, so the first line of EPA.std becomes Program.strStandards and
            // its season cut dates replace alstSeasons.
            if (Program.bWQStat && Program.strStandards != "EPA")
            {
                readSavedSettings(Application.StartupPath + "\\util\\EPA.std", false);
            }
            // The combo is filled from the installed printers, but its Text is set directly with
            // SelectedIndex -1, so a saved name shows even when it is not in the list.
            cmbxPrinter.Items.Clear();
            cmbxPrinter.Text = "";
            foreach (String s in PrinterSettings.InstalledPrinters)
            {
                cmbxPrinter.Items.Add(s);
            }
            // Only the first line of nondefp.txt is used, as the printer name. Without that file,
            // a new PrinterSettings supplies the default printer's name.
            if (File.Exists(Application.StartupPath + "\\util\\nondefp.txt"))
            {
                StreamReader reader = new StreamReader(Application.StartupPath + "\\util\\nondefp.txt");
                cmbxPrinter.SelectedIndex = -1;
                cmbxPrinter.Text = reader.ReadLine();
                reader.Close();
            }
            else
            {
                PrinterSettings ps = new PrinterSettings();
                cmbxPrinter.SelectedIndex = -1;
                cmbxPrinter.Text = ps.PrinterName;
            }
            bEvents = false;
            // The handler is called with null sender and args so the current checkbox state is
            // applied once. bEvents stays false around the call and turns true only after it.
            cbxBlackAndWhiteOutput_CheckedChanged(null, null);
            bEvents = true;
            // Program.bWQStat is cleared only while the seven normality boxes are unchecked and is
            // set back to true afterward, so code reading it during those CheckedChanged events
            // sees false.
            if (Program.bWQStat)
            {
                cc_cbxTestForNormality.Text = "Normality [Demo]";
                pl_cbxTestForNormality.Text = "Normality [Demo]";
                tl_cbxTestForNormality.Text = "Normality [Demo]";
                conf_cbxTestForNormality.Text = "Normality [Demo]";
                we_cbxTestForNormality.Text = "Normality [Demo]";
                an_cbxTestForNormality.Text = "Residuals Normality [Demo]";
                tr_cbxTestForNormality.Text = "Residuals Normality Test (Parametric test) [Demo]";
                Program.bWQStat = false;
                cc_cbxTestForNormality.Checked = false;
                pl_cbxTestForNormality.Checked = false;
                tl_cbxTestForNormality.Checked = false;
                conf_cbxTestForNormality.Checked = false;
                we_cbxTestForNormality.Checked = false;
                an_cbxTestForNormality.Checked = false;
                tr_cbxTestForNormality.Checked = false;
                Program.bWQStat = true;
            }

            // The batch-combine checkbox and button can be used only when no print preview exists
            // or it is hidden. The same test runs again at the end of readSavedSettings.
            cbxCombineBatchPrintJobs.Enabled = btnCombinePrintJobs.Enabled = (Program.printPreview == null) || !Program.printPreview.Visible;
            Log.log("SIZE OF OPTIONS WINDOW = " + this.Size);
            printDocument.PrintPage +=new PrintPageEventHandler(PrintDocument_PrintPage);
		}

		/// <summary>
		/// Applies a settings file to the dialog's controls. With bStandards true, the file's
		/// standards name and season dates are read past and left unused, the Data and Output
		/// sections are skipped, and three group-box values are left untouched. With false, the
		/// standards name and seasons are taken from the file.
		/// </summary>
		public void readSavedSettings(string filename, bool bStandards)
		{
			Log.log("Reading options file " + filename);

            // Unchecked first, so a file with no record for this checkbox leaves it unchecked
            // rather than keeping an earlier state.
            ot_cbxMannWCombineBackgroundWells.Checked = false;

			StreamReader	reader		= null;
			try
			{
                if (!File.Exists(filename)) Util.errorWithEmailOption("Options file not found.");
                // Stays false for the whole load, so setting Checked or SelectedIndex below does
                // not run handler logic. The finally block sets it back to true.
                bEvents = false;
				reader		= new StreamReader(filename);
                if (bStandards)
                    reader.ReadLine();
                else
                {
                    // ReadLine returns null only at end of stream, so a null first line together
                    // with EndOfStream marks an empty file.
                    Program.strStandards = reader.ReadLine();
                    if (Program.strStandards == null && reader.EndOfStream)
                        Util.errorWithEmailOption(filename + " empty or corrupted, cannot continue.  You will receive other errors if you continue - Please DO NOT SEND THE OTHER ERRORS: SEND THIS ERROR, so we can help you!");
                    if (Program.vwCurrentView != null)
                        Program.vwCurrentView.setStandardsCheckmark();
                }

                // The second line is the season count. Each following season line holds DateTime
                // ticks, and new DateTime(long) rebuilds the cut date from them.
                int nSeasons = int.Parse(reader.ReadLine());
                if (bStandards)
                {
                    // Never change currently assigned cutdates
                    for (int i = 0; i < nSeasons; i++)
                        reader.ReadLine();
                }
                else
                {
                    alstSeasons = new ArrayList(nSeasons);
                    for (int i = 0; i < nSeasons; ++i)
                        alstSeasons.Add(new DateTime(long.Parse(reader.ReadLine())));
                }

				// Each record starts with a tab name and a control name. Reading continues until
				// Peek reports end of stream.
				while(reader.Peek() != -1)
                {
					string name			= reader.ReadLine();
                    // In standards mode, reaching a "Data" or "Output" tab name throws away lines
                    // up to and including a "ControlChart" line, or to end of file. The next line
                    // read is then taken as a control name on the ControlChart tab.
                    if (bStandards && (name == "Data" || name == "Output"))
                    {
                        do
                        {
                        }
                        while (reader.ReadLine() != "ControlChart" && !reader.EndOfStream);
                        name = "ControlChart";
                    }
					string controlName		= reader.ReadLine();
                    // A record whose tab or control is not found uses only its two name lines, so
                    // the file must name existing controls for the lines that follow to stay
                    // aligned.
                    if (tabControl1.TabPages[name] != null)
                    {
                        Control c = (Control)tabControl1.TabPages[name].Controls[controlName];
                        if (c != null)
                        {
                            // The enabled flag is always the first value line of a record. The
                            // type tests that follow are separate ifs, and each known control kind
                            // matches one of them, so each reads exactly one more line. A
                            // MaskedTextBox is not a TextBox subclass, so it is not read twice.
                            c.Enabled				= bool.Parse(reader.ReadLine());
                            if (c is CheckBox)
                                ((CheckBox)c).Checked		= bool.Parse(reader.ReadLine());
                            if (c is RadioButton)
                                ((RadioButton)c).Checked		= bool.Parse(reader.ReadLine());
                            if (c is TextBox)
                                ((TextBox)c).Text			= reader.ReadLine();
                            if (c is MaskedTextBox)
                                ((MaskedTextBox)c).Text			= reader.ReadLine();
                            if (c is ComboBox)
                            {
                                int nSel = int.Parse(reader.ReadLine());
                                // The saved index is applied only when it is in range, and never
                                // to the printer combo, whose text the constructor sets. With 3
                                // items, a saved 3 fails 2 >= 3 and the selection stays as it was.
                                if (c != cmbxPrinter && ((ComboBox)c).Items.Count - 1 >= nSel)
                                    ((ComboBox)c).SelectedIndex = nSel;
                            }
                            if (c is ListBox)
                            {
                                ((ListBox)c).Items.Clear();
                                ((ListBox)c).Items.AddRange(reader.ReadLine().Split(new char[] { '\uFFFF' }, StringSplitOptions.RemoveEmptyEntries));
                            }
                            // A PictureBox record stores visibility. Four of these are set again
                            // from their checkboxes after the loop.
                            if (c is PictureBox)
                                ((PictureBox)c).Visible			= bool.Parse(reader.ReadLine());
                            if (c is GroupBox)
                            {
                                // Child records are read until the next character is '!'. The
                                // terminator line itself is consumed after the loop. Children are
                                // looked up only among the group box's direct controls.
                                while (reader.Peek() != '!')
                                {
                                    string controlName2 = reader.ReadLine();
                                    Control a = (Control)tabControl1.TabPages[name].Controls[controlName].Controls[controlName2];
                                    if (a != null)
                                    {
                                        a.Enabled = bool.Parse(reader.ReadLine());
                                        // In standards mode these three fields keep their current
                                        // text: the enabled flag is applied, their value line is
                                        // read and thrown away, and the loop moves to the next
                                        // child.
                                        if (bStandards)
                                        {
                                            if (controlName2 == "pl_mtbxEvaluationsPerYear") { reader.ReadLine(); continue; }
                                            if (controlName2 == "pl_mtbxNComplianceWells") { reader.ReadLine(); continue; }
                                            if (controlName2 == "pl_mtbxNConstituents") { reader.ReadLine(); continue; }
                                        }
                                        if (a is CheckBox)
                                            ((CheckBox)a).Checked = bool.Parse(reader.ReadLine());
                                        if (a is RadioButton)
                                            ((RadioButton)a).Checked = bool.Parse(reader.ReadLine());
                                        if (a is TextBox)
                                            ((TextBox)a).Text = reader.ReadLine();
                                        if (a is MaskedTextBox)
                                            ((MaskedTextBox)a).Text = reader.ReadLine();
                                        // Unlike the top-level combo case, the saved index here is
                                        // applied with no range check.
                                        if (a is ComboBox)
                                            ((ComboBox)a).SelectedIndex = int.Parse(reader.ReadLine());
                                    }
                                }
                                reader.ReadLine();
                            }
                        }
                    }
				}

                // Visibility that the handlers would normally keep in step is set here from the
                // loaded values, because bEvents held the handlers back during the load.
                // toggleEPAvsUG gets true for any standards value other than "UG".
                toggleEPAvsUG(Program.strStandards != "UG");
                pl_btnCA_Alpha.Visible = Program.strStandards == "CA";
                pl_pictureBox1.Visible = pl_cbxAlwaysNP.Checked;
                pl_lstbxViews.Visible = pl_cbxAlphaBasedOnViews.Checked;
                tl_pictureBox1.Visible = tl_cbxAlwaysNP.Checked;
                conf_pictureBox1.Visible = conf_cbxAlwaysNP.Checked;
                an_pictureBox1.Visible = an_cbxAlwaysNP.Checked;
			}
			catch(Exception e)
			{
                // The message appears only when the file never opened or unread data remains. An
                // exception raised exactly at end of file passes without a message.
                if (reader == null || reader.Peek() >= 0)
                    Util.request("Options file missing or wrong version.");
			}
			finally
			{
                if (reader != null) reader.Close();
				bEvents = true;
			}
            // The remaining steps run even when loading failed. They force a few states whatever
            // the file held and fill empty normality selections with index 0.
            dat_tbxRetest.Enabled = false;
            if (tr_cmbxNormalityTest.SelectedIndex < 0)
                tr_cmbxNormalityTest.SelectedIndex = 0;
            if (tr_cmbxNormalityAlpha.SelectedIndex < 0)
                tr_cmbxNormalityAlpha.SelectedIndex = 0;
            cbxCombineBatchPrintJobs.Enabled = btnCombinePrintJobs.Enabled = (Program.printPreview == null) || !Program.printPreview.Visible;
            // The 3D checkbox exists for the user only when util\show3D.bin is present. Otherwise
            // it is unchecked and hidden, so no loaded value survives.
            if (File.Exists(Application.StartupPath + "\\util\\show3D.bin"))
                cbx3D.Visible = true;
            else
            {
                cbx3D.Checked = false;
                cbx3D.Visible = false;
            }
            // Called with null arguments so the controls that depend on the outlier cutoff combo
            // follow its loaded value.
            ot_cmbxOutlierCutoffN_SelectedIndexChanged(null, null);
            // A graph-title checkbox loaded as disabled is turned back on, but unchecked.
            if (!cbxGraphTitleIsConstName.Enabled)
            {
                cbxGraphTitleIsConstName.Enabled = true;
                cbxGraphTitleIsConstName.Checked = false;
            }
            // Both trend-line sub-options can be used only while the confidence-interval box is
            // checked, and the page-break option only with four plots per page.
            tr_cbxOnlyWhenTrendIsSignificant.Enabled = tr_cbxCIAroundTrendLine.Checked;
            tr_cbxIncludeTextOnInteractionWithLimitLines.Enabled = tr_cbxCIAroundTrendLine.Checked;
            cbxPageBreakBetweenConstituents.Enabled = cbxFourPlotsPerPage.Checked;
        }

        /// <summary>
        /// Reads the .std file named by Program.strStandards in the same layout readSavedSettings
        /// uses and logs each control, or season list, that differs from it. No control is changed.
        /// alstSeasons must be non-null, or the count test throws and only the failure line is
        /// logged.
        /// </summary>
        public void compareSettings()
		{
			StreamReader	reader		= null;
            if (!Program.bWQStat)
                Log.log(Program.strStandards + " standards");
            Log.log("Comparing options settings to " + Application.StartupPath + "\\util\\" + Program.strStandards + ".std...");
			try
			{
                reader = new StreamReader(Application.StartupPath + "\\util\\" + Program.strStandards + ".std");
                // The standards-name line is skipped. Unlike readSavedSettings in standards mode,
                // the Data and Output sections are compared here too.
                reader.ReadLine();

                int nSeasons = int.Parse(reader.ReadLine());
                // When the counts differ, every current cut date is logged and the file's dates
                // are read past. Having 12 seasons against a file's 4 logs 12 lines. When the
                // counts match, the dates are compared one by one.
                if (nSeasons != alstSeasons.Count)
                {
                    Log.log("non-default n seasons = " + alstSeasons.Count);
                    for (int i = 0; i < alstSeasons.Count; i++)
                        Log.log("season " + i + " = " + ((DateTime)alstSeasons[i]).ToShortDateString());
                    // Never change currently assigned cutdates
                    for (int i = 0; i < nSeasons; i++)
                        reader.ReadLine();
                }
                else
                {
                    for (int i = 0; i < nSeasons; i++)
                    {
                        DateTime dtOrig = new DateTime(long.Parse(reader.ReadLine()));
                        if (dtOrig != (DateTime)alstSeasons[i])
                        {
                            Log.log("non-default season " + i + " = " + ((DateTime)alstSeasons[i]).ToShortDateString());
                        }
                    }
                }
                while (reader.Peek() != -1)
                {
                    string name = reader.ReadLine();
                    string controlName = reader.ReadLine();
                    if (tabControl1.TabPages[name] != null)
                    {
                        Control c = (Control)tabControl1.TabPages[name].Controls[controlName];
                        if (c != null)
                        {
                            string controlName2;
                            // The enabled flag is read and ignored. Only values are compared.
                            reader.ReadLine();
                            // Because of && short-circuiting, a value line is read only when the
                            // control's type matches. That keeps the reader on the same line
                            // layout as readSavedSettings.
                            if (c is CheckBox && ((CheckBox)c).Checked != bool.Parse(reader.ReadLine()))
                            {
                                Log.log("non-default checkbox " + ((CheckBox)c).Text + " on tab " + tabControl1.TabPages[name].Text + " = " + ((CheckBox)c).Checked);
                            }
                            if (c is RadioButton && ((RadioButton)c).Checked != bool.Parse(reader.ReadLine()))
                            {
                                Log.log("non-default checkbox " + ((RadioButton)c).Text + " on tab " + tabControl1.TabPages[name].Text + " = " + ((RadioButton)c).Checked);
                            }
                            if (c is TextBox && ((TextBox)c).Text != reader.ReadLine())
                            {
                                Log.log("non-default " + ((TextBox)c).Name + " on tab " + tabControl1.TabPages[name].Text + " = " + ((TextBox)c).Text);
                            }
                            if (c is MaskedTextBox && ((MaskedTextBox)c).Text != reader.ReadLine())
                            {
                                Log.log("non-default " + ((MaskedTextBox)c).Name + " on tab " + tabControl1.TabPages[name].Text + " = " + ((MaskedTextBox)c).Text);
                            }
                            if (c is ComboBox && ((ComboBox)c).SelectedIndex != int.Parse(reader.ReadLine()))
                            {
                                Log.log("non-default " + ((ComboBox)c).Name + " on tab " + tabControl1.TabPages[name].Text + " = " + ((ComboBox)c).Text);
                            }
                            // List box contents are read past without comparison.
                            if (c is ListBox)
                                reader.ReadLine();
                            if (c is GroupBox)
                            {
                                // Group children follow the same layout as in readSavedSettings.
                                // The '!' terminator line is consumed after the loop.
                                while (reader.Peek() != '!')
                                {
                                    controlName2 = reader.ReadLine();
                                    Control a = (Control)tabControl1.TabPages[name].Controls[controlName].Controls[controlName2];
                                    if (a != null)
                                    {
                                        reader.ReadLine();
                                        if (a is CheckBox && ((CheckBox)a).Checked != bool.Parse(reader.ReadLine()))
                                        {
                                            Log.log("non-default checkbox " + ((CheckBox)a).Text + " on tab " + tabControl1.TabPages[name].Text + " = " + ((CheckBox)a).Checked);
                                        }
                                        if (a is RadioButton && ((RadioButton)a).Checked != bool.Parse(reader.ReadLine()))
                                        {
                                            Log.log("non-default checkbox " + ((RadioButton)a).Text + " on tab " + tabControl1.TabPages[name].Text + " = " + ((RadioButton)a).Checked);
                                        }
                                        if (a is TextBox && ((TextBox)a).Text != reader.ReadLine())
                                        {
                                            Log.log("non-default " + ((TextBox)a).Name + " on tab " + tabControl1.TabPages[name].Text + " = " + ((TextBox)a).Text);
                                        }
                                        if (a is MaskedTextBox && ((MaskedTextBox)a).Text != reader.ReadLine())
                                        {
                                            Log.log("non-default " + ((MaskedTextBox)a).Name + " on tab " + tabControl1.TabPages[name].Text + " = " + ((MaskedTextBox)a).Text);
                                        }
                                        if (a is ComboBox && ((ComboBox)a).SelectedIndex != int.Parse(reader.ReadLine()))
                                        {
                                            Log.log("non-default " + ((ComboBox)a).Name + " on tab " + tabControl1.TabPages[name].Text + " = " + ((ComboBox)a).Text);
                                        }
                                    }
                                }
                                reader.ReadLine();
                            }
                        }
                    }
                }
			}
			catch(Exception e)
			{
                // Any failure, such as a missing file or a parse error, ends the comparison with
                // this single log line. The reader is still closed in finally.
                Log.log("comparison of options to defaults did not terminate normally");
			}
			finally
			{
                if (reader != null) reader.Close();
			}
		}
        /// <summary>
        /// The last character of the text is dropped before parsing and the number is divided by
        /// 100: "125%" gives 125 / 100 = 1.25. Empty text makes Remove(-1) throw, and the result is
        /// 1.0, as for any text that does not parse.
        /// </summary>
        public float fFontScale
        {
            get
            {
                try
                {
                    return ((float)float.Parse(tbxFontScale.Text.Remove(tbxFontScale.Text.Length - 1)) / 100.0f);
                }
                catch (Exception e)
                {
                    return 1.0f;
                }
            }
        }
        /// <summary>
        /// Same rule as fFontScale, applied to tbxFontScale2.
        /// </summary>
        public float fFontScale2
        {
            get
            {
                try
                {
                    return ((float)float.Parse(tbxFontScale2.Text.Remove(tbxFontScale2.Text.Length - 1)) / 100.0f);
                }
                catch (Exception e)
                {
                    return 1.0f;
                }
            }
        }
		/// <summary>
		/// Returns evaluations per year from Program.optionsInUse, not necessarily this instance.
		/// If the field is empty, the user is asked (suggested answer "2"), and an answer must be a
		/// positive integer no larger than 12. Valid answers are stored back. -1 signals an invalid
		/// answer or text that will not parse.
		/// </summary>
		public int getNE()
		{
            if (Program.optionsInUse.pl_mtbxEvaluationsPerYear.Text == "")
			{
                string s = Util.ask("Please enter the number of statistical evaluations per year:", "2", true);
				if(!Stats.isPositiveInteger(s, false) || int.Parse(s) > 12)
				{
                    Util.request("Invalid.");
					return -1;
				}
                Program.optionsInUse.pl_mtbxEvaluationsPerYear.Text = s;
			}
            // safeIntParse gets int.MinValue as its fallback, and that value is then mapped to the
            // -1 failure result.
            int nE = Util.safeIntParse(Program.optionsInUse.pl_mtbxEvaluationsPerYear.Text, "evals per year", int.MinValue);
            return nE == int.MinValue ? -1 : nE;
		}
        /// <summary>
        /// Describes the retest plan as text, and only under "UG" standards. For example, with
        /// "UG", the 1-of-2 button checked and "Order 2" in the comparing-what text, it returns "1
        /// of 2, means of order 2".
        /// </summary>
        public string RetestPlan
        {
            get 
            {
                // Gives "" when the standards are not "UG", or for a plain 1-of-1 plan whose
                // comparison text has no "Order".
                if (Program.strStandards != "UG" || (pl_rbtn1of1.Checked && !pl_cmbxComparingWhat.Text.Contains("Order"))) return "";
                string rval = "";
                if (pl_cmbxComparingWhat.Text.Contains("Order 2")) rval = ", means of order 2";
                // Tested after "Order 2", so text containing both gets the order 3 suffix. The
                // 1-of-4 plan never takes a suffix.
                if (pl_cmbxComparingWhat.Text.Contains("Order 3")) rval = ", means of order 3";
                if (pl_rbtn1of1.Checked) return "1 of 1" + rval;
                else if (pl_rbtn1of2.Checked) return "1 of 2" + rval;
                else if (pl_rbtn1of3.Checked) return "1 of 3" + rval;
                else if (pl_rbtn1of4.Checked) return "1 of 4";
                else if (pl_rbtn2of4.Checked) return "2 of 4" + rval;
                else return "";
            }
        }
        /// <summary>
        /// The two visibility lines run before the bEvents test, so they stay in step even while
        /// settings load. When enabled, an empty alpha box is given "0.01" and focused.
        /// </summary>
        private void pl_cbxUseModifiedAlpha_CheckedChanged(object sender, System.EventArgs e)
        {
            pl_mtbxAlpha.Visible = pl_cbxUseModifiedAlpha.Visible;
            pl_btnCA_Alpha.Visible = pl_cbxUseModifiedAlpha.Visible && Program.strStandards == "CA";
            if (!bEvents) return;
            if (pl_cbxUseModifiedAlpha.Checked && pl_cbxUseModifiedAlpha.Enabled)
            {
                pl_btnCA_Alpha.Enabled = true;
                pl_mtbxAlpha.Enabled = true;
                if (pl_mtbxAlpha.Text == "") pl_mtbxAlpha.Text = "0.01";
                pl_mtbxAlpha.Focus();
            }
            else
            {
                pl_mtbxAlpha.Enabled = false;
                pl_btnCA_Alpha.Enabled = false;
            }
        }

        /// <summary>
        /// Works like the handler above, but for a combo box, and makes no change to visibility.
        /// </summary>
        private void tl_cbxUseModifiedAlpha_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!bEvents) return;
            if (tl_cbxUseModifiedAlpha.Checked && tl_cbxUseModifiedAlpha.Enabled)
            {
                tl_cmbxAlpha.Enabled = true;
                if (tl_cmbxAlpha.Text == "") tl_cmbxAlpha.Text = "0.01";
                tl_cmbxAlpha.Focus();
            }
            else
            {
                tl_cmbxAlpha.Enabled = false;
            }
        }

        /// <summary>
        /// Unlike the pl_, tl_ and conf_ handlers, this one does not require the checkbox to be
        /// enabled before turning the alpha box on.
        /// </summary>
        private void an_cbxUseModifiedAlpha_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!bEvents) return;
            if (an_cbxUseModifiedAlpha.Checked)
            {
                an_mtbxAlpha.Enabled = true;
                if (an_mtbxAlpha.Text == "")
                    an_mtbxAlpha.Text = "0.01";
                an_mtbxAlpha.Focus();
            }
            else
            {
                an_mtbxAlpha.Enabled = false;
            }
        }

        private void conf_cbxUseModifiedAlpha_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents) return;

            if (conf_cbxUseModifiedAlpha.Checked && conf_cbxUseModifiedAlpha.Enabled)
            {
                conf_mtbxAlpha.Enabled = true;
                if (conf_mtbxAlpha.Text == "")
                    conf_mtbxAlpha.Text = "0.01";
                conf_mtbxAlpha.Focus();
            }
            else
            {
                conf_mtbxAlpha.Enabled = false;
            }
        }

        /// <summary>
        /// Shows the list of affected reports each time the box is checked. Text that is empty or
        /// trims to a lone "." is replaced with "0.01". Unchecking clears the text as well as
        /// disabling the box.
        /// </summary>
        private void ot_cbxUseModifiedAlpha_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!bEvents) return;
            if (ot_cbxUseModifiedAlpha.Checked)
            {
                Util.request("Reports affected by this setting:\nRank Von Neumann (available alpha levels: 0.005, 0.01, 0.025, 0.05 or 0.1, default=0.05);\nWilcoxon Rank Sum / Mann-Whitney (available alpha levels: 0.01, 0.025, 0.05 or 0.1, default intra=0.01 and inter=0.05).", MessageBoxIcon.Asterisk, "OK");
                ot_mtbxAlpha.Enabled = true;
                if (ot_mtbxAlpha.Text == "" || ot_mtbxAlpha.Text.Trim() == ".") ot_mtbxAlpha.Text = "0.01";
                ot_mtbxAlpha.Focus();
            }
            else
            {
                ot_mtbxAlpha.Text = "";
                ot_mtbxAlpha.Enabled = false;
            }
        }

        /// <summary>
        /// Same pattern for trend reports, with "0.02" as the value filled in.
        /// </summary>
        private void tr_cbxUseModifiedAlpha_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!bEvents) return;
            if (tr_cbxUseModifiedAlpha.Checked)
            {
                Util.request("Reports affected by this setting:\nLinear Regression (available alpha levels continuous within bounds of student's t);\nMann-Kendall n<41 (available alpha levels: 0.01, 0.02, 0.05, 0.1 or 0.2);\nMann-Kendall n>40 (available alpha levels 0.002 to 0.5 continuous).\nThe default in all cases is 0.02.", MessageBoxIcon.Asterisk, "OK");
                tr_mtbxAlpha.Enabled = true;
                if (tr_mtbxAlpha.Text == "" || tr_mtbxAlpha.Text.Trim() == ".") tr_mtbxAlpha.Text = "0.02";
                tr_mtbxAlpha.Focus();
            }
            else
            {
                tr_mtbxAlpha.Text = "";
                tr_mtbxAlpha.Enabled = false;
            }
        }

        private void ot_cbx2TailedTestMode_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!bEvents) return;
            // If the user does not answer OK, the box is unchecked again. That raises this handler
            // once more, but Checked is then false and nothing is asked.
            if (ot_cbx2Tail.Checked && Util.request("Tests affected by this setting:\nWilcoxon Rank Sum / Mann-Whitney.\n\nAlso please note that (by default, set in INI file) 2-Tailed mode is automatically used for pH and alkalinity, so it may be unnecessary to explicitly check this box.", MessageBoxIcon.Asterisk, "OK", "Cancel") != "OK")
            {
                ot_cbx2Tail.Checked = false;
            }
        }


        /// <summary>
        /// Lets the user set season start dates, from 2 up to 24, either from presets or typed one
        /// at a time. Any cancel, or fewer than 2 dates, puts the previous list back. All dates
        /// fall in the year 2000, so only month and day order matter, and Feb 29 is accepted.
        /// </summary>
        private void btnSetupSeasons_Click(object sender, System.EventArgs e)
        {
            // Without any seasons yet, four quarterly cut dates are used as the starting list.
            if (alstSeasons == null)
            {
                alstSeasons = new ArrayList(4);
                alstSeasons.Add(new DateTime(2000, 2, 1));
                alstSeasons.Add(new DateTime(2000, 5, 1));
                alstSeasons.Add(new DateTime(2000, 8, 1));
                alstSeasons.Add(new DateTime(2000, 11, 1));
            }
            // A shallow copy of the current list, used to roll back if the user cancels or ends
            // with too few seasons.
            ArrayList al = (ArrayList)alstSeasons.Clone();
            string s = Util.request("Currently " + alstSeasons.Count + " seasons assigned.\n\nClick OK to be prompted for the first day of up to 24 seasons.  The format is \"month,day\", i.e. Feb 3 would be 2,3.  Press Cancel after the last season has been accepted.", MessageBoxIcon.Question, "OK", "Cancel", "Defaults...");
            if (s == "Cancel") return;
            if (s == "Defaults...")
            {
                s = Util.request("Choose Two for semiannual, Four for quarterly or Twelve for monthly default season settings.", MessageBoxIcon.Question, "Two", "Four", "Twelve", "Cancel");
                if (s == "Cancel") return;
                if (s == "Two")
                {
                    alstSeasons = new ArrayList(2);
                    alstSeasons.Add(new DateTime(2000, 2, 1));
                    alstSeasons.Add(new DateTime(2000, 8, 1));
                }
                else if (s == "Four")
                {
                    alstSeasons = new ArrayList(4);
                    alstSeasons.Add(new DateTime(2000, 2, 1));
                    alstSeasons.Add(new DateTime(2000, 5, 1));
                    alstSeasons.Add(new DateTime(2000, 8, 1));
                    alstSeasons.Add(new DateTime(2000, 11, 1));
                }
                else
                {
                    alstSeasons = new ArrayList(12);
                    alstSeasons.Add(new DateTime(2000, 1, 1));
                    alstSeasons.Add(new DateTime(2000, 2, 1));
                    alstSeasons.Add(new DateTime(2000, 3, 1));
                    alstSeasons.Add(new DateTime(2000, 4, 1));
                    alstSeasons.Add(new DateTime(2000, 5, 1));
                    alstSeasons.Add(new DateTime(2000, 6, 1));
                    alstSeasons.Add(new DateTime(2000, 7, 1));
                    alstSeasons.Add(new DateTime(2000, 8, 1));
                    alstSeasons.Add(new DateTime(2000, 9, 1));
                    alstSeasons.Add(new DateTime(2000, 10, 1));
                    alstSeasons.Add(new DateTime(2000, 11, 1));
                    alstSeasons.Add(new DateTime(2000, 12, 1));
                }
            }
            else
            {
                // counter always equals the number of accepted dates. Each prompt is prefilled
                // with the old season at the same position while the old list has one.
                alstSeasons = new ArrayList();
                int counter = 0;
                while (alstSeasons.Count != 24)
                {
                    if (counter >= al.Count)
                    {
                        s = Util.ask("Day 1 of Season " + (counter + 1) + (alstSeasons.Count > 1 ? ": ('m,d' or Cancel for " + counter + " seasons)" : ": (m,d)"));
                    }
                    else
                    {
                        s = Util.ask("Day 1 of Season " + (counter + 1) + (alstSeasons.Count > 1 ? ": ('m,d' or Cancel for " + counter + " seasons)" : ": (m,d)"), ((DateTime)al[counter]).Month + "," + ((DateTime)al[counter]).Day);
                    }
                    // An empty answer ends entry. The messages here cover 0 or 1 accepted dates,
                    // and the check at the end then restores the old list.
                    if (s == "")
                    {
                        if (alstSeasons.Count == 0)
                            Util.request("Operation cancelled.");
                        if (alstSeasons.Count == 1)
                            Util.request("Operation cancelled.  If your intention was to assign one season for the year, please instead turn off seasonality testing.");
                        break;
                    }
                    if (!s.Contains(","))
                    {
                        Util.error("ERROR: must be 2 comma-separated integers.");
                        continue;
                    }
                    try
                    {
                        // The text before the first comma is the month and the text after it is
                        // the day; any further parts are ignored. Values such as "13,1" make the
                        // DateTime constructor throw, and the error is reported.
                        alstSeasons.Add(new DateTime(2000, int.Parse(s.Split(new char[] { ',' })[0]), int.Parse(s.Split(new char[] { ',' })[1])));
                    }
                    catch (Exception ex)
                    {
                        Util.error("ERROR: cannot understand input: \"" + s + "\".");
                        continue;
                    }
                    // Each date must be later than the one before it. Entering "5,1" after "8,1"
                    // reports an error and removes the new date, and counter does not move.
                    if (counter > 0 && (DateTime)alstSeasons[counter] <= (DateTime)alstSeasons[counter - 1])
                    {
                        Util.error("ERROR: season cut dates must be unique and entered in chronological order.");
                        alstSeasons.RemoveAt(counter);
                    }
                    else counter++;
                }
            }
            // The new list is kept only with at least 2 seasons and an OK at the confirmation.
            // Otherwise the copy is restored.
            if (alstSeasons.Count < 2) { alstSeasons = al; return; }
            if (Util.request(alstSeasons.Count + " seasons assigned.", MessageBoxIcon.Asterisk, "OK", "Cancel") != "OK")
                alstSeasons = al;
        }

        private void cbxEnlargeOrReduceFonts_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents) return;
            // Checking puts "100" into the box and focuses it. Unchecking clears it, so fFontScale
            // hits Remove(-1) on the empty text and returns 1.0.
            if (cbxEnlargeOrReduceFonts.Checked)
            {
                tbxFontScale.Enabled = true;
                tbxFontScale.Text = "100";
                tbxFontScale.Focus();
            }
            else
            {
                tbxFontScale.Clear();
                tbxFontScale.Enabled = false;
            }
        }

        private void cbxEnlargeOrReduceFonts2_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents) return;
            // Same behaviour for the second font scale box, which fFontScale2 reads.
            if (cbxEnlargeOrReduceFonts2.Checked)
            {
                tbxFontScale2.Enabled = true;
                tbxFontScale2.Text = "100";
                tbxFontScale2.Focus();
            }
            else
            {
                tbxFontScale2.Clear();
                tbxFontScale2.Enabled = false;
            }
        }

	}
}
