/*
 * Backs the Options form's buttons, check boxes and option groups, checks the entered values, and
 * saves the settings to a line-based options file. Most handlers return at once while bEvents is
 * false, so controls can be set in code without side effects. validate runs before the OK button's
 * save and before Save As, though Save As can go ahead after a failed check. save writes the
 * options file through saveInternal, may write a second archive copy, and on Save As also writes
 * the three companion files that Load Saved Settings reads back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Collections;
using System.Linq;
using System.IO.Compression;

namespace Belrilin
   {
   public partial class Options : Form
      {

      #region GUI Events - Control-specific

      /// <summary>
      /// Asks for a data file first if none is open, because the Colors dialog is opened only once
      /// Program.currentDataFile is set. If the user backs out of choosing one, nothing opens.
      /// </summary>
      private void btnSetupSymbolsAndColors_Click(object sender, EventArgs e)
         {
         // With black-and-white output on, the user is warned that colors will not show; any
         // answer other than OK stops here.
         if (cbxBlackAndWhiteOutput.Checked && Util.request(@"All colors will be black because Black and White Output is checked above.", System.Windows.Forms.MessageBoxIcon.Warning, new string[] { "OK", "Cancel" }) != "OK")
            return;
         if (Program.currentDataFile == null)
            Program.vwCurrentView.mnuFile_SelectData_Click(null, null);
         if (Program.currentDataFile == null)
            return;
         Colors colors = new Colors();
         colors.ShowDialog();
         }

      private void btnOK_Click(object sender, EventArgs e)
         {
         // If a check fails, the dialog stays open with the user's edits untouched.
         if (!validate())
            return;
         // false means a plain save, so only the main options file is written (plus the archive
         // copy), not the .sso1/.sso2/.sso3 companions.
         save(strMainOptionsFN, false);
         DialogResult = System.Windows.Forms.DialogResult.OK;
         Close();
         }

      private void btnCancel_Click(object sender, EventArgs e)
         {
         // Reloads the main options file into the controls, so edits made in this session are
         // dropped before closing.
         readSavedSettings(strMainOptionsFN, false);
         DialogResult = System.Windows.Forms.DialogResult.Cancel;
         Close();
         }

      private void cbxBlackAndWhiteOutput_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;

         // Choosing Cancel sets Checked back to false, which raises this handler again; that
         // second call takes the else branch and restores the colors from the INI file.
         if (cbxBlackAndWhiteOutput.Checked && Util.request("This setting will override colors defined using the Setup Symbols and Colors button below.", System.Windows.Forms.MessageBoxIcon.Asterisk, new string[] { "OK", "Cancel" }) != "OK")
            {
            cbxBlackAndWhiteOutput.Checked = false;
            return;
            }

         // Black and white means a black default intra color and a white bar color. Otherwise both
         // come from the GRAPH section of the INI file, falling back to DarkBlue and Cyan.
         if (cbxBlackAndWhiteOutput.Checked)
            {
            Program.clrDefaultIntraColor = Color.Black;
            Program.clrBarColor = Color.White;
            }
         else
            {
            Program.clrDefaultIntraColor = Color.FromName(Program.getFromINI("GRAPH", "DEFAULT_INTRA_LINE_COLOR", "DarkBlue"));
            Program.clrBarColor = Color.FromName(Program.getFromINI("GRAPH", "BAR_COLOR", "Cyan"));
            }
         }


      private void cbxUseExactDatesinXaxisLabels_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;
         }


      private void btnEditIni_Click(object sender, EventArgs e)
         {
         // The path is wrapped in double quotes so that spaces in the startup folder or data file
         // name stay part of one path.
         string strIni = '"' + Application.StartupPath + @"\util\" + Program.currentDataFile + @"\Belrilin.ini" + '"';
         try { Process.Start(strIni); }
         catch (Exception exc1) { Util.error("Unable to launch " + strIni + "\n" + exc1.Message); }
         }

      /// <summary>The Stiff/Piper constituent names that Output getConstID reads.</summary>
      private void ot_btnEditConstDefFile_Click(object sender, EventArgs e)
         {
         // Opens util\stiff-piper consts.txt; a failed launch is shown as an error, not thrown.
         string strConsts = '"' + Application.StartupPath + @"\util\stiff-piper consts.txt" + '"';
         try { Process.Start(strConsts); }
         catch (Exception exc1) { Util.error("Unable to launch " + strConsts + "\n" + exc1.Message); }
         }

      /// <summary>Puts back the current standard's settings, as choosing the standard again does.</summary>
      private void btnDefaults_Click(object sender, EventArgs e)
         {
         // Loads util\<standard>.std, for example util\UG.std when Program.strStandards is "UG".
         readSavedSettings(Application.StartupPath + "\\util\\" + Program.strStandards + ".std", true);
         }

      /// <summary>A printer other than the system default is kept in util\nondefp.txt, which the constructor reads.</summary>
      private void btnPrinter_Click(object sender, EventArgs e)
         {
         // If the dialog is cancelled, the printer box and nondefp.txt stay as they are.
         PrintDialog dialog = new PrintDialog();
         if (dialog.ShowDialog() != DialogResult.OK)
            return;
         cmbxPrinter.Text = dialog.PrinterSettings.PrinterName;
         // Choosing the system default deletes the file, so it is kept only for a non-default
         // printer. File.Delete does not throw when the file is already missing.
         if (dialog.PrinterSettings.IsDefaultPrinter)
            File.Delete(Application.StartupPath + "\\util\\nondefp.txt");
         else
            File.WriteAllText(Application.StartupPath + "\\util\\nondefp.txt", cmbxPrinter.Text + Environment.NewLine);
         }


      /// <summary>
      /// These three MouseUp handlers set all three Checked values themselves, so exactly one of
      /// individual, mean and median stays chosen. Individual observations disables Month and
      /// Season but leaves them checked as they were. validate accepts the data options if
      /// Individual, Month or Season is checked.
      /// </summary>
      private void rbtnIndividualObservations_MouseUp(object sender, MouseEventArgs e)
         {
         rbtnIndividualObservations.Checked = true;
         rbtnMeanOfEach          .Checked = false;
         rbtnMedianOfEach        .Checked = false;

         rbtnMonth .Enabled = false;
         rbtnSeason.Enabled = false;
         }

      /// <summary>
      /// Mean (and median below) turn Month and Season back on, so one of them can be chosen as the
      /// period to average over.
      /// </summary>
      private void rbtnMeanOfEach_MouseUp(object sender, MouseEventArgs e)
         {
         rbtnIndividualObservations.Checked = false;
         rbtnMeanOfEach          .Checked = true;
         rbtnMedianOfEach        .Checked = false;

         rbtnMonth .Enabled = true;
         rbtnSeason.Enabled = true;
         }

      private void rbtnMedianOfEach_MouseUp(object sender, MouseEventArgs e)
         {
         rbtnIndividualObservations.Checked = false;
         rbtnMeanOfEach          .Checked = false;
         rbtnMedianOfEach        .Checked = true;

         rbtnMonth .Enabled = true;
         rbtnSeason.Enabled = true;
         }


      /// <summary>
      /// Month and Season are set together so that only one of them is ever checked.
      /// </summary>
      private void rbtnMonth_MouseUp(object sender, MouseEventArgs e)
         {
         rbtnMonth .Checked = true;
         rbtnSeason.Checked = false;
         }

      private void rbtnSeason_MouseUp(object sender, MouseEventArgs e)
         {
         rbtnMonth .Checked = false;
         rbtnSeason.Checked = true;
         }


      /// <summary>
      /// &amp;&amp; binds tighter than ||, so a key is dropped when the box already holds more than
      /// 8 characters and the key is not Back or Delete, or when it is a quote, space, '[', '`',
      /// ',' or Shift+9. With "abcdefghi" (9 characters) typing 'j' is suppressed, while Backspace
      /// still works.
      /// </summary>
      private void tbxExcludeFlags_KeyDown(object sender, KeyEventArgs e)
         {
         if (
               (tbxExcludeFlags.Text.Length > 8) &&
               !(
                    (e.KeyCode == Keys.Back) ||
                    (e.KeyCode == Keys.Delete)
               )
               ||

               (  e.KeyCode == Keys.OemQuotes          ||
                  e.KeyCode == Keys.Space              ||
                  e.KeyCode == Keys.OemOpenBrackets    ||
                  e.KeyCode == Keys.Oemtilde           ||
                  e.KeyCode == Keys.Oemcomma           ||
                  (e.KeyCode == Keys.D9 && e.Shift)
               )
            )
            e.SuppressKeyPress = true;
         }

      /// <summary>
      /// Any edit to the flags marks the data as changed through DB, then rebuilds the explanation
      /// label and updates the active state of every point in Program.viewDataSet.
      /// </summary>
      private void tbxExcludeFlags_TextChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;

         DB.writeFileIndicatingMinorChanges();

         if (tbxExcludeFlags.Text.ToLower().Contains("d"))
            Util.request("Warning: D/d is a reserved flag, and entering it here will not prevent its use to signify Duplicate.");

         lblExtraDataText.Text = "Observations with flags containing the following characters will be deselected:";
         // Each character is listed once, with its other-case partner for letters. For "xX" the
         // label gets " 'x', 'X'," from 'x'; 'X' is then skipped because " 'X'" is already there.
         foreach (char c in tbxExcludeFlags.Text)
            if (!lblExtraDataText.Text.Contains(" '" + c.ToString() + "'"))
               {
               lblExtraDataText.Text = lblExtraDataText.Text + " '" + c.ToString() + "'," + (char.IsLetter(c) ? " '" + (char.IsLower(c) ? char.ToUpper(c) : char.ToLower(c)).ToString() + "'," : "");
               }
         if (tbxExcludeFlags.Text == "")
            lblExtraDataText.Text = "";

         // A leading '-' switches to select mode. Every point is first made inactive and then made
         // active if its userFlags contain any of the remaining characters, ignoring case. With
         // "-ab", a point flagged "B" becomes active and one flagged "c" stays inactive.
         if (tbxExcludeFlags.Text.StartsWith("-"))
            {
            lblExtraDataText.Text = "Because the first character is '-', these flags will be used to select, not deselect.";
            foreach (DataPoint dp in Program.viewDataSet)
               {
               dp.active = false;
               char[] flags = tbxExcludeFlags.Text.Substring(1).ToLower().ToCharArray();
               for (int i = 0; i < flags.Length; ++i)
                  {
                  char ch = flags[i];
                  if (dp.userFlags.ToLower().Contains(ch.ToString()))
                     dp.active = true;
                  }
               }
            return;
            }

         // In exclude mode, a point whose flags contain any entered character (ignoring case) is
         // made inactive. This loop never sets active back to true, so points that are already
         // inactive stay inactive.
         foreach (DataPoint dp in Program.viewDataSet)
            foreach (char ch in tbxExcludeFlags.Text.ToLower().ToCharArray())
               if (dp.userFlags.ToLower().Contains(ch.ToString()))
                  dp.active = false;
         }


      /// <summary>
      /// Same pattern in each tab's normality handler: if Program.switchToD() returns false, the
      /// box is unchecked with bEvents turned off, so this handler does not run again for that
      /// change. Otherwise the test controls follow the check box.
      /// </summary>
      private void cc_cbxTestForNormality_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;
         if (!Program.switchToD())
            {
            bEvents = false;
            cc_cbxTestForNormality.Checked = false;
            bEvents = true;
            return;
            }

         cc_cbxNormalityTestAllData         .Enabled =  cc_cbxTestForNormality.Checked;
         cc_cbxUseNormalizingTransformationOrContinueParametric.Enabled = cc_cbxTestForNormality.Checked;
         cc_cmbxNormalityTest               .Enabled =  cc_cbxTestForNormality.Checked;
         // The alpha list is enabled only when the chosen test is the first item in the test list.
         cc_cmbxNormalityAlpha              .Enabled =  cc_cbxTestForNormality.Checked && cc_cmbxNormalityTest.Text == cc_cmbxNormalityTest.Items[0].ToString();
         cc_rbtnUseLadderOfPowers           .Enabled =  cc_cbxTestForNormality.Checked;
         cc_rbtnNaturalLogTransformationOnly.Enabled =  cc_cbxTestForNormality.Checked;
         cc_cbxUseBestWStat                 .Enabled =  cc_cbxTestForNormality.Checked;

         // Turning normality testing on selects the ladder of powers; turning it off selects never
         // transform.
         if (cc_cbxTestForNormality.Checked)
            cc_rbtnUseLadderOfPowers.Checked = true;
         else
            cc_rbtnNeverTransform.Checked = true;
         }

      private void we_cbxTestForNormality_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;
         if (!Program.switchToD())
            {
            bEvents = false;
            we_cbxTestForNormality.Checked = false;
            bEvents = true;
            return;
            }

         we_cmbxNormalityTest               .Enabled =  we_cbxTestForNormality.Checked;
         // Unlike the control chart tab, alpha here is also enabled for any test whose text
         // contains "Grp.".
         we_cmbxNormalityAlpha              .Enabled =  we_cbxTestForNormality.Checked && (we_cmbxNormalityTest.Text == we_cmbxNormalityTest.Items[0].ToString() || we_cmbxNormalityTest.Text.Contains("Grp."));
         we_rbtnUseLadderOfPowers           .Enabled =  we_cbxTestForNormality.Checked;
         we_rbtnNaturalLogTransformationOnly.Enabled =  we_cbxTestForNormality.Checked;
         we_cbxUseBestWStat                 .Enabled =  we_cbxTestForNormality.Checked;

         if (we_cbxTestForNormality.Checked)
            we_rbtnUseLadderOfPowers.Checked = true;
         else
            we_rbtnNeverTransform.Checked = true;
         }


      private void tr_cbxTestForNormality_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;
         if (!Program.switchToD())
            {
            bEvents = false;
            tr_cbxTestForNormality.Checked = false;
            bEvents = true;
            return;
            }

         tr_cmbxNormalityTest               .Enabled =  tr_cbxTestForNormality.Checked;
         tr_cmbxNormalityAlpha              .Enabled =  tr_cbxTestForNormality.Checked && (tr_cmbxNormalityTest.Text == tr_cmbxNormalityTest.Items[0].ToString() || tr_cmbxNormalityTest.Text.Contains("Grp."));
         tr_rbtnUseLadderOfPowers           .Enabled =  tr_cbxTestForNormality.Checked;
         tr_rbtnNaturalLogTransformationOnly.Enabled =  tr_cbxTestForNormality.Checked;
         tr_cbxUseBestWStat                 .Enabled =  tr_cbxTestForNormality.Checked;
         // This tab also enables the parametric-or-normalizing box along with the other normality
         // controls.
         tr_cbxUseNormalizingTransformationOrContinueParametric.Enabled = tr_cbxTestForNormality.Checked;

         if (tr_cbxTestForNormality.Checked)
            tr_rbtnUseLadderOfPowers.Checked = true;
         else
            tr_rbtnNeverTransform.Checked = true;
         }


      private void an_cbxTestForNormality_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;
         if (!Program.switchToD())
            {
            bEvents = false;
            an_cbxTestForNormality.Checked = false;
            bEvents = true;
            return;
            }


         // On this tab the equality-of-variance box is enabled and disabled along with the
         // normality test.
         an_cbxEqualityOfVariance           .Enabled =  an_cbxTestForNormality.Checked;
         an_cmbxNormalityTest               .Enabled =  an_cbxTestForNormality.Checked;
         an_cmbxNormalityAlpha              .Enabled =  an_cbxTestForNormality.Checked && an_cmbxNormalityTest.Text == an_cmbxNormalityTest.Items[0].ToString();
         an_rbtnUseLadderOfPowers           .Enabled =  an_cbxTestForNormality.Checked;
         an_rbtnNaturalLogTransformationOnly.Enabled =  an_cbxTestForNormality.Checked;
         an_cbxUseBestWStat                 .Enabled =  an_cbxTestForNormality.Checked;

         if (an_cbxTestForNormality.Checked)
            an_rbtnUseLadderOfPowers.Checked = true;
         else
            an_rbtnNeverTransform.Checked = true;
         }

      private void pl_cbxTestForNormality_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;
         if (!Program.switchToD())
            {
            bEvents = false;
            pl_cbxTestForNormality.Checked = false;
            bEvents = true;
            return;
            }

         pl_cmbxNormalityTest               .Enabled =  pl_cbxTestForNormality.Checked;
         pl_cmbxNormalityAlpha              .Enabled =  pl_cbxTestForNormality.Checked && (pl_cmbxNormalityTest.Text == pl_cmbxNormalityTest.Items[0].ToString() || pl_cmbxNormalityTest.Text.Contains("Grp."));
         pl_rbtnUseLadderOfPowers           .Enabled =  pl_cbxTestForNormality.Checked;
         pl_rbtnNaturalLogTransformationOnly.Enabled =  pl_cbxTestForNormality.Checked;
         pl_cbxUseBestWStat                 .Enabled =  pl_cbxTestForNormality.Checked;

         if (pl_cbxTestForNormality.Checked)
            pl_rbtnUseLadderOfPowers.Checked = true;
         else
            pl_rbtnNeverTransform.Checked = true;
         }


      private void tl_cbxTestForNormality_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;
         if (!Program.switchToD())
            {
            bEvents = false;
            tl_cbxTestForNormality.Checked = false;
            bEvents = true;
            return;
            }

         tl_cmbxNormalityTest               .Enabled =  tl_cbxTestForNormality.Checked;
         tl_cmbxNormalityAlpha              .Enabled =  tl_cbxTestForNormality.Checked && (tl_cmbxNormalityTest.Text == tl_cmbxNormalityTest.Items[0].ToString() || tl_cmbxNormalityTest.Text.Contains("Grp."));
         tl_rbtnUseLadderOfPowers           .Enabled =  tl_cbxTestForNormality.Checked;
         tl_rbtnNaturalLogTransformationOnly.Enabled =  tl_cbxTestForNormality.Checked;
         tl_cbxUseBestWStat                 .Enabled =  tl_cbxTestForNormality.Checked;

         if (tl_cbxTestForNormality.Checked)
            tl_rbtnUseLadderOfPowers.Checked = true;
         else
            tl_rbtnNeverTransform.Checked = true;
         }


      private void conf_cbxTestForNormality_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;
         if (!Program.switchToD())
            {
            bEvents = false;
            conf_cbxTestForNormality.Checked = false;
            bEvents = true;
            return;
            }

         conf_cmbxNormalityTest               .Enabled =  conf_cbxTestForNormality.Checked;
         // As on the control chart tab, only the first test in the list enables the alpha choice.
         conf_cmbxNormalityAlpha              .Enabled =  conf_cbxTestForNormality.Checked && conf_cmbxNormalityTest.Text == conf_cmbxNormalityTest.Items[0].ToString();
         conf_rbtnUseLadderOfPowers           .Enabled =  conf_cbxTestForNormality.Checked;
         conf_rbtnNaturalLogTransformationOnly.Enabled =  conf_cbxTestForNormality.Checked;
         conf_cbxUseBestWStat                 .Enabled =  conf_cbxTestForNormality.Checked;

         if (conf_cbxTestForNormality.Checked)
            conf_rbtnUseLadderOfPowers.Checked = true;
         else
            conf_rbtnNeverTransform.Checked = true;
         }

      #endregion

      /// <summary>
      /// Runs the checks in order and stops at the first failure, showing an error and returning
      /// false. Some failures also switch to the tab that holds the bad field.
      /// </summary>
      private bool validate()
         {
         // The outlier cutoff is read from Program.optionsInUse, not from this instance.
         if (Program.optionsInUse.ot_cmbxOutlierCutoffN.Text == "")
            {
            tabControl1.SelectedTab = tabControl1.TabPages["OtherTests"];
            Util.error("Cutoff to move from Dixon's to Rosner's Outlier test (if n > __) cannot be blank.");
            return false;
            }

         // Under UG standards the three facility counts must be positive integers. On failure the
         // facility group box turns red, and a red box turns on the facility checks further down
         // on later calls.
         if (Program.strStandards == "UG")
            {
            if (!Stats.isPositiveInteger(this.pl_mtbxEvaluationsPerYear.Text, false) ||
                !Stats.isPositiveInteger(this.pl_mtbxNComplianceWells  .Text, false) ||
                !Stats.isPositiveInteger(this.pl_mtbxNConstituents     .Text, false)
               )
               {
               Program.optionsInUse.pl_gbxFacility.ForeColor = Color.Red;
               tabControl1.SelectedTab = tabControl1.TabPages["PredictionLimit"];
               Util.error("In order to use UG Standards valid facility parameters are required.\nSee red text behind this dialog box.");
               return false;
               }

            // Under UG standards a prediction limit retest plan must be chosen.
            if (RetestPlan == "")
               {
               Util.error("No Prediction Limit Sampling Plan is selected.");
               return false;
               }
            }


         if (!rbtnIndividualObservations.Checked && !rbtnMonth.Checked && !rbtnSeason.Checked)
            {
            Util.error("Selections under Data Reading Options on the Data tab are not complete.");
            return false;
            }


         // Facility Information
         if (pl_gbxFacility.ForeColor == Color.Red)
            {
            // The facility checks run only while the group box is red.
            if (pl_mtbxEvaluationsPerYear.Text == "")
               {
               Util.error("Evaluations per year cannot be empty.");
               return false;
               }
            if (pl_mtbxNComplianceWells.Text == "")
               {
               Util.error("Number of compliance " + Program.strMP.ToLower() + "s cannot be empty.");
               return false;
               }
            if (pl_mtbxNConstituents.Text == "")
               {
               Util.error("Number of constituents cannot be empty.");
               return false;
               }

            int i = Util.safeIntParse(pl_mtbxEvaluationsPerYear.Text, "Evals per year", -1);
            // Accepts only 1, 2 or 4: 3 is rejected explicitly, and 0 or 5 fail the range test.
            if (i < 1 || i > 4 || i == 3)
               {
               Util.error("Evaluations per year must be 1, 2 or 4.");
               return false;
               }
            i = Util.safeIntParse(pl_mtbxNComplianceWells.Text, "number of compliance " + Program.strMP.ToLower() + "s", -1);
            if (i < 1)
               {
               Util.error("Invalid number of compliance " + Program.strMP.ToLower() + "s.");
               return false;
               }
            i = Util.safeIntParse(pl_mtbxNConstituents.Text, "Number of constituents", -1);
            if (i < 1)
               {
               Util.error("Invalid number of constituents.");
               return false;
               }
            }

         if (cc_mtbx_h.Text == "" || cc_mtbx_h2.Text == "")
            {
            Util.error("h (control chart tab) cannot be empty.");
            return false;
            }

         if (cc_mtbx_hCutoffN.Text == "" ||
             cc_mtbxSCLCutoffN.Text == "" ||
             cc_mtbxKCutoffN.Text == "")
            {
            Util.error("n (control chart tab) cannot be empty.");
            return false;
            }

         if (cc_mtbxK.Text == "" || cc_mtbxK2.Text == "")
            {
            Util.error("k (control chart tab) cannot be empty.");
            return false;
            }

         if (cc_mtbxNPWhenNDsGreaterThan.Text == "" ||
             cc_mtbxUseNDAdjustWhenNDsGreaterThan1.Text == "" ||
             cc_mtbxUseNDAdjustWhenNDsGreaterThan2.Text == "")
            {
            Util.error("% non-detects (control chart tab) cannot be empty.");
            return false;
            }


         // The first non-detect cutoff may not be greater than the second. 50 then 30 fails, while
         // 30 then 30 passes.
         if (double.Parse(Program.optionsInUse.cc_mtbxUseNDAdjustWhenNDsGreaterThan1.Text) > double.Parse(Program.optionsInUse.cc_mtbxUseNDAdjustWhenNDsGreaterThan2.Text))
            {
            Util.error("The optional second non-detect cutoff (i.e. where you have specified to use " + cc_cmbxNDAdjust2.Text + ") should be greater than the first cutoff, which in this case is " + Program.optionsInUse.cc_mtbxUseNDAdjustWhenNDsGreaterThan1.Text);
            return false;
            }

         if (cc_mtbxSCL.Text == "" || cc_mtbxSCL2.Text == "")
            {
            Util.error("SCL (control chart tab) cannot be empty.");
            return false;
            }

         if (cc_mtbxStdDevPercent.Text == "")
            {
            Util.error("Std. dev. (control chart tab) cannot be empty.");
            return false;
            }

         // The else belongs to the inner if, so the range check runs only when the modified alpha
         // is a number. It must lie strictly between 0 and 1: 0.05 passes, while 0 and 1 both
         // fail.
         if (pl_cbxUseModifiedAlpha.Checked)
            if (!Stats.isNumber(pl_mtbxAlpha.Text))
               {
               Util.error("Modified Alpha (prediction limit tab) must be a number.");
               return false;
               }
            else
               {
               if (float.Parse(pl_mtbxAlpha.Text) >= 1 ||
                   float.Parse(pl_mtbxAlpha.Text) <= 0)
                  {
                  Util.error("Modified alpha (prediction limit tab) must be > 0 and < 1");
                  return false;
                  }
               }


         // The trimmed text is written back into the box, so whitespace alone counts as blank and
         // blank means no override.
         pl_mtbxOverrideStdDev.Text = pl_mtbxOverrideStdDev.Text.Trim();
         if (pl_mtbxOverrideStdDev.Text != "" && !Stats.isNumber(pl_mtbxOverrideStdDev.Text))
            {
            Util.error("Invalid override standard deviation on Prediction Limit tab.");
            return false;
            }

         cc_mtbxOverrideStdDev.Text = cc_mtbxOverrideStdDev.Text.Trim();
         if (cc_mtbxOverrideStdDev.Text != "" && !Stats.isNumber(cc_mtbxOverrideStdDev.Text))
            {
            Util.error("Invalid override standard deviation on Control Chart tab.");
            return false;
            }


            // 3-D graphs combined with showing deselected values only give a warning. Choosing
            // Cancel fails validation, and Continue lets it pass.
            if (this.cbx3D.Checked && this.cbxShowDeselectedValuesTS.Checked)
               if (Util.request("In this version, we do not suggest combining 3-D graphs with plotting deselected values.  If this is a problem for you, please contact us.", MessageBoxIcon.Warning, new string[] { "Cancel", "Continue" }) != "Continue")
                  return false;

         return true;
         }







      /// <summary>
      /// Saves to the main options file as a plain save.
      /// </summary>
      public void save()
         {
         save(strMainOptionsFN, false);
         }

      public void save(string filename, bool bIsSaveAs)
         {
         saveInternal(filename, bIsSaveAs);

         // Archiving is on unless the INI value is "false" in any case. The copy goes to
         // util\archive\<random>.snn, where the number is drawn from 0 to 99999998 until it names
         // no existing file.
         if (Program.getFromINI("GENERAL", "ARCHIVE_OPTIONS_FILES", "true").ToLower() != "false")
            {
            Random random = new Random();
            do
               {
               filename = Application.StartupPath + @"\util\archive\" + random.Next(99999999) + ".snn";
               } while (File.Exists(filename));
            saveInternal(filename, bIsSaveAs);
            }

         // Cleared after saving, so the current output window reference is dropped once settings
         // change.
         Program.oCurrentOutputWindow = null;
         }



      /// <summary>
      /// Writes one value per line: the standards name, the season count, each season's DateTime
      /// ticks, then one record per control on each tab page. The order of these lines is the file
      /// format, so changing it changes what every options file holds. A write error is reported in
      /// a message and the writer is closed in finally.
      /// </summary>
      public void saveInternal(string filename, bool bIsSaveAs)
         {
         StreamWriter sw = null;
         try
            {
            // On Save As, companion files are written first, beside the chosen name:
            // MonitoringPoint data goes to .sso1 and .sso2, and ARLWindow settings go to .sso3.
            if (bIsSaveAs)
               {
               MonitoringPoint.SerializeMPArray(filename.Replace(".sso", ".sso1"),
                                                filename.Replace(".sso", ".sso2"));

               ARLWindow.save(             filename.Replace(".sso", ".sso3"));
               }

            sw = new StreamWriter(filename);

            sw.WriteLine(Program.strStandards);


            // If no seasons exist yet, four are created starting on 1 Feb, 1 May, 1 Aug and 1 Nov
            // of 2000, and they stay in alstSeasons after this save.
            if (alstSeasons == null)
               {
               alstSeasons = new System.Collections.ArrayList(4);
               alstSeasons.Add(new DateTime(2000, 02, 01));
               alstSeasons.Add(new DateTime(2000, 05, 01));
               alstSeasons.Add(new DateTime(2000, 08, 01));
               alstSeasons.Add(new DateTime(2000, 11, 01));
               }

            sw.WriteLine(alstSeasons.Count);
            foreach (DateTime dt in alstSeasons)
               {
               sw.WriteLine(dt.Ticks);
               }


            // Each control's record is tab page name, control name and Enabled, then one value
            // line for the types listed below. A control of any other type writes only those three
            // lines.
            foreach (Control tabPage in tabControl1.Controls)
               foreach (Control control in tabPage.Controls)
                  {
                  sw.WriteLine(tabPage.Name);
                  sw.WriteLine(control.Name);
                  sw.WriteLine(control.Enabled);

                  if (control is CheckBox)
                     sw.WriteLine(((CheckBox)control).Checked);

                  if (control is RadioButton)
                     sw.WriteLine(((RadioButton)control).Checked);

                  if (control is TextBox)
                     sw.WriteLine(((TextBox)control).Text);

                  if (control is MaskedTextBox)
                     sw.WriteLine(((MaskedTextBox)control).Text);

                  // A combo box is stored by SelectedIndex, not by its text, so reordering its
                  // items changes what saved indexes mean.
                  if (control is ComboBox)
                     sw.WriteLine(((ComboBox)control).SelectedIndex);

                  // A ListBox stores its items on one line, separated by U+FFFF as in the View files.
                  if (control is ListBox)
                     sw.WriteLine(string.Join("\uFFFF", ((ListBox)control).Items.Cast<object>()));

                  if (control is PictureBox)
                     sw.WriteLine(((PictureBox)control).Visible);

                  // A group box also writes each direct child as name, Enabled and, for check
                  // boxes, radio buttons, text boxes, masked boxes and combo boxes, one value
                  // line. A "!" line closes the group.
                  if (control is GroupBox)
                     {
                     foreach (Control groupBoxGuy in control.Controls)
                        {
                        sw.WriteLine(groupBoxGuy.Name);
                        sw.WriteLine(groupBoxGuy.Enabled);

                        if (groupBoxGuy is CheckBox)
                           sw.WriteLine(((CheckBox)groupBoxGuy).Checked);

                        if (groupBoxGuy is RadioButton)
                           sw.WriteLine(((RadioButton)groupBoxGuy).Checked);

                        if (groupBoxGuy is TextBox)
                           sw.WriteLine(((TextBox)groupBoxGuy).Text);

                        if (groupBoxGuy is MaskedTextBox)
                           sw.WriteLine(((MaskedTextBox)groupBoxGuy).Text);

                        if (groupBoxGuy is ComboBox)
                           sw.WriteLine(((ComboBox)groupBoxGuy).SelectedIndex);
                        }

                     sw.WriteLine("!");
                     }
                  }

            }
         catch (Exception ex)
            {
            Util.request("Unable to save settings: " + ex.Message);
            }
         finally
            {
            if (sw != null)
               sw.Close();
            }
         }


      private void btnSaveSettingsAs_Click(object sender, EventArgs e)
      {
         // A failed check is not final here: answering Yes saves anyway.
         if (!validate() && Util.request("Continue anyway?", System.Windows.Forms.MessageBoxIcon.Warning, new string[] { "No", "Yes" }) != "Yes")
            return;

         SaveFileDialog of = new SaveFileDialog();
         of.AddExtension = false;
         of.CheckPathExists = true;
         of.DefaultExt = ".sso";
         of.Filter = "Belrilin Saved Options Files (*.sso)|*.sso";
         of.FileName = "My Settings.sso";
         of.OverwritePrompt = true;
         of.RestoreDirectory = true;
         of.Title = "Filename for Saved Settings:";
         of.ValidateNames = true;

         if (of.ShowDialog() != DialogResult.OK)
            return;

         // true makes save write the .sso1, .sso2 and .sso3 companion files next to the chosen
         // file.
         save(of.FileName, true);
      }


      private void btnLoadSavedSettings_Click(object sender, EventArgs e)
      {
         OpenFileDialog of = new OpenFileDialog();
         of.CheckFileExists = true;
         of.Filter = "Belrilin Saved Options Files (*.sso)|*.sso";
         of.DefaultExt = ".sso";
         of.AddExtension = true;
         of.CheckFileExists = true;
         of.Title = "Specify Options File:";
         of.ValidateNames = true;
         if (of.ShowDialog() != DialogResult.OK)
            return;

         // The options are read first; then monitoring point data is restored from .sso1/.sso2 and
         // saved, and ARL settings are restored from .sso3 and saved. The companion files must sit
         // beside the chosen .sso.
         readSavedSettings(of.FileName, false);

         MonitoringPoint.unserializeMPArray(of.FileName.Replace(".sso", ".sso1"),
                                            of.FileName.Replace(".sso", ".sso2"));
         MonitoringPoint.save();
         ARLWindow.restoreSettings(of.FileName.Replace(".sso", ".sso3"));
         ARLWindow.save(null);
      }


      /// <summary>
      /// Rebuilds all three cutoff labels, whichever box changed. For example, a K cutoff of 20
      /// shows "if n &gt;= 20".
      /// </summary>
      private void cc_mtbxKCutoffN_TextChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;

         lblK    .Text = "if n >= " + cc_mtbxKCutoffN.Text;
         lbl_h   .Text = "if n >= " + cc_mtbx_hCutoffN.Text;
         lblSCL  .Text = "if n >= " + cc_mtbxSCLCutoffN.Text;
         }


      /// <summary>
      /// In the transformation handlers below, best W statistic is enabled only when neither
      /// never-transform nor a specific transformation is chosen, and plotting transformed values
      /// is enabled unless never-transform is chosen. With natural log only, both are enabled.
      /// </summary>
      private void cc_rbtnUseLadderOfPowers_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;

         cc_cbxUseBestWStat         .Enabled = !cc_rbtnNeverTransform.Checked && !cc_rbtnUseSpecificTransformation.Checked;
         cc_cbxPlotTransformedValues.Enabled = !cc_rbtnNeverTransform.Checked;
         }

      /// <summary>
      /// This tab's handlers update only the best W statistic box; no plot-transformed box is set
      /// here.
      /// </summary>
      private void we_rbtnUseLadderOfPowers_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;

         we_cbxUseBestWStat.Enabled = !we_rbtnNeverTransform.Checked && !we_rbtnUseSpecificTransformation.Checked;
         }

      private void tr_rbtnUseLadderOfPowers_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;

         tr_cbxUseBestWStat.Enabled         = !tr_rbtnNeverTransform.Checked && !tr_rbtnUseSpecificTransformation.Checked;
         tr_cbxPlotTransformedValues.Enabled = !tr_rbtnNeverTransform.Checked;
         }

      private void pl_rbtnUseLadderOfPowers_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;

         pl_cbxUseBestWStat.Enabled         = !pl_rbtnNeverTransform.Checked && !pl_rbtnUseSpecificTransformation.Checked;
         pl_cbxPlotTransformedValues.Enabled = !pl_rbtnNeverTransform.Checked;
         }

      private void tl_rbtnUseLadderOfPowers_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;

         tl_cbxUseBestWStat.Enabled         = !tl_rbtnNeverTransform.Checked && !tl_rbtnUseSpecificTransformation.Checked;
         tl_cbxPlotTransformedValues.Enabled = !tl_rbtnNeverTransform.Checked;
         }

      private void cc_rbtnNaturalLogTransformationOnly_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;

         cc_cbxUseBestWStat         .Enabled = !cc_rbtnNeverTransform.Checked && !cc_rbtnUseSpecificTransformation.Checked;
         cc_cbxPlotTransformedValues.Enabled = !cc_rbtnNeverTransform.Checked;
         }

      private void we_rbtnNaturalLogTransformationOnly_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;

         we_cbxUseBestWStat.Enabled = !we_rbtnNeverTransform.Checked && !we_rbtnUseSpecificTransformation.Checked;
         }


      private void tr_rbtnNaturalLogTransformationOnly_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;

         tr_cbxUseBestWStat.Enabled         = !tr_rbtnNeverTransform.Checked && !tr_rbtnUseSpecificTransformation.Checked;
         tr_cbxPlotTransformedValues.Enabled = !tr_rbtnNeverTransform.Checked;
         }

      private void pl_rbtnNaturalLogTransformationOnly_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;

         pl_cbxUseBestWStat.Enabled         = !pl_rbtnNeverTransform.Checked && !pl_rbtnUseSpecificTransformation.Checked;
         pl_cbxPlotTransformedValues.Enabled = !pl_rbtnNeverTransform.Checked;
         }


      private void tl_rbtnNaturalLogTransformationOnly_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;

         tl_cbxUseBestWStat.Enabled         = !tl_rbtnNeverTransform.Checked && !tl_rbtnUseSpecificTransformation.Checked;
         tl_cbxPlotTransformedValues.Enabled = !tl_rbtnNeverTransform.Checked;
         }


      /// <summary>
      /// Recomputes the same two enables from the current radio states, so all three radio handlers
      /// on a tab give the same result.
      /// </summary>
      private void cc_rbtnNeverTransform_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;

         cc_cbxUseBestWStat         .Enabled = !cc_rbtnNeverTransform.Checked && !cc_rbtnUseSpecificTransformation.Checked;
         cc_cbxPlotTransformedValues.Enabled = !cc_rbtnNeverTransform.Checked;
         }

      private void we_rbtnNeverTransform_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;

         we_cbxUseBestWStat.Enabled = !we_rbtnNeverTransform.Checked && !we_rbtnUseSpecificTransformation.Checked;
         }

      private void tr_rbtnNeverTransform_CheckedChanged(object sender, EventArgs e)
         {
         if (!bEvents)
            return;

         tr_cbxUseBestWStat.Enabled         = !tr_rbtnNeverTransform.Checked && !tr_rbtnUseSpecificTransformation.Checked;
         tr_cbxPlotTransformedValues.Enabled = !tr_rbtnNeverTransform.Checked;
         }
      }
   }
