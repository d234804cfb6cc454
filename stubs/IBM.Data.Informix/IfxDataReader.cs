// Stands in for IBM's Informix .NET provider (IBM.Data.Informix): IfxDataReader and IfxDataAdapter,
// reading through Npgsql's reader and data adapter.
using System;
using System.Data;
using Npgsql;

namespace IBM.Data.Informix
{
    /// <summary>
    /// IBM's IfxDataReader is a DbDataReader with typed getters such as GetInt32. This wrapper is
    /// not one and has only the members below, so values come back as objects from the indexers.
    /// </summary>
    public sealed class IfxDataReader : IDisposable
    {
        private readonly NpgsqlDataReader _reader;

        internal IfxDataReader(NpgsqlDataReader pReader)
        {
            _reader = pReader;
        }

        public bool HasRows
        {
            get { return _reader.HasRows; }
        }

        public int FieldCount
        {
            get { return _reader.FieldCount; }
        }

        public bool IsClosed
        {
            get { return _reader.IsClosed; }
        }

        public object this[int pIndex]
        {
            get { return _reader[pIndex]; }
        }

        public object this[string pName]
        {
            get { return _reader[pName]; }
        }

        public bool Read()
        {
            return _reader.Read();
        }

        public string GetName(int pIndex)
        {
            return _reader.GetName(pIndex);
        }

        public bool IsDBNull(int pIndex)
        {
            return _reader.IsDBNull(pIndex);
        }

        public void Close()
        {
            _reader.Close();
        }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }

    public sealed class IfxDataAdapter : IDisposable
    {
        public IfxDataAdapter(IfxCommand pSelectCommand)
        {
            SelectCommand = pSelectCommand;
        }

        public IfxCommand SelectCommand { get; set; }

        public int Fill(DataSet pDataSet)
        {
            using (NpgsqlCommand command = SelectCommand.ToNpgsqlCommand())
            using (var adapter = new NpgsqlDataAdapter(command))
            {
                return adapter.Fill(pDataSet);
            }
        }

        public void Dispose()
        {
        }
    }
}
