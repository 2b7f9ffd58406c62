using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Belrilin
{
	public partial class View : Form
	{
		/// <summary>
		/// Runs each time the form is activated. When no data file is open it only closes and
		/// clears Program.ss. Otherwise it may refresh the view from disk, may open the
		/// File-&gt;New menu on first start, and reruns the constituent drop-down handler before
		/// releasing Program.ss.
		/// </summary>
		private void view_Activated( object sender, EventArgs e )
		{
			// With no current data file nothing below has a file to work on, so Program.ss is
			// still released before the early return.
			if ( Program.currentDataFile == null || Program.currentDataFile == "" )
			{
				if ( Program.ss != null ) { Program.ss.Close(); Program.ss = null; }
				return;
			}
			
			if ( bEvents && !Program.bBatchMode )
			{
				checkViewIsCurrent();
				setViewTitle( Program.currentDataFile == null );
			}

			if ( Program.currentMDBFilePath == null && !File.Exists( Application.StartupPath + @"\util\startup.txt" ) )
			{
				// The StreamWriter creates or overwrites the marker file with a single empty line.
				// This needs the util folder under the startup path to exist.
				StreamWriter sw = new StreamWriter( Application.StartupPath + @"\util\startup.txt" ); sw.WriteLine(); sw.Close();
				// Opens the File menu and then the New submenu, looked up by item name, so the
				// user lands on the choices for creating a data file.
				ToolStripMenuItem viewMenu = (ToolStripMenuItem) Program.vwCurrentView.menuStrip1.Items[ "fileToolStripMenuItem" ];
				viewMenu.ShowDropDown();
				( (ToolStripMenuItem) viewMenu.DropDownItems[ "mnuFile_New" ] ).Select();
				( (ToolStripMenuItem) viewMenu.DropDownItems[ "mnuFile_New" ] ).ShowDropDown();
				// A single space counts as non-empty in the print handlers, so their watermark
				// branch runs but draws only blank text.
				if ( Program.strDraft == null ||  Program.strDraft == "" ) Program.strDraft = " ";
			}
			// The constituent drop-down's close handler is called directly, with null sender and
			// args, on every activation that gets this far.
			cmbxConstituent_DropDownClosed( null, null );
			// Program.ss is closed and cleared on this path too, so both the early return and the
			// normal end release it.
			if ( Program.ss != null ) { Program.ss.Close(); Program.ss = null; }
		}

		/// <summary>
		/// Brings the open view up to date with its data file. It compares the saved view file's
		/// write time with two marker files, minor.m~ and major.m~, in the data file's util folder.
		/// A minor change updates the view in place; a major change rebuilds it. Both branches save
		/// the result.
		/// </summary>
		public void checkViewIsCurrent()
		{
			// Does nothing while events are off, with no MDB path, with the untitled or disabled
			// view, or when the MDB file is gone.
			if ( !bEvents ||
				 Program.currentMDBFilePath == null ||
				 Program.vwCurrentView.Text.Contains( "No data file selected" ) ||
				 !Program.vwCurrentView.Enabled ||
				 !File.Exists( Program.currentMDBFilePath ) ) return;

			// File.GetLastWriteTime returns a fixed early date for a missing file. A missing .vi2
			// therefore counts as older than any existing marker, and with both files missing the
			// two times are equal, so <= still holds.
			DateTime viewSaved = File.GetLastWriteTime( Application.StartupPath + @"\util\" + Program.currentDataFile + @"\" + Program.currentViewName + @".vi2" );
			if ( viewSaved <= File.GetLastWriteTime( Application.StartupPath + @"\util\" + Program.currentDataFile + @"\minor.m~" ) )
			{
				// updateView(true) is the in-place update. saveView then rewrites the .vi2, but
				// viewSaved keeps the time read before the save.
				updateView( true ); saveView();
			}

			// The view file's time from before any save above, so that a major change made in the
			// same session as a minor one still rebuilds the view from scratch rather than
			// updating it in place.
			if ( viewSaved <= File.GetLastWriteTime( Application.StartupPath + @"\util\" + Program.currentDataFile + @"\major.m~" ) )
			{
				// A full rebuild has to run in this order: initializeView resets the view,
				// updateView(false) fills it, and saveView writes it out.
				initializeView(); updateView( false ); saveView();
			}
		}

		/// <summary>
		/// Asks for a view name until the user gives one with no existing .vi1 file or confirms
		/// overwriting it. It then makes that the current view and saves everything.
		/// </summary>
		private void mnuFile_SaveViewAs_Click( object sender, EventArgs e )
		{
			Log.log( "menu File->Save View As", Log.LogPriority.b_blankLineBefore );
			if ( Program.currentMDBFilePath == null ) return;
			bool bOverwriting = true;
			GetUserString guStr = null;
			// bOverwriting starts true, so the prompt always runs at least once and guStr is never
			// null after the loop.
			while ( bOverwriting )
			{
				guStr = new GetUserString( "Enter a new name for this View.", "Save", "Cancel" );
				guStr.bCheckForLegalFileName = true;
				// Cancelling leaves the current view name and title untouched.
				if ( guStr.ShowDialog() == DialogResult.Cancel ) return;
				// The overwrite question is asked only when the .vi1 file already exists.
				// Answering "No" keeps bOverwriting true, and the name prompt repeats.
				bOverwriting = File.Exists( Application.StartupPath + @"\util\" + Program.currentDataFile + @"\" + guStr.UserString + @".vi1" ) &&
				               Util.request( "Overwrite existing View '" + guStr.UserString + "'?", MessageBoxIcon.Exclamation, new string[] { "No", "Yes" }) == "No";
			}
			// The new name is set before the title and before the Save All handler runs, with null
			// sender and args.
			Program.currentViewName = guStr.UserString;
			setViewTitle( false );

			mnuFile_SaveAll_Click( null, null );
		}

        /// <summary>
        /// PrintPage handler that prints the string rows of Program.genericObject, one page per
        /// call. Progress is kept in the fields iPageNo and iRowNo between calls. Row 0 is printed
        /// underlined at the top of every page, and data rows start at 1.
        /// </summary>
        private void printNormalityEventHandler ( Object obj, PrintPageEventArgs ev )
        {
		    // Layout values come from the TEXT_REPORT section of the INI, with the given defaults.
		    // They are locals, so the wide-margin changes below apply to this page only.
		    float LINE_HEIGHT             = ini.TEXT_REPORT__LINE_HEIGHT;
			float LEFT_MARGIN             = Program.getFloatFromINI( "TEXT_REPORT", "LEFT_MARGIN", 0 );
			float TOP_MARGIN              = Program.getFloatFromINI( "TEXT_REPORT", "TOP_MARGIN", 0 );
		    float TOP_MARGIN_BODY         = Program.getFloatFromINI( "TEXT_REPORT", "TOP_MARGIN_BODY", 70 );
			float LEFT_MARGIN_BODY        = Program.getFloatFromINI( "TEXT_REPORT", "LEFT_MARGIN_BODY", 70 );
			int   LINES                   = Program.getIntFromINI( "TEXT_REPORT", "LINES", 70 );
		    // Both body fonts use the INI size times the fFontScale2 option. For example, 7 × 1.2
		    // gives 8.4.
		    Font font                     = new Font( ini.fontFamText, Program.getFloatFromINI( "TEXT_REPORT", "BODY_FONT_SIZE", 7 ) * Program.optionsInUse.fFontScale2, FontStyle.Regular );
		    Font fontMono                 = new Font( FontFamily.GenericMonospace, Program.getFloatFromINI( "TEXT_REPORT", "BODY_FONT_SIZE", 7 ) * Program.optionsInUse.fFontScale2 );

			Graphics g = ev.Graphics;
			// Paints the page white before anything else is drawn.
			g.FillRectangle( new SolidBrush( Color.White ), g.VisibleClipBounds );
			g.DrawString   ( Program.finePrint, new Font( ini.fontFamText, 4, FontStyle.Regular ), Brushes.Black, new PointF( 1, 1 ) );
			
			if ( Program.strDraft != null && Program.strDraft != "" )
			{
				// Draws the watermark roughly centred, 12 units left of centre per character. On
				// an 850-wide page, a 5-character string starts at 425 − 60 = 365.
				g.DrawString( Program.strDraft, new Font( FontFamily.GenericSerif, 40, FontStyle.Bold | FontStyle.Italic ), Brushes.Gray, new Point( ( int )( g.VisibleClipBounds.Width * 0.5 - Program.strDraft.Length * 12 ), ( int )( g.VisibleClipBounds.Height * 0.5 ) ) );
			}
			if ( Program.optionsInUse.cbxBorderAroundDataPage.Checked)
			{
				// At 99.9% of the visible size, the right and bottom edges of the border stay
				// inside the drawable area.
				g.DrawRectangle( new Pen( Color.Black ), new Rectangle( 0, 0, ( int )( g.VisibleClipBounds.Width * 0.999 ), ( int )( g.VisibleClipBounds.Height * 0.999 ) ) );
			}

			// All later drawing is clipped to 850 by 1100. The header rectangles and the rule use
			// the same fixed 850 width.
			g.Clip = new Region( new Rectangle( 0, 0, 850, 1100 ) );
			
			// Wide margins add f percent of the page width to every margin and cut LINES by 2f
			// percent. With f = 5 and width 850, h = 42.5, and 70 lines become 70 − (int)(70 × 5 /
			// 50) = 63.
			if ( Program.optionsInUse.cbxWideMargins.Checked )
			{
				float f = Program.getFloatFromINI( "TEXT_REPORT", "MARGIN_WIDTH_PERCENTAGE", 5 );
				// Values outside 0 to 50 fall back to 5, so LINES can never drop below zero.
				if ( f > 50 || f < 0 ) f = 5;
				float h = f * g.VisibleClipBounds.Width / 100;
				LEFT_MARGIN     = LEFT_MARGIN      + h;
				LEFT_MARGIN_BODY= LEFT_MARGIN_BODY + h;
				TOP_MARGIN      = TOP_MARGIN       + h;
				TOP_MARGIN_BODY = TOP_MARGIN_BODY  + h;
				LINES = LINES - ( int )( LINES * f / 50 );
			}

			// It's not my fault that dot net is not this easy to use..
			StringFormat strFormat = new StringFormat();
			// Centre alignment applies to the three header strings drawn into 850-wide rectangles.
			strFormat.Alignment = StringAlignment.Center;

			g.DrawString( Program.header, new Font( "Times New Roman", Program.getFloatFromINI( "TEXT_REPORT", "TITLE_FONT_SIZE", 14 ) * Program.optionsInUse.fFontScale2, FontStyle.Bold ), Brushes.Black, new Rectangle( 0, ( int )TOP_MARGIN, 850, 80 ), strFormat );
			// The constituent part is left out when it equals multConsts, and the view part is
			// left out for "Default View". DateTime.Now is read on every page, so page timestamps
			// can differ.
			g.DrawString( ( Program.currentConstituent == multConsts ? "" : "Constituent: " + Program.currentConstituent + ( Program.bUsingAltValues ? ", Alt. Values " : "" ) )
						+ "    Analysis Run " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString()
                        + ( Program.currentViewName != "Default View" ? "    View: " + Program.currentViewName : "" ), font, Brushes.Black, new Rectangle( 0, 30 + ( int )TOP_MARGIN, 850, 40 ), strFormat );

			// The client part is added only when strCName is not empty.
			g.DrawString(  Program.strFName + ( ( Program.strCName == "" ) ? "" : "     Client: " + Program.strCName ) + 
                          "     Data: " + Program.currentDataFileTruncated
				      , font, Brushes.Black, new Rectangle( 0, 45 + ( int )TOP_MARGIN, 850, 40 ), strFormat );

			// The pre-increment makes the first call page 1, which gets no number. Later pages
			// show "Page n" at x = 700.
			if ( ++iPageNo > 1)
			{
				g.DrawString( "Page " + iPageNo, font, Brushes.Black, new PointF( 700, TOP_MARGIN ) );
			}
			// The rule sits 8 units above the start of the body.
			g.DrawLine   ( new Pen( Color.Black, 0.5f ), 0f, TOP_MARGIN_BODY - 8f, 850f, TOP_MARGIN_BODY - 8f );
			g.DrawString( Program.finePrint, new Font( ini.fontFamText, 4, FontStyle.Regular ), Brushes.Black, new PointF( 1, 1 ) );

			int yPos;
			// Row 0 is redrawn underlined at the first body line of every page. Adding 4 to
			// TOP_MARGIN_BODY shifts all following rows down to clear the underline.
			g.DrawString( ( string )( ( ArrayList )Program.genericObject )[ 0 ], new Font( fontMono, FontStyle.Underline ), Brushes.Black, new PointF( LEFT_MARGIN, ( 0 * LINE_HEIGHT ) + TOP_MARGIN_BODY + LINE_HEIGHT ) ); TOP_MARGIN_BODY += 4;
			// An iRowNo of 0 marks a fresh job, and data starts at row 1 because row 0 is drawn
			// above.
			if ( iRowNo == 0 ) iRowNo = 1;
			// yPos counts the line slots used on this page. The loop stops when the rows run out
			// or LINES slots are filled, and iRowNo carries over to the next call.
			for ( yPos = 1; iRowNo < ( ( ArrayList ) Program.genericObject ).Count && yPos < LINES; yPos++ )
			{
				// A continuation page that opens on a row starting with a space repeats the
				// nearest earlier row that does not start with one, suffixed " cont.". The search
				// goes back through up to nine rows.
				if ( yPos == 1 && iPageNo > 1 ) // repeat header info on top of each page after the first
				{
					string str = ( string )( ( ArrayList ) Program.genericObject )[ iRowNo ];
					if ( str.StartsWith( " " ) )
					{
						for ( int i = 0; i < 10; i++ )
						{
							if ( !( ( string ) ( ( ArrayList ) Program.genericObject )[ iRowNo - i ] ).StartsWith( " " ) )
							{
								str = ( ( string ) ( ( ArrayList ) Program.genericObject )[ iRowNo - i ] ) + " cont.";
								break;
							}
						}
						// This extra line uses up a slot, so the data row below moves down one
						// position.
						g.DrawString( str, fontMono, Brushes.Black, new PointF( LEFT_MARGIN, ( yPos++ * LINE_HEIGHT ) + TOP_MARGIN_BODY + LINE_HEIGHT ) ); 
					}
				}
				g.DrawString( ( string )( ( ArrayList )Program.genericObject )[ iRowNo++ ], fontMono, Brushes.Black, new PointF( LEFT_MARGIN, ( yPos * LINE_HEIGHT ) + TOP_MARGIN_BODY + LINE_HEIGHT ) );
			}
			// HasMorePages makes the print system call again. On the last page both counters go
			// back to 0, so the next print job starts at page 1, row 1.
			if ( iRowNo < ( ( ArrayList ) Program.genericObject ).Count ) { ev.HasMorePages = true; }
			else                                                          { iPageNo = iRowNo = 0; ev.HasMorePages = false; }
        }
        
		/// <summary>
		/// PrintPage handler for the summary statistics report, which it also writes to the log.
		/// Page 0 prints overall statistics for the active points and then location rows. Later
		/// pages print only location rows, 59 per page, and iPageNo tracks which slice to print.
		/// </summary>
		protected void printSummaryStatisticsEventHandler ( Object obj, PrintPageEventArgs ev )
        {
		    float LINE_HEIGHT             = ini.TEXT_REPORT__LINE_HEIGHT;
			float LEFT_MARGIN             = Program.getFloatFromINI( "TEXT_REPORT", "LEFT_MARGIN", 0 );
			float TOP_MARGIN              = Program.getFloatFromINI( "TEXT_REPORT", "TOP_MARGIN", 0 );
		    float TOP_MARGIN_BODY         = Program.getFloatFromINI( "TEXT_REPORT", "TOP_MARGIN_BODY", 70 );
			float LEFT_MARGIN_BODY        = Program.getFloatFromINI( "TEXT_REPORT", "LEFT_MARGIN_BODY", 70 );
			int   LINES                   = Program.getIntFromINI( "TEXT_REPORT", "LINES", 70 );

			int yPos = 0;
			Graphics g = null;
		    Font font = new Font( ini.fontFamText, Program.getFloatFromINI( "TEXT_REPORT", "BODY_FONT_SIZE", 7 ) * Program.optionsInUse.fFontScale2, FontStyle.Regular );
			Log.log( "Running Summary Statistics Report, " + Program.currentConstituent, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore );
			// The header block is drawn only when a PrintPageEventArgs is supplied.
			if ( ev != null )
			{
				g = ev.Graphics;
				if ( Program.strDraft != null && Program.strDraft != "" )
				{
					g.DrawString( Program.strDraft, new Font( FontFamily.GenericSerif, 40, FontStyle.Bold | FontStyle.Italic ), Brushes.Gray, new Point( ( int )( g.VisibleClipBounds.Width * 0.5 - Program.strDraft.Length * 12 ), ( int )( g.VisibleClipBounds.Height * 0.5 ) ) );
				}
				if ( Program.optionsInUse.cbxBorderAroundDataPage.Checked)
				{
					g.DrawRectangle( new Pen( Color.Black ), new Rectangle( 0, 0, ( int )( g.VisibleClipBounds.Width * 0.999 ), ( int )( g.VisibleClipBounds.Height * 0.999 ) ) );
				}
				g.Clip = new Region( new Rectangle( 0, 0, 850, 1100 ) );
				
				if ( Program.optionsInUse.cbxWideMargins.Checked )
				{
					float f = Program.getFloatFromINI( "TEXT_REPORT", "MARGIN_WIDTH_PERCENTAGE", 5 );
					if ( f > 50 || f < 0 ) f = 5;
					float h = f * g.VisibleClipBounds.Width / 100;
					LEFT_MARGIN     = LEFT_MARGIN      + h;
					LEFT_MARGIN_BODY= LEFT_MARGIN_BODY + h;
					TOP_MARGIN      = TOP_MARGIN       + h;
					TOP_MARGIN_BODY = TOP_MARGIN_BODY  + h;
					LINES = LINES - ( int )( LINES * f / 50 );
				}
				
				// It's not my fault that dot net is not this easy to use..
				StringFormat strFormat = new StringFormat();
				strFormat.Alignment = StringAlignment.Center;

				g.DrawString( Program.header, new Font( "Times New Roman", Program.getFloatFromINI( "TEXT_REPORT", "TITLE_FONT_SIZE", 14 ) * Program.optionsInUse.fFontScale2, FontStyle.Bold ), Brushes.Black, new Rectangle( 0, ( int )TOP_MARGIN, 850, 80 ), strFormat );
				g.DrawString( ( Program.currentConstituent == multConsts ? "" : "Constituent: " + Program.currentConstituent + ( Program.bUsingAltValues ? ", Alt. Values " : "" ) )
							+ "    Analysis Run " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString()
                            + ( Program.currentViewName != "Default View" ? "    View: " + Program.currentViewName : "" ), font, Brushes.Black, new Rectangle( 0, 30 + ( int )TOP_MARGIN, 850, 40 ), strFormat );

				g.DrawString(  Program.strFName + ( ( Program.strCName == "" ) ? "" : "     Client: " + Program.strCName ) + 
							 "     Data: " + Program.currentDataFileTruncated
							, font, Brushes.Black, new Rectangle( 0, 45 + ( int )TOP_MARGIN, 850, 40 ), strFormat );
				g.DrawLine   ( new Pen( Color.Black, 0.5f ), 0f, TOP_MARGIN_BODY - 8f, 850f, TOP_MARGIN_BODY - 8f );
			}
			// When ev is null, g stays null, and the method returns here after only the opening
			// log line.
			if ( g == null ) return;
			g.DrawString( Program.finePrint, new Font( ini.fontFamText, 4, FontStyle.Regular ), Brushes.Black, new PointF( 1, 1 ) );
			// Unlike the normality report, iPageNo is raised at the end of each page, so the
			// number shown is iPageNo + 1.
			if ( iPageNo > 0)
			{
				g.DrawString( "Page " + (iPageNo + 1), font, Brushes.Black, new PointF( 700, TOP_MARGIN ) );
			}
			// Sorting puts the earliest selected date at index 0 and the latest at the end, which
			// the opening sentence relies on.
			ArrayList alDates = Program.gValues.selectedDates();
			alDates.Sort();

			int nds  = 0;
			// Only page 0 prints the overall summary. Later pages go straight to the location
			// table.
			if ( iPageNo == 0 ) // second pass is for pages after the first
			{
				if ( ev != null ) { g.DrawString( "For observations made between " + ( (DateTime)alDates[ 0 ] ).ToShortDateString() + " and " + ( (DateTime)alDates[ alDates.Count - 1 ] ).ToShortDateString() + ", a summary of the selected data set:", font, Brushes.Black, new PointF( LEFT_MARGIN, ( yPos++ * LINE_HEIGHT ) + TOP_MARGIN_BODY + LINE_HEIGHT ) ); }
				Log.log( "For observations made between " + ( (DateTime)alDates[ 0 ] ).ToShortDateString() + " and " + ( (DateTime)alDates[ alDates.Count - 1 ] ).ToShortDateString() + ", a summary of the selected data set:" );
				yPos++;
				int nTotalPoints = Program.gValues.Count;
				ArrayList alSelPoints = new ArrayList();
				double dMin = double.MaxValue, dMax = double.MinValue, d, avg, sum = 0.0, diff3 = 0.0, diff2 = 0.0;
				int nSelected = 0, nDeselected = 0;
				// The median and percentiles use this active-data array, while the standard
				// deviation uses alSelPoints collected in the loop below.
				double[] dArray = Program.gValues.getActiveData().toDoubleArray( false );
					foreach ( DataPoint dp in Program.gValues )
					{
						// Inactive points are only counted as deselected and take no part in any
						// statistic.
						if ( !dp.active ) { nDeselected++; continue; }
						nSelected++;
						
						// With alternate values, a non-detect is recognised by text starting with
						// "<". Otherwise it is recognised by the NonDetect type.
						if ( Program.bUsingAltValues ) { if ( dp.ToString().StartsWith( "<" ) ) nds++; }
						else if ( dp is NonDetect ) nds++;
						d = dp.ToDouble();
						alSelPoints.Add( d );
						sum += d;
						// The extreme starting values stay unchanged when no point is active, and
						// the Minimum and Maximum lines then show "NaN".
						if ( d > dMax ) dMax = d;
						if ( d < dMin ) dMin = d;
					}

				// Floating-point division, so zero selected points gives NaN rather than an
				// exception.
				avg = sum / nSelected;
				// diff3 and diff2 are the sums of cubed and squared deviations from the mean, used
				// for skewness.
				foreach ( double e in alSelPoints ) { diff3 += Math.Pow( e - avg, 3 ); diff2 += Math.Pow( e - avg, 2 ); }
				if ( ev != null )
				{
					g.DrawString( "Observations = " + nSelected.ToString() + ( nDeselected > 0 ? " (" + nDeselected.ToString() + " deselected)" : "" ), font, Brushes.Black, new PointF( LEFT_MARGIN, ( yPos++ * LINE_HEIGHT ) + TOP_MARGIN_BODY + LINE_HEIGHT ) );
					// Integer division truncates the percentage: 3 non-detects out of 7 gives 300
					// / 7 = 42%.
					g.DrawString( "NDs = " + ( 100 * nds / nSelected ).ToString() + "%", font, Brushes.Black, new PointF( LEFT_MARGIN, ( yPos++ * LINE_HEIGHT ) + TOP_MARGIN_BODY + LINE_HEIGHT ) );
					g.DrawString( Program.strMP + "s = " + Program.gValues.selectedMPIndices().Count.ToString(), font, Brushes.Black, new PointF( LEFT_MARGIN, ( yPos++ * LINE_HEIGHT ) + TOP_MARGIN_BODY + LINE_HEIGHT ) );
					g.DrawString( "Minimum Value = " + Util.autoFormat( dMin == double.MaxValue ? "NaN" : dMin.ToString() ), font, Brushes.Black, new PointF( LEFT_MARGIN, ( yPos++ * LINE_HEIGHT ) + TOP_MARGIN_BODY + LINE_HEIGHT ) );
					g.DrawString( "Maximum Value = " + Util.autoFormat( dMax == double.MinValue ? "NaN" : dMax.ToString() ), font, Brushes.Black, new PointF( LEFT_MARGIN, ( yPos++ * LINE_HEIGHT ) + TOP_MARGIN_BODY + LINE_HEIGHT ) );
					g.DrawString( "Mean Value = " + Util.autoFormat( avg ), font, Brushes.Black, new PointF( LEFT_MARGIN, ( yPos++ * LINE_HEIGHT ) + TOP_MARGIN_BODY + LINE_HEIGHT ) );
					g.DrawString( "Median Value = " + Util.autoFormat(Stats.median( dArray )), font, Brushes.Black, new PointF( LEFT_MARGIN, ( yPos++ * LINE_HEIGHT ) + TOP_MARGIN_BODY + LINE_HEIGHT ) );
					g.DrawString( "Standard Deviation = " + Util.autoFormat(Stats.standardDeviation( (double[]) alSelPoints.ToArray( typeof ( double ) ) )), font, Brushes.Black, new PointF( LEFT_MARGIN, ( yPos++ * LINE_HEIGHT ) + TOP_MARGIN_BODY + LINE_HEIGHT ) );
					// The coefficient of variation is the standard deviation divided by the mean.
					g.DrawString( "Coefficient of Variation = " + Util.autoFormat(Stats.standardDeviation( (double[]) alSelPoints.ToArray( typeof ( double ) ) ) / avg), font, Brushes.Black, new PointF( LEFT_MARGIN, ( yPos++ * LINE_HEIGHT ) + TOP_MARGIN_BODY + LINE_HEIGHT ) );
					// Skewness is (diff3 / n) / (√(diff2 / n))³. For 1, 2 and 6: the mean is 3,
					// diff3 = 18 and diff2 = 14, so 6 / 10.08 ≈ 0.60.
					g.DrawString( "Skewness = " + Util.autoFormat( diff3 / nSelected / Math.Pow( Math.Sqrt( diff2 / nSelected ), 3 ) ), font, Brushes.Black, new PointF( LEFT_MARGIN, ( yPos++ * LINE_HEIGHT ) + TOP_MARGIN_BODY + LINE_HEIGHT ) );
				}
				Log.log( "Observations = " + nSelected.ToString() + ( nDeselected > 0 ? " (" + nDeselected.ToString() + " deselected)" : "" ) );
				Log.log( "NDs = " + ( 100 * nds / nSelected ).ToString() + "%" );
				Log.log( Program.strMP + "s = " + Program.gValues.selectedMPIndices().Count.ToString() );
				Log.log( "Minimum Value = " + Util.autoFormat( dMin == double.MaxValue ? "NaN" : dMin.ToString() ) );
				Log.log( "Maximum Value = " + Util.autoFormat( dMax == double.MinValue ? "NaN" : dMax.ToString() ) );
				Log.log( "Mean Value = " + Util.autoFormat( avg ) );
				Log.log( "Median Value = " + Util.autoFormat(Stats.median( dArray )) );
				// The percentiles go only to the log and are not printed.
				Log.log( "10th Percentile = " + Util.autoFormat(Stats.percentile(dArray, 10)) );
				Log.log( "25th Percentile = " + Util.autoFormat(Stats.percentile(dArray, 25)) );
				Log.log( "75th Percentile = " + Util.autoFormat(Stats.percentile(dArray, 75)) );
				Log.log( "85th Percentile = " + Util.autoFormat(Stats.percentile(dArray, 85)) );
				Log.log( "90th Percentile = " + Util.autoFormat(Stats.percentile(dArray, 90)) );
				Log.log( "Standard Deviation = " + Util.autoFormat(Stats.standardDeviation( (double[]) alSelPoints.ToArray( typeof ( double ) ) )) );
				Log.log( "Coefficient of Variation = " + Util.autoFormat(Stats.standardDeviation( (double[]) alSelPoints.ToArray( typeof ( double ) ) ) / avg) );
				Log.log( "Skewness = " + Util.autoFormat( diff3 / nSelected / Math.Pow( Math.Sqrt( diff2 / nSelected ), 3 ) ) );
				yPos++;
				if ( ev == null ) return;
			}

			// Fixed column offsets, all measured from LEFT_MARGIN, so wide margins move the whole
			// table.
			float chW = LEFT_MARGIN + 120;
			float ndW = LEFT_MARGIN + 170;
			float miW = LEFT_MARGIN + 230;
			float maW = LEFT_MARGIN + 308;
			float  mW = LEFT_MARGIN + 386;
			float  mdW = LEFT_MARGIN + 472;
			float sW =  LEFT_MARGIN + 530;
			float cvW = LEFT_MARGIN + 614;
			float skW = LEFT_MARGIN + 690;
            
			g.DrawString( Program.strMP, new Font( font, FontStyle.Underline ), Brushes.Black, new PointF( LEFT_MARGIN, yPos * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
			g.DrawString( "#Obs.", new Font( font, FontStyle.Underline ), Brushes.Black, new PointF( chW, yPos * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
			g.DrawString( "NDs", new Font( font, FontStyle.Underline ), Brushes.Black, new PointF( ndW, yPos * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
			g.DrawString( "Min", new Font( font, FontStyle.Underline ), Brushes.Black, new PointF( miW, yPos * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
			g.DrawString( "Max", new Font( font, FontStyle.Underline ), Brushes.Black, new PointF( maW, yPos * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
			g.DrawString( "Mean", new Font( font, FontStyle.Underline ), Brushes.Black, new PointF( mW, yPos * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
			g.DrawString( "Median", new Font( font, FontStyle.Underline ), Brushes.Black, new PointF( mdW, yPos * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
			g.DrawString( "Std.Dev.", new Font( font, FontStyle.Underline ), Brushes.Black, new PointF( sW, yPos * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
			g.DrawString( "CV", new Font( font, FontStyle.Underline ), Brushes.Black, new PointF( cvW, yPos * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
			// Only the last heading advances yPos, so all ten headings share one line.
			g.DrawString( "Skewness", new Font( font, FontStyle.Underline ), Brushes.Black, new PointF( skW, yPos++ * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
			Log.log( "" );
			// The tab-separated log header lists the columns in the same order as the printed
			// ones.
			Log.log( Program.strMP + "\t#Obs.\tNDs\tMin\tMax\tMean\tMedian\tStd.Dev.\tCV\tSkewness" );
			int i_row = 0;
			// i_row is 1-based, and page p prints rows p × 59 + 1 through (p + 1) × 59. On page 1
			// that is rows 60 to 118, and reaching row 119 ends the loop.
			foreach (int iMPIndex in Program.gValues.selectedMPIndices())
			{
				i_row++;
				if (i_row > iPageNo * 59)
				{
					if (i_row > (iPageNo + 1) * 59) break;
					MonitoringPoint mp = MonitoringPoint.ampMPs[iMPIndex];
					DataStore ds = Program.gValues.getThisMP(iMPIndex);
                    // Each location's figures come from its active points only.
                    ds = ds.getActiveData();
                    double[] data = ds.toDoubleArray( false );

					g.DrawString( mp.strName, font, Brushes.Black, new PointF( LEFT_MARGIN, yPos * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
					g.DrawString( (ds.Count).ToString(), font, Brushes.Black, new PointF( chW, yPos * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
					// The per-location count checks only the NonDetect type, whatever
					// bUsingAltValues is set to.
					nds = 0; foreach ( DataPoint dp in ds ) { if ( dp is NonDetect ) nds++; }
					// Integer percentage, truncated the same way as the overall NDs line.
					g.DrawString( (100 * nds / ds.Count).ToString() + "%", font, Brushes.Black, new PointF( ndW, yPos * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
					g.DrawString( Util.autoFormat(Stats.min( data )), font, Brushes.Black, new PointF( miW, yPos * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
					g.DrawString( Util.autoFormat(Stats.max( data )), font, Brushes.Black, new PointF( maW, yPos * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
					g.DrawString( Util.autoFormat(Stats.average( data )), font, Brushes.Black, new PointF( mW, yPos * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
					g.DrawString( Util.autoFormat(Stats.median( data )), font, Brushes.Black, new PointF( mdW, yPos * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
					g.DrawString( Util.autoFormat(Stats.standardDeviation( data )), font, Brushes.Black, new PointF( sW, yPos * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
					// CV again divides standard deviation by mean, this time per location.
					g.DrawString( Util.autoFormat(Stats.standardDeviation( data ) / Stats.average( data )), font, Brushes.Black, new PointF( cvW, yPos * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
					g.DrawString( Util.autoFormat(Stats.skewness( data )), font, Brushes.Black, new PointF( skW, yPos++ * LINE_HEIGHT + TOP_MARGIN_BODY + LINE_HEIGHT ) );
					Log.log( mp.strName + "\t" + ( ds.Count ).ToString() +
								 "\t" + ( 100 * nds / ds.Count ).ToString() + "%" +
								 "\t" + Util.autoFormat( Stats.min( data ) ) +
								 "\t" + Util.autoFormat(Stats.max( data )) +
								 "\t" + Util.autoFormat(Stats.average( data )) +
								 "\t" + Util.autoFormat(Stats.median( data )) +
								 "\t" + Util.autoFormat(Stats.standardDeviation( data )) +
								 "\t" + Util.autoFormat(Stats.standardDeviation( data ) / Stats.average( data )) +
								 "\t" + Util.autoFormat(Stats.skewness( data )) );
				}
			}
			// More pages are needed only if the loop broke at a row past this page. Exactly 59
			// locations fit on one page.
			if ( i_row > ( iPageNo + 1 ) * 59 ) { ev.HasMorePages = true; iPageNo++; }
			else                                                     { iPageNo = iRowNo = 0; ev.HasMorePages = false; }
        }

		/// <summary>
		/// Keeps the group tree and the clbWells list in step. Checking a root node greys or
		/// blackens its children. Checking a child greys or blackens its parent. Each list item is
		/// then set checked, unchecked or indeterminate from how many roots have it checked. The
		/// summary statistics are recalculated at the end.
		/// </summary>
		private void treeviewGroup_AfterCheck( object sender, TreeViewEventArgs e )
		{
			// UseWaitCursor works as a busy flag: any AfterCheck raised while this handler runs
			// returns straight away.
			if ( treeviewGroup.UseWaitCursor ) return;
			treeviewGroup.UseWaitCursor = true;

			if ( e.Node.Level == 0 )
			{
				// A root's children are shown grey when the root is unchecked.
				foreach ( TreeNode tn in e.Node.Nodes ) tn.ForeColor = e.Node.Checked ? Color.Black : Color.Gray;
			}
			else
			{
				bool bSomethingChecked = false;
				// A parent stays black while at least one of its children is checked.
				foreach ( TreeNode tn in e.Node.Parent.Nodes ) if ( tn.Checked ) bSomethingChecked = true;
				e.Node.Parent.ForeColor = bSomethingChecked ? Color.Black : Color.Gray;
			}
			
			// The list is synced from the tree only when clbWells does not have focus.
			if ( !clbWells.Focused ) 
			{
				// Counts, for each list index, how many roots have the child at that index
				// checked. This assumes every root's children line up with the list items by
				// index.
				int[] iNodesChecked = new int[ clbWells.Items.Count ];
				foreach ( TreeNode rootNode in treeviewGroup.Nodes )
				{
					foreach ( TreeNode node in rootNode.Nodes )
					{
						if ( node.Checked ) iNodesChecked[ node.Index ]++;
					}
				}
				for ( int i=0; i<iNodesChecked.Length; i++ )
				{
					// With 3 roots, a count of 0 unchecks the item, 3 checks it, and 1 or 2 makes
					// it indeterminate.
					if ( iNodesChecked[ i ] == 0 ) clbWells.SetItemChecked( i, false );
					else if ( iNodesChecked[ i ] == treeviewGroup.Nodes.Count ) clbWells.SetItemChecked( i, true );
					else
					{
						clbWells.SetItemCheckState( i, CheckState.Indeterminate );
						// The prefix test sets the explanatory tooltip only once.
						if ( !toolTip1.GetToolTip( clbWells ).StartsWith( "A gray" ) ) toolTip1.SetToolTip( clbWells, "A gray (indeterminate) checkbox indicates that the " + Program.strMP.ToLower() + " is selected for some, but not all, constituents." + Environment.NewLine + "Click to select for all constituents, click again to deselect for all constituents." );
					}
				}
			}
			// Statistics are recalculated after every check change that gets past the busy flag.
			calculateSummaryStats( false );
			treeviewGroup.UseWaitCursor = false;
		}

	}
}
