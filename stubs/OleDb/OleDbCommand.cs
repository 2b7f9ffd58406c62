// Stand-in for the Jet/OLE DB provider (System.Data.OleDb) over SQLite: commands, positional '?' parameters, Jet SQL rewritten for SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType { Date = 7 }

    public sealed class OleDbParameter
    {
        public string ParameterName { get; set; }
        public OleDbType OleDbType { get; set; }
        public object Value { get; set; }
    }

    public sealed class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> Items = new List<OleDbParameter>();

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            var p = new OleDbParameter { ParameterName = parameterName, Value = value };
            Items.Add(p);
            return p;
        }

        public OleDbParameter Add(string name, OleDbType dataType)
        {
            var p = new OleDbParameter { ParameterName = name, OleDbType = dataType };
            Items.Add(p);
            return p;
        }

        public void Clear() => Items.Clear();
    }

    public sealed class OleDbCommand : ICloneable, IDisposable
    {
        public string CommandText { get; set; }
        /// <summary>
        /// Only CreateCommand sets Connection in this stub; in System.Data.OleDb the setter is
        /// public and a command can be attached to any connection.
        /// </summary>
        public OleDbConnection Connection { get; internal set; }
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public int ExecuteNonQuery()
        {
            using (SqliteCommand c = Prepare()) return c.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand c = Prepare()) return OleDbDataReader.Jet(c.ExecuteScalar());
        }

        public OleDbDataReader ExecuteReader()
        {
            SqliteCommand c = Prepare();
            return new OleDbDataReader(c, c.ExecuteReader());
        }

        public object Clone()
        {
            var copy = new OleDbCommand { CommandText = CommandText, Connection = Connection };
            foreach (OleDbParameter p in Parameters.Items) copy.Parameters.Items.Add(new OleDbParameter { ParameterName = p.ParameterName, OleDbType = p.OleDbType, Value = p.Value });
            return copy;
        }

        /// <summary>
        /// Dispose does nothing in this stub, where System.Data.OleDb releases the command's
        /// provider resources; here each Execute call makes and disposes its own SQLite command,
        /// and ExecuteReader's is disposed with the reader.
        /// </summary>
        public void Dispose() { }

        // Jet binds parameters by position whatever their names: hand SQLite unnamed ones, one per '?'.
        SqliteCommand Prepare()
        {
            if (Connection?.Sqlite == null) throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
            SqliteCommand c = Connection.Sqlite.CreateCommand();
            c.CommandText = JetSql.Translate(CommandText, Parameters.Items, out List<object> values);
            foreach (object v in values) c.Parameters.Add(new SqliteParameter { Value = v });
            return c;
        }
    }

    // Dates are stored as text 'yyyy-MM-dd HH:mm:ss' (read back as DateTime through the DATETIME columns).
    static class JetSql
    {
        static readonly Regex Piece = new Regex(@"'(?:[^']|'')*'|#[^#]*#|\?|[^'#?]+");
        static readonly Regex Insert = new Regex(@"^\s*insert\s+into\s+\w+\s*\(([^)]*)\)\s*values\s*\(", RegexOptions.IgnoreCase);
        static readonly Regex DateCompare = new Regex(@"\bsampledate\s*(=|<>|<=|>=|<|>)\s*$", RegexOptions.IgnoreCase);
        static readonly Regex LCase = new Regex(@"\bLCase\s*\(", RegexOptions.IgnoreCase);
        static readonly Regex NumberKeyword = new Regex(@"(?<![\w.])(?>\d+(?:\.\d+)?(?:[eE][+-]?\d+)?)(?=[A-Za-z_])");
        static readonly CultureInfo Us = CultureInfo.GetCultureInfo("en-US");

        internal static string Iso(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

        static string IsoText(string s) => Iso(DateTime.Parse(s.Trim(), Us));

        internal static string Translate(string sql, List<OleDbParameter> args, out List<object> values)
        {
            values = new List<object>();
            var pieces = new List<Match>();
            foreach (Match m in Piece.Matches(sql ?? "")) pieces.Add(m);
            Match ins = Insert.Match(sql ?? "");
            int dateColumn = ins.Success ? Array.FindIndex(ins.Groups[1].Value.Split(','), c => c.Trim().Equals("sampledate", StringComparison.OrdinalIgnoreCase)) : -1;
            int valuesAt = ins.Success ? ins.Index + ins.Length : int.MaxValue, column = 0;
            var sb = new StringBuilder();
            for (int i = 0; i < pieces.Count; i++)
            {
                string p = pieces[i].Value;
                bool isDate = DateCompare.IsMatch(sb.ToString()) || (pieces[i].Index >= valuesAt && column == dateColumn);
                if (p[0] == '\'')
                    sb.Append(isDate ? "'" + IsoText(p.Substring(1, p.Length - 2).Replace("''", "'")) + "'" : p);
                else if (p[0] == '#')
                    sb.Append("'" + IsoText(p.Trim('#')) + "'");
                else if (p == "?")
                {
                    if (values.Count >= args.Count) throw new InvalidOperationException("No value given for one or more required parameters.");
                    OleDbParameter a = args[values.Count];
                    object v = a.Value;
                    // A DateTime value, or a string bound as Date, is passed as 'yyyy-MM-dd
                    // HH:mm:ss' text in this stub, where the OLE DB provider binds it as a date
                    // value.
                    values.Add(v == null ? DBNull.Value : v is DateTime d ? Iso(d) : (isDate || a.OleDbType == OleDbType.Date) && v is string s ? IsoText(s) : v);
                    sb.Append('?');
                }
                else
                {
                    for (int k = Math.Max(0, valuesAt - pieces[i].Index); k < p.Length; k++) if (p[k] == ',') column++;
                    p = NumberKeyword.Replace(LCase.Replace(p, "lower("), "$0 ");
                    // Jet's '+' joins text: next to a quoted literal it becomes SQLite's '||'.
                    if (i > 0 && pieces[i - 1].Value[0] == '\'' && p.TrimStart().StartsWith("+")) p = ReplaceFirst(p, p.IndexOf('+'));
                    if (i + 1 < pieces.Count && pieces[i + 1].Value[0] == '\'' && p.TrimEnd().EndsWith("+")) p = ReplaceFirst(p, p.LastIndexOf('+'));
                    sb.Append(p);
                }
            }
            return sb.ToString();
        }

        static string ReplaceFirst(string p, int at) => p.Substring(0, at) + "||" + p.Substring(at + 1);
    }
}
