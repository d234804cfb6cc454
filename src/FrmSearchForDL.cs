/*
 * Lets the user search Connection distribution lists and hand one back to the caller through
 * public fields. The shared Default instance is shown as a dialog, and each time it becomes
 * visible it resets bCancelHit and focuses the search box. Search runs a lowercase LIKE query
 * against the distribution list view and binds the rows to the grid. OK, or a double-click on a
 * row, copies the current row's four columns into the string fields and closes with OK, and
 * FormClosing then sets bCancelHit from the DialogResult. Callers should check bCancelHit before
 * reading the fields, which keep an earlier pick until it is overwritten.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Calranex.Utility;

namespace Calranex.Unity.Connection.ADListSyncher
{
    /// <summary>
    /// Finds Connection distribution lists whose alias, display name or extension contains the
    /// text typed; OK hands the chosen list back through the public fields.
    /// </summary>
    public partial class FrmSearchForDL
    {
        public bool bCancelHit;
        public string strObjectID;
        public string strDTMFAccessID;
        public string strDisplayName;
        public string strAlias;

        /// <summary>
        /// Shared instance behind Default; the constructor also records the first form built by any
        /// route.
        /// </summary>
        private static FrmSearchForDL _defaultInstance;

        public FrmSearchForDL()
        {
            InitializeComponent();
            if (_defaultInstance == null)
                _defaultInstance = this;
        }

        /// <summary>
        /// The callers read the fields after ShowDialog has closed the dialog, so the shared
        /// instance is kept until it is disposed rather than cleared on FormClosed.
        /// </summary>
        public static FrmSearchForDL Default
        {
            get
            {
                if (_defaultInstance == null)
                {
                    _defaultInstance = new FrmSearchForDL();
                    _defaultInstance.Disposed += DefaultInstance_Disposed;
                }
                return _defaultInstance;
            }
        }

        private static void DefaultInstance_Disposed(object sender, EventArgs e)
        {
            _defaultInstance = null;
        }

        private void FrmSearchForDL_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible) return;
            // Reset on every showing because the shared instance is reused and would otherwise
            // keep the previous outcome.
            bCancelHit = false;
            // Focusing the box with its text selected lets a new search simply replace the last
            // one.
            textSearch.Focus();
            textSearch.SelectAll();
        }

        private void FrmSearchForDL_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK with a chosen list leaves bCancelHit false; Cancel and the window frame set it.
            bCancelHit = DialogResult != DialogResult.OK;
        }

        private void ButtonSearch_Click(object sender, EventArgs e)
        {
            // Example: typing "  Sales " gives "%sales%", and the same value fills all three
            // positional ? parameters, each compared with a lowercased column, so the match
            // ignores case.
            string sLike = "%" + textSearch.Text.Trim().ToLower() + "%";
            DataSet dsLists;
            Cursor = Cursors.WaitCursor;
            DbFetchResult result = GlobalItems.CurrentConnectionServer.DatabaseFunctions.FillDataSetBlocking(
                "SELECT objectid, alias, displayname, dtmfaccessid FROM vw_distributionlist WHERE fn_tolower(alias) LIKE ? OR fn_tolower(displayname) LIKE ? OR fn_tolower(dtmfaccessid) LIKE ? ORDER BY alias",
                out dsLists, false, new object[] { sLike, sLike, sLike });
            Cursor = Cursors.Default;
            if (!result.Successful)
            {
                Logger.Log("(error) searching for distribution lists in FrmSearchForDL:" + result.ErrorDetails, true, true, false, false, false, false, false);
                MessageBox.Show("Search for distribution lists failed: " + result.ErrorDetails);
                // On failure the grid keeps the rows of the previous search.
                return;
            }

            gridLists.DataSource = dsLists.Tables[0];
            labelCount.Text = "Lists found: " + dsLists.Tables[0].Rows.Count;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // CurrentRow is null before any search or when the search returned no rows.
            if (gridLists.CurrentRow == null)
            {
                MessageBox.Show("You must search for and select a distribution list first.");
                return;
            }
            // The grid is bound to a DataTable, so each row's bound item is a DataRowView over
            // that table.
            DataRowView oRow = (DataRowView)gridLists.CurrentRow.DataBoundItem;
            strObjectID = oRow["objectid"].ToString();
            strAlias = oRow["alias"].ToString();
            strDisplayName = oRow["displayname"].ToString();
            strDTMFAccessID = oRow["dtmfaccessid"].ToString();
            // Setting DialogResult closes the modal dialog, and FormClosing then leaves bCancelHit
            // false.
            DialogResult = DialogResult.OK;
        }

        private void GridLists_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the column header, so only a double-click on a data row accepts
            // the selection.
            if (e.RowIndex >= 0) ButtonOK_Click(sender, e);
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
