/*
 * Runs a date-based linear regression trend test on the active values of one monitoring point and
 * draws the result on the time-series chart. It first chooses the data and checks the sample size,
 * the share of non-detects and optionally the normality of the residuals, possibly after a
 * transformation. If any of these checks fails, it hands off to sensSlope and returns that result.
 * Otherwise it fits the slope, tests it with Student's t and plots the points, the trend line and
 * an optional confidence band. It then writes a stats annotation and a summary-table row. Chart
 * series are added in a fixed order, so the drawing indices used to style them depend on which
 * earlier series were added.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GraphicsServer.GSNet.Charting;
using GraphicsServer.GSNet.SeriesData;

namespace Belrilin
{
    public partial class Output : Form
    {
        /// <summary>
        /// Returns false when there is no data, the user cancels outlier flagging or the
        /// transformation fails, and true once the chart and summary row are built; on a
        /// substitution it returns whatever sensSlope returns.
        /// </summary>
        public bool regression()
        {
            bIntra = true;
            String strNormalityTestRan = "";
            // The default one-sided alpha is 0.02; the option text overrides it, and
            // safeFloatParse is given 0.02 as its fallback.
            float fAlpha = .02F;
            if (Program.optionsInUse.tr_cbxUseModifiedAlpha.Checked)
            {
                fAlpha = Util.safeFloatParse(Program.optionsInUse.tr_mtbxAlpha.Text, "alpha", 0.02f);
            }

            String strLinearRegressionAnalysis = "";
            // With several points selected, three points whose second and third names are LCL and
            // UCL reduce to the first point alone, matching the names the confidence band adds
            // below; any other multi-point selection goes through getUserSpecifiedMP.
            if (Program.gValues.selectedMPIndices().Count > 1)
            {
                if (Program.gValues.selectedMPIndices().Count == 3 && Program.gValues.selectedMPNames()[1] == "LCL" && Program.gValues.selectedMPNames()[2] == "UCL")
                {
                    Program.gValues = Program.gValues.getThisMP(Program.gValues[0].MPIndex);
                }
                else
                {
                    Program.gValues = Program.gValues.getUserSpecifiedMP();
                }
            }

            Program.processGValuesForTrendTest();

            // A null gValues after processing means nothing can be tested, so the header is
            // cleared and the method returns false before any chart work.
            if (Program.gValues == null)
            {
                Program.header = "";
                return false;
            }
            // All later filtering, transforming, sorting and untransforming act on ds, which comes
            // from a clone of gValues reduced to its active data.
            DataStore ds = Program.gValues.clone();
            ds = ds.getActiveData();
            Program.header = "Linear Regression";
            // The combined data page is used only when deselected values are not given their own
            // data pages.
            bUseCombinedDataPage = !Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked;

            if (Program.bUsingAltValues) strTitleSecondLine = "Alternate Values ";
            else strTitleSecondLine = "";

            int N = ds.Count;
            Log.log("Running Linear Regression, " + Program.currentConstituent + ", " + ds[0].MP.strName, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);

            // Fewer than 8 active values switches to Sen's Slope/Mann-Kendall; the first argument
            // is the reason text and " (N)" is the tag passed with it.
            if (N < 8)
            {
                Log.log("Insufficient data for Linear Regression (minimum is " + 8.ToString() + ").  Substituting Sen's Slope/Mann-Kendall.", Log.LogPriority.d_alsoBatchLog);

                return sensSlope("Sen's Slope/Mann-Kendall substituted because the sample size was insufficient for Linear Regression.", " (N)");
            }
            strTitleSecondLine += ds[0].MP.strName;

            Double dPercentND = ds.percentNDs(true, false);
            // An empty cutoff box skips this check; otherwise a bad entry falls back to 20. For
            // example, 25% non-detects against a cutoff of 20 hands off to Sen's slope with the "
            // (NDs)" tag.
            if (Program.optionsInUse.tr_mtbxNPWhenNDsGreaterThan.Text != "" && dPercentND > Util.safeDoubleParse(Program.optionsInUse.tr_mtbxNPWhenNDsGreaterThan.Text, "ND cutoff", 20.0))
            {
                Log.log("Non-detects (" + Util.autoFormat(dPercentND) + "%) exceed user-adjustable maximum of " + Program.optionsInUse.tr_mtbxNPWhenNDsGreaterThan.Text + "%.  Substituting Sen's Slope/Mann-Kendall.", Log.LogPriority.d_alsoBatchLog);

                return sensSlope("Sen's Slope/Mann-Kendall used in lieu of Linear Regression because censored data exceeded " + Program.optionsInUse.tr_mtbxNPWhenNDsGreaterThan.Text + "%.", " (NDs)");
            }
            Log.log(Util.autoFormat(dPercentND) + "% censored values");
            // Outlier removal can shrink N, even below 8, which is why the confidence band section
            // checks N again.
            if (Program.optionsInUse.tr_cbxRemoveOutliers.Checked)
            {
                Outliers.autoFlagOutliers();
                if (Outliers.bUserCanceled) return false;
                Outliers.autoRemoveOutliers();
                // Outlier removal works on Program.gValues, so ds is re-cloned, filtered through
                // getActiveData again and N recounted.
                ds = Program.gValues.clone().getActiveData();
                N = ds.Count;
            }
            Stats.Transformation transThatPassedForBestW = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
            if (Program.optionsInUse.tr_cbxTestForNormality.Checked)
            {
                // When the alpha box is enabled but its text has no "at alpha = " part, alpha
                // follows the sample size: 9 values give 0.10, 15 give 0.05 and 30 give 0.01. When
                // the box is disabled, alpha is fixed at 0.05.
                Normality.setNormalityTest(Program.optionsInUse.tr_cmbxNormalityTest.Text);
                if (Program.optionsInUse.tr_cmbxNormalityAlpha.Enabled)
                {
                    if (!Program.optionsInUse.tr_cmbxNormalityAlpha.Text.ToLower().Contains("at alpha = "))
                        Normality.Alpha = ds.Count < 10 ? 0.10f : ds.Count < 20 ? 0.05f : 0.01f;
                    else
                        Normality.Alpha = float.Parse(Program.optionsInUse.tr_cmbxNormalityAlpha.Text.Replace("at Alpha = ", ""));
                }
                else Normality.Alpha = 0.05f;
                // trans stays null unless the user picked "never transform" or a specific
                // transformation; the ladder-of-powers and best-W flags are passed alongside it.
                Stats.Transformation trans = null;
                if (Program.optionsInUse.tr_rbtnNeverTransform.Checked)
                {
                    Log.log("never transform is checked");
                    trans = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
                }
                if (Program.optionsInUse.tr_rbtnUseSpecificTransformation.Checked)
                {
                    Log.log("use specific transform = " + Program.optionsInUse.tr_cmbxTransformation.Text);
                    trans = new Stats.Transformation(Program.optionsInUse.tr_cmbxTransformation.Text);
                }
                transThatPassedForBestW = ds.runResidualsNormalityAndGetTransform(trans, Program.optionsInUse.tr_rbtnUseLadderOfPowers.Checked, Program.optionsInUse.tr_cbxUseBestWStat.Checked && Program.optionsInUse.tr_cbxUseBestWStat.Enabled);
                // A null result means no transformation made the residuals pass, so the user
                // option decides between going on untransformed and substituting Sen's slope.
                if (transThatPassedForBestW == null)
                {
                    if (Program.optionsInUse.tr_cbxUseNormalizingTransformationOrContinueParametric.Checked)
                    {
                        Log.log("Unable to normalize distribution, continuing with Linear Regression per user option", Log.LogPriority.d_alsoBatchLog);
                        strLinearRegressionAnalysis += "Analysis run on non-transformed values; residuals were non-normal after attempted transformation.  ";
                        strNormalityTestRan = "No";
                        transThatPassedForBestW = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
                    }
                    else
                    {
                        Log.log("Unable to normalize distribution, substituting Sen's Slope/Mann-Kendall", Log.LogPriority.d_alsoBatchLog);

                        // The reason text names the test, adds the alpha level except for the
                        // coefficient-of-variation test, and gives the calculated and critical
                        // statistics.
                        return sensSlope("Sen's Slope/Mann-Kendall used in lieu of Linear Regression because the " + Util.expand(Normality.actualNormalityTest.ToString()) + " normality test showed the residuals to be non-normal" + (Normality.actualNormalityTest == Normality.NormalityTest.CoefficientOfVariation ? "" : " at the " + Normality.Alpha.ToString() + " alpha level") + (trans != null && !trans.nonTransform ? " after " + trans.LongName() : "") + ", calculated = " + Util.autoFormat(Normality.fCalculatedResult) + (transThatPassedForBestW != null && !transThatPassedForBestW.nonTransform ? " after " + transThatPassedForBestW.LongName() : "") + ", critical = " + Util.autoFormat(Normality.fTabulatedResult) + ".", " (Normality)");
                    }
                }
                // This text feeds the stats annotation at the end; the transformation that passed
                // is named after the calculated value.
                strLinearRegressionAnalysis += "Normality test on residuals: " + Util.expand(Normality.actualNormalityTest.ToString());
                if (Normality.desiredNormalityTest != Normality.NormalityTest.CoefficientOfVariation)
                    strLinearRegressionAnalysis += " @alpha = " + Normality.Alpha.ToString();
                strLinearRegressionAnalysis += ", calculated = " + Util.autoFormat(Normality.fCalculatedResult) + (transThatPassedForBestW != null && !transThatPassedForBestW.nonTransform ? " after " + transThatPassedForBestW.LongName() : "") + ", critical = " + Util.autoFormat(Normality.fTabulatedResult) + ".  ";
                strNormalityTestRan = "Yes";
            }
            else strNormalityTestRan = "Untested";

            // Without a normality test, a user-chosen transformation is still applied, and it
            // becomes the one used for fitting, plotting and the summary row.
            if (Program.optionsInUse.tr_rbtnUseSpecificTransformation.Checked && !Program.optionsInUse.tr_cbxTestForNormality.Checked)
            {
                Log.log("user-set transformation = " + Program.optionsInUse.tr_cmbxTransformation.Text);
                strLinearRegressionAnalysis += "  User-set transformation = " + Program.optionsInUse.tr_cmbxTransformation.Text;
                transThatPassedForBestW = new Stats.Transformation(Program.optionsInUse.tr_cmbxTransformation.Text);
            }

            // Because of the short-circuit, transform is called only for a real transformation; if
            // it fails the method stops with false, before the chart is cleared.
            if (!transThatPassedForBestW.nonTransform && !ds.transform(transThatPassedForBestW, true))
                return false;

            // Clearing the series first lets the data series get drawing index 0 and the trend
            // line index 1.
            gsnwcTimeSeries.Chart.RemoveAllSeries();
            addStandardText(gsnwcTimeSeries);

            // Sorting by date is required because ds[0] and ds[N - 1] are used below as the first
            // and last dates.
            ds.sort(DataPointComparer.SortOrder.Date);
            double dBetaHat = Stats.leastSquare(ds);
            // The log treats the slope as units per day; it is scaled to units per year further
            // down.
            Log.log("tentative slope = " + dBetaHat.ToString() + " units per day or " + (dBetaHat * 365.24) + " units per year");
            // This is the mean of the values; together with the mean date it gives the point the
            // fitted line passes through.
            double dAverageX = Stats.average(ds.toDoubleArray(false));
            DateTime dtAverageDate = ds[0].date;

            // Averaging tick offsets from the first date keeps the sum small. For example, offsets
            // of 0, 2 and 7 days average to 3 days, so a series starting Jan 1 has a mean date of
            // Jan 4.
            double dMeanTicks = 0;
            foreach (DataPoint dp in ds)
                dMeanTicks += (dp.date - ds[0].date).Ticks;
            dMeanTicks /= ds.Count;
            Log.log("mean ticks past " + ds[0].date.ToShortDateString() + " = " + dMeanTicks.ToString());
            dtAverageDate += new TimeSpan((long)dMeanTicks);
            Log.log("mean date = " + dtAverageDate.ToShortDateString());

            // dPrediction is the fitted value at the first date, computed in whole days from the
            // mean date.
            double dPrediction = dAverageX + dBetaHat * (ds[0].date - dtAverageDate).Days, dSquaredErr = 0, dPredSquaředErr = 0;

            // Each residual copy keeps its point's date; fTransformedVal holds the residual and
            // fExtraField the predicted value.
            dsResiduals = new DataStore();
            dsResiduals.transform(transThatPassedForBestW, true);
            foreach (DataPoint dp in ds)
            {
                double dPredicted = dAverageX + dBetaHat * (dp.date - dtAverageDate).Days;
                DataPoint dpNew = dp.clone();
                dpNew.fTransformedVal = dp.ToDouble() - dPredicted;
                dpNew.fExtraField = (float)dPredicted;
                dsResiduals.Add(dpNew);
                Log.log(dp.date.ToShortDateString() + " " + dp.ToDouble().ToString() + ", predicted value = " + dPredicted.ToString() + ", residual = " + dpNew.fTransformedVal.ToString());
                dSquaredErr += dpNew.fTransformedVal * dpNew.fTransformedVal;
                // This sums the squared day offsets from the mean date, which is the spread of the
                // dates that the slope's standard error divides by.
                dPredSquaředErr += ((dp.date - dtAverageDate).Days) * (dp.date - dtAverageDate).Days;
            }
            // Dividing by N - 2, the error degrees of freedom of a two-parameter fit, turns the
            // sum of squared residuals into the mean squared error.
            dSquaredErr /= N - 2;
            Log.log("MSE = " + dSquaredErr.ToString());
            // Standard error of the slope is sqrt(MSE / sum of squared day offsets). For example,
            // MSE 4 and a sum of 400 give 0.1, and a slope of 0.25 then gives t = 2.5.
            double dStandardError = Math.Sqrt(dSquaredErr / dPredSquaředErr);
            Log.log("standard error = sqrt(" + dSquaredErr.ToString() + " / " + dPredSquaředErr.ToString() + ") = " + dStandardError.ToString());
            double t = dBetaHat / dStandardError;
            Log.log("t = " + dBetaHat.ToString() + " / " + dStandardError.ToString() + " = " + t.ToString());

            // The critical value is the one-sided Student's t quantile at 1 - alpha with N - 2
            // degrees of freedom; t is compared with it in each direction.
            double dTabulatedT = ComplianceLimits.get_t_stat(N - 2, 1.0d - fAlpha);
            Log.log("critical from Student's t distribution at " + (N - 2).ToString() + " df and alpha = " + fAlpha.ToString() + " = " + dTabulatedT.ToString());
            String strTrendTest = "No significant trend.";

            if (t > dTabulatedT)
            {
                strTrendTest = "Significant increasing trend.";
                bExceeds = true;
            }
            if (t < -1.0 * dTabulatedT)
            {
                // The critical value is negated so that the annotation and summary row show it
                // with the sign of the decreasing trend.
                dTabulatedT *= -1.0;
                strTrendTest = "Significant decreasing trend.";
                bExceeds = true;
            }

            Log.log(strTrendTest);
            // When transformed values are not plotted, ds and the first-date prediction go back to
            // the original scale. The slope and the mean stay on the transformed scale, so each
            // fitted point is untransformed separately below.
            if (!Program.optionsInUse.tr_cbxPlotTransformedValues.Checked && !transThatPassedForBestW.nonTransform)
            {
                dPrediction = transThatPassedForBestW.untransform(dPrediction, false);
                ds.untransform(false);
            }

            // When transformed values are plotted, the y-axis title uses the transformation's
            // abbreviation with the constituent's units in place of x.
            if (Program.optionsInUse.tr_cbxPlotTransformedValues.Checked && !transThatPassedForBestW.nonTransform)
            {
                if (ini.GRAPH__CONSTITUENT_NAME_ON_Y_AXIS)
                {
                    gsnwcTimeSeries.Chart.SetGridLeftTitle(Program.currentConstituent + transThatPassedForBestW.abbreviatedName().Replace("x", Util.getUnits(Program.currentConstituent)));
                }
                else
                {
                    gsnwcTimeSeries.Chart.SetGridLeftTitle(transThatPassedForBestW.abbreviatedName().Replace("x", Util.getUnits(Program.currentConstituent)));
                }
            }
            handleMaxTooLow(ds);
            if (Program.optionsInUse.cbx3D.Checked)
            {
                gsnwcTimeSeries.Chart.ChartType = ChartType.Line3D;
                gsnwcTimeSeries.Chart.Grid.Cage.Rotation.XAxisRotation = (float)Math.Min(20, 1);
            }

            // Series 0 holds the measured values, drawn as half-size bar markers with no
            // connecting lines.
            Series so = new Series();
            ArrayDataProvider array = new ArrayDataProvider(ds.toDoubleArray(false));
            so.BindComponent(SeriesComponent.YData, array, "");
            array = new ArrayDataProvider(ds.toDateTimeArray());
            so.BindComponent(SeriesComponent.XData, array, "");
            gsnwcTimeSeries.Chart.AddSeries(so);
            SeriesDrawing sdp = gsnwcTimeSeries.Chart.GetSeriesDrawing(0);
            sdp.MarkerType = MarkerType.Bar;
            sdp.MarkerOutlineEnabled = true;
            if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
            {
                sdp.Symbol.Background.Color = Color.Black;
            }
            else
            {
                sdp.Symbol.Background.Color = Program.clrDefaultIntraColor;
            }
            sdp.Symbol.Size = (sdp.Symbol.Size / 2);
            sdp.LinesOn = false;

            // From here on the slope is in units per year, so the fitted line and band use year
            // offsets: 365.24 days per year, plus the hour part as a fraction of a day.
            dBetaHat *= 365.24;
            Series so2 = new Series();
            int iNSegments = 50;
            adtConfBandXs = new DateTime[iNSegments + 1];
            // The 51 x positions sit at (i + 0.5) fiftieths of the date span, truncated to whole
            // days. For a 100-day span the step is 2 days, so the first is 1 day and the last 101
            // days after the first date.
            for (int i = 0; i <= iNSegments; i++)
                adtConfBandXs[i] = ds[0].date + new TimeSpan((int)(((double)(ds[N - 1].date - ds[0].date).Days / (double)iNSegments) * (i + 0.5)), 0, 0, 0);
            double[] dPredictedYs = new double[iNSegments + 1];
            for (int iSegment = 0; iSegment <= iNSegments; iSegment++)
            {
                double dYears = ((adtConfBandXs[iSegment] - dtAverageDate).Days / 365.24) + (((adtConfBandXs[iSegment] - dtAverageDate).Hours / 24.0) / 365.24);
                dPredictedYs[iSegment] = dAverageX + dBetaHat * dYears;
                // Each fitted point is untransformed on its own when the plot is on the original
                // scale, so a transformed straight line may be drawn as a curve.
                if (!Program.optionsInUse.tr_cbxPlotTransformedValues.Checked && !transThatPassedForBestW.nonTransform)
                    dPredictedYs[iSegment] = transThatPassedForBestW.untransform(dPredictedYs[iSegment], false);
            }
            array = new ArrayDataProvider(adtConfBandXs);
            so2.BindComponent(SeriesComponent.XData, array, "");
            array = new ArrayDataProvider(dPredictedYs);
            so2.BindComponent(SeriesComponent.YData, array, "");
            gsnwcTimeSeries.Chart.AddSeries(so2);
            SeriesDrawing sdp2 = gsnwcTimeSeries.Chart.GetSeriesDrawing(1);
            sdp2.SymbolsOn = false;
            // Series 1 is the trend line; its symbols are turned off, and the first two points get
            // zero-size symbols.
            Symbol symbNone = new Symbol();
            symbNone.Size = 0;
            sdp2.SetDataPointSymbol(0, symbNone);
            sdp2.SetDataPointSymbol(1, symbNone);

            sdp2.LinesOn = true;
            sdp2.MarkerLine.Color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Program.clrDefaultIntraColor;

            // hollow symbols for censored values
            bool bDoHollow = false;
            // Hollow markers are drawn only for solid-symbol, 2D charts whose point is not already
            // hollow and when the hollow-censored option is on.
            if (!ds[0].MP.bHollowSymbol && MonitoringPoint.bHollowCensoredValues && MonitoringPoint.bUseSolidSymbols && !Program.optionsInUse.cbx3D.Checked)
            {
                DataStore theHollows = new DataStore();
                foreach (DataPoint dp in ds)
                {
                    bool bExtraFlagPresent = false;
                    // A point is hollow if it is a NonDetect or if any of its user flags appears
                    // in the censored flag list, compared case-insensitively.
                    if (MonitoringPoint.strCensoredFlags != "") // if flags are present, but don't match the passed userFlags, don't count this.
                        foreach (char c in dp.userFlags)
                            if (MonitoringPoint.strCensoredFlags.ToLower().Contains(c.ToString().ToLower()))
                            {
                                bExtraFlagPresent = true;
                                break;
                            }

                    if (dp is NonDetect || bExtraFlagPresent)
                        theHollows.Add(dp);
                }
                if (theHollows.Count > 0)
                {
                    bDoHollow = true;
                    MonitoringPoint mpTemp = ds[0].MP;
                    // When it exists, the hollow series is index 2, which moves the confidence
                    // band series to indices 3 and 4.
                    Series so3 = new Series(mpTemp.strNameNoGradient + " hollow");
                    ArrayDataProvider array3 = new ArrayDataProvider(theHollows.toDoubleArray(false));
                    so3.BindComponent(SeriesComponent.YData, array3, "");
                    array3 = new ArrayDataProvider(theHollows.toDateTimeArray());
                    so3.BindComponent(SeriesComponent.XData, array3, "");
                    gsnwcTimeSeries.Chart.AddSeries(so3);
                    SeriesDrawing sdp3 = gsnwcTimeSeries.Chart.GetSeriesDrawing(2);
                    sdp3.MarkerOutlineEnabled = true;
                    // The outline and line color follow the point's own color only when colors
                    // apply to all reports; black-and-white output overrides both with black.
                    sdp3.Symbol.Outline.Color = MonitoringPoint.bColorsApplyToAllReports ? mpTemp.color : Program.clrDefaultIntraColor;
                    sdp3.MarkerLine.Color = MonitoringPoint.bColorsApplyToAllReports ? mpTemp.color : Program.clrDefaultIntraColor;
                    if (Program.optionsInUse.cbxBlackAndWhiteOutput.Checked)
                    {
                        sdp3.MarkerLine.Color = Color.Black;
                        sdp3.Symbol.Outline.Color = Color.Black;
                    }
                    sdp3.SymbolsOn = mpTemp.bShowSymbol;
                    sdp3.LinesOn = false;
                    sdp3.Symbol.Shape = sdp.Symbol.Shape;
                    sdp3.Symbol.Size = (sdp3.Symbol.Size / 2);
                    sdp3.Symbol.Background.Color = Color.White;
                    sdp3.DisplayInLegend = false;
                }
            }
            if (Program.optionsInUse.tr_cbxCIAroundTrendLine.Checked)
            {
                // The band is drawn for a significant trend, or for any trend when the
                // only-when-significant option is off.
                if (bExceeds || !Program.optionsInUse.tr_cbxOnlyWhenTrendIsSignificant.Checked)
                {
                    if (N < 8)
                    {
                        Log.log("Confidence Interval around trend line requires n >= " + 8.ToString() + " (your n is " + N.ToString() + ")", Log.LogPriority.d_alsoBatchLog);
                    }
                    else
                    {
                        // dSumX is the mean square of the year offsets from the mean date over N -
                        // 1; it is multiplied back by (N - 1) in the width formula, giving the sum
                        // of squared year offsets.
                        double dN = N;
                        double dSumX = 0;
                        foreach (DataPoint dp in dsResiduals)
                            dSumX += Math.Pow((dp.date - dtAverageDate).Days / 365.24, 2);
                        dSumX /= (dN - 1);
                        // The entered percent is converted to a per-tail fraction, e.g. 95 gives
                        // 0.05; it is passed doubled to the F quantile, which takes a two-tailed
                        // level, and the log line shows it doubled.
                        double dPerTailPercentConfidence = (100.0 - Util.safeDoubleParse(Program.optionsInUse.tr_mtbxPercentCI.Text, "percent confidence interval around slope", 95.0)) / 100;
                        Log.log("Adding confidence interval at per-tail alpha = " + dPerTailPercentConfidence * 2);
                        Title title = gsnwcTimeSeries.Chart.ChartTitle;
                        // A per-tail value of 0.05 adds "95% Confidence Band" to the chart title.
                        title.Text = title.Text + " and " + ((1.0 - dPerTailPercentConfidence) * 100.0).ToString() + "% Confidence Band";
                        // The F quantile with 2 and N - 2 degrees of freedom enters the half-width
                        // as sqrt(2 * MSE * F * (1/N + x² / sum of squared offsets)), where x is
                        // years from the mean date. The band is therefore narrowest at the mean
                        // date and widens toward both ends.
                        double dFTabulated = Stats.invfdistribution(2, N - 2, 2 * dPerTailPercentConfidence);
                        int iNPointPairs = 40;
                        // The field is reassigned to 41 positions, spaced the same way as the
                        // trend line's, and both band series bind to this array.
                        adtConfBandXs = new DateTime[iNPointPairs + 1];
                        for (int i = 0; i <= iNPointPairs; i++)
                            adtConfBandXs[i] = ds[0].date + new TimeSpan((int)(((double)(ds[N - 1].date - ds[0].date).Days / (double)iNPointPairs) * (i + 0.5)), 0, 0, 0);
                        afConfBandLowYs = new double[iNPointPairs + 1];
                        afConfBandHighYs = new double[iNPointPairs + 1];

                        for (int iConf = 0; iConf <= iNPointPairs; iConf++)
                        {
                            double dYears = ((adtConfBandXs[iConf] - dtAverageDate).Days / 365.24) + (((adtConfBandXs[iConf] - dtAverageDate).Hours / 24.0) / 365.24); // you can't add Day, so add Hour
                            double dYHat = dAverageX + dBetaHat * dYears;
                            double dVariable = Math.Sqrt(2 * dSquaredErr * dFTabulated * (1.0 / dN + (dYears * dYears) / ((dN - 1) * dSumX)));
                            afConfBandLowYs[iConf] = dYHat - dVariable;
                            afConfBandHighYs[iConf] = dYHat + dVariable;
                            // The band limits are untransformed one by one, the same way as the
                            // trend line.
                            if (!Program.optionsInUse.tr_cbxPlotTransformedValues.Checked && !transThatPassedForBestW.nonTransform)
                            {
                                afConfBandLowYs[iConf] = transThatPassedForBestW.untransform(afConfBandLowYs[iConf], false);
                                afConfBandHighYs[iConf] = transThatPassedForBestW.untransform(afConfBandHighYs[iConf], false);
                            }
                        }

                        // This optionally computes the band at each measured date and registers
                        // the two sets as printable points named LCL and UCL. Their user flags are
                        // cleared so the copies carry no flags from the measured points.
                        if (Program.optionsInUse.tr_cbxIncludeTextOnInteractionWithLimitLines.Checked)
                        {
                            DataStore dsCIHighs = new DataStore();
                            DataStore dsCILows = new DataStore();
                            for (int i = 0; i < ds.Count; i++)
                            {
                                double dYears = ((ds[i].date - dtAverageDate).Days / 365.24) + (((ds[i].date - dtAverageDate).Hours / 24.0) / 365.24); // you can't add Day, so add Hour
                                double dYHat = dAverageX + dBetaHat * dYears;
                                double dVariable = Math.Sqrt(2 * dSquaredErr * dFTabulated * (1.0 / dN + (dYears * dYears) / ((dN - 1) * dSumX)));
                                DataPoint dp1 = ds[i].clone();
                                DataPoint dp2 = ds[i].clone();
                                dp1.userFlags = "";
                                dp2.userFlags = "";
                                dp1.fTransformedVal = dYHat + dVariable;
                                dp2.fTransformedVal = dYHat - dVariable;
                                dsCIHighs.Add(dp1);
                                dsCILows.Add(dp2);
                            }
                            MonitoringPoint.addFakeMPForPrinting("LCL", "d", dsCILows);
                            MonitoringPoint.addFakeMPForPrinting("UCL", "d", dsCIHighs);
                        }

                        Series so4 = new Series();
                        ArrayDataProvider array4 = new ArrayDataProvider(afConfBandLowYs);
                        so4.BindComponent(SeriesComponent.YData, array4, "");
                        array4 = new ArrayDataProvider(adtConfBandXs);
                        so4.BindComponent(SeriesComponent.XData, array4, "");
                        gsnwcTimeSeries.Chart.AddSeries(so4);
                        // The drawing index depends on whether the hollow series was added,
                        // because indices follow the order of AddSeries.
                        SeriesDrawing sdp4 = gsnwcTimeSeries.Chart.GetSeriesDrawing((bDoHollow ? 3 : 2));
                        sdp4.MarkerType = MarkerType.DownTriangle;
                        sdp4.MarkerLine.Color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.DarkSlateGray;
                        sdp4.MarkerLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

                        Series so5 = new Series();
                        ArrayDataProvider array5 = new ArrayDataProvider(afConfBandHighYs);
                        so5.BindComponent(SeriesComponent.YData, array5, "");
                        array5 = new ArrayDataProvider(adtConfBandXs);
                        so5.BindComponent(SeriesComponent.XData, array5, "");
                        gsnwcTimeSeries.Chart.AddSeries(so5);
                        SeriesDrawing sdp5 = gsnwcTimeSeries.Chart.GetSeriesDrawing((bDoHollow ? 4 : 3));
                        sdp5.MarkerType = MarkerType.DownTriangle;
                        sdp5.MarkerLine.Color = Program.optionsInUse.cbxBlackAndWhiteOutput.Checked ? Color.Black : Color.DarkSlateGray;
                        sdp5.MarkerLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    }
                }
            }

            // The x-axis shows only two labels, the first and last dates of the sorted data.
            CustomLabelGenerator labelGenerator = new CustomLabelGenerator();
            labelGenerator.astrLabels = new string[] { ds[0].date.ToShortDateString(), ds[N - 1].date.ToShortDateString() };
            gsnwcTimeSeries.Chart.Grid.Axis3DX.AxisLabelGenerator = labelGenerator;

            // On a 3D chart the first and last dates are also placed as transparent annotations
            // under the grid's bottom-left corner, offset from the grid's location and margins.
            if (Program.optionsInUse.cbx3D.Checked)
            {
                Annotation annoTF = new Annotation("yAxisMin");
                annoTF.TextFormat.Font = new Font(ini.fontFamGraph, 10.0f);
                annoTF.Text = ds[0].date.ToShortDateString();
                annoTF.TextFormat.HorizontalAlignment = StringAlignment.Near;
                annoTF.TextFormat.VerticalAlignment = StringAlignment.Far;
                annoTF.AutoSizeText = false;
                annoTF.Background.Transparency = 100;
                annoTF.IsSelectable = false;
                annoTF.Location = new Point(gsnwcTimeSeries.Chart.Grid.Location.X + gsnwcTimeSeries.Chart.Grid.MarginAxisLeft, 20 + gsnwcTimeSeries.Chart.Grid.Location.Y + gsnwcTimeSeries.Chart.Grid.Size.Height - (gsnwcTimeSeries.Chart.Grid.MarginAxisBottom + gsnwcTimeSeries.Chart.Grid.MarginAxisTop));
                gsnwcTimeSeries.Chart.AnnotationList.Add(annoTF);
                annoTF.CoupleToObject = CoupleToObject.Grid;
                annoTF.CoupleToEdge = CoupleToEdge.BottomLeft;

                annoTF = new Annotation("yAxisMax");
                annoTF.TextFormat.Font = new Font(ini.fontFamGraph, 10.0f);
                annoTF.Text = ds[N - 1].date.ToShortDateString();
                annoTF.TextFormat.HorizontalAlignment = StringAlignment.Near;
                annoTF.TextFormat.VerticalAlignment = StringAlignment.Far;
                annoTF.AutoSizeText = false;
                annoTF.Background.Transparency = 100;
                annoTF.IsSelectable = false;
                annoTF.Location = new Point(gsnwcTimeSeries.Chart.Grid.Location.X + gsnwcTimeSeries.Chart.Grid.Size.Width - gsnwcTimeSeries.Chart.Grid.MarginAxisLeft, 20 + gsnwcTimeSeries.Chart.Grid.Location.Y + gsnwcTimeSeries.Chart.Grid.Size.Height - (gsnwcTimeSeries.Chart.Grid.MarginAxisBottom + gsnwcTimeSeries.Chart.Grid.MarginAxisTop));
                gsnwcTimeSeries.Chart.AnnotationList.Add(annoTF);
                annoTF.CoupleToObject = CoupleToObject.Grid;
                annoTF.CoupleToEdge = CoupleToEdge.BottomLeft;
            }

            gsnwcTimeSeries.Chart.Legend.IsVisible = false;
            Annotation annoStats = new Annotation("Stats");
            // The stats annotation shows the slope per year, named with the transformation's short
            // name when one is in use, together with alpha, t, the signed critical value and the
            // trend verdict.
            annoStats.Text = "n = " + N.ToString() + Environment.NewLine + (dPercentND > 0 ? Util.autoFormat(dPercentND) + "% NDs" + Environment.NewLine : "") +
                            Environment.NewLine + "Slope = " + Util.autoFormat(dBetaHat) + Environment.NewLine + (!transThatPassedForBestW.nonTransform ? transThatPassedForBestW.shortName() + " " : "") + "units/year." + Environment.NewLine + Environment.NewLine +
                            "alpha = " + Util.autoFormat(fAlpha) + Environment.NewLine +
                            "t = " + Util.autoFormat(t) + Environment.NewLine +
                            "critical = " + Util.autoFormat(dTabulatedT) + Environment.NewLine + Environment.NewLine +
                            strTrendTest + Environment.NewLine;

            // The analysis text, with "transformation" changed as shown, is split by cheapFormat
            // with 18, and each piece goes on its own line.
            foreach (String s in Util.cheapFormat(strLinearRegressionAnalysis.Replace("transformation", "trans$formation"), 18))
                annoStats.Text += Environment.NewLine + s;
            if (Program.optionsInUse.tr_cbxRemoveOutliers.Checked)
            {
                annoStats.Text += Environment.NewLine;
                foreach (String s in Util.cheapFormat(Outliers.autoOutlierText().TrimStart(' ').Replace(" on the background data", " "), 18))
                    annoStats.Text += Environment.NewLine + s;
            }
            // This note appears when outlier removal left too few values for the band that was
            // requested.
            if (Program.optionsInUse.tr_cbxCIAroundTrendLine.Checked && N < 8)
            {
                annoStats.Text += Environment.NewLine + Environment.NewLine + "Confidence band re-" + Environment.NewLine + "quires n >= " + 8.ToString() + ".";
            }
            annoStats.Size = new Size((int)(160 * Program.optionsInUse.fFontScale), 330);
            annoStats.Location = new Point(gsnwcTimeSeries.Chart.Grid.Size.Width + gsnwcTimeSeries.Chart.Grid.Location.X, 90);
            annoStats.TextFormat.Font = new Font(ini.fontFamGraph, 7 * Program.optionsInUse.fFontScale);
            annoStats.Anchor = GSAnchorStyles.Left;
            annoStats.AutoSizeText = false;
            gsnwcTimeSeries.Chart.AnnotationList.Add(annoStats);

            // The censored-symbol note is added only when a hollow series was drawn; its text and
            // position come from the ini settings.
            if (bDoHollow)
            {
                Annotation hollowsEXP = new Annotation("hollow symbols");
                hollowsEXP.Text = ini.GRAPH__CENSORED_TEXT;
                hollowsEXP.Location = new Point(ini.GRAPH__CENSORED_TEXT_LOCATION_X, ini.GRAPH__CENSORED_TEXT_LOCATION_Y);
                hollowsEXP.Background.Transparency = 100;
                hollowsEXP.Size = new Size((int)(200 * Program.optionsInUse.fFontScale), (int)(23 * Program.optionsInUse.fFontScale));
                hollowsEXP.TextFormat.Font = new System.Drawing.Font(ini.fontFamGraph, 6 * Program.optionsInUse.fFontScale);
                gsnwcTimeSeries.Chart.AnnotationList.Add(hollowsEXP);
            }

            gsnwcTimeSeries.ToolTipEnabled = true;
            // Layout is recalculated before the axis maximum is read for the label format, and
            // again afterwards so the new format takes effect.
            gsnwcTimeSeries.Chart.RecalcLayout();
            gsnwcTimeSeries.Chart.Grid.AxisY.LabelFormatMask = Util.getFormatString(gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMaxValue());
            gsnwcTimeSeries.Chart.Grid.Axis3DY.LabelFormatMask = Util.getFormatString(gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMaxValue());
            gsnwcTimeSeries.Chart.RecalcLayout();
            // The row values are quoted and comma-separated: per-year slope, t, critical, trend
            // found, N, percent NDs, whether normality was tested, transformation, alpha, and
            // "Param." marking this as the parametric test.
            Program.currentSummaryTable.AddOneRow(ds[0].MP.strName, "'" + Util.autoFormat(dBetaHat) +
                                                 "','" + Util.autoFormat(t) + "','" + Util.autoFormat(dTabulatedT) + "','" + (bExceeds ? "Yes" : "No") + "','" + N.ToString() + "','" + Util.autoFormat(dPercentND) + "','" + strNormalityTestRan + "','" + transThatPassedForBestW.shortName() + "','" + fAlpha.ToString() + "','Param.',' ',true");

            // Limit lines are drawn on the same scale as the plotted values.
            if (Program.optionsInUse.tr_cbxPlotTransformedValues.Checked)
            {
                addLimitFromDB(transThatPassedForBestW);
            }
            else
            {
                addLimitFromDB(new Stats.Transformation(Stats.Transformation.WhatTransformation.None));
            }

            // The user minimum is lowered to the calculated minimum so that the lowest plotted
            // value is not cut off.
            if (gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMinValue() < gsnwcTimeSeries.Chart.Grid.AxisY.MinAxisValueUser)
            {
                gsnwcTimeSeries.Chart.Grid.AxisY.MinAxisValueUser = gsnwcTimeSeries.Chart.Grid.AxisY.GetCalculatedMinValue();
            }
            // In interactive runs the user is asked for Y limits; answers that are not numeric
            // leave the scale unchanged, and exceptions from either prompt are ignored.
            if (Program.optionsInUse.cbxUserSetScale.Checked && !Program.bBatchMode)
            {
                gsnwcTimeSeries.Chart.Grid.AxisY.AxisScale = AxisScaleType.User;
                try
                {
                    String strYMin = Util.ask("Enter Y Min:", gsnwcTimeSeries.Chart.Grid.AxisY.GetActiveMinValue().ToString());
                    if (Stats.isNumber(strYMin))
                    {
                        gsnwcTimeSeries.Chart.Grid.AxisY.MinAxisValueUser = Double.Parse(strYMin);
                        gsnwcTimeSeries.Chart.Grid.Axis3DY.MinAxisValueUser = gsnwcTimeSeries.Chart.Grid.AxisY.MinAxisValueUser;
                    }
                }
                catch (Exception) { }
                try
                {
                    String strYMax = Util.ask("Enter Y Max:", gsnwcTimeSeries.Chart.Grid.AxisY.GetActiveMaxValue().ToString());
                    if (Stats.isNumber(strYMax))
                    {
                        gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser = Double.Parse(strYMax);
                        gsnwcTimeSeries.Chart.Grid.Axis3DY.MaxAxisValueUser = gsnwcTimeSeries.Chart.Grid.AxisY.MaxAxisValueUser;
                    }
                }
                catch (Exception) { }
            }
            return true;
        }
    }
}
