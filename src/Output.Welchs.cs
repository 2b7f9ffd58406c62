/*
 * Runs a Welch's t-test that compares compliance data against background data for the current
 * constituent, draws the result on the time-series chart and adds one row to the summary table.
 * Data comes from Program.gValues, which the method may narrow, strip of outliers and transform in
 * place. When a transformation is applied, the untransformed copy is put back before every later
 * return. The method can instead hand off to mannWhitney when background non-detects pass the
 * configured percentage or no normalizing transformation is found. It returns false whenever a
 * check stops the report, and true once the chart and summary row are built.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using GraphicsServer.GSNet.Charting;
using GraphicsServer.GSNet.SeriesData;

namespace Belrilin
{
	public partial class Output: Form
	{
		/// <summary>
		/// Returns true only after the chart annotations and summary row are added. Every false
		/// return logs its reason first. The Mann-Whitney substitutions return whatever mannWhitney
		/// returns.
		/// </summary>
		public bool Welchs(bool intra)
		{
			// Stored in a field because later steps and mannWhitney read bIntra rather than this
			// parameter.
			bIntra = intra;
			ArrayDataProvider dataProv;
			// Starts as no transformation, so the Welch calculation runs on raw values unless the
			// normality step or a user-set transformation replaces it.
			Stats.Transformation tran = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
			bool g_tail = false;
			MonitoringPoint mp;
			ArrayList alIndices;
			int i;
			float alfalevel;
			bool g_labelhollow=false;
			double[] alphaList;
			DataStore bkgd, comp;
			DataStore gOriginal = null;
			int bn, cn;
			string expla = "";
			// Holds the user's answer about several compliance points ("Combine" in batch mode)
			// and is passed to mannWhitney if Welch's is abandoned, so the question is not asked
			// twice.
			string bRetainCensored = null; // 2023 support to avoid asking user multiple times
			Program.header = "Welch's t-test";
			Log.log("Running Welch's t-test",Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);

			#region Checks before any changes are made to data
			if(bIntra)
			{
				// In intra mode the monitoring point comes from the first data point before
				// adjustDataForIntra reshapes gValues.
				mp = Program.gValues[0].MP;
				// NaN is the fallback for text that cannot be parsed, which the IsNaN test below
				// turns into a stop.
				alfalevel = Util.safeFloatParse(Program.optionsInUse.we_cmbxAlphaIntra.Text,
					"alpha level (on Welch's tab of Configure " + (Program.bWQStat ? "WQStat Plus" : "Belrilin") + ")",
					float.NaN);
				
				if(Single.IsNaN(alfalevel))
				{
					Log.log("Alpha level missing or not understood, cannot continue.", Log.LogPriority.d_alsoBatchLog);
					return false;
				}

				// Rewrites gValues through the ref argument, so background and compliance must be
				// read from gValues only after this call.
				strIntraWellName = Program.adjustDataForIntra(ref Program.gValues);
				if(Program.gValues.Count == 0) {return false;}

				bkgd = Program.gValues.backgroundData();;
				comp = Program.gValues.complianceData();;
				// Only set in intra mode.
				bUseCombinedDataPage = !Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked;
			}
			else // inter
			{
				bkgd = Program.gValues.backgroundData();
				comp = Program.gValues.complianceData();
				
				// The inter branch checks the group sizes before anything is changed; the intra
				// branch gets the same check only after outlier removal further down.
				if(bkgd.Count < 4 || comp.Count < 4)	// test the n's
				{
					Log.log("REPORT NOT PRODUCED: insufficient data (required are background and compliance groups each containing at least 4 points).",
						Log.LogPriority.d_alsoBatchLog);
					return false;
				}

				alIndices = comp.selectedMPIndices();
				// With exactly one compliance point selected, no question is needed and that point
				// names the report.
				if(alIndices.Count == 1)
				{
					mp = MonitoringPoint.ampMPs[(int)(alIndices[0])] as MonitoringPoint;
				}
				else
				{
					if(Program.bBatchMode)
						bRetainCensored = "Combine";
					else
						bRetainCensored =
						Util.request("The selected View contains more than one compliance " + 
						Program.strMP.ToLower() + ".  Ordinarily this (two-sample) test compares one compliance group to the combined background data.  However the option is also available to combine the compliance data.",
						MessageBoxIcon.Question,
						"1 Compliance " + Program.strMP,
						"Combined Compliance",
						"Cancel");
					// Exact match against the third button label of Util.request.
					if(bRetainCensored == "Cancel")
					{
						Log.log("user canceled", Log.LogPriority.d_alsoBatchLog);
						return false;
					}
					// "Combined Compliance" contains "Combine", as does the batch default, so both
					// keep every compliance point under one synthetic point with gradient "d".
					if(bRetainCensored.Contains("Combine"))
						mp = new MonitoringPoint("Combined Compliance " + Program.strMP + "s", "d");
					else
					{
						// get one MP from user
						comp = comp.getUserSpecifiedMP();
						if(comp == null)
						{
							Log.log("user canceled", Log.LogPriority.d_alsoBatchLog);
							return false;	// user sent new selection event
						}
						// gValues is replaced by the background plus the chosen point only, so
						// later steps that read gValues (variation check, chart, transform) see no
						// other compliance points.
						mp = comp[0].MP;
						// rebuild gValues containing only selected items
						Program.gValues = new DataStore();
						// add the unmodified background
						Program.gValues.AddRange(bkgd);
						// add the selected MP
						Program.gValues.AddRange(comp);
					}
				}
				alfalevel = Util.safeFloatParse(Program.optionsInUse.we_cmbxAlphaInter.Text,
					"alpha level (on Welch's tab of Configure " + (Program.bWQStat ? "WQStat Plus" : "Belrilin") + ")",
					float.NaN);
				if (Single.IsNaN(alfalevel))
				{
					Log.log("Alpha level missing or not understood, cannot continue.", Log.LogPriority.d_alsoBatchLog);
					return false;
				}

			}
			#endregion
			#region remove outliers from background only
			// Outlier removal touches background data only. bkgd and comp are fetched again
			// afterwards so they reflect the points autoRemoveOutliers took out of gValues.
			if(Program.optionsInUse.we_cbxRemoveOutliers.Checked)
			{
				Outliers.autoFlagBackgroundOutliers();
				// Flagging may prompt the user, so a cancel ends the report before anything is
				// removed.
				if(Outliers.bUserCanceled) {return false;}
				Outliers.autoRemoveOutliers();
				// post-condition: status indicated in data points
				bkgd = Program.gValues.backgroundData();
				comp = Program.gValues.complianceData();
			}
			#endregion

			// The arrays are built after outlier removal and rebuilt again if a transformation is
			// applied below.
			double[] dblBkgd = bkgd.toDoubleArray(false);
			double[] dblComp = comp.toDoubleArray(false);
			Log.log(Program.currentConstituent + ", " + mp.strName, Log.LogPriority.d_alsoBatchLog);

			// Checks variation over all of gValues, not each group on its own.
			if(!Stats.variation(Program.gValues.toDoubleArray(false)))
			{
				Log.log("REPORT NOT PRODUCED: no variation in data", Log.LogPriority.d_alsoBatchLog);
				return false;
			}

			// bn and cn are taken here and used unchanged by the Welch formulas below, even after
			// a transformation rebuilds the groups.
			bn = bkgd.Count;
			cn = comp.Count;
	
			// A group smaller than 4 stops the report here. In intra mode this is the first size
			// check; in inter mode it also catches groups that outlier removal shrank.
			if(bn < 4 || cn < 4)	// test the n's
			{
				Log.log("REPORT NOT PRODUCED: insufficient data (required are two groups each containing at least 4 points).",
					Log.LogPriority.d_alsoBatchLog);
				return false;
			}

			// The trend check runs only in intra mode. The alpha is what remains of the combo text
			// after "at Alpha = " is removed, parsed with float.Parse.
			if(bIntra && Program.optionsInUse.we_cbxStopIfBackgroundTrend.Checked && Stats.trend(bkgd,
				float.Parse(Program.optionsInUse.we_cmbxTrendAlpha.Text.Replace("at Alpha = ", ""))))
			{
				Log.log("REPORT NOT PRODUCED: background trend detected", Log.LogPriority.d_alsoBatchLog);
				return false;
			}

			// Percentage of non-detects in the background group; the compliance group is not
			// checked.
			double dPct = bkgd.percentNDs(true, false);
			// An empty cutoff box turns the substitution off. Text that cannot be parsed falls
			// back to 20 percent.
			if(Program.optionsInUse.we_mtbxNPWhenNDsGreaterThan.Text != "" &&
				dPct > Util.safeDoubleParse(Program.optionsInUse.we_mtbxNPWhenNDsGreaterThan.Text, "ND cutoff", 20)) // moved here 3/23/2005
			{
				Log.log("Non-detects (" + Util.autoFormat(dPct) + "%) exceed user-adjustable maximum of " + 
					Program.optionsInUse.we_mtbxNPWhenNDsGreaterThan.Text + "%.  Substituting Mann-Whitney (Wilcoxon Rank Sum).",
					Log.LogPriority.d_alsoBatchLog);
				if(Program.optionsInUse.ot_cbxMannWCombineBackgroundWells.Checked)
				{
					Log.log("Unchecking Combine Background Wells in Mann-Whitney, because using Mann-W as an alternate to Welch's");
				}
				// Cleared whether or not it was set, and it stays cleared in the options after
				// this method returns.
				Program.optionsInUse.ot_cbxMannWCombineBackgroundWells.Checked = false;
				// The second argument is the explanation mannWhitney shows, the third a short
				// reason tag, and bRetainCensored spares the compliance question.
				return mannWhitney(bIntra, "Mann-Whitney (Wilcoxon Rank Sum) used in lieu of Welch's t-test because censored data exceeded " +
					Program.optionsInUse.we_mtbxNPWhenNDsGreaterThan.Text + "%.", " (NDs)", bRetainCensored); 
			}
			else
			{
				Log.log(Util.autoFormat(dPct) + "% censored values in background");
			}

			if(Program.optionsInUse.we_cbxTestForNormality.Checked)
			{
				string strNormTest = Program.optionsInUse.we_cmbxNormalityTest.Text;
				// Removes the "Grp." marker so a single-group version of the chosen test is used
				// in intra mode.
				if (bIntra && strNormTest.Contains("Grp."))
				{
					// in GW-ss, Shapiro-Wilk GW test not appropriate for within-well analyses
					strNormTest = strNormTest.Replace("Grp.", "");
				}
				Normality.setNormalityTest(strNormTest);
				if (Program.optionsInUse.we_cmbxNormalityAlpha.Enabled)
				{
					// Text without an explicit "at alpha = " value means the alpha follows the
					// background size: under 10 points gives 0.1, 10 to 19 gives 0.05, 20 or more
					// gives 0.01. For example, 12 background points give 0.05.
					if (!Program.optionsInUse.we_cmbxNormalityAlpha.Text.ToLower().Contains("at alpha = "))
						Normality.Alpha = (bkgd.Count < 10) ? 0.1f : ((bkgd.Count < 20) ? 0.05f : 0.01f);
					else
						Normality.Alpha = float.Parse(Program.optionsInUse.we_cmbxNormalityAlpha.Text.Replace("at Alpha = ", ""));
				}
				else
				{
					// A disabled alpha box always means 0.05.
					Normality.Alpha = 0.05f;
				}
				
				// Stays null when neither the never-transform nor the specific-transformation
				// button is checked.
				Stats.Transformation userTransform = null;

				if(Program.optionsInUse.we_rbtnNeverTransform.Checked)
				{
					Log.log("never transform is checked");
					userTransform = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
				}

				if(Program.optionsInUse.we_rbtnUseSpecificTransformation.Checked)
				{
					Log.log("use specific transform = " + Program.optionsInUse.we_cmbxTransformation.Text);
					userTransform = new Stats.Transformation(Program.optionsInUse.we_cmbxTransformation.Text);
				}


				// The multiple-group Shapiro-Wilk test is run on all of gValues. Every other test
				// is run on the background group only.
				if(Normality.desiredNormalityTest == Normality.NormalityTest.MultipleGroupShapiroWilk)
				{
					tran = Program.gValues.runNormalityTestAndTransform(userTransform,
						Program.optionsInUse.we_rbtnUseLadderOfPowers.Checked && Program.optionsInUse.we_rbtnUseLadderOfPowers.Enabled,
						Program.optionsInUse.we_cbxUseBestWStat.Checked, false, false); // last two parameters added/ignored for intra
				}
				else
				{
					tran = bkgd.runNormalityTestAndTransform(userTransform,
						Program.optionsInUse.we_rbtnUseLadderOfPowers.Checked && Program.optionsInUse.we_rbtnUseLadderOfPowers.Enabled,
						Program.optionsInUse.we_cbxUseBestWStat.Checked, false, false); // last two parameters added/ignored for intra
				}
				
				// A null result means no acceptable transformation was found, so the report
				// switches to Mann-Whitney with a reason that names the test actually used.
				if(tran == null)
				{
					Log.log("Unable to normalize distribution, substituting Mann-Whitney (Wilcoxon Rank Sum)", Log.LogPriority.d_alsoBatchLog);
					if(Program.optionsInUse.ot_cbxMannWCombineBackgroundWells.Checked)
					{
						Log.log("Unchecking Combine Background Wells in Mann-Whitney, because using Mann-W as an alternate to Welch's");
					}
					Program.optionsInUse.ot_cbxMannWCombineBackgroundWells.Checked = false;
					return mannWhitney(bIntra, "Mann-Whitney (Wilcoxon Rank Sum) used in lieu of Welch's t-test because the " +
						Util.expand(Normality.actualNormalityTest.ToString()) + " normality test showed the data to be non-normal" +
						(Normality.actualNormalityTest == Normality.NormalityTest.CoefficientOfVariation ? "" : " at the " + Normality.Alpha + " alpha level") +
						(userTransform != null && !userTransform.nonTransform ? " after " + userTransform.LongName() : "") + ".", 
						" (normality)", bRetainCensored);
				}
				else
				{
					// expla collects text for the explanatory annotation under the chart. The
					// calculated and critical values come from the static Normality results of the
					// test just run.
					expla += "Normality test: " + Util.expand(Normality.actualNormalityTest.ToString());
					if (Normality.desiredNormalityTest != Normality.NormalityTest.CoefficientOfVariation)
					{
						expla += " @alpha = " + Normality.Alpha;
					}
					expla += ", calculated = " + Util.autoFormat(Normality.fCalculatedResult) + (tran != null && !tran.nonTransform ? " after " + tran.LongName() : "");
					expla += ", critical = " + Util.autoFormat(Normality.fTabulatedResult) + ".  ";
				}
			}

			// Without the normality test, a user-set transformation is applied directly. Otherwise
			// tran keeps its initial value of none.
			if(Program.optionsInUse.we_rbtnUseSpecificTransformation.Checked
				&& !Program.optionsInUse.we_cbxTestForNormality.Checked)
			{
				Log.log("user-set transformation = " + Program.optionsInUse.we_cmbxTransformation.Text);
				expla += "  User-set transformation = " + Program.optionsInUse.we_cmbxTransformation.Text;
				tran = new Stats.Transformation(Program.optionsInUse.we_cmbxTransformation.Text);
			}
			
			// determine t
			if(!tran.nonTransform)
			{
				// gValues is transformed in place, so a clone is kept for restoring on the early
				// return below and at the end.
				gOriginal = Program.gValues.clone();
				// Returns here if the transformation cannot be applied.
				if(!Program.gValues.transform(tran,true)) {return false;}
				bkgd = Program.gValues.backgroundData();
				comp = Program.gValues.complianceData();
				dblBkgd = bkgd.toDoubleArray(false);
				dblComp = comp.toDoubleArray(false);
			}

			// Welch statistics: sh is the standard error sqrt(s1²/n1 + s2²/n2) and t = (compliance
			// mean − background mean)/sh, so a positive t means compliance is higher. For example,
			// s1=2, n1=8, s2=3, n2=9 gives sh² = 0.5 + 1 = 1.5, sh ≈ 1.225, and with means 10 and
			// 13 t ≈ 2.449.
			double sdfForT1 = Stats.standardDeviation(dblBkgd);
			double sdfForT2 = Stats.standardDeviation(dblComp);
			double averageForT1 = Stats.average(dblBkgd);
			double averageForT2 = Stats.average(dblComp);
			double sh = Math.Sqrt(Math.Pow(sdfForT1, 2)/bn + Math.Pow(sdfForT2,2)/cn);
			double t = (averageForT2-averageForT1)/sh;
			// Welch-Satterthwaite degrees of freedom rounded to an integer for the table lookup.
			// With the numbers above: 1.5² = 2.25, divided by (0.5²/7 + 1²/8 ≈ 0.1607) gives 14.
			int df = (int)Math.Round(Math.Pow(Math.Pow(sh,2),2) /
				(Math.Pow(Math.Pow(sdfForT1,2)/bn,2)/(bn-1) + Math.Pow(Math.Pow(sdfForT2,2)/cn,2)/(cn-1) ));
			// don't lose significant digits below (even though t is displayed with autoFormat sensitivity)
			Log.log("t=" + t + ", df=" + df);
			
			// Two-tail testing uses five alpha levels and one-tail uses four. The summary row
			// below reports only the first four of either list.
			if(Program.optionsInUse.we_cbx2Tail.Checked || Util.autoTwoTail())
			{
				g_tail = true;
				alphaList = new double[]{0.2,0.1,0.05,0.02,0.01};
			}
			else
			{
				alphaList = new double[]{0.1,0.05,0.025,0.01};
			}	

			string alphaUsed = "";

			// *********** now we create a displayable graph ***********

			strTitleSecondLine = mp.strName;

			// Everything from here on builds the chart and its annotations; the test statistic and
			// df are already fixed.
			gsnwcTimeSeries.Chart.ChartEventsToEnable.EnableMarkerMouseClickEvent = true;
			Series series = new Series(mp.strName);

			// Sorts gValues by date so each point's series and the date annotations run in time
			// order.
			Program.gValues.sort(DataPointComparer.SortOrder.Date);
			// Each point can add two series, its data plus an overlay of censored values, so the
			// array holds twice the point limit.
			int iMaxMPs = 20;
			Series[] series1 = new Series[iMaxMPs * 2];
			if (Program.gValues.selectedMPIndices().Count > iMaxMPs)
			{
				Log.log("REPORT NOT PRODUCED: maximum of " + iMaxMPs + " " + Program.strMP.ToLower() + 
					"s exceeded.", Log.LogPriority.f_alsoBatchLogOrDialog);
				Program.header = "";
				// Too many points ends the report. The untransformed data is put back first
				// because this return skips the restore at the end.
				if(!tran.nonTransform) {Program.gValues = gOriginal;}
				return false;
			}

			// need to hollow out MPs which contain only censored values
			i=0;
			// set plot type in case of one MP
			// sets chart type for ONLY ONE MP case
			int xSeriesCardinal = 0;
			// nWellsWithDates and sTempMPNameWithDates track the point with the most values, which
			// later gets exact-date axis labels. A tie keeps the earlier point.
			int nWellsWithDates = 0;
			string sTempMPNameWithDates="";
			// Loops over every slot in ampMPs, nulls included, so xSeriesCardinal stays equal to
			// the ampMPs index passed to getThisMP.
			foreach(MonitoringPoint MP in MonitoringPoint.ampMPs)
			{
				if(MP != null && !MP.bShowSymbol)
				{
					// Any point that shows no symbol switches the whole chart to the plain line
					// type; the 3D option below can still override it.
					gsnwcTimeSeries.Chart.ChartType =
						GraphicsServer.GSNet.Charting.ChartType.Line;
				}

				if(MP != null && Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked)
				{
					if (Program.gValues.getThisMP(xSeriesCardinal).Count > nWellsWithDates)
					{
						nWellsWithDates = Program.gValues.getThisMP(xSeriesCardinal).Count;
						sTempMPNameWithDates = MP.strName;
					}
				}
				xSeriesCardinal++;
			}

			// remove all series below the line
			gsnwcTimeSeries.Chart.RemoveAllSeries();

			// Added after RemoveAllSeries, so the standard text sits on a chart with no series
			// yet.
			addStandardText(gsnwcTimeSeries);

			// The 3D rotation is half the number of selected points plus one, using integer
			// division, capped at 20. For example, 5 points give 3 degrees.
			gsnwcTimeSeries.Chart.Grid.Size = new Size(460,404);
			if(Program.optionsInUse.cbx3D.Checked)
			{
				gsnwcTimeSeries.Chart.ChartType = GraphicsServer.GSNet.Charting.ChartType.LinePerspective;
				gsnwcTimeSeries.Chart.Grid.Cage.Rotation.XAxisRotation =
					(float)(Math.Min(20,(1+Program.gValues.selectedMPIndices().Count)/2));
			}
			// i is the chart series index. It grows by one for each point and by one more for each
			// censored overlay, so GetSeriesDrawing(i) always addresses the series just added.
			i = 0;
			foreach(int MPIndex in Program.gValues.selectedMPIndices())
			{
				MonitoringPoint mpLocal = MonitoringPoint.ampMPs[MPIndex];
				// Intra series are named by point without gradient and labeled compliance when the
				// gradient is "d", otherwise background.
				if(bIntra)
				{
					series1[i] = new Series(mpLocal.strNameNoGradient);
					if(mpLocal.strGradient == "d")
						series1[i].SeriesName += " compliance";
					else
						series1[i].SeriesName += " background";
				}
				else
				{
					series1[i] = new Series(mpLocal.strName);
				}
				DataStore dsLines = Program.gValues.getThisMP(MPIndex);

				// Only active points are plotted, while the statistics above use the whole groups.
				dsLines = dsLines.getActiveData();	// data may be scrubbed/deselected
				dataProv = new ArrayDataProvider(dsLines.toDoubleArray(false));
				series1[i].BindComponent(SeriesComponent.YValues, dataProv,string.Empty);
				dataProv = new ArrayDataProvider(dsLines.toDateTimeArray());
				series1[i].BindComponent(SeriesComponent.XValues, dataProv,string.Empty);
				
				gsnwcTimeSeries.Chart.AddSeries(series1[i]);
				SeriesDrawing temp = gsnwcTimeSeries.Chart.GetSeriesDrawing(i);

				temp.MarkerOutlineEnabled = true; // always must be true
				temp.MarkerLine.Color = mpLocal.color;
				temp.MarkerFill.Color = mpLocal.color;
				temp.SymbolsOn = mpLocal.bShowSymbol;

				// since x-axis is labeled by xvalues if there are more than five gwSS selected ...
				if(Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked && sTempMPNameWithDates ==
					mpLocal.strName)
				{ 
					// ... we add to the x-axis the well w/the largest number of data
					DateTime dtLast = new DateTime(1);
					temp.SetUserMarkerLabel(0, "");
					// Label 0 is left blank. A later point is labeled only when its date is more
					// than one sixth of the full date span past the last labeled date, which caps
					// the labels at about seven. For example, a 600-day span gives labels at least
					// 100 days apart.
					for(int j=1;j < dsLines.Count; j++ )
					{
						DateTime thisDate = ((DateTime) dataProv.DataArray.GetValue(j));
						if(thisDate.Ticks > (dtLast.Ticks + ((((DateTime)dataProv.DataArray.GetValue(dataProv.DataArray.Length - 1)).Ticks -
							((DateTime)dataProv.DataArray.GetValue(0)).Ticks) / 6)))
						{
							temp.SetUserMarkerLabel(j,((DateTime) dataProv.DataArray.GetValue(j)).ToShortDateString());
							dtLast = (DateTime) dataProv.DataArray.GetValue(j);
						}
						else
						{
							temp.SetUserMarkerLabel(j,"");
						}
						temp.MarkerLabelsOn = true;
					}
				}
				else
				{
					// ignore the exact date and data point fictio settings and simply
					// add mouse over
					for(int k=0;k < dsLines.Count; k++ )
					{
						// All points in dsLines belong to one monitoring point, so the first
						// point's name serves for every tooltip.
						temp.SetUserMarkerToolTip(k,dsLines[0].MP.strName + " " + ((DateTime) dataProv.DataArray.GetValue(k)).ToShortDateString());
						temp.SetUserMarkerLabel(k,"");
					}
					gsnwcTimeSeries.ToolTipEnabled = true;
				}

				temp.LinesOn = true;
				if(bIntra)
				{
					// Intra symbols use the point's own shape and color only when colors apply to
					// all reports. Otherwise the shape depends on whether the gradient is "u", and
					// the color is the default intra color.
					temp.Symbol.Shape = MonitoringPoint.bColorsApplyToAllReports
						? mpLocal.ssSymbol
						: (mpLocal.strGradient == "u") 
						? Program.ssDefaultSymbol 
						: Program.ssDefaultSymbolTurned;
					temp.Symbol.Background.Color = MonitoringPoint.bColorsApplyToAllReports 
						? mpLocal.color 
						: Program.clrDefaultIntraColor;
				}
				else
				{
					temp.Symbol.Shape = mpLocal.ssSymbol;	// symbol shape
					if(mpLocal.bHollowSymbol)		// inside color white or MP color
						temp.Symbol.Background.Color = Color.White;
					else
						temp.Symbol.Background.Color = mpLocal.color;
					temp.Symbol.Outline.Color = mpLocal.color;
				}
	
				// The same rule as the symbol: the point's own line color and thickness apply in
				// inter mode or when colors apply to all reports. Otherwise intra lines use the
				// default color and a thickness of 2 or 1 depending on the thick-lines option.
				temp.MarkerLine.Color = (MonitoringPoint.bColorsApplyToAllReports || !bIntra)
					? mpLocal.color
					: Program.clrDefaultIntraColor;
				temp.MarkerLine.Thickness = (MonitoringPoint.bColorsApplyToAllReports || !bIntra)
						? mpLocal.iLineThickness
						: (Program.optionsInUse.cbxThickPlotLines.Checked ? 2 : 1);
				i++;

				// to hollow MPs that are mostly but not entirely censored:
				if (!mpLocal.bHollowSymbol && MonitoringPoint.bHollowCensoredValues && 
					MonitoringPoint.bUseSolidSymbols && !Program.optionsInUse.cbx3D.Checked)
				{
					// Builds an overlay series of just the censored values so their symbols can be
					// drawn hollow over the solid ones.
					DataStore dsNonDetects = new DataStore();
					// get all censored values
					foreach(DataPoint dp in dsLines)
					{
						bool bIsUserFlaggedPoint = false;
						// A point counts as censored when it is a NonDetect or carries any user
						// flag letter found in strCensoredFlags, compared case-insensitively. An
						// empty flag list skips the letter check.
						if(!MonitoringPoint.strCensoredFlags.Equals(""))
						{
							foreach(char cLetter in dp.userFlags)
							{
								if(MonitoringPoint.strCensoredFlags.ToLower().Contains(cLetter.ToString().ToLower()))
								{
									bIsUserFlaggedPoint = true;
									break;
								}
							}
						}
						
						if(dp is NonDetect || bIsUserFlaggedPoint)
							dsNonDetects.Add(dp);
					}
					// An overlay is added only when censored values exist, and it also turns on
					// the hollow-symbol caption below.
					if(dsNonDetects.Count > 0)
					{
						g_labelhollow = true;
						series1[i] = new Series(mpLocal.strName);
						dataProv = new ArrayDataProvider(dsNonDetects.toDoubleArray(false));
						series1[i].BindComponent(SeriesComponent.YValues, dataProv,string.Empty);
						dataProv = new ArrayDataProvider(dsNonDetects.toDateTimeArray());
						series1[i].BindComponent(SeriesComponent.XValues, dataProv,string.Empty);
				
						gsnwcTimeSeries.Chart.AddSeries(series1[i]);
						temp = gsnwcTimeSeries.Chart.GetSeriesDrawing(i);
						temp.MarkerOutlineEnabled = true; // always must be true
						temp.Symbol.Outline.Color = (MonitoringPoint.bColorsApplyToAllReports || !bIntra)
							? mpLocal.color
							: Program.clrDefaultIntraColor;
						temp.MarkerLine.Color = (MonitoringPoint.bColorsApplyToAllReports || !bIntra)
							? mpLocal.color
							: Program.clrDefaultIntraColor;
						if(Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
						{
							temp.MarkerLine.Color = Color.Black;
							temp.Symbol.Outline.Color = Color.Black;
						}
						temp.SymbolsOn = mpLocal.bShowSymbol;
						// Drawn without lines and kept out of the legend, so only its white
						// symbols show over the main series.
						temp.LinesOn = false;
						if(bIntra)
						{
							temp.Symbol.Shape = MonitoringPoint.bColorsApplyToAllReports
								? mpLocal.ssSymbol
								: (mpLocal.strGradient == "u") 
								? Program.ssDefaultSymbol 
								: Program.ssDefaultSymbolTurned;
						}
						else
						{
							temp.Symbol.Shape = mpLocal.ssSymbol;
						}
						temp.Symbol.Background.Color = Color.White; // censored values always white
						temp.DisplayInLegend = false;
						i++;
					}
				}


			}

			if(g_labelhollow)
			{
				Annotation annote = new Annotation("hollow symbols");
				annote.Text = ini.GRAPH__CENSORED_TEXT;
				annote.Location = new Point(ini.GRAPH__CENSORED_TEXT_LOCATION_X,ini.GRAPH__CENSORED_TEXT_LOCATION_Y);
				annote.Background.Transparency = 100;
				annote.Size = new Size((int)(200*Program.optionsInUse.fFontScale),(int)(23*Program.optionsInUse.fFontScale));
				annote.TextFormat.Font = new Font(ini.fontFamGraph, 6 * Program.optionsInUse.fFontScale);
				gsnwcTimeSeries.Chart.AnnotationList.Add(annote);
			}

			// The user-set Y maximum is asked only outside batch mode. The layout is recalculated
			// first so the suggested value is the current axis maximum.
			if(Program.optionsInUse.cbxUserSetScale.Checked && !Program.bBatchMode)
			{
				// user sets Y top of graph, but true max may NOT correspond
				try
				{
					gsnwcTimeSeries.Chart.RecalcLayout();
					// Input that is not a number throws and is caught below, which leaves the
					// automatic scale in place.
					gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = 
						Double.Parse(Util.ask("Enter Y Max:",
						(gsnwcTimeSeries.Chart.Grid.AxisY).GetActiveMaxValue().ToString()));
	
					gsnwcTimeSeries.Chart.Grid.Axis3DY.MaxAxisValueUser =
						gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser;
	
					gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale = AxisScaleType.UserDefined;
					gsnwcTimeSeries.Chart.Grid.Axis3DY.AxisScale = AxisScaleType.UserDefined;
				}
				catch(Exception)
				{
				} // ignore all non-doubles
			}

			// In 3D mode the first and last dates of the date-sorted data are drawn as text boxes
			// at the left and right ends of the axis.
			if(Program.optionsInUse.cbx3D.Checked)
			{
				// draw textbox for the ymin label and position it
				Program.gValues.sort(DataPointComparer.SortOrder.Date);
				Annotation anote;
				anote = new Annotation("yAxisMin");
				anote.TextFormat.Font = new Font(ini.fontFamGraph,10);
				anote.Text = Program.gValues[0].date.ToShortDateString();
				anote.TextFormat.HorizontalAlignment = StringAlignment.Near;
				anote.TextFormat.VerticalAlignment = StringAlignment.Far;
				anote.AutoSizeText = false;
				anote.Background.Transparency = 100;
				anote.IsSelectable = false;
				anote.Location = new Point(gsnwcTimeSeries.Chart.Grid.Location.X +
					(int) gsnwcTimeSeries.Chart.Grid.MarginAxisLeft,
					20 + gsnwcTimeSeries.Chart.Grid.Location.Y + (gsnwcTimeSeries.Chart.Grid.Size.Height -
					(int)(gsnwcTimeSeries.Chart.Grid.MarginAxisBottom + gsnwcTimeSeries.Chart.Grid.MarginAxisTop)));
				gsnwcTimeSeries.Chart.AnnotationList.Add(anote);
				anote.CoupleToObject = CoupleToObject.Bottom;
				anote.CoupleToEdge = CoupleToEdge.Left;

				anote = new Annotation("yAxisMax");
				anote.TextFormat.Font = new Font(ini.fontFamGraph,10);
				anote.Text = Program.gValues[Program.gValues.Count - 1].date.ToShortDateString();
				anote.TextFormat.HorizontalAlignment = StringAlignment.Near;
				anote.TextFormat.VerticalAlignment = StringAlignment.Far;
				anote.AutoSizeText = false;
				anote.Background.Transparency = 100;
				anote.IsSelectable = false;
				anote.Location = new Point(gsnwcTimeSeries.Chart.Grid.Location.X - 20 +
					gsnwcTimeSeries.Chart.Grid.Size.Width - (int) gsnwcTimeSeries.Chart.Grid.MarginAxisLeft,
					20 + gsnwcTimeSeries.Chart.Grid.Location.Y + (gsnwcTimeSeries.Chart.Grid.Size.Height -
					(int)(gsnwcTimeSeries.Chart.Grid.MarginAxisBottom + gsnwcTimeSeries.Chart.Grid.MarginAxisTop)));
				gsnwcTimeSeries.Chart.AnnotationList.Add(anote);
				anote.CoupleToObject = CoupleToObject.Bottom;
				anote.CoupleToEdge = CoupleToEdge.Left;
			}
			
			// add the results annote
			Annotation annoteResults = new Annotation("numerical results");
			// Builds a fixed-width text table, in a monospace font, of alpha, critical table value
			// and significance for each alpha level.
			annoteResults.Text = " " + Environment.NewLine + " t = " + Util.autoFormat(t) + (g_tail ? " (two-tail)":"");
			annoteResults.Text += Environment.NewLine + Environment.NewLine + " Alpha    Table    Sig.";
			i=0;

			for(;i<alphaList.Length;i++)
			{
				// A return of -1 means no table value exists, and that row is reported as not
				// significant.
				double current_row_header = Stats.welchs_table(df, alphaList[i]);
				annoteResults.Text += Environment.NewLine + " " + alphaList[i].ToString().PadRight(9);
				// One-tail significance needs t above the critical value. Two-tail also accepts
				// |t| above it, so a negative t can be significant.
				if(current_row_header != -1 && (t > current_row_header ||
					(g_tail && Math.Abs(t) > current_row_header)))
				{
					annoteResults.Text += (current_row_header).ToString().PadRight(9) + "Yes";
				}
				else
				{
					annoteResults.Text += (current_row_header).ToString().PadRight(9) + "No";
				}
				// The first alpha in the list at or below the configured alpha decides bExceeds;
				// the small tolerance absorbs float-to-double rounding. For example, a one-tail
				// alpha of 0.03 selects 0.025. Below 0.01 no row is chosen and alphaUsed stays
				// empty. This method only ever sets bExceeds to true.
				if(alphaUsed=="" && alphaList[i] <= alfalevel + 0.00001)
				{
					if(current_row_header != -1 && (t > current_row_header ||
						(g_tail && Math.Abs(t) > current_row_header)))
					{
						bExceeds = true;
					}
					alphaUsed = alphaList[i].ToString();
				}
			}

			Log.log(annoteResults.Text,Log.LogPriority.b_blankLineBefore);

			annoteResults.Location = new Point(gsnwcTimeSeries.Chart.Grid.Rectangle.Right + 10, 320);
			annoteResults.Background.Transparency = 100;
			annoteResults.Border.BorderType = BorderType.SolidLine;
			annoteResults.Size = new Size((int)(165*Program.optionsInUse.fFontScale),(int)(106*Program.optionsInUse.fFontScale) + ((g_tail) ? 10 : 0));
			annoteResults.AutoSizeText = false;
			annoteResults.TextFormat.Font = new Font(FontFamily.GenericMonospace,8*Program.optionsInUse.fFontScale);
			annoteResults.Anchor = GSAnchorStyles.Top;	// 8
			gsnwcTimeSeries.Chart.AnnotationList.Add(annoteResults);

			gsnwcTimeSeries.Chart.Legend.Location = new Point(gsnwcTimeSeries.Chart.Legend.Location.X - 70, gsnwcTimeSeries.Chart.Legend.Location.Y);
			gsnwcTimeSeries.Chart.Legend.Size = new Size(194,246);

			// The layout is recalculated so the calculated Y maximum is current before it sets the
			// label format. It is recalculated again after the format masks change.
			gsnwcTimeSeries.Chart.RecalcLayout();
			gsnwcTimeSeries.Chart.Grid.AxisY.LabelFormatMask =
				Util.getFormatString((double)gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMaxValue());
			gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelFormatMask =
				Util.getFormatString((double)gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMaxValue());

			gsnwcTimeSeries.Chart.RecalcLayout();

			// When a transformation was applied, bkgd and comp still hold transformed values, so
			// these medians are in transformed units.
			double dblBkgdMed = Stats.median(bkgd.toDoubleArray(false));
			Log.log("background median = " + dblBkgdMed);
			// The median lines start midway between the last background date and the first
			// compliance date, given as a fraction of the span from the first background date to
			// the last compliance date. For example, background on days 0–100 and compliance on
			// days 120–200 give 110/200 = 0.55.
			long intXLabelsLeftX = (bkgd[bkgd.Count - 1].date.Ticks + comp[0].date.Ticks)/2;
			double floatLineStart = (double)(intXLabelsLeftX - bkgd[0].date.Ticks); // far left of line in relation to axis = 0
			floatLineStart = floatLineStart / (comp[comp.Count - 1].date.Ticks - bkgd[0].date.Ticks);
			addLine(dblBkgdMed,Util.autoFormat(dblBkgdMed) , "background median", StringAlignment.Center, StringAlignment.Near,floatLineStart, false, false);
			double dblComplMed = Stats.median(comp.toDoubleArray(false));
			Log.log("compliance median = " + dblComplMed);
			addLine(dblComplMed,Util.autoFormat(dblComplMed),"compliance median", StringAlignment.Center, StringAlignment.Far, floatLineStart, false, false);

			Annotation annoteExplanatory = new Annotation("explanatory");
			// Outlier counts from one to five are spelled out, for example 3 gives "Three
			// background outliers were removed". Larger counts are given as digits.
			annoteExplanatory.Text = expla + ((Program.gOutliers.Count > 0)
				? ((Program.gOutliers.Count > 5) 
					? "  " + Program.gOutliers.Count + " background outliers were removed (see data page or log).  " 
					: "  " + (new string[]{"A","Two","Three","Four","Five"})[Program.gOutliers.Count - 1] + " background outlier" +
					((Program.gOutliers.Count == 1) ? " was" : "s were") + " removed, see data page or log.  ")
				: "");


			annoteExplanatory.TextFormat.Font = new Font(ini.fontFamGraph, 9 * Program.optionsInUse.fFontScale);
			annoteExplanatory.Location = new Point(33,445);
			annoteExplanatory.Size = new Size(700 - 14,29); 
			annoteExplanatory.AutoSizeText = false;
			annoteExplanatory.Anchor = GSAnchorStyles.Left;	// 2
			gsnwcTimeSeries.Chart.AnnotationList.Add(annoteExplanatory);

			// add summary table row
			Program.currentSummaryTable.AddOneRow((mp.strName.Contains("Combined ") ? "Combined" : mp.strName),
				"'" + Util.autoFormat(t) +
				"','" + ((Stats.welchs_table(df, alphaList[0]) != -1 && (t > Stats.welchs_table(df, alphaList[0]) || g_tail && Math.Abs(t) > Stats.welchs_table(df, alphaList[0]))) ? "Yes" : "No") + 
				"','" + ((Stats.welchs_table(df, alphaList[1]) != -1 && (t > Stats.welchs_table(df, alphaList[1]) || g_tail && Math.Abs(t) > Stats.welchs_table(df, alphaList[1]))) ? "Yes" : "No") +
				"','" + ((Stats.welchs_table(df, alphaList[2]) != -1 && (t > Stats.welchs_table(df, alphaList[2]) || g_tail && Math.Abs(t) > Stats.welchs_table(df, alphaList[2]))) ? "Yes" : "No") +
				"','" + ((Stats.welchs_table(df, alphaList[3]) != -1 && (t > Stats.welchs_table(df, alphaList[3]) || g_tail && Math.Abs(t) > Stats.welchs_table(df, alphaList[3]))) ? "Yes" : "No") +
					"','" + alphaUsed + "','" +
					(bExceeds ? "Yes" : "No") + "','" +
					(bIntra ? "(intra" + Program.strMP.ToLower() + ")" : bkgd.selectedMPNamesCommaDelimited(45)) +
					"','Welch`s',' ',true");

			// return data transformation for subsequent analysis
			if(!tran.nonTransform)	// is there a data transformation that could have changed things?
			{
				// Puts the untransformed data back so later analyses start from the original
				// values.
				Program.gValues = gOriginal;
			}
			return true;
				
		}
	}
}
