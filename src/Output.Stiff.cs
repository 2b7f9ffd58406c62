/*
 * Builds the data behind a Stiff diagram and readies the chart that draws it. stiff() resolves
 * constituent IDs through getConstID, which may take names from a definition file and then
 * searches the database with fallbacks. It then checks units and the user's date and well
 * selection, and fetches one value list per ion. It pairs those lists row by row into stiffData
 * records, sorts them by date when possible, and logs them as tables. The records go into
 * Program.genericObject and a fixed-width text table into Program.genericObject2, both shared
 * state. Last, it hooks StiffPostPaint to the chart's post-paint event, so painting happens only
 * after stiff() has filled that state.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using GraphicsServer.GSNet.Charting;

namespace Belrilin
{
	public partial class Output : Form
	{
		/// <summary>
		/// Returns false, without touching the chart, when any unit, selection or data check fails
		/// or the user cancels. Returns true once the sorted records are stored and the paint
		/// handler is attached. It resets Program.genericObject and Program.gValues on every call,
		/// so earlier results are discarded before any check runs.
		/// </summary>
		public bool stiff()
		{
			Program.header = "Stiff Diagram";

			Log.log("Running Stiff Diagram", Log.LogPriority.d_alsoBatchLog);
			Program.genericObject = new ArrayList();
			Program.gValues = new DataStore();
			int sodiumConstID, potassiumConstID, calciumConstID, magnesiumConstID, chlorideConstID, bicarbConstID, sulfateConstID;

			// getConstID returns int.MinValue when no constituent can be resolved. The IDs are
			// used as given by the unit lookups below.
			sodiumConstID = getConstID("Sodium", "Na");
			potassiumConstID = getConstID("Potassium", "K");
			calciumConstID = getConstID("Calcium", "Ca");
			magnesiumConstID = getConstID("Magnesium", "Mg");
			chlorideConstID = getConstID("Chloride", "Cl");
			bicarbConstID = getConstID("Bicarbonate", "HCO3");
			sulfateConstID = getConstID("Sulfate", "SO4");
			string sNa = Util.getUnits(sodiumConstID).ToLower();
			string sK = Util.getUnits(potassiumConstID).ToLower();
			string sCa = Util.getUnits(calciumConstID).ToLower();
			string sMg = Util.getUnits(magnesiumConstID).ToLower();
			string sCl = Util.getUnits(chlorideConstID).ToLower();
			string sHCO3 = Util.getUnits(bicarbConstID).ToLower();
			string sSO4 = Util.getUnits(sulfateConstID).ToLower();
			// A single constituent whose units fail the unrecognized() test stops the whole
			// report.
			if (unrecognized(sNa)
			    || unrecognized(sK)
			    || unrecognized(sCa)
			    || unrecognized(sMg)
			    || unrecognized(sCl)
			    || unrecognized(sHCO3)
			    || unrecognized(sSO4)
			   ) {
				return false;
			}
			// The INI flag adds carbonate as an eighth ion. Every later branch on bAltConstsStiff
			// chooses between the seven-ion and eight-ion layouts.
			bAltConstsStiff = Program.getFromINI("GRAPH", "ALT_CONSTS_STIFF", "false").ToLower() == "true";
			int carbonateID = 0;
			string carbonateUnits = "";
			if (bAltConstsStiff) {
				carbonateID = getConstID("Carbonate", "CO3");
				carbonateUnits = Util.getUnits(carbonateID).ToLower();
				if (unrecognized(carbonateUnits)) {
					return false;
				}
			}
			
			// Dates count as selected if clbDates has checks, or if clbDates2 is visible and has
			// checks. Checks in a hidden clbDates2 are ignored.
			if (Program.vwCurrentView.clbDates.CheckedItems.Count == 0) {
				if (!Program.vwCurrentView.clbDates2.Visible || Program.vwCurrentView.clbDates2.CheckedItems.Count == 0) {
					Log.log("No dates are selected", Log.LogPriority.d_alsoBatchLog);
					return false;
				}
			}
			if (Program.vwCurrentView.clbWells.CheckedItems.Count == 0) {
				Log.log("No " + Program.strMP.ToLower() + "s are selected", Log.LogPriority.d_alsoBatchLog);
				return false;
			}
			
			// Asks for confirmation only when every date is checked and there are more than four
			// dates. For example, 5 of 5 checked prompts, but 4 of 4 does not. When all wells are
			// checked too, the message says so. The well-count prompt is reached only when that
			// date condition is false.
			if (Program.vwCurrentView.clbDates.CheckedItems.Count == Program.vwCurrentView.clbDates.Items.Count && Program.vwCurrentView.clbDates.Items.Count > 4) {
				if ( Util.request(
					"All dates " + (Program.vwCurrentView.clbWells.CheckedItems.Count == Program.vwCurrentView.clbWells.Items.Count ? " and " + Program.strMP.ToLower() + "s " : " ") + "are selected.  Is this what you intended?"
					, MessageBoxIcon.Question
					, new string[]{"Yes", "Cancel"}
				) != "Yes") {
					Log.log("User canceled", Log.LogPriority.d_alsoBatchLog);
					return false;
				}
			} else if (Program.vwCurrentView.clbWells.CheckedItems.Count > 50) {
				// More than 50 checked wells triggers the prompt, so 50 passes silently and 51
				// asks. Any answer other than "Yes" cancels.
				int count = Program.vwCurrentView.clbWells.CheckedItems.Count;
				if ( Util.request(
					count.ToString() + " " + Program.strMP.ToLower() + "s are selected.  Is this what you intended?"
					, MessageBoxIcon.Question
					, new string[]{"Yes", "Cancel"}
				) != "Yes") {
					Log.log("User canceled", Log.LogPriority.d_alsoBatchLog);
					return false;
				}
			}
			// Each call returns a list of piperConstituentData items, each carrying a sample name
			// and a value.
			ArrayList Alstsod = getPiperData(sodiumConstID, sNa, "Sodium");
			ArrayList Alstpot = getPiperData(potassiumConstID, sK, "Potassium");
			ArrayList Alstcal = getPiperData(calciumConstID, sCa, "Calcium");
			ArrayList Alstmag = getPiperData(magnesiumConstID, sMg, "Magnesium");
			ArrayList Alstchl = getPiperData(chlorideConstID, sCl, "Chloride");
			ArrayList Alstbic = getPiperData(bicarbConstID, sHCO3, "Bicarbonate");
			ArrayList Alstsul = getPiperData(sulfateConstID, sSO4, "Sulfate");
			ArrayList Alstcar = null;
			if (bAltConstsStiff) {
				Alstcar = getPiperData(carbonateID, carbonateUnits, "Carbonate");
				// Every list is passed by ref, so the method may replace them. The code that
				// follows expects index i of every list to describe the same sample.
				makeTheseListsConsistent(ref Alstcar, ref Alstsod, ref Alstpot, ref Alstcal, ref Alstmag, ref Alstchl, ref Alstbic, ref Alstsul);
			} else {
				makeTheseListsConsistent(ref Alstsod, ref Alstpot, ref Alstcal, ref Alstmag, ref Alstchl, ref Alstbic, ref Alstsul);
			}
			// The sodium list's length sets the row count for every loop below, including the
			// loops over the sorted records.
			int iIndexLimit = Alstsod.Count;
			if (iIndexLimit == 0) {
				Log.log("No data", Log.LogPriority.d_alsoBatchLog);
				return false;
			}
			if (bAltConstsStiff) {
				// Builds the text table in fixed-width columns: 30 characters for the name and 10
				// for each value. This first version is overwritten after sorting.
				Program.genericObject2 = "Totals (ppm)                  Na        K         Ca        Mg        Cl        SO4       HCO3      CO3";
				Log.log((string) Program.genericObject2);
				for (int i = 0; i < iIndexLimit; i++) {
					string name = ((piperConstituentData) Alstsod[i]).name;
					// The log line writes raw values separated by tabs. The stored table uses
					// autoFormat and padding instead.
					Log.log(name.PadRight(30) + ((piperConstituentData) Alstsod[i]).val + "\t" + ((piperConstituentData) Alstpot[i]).val + "\t" + ((piperConstituentData) Alstcal[i]).val + "\t" + ((piperConstituentData) Alstmag[i]).val + "\t" + ((piperConstituentData) Alstchl[i]).val + "\t" + ((piperConstituentData) Alstsul[i]).val + "\t" + ((piperConstituentData) Alstbic[i]).val + "\t" + ((piperConstituentData) Alstcar[i]).val);
					Program.genericObject2 = Program.genericObject2 + Environment.NewLine + name.PadRight(30)
						+ Util.autoFormat(((piperConstituentData) Alstsod[i]).val).PadRight(10)
						+ Util.autoFormat(((piperConstituentData) Alstpot[i]).val).PadRight(10)
						+ Util.autoFormat(((piperConstituentData) Alstcal[i]).val).PadRight(10)
						+ Util.autoFormat(((piperConstituentData) Alstmag[i]).val).PadRight(10)
						+ Util.autoFormat(((piperConstituentData) Alstchl[i]).val).PadRight(10)
						+ Util.autoFormat(((piperConstituentData) Alstsul[i]).val).PadRight(10)
						+ Util.autoFormat(((piperConstituentData) Alstbic[i]).val).PadRight(10)
						+ Util.autoFormat(((piperConstituentData) Alstcar[i]).val).PadRight(10);
				}
				Log.log("");
				Log.log("meq/L                         Na      K       Ca      Mg      Cl      SO4     HCO3    CO3");
				for (int i = 0; i < iIndexLimit; i++) {
					string name = ((piperConstituentData) Alstsod[i]).name;
					// Lists are matched by position, so a name mismatch at any index means the
					// rows are misaligned. The run is aborted rather than mixing samples.
					if (((piperConstituentData) Alstpot[i]).name != name || ((piperConstituentData) Alstcal[i]).name != name || ((piperConstituentData) Alstmag[i]).name != name || ((piperConstituentData) Alstchl[i]).name != name || ((piperConstituentData) Alstbic[i]).name != name || ((piperConstituentData) Alstsul[i]).name != name || ((piperConstituentData) Alstcar[i]).name != name) {
						Log.log("Data are not consistent, meaning there is a data point for one or more constituents that does not exist for one or more others.  Report cannot be produced. [name check failed]", Log.LogPriority.d_alsoBatchLog);
						return false;
					}
					stiffData obj = new stiffData();
					obj.name = name;
					obj.Na = ((piperConstituentData) Alstsod[i]).val;
					obj.K = ((piperConstituentData) Alstpot[i]).val;
					obj.Ca = ((piperConstituentData) Alstcal[i]).val;
					obj.Mg = ((piperConstituentData) Alstmag[i]).val;
					obj.Cl = ((piperConstituentData) Alstchl[i]).val;
					obj.SO4 = ((piperConstituentData) Alstsul[i]).val;
					obj.HCO3 = ((piperConstituentData) Alstbic[i]).val;
					obj.CO3 = ((piperConstituentData) Alstcar[i]).val;
					((ArrayList)Program.genericObject).Add(obj);
					// Only Na and K are converted here, by dividing by 23 and 39.1. For example,
					// 46 ppm Na logs as 2 and 78.2 ppm K logs as 2. The other ions are logged as
					// stored.
					Log.log(name.PadRight(30)
						+ Util.autoFormat(((piperConstituentData) Alstsod[i]).val / 23d) + "\t"
						+ Util.autoFormat(((piperConstituentData) Alstpot[i]).val / 39.1) + "\t"
						+ Util.autoFormat(obj.Ca) + "\t"
						+ Util.autoFormat(obj.Mg) + "\t"
						+ Util.autoFormat(obj.Cl) + "\t"
						+ Util.autoFormat(obj.SO4) + "\t"
						+ Util.autoFormat(obj.HCO3)
					);
				}
			} else {
				Program.genericObject2 = "Totals (ppm)                  Na        K         Ca        Mg        Cl        SO4       HCO3";
				Log.log((string) Program.genericObject2);
				for (int i = 0; i < iIndexLimit; i++) {
					string name = ((piperConstituentData) Alstsod[i]).name;
					Log.log(name.PadRight(30) + ((piperConstituentData) Alstsod[i]).val + "\t" + ((piperConstituentData) Alstpot[i]).val + "\t" + ((piperConstituentData) Alstcal[i]).val + "\t" + ((piperConstituentData) Alstmag[i]).val + "\t" + ((piperConstituentData) Alstchl[i]).val + "\t" + ((piperConstituentData) Alstsul[i]).val + "\t" + ((piperConstituentData) Alstbic[i]).val);
					Program.genericObject2 = Program.genericObject2 + Environment.NewLine + name.PadRight(30)
						+ Util.autoFormat(((piperConstituentData) Alstsod[i]).val).PadRight(10)
						+ Util.autoFormat(((piperConstituentData) Alstpot[i]).val).PadRight(10)
						+ Util.autoFormat(((piperConstituentData) Alstcal[i]).val).PadRight(10)
						+ Util.autoFormat(((piperConstituentData) Alstmag[i]).val).PadRight(10)
						+ Util.autoFormat(((piperConstituentData) Alstchl[i]).val).PadRight(10)
						+ Util.autoFormat(((piperConstituentData) Alstsul[i]).val).PadRight(10)
						+ Util.autoFormat(((piperConstituentData) Alstbic[i]).val).PadRight(10);
				}
				Log.log("");
				Log.log("meq/L                         Na      K       Ca      Mg      Cl      SO4     HCO3    CO3");
				for (int i = 0; i < iIndexLimit; i++) {
					string name = ((piperConstituentData) Alstsod[i]).name;
					// Same alignment check as the eight-ion branch, without the carbonate list.
					if (((piperConstituentData) Alstpot[i]).name != name || ((piperConstituentData) Alstcal[i]).name != name || ((piperConstituentData) Alstmag[i]).name != name || ((piperConstituentData) Alstchl[i]).name != name || ((piperConstituentData) Alstbic[i]).name != name || ((piperConstituentData) Alstsul[i]).name != name) {
						Log.log("Data are not consistent, meaning there is a data point for one or more constituents that does not exist for one or more others.  Report cannot be produced. [name check failed]", Log.LogPriority.d_alsoBatchLog);
						return false;
					}
					stiffData obj = new stiffData();
					obj.name = name;
					obj.Na = ((piperConstituentData) Alstsod[i]).val;
					obj.K = ((piperConstituentData) Alstpot[i]).val;
					obj.Ca = ((piperConstituentData) Alstcal[i]).val;
					obj.Mg = ((piperConstituentData) Alstmag[i]).val;
					obj.Cl = ((piperConstituentData) Alstchl[i]).val;
					obj.SO4 = ((piperConstituentData) Alstsul[i]).val;
					obj.HCO3 = ((piperConstituentData) Alstbic[i]).val;
					((ArrayList)Program.genericObject).Add(obj);
					// The seven-ion branch never assigns CO3, so obj.CO3 keeps the stiffData
					// default.
					Log.log(name.PadRight(30)
						+ Util.autoFormat(((piperConstituentData) Alstsod[i]).val / 23d) + "\t"
						+ Util.autoFormat(((piperConstituentData) Alstpot[i]).val / 39.1) + "\t"
						+ Util.autoFormat(obj.Ca) + "\t"
						+ Util.autoFormat(obj.Mg) + "\t"
						+ Util.autoFormat(obj.Cl) + "\t"
						+ Util.autoFormat(obj.SO4) + "\t"
						+ Util.autoFormat(obj.HCO3) + "\t"
						+ Util.autoFormat(obj.CO3)
					);
				}
			}
			#region sorting
			//SORT ORDER-  we need to know which we are sorting
			ArrayList sortedData = (ArrayList) Program.genericObject;
			// Saved so the sort can be checked for lost or duplicated records.
			int preCount = sortedData.Count;
			ArrayList sorted = new ArrayList();

			//is it a date?
			bool isDates = true;
			DateTime earliestDateTime;
			// Date sorting applies only if every record name parses as a DateTime. One unparseable
			// name leaves all records in their original order.
			foreach (stiffData data in sortedData) {
				if (!DateTime.TryParse(data.name, out earliestDateTime)) {
					isDates = false;
					break;
				}
			}

			//Sort the data if we are sorting by dates
			if (isDates) {
				// Selection sort. Each pass scans all remaining records for the earliest date,
				// moves it to sorted, and nulls its slot so later passes skip it. For example, the
				// names 2001-03-01, 2000-05-01 and 2002-01-01 come out as 2000, 2001, 2002.
				for (int i = 0; i < sortedData.Count; i++) //number of points sorted
				{
					{
						// MaxValue as the starting point makes any parsed date win the first
						// comparison.
						earliestDateTime = DateTime.MaxValue;

						int earliestIndex = -1;
						bool foundEarliest = false;
						for (int j = 0; j < sortedData.Count; j++) { //comparison list
							if (sortedData[j] != null) {
								foundEarliest = true;
								if (DateTime.Parse(((stiffData) sortedData[j]).name) < earliestDateTime) {
									earliestIndex = j;
									earliestDateTime = DateTime.Parse(((stiffData) sortedData[j]).name);
								}
							}
						}

						// Stops early once every slot has been nulled.
						if (foundEarliest == false) {
							break; //we found nothing left... stop sorting!
						}

						sorted.Add(sortedData[earliestIndex]);
						sortedData[earliestIndex] = null;
					}
				}
			}
			//end Sorting

			//add any remaining values
			foreach (stiffData data in sortedData) {
				if (data != null) {
					sorted.Add(data);
				}
			}

			// Guards the invariant that sorting neither drops nor duplicates records.
			if (sorted.Count != preCount) {
				throw new Exception("Sorting changed length of array.");
			}

			// From here on, genericObject holds the records in display order.
			Program.genericObject = sorted;
			#endregion
			// Rebuilds the text table from the sorted records, replacing the unsorted one built
			// earlier. It uses the same column widths.
			if (bAltConstsStiff) {
				Program.genericObject2 = "Totals (ppm)                  Na        K         Ca        Mg        Cl        SO4       HCO3      CO3";
				Log.log((string) Program.genericObject2);
				for (int i = 0; i < iIndexLimit; i++) {
					string name = ((stiffData) sorted[i]).name;
					Log.log(name.PadRight(30) + Util.autoFormat(((stiffData) sorted[i]).Na).PadRight(10) + Util.autoFormat(((stiffData) sorted[i]).K).PadRight(10) + Util.autoFormat(((stiffData) sorted[i]).Ca).PadRight(10) + Util.autoFormat(((stiffData) sorted[i]).Mg).PadRight(10) + Util.autoFormat(((stiffData) sorted[i]).Cl).PadRight(10) + Util.autoFormat(((stiffData) sorted[i]).SO4).PadRight(10) + Util.autoFormat(((stiffData) sorted[i]).HCO3).PadRight(10) + Util.autoFormat(((stiffData) sorted[i]).CO3).PadRight(10));
					Program.genericObject2 = Program.genericObject2 + Environment.NewLine + name.PadRight(30)
						+ Util.autoFormat(((stiffData) sorted[i]).Na).PadRight(10)
						+ Util.autoFormat(((stiffData) sorted[i]).K).PadRight(10)
						+ Util.autoFormat(((stiffData) sorted[i]).Ca).PadRight(10)
						+ Util.autoFormat(((stiffData) sorted[i]).Mg).PadRight(10)
						+ Util.autoFormat(((stiffData) sorted[i]).Cl).PadRight(10)
						+ Util.autoFormat(((stiffData) sorted[i]).SO4).PadRight(10)
						+ Util.autoFormat(((stiffData) sorted[i]).HCO3).PadRight(10)
						+ Util.autoFormat(((stiffData) sorted[i]).CO3).PadRight(10);
				}
			} else {
				Program.genericObject2 = "Totals (ppm)                  Na        K         Ca        Mg        Cl        SO4       HCO3";
				Log.log((string) Program.genericObject2);
				for (int i = 0; i < iIndexLimit; i++) {
					string name = ((stiffData) sorted[i]).name;
					// The seven-ion branch passes the values through ToString() before autoFormat,
					// but the padding and layout match the eight-ion branch.
					Log.log(name.PadRight(30) + Util.autoFormat(((stiffData) sorted[i]).Na.ToString()).PadRight(10) + Util.autoFormat(((stiffData) sorted[i]).K.ToString()).PadRight(10) + Util.autoFormat(((stiffData) sorted[i]).Ca.ToString()).PadRight(10) + Util.autoFormat(((stiffData) sorted[i]).Mg.ToString()).PadRight(10) + Util.autoFormat(((stiffData) sorted[i]).Cl.ToString()).PadRight(10) + Util.autoFormat(((stiffData) sorted[i]).SO4.ToString()).PadRight(10) + Util.autoFormat(((stiffData) sorted[i]).HCO3.ToString()).PadRight(10));
					Program.genericObject2 = Program.genericObject2 + Environment.NewLine + name.PadRight(30)
						+ Util.autoFormat(((stiffData) sorted[i]).Na.ToString()).PadRight(10)
						+ Util.autoFormat(((stiffData) sorted[i]).K.ToString()).PadRight(10)
						+ Util.autoFormat(((stiffData) sorted[i]).Ca.ToString()).PadRight(10)
						+ Util.autoFormat(((stiffData) sorted[i]).Mg.ToString()).PadRight(10)
						+ Util.autoFormat(((stiffData) sorted[i]).Cl.ToString()).PadRight(10)
						+ Util.autoFormat(((stiffData) sorted[i]).SO4.ToString()).PadRight(10)
						+ Util.autoFormat(((stiffData) sorted[i]).HCO3.ToString()).PadRight(10);
				}
			}
			// ArrayList.Clone is shallow, so the clone shares the same stiffData objects. Only the
			// list order is independent.
			AlstGenericObjectClone = (ArrayList) ((ArrayList) Program.genericObject).Clone();
			Log.log("");
			
			// Appends the form's Tag to the title when it differs from the empty string.
			Program.header = "Stiff Diagram" + (((string)this.Tag != "") ? " - " + this.Tag : "");
			this.addStandardText(gsnwcTimeSeries);
			btnAddComment.Visible = false;
			gsnwcTimeSeries.Chart.RunTimeProperties.ContextMenuItems = 0;
			// Sets the chart grid's location to 1000,1000.
			gsnwcTimeSeries.Chart.Grid.Location = new Point(1000,1000);
			// Clears series left from earlier output, so only the post-paint drawing appears.
			gsnwcTimeSeries.Chart.RemoveAllSeries();
			gsnwcTimeSeries.Visible = true;
			
			// Each call adds a subscription with +=. Drawing is left to StiffPostPaint, which runs
			// after the chart paints.
			gsnwcTimeSeries.Chart.OnPostPaintEvent += new Chart.PostPaintEventHandler(StiffPostPaint);
			return true;
		}
		/// <summary>
		/// Resolves a constituent name to a database ID. A name from the definition file, if
		/// enabled, replaces pConstName. The lookup then tries the exact name, then the
		/// abbreviation, then a unique substring match. It returns int.MinValue on any failure.
		/// </summary>
		private int getConstID(string pConstName, string pAbbrev)
		{
			if (Program.optionsInUse.ot_rbtnUseConstDefFile.Checked) {
				//override constituent names by reading them from \util\stiff-piper consts.txt (unless user has checked the box to not use this file. . .)
				try {
					// The path is built from the application's startup folder.
					StreamReader sr = new StreamReader(Application.StartupPath + @"\util\stiff-piper consts.txt");
					// The first line is read and not checked, so it is skipped. Checking starts
					// with the second line.
					string s = sr.ReadLine();
					while (!sr.EndOfStream) {
						s = sr.ReadLine();
						// Every line checked must begin with one of the eight recognized prefixes.
						// A line that fails still runs the prefix test below, and the loop
						// continues.
						if (
							!s.StartsWith("Na = \"")
							&& !s.StartsWith("K = \"")
							&& !s.StartsWith("Ca = \"")
							&& !s.StartsWith("Mg = \"")
							&& !s.StartsWith("Cl = \"")
							&& !s.StartsWith("HCO3 = \"")
							&& !s.StartsWith("CO3 = \"")
							&& !s.StartsWith("SO4 = \"")
						) {
							Util.errorWithEmailOption("Corrupt constituent definition file.  Please do not attempt to repair: contact tech support for a replacement.");
						}
						// This is a prefix match, so the loop stops at the first line that starts
						// with pAbbrev. If nothing matches, the caller's default name is used.
						if (s.StartsWith(pAbbrev)) {
							break;
						}
					}
					// If no line matched, s holds the last line read. It is replaced by a
					// synthesized line using the caller's default name, e.g. Na = "Sodium".
					if (s != null && !s.StartsWith(pAbbrev)) {
						s = pAbbrev + " = \"" + pConstName + "\"";
					}
					// s is null only when the file has no lines at all. Nothing was read, so the
					// formatting error fires.
					if (s == null || s == "") {
						Log.log("formatting error in stiff-piper consts.txt", Log.LogPriority.f_alsoBatchLogOrDialog);
						return int.MinValue;
					}
					if (s.Contains("(")) {
						Log.log("ERROR: parentheses not allowed in stiff-piper consts.txt (try square brackets)", Log.LogPriority.f_alsoBatchLogOrDialog);
						return int.MinValue;
					}
					// Takes the text between the first pair of double quotes. For example, Ca =
					// "Calcium [dissolved]" yields Calcium [dissolved].
					pConstName = s.Split('"')[1];
					if (pConstName == "") {
						Log.log("empty constituent names not allowed in stiff-piper consts.txt", Log.LogPriority.f_alsoBatchLogOrDialog);
						return int.MinValue;
					}
					Log.log(pAbbrev + " = " + pConstName, Log.LogPriority.b_blankLineBefore);
					sr.Close();
				} catch (Exception e) {
					// Rethrows only exceptions whose inner message contains EMAIL. Other errors
					// are logged, and the lookup continues with whatever pConstName holds at that
					// point.
					if (e != null && e.InnerException != null && e.InnerException.Message != null && e .InnerException.Message.Contains("EMAIL")) {
						throw e;
					}
					Log.log("Error accessing constituent definition file: " + e.Message);
				}
			}
			
			//convert constituent name to ID number by search for name
			try {
				int ID = int.MinValue;
				// The using block disposes the connection on every return path, including the
				// early int.MinValue return.
				using (OleDbConnection Conn = new OleDbConnection(Program.dbConnectString)) {
					Conn.Open();
					OleDbCommand Comm = Conn.CreateCommand();

					// Compares lowercased names, so the match ignores case. The parameter is
					// lowercased too.
					Comm.CommandText = "SELECT constituentID FROM constituent WHERE LCASE(name) = ?";
					Comm.Parameters.AddWithValue("@name", pConstName.ToLower());
					OleDbDataReader Odr = Comm.ExecuteReader();
					if (Odr.Read()) {
						ID = Odr.GetInt32(0);
					} else {
						// The reader must be closed before the command runs again on this
						// connection, which is why Close comes before the next ExecuteReader.
						Log.log("No constituent called '" + pConstName + "', will look for one called '" + pAbbrev + "'");
						Odr.Close();
						Comm.Parameters.Clear();
						Comm.CommandText = "SELECT constituentID FROM constituent WHERE LCASE(name) = ?";
						Comm.Parameters.AddWithValue("@name", pAbbrev.ToLower());
						Odr = Comm.ExecuteReader();
						if (Odr.Read()) {
							ID = Odr.GetInt32(0);
						} else {
							Log.log("No constituent called '" + pConstName + "' or '" + pAbbrev + "', will look for one that includes '" + pConstName + "'" + (pConstName.ToLower() == "carbonate" ? " (other than 'bicarbonate')" : ""));
							Comm.Parameters.Clear();
							// Substring search with LIKE. For carbonate, names containing
							// bicarbonate are excluded, since "%carbonate%" would otherwise match
							// them.
							Comm.CommandText = "SELECT constituentID FROM constituent WHERE LCASE(name) LIKE ?" + (pConstName.ToLower() == "carbonate" ? " AND NOT LCASE(name) LIKE '%bicarbonate%'" : "");
							Comm.Parameters.AddWithValue("@name", "%" + pConstName.ToLower() + "%");
							Odr.Close();
							Odr = Comm.ExecuteReader();
							if (Odr.Read()) {
								ID = Odr.GetInt32(0);
							} else {
								Log.log(pConstName + " not found in data file", Log.LogPriority.d_alsoBatchLog);
								return int.MinValue;
							}
							// A second row means the substring matched more than one constituent.
							// Instead of guessing, the ID is reset to int.MinValue.
							if (Odr.Read()) {
								ID = Odr.GetInt32(0);
								Log.log("Multiple constituents include '" + pConstName + "', cannot resolve ambiguity", Log.LogPriority.d_alsoBatchLog);
								ID = int.MinValue;
							} else {
								Comm.Parameters.Clear();
								// ID here comes from the database, not from user text. It is
								// concatenated into the query directly, and the query is used only
								// to log which constituent was chosen.
								Comm.CommandText = "SELECT name FROM constituent WHERE constituentID = " + ID;
								Odr.Close();
								Odr = Comm.ExecuteReader();
								if (Odr.Read()) {
									Log.log("Using " + Odr.GetString(0) + " for " + pConstName, Log.LogPriority.d_alsoBatchLog);
								}
							}
						}
					}
					// Reached with a valid ID, or with int.MinValue after an ambiguous substring
					// match.
					return ID;
				}
			} catch (Exception e) {
				// Any database error is logged and turned into int.MinValue, so callers see the
				// same value as for "not found".
				Log.log("Exception in getConstID(): " + e.Message);
				return int.MinValue;
			}
		}
	}
}
