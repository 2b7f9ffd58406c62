using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace Belrilin
{
	/// <summary>
	/// The summary table of one report type: one row per constituent and monitoring point, kept in
	/// util\&lt;data file&gt;\sumtab2.mdb (one database table per report type, see schema/sumtab2.sql).
	/// </summary>
	public class SummaryTable
	{
		public enum reportType { None, ANOVA, BoxPlot, ConfidenceInterval, ControlChart, Outliers, PredictionLimit, RankVonNeumann, SeasonalKendall, Seasonality, ToleranceInterval, ToleranceLimit, Trend, WelchsMannWhitney }

		// The value columns of each table, in the order the report methods pass them to AddOneRow.
		// Every table also has Constituent and MonitoringPoint first and Comments, SELECTED last.
		private static readonly Dictionary<reportType, string> columns = new Dictionary<reportType, string>
		{
			{ reportType.ANOVA, "Difference CriticalValue Significant Alpha BackgroundWells Transformation AnovaSignificant Statistic TabulatedStatistic AnovaAlpha Method" },
			{ reportType.BoxPlot, "N Mean StdDev StdError Median LowerQuartile UpperQuartile Minimum Maximum PercentND" },
			{ reportType.ConfidenceInterval, "UpperConfidenceLimit LowerConfidenceLimit ComplianceLimit LowerComplianceLimit Exceeds N Mean StdDev PercentND PowerTransform Transformation Alpha NormalityTest" },
			{ reportType.ControlChart, "Exceeds DecisionLimit ShewhartLimit BackgroundN Mean StdDev CohensD CohensCount Deseasonalized Transformation Method" },
			{ reportType.Outliers, "Outlier OutlierValues OutlierDates Test Alpha N Mean StdDev Distribution NormalityTest" },
			{ reportType.PredictionLimit, "UpperLimit LowerLimit ComplianceDate ComplianceResult Exceeds BackgroundN BackgroundWells Mean StdDev PercentND NDAdjustment Transformation Alpha Method" },
			{ reportType.RankVonNeumann, "N R Alpha TabulatedR Significant" },
			{ reportType.SeasonalKendall, "N Slope Z Z80 Significant80 Z90 Significant90 Z95 Significant95" },
			{ reportType.Seasonality, "Seasonal HPrime ChiSquare DF N Alpha" },
			{ reportType.ToleranceInterval, "ToleranceLimit ComplianceLimit Exceeds N Mean StdDev PercentND PowerTransform Transformation Alpha Method" },
			{ reportType.ToleranceLimit, "UpperLimit LowerLimit ComplianceDate ComplianceResult Exceeds BackgroundN BackgroundWells Mean StdDev PercentND NDAdjustment Transformation Alpha Method" },
			{ reportType.Trend, "Slope Statistic CriticalValue Significant N PercentND NormalityTest Transformation Alpha Method" },
			{ reportType.WelchsMannWhitney, "Statistic SignificantAlpha1 SignificantAlpha2 SignificantAlpha3 SignificantAlpha4 AlphaUsed Exceeds BackgroundWells Method" },
		};

		// The Yes/No column that says whether a pair is significant (Seasonal Kendall: any level, i.e. 80%).
		private static readonly Dictionary<reportType, string> significanceColumn = new Dictionary<reportType, string>
		{
			{ reportType.ANOVA, "Significant" }, { reportType.ConfidenceInterval, "Exceeds" }, { reportType.ControlChart, "Exceeds" },
			{ reportType.Outliers, "Outlier" }, { reportType.PredictionLimit, "Exceeds" }, { reportType.RankVonNeumann, "Significant" },
			{ reportType.SeasonalKendall, "Significant80" }, { reportType.Seasonality, "Seasonal" }, { reportType.ToleranceInterval, "Exceeds" },
			{ reportType.ToleranceLimit, "Exceeds" }, { reportType.Trend, "Significant" }, { reportType.WelchsMannWhitney, "Exceeds" },
		};

		public reportType ReportType = reportType.None;
		public bool bUserCanceled = false;
		private bool bSuppressErrors;

		/// <summary>
		/// With bRunnerModeOrNotVisible the table is only opened (to view, print, export or look up
		/// rows). Otherwise a run is about to add rows: a batch run (suppressErrors) starts the table
		/// afresh; an interactive run asks whether to append to the rows already there.
		/// </summary>
		public SummaryTable(reportType rt, bool suppressErrors, bool bRunnerModeOrNotVisible)
		{
			ReportType = rt;
			bSuppressErrors = suppressErrors;
			if (rt == reportType.None || bRunnerModeOrNotVisible)
				return;

			int n = rows();
			if (n <= 0)
				return;
			if (suppressErrors)
			{
				Log.log("Summary table " + rt + ": " + n + " earlier rows deleted", Log.LogPriority.d_alsoBatchLog);
				execute("DELETE FROM " + rt);
			}
			else if (!Program.bBatchMode)
			{
				string strChoice = Util.request("The " + Util.expand(rt.ToString()) + " summary table already holds " + n + " row" + (n == 1 ? "" : "s")
					+ " from earlier runs. Add this run's rows to them, or start a new table?", MessageBoxIcon.Question, new string[] { "Add", "New Table", "Cancel" });
				if (strChoice == "New Table")
					execute("DELETE FROM " + rt);
				else if (strChoice != "Add")
				{
					Log.log("user canceled", Log.LogPriority.e_alsoBatchLogWithBlankLineBefore);
					bUserCanceled = true;
				}
			}
		}

		public static string connectString
		{
			get
			{
				string strPath = Application.StartupPath + "\\util\\" + Program.currentDataFile + "\\sumtab2.mdb";
				if (!File.Exists(strPath))
					File.Copy(Application.StartupPath + "\\util\\sumtab2.mdb", strPath);
				return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strPath;
			}
		}

		/// <summary>
		/// Column names of a table, value columns only (or with Constituent, MonitoringPoint and
		/// Comments around them).
		/// </summary>
		public static string[] columnNames(reportType rt, bool bAll)
		{
			if (!columns.ContainsKey(rt))
				return new string[0];
			string s = columns[rt];
			if (bAll)
				s = "Constituent MonitoringPoint " + s + " Comments";
			return s.Split(' ');
		}

		private static bool haveDataFile { get { return !string.IsNullOrEmpty(Program.currentDataFile); } }

		private int execute(string sql, params object[] values)
		{
			try
			{
				using (OleDbConnection conn = new OleDbConnection(connectString))
				{
					conn.Open();
					OleDbCommand cmd = conn.CreateCommand();
					cmd.CommandText = sql;
					foreach (object o in values)
						cmd.Parameters.AddWithValue("?", o);
					return cmd.ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				reportError("Summary table (" + sql + "): " + ex.Message);
				return -1;
			}
		}

		private void reportError(string message)
		{
			if (bSuppressErrors || Program.bBatchMode)
				Log.log(message, Log.LogPriority.d_alsoBatchLog);
			else
				Util.error(message);
		}

		/// <summary>
		/// Adds a row for the current constituent and the given monitoring point. strValues is the
		/// row's values as the report methods write them: 'v1','v2',...,' ',true (the last two being
		/// Comments and SELECTED).
		/// </summary>
		public void AddOneRow(string strMonitoringPoint, string strValues)
		{
			if (ReportType == reportType.None || !haveDataFile)
				return;
			List<object> values = new List<object>();
			values.Add(Program.strCurrentConstituent ?? "");
			values.Add(strMonitoringPoint ?? "");
			values.AddRange(parseValues(strValues));

			string[] cols = columnNames(ReportType, true);
			List<string> names = new List<string>(cols);
			names.Add("SELECTED");
			if (values.Count != names.Count)
			{
				reportError("Summary table " + ReportType + ": row for " + strMonitoringPoint + " has " + (values.Count - 2) + " values, the table " + (names.Count - 2) + ". Row not added.");
				return;
			}
			execute("INSERT INTO " + ReportType + " (" + string.Join(", ", names.ToArray()) + ") VALUES ("
				+ string.Join(", ", new List<string>(names.ConvertAll(x => "?")).ToArray()) + ")", values.ToArray());
		}

		/// <summary>
		/// Splits 'a','b',' ',true into its values: quoted text (with '' for a quote) or a bare true/false.
		/// </summary>
		private static List<object> parseValues(string s)
		{
			List<object> list = new List<object>();
			int i = 0;
			while (i < s.Length)
			{
				while (i < s.Length && (s[i] == ' ' || s[i] == ',')) i++;
				if (i >= s.Length) break;
				if (s[i] == '\'')
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					i++;
					while (i < s.Length)
					{
						if (s[i] == '\'')
						{
							if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
							// a quote belongs to the value unless a separator or the end follows it
							int j = i + 1;
							while (j < s.Length && s[j] == ' ') j++;
							if (j >= s.Length || s[j] == ',') { i++; break; }
						}
						sb.Append(s[i]);
						i++;
					}
					list.Add(sb.ToString());
				}
				else
				{
					int j = s.IndexOf(',', i);
					if (j < 0) j = s.Length;
					string word = s.Substring(i, j - i).Trim();
					bool b;
					list.Add(bool.TryParse(word, out b) ? (object)b : word);
					i = j;
				}
			}
			return list;
		}

		public int rows()
		{
			return rows(ReportType);
		}

		public int rows(reportType rt)
		{
			if (rt == reportType.None || !haveDataFile)
				return 0;
			try
			{
				using (OleDbConnection conn = new OleDbConnection(connectString))
				{
					conn.Open();
					OleDbCommand cmd = conn.CreateCommand();
					cmd.CommandText = "SELECT COUNT(*) FROM " + rt;
					return Convert.ToInt32(cmd.ExecuteScalar());
				}
			}
			catch (Exception ex)
			{
				Log.log("Summary table " + rt + ": " + ex.Message);
				return 0;
			}
		}

		/// <summary>
		/// Deletes the intra- or inter-well rows ("Intra"/"Inter" in their Method) of the given table,
		/// so that a table shared by both kinds of run keeps the other kind.
		/// </summary>
		public void deleteRecordsOfType(string strInterOrIntra, string strTest)
		{
			reportType rt;
			if (!Enum.TryParse(strTest, out rt) || Array.IndexOf(columnNames(rt, false), "Method") < 0 || !haveDataFile)
				return;
			int n = execute("DELETE FROM " + rt + " WHERE Method LIKE ?", "%" + strInterOrIntra + "%");
			Log.log("Summary table " + rt + ": deleted " + n + " " + strInterOrIntra + " rows");
		}

		public bool paramWellSignificant(string strConstituent, string strWell)
		{
			return countPair(strConstituent, strWell, "= 'Yes'") > 0;
		}

		public bool paramWellNotSignificant(string strConstituent, string strWell)
		{
			return countPair(strConstituent, strWell, "<> 'Yes'") > 0;
		}

		private int countPair(string strConstituent, string strWell, string condition)
		{
			if (!significanceColumn.ContainsKey(ReportType) || !haveDataFile)
				return 0;
			if (strConstituent.Contains(" ("))
				strConstituent = strConstituent.Substring(0, strConstituent.LastIndexOf(" ("));
			try
			{
				using (OleDbConnection conn = new OleDbConnection(connectString))
				{
					conn.Open();
					OleDbCommand cmd = conn.CreateCommand();
					cmd.CommandText = "SELECT COUNT(*) FROM " + ReportType + " WHERE Constituent = ? AND MonitoringPoint = ? AND SELECTED <> 0 AND "
						+ significanceColumn[ReportType] + " " + condition;
					cmd.Parameters.AddWithValue("?", strConstituent.Trim());
					cmd.Parameters.AddWithValue("?", strWell.Trim());
					return Convert.ToInt32(cmd.ExecuteScalar());
				}
			}
			catch (Exception ex)
			{
				Log.log("Summary table " + ReportType + ": " + ex.Message);
				return 0;
			}
		}

		/// <summary>
		/// Rows of this table in the order they were added: the values of columnNames(ReportType, true)
		/// as strings, then the SELECTED flag as a bool.
		/// </summary>
		public ArrayList readRows(bool bSelectedOnly)
		{
			ArrayList al = new ArrayList();
			string[] cols = columnNames(ReportType, true);
			if (cols.Length == 0 || !haveDataFile)
				return al;
			try
			{
				using (OleDbConnection conn = new OleDbConnection(connectString))
				{
					conn.Open();
					OleDbCommand cmd = conn.CreateCommand();
					cmd.CommandText = "SELECT " + string.Join(", ", cols) + ", SELECTED FROM " + ReportType
						+ (bSelectedOnly ? " WHERE SELECTED <> 0" : "");
					using (OleDbDataReader rdr = cmd.ExecuteReader())
					{
						while (rdr.Read())
						{
							object[] row = new object[cols.Length + 1];
							for (int i = 0; i < cols.Length; i++)
							{
								object o = rdr.GetValue(i);
								row[i] = o == DBNull.Value ? "" : o.ToString();
							}
							object sel = rdr.GetValue(cols.Length);
							row[cols.Length] = sel != DBNull.Value && Convert.ToBoolean(sel);
							al.Add(row);
						}
					}
				}
			}
			catch (Exception ex)
			{
				reportError("Summary table " + ReportType + ": " + ex.Message);
			}
			return al;
		}

		/// <summary>
		/// Exports the selected rows of this table to a comma-delimited file the user names.
		/// </summary>
		public void writeFile()
		{
			if (ReportType == reportType.None)
			{
				Util.error("No summary table to export.");
				return;
			}
			SaveFileDialog sfdg = new SaveFileDialog();
			sfdg.DefaultExt = ".csv";
			sfdg.Filter = "Comma-delimted text (*.csv)|*.csv";
			sfdg.FileName = Program.currentDataFile + " " + ReportType + ".csv";
			sfdg.OverwritePrompt = true;
			sfdg.RestoreDirectory = true;
			sfdg.Title = "Filename for summary table:";
			if (sfdg.ShowDialog() != DialogResult.OK)
				return;
			try
			{
				using (StreamWriter sw = new StreamWriter(sfdg.FileName))
				{
					sw.WriteLine(csv(new object[] { Util.expand(ReportType.ToString()) + " Summary Table", Program.currentDataFile, Program.currentViewName }, 3));
					string[] cols = columnNames(ReportType, true);
					string[] headers = Array.ConvertAll(cols, x => Util.expand(x));
					sw.WriteLine(csv(headers, headers.Length));
					foreach (object[] row in readRows(true))
						sw.WriteLine(csv(row, cols.Length));
				}
				Log.log("Summary table " + ReportType + " written to " + sfdg.FileName, Log.LogPriority.b_blankLineBefore);
				Util.request("Summary table written to " + sfdg.FileName);
			}
			catch (Exception ex)
			{
				Util.error("Unable to write " + sfdg.FileName + ": " + ex.Message);
			}
		}

		private static string csv(object[] values, int n)
		{
			string[] a = new string[n];
			for (int i = 0; i < n; i++)
			{
				string s = values[i] == null ? "" : values[i].ToString().Trim();
				a[i] = s.IndexOfAny(new char[] { ',', '"', '\n' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
			}
			return string.Join(",", a);
		}

		/// <summary>
		/// Releases the summary-table database of the data file being closed, so its folder can be
		/// emptied and zipped.
		/// </summary>
		public void closeSumTab()
		{
			if (Program.stp != null && !Program.stp.IsDisposed)
				Program.stp.OleDbCmd.Connection?.Close();
			ReportType = reportType.None;
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}
	}
}
