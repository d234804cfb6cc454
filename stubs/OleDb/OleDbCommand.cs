// Stand-in for System.Data.OleDb.OleDbCommand with Jet's OLE DB provider, which Mono's System.Data.OleDb does
// not implement; runs the statement on the SQLite file of its OleDbConnection through Mono.Data.Sqlite.
// As with Jet, parameters bind by position: each "?" or "@name" of the text, in order, takes the next
// parameter of the collection, whatever its name (a name written twice is two positions). Values as Jet
// takes them: an enum as its number, a string given to a Date/Time column as the date it reads as.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : IDisposable
    {
        private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();

        public OleDbCommand()
        {
            CommandType = CommandType.Text;
        }

        public OleDbCommand(string pCommandText, OleDbConnection pConnection) : this()
        {
            CommandText = pCommandText;
            Connection = pConnection;
        }

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return _parameters; }
        }

        public int ExecuteNonQuery()
        {
            CheckConnection();
            lock (Connection)
            {
                using (SqliteCommand command = Prepare())
                {
                    int rows = command.ExecuteNonQuery();
                    if (Regex.IsMatch(CommandText, @"^\s*(CREATE|ALTER|DROP)\b", RegexOptions.IgnoreCase))
                        Connection.ForgetColumnTypes();
                    return rows;
                }
            }
        }

        /// <summary>Runs the statement (INSERT, UPDATE and DELETE too) and returns its rows, already read.</summary>
        public OleDbDataReader ExecuteReader()
        {
            CheckConnection();
            lock (Connection)
            {
                using (SqliteCommand command = Prepare())
                using (SqliteDataReader reader = command.ExecuteReader())
                    return new OleDbDataReader(reader);
            }
        }

        public void Dispose()
        {
        }

        private void CheckConnection()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The command requires an open and available Connection.");
            if (string.IsNullOrEmpty(CommandText))
                throw new InvalidOperationException("The command text was not set.");
        }

        private SqliteCommand Prepare()
        {
            var columns = new List<string>();
            var command = new SqliteCommand(Translate(CommandText, columns), Connection.Inner);
            for (int i = 0; i < columns.Count && i < _parameters.Count; i++)
            {
                object value = _parameters[i].Value ?? DBNull.Value;
                if (value is Enum)
                    value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
                else if (value is string && Connection.ColumnType(columns[i]) == "DATETIME")
                    value = DateTime.Parse((string)value, CultureInfo.CurrentCulture);
                command.Parameters.Add(new SqliteParameter { Value = value });
            }
            return command;
        }

        /// <summary>
        /// Turns each "?" and "@name" outside quotes into SQLite's positional "?", and notes for each the
        /// column it is given to ("Column = ?" or the INSERT column list), or null.
        /// </summary>
        private static string Translate(string pSql, List<string> pColumns)
        {
            var text = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < pSql.Length; i++)
            {
                char c = pSql[i];
                if (c == '\'')
                    quoted = !quoted;
                else if (!quoted && (c == '?' || (c == '@' && i + 1 < pSql.Length && IsNameChar(pSql[i + 1]))))
                {
                    while (c == '@' && i + 1 < pSql.Length && IsNameChar(pSql[i + 1]))
                        i++;
                    Match column = Regex.Match(text.ToString(), @"(\w+)\s*=\s*$");
                    pColumns.Add(column.Success ? column.Groups[1].Value : null);
                    text.Append('?');
                    continue;
                }
                text.Append(c);
            }

            Match insert = Regex.Match(text.ToString(), @"^\s*INSERT\s+INTO\s+\w+\s*\(([^)]*)\)\s*VALUES\s*\(([^)]*)\)",
                RegexOptions.IgnoreCase);
            if (insert.Success)
            {
                string[] names = insert.Groups[1].Value.Split(',');
                string[] values = insert.Groups[2].Value.Split(',');
                for (int i = 0, p = 0; i < values.Length && i < names.Length && p < pColumns.Count; i++)
                    if (values[i].Trim() == "?")
                        pColumns[p++] = names[i].Trim();
            }
            return text.ToString();
        }

        private static bool IsNameChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }
    }

    public sealed class OleDbParameter
    {
        public OleDbParameter(string pName, object pValue)
        {
            ParameterName = pName;
            Value = pValue;
        }

        public string ParameterName { get; set; }

        public OleDbType OleDbType { get; set; }

        public int Size { get; set; }

        public object Value { get; set; }
    }

    /// <summary>Parameters in the order they bind; names only find a parameter in the collection.</summary>
    public sealed class OleDbParameterCollection
    {
        private readonly List<OleDbParameter> _items = new List<OleDbParameter>();

        public int Count
        {
            get { return _items.Count; }
        }

        public OleDbParameter this[int pIndex]
        {
            get { return _items[pIndex]; }
        }

        public OleDbParameter this[string pName]
        {
            get
            {
                OleDbParameter found = _items.Find(p => string.Equals(p.ParameterName, pName, StringComparison.OrdinalIgnoreCase));
                if (found == null)
                    throw new IndexOutOfRangeException("No parameter named " + pName + ".");
                return found;
            }
        }

        public OleDbParameter AddWithValue(string pName, object pValue)
        {
            return Add(new OleDbParameter(pName, pValue));
        }

        public OleDbParameter Add(string pName, OleDbType pType, int pSize)
        {
            return Add(new OleDbParameter(pName, null) { OleDbType = pType, Size = pSize });
        }

        public OleDbParameter Add(OleDbParameter pParameter)
        {
            _items.Add(pParameter);
            return pParameter;
        }

        public void Insert(int pIndex, OleDbParameter pParameter)
        {
            _items.Insert(pIndex, pParameter);
        }

        public void Remove(OleDbParameter pParameter)
        {
            _items.Remove(pParameter);
        }

        public void Clear()
        {
            _items.Clear();
        }
    }

    public enum OleDbType
    {
        BSTR = 8
    }
}
