/*
 * Builds a Piper diagram for the checked dates and wells. It resolves the eight major-ion
 * constituents, checks their units and the user's selection, fetches one value list per
 * constituent, and aligns those lists so that index i means the same data point in all eight. Each
 * aligned point is logged in ppm, converted to meq/L and turned into three plotted positions
 * (cation triangle, anion triangle, projected top field), which are appended to the shared list
 * Program.genericObject. The chart is then cleared, and PiperPostPaint is attached to run after it
 * paints. Program.genericObject2 receives a fixed-width ppm table, intraWellName the cation-anion
 * balance, and AlstGenericObjectClone a copy of the point list.
 */
using GraphicsServer.GSNet.Charting;
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;

namespace Belrilin
{
    public partial class Output : Form
    {
        /// <summary>
        /// Returns true only when the point list and the chart are fully prepared. Every false
        /// return comes after Program.genericObject has been replaced by an empty list, and points
        /// are added only after the last check, so a rejected run leaves that list empty.
        /// </summary>
        public bool piper()
        {
            Program.header = "Piper Diagram";
            Log.log("Running Piper Diagram", Log.LogPriority.d_alsoBatchLog);

            // The selection is echoed before any validation, so it appears in the log even when
            // the run is rejected later.
            Log.log("Selected dates:");
            foreach (object ob in Program.vwCurrentView.clbDates.CheckedItems)
            {
                Log.log((string)ob);
            }
            Log.log("Selected " + Program.strMP + "s:");
            foreach (object ob in Program.vwCurrentView.clbWells.CheckedItems)
            {
                Log.log((string)ob);
            }
            // The two combine options are only logged in this method; nothing below reads them.
            if (Program.optionsInUse.ot_cbxPiperCombineDates.Checked)
            {
                Log.log("Combining dates");
            }
            if (Program.optionsInUse.ot_cbxPiperCombineWells.Checked)
            {
                Log.log("Combining " + Program.strMP.ToLower() + "s");
            }

            // Per-run state is reset here: the point list that later receives three piperDataPoint
            // objects per row, the stored single-colour-per-well choice, and a fresh DataStore.
            Program.genericObject = new ArrayList();
            strUserChoiceForPiperSingleColorPerWell = null;
            Program.gValues = new DataStore();
            float left = 225;
            float right = 245;
            float top = 40;
            float bottom = 450;

            float origx = left;
            float origy = top;
            float x = right;
            float y = bottom;
            float mid = (x + y) / 2;
            // With these constants, absoluteScale = 450 - 245 = 205, relativeScale = 40 - 225 =
            // -185, and scale = -185 / 102.5 ≈ -1.805. The negative sign of relativeScale and
            // scale is what sends the Mg and SO4 offsets below in opposite directions.
            float absoluteScale = y - x;
            float relativeScale = origy - origx;
            float scale = relativeScale / (absoluteScale / 2);

            // Each constituent is looked up by full name and by symbol; the check below treats
            // int.MinValue as neither spelling being found.
            int intSodiumConsID = getConstID("Sodium", "Na");
            int intKConsID = getConstID("Potassium", "K");
            int intCalciumConsID = getConstID("Calcium", "Ca");
            int intMagnesiumConsID = getConstID("Magnesium", "Mg");
            int intChlorideConsID = getConstID("Chloride", "Cl");
            int intBicarbonateConsID = getConstID("Bicarbonate", "HCO3");
            int intCarbonateConsID = getConstID("Carbonate", "CO3");
            int intSulfateConsID = getConstID("Sulfate", "SO4");
            // All eight ions are required because every plotted row needs four cations and four
            // anions, so a single missing id aborts the whole report.
            if (intSodiumConsID == int.MinValue || intKConsID == int.MinValue || intCalciumConsID == int.MinValue || intMagnesiumConsID == int.MinValue ||
                intChlorideConsID == int.MinValue || intBicarbonateConsID == int.MinValue || intCarbonateConsID == int.MinValue || intSulfateConsID == int.MinValue)
            {
                Log.log("Data file must contain data for Sodium (or Na), Potassium (K), Calcium (Ca), Magnesium (Mg), Chloride (Cl), Bicarbonate (HCO3), Carbonate (CO3) and Sulfate (or SO4).  Report will not be produced.", Log.LogPriority.d_alsoBatchLog);
                return false;
            }

            // The lowercased unit strings are the ones checked by unrecognized() and later passed
            // to getPiperData with each id.
            string strSodiumUnits = Util.getUnits(intSodiumConsID).ToLower();
            string strKUnits = Util.getUnits(intKConsID).ToLower();
            string strCalciumUnits = Util.getUnits(intCalciumConsID).ToLower();
            string strMagnesiumUnits = Util.getUnits(intMagnesiumConsID).ToLower();
            string strChlorideUnits = Util.getUnits(intChlorideConsID).ToLower();
            string strBicarbonateUnits = Util.getUnits(intBicarbonateConsID).ToLower();
            string strCarbonateUnits = Util.getUnits(intCarbonateConsID).ToLower();
            string strSulfateUnits = Util.getUnits(intSulfateConsID).ToLower();
            // Any unrecognized unit aborts; no message is written on this path, so anything the
            // user sees must come from unrecognized().
            if ((unrecognized(strSodiumUnits)) || (unrecognized(strKUnits)) || (unrecognized(strCalciumUnits)) ||
                (unrecognized(strMagnesiumUnits)) || (unrecognized(strChlorideUnits)) ||
                (unrecognized(strBicarbonateUnits)) || (unrecognized(strCarbonateUnits)) || (unrecognized(strSulfateUnits)))
            {
                return false;
            }

            // A run with no checked primary dates is still allowed when the secondary list
            // clbDates2 is visible and has checked items; it is refused only when neither list
            // supplies a date.
            if (Program.vwCurrentView.clbDates.CheckedItems.Count == 0)
            {
                if (!Program.vwCurrentView.clbDates2.Visible || Program.vwCurrentView.clbDates2.CheckedItems.Count == 0)
                {
                    Log.log("No dates are selected", Log.LogPriority.d_alsoBatchLog);
                    return false;
                }
            }
            if (Program.vwCurrentView.clbWells.CheckedItems.Count == 0)
            {
                Log.log("No " + Program.strMP.ToLower() + "s are selected", Log.LogPriority.d_alsoBatchLog);
                return false;
            }

            // This prompt appears only when every date is checked and there are more than 4 dates;
            // its text also mentions wells when every well is checked too. Util.request returns
            // the chosen button text, and anything but "Yes" aborts. Because of the else-if, the
            // prompt about more than 50 wells appears only when this one did not.
            if (Program.vwCurrentView.clbDates.CheckedItems.Count == Program.vwCurrentView.clbDates.Items.Count && Program.vwCurrentView.clbDates.Items.Count > 4)
            {
                if (Util.request("All dates " + (Program.vwCurrentView.clbWells.CheckedItems.Count == Program.vwCurrentView.clbWells.Items.Count ? " and " + Program.strMP.ToLower() + "s " : " ") + "are selected.  Is this what you intended?", MessageBoxIcon.Question, new String[] { "Yes", "Cancel" }) != "Yes")
                {
                    Log.log("User canceled", Log.LogPriority.d_alsoBatchLog);
                    return false;
                }
            }
            else if (Program.vwCurrentView.clbWells.CheckedItems.Count > 50)
            {
                if (Util.request(Program.vwCurrentView.clbWells.CheckedItems.Count + " " + Program.strMP.ToLower() + "s are selected.  Is this what you intended?", MessageBoxIcon.Question, new String[] { "Yes", "Cancel" }) != "Yes")
                {
                    Log.log("User canceled", Log.LogPriority.d_alsoBatchLog);
                    return false;
                }
            }
            // The single-point warning needs one checked date, clbDates2 either hidden or with
            // exactly one checked, and one checked well. For example, 1 date with clbDates2 hidden
            // and 1 well asks; 1 date with clbDates2 visible and 2 checked does not.
            if (Program.vwCurrentView.clbDates.CheckedItems.Count == 1)
            {
                if (!Program.vwCurrentView.clbDates2.Visible || Program.vwCurrentView.clbDates2.CheckedItems.Count == 1)
                {
                    if (Program.vwCurrentView.clbWells.CheckedItems.Count == 1)
                    {
                        if (Util.request("Exactly one " + Program.strMP.ToLower() + " and one date are selected.  Only one point will be plotted.  Is this what you intended?", MessageBoxIcon.Question, new String[] { "Yes", "Cancel" }) != "Yes")
                        {
                            Log.log("User canceled", Log.LogPriority.d_alsoBatchLog);
                            return false;
                        }
                    }
                }
            }
            // The lists are fetched in the order Na, K, Ca, Mg, Cl, HCO3, CO3, SO4, and the first
            // empty one aborts, so later fetches are skipped. Items are piperConstituentData
            // entries carrying name, count and val.
            ArrayList alstSodiumData = getPiperData(intSodiumConsID, strSodiumUnits, "Sodium");
            if (alstSodiumData.Count == 0)
            {
                return false;
            }
            ArrayList alstKData = getPiperData(intKConsID, strKUnits, "Potassium");
            if (alstKData.Count == 0)
            {
                return false;
            }
            ArrayList alstCalciumData = getPiperData(intCalciumConsID, strCalciumUnits, "Calcium");
            if (alstCalciumData.Count == 0)
            {
                return false;
            }
            ArrayList alstMagnesiumData = getPiperData(intMagnesiumConsID, strMagnesiumUnits, "Magnesium");
            if (alstMagnesiumData.Count == 0)
            {
                return false;
            }
            ArrayList alstChlorideData = getPiperData(intChlorideConsID, strChlorideUnits, "Chloride");
            if (alstChlorideData.Count == 0)
            {
                return false;
            }
            ArrayList alstBicarbonateData = getPiperData(intBicarbonateConsID, strBicarbonateUnits, "Bicarbonate");
            if (alstBicarbonateData.Count == 0)
            {
                return false;
            }
            ArrayList alstCarbonateData = getPiperData(intCarbonateConsID, strCarbonateUnits, "Carbonate");
            if (alstCarbonateData.Count == 0)
            {
                return false;
            }
            ArrayList alstSulfateData = getPiperData(intSulfateConsID, strSulfateUnits, "Sulfate");
            if (alstSulfateData.Count == 0)
            {
                return false;
            }

            // All later code indexes the eight lists in parallel, so at every index the eight
            // entries must share a name and a count. cvalues starts as the sodium length and is
            // re-read as the loop bound, so changing it inside the loop changes how far the loop
            // runs.
            int cvalues = alstSodiumData.Count;
            for (int i = 0; i < cvalues; i++)
            {
                string strDatapointName = ((piperConstituentData)alstSodiumData[i]).name;
                // List lengths do not change between iterations unless this block runs, so any
                // length mismatch is caught at i = 0. Equal-length lists whose names are in
                // different orders skip this block and fail the name check below instead.
                if (alstKData.Count != cvalues || alstCalciumData.Count != cvalues || alstMagnesiumData.Count != cvalues ||
                    alstChlorideData.Count != cvalues || alstBicarbonateData.Count != cvalues || alstCarbonateData.Count != cvalues || alstSulfateData.Count != cvalues)
                {
                    Log.log("n=" + cvalues + ", K=" + alstKData.Count + ", Ca=" + alstCalciumData.Count + ", Mg=" + alstMagnesiumData.Count + ", Cl=" + alstChlorideData.Count + ", HCO3=" + alstBicarbonateData.Count + ", CO3=" + alstCarbonateData.Count + ", SO4=" + alstSulfateData.Count);
                    Log.log("Data are not consistent, meaning there is a data point for one or more constituents that does not exist for one or more others.  Will attempt to exclude and continue.", Log.LogPriority.f_alsoBatchLogOrDialog);

                    // The union of all point names is collected in first-seen order, starting with
                    // sodium. ArrayList.Contains makes this step quadratic in the number of names.
                    ArrayList alstPointNames = new ArrayList();
                    foreach (piperConstituentData ct in alstSodiumData)
                    {
                        if (!alstPointNames.Contains(ct.name))
                        {
                            alstPointNames.Add(ct.name);
                        }
                    }
                    foreach (piperConstituentData ct in alstKData)
                    {
                        if (!alstPointNames.Contains(ct.name))
                        {
                            alstPointNames.Add(ct.name);
                        }
                    }
                    foreach (piperConstituentData ct in alstCalciumData)
                    {
                        if (!alstPointNames.Contains(ct.name))
                        {
                            alstPointNames.Add(ct.name);
                        }
                    }
                    foreach (piperConstituentData ct in alstMagnesiumData)
                    {
                        if (!alstPointNames.Contains(ct.name))
                        {
                            alstPointNames.Add(ct.name);
                        }
                    }
                    foreach (piperConstituentData ct in alstChlorideData)
                    {
                        if (!alstPointNames.Contains(ct.name))
                        {
                            alstPointNames.Add(ct.name);
                        }
                    }
                    foreach (piperConstituentData ct in alstBicarbonateData)
                    {
                        if (!alstPointNames.Contains(ct.name))
                        {
                            alstPointNames.Add(ct.name);
                        }
                    }
                    foreach (piperConstituentData ct in alstCarbonateData)
                    {
                        if (!alstPointNames.Contains(ct.name))
                        {
                            alstPointNames.Add(ct.name);
                        }
                    }
                    foreach (piperConstituentData ct in alstSulfateData)
                    {
                        if (!alstPointNames.Contains(ct.name))
                        {
                            alstPointNames.Add(ct.name);
                        }
                    }

                    // The lists are rebuilt in union order, keeping only names present in all
                    // eight. For a kept name, every combination of matching entries is added. For
                    // example, if sodium has names A, B, C but chloride has only A, C, then B is
                    // dropped and rows A, C remain. A name occurring twice in one list yields two
                    // rows that share the other lists' entries.
                    ArrayList alstNewSodiumData = new ArrayList();
                    ArrayList alstNewKData = new ArrayList();
                    ArrayList alstNewCalciumData = new ArrayList();
                    ArrayList alstNewMagnesiumData = new ArrayList();
                    ArrayList alstNewChlorideData = new ArrayList();
                    ArrayList alstNewBicarbonateData = new ArrayList();
                    ArrayList alstNewCarbonateData = new ArrayList();
                    ArrayList alstNewSulfateData = new ArrayList();

                    foreach (object o in alstPointNames)
                    {
                        foreach (piperConstituentData datapointSodium in alstSodiumData)
                        {
                            if ((string)o == datapointSodium.name)
                            {
                                foreach (piperConstituentData datapointK in alstKData)
                                {
                                    if ((string)o == datapointK.name)
                                    {
                                        foreach (piperConstituentData datapointCalcium in alstCalciumData)
                                        {
                                            if ((string)o == datapointCalcium.name)
                                            {
                                                foreach (piperConstituentData datapointMagnesium in alstMagnesiumData)
                                                {
                                                    if ((string)o == datapointMagnesium.name)
                                                    {
                                                        foreach (piperConstituentData datapointChloride in alstChlorideData)
                                                        {
                                                            if ((string)o == datapointChloride.name)
                                                            {
                                                                foreach (piperConstituentData datapointBicarbonate in alstBicarbonateData)
                                                                {
                                                                    if ((string)o == datapointBicarbonate.name)
                                                                    {
                                                                        foreach (piperConstituentData datapointCarbonate in alstCarbonateData)
                                                                        {
                                                                            if ((string)o == datapointCarbonate.name)
                                                                            {
                                                                                foreach (piperConstituentData datapointSulfate in alstSulfateData)
                                                                                {
                                                                                    if ((string)o == datapointSulfate.name)
                                                                                    {
                                                                                        alstNewSodiumData.Add(datapointSodium);
                                                                                        alstNewKData.Add(datapointK);
                                                                                        alstNewCalciumData.Add(datapointCalcium);
                                                                                        alstNewMagnesiumData.Add(datapointMagnesium);
                                                                                        alstNewChlorideData.Add(datapointChloride);
                                                                                        alstNewBicarbonateData.Add(datapointBicarbonate);
                                                                                        alstNewCarbonateData.Add(datapointCarbonate);
                                                                                        alstNewSulfateData.Add(datapointSulfate);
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
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // After the swap all eight lists have the same length, so the reconciliation
                    // block cannot run again on later iterations.
                    alstSodiumData = alstNewSodiumData;
                    alstKData = alstNewKData;
                    alstCalciumData = alstNewCalciumData;
                    alstMagnesiumData = alstNewMagnesiumData;
                    alstChlorideData = alstNewChlorideData;
                    alstBicarbonateData = alstNewBicarbonateData;
                    alstCarbonateData = alstNewCarbonateData;
                    alstSulfateData = alstNewSulfateData;

                    // Updating cvalues makes both this loop and the output loops below use the
                    // reconciled length.
                    cvalues = alstSodiumData.Count;
                }
                // When no name is common to all eight lists, the rebuilt lists are empty and this
                // check aborts at i = 0.
                if (alstKData.Count <= i || alstCalciumData.Count <= i || alstMagnesiumData.Count <= i || alstChlorideData.Count <= i ||
                    alstBicarbonateData.Count <= i || alstCarbonateData.Count <= i || alstSulfateData.Count <= i)
                {
                    Log.log("Report cannot be produced. [insufficient data]", Log.LogPriority.d_alsoBatchLog);
                    return false;
                }
                strDatapointName = ((piperConstituentData)alstSodiumData[i]).name;
                // The names are compared with C# string ==, which is ordinal and case-sensitive,
                // so "A" and "a" count as different points.
                if ((string)((piperConstituentData)alstKData[i]).name != strDatapointName ||
                    (string)((piperConstituentData)alstCalciumData[i]).name != strDatapointName ||
                    (string)((piperConstituentData)alstMagnesiumData[i]).name != strDatapointName ||
                    (string)((piperConstituentData)alstChlorideData[i]).name != strDatapointName ||
                    (string)((piperConstituentData)alstBicarbonateData[i]).name != strDatapointName ||
                    (string)((piperConstituentData)alstCarbonateData[i]).name != strDatapointName ||
                    (string)((piperConstituentData)alstSulfateData[i]).name != strDatapointName)
                {
                    Log.log("Data are not consistent, meaning there is a data point for one or more constituents that does not exist for one or more others.  Report cannot be produced. [name check failed]", Log.LogPriority.d_alsoBatchLog);
                    return false;
                }

                // The count field must also agree across the eight constituents. A row where, for
                // example, sodium has 3 and chloride 2 aborts the whole report instead of being
                // dropped.
                int citems = ((piperConstituentData)alstSodiumData[i]).count;
                if (((piperConstituentData)alstKData[i]).count != citems ||
                    ((piperConstituentData)alstCalciumData[i]).count != citems ||
                    ((piperConstituentData)alstMagnesiumData[i]).count != citems ||
                    ((piperConstituentData)alstChlorideData[i]).count != citems ||
                    ((piperConstituentData)alstBicarbonateData[i]).count != citems ||
                    ((piperConstituentData)alstCarbonateData[i]).count != citems ||
                    ((piperConstituentData)alstSulfateData[i]).count != citems)
                {
                    Log.log("Data are not consistent, meaning there is a data point for one or more constituents that does not exist for one or more others.  Report cannot be produced. [count check failed]", Log.LogPriority.d_alsoBatchLog);
                    return false;
                }
            }

            // The text table's column order is Na, K, Ca, Mg, Cl, SO4, HCO3, CO3, which differs
            // from the fetch order, so each row below emits sulfate before bicarbonate to match
            // it. Names are padded to 30 characters and values formatted by Util.autoFormat are
            // padded to 10; the log line uses raw vals separated by tabs.
            Program.genericObject2 = "Totals (ppm)                  Na        K         Ca        Mg        Cl        SO4       HCO3      CO3";
            Log.log((string)Program.genericObject2);
            for (int i = 0; i < cvalues; i++)
            {
                string strDatapointName = ((piperConstituentData)alstSodiumData[i]).name;
                Log.log(strDatapointName.PadRight(30) + ((piperConstituentData)alstSodiumData[i]).val + "\t" + ((piperConstituentData)alstKData[i]).val + "\t" + ((piperConstituentData)alstCalciumData[i]).val + "\t" + ((piperConstituentData)alstMagnesiumData[i]).val + "\t" + ((piperConstituentData)alstChlorideData[i]).val + "\t" + ((piperConstituentData)alstSulfateData[i]).val + "\t" + ((piperConstituentData)alstBicarbonateData[i]).val + "\t" + ((piperConstituentData)alstCarbonateData[i]).val);
                Program.genericObject2 = Program.genericObject2 + Environment.NewLine + strDatapointName.PadRight(30) + Util.autoFormat(((piperConstituentData)alstSodiumData[i]).val).PadRight(10) + Util.autoFormat(((piperConstituentData)alstKData[i]).val).PadRight(10) + Util.autoFormat(((piperConstituentData)alstCalciumData[i]).val).PadRight(10) + Util.autoFormat(((piperConstituentData)alstMagnesiumData[i]).val).PadRight(10) + Util.autoFormat(((piperConstituentData)alstChlorideData[i]).val).PadRight(10) + Util.autoFormat(((piperConstituentData)alstSulfateData[i]).val).PadRight(10) + Util.autoFormat(((piperConstituentData)alstBicarbonateData[i]).val).PadRight(10) + Util.autoFormat(((piperConstituentData)alstCarbonateData[i]).val).PadRight(10);
            }

            // dCat and dAn sum the total cation and anion meq/L over all rows for the balance
            // computed at the end.
            double dCat = 0;
            double dAn = 0;
            Log.log("");
            Log.log("meq/L                         Na      K       Ca      Mg      Cl      SO4     HCO3    CO3");
            for (int i = 0; i < cvalues; i++)
            {
                string strDatapointName = ((piperConstituentData)alstSodiumData[i]).name;

                // These positions do not depend on i and work out the same on every pass: origx =
                // 225 - (-37 - 185) = 447, y = 450 - 123 = 327 and x = 245 - 123 = 122. origx is
                // added to the second coordinate of every point.
                origx = left - ((relativeScale / 10 * 2 + relativeScale));
                origy = top + relativeScale / 10;
                y = bottom - (absoluteScale / 10) * 6;
                x = right - (absoluteScale / 10) * 6;

                // Each value is converted to meq/L by dividing by its equivalent weight (molar
                // mass divided by charge), so divalent Ca and Mg are multiplied by 2. For example,
                // 40.08 of Ca gives 2 meq/L.
                double dNa = ((piperConstituentData)alstSodiumData[i]).val / 23.0;
                double dK = ((piperConstituentData)alstKData[i]).val / 39.1;
                double dCa = ((piperConstituentData)alstCalciumData[i]).val * 2 / 40.08;
                double dMg = ((piperConstituentData)alstMagnesiumData[i]).val * 2 / 24.31;

                double dTotal = dNa + dK + dCa + dMg;
                dCat += dTotal;

                // Only the Ca and Mg fractions place the cation point; Na + K is the implied
                // remainder. If every cation is 0, dTotal is 0 and both fractions become NaN,
                // which carries into the plotted point.
                double Ca = dCa / dTotal;
                double Mg = dMg / dTotal;

                // Example with Ca = 0.5 and Mg = 0.25: dy = 327 - 102.5 = 224.5, dx = -46.25 - 5 =
                // -51.25, dPlusMinusScale = -51.25 × -1.805 / 3.3 ≈ 28.03, so dy ≈ 190.47. The
                // stored second coordinate is -51.25 + 447 = 395.75.
                double dy = y - (Ca * absoluteScale);
                double dx = (Mg * relativeScale) - 5;
                double dPlusMinusScale = dx * scale / 3.3;
                dy = dy - dPlusMinusScale - 6;

                ((ArrayList)Program.genericObject).Add(new piperDataPoint(strDatapointName, dy, dx + origx));      //left

                // The anion base positions are y = 573 and x = 368; only x feeds dy2 below.
                y = bottom + (absoluteScale / 10) * 6;
                x = right + (absoluteScale / 10) * 6;

                // The same equivalent-weight conversion is applied to the anions: sulfate is
                // divalent (×2 / 96) and carbonate is divided by 30, half its molar mass of 60.
                // For example, 96 of SO4 gives 2 meq/L.
                double dCl = ((piperConstituentData)alstChlorideData[i]).val / 35.5;
                double dSO4 = ((piperConstituentData)alstSulfateData[i]).val * 2 / 96.0;
                double dHCO3 = ((piperConstituentData)alstBicarbonateData[i]).val / 61.0;
                double dCO3 = ((piperConstituentData)alstCarbonateData[i]).val / 30.0;

                double dTotal2 = dCl + dSO4 + dCO3 + dHCO3;
                dAn += dTotal2;

                // If every anion is 0, dTotal2 is 0 and the Cl and SO4 fractions become NaN.
                double Cl = dCl / dTotal2;
                double SO4 = dSO4 / dTotal2;

                // This mirrors the cation step, except that Cl moves dy2 up from 368 and the skew
                // term is added rather than subtracted. Example with Cl = 0.4 and SO4 = 0.2: dy2 =
                // 368 + 82 = 450, dx2 = -37 - 5 = -42, dPlusMinusScale ≈ 22.97, so dy2 ≈ 463.97,
                // and the stored second coordinate is 405.
                double dy2 = x + (Cl * absoluteScale);
                double dx2 = (SO4 * relativeScale) - 5;
                dPlusMinusScale = dx2 * scale / 3.3;
                dy2 = dy2 + dPlusMinusScale - 9;

                ((ArrayList)Program.genericObject).Add(new piperDataPoint(strDatapointName, dy2, dx2 + origx));     //right

                // The top point is where two lines meet: slope scale through (dy, dx), written v =
                // scale·u + equation, and slope -scale through (dy2, dx2). Solving gives
                // xProjected, and yProjected is read off the first line. Both lines use dx and dx2
                // before the origx shift, which is why origx is added afterwards. With the
                // examples above, equation ≈ 292.53, xProjected ≈ 324.66 and yProjected ≈ -293.44,
                // stored as 153.56. Since scale is nonzero, the division is always defined.
                double equation = -1.0 * (scale * dy) + dx;
                double xProjected = (-1.0 * (-1.0f * scale * dy2) + dx2 - equation) / (scale * 2);
                double yProjected = scale * xProjected + equation;
                ((ArrayList)Program.genericObject).Add(new piperDataPoint(strDatapointName, xProjected, yProjected + origx)); //top

                Log.log(strDatapointName.PadRight(30) + Util.autoFormat(dNa) + "\t" + Util.autoFormat(dK) + "\t" + Util.autoFormat(dCa) + "\t" + Util.autoFormat(dMg) + "\t" + Util.autoFormat(dCl) + "\t" + Util.autoFormat(dSO4) + "\t" + Util.autoFormat(dHCO3) + "\t" + Util.autoFormat(dCO3));
            }
            Log.log("");

            // Each row adds three points, so 216 points is 72 rows. The excess is cut from the
            // end, which keeps the first 72 rows in reconciled order, before any sorting.
            if (((ArrayList)Program.genericObject).Count > 216)
            {
                Util.error("Maximum 72 groups exceeded.  Truncating to 72 groups.");
                ((ArrayList)Program.genericObject).RemoveRange(216, ((ArrayList)Program.genericObject).Count - 216);
            }

            // Sorting is skipped only when GRAPH/SORT_PIPER_LEGEND reads "false" in any letter
            // case; a missing key defaults to "true".
            if (Program.getFromINI("GRAPH", "SORT_PIPER_LEGEND", "true").ToLower() != "false")
            {
                ((ArrayList)Program.genericObject).Sort(new piperDataPointComparer(piperDataPointComparer.SortOrder.Name));
            }
            Program.header = "Piper Diagram";
            addStandardText(gsnwcTimeSeries);

            btnAddComment.Visible = false;
            gsnwcTimeSeries.Chart.RunTimeProperties.ContextMenuItems = 0;

            // No series are added here, so the diagram's appearance is left to PiperPostPaint,
            // attached below, working from the prepared point list.
            gsnwcTimeSeries.Chart.Grid.Location = new System.Drawing.Point(1000, 1000);
            gsnwcTimeSeries.Chart.RemoveAllSeries();
            gsnwcTimeSeries.Visible = true;
            gsnwcTimeSeries.Chart.OnPostPaintEvent += new Chart.PostPaintEventHandler(PiperPostPaint);


            // For example, dCat = 10 and dAn = 9 give 100 × 1 / 19 ≈ 5.26, stored with a trailing
            // "%.". If both totals are 0, the result is NaN.
            intraWellName = Util.autoFormat(100 * (Math.Abs(dCat - dAn) / (dCat + dAn))) + "%.";
            Log.log("Cation-Anion Balance = " + intraWellName);
            // ArrayList.Clone makes a shallow copy: a separate list holding the same
            // piperDataPoint objects, taken after truncation and sorting so it matches the final
            // order.
            AlstGenericObjectClone = (ArrayList)((ArrayList)Program.genericObject).Clone();
            return true;
        }
    }
}
