/*
 * Runs the close logic for an Output chart window. A batch run, or a window other than
 * Program.oCurrentOutputWindow, skips everything and closes. Otherwise the window size is saved
 * first. With the four-plots-per-page option on, the user then decides whether the quadrant
 * windows in Program.alstQuadrants and the combined data stores are kept, stored or deleted. After
 * that the user may be offered a new probability plot or another monitoring point for the same
 * analysis. Each new Output is shown modally from inside this handler, so its own close runs the
 * same logic nested within this one.
 */
using System;
using System.Windows.Forms;
using GraphicsServer.GSNet.Charting;

namespace Belrilin
{
	public partial class Output : System.Windows.Forms.Form
	{
		//Exit
		private void Output_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			// Returning here does not set e.Cancel, so the window still closes.
			if( Program.bBatchMode || Program.oCurrentOutputWindow != this )
				return;
			saveWindowSize();//Don't exit the procedure if saving window size fails, just continue on

            string strAnswer;
			
			//Combined data pages
			if( Program.optionsInUse.cbxFourPlotsPerPage.Checked )//Check user desire
			{
				// The warning appears only when no data page was printed, this window is not using
				// the combined page, the user has not chosen Close Always, and the header is not a
				// power curve.
				if( !this.bDataHasBeenPrinted && !this.bUseCombinedDataPage && !Program.bCloseAlways && !Program.header.Contains( "Power Curve" ) )
				{
					strAnswer = Util.request( "Warning: combined data pages are not active for this test." + 
						"  If you want to print the data page you must do so before leaving this window.  " +
						"Click Keep Open if you want to view or print the " +
						"data page, or Close to proceed with exiting this window.",
						MessageBoxIcon.Asterisk, 
						new string[] { "Keep Open", "Close", "Close Always" } );
					Cursor.Current = Cursors.WaitCursor;

					// Program.bCloseAlways is checked by the condition above, so this warning is
					// suppressed on later closes; both Close and Close Always let closing
					// continue.
					if( strAnswer == "Close Always" )
						Program.bCloseAlways = true;
					if( strAnswer == "Keep Open" )
					{
						e.Cancel = true;
						return;
					}
				}
				// Count 4 means this is the fourth quadrant. A capacity of 5 is taken as a request
				// to delete everything without asking.
				if( Program.alstQuadrants.Count == 4 || Program.alstQuadrants.Capacity == 5 )//Check for delete
				{
					if( Program.alstQuadrants.Capacity == 5 )
						strAnswer = "Delete All";
					else
					{
						strAnswer = Util.request( "Currently viewing fourth quadrant, and you have not printed.",
							MessageBoxIcon.Exclamation, 
							new string[] { "Cancel", "Delete All", "Delete Quadrant 4" } );

						Cursor.Current = Cursors.WaitCursor;

						// Reuses the "No" branch of the switch below, which removes the last
						// quadrant entry.
						if( strAnswer == "Delete Quadrant 4" )
							strAnswer = "No";
					}
				}
				else if( this.bUseCombinedDataPage && this.bSavedDataForCombinedDataPage )
					strAnswer = "Yes";//No need to deselect further data
				else//So the question of saving is only for those windows still having data selections
				{
					strAnswer = Util.request( "Store " + Program.alstQuadrants.Count.ToString() + " of 4 quadrants?",
						MessageBoxIcon.Question, new string[] { "Yes", "No", "Cancel", "Delete All" } );
				}
				Cursor.Current = Cursors.WaitCursor;

				// An answer that matches no case falls through, and the window closes with the
				// quadrant state unchanged.
				switch( strAnswer )
				{
					case "Delete All":
						// Resets every piece of combined-data-page state together, so no quadrant,
						// store or test name from earlier windows survives.
						Program.dsCombinedDataPages = new DataStore();
						Program.dsCombinedDataPagesDeselected = new DataStore();
						Program.awMPsForCombinedDataPages = new MonitoringPoint[0];
						Program.alstQuadrants.Clear();
						Program.strTestForCombinedDataPage = "";
						Program.strConstForCombinedDataPage = "";
						// Restores the normal capacity, which also clears the capacity-5 delete
						// signal tested above.
						Program.alstQuadrants.Capacity = 4;//Keep this list at a capacity of 4
						break;
						
					case "Cancel":
						e.Cancel = true;
						return;
					
					case "No":
						Program.alstQuadrants.RemoveAt( Program.alstQuadrants.Count - 1 );//Remove the last (unwanted) caption just added.
						
						bool bKeepOpen;
						// With no quadrants left there is nothing to print, so the window closes
						// without asking.
						if( Program.alstQuadrants.Count > 0 )
							bKeepOpen = Util.request( "Keep the window open (to print " + Program.alstQuadrants.Count.ToString() + " quadrant" + ( Program.alstQuadrants.Count > 1 ? "s" : "" ) + ")?",
							MessageBoxIcon.Question, new string[] { "No", "Yes" } ) == "Yes";
						else
							bKeepOpen = false;

						if( bKeepOpen )
						{
							Cursor.Current = Cursors.WaitCursor;

							// Example: after the fourth entry is removed, Count is 3 and the
							// caption reads "Quadrant 3 of 4".
							this.Text = "Quadrant " + Program.alstQuadrants.Count.ToString() + " of 4";
							this.btnPrintGraph.Text = "Print " + Program.alstQuadrants.Count.ToString() + " Quadrant" + ( Program.alstQuadrants.Count + 1 > 1 ? "s" : "" );

							// Hiding the charts and cancelling the close keeps this window
							// available for printing the remaining quadrants without showing the
							// discarded plot.
							if( gsnwcBarGraph != null )
								gsnwcBarGraph.Visible = false;
							this.gsnwcTimeSeries.Visible = false;

							e.Cancel = true;
						}
						break;
					
					case "Yes":
						// Guards against storing this window's data twice.
						if( !this.bSavedDataForCombinedDataPage )
							saveDataForCombinedDataPage();
						break;
				}
			}
			//End Combined data pages

			//Probability plots
			if( Program.header.Contains( "Probability" ) && !Program.header.Contains( "Residuals" ) )
			{
				// Declining returns from the whole handler, so the analyze-again section below is
				// skipped as well.
				if( Util.request( "Would you like to analyze another " + Program.strMP.ToLower() + " and/or adjust settings for this " + Program.strMP.ToLower() + "?",
					MessageBoxIcon.Question, new string[] { "Yes", "No" } ) != "Yes" )
					return;

				Cursor.Current = Cursors.WaitCursor;

				Program.getViewInformation();//Save previous runs settings for next run default if user chooses
				ProbabilityPlotSetup setup = new ProbabilityPlotSetup();//Give user chance to review settings
				setup.ShowDialog();

				// The new plot is built only if the setup dialog was not cancelled.
				if( setup.DialogResult != DialogResult.Cancel )
				{
					Output oProbPlot = new Output();
					oProbPlot.probabilityPlot( setup );

					// Throughout this handler, an empty Program.header is the signal that building
					// the chart failed, so nothing is shown.
					if( Program.header != "" )
					{
						if( Program.optionsInUse.cbxFourPlotsPerPage.Checked )
						{
							Program.alstQuadrants.Add( oProbPlot );
							oProbPlot.Text = "Quadrant " + Program.alstQuadrants.Count.ToString() + " of 4";
						}
						// ShowDialog blocks here until the new window closes.
						oProbPlot.ShowDialog();
					}
				}
			}
			//End Probability plots

			//Analyze again?
			MonitoringPoint.setupMPArray( false );
			// Analyzing another point is only offered when more than one monitoring point is
			// selected.
			if( Program.viewDataSet.selectedMPIndices().Count > 1 )
			{
				// Because && binds tighter than ||, the last clause qualifies any window whose
				// second title line contains "intra", whatever the header is.
				if( ( Program.header.Contains( "Seasonality" ) && !Program.header.Contains( "Combined" ) ) 
					|| ( Program.header.Contains( "Rank Von Neumann" ) && !Program.header.Contains( "Residuals" ) )
					|| ( Program.header.Contains( "Sen's Slope" ) && !Program.header.EndsWith( " " ) )
					|| ( Program.header.Contains( "Control Chart" ) && ( this.bIntra || Program.viewDataSet.complianceData().selectedMPIndices().Count > 1 ) )
					|| Program.header.Contains( "Seasonal Kendall" ) || Program.header.Contains( "Regression" )
					|| ( Program.header.Contains( "Outlier" ) && !Program.header.Contains( "Combined" ) && !Program.header.Contains( "Pooled" ) )
					|| ( Program.header.Contains( "Mann-Whitney" ) && this.bIntra || this.strTitleSecondLine.ToLower().Contains( "intra" ) )
					)
				{
					if( !Program.header.Contains( "Various" ) && !Program.header.Contains( "Poisson" ) )
					{
						//Verify analyze another
						if( Util.request( "Would you like to analyze another " + Program.strMP.ToLower() + "?", MessageBoxIcon.Question, new string[] { "Yes", "No" } ) != "Yes" )
							return;

						//Setup windows and data
						this.Visible = false;
						Cursor.Current = Cursors.WaitCursor;

						//Reset Options from last run as user may change this run and save but expect this past run to be correct on next run
						Program.getViewInformation();
						
						// For intra tests or non-control-chart headers, the user picks a point
						// from the whole data set. A control chart instead keeps all background
						// data and a single compliance point.
						if( this.bIntra || !Program.header.Contains( "Control Chart" ) )
						{
							Program.gValues = Program.gValues.getUserSpecifiedMP();
						}
						else
						{
							DataStore dsCompliance = Program.gValues.complianceData();
							if( dsCompliance.Count == 0 )
							{
								Util.error( "No compliance data selected." );
								return;
							}
							if( Program.gValues.backgroundN() == 0 )
							{
								Util.error( "No background data selected." );
								return;
							}
							if( dsCompliance.selectedMPIndices().Count > 1 )
							{
								dsCompliance = dsCompliance.getUserSpecifiedMP();
								// A null result means no point was chosen, and the handler ends
								// with the window closing.
								if( dsCompliance == null )
									return;
							}

							// Background data replaces Program.gValues first, and the chosen
							// compliance data is appended after it.
							Program.gValues = Program.gValues.backgroundData();
							Program.gValues.AddRange( dsCompliance );
						}

						Cursor.Current = Cursors.WaitCursor;

						//For the control chart, verify the background range though 'bIntra' is inapplicable
						if( ( Program.header.Contains( "Control Chart" ) && this.bIntra )
							|| this.strTitleSecondLine.ToLower().Contains( "intra" ) || Program.header.Contains( "Mann-Whitney" ) )
						{
							// A false result stops the handler before any chart is built.
							if( !Program.setLastBackgroundDateForIntra() )
								return;
						}
						
						//Plot chart windows
						if( Program.gValues != null )
						{
							Output oBasicChart = new Output();
							// Set before building, so the new window passes the current-window
							// check when it closes.
							Program.oCurrentOutputWindow = oBasicChart;
							oBasicChart.Cursor = Cursors.WaitCursor;

							// These are separate ifs chosen by header substring. Each failure
							// blanks the header, which makes every later test and the show check
							// fail.
							if( Program.header.Contains( "Seasonality" ) )
								oBasicChart.seasonality();
							if( Program.header.Contains( "Seasonal Kendall" ) )
								oBasicChart.seasonalKendall();
							if( Program.header.Contains( "Rank Von Neumann" ) )
								oBasicChart.rankVonNeumann();
							if( Program.header.Contains( "Mann-Whitney" ) )
								if( !oBasicChart.mannWhitney( true, "", "", null ) )
									Program.header = "";
							if( Program.header.Contains( "Regression" ) )
							{
								// Rewriting the header makes the Sen's Slope branch below
								// unreachable for this window.
								Program.header = "Linear Regression";
								if( !oBasicChart.regression() )
									Program.header = "";
							}
							else if( Program.header.Contains( "Sen's Slope" ) )
							{
								// A trailing space marks the regression form. For example, "Sen's
								// Slope " becomes "Linear Regression" and runs regression()
								// instead of sensSlope().
								if( Program.header.EndsWith( " " ) )
								{
									Program.header = "Linear Regression";
									oBasicChart.Text = "Linear Regression";
									if( !oBasicChart.regression() )
										Program.header = "";
								}
								else
								{
									if( !oBasicChart.sensSlope( "", "" ) )
										Program.header = "";
								}
							}
							if( Program.header.Contains( "Control Chart" ) )
							{
								// The alternate form is normalised, so controlChart() sees the
								// plain header.
								if( Program.header == "Control Chart Alternate" )
									Program.header = "Control Chart";
								if( !oBasicChart.controlChart() )
									Program.header = "";
							}
							if( Program.header.Contains( "Outlier" ) )
								if( !oBasicChart.outliers() )
									Program.header = "";
							if( Program.header.Contains( "Prediction" ) )
							{
								// The user option forces the nonparametric prediction limit.
								if( Program.optionsInUse.pl_cbxAlwaysNP.Checked )
								{
									if( !oBasicChart.predictionLimitNP( true, "NP test selected by user.", "", false ) )
										Program.header = "";
								}
								else
									if( !oBasicChart.predictionLimit( true ) )
										Program.header = "";
							}
							if( Program.header.Contains( "Tolerance" ) )
							{
								if( Program.optionsInUse.tl_cbxAlwaysNP.Checked )
								{
									if( !oBasicChart.toleranceLimitNP( true, "NP test selected by user.", "" ) )
										Program.header = "";
								}
								else
									if( !oBasicChart.toleranceLimit( true ) )
										Program.header = "";
							}

							//Show chart windows
							if( Program.header != "" && oBasicChart.gsnwcTimeSeries.Chart.ChartTitle.Text != "None" )
							{
								if( Program.optionsInUse.cbxFourPlotsPerPage.Checked )
								{
									Program.alstQuadrants.Add( oBasicChart );
									oBasicChart.Text = "Quadrant " + Program.alstQuadrants.Count.ToString() + " of 4";
								}
								oBasicChart.Cursor = Cursors.Default;
								oBasicChart.ShowDialog();
							}
							else
								Util.showLog( true );
						}
					}
				}
			}	
		}
		//End Exit
		

		//Clean-up
		protected override void Dispose( bool disposing )
		{
			// Exceptions raised while disposing are logged and not propagated.
			try
			{
				if( disposing )
				{
					if( components != null ) 
					{
						components.Dispose();
					}
				}
				// Runs whether or not disposing is true, so the base form always releases its own
				// resources.
				base.Dispose( disposing );
			}
			catch( Exception e )
			{
				Log.log( "Exception in Output.Dispose(): " + e.Message );
			}
		}
		//End Clean-up
	}
}
