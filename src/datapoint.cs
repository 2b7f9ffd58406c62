/*
 * Holds one serializable observation: the day offset from 1970-01-01, the observed value, an
 * optional alternate value string, user flags, an active flag and an index into
 * MonitoringPoint.ampMPs. Display and numeric reads try the transformed value first, then the
 * alternate value when Program.bUsingAltValues is set, and finally the observed value. processVal
 * parses the text form back into a DataPoint, a NonDetect or a Trace. That text form is "value
 * (flags)", "<MDL" for a nondetect, or "<MDL+PQL[+observed]" for a trace. season and strSeason
 * place the date among the season start dates in Program.optionsInUse.
 */
using System;
using System.Collections.Generic;

namespace Belrilin {

	[Serializable()]
	public class DataPoint {
		public double fTransformedVal = double.NaN;
		public float fExtraField;

		private int iDateOffset; // number of days from the "zero" date
		private double dObserved;
		private string strAltVal; // alternate value if present
		private string strUserFlags;
		private int iMPIndex;
		private bool bActive = true;

		public static DateTime dtBaselineDate = new DateTime(1970, 1, 1);

		public int dateOffset {
			get { return iDateOffset; }
			set { iDateOffset = value; }
		}

		public override string ToString() {
			// Flags are appended in parentheses, as in "5.2 (J)", which processVal splits off
			// again.
			return ToStringNoFlags() + ((strUserFlags == "" || strUserFlags == null) ? "" : " (" + strUserFlags + ")");
		}

		public virtual string ToStringNoFlags() {
			string strDispValue;
			if (!double.IsNaN(fTransformedVal)) {
				strDispValue = fTransformedVal.ToString();
			} else if (Program.bUsingAltValues) {
				strDispValue = (strAltVal != null) ? strAltVal : dObserved.ToString();
			} else {
				strDispValue = dObserved.ToString();
			}
			// Long values are reformatted first. If still longer than the limit, they are cut to
			// limit-1 characters plus "..", which processVal strips when reading back.
			if (strDispValue.Length > ini.DATA_PAGE__TRUNCATE_LENGTH) {
				strDispValue = Util.autoFormat(strDispValue);
				if (strDispValue.Length > ini.DATA_PAGE__TRUNCATE_LENGTH) {
					return strDispValue.Substring(0, ini.DATA_PAGE__TRUNCATE_LENGTH - 1) + "..";
				}
				return strDispValue;
			}
			return strDispValue;
		}

		public virtual string ToStringCompleteWithUnits() {
			return ToStringComplete() + " " + Util.getUnits(Program.currentConstituent);
		}

		public float PQL {
			get {
				// Trace gives its PQL and NonDetect its MDL. Anything else gives the observed
				// value cast to float.
				if (this is Trace) return ((Trace)this).PQL;
				if (this is NonDetect) return ((NonDetect)this).MDL;
				return (float)observed;
			}
		}

		public bool isTrace(bool bOnlyIfCensored) {
			if (this is Trace) return true;
			// Without bOnlyIfCensored, any point whose flags hold a trace flag counts. With it,
			// only a NonDetect does.
			return (!bOnlyIfCensored || this is NonDetect) && Util.containsTraceFlag(userFlags);
		} 

		public virtual string ToStringComplete() {
			string strDispValue;
			if (!double.IsNaN(fTransformedVal)) {
				strDispValue = fTransformedVal.ToString();
			} else if (Program.bUsingAltValues) {
				strDispValue = (strAltVal != null) ? strAltVal : dObserved.ToString();
			} else {
				strDispValue = dObserved.ToString();
			}
			return Util.autoFormat(strDispValue) +
				((strUserFlags == "" || strUserFlags == null) ? "" : " (" + strUserFlags + ")") +
				((active) ? "" : " (exclude)");
		}

		public virtual double ToDouble(bool bNoAltVals, bool bNoTransformation) {
			if (!bNoTransformation) {
				// no alternate value used for transformed value
				if (!double.IsNaN(fTransformedVal)) return fTransformedVal;
			}
			// A numeric alternate value is converted directly. Otherwise it is parsed as text, so
			// "<0.5" gives the NonDetect's value, and unparsable text falls back to the observed
			// value.
			if (Program.bUsingAltValues && altval != null && !bNoAltVals) {
				if (Stats.isNumber(altval)) return Convert.ToDouble(altval);
				DataPoint dp;
				processVal(altval, out dp);
				if (dp != null) return dp.ToDouble();
			}
			return dObserved;
		}
		public virtual double ToDouble() {
			return ToDouble(false, false);
		}
		public double observed {
			get { return dObserved; }
			set { dObserved = value; }
		}
		public string altval {
			get { return strAltVal; }
			set { strAltVal = value; }
		}

		public string userFlags {
			get { return strUserFlags; }
			set { strUserFlags = value; }
		}

		public bool active {
			get { return bActive; }
			set { bActive = value; }
		}

		public int MPIndex {
			get { return iMPIndex; }
			set { iMPIndex = value; }
		}

		/// <summary>
		/// If the lookup fails, the error is logged and the array is rebuilt. It throws only if the
		/// index is still past the end.
		/// </summary>
		public MonitoringPoint MP {
			get {
				try {
					return MonitoringPoint.ampMPs[iMPIndex];
				} catch (Exception ex) {
					Log.log("ERROR1 in DataPoint.MP: " + ex.Message);
					MonitoringPoint.setupMPArray(true); // just in case
					if (iMPIndex >= MonitoringPoint.ampMPs.Length) {
						throw new Exception("Corrupted data file and/or View: reference to monitoring point that does not exist.", new Exception(""));
					}
					return MonitoringPoint.ampMPs[iMPIndex];
				}
			}
		}

		public string gradient {
			// Indexes the array directly, without the recovery that MP performs.
			get { return MonitoringPoint.ampMPs[iMPIndex].strGradient; }
		}

		public DateTime date {
			get {
				if (iDateOffset > 50000) { // no date given; set year to 9999
					// The excess over 50000 is the day of January, so 50005 gives 9999-01-05.
					return new DateTime(9999, 1, iDateOffset - 50000);
				} else {
					return dtBaselineDate.AddDays(iDateOffset);
				}
			}
			set {
				// Fractional days are truncated to whole days.
				iDateOffset = (int)(value - dtBaselineDate).TotalDays;
			}
		}

		public int season {
			get {
				DateTime dt = date;
				// alstSeasons holds season start dates in month/day order. Scanning from the last
				// start, the first one not after the point's month/day wins. With starts 1/1 and
				// 7/1, March 15 gives 0. A date before every start belongs to the last season,
				// which wraps over the year end.
				for (int i = Program.optionsInUse.alstSeasons.Count - 1; i >= 0; i--) {
					if (dt.Month > ((DateTime)(Program.optionsInUse.alstSeasons[i])).Month) return i;
					if (dt.Month == ((DateTime)(Program.optionsInUse.alstSeasons[i])).Month && dt.Day >= ((DateTime)(Program.optionsInUse.alstSeasons[i])).Day) return i;
				}
				return Program.optionsInUse.alstSeasons.Count - 1;
			}
		}

		public string strSeason {
			get {
				DateTime dt = date;
				for (int i = Program.optionsInUse.alstSeasons.Count - 1; i >= 0; i--) {
					// The label runs from the matching start to the day before the next start,
					// wrapping to the first. Starts 1/1 and 7/1 give "1/1-6/30" and "7/1-12/31".
					if (dt.Month > ((DateTime)(Program.optionsInUse.alstSeasons[i])).Month || (dt.Month == ((DateTime)(Program.optionsInUse.alstSeasons[i])).Month && dt.Day >= ((DateTime)(Program.optionsInUse.alstSeasons[i])).Day))
						return ((DateTime)(Program.optionsInUse.alstSeasons[i])).Month.ToString() + "/" + ((DateTime)(Program.optionsInUse.alstSeasons[i])).Day.ToString() + "-" +
							((DateTime)(Program.optionsInUse.alstSeasons[(i == Program.optionsInUse.alstSeasons.Count - 1) ? 0 : i + 1])).Subtract(new TimeSpan(1, 0, 0, 0)).Month.ToString() + "/" +
							((DateTime)(Program.optionsInUse.alstSeasons[(i == Program.optionsInUse.alstSeasons.Count - 1) ? 0 : i + 1])).Subtract(new TimeSpan(1, 0, 0, 0)).Day.ToString();
				}
				return "" + ((DateTime)(Program.optionsInUse.alstSeasons[Program.optionsInUse.alstSeasons.Count - 1])).Month.ToString() +
					"/" + ((DateTime)(Program.optionsInUse.alstSeasons[Program.optionsInUse.alstSeasons.Count - 1])).Day.ToString() + "-" +
					((DateTime)(Program.optionsInUse.alstSeasons[0])).Subtract(new TimeSpan(1, 0, 0, 0)).Month.ToString() + "/" +
					((DateTime)(Program.optionsInUse.alstSeasons[0])).Subtract(new TimeSpan(1, 0, 0, 0)).Day.ToString();
			}
		}

		public DataPoint clone() {
			// MemberwiseClone copies every field, including the fields of Trace or NonDetect.
			return (DataPoint)this.MemberwiseClone();
		}

		public static bool validVal(string s) {
			DataPoint dp = new DataPoint();
			return processVal(s, out dp);
		}

		public static double processVal(string s) {
			DataPoint dpTemp = new DataPoint();
			if (processVal(s, out dpTemp)) {
				return dpTemp.ToDouble();
			} else {
				// Unparsable text throws instead of returning a value.
				throw new ArgumentException();
			}
		}

		/// <summary>
		/// Returns false for null, empty or unparsable text, for flags without ")", for a negative
		/// MDL or PQL, and for a comma in a nondetect. In some of these failing cases dp is already
		/// assigned. Flags are the text after the first "(", with its last character removed, so
		/// "5.2 (J)" gives flags "J" and value "5.2".
		/// </summary>
		public static bool processVal(string obs, out DataPoint dp) {
			string userFlags = "";
			dp = null;
			if (obs == null) return false;
			if (obs == "") return false;
			if (obs.Contains("(")) {
				userFlags = obs.Split('(')[1].Trim();
				if (!userFlags.Contains(")")) return false;
				userFlags = userFlags.Remove(userFlags.Length - 1);
				obs = obs.Split('(')[0].Trim();
			}

			if (obs.EndsWith("..")) obs = obs.Replace("..", ""); // here, the '..' was used to truncate

			try {
				if (obs.StartsWith("<")) {
					string s = obs.Substring(1);
					// The "e+" test keeps exponent notation such as "<1e+3" from being taken as a
					// trace.
					if (s.Contains("+") && !s.Contains("e+")) { // trace
						dp = new Trace();
						dp.userFlags = userFlags;
						string[] sarr = s.Split('+');
						((Trace)dp).MDL = Convert.ToSingle(sarr[0]);
						((Trace)dp).PQL = Convert.ToSingle(sarr[1]);
						// "<0.1+0.5+0.3" gives MDL 0.1, PQL 0.5 and observed 0.3. Without a third
						// part, the observed value is set to -999.
						if (sarr.Length == 3) ((Trace)dp).observed = Convert.ToDouble(sarr[2]);
						else ((Trace)dp).observed = -999d;
						if (((Trace)dp).MDL < 0 || ((Trace)dp).PQL < 0) return false;
					} else { // nondetect
						dp = new NonDetect();
						dp.userFlags = userFlags;
						if (s.Contains(",")) return false; // nondetect MDL can't contain a comma
						((NonDetect)dp).MDL = Convert.ToSingle(s);
						if (((NonDetect)dp).MDL < 0) return false;
					}
				} else {
					dp = new DataPoint();
					dp.userFlags = userFlags;
					dp.observed = Convert.ToDouble(obs);
				}
			} catch (Exception) {
				// Conversion errors from malformed numbers end up here as false.
				return false;
			}
			return true;

		} // processVal

	} // class DataPoint
} // namespace Belrilin
