/*
 * Runs a Levene's equality-of-variance test on the current data set and prints the resulting
 * report as plain text. levenes works on a copy of the global data: it turns each value into its
 * absolute distance from its group mean, drops groups that are too small, and runs a parametric
 * ANOVA on what is left. It writes the report title to Program.header and the body text to
 * Program.genericObject, and it adds one summary-table row. The print-page handler later reads
 * those two values back and lays them out page by page. Between its calls it keeps its place in
 * the iPageNo and iRowNo fields.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Printing;
using System.Drawing;

namespace Belrilin
{
    public partial class Output : Form
    {

        /// <summary>
        /// Returns false when no report can be made: no data left after the intra adjustment, the
        /// user stops, fewer than two groups, no spread, or the ANOVA run fails. Program.header and
        /// Program.genericObject are only complete when it returns true.
        /// </summary>
        public bool levenes(bool intra)
        {
            // Works on a clone, so the residual values written below and the groups removed later
            // do not change Program.gValues.
            DataStore ds1 = Program.gValues.clone();

            bIntra = intra;
            if (bIntra)
            {
                // The adjustment runs only once per form, so calling this again reuses the earlier
                // well name rather than stripping data twice.
                if (strIntraWellName == "n/a") // don't re-remove if already removed
                {
                    strIntraWellName = Program.adjustDataForIntra(ref ds1);
                }

                if (ds1.Count == 0)
                    return false;

                bUseCombinedDataPage = !Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked;
            }
            // The residual loop below walks ds1 with one running index, so points must be grouped
            // by MP in the same order selectedMPIndices yields them.
            ds1.sort(DataPointComparer.SortOrder.MP);
            
            // i counts across all groups, so each MP's points must sit next to each other in ds1.
            // For example, an MP holding 2, 4 and 6 has average 4 and stores residuals -2, 0 and
            // 2.
            int i = 0;
            foreach (int mpIndex in ds1.selectedMPIndices())
            {
                double[] data = ds1.getThisMP(mpIndex).toDoubleArray(false);
                double aver = Stats.average(data);
                foreach (double d in data)
                {
                    // The left-hand ds1[i] is evaluated before i++, so both sides refer to the
                    // same point.
                    ds1[i].fTransformedVal = ds1[i++].ToDouble() - aver;
                }
            }


            // Turns the residuals into magnitudes, which is the form the log labels as absolute
            // residuals. In the example above, -2, 0 and 2 become 2, 0 and 2.
            foreach (DataPoint ddp in ds1)
                ddp.fTransformedVal = Math.Abs(ddp.ToDouble());

            Log.log("Running Levene's, " + Program.currentConstituent + ((bIntra) ? ", " + intraWellName : ""), Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
            Program.header = "Levene's Equality of Variance";
            ds1.logMe("absolute residuals");

            int minGroupSize; string minGroupSizeToLog;
            // The CA standard needs four points per group and every other setting needs three. A
            // group of 3 passes normally but is too small under CA.
            if (Program.strStandards == "CA")
            {
                minGroupSize = 4;
                minGroupSizeToLog = "4 (CA standard)";
            }
            else
            {
                minGroupSize = 3;
                minGroupSizeToLog = "3";
            }

            if (ds1.minGroupSize() < minGroupSize)
            {
                // have to delete the MPs with too few data
                string ans = "Yes";
                // In batch mode no one is asked, and ans keeps its default "Yes", so short groups
                // are silently dropped.
                if (Program.bBatchMode == false)
                {
                    ans = Util.request("Levene's test requires a minimum of " + minGroupSizeToLog + " samples per " + Program.strMP.ToLower() + ".  The following groups have insufficient sample size: " + ds1.MPsWithLessThanN(minGroupSize) + ".  Exclude and continue?", MessageBoxIcon.Question, new string[] { "Yes", "Stop" });
                }
                if (ans != "Yes")
                {
                    Log.log("REPORT NOT PRODUCED: Insufficient background data.  Minimum is " + minGroupSizeToLog + ", yours is " + ds1.minGroupSize().ToString() + ".", Log.LogPriority.d_alsoBatchLog);
                    return false;
                }
                // Whole groups are removed, not single points, so the count check below can still
                // fail afterwards.
                ds1 = ds1.removeMPsWithLessThanN(minGroupSize);
            }

            // An ANOVA between groups needs at least two groups to compare.
            if (ds1.selectedMPIndices().Count < 2)
            {
                Log.log("REPORT NOT PRODUCED: Insufficient data (less than 2 groups)", Log.LogPriority.d_alsoBatchLog);
                return false;
            }

            // If every absolute residual is equal, for example a group 1, 3, 1, 3 with mean 2
            // gives residual 1 each time, the standard deviation is 0 and the test has nothing to
            // measure.
            if (Stats.standardDeviation(ds1.toDoubleArray(false)) < 0.0000001)
            {
                Log.log("REPORT NOT PRODUCED: No variation in data", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
                return false;
            }

            bool doLogNormal = false;
            string strVariation = "greater than", strTitle = "VARIATION"; string strReject = "rejected";
            // The ANOVA on the absolute residuals is the Levene's test. On failure the title is
            // cleared, so a stale header cannot be printed.
            if (!panova.run(ds1))
            {
                Program.header = "";
                return false;
            }
            // bExceeds is only ever set to true here; a result that is not significant leaves it
            // as it was.
            if (panova.significant())
            {
                strVariation = "greater than";
                strTitle = "VARIATION";
                strReject = "rejected";
                bExceeds = true;
            }
            else
            {
                strVariation = "less than or equal to";
                strTitle = "NO VARIATION";
                strReject = "accepted";
            }

            // After the date sort, the first and last entries of the date array give the
            // observation range.
            ds1.sort(DataPointComparer.SortOrder.Date);
            // In the body text, "~~" and "~" mark breaks that the print handler's formatter turns
            // into rows.
            Program.genericObject = "For observations made between "
                        + ds1.toDateTimeArray()[0].ToShortDateString() + " and "
                        + ds1.toDateTimeArray()[ds1.Count - 1].ToShortDateString()
                        + " the parametric analysis of variance test"
                        + ((ds1.transformation.nonTransform) ? " " : " (after " + ds1.transformation.LongName() + ") ")
                        + "indicates " + strTitle + " at the 5% significance level. Because the calculated F statistic is "
                        + strVariation + " the tabulated F statistic, the hypothesis of a single homogeneous population is " + strReject + ".";


            Program.genericObject = Program.genericObject?.ToString() + "~~Calculated F statistic = " + Util.autoFormat(panova.f);
            // The second degrees-of-freedom figure is derived, not read. For example, dftr 2 and
            // dftot 11 print as 2 and 9.
            Program.genericObject = Program.genericObject?.ToString() + "~~Tabulated F statistic = " + Util.autoFormat(panova.tabled_f) + " with " + panova.dftr + " and " + (panova.dftot - panova.dftr) + " degrees of freedom at the 5% significance level.";
            // The marker must be followed by exactly nine values in this order: sstr, dftr, mstr,
            // f, sse, dfe, mse, sst, dftot. The print handler consumes them four, three and two at
            // a time.
            Program.genericObject = Program.genericObject?.ToString() + "~~<PANOVATABLE>~~";

            Program.genericObject = Program.genericObject?.ToString() + Util.autoFormat(panova.sstr);
            Program.genericObject = Program.genericObject?.ToString() + "~" + panova.dftr.ToString();
            Program.genericObject = Program.genericObject?.ToString() + "~" + Util.autoFormat(panova.mstr);
            Program.genericObject = Program.genericObject?.ToString() + "~" + Util.autoFormat(panova.f);
            Program.genericObject = Program.genericObject?.ToString() + "~" + Util.autoFormat(panova.sse);
            Program.genericObject = Program.genericObject?.ToString() + "~" + panova.dfe.ToString();
            Program.genericObject = Program.genericObject?.ToString() + "~" + Util.autoFormat(panova.mse);
            Program.genericObject = Program.genericObject?.ToString() + "~" + Util.autoFormat(panova.sst);
            Program.genericObject = Program.genericObject?.ToString() + "~" + panova.dftot;

            // Every field but the significance flag, both F values, the 0.05 level and the
            // "Param." label is filled with 'n/a'.
            Program.currentSummaryTable.AddOneRow("n/a", "'n/a','n/a','n/a','n/a','n/a','n/a','" + ((panova.significant()) ? "Yes" : "No") + "','" + Util.autoFormat(panova.f) + "','" + Util.autoFormat(panova.tabled_f) + "','0.05','Param.',' ',true");
            return true;
        }

        /// <summary>
        /// Called once per printed or previewed page. It re-wraps the whole body each time and
        /// resumes from iRowNo, and iPageNo counts the pages drawn so far.
        /// </summary>
        public void printPlainTextReportEventHandler(object obj, PrintPageEventArgs ev)
        {
            // Two pairs of margins are used: leftMargin/topMargin place the header lines, and
            // fLeftMargin/fTopMargin place the body rows. Each falls back to the default shown
            // when the INI lacks it.
            float fLineHeight = ini.TEXT_REPORT__LINE_HEIGHT;
            // CAREFUL!!!! with PrintPreview, NOT everything else (eg clip bounds) can be trusted
            float leftMargin = Program.getFloatFromINI("TEXT_REPORT", "LEFT_MARGIN", 0.0f);
            float topMargin = Program.getFloatFromINI("TEXT_REPORT", "TOP_MARGIN", 0.0f);
            float fTopMargin = Program.getFloatFromINI("TEXT_REPORT", "TOP_MARGIN_BODY", 70.0f);
            float fLeftMargin = Program.getFloatFromINI("TEXT_REPORT", "LEFT_MARGIN_BODY", 70.0f);
            int MAX_LINES = Program.getIntFromINI("TEXT_REPORT", "LINES", 75);

            Graphics g = ev.Graphics;

            // Fills the visible area white before anything else is drawn, so the later text sits
            // on a blank page.
            g.FillRectangle(new SolidBrush(Color.White), g.VisibleClipBounds);

            g.DrawString(Program.finePrint, new Font(ini.fontFamText, 4), Brushes.Black, new PointF(1, 1)); 
            // The watermark is centred only roughly, by moving left 12 units per character from
            // the middle of the page.
            if (Program.strDraft != null && Program.strDraft != "")
                g.DrawString(Program.strDraft, new Font(FontFamily.GenericSerif, 40, (FontStyle.Bold | FontStyle.Italic)), Brushes.Gray, new Point((int)(g.VisibleClipBounds.Width * 0.5 - Program.strDraft.Length * 12), (int)(g.VisibleClipBounds.Height * 0.5)));
            if (Program.optionsInUse.cbxBorderAroundDataPage.Checked)
                g.DrawRectangle(new Pen(Color.Black), new Rectangle(0, 0, (int)(g.VisibleClipBounds.Width * 0.999), (int)(g.VisibleClipBounds.Height * 0.999)));


            Font printFont = new Font(ini.fontFamText, Program.getFloatFromINI("TEXT_REPORT", "BODY_FONT_SIZE", 7) * Program.optionsInUse.fFontScale2, FontStyle.Regular);
            Font courierFont = new Font(FontFamily.GenericMonospace, Program.getFloatFromINI("TEXT_REPORT", "BODY_FONT_SIZE", 7) * Program.optionsInUse.fFontScale2);

            // 850 by 1100 matches a letter page in the printer's default hundredth-of-an-inch
            // unit, and the header rectangles below use the same 850 width.
            g.Clip = new Region(new Rectangle(0, 0, 850, 1100)); // left,top, width, height

            // The percentage is clamped by resetting it to 5 when it falls outside 0 to 50. With a
            // visible width of 850 and 5%, every margin grows by 42.5. 75 lines lose (int)7.5 = 7,
            // leaving 68.
            if (Program.optionsInUse.cbxWideMargins.Checked)
            {
                float wid = Program.getFloatFromINI("TEXT_REPORT", "MARGIN_WIDTH_PERCENTAGE", 5);
                if (wid > 50 || wid < 0) wid = 5;
                float w = wid * (g.VisibleClipBounds.Width) / 100; // left margin
                leftMargin += w;
                fLeftMargin += w;
                topMargin += w;
                fTopMargin += w;
                MAX_LINES -= (int)(MAX_LINES * wid / 50); // right margin - could do top and bottom as well
            }

            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            // The intra well name is appended only when the header names an intra-MP test.
            g.DrawString(Program.header + ((Util.isIntraMPTest(Program.header)) ? ": " + intraWellName : ""), new Font("Times New Roman", Program.getFloatFromINI("TEXT_REPORT", "TITLE_FONT_SIZE", 14) * Program.optionsInUse.fFontScale2, FontStyle.Bold), Brushes.Black, new Rectangle(0, (int)topMargin, 850, 80), strFormat);

            g.DrawString(((Program.currentConstituent == View.multConsts) ? "" : "Constituent: " + Program.currentConstituent + ((Program.bUsingAltValues) ? ", Alt. Values " : "")) + "    Analysis Run " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + ((Program.currentViewName != "Default View") ? "    View: " + Program.currentViewName : ""), printFont, Brushes.Black, new Rectangle(0, 30 + (int)topMargin, 850, 40), strFormat);
            g.DrawString(Program.strFName + ((Program.strCName == "") ? "" : "     Client: " + Program.strCName) + "     Data: " + Program.currentDataFileTruncated, printFont, Brushes.Black, new Rectangle(0, 45 + (int)topMargin, 850, 40), strFormat);

            g.DrawLine(new Pen(Color.Black, 0.5f), 0, fTopMargin - 8, 850, fTopMargin - 8); // around table headers



            // Pre-increment: the first page becomes page 1 and is left unnumbered, and numbering
            // starts on page 2.
            if (++iPageNo > 1)
                g.DrawString("Page " + iPageNo.ToString(), printFont, Brushes.Black, new PointF(700, topMargin));

            // Re-wrapped on every page from the same text, so iRowNo indexes the same rows on each
            // call.
            ArrayList arrStr = Util.cheapFormat((string)Program.genericObject, Program.getIntFromINI("TEXT_REPORT", "BODY_CHARS_PER_LINE", 150));
            int j = 1;

            bool bTable = false;
            // Any page after the first starts in table mode, because a table may have been split
            // across the page break.
            if (iPageNo > 1) // tables are printed starting at the top of the page
                bTable = true;
            // j starts at 1 on each page, and body row j is drawn at j*fLineHeight + fTopMargin +
            // fLineHeight.
            while (iRowNo < arrStr.Count && j < MAX_LINES)
            {
                // mark text bits as tables
                if ((string)arrStr[iRowNo] == "<TABLE>")
                {
                    bTable = true; ++iRowNo;
                }
                else if ((string)arrStr[iRowNo] == "</TABLE>")
                {
                    bTable = false; ++iRowNo;
                }

                // print parametric anova table if called for
                else if ((string)arrStr[iRowNo] == "<PANOVATABLE>")
                {
                    // The whole ANOVA block is drawn at once and moves j forward 16 rows. If it
                    // starts at row J, the top rule sits at J+3, the header at J+4 and J+5, the
                    // middle rule at J+7, Between, Error and Total at J+8, J+11 and J+14, and the
                    // bottom rule at J+16.
                    int charlen = 550; int colWid = 17;
                    ++j;
                    // Steps past the marker and the row after it, so that iRowNo lands on the
                    // first of the nine values.
                    iRowNo += 2;
                    g.DrawString("ONE-WAY PARAMETRIC ANOVA TABLE", new Font(ini.fontFamText, Program.getFloatFromINI("TEXT_REPORT", "BODY_FONT_SIZE", 7) * 1.1f * Program.optionsInUse.fFontScale2, FontStyle.Bold), Brushes.Black, new PointF(leftMargin + 110, j++ * fLineHeight + fTopMargin + fLineHeight));
                    g.DrawLine(new Pen(Color.Black), new PointF(leftMargin + 14, ++j * fLineHeight + fTopMargin + fLineHeight), new PointF(leftMargin + charlen, j++ * fLineHeight + fTopMargin + fLineHeight));
                    g.DrawString("Source of".PadRight(colWid) + "Sum of".PadRight(colWid) + "Degrees of".PadRight(colWid) + "Mean".PadRight(colWid) + "F", courierFont, Brushes.Black, new PointF(leftMargin + 22, j++ * fLineHeight + fTopMargin + fLineHeight));
                    g.DrawString("Variation".PadRight(colWid) + "Squares".PadRight(colWid) + "Freedom".PadRight(colWid) + "Squares".PadRight(colWid), courierFont, Brushes.Black, new PointF(leftMargin + 22, j++ * fLineHeight + fTopMargin + fLineHeight));
                    g.DrawLine(new Pen(Color.Black), new PointF(leftMargin + 14, ++j * fLineHeight + fTopMargin + fLineHeight), new PointF(leftMargin + charlen, j++ * fLineHeight + fTopMargin + fLineHeight));
                    // Each iRowNo++ takes the next value in the order levenes wrote them. Between
                    // uses sum of squares, degrees of freedom, mean square and F.
                    g.DrawString("Between".PadRight(colWid) + ((string)arrStr[iRowNo++]).PadRight(colWid) + ((string)arrStr[iRowNo++]).ToString().PadRight(colWid) + ((string)arrStr[iRowNo++]).PadRight(colWid) + ((string)arrStr[iRowNo++]), courierFont, Brushes.Black, new PointF(leftMargin + 22, j++ * fLineHeight + fTopMargin + fLineHeight));
                    g.DrawString("Groups", courierFont, Brushes.Black, new PointF(leftMargin + 22, j++ * fLineHeight + fTopMargin + fLineHeight));
                    ++j;
                    g.DrawString("Error Within".PadRight(colWid) + ((string)arrStr[iRowNo++]).PadRight(colWid) + ((string)arrStr[iRowNo++]).PadRight(colWid) + ((string)arrStr[iRowNo++]).PadRight(colWid), courierFont, Brushes.Black, new PointF(leftMargin + 22, j++ * fLineHeight + fTopMargin + fLineHeight));
                    g.DrawString("Groups", courierFont, Brushes.Black, new PointF(leftMargin + 22, j++ * fLineHeight + fTopMargin + fLineHeight));
                    ++j;
                    g.DrawString("Total".PadRight(colWid) + ((string)arrStr[iRowNo++]).PadRight(colWid) + ((string)arrStr[iRowNo++]).PadRight(colWid), courierFont, Brushes.Black, new PointF(leftMargin + 22, j++ * fLineHeight + fTopMargin + fLineHeight));
                    g.DrawLine(new Pen(Color.Black), new PointF(leftMargin + 14, ++j * fLineHeight + fTopMargin + fLineHeight), new PointF(leftMargin + charlen, j * fLineHeight + fTopMargin + fLineHeight));
                    // j - 13 points back to the top rule (J+16 - 13 = J+3), so the two side
                    // borders join the top and bottom rules.
                    g.DrawLine(new Pen(Color.Black), new PointF(leftMargin + 14, (j - 13) * fLineHeight + fTopMargin + fLineHeight), new PointF(leftMargin + 14, j * fLineHeight + fTopMargin + fLineHeight));
                    g.DrawLine(new Pen(Color.Black), new PointF(leftMargin + charlen, (j - 13) * fLineHeight + fTopMargin + fLineHeight), new PointF(leftMargin + charlen, j * fLineHeight + fTopMargin + fLineHeight));
                }

                else if (bTable)
                {
                    // Table rows use the monospace font so that the padded columns line up.
                    g.DrawString((string)arrStr[iRowNo++], courierFont, Brushes.Black, new PointF(leftMargin, j++ * fLineHeight + fTopMargin + fLineHeight));
                }
                else
                    g.DrawString((string)arrStr[iRowNo++], printFont, Brushes.Black, new PointF(leftMargin, j++ * fLineHeight + fTopMargin + fLineHeight));
            }
            // Setting HasMorePages makes the framework call this handler again for the next page.
            // Once the text is exhausted, both counters are reset so the next print or preview
            // starts at page 1, row 0.
            if (iRowNo < arrStr.Count)
                ev.HasMorePages = true;
            else
            {
                iRowNo = iPageNo = 0;
                ev.HasMorePages = false;
            }
        }
    }
}
