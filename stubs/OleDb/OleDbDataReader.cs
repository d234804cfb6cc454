// Stand-in for System.Data.OleDb.OleDbDataReader with Jet's OLE DB provider, which Mono's System.Data.OleDb
// does not implement. It holds the rows a Mono.Data.Sqlite reader gave, read at once, with Jet's types:
// integers as Int32 (COUNT(*) too), Date/Time columns (declared DATETIME) as DateTime, Yes/No columns
// (declared YESNO) as Boolean, NULL as DBNull.
using System;
using System.Collections.Generic;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : IDisposable
    {
        internal readonly string[] Names;
        internal readonly string[] DeclaredTypes;
        internal readonly List<object[]> Rows = new List<object[]>();
        private int _current = -1;

        internal OleDbDataReader(SqliteDataReader pReader)
        {
            Names = new string[pReader.FieldCount];
            DeclaredTypes = new string[pReader.FieldCount];
            for (int i = 0; i < Names.Length; i++)
            {
                Names[i] = pReader.GetName(i);
                DeclaredTypes[i] = (pReader.GetDataTypeName(i) ?? "").ToUpperInvariant();
            }
            while (pReader.Read())
            {
                var row = new object[Names.Length];
                for (int i = 0; i < row.Length; i++)
                    row[i] = JetValue(pReader, i, DeclaredTypes[i]);
                Rows.Add(row);
            }
        }

        public int FieldCount
        {
            get { return Names.Length; }
        }

        public bool HasRows
        {
            get { return Rows.Count > 0; }
        }

        public bool IsClosed { get; private set; }

        public object this[int pOrdinal]
        {
            get
            {
                if (IsClosed || _current < 0 || _current >= Rows.Count)
                    throw new InvalidOperationException("No data exists for the row/column.");
                return Rows[_current][pOrdinal];
            }
        }

        public object this[string pName]
        {
            get { return this[GetOrdinal(pName)]; }
        }

        public int GetOrdinal(string pName)
        {
            int ordinal = Array.IndexOf(Names, pName);
            if (ordinal < 0)
                ordinal = Array.FindIndex(Names, n => string.Equals(n, pName, StringComparison.OrdinalIgnoreCase));
            if (ordinal < 0)
                throw new IndexOutOfRangeException(pName);
            return ordinal;
        }

        public bool Read()
        {
            if (IsClosed)
                throw new InvalidOperationException("Invalid attempt to call Read when reader is closed.");
            if (_current < Rows.Count)
                _current++;
            return _current < Rows.Count;
        }

        public void Close()
        {
            IsClosed = true;
        }

        public void Dispose()
        {
            Close();
        }

        private static object JetValue(SqliteDataReader pReader, int pOrdinal, string pDeclaredType)
        {
            if (pReader.IsDBNull(pOrdinal))
                return DBNull.Value;
            // The text as stored: a date written as a string in the culture's format, or as SQLite's ISO form.
            if (pDeclaredType == "DATETIME")
                return DateTime.Parse(pReader.GetString(pOrdinal), CultureInfo.CurrentCulture);
            object value = pReader.GetValue(pOrdinal);
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
                return (int)(long)value;
            return value;
        }
    }
}
