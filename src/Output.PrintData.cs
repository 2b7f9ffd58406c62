/*
 * Part of the Output form: it draws paged data tables for printing, drives batch printing, keeps
 * the window size in a file, and handles a few buttons and menus. printDataEventHandler is called
 * once per page by a PrintDocument and keeps its place in the instance fields iRowNo, iDataColumn
 * and iPageNo: it moves down through blocks of dates first, then right through blocks of
 * monitoring-point columns, and resets all three after the last page. For background/compliance
 * headers it swaps Program.gValues and MonitoringPoint.ampMPs for the objects in
 * Program.genericObject and genericObject2 while the table is drawn, then puts them back.
 * doBatchPrinting chooses plain-text, graph or data printing for batch runs. saveWindowSize and
 * restoreWindowSize share util\startup2.txt.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

namespace Belrilin
{
    /// <summary>
	/// Summary description for Output.
	/// </summary>
	public partial class Output : System.Windows.Forms.Form
    {
        /// <summary>
        /// Draws one page: dates iRowNo up to iRowNo+iRows-1 against the column block that starts
        /// at iDataColumn. Example: 120 dates, 57 rows, 25 points and 10 columns give three pages
        /// for columns 0-9 (rows 0-56, 57-113, 114-119), then three for columns 10-19 and three for
        /// 20-24. That is 9 pages, after which HasMorePages is false and the counters are zero.
        /// </summary>
        public void printDataEventHandler(object obj, PrintPageEventArgs ev)
        {
            //set to hourglass
            if (Program.genericObject3 != null && Program.genericObject3.GetType() == typeof(CoolPrintPreviewDialog))
                (((CoolPrintPreviewDialog)Program.genericObject3)).Cursor = Cursors.WaitCursor;

            //set up baseline text metrics
            float fTextLineHeight = ini.DATA_PAGE__LINE_HEIGHT;
            float fTextColumnWidth = ini.DATA_PAGE__COLUMN_WIDTH;
            // Margins come from the INI's DATA_PAGE section. The outer margins default to 0 and
            // the body margins to 70.
            float fLeftMargin = Program.getFloatFromINI("DATA_PAGE", "LEFT_MARGIN", 0f);
            float fTopMargin = Program.getFloatFromINI("DATA_PAGE", "TOP_MARGIN", 0f);
            float fTopMarginForDataBody = Program.getFloatFromINI("DATA_PAGE", "TOP_MARGIN_BODY", 70);
            float fLeftMarginForDataBody = Program.getFloatFromINI("DATA_PAGE", "LEFT_MARGIN_BODY", 70);
            int iRows = Program.getIntFromINI("DATA_PAGE", "ROWS", 57);
            int iColumns = Program.getIntFromINI("DATA_PAGE", "COLUMNS", 10);

            // These flags are local, so the footnote drawn at the bottom reflects only the values
            // that appear on this page.
            bool bND = false, bRLOrPql = false, bRL = false;
            // Any value other than "false", in any letter case, turns the substitution footnote
            // on.
            bool bNoteSubstitutions = Program.getFromINI("DATA_PAGE", "NOTE_SUBSTITUTION", "true").ToLower() != "false"; 
            // TR is checked first, then "J or TR"; anything else gives "J". The result is used
            // only in the trace-value footnote text.
            string strWhichPQL = Program.optionsInUse.ARLWindow.rbtnTR.Checked ? "TR" : Program.optionsInUse.ARLWindow.rbtnJorTR.Checked ? "J or TR" : "J";

           
            DataStore dsOrig = null;
            if (Program.header.ToLower().Contains("background/compliance"))
            {
                // The working store is cloned so it can be put back after drawing. The page then
                // draws only from the store in genericObject, plus the inactive data when that
                // option is checked.
                dsOrig = Program.gValues.clone();
                Program.gValues = new DataStore();
                Program.gValues.AddRange((DataStore)Program.genericObject);
                if (Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked)
                    Program.gValues.AddRange(Program.dsInactiveData);
            }

            MonitoringPoint[] origMPs = null;
            if (Program.header.ToLower().Contains("background/compliance"))    //to make this work for new data, go to data class and change printing routine
            {
                // The monitoring-point array is swapped the same way, so column names and indices
                // resolve against the array held in genericObject2.
                origMPs = (MonitoringPoint[])MonitoringPoint.ampMPs.Clone();
                MonitoringPoint.ampMPs = (MonitoringPoint[])Program.genericObject2;
            }
            this.bDataHasBeenPrinted = true;

            #region outliers

            //move gOutliers to gValues, reset gOutliers
            if (Program.gOutliers.Count > 0)
            {
                // Outliers are merged into the printed values. gOutliers is then emptied so a
                // later page does not add them a second time.
                Program.gValues.AddRange(Program.gOutliers);
                Program.gOutliers = new DataStore();
            }

            #endregion

            //draw
            Graphics g = ev.Graphics;
            // Paints the whole visible area white before anything else is drawn.
            g.FillRectangle(new SolidBrush(Color.White), g.VisibleClipBounds);

            //draft watermark
            if (Program.strDraft != null && Program.strDraft != "")
                g.DrawString(Program.strDraft, new Font(FontFamily.GenericSerif, 40f, FontStyle.Bold | FontStyle.Italic), Brushes.Gray,
                    new Point((int)(g.VisibleClipBounds.Width * .5 - Program.strDraft.Length * 12), (int)(g.VisibleClipBounds.Height * .5)));

            //border
            if (Program.optionsInUse.cbxBorderAroundDataPage.Checked)
                g.DrawRectangle(new Pen(Color.Black), new Rectangle(0, 0, (int)(g.VisibleClipBounds.Width * .999), (int)(g.VisibleClipBounds.Height * .999)));
            
            System.Drawing.Font font = new System.Drawing.Font(ini.fontFamData, Program.getFloatFromINI("DATA_PAGE", "BODY_FONT_SIZE", 6) * Program.optionsInUse.fFontScale2);
            // Fixes the drawing area at 850 by 1100. With the printer's default unit of hundredths
            // of an inch, that is a letter-size page. Every later fixed x position (850, 700)
            // assumes this width.
            g.Clip = new Region(new Rectangle(0, 0, 850, 1100));

            //add in wide margin percentage INI values
            if (Program.optionsInUse.cbxWideMargins.Checked)
            {
                // A percentage outside 0..50 falls back to 5.
                float fMarginWidth = Program.getFloatFromINI("DATA_PAGE", "MARGIN_WIDTH_PERCENTAGE", 5);
                if (fMarginWidth > 50 || fMarginWidth < 0)
                    fMarginWidth = 5;

                // The offset is a share of the page width and is added to all four margins, top
                // ones included. Rows and columns shrink by twice that percentage. Example: at 5%
                // on width 850, the offset is 42.5, rows go from 57 to 57 - (int)5.7 = 52, and
                // columns go from 10 to 9.
                float fOffset = fMarginWidth * g.VisibleClipBounds.Width / 100;
                fLeftMargin += fOffset;
                fLeftMarginForDataBody += fOffset;
                fTopMargin += fOffset;
                fTopMarginForDataBody += fOffset;

                iRows -= (int)(iRows * fMarginWidth / 50);
                iColumns -= (int)(iColumns * fMarginWidth / 50);
            }
            
            //write title
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            // The title is centred in a band 850 wide and 80 high, starting at the top margin.
            g.DrawString(Program.header, new Font("Times New Roman", Program.getFloatFromINI("DATA_PAGE", "TITLE_FONT_SIZE", 14) * Program.optionsInUse.fFontScale2, FontStyle.Bold), Brushes.Black, new Rectangle(0, (int)fTopMargin, 850, 80), format);

            //print monitoring point
            string constituentDisplayName;
            // The combined four-per-page name is used as it stands. Otherwise units are appended,
            // except for multi-constituent, Stiff or Piper reports, or when the lookup returns the
            // literal "units". For example, if getUnits gives mg/L, "Arsenic" becomes "Arsenic
            // (mg/L)".
            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked && Program.strConstForCombinedDataPage != null && Program.strConstForCombinedDataPage != "")
                constituentDisplayName = Program.strConstForCombinedDataPage;
            else
            {
                constituentDisplayName = Program.currentConstituent;
                string units = Util.getUnits(constituentDisplayName);
                if (constituentDisplayName != View.multConsts && !Program.header.Contains("Stiff") && !Program.header.Contains ("Piper") && units != "units")
                    constituentDisplayName += " (" + units + ")";
            }
            // The run timestamp is taken when each page is drawn, so pages printed across a minute
            // boundary can differ. The view name is shown only when it isn't "Default View".
            g.DrawString((constituentDisplayName == View.multConsts || Program.header.Contains("Stiff") || Program.header.Contains ("Piper") ? "" : "Constituent: " + constituentDisplayName + (Program.bUsingAltValues ? ", Alt. Values " : "")) + "    Analysis Run "
                + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + (Program.currentViewName != "Default View" ? "    View: " + Program.currentViewName : ""), font, Brushes.Black, new Rectangle(0, 30 + (int)fTopMargin, 850, 40), format);
            g.DrawString(Program.strFName + (Program.strCName == "" ? "" : "     Client: " + Program.strCName) + "     Data: " +
                Program.currentDataFileTruncated, font, Brushes.Black, new Rectangle(0, 45 + (int)fTopMargin, 850, 40), format);
            // iPageNo is incremented before the test, so page 1 carries no number and later pages
            // show "Page n" at x = 700.
            if (++iPageNo > 1)
                g.DrawString("Page " + iPageNo.ToString(), font, Brushes.Black, new PointF(700, fTopMargin));
            
            //draw line
            g.DrawLine(new Pen(Color.Black, 0.5f), 0, fTopMarginForDataBody - 8f, 850, fTopMarginForDataBody - 8f);
			
            //print data, dates...
            if (Program.header.Contains("Piper") || Program.header.Contains("Stiff"))
            {
                // Piper and Stiff reports print the preformatted text in genericObject2 in a
                // monospace font, with NaN shown as n/a. Returning here skips the table and the
                // paging logic, and HasMorePages keeps its default of false, so these reports
                // print a single page.
                g.DrawString(((string)Program.genericObject2).Replace("NaN", "n/a"), new Font(FontFamily.GenericMonospace, font.Size, FontStyle.Regular), Brushes.Black, new PointF(fLeftMargin, fTopMarginForDataBody));

                //set back to default
                if (Program.genericObject3 != null && Program.genericObject3.GetType() == typeof(CoolPrintPreviewDialog))
                    (((CoolPrintPreviewDialog)Program.genericObject3)).Cursor = Cursors.Default;
                return;
            }

            // The count is taken before slicing, so the paging test further down compares against
            // all selected dates, not just this page's.
            ArrayList alstDatesFromLastBackToEndForBGPages = Program.gValues.selectedDates(true);
            alstDatesFromLastBackToEndForBGPages.Sort();
           
            int iCount = alstDatesFromLastBackToEndForBGPages.Count;
            alstDatesFromLastBackToEndForBGPages = alstDatesFromLastBackToEndForBGPages.GetRange(iRowNo,
                    Math.Min(iRows, iCount - iRowNo));
            // Entries whose year is 9999 are not real dates. Their day of year minus one picks a
            // label from Program.alstExtraRows, so 9999-01-03 selects index 2. Each row sits one
            // line below the header row.
            for (int i = 0; i < alstDatesFromLastBackToEndForBGPages.Count; ++i)
                if (((DateTime)alstDatesFromLastBackToEndForBGPages[i]).Year == 9999)
                {
                    if (Program.alstExtraRows != null && Program.alstExtraRows.Count > ((DateTime)alstDatesFromLastBackToEndForBGPages[i]).DayOfYear - 1) //flags like >RL selected
                        g.DrawString((string)Program.alstExtraRows[((DateTime)alstDatesFromLastBackToEndForBGPages[i]).DayOfYear - 1], font, Brushes.Black, new PointF(fLeftMargin, i * fTextLineHeight + fTopMarginForDataBody + fTextLineHeight));
                }
                else
                    g.DrawString(((DateTime)alstDatesFromLastBackToEndForBGPages[i]).ToShortDateString(), font, Brushes.Black, new PointF(fLeftMargin, i * fTextLineHeight + fTopMarginForDataBody + fTextLineHeight));

            // The full column count is kept before the list is cut to the block shown on this
            // page.
            ArrayList alstSelectedMPStrings = Program.gValues.selectedMPIndices(false);
            // determine the total number of data columns, so we don't edge off onto the next page
            int iDataColumnCount = alstSelectedMPStrings.Count;
            alstSelectedMPStrings = alstSelectedMPStrings.GetRange(iDataColumn, Math.Min(iColumns, iDataColumnCount - iDataColumn));
            // On a combined page with separators turned on, a short tick is drawn before each
            // column whose line thickness differs from the previous column's. Because the tracker
            // starts at -1 on every page, the first column gets a tick unless its thickness is -1.
            int iLastLineThickness = -1;                                        //now we initialize lastLineThickness inside the print method
            for (int i = 0; i < alstSelectedMPStrings.Count; ++i)
            {
                //add vertical marker if needed
                if (bUseCombinedDataPage && Program.optionsInUse.cbxVerticalSeparatorsOn4PerDataPage.Checked &&
                    MonitoringPoint.ampMPs[(int)alstSelectedMPStrings[i]].iLineThickness != iLastLineThickness)
                {
                    g.DrawLine(new Pen(new SolidBrush(Color.Black), 1f), i * fTextColumnWidth + fLeftMarginForDataBody - 3f, fTopMarginForDataBody - 8f, i * fTextColumnWidth + fLeftMarginForDataBody - 3f, fTopMarginForDataBody - 3f);
                    iLastLineThickness = MonitoringPoint.ampMPs[(int)alstSelectedMPStrings[i]].iLineThickness;
                }

                // Intra-well background/compliance tests and "various" headers use names without
                // the gradient. All names are cut to 16 characters.
                if (Util.isIntraMPBgCompTest(Program.header, bIntra) || Program.header.ToLower().Contains("various"))
                    g.DrawString(Util.shorten(MonitoringPoint.MPNameFromIndexNoGradient((int)alstSelectedMPStrings[i]), 16), font, Brushes.Black, new PointF(i * fTextColumnWidth + fLeftMarginForDataBody, fTopMarginForDataBody));
                else
                    g.DrawString(Util.shorten(MonitoringPoint.MPNameFromIndex((int)alstSelectedMPStrings[i]), 16), font, Brushes.Black, new PointF(i * fTextColumnWidth + fLeftMarginForDataBody, fTopMarginForDataBody));
            }

            // Styling for deselected (inactive) values: index 0 means black strikeout, and indices
            // 1 to 3 mean regular text in darker to lighter grey. Any other index keeps Gray with
            // regular style.
            Font differentSizeFont = new Font(font, Program.optionsInUse.cmbxDeselectedDataDataPage.SelectedIndex == 0 ? FontStyle.Strikeout : FontStyle.Regular);
            Color col = Color.Gray;
            switch (Program.optionsInUse.cmbxDeselectedDataDataPage.SelectedIndex)
            {
                case 0: col = Color.Black; break;
                case 1: col = Color.DarkGray; break;
                case 2: col = Color.Gray; break;
                case 3: col = Color.LightGray; break;
            }
            // For each value, the loops find its column in this page's point block and its row in
            // this page's date block. Only values that match both are drawn; the rest belong to
            // other pages.
            for (int i = 0; i < Program.gValues.Count; ++i)
            {
                DataPoint d = (DataPoint)Program.gValues[i];
                bool bMP = false;
                int iMPi = 0;
                for (; iMPi < alstSelectedMPStrings.Count; ++iMPi)
                    if (d.MPIndex == (int)alstSelectedMPStrings[iMPi])
                    {
                        bMP = true;
                        break;
                    }
                
                bool bDate = false;
                int iDatei = 0;
                for (; iDatei < alstDatesFromLastBackToEndForBGPages.Count; ++iDatei)
                    if (d.date == (DateTime)alstDatesFromLastBackToEndForBGPages[iDatei])
                    {
                        bDate = true;
                        break;
                    }

                if (bMP && bDate)
                {
                    // In a pooled outlier report with the combine-background-wells option on,
                    // inactive values are left out.
                    if (!d.active && Program.optionsInUse.ot_cbxOutliersCombineBackgroundWells.Checked && Program.header.Contains ("Outlier") && Program.header.Contains ("Pooled"))
                        continue;

                    string strDataPoint = d.ToString();
                    // An inactive value dated after the last background date is drawn one column
                    // to the right in an intra-well prediction report. The y position matches the
                    // date labels.
                    g.DrawString(strDataPoint, d.active ? font : differentSizeFont, d.active ? Brushes.Black : new SolidBrush(col), new PointF((iMPi + (!d.active && d.date > Program.dtLastBackgroundDate && bIntra && Program.header.Contains("Prediction") ? 1 : 0)) * fTextColumnWidth + fLeftMarginForDataBody, iDatei * fTextLineHeight + fTopMarginForDataBody + fTextLineHeight));

                    //substitution methods
                    if (bNoteSubstitutions && d.active && strDataPoint.StartsWith("<"))
                    {
                        if (!bRL && strDataPoint.Contains("+"))
                            bRL = true;
                        if (!bND && Util.containsTraceFlag(d.userFlags))
                            bND = true;
                        if (!bRLOrPql && !Util.containsTraceFlag(d.userFlags) &&  !strDataPoint.Contains("+"))
                            bRLOrPql = true;
                    }

                }
            }

            // Moves down one row block. The checks below decide whether to go on down, move to the
            // next column block, or finish.
            iRowNo += iRows;

            // Another page is requested by default. It is cleared only after the last column
            // block's rows are exhausted, and then the counters reset so the next print job starts
            // from page 1.
            ev.HasMorePages = true;
            if (iRowNo >= iCount)   // increment column
            {
                iDataColumn += iColumns;
                if (iDataColumn >= iDataColumnCount)   // if no columns left, reset and end print
                {
                    ev.HasMorePages = false;
                    iPageNo = iDataColumn = iRowNo = 0;
                }
                else                // keep printing data
                    iRowNo = 0;
            }

            //flags
            if (bNoteSubstitutions)
            {
                // The footnote is drawn at 98% of the page height, even when it is empty. The ND
                // wording follows the RL, RL/2 or 15%-rule radio button, and the trace wording
                // says PQL or PQL/2.
                string str = "";
                if (bRLOrPql)
                    str = Program.optionsInUse.ARLWindow.rbtnNDMDL.Checked ? "ND substitution: RL. " : (Program.optionsInUse.ARLWindow.rbtnNDMDL2.Checked ? "ND substitution: RL/2. " : "ND substitution: RL or RL/2 if <15% NDs. ");
                if (bND)
                    str = str + "Substitution method for trace values of the form <PQL(" + strWhichPQL + "): " + (Program.optionsInUse.ARLWindow.rbtnFlaggedTracePQL.Checked ? "PQL." : "PQL/2.");
                g.DrawString(str, font, Brushes.Black, new PointF(fLeftMargin, (int)(g.VisibleClipBounds.Height * .98)));
            }            

            // restore original  if was changed
            if (Program.header.ToLower().Contains("background/compliance"))
            {
                // Puts the swapped globals back. This must come after all drawing, because the
                // drawing code reads Program.gValues and MonitoringPoint.ampMPs directly.
                Program.gValues = dsOrig;
                MonitoringPoint.ampMPs = origMPs;
            }

            //set back to default
            if (Program.genericObject3 != null && Program.genericObject3.GetType() == typeof(CoolPrintPreviewDialog) )
                (((CoolPrintPreviewDialog)Program.genericObject3)).Cursor = Cursors.Default;
        }

        /// <summary>
        /// Only the window that holds the current analysis may open the log.
        /// </summary>
        private void btnShowLog_Click(object sender, System.EventArgs e)
        {
            if (Program.oCurrentOutputWindow != this)
            {
                Util.error("This is not the current analysis.  You must re-run the report to use this feature.");
                return;
            }
            Util.showLog(true);
        }

        private void output_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Rebuilds the monitoring-point array on close. It also returns the print preview to
            // the taskbar, which Output_Load had hidden.
            MonitoringPoint.setupMPArray(false);
            if (Program.printPreview != null) 
                Program.printPreview.ShowInTaskbar = true;

        } //formClosed

        /// <summary>
        /// Rank sum headers without "ilcoxon" (matching either case of W), and any ANOVA header,
        /// print the plain-text report. All other reports take the graph and data route. Printing
        /// goes ahead when significant-only is unchecked, not in force, disabled, or when this
        /// window's bExceeds is set.
        /// </summary>
        public void doBatchPrinting(BatchStart bs)
        {
            if (Program.header.ToLower().Contains("rank sum") && !Program.header.Contains("ilcoxon") ||
                Program.header.ToLower().Contains("anova"))
            {
                if (bs.cbxPrintGraph.Checked && (!bs.cbxSignificantOnly.Checked || !bs.bShowSignificantOnly ||
                        !bs.cbxSignificantOnly.Enabled || this.bExceeds))
                    if (Program.printPreview != null && Program.printPreview.Visible)
                        addToStoredPrintJobs(new PrintPageEventHandler(this.printPlainTextReportEventHandler), false, false);
                    else
                    {
                        // When the preview isn't showing, the job goes straight to the printer
                        // named in options, or to the default printer if that name is empty.
                        // StandardPrintController prints without a progress dialog.
                        PrintDocument printDoc = new PrintDocument();
                        if (Program.optionsInUse.cmbxPrinter.Text != "")
                            printDoc.PrinterSettings.PrinterName = Program.optionsInUse.cmbxPrinter.Text;
                        printDoc.DocumentName = "Belrilin Report";
                        printDoc.PrintPage += new PrintPageEventHandler(this.printPlainTextReportEventHandler);
                        printDoc.PrintController = new StandardPrintController();
                        printDoc.Print();
                    }                        
            }
            else
            {
                Util.showWindowInvisibly(this, 2);

                if (!bs.cbxSignificantOnly.Checked || !bs.bShowSignificantOnly || !bs.cbxSignificantOnly.Enabled || this.bExceeds)
                {

                    // In four-per-page mode each window joins Program.alstQuadrants. When the
                    // fourth arrives, the graph page prints and the list restarts empty with
                    // capacity 4.
                    if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)
                    {
                        Program.alstQuadrants.Add(this);

                        //data page, print if option is chosen
                        if (bUseCombinedDataPage && !Program.bBatchModePaused && bs.cbxPrintData.Checked)
                            if (!bs.cbxSignificantOnly.Checked || !bs.bShowSignificantOnly ||     //only print data if either option is off, or window is significant if option is on
                                !bs.cbxSignificantOnly.Enabled || this.bExceeds)
                                btnPrintData_Click(new object(), new EventArgs()); //fake evt

                        //graph page
                        if (Program.alstQuadrants.Count == 4)
                        {
                            //print
                            if (bs.cbxPrintGraph.Checked)
                                btnPrintGraph_Click(new object(), new EventArgs()); //fake evt

                            //clear if we need to start again
                            Program.alstQuadrants = new ArrayList(4);

                            //single data page for all four windows
                            if (bs.cbxPrintData.Checked && bs.cbxPrintGraph.Checked && !bUseCombinedDataPage &&
                                Program.printPreview != null && Program.printPreview.Visible &&
                                !Program.optionsInUse.cbxPageBreakBetweenConstituents.Checked)
                            {
                                // pushThisJobAhead receives the number of documents added since
                                // iLocOfNext4Per, less one. The marker is then set just past the
                                // current document count for the next group of four.
                                Program.printPreview.pushThisJobAhead(Program.printPreview._preview.Documents.Count - Program.printPreview.iLocOfNext4Per - 1);
                                Program.printPreview.iLocOfNext4Per = Program.printPreview._preview.Documents.Count + 1;
                            }
                        }
                        //end combined four per
                    }
                    else //regular
                        if (bs.cbxPrintGraph.Checked)
                            btnPrintGraph_Click(new object(), new EventArgs()); //fake evt

                }
                else
                {
                    // Also written to the batch log.
                    Log.log("Only significant results are being printed: not printing.", Log.LogPriority.d_alsoBatchLog);
                }
            }

            //regular or not a new combined data page
            if (!bUseCombinedDataPage || Program.alstQuadrants.Count == 0)
                if (!Program.bBatchModePaused && bs.cbxPrintData.Checked)
                    if (!bs.cbxSignificantOnly.Checked || !bs.bShowSignificantOnly ||  //only print data if either option is off, or window is significant if option is on
                        !bs.cbxSignificantOnly.Enabled || this.bExceeds)
                        btnPrintData_Click(new object(), new EventArgs()); //fake evt

       }  //Batch Mode printing

        /// <summary>
        /// Opens the summary-table menu at the mouse pointer, but only for the current analysis
        /// window.
        /// </summary>
        private void btnSummaryTable_Click(object sender, System.EventArgs e)
        {
            if (Program.oCurrentOutputWindow != this)
            {
                Util.error("This is not the current analysis.  You must re-run the report to use this feature.");
                return;
            }
            contextMenuStripSummaryTable.Show(Control.MousePosition, ToolStripDropDownDirection.BelowRight);
        }

        private void Output_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the help topic for this window when the user asks for help.
            Program.ShowHelp("InteractiveMethodLooking.htm");
        }

        private void mnuSummaryTable_ViewPrint(object sender, EventArgs e)
        {
            // Both summary-table menu handlers stop when Program.switchToD returns false.
            if (!Program.switchToD())
                return;

            Program.stp = new SummaryTablePrint();
            Program.stp.ShowDialog();
            // After the modal dialog closes, the time-series paint handler is called directly with
            // null event args to redraw the graph.
            this.gsnwcTimeSeries_Paint(sender, null );
        }

        private void mnuSummaryTable_Export(object sender, EventArgs e)
        {
            if (!Program.switchToD())
                return;

            // Writes the current summary table out to a file.
            Program.currentSummaryTable.writeFile();
        }

        /// <summary>
        /// Calls within 2 seconds of the stored timestamp are ignored. The timestamp is set before
        /// and after reverting the window, so the resize events caused by the revert and by the
        /// ClientSize change are skipped.
        /// </summary>
        private void Output_Resize(object sender, EventArgs e)
        {
            //occasionally calls twice
            if (DateTime.Now - dtLastTimeOutput_ResizeCalled < TimeSpan.FromSeconds(2))
                return;

            //for maximize button
            if (Program.header.Contains("Seasonality"))
                btnZoom.Enabled = WindowState == FormWindowState.Normal;

            // Stiff, Piper and semilog reports, and multiple-constituent reports with exactly two
            // selected points, cannot be maximized. They are returned to Normal at a client size
            // of 752 by 590.
            string typ = Program.menuItemNameLowerCase;
            if (this.WindowState == FormWindowState.Maximized)
            {
                //don't allow maximized graph if not setup for that
                if (typ.Contains("stiff") || typ.Contains("piper") || typ.Contains("semilog") ||
                    typ.Contains("multipleconstituent") && Program.gValues.selectedMPIndices().Count == 2)
                {
                    dtLastTimeOutput_ResizeCalled = DateTime.Now;
                    this.WindowState = FormWindowState.Normal;
                    Util.request("Report type only available with default window size.");
                    ClientSize = new Size (752,590);
                    dtLastTimeOutput_ResizeCalled = DateTime.Now;
                    return;
                }
            }
        }

        /// <summary>
        /// Writes the window state, then X, Y, width and height. For maximized or minimized windows
        /// it writes RestoreBounds, so the normal-size bounds are what get saved.
        /// </summary>
        private void saveWindowSize()
        {
            System.IO.StreamWriter sw = new System.IO.StreamWriter(Application.StartupPath + @"\util\startup2.txt");

            sw.WriteLine(this.WindowState);
            if (this.WindowState != FormWindowState.Normal)
            {
                sw.WriteLine(this.RestoreBounds.Location.X);
                sw.WriteLine(this.RestoreBounds.Location.Y);
                sw.WriteLine(this.RestoreBounds.Size.Width);
                sw.WriteLine(this.RestoreBounds.Size.Height);
            }
            else
            {
                sw.WriteLine(this.Location.X);
                sw.WriteLine(this.Location.Y);
                sw.WriteLine(this.Size.Width);
                sw.WriteLine(this.Size.Height);
            }

            sw.Close();
        }

        private void restoreWindowSize()
        {
            // Four-per-page windows lose their maximize, minimize and control boxes, and the file
            // is not read.
            if (Program.optionsInUse.cbxFourPlotsPerPage.Checked)  //no window resizing
            {
                MaximizeBox = false;
                MinimizeBox = false;
                ControlBox = false;
                return;
            }

            System.IO.StreamReader sr = null;
            try
            {
                sr = new System.IO.StreamReader(Application.StartupPath + @"\util\startup2.txt");
                // Only the first line (the state) is read here. "Normal" or any other text leaves
                // the state unchanged.
                string str = sr.ReadLine(); if (str == "Maximized") 
                    WindowState = FormWindowState.Maximized;
                else if (str == "Minimized") 
                    WindowState = FormWindowState.Minimized;
            }
            catch (Exception)
            {
                // Any failure to open or read the file centres the window on screen instead.
                this.StartPosition = FormStartPosition.CenterScreen;
            }
            finally
            {
                if (sr != null) sr.Close();
            }
        }

        private void Output_Load(object sender, EventArgs e)
        {
            // Outside batch mode the print preview is hidden from the taskbar while this window is
            // open.
            if (Program.printPreview != null && !Program.bBatchMode) Program.printPreview.ShowInTaskbar = false;
        }

        private void Output_Activated(object sender, EventArgs e)
        {
            // Log and view-data are enabled only for the current analysis window. Power Curve
            // disables both, and Total VOC disables view-data.
            btnShowLog.Enabled = btnViewData.Enabled = Program.oCurrentOutputWindow == this;
            if (Program.header == "Power Curve")
            {
                btnViewData.Enabled = false;
                btnShowLog.Enabled = false;
            }
            if (Program.header.Contains("Total VOC" ))
            {
                btnViewData.Enabled = false;
            }
        }
    }
}
