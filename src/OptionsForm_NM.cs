/*
 * Keeps the Options form's dependent controls in step with the checkbox, radio button or combo box
 * that governs them, across parallel tab groups named by prefixes such as an_, conf_, pl_, tl_,
 * cc_, we_, tr_ and ot_. Most handlers return at once while the shared bEvents flag is false, so
 * code that sets controls itself can clear the flag to stop cascades and prompts. mnuRetest_Click,
 * cbxAutomaticallyProcessResamples_CheckedChanged and cbxAlwaysCombineDataPages_CheckedChanged
 * clear and restore the flag themselves. Several handlers show a notice through Util.request and
 * compare the returned button label to undo a checkbox the user did not confirm. getAlphaText
 * derives per-event, per-constituent and per-report alpha from the annual false positive rate, and
 * CaptureScreen fills the memoryImage bitmap that printDocument1_PrintPage draws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Compression;

namespace Belrilin
{
    public partial class Options : Form
    {
        /// <summary>
        /// Enables "use best W statistic" only while neither the Never nor the Specific radio
        /// button is checked. Radio buttons raise CheckedChanged both on the button being cleared
        /// and on the one being set, and the Specific handler computes the same expression. So
        /// whichever button changes, the result matches the current pair of states.
        /// </summary>
        private void an_rbtnNeverTransform_CheckedChanged(object sender, EventArgs e)
        {
            // While bEvents is false, the control was set in code rather than by the user, so the
            // dependent controls are left as they are.
            if (!bEvents)
                return;
            an_cbxUseBestWStat.Enabled = !an_rbtnNeverTransform.Checked && !an_rbtnUseSpecificTransformation.Checked;
        }

        private void conf_rbtnNeverTransform_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            conf_cbxUseBestWStat.Enabled = !conf_rbtnNeverTransform.Checked && !conf_rbtnUseSpecificTransformation.Checked;
        }

        private void pl_rbtnNeverTransform_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            pl_cbxUseBestWStat.Enabled = !pl_rbtnNeverTransform.Checked && !pl_rbtnUseSpecificTransformation.Checked;
            // In the pl_ group, "plot transformed values" stays enabled under a specific
            // transformation and is disabled only when transforming is turned off entirely.
            pl_cbxPlotTransformedValues.Enabled = !pl_rbtnNeverTransform.Checked;
        }

        private void tl_rbtnNeverTransform_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            tl_cbxUseBestWStat.Enabled = !tl_rbtnNeverTransform.Checked && !tl_rbtnUseSpecificTransformation.Checked;
            tl_cbxPlotTransformedValues.Enabled = !tl_rbtnNeverTransform.Checked;
        }

        private void cc_cbxOptionalFurtherRefinement_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            // The cutoff box and the second adjustment combo box are enabled together and only
            // while further refinement is checked.
            cc_mtbxUseNDAdjustWhenNDsGreaterThan2.Enabled = cc_cbxOptionalFurtherRefinement.Checked;
            cc_cmbxNDAdjust2.Enabled = cc_cbxOptionalFurtherRefinement.Checked;
            // On first enabling with nothing selected (SelectedIndex -1), the combo box defaults
            // to its second item, index 1, so an enabled box never sits empty.
            if (cc_cmbxNDAdjust2.Enabled && cc_cmbxNDAdjust2.SelectedIndex < 0)
                cc_cmbxNDAdjust2.SelectedIndex = 1;
        }

        private void conf_cbxOptionalFurtherRefinement_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            conf_mtbxUseNDAdjustWhenNDsGreaterThan2.Enabled = conf_cbxOptionalFurtherRefinement.Checked;
            conf_cmbxNDAdjust2.Enabled = conf_cbxOptionalFurtherRefinement.Checked;
            if (conf_cmbxNDAdjust2.Enabled && conf_cmbxNDAdjust2.SelectedIndex < 0)
                conf_cmbxNDAdjust2.SelectedIndex = 1;
        }

        private void pl_cbxOptionalFurtherRefinement_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            pl_mtbxUseNDAdjustWhenNDsGreaterThan2.Enabled = pl_cbxOptionalFurtherRefinement.Checked;
            pl_cmbxNDAdjust2.Enabled = pl_cbxOptionalFurtherRefinement.Checked;
            if (pl_cmbxNDAdjust2.Enabled && pl_cmbxNDAdjust2.SelectedIndex < 0)
                pl_cmbxNDAdjust2.SelectedIndex = 1;
        }

        private void tl_cbxOptionalFurtherRefinement_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            tl_mtbxUseNDAdjustWhenNDsGreaterThan2.Enabled = tl_cbxOptionalFurtherRefinement.Checked;
            tl_cmbxNDAdjust2.Enabled = tl_cbxOptionalFurtherRefinement.Checked;
            if (tl_cmbxNDAdjust2.Enabled && tl_cmbxNDAdjust2.SelectedIndex < 0)
                tl_cmbxNDAdjust2.SelectedIndex = 1;
        }

        private void we_cmbxNormalityTest_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            // In the we_ and tr_ groups the alpha box follows whether the chosen test's text
            // contains "Shapiro". In the other groups it follows whether the first list item is
            // chosen.
            we_cmbxNormalityAlpha.Enabled = we_cmbxNormalityTest.Text.Contains("Shapiro");
            // A disabled alpha box is reset to the 0.05 text, so a stale alpha from an earlier
            // choice is never left showing.
            if (!we_cmbxNormalityAlpha.Enabled)
                we_cmbxNormalityAlpha.Text = "at Alpha = 0.05";
        }

        private void tr_cmbxNormalityTest_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            tr_cmbxNormalityAlpha.Enabled = tr_cmbxNormalityTest.Text.Contains("Shapiro");
            if (!tr_cmbxNormalityAlpha.Enabled)
                tr_cmbxNormalityAlpha.Text = "at Alpha = 0.05";
        }

        private void cc_cmbxNormalityTest_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            // Enabled only when the selected text equals the first item. This requires the list to
            // hold at least one item, or Items[0] throws.
            cc_cmbxNormalityAlpha.Enabled = cc_cmbxNormalityTest.Text == cc_cmbxNormalityTest.Items[0].ToString();
            if (!cc_cmbxNormalityAlpha.Enabled)
                cc_cmbxNormalityAlpha.Text = "at Alpha = 0.05";
        }

        private void an_cmbxNormalityTest_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            an_cmbxNormalityAlpha.Enabled = an_cmbxNormalityTest.Text == an_cmbxNormalityTest.Items[0].ToString();
            if (!an_cmbxNormalityAlpha.Enabled)
                an_cmbxNormalityAlpha.Text = "at Alpha = 0.05";
        }

        private void conf_cmbxNormalityTest_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            conf_cmbxNormalityAlpha.Enabled = conf_cmbxNormalityTest.Text == conf_cmbxNormalityTest.Items[0].ToString();
            if (!conf_cmbxNormalityAlpha.Enabled)
                conf_cmbxNormalityAlpha.Text = "at Alpha = 0.05";
        }

        private void pl_cmbxNormalityTest_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            // In the pl_ and tl_ groups the alpha box is also enabled for any test whose text
            // contains "Grp.", besides the first item.
            pl_cmbxNormalityAlpha.Enabled = pl_cmbxNormalityTest.Text == pl_cmbxNormalityTest.Items[0].ToString() || pl_cmbxNormalityTest.Text.Contains("Grp.");
            if (!pl_cmbxNormalityAlpha.Enabled)
                pl_cmbxNormalityAlpha.Text = "at Alpha = 0.05";
        }

        private void tl_cmbxNormalityTest_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            tl_cmbxNormalityAlpha.Enabled = tl_cmbxNormalityTest.Text == tl_cmbxNormalityTest.Items[0].ToString() || tl_cmbxNormalityTest.Text.Contains("Grp.");
            if (!tl_cmbxNormalityAlpha.Enabled)
                tl_cmbxNormalityAlpha.Text = "at Alpha = 0.05";
        }

        private void cc_cbxStopIfBackgroundTrend_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            // The trend alpha combo box applies only while stopping on a background trend is
            // checked, and it gets the same index-1 default on first enabling.
            cc_cmbxTrendAlpha.Enabled = cc_cbxStopIfBackgroundTrend.Checked;
            if (cc_cmbxTrendAlpha.Enabled && cc_cmbxTrendAlpha.SelectedIndex < 0)
                cc_cmbxTrendAlpha.SelectedIndex = 1;
        }

        private void we_cbxStopIfBackgroundTrend_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            we_cmbxTrendAlpha.Enabled = we_cbxStopIfBackgroundTrend.Checked;
            if (we_cmbxTrendAlpha.Enabled && we_cmbxTrendAlpha.SelectedIndex < 0)
                we_cmbxTrendAlpha.SelectedIndex = 1;
        }

        private void pl_cbxStopIfBackgroundTrend_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            pl_cmbxTrendAlpha.Enabled = pl_cbxStopIfBackgroundTrend.Checked;
            if (pl_cmbxTrendAlpha.Enabled && pl_cmbxTrendAlpha.SelectedIndex < 0)
                pl_cmbxTrendAlpha.SelectedIndex = 1;
        }

        private void tl_cbxStopIfBackgroundTrend_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            tl_cmbxTrendAlpha.Enabled = tl_cbxStopIfBackgroundTrend.Checked;
            if (tl_cmbxTrendAlpha.Enabled && tl_cmbxTrendAlpha.SelectedIndex < 0)
                tl_cmbxTrendAlpha.SelectedIndex = 1;
        }

        private void cc_rbtnUseSpecificTransformation_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            // The default "Natural Log" is filled in whenever the text is empty. This happens
            // whether the radio button is being checked or cleared, because this handler runs for
            // both.
            if (cc_cmbxTransformation.Text == "")
                cc_cmbxTransformation.Text = "Natural Log";
            cc_cmbxTransformation.Enabled = cc_rbtnUseSpecificTransformation.Checked;
            // The cc_ handler also updates "use best W statistic" and "plot transformed values"
            // from both radio buttons, with the same rules as the other groups.
            cc_cbxUseBestWStat.Enabled = !cc_rbtnNeverTransform.Checked && !cc_rbtnUseSpecificTransformation.Checked;
            cc_cbxPlotTransformedValues.Enabled = !cc_rbtnNeverTransform.Checked;
        }

        private void we_rbtnUseSpecificTransformation_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            if (we_cmbxTransformation.Text == "")
                we_cmbxTransformation.Text = "Natural Log";
            we_cmbxTransformation.Enabled = we_rbtnUseSpecificTransformation.Checked;
            we_cbxUseBestWStat.Enabled = !we_rbtnNeverTransform.Checked && !we_rbtnUseSpecificTransformation.Checked;
        }

        private void tr_rbtnUseSpecificTransformation_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            if (tr_cmbxTransformation.Text == "")
                tr_cmbxTransformation.Text = "Natural Log";
            tr_cmbxTransformation.Enabled = tr_rbtnUseSpecificTransformation.Checked;
            tr_cbxUseBestWStat.Enabled = !tr_rbtnNeverTransform.Checked && !tr_rbtnUseSpecificTransformation.Checked;
            tr_cbxPlotTransformedValues.Enabled = !tr_rbtnNeverTransform.Checked;
        }

        private void an_rbtnUseSpecificTransformation_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            if (an_cmbxTransformation.Text == "")
                an_cmbxTransformation.Text = "Natural Log";
            an_cmbxTransformation.Enabled = an_rbtnUseSpecificTransformation.Checked;
            an_cbxUseBestWStat.Enabled = !an_rbtnNeverTransform.Checked && !an_rbtnUseSpecificTransformation.Checked;
        }

        private void conf_rbtnUseSpecificTransformation_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            if (conf_cmbxTransformation.Text == "")
                conf_cmbxTransformation.Text = "Natural Log";
            conf_cmbxTransformation.Enabled = conf_rbtnUseSpecificTransformation.Checked;
            conf_cbxUseBestWStat.Enabled = !conf_rbtnNeverTransform.Checked && !conf_rbtnUseSpecificTransformation.Checked;
        }

        private void pl_rbtnUseSpecificTransformation_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            if (pl_cmbxTransformation.Text == "")
                pl_cmbxTransformation.Text = "Natural Log";
            pl_cmbxTransformation.Enabled = pl_rbtnUseSpecificTransformation.Checked;
            pl_cbxUseBestWStat.Enabled = !pl_rbtnNeverTransform.Checked && !pl_rbtnUseSpecificTransformation.Checked;
            pl_cbxPlotTransformedValues.Enabled = !pl_rbtnNeverTransform.Checked;
        }

        private void tl_rbtnUseSpecificTransformation_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            if (tl_cmbxTransformation.Text == "")
                tl_cmbxTransformation.Text = "Natural Log";
            tl_cmbxTransformation.Enabled = tl_rbtnUseSpecificTransformation.Checked;
            tl_cbxUseBestWStat.Enabled = !tl_rbtnNeverTransform.Checked && !tl_rbtnUseSpecificTransformation.Checked;
            tl_cbxPlotTransformedValues.Enabled = !tl_rbtnNeverTransform.Checked;
        }

        private void pl_cbxPoissonWhenNDsGreaterThan_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            // The Poisson threshold box is editable only while its checkbox is checked. The
            // non-parametric threshold below follows the same rule.
            pl_mtbxPoissonWhenNDsGreaterThan.Enabled = pl_cbxPoissonWhenNDsGreaterThan.Checked;
        }

        private void pl_cbxNPWhenNDsGreaterThan_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            pl_mtbxNPWhenNDsGreaterThan.Enabled = pl_cbxNPWhenNDsGreaterThan.Checked;
        }

        private void cbxRoundLimits_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            // The digits box is editable only while rounding of limits is checked.
            tbxDigits.Enabled = cbxRoundLimits.Checked;
            // The self-assignment is kept for the side effect named in the trailing comment.
            // Removing it as a no-op would stop the numbers from being recalculated when rounding
            // changes.
            Program.currentConstituent = Program.currentConstituent;  // recalculate numbers
        }

        private void cbxTruncate_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            tbxTruncate.Enabled = cbxTruncate.Checked;
        }

        private void pl_cmbxComparingWhat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            // only one mean allows 1 of 1; only valid way it's checked
            bool bMultMeans = pl_cmbxComparingWhat.Text.Contains("2");
            bool bFutureMeans = pl_cmbxComparingWhat.Text.Contains("3");
            bool bAnyMeans = bMultMeans || bFutureMeans;
            // Each retest radio button that is about to be disabled is first moved off, by
            // checking 1of2, so the selection never rests on a disabled option. For example, with
            // text containing "3", 1of1 stays enabled and 1of3, 1of4 and 2of4 are disabled. If
            // 1of3 had been checked, 1of2 becomes checked.
            if (!bAnyMeans && pl_rbtn1of1.Checked)
                pl_rbtn1of2.Checked = true;
            pl_rbtn1of1.Enabled = bAnyMeans;
            // 1of2 is always enabled because it is the fallback each rule below switches to.
            pl_rbtn1of2.Enabled = true;
            if (bFutureMeans && pl_rbtn1of3.Checked)
                pl_rbtn1of2.Checked = true;
            pl_rbtn1of3.Enabled = !bFutureMeans;
            if (bAnyMeans && pl_rbtn1of4.Checked)
                pl_rbtn1of2.Checked = true;
            pl_rbtn1of4.Enabled = !bAnyMeans;
            if (bAnyMeans && pl_rbtn2of4.Checked)
                pl_rbtn1of2.Checked = true;
            pl_rbtn2of4.Enabled = !bAnyMeans;
            // The notice appears every time a multiple-means choice is selected, whatever the
            // current retest plan.
            if (bMultMeans)
                Util.request("Note that a non-parametric alternate test is not available for prediction limits on means of order 2.  If you want reports for non-normal etc. data, you must choose a different plan, or force all tests to run parametric (by disabling normality testing and setting the non-detect cutoff to its maximum).");
        }

        private void pl_btnViewResultingAlphaLevels_Click(object sender, EventArgs e)
        {
            pl_gbxFacility.Focus();
            // The Advanced text builds "inter" and "intra" terms from Program.strMP in lower case
            // and uses it unchanged in field names.
            if (Util.request(getAlphaText(), MessageBoxIcon.None, new string[] { "OK", "Advanced" }) == "Advanced")
                Util.request("Per-report alpha levels are calculated based on facility parameters.  If instead you would like to enter a specific number of reports to be run, you may do so as follows.\n\nFirst, enter 1 in the Statistical Evaluations per Year field.\n\nFor inter" + Program.strMP.ToLower() + ", enter the number of reports in the Constituents Analyzed field, and enter 1 for Compliance (Downgradient) " + Program.strMP + "s.\n\n-or-\n\n" +
                "For intra" + Program.strMP.ToLower() + ", enter the number of reports in the Compliance (Downgradient) " + Program.strMP + "s field, and enter 1 for Constituents Analyzed.\n\nThe resulting Kappa values will be approximate.  You can also use external methods to obtain the desired Kappa value, and enter it in the 'Override Kappa' field.");
        }

        /// <summary>
        /// Returns a display string rather than numbers. The checks run in order: modified alpha in
        /// use, then any empty or "0" facility field, then parsing. Any int.Parse failure,
        /// including a value outside the int range, gives the invalid-parameter message.
        /// </summary>
        String getAlphaText()
        {
            if (pl_cbxUseModifiedAlpha.Checked)
                return "Modified alpha in use.";
            double overallAlpha = ini.STATS__ANNUAL_FPR;
            if (pl_mtbxEvaluationsPerYear.Text == "" || pl_mtbxNComplianceWells.Text == "" || pl_mtbxNConstituents.Text == ""
                || pl_mtbxEvaluationsPerYear.Text == "0" || pl_mtbxNComplianceWells.Text == "0" || pl_mtbxNConstituents.Text == "0")
                return "Entry of facility parameters is not complete.";
            int nWells, nEvalsPerYear, nConstituents;
            try
            {
                nWells = int.Parse(pl_mtbxNComplianceWells.Text);
                nEvalsPerYear = int.Parse(pl_mtbxEvaluationsPerYear.Text);
                nConstituents = int.Parse(pl_mtbxNConstituents.Text);
            }
            catch (Exception)
            {
                return "At least one facility parameter setting is invalid.";
            }
            // Each level is 1 - (1 - A)^(1/k), where A is the annual rate and k is the number of
            // evaluations it is spread over: evaluations per year, then constituents times
            // evaluations, then wells times constituents times evaluations. For example, with A =
            // 0.1 and 2 evaluations per year, the per-event value is 1 - 0.9^0.5 ≈ 0.0513. Adding
            // 10 constituents gives k = 20 and about 0.00525.
            return "Resulting alpha levels, to achieve annual false positive rate of " + overallAlpha.ToString() + ":" + Environment.NewLine + Environment.NewLine
                + "Per-Event = " + Util.autoFormat(1.0 - Math.Pow(1.0 - overallAlpha, 1.0 / (double)(nEvalsPerYear))) + Environment.NewLine
                + "Inter" + Program.strMP.ToLower() + " Per-Constituent = " + Util.autoFormat(1.0 - Math.Pow(1.0 - overallAlpha, 1.0 / (double)(nConstituents * nEvalsPerYear))) + Environment.NewLine
                + "Intra" + Program.strMP.ToLower() + " Per-Report = " + Util.autoFormat(1.0 - Math.Pow(1.0 - overallAlpha, 1.0 / (double)(nWells * nConstituents * nEvalsPerYear)));
        }

        private void pl_cbxAlphaBasedOnViews_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            // The views dialog opens only when the box is both checked and enabled. Cancelling it
            // unchecks the box, which raises this handler again through the else branch and hides
            // pl_lstbxViews.
            if (pl_cbxAlphaBasedOnViews.Checked && pl_cbxAlphaBasedOnViews.Enabled)
            {
                PlAlphaViews pav = new PlAlphaViews();
                if (pav.ShowDialog() == DialogResult.Cancel) { pl_cbxAlphaBasedOnViews.Checked = false; return; }
            }
            else
                pl_lstbxViews.Visible = false;
        }

        public void pl_btnCA_Alpha_Click(object sender, EventArgs e)
        {
            // Modified alpha is refused while alpha is based on views. Otherwise
            // pl_cbxUseModifiedAlpha is checked before the modal dialog opens, and it stays
            // checked whatever the dialog returns.
            if (pl_cbxAlphaBasedOnViews.Checked)
            {
                Util.error("This feature is not available in conjunction with Alpha Based On Views.");
                return;
            }
            pl_cbxUseModifiedAlpha.Checked = true;
            CAModAlpha cama = new CAModAlpha();
            cama.ShowDialog();
        }

        private void MaskedTextBox_Enter(System.Object sender, System.EventArgs e)
        {   // a method to work around the broken .net .selectall.
            // BeginInvoke posts SelectAll to run after the Enter event has finished, so focus
            // handling that follows the event does not replace the selection. The sender must be a
            // MaskedTextBox, or the cast throws.
            this.BeginInvoke(new MethodInvoker(delegate() { ((MaskedTextBox)sender).SelectAll(); }));
        }

        private void cbxThickPlotLines_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            if (cbxThickPlotLines.Checked)
                Util.request("This option applies generally to intra" + Program.strMP.ToLower() + " line graphs, such as Control Charts (and reports such as Multiple-Constituent Time Series, which do not plot wells at all).  For inter" + Program.strMP.ToLower() + " and/or multiple-" + Program.strMP.ToLower() + " reports such as Time Series, use the Setup Symbols and Colors button.");
        }

        private void mnuRetest_Click(object sender, EventArgs e)
        {
            // The remaining name must follow a fixed shape. For "1of2", the text becomes "1 of 2"
            // from characters 0 and 3, and the same suffix names the radio button pl_rbtn1of2
            // checked below.
            String menuItemName = ((ToolStripMenuItem)sender).Name.Substring(10); // remove "mnuRetest1_" portion
            dat_tbxRetest.Visible = true;
            dat_tbxRetest.Text = menuItemName[0] + " of " + menuItemName[3];
            bEvents = false; // prevent loop from cbxAutomaticallyProcessResamples_CheckedChanged()
            cbxAutomaticallyProcessResamples.Checked = true;
            // The warning appears only when RetestPlan is non-empty and the matching radio button
            // on the Prediction Limit tab, reached through Program.optionsInUse, is not checked.
            // Any answer other than Continue clears the retest text and unchecks the box, and with
            // bEvents false that does not reopen the menu.
            if (RetestPlan != "" && !((RadioButton)Program.optionsInUse.tabControl1.TabPages["PredictionLimit"].Controls["pl_gbxSamplingPlan"].Controls["pl_rbtn" + menuItemName]).Checked
                && Util.request("Note: the retest plan specified on the Prediction Limit tab differs from the one you selected here.  This is not illegal, but may not be what you intended.", MessageBoxIcon.Warning, new string[] { "Continue", "Cancel" }) != "Continue")
            {
                dat_tbxRetest.Text = "";
                cbxAutomaticallyProcessResamples.Checked = false;
            }
            // bEvents is restored on every path, since the method has no early return.
            bEvents = true;
        }

        private void cbxAutomaticallyProcessResamples_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents) // prevent loop with contextMenuStripRetests_Closed
                return;
            // The flag is cleared while the menu is shown or the retest text is cleared, so
            // guarded handlers raised by those changes do nothing.
            bEvents = false;
            if (cbxAutomaticallyProcessResamples.Checked)
                contextMenuStripRetests.Show(Control.MousePosition, ToolStripDropDownDirection.BelowRight);
            else
                dat_tbxRetest.Text = "";
            bEvents = true;
        }

        private void contextMenuStripRetests_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            if (!bEvents) // linked to cbxAutomaticallyProcessResamples_CheckedChanged()
                return;
            // If the menu closes with the retest text still empty, no plan was applied and the
            // checkbox is cleared. That raises cbxAutomaticallyProcessResamples_CheckedChanged,
            // whose else branch clears the already-empty text.
            if (dat_tbxRetest.Text == "")
                cbxAutomaticallyProcessResamples.Checked = false;
        }

        private void ot_cbxAddExtraLimitLines_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            if (ot_cbxAddExtraLimitLines.Checked)
            {
                // Cancel is offered first, and any result other than Yes unchecks the box. The
                // re-entry that follows does nothing, because Checked is then false.
                if (Util.request("Limit lines can be added to reports by clicking the Add Text button when viewing the report.  This checkbox is for adding stored limits automatically and/or in multiple-constituent mode.  Continue?", MessageBoxIcon.Information, new string[] { "Cancel", "Yes" }) != "Yes")
                {
                    ot_cbxAddExtraLimitLines.Checked = false;
                    return;
                }
                Util.request("Limit lines will be added where values exist in the \"Adl. Limit\" column of the constituent table (see File->Edit Current Data File)." + Environment.NewLine +
                    "Applies to Time Series, Box and Whiskers, Prediction Limit and Trend Test reports.");
            }
        }

        private void cbx2Tail_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            // Works through the sender, so one handler can serve any number of two-tailed
            // checkboxes. Any answer but OK unchecks the one that raised the event, and that
            // re-entry does nothing because it is then unchecked.
            if (((CheckBox)sender).Checked && Util.request("Note that (by default, set in INI file) 2-Tailed mode is automatically used for pH and alkalinity, so it may be unnecessary to explicitly check this box.", MessageBoxIcon.Information, new string[] { "OK", "Cancel" }) != "OK")
                ((CheckBox)sender).Checked = false;
        }

        private void pl_cbxAlwaysNP_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            // The picture box is shown only while "always non-parametric" is checked. The tl_,
            // conf_ and an_ handlers below follow the same rule.
            pl_pictureBox1.Visible = pl_cbxAlwaysNP.Checked;
        }

        private void tl_cbxAlwaysNP_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            tl_pictureBox1.Visible = tl_cbxAlwaysNP.Checked;
        }

        private void conf_cbxAlwaysNP_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            conf_pictureBox1.Visible = conf_cbxAlwaysNP.Checked;
        }

        private void an_cbxAlwaysNP_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            an_pictureBox1.Visible = an_cbxAlwaysNP.Checked;
        }

        private void ot_rbtnDixonsRosners_CheckedChanged(object sender, EventArgs e)
        {
            // This handler has no bEvents guard, so it also runs when the radio button is set in
            // code. The Dixon/Rosner settings are usable only while this radio button is checked.
            ot_cbxUseEpaToEstablishDixonRosnerSuspects.Enabled = ot_rbtnDixonsRosners.Checked;
            ot_cmbxOutlierCutoffN.Enabled = ot_rbtnDixonsRosners.Checked;
            ot_cmbxRosnersAlpha.Enabled = ot_rbtnDixonsRosners.Checked;
            ot_cmbxDixonsAlpha.Enabled = ot_rbtnDixonsRosners.Checked;
            // "Continue if non-normal" follows the normality-test checkbox here, not this radio
            // button.
            ot_rbtnContinueIfNonNormal.Enabled = ot_cbxTestForNormality.Checked;
        }

        private void ot_cbxTestForNormality_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            // Each control depends on the checkbox being both checked and enabled, so disabling
            // the checkbox disables everything below even if it stays checked.
            ot_cmbxNormalityTest.Enabled = ot_cbxTestForNormality.Checked && ot_cbxTestForNormality.Enabled;
            // The order of the lines matters. This line reads the Enabled value set just above,
            // and the Tukey lines at the end read the Enabled value of ot_rbtnTukeysIfNonNormal
            // set before them.
            ot_cmbxNormalityAlpha.Enabled = ot_cmbxNormalityTest.Enabled && ot_cmbxNormalityTest.Text == ot_cmbxNormalityTest.Items[0].ToString();
            ot_rbtnContinueIfNonNormal.Enabled = ot_cbxTestForNormality.Checked && ot_cbxTestForNormality.Enabled;
            ot_rbtnStopIfNonNormal.Enabled = ot_cbxTestForNormality.Checked && ot_cbxTestForNormality.Enabled;
            ot_rbtnTukeysIfNonNormal.Enabled = ot_cbxTestForNormality.Checked && ot_cbxTestForNormality.Enabled;
            // The Tukey multiplier and transform apply only when the Tukey option is both
            // available and chosen.
            ot_mtbxTukeysNonNormalMultiplier.Enabled = ot_rbtnTukeysIfNonNormal.Enabled && ot_rbtnTukeysIfNonNormal.Checked;
            ot_cbxTukeysNonNormalTransform.Enabled = ot_rbtnTukeysIfNonNormal.Enabled && ot_rbtnTukeysIfNonNormal.Checked;
        }

        private void ot_cmbxNormalityTest_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            ot_cmbxNormalityAlpha.Enabled = ot_cmbxNormalityTest.Text == ot_cmbxNormalityTest.Items[0].ToString();
            if (!ot_cmbxNormalityAlpha.Enabled)
                ot_cmbxNormalityAlpha.Text = "at Alpha = 0.05";
        }

        /// <summary>
        /// This handler is unguarded, so the label follows the cutoff even while controls are being
        /// loaded. For example, choosing "25" gives "Rosner's (n &gt; 25)".
        /// </summary>
        private void ot_cmbxOutlierCutoffN_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Dixon's runs up to the cutoff n, Rosner's above it.
            ot_lblRosnersAlpha.Text = "Rosner's (n > " + ot_cmbxOutlierCutoffN.Text + ")";
        }

        private void ot_cbxNoOutliersIfLessThan_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is unguarded, and the median multiplier box is editable only while its
            // checkbox is checked.
            ot_mtbxNoOutliersLessThanThisTimesMedian.Enabled = ot_cbxNoOutliersIfLessThan.Checked;
        }

        private void cbx3D_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            if (cbx3D.Checked)
                Util.request("The 3-D Graphs option is primarily for use with reports containing line and scatter plots.  Bar graphs are minimally affected, and other report types will show no differences.");
        }

        public void toggleEPAvsUG(bool bEPA)
        {
            // When bEPA is true, the user-set K controls and modified alpha are shown and the
            // sampling plan and facility groups are hidden. When bEPA is false, the visibility is
            // reversed and the override kappa fields appear.
            pl_lblUserSetKObs.Enabled = bEPA;
            pl_lblUserSetKWells.Enabled = bEPA;
            pl_mtbxUserSetKObsPerWell.Enabled = bEPA;
            pl_mtbxUserSetKWells.Enabled = bEPA;

            pl_gbxUserSetK.Visible = bEPA;
            pl_gbxSamplingPlan.Visible = !bEPA;

            if (bEPA)
                pl_gbxFacility.ForeColor = SystemColors.ControlText; // possibly changed by various procs

            pl_gbxFacility.Visible = !bEPA;
            pl_btnViewResultingAlphaLevels.Enabled = !bEPA;
            pl_cbxUseModifiedAlpha.Enabled = bEPA;
            pl_cbxUseModifiedAlpha.Visible = bEPA;
            // The modified-alpha handler is called directly, with null arguments, so its dependent
            // controls match the new enabled state. That handler must accept a null sender.
            pl_cbxUseModifiedAlpha_CheckedChanged(null, null);
            pl_mtbxAlpha.Visible = bEPA;
            pl_cmbxNPLimit.Enabled = !bEPA;
            pl_cbxAlphaBasedOnViews.Enabled = !bEPA;
            // Unchecking here, before the direct call below, raises the views handler once on its
            // own. The direct call then takes the else branch and hides the views list. With bEPA
            // false, bEvents set and the box still checked and enabled, the direct call opens the
            // PlAlphaViews dialog.
            if (pl_cbxAlphaBasedOnViews.Checked && !pl_cbxAlphaBasedOnViews.Enabled)
                pl_cbxAlphaBasedOnViews.Checked = false;
            pl_cbxAlphaBasedOnViews_CheckedChanged(null, null);
            // The prompt depends on bEvents, so a switch made in code keeps the Poisson choice
            // silently. Any answer other than Keep unchecks it.
            if (bEvents && !bEPA && pl_cbxPoissonWhenNDsGreaterThan.Checked && Util.request("The Poisson alternate test is currently selected, but is not recommended by default with Unified Guidance Prediction Limits.", MessageBoxIcon.Question, new string[] { "Uncheck", "Keep" }) != "Keep")
                pl_cbxPoissonWhenNDsGreaterThan.CheckState = CheckState.Unchecked;
            pl_mtbxOverrideKappa.Visible = !bEPA;
            pl_lblOverrideKappa.Visible = !bEPA;
        }

        private void Options_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Undoes any colour change made to the facility group while the form was open.
            pl_gbxFacility.ForeColor = SystemColors.ControlText; // reset
        }

        private void btnNDTraceHandling_Click(object sender, EventArgs e)
        {
            // ARLWindow is shown modally and is not created here.
            ARLWindow.ShowDialog();
        }

        private void btnPrintTab_Click(object sender, EventArgs e)
        {
            // Prints through the same handler as the form's print button.
            printButton_Click(sender, e);
        }

        public void btnCombinePrintJobs_Click(object sender, EventArgs e)
        {
            // Opens the Stored Print Jobs window; reports add their pages to it while it is visible.
            if (Program.printPreview == null)
            {
                // Created only once while no window exists. Its page handler sets HasMorePages to
                // false, so the dialog adds no pages of its own. The FormClosed handler clears
                // Program.printPreview, so the next click builds a new window.
                Program.printPreview = Util.getCoolPrintPreviewDialog("Stored Print Jobs", (o, ev) => ev.HasMorePages = false, false, false, false, true);
                Program.printPreview.FormClosed += (o, ev) => Program.printPreview = null;
            }
            Program.printPreview.Show();
            // Both combine controls are disabled once the window is shown.
            cbxCombineBatchPrintJobs.Enabled = btnCombinePrintJobs.Enabled = false;
        }

        private void CaptureScreen()
        {
            // Copies the tab control's on-screen pixels into memoryImage. The bitmap is created
            // compatible with the tab control's Graphics and sized to the control, then filled by
            // BitBlt between the two device contexts.
            Graphics myGraphics = tabControl1.CreateGraphics();
            Size s = tabControl1.Size;
            memoryImage = new Bitmap(s.Width, s.Height, myGraphics);
            Graphics memoryGraphics = Graphics.FromImage(memoryImage);
            // Each GetHdc is paired with the ReleaseHdc below. Neither Graphics object may be
            // drawn on until its device context is released.
            IntPtr dc1 = myGraphics.GetHdc();
            IntPtr dc2 = memoryGraphics.GetHdc();
            BitBlt(dc2, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height, dc1, 0, 0, 13369376);
            myGraphics.ReleaseHdc(dc1);
            memoryGraphics.ReleaseHdc(dc2); // leak fix - http://support.microsoft.com/kb/814355
        }

        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Draws the bitmap at the page origin. CaptureScreen must have filled memoryImage
            // before printing starts.
            e.Graphics.DrawImage(memoryImage, 0, 0);
        }

        private void cbxAlwaysCombineDataPages_CheckedChanged(object sender, EventArgs e)
        {
            if (!bEvents)
                return;
            // While the Stored Print Jobs window is visible, the change is reversed with bEvents
            // cleared so the reversal does not re-enter this handler. Only then is the message
            // shown.
            if (Program.printPreview != null && Program.printPreview.Visible)
            {
                bEvents = false;
                cbxAlwaysCombineDataPages.Checked = !cbxAlwaysCombineDataPages.Checked;
				Util.request("Sorry, this option cannot be changed while the Stored Print Jobs window is visible.");
                bEvents = true;
                return;
            }
            if (cbxAlwaysCombineDataPages.Checked)
            {
				// Only Continue proceeds. Any other answer unchecks this box, which re-enters the
				// handler with Checked false and does nothing more.
				if (ot_cbxMannWCombineBackgroundWells.Checked && Util.request("This feature is not compatible with Combined Background Wells on Mann-Whitney, which is selected on the Other Tests tab.  Click Continue to uncheck Combined Background Wells on Mann-Whitney.",
                    MessageBoxIcon.Information, new string[] { "Continue", "Cancel" }) != "Continue")
                {
                    cbxAlwaysCombineDataPages.Checked = false;
                    return;
                }
                // Mann-Whitney combined background wells is cleared before the deselected-data
                // check. If that check then rejects the change, the Mann-Whitney box stays
                // cleared.
                ot_cbxMannWCombineBackgroundWells.Checked = false;
				if (cbxShowDeselectedValuesDataPages.Checked)
                {
                    Util.error("Sorry, this option is not compatible with 'Show Deselected Data on all Data Pages', which is currently selected (below).");
                    cbxAlwaysCombineDataPages.Checked = false;
                    return;
                }
				// The list is shown after both conflict checks pass, and only when the option is
				// being turned on.
				Util.request("Combining data pages is not recommended and/or not available for the following report types:" + Environment.NewLine + "Box && Whiskers;\n" +
                 "Compliance Limits Tests (Confidence/Tolerance Intervals);\nPower Curves;\nStiff Diagram;\nPiper Diagram;\nTextual reports such as ANOVA and Normality;\n" +
                 "Control Charts if Rank Sum (a textual report) is the selected non-parametric alternate;\nComposite Poisson VOC.");
            }
        }
    }
}
