// Stand-in for System.Data.OleDb.OleDbDataAdapter with Jet's OLE DB provider, which Mono's System.Data.OleDb
// does not implement: Fill runs its SelectCommand (see OleDbCommand) and loads the rows, with Jet's column
// types (integers Int32, Date/Time DateTime, Yes/No Boolean), into a DataTable.
using System;
using System.Data;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter : IDisposable
    {
        public OleDbDataAdapter(string pSelectCommandText, OleDbConnection pConnection)
        {
            SelectCommand = new OleDbCommand(pSelectCommandText, pConnection);
        }

        public OleDbCommand SelectCommand { get; set; }

        /// <summary>Adds the columns the table lacks and one row per result row; returns the rows added.</summary>
        public int Fill(DataTable pDataTable)
        {
            using (OleDbDataReader reader = SelectCommand.ExecuteReader())
            {
                var ordinals = new int[reader.FieldCount];
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    if (!pDataTable.Columns.Contains(reader.Names[i]))
                        pDataTable.Columns.Add(reader.Names[i], ColumnType(reader, i));
                    ordinals[i] = pDataTable.Columns[reader.Names[i]].Ordinal;
                }
                pDataTable.BeginLoadData();
                foreach (object[] values in reader.Rows)
                {
                    DataRow row = pDataTable.NewRow();
                    for (int i = 0; i < values.Length; i++)
                        row[ordinals[i]] = values[i];
                    pDataTable.Rows.Add(row);
                }
                pDataTable.EndLoadData();
                pDataTable.AcceptChanges();
                return reader.Rows.Count;
            }
        }

        public void Dispose()
        {
        }

        private static Type ColumnType(OleDbDataReader pReader, int pOrdinal)
        {
            switch (pReader.DeclaredTypes[pOrdinal])
            {
                case "INTEGER": return typeof(int);
                case "DATETIME": return typeof(DateTime);
                case "YESNO": return typeof(bool);
                case "TEXT": return typeof(string);
            }
            foreach (object[] row in pReader.Rows)
                if (!(row[pOrdinal] is DBNull))
                    return row[pOrdinal].GetType();
            return typeof(string);
        }
    }
}
