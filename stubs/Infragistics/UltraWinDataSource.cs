// Stands in for Infragistics.Win.UltraWinDataSource (a commercial control suite no registry serves):
// an in-memory data source whose band columns and rows are kept in a DataTable that UltraGrid shows.
using System;
using System.ComponentModel;
using System.Data;

namespace Infragistics.Win.UltraWinDataSource
{
    public class UltraDataSource : Component, ISupportInitialize
    {
        public UltraDataSource()
        {
            Band = new UltraDataBand(Table);
            Rows = new UltraDataRowsCollection(Table);
        }

        public UltraDataSource(IContainer pContainer) : this()
        {
            pContainer?.Add(this);
        }

        internal DataTable Table { get; } = new DataTable("Band 0");

        public bool AllowAdd { get; set; } = true;
        public bool AllowDelete { get; set; } = true;
        public UltraDataBand Band { get; }
        public UltraDataRowsCollection Rows { get; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class UltraDataBand
    {
        internal UltraDataBand(DataTable pTable)
        {
            Columns = new UltraDataColumnsCollection(pTable);
        }

        public DefaultableBoolean AllowAdd { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public UltraDataColumnsCollection Columns { get; }
    }

    public class UltraDataColumn
    {
        public UltraDataColumn(string pKey)
        {
            Key = pKey;
        }

        public string Key { get; }
        /// <summary>
        /// This setting is kept but not applied, so the column stays writable. In Infragistics, a
        /// ReadOnly column's cells cannot be edited.
        /// </summary>
        public DefaultableBoolean ReadOnly { get; set; }
    }

    public class UltraDataColumnsCollection
    {
        private readonly DataTable _table;

        internal UltraDataColumnsCollection(DataTable pTable)
        {
            _table = pTable;
        }

        public void AddRange(object[] pColumns)
        {
            foreach (UltraDataColumn oColumn in pColumns)
                _table.Columns.Add(oColumn.Key, typeof(string));
        }
    }

    public class UltraDataRow
    {
        private readonly DataRow _row;

        internal UltraDataRow(DataRow pRow)
        {
            _row = pRow;
        }

        public void SetCellValue(string pKey, object pValue)
        {
            _row[pKey] = pValue ?? DBNull.Value;
        }
    }

    public class UltraDataRowsCollection
    {
        private readonly DataTable _table;

        internal UltraDataRowsCollection(DataTable pTable)
        {
            _table = pTable;
        }

        public int Count => _table.Rows.Count;

        /// <summary>
        /// A row added after binding appears in UltraGrid only after its DataSource is set again.
        /// Infragistics shows it at once.
        /// </summary>
        public UltraDataRow Add()
        {
            DataRow oRow = _table.NewRow();
            _table.Rows.Add(oRow);
            return new UltraDataRow(oRow);
        }

        public void Clear()
        {
            _table.Rows.Clear();
        }
    }
}
