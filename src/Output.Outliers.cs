/*
 * Runs the outlier test for the current constituent and draws its time-series chart, then tries
 * alternate tests for control charts. outliers() clones the global data and pools background wells
 * when several are selected. It hands the data to the static Outliers.run and reads the result
 * flags that call leaves on Outliers and Normality. It then plots all values with found outliers
 * as a second series, writes a stats annotation, and adds a row to the summary table.
 * controlChartAlternate chooses a prediction limit, a Poisson test or a rank-sum test from the
 * standards and options.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using GraphicsServer.GSNet;
using GraphicsServer.GSNet.Charting;
using GraphicsServer.GSNet.SeriesData;

namespace Belrilin
{
	public partial class Output : Form
	{
		/// <summary>
		/// Returns false when the test is refused, canceled or short of data, and true once the
		/// chart is built. Sets bExceeds when outliers are found, and may replace Program.gValues
		/// and change its points' userFlags.
		/// </summary>
		public bool outliers()
		{
			bExceeds = false;
			int n;
			bool bPooled = false;
			Program.header = "";
			// Works on a clone so that filtering to background data does not change
			// Program.gValues unless pooling is chosen.
			DataStore gValuesClone = Program.gValues.clone();
			MonitoringPoint mpSolo = gValuesClone[0].MP;
			// More than one selected group is allowed only when the combine-background option is
			// on and the background data itself spans more than one group.
			if(gValuesClone.selectedMPIndices().Count > 1)
			{
				if(!Program.optionsInUse.ot_cbxOutliersCombineBackgroundWells.Checked)
				{
					Util.errorWithEmailOption("arrived in outlier test with > 1 groups");
					return false;
				}
				gValuesClone = gValuesClone.backgroundData();
				if(gValuesClone.selectedMPIndices().Count <= 1)
				{
					Util.errorWithEmailOption("error: multiple groups in outliers but not multiple background groups");
					return false;
				}
				// Pooled data becomes the global data set here, so Outliers.run and the flagging
				// loop below see the combined background.
				Program.gValues = gValuesClone.clone();
				Log.log("Temporarily combining background data under the name " + gValuesClone[0].MP.strNameNoGradient);
				bPooled = true;
			}

			Log.log("Running Outlier Analysis, " + Program.currentConstituent + ", " + (bPooled ? "combined background" : mpSolo.strName), Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
			int manuallyFlaggedValues = 0;
			// Counts points already holding an "o" or "O" flag, before this run adds any new
			// flags.
			foreach (DataPoint dp in Program.gValues)
			{
				if(dp.userFlags.ToLower().Contains("o"))
					manuallyFlaggedValues++;
			}
			n = gValuesClone.Count;
			// With n = 3 the report stops here; n of 4 or more also keeps the first and last date
			// labels below in range.
			if(n < 4)
			{
				Log.log("REPORT NOT PRODUCED: Insufficient data (minimum is 4, yours is " + n + ")", Log.LogPriority.d_alsoBatchLog);
				return false;
			}
			bUseCombinedDataPage = Program.optionsInUse.cbxAlwaysCombineDataPages.Checked;
			// Outliers.run leaves its results in static fields such as bUserCanceled,
			// bInsufficientData, strTest and bTukeysRun, so those fields are read only after this
			// call.
			DataStore outliersFound = Outliers.run(Program.gValues, true, bPooled, true);
			if(Outliers.bUserCanceled)
				return false;
			if(Outliers.bInsufficientData)
			{
				Log.log("REPORT NOT PRODUCED: Insufficient data", Log.LogPriority.d_alsoBatchLog);
				return false;
			}

			double[] daValues = gValuesClone.toDoubleArray(false);

				Program.header = Util.capitalizeFirstLetters(Outliers.strTestLongName);
			if(bPooled)
			{


				Program.header += ", Pooled Background";
				strTitleSecondLine = Program.gValues.backgroundDataSharedMemory().selectedMPNamesCommaDelimited(40);
			}
			else
				strTitleSecondLine += mpSolo.strName;
			gsnwcTimeSeries.Chart.ChartEventsToEnable.EnableMarkerMouseClickEvent = true;
			gsnwcTimeSeries.Chart.RemoveAllSeries();
			addStandardText(gsnwcTimeSeries);

			if(Program.header.Contains("1989") && Program.optionsInUse.ot_rbtnDixonsRosners.Checked)
			{
				// The title names Rosner's when n is above the cutoff typed in options, and
				// Dixon's otherwise; 999 is passed as the fallback when parsing it. For example,
				// with a cutoff of 25 and n = 30 it says Rosner's. The title is left alone when
				// four plots per page use the constituent name as the title.
				if(!(Program.optionsInUse.cbxFourPlotsPerPage.Checked && Program.optionsInUse.cbxGraphTitleIsConstName.Checked))
					gsnwcTimeSeries.Chart.ChartTitle.Text = "EPA Screening (suspected outliers for " + (n > Util.safeIntParse(Program.optionsInUse.ot_cmbxOutlierCutoffN.Text,"cutoff n",999)?"Rosner's":"Dixon's") + " Test)";
			}
			


			if(Program.optionsInUse.cbx3D.Checked == true)
			{			// start 1 of 2
				// 3D
				gsnwcTimeSeries.Chart.ChartType = ChartType.Pie3DColumn;
				gsnwcTimeSeries.Chart.Grid.Cage.Rotation.XAxisRotation = 4;
			} // end 1 of 2
			Series sSeries = new Series();
			ArrayDataProvider dpaData= 
				new ArrayDataProvider(daValues);
			sSeries.BindComponent(SeriesComponent.e_y,dpaData, string.Empty);
			// dpaData now holds the dates, and the tooltip loop below reads them from it, so that
			// loop must stay before dpaData is reused for the outlier series.
			dpaData = new ArrayDataProvider(gValuesClone.toDateTimeArray());
			sSeries.BindComponent(SeriesComponent.e_x,dpaData, string.Empty);
			gsnwcTimeSeries.Chart.AddSeries(sSeries);
			SeriesDrawing sdDrawing = gsnwcTimeSeries.Chart.GetSeriesDrawing(0);
			if(Program.optionsInUse.cbx3D.Checked == true)
			{			// start 2 of 2
				sdDrawing.MarkerType = MarkerType.ThreeDeeSquare;
			}
			else
			{
				sdDrawing.MarkerType = MarkerType.Square;
			}
			sdDrawing.MarkerOutlineEnabled = true;
			sdDrawing.MarkerLine.Color = Color.Black;
			sdDrawing.MarkerFill.Color = Color.White;
			sdDrawing.Symbol.Background.Color = Color.White;
			sdDrawing.SymbolsOn = mpSolo.bShowSymbol;
			// Pooled values come from several wells, so no connecting line is drawn between them.
			sdDrawing.LinesOn = !bPooled;
			sdDrawing.Symbol.Shape = SymbolShape.Box;

			

			for(int i = 0;i < n;++i)
			{
				sdDrawing.SetUserMarkerToolTip(i,gValuesClone[i].ToString() + " " 
					+ ((DateTime)dpaData.DataArray.GetValue(i)).ToShortDateString());
				sdDrawing.SetUserMarkerLabel(i,string.Empty);
			}
			gsnwcTimeSeries.ToolTipEnabled = true;

		
		if(outliersFound.Count > 0)
			{  
				bExceeds = true;
				gsnwcTimeSeries.ToolTipEnabled = true;
				DataStore dsOutliersFound = new DataStore();
				for(int cost=0;cost<n;++cost)
				{
					for(int s=0;s<outliersFound.Count;++s)
					{
					

						// Outliers are matched to points by approximate value, not by identity, so
						// every point equal to an outlier's value is marked and plotted.
						if(Util.approximatelyEqual(outliersFound[s].ToDouble()
							,Program.gValues[cost].ToDouble()))
						{
							dsOutliersFound.Add(Program.gValues[cost]);
							// Adds the "O" flag only when no upper- or lower-case O is present, so
							// running the test again does not stack flags.
							if(!Program.gValues[cost].userFlags.ToUpper().Contains("O"))
								Program.gValues[cost].userFlags += "O";
						} // end if point is on outlier list
					} // end for all outliers
				} // end for all values
				
				// plot outliers, these will overwrite previous series plotting from prior loop
				Series oSeries = new Series("outliers");
				
				dpaData = new ArrayDataProvider(dsOutliersFound.toDoubleArray(false));
				oSeries.BindComponent(SeriesComponent.e_y, dpaData, string.Empty);
				dpaData = new ArrayDataProvider(dsOutliersFound.toDateTimeArray());
				oSeries.BindComponent(SeriesComponent.e_x, dpaData, string.Empty);
				gsnwcTimeSeries.Chart.AddSeries(oSeries);
				// Index 1 is the outlier series, because it was added after the main series.
				sdDrawing = gsnwcTimeSeries.Chart.GetSeriesDrawing(1);
				sdDrawing.MarkerOutlineEnabled = true;
				sdDrawing.Symbol.Outline.Color =Color.Black;
				sdDrawing.SymbolsOn = true;
				sdDrawing.LinesOn = false;
				sdDrawing.Symbol.Shape = SymbolShape.Box;
				sdDrawing.Symbol.Background.Color =(Program.optionsInUse.cbxBlackAndWhiteOutput.Checked?Color.Black:Color.Blue);
			}
			CustomLabelGenerator clgTime = new CustomLabelGenerator();
			// The x axis gets only two labels, the first and last dates of the cloned data.
			string[] strarrDates ={gValuesClone[0].date.ToShortDateString(),gValuesClone[n-1].date.ToShortDateString()};
			clgTime.astrLabels = strarrDates;
		
			gsnwcTimeSeries.Chart.Grid.Axis3DX.AxisLabelGenerator = clgTime;
			gsnwcTimeSeries.Chart.Legend.IsVisible = false;

			Annotation aStats = new Annotation("Stats");
			string strSpaceDelimitedList = "";

			// The '~' and '$' markers are kept in the text and passed to Util.cheapFormat below.
			strSpaceDelimitedList = "n = " + n + "~~";
			if(outliersFound != null && outliersFound.Count > 0)
			{
				strSpaceDelimitedList += "Statis$tical out$lier" + (outliersFound.Count > 1 ? "s are" : " is") + " drawn as solid.";
			}
			else
			{
				if(Program.header.Contains("1989") && Program.optionsInUse.ot_rbtnDixonsRosners.Checked)
				{
					// Reads back the title set above, so if that title was skipped this says
					// Dixon's.
					strSpaceDelimitedList += (gsnwcTimeSeries.Chart.ChartTitle.Text.Contains("Rosner's")?"Rosner's":"Dixon's") + " will not be run." 
						+ (Outliers.bNonNormal? "" : " No suspect values identi$fied or unable to estab$lish suspect values.");
				}
				else
					strSpaceDelimitedList += "No statis$tical out$liers.";
			}

			if(Outliers.bSampleSizeExceeded && !Outliers.bTukeysRun)
			{
				strSpaceDelimitedList += "~(Sample size exceeds table; outlier test fails.)";
				// Rewrites the test names in strTest to FAIL; that text feeds the summary table
				// row built below.
				Outliers.strTest = Outliers.strTest.Replace("Rosner`s","FAIL").Replace("Dixon`s","FAIL").Replace("EPA 1989","FAIL");
			}
			if(Outliers.bNonNormalButContinuing && !Outliers.bTukeysRun)
			{
				strSpaceDelimitedList += "~NOTE: non-normal. User chose to con$tinue.";
			}
			else if(Outliers.bNonNormal && !Outliers.bTukeysRun)
			{
				strSpaceDelimitedList += "~The dis$tri$bution was not nor$maliz$able.";
			}
			
			// The Ohio notes appear only outside Tukey's runs; they say whether outliers came from
			// the Ohio method alone or from both methods.
			if(Outliers.bAtLeastOneOhioOutlier && !Outliers.bTukeysRun)
			{
				if(Outliers.bAtLeastOneNOTOhioOutlier)
				{
					strSpaceDelimitedList += "~Outlier" + (outliersFound.Count>1?"s":"") + " per both outlier test and Ohio method.";
				}
				else
				{
					strSpaceDelimitedList += "~Outlier" + (outliersFound.Count>1?"s":"") + " per Ohio method.";
				}
			}
			else if(Outliers.bOhioRoutineRun && !gsnwcTimeSeries.Chart.ChartTitle.Text.Contains("Ohio"))
				strSpaceDelimitedList += "~Ohio method in use.";
			if(manuallyFlaggedValues > 0)
			{
				strSpaceDelimitedList += "~" + manuallyFlaggedValues + " value" + (manuallyFlaggedValues > 1 ? "s" : "") 
					+ " manually flagged as " + (manuallyFlaggedValues>1?"outliers" : "an outlier") + ".";
				Log.log(manuallyFlaggedValues + " value" + (manuallyFlaggedValues > 1 ? "s" : "") + " manually flagged as " + (manuallyFlaggedValues > 1 ? "outliers" : "an outlier"));
			}

			// Output of 360 characters or more is cut to its first 340 plus "...". For example,
			// 400 characters become 340 plus the ellipsis.
			strSpaceDelimitedList += "~" + (Outliers.strTextOutput.Length<360? Outliers.strTextOutput:Outliers.strTextOutput.Substring(0,340) + "...");

			if(Outliers.bAtLeastOneOutlierLessThanMedianCutoff)
				strSpaceDelimitedList += "~At least one poten$tial outlier was re$jected as < " + Program.optionsInUse.ot_mtbxNoOutliersLessThanThisTimesMedian.Text + " x median.";

			// The normality section is skipped only when the Ohio option is on and more than 75
			// percent of values are non-detects.
			if(!Program.optionsInUse.ot_cbxOutlierOhio.Checked || !(gValuesClone.percentNDs(true,true) > 75))
			{
				// otherwise, use cheap Ohio method to decide on outliers, so the Deutsch+alpha are "uninformed" and untested
				if(!Outliers.bTukeysRun)
				{
					if(Program.optionsInUse.ot_cbxTestForNormality.Checked && !(Outliers.bSampleSizeExceeded))
					{
						strSpaceDelimitedList += "~~Normal$ity test used:~";
						strSpaceDelimitedList += Util.expand(Normality.actualNormalityTest.ToString());
						// An alpha is shown for every normality test except the coefficient of
						// variation.
						if(Normality.desiredNormalityTest != Normality.NormalityTest.CoefficientOfVariation)
							strSpaceDelimitedList += "@alpha = " + Util.autoFormat(Normality.Alpha);
						strSpaceDelimitedList += "~Calcu$lated = " + Util.autoFormat(Normality.fCalculatedResult) + "~Cri$tical = " 
							+ Util.autoFormat(Normality.fTabulatedResult) 
							+ (Outliers.transformation.nonTransform ? "" : " (after natu$ral log trans$forma$tion)") + " ";
						
						if(!Outliers.bNonNormalButContinuing && !Outliers.bNonNormal)
						{
							strSpaceDelimitedList +=  "~The distri$bution"
								+ (bExceeds ? ", after re$moval of sus$pect val$ue" + (outliersFound.Count > 1 ? "s," : ",") : "") 
								+ " was found to be "
								+ (Outliers.transformation.nonTransform ? "nor$mally dis$trib$uted." : "log-$nor$mal.");
						}
					}
					else
					{
						if(!Outliers.bSampleSizeExceeded) // no need to warn if sample size exceed; we already know this, and negative warn
							strSpaceDelimitedList += "~~Normality untested.";
					}
				}
			}

			// Each string that cheapFormat returns becomes one line of the annotation.
			ArrayList alList = Util.cheapFormat(strSpaceDelimitedList,21);
			aStats.Text = "";
			foreach(string s in alList)
			{
				aStats.Text += s + System.Environment.NewLine;
			}
			// The box is 125 by 350 scaled by the font scale option, placed just right of the grid
			// at y = 80.
			aStats.Size = new Size((int)(125 * Program.optionsInUse.fFontScale),
				(int)(350 * Program.optionsInUse.fFontScale));
			aStats.Location = new Point(gsnwcTimeSeries.Chart.Grid.Size.Width 
				+ gsnwcTimeSeries.Chart.Grid.Location.X,80);

			aStats.Background.Transparency = 100;
			
			aStats.Anchor = GSAnchorStyles.Bottom;
			gsnwcTimeSeries.Chart.AnnotationList.Add(aStats);
			gsnwcTimeSeries.Chart.RecalcLayout();
			// Both y-axis label masks come from the calculated maximum of AxisY, which is read
			// after RecalcLayout.
			gsnwcTimeSeries.Chart.Grid.AxisY.LabelFormatMask = Util.getFormatString(gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMaxValue());
			gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelFormatMask = Util.getFormatString(gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMaxValue());

			gsnwcTimeSeries.Chart.RecalcLayout();

			// strings for nice summary table, which is saved for summary report
			string faultySites = "n/a w/combined bg";
			// "n/a" marks an empty list; the first match replaces it and later matches are
			// appended after commas.
			string strOutlierDatesOnly = "n/a";
			string strOutlierValuesOnly = "n/a";
			if(outliersFound != null)
			{
				foreach(DataPoint dp in outliersFound)
				{
					foreach(DataPoint dp2 in gValuesClone)
					{
						if(Util.approximatelyEqual(dp2.ToDouble(),dp.ToDouble()))
						{
							// A point is added when its date is not yet listed; pooled data also
							// adds it when its value is not yet listed, since several wells can
							// share a date.
							if(!strOutlierDatesOnly.Contains(dp2.date.ToShortDateString())
								|| bPooled && !(strOutlierValuesOnly.Contains(Util.autoFormat(dp2.ToDouble()))))
							{
								if(strOutlierValuesOnly == "n/a")
									strOutlierValuesOnly = Util.autoFormat(dp2.ToDouble());
								else
									strOutlierValuesOnly += "," + Util.autoFormat(dp2.ToDouble());
								if(strOutlierDatesOnly == "n/a")
									strOutlierDatesOnly = dp2.date.ToShortDateString();
								else
									strOutlierDatesOnly += "," + dp2.date.ToShortDateString();
							}
						}
					}
				}
			}
			// Dates from pooled wells are not reported in the table; a fixed note takes their
			// place.
			if(bPooled)
				strOutlierDatesOnly = faultySites;
			

			//
			// Special treatment for the Ohio method
			//
			bool bHideStdDev = false;
			// Shortens the test name the same way as the summary row does. If the result is
			// exactly "OH" (for example, strTest "Ohio 0715"), alpha is shown as NaN and the
			// distribution as n/a.
			if(Outliers.strTest.Replace("1989 / ","/").Replace("/ ","/").Replace(" /","/").Replace("`s/","/").Replace("Ohio 0715","OH") == "OH")
			{
				bHideStdDev = true;
			}

			// A row is added when suspected outliers exist, when an Ohio outlier exists, or when
			// the INI setting is anything but "false".
			if(!Outliers.bNoSuspectedOutliers
				|| Outliers.bAtLeastOneOhioOutlier
				|| Program.getFromINI("OUTLIERS","REPORT_IF_NO_SUSPECTED_OUTLIERS","true").ToLower() != "false")
			{
				// Fields are joined as quoted, comma-separated text; the values and dates are each
				// cut to 49 characters.
				Program.currentSummaryTable.AddOneRow(
					bPooled? Util.shorten(strTitleSecondLine,20) : gValuesClone[0].MP.strName,
					"'"
					+ ((Outliers.bOutliersInvalidated 
						&& !Outliers.strTest.Contains("Ohio 0715"))? "n/a" : bExceeds?"Yes":"No") // 27.2.2 addendum no outlier was found but we want to invalidate a lower outlier of 2+ constituents
					+ "','"
					+ strOutlierValuesOnly.Substring(0,Math.Min(strOutlierValuesOnly.Length,49))
					+ "','"
                    + strOutlierDatesOnly.Substring(0, Math.Min(strOutlierDatesOnly.Length, 49))
                    + "','"
					+ Outliers.strTest.Replace("1989 / ","/").Replace("/ ","/").Replace(" /","/").Replace("`s/","/").Replace("Ohio 0715","OH")
					+ "','"
					+ (bHideStdDev?"NaN":Outliers.alpha.ToString())
					+ "','"
					+ n
					+ "','"                                                                                                                                                                   
					+ (Util.autoFormat(Stats.average(daValues)))                                                                                                                 
					+ "','"                                                                                                     
					+ Util.autoFormat(Stats.standardDeviation(daValues))
					+ "','"
					+ (bHideStdDev ? "n/a" : Program.optionsInUse.ot_cbxTestForNormality.Checked ? 
					(Outliers.bOutliersInvalidated || Outliers.bSampleSizeExceeded || Outliers.bNonNormal? "unknown":Outliers.transformation.nonTransform?"normal"
					:Outliers.transformation.abbreviatedName()) : "n/a")
					+ "','"
					+ (Program.optionsInUse.ot_cbxTestForNormality.Checked
					&& Outliers.strTest != "Ohio 0715" 
					&& !strSpaceDelimitedList.Contains("~~Normality untested.") ?
					Normality.actualNormalityTest == Normality.NormalityTest.CoefficientOfVariation? "Coef.Var." : Normality.actualNormalityTest.ToString()
					: "n/a") 
					+ "','"
					+ " ',"
					+ "true"
					);
			}
			// Limits of 49 here match the truncation above, so the full list goes to the log
			// whenever the table shows only part of it.
			if(strOutlierValuesOnly.Length > 49)
				Log.log("Outlier list was truncated for summary table.  Complete list: " + strOutlierValuesOnly);
			if(strOutlierDatesOnly.Length > 49)
				Log.log("Date list was truncated for summary table.  Complete list: " + strOutlierDatesOnly);
			if(Outliers.bTukeysRun)
			{
				// Lines are drawn when the INI value is "true", or when it is "conditional" and
				// the Tukey's option is selected.
				if(Program.getFromINI("OUTLIERS","SHOW_LINES_ON_TUKEYS","false").ToLower() == "true"
					|| (Program.getFromINI("OUTLIERS","SHOW_LINES_ON_TUKEYS","false").ToLower() == "conditional"
					&& Program.optionsInUse.ot_rbtnTukeys.Checked))
				{
					double[] daTransformedValues = new double[daValues.Length];
					for(int h=0;h<daValues.Length;++h)
					{
						daTransformedValues[h] = Outliers.transformation.transform(daValues[h]);
					}
					double quartile3 = Stats.upperQuartile(daTransformedValues);
					double quartile1 = Stats.lowerQuartile(daTransformedValues);
			       
					// Fences are computed on the transformed scale as Q3 + k*IQR and Q1 - k*IQR,
					// with 3.0 passed as the fallback for k. For example, Q1 = 2, Q3 = 5 and k = 3
					// give 14 and -7, which are untransformed before drawing.
					double dUpperBound = quartile3 + (quartile3 - quartile1) 
						* Util.safeDoubleParse(Program.optionsInUse.ot_mtbxTukeysNonNormalMultiplier.Text, "tukey's multiplier in options", 3.0);

					double dLowerBound = quartile1 - (quartile3 - quartile1) 
						* Util.safeDoubleParse(Program.optionsInUse.ot_mtbxTukeysNonNormalMultiplier.Text, "tukey's multiplier in options", 3.0);
					// transform
					dUpperBound = Outliers.transformation.untransform(dUpperBound,true);
					dLowerBound = Outliers.transformation.untransform(dLowerBound,true);
					quartile3 = Outliers.transformation.untransform(quartile3,true);
					quartile1 = Outliers.transformation.untransform(quartile1,true);
					addTukeysLine(quartile3,Color.LightGray,50,true);
					addTukeysLine(quartile1,Color.LightGray,50,true);
					addTukeysLine(dUpperBound,Color.Gray,50,true);
					addTukeysLine(dLowerBound,Color.Gray,50,true);
				}
				
				// For Tukey's runs the stats text is rebuilt from the start, leaving out the
				// normality and Ohio notes added above.
				strSpaceDelimitedList = "n = " + n + "~~";
				if(outliersFound != null && outliersFound.Count > 0)
				{
					strSpaceDelimitedList += "Outlier" + (outliersFound.Count > 1 ? "s are" : " is") + " drawn as solid.";
				}
				else
				{
					strSpaceDelimitedList += "No out$liers found.";
				}

				strSpaceDelimitedList += "~" + Outliers.strTextOutput;
				if(Outliers.bAtLeastOneOutlierLessThanMedianCutoff)
					strSpaceDelimitedList += "~~At least one poten$tial outlier was re$jected as < " + Program.optionsInUse.ot_mtbxNoOutliersLessThanThisTimesMedian.Text + " x median.";

				alList = Util.cheapFormat(strSpaceDelimitedList,21);
				aStats.Text = "";
				foreach(string s in alList)
				{
					aStats.Text += s + System.Environment.NewLine;
				}
			}
			

			return true;
		}
		/// <summary>
		/// Returns the result of the chosen test, or false when rank sum fails.
		/// </summary>
		private bool controlChartAlternate(bool intra, string explanation, string shortExplanation)
		{
			Program.header = "Control Chart Alternate";
			// ASTM standards choose by background count: the NP prediction limit is used when the
			// retest option meets the count in the logged text (100, 13 or 8). Any other case,
			// including 2 of 3, goes to poisson.
			if(Program.strStandards == "ASTM")
			{
				int iBgn = Program.gValues.backgroundDataSharedMemory().Count;
				Log.log("n=" + iBgn);
				Log.log("The following are minimum background sample sizes for the NP Prediction Limit with different retest strategies: no retests-100; 1 of 2-13; 1 of 3-8; 2 of 3-18 (ASTM)");
				if((Program.astmCurrentASTM.rbtn1of1.Checked && iBgn >= 100)
					|| (Program.astmCurrentASTM.rbtn1of2.Checked && iBgn >= 13)
					|| (Program.astmCurrentASTM.rbtn1of3.Checked && iBgn >= 8))
					return predictionLimitNP(intra,explanation,shortExplanation,true);
				else
					return poisson(intra,explanation,shortExplanation);
			}
			else if(Program.optionsInUse.cc_rbtnNPPredictionLimit.Checked)
			{
				Log.log("selected alternate test is non-parametric prediction limit");
				bUseCombinedDataPage = Program.optionsInUse.cbxAlwaysCombineDataPages.Checked;
				return predictionLimitNP(intra,explanation,shortExplanation,true);
			}
			else
			{
				Log.log("selected alternate test is rank sum");
				// Only in the non-intra case are background wells merged, so rank sum compares the
				// whole background.
				if(!bIntra)
				{
					// fool rankSum into comparing together the background wells, which normally are treated as separate
					// for Control by default, temporarily overwrite and put all backgrounds under the first BG mpindex
					// while leaving the rest of the BG values unchanged
					int firstUpgradient = - 1;
					// Changes the shared data in place: each point with gradient "u" or "U" takes
					// the MPIndex of the first such point met.
					foreach(DataPoint dp in (DataStore)Program.genericObject)
					{
						if(dp.gradient.ToLower() == "u")
						{
							if(firstUpgradient == -1)
								firstUpgradient = dp.MPIndex;
							dp.MPIndex = firstUpgradient;
						}
					}
				} // end override mpIndex only when M-W comparison is against entire background, not single well
				// The test is two-tailed when the option is checked or Util.autoTwoTail() says so;
				// the preview dialog opens only outside batch mode.
				if(rankSum(true,explanation,shortExplanation,Program.optionsInUse.cc_cbx2Tail.Checked || Util.autoTwoTail(),true,!bIntra))
				{
					if(!Program.bBatchMode)
						Util.getCoolPrintPreviewDialog("Rank Sum", printPlainTextReportEventHandler
						, true, true, true, false).ShowDialog();
					return true;
				}
				else return false;			
			} // end else Mann-Whitney chosen
		}
	} // end class Output
} // end namespace
