// Stand-in for the Jet/OLE DB provider (System.Data.OleDb) over SQLite: reader handing back Jet's CLR types (Int32, not Int64).
using System;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : IDisposable
    {
        readonly SqliteCommand command;
        readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteCommand command, SqliteDataReader reader)
        {
            this.command = command;
            this.reader = reader;
        }

        internal static object Jet(object v) => v is long l && l >= int.MinValue && l <= int.MaxValue ? (int)l : v;

        public bool HasRows => reader.HasRows;
        public bool Read() => reader.Read();
        public string GetString(int i) => reader.GetString(i);
        public double GetDouble(int i) => reader.GetDouble(i);
        public float GetFloat(int i) => reader.GetFloat(i);
        public int GetInt32(int i) => reader.GetInt32(i);
        public byte GetByte(int i) => reader.GetByte(i);
        public DateTime GetDateTime(int i) => reader.GetDateTime(i);
        public object GetValue(int i) => Jet(reader.GetValue(i));

        /// <summary>
        /// Close also disposes the command made for this reader, whereas closing a
        /// System.Data.OleDb reader leaves its command usable.
        /// </summary>
        public void Close()
        {
            reader.Dispose();
            command.Dispose();
        }

        public void Dispose() => Close();
    }
}
