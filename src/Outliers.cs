/*
 * Finds statistical outliers in a DataStore using a test picked from the option controls: an EPA
 * 1989 log-scale screen repeated until nothing more is flagged, Dixon's, Rosner's, Tukey's IQR
 * fences, or an Ohio routine driven by the share of nondetects and a PQL. `run` is the single
 * dispatcher. It clears the shared static flags, runs the chosen test, can fall back to Tukey's
 * when the sample size is out of table range or normality fails, and can then pass the result
 * through the Ohio routine. The auto-flag methods call `run` and append "O" to the userFlags of
 * matching values in Program.gValues. autoRemoveOutliers then moves those flagged values into
 * Program.gOutliers. autoOutlierText only reads the flags left by the latest `run`, so it reports
 * that run until the next one overwrites them.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Belrilin
{
	/// <summary>
	/// Every member is static, so the flags and text fields hold the outcome of the most recent run
	/// and are overwritten by the next one; fMedian and fMultiplier, declared at the bottom, are
	/// shared by all tests in the same way.
	/// </summary>
	class Outliers
	{
		/// <summary>
		/// Short test label set by each test, for example "EPA 1989", "Dixon`s" or "NP (n)";
		/// OhioOutlier appends " / Ohio 0715" to it when the Ohio pass follows another test.
		/// </summary>
		public static String strTest;
		/// <summary>
		/// Long test name used in autoOutlierText; that method looks for "1989" in it to tell that
		/// the EPA screen supplied the Dixon's/Rosner's suspects.
		/// </summary>
		public static String strTestLongName;
		/// <summary>
		/// Transformation applied by the last test that transformed data; tukeys uses it to convert
		/// the cutoffs back to original units for the graph text, and tukeys and
		/// dixonsSingleIteration reset it to None first.
		/// </summary>
		public static Stats.Transformation transformation = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
		/// <summary>
		/// Set when results were thrown away after suspect removal (no variation left, non-normal
		/// without the continue option, or Tukey's equal or reporting-limit quartiles); every test
		/// returns an empty store in these cases.
		/// </summary>
		public static bool bOutliersInvalidated = false;
		/// <summary>
		/// Set when n falls outside a test's table (EPA n &lt; 3 or n &gt;= 147, Rosner's n &gt;
		/// 100); run treats it as a trigger for the Tukey's fallback.
		/// </summary>
		public static bool bSampleSizeExceeded = false;
		/// <summary>
		/// Set when Rosner's has n &lt; 20 or when Dixon's is left with fewer than 3 values after
		/// the tested extremes are removed.
		/// </summary>
		public static bool bInsufficientData = false;
		/// <summary>
		/// Set when the data left after suspect removal failed the normality test (or had no
		/// variation in Dixon's); run combines it with bNonNormalButContinuing to decide on the
		/// Tukey's fallback.
		/// </summary>
		public static bool bNonNormal = false;
		/// <summary>
		/// True only when bNonNormal was raised and the continue-if-non-normal option was checked,
		/// so the test went on without a transform.
		/// </summary>
		public static bool bNonNormalButContinuing = false;
		/// <summary>
		/// Set only in the EPA-suspects mode of Dixon's/Rosner's when the EPA screen found no
		/// suspects, in which case Dixon's/Rosner's is skipped.
		/// </summary>
		public static bool bNoSuspectedOutliers = false;
		/// <summary>
		/// Set whenever a value passed a test's critical value but was kept because the median
		/// option excluded it; autoOutlierText then adds a sentence quoting fMultiplier.
		/// </summary>
		public static bool bAtLeastOneOutlierLessThanMedianCutoff = false;
		/// <summary>
		/// Set when the user cancels a prompt, enters an out-of-range suspect count, or stops at
		/// the PQL prompt; callers check it right after run and leave gValues unchanged.
		/// </summary>
		public static bool bUserCanceled = false;

		/// <summary>
		/// Text placed on the graph. run clears it, and the EPA, Dixon's and Tukey's code add to
		/// it; some of that code checks what is already there before appending.
		/// </summary>
		public static String strTextOutput;
		/// <summary>
		/// Significance level of the last test: 0.05 for the EPA screen, parsed from the combo text
		/// for Rosner's and Dixon's, and NaN for Tukey's.
		/// </summary>
		public static double alpha = 0;
		/// <summary>
		/// Set by OhioOutlier on entry; autoOutlierText uses it to add "Ohio outlier routine found
		/// no outliers" to its early-return messages.
		/// </summary>
		public static bool bOhioRoutineRun = false;
		/// <summary>
		/// Set by tukeys; when true, autoOutlierText skips the sample-size and non-normal early
		/// messages because Tukey's replaced the failed test.
		/// </summary>
		public static bool bTukeysRun = false;
		/// <summary>
		/// Set when the Ohio rules flag at least one value; it suppresses several early-return
		/// messages in autoOutlierText.
		/// </summary>
		public static bool bAtLeastOneOhioOutlier = false;
		/// <summary>
		/// Set by run when the test before the Ohio pass returned any values.
		/// </summary>
		public static bool bAtLeastOneNOTOhioOutlier = false;

		/// <summary>
		/// Builds the one-paragraph summary of the last run from the static flags. The early
		/// returns come first and are checked in order: sample size, invalidation, then
		/// non-normality. Otherwise it names the test, notes the normality setting, and lists up to
		/// eight removed outliers from Program.gOutliers by value and date. For example, with two
		/// outliers it reads "Two background outliers were removed: 12 (date); 40 (date)."
		/// </summary>
		public static String autoOutlierText()
		{
			string strTmp = "";
			// strTmp is appended only to the early-return messages below; the normal path built in
			// strTemp does not include it.
			if (bOhioRoutineRun && !bAtLeastOneOhioOutlier) { strTmp = "  Ohio outlier routine found no outliers."; }
			if (bSampleSizeExceeded && !bAtLeastOneOhioOutlier && !bTukeysRun) { return "  Outlier test was not run because sample size exceeded table." + strTmp; }
			if (bOutliersInvalidated)
			{
				// The wording here is chosen by the continue-if-non-normal option, not by which
				// check set bOutliersInvalidated.
				if (Program.optionsInUse.ot_rbtnContinueIfNonNormal.Checked) { return "  After outlier removal all values were the same, so outlier results were invalidated." + strTmp; }
				return "  After outlier removal distribution was non-normal, so outlier results were invalidated." + strTmp;
			}
			if (Outliers.bNonNormal && !Outliers.bNonNormalButContinuing && !bAtLeastOneOhioOutlier && !bTukeysRun) { return "  Distribution was found to be non-normal after removal of suspect values, so outliers could not be identified." + strTmp; }
			// From here on, no early condition applied: the test ran and this text describes what
			// it did.
			String strTemp = "  " + Outliers.strTestLongName + " was performed on the background data";
			// The "1989" test identifies the EPA screen; with Dixon's/Rosner's selected, that
			// screen was only used to pick suspects, so the sentence says so.
			if (Outliers.strTestLongName.Contains("1989") && Program.optionsInUse.ot_rbtnDixonsRosners.Checked) { strTemp += " (to establish suspected outliers for Dixon's/Rosner's)."; }
			else { strTemp += "."; }
			if (Outliers.bNonNormalButContinuing) { strTemp += "  After outlier removal distribution was non-normal; user chose to continue."; }
			else if (Program.optionsInUse.ot_cbxTestForNormality.Enabled && !Program.optionsInUse.ot_cbxTestForNormality.Checked)
			{
				// Drops the period added just above so the parenthetical can go before a new
				// period.
				strTemp = strTemp.Remove(strTemp.Length - 1);
				strTemp += " (normality test disabled)."; 
			}
			if (Program.gOutliers.Count > 0)
			{
				// More than eight outliers are reported as a number only, and the per-value list
				// below is skipped.
				if (Program.gOutliers.Count > 8)
				{
					strTemp = strTemp + "  " + Program.gOutliers.Count.ToString() + " background outliers were removed (see data page or log).";
				}
				else
				{
					// Count is between 1 and 8 here, so Count - 1 indexes the word array; for
					// example, Count 3 gives "Three background outliers were removed:".
					strTemp = strTemp + "  " + new String[8] { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight" }[Program.gOutliers.Count - 1] +
						" background outlier" + ((Program.gOutliers.Count == 1) ? " was" : "s were") + " removed:";
				}
				// Sorts the shared gOutliers list itself by date, so any later reader sees it in
				// date order as well.
				Program.gOutliers.sort(DataPointComparer.SortOrder.Date);
				if (Program.gOutliers.Count <= 8)
				{
					for (int i = 0; i < Program.gOutliers.Count; i++)
					{
						strTemp = strTemp + " " + Program.gOutliers[i].ToStringNoFlags() + " (" + Program.gOutliers[i].date.ToShortDateString() + ")";
						// Puts a semicolon between entries but not after the last one; the period
						// is added after the loop.
						if (Program.gOutliers.Count - 1 > i) { strTemp += ";"; }
					}
					strTemp += ".";
				}
			}
			if (bAtLeastOneOutlierLessThanMedianCutoff)
			{ strTemp = strTemp + "  At least one background value was a statistical outlier but was below the user-set cutoff of " + fMultiplier.ToString() + " times the median."; }
			// No "none found" sentence is written after a cancel, because nothing was tested.
			if (Program.gOutliers.Count == 0 && !Outliers.bUserCanceled) { strTemp += "  No background outliers were found."; }
			return strTemp;
		}

		/// <summary>
		/// Runs the outlier test on the background data only, then marks the matching values in
		/// Program.gValues with "O". Tukey's is not allowed here unless the ini override is set.
		/// Values with the ini no-auto-remove flag are logged but not marked.
		/// </summary>
		public static void autoFlagBackgroundOutliers()
		{
			bool bCombiningBgWells = false;
			bool bOutliersFound = false;
			// A null or empty background set ends the method before anything is logged or tested.
			DataStore origData = Program.gValues.backgroundDataSharedMemory();
			if (origData == null || origData.Count == 0) { return; }
			Log.log("Auto-flagging background outliers", Log.LogPriority.b_blankLineBefore);
			// With more than one selected monitoring point the values are tested as one pool;
			// passing bCombiningBgWells stops the EPA screen from adding its Tn point and changes
			// the Dixon's/Rosner's prompt wording.
			if (origData.selectedMPIndices().Count > 1)
			{
				bCombiningBgWells = true;
				Log.log("Note that background data will be combined for this procedure under the name " + origData[0].MP.strNameNoGradient);
			}
			// The last argument, false, keeps Tukey's results out of automatic flagging unless
			// OUTLIERS/AUTO_REMOVE_TUKEYS is "override".
			DataStore dsOutliers = Outliers.run(origData, false, bCombiningBgWells, false);
			// On cancel, no value in gValues is marked.
			if (Outliers.bUserCanceled) { return; }
			if (dsOutliers.Count > 0)
			{
				for (int i = 0; i < Program.gValues.Count; i++)
				{
					for (int j = 0; j < dsOutliers.Count; j++)
					{
						// Values are matched by date and MPIndex, not by object identity, so a
						// returned point marks every gValues entry with the same date and point
						// index. Entries already holding an "o" or "O" are skipped, so a second
						// pass never adds a second flag.
						if (Program.gValues[i].date == dsOutliers[j].date && Program.gValues[i].MPIndex == dsOutliers[j].MPIndex && !Program.gValues[i].userFlags.ToUpper().Contains("O"))
						{
							Log.log(Program.gValues[i].MP.strName + " " + Program.gValues[i].date.ToShortDateString() + " " + Program.gValues[i].ToString() + " is a statistical outlier");
							// An empty ini value turns the exemption off. userFlags is upper-cased
							// before the search, so the exemption matches when the ini value is
							// written in upper case.
							if (ini.OUTLIERS__NO_AUTO_REMOVE_FLAG != "" && Program.gValues[i].userFlags.ToUpper().Contains(ini.OUTLIERS__NO_AUTO_REMOVE_FLAG))
							{
								Log.log("This value is flagged with the NO_AUTO_REMOVE_FLAG set in Belrilin.ini.  It will not be considered an outlier.");
							}
							else
							{
								// flag for removal
								Program.gValues[i].userFlags += "O";
								// Only values actually marked count; logged outliers that are
								// exempted by the ini flag leave this false.
								bOutliersFound = true;
							}
						}
					}
				}
			}
			if (!bOutliersFound) { Log.log("No background outliers found", Log.LogPriority.b_blankLineBefore); }
		}

		/// <summary>
		/// Same flagging pass as autoFlagBackgroundOutliers, but run on all of Program.gValues.
		/// bCombiningBgWells is true, so no Tn data-page point is added and the prompts say
		/// "combined background".
		/// </summary>
		public static void autoFlagOutliers()
		{
			bool bOutliersFound = false;
			// A null or empty gValues returns before any logging.
			if (Program.gValues == null || Program.gValues.Count == 0) { return; }
			Log.log("Auto-flagging outliers", Log.LogPriority.b_blankLineBefore);
			// Tukey's stays excluded here too unless the ini override is set.
			DataStore dsOutliers = Outliers.run(Program.gValues, false, true, false);
			if (Outliers.bUserCanceled) { return; }
			if (dsOutliers.Count > 0)
			{
				for (int i = 0; i < Program.gValues.Count; i++)
				{
					for (int j = 0; j < dsOutliers.Count; j++)
					{ 
						// Matching rule is the same as in the background method: same date and
						// MPIndex, and not already flagged with "O" in either case.
						if (Program.gValues[i].date == dsOutliers[j].date && Program.gValues[i].MPIndex == dsOutliers[j].MPIndex && !Program.gValues[i].userFlags.ToUpper().Contains("O"))
						{
							Log.log(Program.gValues[i].MP.strName + " " + Program.gValues[i].date.ToShortDateString() + " " + Program.gValues[i].ToString() + " is a statistical outlier");
							if (ini.OUTLIERS__NO_AUTO_REMOVE_FLAG != "" && Program.gValues[i].userFlags.ToUpper().Contains(ini.OUTLIERS__NO_AUTO_REMOVE_FLAG))
							{
								Log.log("This value is flagged with the NO_AUTO_REMOVE_FLAG set in Belrilin.ini.  It will not be considered an outlier.");
							}
							else
							{
								// flag for removal
								Program.gValues[i].userFlags += "O";
								// Set only when a flag is added, so "No outliers found" is also
								// logged when every statistical outlier was exempted.
								bOutliersFound = true;
							}
						}
					}
				}
			}
			if (!bOutliersFound) { Log.log("No outliers found", Log.LogPriority.b_blankLineBefore); }
		}

		// this method is only called if AUTO_REMOVE_OUTLIERS is enabled
		public static void autoRemoveOutliers()
		{
			// The header is logged once, before the first removal, and not at all when nothing is
			// flagged.
			bool bHeaderLogged = false;
			// The loop runs backwards so each RemoveAt shifts only entries already visited; a
			// forward loop would skip the entry after each removal.
			for (int i = Program.gValues.Count - 1; i >= 0; i--)
			{
				if (Program.gValues[i].userFlags.ToUpper().Contains("O"))
				{
					if (!bHeaderLogged) { Log.log("Automatic removal of outliers is enabled.", Log.LogPriority.b_blankLineBefore); bHeaderLogged = true; }
					// gOutliers receives the values in reverse gValues order; autoOutlierText
					// re-sorts it by date before listing.
					Program.gOutliers.Add(Program.gValues[i]);
					// The logged text drops "(O)" and then every remaining capital O from the
					// value's string form.
					Log.log("removing outlier " + Program.gValues[i].MP.strName + " " + Program.gValues[i].date.ToShortDateString() + " " + Program.gValues[i].ToString().Replace("(O)", "").Replace("O", ""), Log.LogPriority.d_alsoBatchLog);
					Program.gValues.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// Central dispatcher. It resets the result flags, then takes the first matching path. (1)
		/// With the Ohio option checked and at least 75% nondetects, only the Ohio routine runs.
		/// (2) The EPA screen runs, or the EPA screen picks suspects for Dixon's/Rosner's. (3)
		/// Dixon's/Rosner's runs alone. (4) Tukey's runs when selected directly. A failed sample
		/// size or normality check can switch to Tukey's when bTukeysOkay (or the ini override)
		/// allows it. Finally, the result passes through the Ohio routine when that option is
		/// checked. The returned store is null only if the Ohio PQL prompt was cancelled.
		/// </summary>
		public static DataStore run(DataStore ds, bool bAddTnsToEPADataPage, bool bCombiningBgWells, bool bTukeysOkay)
		{
			strTextOutput = "";   // text output that appears on the graph
			// These resets keep autoOutlierText from reporting leftovers of an earlier run;
			// fMedian and fMultiplier are not reset and are read only when the median option is
			// checked.
			bOhioRoutineRun = false;
			bAtLeastOneOhioOutlier = false;
			bAtLeastOneNOTOhioOutlier = false;
			Outliers.bNonNormal = false;
			Outliers.bNoSuspectedOutliers = false;
			Outliers.bNonNormalButContinuing = false;
			Outliers.bOutliersInvalidated = false;
			Outliers.bSampleSizeExceeded = false;
			Outliers.bAtLeastOneOutlierLessThanMedianCutoff = false;
			Outliers.bInsufficientData = false;
			Outliers.bUserCanceled = false;
			Outliers.bTukeysRun = false;

			// retVal stays empty when no option matches; the empty store then goes to the Ohio
			// pass or is returned as it is.
			DataStore retVal = new DataStore();
			DataStore dsOriginalUntransformedData = ds.clone();     // keep a copy for Tukey's if necessary
			DataStore dsOriginalGData = Program.gValues.clone();   // if Tukey's is needed, and the user has chosen to transform for best W stat, then Program's gValues has been transformed...so we need to restore since Tukey's will transform too

			// **********************************************
			//  Ohio outlier routine
			// **********************************************
			if (Program.optionsInUse.ot_cbxOutlierOhio.Checked && ds.percentNDs(true, true) >= 75) { return Outliers.OhioOutlier(ds, retVal); }

			// Sets up the median band used by every test. A flagged value strictly between median
			// / multiplier and median × multiplier is kept. For example, median 4 and multiplier 3
			// exclude values between 1.33 and 12. With multiplier 1 the band is empty, because
			// both comparisons are strict.
			if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked)
			{
				double[] dArray = ds.toDoubleArray(false);
				fMedian = Stats.median(dArray);
				fMultiplier = Util.safeDoubleParse(Program.optionsInUse.ot_mtbxNoOutliersLessThanThisTimesMedian.Text, " min. median multiplier for outliers", 1);
				Log.log("Preparing to run outlier test.  Outliers between " + fMultiplier.ToString() + " times median of " + Util.autoFormat(fMedian) + 
					" = " + Util.autoFormat(fMultiplier * fMedian) + " and median / " + fMultiplier.ToString() + " = " + (fMedian / fMultiplier).ToString() + " will be ignored");
			}

			// **************************************
			//  EPA or Dixon's/Rosner's
			// **************************************
			if (Program.optionsInUse.ot_rbtnEPAOutlier.Checked || (Program.optionsInUse.ot_rbtnDixonsRosners.Checked && Program.optionsInUse.ot_cbxUseEpaToEstablishDixonRosnerSuspects.Checked)) 
			{
				// EPA outlier
				if (!Program.optionsInUse.ot_rbtnDixonsRosners.Checked)
				{
					// Only the pure EPA path passes bAddTnsToEPADataPage through; the
					// suspect-finding call below always passes false.
					retVal = Outliers.outlierEPAMultiple(ds, bAddTnsToEPADataPage, bCombiningBgWells);

					// if sample size was exceeded or normality failed (and the option to run Tukey's if normality test fails is set)
					//    run Tukey's method
					if ((bSampleSizeExceeded || (bNonNormal && !bNonNormalButContinuing && Program.optionsInUse.ot_rbtnTukeysIfNonNormal.Enabled && Program.optionsInUse.ot_rbtnTukeysIfNonNormal.Checked)))
					{
						// Only the ini value "override" (in any case) enables Tukey's here when
						// the caller passed false; every other value, including the default
						// "false", leaves the caller's choice.
						if (!bTukeysOkay && Program.getFromINI("OUTLIERS", "AUTO_REMOVE_TUKEYS", "false").ToLower() == "override")
						{
							Log.log("OUTLIERS/AUTO_REMOVE_TUKEYS set to override in .ini file");
							bTukeysOkay = true;
						}
						// When Tukey's is not allowed, retVal keeps the EPA result, which is empty
						// when the sample size was exceeded.
						if (bTukeysOkay)
						{
							Program.gValues = dsOriginalGData;   // whole data set was transformed so we need to restore since Tukey's will be run so it can transform too
							// The fallback reads the ot_cbxTukeysNonNormalTransform and
							// ot_mtbxTukeysNonNormalMultiplier controls; a directly selected
							// Tukey's run reads ot_cbxTukeysTransform and ot_mtbxTukeysMultiplier
							// instead.
							retVal = Outliers.tukeys(dsOriginalUntransformedData, Program.optionsInUse.ot_cbxTukeysNonNormalTransform.Checked, Util.safeDoubleParse(Program.optionsInUse.ot_mtbxTukeysNonNormalMultiplier.Text, "Tukey's multiplier", 3));
						}
						else { Log.log("Because it can identify large numbers of outliers, Tukey’s method is not used in identifying outliers for automatic outlier removal.  If you wish to remove outliers identified by Tukey’s method, you must flag those values individually for exclusion.", Log.LogPriority.d_alsoBatchLog); }
					}
				}
				else
				{
					// The EPA screen runs here only to find suspects; its results decide how many
					// low and high values Dixon's/Rosner's tests.
					DataStore dsEpaOutliers = Outliers.outlierEPAMultiple(ds, false, bCombiningBgWells);

					// if sample size was exceeded or normality failed (and the option to run Tukey's if normality test fails is set)
					//    run Tukey's method
					if ((bSampleSizeExceeded || (bNonNormal && !bNonNormalButContinuing && Program.optionsInUse.ot_rbtnTukeysIfNonNormal.Enabled && Program.optionsInUse.ot_rbtnTukeysIfNonNormal.Checked)))
					{
						if (!bTukeysOkay && Program.getFromINI("OUTLIERS", "AUTO_REMOVE_TUKEYS", "false").ToLower() == "override")
						{
							Log.log("OUTLIERS/AUTO_REMOVE_TUKEYS set to override in .ini file");
							bTukeysOkay = true;
						}
						if (bTukeysOkay)
						{
							Program.gValues = dsOriginalGData;   // whole data set was transformed so we need to restore since Tukey's will be run so it can transform too
							retVal = Outliers.tukeys(dsOriginalUntransformedData, Program.optionsInUse.ot_cbxTukeysNonNormalTransform.Checked,
								Util.safeDoubleParse(Program.optionsInUse.ot_mtbxTukeysNonNormalMultiplier.Text, "Tukey's multiplier", 3));
						}
						else { Log.log("Because it can identify large numbers of outliers, Tukey’s method is not used in identifying outliers for automatic outlier removal.  If you wish to remove outliers identified by Tukey’s method, you must flag those values individually for exclusion.", Log.LogPriority.d_alsoBatchLog); }
					}
					else
					{
						//  check to see if EPA recognizes any outliers
						//      if not, Rosner's and Dixon's will be skipped
						//      if so, Rosner's and Dixon's OK IF they test for >= # from EPA test
						//          if more suspect values in Rosner/Dixon, the original EPA suspects will be identified as outliers

						int cRosnerSuspectsExceedingEpaCount = 0;
						// Walks the value-sorted data once. EPA suspects met before the first
						// non-suspect count as low suspects, and those after it count as high. For
						// example, sorted 1, 5, 6, 7, 40 with EPA suspects {1, 40}: 1 adds a low,
						// 5 sets bOverlapping, and 40 adds a high, giving one low and one high.
						int cEpaSuspectsExceedingRosnerCount = 0;
						bool bOverlapping = false;
						// The store passed to run is reordered by value here, and the scan below
						// depends on that ascending order.
						ds.sort(DataPointComparer.SortOrder.FinalValue);
						foreach (DataPoint dp in ds)
						{
							bool bEpaContains = false;
							foreach (DataPoint epadp in dsEpaOutliers)
							{
								// Matching is by numeric value, so every point equal to a
								// suspect's value is counted, including duplicates.
								if (dp.ToDouble() == epadp.ToDouble())
								{
									bEpaContains = true;
									if (bOverlapping) { cRosnerSuspectsExceedingEpaCount++; }
									else { cEpaSuspectsExceedingRosnerCount++; }
								}
							}
							// The first value that is not an EPA suspect switches later suspect
							// matches to the high count.
							if (!bEpaContains) { bOverlapping = true; }
						}
						// Zero on both sides means the EPA screen flagged nothing, so
						// Dixon's/Rosner's is not run.
						if (cRosnerSuspectsExceedingEpaCount == 0 && cEpaSuspectsExceedingRosnerCount == 0)
						{
							Outliers.bNoSuspectedOutliers = true;
							Log.log("Using EPA 1989 test to find suspect outliers, EPA test found no outliers so Dixon's/Rosner's will not be run", Program.bBatchMode ? Log.LogPriority.d_alsoBatchLog : Log.LogPriority.f_alsoBatchLogOrDialog);
							// In batch mode the method ends here with the Ohio result or an empty
							// store. Interactively it falls through to the Tukey's and Ohio checks
							// at the end of run.
							if (Program.bBatchMode)
							{
								if (Program.optionsInUse.ot_cbxOutlierOhio.Checked) { return Outliers.OhioOutlier(ds, retVal); }
								else { return new DataStore(); }
							}
							retVal = dsEpaOutliers;   // to make output graph appear correctly
						}
						if (!Outliers.bNoSuspectedOutliers)
						{
							// then we don't care if the Rosner suspected outliers are less than EPA, all we care is if there are any more
							retVal = Outliers.dixonsRosners(ds, cEpaSuspectsExceedingRosnerCount, cRosnerSuspectsExceedingEpaCount, bCombiningBgWells);
							if (Outliers.bUserCanceled) { return retVal; }

							// if normality failed (and the option to run Tukey's if normality test fails is set)
							//    run Tukey's method
							if ((bNonNormal && !bNonNormalButContinuing && Program.optionsInUse.ot_rbtnTukeysIfNonNormal.Enabled && Program.optionsInUse.ot_rbtnTukeysIfNonNormal.Checked))
							{
								if (!bTukeysOkay && Program.getFromINI("OUTLIERS", "AUTO_REMOVE_TUKEYS", "false").ToLower() == "override")
								{
									Log.log("OUTLIERS/AUTO_REMOVE_TUKEYS set to override in .ini file");
									bTukeysOkay = true;
								}
								if (bTukeysOkay)
								{
									Program.gValues = dsOriginalGData;   // whole data set was transformed so we need to restore since Tukey's will be run so it can transform too
									retVal = Outliers.tukeys(dsOriginalUntransformedData, Program.optionsInUse.ot_cbxTukeysNonNormalTransform.Checked, Util.safeDoubleParse(Program.optionsInUse.ot_mtbxTukeysNonNormalMultiplier.Text, "Tukey's multiplier", 3));
								}
								else { Log.log("Because it can identify large numbers of outliers, Tukey’s method is not used in identifying outliers for automatic outlier removal.  If you wish to remove outliers identified by Tukey’s method, you must flag those values individually for exclusion.", Log.LogPriority.d_alsoBatchLog); }
							}

						}
					}

				}
			}
			else if (Program.optionsInUse.ot_rbtnDixonsRosners.Checked)
			{
				// Both counts are zero, so dixonsRosners prompts the user for the number of
				// suspects.
				retVal = Outliers.dixonsRosners(ds, 0, 0, bCombiningBgWells);
				if (Outliers.bUserCanceled) { return retVal; }

				// if sample size was exceeded or normality failed (and the option to run Tukey's if normality test fails is set)
				//    run Tukey's method
				if ((bSampleSizeExceeded || (bNonNormal && !bNonNormalButContinuing && Program.optionsInUse.ot_rbtnTukeysIfNonNormal.Enabled && Program.optionsInUse.ot_rbtnTukeysIfNonNormal.Checked)))
				{
					if (!bTukeysOkay && Program.getFromINI("OUTLIERS", "AUTO_REMOVE_TUKEYS", "false").ToLower() == "override")
					{
						Log.log("OUTLIERS/AUTO_REMOVE_TUKEYS set to override in .ini file");
						bTukeysOkay = true;
					}
					if (bTukeysOkay)
					{
						Program.gValues = dsOriginalGData;   // whole data set was transformed so we need to restore since Tukey's will be run so it can transform too
						retVal = Outliers.tukeys(dsOriginalUntransformedData, Program.optionsInUse.ot_cbxTukeysNonNormalTransform.Checked, Util.safeDoubleParse(Program.optionsInUse.ot_mtbxTukeysNonNormalMultiplier.Text, "Tukey's multiplier", 3));
					}
					else { Log.log("Because it can identify large numbers of outliers, Tukey’s method is not used in identifying outliers for automatic outlier removal.  If you wish to remove outliers identified by Tukey’s method, you must flag those values individually for exclusion.", Log.LogPriority.d_alsoBatchLog); }
				}
			}
			// **************************************
			//  Tukey's
			// **************************************
			if (Program.optionsInUse.ot_rbtnTukeys.Checked) { retVal = Outliers.tukeys(dsOriginalUntransformedData, Program.optionsInUse.ot_cbxTukeysTransform.Checked, Util.safeDoubleParse(Program.optionsInUse.ot_mtbxTukeysMultiplier.Text, "Tukey's multiplier", 3)); }

			// Records that the test before the Ohio pass found something. This follows any tukeys
			// call, which clears the flag when it starts.
			if (retVal.Count > 0) { bAtLeastOneNOTOhioOutlier = true; }
			// In its below-75%-censored branch the Ohio routine adds to retVal. In its
			// at-or-above-75% branch it replaces retVal with a new store, so the earlier result is
			// not returned from that branch.
			if (Program.optionsInUse.ot_cbxOutlierOhio.Checked)	{ return Outliers.OhioOutlier(ds, retVal);	}
			return retVal;
		}

		/// <summary>
		/// Tukey's fences: values above Q3 + m×IQR or below Q1 − m×IQR are outliers. For example,
		/// Q1 = 2, Q3 = 6 and m = 3 give IQR 4 and cutoffs −10 and 18, so 20 is flagged and 18 is
		/// not. It can first apply the ladder-of-powers transform with the best Shapiro-Wilk W. It
		/// returns an empty store when IQR is 0 or when both quartiles fall on nondetect or trace
		/// values.
		/// </summary>
		private static DataStore tukeys(DataStore ds, bool bUseBestWStat, double fIQRMultiplier)
		{
			// bSampleSizeExceeded and bNonNormal are not reset with the others because they choose
			// which reason is written below.
			Outliers.bOhioRoutineRun = false;
			Outliers.bAtLeastOneOhioOutlier = false;
			Outliers.bAtLeastOneNOTOhioOutlier = false;
			Outliers.bNoSuspectedOutliers = false;
			Outliers.bNonNormalButContinuing = false;
			Outliers.bOutliersInvalidated = false;
			Outliers.bAtLeastOneOutlierLessThanMedianCutoff = false;
			Outliers.bInsufficientData = false;
			Outliers.bUserCanceled = false;
			// Tells autoOutlierText that Tukey's replaced the original test, which suppresses its
			// failure-only messages.
			Outliers.bTukeysRun = true;

			// Tukey's has no significance level; NaN marks that.
			Outliers.alpha = double.NaN;
			Outliers.transformation = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);

			// Program.header is swapped for the Tukey's label while the normality/transform step
			// runs, and restored once that step is finished.
			String strHeaderTmp = (String)Program.header.Clone();
			Program.header = "Tukey`s";

			DataStore dsOutliers = new DataStore();

			// A directly selected Tukey's run clears bNonNormal so the graph text says "selected
			// by user" rather than blaming a normality test.
			if (Program.optionsInUse.ot_rbtnTukeys.Checked) { bNonNormal = false; }

			// The reason text is picked in priority order: sample size first, then normality, then
			// user choice.
			if (bSampleSizeExceeded)
			{
				Log.log("Running Tukey's Outlier Screening because maximum sample size was exceeded.", Log.LogPriority.b_blankLineBefore);
				strTest = "NP (n)";
				strTestLongName = "Tukey's outlier screening";
				strTextOutput = "Tukey's method used in lieu of para$metric test be$cause the max$imum sam$ple size was exceed$ed.";
			}
			else if (bNonNormal)
			{
				Log.log("Running Tukey's Outlier Screening because the " + Util.expand(Normality.actualNormalityTest.ToString()) + " normality test failed" + ((Normality.actualNormalityTest == Normality.NormalityTest.CoefficientOfVariation) ? "" : (" at the " + Normality.Alpha + " alpha level")) + ".", Log.LogPriority.b_blankLineBefore);
				strTest = "NP (nrm)";
				strTestLongName = "Tukey's outlier screening";
				strTextOutput = "Tukey's method used in lieu of para$metric test be$cause the " + Util.expand(Normality.actualNormalityTest.ToString()) + " nor$mality test failed" + ((Normality.actualNormalityTest == Normality.NormalityTest.CoefficientOfVariation) ? "" : (" at the " + Normality.Alpha + " alpha level")) + ".";
			}
			else
			{
				Log.log("Running Tukey's Outlier Screening");
				strTest = "NP";
				strTestLongName = "Tukey's outlier screening";
				strTextOutput = "Tukey's method sel$ect$ed by user.";
			}

			// The transform option forces Shapiro-Wilk at alpha 0.05 on the shared Normality
			// settings; these are not restored here, and outlierEPAMultiple resets the test choice
			// from the combo on its next call.
			if (bUseBestWStat)
			{
				Normality.setNormalityTest("Shapiro-Wilk");
				Normality.Alpha = 0.05f;
				transformation = ds.runNormalityTestAndTransform(null, true, true, false, false);
				// When no transform improves normality, the raw data are used and transformation
				// stays as returned.
				if (transformation.nonTransform)
				{
					Log.log("Raw data achieve best W stat.");
					strTextOutput += "~~Ladder of Powers trans$forma$tions did not im$prove nor$mality; analy$sis run on raw data.";
				}
				else
				{
					Log.log("Applying " + transformation.LongName());
					strTextOutput += "~~Data were " + transformation.shortName() + " trans$form$ed to ach$ieve best W stat$is$tic (graph shown in orig$inal units).";
					// Transforms the store passed in, so the quartiles and the comparisons below
					// are on the transformed scale.
					ds.transform(transformation, true);
				}
			}
			Program.header = strHeaderTmp;


			// Both quartiles are taken from the same value array, so the fences and the point
			// values below share one scale.
			double fLowerQuartile = Stats.lowerQuartile(ds.toDoubleArray(false));
			double fUpperQuartile = Stats.upperQuartile(ds.toDoubleArray(false));
			// The multiplier scales the IQR on both sides; for example, m = 1.5 with IQR 4 puts
			// each fence 6 beyond its quartile.
			double fIQR = fUpperQuartile - fLowerQuartile;
			double fUpperCutoff = fUpperQuartile + fIQR * (double)fIQRMultiplier;
			double fLowerCutoff = fLowerQuartile - (fIQR * fIQRMultiplier);

			Log.log("lower quartile = " + fLowerQuartile.ToString() + ", upper quartile = " + fUpperQuartile.ToString() + ", IQR = " + fIQR.ToString() + ", high cutoff = " + fUpperCutoff.ToString() + ", low cutoff = " + fLowerCutoff.ToString());
			// Equal quartiles give zero-width fences that would flag every value off the quartile,
			// so the result is invalidated instead. For example, Q1 = Q3 = 5.
			if (fIQR == 0)
			{
				Outliers.bOutliersInvalidated = true;
				Log.log("Tukey's results were invalidated, because the lower and upper quartiles are equal.", Log.LogPriority.d_alsoBatchLog);
				strTextOutput += "~~The results were invalid$ated, because the lower and upper quar$tiles are equal.";
				return dsOutliers;
			}

			bool bLowerIsNonDetct = false;
			bool bUpperIsNonDetect = false;
			// A quartile counts as a reporting limit when some nondetect or trace point is
			// approximately equal to it; only when both quartiles are hit this way is the result
			// invalidated.
			foreach (DataPoint dp in ds)
			{
				if (Util.approximatelyEqual(dp.ToDouble(), fLowerQuartile)) { if (dp is NonDetect || dp.isTrace(true)) { bLowerIsNonDetct = true; } }
				if (Util.approximatelyEqual(dp.ToDouble(), fUpperQuartile)) { if (dp is NonDetect || dp.isTrace(true)) { bUpperIsNonDetect = true; } }
			}
			if (bLowerIsNonDetct && bUpperIsNonDetect)
			{
				Outliers.bOutliersInvalidated = true;
				Log.log("Tukey's results were invalidated, because the lower and upper quartiles represent reporting limits.", Log.LogPriority.d_alsoBatchLog);
				strTextOutput += "~~The results were invalid$ated, because both the lower and upper quar$tiles repre$sent report$ing limits.";
				return dsOutliers;
			}

			// Cutoffs are shown in original units through transformation.untransform, which leaves
			// the values as they are when no transform was applied.
			strTextOutput += "~~High cutoff = " + Util.autoFormat(transformation.untransform(fUpperCutoff, true)) + ", low cutoff = " + Util.autoFormat(transformation.untransform(fLowerCutoff, true)) +
				", based on IQR multiplier of " + fIQRMultiplier.ToString() + ".";

			foreach (DataPoint dp in ds)
			{
				// Both comparisons are strict, so a value exactly on a fence is not an outlier.
				if (dp.ToDouble() > fUpperCutoff || dp.ToDouble() < fLowerCutoff)
				{
					// Applies the median band set up in run; a value inside the band is logged and
					// kept.
					if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && dp.ToDouble() < fMultiplier * fMedian && dp.ToDouble() > fMedian / fMultiplier)
					{
						Log.log(dp?.ToString() + " exceeds the critical value but does not meet the " + Program.optionsInUse.ot_mtbxNoOutliersLessThanThisTimesMedian.Text + " x median criterion and will be ignored");
						Outliers.bAtLeastOneOutlierLessThanMedianCutoff = true;
					}
					else
					{
						dp.fTransformedVal = double.NaN;
						Log.log(dp.ToStringComplete() + " flagged as outlier");
						dsOutliers.AddDistinct(dp);
					}
				}
			}
			// An empty result is logged; bTukeysRun stays true so autoOutlierText still names
			// Tukey's.
			if (dsOutliers.Count == 0) { Log.log("Tukey's flagged no outliers."); }
			return dsOutliers;
		}

		/// <summary>
		/// Applies the Ohio rules to a copy of ds. It counts nondetects and traces and gets a PQL
		/// (the median of trace PQLs, an alternate PQL stored in the database, or one entered by
		/// the user). With at least 75% censored data it uses rules 1.b.1–1.b.4, which compare the
		/// top values with 2× or 3× the median PQL. Otherwise it uses rule 2, the
		/// order-of-magnitude test. It returns null only when the user stops at the PQL prompt.
		/// </summary>
		private static DataStore OhioOutlier(DataStore ds, DataStore dsRetVal)
		{
			Log.log("Entering Ohio Outlier routine");
			// The using block closes the connection on every exit, including the null return on
			// cancel.
			using (OleDbConnection connection = new OleDbConnection(Program.dbConnectString))
			{
				connection.Open();
				OleDbCommand cmd = connection.CreateCommand();
				Outliers.bOhioRoutineRun = true;

				// Works on a clone so that removing and sorting below do not reorder the caller's
				// store.
				DataStore ds2Copy = ds.clone();

				// With several monitoring points the copy is rebuilt from each named point,
				// leaving out the "Tn" point the EPA screen adds for the data page.
				String[] selectedMPs = ds2Copy.selectedMPNames();

				// select all MP of interest
				if (selectedMPs.Length > 1)
				{
					DataStore ds2 = new DataStore();
					foreach (String MPName in selectedMPs)
					{
						if (MPName != "Tn") { ds2.AddRange(ds2Copy.getThisMP(MPName)); }
					}
					ds2Copy = ds2;
				}
				int cTotalCount = ds2Copy.Count;
				// An empty copy is only logged. The percentage below then becomes 0/0 = NaN, which
				// fails the >= 75 test, so rule 2 runs and finds nothing with fewer than two
				// values.
				if (cTotalCount == 0) { Log.log("No data in OhioOutlier", Log.LogPriority.f_alsoBatchLogOrDialog); }


				// The same 75% test on ds that sent run straight here makes the Ohio routine the
				// only test; otherwise its label is appended to the earlier test's.
				if (ds.percentNDs(true, true) >= 75)
				{
					strTest = "Ohio 0715";
					strTestLongName = "Ohio EPA 0715 outlier algorithm";
				}
				else
				{
					strTest += " / Ohio 0715";
					strTestLongName += " / Ohio EPA 0715 outlier algorithm";
				}

				// cND counts nondetects that are not traces; cDetections counts trace values;
				// cTraces counts traces plus nondetects for which SecretlyPQL is true, which are
				// the points whose limits feed the median PQL.
				int cDetections = 0;
				int cND = 0;
				int cTraces = 0;
				double maxPQL = double.MinValue; // this will be the same as maxMDL for ND data
				double medianPQL = -999;
				foreach (DataPoint dp in ds2Copy)
				{
					// A point that is both a NonDetect and a trace skips this block and is counted
					// only by the trace block below.
					if (dp is NonDetect && !dp.isTrace(true))
					{
						cND++;
						if (((NonDetect)dp).SecretlyPQL())
						{
							cTraces++;  // counting these as traces for ohio epa decision but not for reporting
							if (dp.PQL > maxPQL) { maxPQL = ((NonDetect)dp).MDL; }
						}
					}
					// Trace values count as detections for the censored total and also supply
					// their PQL to maxPQL.
					if (dp.isTrace(true))
					{
						cDetections++;
						cTraces++;
						if (dp.PQL > maxPQL) { maxPQL = dp.PQL; }
					}
				}
				if (cTraces > 0)
				{
					// The fill below uses the same two conditions as the counting loop, so exactly
					// cTraces entries are written: trace PQLs and the MDLs of nondetects for which
					// SecretlyPQL is true.
					float[] fArray = new float[cTraces];
					int iTracesCount = 0;
					foreach (DataPoint dp in ds2Copy)
					{
						if (dp.isTrace(true)) { fArray[iTracesCount++] = dp.PQL; }
						if ((dp is NonDetect) && !dp.isTrace(true) && (((NonDetect)dp).SecretlyPQL())) { fArray[iTracesCount++] = ((NonDetect)dp).MDL; }
					}
					// medianPQL stays at −999 when there are no such points, which triggers the
					// database lookup and prompt below.
					medianPQL = Stats.median(fArray);
				}
				else
				{
					Log.log("no trace values");
				}

				try
				{
					// The stored alternate PQL for the current constituent overrides both PQL
					// values unless it is −999.
					cmd.CommandText = "Select alternatePQL from constituent where name = ?";
					cmd.Parameters.Clear();
					cmd.Parameters.AddWithValue("name", Program.strCurrentConstituent ?? "");
					float dAlternatePQL = (float)cmd.ExecuteScalar();
					// Any exception from the query or from casting its result to float is
					// reported, and the PQL values computed above stay in effect.
					if (dAlternatePQL != -999f)
					{
						maxPQL = medianPQL = dAlternatePQL;
						Log.log("Alternate PQL found in database: " + Util.autoFormat(medianPQL));
					}
				}
				catch (Exception e)
				{
					Util.errorWithEmailOption("Unable to check for alternate PQL in data file: " + e.Message);
				}

				// Prompts until medianPQL is something other than −999; the entered value becomes
				// both medianPQL and maxPQL.
				if (medianPQL == -999)
				{
					while (medianPQL == -999)
					{
						Log.log("Prompting user for PQL");
						String strBox = Util.ask("PQL for " + Program.strCurrentConstituent + " not in data.  PQL (required by OH Outlier guidance):", "");
						// A blank answer or "Cancel" asks whether to stop. Yes sets bUserCanceled
						// and returns null; No goes on to parse the answer and loops again if that
						// still gives −999.
						if (strBox == "Cancel" || strBox == "")
						{
							if (Util.request("Stop this analysis?", MessageBoxIcon.Exclamation, new string[] { "Yes", "No" }) == "Yes")
							{
								Log.log("User cancelled", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
								Outliers.bUserCanceled = true;
								return null;
							}
						}
						// The loop ends only once this parse gives something other than −999.
						medianPQL = Util.safeFloatParse(strBox, "PQL", -999);
						maxPQL = medianPQL;
					}
					Log.log("user entered PQL: " + Util.autoFormat(maxPQL));
					// The user may store the entered PQL so the database lookup above finds it
					// next time.
					if (Util.request("Store " + Util.autoFormat(maxPQL) + " in the data file as 'Alternate PQL' for " + Program.strCurrentConstituent + "?", MessageBoxIcon.Question, new string[] { "Yes", "No" }) == "Yes")
					{
						try
						{
							cmd.CommandText = "Update constituent set alternatePQL = ? where name = ?";
							cmd.Parameters.Clear();
							// The PQL is written as its formatted string, so the stored value has
							// the precision Util.autoFormat gives it.
							cmd.Parameters.AddWithValue("alternatePQL", Util.autoFormat(maxPQL));
							cmd.Parameters.AddWithValue("name", Program.strCurrentConstituent ?? "");
							// A row count other than 1, for example when no row has that
							// constituent name, is only logged.
							if (cmd.ExecuteNonQuery() != 1) { Log.log("Note that ExecuteNonQuery returned != 1 setting alternate PQL"); }
							Log.log("stored to db");
						}
						catch (Exception e)
						{
							Util.errorWithEmailOption("Unable to set alternate PQL in data file: " + e.Message);
						}
					}
				}

				// Censored data are non-trace nondetects plus traces. For example, 20 values with
				// 14 nondetects and 2 traces give 80% censored, so rule 1 applies, and 20 − 16 = 4
				// values are quantified.
				int cCensoredData = cND + cDetections;
				Log.log(((100d * cCensoredData) / cTotalCount).ToString() + "% censored data in Ohio routine.");
				// The cut is at or above 75%; exactly 75% uses rule 1.
				if (((100d * cCensoredData) / cTotalCount) >= 75d)
				{
					// ****************************************************************************
					//   RULE 1: % non-detects >= 75%
					// ****************************************************************************
					double medianVal = Stats.median(ds2Copy.toDoubleArray(false));
					// This branch starts a new result store, so results from an earlier test
					// passed in as dsRetVal are not returned from it.
					dsRetVal = new DataStore();
					// Computed as the count minus cND, so it includes traces and quantified
					// values. For example, 20 values with 14 nondetects give 6, which is 30%.
					int cDetectionsGEmedianPQL = ds2Copy.Count - cND;
					//   rule 1.b.1
					if (((cTotalCount - cCensoredData) == 1) && ((100d * cDetectionsGEmedianPQL) / ds2Copy.Count) >= 50.0d)
					{
						// Rule 1.b.1: exactly one quantified value and at least half detections;
						// only the maximum is checked, against 2 × medianPQL. For example, with
						// medianPQL 5 a maximum of 10 or more qualifies.
						Log.log("There is exactly one value >= PQL and >= 50% of values are detections >= MDL, checking to see if any value is >= 2*median PQL (1.b.1).");
						ds2Copy.sort(DataPointComparer.SortOrder.FinalValue);

						// After the ascending sort the last element is the maximum.
						if (ds2Copy[ds2Copy.Count - 1].ToDouble() >= (medianPQL * 2))
						{
							Log.log(ds2Copy[ds2Copy.Count - 1] + " is >= two times the median PQL (" + Util.autoFormat(medianPQL) + "); Ohio rule applies.");
							// The Ohio rules check only the upper side of the median band, and
							// against medianVal (the median of this copy), not against fMedian.
							if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && ds2Copy[ds2Copy.Count - 1].ToDouble() < medianVal * fMultiplier)
							{
								Outliers.bAtLeastOneOutlierLessThanMedianCutoff = true;
								Log.log(ds2Copy[ds2Copy.Count - 1] + " is less than the median * " + fMultiplier.ToString() + " (option set by user) so will not be considered an outlier.");
							}
							else
							{
								Outliers.bAtLeastOneOhioOutlier = true;
								dsRetVal.AddDistinct(ds2Copy[ds2Copy.Count - 1]);
							}
						}
					}
					// rule 1.b.2
					if (((cTotalCount - cCensoredData) == 1) && ((100d * cDetectionsGEmedianPQL) / cTotalCount) < 50.0d)
					{
						// Rule 1.b.2: exactly one quantified value and fewer than half detections.
						// The maximum is flagged unless it is below maxPQL, and no median check
						// applies. For example, with maxPQL 5, a detect of 5 is flagged and 4 is
						// not.
						Log.log("There is exactly one value >= PQL and < 50% of values are >= MDL, high value will be considered an outlier (1.b.2).");
						ds2Copy.sort(DataPointComparer.SortOrder.FinalValue);
						// Equality with maxPQL is only logged; the else below still flags the
						// value.
						if (ds2Copy[cTotalCount - 1].ToDouble() == maxPQL)
						{
							Log.log("The detect = the highest PQL.  Prior to Belrilin v.9.5.25 this would not be an outlier.  Per the change in the 2012 OEPA flow chart, the outlier holds.");
						}
						// Only a detect strictly below maxPQL escapes here.
						if (ds2Copy[cTotalCount - 1].ToDouble() < maxPQL)
						{
							Log.log("Hold on: the detect is less than the highest PQL.  Not flagging this as an outlier.");
						}
						else
					{
							Outliers.bAtLeastOneOhioOutlier = true;
							dsRetVal.AddDistinct(ds2Copy[cTotalCount - 1]);
						}
					}
					//   rule 1.b.3
					if (((cTotalCount - cCensoredData) >= 2) && ((100d * cDetectionsGEmedianPQL) / cTotalCount) >= 50.0d)
					{
						// Rule 1.b.3: two or more quantified values and at least half detections;
						// values are checked from the top down against 3 × medianPQL.
						Log.log("There are at least 2 values >= PQL and >= 50% of values are > MDL, checking to see if any value is >= 3 * median PQL (1.b.3).");
						ds2Copy.sort(DataPointComparer.SortOrder.FinalValue);
						// The nested checks walk down the sorted values and stop at the first one
						// below the threshold, going at most 8 deep. For example, medianPQL 2
						// (threshold 6) with top values 30, 9, 5 flags 30 and 9 and stops at 5.
						if (ds2Copy[cTotalCount - 1].ToDouble() >= (medianPQL * 3))
						{
							Log.log(ds2Copy[ds2Copy.Count - 1] + " is >= three times the median PQL (" + Util.autoFormat(medianPQL) + "); Ohio rule applies.");
							if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && ds2Copy[ds2Copy.Count - 1].ToDouble() < medianVal * fMultiplier)
							{
								Outliers.bAtLeastOneOutlierLessThanMedianCutoff = true;
								Log.log(ds2Copy[ds2Copy.Count - 1] + " is less than the median * " + fMultiplier.ToString() + " (option set by user) so will not be considered an outlier.");
							}
							else
							{
								Outliers.bAtLeastOneOhioOutlier = true;
								dsRetVal.AddDistinct(ds2Copy[cTotalCount - 1]);
							}
							// Each deeper level runs whenever the value above it met the
							// threshold, even if the median band kept that upper value; values
							// below the top are added without setting bAtLeastOneOhioOutlier.
							if (ds2Copy[cTotalCount - 2].ToDouble() >= (medianPQL * 3))
							{
								Log.log(ds2Copy[ds2Copy.Count - 2] + " is >= three times the median PQL (" + Util.autoFormat(medianPQL) + "); Ohio rule applies.");
								if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && ds2Copy[ds2Copy.Count - 2].ToDouble() < medianVal * fMultiplier)
								{
									Outliers.bAtLeastOneOutlierLessThanMedianCutoff = true;
									Log.log(ds2Copy[ds2Copy.Count - 2] + " is less than the median * " + fMultiplier.ToString() + " (option set by user) so will not be considered an outlier.");
								}
								else
								{
									dsRetVal.AddDistinct(ds2Copy[cTotalCount - 2]);
								}
								if (ds2Copy[cTotalCount - 3].ToDouble() >= (medianPQL * 3))
								{
									Log.log(ds2Copy[ds2Copy.Count - 3] + " is >= three times the median PQL (" + Util.autoFormat(medianPQL) + "); Ohio rule applies.");
									if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && ds2Copy[ds2Copy.Count - 3].ToDouble() < medianVal * fMultiplier)
									{
										Outliers.bAtLeastOneOutlierLessThanMedianCutoff = true;
										Log.log(ds2Copy[ds2Copy.Count - 3] + " is less than the median * " + fMultiplier.ToString() + " (option set by user) so will not be considered an outlier.");
									}
									else
									{
										dsRetVal.AddDistinct(ds2Copy[cTotalCount - 3]);
									}
									if (ds2Copy[cTotalCount - 4].ToDouble() >= (medianPQL * 3))
									{
										Log.log(ds2Copy[ds2Copy.Count - 4] + " is >= three times the median PQL (" + Util.autoFormat(medianPQL) + "); Ohio rule applies.");
										if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && ds2Copy[ds2Copy.Count - 4].ToDouble() < medianVal * fMultiplier)
										{
											Outliers.bAtLeastOneOutlierLessThanMedianCutoff = true;
											Log.log(ds2Copy[ds2Copy.Count - 4] + " is less than the median * " + fMultiplier.ToString() + " (option set by user) so will not be considered an outlier.");
										}
										else
										{
											dsRetVal.AddDistinct(ds2Copy[cTotalCount - 4]);
										}
										if (ds2Copy[cTotalCount - 5].ToDouble() >= (medianPQL * 3))
										{
											Log.log(ds2Copy[ds2Copy.Count - 5] + " is >= three times the median PQL (" + Util.autoFormat(medianPQL) + "); Ohio rule applies.");
											if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && ds2Copy[ds2Copy.Count - 5].ToDouble() < medianVal * fMultiplier)
											{
												Outliers.bAtLeastOneOutlierLessThanMedianCutoff = true;
												Log.log(ds2Copy[ds2Copy.Count - 5] + " is less than the median * " + fMultiplier.ToString() + " (option set by user) so will not be considered an outlier.");
											}
											else
											{
												dsRetVal.AddDistinct(ds2Copy[cTotalCount - 5]);
											}
											if (ds2Copy[cTotalCount - 6].ToDouble() >= (medianPQL * 3))
											{
												Log.log(ds2Copy[ds2Copy.Count - 6] + " is >= three times the median PQL (" + Util.autoFormat(medianPQL) + "); Ohio rule applies.");
												if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && ds2Copy[ds2Copy.Count - 6].ToDouble() < medianVal * fMultiplier)
												{
													Outliers.bAtLeastOneOutlierLessThanMedianCutoff = true;
													Log.log(ds2Copy[ds2Copy.Count - 6] + " is less than the median * " + fMultiplier.ToString() + " (option set by user) so will not be considered an outlier.");
												}
												else
												{
													dsRetVal.AddDistinct(ds2Copy[cTotalCount - 6]);
												}
												if (ds2Copy[cTotalCount - 7].ToDouble() >= (medianPQL * 3))
												{
													Log.log(ds2Copy[ds2Copy.Count - 7] + " is >= three times the median PQL (" + Util.autoFormat(medianPQL) + "); Ohio rule applies.");
													if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && ds2Copy[ds2Copy.Count - 7].ToDouble() < medianVal * fMultiplier)
													{
														Outliers.bAtLeastOneOutlierLessThanMedianCutoff = true;
														Log.log(ds2Copy[ds2Copy.Count - 7] + " is less than the median * " + fMultiplier.ToString() + " (option set by user) so will not be considered an outlier.");
													}
													else
													{
														dsRetVal.AddDistinct(ds2Copy[cTotalCount - 7]);
													}
													if (ds2Copy[cTotalCount - 8].ToDouble() >= (medianPQL * 3))
													{
														Log.log(ds2Copy[ds2Copy.Count - 8] + " is >= three times the median PQL (" + Util.autoFormat(medianPQL) + "); Ohio rule applies.");
														if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && ds2Copy[ds2Copy.Count - 8].ToDouble() < medianVal * fMultiplier)
														{
															Outliers.bAtLeastOneOutlierLessThanMedianCutoff = true;
															Log.log(ds2Copy[ds2Copy.Count - 8] + " is less than the median * " + fMultiplier.ToString() + " (option set by user) so will not be considered an outlier.");
														}
														else
														{
															dsRetVal.AddDistinct(ds2Copy[cTotalCount - 8]);
															// The eighth value is the last one checked, so a
															// ninth qualifying value is never flagged; the
															// warning marks that the limit was reached.
															Log.log("Warning: a maximum of 8 Ohio outliers in a single test can be flagged by this version of the software, and that maximum has been reached in this report.",
															 Log.LogPriority.f_alsoBatchLogOrDialog);
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
					// rule 1.b.4
					if (((cTotalCount - cCensoredData) >= 2) && ((100d * cDetectionsGEmedianPQL) / cTotalCount) < 50.0d)
					{
						// Rule 1.b.4: two or more quantified values and fewer than half
						// detections; the same top-down chain as 1.b.3, but with 2 × medianPQL as
						// the threshold.
						Log.log("There are at least 2 values > PQL and < 50% of values are > MDL, checking to see if any value is >= 2*median PQL (1.b.4).");
						ds2Copy.sort(DataPointComparer.SortOrder.FinalValue);
						// With medianPQL 5 the threshold is 10, so top values 25, 12, 8 flag 25
						// and 12 and stop at 8.
						if (ds2Copy[cTotalCount - 1].ToDouble() >= (medianPQL * 2))
						{
							Log.log(ds2Copy[ds2Copy.Count - 1] + " is >= two times the median PQL (" + Util.autoFormat(medianPQL) + "); Ohio rule applies.");
							if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && ds2Copy[ds2Copy.Count - 1].ToDouble() < medianVal * fMultiplier)
							{
								Outliers.bAtLeastOneOutlierLessThanMedianCutoff = true;
								Log.log(ds2Copy[ds2Copy.Count - 1] + " is less than the median * " + fMultiplier.ToString() + " (option set by user) so will not be considered an outlier.");
							}
							else
							{
								Outliers.bAtLeastOneOhioOutlier = true;
								dsRetVal.AddDistinct(ds2Copy[cTotalCount - 1]);
							}
							if (ds2Copy[cTotalCount - 2].ToDouble() >= (medianPQL * 2))
							{
								Log.log(ds2Copy[ds2Copy.Count - 2] + " is >= two times the median PQL (" + Util.autoFormat(medianPQL) + "); Ohio rule applies.");
								if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && ds2Copy[ds2Copy.Count - 2].ToDouble() < medianVal * fMultiplier)
								{
									Outliers.bAtLeastOneOutlierLessThanMedianCutoff = true;
									Log.log(ds2Copy[ds2Copy.Count - 2] + " is less than the median * " + fMultiplier.ToString() + " (option set by user) so will not be considered an outlier.");
								}
								else
								{
									dsRetVal.AddDistinct(ds2Copy[cTotalCount - 2]);
								}
								if (ds2Copy[cTotalCount - 3].ToDouble() >= (medianPQL * 2))
								{
									Log.log(ds2Copy[ds2Copy.Count - 3] + " is >= two times the median PQL (" + Util.autoFormat(medianPQL) + "); Ohio rule applies.");
									if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && ds2Copy[ds2Copy.Count - 3].ToDouble() < medianVal * fMultiplier)
									{
										Outliers.bAtLeastOneOutlierLessThanMedianCutoff = true;
										Log.log(ds2Copy[ds2Copy.Count - 3] + " is less than the median * " + fMultiplier.ToString() + " (option set by user) so will not be considered an outlier.");
									}
									else
									{
										dsRetVal.AddDistinct(ds2Copy[cTotalCount - 3]);
									}
									if (ds2Copy[cTotalCount - 4].ToDouble() >= (medianPQL * 2))
									{
										Log.log(ds2Copy[ds2Copy.Count - 4] + " is >= two times the median PQL (" + Util.autoFormat(medianPQL) + "); Ohio rule applies.");
										if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && ds2Copy[ds2Copy.Count - 4].ToDouble() < medianVal * fMultiplier)
										{
											Outliers.bAtLeastOneOutlierLessThanMedianCutoff = true;
											Log.log(ds2Copy[ds2Copy.Count - 4] + " is less than the median * " + fMultiplier.ToString() + " (option set by user) so will not be considered an outlier.");
										}
										else
										{
											dsRetVal.AddDistinct(ds2Copy[cTotalCount - 4]);
										}
										if (ds2Copy[cTotalCount - 5].ToDouble() >= (medianPQL * 2))
										{
											Log.log(ds2Copy[ds2Copy.Count - 5] + " is >= two times the median PQL (" + Util.autoFormat(medianPQL) + "); Ohio rule applies.");
											if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && ds2Copy[ds2Copy.Count - 5].ToDouble() < medianVal * fMultiplier)
											{
												Outliers.bAtLeastOneOutlierLessThanMedianCutoff = true;
												Log.log(ds2Copy[ds2Copy.Count - 5] + " is less than the median * " + fMultiplier.ToString() + " (option set by user) so will not be considered an outlier.");
											}
											else
											{
												dsRetVal.AddDistinct(ds2Copy[cTotalCount - 5]);
											}
											if (ds2Copy[cTotalCount - 6].ToDouble() >= (medianPQL * 2))
											{
												Log.log(ds2Copy[ds2Copy.Count - 6] + " is >= two times the median PQL (" + Util.autoFormat(medianPQL) + "); Ohio rule applies.");
												if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && ds2Copy[ds2Copy.Count - 6].ToDouble() < medianVal * fMultiplier)
												{
													Outliers.bAtLeastOneOutlierLessThanMedianCutoff = true;
													Log.log(ds2Copy[ds2Copy.Count - 6] + " is less than the median * " + fMultiplier.ToString() + " (option set by user) so will not be considered an outlier.");
												}
												else
												{
													dsRetVal.AddDistinct(ds2Copy[cTotalCount - 6]);
												}
												if (ds2Copy[cTotalCount - 7].ToDouble() >= (medianPQL * 2))
												{
													Log.log(ds2Copy[ds2Copy.Count - 7] + " is >= two times the median PQL (" + Util.autoFormat(medianPQL) + "); Ohio rule applies.");
													if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && ds2Copy[ds2Copy.Count - 7].ToDouble() < medianVal * fMultiplier)
													{
														Outliers.bAtLeastOneOutlierLessThanMedianCutoff = true;
														Log.log(ds2Copy[ds2Copy.Count - 7] + " is less than the median * " + fMultiplier.ToString() + " (option set by user) so will not be considered an outlier.");
													}
													else
													{
														dsRetVal.AddDistinct(ds2Copy[cTotalCount - 7]);
													}
													if (ds2Copy[cTotalCount - 8].ToDouble() >= (medianPQL * 2))
													{
														Log.log(ds2Copy[ds2Copy.Count - 8] + " is >= two times the median PQL (" + Util.autoFormat(medianPQL) + "); Ohio rule applies.");
														if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && ds2Copy[ds2Copy.Count - 8].ToDouble() < medianVal * fMultiplier)
														{
															Outliers.bAtLeastOneOutlierLessThanMedianCutoff = true;
															Log.log(ds2Copy[ds2Copy.Count - 8] + " is less than the median * " + fMultiplier.ToString() + " (option set by user) so will not be considered an outlier.");
														}
														else
														{
															dsRetVal.AddDistinct(ds2Copy[cTotalCount - 8]);
															Log.log("Warning: a maximum of 8 Ohio outliers in a single test can be flagged by this version of the software, and that maximum has been reached in this report.",
															 Log.LogPriority.f_alsoBatchLogOrDialog);
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
					// An empty result is logged; the store is returned either way, even when
					// empty.
					if (dsRetVal.Count < 1) { Log.log("Ohio routine finds no outliers"); }
					Log.log("");
					return dsRetVal;
				}
				else
				{
					// ****************************************************************************
					//  RULE 2:  % non-detects < 75%
					// ****************************************************************************
					Log.log("<75% censored; checking to see if highest background value exceeds the second highest by an order of magnitude (1.a.2).");
					// Ascending sort, so the last two elements are the highest and second highest.
					ds2Copy.sort(DataPointComparer.SortOrder.FinalValue);
                    // Needs at least two values, and the top must be strictly more than ten times
                    // the second. For example, second 4 and top 41 qualifies, while a top of 40
                    // does not. The median band is not applied in this rule.
                    if (cTotalCount >= 2 && ds2Copy[cTotalCount - 1].ToDouble() > (ds2Copy[cTotalCount - 2].ToDouble() * 10))
                    {
                        Log.log("The highest value (" + ds2Copy[ds2Copy.Count - 1] + ") exceeds the second highest value (" + ds2Copy[ds2Copy.Count - 2] + ") by an order of magnitude; Ohio rule applies.");
                        Outliers.bAtLeastOneOhioOutlier = true;
                        // This branch adds to the dsRetVal passed in, so the earlier test's
                        // outliers are returned along with any Ohio outlier.
                        dsRetVal.AddDistinct(ds2Copy[cTotalCount - 1]);
                    }
                    else { Log.log("Highest value is not an order of magnitude greater than second highest."); }
					if (dsRetVal.Count < 1) { Log.log("Ohio routine finds no outliers"); }
					Log.log("");
					return dsRetVal;

				}

			}
		}

		/// <summary>
		/// Chooses between Rosner's and Dixon's by sample size and collects suspect counts. Counts
		/// passed in (from the EPA screen) are used as they are; when both are zero the user is
		/// prompted. Prompt cancels and invalid counts set bUserCanceled and return an empty store.
		/// </summary>
		private static DataStore dixonsRosners(DataStore ds, int iSuspectedLow, int iSuspectedHigh, bool bCombiningBgWells)
		{
			String strTmp = null;

			Outliers.strTextOutput = "";

			String shortConstituent = "";
			// The label in the prompts is cut to 40 characters; combined data use the constituent
			// alone, otherwise the first value's point name is added.
			if (bCombiningBgWells) { shortConstituent = "combined background " + Util.shorten(Program.currentConstituent, 40); }
			else { shortConstituent = Util.shorten(Program.gValues[0].MP.strName + " " + Program.currentConstituent, 40); }

			// n strictly greater than the cutoff selects Rosner's; n equal to or below it selects
			// Dixon's.
			if (ds.Count > Util.safeIntParse(Program.optionsInUse.ot_cmbxOutlierCutoffN.Text, "cutoff n", 999))
			{
				// use Rosners
				if (iSuspectedHigh == 0 && iSuspectedLow == 0)
				{
					// An empty answer is treated as cancel.
					strTmp = Util.ask("Running Rosner's outlier test on " + shortConstituent + Environment.NewLine + "Number of suspected outliers:", "1");
					if (strTmp == "") { Log.log("user canceled", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore); Outliers.bUserCanceled = true; return new DataStore(); }
					iSuspectedHigh = Util.safeIntParse(strTmp, "integer", 0);
					// More than 5 is reported as an error; 0 means nothing to test. Both cancel
					// the run, which also keeps any Tukey's fallback from running.
					if (iSuspectedHigh > 5) { Util.errorWithEmailOption("must be <= 5"); Outliers.bUserCanceled = true; return new DataStore(); }
					if (iSuspectedHigh == 0) { Log.log("No suspected outliers.  Cannot continue outlier test.", Log.LogPriority.d_alsoBatchLog); Outliers.bUserCanceled = true; return new DataStore(); }
				}
				Outliers.strTest = "Rosner`s";
				Outliers.strTestLongName = "Rosner's outlier test";
				// Rosner's tests the two sides together, so the counts are summed as k; for
				// example, 1 low and 2 high give k = 3.
				return Outliers.rosners(ds, iSuspectedHigh + iSuspectedLow);
			}
			else
			{
				// use Dixons
				if (iSuspectedHigh == 0 && iSuspectedLow == 0)
				{
					// Dixon's asks for high suspects first and asks for low only when the high
					// answer is 0, so interactively just one side is tested.
					strTmp = Util.ask("Running Dixon's outlier test on " + shortConstituent + Environment.NewLine + "Number of suspected HIGH outliers:", "0");
					if (strTmp == "") { Log.log("user canceled", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore); Outliers.bUserCanceled = true; return new DataStore(); }
					iSuspectedHigh = Util.safeIntParse(strTmp, "integer", 0);
					if (iSuspectedHigh > 4) { Log.log("must be <= 4", Log.LogPriority.f_alsoBatchLogOrDialog); Outliers.bUserCanceled = true; return new DataStore(); }

					// A count above 4 on either side cancels; 0 on both sides cancels as well.
					if (iSuspectedHigh == 0 && strTmp != null)
					{
						strTmp = Util.ask(Util.shorten(Program.gValues[0].MP.strName + " " + Program.currentConstituent, 40) + Environment.NewLine + "Number of suspected LOW outliers:", "0");
						if (strTmp == "") { Log.log("user canceled", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore); Outliers.bUserCanceled = true; return new DataStore(); }
						iSuspectedLow = Util.safeIntParse(strTmp, "integer", 0);
						if (iSuspectedLow > 4) { Log.log("must be <= 4", Log.LogPriority.f_alsoBatchLogOrDialog); Outliers.bUserCanceled = true; return new DataStore(); }
						if (iSuspectedHigh == 0 && iSuspectedLow == 0) { Log.log("No suspected outliers.  Cannot continue outlier test.", Log.LogPriority.d_alsoBatchLog); Outliers.bUserCanceled = true; return new DataStore(); }
					}
				}
				Outliers.strTest = "Dixon`s";
				Outliers.strTestLongName = "Dixon's outlier test";
				// Counts coming from the EPA screen can be nonzero on both sides, so Dixon's may
				// test high and low together on that path.
				return Outliers.dixons(ds, iSuspectedLow, iSuspectedHigh);
			}
		}

		/// <summary>
		/// Rosner's test for up to k suspects, with 20 ≤ n ≤ 100. Starting with testing4 = k, each
		/// pass removes the value farthest from the mean testing4 times. Only the last step's ratio
		/// is compared with the table; if it exceeds the table value, every value removed in that
		/// pass is an outlier. Otherwise the pass repeats with one fewer suspect until something is
		/// found or testing4 reaches 0.
		/// </summary>
		private static DataStore rosners(DataStore dsParam, int k)
		{
			// Clears the flags this test sets itself, so values from the EPA suspect run do not
			// carry over into its outcome.
			Outliers.bOutliersInvalidated = false;
			Outliers.bNonNormal = false;
			Outliers.bNonNormalButContinuing = false;
			Outliers.bAtLeastOneOutlierLessThanMedianCutoff = false;
			Outliers.bUserCanceled = false;
			Outliers.bSampleSizeExceeded = false;

			double xbar0;
			double s0;
			double y0;
			double r;

			double xbar1, s1;
			double y1;

			double xbar2, s2;
			double y2;

			double xbar3, s3;
			double y3;

			double xbar4, s4;
			double y4;

			DataPoint dpY0;
			DataPoint dpY1;
			DataPoint dpY2;
			DataPoint dpY3;
			DataPoint dpY4;

			DataStore dsOutliers = new DataStore();
			Stats.Transformation trans = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);

			Outliers.strTest = "Rosner`s";
			Outliers.strTestLongName = "Rosner's outlier test";

			// Outside 20..100 the result is empty, with bInsufficientData or bSampleSizeExceeded
			// set so run can pick the Tukey's fallback.
			int N = dsParam.Count;
			if (N < 20)
			{
				Log.log("Insufficient data.  Rosner's test requires n>=20.", Log.LogPriority.d_alsoBatchLog);
				bInsufficientData = true;
				return new DataStore();
			}
			// n is the size passed in, and getrtabval looks up the table with that same n.
			if (N > 100)
			{
				Log.log("Rosner's Outlier Test will not be run.  UG table handles n <= 100.  Your n is " + N.ToString() + ".", Log.LogPriority.d_alsoBatchLog);
				bSampleSizeExceeded = true;
				Outliers.autoOutlierText();
				return new DataStore();
			}

			// getrtabval has columns for at most 5 suspects, so k is capped there.
			if (k > 5)
			{
				Log.log("Number of suspected values in Rosner's exceeds maximum of 5.  Using 5");
				k = 5;
			}

			Log.log("Running Rosner's outlier test on " + dsParam[0].MP.strName + " with " + k.ToString() + " suspect values", Log.LogPriority.b_blankLineBefore);

			// The "at Alpha = " prefix is removed and the rest is parsed; Double.Parse throws if
			// anything other than a number remains.
			alpha = Double.Parse(Program.optionsInUse.ot_cmbxRosnersAlpha.Text.Replace("at Alpha = ", ""));

			// The loop condition also checks dsOutliers, so the first pass that flags anything
			// ends the search.
			for (int testing4 = k; testing4 > 0 && dsOutliers.Count == 0; testing4--)
			{
				Log.log("k=" + k.ToString() + ", this iteration testing for " + testing4.ToString() + " outliers");
				// Each pass starts again from a fresh sorted clone, so removals from an earlier
				// pass do not carry over.
				DataStore ds = dsParam.clone();
				ds.sort(DataPointComparer.SortOrder.FinalValue);
				// ds0 is cloned before any ln transform of ds. Every removal below is applied to
				// both at the same index, and the returned points come from ds0.
				DataStore ds0 = ds.clone();
				double[] d = ds.toDoubleArray(false);

				xbar0 = Stats.average(d);
				s0 = Stats.standardDeviation(d);
				Log.log("xbar0 = " + Util.autoFormat(xbar0) + ", s0 = " + Util.autoFormat(s0));

				// The normality check runs on the data left after removing testing4 extremes. Each
				// removal takes the end farther from the current mean, and the mean is recomputed
				// after it. For example, mean 10 with min 2 and max 15 removes 2, because 8 > 5.
				if (Program.optionsInUse.ot_cbxTestForNormality.Checked)
				{
					DataStore localds = ds.clone();
					double tmpmean = xbar0;
					for (int i = 1; i <= testing4; i++)
					{
						Log.log("mean = " + tmpmean);
						// On a tie the maximum is removed.
						if (((double)tmpmean - (double)localds[0].ToDouble()) > ((double)localds[localds.Count - 1].ToDouble() - (double)tmpmean))
						{
							Log.log("removing " + localds[0] + " (prior to normality test).");
							localds.RemoveAt(0);
						}
						else
						{
							Log.log("removing " + localds[localds.Count - 1] + " (prior to normality test).");
							localds.RemoveAt(localds.Count - 1);
						}
						tmpmean = Stats.average(localds.toDoubleArray(false));
					}
					localds.logMe("data for normality test");
					// With no variation the normality test cannot pass, so the whole test is
					// invalidated rather than only this pass.
					if (!Stats.variation(localds.toDoubleArray(false)))
					{
						Log.log("After removal of " + testing4 + " observations the data points are all a single value, and so the normality test will fail.  The outlier test cannot be run.", Log.LogPriority.d_alsoBatchLog);
						bNonNormal = true;
						bOutliersInvalidated = true;
						return new DataStore();
					}

					if (Program.optionsInUse.ot_cmbxNormalityTest.Text.Contains("Shapiro")) { Normality.desiredNormalityTest = Normality.NormalityTest.ShapiroWilk; }
					else if (Program.optionsInUse.ot_cmbxNormalityTest.Text.Contains("Chi-Square")) { Normality.desiredNormalityTest = Normality.NormalityTest.ChiSquared; }
					else { Normality.desiredNormalityTest = Normality.NormalityTest.CoefficientOfVariation; }
					// With the alpha combo enabled but not set to "at Alpha = …", alpha depends on
					// size: under 10 values 0.1, under 20 values 0.05, otherwise 0.01. For
					// example, 18 values use 0.05. With the combo disabled alpha is 0.05.
					if (Program.optionsInUse.ot_cmbxNormalityAlpha.Enabled) { if (!Program.optionsInUse.ot_cmbxNormalityAlpha.Text.ToLower().Contains("at alpha = ")) { Normality.Alpha = (localds.Count < 10) ? 0.1f : (localds.Count < 20 ? 0.05f : 0.01f); } else { Normality.Alpha = float.Parse(Program.optionsInUse.ot_cmbxNormalityAlpha.Text.Replace("at Alpha = ", "")); } }
					else { Normality.Alpha = 0.05f; }
					// A null result is treated as failure on both raw and ln data; with the
					// continue option checked, the pass goes on untransformed.
					trans = localds.runNormalityTestAndTransform(null, false, false, false, false);
					if (trans == null)
					{
						bNonNormal = true;
						if (Program.optionsInUse.ot_rbtnContinueIfNonNormal.Checked)
						{
							Log.log("Normality test failed on raw and ln(x) data.  Option is set to continue anyway.");
							trans = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
							bNonNormalButContinuing = true;
						}
						else
						{
							Log.log("Normality test failed on raw and ln(x) data: Rosner's test cannot be run", Program.bBatchMode ? Log.LogPriority.d_alsoBatchLog : Log.LogPriority.f_alsoBatchLogOrDialog);
							return new DataStore();
						}
					}
					// Only an ln result transforms ds; any other result leaves the data raw. Mean
					// and SD are recomputed on the transformed values.
					if (trans.currentTransform == Stats.Transformation.WhatTransformation.Ln)
					{
						Log.log("ln(x) data will be used");
						ds.transform(trans, true);
						transformation = trans;
						d = ds.toDoubleArray(false);
						xbar0 = Stats.average(d);
						s0 = Stats.standardDeviation(d);
						Log.log("xbar0 = " + Util.autoFormat(xbar0) + ", s0 = " + Util.autoFormat(s0));
					}
				}


				// Step 0 of the pass: the end farther from the mean is y0, and on a tie the
				// maximum is taken. The same choice is repeated at each later step on the reduced
				// set.
				if ((double)xbar0 - (double)ds[0].ToDouble() > ((double)ds[ds.Count - 1].ToDouble() - (double)xbar0))
				{
					y0 = ds[0].ToDouble();
					dpY0 = ds0[0];
					ds.RemoveAt(0);
					ds0.RemoveAt(0);
				}
				else
				{
					y0 = ds[ds.Count - 1].ToDouble();
					dpY0 = ds0[ds0.Count - 1];
					ds.RemoveAt(ds.Count - 1);
					ds0.RemoveAt(ds0.Count - 1);
				}

				// The table value depends on alpha, k, n and testing4, and does not change within
				// this pass.
				double fTabValue = getrtabval(alpha, k, N, testing4);
				Log.log("alpha = " + alpha + ", tabulated value = " + fTabValue);
				Log.log("xbar0=" + Util.autoFormat(xbar0) + ", s0=" + Util.autoFormat(s0) + ", y0=" + y0);

				// R = |y − x̄| / s uses the mean and SD before y is removed. For example, x̄ = 10,
				// s = 2 and y = 17 give R = 3.5, which is compared with the table value.
				if (testing4 == 1)
				{
					r = (Math.Abs((double)y0 - (double)xbar0) / s0);
					Log.log("r = " + r);
					strTextOutput = "~k = " + k + "~r = " + Util.autoFormat(r) + "~Tabu$lated value = " + fTabValue + "~Alpha = " + alpha;
					// Only the last step's R is tested; here that is the single removed value.
					if (r > fTabValue) { dsOutliers.AddDistinct(dpY0); }
					// continue returns to the loop check, which stops once dsOutliers has an entry
					// or moves on to testing4 − 1.
					continue;
				}
				// Step 1 repeats the selection on the set with y0 removed; steps 2–4 below follow
				// the same pattern.
				d = ds.toDoubleArray(false);
				xbar1 = Stats.average(d);
				s1 = Stats.standardDeviation(d);
				if (xbar1 - d[0] > d[d.Length - 1] - xbar1)
				{
					y1 = ds[0].ToDouble();
					dpY1 = ds0[0];
					ds.RemoveAt(0);
					ds0.RemoveAt(0);
				}
				else
				{
					y1 = ds[ds.Count - 1].ToDouble();
					dpY1 = ds0[ds0.Count - 1];
					ds.RemoveAt(ds.Count - 1);
					ds0.RemoveAt(ds0.Count - 1);
				}
				Log.log("xbar1=" + Util.autoFormat(xbar1) + ", s1=" + Util.autoFormat(s1) + ", y1=" + y1);
				if (testing4 == 2)
				{
					r = (Math.Abs(y1 - xbar1) / s1);
					Log.log("r = " + r);
					strTextOutput = "~k = " + k + "~r = " + Util.autoFormat(r) + "~Tabu$lated value = " + fTabValue + "~Alpha = " + Util.autoFormat(alpha);
					if (r > fTabValue)
					{
						dsOutliers.AddDistinct(dpY0);
						dsOutliers.AddDistinct(dpY1);
					}
					continue;
				}
				d = ds.toDoubleArray(false);
				xbar2 = Stats.average(d);
				s2 = Stats.standardDeviation(d);
				if (xbar2 - d[0] > d[d.Length - 1] - xbar2)
				{
					y2 = ds[0].ToDouble();
					dpY2 = ds0[0];
					ds.RemoveAt(0);
					ds0.RemoveAt(0);
				}
				else
				{
					y2 = ds[ds.Count - 1].ToDouble();
					dpY2 = ds0[ds0.Count - 1];
					ds.RemoveAt(ds.Count - 1);
					ds0.RemoveAt(ds0.Count - 1);
				}
				Log.log("xbar2=" + Util.autoFormat(xbar2) + ", s2=" + Util.autoFormat(s2) + ", y2=" + y2);
				if (testing4 == 3)
				{
					r = (Math.Abs(y2 - xbar2) / s2);
					Log.log("r = " + r);
					strTextOutput = "~k = " + k + "~r = " + Util.autoFormat(r) + "~Tabu$lated value = " + fTabValue + "~Alpha = " + Util.autoFormat(alpha);
					if (r > fTabValue)
					{
						dsOutliers.AddDistinct(dpY0);
						dsOutliers.AddDistinct(dpY1);
						dsOutliers.AddDistinct(dpY2);
					}
					continue;
				}
				d = ds.toDoubleArray(false);
				xbar3 = Stats.average(d);
				s3 = Stats.standardDeviation(d);
				if (xbar3 - d[0] > d[d.Length - 1] - xbar3)
				{
					y3 = ds[0].ToDouble();
					dpY3 = ds0[0];
					ds.RemoveAt(0);
					ds0.RemoveAt(0);
				}
				else
				{
					y3 = ds[ds.Count - 1].ToDouble();
					dpY3 = ds0[ds0.Count - 1];
					ds.RemoveAt(ds.Count - 1);
					ds0.RemoveAt(ds0.Count - 1);
				}
				Log.log("xbar3=" + Util.autoFormat(xbar3) + ", s3=" + Util.autoFormat(s3) + ", y3=" + y3);
				if (testing4 == 4)
				{
					r = (Math.Abs(y3 - xbar3) / s3);
					Log.log("r = " + r);
					strTextOutput = "~k = " + k + "~r = " + Util.autoFormat(r) + "~Tabu$lated value = " + fTabValue + "~Alpha = " + Util.autoFormat(alpha);
					if (r > fTabValue)
					{
						dsOutliers.AddDistinct(dpY0);
						dsOutliers.AddDistinct(dpY1);
						dsOutliers.AddDistinct(dpY2);
						dsOutliers.AddDistinct(dpY3);
					}
					continue;
				}
				d = ds.toDoubleArray(false);
				xbar4 = Stats.average(d);
				s4 = Stats.standardDeviation(d);
				if (xbar4 - d[0] > d[d.Length - 1] - xbar4)
				{
					y4 = ds[0].ToDouble();
					dpY4 = ds0[0];
					ds.RemoveAt(0);
					ds0.RemoveAt(0);
				}
				else
				{
					y4 = ds[ds.Count - 1].ToDouble();
					dpY4 = ds0[ds0.Count - 1];
					ds.RemoveAt(ds.Count - 1);
					ds0.RemoveAt(ds0.Count - 1);
				}
				Log.log("xbar4=" + Util.autoFormat(xbar4) + ", s4=" + Util.autoFormat(s4) + ", y4=" + y4);
				if (testing4 == 5)
				{
					r = (Math.Abs(y4 - xbar4) / s4);
					Log.log("r = " + r);
					strTextOutput = "~k = " + k + "~r = " + Util.autoFormat(r) + "~Tabu$lated value = " + fTabValue + "~Alpha = " + Util.autoFormat(alpha);
					if (r > fTabValue)
					{
						dsOutliers.AddDistinct(dpY0);
						dsOutliers.AddDistinct(dpY1);
						dsOutliers.AddDistinct(dpY2);
						dsOutliers.AddDistinct(dpY3);
						dsOutliers.AddDistinct(dpY4);
					}
				}
			}
			// The median band is applied after the test: outliers strictly inside it are dropped,
			// walking backwards so RemoveAt does not skip entries.
			if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked)
			{
				for (int i = dsOutliers.Count - 1; i >= 0; i--)
				{
					if (dsOutliers[i].ToDouble() < (fMedian * fMultiplier) && dsOutliers[i].ToDouble() > (fMedian / fMultiplier))
					{
						Log.log("statistical outlier " + dsOutliers[i] + " does not meet the " + Program.optionsInUse.ot_mtbxNoOutliersLessThanThisTimesMedian.Text + " x median criterion and will be ignored");
						dsOutliers.RemoveAt(i);
						Outliers.bAtLeastOneOutlierLessThanMedianCutoff = true;
					}
				}
			}
			for (int i = 0; i < dsOutliers.Count; i++)
			{
				Log.log("outlier: " + dsOutliers[i]);
			}

			return dsOutliers;
		}

		/// <summary>
		/// Gets the Rosner's critical value. Rows correspond to n = 20, 30, 40, 50, 60, 80, 100,
		/// with linear interpolation between them, and the column is k − testing4. For example,
		/// alpha 0.05, k = 2, n = 25 and testing4 = 2 interpolate halfway between 2.83 and 3.05,
		/// giving 2.94. The first table set is used only when alpha is exactly 0.05; every other
		/// alpha uses the second set.
		/// </summary>
		private static double getrtabval(double alpha, int k, int n, int testing4)
		{
			double[][] tabvaluesalpha5pc = null;
			double[] tabvals1 = null;
			// make sure I am in the left column if k = 1
			if (k == 1) { k = 2; }
			// k = 1 is treated as k = 2, so with testing4 = 1 the column index is 1, the second
			// column of the two-column table.
			if (alpha == 0.05)
			{
				if (k == 2)
				{ 
					tabvaluesalpha5pc = new double[][] {
						new double[2]{2.83, 2.52}, // n=20
						new double[2]{3.05, 2.67},
						new double[2]{3.17, 2.77},
						new double[2]{3.27, 2.85},
						new double[2]{3.34, 2.9},
						new double[2]{3.45, 2.97},
						new double[2]{3.52, 3.03}
					};
				}
				else if (k==3)
				{ 
					tabvaluesalpha5pc = new double[][] {
						new double[3]{2.88,2.6,2.45}, // n=20
						new double[3]{3.12,2.73,2.56},
						new double[3]{3.22,2.81,2.62},
						new double[3]{3.34,2.89,2.68},
						new double[3]{3.42,2.95,2.73},
						new double[3]{3.49,3.03,2.81},
						new double[3]{3.6,3.1,2.86}
					};
				}
				else if (k==4)				{ 
					tabvaluesalpha5pc = new double[][] {
						new double[]{2.95,2.63,2.49,2.39}, // n=20
						new double[]{3.16,2.77,2.59,2.49},
						new double[]{3.32,2.86,2.67,2.55},
						new double[]{3.4,2.93,2.72,2.59},
						new double[]{3.48,2.98,2.77,2.63},
						new double[]{3.57,3.05, 2.84,2.69 },
						new double[]{3.64,3.13, 2.89,2.74}
					};
				}
				else if (k==5)
				{
					tabvaluesalpha5pc = new double[][] {
						new double[]{2.97,2.65, 2.51, 2.42, 2.37}, // n=20
						new double[]{3.19, 2.78,2.6, 2.51, 2.45},
						new double[]{3.31, 2.88,2.69, 2.55, 2.47},
						new double[]{3.45, 2.96,2.74, 2.61, 2.52},
						new double[]{3.51, 3.01,2.77, 2.65, 2.56},
						new double[]{3.61, 3.11, 2.86, 2.72, 2.62},
						new double[]{3.7, 3.16, 2.91, 2.77, 2.67}
					};
				}
			}
			else {
				if (k == 2)
				{
					tabvaluesalpha5pc = new double[][] {
						new double[]{3.09, 2.76}, // n=20
						new double[]{3.35, 2.92},
						new double[]{3.52, 2.98},
						new double[]{3.61, 3.08},
						new double[]{3.7, 3.17},
						new double[]{3.8, 3.23},
						new double[]{3.87, 3.28}
					};
				}
				else if (k == 3)				{ 
					tabvaluesalpha5pc = new double[][] {
						new double[]{3.13, 2.83, 2.68}, // n=20
						new double[]{3.41, 3.01, 2.75},
						new double[]{3.58, 3.03, 2.82},
						new double[]{3.68, 3.15, 2.89},
						new double[]{3.75, 3.2, 2.95},
						new double[]{3.85, 3.27, 3.01},
						new double[]{3.97, 3.34, 3.06}
					};
				}
				else if (k == 4)
				{ 
					tabvaluesalpha5pc = new double[][] {
						new double[]{3.2, 2.83, 2.68, 2.58}, // n=20
						new double[]{3.48, 3.02, 2.79, 2.7},
						new double[]{3.64, 3.1, 2.87, 2.74},
						new double[]{3.74, 3.18, 2.92, 2.78},
						new double[]{3.82, 3.2, 2.97, 2.82},
						new double[]{3.91, 3.31, 3.04, 2.87},
						new double[]{3.96, 3.34, 3.06, 2.90}
					};
				}
				else if (k == 5)
				{ 
					tabvaluesalpha5pc = new double[][] {
						new double[]{3.18, 2.89, 2.69, 2.61, 2.57}, // n=20
						new double[]{3.48, 3.03, 2.8, 2.74, 2.62},
						new double[]{3.63, 3.13, 2.89, 2.74, 2.65},
						new double[]{3.77, 3.21, 2.94, 2.79, 2.7},
						new double[]{3.81, 3.24, 2.96, 2.83, 2.72},
						new double[]{3.93, 3.36, 3.08, 2.89, 2.76},
						new double[]{4.01, 3.42, 3.10, 2.93, 2.84}
					};

				}
			}
			// n below 20 or above 100 matches no branch and leaves tabvals1 null; rosners only
			// calls with n between 20 and 100.
			if (n ==20) { tabvals1 = tabvaluesalpha5pc[0]; }
			else if (n > 20 && n < 30) {
				double[] a1 = tabvaluesalpha5pc[0];
				double[] a2 = tabvaluesalpha5pc[1];
				// For n = 25, amount 5 over increment 10 places the value halfway between the n =
				// 20 and n = 30 rows.
				tabvals1 = interpolate(a1, a2, n - 20, 10);
			}
			else if (n==30) { tabvals1 = tabvaluesalpha5pc[1]; }
			else if (n > 30 && n < 40)
			{
				double[] a1 = tabvaluesalpha5pc[1];
				double[] a2 = tabvaluesalpha5pc[2];
				tabvals1 = interpolate(a1, a2, n - 30, 10);
				
			}
			else if (n==40) { tabvals1 = tabvaluesalpha5pc[2]; }
			else if (n > 40 && n < 50) { 
				double[] a1 = tabvaluesalpha5pc[2];
				double[] a2 = tabvaluesalpha5pc[3];
				tabvals1 = interpolate(a1, a2, n - 40, 10);
			}
			else if (n==50) { tabvals1 = tabvaluesalpha5pc[3]; }
			else if (n > 50 && n < 60) {
				double[] a1 = tabvaluesalpha5pc[3];
				double[] a2 = tabvaluesalpha5pc[4];
				tabvals1 = interpolate(a1, a2, n - 50, 10);
	
			}
			else if (n==60) { tabvals1 = tabvaluesalpha5pc[4]; }
			else if (n > 60 && n < 80) {
				double[] a1 = tabvaluesalpha5pc[4];
				double[] a2 = tabvaluesalpha5pc[5];
				tabvals1 = interpolate(a1, a2, n - 60, 20);
			}
			else if (n==80) { tabvals1 = tabvaluesalpha5pc[5]; }
			else if (n > 80 && n < 100) {
				double[] a1 = tabvaluesalpha5pc[5];
				double[] a2 = tabvaluesalpha5pc[6];
				tabvals1 = interpolate(a1, a2, n - 80, 20);
			}
			else if (n==100) { tabvals1 = tabvaluesalpha5pc[6]; }
			// Column 0 is used when testing4 equals k; each suspect fewer moves one column right.
			return tabvals1[k - testing4];
		}

		/// <summary>
		/// Linear interpolation per column: below + (amount / increment) × (above − below). For
		/// example, below 2.52, above 2.67 and 5 of 10 give 2.595.
		/// </summary>
		private static double[] interpolate(double[] below, double[] above, int amount, int increment)
		{
			double[] retVal = new double[below.Length];
			for (int i=0;i<below.Length;i++) { 
				// The casts to double keep amount / increment from being integer division, which
				// would give 0 for every amount below the increment.
				retVal[i]=below[i]+ ((double)amount/(double)increment)*(above[i]-below[i]);
			}
			return retVal;
		}

		/// <summary>
		/// Resets this test's flags and labels, logs the suspect counts, and hands off to
		/// dixonsSingleIteration, which does the work and retries with fewer suspects.
		/// </summary>
		private static DataStore dixons(DataStore ds, int iSuspectedLow, int iSuspectedHigh)
		{
			Outliers.bOutliersInvalidated = false;
			Outliers.bNonNormal = false;
			Outliers.bNonNormalButContinuing = false;
			Outliers.bAtLeastOneOutlierLessThanMedianCutoff = false;
			Outliers.bUserCanceled = false;
			Outliers.bSampleSizeExceeded = false;
			Outliers.strTest = "Dixon`s";
			Outliers.strTestLongName = "Dixon's outlier test";


			Log.log("Running Dixon's outlier test on " + ds[0].MP.strName + " with " + iSuspectedLow.ToString() + " low and " + 
				iSuspectedHigh.ToString() + " high suspect values" , Log.LogPriority.b_blankLineBefore);
			// ds[0] supplies the point name in the log above, so an empty store fails there before
			// any test runs.
			return dixonsSingleIteration(ds, iSuspectedLow, iSuspectedHigh);
		}

		/// <summary>
		/// Runs the EPA screen repeatedly and then checks normality. When suspects were found, the
		/// data without them must be normal or log-normal. When none were found, the whole set is
		/// checked, and only an untransformed or ln(x) result counts as normal. A non-normal
		/// outcome either invalidates the result or, with the continue option, keeps it with
		/// bNonNormalButContinuing set.
		/// </summary>
		private static DataStore outlierEPAMultiple(DataStore ds, bool bAddTnsForDataPage, bool bCombiningBgWells)
		{
			// The EPA table values are fixed at the 0.05 level, so alpha is set to 0.05 regardless
			// of the combo.
			Outliers.alpha = 0.05;
			// The screen removes suspects from its working set, so it works on a clone of the
			// store passed in.
			ds = ds.clone();

			DataStore dsOutliers =  outlierEPARecursive(ds, bAddTnsForDataPage, bCombiningBgWells);

			// Any recursion level can set bSampleSizeExceeded, for example when removals leave
			// fewer than 3 values, and then the whole screen returns empty so run can fall back to
			// Tukey's.
			if (bSampleSizeExceeded) { return new DataStore(); }
			//  this needs to be reset if it's changed in outlier routine in order for its sub-routines (bestWStat...) to run properly
			if (Program.optionsInUse.ot_cmbxNormalityTest.Text.Contains("Shapiro")) { Normality.desiredNormalityTest = Normality.NormalityTest.ShapiroWilk; }
			else if (Program.optionsInUse.ot_cmbxNormalityTest.Text.Contains("Chi-Square")) { Normality.desiredNormalityTest = Normality.NormalityTest.ChiSquared; }
			else { Normality.desiredNormalityTest = Normality.NormalityTest.CoefficientOfVariation; }
			// With suspects found, the rest of the data must pass; with none found, the full set
			// is tested instead.
			if (dsOutliers.Count != 0)
			{
				Stats.Transformation trans = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
				DataStore ds2 = new DataStore();
				foreach (DataPoint dp in ds)
				{
					// Values already flagged "O" are left out along with the new suspects, so only
					// data still in use is tested for normality.
					if (!dsOutliers.Contains(dp) && !dp.userFlags.ToUpper().Contains("O")) { ds2.Add(dp.clone()); }
				}
				// No variation after removal invalidates the suspects, because the normality test
				// cannot run.
				if (!Stats.variation(ds2.toDoubleArray(false))) { Log.log("all data points are the same after removal of suspect value, outlier results are invalidated");  Outliers.bOutliersInvalidated = true; return new DataStore(); }
				if (Program.optionsInUse.ot_cbxTestForNormality.Checked)
				{
					if (Program.optionsInUse.ot_cmbxNormalityAlpha.Enabled) { if (!Program.optionsInUse.ot_cmbxNormalityAlpha.Text.ToLower().Contains("at alpha = ")) { Normality.Alpha = (ds2.Count < 10) ? 0.1f : (ds2.Count < 20 ? 0.05f : 0.01f); } else { Normality.Alpha = float.Parse(Program.optionsInUse.ot_cmbxNormalityAlpha.Text.Replace("at Alpha = ", "")); } }
					else { Normality.Alpha = 0.05f; }
					// Raw data are tested first and ln only if raw fails; a null result means that
					// form failed.
					trans = ds2.runNormalityTestAndTransform(new Stats.Transformation(Stats.Transformation.WhatTransformation.None), false, false, false, false);
					if (trans == null)
					{
						trans = ds2.runNormalityTestAndTransform(new Stats.Transformation(Stats.Transformation.WhatTransformation.Ln), false, false, false, false);
						if (trans == null)
						{
							Outliers.bNonNormal = true;
							// With the continue option the suspects are returned even though the
							// remaining data are non-normal.
							if (Program.optionsInUse.ot_rbtnContinueIfNonNormal.Checked) { Log.log("distribution of data after removal of outlier(s) is neither normal nor log-normal: continuing per user setting"); bNonNormalButContinuing = true; return dsOutliers; }
							Outliers.bOutliersInvalidated = true;  Log.log("distribution of data after removal of outlier(s) is neither normal nor log-normal: outlier results are invalidated");
							return new DataStore();
						}
					}
					if (trans != null) { transformation = trans; }
					Log.log("Normality test passed" + ((trans.currentTransform == Stats.Transformation.WhatTransformation.Ln) ? " on the log-transformed data" : ""));
				}
			}
			else
			{
				if (Program.optionsInUse.ot_cbxTestForNormality.Checked)
				{
					if (Program.optionsInUse.ot_cmbxNormalityAlpha.Enabled) {if (!Program.optionsInUse.ot_cmbxNormalityAlpha.Text.ToLower().Contains("at alpha = ")) { Normality.Alpha = (ds.Count < 10) ? 0.1f : (ds.Count < 20 ? 0.05f : 0.01f); } else { Normality.Alpha = float.Parse(Program.optionsInUse.ot_cmbxNormalityAlpha.Text.Replace("at Alpha = ", "")); } }
					else { Normality.Alpha = 0.05f; }

					// A transform other than none or ln(x) counts as non-normal here, and
					// transformation is reset so later output does not show it.
					transformation = ds.runNormalityTestAndTransform(null, false, false, false, false);
					// In this branch the screen's result is empty either way; bNonNormal alone
					// decides whether run switches to Tukey's.
					if (transformation == null || (!transformation.nonTransform && transformation.abbreviatedName().ToLower() != "ln(x)"))
					{
						Outliers.bNonNormal = true;
						transformation = new Stats.Transformation("none");   // may have set by previous calls to normalitytest
						if (Program.optionsInUse.ot_rbtnContinueIfNonNormal.Checked)
						{
							Log.log("distribution of data after removal of outlier(s) is neither normal nor log-normal: continuing per user setting");
							bNonNormalButContinuing = true;
						}
					}
				}
			}

			return dsOutliers;
		}

		/// <summary>
		/// One level of the EPA log-scale screen. It takes natural logs and computes T = (ln x −
		/// mean) / sd for each value. It flags only the value or values whose |T| is the largest
		/// and above the critical t[n], then calls itself on the rest. Recursion stops when nothing
		/// exceeds the critical value, when sd is 0, when n leaves the table, or when the remaining
		/// values have no variation.
		/// </summary>
		private static DataStore outlierEPARecursive(DataStore ds, bool bAddTnsForDataPage, bool bCombiningBgWells)
		{
			const String tnString = "Tn";

			// These resets run at every level, so each level's outcome replaces that of the level
			// before.
			Outliers.bOutliersInvalidated = false;
			Outliers.bNonNormal = false;
			Outliers.bNonNormalButContinuing = false;
			Outliers.bAtLeastOneOutlierLessThanMedianCutoff = false;
			Outliers.bUserCanceled = false;
			Outliers.bSampleSizeExceeded = false;
			Outliers.strTest = "EPA 1989";
			Outliers.strTestLongName = "EPA 1989 outlier screening";

			String strHeader = "Running EPA 1989 outlier screening on ";
			String strMPname = ds[0].MP.strName;
			String strTemp = ", n=";
			// t is indexed directly by n. Entries 0–2 are placeholders, and the guard below keeps
			// n between 3 and 146.
			double[] t = new double[] { 0, 0, 0, 1.153, 1.463,          // these are the critical guideline values from table S-9-2 in RCRA guidance manual for tn
				1.672, 1.822, 1.938, 2.032, 2.11,                       // the values are for the 0.95 percentile and n >= 3 (no data below n=3 because it isn't possible 
				2.176, 2.234, 2.285, 2.331, 2.371,                      // to determine outliers at n=1 and the value of n=2 is so low because at least one value is always 1
				2.409, 2.443, 2.475, 2.504, 2.532,                      // sd from 2 vals).  N values above 146 are undefined.
				2.557, 2.58, 2.603, 2.624, 2.644, 
				2.663, 2.681, 2.698, 2.714, 2.73, 
				2.745, 2.759, 2.773, 2.786, 2.799, 
				2.811, 2.823, 2.835, 2.846, 2.857, 
				2.866, 2.877, 2.887, 2.896, 2.905, 
				2.914, 2.923, 2.931, 2.94,  2.948, 
				2.956, 2.964, 2.971, 2.978, 2.986, 
				2.992, 3.0, 3.006, 3.013, 3.019, 
				3.025, 3.032, 3.037, 3.044, 3.049, 
				3.055, 3.061, 3.066, 3.071, 3.076, 
				3.082, 3.087, 3.092, 3.098, 3.102, 
				3.107, 3.111, 3.117, 3.121, 3.125, 
				3.13, 3.134, 3.139, 3.143, 3.147, 
				3.151, 3.155, 3.16, 3.163, 3.167, 
				3.171, 3.174, 3.179, 3.182, 3.186, 
				3.189, 3.193, 3.196, 3.201, 3.204, 
				3.207, 3.21, 3.214, 3.217, 3.22, 
				3.224, 3.227, 3.23, 3.233, 3.236, 
				3.239, 3.242, 3.245, 3.248, 3.251, 
				3.254, 3.257, 3.259, 3.262, 3.265, 
				3.267, 3.27, 3.274, 3.276, 3.279, 
				3.281, 3.284, 3.286, 3.289, 3.291, 
				3.294, 3.296, 3.298, 3.302, 3.304, 
				3.306, 3.309, 3.311, 3.313, 3.315, 
				3.318, 3.32, 3.322, 3.324, 3.326, 
				3.328, 3.331, 3.334 };

			long lCountObservations = ds.Count;
			DataStore dsOutliers = new DataStore();

			Log.log(strHeader + strMPname + strTemp + ds.Count.ToString(), Log.LogPriority.b_blankLineBefore);

			// Outside the table the screen stops and sets bSampleSizeExceeded, which makes
			// outlierEPAMultiple return empty.
			if (lCountObservations >= 147 || lCountObservations < 3)
			{
				Log.log("No tabled value at n = " + lCountObservations.ToString() + ", unable to continue");
				bSampleSizeExceeded = true;
				return new DataStore();
			}

			double[] istray;      
	
			istray = ds.toDoubleArray(false);

			// The first level writes the mean, SD and critical value of the raw (not logged)
			// values. Later levels add "After removing suspect data:" once and then separate each
			// level with ";".
			if (strTextOutput == "") { strTextOutput = "Mean " + Util.autoFormat(Stats.average(istray)) + ", std. dev. " + Util.autoFormat(Stats.standardDeviation(istray)) + ", critical Tn " + t[lCountObservations]; } 
			else
			{
				// The "After removing suspect" check keeps the header from being repeated at
				// deeper levels.
				if (!strTextOutput.Contains("After removing suspect")) { strTextOutput += ".  After removing suspect data:"; } else { strTextOutput += ";"; }
				strTextOutput += " mean " + Util.autoFormat(Stats.average(istray)) + ", std. dev. " + Util.autoFormat(Stats.standardDeviation(istray)) + ", Tn " + t[lCountObservations];
			}


			// calculate ln(values)
			for (int i = 0; i < lCountObservations; i++)
			{
				// Natural log by explicit base; Math.Log gives -Infinity for 0 and NaN for
				// negative values, and those carry into the mean and T values.
				istray[i] = Math.Log(istray[i], 2.718281828459045d);
			}

			// calculate ln(value)s' mean
			double d = Stats.average(istray);

			// calculate ln(value)s' standard deviation
			double d3 = Stats.standardDeviation(istray);

			// calculate Ti
			double[] ds2 = new double[lCountObservations];

			Log.log("EPA outlier screening: ln mean=" + Util.autoFormat(d) + "~std.dev.=" + Util.autoFormat(d3) + "~n=" + lCountObservations + "~critical=" + t[lCountObservations]);

			// All values equal on the log scale give sd 0, so no T can be computed and no outliers
			// are reported.
			if (d3 == 0) { return new DataStore(); }

			// One point per input value, carrying its dateOffset and, below, its T value in
			// fTransformedVal, for the optional Tn data-page series.
			DataStore dsTn = new DataStore();

			foreach (DataPoint dp in ds)
			{
				DataPoint dpTn = new DataPoint();
				dpTn.dateOffset = dp.dateOffset;
				dsTn.Add(dpTn);
			}

			// d5 collects the largest |T|; only values with exactly that |T| can be flagged at
			// this level.
			double d5 = 0;
			for (int j = 0; j < lCountObservations; j++)
			{
				//  calculate Ti values
				ds2[j] = (istray[j] - d) / d3;
				dsTn[j].fTransformedVal = ds2[j];
				dsTn[j].userFlags = "";
				if (Math.Abs(ds2[j]) > d5)
				{
					d5 = Math.Abs(ds2[j]);
				}
			}

			bool flag = false;
			for (int k = 0; k < lCountObservations; k++)
			{
				Log.log("Val=" + ds[k] + ", ln=" + Util.autoFormat(istray[k]) + ", T=" + Util.autoFormat(ds2[k]));
				// For example, with n = 10 the critical value is t[10] = 2.176; a value with |T| =
				// 2.5 exceeds it, and is flagged only if 2.5 is also the largest |T|.
				if (Math.Abs(ds2[k]) > t[lCountObservations])
				{
					// Ties at the maximum |T| are all flagged in the same level.
					if (Math.Abs(ds2[k]) == d5)
					{
						// The median band compares raw values with fMedian and fMultiplier from
						// run.
						if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && ds[k].ToDouble() < fMedian * fMultiplier && ds[k].ToDouble() > fMedian / fMultiplier)
						{
							Log.log(ds[k] + " exceeds the critical value but does not meet the " + Program.optionsInUse.ot_mtbxNoOutliersLessThanThisTimesMedian.Text + " x median criterion and will be ignored");
							bAtLeastOneOutlierLessThanMedianCutoff = true;
						}
						else
						{
							Log.log(ds[k] + " is a statistical outlier" + ((Program.optionsInUse.ot_cbxTestForNormality.Checked) ? " (subject to normality results)" : ""));
							dsOutliers.AddDistinct(ds[k]);
							flag = true;
							// Marks the matching Tn point so the data-page series shows which T
							// value led to a flag.
							if (!dsTn[k].userFlags.ToLower().Contains("o")) { dsTn[k].userFlags += "O"; }
						}
					}
					else { Log.log(ds[k] + " exceeds the critical value but this test only tests for a single outlier each iteration"); }
				}
			}

			if (bAddTnsForDataPage && !bCombiningBgWells) { MonitoringPoint.addFakeMPForPrinting(tnString, "d", dsTn); }  // this MP is added so it will show up on the exported data page


			// dsStillGood holds the data without this level's outliers and is what the next level
			// screens.
			DataStore dsStillGood = new DataStore();
			if (flag)
			{
				foreach (DataPoint dp in ds)
				{
					if (!dsOutliers.Contains(dp)) { dsStillGood.Add(dp); }
				}
				// No variation left after removal invalidates all results; with the continue
				// option a note is also added to the graph text.
				if (!Stats.variation(dsStillGood.toDoubleArray(false))) 
				{ 
					Log.log("all data points are the same after removal of suspect data, outlier results are invalidated");
	if (Program.optionsInUse.ot_rbtnContinueIfNonNormal.Checked)
				{ 
				// Long graph text over 240 characters is cut to 220 characters plus "..." before
				// the note is added.
				if (strTextOutput.Length > 240) { strTextOutput = strTextOutput.Substring(0, 220) + "..."; }
				strTextOutput += "~No variation after removing suspect data - cannot continue.";
				}
					flag = false;   // we need to stop recursion...
					Outliers.bOutliersInvalidated = true; 
					return new DataStore();
				}
			} 
			else
			{
				// Nothing flagged at this level returns an empty store, which ends the recursion;
				// earlier levels keep their own results.
				Log.log("No statistical outliers identified with n = " + lCountObservations.ToString());
				dsStillGood = ds;
				return new DataStore();
			}

			if (flag)
			{
				// Each level removes at least one value, so n shrinks on every call until one of
				// the stopping cases applies.
				dsOutliers.AddRange(outlierEPARecursive(dsStillGood, bAddTnsForDataPage, bCombiningBgWells));
			}

			if (!strTextOutput.EndsWith(".")) { strTextOutput += "."; }
			// A deeper level that invalidated the results makes every enclosing level return empty
			// as well.
			if (Outliers.bOutliersInvalidated)
			{
				return new DataStore();
			}
			else { return dsOutliers; }
		}


		/// <summary>
		/// Dixon's ratio test. For h &gt; 1 high suspects, the top h − 1 values are set aside and
		/// the next one is tested; low suspects work the same way at the bottom. If the tested
		/// value passes, the set-aside values are flagged along with it. The ratio formula depends
		/// on the original n (up to 7, 8–10, 11–13, 14 and up). When nothing is flagged and a side
		/// had more than one suspect, the method calls itself with one fewer.
		/// </summary>
		private static DataStore dixonsSingleIteration(DataStore dsParam, int iSuspectedLow, int iSuspectedHigh)
		{
			DataStore outliersList = new DataStore();
			// Works on a clone, so sorting and removals do not change dsParam, and the retry calls
			// start again from the original.
			DataStore datastore3 = dsParam.clone();
			alpha = Double.Parse(Program.optionsInUse.ot_cmbxDixonsAlpha.Text.Replace("at Alpha = ", ""));
			Stats.Transformation trans = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
			transformation = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
			// datastore2 is a full sorted copy taken before any removals; it is used only for
			// logging and graph text.
			datastore3.sort(DataPointComparer.SortOrder.FinalValue);
			DataStore datastore2 = datastore3.clone();
			int count = datastore3.Count;
			double[] array = datastore3.toDoubleArray(false);
			double average = Stats.average(array);
			double standardDeviation = Stats.standardDeviation(array);
			Log.log("Entering Dixon's with n = " + count + ", " + iSuspectedLow.ToString() + " suspected low outliers and " + iSuspectedHigh.ToString() + " suspected high outliers");
			// Only the first call writes the heading, mean and SD, so retries keep the original
			// "Testing for" text.
			if (!strTextOutput.Contains("Testing for"))
			{
				if (iSuspectedHigh > 0 && iSuspectedLow > 0) { strTextOutput = "Testing for " + iSuspectedHigh.ToString() + " high and " + iSuspectedLow.ToString() + " low outliers."; }
				else if (iSuspectedHigh > 0) { strTextOutput = "Testing for " + iSuspectedHigh.ToString() + " high outlier" + (iSuspectedHigh > 1 ? "s." : "."); }
				else { strTextOutput = "Testing for " + iSuspectedLow.ToString() + " low outlier" + (iSuspectedLow > 1 ? "s." : "."); }
				strTextOutput += "~Mean = " + Util.autoFormat(average) + ".";
				strTextOutput += "~Std. Dev. = " + Util.autoFormat(standardDeviation) + ".";
			}
			DataStore temp2 = new DataStore();
			DataStore temp1 = new DataStore();
			if (iSuspectedHigh > 0)
			{
				// Removes h − 1 values, leaving the h-th highest as the maximum of datastore3. For
				// example, h = 3 sets aside the top two and tests the third.
				for (int i = count - 1; i > count - iSuspectedHigh; i--)
				{
					temp1.Add(datastore3[i]);
					Log.log("Removing " + datastore3[i]  + " to see if it fits the definition of an 'extreme' high outlier");
					datastore3.RemoveAt(i);
				}
			}
			if (iSuspectedLow > 0)
			{
				// Likewise sets aside the lowest l − 1 values, so the l-th lowest is tested.
				for (int i = 0; i < iSuspectedLow - 1; i++)
				{
					temp2.Add(datastore3[0]);
					Log.log("Removing " + datastore3[0] + " to see if it fits the definition of an 'extreme' low outlier");
					datastore3.RemoveAt(0);
				}
			}
			// The normality set leaves out the tested extremes as well, so the test covers only
			// values not under suspicion.
			DataStore datastore4 = datastore3.clone();
			if (iSuspectedLow > 0) datastore4.RemoveAt(0);
			if (iSuspectedHigh > 0) datastore4.RemoveAt(datastore4.Count - 1);
			// Fewer than 3 values left cannot support the normality test or the ratio, so the
			// result is empty and bInsufficientData is set.
			if (datastore4.Count < 3)
			{
				Log.log("< 3 values after removal of extreme values.  Cannot continue outlier test.");
				bInsufficientData = true;
				return new DataStore();
			}

			int num = datastore3.Count;
			datastore4.logMe("data for normality test");
			// Constant data sets bNonNormal but not bOutliersInvalidated, and the result is empty.
			if (!Stats.variation(datastore4.toDoubleArray(false)))
			{
				Log.log("The data points are all a single value, and so the normality test will fail.  Though the outlier test cannot be run, it is safe to conclude that there are no outliers."
				 , Log.LogPriority.d_alsoBatchLog);
				bNonNormal = true;
				return new DataStore();
			}

			if (Program.optionsInUse.ot_cbxTestForNormality.Checked)
			{
				if (Program.optionsInUse.ot_cmbxNormalityTest.Text.Contains("Shapiro")) { Normality.desiredNormalityTest = Normality.NormalityTest.ShapiroWilk; }
				else if (Program.optionsInUse.ot_cmbxNormalityTest.Text.Contains("Chi-Square")) { Normality.desiredNormalityTest = Normality.NormalityTest.ChiSquared; }
				else { Normality.desiredNormalityTest = Normality.NormalityTest.CoefficientOfVariation; }
				// Same size-based alpha rule as Rosner's: under 10 values 0.1, under 20 values
				// 0.05, otherwise 0.01, or the value parsed from the combo text.
				if (Program.optionsInUse.ot_cmbxNormalityAlpha.Enabled) { if (!Program.optionsInUse.ot_cmbxNormalityAlpha.Text.ToLower().Contains("at alpha = ")) { Normality.Alpha = (datastore4.Count < 10) ? 0.1f : (datastore4.Count < 20 ? 0.05f : 0.01f); } else { Normality.Alpha = float.Parse(Program.optionsInUse.ot_cmbxNormalityAlpha.Text.Replace("at Alpha = ", "")); } }
				else { Normality.Alpha = 0.05f; }
				trans = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
				trans = datastore4.runNormalityTestAndTransform(null, false, false, false, false);
				if (trans == null)
				{
					bNonNormal = true;
					if (Program.optionsInUse.ot_rbtnContinueIfNonNormal.Checked)
					{
						Log.log("distribution of data after removal of outlier(s) is neither normal nor log-normal: continuing per user setting");
						bNonNormalButContinuing = true;
						trans = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
					}
					else
					{
						Log.log("Normality test failed on raw and ln(x) data: Dixon's test cannot be run", Program.bBatchMode ? Log.LogPriority.d_alsoBatchLog : Log.LogPriority.f_alsoBatchLogOrDialog);
						return new DataStore();
					}
				}
				// The sets used in the ratios and output are transformed, along with the removed suspects.
				if (!trans.nonTransform)
				{
					// Every set used in the ratios and the set-aside suspects are transformed, so
					// the ratios compare values on the same scale.
					temp1.transform(trans, true);
					datastore3.transform(trans, true);
					datastore2.transform(trans, true);
					temp2.transform(trans, true);
				}
				// Stored so the flagged values can be converted back to original units before
				// returning.
				transformation = trans;
			}


			double dValueNeg = 0;
			double dValuePos = 0;
			double dTablVal = 0;
			double dTablValNeg = 0;
			// The high-side ratio divides the gap below the maximum by a range, and the points
			// used change with n. For example, n = 6 with 1, 2, 3, 4, 5, 20 gives (20 − 5) / (20 −
			// 1) = 0.789. Against DixonsTable(0.05, 6) = 0.56 it flags 20.
			if (iSuspectedHigh > 0)
			{
				// The branches use the original count, while the indexes use num, the size after
				// the set-aside values were removed.
				if (count <= 7)
				{
					dValuePos = (datastore3[num - 1].ToDouble()
						- datastore3[num - 2].ToDouble())
						/ (datastore3[num - 1].ToDouble()
						- datastore3[0].ToDouble());
				}
				else if (count <= 10)
				{
					dValuePos = (datastore3[num - 1].ToDouble()
						- datastore3[num - 2].ToDouble())
						/ (datastore3[num - 1].ToDouble()
						- datastore3[1].ToDouble());
				}
				else if (count <= 13)
				{
					dValuePos = (datastore3[num - 1].ToDouble()
						- datastore3[num - 3].ToDouble())
						/ (datastore3[num - 1].ToDouble()
						- datastore3[1].ToDouble());
				}
				else
				{
					dValuePos = (datastore3[num - 1].ToDouble()
						- datastore3[num - 3].ToDouble())
						/ (datastore3[num - 1].ToDouble()
						- datastore3[2].ToDouble());
				}
				// Both sides use the same table value, since DixonsTable depends only on alpha and
				// n.
				dTablVal = DixonsTable(alpha, count);
				if (dValuePos > dTablVal)
				{
					if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && datastore3[num - 1].ToDouble() < fMedian * fMultiplier && datastore3[num - 1].ToDouble() > fMedian / fMultiplier)
					{
						Log.log(datastore3[num - 1] +
							" exceeds the critical value but does not meet the " + Program.optionsInUse.ot_mtbxNoOutliersLessThanThisTimesMedian.Text + " x median criterion and will be ignored");
						bAtLeastOneOutlierLessThanMedianCutoff = true;
					}
					else
					{
						// The tested value is flagged, and the values set aside above it are added
						// with it.
						outliersList.AddDistinct(datastore3[num - 1]);
						outliersList.AddRange(temp1);
					}
				}
				Log.log(datastore2[num - 1] +
					": c = " + Util.autoFormat(dValuePos) + ", tabl = " + dTablVal);
				strTextOutput += "~" + datastore2[num - 1] +
					": c = " + Util.autoFormat(dValuePos) + "~tabl = " + dTablVal + ".";
				
			}
			if (iSuspectedLow > 0)
			{
				// Mirror of the high-side ratio: the gap above the minimum over a range that
				// leaves out points at the top.
				if (count <= 7)
				{
					dValueNeg = (datastore3[1].ToDouble() - datastore3[0].ToDouble())
						/ (datastore3[num - 1].ToDouble() - datastore3[0].ToDouble());
				}
				else if (count <= 10)
				{
					dValueNeg = (datastore3[1].ToDouble() - datastore3[0].ToDouble())
						/ (datastore3[num - 2].ToDouble() - datastore3[0].ToDouble());
				}
				else if (count <= 13)
				{
					dValueNeg = (datastore3[2].ToDouble() - datastore3[0].ToDouble())
						/ (datastore3[num - 2].ToDouble() - datastore3[0].ToDouble());
				}
				else
				{
					dValueNeg = (datastore3[2].ToDouble() - datastore3[0].ToDouble())
						/ (datastore3[num - 3].ToDouble() - datastore3[0].ToDouble());
				}
				// The same value as dTablVal for the same alpha and n.
				dTablValNeg = DixonsTable(alpha, count);
				Log.log(datastore3[0] +
					": c = " + Util.autoFormat(dValueNeg) + ", tabl = " + dTablValNeg);
				if (dValueNeg > dTablValNeg)
				{
					if (Program.optionsInUse.ot_cbxNoOutliersIfLessThan.Checked && datastore3[0].ToDouble() < fMedian * fMultiplier && datastore3[0].ToDouble() > fMedian / fMultiplier)
					{
						Log.log(datastore3[0] +
							" exceeds the critical value but does not meet the " + Program.optionsInUse.ot_mtbxNoOutliersLessThanThisTimesMedian.Text + " x median criterion and will be ignored");
						bAtLeastOneOutlierLessThanMedianCutoff = true;
					}
					else
					{
						// The low-side flag also includes the values set aside below it.
						outliersList.Add(datastore3[0]);
						outliersList.AddRange(temp2);
					}
				}

				strTextOutput += "~" + datastore3[0] +
				": c = " + Util.autoFormat(dValueNeg) + "~tabl = " + dTablValNeg + ".";
			}
			Log.log(" Alpha = " + Util.autoFormat(alpha));
			strTextOutput += "~Alpha = " + Util.autoFormat(alpha) + ".";
			// Stores each flagged point's untransformed value in fTransformedVal, so callers see
			// original units.
			if (!transformation.nonTransform) { for (int i = 0; i < outliersList.Count; i++) { outliersList[i].fTransformedVal = transformation.untransform(outliersList[i].ToDouble(), true); } }
			if (outliersList.Count > 0) { outliersList.logMe("outliers"); } 
			else 
			{
				// Retries reduce the high count first and lower a low count above 1 at the same
				// time. For example, (low 2, high 3) becomes (1, 2) and then (1, 1), after which
				// no further retry occurs.
				if (iSuspectedHigh > 1)
				{
					Log.log("");
					Log.log("No outliers found at those settings, trying one fewer suspected outliers.");
					Log.log("");
					// The retry starts again from dsParam, so all removals and transforms are
					// redone for the smaller counts.
					return dixonsSingleIteration(dsParam, (iSuspectedLow > 1 ? iSuspectedLow - 1 : iSuspectedLow), (iSuspectedHigh - 1));
				}
				else if (iSuspectedLow > 1)
				{
					Log.log("");
					Log.log("No outliers found at those settings, trying one fewer suspected outliers.");
					Log.log("");
					// Reached only with at most one high suspect; the high count is left as it is
					// unless it is above 1.
					return dixonsSingleIteration(dsParam, (iSuspectedLow - 1), (iSuspectedHigh > 1 ? iSuspectedHigh - 1 : iSuspectedHigh));
				}
				else
				{
					Log.log("Dixon's test finds no outliers");
				}
			}
			
			return outliersList;
		}

		/// <summary>
		/// Critical value for Dixon's, using row n − 3 of a 23-row table, so it is defined for n
		/// from 3 to 25.
		/// </summary>
		private static double DixonsTable(double alpha, int n)
		{
			// Columns are chosen by alpha in the lines below; rows follow n starting at 3.
			double[,] array = new double[23, 3] {{ 0.988, 0.941, 0.886 }, { 0.889, 0.765, 0.679 }, { 0.78, 0.642, 0.557 }, { 0.698, 0.56, 0.482 }, { 0.637, 0.507, 0.434 }, { 
			0.683, 0.554, 0.479 }, { 0.635, 0.512, 0.441 }, { 0.597, 0.477, 0.409 }, { 0.679, 0.576, 0.517 }, { 0.642, 0.546, 0.49 }, { 0.615, 0.521, 0.467 }, { 
			0.641, 0.546, 0.492 }, { 0.616, 0.525, 0.472 }, { 0.595, 0.507, 0.454 }, { 0.577, 0.49, 0.438 }, { 0.561, 0.475, 0.424 }, { 0.547, 0.462, 0.412 }, { 
			0.535, 0.45, 0.401 }, { 0.524, 0.44, 0.391 }, { 0.514, 0.43, 0.382 }, { 0.505, 0.421, 0.374 }, { 0.497, 0.413, 0.367 }, { 0.489, 0.406, 0.36 } };
			int num = 0;
			// An alpha up to 0.025 picks column 0, up to 0.075 picks column 1, and anything larger
			// picks column 2; for example, 0.05 picks column 1.
			if (alpha <= 0.025) { num = 0; } 
			else if (alpha <= 0.075) { num = 1; }
			else { num = 2; }
			// For n = 6 and alpha 0.05 this reads row 3, column 1, which is 0.56.
			return array[n - 3, num];
		}

		/// <summary>
		/// Median of the data passed to run, set only when the median option is checked; every test
		/// reads it with fMultiplier to build the band of values that are kept.
		/// </summary>
		private static double fMedian = 0;

		/// <summary>
		/// Parsed from the median-multiplier text box in run. It is not reset between runs, so it
		/// keeps its last value until the next run with the option checked.
		/// </summary>
		private static double fMultiplier = 0;

	}
}
