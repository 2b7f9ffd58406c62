// Stand-in for the Jet/OLE DB provider (System.Data.OleDb) over SQLite (Mono.Data.Sqlite): a .mdb here is a SQLite file.
using System;
using System.Data;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        internal SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
            // Only Data Source is read; Provider and every other key are ignored, where
            // System.Data.OleDb rejects a connection string that names no provider.
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    DataSource = part.Substring(eq + 1).Trim();
            }
        }

        public string ConnectionString { get; }

        public string DataSource { get; } = "";

        public ConnectionState State => Sqlite != null && Sqlite.State == ConnectionState.Open ? ConnectionState.Open : ConnectionState.Closed;

        public void Open()
        {
            string path = DataSource.Replace('\\', '/');
            if (!File.Exists(path)) throw new FileNotFoundException("Could not find file '" + DataSource + "'.", DataSource);
            var head = new byte[32];
            using (var fs = File.OpenRead(path)) fs.Read(head, 0, head.Length);
            string sig = Encoding.ASCII.GetString(head, 4, 15);
            if (sig == "Standard Jet DB" || sig == "Standard ACE DB")
                throw new InvalidDataException("'" + DataSource + "' is an Access (Jet) database, which this build can't open: it keeps data files as SQLite.");
            Sqlite = new SqliteConnection("Data Source=" + path + ";Version=3;FailIfMissing=True;Synchronous=Off");
            Sqlite.Open();
        }

        public OleDbCommand CreateCommand() => new OleDbCommand { Connection = this };

        public void Close()
        {
            Sqlite?.Dispose();
            Sqlite = null;
        }

        public void Dispose() => Close();
    }
}
