// Stand-in for System.Data.OleDb.OleDbConnection with Jet's OLE DB provider (Microsoft.Jet.OLEDB.4.0), which
// Mono's System.Data.OleDb does not implement. It opens the file named by the connection string's Data Source
// as a SQLite database through Mono.Data.Sqlite (creating it when absent).
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        internal SqliteConnection Inner;
        private Dictionary<string, string> _columnTypes;

        public OleDbConnection(string pConnectionString)
        {
            ConnectionString = pConnectionString;
        }

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return Inner == null ? ConnectionState.Closed : Inner.State; }
        }

        /// <summary>The Data Source of "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=path".</summary>
        public string DataSource
        {
            get
            {
                foreach (string part in (ConnectionString ?? "").Split(';'))
                {
                    string[] pair = part.Split(new[] { '=' }, 2);
                    if (pair.Length == 2 && pair[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                        return pair[1].Trim().Trim('"');
                }
                return "";
            }
        }

        public void Open()
        {
            if (State == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");
            if (DataSource.Length == 0)
                throw new InvalidOperationException("The connection string names no Data Source.");
            Inner = new SqliteConnection("Data Source=" + DataSource);
            Inner.Open();
        }

        public void Close()
        {
            if (Inner != null)
                Inner.Dispose();
            Inner = null;
            _columnTypes = null;
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// The declared type (upper case) of a column of any table, e.g. "DATETIME"; "" when unknown.
        /// Read from the database once, again after a table is created or changed.
        /// </summary>
        internal string ColumnType(string pColumn)
        {
            if (_columnTypes == null)
            {
                _columnTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                var tables = new List<string>();
                using (var command = new SqliteCommand("SELECT name FROM sqlite_master WHERE type='table'", Inner))
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        tables.Add(reader.GetString(0));
                foreach (string table in tables)
                    using (var command = new SqliteCommand("PRAGMA table_info(\"" + table.Replace("\"", "\"\"") + "\")", Inner))
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                            _columnTypes[reader["name"].ToString()] = reader["type"].ToString().ToUpperInvariant();
            }
            string type;
            return pColumn != null && _columnTypes.TryGetValue(pColumn, out type) ? type : "";
        }

        internal void ForgetColumnTypes()
        {
            _columnTypes = null;
        }
    }
}
