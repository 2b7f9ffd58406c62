using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;

namespace Belrilin
{
    /// <summary>
    /// A dynamic container for <see cref="DataPoint"/> objects.  DataPoints can be <see cref="NonDetect"/> or <see cref="Trace"/> instead.
    /// </summary>
    [Serializable]
    public class DataStore : IEnumerable
    {
        /// <summary>
        /// Fields that should contain a date number less than this should be parsed specially, because they may actually be specified as a number of microseconds (or other unit of time) since midnight on 1 Jan 1900.
        /// </summary>
        public const ushort iMaximumLegitimateDateOffset = 50000;

        /// <summary>
        /// Gets an enumerator capable of traversing the underlying <see cref="ArrayList"/>.  Used with foreach
        /// </summary>
        /// <returns>an instance of the <see cref="IEnumerator"/> object.</returns>
        public IEnumerator GetEnumerator()
        {
            return alstMyData.GetEnumerator();
        }
        /// <summary>
        /// gets the number of DataPoints managed by this collection.
        /// </summary>
        public int Count
        {
            get { return alstMyData.Count; }
        }
        /// <summary>
        /// Gets or sets the <see cref="DataPoint"/> at <paramref name="index"/>.  <see cref="NonDetect"/>s and <see cref="Trace"/>s, true to their base class, can also be numerically
        /// accessed via this property.
        /// </summary>
        /// <param name="index">The index of the object</param>
        /// <returns></returns>
        public DataPoint this[int index]
        {
            get { return (DataPoint)alstMyData[index]; }
            set { alstMyData[index] = value; }
        }
        public DataPointComparer.SortOrder soCurrentSort;
        public Stats.Transformation transformation
        {
            get { return pvtTransformation; }
        }
        public bool bDeseasonalized;

        /// <summary>
        /// remove a member of the dataset (similar to ArrayList.RemoceAt)
        /// </summary>
        /// <param name="index">index of element to remove</param>
        public void RemoveAt(int index) { alstMyData.RemoveAt(index); }
        /// <summary>
        /// remove a number of members of the dataset (similar to ArrayList.RemoveRange)
        /// </summary>
        /// <param name="index">index of first element to remove</param>
        /// <param name="count">number of elements to remove</param>
        public void RemoveRange(int index, int count) { alstMyData.RemoveRange(index, count); }
        /// <summary>
        /// add a DataPoint to the variable-size container (similar to ArrayList.Add)
        /// </summary>
        /// <param name="dp">the DataPoint to add</param>
        public void Add(DataPoint dp) { alstMyData.Add(dp); }
        /// <summary>
        /// add a DataPoint to the variable-size container (similar to ArrayList.Add)
        /// </summary>
        /// <param name="dp">the DataPoint to add</param>
        public void AddDistinct(DataPoint dp) { alstMyData.Add(dp); }
        /// <summary>
        /// add all the DataPoints in one DataStore to another DataStore (similar to ArrayList.AddRange)
        /// </summary>
        /// <param name="dataStore">the DataStore we're adding to</param>
        public void AddRange(DataStore dataStore) { alstMyData.AddRange(dataStore.alstMyData); }
        /// <summary>
        /// insert a DataPoint (similar to ArrayList.Insert)
        /// </summary>
        /// <param name="index">index at which to add DataPoint</param>
        /// <param name="dp">DataPoint to add</param>
        public void Insert(int index, DataPoint dp) { alstMyData.Insert(index, dp); }
        /// <summary>
        /// Determine if a given DataPoint is in the container (similar to ArrayList.Contains)
        /// </summary>
        /// <param name="dp">Datapoint to test for</param>
        /// <returns><value>true</value> if the DataPoint is in this DataStore</returns>
        public bool Contains(DataPoint dp) { return alstMyData.Contains(dp); }

        /// <summary>
        /// Make a deep copy of this DataStore.  All members are duplicated by calling clone on each member in succession.
        /// </summary>
        /// <returns></returns>
        public DataStore clone()
        {
            DataStore dplClone = new DataStore();
            foreach (DataPoint dp in alstMyData)
            {
                dplClone.Add(dp.clone());
            }
            dplClone.bDeseasonalized = bDeseasonalized;
            // The transformation object is shared with the clone, not copied.
            dplClone.pvtTransformation = pvtTransformation;
            dplClone.soCurrentSort = soCurrentSort;
            return dplClone;
        }

        /// <summary>
        /// Sort the DataPoints in the DataStore.
        /// </summary>
        /// <param name="order">The order in which to sort the DataPoints.</param>
        public void sort(DataPointComparer.SortOrder order)
        {
            soCurrentSort = order;
            // The requested order is recorded before sorting.
            alstMyData.Sort(new DataPointComparer(order));
        }

        /// <summary>
        /// Determine percent of DataPoints that are NonDetect
        /// </summary>
        /// <param name="bTraceCountsAsNonDetect">Should Traces or Trace flags be treated like Nondetects</param>
        /// <param name="bEvenTraceFlagsToo">If <value>true</value>, trace flags get counted as non-detects</param>
        /// <returns>The percent of DataPoints that are NonDetect</returns>
        public double percentNDs(bool bTraceCountsAsNonDetect, bool bEvenTraceFlagsToo)
        {
            // Detect counts are kept in a float, and the result is a percentage from 0 to 100. An
            // empty store gives 0 instead of dividing by zero.
            float detects = 0.0f;

            if (bEvenTraceFlagsToo)
            {
                detects = 0.0f;
                if (alstMyData == null || alstMyData.Count == 0) return 0;
                foreach (DataPoint dp in alstMyData)
                {
                    // In this branch a point counts when it is a NonDetect, or when isTrace(true)
                    // holds for it.
                    if (dp is NonDetect || dp.isTrace(true)) ++detects;
                }
                return 100.0f * detects / (float)alstMyData.Count;
            }
            else
            {
                if (alstMyData == null || alstMyData.Count == 0) return 0;
                foreach (DataPoint dp in alstMyData)
                {
                    if (dp is NonDetect)
                    {
                        // Here a Trace is counted only when bTraceCountsAsNonDetect is set, and
                        // only if it is also a NonDetect.
                        if (bTraceCountsAsNonDetect || !(dp is Trace))
                        {
                            ++detects;
                        }
                    }
                }
                return 100.0f * detects / (float)alstMyData.Count;
            }
        }

        /// <summary>
        /// Count the number of DataPoints with a gradient of 'u'.
        /// </summary>
        /// <returns>The number of DataPoints with a gradient of 'u'</returns>
        public int backgroundN()
        {
            int n = 0;
            if (alstMyData == null || alstMyData.Count == 0) return 0;
            foreach (DataPoint dp in alstMyData)
            {
                // This comparison is case-sensitive, so "U" is not counted. backgroundData
                // lower-cases the gradient first and does count it.
                if (dp.gradient == "u") ++n;
            }
            return n;
        }
        /// <summary>
        /// Returns all DataPoints with MonitoringPoint IDs that are present in a given list of IDs
        /// </summary>
        /// <param name="alMPIDs">An ArrayList of MonitoringPoint IDs</param>
        /// <returns>We loop through our DataPoints and return the ones that have MonitoringPoint IDs present in <paramref name="alMPIDs"/>.</returns>
        public DataStore getTheseMPs(ArrayList alMPIDs)
        {
            DataStore rv = new DataStore();
            if (alstMyData == null || alstMyData.Count == 0) return rv;
            rv.bDeseasonalized = bDeseasonalized;
            rv.pvtTransformation = pvtTransformation;
            rv.soCurrentSort = soCurrentSort;
            foreach (DataPoint dp in alstMyData)
            {
                // The list is searched with object equality. The indices in it must be boxed ints,
                // or no point matches.
                if (alMPIDs.Contains(dp.MPIndex))
                {
                    rv.Add(dp.clone());
                }
            }
            return rv;
        }

        /// <summary>
        /// return a a consecutive group of DataPoints
        /// </summary>
        /// <param name="index">first DataPoint to return</param>
        /// <param name="count">number of DataPoints to return</param>
        /// <returns>Some DataPoints from this DataStore</returns>
        public DataStore getRange(int index, int count)
        {
            DataStore rv = new DataStore();
            // A range that runs past the end is cut short at Count without any error.
            if (this == null || alstMyData == null || Count == 0 || count == 0) return rv;
            rv.bDeseasonalized = bDeseasonalized;
            rv.pvtTransformation = pvtTransformation;
            rv.soCurrentSort = soCurrentSort;
            for (int i = index; i < index + count && i < Count; ++i) rv.Add(this[i].clone());
            return rv;
        }
        /// <summary>
        /// Gets DataPoints with a gradient of 'u'.
        /// </summary>
        /// <returns>DataPoints with a gradient of 'u'</returns>
        public DataStore backgroundData()
        {
            DataStore rv = new DataStore();
            if (alstMyData == null || alstMyData.Count == 0) return rv;
            rv.bDeseasonalized = bDeseasonalized;
            rv.pvtTransformation = pvtTransformation;
            rv.soCurrentSort = soCurrentSort;
            // A null gradient throws here, because ToLower is called on it.
            foreach (DataPoint dp in alstMyData) if (dp.gradient.ToLower() == "u") rv.Add(dp.clone());
            return rv;
        }
        /// <summary>
        /// Gets DataPoints with a gradient of 'u' without making copies of those which are returned.  Modifications to DataPoints will still affect this DataStore.
        /// </summary>
        /// <returns>DataPoints with a gradient of 'u'</returns>
        public DataStore backgroundDataSharedMemory()
        {
            DataStore rv = new DataStore();
            if (alstMyData == null || alstMyData.Count == 0) return rv;
            rv.bDeseasonalized = bDeseasonalized;
            rv.pvtTransformation = pvtTransformation;
            rv.soCurrentSort = soCurrentSort;
            // The returned store holds the same DataPoint objects. Changing a point through either
            // store changes both.
            foreach (DataPoint dp in alstMyData) if (dp.gradient.ToLower() == "u") rv.Add(dp);
            return rv;
        }
        /// <summary>
        /// Gets DataPoints with a gradient of 'c', 'd', etc.
        /// </summary>
        /// <returns>DataPoints with a gradient of 'c', 'd', etc.</returns>
        public DataStore complianceData()
        {
            DataStore rv = new DataStore();
            if (alstMyData == null || alstMyData.Count == 0) return rv;
            rv.bDeseasonalized = bDeseasonalized;
            rv.pvtTransformation = pvtTransformation;
            rv.soCurrentSort = soCurrentSort;
            foreach (DataPoint dp in alstMyData) if (dp.gradient.ToLower() != "u") rv.Add(dp.clone());
            return rv;
        }
        /// <summary>
        /// Gets DataPoints with a gradient of 'c', 'd', etc. without making copies of those which are returned.  Modifications to DataPoints will still affect this DataStore.
        /// </summary>
        /// <returns>DataPoints with a gradient of 'c', 'd', etc.</returns>
        public DataStore complianceDataSharedMemory()
        {
            DataStore rv = new DataStore();
            if (alstMyData == null || alstMyData.Count == 0) return rv;
            rv.bDeseasonalized = bDeseasonalized;
            rv.pvtTransformation = pvtTransformation;
            rv.soCurrentSort = soCurrentSort;
            foreach (DataPoint dp in alstMyData) if (dp.gradient.ToLower() != "u") rv.Add(dp);
            return rv;
        }
        /// <summary>
        /// Iterates through various potential <see cref="Stats.Transformation"/>'s to find which one yields the normal distribution with the lowest coefficient of variation (i.e., <see cref="Stats.standardDeviation"/> / mean)
        /// </summary>
        /// <param name="forceThisTransformation"><see cref="Stats.Transformation"/> object that should potentially be returned</param>
        /// <param name="bLadderOfPowers">If <value>true</value>, attempt all <see cref="Stats.Transformation.Power"/>'s between 1 and -1.</param>
        /// <param name="bUseBestWStat">ignore normality test results; instead, return transformation with the least amount of variation (i.e., <see cref="Stats.standardDeviation"/> / mean)</param>
        /// <param name="bNormalityTestBackgroundOnly">If <value>true</value>, only the background points are tested.</param>
        /// <param name="bAlsoRequireEQVar">Whether we look at variance when testing the data for normality or not.</param>
        /// <returns><see cref="Stats.Transformation"/> object</returns>
        public Stats.Transformation runNormalityTestAndTransform(Stats.Transformation forceThisTransformation, bool bLadderOfPowers, bool bUseBestWStat, bool bNormalityTestBackgroundOnly, bool bAlsoRequireEQVar)
        {
            DataStore dsCurrent;
            // Lower is better for coefficient of variation and higher is better for the other
            // tests, so the starting score is the worst value for whichever direction applies. A
            // best score still at MinValue or MaxValue after the loop means no transformation
            // passed.
            double bestWStat = Normality.desiredNormalityTest == Normality.NormalityTest.CoefficientOfVariation ? double.MaxValue : double.MinValue;
            Stats.Transformation bestTransformation = null;

            if (bNormalityTestBackgroundOnly) dsCurrent = backgroundData();
            else dsCurrent = clone();

            int n = dsCurrent.Count;
            // Fewer than 3 points returns the None transformation and not null, so callers cannot
            // tell this case from a real pass with no transformation.
            if (n < 3) { Log.log("Insufficient data to test for normality", Log.LogPriority.d_alsoBatchLog); return new Stats.Transformation(Stats.Transformation.WhatTransformation.None); }

            // actualNormalityTest is shared static state. It is reset from the desired test on
            // every call, so a substitution made for a large n never carries over to the next,
            // smaller call.
            Normality.actualNormalityTest = Normality.desiredNormalityTest;

            //some normality tests have limits as to the number of points they can accurately test for.
            if (Normality.desiredNormalityTest == Normality.NormalityTest.ShapiroWilk)
            {
                // Both checks run in sequence, so n of 100 or more ends at Chi-Squared. For
                // example, n = 60 gives Shapiro-Francia and n = 120 gives Chi-Squared.
                if (n > 49)		//substitute Shapiro-Francia if S-W can't handle this many points.
                {
                    Log.log("Substituting Shapiro-Francia normality test, because n exceeds maximum of 49 for Shapiro-Wilk");
                    Normality.actualNormalityTest = Normality.NormalityTest.ShapiroFrancia;
                }
                if (n > 99)		//substitute Chi-Squared if neither S-W nor S-F can handle this many
                {
                    Log.log("Substituting Chi-Squared normality test, because n exceeds maximums of 49 for Shapiro-Wilk and 99 for Shapiro-Francia");
                    Normality.actualNormalityTest = Normality.NormalityTest.ChiSquared;
                }
            }

            //try one of each tranformation
            foreach (Stats.Transformation.WhatTransformation wt in Enum.GetValues(typeof(Stats.Transformation.WhatTransformation)))
            {
                //if we're forcing a transformation, skip all but that
                if (forceThisTransformation == null || forceThisTransformation.currentTransform == wt)
                {
                    //skip power tranformations unless we're running ladder of powers
                    if (bLadderOfPowers
                        || wt == Stats.Transformation.WhatTransformation.None
                        || (wt == Stats.Transformation.WhatTransformation.Ln && forceThisTransformation == null)
                        || (forceThisTransformation != null && wt == forceThisTransformation.currentTransform))
                    {
                        //only transform temporarily
                        //need to back out of any deseasonalizing for results to be cumulative
                        if (dsCurrent.bDeseasonalized)
                        {
                            if (bNormalityTestBackgroundOnly) dsCurrent = backgroundData();
                            else dsCurrent = clone();
                        }

                        // Prior transformed values are cleared only when the data are not
                        // deseasonalized. This keeps the deseasonalized values as the input to the
                        // transformation.
                        if (dsCurrent.transform(new Stats.Transformation(wt), false == dsCurrent.bDeseasonalized))
                        {
                            if (bAlsoRequireEQVar)
                            {
                                //go MP by MP subtracting mean from each value
                                dsCurrent.sort(DataPointComparer.SortOrder.MP);
                                // j walks dsCurrent in MP sort order. This relies on getThisMP
                                // returning each group's points in the same order and count as the
                                // sorted store, so that each value is centred on its own group
                                // mean.
                                int j = 0;		//index into second dataset
                                foreach (int MPIndex in dsCurrent.selectedMPIndices(true))
                                {
                                    double[] data = dsCurrent.getThisMP(MPIndex).toDoubleArray(false);
                                    double avg = Stats.average(data);
                                    foreach (double dbl in data)
                                    {
                                        // The index j is read twice in this line and is
                                        // incremented only after the second read, so both sides
                                        // use the same point.
                                        dsCurrent[j].fTransformedVal = dsCurrent[j++].ToDouble() - avg;
                                    }
                                }
                            }

                            Log.log("Transformation = " + dsCurrent.transformation.LongName());

                            //run a test for normality and retrieve the result
                            switch (Normality.actualNormalityTest)
                            {
                                case Normality.NormalityTest.ShapiroWilk:
                                    Normality.fCalculatedResult = Normality.shapiroWilk(dsCurrent);
                                    Normality.fTabulatedResult = Normality.shapiroWTable(n, Normality.Alpha);
                                    Log.log("Shapiro-Wilk Normality Test, n = " + n.ToString() + ", Alpha = " + Normality.Alpha.ToString() + ", Calc W = " + Normality.fCalculatedResult.ToString() + ", Critical = " + Normality.fTabulatedResult.ToString());
                                    break;
                                case Normality.NormalityTest.ShapiroFrancia:
                                    Normality.fCalculatedResult = Normality.shapiroF(dsCurrent);
                                    Normality.fTabulatedResult = Normality.shapiroFTable(n, Normality.Alpha);
                                    Log.log("Shapiro-Francia Normality Test, n = " + n.ToString() + ", Alpha = " + Normality.Alpha.ToString() + ", Calc W = " + Normality.fCalculatedResult.ToString() + ", Critical = " + Normality.fTabulatedResult.ToString());
                                    break;
                                case Normality.NormalityTest.ChiSquared:
                                    Normality.fCalculatedResult = Normality.chiSquared(dsCurrent);
                                    Normality.fTabulatedResult = Normality.chiSquareTable(n);
                                    Log.log("Chi-Squared Normality Test, n = " + n.ToString() + ", Alpha = 0.05, Calc = " + Normality.fCalculatedResult.ToString() + ", Critical = " + Normality.fTabulatedResult.ToString());
                                    break;
                                case Normality.NormalityTest.CoefficientOfVariation:
                                    Normality.fTabulatedResult = 1.0d;
                                    Normality.fCalculatedResult = Stats.standardDeviation(dsCurrent.toDoubleArray(false)) / Stats.average(dsCurrent.toDoubleArray(false));
                                    Log.log("Coefficient of Variation = " + Normality.fCalculatedResult.ToString());
                                    break;
                                case Normality.NormalityTest.MultipleGroupShapiroWilk:
                                    Normality.fCalculatedResult = Normality.multipleWellShapiro(dsCurrent);
                                    Normality.fTabulatedResult = -1.0d * Stats.getZ(1.0f - Normality.Alpha);
                                    break;
                            }

                            //are we a winner?
                            if (Normality.normal() || Program.header.Contains("Tukey"))
                            {
                                if (bAlsoRequireEQVar)
                                {
                                    Normality.bEqVarFailed = false;
                                    Log.log("");
                                    Log.log("Equality of Variance");
                                    foreach (DataPoint dp in dsCurrent)
                                    {
                                        // Absolute residuals from the group means are fed to the
                                        // ANOVA. A significant F here means the groups' spreads
                                        // differ.
                                        dp.fTransformedVal = Math.Abs(dp.ToDouble());
                                    }
                                    panova.run(dsCurrent);
                                    if (true == panova.significant())
                                    {
                                        Log.log("Equality of Variance test failed.  Calculated F statistic = " + Util.autoFormat(panova.f) + ", Tabulated F statistic = " + Util.autoFormat(panova.tabled_f) + " with " + panova.dftr.ToString() + " and " + (panova.dftot - panova.dftr).ToString() + " degrees of freedom at the 5% significance level.");
                                        Normality.bEqVarFailed = true;
                                        // A candidate that fails equal variance is dropped, even
                                        // if it passed normality. bEqVarFailed keeps the last
                                        // outcome.
                                        continue;
                                    }
                                    else
                                    {
                                        Log.log("Equality of Variance test passed.  Calculated F statistic = " + Util.autoFormat(panova.f) + ", Tabulated F statistic = " + Util.autoFormat(panova.tabled_f) + " with " + panova.dftr.ToString() + " and " + (panova.dftot - panova.dftr).ToString() + " degrees of freedom at the 5% significance level.");
                                    }
                                }
                                //we're only looking for the first test to pass.  This is it.
                                if ((forceThisTransformation != null && forceThisTransformation.currentTransform == Stats.Transformation.WhatTransformation.None) || !bUseBestWStat)
                                {
                                    if (forceThisTransformation != null)
                                    {
                                        // This transforms this store itself, not the working copy,
                                        // so on success the caller's data are left in the forced
                                        // transformation.
                                        if (false == transform(forceThisTransformation, true))
                                        {
                                            return null;
                                        }
                                        else
                                        {
                                            return forceThisTransformation;
                                        }
                                    }
                                    return new Stats.Transformation(wt);
                                }

                                //we just ended a run (or this is the first of several tests passed): compare and keep the best
                                if ((bUseBestWStat == true && Normality.actualNormalityTest == Normality.NormalityTest.CoefficientOfVariation && Normality.fCalculatedResult < bestWStat)
                                    || (Normality.actualNormalityTest != Normality.NormalityTest.CoefficientOfVariation && Normality.fCalculatedResult > bestWStat))
                                {
                                    bestWStat = Normality.fCalculatedResult;
                                    bestTransformation = new Stats.Transformation(wt);
                                }
                                continue;
                            }
                            else if (forceThisTransformation != null && forceThisTransformation.currentTransform == Stats.Transformation.WhatTransformation.None)
                            {
                                // When None is forced, a failed test is reported as null.
                                return null;	//we forced no transformation and it failed
                            }
                        }
                    }
                }
            }   //loop

            // The sentinel checks mean that when every candidate fails the test, the method
            // returns null rather than a transformation.
            if (bUseBestWStat && bestWStat != double.MinValue && bestWStat != double.MaxValue)
            {
                //ran the full class of transformations and used best test statistic (override has been set)
                //report on the results and return the best transformation
                if (dsCurrent.transform(bestTransformation, true))
                {
                    Log.log("Best transformation = " + bestTransformation.LongName());
                    switch (Normality.actualNormalityTest)
                    {
                        case Normality.NormalityTest.ShapiroWilk:
                            Normality.fTabulatedResult = Normality.shapiroWTable(n, Normality.Alpha);
                            Normality.fCalculatedResult = Normality.shapiroWilk(dsCurrent);
                            break;
                        case Normality.NormalityTest.ShapiroFrancia:
                            Normality.fTabulatedResult = Normality.shapiroFTable(n, Normality.Alpha);
                            Normality.fCalculatedResult = Normality.shapiroF(dsCurrent);
                            break;
                        case Normality.NormalityTest.ChiSquared:
                            Normality.fTabulatedResult = Normality.chiSquareTable(n);
                            Normality.fCalculatedResult = Normality.chiSquared(dsCurrent);
                            break;
                        case Normality.NormalityTest.CoefficientOfVariation:
                            Normality.fTabulatedResult = 1.0d;
                            Normality.fCalculatedResult = Stats.standardDeviation(dsCurrent.toDoubleArray(false)) / Stats.average(dsCurrent.toDoubleArray(false));
                            break;
                        case Normality.NormalityTest.MultipleGroupShapiroWilk:
                            Normality.fTabulatedResult = -1.0d * Stats.getZ(1.0f - Normality.Alpha);
                            Normality.fCalculatedResult = Normality.multipleWellShapiro(dsCurrent);
                            break;
                    }
                    return bestTransformation;
                }
            }
            return null;
        }

        /// <summary>
        /// Iterates through various potential <see cref="Stats.Transformation"/>'s to find which one yields the normal distribution with the lowest coefficient of variation (i.e., <see cref="Stats.standardDeviation"/> / mean)
        /// </summary>
        /// <param name="forceThisTransformation"><see cref="Stats.Transformation"/> object that should potentially be returned</param>
        /// <param name="bLadderOfPowers">If <value>true</value>, attempt all <see cref="Stats.Transformation.Power"/>'s between 1 and -1.</param>
        /// <param name="bUseBestWStat">ignore normality test results; instead, return transformation with the least amount of variation (i.e., <see cref="Stats.standardDeviation"/> / mean)</param>
        /// <returns><see cref="Stats.Transformation"/> object</returns>
        public Stats.Transformation runResidualsNormalityAndGetTransform(Stats.Transformation forceThisTransformation, bool bLadderOfPowers, bool bUseBestWStat)
        {
            DataStore dsCurrent;
            DataStore dsWithResiduals = null;
            double bestWStat = Normality.desiredNormalityTest == Normality.NormalityTest.CoefficientOfVariation ? double.MaxValue : double.MinValue;
            Stats.Transformation bestTransformation = null;

            // The residual test always uses every point, background and compliance alike.
            dsCurrent = clone();

            int n = dsCurrent.Count;
            if (n < 3) { Log.log("Insufficient data to test for normality", Log.LogPriority.d_alsoBatchLog); return new Stats.Transformation(Stats.Transformation.WhatTransformation.None); }

            Normality.actualNormalityTest = Normality.desiredNormalityTest;

            //some normality tests have limits as to the number of points they can accurately test for.
            if (Normality.desiredNormalityTest == Normality.NormalityTest.ShapiroWilk)
            {
                if (n > 49)		//substitute Shapiro-Francia if S-W can't handle this many points.
                {
                    Normality.actualNormalityTest = Normality.NormalityTest.ShapiroFrancia;
                }
                if (n > 99)		//substitute Chi-Squared if neither S-W nor S-F can handle this many
                {
                    Normality.actualNormalityTest = Normality.NormalityTest.ChiSquared;
                }
            }

            //try one of each tranformation
            foreach (Stats.Transformation.WhatTransformation wt in Enum.GetValues(typeof(Stats.Transformation.WhatTransformation)))
            {
                //if we're forcing a transformation, skip all but that
                if (forceThisTransformation == null || forceThisTransformation.currentTransform == wt)
                {
                    //skip power tranformations unless we're running ladder of powers
                    if (bLadderOfPowers
                        || wt == Stats.Transformation.WhatTransformation.None
                        || (wt == Stats.Transformation.WhatTransformation.Ln && forceThisTransformation == null)
                        || (forceThisTransformation != null && wt == forceThisTransformation.currentTransform))
                    {
                        //only transform temporarily
                        //need to back out of any deseasonalizing for results to be cumulative
                        dsCurrent = clone();

                        if (dsCurrent.transform(new Stats.Transformation(wt), false == dsCurrent.bDeseasonalized))
                        {
                            Log.log("Transformation = " + dsCurrent.transformation.LongName());
                            // The transformation is applied to itself a second time with clearing.
                            // This replaces the first result, so the deseasonalize condition above
                            // does not change the final values.
                            dsCurrent.transform(dsCurrent.transformation, true);

                            //subtract estimated values using linear regression fit line by date from each value before testing
                            Program.gValues.sort(DataPointComparer.SortOrder.Date);
                            // The date sort is applied to the global value set, not to dsCurrent,
                            // so dsCurrent[0] is the earliest point only if this store is already
                            // in date order.
                            double slope = Stats.leastSquare(dsCurrent);
                            Log.log("tentative slope = " + slope.ToString());

                            //calculate mean value
                            double meanValue = Stats.average(dsCurrent.toDoubleArray(false));

                            //calculate mean date
                            DateTime minDate = dsCurrent[0].date;
                            int daysPastMinDateSum = 0;
                            foreach (DataPoint dp in dsCurrent)
                            {
                                daysPastMinDateSum += dp.date.Subtract(dsCurrent[0].date).Days;
                            }
                            // Integer division truncates the mean offset to whole days. For
                            // example, offsets 0, 1 and 3 give 4 / 3 = 1 day.
                            daysPastMinDateSum /= dsCurrent.Count;
                            Log.log("mean days past " + dsCurrent[0].date.ToShortDateString() + " = " + daysPastMinDateSum.ToString());
                            DateTime meanDate = minDate + new TimeSpan(daysPastMinDateSum, 0, 0, 0);
                            Log.log("mean date = " + meanDate.ToShortDateString());

                            //now subtract fit line predicted value from original value and store result in .fExtraField
                            int minDaysPastMinDate = dsCurrent[0].date.Subtract(meanDate).Days;
                            // The last point is taken from the global value set by this store's
                            // count.
                            int maxDaysPastMinDate = Program.gValues[n - 1].date.Subtract(meanDate).Days;
                            dsWithResiduals = new DataStore();
                            double yIntercept;
                            foreach (DataPoint dp in dsCurrent)
                            {
                                DateTime jan1_2002 = new DateTime(2002, 1, 1);
                                // The fitted value is the mean plus the slope times the days from
                                // the mean date. For example, a mean of 10, a slope of 0.01 and a
                                // point 200 days after the mean date give 12.
                                yIntercept = meanValue + slope * dp.date.Subtract(meanDate).Days;

                                DataPoint dpNew = dp.clone();
                                // The residual goes into the transformed value so the tests read
                                // it. The fitted value is kept in fExtraField.
                                dpNew.fTransformedVal = dp.ToDouble() - yIntercept;
                                dpNew.fExtraField = (float)yIntercept;

                                dsWithResiduals.Add(dpNew);
                            }

                            //run a test for normality and retrieve the result
                            switch (Normality.actualNormalityTest)
                            {
                                case Normality.NormalityTest.ShapiroWilk:
                                    Normality.fCalculatedResult = Normality.shapiroWilk(dsWithResiduals);
                                    Normality.fTabulatedResult = Normality.shapiroWTable(n, Normality.Alpha);
                                    Log.log("Shapiro-Wilk Normality Test, n = " + n.ToString() + ", Alpha = " + Normality.Alpha.ToString() + ", Calc W = " + Normality.fCalculatedResult.ToString() + ", Critical = " + Normality.fTabulatedResult.ToString());
                                    break;
                                case Normality.NormalityTest.ShapiroFrancia:
                                    Normality.fCalculatedResult = Normality.shapiroF(dsWithResiduals);
                                    Normality.fTabulatedResult = Normality.shapiroFTable(n, Normality.Alpha);
                                    Log.log("Shapiro-Francia Normality Test, n = " + n.ToString() + ", Alpha = " + Normality.Alpha.ToString() + ", Calc W = " + Normality.fCalculatedResult.ToString() + ", Critical = " + Normality.fTabulatedResult.ToString());
                                    break;
                                case Normality.NormalityTest.ChiSquared:
                                    Normality.fCalculatedResult = Normality.chiSquared(dsWithResiduals);
                                    Normality.fTabulatedResult = Normality.chiSquareTable(n);
                                    Log.log("Chi-Squared Normality Test, n = " + n.ToString() + ", Alpha = 0.05, Calc = " + Normality.fCalculatedResult.ToString() + ", Critical = " + Normality.fTabulatedResult.ToString());
                                    break;
                                case Normality.NormalityTest.CoefficientOfVariation:
                                    Normality.fTabulatedResult = 1.0d;
                                    Normality.fCalculatedResult = Stats.standardDeviation(dsWithResiduals.toDoubleArray(false)) / Stats.average(dsCurrent.toDoubleArray(false));
                                    Log.log("Coefficient of Variation = " + Normality.fCalculatedResult.ToString());
                                    break;
                                case Normality.NormalityTest.MultipleGroupShapiroWilk:
                                    Normality.fCalculatedResult = Normality.multipleWellShapiro(dsWithResiduals);
                                    Normality.fTabulatedResult = -1.0d * Stats.getZ(1.0f - Normality.Alpha);
                                    break;
                            }

                            //are we a winner?
                            if (Normality.normal())
                            {
                                //we're only looking for the first test to pass.  This is it.
                                if ((forceThisTransformation != null && forceThisTransformation.currentTransform == Stats.Transformation.WhatTransformation.None) || !bUseBestWStat)
                                {
                                    if (forceThisTransformation != null)
                                    {
                                        if (false == transform(forceThisTransformation, true))
                                        {
                                            return null;
                                        }
                                        else
                                        {
                                            return forceThisTransformation;
                                        }
                                    }
                                    return new Stats.Transformation(wt);
                                }

                                //we just ended a run (or this is the first of several tests passed): compare and keep the best
                                if ((bUseBestWStat == true && Normality.actualNormalityTest == Normality.NormalityTest.CoefficientOfVariation && Normality.fCalculatedResult < bestWStat)
                                    || (Normality.actualNormalityTest != Normality.NormalityTest.CoefficientOfVariation && Normality.fCalculatedResult > bestWStat))
                                {
                                    bestWStat = Normality.fCalculatedResult;
                                    bestTransformation = new Stats.Transformation(wt);
                                }
                                continue;
                            }
                            else if (forceThisTransformation != null && forceThisTransformation.currentTransform == Stats.Transformation.WhatTransformation.None)
                            {
                                return null;	//we forced no transformation and it failed
                            }
                        }

                    }
                }
            }	//loop

            if (bUseBestWStat && bestWStat != double.MinValue && bestWStat != double.MaxValue)
            {
                //ran the full class of transformations and used best test statistic (override has been set)
                //report on the results and return the best transformation
                if (dsWithResiduals.transform(bestTransformation, true))
                {
                    if (bUseBestWStat)
                        Log.log("Best transformation = " + bestTransformation.LongName());
                    switch (Normality.actualNormalityTest)
                    {
                        case Normality.NormalityTest.ShapiroWilk:
                            Normality.fTabulatedResult = Normality.shapiroWTable(n, Normality.Alpha);
                            Normality.fCalculatedResult = Normality.shapiroWilk(dsWithResiduals);
                            break;
                        case Normality.NormalityTest.ShapiroFrancia:
                            Normality.fTabulatedResult = Normality.shapiroFTable(n, Normality.Alpha);
                            Normality.fCalculatedResult = Normality.shapiroF(dsWithResiduals);
                            break;
                        case Normality.NormalityTest.ChiSquared:
                            Normality.fTabulatedResult = Normality.chiSquareTable(n);
                            Normality.fCalculatedResult = Normality.chiSquared(dsWithResiduals);
                            break;
                        case Normality.NormalityTest.CoefficientOfVariation:
                            Normality.fTabulatedResult = 1.0d;
                            // The denominator here averages dsCurrent, the transformed data, and
                            // not the residuals.
                            Normality.fCalculatedResult = Stats.standardDeviation(dsWithResiduals.toDoubleArray(false)) / Stats.average(dsCurrent.toDoubleArray(false));
                            break;
                    }
                    return bestTransformation;
                }
            }
            return null;
        }

        /// <summary>
        /// Transform all the DataPoints using a given <see cref="Stats.Transformation"/>.
        /// </summary>
        /// <param name="paramTransformation">The <see cref="Stats.Transformation"/> that should be used.</param>
        /// <param name="ClearOutPriorTransformation">If <value>true</value>, we make all <see cref="DataPoint.fTransformedVal"/>'s equal to <see cref="double.NaN"/> before proceeding.</param>
        /// <returns>Did we sucessfully complete the tranformation?</returns>
        public bool transform(Stats.Transformation paramTransformation, bool ClearOutPriorTransformation)
        {
            // Clearing sets every transformed value to NaN and resets the recorded transformation
            // to None before the new one is applied.
            if (ClearOutPriorTransformation)
            {
                foreach (DataPoint dp in this)
                {
                    dp.fTransformedVal = double.NaN;
                }
                pvtTransformation = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);
            }
            // A non-transform returns true without recording the requested transformation, so a
            // None request without clearing keeps the old record.
            if (paramTransformation.nonTransform)
            {
                return true;
            }
            foreach (DataPoint dp in this)
            {
                dp.fTransformedVal = paramTransformation.transform(dp.ToDouble());
                // Anything above about 3.1e38, near the float limit, is treated as a failure, as
                // are infinities and NaN.
                if (double.IsInfinity(dp.fTransformedVal) || double.IsNaN(dp.fTransformedVal) || dp.fTransformedVal > 3.1e+38)
                {
                    dp.fTransformedVal = double.NaN;
                    Log.log("Unable to transform " + dp.ToString() + ", transformation = " + paramTransformation.currentTransform.ToString(), Log.LogPriority.d_alsoBatchLog);
                    // The method stops at the first bad value. Points already processed keep their
                    // new values, while the recorded transformation is left unchanged.
                    return false;
                }
            }
            pvtTransformation = paramTransformation;
            return true;
        }

        /// <summary>
        /// Untransform the values in this DataStore
        /// </summary>
        /// <param name="bLog">Whether or not to be the log() function before untransforming the values.</param>
        public void untransform(bool bLog)
        {
            foreach (DataPoint dp in this)
            {
                // The bounds MDL and PQL are untransformed with the log option off, whatever bLog
                // is.
                dp.fTransformedVal = transformation.untransform(dp.ToDouble(), bLog);
                if (dp is NonDetect)
                {
                    ((NonDetect)dp).MDL = (float)transformation.untransform(((NonDetect)dp).MDL, false);
                }
                else if (dp is Trace)
                {
                    ((Trace)dp).MDL = (float)transformation.untransform(((Trace)dp).MDL, false);
                    ((Trace)dp).PQL = (float)transformation.untransform(((Trace)dp).PQL, false);
                }
            }
        }
        /// <summary>
        /// Write the DataStore out to the log file.
        /// </summary>
        /// <param name="header"></param>
        public void logMe(string header)
        {
            Log.log("");
            Log.log(header + ":");
            string strCurrentMPName = "";
            foreach (DataPoint dp in this)
            {
                // Deselected points are listed only when the show-deselected option is checked.
                if (dp.active || Program.optionsInUse.cbxShowDeselectedValuesTS.Checked)
                {
                    // A new heading is written each time the MP name changes. Unsorted data
                    // therefore repeat a heading for every separate run of points.
                    if (dp.MP.strName == strCurrentMPName)
                    {
                        Log.log(dp.date.ToShortDateString() + " " + dp.ToStringComplete() + " ");
                    }
                    else
                    {
                        Log.log("");
                        Log.log(dp.MP.strName
                            + ((dp.MP.strGradient.ToLower() == "u" && !dp.MP.strName.Contains("(u)")) ? " (u)" : "")
                            + " ");
                        Log.log(dp.date.ToShortDateString() + " " + dp.ToStringComplete() + " ");
                    }
                    strCurrentMPName = dp.MP.strName;
                }
            }
            Log.log("");
        }

        /// <summary>
        /// The number of DataPoints in the smallest MonitoringPoint is equal to the value returned.
        /// </summary>
        /// <returns>The number of DataPoints in the smallest MonitoringPoint</returns>
        public int minGroupSize()
        {
            int n = int.MaxValue;
            foreach (int mpIndex in selectedMPIndices())
            {
                n = Math.Min(n, getThisMP(mpIndex).Count);
            }
            // With no active points there are no groups, so the result is 0.
            if (n == int.MaxValue) return 0;
            return n;
        }
        /// <summary>
        /// Returns the names of all MonitoringPoints with less than <paramref name="n"/> DataPoints.
        /// </summary>
        /// <param name="n">Maximum number of DataPoints a MonitoringPoint should have to be included in the return value.</param>
        /// <returns>names of all MonitoringPoints with less than <paramref name="n"/> DataPoints</returns>
        public string MPsWithLessThanN(int n)
        {
            string names = "";
            foreach (int mpIndex in selectedMPIndices())
            {
                if (getThisMP(mpIndex).Count < n)
                {
                    names += ("," + MonitoringPoint.MPNameFromIndex(mpIndex).Replace(" (u)", ""));
                }
            }
            if (names == "") return names;
            else return names.Substring(1);
        }
        /// <summary>
        /// Remove all MonitoringPoints which have fewer than <paramref name="n"/> members.
        /// </summary>
        /// <param name="n">The minimum number of DataPoints a MonitoringPoint should have to be included in the return value.</param>
        /// <returns>This DataStore with all of the DataPoints from the smalles MonitoringPoints removed.</returns>
        public DataStore removeMPsWithLessThanN(int n)
        {
            DataStore dstpMain = new DataStore();
            DataStore dstpCurr = new DataStore();
            foreach (int mpIndex in selectedMPIndices())
            {
                // Groups are collected from active points only, and each group includes its
                // inactive points too. The result is made of cloned points, grouped in first-seen
                // order.
                dstpCurr = getThisMP(mpIndex);
                if (dstpCurr.Count < n)
                {
                    Log.log("Removing " + MonitoringPoint.MPNameFromIndex(mpIndex) + " because minimum of " + n.ToString() + " samples not met.");
                }
                else
                {
                    dstpMain.AddRange(dstpCurr);
                }
            }
            if (dstpMain.Count == 0)
            {
                Log.log("Removed all " + Program.strMP.ToLower() + "s because minimum of " + n.ToString() + " samples not met.", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
            }
            dstpMain.bDeseasonalized = bDeseasonalized;
            dstpMain.pvtTransformation = pvtTransformation;
            dstpMain.soCurrentSort = soCurrentSort;
            return dstpMain;
        }
        /// <summary>
        /// Remove all the DataPoints for a given MonitoringPoint
        /// </summary>
        /// <param name="pIndex">Which MonitoringPoint should be removed from the DataStore</param>
        /// <returns>This DataStore without any DataPoints for the given MonitoringPoint</returns>
        public DataStore removeThisMP(int pIndex)
        {
            DataStore dstpMain = new DataStore();
            DataStore dstpCurr = new DataStore();
            foreach (int mpIndex in selectedMPIndices())
            {
                if (mpIndex != pIndex)
                {
                    dstpMain.AddRange(getThisMP(mpIndex));
                }
            }
            if (dstpMain.Count == 0)
            {
                Log.log("Removed all " + Program.strMP.ToLower() + "s!", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
            }
            dstpMain.bDeseasonalized = bDeseasonalized;
            dstpMain.pvtTransformation = pvtTransformation;
            dstpMain.soCurrentSort = soCurrentSort;
            return dstpMain;
        }

        public double[] toDoubleArray(bool bNoAltVals)
        {
            double[] rv = new double[alstMyData.Count];
            int i = 0;
            foreach (DataPoint dp in alstMyData)
            {
                rv[i++] = dp.ToDouble(bNoAltVals, false);
            }
            return rv;
        }
        public DateTime[] toDateTimeArray()
        {
            DateTime[] rv = new DateTime[alstMyData.Count];
            int i = 0;
            foreach (DataPoint dp in alstMyData)
            {
                rv[i++] = (DateTime)dp.date;
            }
            return rv;
        }
        public long[] toDateAsLongArray()
        {
            long[] rv = new long[alstMyData.Count];
            int i = 0;
            foreach (DataPoint dp in alstMyData)
            {
                rv[i++] = dp.date.Ticks;
            }
            return rv;
        }
        /// <summary>
        /// returns all Active DataPoints in copied form
        /// </summary>
        /// <returns>returns all Active DataPoints in copied form</returns>
        public DataStore getActiveData()
        {
            DataStore rv = new DataStore();
            foreach (DataPoint dp in alstMyData)
            {
                if (dp.active) rv.Add(dp.clone());
            }
            rv.bDeseasonalized = bDeseasonalized;
            rv.pvtTransformation = pvtTransformation;
            rv.soCurrentSort = soCurrentSort;
            return rv;
        }
        /// <summary>
        /// Returns all DataPoints for a given MonitoringPoint
        /// </summary>
        /// <param name="MPIndex">which MonitoringPoint to limit the search to</param>
        /// <returns>all DataPoints for a given MonitoringPoint</returns>
        public DataStore getThisMP(int MPIndex)
        {
            DataStore rv = new DataStore();
            foreach (DataPoint dp in alstMyData)
            {
                if (dp.MPIndex == MPIndex) rv.Add(dp.clone());
            }
            rv.bDeseasonalized = bDeseasonalized;
            rv.pvtTransformation = pvtTransformation;
            rv.soCurrentSort = soCurrentSort;
            return rv;
        }
        /// <summary>
        /// Returns all DataPoints for a given MonitoringPoint without making copies.  Modifications to DataPoints will still affect this DataStore.
        /// </summary>
        /// <param name="MPIndex">which MonitoringPoint to limit the search to</param>
        /// <returns>all DataPoints for a given MonitoringPoint</returns>
        public DataStore getThisMPSharedMemory(int MPIndex)
        {
            DataStore rv = new DataStore();
            foreach (DataPoint dp in alstMyData)
            {
                if (dp.MPIndex == MPIndex) rv.Add(dp);
            }
            rv.bDeseasonalized = bDeseasonalized;
            rv.pvtTransformation = pvtTransformation;
            rv.soCurrentSort = soCurrentSort;
            return rv;
        }
        /// <summary>
        /// Returns all DataPoints for a given MonitoringPoint
        /// </summary>
        /// <param name="MPName">which MonitoringPoint to limit the search to</param>
        /// <returns>all DataPoints for a given MonitoringPoint</returns>
        public DataStore getThisMP(string MPName)
        {
            DataStore rv = new DataStore();
            foreach (DataPoint dp in alstMyData)
            {
                if (dp.MP.strName == MPName) rv.Add(dp.clone());
            }
            rv.bDeseasonalized = bDeseasonalized;
            rv.pvtTransformation = pvtTransformation;
            rv.soCurrentSort = soCurrentSort;
            return rv;
        }
        /// <summary>
        /// Gets DataPoints from the user using a GetUserChoice dialog with the list of names of MonitoringPoint present in this DataStore.
        /// </summary>
        /// <returns>All the DataPoints for the MonitoringPoint the user chose, or null.</returns>
        public DataStore getUserSpecifiedMP()
        {
            GetUserChoice guc = new GetUserChoice("Select a " + Program.strMP);
            guc.lbxMain.Items.AddRange(selectedMPNames());
            guc.ShowDialog();
            Cursor.Current = Cursors.WaitCursor;
            if (guc.UserCancelled) return null;
            if (guc.lbxMain.SelectedItem == null) return null;
            Log.log("Selected " + guc.lbxMain.SelectedItem.ToString(), Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
            return getThisMP(guc.lbxMain.SelectedItem.ToString());
        }
        public string selectedMPNamesCommaDelimited(int iMaxChars, bool bIncludeDeselectedVals)
        {
            string str = "";
            string[] sMPNames = selectedMPNames(bIncludeDeselectedVals);
            // A single space is returned for an empty list instead of an empty string.
            if (sMPNames.Length == 0) return " ";
            foreach (string s in sMPNames)
            {
                if (s.IndexOf(' ') > 0)
                {
                    str += ("," + s.Substring(0, s.IndexOf(' ')));
                }
                else
                {
                    str += ("," + s);
                }
                // The text is cut at iMaxChars - 3 characters and "..." is added, so the result is
                // at most iMaxChars long. Names are cut at their first space.
                if (str.Length > iMaxChars - 5) return str.Substring(1, Math.Min(str.Length - 1, iMaxChars - 3)) + "...";
            }
            return str.Substring(1);
        }
        public string selectedMPNamesCommaDelimited(int iMaxChars)
        {
            return selectedMPNamesCommaDelimited(iMaxChars, false);
        }
        public string[] selectedMPNames(bool bIncludeDeselectedVals)
        {
            ArrayList rv = new ArrayList();
            foreach (DataPoint dp in alstMyData)
            {
                if ((dp.active || bIncludeDeselectedVals)
                    && !rv.Contains(dp.MP.strName)) rv.Add(dp.MP.strName);
            }
            return (string[])rv.ToArray(typeof(string));
        }
        public string[] selectedMPNames()
        {
            return selectedMPNames(false);
        }
        public ArrayList selectedMPIndices(bool bIncludeDeselectedVals)
        {
            ArrayList rv = new ArrayList();
            foreach (DataPoint dp in alstMyData)
            {
                if ((dp.active || bIncludeDeselectedVals)
                    && !rv.Contains(dp.MPIndex)) rv.Add(dp.MPIndex);
            }
            return rv;
        }
        public ArrayList selectedMPIndices()
        {
            return selectedMPIndices(false);
        }
        public ArrayList selectedMPGradients()
        {
            ArrayList rv = new ArrayList();
            ArrayList alMPIndicesFound = new ArrayList();
            foreach (DataPoint dp in alstMyData)
            {
                // One gradient is kept per MP, taken from its first active point.
                if (dp.active
                    && !alMPIndicesFound.Contains(dp.MPIndex))
                {
                    rv.Add(dp.gradient);
                    alMPIndicesFound.Add(dp.MPIndex);
                }
            }
            return rv;
        }
        public ArrayList selectedDates(bool bIncludeDeselectedVals)
        {
            ArrayList rv = new ArrayList();
            foreach (DataPoint dp in alstMyData)
            {
                if ((dp.active || bIncludeDeselectedVals)
                    && !rv.Contains(dp.date)) rv.Add(dp.date);
            }
            return rv;
        }
        public ArrayList selectedDates()
        {
            return selectedDates(false);
        }
        public DataStore removeNDs()
        {
            DataStore rv = new DataStore();
            foreach (DataPoint dp in alstMyData)
            {
                if (!(dp is NonDetect)) rv.Add(dp.clone());
            }
            // Unlike the other filters, this one does not copy the sort order, transformation or
            // deseasonalized flag.
            return rv;
        }

        //accepts DataPoints but is internally stored as ArrayList
        public ArrayList alstMyData = new ArrayList(100);
        private Stats.Transformation pvtTransformation = new Stats.Transformation(Stats.Transformation.WhatTransformation.None);

    }	//public class DataStore
}
