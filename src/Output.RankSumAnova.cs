/*
 * Runs two group-comparison tests for the report form and writes their results: a Kruskal-Wallis
 * non-parametric ANOVA, which also serves as the intrawell and interwell rank sum, and a
 * parametric F-test ANOVA with Bonferroni contrasts. Both methods check group sizes and variation,
 * run the test through the npanova or panova object, and build the report narrative as one
 * "~"-separated string in Program.genericObject. Each method also adds rows to
 * Program.currentSummaryTable. PANOVA works on Program.gValues in place and falls back to rankSum
 * when non-detects are too many, normality fails or variances are unequal, passing an explanation
 * that rankSum appends to its text. Both methods share the form fields bIntra, bExceeds,
 * strIntraWellName and bUseCombinedDataPage, and the global Program.header.
 */
using System;
using System.Windows.Forms;
using SO = Belrilin.Output;

namespace Belrilin
{
    public partial class Output : Form
    {
        // This class, used to create the Sum Tab entries, can also go in to related statistical functions grabbing data options
        // and grab other options that are not used to control the statistical functions inside those functions.


        public bool rankSum(bool intra, string explanation, string shortExplanation, bool bTwoTail, bool bUseGenericObject, bool bWasInterCC)
        {
            // When bUseGenericObject is true, Program.genericObject must hold a DataStore on entry
            // or the cast throws. The cast has to come first, because the method later overwrites
            // genericObject with the report string. Later reassignments change only this local
            // gValues, not Program.gValues.
            DataStore gValues = bUseGenericObject ? (DataStore)Program.genericObject : Program.gValues;

            // Copied to the form field so that other members see the mode. The interwell
            // control-chart branch below clears it again even when intra was passed as true.
            bIntra = intra;
            // The branches below fill these with wording fragments, and the contents don't match
            // the names. sDegreesOfFreedom holds "a DIFFERENCE" or "NO DIFFERENCE", and sAlpha
            // holds the plural suffix "s" or "".
            string sIsSignDiff, sGreaterLess2, sIsorAre, sDegreesOfFreedom, sAlpha, sInRejectNoFail;

            // Starting alpha, before the well-count adjustment, the option overrides, two-tail
            // halving and the 0.002 floor that follow.
            float fAlpha = 0.05f;
            // Number of selected compliance monitoring points, which drives the Bonferroni-style
            // split of alpha just below.
            int nWells = gValues.complianceData().selectedMPIndices().Count;

            // IMPORTANT: D tests at the 5% Level! and Dunn
            if (!Program.optionsInUse.an_cbxUseModifiedAlpha.Checked)
            {
                // Alpha is split across compliance points only when the ANOVA modified-alpha
                // option is off. For example, 3 wells gives 0.05/3 ≈ 0.0167, while 6 or more wells
                // uses a flat 0.01.
                if (nWells > 5)
                    fAlpha = 0.01f;
                else
                    fAlpha = 0.05f / nWells;
            }

            // Three modes: interwell control chart, intrawell rank sum, and plain multi-group NP
            // ANOVA. Each sets its own log line, header and alpha override.
            if (bWasInterCC)
            {
                // RECORD STATISTICAL ACTIVITY IN LOG
                Log.log("Running Interwell Rank Sum, " + Program.currentConstituent, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
                // log the statistical results area
                if (gValues.Count == 0)
                    return false;
                // The report header is set before the run, and cleared later if npanova.run fails.
                Program.header = "Rank Sum";

                // Rank sum runs don't use the combined data page.
                bUseCombinedDataPage = false;

                // In the rank-sum modes the "ot_" alpha option replaces any alpha computed above.
                // The plain ANOVA branch reads the "an_" option instead.
                if (Program.optionsInUse.ot_cbxUseModifiedAlpha.Checked)
                    fAlpha = Util.safeFloatParse(Program.optionsInUse.ot_mtbxAlpha.Text, "alpha", 0.05f);

                // Forces interwell wording, and selects which summary row is written at the end,
                // even if the caller passed intra as true.
                bIntra = false;

            }

            else if (bIntra)
            {
                // adjust the datastore if this is to be an intra
                if (strIntraWellName == "n/a")
                    strIntraWellName = Program.adjustDataForIntra(ref gValues);
                // RECORD STATISTICAL ACTIVITY IN LOG
                Log.log("Running Rank Sum, " + Program.currentConstituent + ", " + intraWellName, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
                // log the statistical results area
                if (gValues.Count == 0)
                    return false;
                // Same header as the interwell branch; intra and interwell runs differ later only
                // in wording and summary rows.
                Program.header = "Rank Sum";

                // Intra runs also skip the combined data page.
                bUseCombinedDataPage = false;

                // The rank-sum alpha override applies to intra runs as well.
                if (Program.optionsInUse.ot_cbxUseModifiedAlpha.Checked)
                    fAlpha = Util.safeFloatParse(Program.optionsInUse.ot_mtbxAlpha.Text, "alpha", 0.05f);
            }

            else
            {
                // RECORD STATISTICAL ACTIVITY IN LOG
                Log.log("Running NP ANOVA, " + Program.currentConstituent, Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
                // Unlike the other two branches, this one does not return early on an empty data
                // store before the size checks.
                Program.header = "Non-Parametric ANOVA";

                //find the alpha and put it in the datastore
                if (Program.optionsInUse.an_cbxUseModifiedAlpha.Checked)
                    fAlpha = Util.safeFloatParse(Program.optionsInUse.an_mtbxAlpha.Text, "alpha", 0.05f);
            }

            //  CA testing for n >=9 is different from the standard of 3 for anova as a result
            int minGroupN = 3;
            // Text form of the minimum, used only in log and prompt messages.
            string minGroupNString = "3";
            // Under the CA standard the minimum group size rises to 9. The exception is an
            // explanation starting with this phrase, which PANOVA passes when the user chose NP
            // ANOVA despite fewer than 9 samples. The minimum then stays 3, so the run is not
            // blocked a second time.
            if (Program.strStandards == "CA" && 
                false == explanation.StartsWith("The minimum sample size requirement for Nonparametric ANOVA was violated")
           )
                {
                // CA minimum for the non-parametric test.
                minGroupN = 9;
                minGroupNString = "9 (CA standard)";
            }

            // Entered when the smallest group is under the minimum or fewer than two groups are
            // selected.
            if (gValues.minGroupSize() < minGroupN || gValues.selectedMPIndices().Count < 2)
            {
                // With two or fewer groups, dropping a short group would leave fewer than two, so
                // the report is abandoned without prompting. For example, groups of 8 and 12 under
                // the CA rule would leave only one group.
                if (gValues.selectedMPIndices().Count <= 2)
                {
                    // Logged to the batch log as well, so batch runs record why the report is
                    // missing.
                    Log.log("REPORT NOT PRODUCED: insufficient data.  Required are at least 2 groups with at least " + minGroupNString + " points each.", Log.LogPriority.d_alsoBatchLog);
                    return false;
                }

                // In batch mode no prompt is shown, and short groups are dropped automatically.
                string sContinue = "Yes";
                if (!Program.bBatchMode)
                    sContinue = Util.request("Non-Parametric ANOVA requires a minimum of " + minGroupNString + " samples per " + Program.strMP.ToLower()
                    + ".  The following groups have insufficient sample size: "
                    + gValues.MPsWithLessThanN(minGroupN)
                    + ".  Exclude and continue?", MessageBoxIcon.Question, new string[] { "Yes", "Stop" });
                // Any answer other than "Yes", including "Stop", cancels the report.
                if (sContinue != "Yes")
                {
                    // Reports the actual smallest group size next to the required minimum.
                    Log.log("REPORT NOT PRODUCED: Insufficient data.  Minimum is " + minGroupNString + " per group, yours is " + gValues.minGroupSize().ToString() + ")", Log.LogPriority.d_alsoBatchLog);
                    return false;
                }
                // The reduced data store replaces only the local gValues; Program.gValues is not
                // reassigned here.
                gValues = gValues.removeMPsWithLessThanN(minGroupN);
                // Checked again, because removing short groups can leave fewer than two groups.
                if (gValues.selectedMPIndices().Count < 2)
                {
                    // Same message as the earlier group-count check.
                    Log.log("REPORT NOT PRODUCED: insufficient data.  Required are at least 2 groups with at least " + minGroupNString + " points each.", Log.LogPriority.d_alsoBatchLog);
                    return false;
                }
            }


            // If every value is identical, all ranks tie and the Kruskal-Wallis statistic carries
            // no information, so no report is produced.
            if (!Stats.variation(gValues.toDoubleArray(false)))
            {
                // Logged with a blank line before it, like the run header.
                Log.log("REPORT NOT PRODUCED: No variation in data", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
                return false;
            }

            // Two-tailed testing halves the per-tail alpha, for example 0.05 to 0.025, and widens
            // the wording to "higher or lower".
            if (bTwoTail)
            {
                // Halving happens before the floor check below, so the floor applies to the
                // per-tail value.
                fAlpha = fAlpha / 2f;
                // Wording used in the contrast-test sentence.
                sGreaterLess2 = "higher or lower";
                // Inserted into the contrast-test sentence, so the one-tailed case keeps single
                // spacing.
                sIsorAre = " (2 tailed) ";
                // Plain log line noting the two-tailed run.
                Log.log("two tailed");
            }
            else
            {
                // One-tailed tests only look for compliance values above background.
                sGreaterLess2 = "higher";
                // Keeps single spacing in the contrast-test sentence.
                sIsorAre = " ";
            }

            // Alphas below 0.002 are raised to 0.002. For example, a modified alpha of 0.003 run
            // two-tailed becomes 0.0015 and is then raised to 0.002. By contrast, 6 wells
            // two-tailed gives 0.005, which is kept.
            if (fAlpha < 0.002f)
            {
                // The message shows the alpha value before substitution.
                Log.log("Alpha < 0.002 cannot be used in NP ANOVA.  Your alpha is " + Util.autoFormat(fAlpha) + ": 0.002 will be substituted.", Log.LogPriority.d_alsoBatchLog);
                // This clamped value is what npanova.run receives and what the report prints.
                fAlpha = 0.002f;
            }

            
            // Runs the Kruskal-Wallis test and contrasts on the final data and alpha. All npanova
            // values read below come from this call.
            if (!npanova.run(gValues, fAlpha))
            {
                // Cleared so that no header is shown for a report that was not produced.
                Program.header = "";
                // The caller receives false.
                return false;
            }


            // Wording comparing the calculated statistic with the chi-squared value.
            string txtHigherLower;
            // bExceeds is set true only on a significant result. The non-significant branch leaves
            // it with whatever value it already had.
            if (npanova.significant())
            {
                // A significant result means the statistic exceeded the chi-squared value.
                txtHigherLower = "greater than";
                // Fills the "indicates ... between the medians" slot of the sentence.
                sDegreesOfFreedom = "a DIFFERENCE";
                // An intra test compares exactly two groups, so the wording is "one" against "the
                // other".
                if (bIntra)
                {
                    // Wording for a significant intra result.
                    sIsSignDiff = "one";
                    // Wording for the intra comparison target.
                    sInRejectNoFail = "the other";
                }
                else
                {
                    // With several groups, significance only shows that at least one group
                    // differs.
                    sIsSignDiff = "at least one";
                    // Wording for the multi-group comparison target.
                    sInRejectNoFail = "another";
                }
                // Marks the result as exceeding; this feeds the control-chart summary row at the
                // end.
                bExceeds = true;
            }
            else
            {
                // Wording for a non-significant result.
                txtHigherLower = "less than or equal to";
                // Compared by value at the background-versus-compliance check further down, so
                // this exact text matters.
                sDegreesOfFreedom = "NO DIFFERENCE";
                if (bIntra)
                {
                    // Wording for a non-significant intra result.
                    sIsSignDiff = "neither";
                    // Same comparison target as the significant intra case.
                    sInRejectNoFail = "the other";
                }
                else
                {
                    // Wording for a non-significant multi-group result.
                    sIsSignDiff = "no";
                    // Same comparison target as the significant multi-group case.
                    sInRejectNoFail = "another";
                }
            }

            // Plural suffix for "degree", for example 1 → "degree", 3 → "degrees".
            if (npanova.df_aka_nGroups_minus_1 == 1)
                sAlpha = "";
            else
                sAlpha = "s";

            // Date order is needed so that the first and last entries below give the observation
            // date range. The sort reorders gValues.
            gValues.sort(DataPointComparer.SortOrder.Date);
            // Either appends a deseasonalized note or supplies the comma that ends the date
            // clause.
            string strDeseason = gValues.bDeseasonalized ? " (deseasonalized)" : ",";

            // From here genericObject holds the report text, not a DataStore. The date range comes
            // from the first and last entries of the sorted array.
            Program.genericObject = "For observations made between " + gValues.toDateTimeArray()[0].ToShortDateString() + " and " + gValues.toDateTimeArray()[gValues.Count - 1].ToShortDateString() + strDeseason
                + " the non-parametric analysis of variance" + (bIntra ? " (rank sum)" : "") + " test indicates "
                + sDegreesOfFreedom + " between the medians of the groups tested at the 5% significance level. Because the calculated Kruskal-Wallis statistic is "
                + txtHigherLower + " the Chi-squared value, we conclude that "
                + sIsSignDiff + " group has a significantly different median concentration of this constituent when compared to "
                + sInRejectNoFail + " group.";

            // H' is reported as the calculated statistic whether or not ties were present.
            Program.genericObject += "~~Calculated Kruskal-Wallis statistic = " + Util.autoFormat(npanova.hPrime);
            // The chi-squared value is printed raw here; the summary rows format it with
            // autoFormat.
            Program.genericObject += "~~Tabulated Chi-Squared value = " + npanova.chi_square + " with " + npanova.df_aka_nGroups_minus_1 + " degree" + sAlpha + " of freedom at the 5% significance level.";
            // Tie groups decide which explanation is added and whether both H and H' are listed.
            Program.genericObject += "~~There were " + npanova.nTieGroups + " groups of ties in the data" + (npanova.nTieGroups > 0 ? ", consequently the Kruskal-Wallis statistic (H) was adjusted. The adjusted statistic (H') was utilized to determine if the medians were equal." : ", so no adjustment to the Kruskal-Wallis statistic (H) was necessary.");
            // Both statistics are listed only when ties caused an adjustment.
            if (npanova.nTieGroups > 0)
            {
                // Unadjusted statistic.
                Program.genericObject += "~Kruskal-Wallis statistic (H) = " + Util.autoFormat(npanova.h);
                // Tie-adjusted statistic, the one compared with chi-squared.
                Program.genericObject += "~Adjusted Kruskal-Wallis statistic (H') = " + Util.autoFormat(npanova.hPrime);
            }

            // The contrast section, the note and the caller's explanation are added only when
            // npanova ran its contrast test. Otherwise the explanation text does not appear in the
            // report.
            if (npanova.contrastTestWasRun)
            {
                // Intra wording uses "the" because there is a single compliance group.
                Program.genericObject += "~~The contrast test" + sIsorAre + "was performed to determine if " + (bIntra ? "the" : "any") + " compliance group concentration was significantly " + sGreaterLess2 + " than the background concentration. ";
                if (bIntra)
                {
                    // An intra test has a single contrast, stored at index 0.
                    if (npanova.contrastSigCount() > 0)
                        sIsSignDiff = " a ";
                    else
                        sIsSignDiff = " NO ";
                    // Reports the intra difference and the contrast value from index 0.
                    Program.genericObject += "The contrast test found" + sIsSignDiff + "statistically significant difference: difference = " + Util.autoFormat(npanova.differences[0]) + ", contrast = "
                        + Util.autoFormat(npanova.crit_values[0]) + ".";
                }
                else
                {
                    // Reports the number of significant compliance points, or "none".
                    Program.genericObject += "The contrast test indicates statistical significance in " + (npanova.contrastSigCount() > 0 ? npanova.contrastSigCount().ToString() : "none") + " of the compliance " + Program.strMP.ToLower() + "s.";

                    // Heading for the contrast table.
                    Program.genericObject += "~~Contrast table:";
                    // The table rows go between the <TABLE> and </TABLE> markers.
                    Program.genericObject += "~<TABLE>~";
                    // Columns are padded to 15 characters so that rows line up.
                    Program.genericObject += Program.strMP.PadRight(15) + "Difference".PadRight(15) + "Contrast".PadRight(15) + "Significant?";
                    // Iterates over every contrast slot, and slots with a null monitoring point
                    // name are skipped.
                    for (int m = 0; m < npanova.crit_values.Length; m++)
                    {
                        // Only named points produce a table line and a summary row.
                        if (npanova.monitoring_points[m] != null)
                        {
                            // Two-tailed runs replace each difference with its absolute value in
                            // npanova's own array, so the table and summary row below both compare
                            // magnitudes. For example, -4.2 against a contrast of 3.0 becomes 4.2
                            // and counts as "Yes".
                            if (bTwoTail)
                                npanova.differences[m] = Math.Abs(npanova.differences[m]);
                            // A table line is marked significant when the difference exceeds the
                            // contrast value.
                            Program.genericObject += "~" + npanova.monitoring_points[m].PadRight(15) + Util.autoFormat(npanova.differences[m]).PadRight(15) + Util.autoFormat(npanova.crit_values[m]).PadRight(15) + (npanova.differences[m] > npanova.crit_values[m] ? "Yes" : "No");
                            // Control-chart reports write one combined row at the end instead of
                            // one row per compliance point.
                            if (Program.currentSummaryTable.ReportType != SummaryTable.reportType.ControlChart)
                                Program.currentSummaryTable.AddOneRow(npanova.monitoring_points[m],
                                    "'" + Util.autoFormat(npanova.differences[m])
                                    + "','" + Util.autoFormat(npanova.crit_values[m])
                                    + "','" + ((npanova.differences[m] > npanova.crit_values[m]) || (Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail()) && -1 * npanova.differences[m] > npanova.crit_values[m] ? "Yes" : "No")
                                    + "','" + Util.autoFormat(fAlpha)
                                    + "','" + gValues.backgroundDataSharedMemory().selectedMPNamesCommaDelimited(45)
                                    + "','" + "n/a" + "','" + (npanova.significant() ? "Yes" : "No") + "','" + Util.autoFormat(npanova.hPrime) + "','" + Util.autoFormat(npanova.chi_square) + "','0.05" + "','NP" + shortExplanation
                                    + "',' ',true"
                                );
                        }
                    }
                }

                // Plural suffix for the contrast degrees of freedom.
                if (npanova.df_aka_nCompWells == 1)
                    sAlpha = "";
                else
                    sAlpha = "s";
                // Alpha is shown as a percentage, for example 0.025 → "2.5%". Multi-group runs add
                // that this error level applies to each comparison.
                Program.genericObject += "~</TABLE>~~The critical (contrast) value was computed with " + npanova.df_aka_nCompWells + " degree" + sAlpha + " of freedom and a " + Util.autoFormat(fAlpha*100f) + "% error level" + (bIntra ? "." : " for each " + Program.strMP.ToLower() + " comparison.");

                // Handles an overall test that is significant while no single contrast is. The
                // check relies on sDegreesOfFreedom holding the exact text set above.
                if (npanova.contrastSigCount() == 0 && sDegreesOfFreedom != "NO DIFFERENCE")
                {
                    // Compares the mean of background values with the mean of compliance values to
                    // decide which explanatory note applies.
                    if (Stats.average(gValues.backgroundDataSharedMemory().toDoubleArray(false)) > Stats.average(gValues.complianceDataSharedMemory().toDoubleArray(false)))
                    {
                        // The note says background is the higher group; two-tailed runs add "or
                        // lower".
                        Program.genericObject += "  (Note: In this case, with Anova indicating differences that are not reflected in the contrast test, it should be concluded that it is the median of the Background data which is significantly higher" + ((Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail()) ? " or lower in the overall test" : "") + ".)";
                        // The bExceeds adjustment applies only to control-chart reports.
                        if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.ControlChart)
                        {
                            // For one-tailed control-chart runs, a significance driven by higher
                            // background does not count as exceeding. The exception is when the
                            // INI key CONTROL_CHART/RANK_SUM_SUMTAB_SIG_BG_HIGH is "true".
                            if (!bTwoTail && Program.getFromINI("CONTROL_CHART", "RANK_SUM_SUMTAB_SIG_BG_HIGH", "false").ToLower() != "true")
                                bExceeds = false;
                        }
                    }
                    else
                    {
                        // Used when compliance averages are not below background yet no contrast
                        // is significant.
                        Program.genericObject += "  (Note: this is a rare case, with Anova indicating significant differences that are not reflected in the contrast test.  You may wish to consult a professional statistician.)";
                    }
                }

                // The caller's explanation, for example why the non-parametric test was
                // substituted, closes the contrast section.
                Program.genericObject += "~~" + explanation;
            }

            // Control-chart reports get one summary row. Other reports get one here only for intra
            // runs or runs without contrasts, because interwell contrast runs already added a row
            // per point.
            if (Program.currentSummaryTable.ReportType == SummaryTable.reportType.ControlChart)
                Program.currentSummaryTable.AddOneRow(intraWellName,
                    "'" + (bExceeds ? "Yes" : "No")
                    + "','" + "n/a"
                    + "','" + "n/a"
                    + "','" + gValues.backgroundDataSharedMemory().Count
                    + "','" + "n/a"
                    + "','" + "n/a"
                    + "','" + Util.autoFormat(gValues.backgroundDataSharedMemory().percentNDs(true, false))
                    + "','" + "None"
                    + "','" + (gValues.bDeseasonalized ? "Yes" : "No") + "','"
                    + "No" + "','"
                    + "Rank Sum " + shortExplanation + (bIntra && !bWasInterCC ? " Intra" : " Inter")
                    + "',' ',true"
                );
            else if (bIntra || !npanova.contrastTestWasRun)
                Program.currentSummaryTable.AddOneRow(bIntra ? intraWellName : "n/a",
                    "'" + (bIntra ? Util.autoFormat(npanova.differences[0]) : "n/a")
                    + "','" + (bIntra ? Util.autoFormat(npanova.crit_values[0]) : "n/a")
                    + "','" + (bIntra
                        ? ((npanova.differences[0] > npanova.crit_values[0] || (Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail()) && -1 * npanova.differences[0] > npanova.crit_values[0]) ? "Yes" : "No")
                        : "n/a")
                    + "','" + (bIntra ? Util.autoFormat(fAlpha) : "n/a")
                    + "','" + "n/a" + "','" + gValues.transformation.abbreviatedName() + "','" + (npanova.significant() ? "Yes" : "No") + "','" + Util.autoFormat(npanova.hPrime) + "','" + Util.autoFormat(npanova.chi_square) + "','0.05" + "','NP" + shortExplanation
                    + "',' ',true"
                );
            // Success: the report text is in Program.genericObject and the summary rows have been
            // added.
            return true;
        }
        /// <summary>
        /// Runs parametric ANOVA directly on Program.gValues. It removes short groups, applies a
        /// transformation in place and restores the untransformed data at the end. Every fallback
        /// calls rankSum with bUseGenericObject false, so rankSum reads Program.gValues in the same
        /// state. The fallback's result becomes this method's result.
        /// </summary>
        public bool PANOVA(bool intra)
        {

            // Holds a clone of the untransformed data so that it can be restored after the run.
            DataStore dataStore = null;
            bIntra = intra;
            // Defaults to no transformation. The normality step may replace it with null, which
            // means the data could not be normalized.
            Stats.Transformation transform = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
            // Collects text appended at the very end of the report: normality results, or the
            // warning when parametric ANOVA is forced.
            string extraExplanation = "";

            // Unlike in rankSum, adjustDataForIntra here receives Program.gValues by reference, so
            // the global data store is what gets adjusted.
            if (bIntra)
            {
                // adjust the datastore if this is to be an intra
                if (strIntraWellName == "n/a")
                    strIntraWellName = Program.adjustDataForIntra(ref Program.gValues);

                // Stops when the intra adjustment leaves no data.
                if (Program.gValues.Count == 0)
                    return false;

                // Intra runs use the combined data page unless deselected values are shown on data
                // pages.
                bUseCombinedDataPage = !Program.optionsInUse.cbxShowDeselectedValuesDataPages.Checked;
            }

            // RECORD STATISTICAL ACTIVITY IN LOG
            Log.log("Running Parametric ANOVA, " + Program.currentConstituent + (bIntra? ", " + intraWellName : ""), Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
            // Report header for this run.
            Program.header = "Parametric ANOVA";

            // Minimum samples per group for the parametric test.
            int minGroupN;
            // Text form of the minimum, used only in messages.
            string minGroupNString;
            // The CA standard requires 4 samples per group for the parametric test, and 3
            // otherwise.
            if (Program.strStandards == "CA")
            {
                // CA parametric minimum.
                minGroupN = 4;
                // Text used in the prompt and log.
                minGroupNString = "4 (CA standard)";
            }
            else
            {
                // Default parametric minimum.
                minGroupN = 3;
                // Text used in the prompt and log.
                minGroupNString = "3";
            }

            // Short groups can be dropped, and the group-count check follows so that it sees the
            // reduced set.
            if (Program.gValues.minGroupSize() < minGroupN)
            {
                // Batch mode drops short groups without asking.
                string sContinue = "Yes";
                if (!Program.bBatchMode)
                    sContinue = Util.request("ANOVA requires a minimum of " + minGroupNString + " samples per " + Program.strMP.ToLower()
                    + ".  The following groups have insufficient sample size: "
                    + Program.gValues.MPsWithLessThanN(minGroupN)
                    + ".  Exclude and continue?", MessageBoxIcon.Question, new string[] { "Yes", "Stop" });
                // Any answer but "Yes" cancels the report.
                if (sContinue != "Yes")
                {
                    // Logs the actual smallest group size next to the required minimum.
                    Log.log("REPORT NOT PRODUCED: Insufficient background data.  Minimum is " + minGroupNString + ", yours is " + Program.gValues.minGroupSize().ToString() + ".", Log.LogPriority.d_alsoBatchLog);
                    return false;
                }
                // The global data store itself is replaced, so later steps, fallbacks and callers
                // all see the reduced set.
                Program.gValues = Program.gValues.removeMPsWithLessThanN(minGroupN);
            }

            // ANOVA needs at least two groups to compare.
            if (Program.gValues.selectedMPIndices().Count < 2)
            {
                // Logged to the batch log as well.
                Log.log("REPORT NOT PRODUCED: Insufficient data (less than 2 groups)",Log.LogPriority.d_alsoBatchLog);
                return false;
            }

            // A standard deviation under 1e-7 is treated as no variation.
            if (Stats.standardDeviation(Program.gValues.toDoubleArray(false)) < 0.0000001)
            {
                // Same message as in rankSum.
                Log.log("REPORT NOT PRODUCED: No variation in data", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
                return false;
            }

            // CHECK THE PERCENT NDs
            double pctNDs = Program.gValues.percentNDs(true, false);
            // An empty cutoff box disables this check. Text that cannot be parsed falls back to
            // 90. For example, 95% non-detects against a cutoff of 90 switches to the
            // non-parametric test.
            if (Program.optionsInUse.an_mtbxNPWhenNDsGreaterThan.Text != "" && pctNDs > Util.safeDoubleParse(Program.optionsInUse.an_mtbxNPWhenNDsGreaterThan.Text, "ND cutoff", 90.0))
            {
                // Logs the actual percentage next to the cutoff.
                Log.log("Non-detects (" + Util.autoFormat(pctNDs) + "%) exceed user-adjustable maximum of " + Program.optionsInUse.an_mtbxNPWhenNDsGreaterThan.Text + "%.  Substituting non-parametric test.", Log.LogPriority.d_alsoBatchLog);
                // bUseGenericObject false makes rankSum use Program.gValues. The two-tail choice
                // comes from the option or from Util.autoTwoTail.
                return rankSum(bIntra, "Non-parametric test used in lieu of parametric ANOVA because censored data exceeded " + Program.optionsInUse.an_mtbxNPWhenNDsGreaterThan.Text + "%.", " (NDs)", Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail(), false, false);
            }
            // Logs the non-detect percentage for runs that stay parametric.
            Log.log(Util.autoFormat(pctNDs)+"% NDs");

            // Normality and equal-variance testing, and any resulting transformation or fallback,
            // happen only when this option is checked.
            if (Program.optionsInUse.an_cbxTestForNormality.Checked)
            {
                // SET ALPHA
                Normality.setNormalityTest(Program.optionsInUse.an_cmbxNormalityTest.Text);
                // When the normality alpha box is disabled, a fixed 0.05 is used.
                if (Program.optionsInUse.an_cmbxNormalityAlpha.Enabled)
                {
                    // Without an explicit "at alpha = " entry, alpha depends on the total count: 8
                    // values → 0.1, 15 → 0.05, 25 → 0.01. Otherwise the number after the "at Alpha
                    // = " prefix is parsed.
                    if (!Program.optionsInUse.an_cmbxNormalityAlpha.Text.ToLower().Contains("at alpha = "))
                        Normality.Alpha = Program.gValues.Count < 10 ? .1f : Program.gValues.Count < 20 ? .05f : .01f;
                    else
                        Normality.Alpha = float.Parse(Program.optionsInUse.an_cmbxNormalityAlpha.Text.Replace("at Alpha = ", ""));
                }
                else
                    Normality.Alpha = 0.05f;

                // SET THE TRANSFORMATION
                Stats.Transformation userSpecifiedTransform = null;
                // Never-transform passes an explicit no-transformation object. If neither this nor
                // the specific option is chosen, userSpecifiedTransform stays null.
                if (Program.optionsInUse.an_rbtnNeverTransform.Checked)
                {
                    // Logs the transformation choice.
                    Log.log("never transform is checked");
                    // Explicit no-transformation object.
                    userSpecifiedTransform = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
                }
                // A specific transformation is named by the combo box text.
                if (Program.optionsInUse.an_rbtnUseSpecificTransformation.Checked)
                {
                    // Logs the chosen transformation.
                    Log.log("use specific transform = " + Program.optionsInUse.an_cmbxTransformation.Text);
                    // Built from the combo box text.
                    userSpecifiedTransform = new Stats.Transformation(Program.optionsInUse.an_cmbxTransformation.Text);
                }


                // DO THE NORMALITY TEST, TRY TRANSFORMATIONS
                transform = Program.gValues.runNormalityTestAndTransform(
                    userSpecifiedTransform, Program.optionsInUse.an_rbtnUseLadderOfPowers.Checked && Program.optionsInUse.an_rbtnUseLadderOfPowers.Enabled
                    , Program.optionsInUse.an_cbxUseBestWStat.Checked, false, Program.optionsInUse.an_cbxEqualityOfVariance.Checked);
                // A null result means the residuals failed normality or the variances failed the
                // equality test. Normality.bEqVarFailed tells the two apart below.
                if (transform == null)
                {
                    // check if this rarest of cases.. ANOVA requires 3 samples per group except for CA, which has 9
                    if (Program.strStandards == "CA" && Program.gValues.minGroupSize() < 9)
                    {
                        // With a CA minimum group size of 9 or more, the non-parametric
                        // substitution below is used instead of this branch.
                        if (Program.gValues.minGroupSize() < 9)
                        {
                            // In batch mode the answer defaults to "Remove", so groups under 9 are
                            // dropped and the rank sum runs.
                            string sRemove = "Remove";
                            if (!Program.bBatchMode)
                            {
                                // Offers four choices: drop groups under 9, force parametric
                                // ANOVA, force non-parametric ANOVA, or stop.
                                sRemove = Util.request(
                                    "Unable to normalize distribution, and NP ANOVA requires a minimum of 9 samples per " + Program.strMP.ToLower()
                                    + " (CA Standard).  The following groups have insufficient sample size: "
                                    + Program.gValues.MPsWithLessThanN(9)
                                    + ".  You may remove the groups containing n < 9 and continue with NP ANOVA, "
                                    + "or CA allows you to run Parametric ANOVA or Non Parametric ANOVA on the data as is, with a warning on the report.  "
                                    + "It is suggested that you make this decision in consultation with a professional statistician",
                                    MessageBoxIcon.Question, new string[] { "Remove", "P ANOVA", "NP ANOVA", "Stop" });
                            }
                            // An empty answer is treated the same as "Stop".
                            if (sRemove == "Stop" || sRemove == "")
                            {
                                // Lists the short groups in the log.
                                Log.log("REPORT NOT PRODUCED: Unable to normalize distribution, and NP ANOVA requires a minimum of 9 samples per "
                                    + Program.strMP.ToLower()
                                    + " (CA Standard).  The following groups have insufficient sample size: "
                                    + Program.gValues.MPsWithLessThanN(9)
                                    + ".", Log.LogPriority.d_alsoBatchLog);
                                // Nothing has been transformed yet, so returning here needs no
                                // restore.
                                return false;
                            }
                            else if (sRemove == "Remove")
                            {
                                // Picks the explanation according to which assumption failed.
                                if (Normality.bEqVarFailed)
                                {
                                    // Logs the substitution.
                                    Log.log("Equality of Variance test failed, substituting non-parametric test", Log.LogPriority.d_alsoBatchLog);
                                    // Groups under 9 are removed first, so rankSum's CA minimum of
                                    // 9 is met.
                                    Program.gValues = Program.gValues.removeMPsWithLessThanN(9);
                                    // The explanation names the transformation that was tried, if
                                    // one was set.
                                    return rankSum(bIntra
                                        , "Non-parametric test used in lieu of parametric anova because Levene's Equality of Variance test failed at the 0.05 alpha level"
                                        + (null != userSpecifiedTransform && !userSpecifiedTransform.nonTransform ? " after " + userSpecifiedTransform.LongName() : "")
                                        + ".", " (eq. var.)", Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail(), false, false);
                                }
                                else
                                {
                                    // Logs the substitution.
                                    Log.log("Unable to normalize distribution, substituting non-parametric test", Log.LogPriority.d_alsoBatchLog);
                                    // Groups under 9 are removed before rankSum, as in the
                                    // equal-variance case.
                                    Program.gValues = Program.gValues.removeMPsWithLessThanN(9);
                                    // The explanation names the normality test used and its alpha.
                                    return rankSum(bIntra, "Non-parametric test used in lieu of parametric anova because the "
                                        + Util.expand(Normality.actualNormalityTest.ToString()) + " normality test showed the residuals to be non-normal at the " + Normality.Alpha + " alpha level"
                                        + (null != userSpecifiedTransform && !userSpecifiedTransform.nonTransform ? " after " + Program.gValues.transformation.LongName() : "")
                                        + ".", " (normality)", Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail(), false, false);
                                }
                            }
                            else if (sRemove == "NP ANOVA")
                            {
                                // This text starts with the phrase rankSum checks, so rankSum
                                // keeps its minimum at 3 and accepts the small groups.
                                Log.log("The minimum sample size requirement for Nonparametric ANOVA was violated " +
                                     "but the user chose to run the analysis because the distributional assumptions of the Parametric ANOVA were violated.  " +
                                     "In the next sampling period the user will need to take 9 samples per well for this constituent so that the Nonparametric ANOVA can be used.");
                                // The explanation text appears in the report, and "(see report)"
                                // is its short tag.
                                return rankSum(bIntra
                                     , "The minimum sample size requirement for Nonparametric ANOVA was violated " +
                                     "but the user chose to run the analysis because the distributional assumptions of the Parametric ANOVA were violated.  " +
                                     "In the next sampling period the user will need to take 9 samples per well for this constituent so that the Nonparametric ANOVA can be used.", "(see report)"
                                     , Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail(), false, false);
                            }
                            // Reached for the "P ANOVA" choice. transform is still null, so the
                            // data stays untransformed and the parametric test runs with this
                            // warning appended.
                            extraExplanation = "The assumptions of the Parametric ANOVA were violated " +
                                "but the user chose to run the analysis because there were insufficient samples for the Nonparametric ANOVA.  " +
                                "In the next sampling period the user will need to take 9 samples for this constituent so that the Nonparametric ANOVA can be used.";
                            // Logs the warning.
                            Log.log(extraExplanation);
                        }
                    }
                    else
                    {
                        // For non-CA runs, and CA runs whose groups all have 9 or more, the
                        // substitution happens without a prompt.
                        if (Normality.bEqVarFailed)
                        {
                            // Logs the substitution.
                            Log.log("Equality of Variance test failed, substituting non-parametric test", Log.LogPriority.d_alsoBatchLog);
                            // The explanation names the transformation that was tried, if one was
                            // set.
                            return rankSum(bIntra, "Non-parametric test used in lieu of parametric anova because Levene's Equality of Variance test failed at the 0.05 alpha level"
                                + (null != userSpecifiedTransform && !userSpecifiedTransform.nonTransform ? " after " + userSpecifiedTransform.LongName() : "")
                                + ".", " (eq. var.)", Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail(), false, false);
                        }
                        else
                        {
                            // Logs the substitution.
                            Log.log("Unable to normalize distribution, substituting non-parametric test", Log.LogPriority.d_alsoBatchLog);
                            // The explanation names the normality test used and its alpha.
                            return rankSum(bIntra, "Non-parametric test used in lieu of parametric anova because the "
                                + Util.expand(Normality.actualNormalityTest.ToString()) + " normality test showed the residuals to be non-normal at the " + Normality.Alpha + " alpha level"
                                + (null != userSpecifiedTransform && !userSpecifiedTransform.nonTransform ? " after " + Program.gValues.transformation.LongName() : "")
                                + ".", " (normality)", Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail(), false, false);
                        }
                    }
                }
                // Passed tests add their figures to the closing explanation.
                if (transform != null)
                {
                    // Names the normality test and the transformation under which it passed.
                    extraExplanation += "The " + Util.expand(Normality.actualNormalityTest.ToString()) + " normality test on the residuals passed " + (transform.nonTransform ? "on the raw data" : " after " + transform.LongName()) + ".";
                    // Records the normality alpha that was used.
                    extraExplanation += " Alpha = " + Normality.Alpha.ToString();
                    // Records the calculated normality statistic.
                    extraExplanation += ", calculated = " + Util.autoFormat(Normality.fCalculatedResult);
                    // Records the critical normality value.
                    extraExplanation += ", critical = " + Util.autoFormat(Normality.fTabulatedResult) + ".  ";
                    // Levene figures are taken from the panova fields as they stand at this point,
                    // before panova.run below.
                    extraExplanation += "Levene's Equality of Variance test passed.  Calculated = " + Util.autoFormat(panova.f) + ", tabulated = " + Util.autoFormat(panova.tabled_f) + ".";
                }
            }

            // Without normality testing, a chosen transformation is still applied.
            if (Program.optionsInUse.an_rbtnUseSpecificTransformation.Checked && !Program.optionsInUse.an_cbxTestForNormality.Checked)
            {
                // Logs the transformation choice.
                Log.log("use specific transform = " + Program.optionsInUse.an_cmbxTransformation.Text);
                // Built from the combo box text.
                transform = new Stats.Transformation(Program.optionsInUse.an_cmbxTransformation.Text);
            }


            // TRANSFORM - UNLESS USE FORCED ANOVA WITH NORMALITY TEST AND NORMALITY TEST FAILED
            if (transform != null && !transform.nonTransform)
            {
                // The untransformed data is kept so that Program.gValues can be restored after the
                // report is built.
                dataStore = Program.gValues.clone();
                // Transforms Program.gValues in place.
                if (!Program.gValues.transform(transform, true))
                    return false; // error in transformation has already been reported
            }

            // RUN PARAMETRIC ANOVA
            if (!panova.run(Program.gValues))
            {
                // Cleared so that no header is shown for a report that was not produced.
                Program.header = "";
                // The caller receives false.
                return false;
            }

            // produce output for the program output area
            string sHigherLowerOrEqual;
            // Holds "VARIATION" or "NO VARIATION" for the report sentence, despite its name.
            string sDegreesOfFreedom;
            // Whether the single-population hypothesis is rejected or accepted.
            string sRejectable;
            // As in rankSum, bExceeds is only ever set true here.
            if (panova.significant())
            {
                // A significant result means F exceeded the tabulated value.
                sHigherLowerOrEqual = "greater than";
                // Report wording for a significant result.
                sDegreesOfFreedom = "VARIATION";
                // The hypothesis is rejected on significance.
                sRejectable = "rejected";
                // Marks the result as exceeding.
                bExceeds = true;
            }
            else
            {
                // Wording for a non-significant result.
                sHigherLowerOrEqual = "less than or equal to";
                // Report wording for a non-significant result.
                sDegreesOfFreedom = "NO VARIATION";
                // The hypothesis is accepted when not significant.
                sRejectable = "accepted";
            }

            // Sorted so that the first and last entries give the observation date range.
            Program.gValues.sort(DataPointComparer.SortOrder.Date);
            // The sentence names the transformation when the data was transformed.
            Program.genericObject = "For observations made between " + Program.gValues.toDateTimeArray()[0].ToShortDateString()
                + " and " + Program.gValues.toDateTimeArray()[Program.gValues.Count - 1].ToShortDateString()
                + " the parametric analysis of variance test" + (Program.gValues.transformation.nonTransform ? " " : " (after " + Program.gValues.transformation.LongName() + ") ") + "indicates " + sDegreesOfFreedom + " at the 5% significance level."
                + " Because the calculated F statistic is " + sHigherLowerOrEqual + " the tabulated F statistic, the hypothesis of a single homogeneous population is " + sRejectable + ".";

            // Calculated F statistic.
            Program.genericObject += "~~Calculated F statistic = " + Util.autoFormat(panova.f);
            // Error degrees of freedom are derived as dftot − dftr. For example, 29 total and 2
            // treatment give 27.
            Program.genericObject += "~~Tabulated F statistic = " + Util.autoFormat(panova.tabled_f) + " with " + panova.dftr + " and " + (panova.dftot - panova.dftr)
                + " degrees of freedom at the 5% significance level.";

            // The ANOVA table follows as nine values in fixed order: treatment SS, df, MS, F,
            // error SS, df, MS, then total SS and df.
            Program.genericObject += "~~<PANOVATABLE>~~";
            // Treatment sum of squares.
            Program.genericObject += Util.autoFormat(panova.sstr);
            // Treatment degrees of freedom.
            Program.genericObject += "~" + panova.dftr;
            // Treatment mean square.
            Program.genericObject += "~" + Util.autoFormat(panova.mstr);
            // F statistic.
            Program.genericObject += "~" + Util.autoFormat(panova.f);
            // Error sum of squares.
            Program.genericObject += "~" + Util.autoFormat(panova.sse);
            // Error degrees of freedom.
            Program.genericObject += "~" + panova.dfe;
            // Error mean square.
            Program.genericObject += "~" + Util.autoFormat(panova.mse);
            // Total sum of squares.
            Program.genericObject += "~" + Util.autoFormat(panova.sst);
            // Total degrees of freedom.
            Program.genericObject += "~" + panova.dftot;

            // set alpha or 2-tail (which sets alpha)
            float alphaNDs = 0.05f;
            // Bonferroni split by compliance well count: 4 wells → 0.0125, 6 or more → 0.01. The
            // modified-alpha option then overrides this, and two-tailed runs halve it, for example
            // 0.0125 → 0.00625.
            if (panova.numCompWells > 5) alphaNDs = .01f;
            else alphaNDs = .05f / panova.numCompWells;
            // A user alpha replaces the computed value entirely.
            if (Program.optionsInUse.an_cbxUseModifiedAlpha.Checked)
                alphaNDs = Util.safeFloatParse(Program.optionsInUse.an_mtbxAlpha.Text, "alpha", 0.05f);
            // Halving comes after any override.
            if (Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail())
            {
                // Per-tail alpha.
                alphaNDs = alphaNDs / 2f;
                // Plain log line noting the two-tailed run.
                Log.log("two tailed");
            }

            // When the Bonferroni contrasts are produced, there is a table and one summary row per
            // well. Otherwise a single "n/a" row is written.
            if (panova.bonferroni(Program.gValues, alphaNDs))
            {
                // Two-tailed runs say so in the sentence.
                Program.genericObject += "~~The " + (Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail() ? "2-tailed " : "") + "Bonferroni t-Test indicates that ";
                // Reports whether any compliance mean is significant.
                Program.genericObject += (panova.contrastSigCount() > 0 ? "at least one" : "NO") + " compliance " + Program.strMP.ToLower() + " mean is significantly higher " + (Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail() ? "or lower " : "") + "than the background (see Contrasts Table below).  ";
                // Gives the critical t, degrees of freedom, well count and error level.
                Program.genericObject += "The critical t (contrast) value is " + Util.autoFormat(panova.t_stat) + " with " + panova.dfe + " degrees of freedom, " + panova.numCompWells + " compliance wells and a " + Util.autoFormat(alphaNDs * 100f) + "% error level for each well comparison.";

                // Background well names for the summary rows, computed once outside the loop.
                string sBackgroundWells = Program.gValues.backgroundData().selectedMPNamesCommaDelimited(45);
                // Heading and column titles for the contrast table.
                Program.genericObject += "~~Contrast table:~<TABLE>~" + "Well".PadRight(15) + "Difference".PadRight(15) + "Di".PadRight(15) + "Significant";
                // One table line per compliance well.
                for (int m = 0; m < panova.well.Length; m++)
                {
                    // Significant when the difference exceeds Di, or for two-tailed runs when the
                    // negated difference does. For example, a difference of -3 against Di 2 is
                    // "Yes" two-tailed and "No" one-tailed.
                    Program.genericObject += "~" + panova.well[m].PadRight(15) + Util.autoFormat(panova.diff[m]).PadRight(15) + Util.autoFormat(panova.d_comp[m]).PadRight(15) + ((panova.diff[m] > panova.d_comp[m] || (Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail()) && -1 * panova.diff[m] > panova.d_comp[m]) ? "Yes" : "No");
                    // Each well gets a summary row with the same significance rule as the table.
                    Program.currentSummaryTable.AddOneRow(panova.well[m],
                        "'" + Util.autoFormat(panova.diff[m])
                        + "','" + Util.autoFormat(panova.d_comp[m])
                        + "','" + ((panova.diff[m] > panova.d_comp[m]) || (Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail()) && -1 * panova.diff[m] > panova.d_comp[m] ? "Yes" : "No")
                        + "','" + Util.autoFormat(alphaNDs)
                        + "','" + sBackgroundWells
                        + "','" + Program.gValues.transformation.abbreviatedName() + "','" + (panova.significant() ? "Yes" : "No") + "','" + Util.autoFormat(panova.f) + "','" + Util.autoFormat(panova.tabled_f) + "','0.05" + "','Param.',' ',true"
                    );
                }
                // Closes the table and explains how to read it.
                Program.genericObject += "~</TABLE>~~Where the" + (Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail() ? " absolute value of the" : "") + " difference of a " + Program.strMP + " is greater than the critical (Di) value the hypothesis of a single population should be rejected.";

                // Overall significance without any significant contrast is attributed to the
                // background group.
                if (panova.contrastSigCount() == 0 && panova.significant())
                    Program.genericObject += "  (Note: In this case, with Anova indicating differences which are not reflected in the contrast test, it should be concluded that it is the median of the Background data which is significantly higher" + ((Program.optionsInUse.an_cbx2Tail.Checked || Util.autoTwoTail()) ? " or lower in the overall test" : "") + ".)";
            }
            else
            {
                // Without contrasts, only the overall F result is recorded.
                Program.currentSummaryTable.AddOneRow("n/a",
                    "'" + "n/a"
                    + "','" + "n/a"
                    + "','" + "n/a"
                    + "','" + "n/a"
                    + "','" + "n/a"
                    + "','" + Program.gValues.transformation.abbreviatedName() + "','" + (panova.significant() ? "Yes" : "No") + "','"
                    +Util.autoFormat(panova.f) + "','" + Util.autoFormat(panova.tabled_f) + "','0.05" + "','Param." + "',' ',true"
                );
            }
            // Appended last. It can be empty when normality was not tested.
            Program.genericObject += "~~" + extraExplanation;

            // reset datastore
            if (transform != null && !transform.nonTransform)
                Program.gValues = dataStore;

            // Success: the report text is in Program.genericObject and Program.gValues has been
            // restored if it was transformed.
            return true;
        }

        
    }
}
