using System;
using System.Collections.Generic;

namespace Belrilin
{
    /// <summary>
    /// This is a non-detect data point.
    /// It has the following characteristics:
    /// 1. It is left-censored.
    /// 2. Its value is stored under a "MDL" and thus suffers from the issues that derive therefrom.
    /// </summary>

    [Serializable]
    class NonDetect : DataPoint
    {
        /// <summary>
        /// Raw stored value. A negative value other than -999 marks the point for SecretlyPQL, and
        /// the MDL getter removes the sign.
        /// </summary>
        private float fMDL;

        public float MDL
        {
            get
            {
                // For example, -2.5 is returned as 2.5, while -999 and non-negative values are
                // returned unchanged.
                if (fMDL < 0 && fMDL != -999)
                {
                    return fMDL*-1;
                }
                return fMDL;
            }
            set
            {
                fMDL = value;
            }
        }

        /// <summary>
        /// Reads only the sign of the raw field. Assigning a negative value through the MDL setter
        /// is how this becomes true.
        /// </summary>
        public bool SecretlyPQL()
        {
            if (fMDL < 0 && fMDL != -999)
            {
                return true;
            }
            return false;
        }

        public override string ToString()
        {
            return this.ToStringNoFlags() + (userFlags == "" ? "" : " (" + userFlags + ")");
        }

        public override string ToStringNoFlags()
        {
            string strVal;
            // A transformed value overrides both the alt value and the "<MDL" form.
            if (!double.IsNaN(fTransformedVal))
            {
                strVal = fTransformedVal.ToString();
            }
            else if (Program.bUsingAltValues)
            {
                // A non-null altval is shown exactly as stored. Otherwise the text falls back to
                // "<" followed by the unsigned MDL.
                strVal = (altval ?? "<" + MDL);
            }
            else
            {
                strVal = "<" + MDL;
            }
            // Long text is first passed to Util.autoFormat. If it is still too long, it is cut to
            // the limit minus one and ".." is added. With a limit of 10, a 15-character result
            // becomes 9 characters plus "..", which is 11 characters.
            if (strVal.Length > ini.DATA_PAGE__TRUNCATE_LENGTH)
            {
                strVal = Util.autoFormat(strVal);
                if (strVal.Length > ini.DATA_PAGE__TRUNCATE_LENGTH)
                {
                    return strVal.Substring(0, ini.DATA_PAGE__TRUNCATE_LENGTH - 1) + "..";
                }
                else
                {
                    return strVal;
                }

            }
            else
            {
                return strVal;
            }
        }

        public override string ToStringComplete()
        {
            string strVal;
            if (!double.IsNaN(fTransformedVal))
            {
                strVal = fTransformedVal.ToString();
            }
            else if (Program.bUsingAltValues)
            {
                strVal = (altval ?? "<" + MDL);
            }
            else {
                strVal = "<" + MDL;
            }

            // Unlike ToStringNoFlags, this does no truncation, and it appends " (exclude)" for
            // inactive points.
            return strVal +
                (userFlags == "" ? "" : " (" + userFlags + ")") +
                (active == false ? " (exclude)" : "");

        }

        /// <summary>
        /// bNoTransformation skips the transformed value and bNoAltVals skips altval. The
        /// substitute is computed either way and is returned when altval is skipped or null.
        /// </summary>
        public override double ToDouble(bool bNoAltVals, bool bNoTransformation)
        {
            if (!bNoTransformation && !double.IsNaN(fTransformedVal))  // by default, always return the transformed value, if it exists
            {
                return fTransformedVal;
            }

            double dblFinal;
            // The radio buttons are checked in order, so the first one checked wins. With MDL 4,
            // rbtnNDMDL gives 4 and rbtnNDMDL2 gives 2.
            if (Program.optionsInUse.ARLWindow.rbtnNDMDL.Checked)
            {
                dblFinal = MDL;
            }
            else if (Program.optionsInUse.ARLWindow.rbtnNDMDL2.Checked)
            {
                dblFinal = MDL / 2;
            }
            else if (MP.bUsingSimpleSubstitution)
            {
                dblFinal = MDL / 2;   // if using simple substitution, generally a ND/2 value can be used of a result; if it's not used then something's messing up
            }
            else
            {
                dblFinal = MDL;  // something messed up...  bool settings... whatever, just in case use MDL
            }

            if (Program.bUsingAltValues && !bNoAltVals)
            {
                if (altval == null)
                {
                    return dblFinal;
                }
                else
                {
                    // A non-null altval replaces the substituted number entirely, and its text is
                    // passed to processVal.
                    return processVal(altval);
                }
            }
            else
            {
                return dblFinal;
            }

        }

        /// <summary>
        /// The default used by the comparer's FinalValue, FinalValueDescending, AltVal and default
        /// orders.
        /// </summary>
        public override double ToDouble()
        {
            return ToDouble(false, false);
        }

    }

    [Serializable]
    class Trace : NonDetect
    {
        /// <summary>
        /// Unlike MDL, this value has no sign handling and is returned exactly as set.
        /// </summary>
        private float fPQL;

        public float PQL
        {
            get
            {
                return fPQL; 
            }
            set
            {
                fPQL = value;
            }
        }

        public override string ToString()
        {
            return this.ToStringNoFlags() + (userFlags == "" ? "" : " (" + userFlags + ")") ;
        }

        public override string ToStringNoFlags()
        {
            string strVal;
            if (!double.IsNaN(fTransformedVal))
            {
                strVal = fTransformedVal.ToString();
            }
            else if (Program.bUsingAltValues)
            {
                // The text joins MDL, PQL and observed with "+". For example, MDL 0.5, PQL 2 and
                // observed 1.3 give "<0.5+2+1.3", and the observed part is left out when observed
                // is -999.
                strVal = (altval ?? "<" + MDL + "+" + PQL + (this.observed == -999 ? "" : "+" + observed));
            }
            else
            {
                strVal = "<" + MDL + "+" + PQL + (this.observed == -999 ? "" : "+" + observed);
            }

            // Unlike NonDetect, this applies no Util.autoFormat step before cutting to the limit
            // minus one plus "..".
            if (strVal.Length > ini.DATA_PAGE__TRUNCATE_LENGTH)
            {
                return strVal.Substring(0, ini.DATA_PAGE__TRUNCATE_LENGTH - 1) + "..";
            }
            else {
                return strVal;
            }
        }

        public override string ToStringComplete()
        {
            string strVal;
            if (!double.IsNaN(fTransformedVal))
            {
                strVal = fTransformedVal.ToString();
            }
            else if (Program.bUsingAltValues)
            {
                strVal = (altval ?? "<" + MDL + "+" + PQL + (this.observed == -999 ? "" : "+" + observed));
            }
            else
            {
                strVal = "<" + MDL + "+" + PQL + (this.observed == -999 ? "" : "+" + observed);
            }


            return strVal +
                (userFlags == "" ? "" : " (" + userFlags + ")") +
                (active == false ? " (exclude)" : "");
        }

        public override double ToDouble(bool bNoAltVals, bool bNoTransformation)
        {
            if (!bNoTransformation && !double.IsNaN(fTransformedVal))  // by default, always return the transformed value, if it exists
            {
                return fTransformedVal;
            }

            double dblFinal;
            // The observed value takes precedence over every PQL option, but only when the
            // checkbox is set and observed is not -999.
            if (Program.optionsInUse.ARLWindow.cbxTraceUseObserved.Checked && this.observed != -999)
            {
                dblFinal = observed;
            }
            else if (Program.optionsInUse.ARLWindow.rbtnTracePQL.Checked)
            {
                dblFinal = PQL;
            }
            else if (Program.optionsInUse.ARLWindow.rbtnTracePQL2.Checked)
            {
                dblFinal = PQL/2;
            }
            else
            {
                // The fallback midpoint: MDL 0.5 and PQL 2 give (0.5 + 2) / 2 = 1.25.
                dblFinal = (MDL + PQL) / 2;
            }
            
            // Same alt-value override as NonDetect: a non-null altval goes through processVal
            // unless bNoAltVals is set.
            if (Program.bUsingAltValues && !bNoAltVals)
            {
                if (altval == null)
                {
                    return dblFinal;
                }
                return processVal(altval);
            }
            else
            {
                return dblFinal;
            }
        }

        public override double ToDouble()
        {
            return ToDouble(false,false);
        }

    }

    /// <summary>
    /// Casts both arguments to DataPoint, so it must only sort collections that hold DataPoint
    /// objects.
    /// </summary>
    public class DataPointComparer : System.Collections.IComparer
    {
        public enum SortOrder
        {
            Active,
            MP,
            Gradient,
            Date,
            FinalValue,
            AltVal,
            Flags,
            Season,
            FinalValueDescending,
            FinalValueNoTransformation,
            MPName
        }

        /// <summary>
        /// Static, so constructing a new comparer changes the order used by every existing
        /// instance.
        /// </summary>
        private static SortOrder soCurrentSort;

        public DataPointComparer(SortOrder order)
        {
            soCurrentSort = order;
        }

        public int Compare(Object x, Object y)
        {

            switch (soCurrentSort)
            {
                case SortOrder.Active:
                    return ((DataPoint)x).active.CompareTo(((DataPoint)y).active);

                case SortOrder.FinalValueNoTransformation:
                    return ((DataPoint)x).ToDouble(false, true).CompareTo(((DataPoint)y).ToDouble(false, true));

                case SortOrder.FinalValue:
                    return ((DataPoint)x).ToDouble().CompareTo(((DataPoint)y).ToDouble());

                // Negating both values reverses the order. For 3 and 5, comparing -3 with -5 is
                // positive, so 5 sorts before 3.
                case SortOrder.FinalValueDescending:
                    return (((DataPoint)x).ToDouble() * -1.0).CompareTo(((DataPoint)y).ToDouble() * -1.0);

                case SortOrder.AltVal:
                    // Forces alt values on for both conversions, then restores the caller's
                    // setting before returning.
                    bool bBefore = Program.bUsingAltValues;
                    Program.bUsingAltValues = true;
                    int iVal = ((DataPoint)x).ToDouble().CompareTo(((DataPoint)y).ToDouble());
                    Program.bUsingAltValues = bBefore;
                    return iVal;

                case SortOrder.Date:
                    return ((DataPoint)x).dateOffset.CompareTo(((DataPoint)y).dateOffset);

                case SortOrder.Gradient:
                    // Equal gradients fall back to comparing MP names without the gradient, so
                    // points with the same gradient are grouped by name.
                    if (((DataPoint)x).gradient.CompareTo(((DataPoint)y).gradient) == 0)
                    {
                        return ((DataPoint)x).MP.strNameNoGradient.CompareTo(((DataPoint)y).MP.strNameNoGradient);
                    }
                    return ((DataPoint)x).gradient.CompareTo(((DataPoint)y).gradient);

                case SortOrder.MP:
                    // Points from the same MP index are ordered by dateOffset. Otherwise the index
                    // alone decides.
                    if (((DataPoint)x).MPIndex == ((DataPoint)y).MPIndex)
                    {
                        return ((DataPoint)x).dateOffset.CompareTo(((DataPoint)y).dateOffset);
                    }
                    else
                    {
                        return ((DataPoint)x).MPIndex.CompareTo(((DataPoint)y).MPIndex);
                    }

                case SortOrder.MPName:
                    // Equality uses ordinal ==, while the ordering below uses string.CompareTo.
                    if (((DataPoint)x).MP.strName == ((DataPoint)y).MP.strName)
                    {
                        return ((DataPoint)x).dateOffset.CompareTo(((DataPoint)y).dateOffset);
                    }
                    else
                    {
                        return ((DataPoint)x).MP.strName.CompareTo(((DataPoint)y).MP.strName);
                    }


                case SortOrder.Flags:
                    return ((DataPoint)x).userFlags.CompareTo(((DataPoint)y).userFlags);

                case SortOrder.Season:
                    return ((DataPoint)x).season.CompareTo(((DataPoint)y).season);

                // Any SortOrder without its own case, such as a value added later, sorts by final
                // value like FinalValue.
                default:
                    return ((DataPoint)x).ToDouble().CompareTo(((DataPoint)y).ToDouble());

            }
        }

    }

}
