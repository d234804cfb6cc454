/*
 * A grid that, on every resize, stretches its last visible column to fill the width left over by
 * the other visible columns. ForceResize reruns that fitting without an actual size change.
 */
using System.Windows.Forms;
using System.Linq;

namespace Calranex.Unity.Connection.ADListSyncher
{
    public class CustomDataGridView : DataGridView
    {
        public void ForceResize()
        {

            OnResize(new System.EventArgs());
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);

            if (Columns.Count == 0)
            {
                return;
            }

            DataGridViewColumn lastColumn = null;

            foreach (DataGridViewColumn oColumn in Columns)
            {
                if (oColumn.Visible)
                {
                    lastColumn = oColumn;
                }
            }

            if (lastColumn == null)
            {
                return;
            }

            // The column is first sized to its content, so the spare width is measured from its
            // natural width and it can shrink again when the grid narrows.
            lastColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            AutoResizeColumn(lastColumn.Index);
            int widthSum = Columns.Cast<DataGridViewColumn>().Where(oCol => oCol.Visible).Sum(oCol => oCol.Width);

            // For example, a 500-pixel grid with visible columns summing 400 leaves 97, before the
            // scroll bar and row headers are subtracted.
            int availableSpace = (Size.Width - widthSum) - 3;

            if (VerticalScrollBar.Visible)
            {
                availableSpace -= VerticalScrollBar.Width;
            }

            if (RowHeadersVisible)
            {
                availableSpace -= RowHeadersWidth;
            }

            // Resize only if needed
            if (availableSpace > 0)
            {
                int width = lastColumn.Width + availableSpace;
                // Switching off auto-sizing keeps content-based sizing from replacing the width
                // assigned next.
                lastColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                lastColumn.Width = width;
            }

        }
    }
}
