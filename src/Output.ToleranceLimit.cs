/*
 * Computes a parametric tolerance limit from the background data, tests compliance points against
 * it and draws the time-series report with the limit lines and summary annotations. The method can
 * hand off to toleranceLimitNP when the non-detect share, the normality test, the tolerance factor
 * table or a Cohen's-on-transformed-data choice rules out the parametric test. Once the background
 * passes the checks, the steps run in this order: outlier removal, normality and transformation,
 * non-detect adjustment, tolerance factor, limits, then chart series, axis scaling, limit lines
 * and text. It writes form fields (bIntra, bExceeds, strTitleSecondLine, strIntraWellName,
 * bUseCombinedDataPage) and adds rows to Program.currentSummaryTable.
 */
using GraphicsServer.GSNet.Charting;
using GraphicsServer.GSNet.SeriesData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Belrilin
{
	public partial class Output : System.Windows.Forms.Form
    {
		/// <summary>
		/// Returns false when no report is produced, and otherwise returns true or the result of
		/// the non-parametric substitute; intra selects per-well background and a default alpha of
		/// 0.01 instead of 0.05.
		/// </summary>
		public bool toleranceLimit(bool intra)
		{
			bIntra = intra;
			double dInitialNDPercent;
			string strTransform = "";
			double loLimit, upLimit;
			int numComplianceLocations;
			bool bAddSeriesComponents = false;
			string strMinMax, strLocMinMax;
			// The limits are two-sided when either the user option is checked or Util.autoTwoTail
			// reports true; this flag also controls the lower limit line, the exceedance test and
			// the per-tail alpha text.
			bool bTwoTailed = Program.optionsInUse.tl_cbx2Tail.Checked || Util.autoTwoTail();
			ArrayList compliancePointsThatExceed = new ArrayList(5);

			string strZFrom = "n/a";
			string strZTo = "n/a";
			string strAlpha;
			strAlpha = Program.optionsInUse.RetestPlan.ToLower();
			bool bMoreThan1Datapoint = false;

			// Starting alpha is replaced below by 0.01 for intra or 0.05 for inter, then possibly
			// by the user's modified alpha.
			double alpha = 0.01;
			Stats.Transformation transformation = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);

			if (bIntra)
			{
				strTitleSecondLine = "Intra" + Program.strMP.ToLower() + " Parametric";
				bUseCombinedDataPage = !Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked;
				// Program.gValues is passed by ref, so the adjusted data replaces the global set
				// that every later step reads.
				strIntraWellName = Program.adjustDataForIntra(ref Program.gValues);
				if (Program.gValues.Count == 0) return false;  //indicates to go on to next MP, if any
				alpha = 0.01;
			}
			else
			{
				strTitleSecondLine = "Inter" + Program.strMP.ToLower() + " Parametric";
				alpha = 0.05;
			}

			// The parse falls back to the alpha already chosen, so unreadable text keeps 0.01 or
			// 0.05.
			if (Program.optionsInUse.tl_cbxUseModifiedAlpha.Checked)
				alpha = Util.safeDoubleParse(Program.optionsInUse.tl_cmbxAlpha.Text, "alpha", alpha);

			Log.log("Running Tolerance Limit, " + Program.currentConstituent + (bIntra ? ", " + strIntraWellName : ""), Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);

			// Outliers are flagged first so the user can cancel; only after that are they removed
			// from the data the background is drawn from.
			if (Program.optionsInUse.tl_cbxRemoveOutliers.Checked)
			{
				Outliers.autoFlagBackgroundOutliers();
				if (Outliers.bUserCanceled) return false;
				Outliers.autoRemoveOutliers();
			}

			DataStore background = Program.gValues.backgroundData();
			int nBackground = background.Count;
			// Fewer than three background values gives no report at all, not a non-parametric
			// substitute.
			if (nBackground < 3)
			{
				Log.log("REPORT NOT PRODUCED: Insufficient background data (minimum is 3, yours is " + nBackground.ToString() + ")", Log.LogPriority.d_alsoBatchLog);
				return false;
			}

			// Missing compliance data is only a warning; the limit is still computed and drawn,
			// and the summary table later gets a single row.
			if ((Program.gValues.Count - nBackground) == 0)
			{
				Log.log("warning: no compliance data to plot against limit");
				if (bIntra)
					strTitleSecondLine += ", " + strIntraWellName;
			}

			if (bIntra && Program.optionsInUse.tl_cbxStopIfBackgroundTrend.Checked)
			{
				// The trend alpha comes from combo text by stripping its "at Alpha = " prefix
				// before parsing; this check runs only for intra reports.
				if (Stats.trend(background, float.Parse(Program.optionsInUse.tl_cmbxTrendAlpha.Text.Replace("at Alpha = ", ""))))
				{
					Log.log("REPORT NOT PRODUCED: background trend detected", Log.LogPriority.d_alsoBatchLog);
					return false;
				}
			}

			// The non-detect percentage is taken before any transformation or adjustment and is
			// reused for the threshold checks, the summary table and the annotation.
			dInitialNDPercent = background.percentNDs(true, false);
			// An empty threshold box disables this switch; otherwise, for example, 95% non-detects
			// against a threshold of 90 hands the whole report to toleranceLimitNP.
			if (Program.optionsInUse.tl_mtbxNPWhenNDsGreaterThan.Text != "" && dInitialNDPercent > Util.safeDoubleParse(Program.optionsInUse.tl_mtbxNPWhenNDsGreaterThan.Text, "ND cutoff", 90))
			{
				Log.log("Non-detects (" + Util.autoFormat(dInitialNDPercent) + "%) exceed user-adjustable maximum of " + Program.optionsInUse.tl_mtbxNPWhenNDsGreaterThan.Text + "%.  Substituting non-parametric test.", Log.LogPriority.d_alsoBatchLog);
				return toleranceLimitNP(bIntra, "Non-parametric test used in lieu of parametric tolerance limit because censored data exceeded " + Program.optionsInUse.tl_mtbxNPWhenNDsGreaterThan.Text + "%.", "(NDs)");
			}
			Log.log(Util.autoFormat(dInitialNDPercent) + "% censored values in background");

			if (Program.optionsInUse.tl_cbxTestForNormality.Checked)
			{
				string strNormalityTest = Program.optionsInUse.tl_cmbxNormalityTest.Text;
				// Intra reports strip "Grp." from the chosen test name before it is set.
				if (bIntra && strNormalityTest.Contains("Grp."))
					strNormalityTest = strNormalityTest.Replace("Grp.", "");
				Normality.setNormalityTest(strNormalityTest);

				// When the alpha combo is enabled but holds no explicit "at alpha = " value, alpha
				// depends on background size: 8 values give 0.10, 15 give 0.05 and 25 give 0.01.
				if (Program.optionsInUse.tl_cmbxNormalityAlpha.Enabled)
				{
					if (!Program.optionsInUse.tl_cmbxNormalityAlpha.Text.ToLower().Contains("at alpha = "))
						Normality.Alpha = background.Count < 10 ? 0.10F : background.Count < 20 ? 0.05F : 0.01F;
					else
						Normality.Alpha = float.Parse(Program.optionsInUse.tl_cmbxNormalityAlpha.Text.Replace("at Alpha = ", ""));
				}
				else
					Normality.Alpha = 0.05F;

				// A null proposal leaves the choice of transformation to
				// runNormalityTestAndTransform; "use specific" is checked second, so it wins if
				// both buttons were checked.
				Stats.Transformation proposedTransform = null;
				if (Program.optionsInUse.tl_rbtnNeverTransform.Checked)
				{
					Log.log("never transform is checked");
					proposedTransform = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
				}
				if (Program.optionsInUse.tl_rbtnUseSpecificTransformation.Checked)
				{
					Log.log("use specific transform = " + Program.optionsInUse.tl_cmbxTransformation.Text);
					proposedTransform = new Stats.Transformation(Program.optionsInUse.tl_cmbxTransformation.Text);
				}


				// The ladder of powers is searched only when its button is both checked and
				// enabled; a null result means no transformation made the data pass.
				transformation = background.runNormalityTestAndTransform(proposedTransform, Program.optionsInUse.tl_rbtnUseLadderOfPowers.Checked && Program.optionsInUse.tl_rbtnUseLadderOfPowers.Enabled, Program.optionsInUse.tl_cbxUseBestWStat.Checked, false, false);

				if (transformation == null)
				{
					Log.log("Unable to normalize distribution, substituting non-parametric test", Log.LogPriority.d_alsoBatchLog);
					return toleranceLimitNP(bIntra, "Non-parametric test used in lieu of parametric tolerance limit because the " + Util.expand(Normality.actualNormalityTest.ToString()) + " normality test showed the data to be non-normal" + (Normality.actualNormalityTest == Normality.NormalityTest.CoefficientOfVariation ? "" : " at the " + Normality.Alpha.ToString() + " alpha level") + (proposedTransform != null && !proposedTransform.nonTransform ? " after " + proposedTransform.LongName() : "") + ".", "(normality)");
				}
				else
				{
					// strTransform collects the test name, alpha and calculated and critical
					// values for the explanatory annotation; alpha is omitted for the
					// coefficient-of-variation test.
					strTransform += "Normality test: " + Util.expand(Normality.actualNormalityTest.ToString());
					if (Normality.desiredNormalityTest != Normality.NormalityTest.CoefficientOfVariation) strTransform += " @alpha = " + Normality.Alpha.ToString();
					strTransform += ", calculated = " + Util.autoFormat(Normality.fCalculatedResult) + ", critical = " + Util.autoFormat(Normality.fTabulatedResult) + ".  ";
				}
			}
			else if (!Program.bWQStat)
				strTransform += "  Normality test was disabled.";

			// With normality testing off, a specific transformation is still applied; without one,
			// the None transformation made at the start stays.
			if (Program.optionsInUse.tl_rbtnUseSpecificTransformation.Checked && !Program.optionsInUse.tl_cbxTestForNormality.Checked)
			{
				Log.log("use specific transform = " + Program.optionsInUse.tl_cmbxTransformation.Text);
				transformation = new Stats.Transformation(Program.optionsInUse.tl_cmbxTransformation.Text);
			}

			// The background is transformed in place, so the mean, deviation and adjustments below
			// all work on the transformed scale.
			if (!transformation.nonTransform && !background.transform(transformation, true)) return false;  //this should never happen since transformations are pre-checked

			double[] bgArray = background.toDoubleArray(false);
			double dBackgroundMean;
			double dBackgroundStdDev;

			double tempMean, tempStdDev;
			// These plain statistics become the reported mean and deviation unless a non-detect
			// adjustment below replaces them.
			tempMean = Stats.average(bgArray);
			tempStdDev = Stats.standardDeviation(bgArray);
			dBackgroundMean = tempMean;
			dBackgroundStdDev = tempStdDev;
			Log.log("");
			Log.log("Background mean = " + dBackgroundMean.ToString());
			Log.log("Background standard deviation = " + dBackgroundStdDev.ToString());

			string strNdAdjust = "None";
			// The first threshold picks an adjustment only when its method is not "None"; the
			// second, when enabled and exceeded, overrides it even with a lower cutoff.
			if (dInitialNDPercent > Util.safeDoubleParse(Program.optionsInUse.tl_mtbxUseNDAdjustWhenNDsGreaterThan1.Text, "ND cutoff", 90) && (Program.optionsInUse.tl_cmbxNDAdjust1.Text != "None"))
			{
				strNdAdjust = Program.optionsInUse.tl_cmbxNDAdjust1.Text;
				Log.log("Because NDs are > " + Program.optionsInUse.tl_mtbxUseNDAdjustWhenNDsGreaterThan1.Text + "%, " + strNdAdjust + " will be used");
			}

			if (Program.optionsInUse.tl_mtbxUseNDAdjustWhenNDsGreaterThan2.Enabled && dInitialNDPercent > Util.safeDoubleParse(Program.optionsInUse.tl_mtbxUseNDAdjustWhenNDsGreaterThan2.Text, "ND cutoff", 90))
			{
				strNdAdjust = Program.optionsInUse.tl_cmbxNDAdjust2.Text;
				Log.log("Optional further refinement triggered - because NDs are > " + Program.optionsInUse.tl_mtbxUseNDAdjustWhenNDsGreaterThan2.Text + "%, " + strNdAdjust + " will be used");
			}

			//MathNet seems to fail twitchily when a dataset contains char "'"
			strNdAdjust = strNdAdjust.Replace(" Adjustment", "");
			// For example "Cohen's Adjustment" becomes "Cohen`s", which the Contains checks below
			// still match on "Cohen".
			strNdAdjust = strNdAdjust.Replace("'", "`");

			// Cohen's adjustment on transformed background needs a decision: batch mode reads the
			// INI key (missing means "false", which substitutes the non-parametric test), and
			// interactive mode asks the user.
			if (strNdAdjust.Contains("Cohen") && !background.transformation.nonTransform)
			{
				if (Program.bBatchMode)
				{
					if (Program.getFromINI("STATS", "COHENS_WITH_POWER_TRANSFORM", "false").ToLower() == "false")
					{
						Log.log("Cohen's Adjustment will not be run on transformed data, per option set in Belrilin.ini ([STATS]COHENS_WITH_POWER_TRANSFORM)  Substituting non-parametric test...");
						return toleranceLimitNP(bIntra, "Non-parametric test used in lieu of parametric tolerance limit because the data required both a power transformation and Cohen's adjustment.", "(Cohens/xform)"); //skip to next constituent
					}
					else
						Log.log("Running Cohen's Adjustment despite power transformation.  This is an option set in Belrilin.ini ([STATS]COHENS_WITH_POWER_TRANSFORM)  Continuing with parametric test...");
				}
				else
				{
					string strResponse = Util.request("Cohen's Adjustment on transformed data may lead to inappropriate limits.  Press NP to substitute the non-parametric test or Param. to continue with Cohen's Adjustment and the parametric test.", MessageBoxIcon.Question, "NP", "Param.", "Cancel");
					Log.log("Promting user as to whether to run Cohen's Adj. with power transformation.  User response=" + strResponse);
					// Cancel stops the report; "Param." falls through and continues with the
					// parametric test.
					if (strResponse == "Cancel")
						return false;
					else if (strResponse == "NP")
						return toleranceLimitNP(bIntra, "Non-parametric test used in lieu of parametric tolerance limit because the data required both a power transformation and Cohen's adjustment.", "(Cohens/xform)"); //skip to next constituent
				}
			}

			// Each adjustment writes the background mean and deviation directly; when one fails,
			// its label reverts to "None" so the annotation and summary show no adjustment.
			if (strNdAdjust.Contains("Cohen"))
				if (!Stats.cohens(background, out dBackgroundMean, out dBackgroundStdDev))
				{
					strNdAdjust = "None";
					Log.log("Cohen's failed");
				}

			if (strNdAdjust.Contains("Aitchison"))
				if (!Stats.aitchisons(background, out dBackgroundMean, out dBackgroundStdDev))
				{
					strNdAdjust = "None";
					Log.log("Aitchison's failed");
				}

			if (strNdAdjust.Contains("Meier"))
				if (!Stats.KaplanMeier(background, ref dBackgroundMean, ref dBackgroundStdDev, strIntraWellName))
				{
					strNdAdjust = "None";
					Log.log("Kaplan-Meier failed");
				}

			// The table column code passed to get_tolerance_factor depends on tails and alpha:
			// two-tailed at 0.05 gives 5, other two-tailed gives 2, one-tailed at 0.01 gives 7,
			// and everything else gives 1.
			int tolFactorAlpha;
			if (bTwoTailed && alpha == 0.05)
				tolFactorAlpha = 5;
			else if (bTwoTailed)
				tolFactorAlpha = 2;
			else if (alpha == 0.01)
				tolFactorAlpha = 7;
			else
				tolFactorAlpha = 1;

			DataStore compliance = Program.gValues.complianceData();
			numComplianceLocations = compliance.selectedMPIndices().Count;
			// The factor is looked up by background size; for two-tailed alpha 0.01 with up to 50
			// values, the inline array indexed by background count is used instead, and its first
			// two entries are -1.
			double tf = ComplianceLimits.get_tolerance_factor(background.Count, tolFactorAlpha);
			if (bTwoTailed && alpha == 0.01 && background.Count <= 50)  //this code is required because table's 99% CI two-tailed factors are not accurate (among other simple tables come endorsed by USEPA, Part 257)
				tf = new double[] { -1, -1, 188.491, 22.401, 11.15, 7.855, 6.345, 5.488, 4.936, 4.55, 4.265, 4.045, 3.87, 3.727, 3.608, 3.507, 3.421, 3.345, 3.279, 3.221, 3.168, 3.121, 3.078, 3.04, 3.004, 2.972, 2.941, 2.914, 2.888, 2.864, 2.841, 2.82, 2.801, 2.782, 2.764, 2.748, 2.732, 2.717, 2.703, 2.69, 2.677, 2.665, 2.663, 2.642, 2.631, 2.621, 2.611, 2.602, 2.593, 2.584, 2.576 }[background.Count];
			Log.log("alpha=" + alpha.ToString() + ", tolerance factor = " + tf.ToString());

			// A negative factor means no table value, which leads to the non-parametric test
			// instead of a limit.
			if (tf < 0)
			{
				Log.log("No value exists in the tolerance factor table for this configuration, substituting non-parametric test", Log.LogPriority.d_alsoBatchLog);
				return toleranceLimitNP(bIntra, "Non-parametric test used in lieu of parametric tolerance limit because no value exists in the tolerance factor table for n = " + background.Count.ToString() + ", alpha = " + alpha.ToString() + (bTwoTailed ? ", two" : ", one") + "-tailed.", "(n>table)");
			}

			// The limits are mean plus or minus factor times deviation; for example, mean 10,
			// deviation 2 and factor 3 give an upper limit of 16 and a lower limit of 4, on the
			// transformed scale if a transformation was applied.
			upLimit = dBackgroundMean + dBackgroundStdDev * tf;
			Log.log("upper limit = " + upLimit.ToString());
			loLimit = dBackgroundMean - dBackgroundStdDev * tf;

			bool bTableConversionDone = false;
			// Unless the user plots transformed values, both limits are mapped back to the
			// original units; the flag records this for the warning about practically
			// inappropriate limits.
			if (!Program.optionsInUse.tl_cbxPlotTransformedValues.Checked && !background.transformation.nonTransform)
			{
				upLimit = background.transformation.untransform(upLimit);
				loLimit = background.transformation.untransform(loLimit);
				bTableConversionDone = true;
			}

			//round
			if (Program.numSigDigits > 0)
			{
				Log.log("Rounding to " + Program.numSigDigits.ToString() + " significant digits");
				upLimit = Stats.sig(upLimit);
				loLimit = Stats.sig(loLimit);
				strMinMax = Util.autoFormat(Stats.sig(upLimit));
				strLocMinMax = Util.autoFormat(Stats.sig(loLimit));
			}
			else
			{
				strMinMax = Util.autoFormat(upLimit);
				strLocMinMax = Util.autoFormat(loLimit);
			}

			DateTime dateExactDateFirst = DateTime.MaxValue;  //invert these for both cases
			DateTime dateExactDateLast = DateTime.MinValue;
			// The first and last sampling dates are read from a sorted clone so that
			// Program.gValues keeps its order here; their span sets the spacing of date labels
			// further down.
			if (Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked)
			{
				DataStore tempData = Program.gValues.clone();
				tempData.sort(DataPointComparer.SortOrder.Date);
				dateExactDateFirst = tempData[0].date;  //set to first sampling date
				dateExactDateLast = tempData[tempData.Count - 1].date;  //set to last sampling date
			}



			//add chart, grid
			gsnwcTimeSeries.Chart.ChartEventsToEnable.EnableMarkerMouseClickEvent = true;

			bool bExceedHollow = false;
			// m indexes both this array and the chart's series drawings, so it must be incremented
			// once for every series added to the chart.
			GraphicsServer.GSNet.SeriesData.Series[] theseries = new GraphicsServer.GSNet.SeriesData.Series[256];
			int m = 0;

			int iIndx = 0;
			int iWithData = 0;
			string strWithData = "";

			// This pass finds the monitoring point with the most data among downgradient points
			// (or any point for intra when background is plotted); its name picks the series that
			// carries the exact-date labels; iIndx keeps the ampMPs position in step with
			// getThisMP.
			foreach (MonitoringPoint mp in MonitoringPoint.ampMPs)
			{
				if (mp != null && !mp.bShowSymbol)
					this.gsnwcTimeSeries.Chart.Legend.BoxMode = LegendBoxMode.LegendHasBorderAndFill;
				if (mp != null && Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked)
				{
					if (mp.strGradient.ToLower() == "d" || (bIntra && Program.optionsInUse.tl_cbxPlotIntrawellBackgroundData.Checked))
					{
						if (Program.gValues.getThisMP(iIndx).Count > iWithData)
						{
							iWithData = Program.gValues.getThisMP(iIndx).Count;
							strWithData = mp.strName;
						}
					}
				}
				iIndx++;
			}

			this.gsnwcTimeSeries.Chart.RemoveAllSeries();
			addStandardText(this.gsnwcTimeSeries);
			gsnwcTimeSeries.Chart.Grid.Size = new System.Drawing.Size(472, 322);
			gsnwcTimeSeries.Chart.Grid.MarginAxisLeft = 100;
			gsnwcTimeSeries.Chart.Grid.MarginAxisTop += 27;
			gsnwcTimeSeries.Chart.Legend.Location = new System.Drawing.Point(530, 86);
			if (Program.optionsInUse.cbx3D.Checked)
			{
				gsnwcTimeSeries.Chart.ChartType = ChartType.Area3DRight;
				// Integer division sets the tilt, for example 5 selected points give (1 + 5) / 2 =
				// 3 degrees, capped at 20.
				gsnwcTimeSeries.Chart.Grid.Cage.Rotation.XAxisRotation = Math.Min(20, (1 + Program.gValues.selectedMPIndices().Count) / 2);
			}

			m = 0;

			foreach (int i in Program.gValues.selectedMPIndices())
			{
				bool bMPExceeds = false;
				strZFrom = "n/a";
				strZTo = "n/a";
				MonitoringPoint mp = MonitoringPoint.ampMPs[i];
				// Upgradient points are plotted only in intra reports that ask for intrawell
				// background; intra series names say whether a point is compliance or background.
				if (mp.strGradient != "u" || (bIntra && Program.optionsInUse.tl_cbxPlotIntrawellBackgroundData.Checked))
				{
					if (bIntra)
					{
						theseries[m] = new GraphicsServer.GSNet.SeriesData.Series(mp.strNameNoGradient);
						if (mp.strGradient == "d")
							theseries[m].SeriesName += " compliance";
						else
							theseries[m].SeriesName += " background";
					}
					else
						theseries[m] = new GraphicsServer.GSNet.SeriesData.Series(mp.strName);

					DataStore dataThisMP = Program.gValues.getThisMP(i);
					// Only active data is plotted, and it is transformed to match the limits when
					// transformed values are plotted.
					dataThisMP = dataThisMP.getActiveData();
					if (Program.optionsInUse.tl_cbxPlotTransformedValues.Checked && !background.transformation.nonTransform)
						dataThisMP.transform(background.transformation, true);

					// Only downgradient points are tested against the limit; strZFrom and strZTo
					// collect the tested date and value and become "multiple" once two tested
					// points differ.
					if (mp.strGradient == "d")
					{

						if (dataThisMP.Count > 1)
						{
							bMoreThan1Datapoint = true;
						}

						// When "compare all points" is off, only the most recent point is tested.
						// When it is on, every point is tested.
						for (int j = Program.optionsInUse.tl_cbxCompareAllPoints.Checked ? 0 : dataThisMP.Count - 1; j < dataThisMP.Count; j++)
						{
							if (strZFrom == "n/a" || strZFrom == "")
								strZFrom = dataThisMP[j].date.ToShortDateString();
							else if (strZFrom != dataThisMP[j].date.ToShortDateString())
								strZFrom = "multiple";

							if (strZTo == "n/a" || strZTo == "")
								strZTo = dataThisMP[j].ToString();
							else if (strZTo != dataThisMP[j].ToString())
								strZTo = "multiple";


							// A point exceeds when it is above the upper limit or, when
							// two-tailed, below the lower one; non-detects and trace values never
							// count, and each exceeding point name is recorded once.
							if (dataThisMP[j].ToDouble() > upLimit | (bTwoTailed & (dataThisMP[j].ToDouble() < loLimit)))
							{
								if (!(dataThisMP[j] is NonDetect) && !dataThisMP[j].isTrace(false))
								{
									bMPExceeds = true;
									bExceeds = true;
									if (!compliancePointsThatExceed.Contains(mp.strName))
										compliancePointsThatExceed.Add(mp.strName);
								}
							}
						}
					}
					// The X provider created here is kept in provider, because the label and
					// tooltip loops below read dates back from its DataArray.
					ArrayDataProvider provider = new ArrayDataProvider(dataThisMP.toDoubleArray(false));
					theseries[m].BindComponent(SeriesComponent.Y, provider, String.Empty);
					provider = new ArrayDataProvider(dataThisMP.toDateTimeArray());
					theseries[m].BindComponent(SeriesComponent.X, provider, String.Empty);
					gsnwcTimeSeries.Chart.AddSeries(theseries[m]);

					SeriesDrawing drawing = gsnwcTimeSeries.Chart.GetSeriesDrawing(m);
					drawing.MarkerOutlineEnabled = true;
					if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
						drawing.MarkerLine.Color = Color.Black;  //graph point-grid connecting lines
					drawing.SymbolsOn = mp.bShowSymbol;

					if (Program.optionsInUse.cbxUseExactDatesinXaxisLabels.Checked && strWithData == mp.strName)  //make sure the location we use to grab dates is the one with the most datapoints
					{
						// A date label is placed only when a point is more than a fifth of the
						// total sampling span past the last labelled point; over a 500-day span,
						// labels are at least 100 days apart, and point 0 always gets an empty
						// label.
						DateTime lastDateAdded = new DateTime(1);  //long long ago
																   ///this loop adds dates only to datapoints that are far enough away to have any sense of
																   ///uniqueness, otherwise we get a jam-up of dates that becomes uninterpretable
						drawing.SetUserMarkerLabel(0, "");
						for (int k = 1; k < dataThisMP.Count; k++)
						{
							DateTime thisDate = (DateTime)provider.DataArray.GetValue(k);
							if (thisDate.Ticks > (lastDateAdded.Ticks + ((dateExactDateLast - dateExactDateFirst).Ticks / 5L)))
							{
								drawing.SetUserMarkerLabel(k, ((DateTime)provider.DataArray.GetValue(k)).ToShortDateString());
								lastDateAdded = (DateTime)provider.DataArray.GetValue(k);
							}
							else
								drawing.SetUserMarkerLabel(k, "");

							drawing.MarkerLabelsOn = true;
						}
					}
					else
					{
						for (int iDatapoint = 0; iDatapoint < dataThisMP.Count; iDatapoint++)
						{
							drawing.SetUserMarkerToolTip(iDatapoint, dataThisMP[0].MP.strName + " " + ((DateTime)provider.DataArray.GetValue(iDatapoint)).ToShortDateString());
							drawing.SetUserMarkerLabel(iDatapoint, "");
						}
						gsnwcTimeSeries.ToolTipEnabled = true;
					}
					drawing.LinesOn = true;  //graph point-grid connecting lines
											 //set each series' color to the user-defined color
					if (bIntra)
					{
						drawing.Symbol.Shape = MonitoringPoint.bColorsApplyToAllReports ? mp.ssSymbol : (mp.strGradient == "u" ? Program.ssDefaultSymbolTurned : Program.ssDefaultSymbol);
						drawing.Symbol.Background.Color = MonitoringPoint.bColorsApplyToAllReports ? mp.color : Program.clrDefaultIntraColor;
					}
					else
					{
						drawing.Symbol.Shape = mp.ssSymbol;
						if (mp.bHollowSymbol)
							drawing.Symbol.Background.Color = System.Drawing.Color.White;
						else
							drawing.Symbol.Background.Color = mp.color;
						drawing.Symbol.Outline.Color = mp.color;
					}

					drawing.MarkerLine.Color = (MonitoringPoint.bColorsApplyToAllReports || !bIntra) ? mp.color : Program.clrDefaultIntraColor;
					drawing.MarkerLine.Thickness = (MonitoringPoint.bColorsApplyToAllReports || !bIntra) ? mp.iLineThickness : (Program.optionsInUse.cbxThickPlotLines.Checked ? 2 : 1);

					m++;

					// Non-detects and points with a user flag character found in strCensoredFlags
					// (case-insensitive) are redrawn as an extra unlinked white-filled series over
					// the solid symbols, and this extra series is kept out of the legend.
					if (!mp.bHollowSymbol && MonitoringPoint.bHollowCensoredValues && MonitoringPoint.bUseSolidSymbols && !Program.optionsInUse.cbx3D.Checked)
					{
						DataStore hollowSymbols = new DataStore();
						foreach (DataPoint dataPoint in dataThisMP)
						{
							bool bIsUserFlagged = false;
							if (MonitoringPoint.strCensoredFlags != "")
							{
								string strThis = dataPoint.userFlags;
								for (int iThis = 0; iThis < strThis.Length; iThis++)
									if (MonitoringPoint.strCensoredFlags.ToLower().Contains(strThis[iThis].ToString().ToLower()))
									{
										bIsUserFlagged = true;
										break;
									}
							}
							if (dataPoint is NonDetect || bIsUserFlagged)
								hollowSymbols.Add(dataPoint);
						}
						if (hollowSymbols.Count > 0)
						{
							bExceedHollow = true;
							theseries[m] = new GraphicsServer.GSNet.SeriesData.Series(mp.strNameNoGradient + " hollow");
							provider = new ArrayDataProvider(hollowSymbols.toDoubleArray(false));
							theseries[m].BindComponent(SeriesComponent.Y, provider, String.Empty);
							provider = new ArrayDataProvider(hollowSymbols.toDateTimeArray());
							theseries[m].BindComponent(SeriesComponent.X, provider, String.Empty);
							gsnwcTimeSeries.Chart.AddSeries(theseries[m]);
							drawing = gsnwcTimeSeries.Chart.GetSeriesDrawing(m);
							drawing.MarkerOutlineEnabled = true;
							drawing.Symbol.Outline.Color = (MonitoringPoint.bColorsApplyToAllReports || !bIntra) ? mp.color : Program.clrDefaultIntraColor;
							drawing.MarkerLine.Color = (MonitoringPoint.bColorsApplyToAllReports || !bIntra) ? mp.color : Program.clrDefaultIntraColor;


							if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
							{
								drawing.MarkerLine.Color = Color.Black;
								drawing.Symbol.Outline.Color = Color.Black;
							}
							drawing.SymbolsOn = mp.bShowSymbol;
							drawing.LinesOn = false;  //graph point-grid connecting lines
							drawing.Symbol.Shape = MonitoringPoint.bColorsApplyToAllReports ? mp.ssSymbol : (mp.strGradient == "u" ? Program.ssDefaultSymbolTurned : Program.ssDefaultSymbol);
							drawing.Symbol.Background.Color = Color.White;
							drawing.DisplayInLegend = false;
							m++;
						}
					}



					// Summary rows are added per downgradient point only when more than one point
					// is selected; the alpha column is per location, 1 - (1 - alpha)^(1/k), so
					// alpha 0.05 over 2 locations gives about 0.0253.
					if (Program.gValues.selectedMPIndices().Count > 1 && mp.strGradient == "d")
					{
						Program.currentSummaryTable.AddOneRow(mp.strName, "'" + strMinMax + "','" + (bTwoTailed ? strLocMinMax : "n/a") + "','" +
							strZFrom + "','" + Util.autoFormat(strZTo) + "','" +
							(bMPExceeds ? "Yes" : "No") + "','" + nBackground.ToString() + "','" + (bIntra ? "n/a" : background.selectedMPNamesCommaDelimited(45)) + "','" +
							Util.autoFormat(dBackgroundMean) + "','" + Util.autoFormat(dBackgroundStdDev) + "','" + Util.autoFormat(dInitialNDPercent) + "','" + strNdAdjust + "','" + background.transformation.abbreviatedName() + "','" +
							Util.autoFormat(1 - Math.Pow(1 - alpha, 1.0 / numComplianceLocations)) + "','" + (bIntra ? "Intra" : "Inter") + "',' ',true");
					}
				}
			}
			// With no compliance locations, one summary row is written with the overall alpha and
			// n/a for the comparison columns.
			if (numComplianceLocations == 0)
				Program.currentSummaryTable.AddOneRow(bIntra ? strIntraWellName : "n/a", "'" + strMinMax + "','" + (bTwoTailed ? strLocMinMax : "n/a") +
					"','n/a','n/a','n/a','" + nBackground.ToString() + "','" + (bIntra ? "n/a" : background.selectedMPNamesCommaDelimited(45)) + "','" +
					Util.autoFormat(dBackgroundMean) + "','" + Util.autoFormat(dBackgroundStdDev) + "','" + Util.autoFormat(dInitialNDPercent) + "','" + strNdAdjust + "','" + background.transformation.abbreviatedName() + "','" +
					Util.autoFormat(alpha) + "','" + (bIntra ? "Intra" : "Inter") + "',' ',true");


			// The censored-value note uses text and position from the ini settings, scaled by the
			// font scale option.
			if (bExceedHollow)
			{
				GraphicsServer.GSNet.Charting.Annotation annotationHollow = new GraphicsServer.GSNet.Charting.Annotation("hollow symbols");
				annotationHollow.Text = ini.GRAPH__CENSORED_TEXT;
				annotationHollow.Location = new System.Drawing.Point(ini.GRAPH__CENSORED_TEXT_LOCATION_X, ini.GRAPH__CENSORED_TEXT_LOCATION_Y);
				annotationHollow.Background.Transparency = 100;
				annotationHollow.Size = new System.Drawing.Size((int)(200 * Program.optionsInUse.fFontScale), (int)(23 * Program.optionsInUse.fFontScale));
				annotationHollow.TextFormat.Font = new Font(ini.fontFamGraph, 6 * Program.optionsInUse.fFontScale);
				gsnwcTimeSeries.Chart.AnnotationList.Add(annotationHollow);
			}

			//customize x-axis labels
			CustomLabelGenerator cLable = new CustomLabelGenerator();
			// This sorts the global values by date in place; the first and last dates become the
			// x-axis labels, and the short-axis check below relies on the last element being the
			// latest date.
			Program.gValues.sort(DataPointComparer.SortOrder.Date);
			DateTime[] dates = Program.gValues.toDateTimeArray();
			string[] dateLabels = { dates[0].ToShortDateString(), dates[dates.Length - 1].ToShortDateString() };
			cLable.astrLabels = dateLabels;
			gsnwcTimeSeries.Chart.Grid.Axis3DX.AxisLabelGenerator = cLable;

			gsnwcTimeSeries.Chart.RecalcLayout();
			// When the active x range is under 99, an invisible two-point series running from one
			// day before the last date to the last date is added at the y minimum, and the axis is
			// set to one major tick.
			if (gsnwcTimeSeries.Chart.Grid.AxisX.GetActiveMaxValue() - gsnwcTimeSeries.Chart.Grid.AxisX.GetActiveMinValue() < 99)
			{
				Series y = new GraphicsServer.GSNet.SeriesData.Series("");
				ArrayDataProvider provider = new ArrayDataProvider(new double[] { ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMinValue(), ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMinValue() });
				y.BindComponent(SeriesComponent.Y, provider, String.Empty);
				provider = new ArrayDataProvider(new DateTime[] { Program.gValues[Program.gValues.Count - 1].date - new TimeSpan(24, 0, 0), Program.gValues[Program.gValues.Count - 1].date });  //display dummy dates, real data is invisible
				y.BindComponent(SeriesComponent.X, provider, String.Empty);
				gsnwcTimeSeries.Chart.AddSeries(y);
				((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisX).MajorTickCount = 1;
				GraphicsServer.GSNet.Charting.SeriesDrawing zyx = this.gsnwcTimeSeries.Chart.GetSeriesDrawing(this.gsnwcTimeSeries.Chart.SeriesDrawingList.Count - 1);
				zyx.HideDataPoint(0);
				zyx.HideDataPoint(1);
				zyx.DisplayInLegend = false;
			}

			//set y-axis
			double dYmin, dYmax;
			dYmin = ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMinValue();
			dYmax = ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMaxValue();

			// The y-axis is widened to include the upper limit and, when two-tailed, the lower
			// limit; the range is smoothed and the axes are switched to manual scaling only if it
			// changed.
			if (((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMaxValue() < upLimit)
			{
				dYmax = upLimit;
				bAddSeriesComponents = true;
			}

			if (bTwoTailed && ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetCalculatedMinValue() > loLimit)
			{
				dYmin = loLimit;
				bAddSeriesComponents = true;
			}
			if (bAddSeriesComponents)
			{
				Util.smooth(ref dYmin, ref dYmax);
				((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MinAxisValueUser = dYmin;
				((AxisLinear)gsnwcTimeSeries.Chart.Grid.Axis3DY).MinAxisValueUser = dYmin;
				((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser = dYmax;
				((AxisLinear)gsnwcTimeSeries.Chart.Grid.Axis3DY).MaxAxisValueUser = dYmax;
				((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).AxisScale = AxisScaleType.Manual;
				((AxisLinear)gsnwcTimeSeries.Chart.Grid.Axis3DY).AxisScale = AxisScaleType.Manual;
				((Axis2DLinear)gsnwcTimeSeries.Chart.Grid.AxisY).DrawingOrigin = DrawingOrigin.AxisMaximum;
				((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).TickMode = TickMode.UserDivMinMax;
			}

			if (upLimit < .005)
				handleMaxTooLow(Program.gValues);

			// The user may type a new y maximum interactively; text that is not a number is
			// ignored, and any exception leaves the scale unchanged.
			if (Program.optionsInUse.cbxUserSetScale.Checked && !Program.bBatchMode)
			{
				try
				{
					string sNew = Util.ask("Enter Y Max:", ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).GetActiveMaxValue().ToString());
					if (Stats.isNumber(sNew))
					{
						((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).AxisScale = AxisScaleType.Manual;
						((AxisLinear)gsnwcTimeSeries.Chart.Grid.Axis3DY).AxisScale = AxisScaleType.Manual;
						((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser = double.Parse(sNew);
						((AxisLinear)gsnwcTimeSeries.Chart.Grid.Axis3DY).MaxAxisValueUser = ((AxisLinear)gsnwcTimeSeries.Chart.Grid.AxisY).MaxAxisValueUser;
					}
				}
				catch (Exception )
				{ }
			}
			// Axis label formatting is based on dYmax, which is the widened maximum when the limit
			// required it.
			gsnwcTimeSeries.Chart.Grid.AxisY.LabelFormatMask = Util.getFormatString(dYmax);
			gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelFormatMask = Util.getFormatString(dYmax);
			gsnwcTimeSeries.Chart.RecalcLayout();

			//draw non-comp limit
			addLine(upLimit, strMinMax, "Limit", System.Drawing.StringAlignment.Center, System.Drawing.StringAlignment.Center, 0, false, false);
			if (bTwoTailed) //note, within addLine(), min limit isn't looked for to get it's value, it's just drawn using the max user value.  this is why location is passed, rather than a value.
				addLine(loLimit, strLocMinMax, "Limit", System.Drawing.StringAlignment.Center, System.Drawing.StringAlignment.Center, 0, false, false);

			//display explanatory text
			GraphicsServer.GSNet.Charting.Annotation gsAnnotation = new GraphicsServer.GSNet.Charting.Annotation("explanatory");
			// The explanatory text includes the background summary, any transformation and
			// non-detect adjustment, and the normality details, in that order.
			gsAnnotation.Text = "95% coverage.  " + (Program.optionsInUse.tl_cbxCompareAllPoints.Checked || !bMoreThan1Datapoint ? "" : "Most recent observation is compared with limit.  ") + "Background Data Summary" +
				(background.transformation.nonTransform ? "" : " (based on " + background.transformation.LongName() + ")") +
				(strNdAdjust != "None" ? " (after " + strNdAdjust + " Adjustment)" : "") +
				((!background.transformation.nonTransform && strNdAdjust.StartsWith("Cohen")) ? " (DEFAULT BEHAVIOR OVERRIDDEN)" : "") +
				": Mean=" + Util.autoFormat(dBackgroundMean) + ", Std. Dev.=" + Util.autoFormat(dBackgroundStdDev) + ", n=" + nBackground.ToString();
			if (dInitialNDPercent > 0)
				gsAnnotation.Text += ", " + Util.autoFormat(dInitialNDPercent) + "% NDs";
			// Above 50% non-detects, the text also shows the user's cutoff for switching to the
			// non-parametric test.
			if (dInitialNDPercent > 50)
				gsAnnotation.Text += " (maximum before substituting non-parametric " + Program.optionsInUse.tl_mtbxNPWhenNDsGreaterThan.Text + "%)";
			if (!gsAnnotation.Text.EndsWith("."))
				gsAnnotation.Text += ".";
			if (strTransform != "")
				gsAnnotation.Text += "  " + strTransform;
			// Two-tailed reports show alpha split between the tails, for example 0.01 shown as
			// 0.005 per tail.
			gsAnnotation.Text += "  Report alpha = " + (bTwoTailed ? Util.autoFormat(alpha / 2) + " per tail" : Util.autoFormat(alpha));
			gsAnnotation.Text += ".  ";

			//outlier warning related display
			if (Program.optionsInUse.tl_cbxRemoveOutliers.Checked)
				gsAnnotation.Text += Outliers.autoOutlierText();
			// This warning is added when untransformed limits came out more than ten times the
			// largest plotted value.
			if (bTableConversionDone && upLimit > Stats.max(Program.gValues.toDoubleArray(false)) * 10)
				gsAnnotation.Text += "  Transformation can result in mathematically correct but practically inappropriate limits.  Review report carefully.";

			gsAnnotation.TextFormat.Font = new Font(ini.fontFamGraph, 9 * Program.optionsInUse.fFontScale);
			gsAnnotation.Location = new System.Drawing.Point(33, 370);
			gsAnnotation.Size = new System.Drawing.Size(677, 110);
			gsAnnotation.AutoSizeText = false;
			gsAnnotation.Anchor = GSAnchorStyles.Left;
			gsnwcTimeSeries.Chart.AnnotationList.Add(gsAnnotation);

			// The exceed/within banner appears only when compliance data exists; inter reports
			// list exceeding points, stop with "..." once the text passes 65 characters, and drop
			// the last character.
			if ((Program.gValues.Count - nBackground) > 0)
			{
				GraphicsServer.GSNet.Charting.Annotation gr = new GraphicsServer.GSNet.Charting.Annotation("exceeds");
				gr.Text = (bExceeds ? "Exceeds" : "Within") + " Limit" + (bTwoTailed ? "s" : "");

				if (bExceeds && !bIntra)
				{
					gr.Text += ": ";
					foreach (string strWell in compliancePointsThatExceed)
					{
						if (gr.Text.Length > 65)
						{
							gr.Text += "...";
							break;
						}
						gr.Text += " " + strWell + ",";
					}
					gr.Text = gr.Text.Remove(gr.Text.Length - 1);

				}
				Log.log(gr.Text);

				gr.TextFormat.Font = new Font(ini.fontFamGraph, 9 * Program.optionsInUse.fFontScale);
				gr.Location = new System.Drawing.Point(0, this.gsnwcTimeSeries.Chart.Grid.Location.Y - 10);
				gr.Size = new System.Drawing.Size(260, 26);
				gr.Background.Transparency = 100;
				gr.AutoSizeText = false;

				this.gsnwcTimeSeries.Chart.AnnotationList.Add(gr);
			}

			return true;
		}
	}
}
