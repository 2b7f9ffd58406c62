/*
 * Puts the chart held in gsnwcTimeSeries on the clipboard as a metafile, prints it directly in
 * landscape, or queues its rendered pages in the shared stored-print-jobs preview. It also draws
 * the per-well axis labels, n counts, median bars and mean markers for box-plot and interval
 * reports. btnPrintGraph_Click chooses between PutEnhMetafileOnClipboard, addToStoredPrintJobs and
 * a PrintDocument whose pages come from printGraphEventHandler. The paint handler compares
 * hashedSettings with fRecentBoxPlotHashedSettings, so addDiagonalLabels reruns only after the
 * axes or layout change. Most choices depend on text in Program.header and on global flags in
 * Program.
 */
#nullable disable

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using GraphicsServer.GSNet.Charting;


namespace Belrilin {
    public partial class Output : System.Windows.Forms.Form {

        /// <summary>
        /// Hands a copy of the metafile's handle to the clipboard and returns true only when
        /// SetClipboardData returns that same copy. It returns false if either handle is zero or
        /// the clipboard can't be opened or emptied.
        /// </summary>
        public static bool PutEnhMetafileOnClipboard(IntPtr hWnd, Metafile mf) {
            bool retval = false;
            // After GetHenhmetafile the Metafile object no longer holds a usable image, so from
            // here on only the raw handle is used.
            IntPtr hEMF = mf.GetHenhmetafile();
            if(!hEMF.Equals(new IntPtr(0))) {
                // A null second argument makes CopyEnhMetaFile keep the copy in memory. The
                // clipboard receives this copy, not hEMF, so hEMF can be deleted below whatever
                // the clipboard calls return.
                IntPtr hEMFClipboard = CopyEnhMetaFile(hEMF, new IntPtr(0));
                if(!hEMFClipboard.Equals(new IntPtr(0))) {
                    if(OpenClipboard(hWnd)) {
                        // Emptying the clipboard first makes this window its owner before the
                        // copied handle is registered under format 14.
                        if(EmptyClipboard()) {
                            IntPtr hRes = SetClipboardData(14, hEMFClipboard);
                            // Once SetClipboardData succeeds, the clipboard owns hEMFClipboard, so
                            // only the original handle is deleted afterwards.
                            retval = hRes.Equals(hEMFClipboard);
                            CloseClipboard();
                        }
                    }
                }
                DeleteEnhMetaFile(hEMF);
            }
            return retval;
        }

        /// <summary>
        /// Runs its checks in this order: 4-plots-per-page mode on a non-current window, demo mode,
        /// Shift for a clipboard copy, then the Stiff/Piper and maximized-window prompts. Only then
        /// does it either queue the graph into the stored print jobs or print it. Each refusal
        /// returns before the window state is touched.
        /// </summary>
        public void btnPrintGraph_Click(object sender, System.EventArgs e) {
            // The comparison is by reference against Program.oCurrentOutputWindow, so only that
            // window may print in 4-plots-per-page mode.
            if(!(Program.oCurrentOutputWindow == this) && Program.optionsInUse.cbxFourPlotsPerPage.Checked) {
                Util.request("This is not the 'current' analysis.  Printing in 4-plots per page mode is restricted with "
                    + "multiple graphs open.  To print this report, you must re-run it.");
                return;
            }

            // Demo mode needs all of these: bWQStat set, strDraft exactly "DEMO" and bDVersion
            // false. Batch runs only log the refusal instead of showing a dialog.
            if(Program.bWQStat && Program.strDraft != null && Program.strDraft == "DEMO" && !Program.bDVersion) {
                if(Program.bBatchMode)
                    Log.log("Cannot print graphs in Demo mode", Log.LogPriority.d_alsoBatchLog);
                else
                    Util.request("Cannot print graphs in Demo mode.  To return to default mode, restart WQStat Plus.",
                                 MessageBoxIcon.Exclamation, new string[] { "OK" });
                return;
            }

            // Holding Shift at click time selects a clipboard copy instead of printing. In batch
            // mode Shift is ignored and the graph prints.
            bool bShiftKeyPressed = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
            FormWindowState originalWindowState;

            //  When copying to clipboard:
            if(bShiftKeyPressed && !Program.bBatchMode) {
                if(Program.header.Contains("Seasonality")) {
                    Util.request("Sorry, Seasonality is the one report that cannot be copied to the clipboard using this functionality.  "
                                 + "You can copy its two parts individually (as lower quality bitmaps) using the popup buttons.");
                    return;
                } else {
                    // The chart is exported to a fixed file under the application's util folder,
                    // which is overwritten on each copy and then read back from there.
                    gsnwcTimeSeries.Chart.Export(
                        System.Windows.Forms.Application.StartupPath + @"\util\temp.wmf", 
                        System.Drawing.Imaging.ImageFormat.Wmf);
                    //  Image--which should be a Metafile--retrieved from file for clipboarding:
                    // Where GDI+ can't read metafiles back (libgdiplus gets a bitmap from the chart), a bitmap is copied.
                    try {
                        Metafile mf = new Metafile(System.Windows.Forms.Application.StartupPath + @"\util\temp.wmf");
                        PutEnhMetafileOnClipboard(this.Handle, mf);
                    } catch(System.Runtime.InteropServices.ExternalException) {
                        Clipboard.SetImage(Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(System.Windows.Forms.Application.StartupPath + @"\util\temp.wmf"))));
                    }
                    // Shown whichever path ran, the metafile copy or the bitmap fallback.
                    Util.request("Image written to clipboard.");
                    return;
                }
            }

            //  When printing:
            bool bStiffPiperHack = Program.header.Contains("Stiff") || Program.header.Contains("Piper");
            // Stiff and Piper charts are never queued. With the preview window open, answering Yes
            // falls through to the PrintDocument branch below and prints them directly.
            if(bStiffPiperHack && Program.printPreview != null && Program.printPreview.Visible) {
                if(Util.request("Sorry, Stiff and Piper graphs cannot be printed to the Stored Print Jobs window.  "
                   + "Print to printer?", MessageBoxIcon.Hand, new string[] { "Yes", "Cancel" }) != "Yes")
                    return;
            }
            // Saved so that a maximized window can be put back to its size after the print step.
            originalWindowState = WindowState;
            if(WindowState == FormWindowState.Maximized) {
                WindowState = FormWindowState.Normal;
                // Batch mode skips the prompt and keeps the restored size. Cancel puts the
                // maximized state back and aborts.
                if(!Program.bBatchMode && Util.request("Restored window to original dimensions for printing "
                    + "(printing of resized image can be problematic).", MessageBoxIcon.Asterisk, new string[] { "OK", "Cancel" }) != "OK") {
                    WindowState = originalWindowState;
                    return;
                }
            }
            try {
                // Queues into the stored print jobs whenever that window is visible, except for
                // Stiff and Piper charts, which always go to the printer.
                if(!bStiffPiperHack && Program.printPreview != null && Program.printPreview.Visible) {
                    // The page handler is passed with landscape true and pDataPage false, which
                    // selects the non-data dialog title.
                    addToStoredPrintJobs(new System.Drawing.Printing.PrintPageEventHandler(printGraphEventHandler),
                                         true,
                                         false);
                    OnActivated(e);
                } else {
                    PrintDocument doc = new PrintDocument();
                    doc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printGraphEventHandler);
                    // Pages print in landscape. StandardPrintController prints without the
                    // progress dialog that PrintDocument shows by default.
                    doc.DefaultPageSettings.Landscape = true;
                    doc.PrintController = new System.Drawing.Printing.StandardPrintController();
                    // An empty printer choice in the options leaves the system default printer in
                    // place.
                    if(Program.optionsInUse.cmbxPrinter.Text != "")
                        doc.PrinterSettings.PrinterName = Program.optionsInUse.cmbxPrinter.Text;
                    doc.DocumentName = "Belrilin Report";
                    doc.Print();
                }
                // Reached only if nothing threw; after an exception the window keeps the restored
                // Normal state.
                WindowState = originalWindowState;
            } catch(System.Exception ex) {
                Util.errorWithEmailOption(ex.Message);
            }
        }

        /// <summary>
        /// Renders the pages of peh in an off-screen preview dialog and copies each page image into
        /// Program.printPreview. All pages share one StoredDataForPrinting that holds the
        /// orientation, the data-page flag and the rendered document. Because the method is static,
        /// the wait cursor is set on Program.oCurrentOutputWindow rather than on any particular
        /// instance.
        /// </summary>
        public static void addToStoredPrintJobs(System.Drawing.Printing.PrintPageEventHandler peh, bool bLandscape, bool pDataPage) {
            // pDataPage only picks the dialog title here; it is then passed on to
            // StoredDataForPrinting.
            CoolPrintPreviewDialog p = Util.getCoolPrintPreviewDialog(pDataPage ? "Print Preview" : "Belrilin Print Preview", peh, false, false, false, false);

            ((System.Windows.Forms.Form)Program.oCurrentOutputWindow).Cursor = Cursors.WaitCursor;
            p.Cursor = Cursors.WaitCursor;
            p.Document.DefaultPageSettings.Landscape = bLandscape;

            // Show is called so the dialog gets created, then it is hidden at once. It stays
            // disabled, minimized and off the taskbar, so the user can neither see nor use it
            // meanwhile.
            p.ShowInTaskbar = false;
            p.Enabled = false;
            p.WindowState = FormWindowState.Minimized;
            p.Show();
            p.Visible = false;

            // In batch mode this keeps calling RefreshPreview and moves on only once at least one
            // page image exists.
            if(Program.bBatchMode) {
                while(p._preview.PageImages.Count == 0)
                    p._preview.RefreshPreview();
            } else {
                // Outside batch mode the pages are copied in whatever number the preview holds
                // once this message is closed; with zero pages the loop below adds nothing.
                Util.request("Added to Stored Print Jobs.");
            }

            StoredDataForPrinting sdr = new StoredDataForPrinting(bLandscape, false, pDataPage);
            sdr.doc = p._preview.Document;
            // With no Program.printPreview the pages are rendered but dropped, and p is closed
            // either way.
            for(int ix = 0; ix < p._preview.PageImages.Count; ++ix) {
                if(Program.printPreview != null)
                    Program.printPreview.addThis(p._preview.PageImages[ix], sdr);
            }
            p.Close();
            ((System.Windows.Forms.Form)Program.oCurrentOutputWindow).Cursor = Cursors.Default;

        }

        /// <summary>
        /// Rebuilds the per-well annotations under the x axis (the well name and an "n=" line) and,
        /// for box plots, the median bars and mean markers. Each annotation of the same name is
        /// removed first, so repeated calls replace the annotations rather than stack them. The
        /// arrays astrExtraWellText, aiNs, ad50s and adMeans are all read by iAnnIndex.
        /// </summary>
        private void addDiagonalLabels() {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            Annotation ann, ann2;
            int iSize;
            bool bShowMean = true;
            float letterSize = 4.4f;
            int startingPoint, doubleRowAdjust;
            string head;
            bool bDifferentiateBackgrounds = false;
            // Box and Tukey reports read BOX_PLOT settings, number their annotations from 0 and
            // place them at x = index + 1. Interval reports read
            // CONFIDENCE_AND_TOLERANCE_INTERVALS, number from 1 and place them at x = index.
            // Either way the first labeled well sits at x = 1: 0 + 1 for box plots, 1 + 0 for
            // intervals.
            if(Program.header.ToLower().Contains("box") || Program.header.ToLower().Contains("tukey")) {
                head = "BOX_PLOT";
                // Any INI value other than FALSE, in any case, keeps means shown. Only TRUE in the
                // next setting turns on the yellow markers.
                if(Program.getFromINI(head, "INDICATE_MEANS", "true").ToUpper() == "FALSE")
                    bShowMean = false;
                if(Program.getFromINI(head, "DIFFERENTIATE_BG_WELLS", "false").ToUpper() == "TRUE")
                    bDifferentiateBackgrounds = true;
                startingPoint = 0; doubleRowAdjust = 1;
            } else {
                head = "CONFIDENCE_AND_TOLERANCE_INTERVALS";
                startingPoint = 1; doubleRowAdjust = 0;
            }
            // The branches below compare fAngle exactly to 45 and 0; any other angle, such as
            // 44.9, takes the upright-box layout.
            float fAngle = Program.getFloatFromINI(head, "X_AXIS_LABELS_ROTATION", 45f);
            float fFontSize = Program.getFloatFromINI(head, "LABEL_SIZE", 100);
            // Layout is recalculated first so that the axis transforms and grid location used for
            // placement match the current chart size.
            gsnwcTimeSeries.Chart.RecalcLayout();

            int MPsToChartCount = Program.gValues.selectedMPIndices().Count;

            int iAnnIndex = startingPoint;
            foreach(int MPindex in Program.gValues.selectedMPIndices()) // Steps through array tallying channels to display
            {
                // If an index runs past ampMPs, the array is replaced from Program.genericObject3
                // before it is indexed.
                if(MPindex >= MonitoringPoint.ampMPs.Length) //  Just in case!
                    MonitoringPoint.ampMPs = (MonitoringPoint[])Program.genericObject3;
                MonitoringPoint MP = MonitoringPoint.ampMPs[MPindex];
                // Wells that are null or have an empty strNameNoGradient get no annotations and
                // don't advance iAnnIndex.
                if(!(MP == null || MP.strNameNoGradient == "")) {
                    ann = (Annotation)gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation("label " + (iAnnIndex + 1));
                    gsnwcTimeSeries.Chart.AnnotationList.Remove(ann);
                    ann = new Annotation("label " + (iAnnIndex + 1));
                    ann.Text = MP.strName;
                    ann.TextFormat.Font = new System.Drawing.Font(ini.fontFamGraph, 6f * Program.optionsInUse.fFontScale, System.Drawing.FontStyle.Regular);

                    string strExtraWellText = astrExtraWellText[iAnnIndex];
                    // In interval reports a leading "*" in the extra text moves onto the well
                    // name, which turns bold, and every "*" is stripped from the text used for the
                    // n line.
                    if(!(Program.header.ToLower().Contains("box") || Program.header.ToLower().Contains("tukey"))) {
                        //  Data basis labeling for CI/TI reports:
                        if(strExtraWellText != null && strExtraWellText.StartsWith("*")) {
                            ann.Text = "*" + ann.Text;
                            strExtraWellText = strExtraWellText.Replace("*", "");
                            ann.TextFormat.FontStyle = FontStyle.Bold;
                        }
                    }

                    if(fAngle == 45f) { //  sizing a little odd because of odd way text gets clipped.
                        iSize = (int)(Math.Sqrt(Stats.square((ann.Text.Length + 24) * letterSize) / 2f) * Program.optionsInUse.fFontScale);

                        ann.Size = new Size(iSize, iSize);
                        // x comes from the well's axis position plus the grid's left offset, and y
                        // from the bottom of the active y range plus the grid's top offset. Each
                        // is nudged by fixed pixel amounts that differ per angle.
                        ann.Location = new Point((int)gsnwcTimeSeries.Chart.Grid.AxisX.TransformPoint(iAnnIndex + doubleRowAdjust)
                            + gsnwcTimeSeries.Chart.Grid.Location.X - 25,
                            (int)gsnwcTimeSeries.Chart.Grid.AxisY.TransformPoint(((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetActiveMinValue())
                            + gsnwcTimeSeries.Chart.Grid.Location.Y - 20);
                    } else if(fAngle == 0f) {
                        // Horizontal labels get a box (length + 24) × 4.4 wide and 13 tall, both
                        // scaled by fFontScale. A 4-character name at scale 1 gives a box 123 wide
                        // and 13 tall.
                        ann.Size = new Size((int)((ann.Text.Length + 24) * letterSize * Program.optionsInUse.fFontScale), (int)(13f * Program.optionsInUse.fFontScale));

                        ann.Location = new Point((int)gsnwcTimeSeries.Chart.Grid.AxisX.TransformPoint(iAnnIndex + doubleRowAdjust)
                            + gsnwcTimeSeries.Chart.Grid.Location.X - 5,
                            (int)gsnwcTimeSeries.Chart.Grid.AxisY.TransformPoint(((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetActiveMinValue())
                            + gsnwcTimeSeries.Chart.Grid.Location.Y + 5);
                    } else {
                        // Other angles swap the two sides, so the same name gets a box 13 wide and
                        // 123 tall for upright text.
                        ann.Size = new Size((int)(13f * Program.optionsInUse.fFontScale), (int)((ann.Text.Length + 24) * letterSize * Program.optionsInUse.fFontScale));
                        ann.Location = new Point((int)gsnwcTimeSeries.Chart.Grid.AxisX.TransformPoint(iAnnIndex + doubleRowAdjust)
                            + gsnwcTimeSeries.Chart.Grid.Location.X - 5,
                            (int)gsnwcTimeSeries.Chart.Grid.AxisY.TransformPoint(((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetActiveMinValue())
                            + gsnwcTimeSeries.Chart.Grid.Location.Y - 30);
                    }
                    // AutoSizeText is turned off so that the Size computed above is used for the
                    // text box.
                    ann.AutoSizeText = false;
                    ann.TextFormat.RotateAngle = fAngle;
                    // Removes background.
                    ann.Background.Transparency = 100;

                    gsnwcTimeSeries.Chart.AnnotationList.Add(ann);

                    ann2 = (Annotation)gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation("label2 " +
                                                                      (iAnnIndex + 1));
                    gsnwcTimeSeries.Chart.AnnotationList.Remove(ann2);
                    ann2 = new Annotation("label2 " + (iAnnIndex + 1));
                    // The count comes from aiNs at the same iAnnIndex, followed by whatever extra
                    // text remains after the star handling.
                    ann2.Text = "n=" + aiNs[iAnnIndex] + strExtraWellText;

                    if(fAngle == 45f) {
                        iSize = (int)(Math.Sqrt(Stats.square((ann2.Text.Length + 24) * letterSize) / 2f) * Program.optionsInUse.fFontScale);

                        ann2.Size = new Size(iSize, iSize);
                        ann2.Location = new Point((int)gsnwcTimeSeries.Chart.Grid.AxisX.TransformPoint(iAnnIndex + doubleRowAdjust)
                            + gsnwcTimeSeries.Chart.Grid.Location.X - 36,
                            (int)gsnwcTimeSeries.Chart.Grid.AxisY.TransformPoint(((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetActiveMinValue())
                            + gsnwcTimeSeries.Chart.Grid.Location.Y - 20);
                    } else if(fAngle == 0f) {
                        // At 0° the n line is 14 tall instead of 13 and sits 10 pixels lower than
                        // the name (+15 against +5).
                        ann2.Size = new Size((int)((ann2.Text.Length + 24) * letterSize * Program.optionsInUse.fFontScale), (int)(14f * Program.optionsInUse.fFontScale));

                        ann2.Location = new Point((int)gsnwcTimeSeries.Chart.Grid.AxisX.TransformPoint(iAnnIndex + doubleRowAdjust)
                            + gsnwcTimeSeries.Chart.Grid.Location.X - 5,
                            (int)gsnwcTimeSeries.Chart.Grid.AxisY.TransformPoint(((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetActiveMinValue())
                            + gsnwcTimeSeries.Chart.Grid.Location.Y + 15);
                    } else {
                        ann2.Size = new Size((int)(14f * Program.optionsInUse.fFontScale), (int)((ann2.Text.Length + 24) * letterSize * Program.optionsInUse.fFontScale));

                        ann2.Location = new Point((int)gsnwcTimeSeries.Chart.Grid.AxisX.TransformPoint(iAnnIndex + doubleRowAdjust)
                            + gsnwcTimeSeries.Chart.Grid.Location.X - 15,
                            (int)gsnwcTimeSeries.Chart.Grid.AxisY.TransformPoint(((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetActiveMinValue())
                            + gsnwcTimeSeries.Chart.Grid.Location.Y - 30);
                    }
                    ann2.AutoSizeText = false;

                    ann2.TextFormat.Font = new System.Drawing.Font(ini.fontFamGraph, 6f * Program.optionsInUse.fFontScale);
                    ann2.TextFormat.RotateAngle = fAngle;
                    // removes background
                    ann2.Background.Transparency = 100;

                    gsnwcTimeSeries.Chart.AnnotationList.Add(ann2);
                    // The median is drawn as two "___" texts in the same 25×25 box at the same
                    // point, one aligned near and one far, so together they form a bar. Both are
                    // centered vertically on ad50s by subtracting half the box height.
                    if(Program.header.ToLower().Contains("box") || Program.header.ToLower().Contains("tukey")) {
                        ann = (Annotation)gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation("median" + iAnnIndex);
                        gsnwcTimeSeries.Chart.AnnotationList.Remove(ann);
                        ann = (Annotation)gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation("medianb" + iAnnIndex);
                        gsnwcTimeSeries.Chart.AnnotationList.Remove(ann);
                        ann = new Annotation("median" + iAnnIndex);
                        ann.Text = "___";
                        ann.Size = new Size(25, 25);
                        ann.IsSelectable = false;

                        ann.TextFormat.HorizontalAlignment = StringAlignment.Near;
                        ann.Location = new Point((int)(gsnwcTimeSeries.Chart.Grid.AxisX.TransformPoint(iAnnIndex + doubleRowAdjust)
                            + gsnwcTimeSeries.Chart.Grid.Location.X - 11f), (int)gsnwcTimeSeries.Chart.Grid.AxisY
                            .TransformPoint(ad50s[iAnnIndex]) + gsnwcTimeSeries.Chart.Grid.Location.Y + 1 - ann.Size.Height / 2);

                        ann.Background.Transparency = 100;

                        // & evaluates both sides. The highlight applies only to wells whose
                        // strGradient is exactly "u" while DIFFERENTIATE_BG_WELLS is TRUE.
                        if(MP.strGradient == "u" & bDifferentiateBackgrounds) {
                            ann.TextFormat.Color = Color.Yellow;
                            ann.TextFormat.FontStyle = FontStyle.Bold;
                            ann.TextFormat.DrawShadow = true;
                        }
                        gsnwcTimeSeries.Chart.AnnotationList.Add(ann);

                        ann = new Annotation("medianb" + iAnnIndex);
                        ann.Text = "___";
                        ann.Size = new Size(25, 25);
                        if(MP.strGradient == "u" & bDifferentiateBackgrounds) {
                            ann.TextFormat.Color = Color.Yellow;
                            ann.TextFormat.FontStyle = FontStyle.Bold;
                            ann.TextFormat.DrawShadow = true;
                        }

                        ann.IsSelectable = false;

                        ann.TextFormat.HorizontalAlignment = StringAlignment.Far;
                        ann.Location = new Point((int)(gsnwcTimeSeries.Chart.Grid.AxisX
                            .TransformPoint(iAnnIndex + doubleRowAdjust)
                            + gsnwcTimeSeries.Chart.Grid.Location.X - 11f), (int)gsnwcTimeSeries.Chart.Grid.AxisY
                            .TransformPoint(ad50s[iAnnIndex]) + gsnwcTimeSeries.Chart.Grid.Location.Y + 1 - ann.Size.Height / 2);

                        ann.Background.Transparency = 100;
                        gsnwcTimeSeries.Chart.AnnotationList.Add(ann);

                        // The mean marker is a "+" in a 12×16 box centered on adMeans, drawn with
                        // a fixed 9-point font that fFontScale does not scale.
                        if(bShowMean) {
                            ann = (Annotation)gsnwcTimeSeries.Chart.AnnotationList.GetAnnotation("mean " + iAnnIndex);
                            gsnwcTimeSeries.Chart.AnnotationList.Remove(ann);
                            ann = new Annotation("mean " + iAnnIndex);
                            ann.Text = "+";
                            ann.Size = new Size(12, 16);
                            if(MP.strGradient == "u" & bDifferentiateBackgrounds) {
                                ann.TextFormat.Color = Color.Yellow;
                                ann.TextFormat.FontStyle = FontStyle.Bold;
                                ann.TextFormat.DrawShadow = true;
                            }
                            ann.IsSelectable = false;

                            ann.TextFormat.HorizontalAlignment = StringAlignment.Center;
                            ann.Location = new Point((int)(gsnwcTimeSeries.Chart.Grid.AxisX.TransformPoint(iAnnIndex + doubleRowAdjust)
                                + gsnwcTimeSeries.Chart.Grid.Location.X - 4.8), (int)gsnwcTimeSeries.Chart.Grid.AxisY
                                .TransformPoint(adMeans[iAnnIndex]) + 2 + gsnwcTimeSeries.Chart.Grid.Location.Y - ann.Size.Height / 2);

                            ann.TextFormat.Font = new System.Drawing.Font(ini.fontFamGraph, 9f);

                            ann.Background.Transparency = 100;
                            gsnwcTimeSeries.Chart.AnnotationList.Add(ann);
                        }
                    }
                    // Advanced only for wells that received labels, which keeps the array reads
                    // and annotation names in step.
                    ++iAnnIndex;
                }
            }
        }//addDiagonalLabels

        /// <summary>
        /// Adds the y-axis user maximum and minimum and the x-axis user minimum to the hash codes
        /// of the grid location and size, the control size and the chart size, giving a single
        /// number. The paint handler compares this number with the stored value to detect layout or
        /// axis changes.
        /// </summary>
        private double hashedSettings() {
            return ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser + gsnwcTimeSeries.Chart.Grid
                .Location.GetHashCode() + gsnwcTimeSeries.Chart.Grid.Size.GetHashCode() + gsnwcTimeSeries.Size.GetHashCode()
                + gsnwcTimeSeries.Chart.Size.GetHashCode() + ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisX).MinAxisValueUser
                + ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MinAxisValueUser;
        }

        /// <summary>
        /// On each paint, box-and-whisker and interval charts with a logarithmic y axis get their
        /// labels rebuilt when hashedSettings differs from the stored value. After that, the
        /// summary-table button is shown, hidden or relabeled.
        /// </summary>
        private void gsnwcTimeSeries_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
            if(Program.header.Contains("Box & Whiskers") || Program.header.Contains("nce Interval")) {
                if(((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).AxisScale == AxisScaleType.Logarithmic
                   && fRecentBoxPlotHashedSettings != hashedSettings()) {
                    // A maximized current Output window showing an Annual or Seasonal report is
                    // restored to Normal. The paint then returns before storing the hash, so a
                    // later paint at the new size rebuilds the labels.
                    if(Program.oCurrentOutputWindow.GetType() == typeof(Belrilin.Output)
                       && ((Output)Program.oCurrentOutputWindow).WindowState == FormWindowState.Maximized
                       && (Program.header.StartsWith("Annual") || Program.header.StartsWith("Seasonal"))) {
                        ((Output)Program.oCurrentOutputWindow).WindowState = FormWindowState.Normal;
                        return;
                    }
                    // Stored before the rebuild, so the next paint with the same settings skips
                    // addDiagonalLabels.
                    fRecentBoxPlotHashedSettings = hashedSettings();
                    addDiagonalLabels();
                }
            }

            // The button is hidden when there is no table or the table has zero rows.
            if(Program.currentSummaryTable == null) {
                btnSummaryTable.Visible = false;
            } else {
                int iNumSummaryRows = Program.currentSummaryTable.rows();

                if(iNumSummaryRows == 0)
                    btnSummaryTable.Visible = false;
                else {
                    // When bWQStat is set the caption is a fixed demo text; otherwise it shows the
                    // row count, for example "Summary Table (12 rows)...". The demo caption and
                    // the visibility are checked before they are assigned, because this runs on
                    // every paint.
                    if(Program.bWQStat) {
                        if(btnSummaryTable.Text != "[Demo] Summary Table...")
                            btnSummaryTable.Text = "[Demo] Summary Table...";
                    } else
                        btnSummaryTable.Text = "Summary Table (" + iNumSummaryRows + " rows)...";
                    if(!btnSummaryTable.Visible)
                        btnSummaryTable.Visible = true;
                    btnSummaryTable.AutoSize = true;
                }
            }
        }
    }
}
