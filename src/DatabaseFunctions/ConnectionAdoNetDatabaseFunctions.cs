using System;
using System.Data;
using System.Windows.Forms;
using IBM.Data.Informix;

namespace Calranex.Utility
{
    /// <summary>
    /// Runs SQL and stored procedures on a Connection server's directory database over one
    /// connection. SQL takes its values as `?` parameters, in the order of pParams. Calls are taken
    /// one at a time, as the pages also make them from worker threads.
    /// </summary>
    public class ConnectionAdoNetDatabaseFunctions : IDisposable
    {
        private readonly object _lock = new object();
        private readonly IfxConnection _connection;
        private IfxCommand _command;

        /// <summary>
        /// A combo box entry of FillComboBoxWithObjects: shows Text, carries the object's Id.
        /// </summary>
        public class ComboBoxObjectItem
        {
            public ComboBoxObjectItem(string pText, string pId)
            {
                Text = pText;
                Id = pId;
            }

            public string Text { get; private set; }

            public string Id { get; private set; }

            public override string ToString()
            {
                return Text;
            }
        }

        public ConnectionAdoNetDatabaseFunctions(string pConnectionString)
        {
            _connection = new IfxConnection(pConnectionString);
        }

        /// <summary>
        /// Opens the connection; the status tells a refused login from a server not reached.
        /// </summary>
        public ConnectionStatus OpenConnection()
        {
            lock (_lock)
            {
                try
                {
                    _connection.Open();
                    return ConnectionStatus.DatabaseServerConnectionAndAuthenticationGood;
                }
                catch (IfxException ex)
                {
                    Logger.Log("Connection database login failed:" + ex.Message);
                    return ex.NativeError == -951
                        ? ConnectionStatus.DatabaseAuthenticationFailed
                        : ConnectionStatus.DatabaseServerConnectionFailed;
                }
                catch (Exception ex)
                {
                    Logger.Log("Connection database login failed:" + ex.Message);
                    return ConnectionStatus.DatabaseServerConnectionFailed;
                }
            }
        }

        public ConnectionState GetIfxConnectionStatus()
        {
            lock (_lock)
            {
                return _connection.State;
            }
        }

        /// <summary>
        /// Closes and opens the connection again, which frees what the server holds for it.
        /// </summary>
        public bool CycleDatabaseConnection()
        {
            lock (_lock)
            {
                try
                {
                    _connection.Close();
                    _connection.Open();
                    return true;
                }
                catch (Exception ex)
                {
                    Logger.Log("Reopening the Connection database connection failed:" + ex.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Fills a new DataSet with the rows of the query (left empty when it fails). pLogQuery writes
        /// the query to the debug log.
        /// </summary>
        public DbFetchResult FillDataSetBlocking(string pSql, out DataSet pDataSet, bool pLogQuery = false, object[] pParams = null)
        {
            pDataSet = new DataSet();
            if (pLogQuery) Logger.Log("[debug] FillDataSetBlocking query=" + pSql, true);
            lock (_lock)
            {
                try
                {
                    using (IfxCommand command = NewQueryCommand(pSql, pParams))
                    using (var adapter = new IfxDataAdapter(command))
                    {
                        adapter.Fill(pDataSet);
                    }
                    return new DbFetchResult(true, "");
                }
                catch (Exception ex)
                {
                    return Failure("FillDataSetBlocking", pSql, ex);
                }
            }
        }

        /// <summary>
        /// Runs the query and hands back its open reader (null when it fails); the caller closes it
        /// before the next call.
        /// </summary>
        public DbFetchResult FillDataReader(string pSql, out IfxDataReader pDataReader)
        {
            pDataReader = null;
            lock (_lock)
            {
                try
                {
                    using (IfxCommand command = NewQueryCommand(pSql, null))
                    {
                        pDataReader = command.ExecuteReader();
                    }
                    return new DbFetchResult(true, "");
                }
                catch (Exception ex)
                {
                    return Failure("FillDataReader", pSql, ex);
                }
            }
        }

        /// <summary>
        /// The first column of the first row as text, pTrim trimming it; pDefault when there is no
        /// row, the value is null or the query fails.
        /// </summary>
        public string GetSingleValueFromQuery(string pSql, bool pTrim, string pDefault, object[] pParams = null)
        {
            lock (_lock)
            {
                try
                {
                    using (IfxCommand command = NewQueryCommand(pSql, pParams))
                    {
                        object value = command.ExecuteScalar();
                        if (value == null || value == DBNull.Value) return pDefault;
                        return pTrim ? value.ToString().Trim() : value.ToString();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) in GetSingleValueFromQuery:" + ex.Message + "\n\rQuery=" + pSql);
                    return pDefault;
                }
            }
        }

        /// <summary>
        /// The number a COUNT(*) query returns; -1 when it fails.
        /// </summary>
        public long GetCount(string pSql, object[] pParams = null)
        {
            lock (_lock)
            {
                try
                {
                    using (IfxCommand command = NewQueryCommand(pSql, pParams))
                    {
                        return Convert.ToInt64(command.ExecuteScalar());
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) in GetCount:" + ex.Message + "\n\rQuery=" + pSql);
                    return -1;
                }
            }
        }

        /// <summary>
        /// Starts the command that AddCommandParam and ExecuteProc work on: the stored procedure
        /// pProcedureName, or with pStoredProcedure false a plain SQL statement.
        /// </summary>
        public void StartNewCommand(string pProcedureName, bool pStoredProcedure = true)
        {
            lock (_lock)
            {
                _command = new IfxCommand(pProcedureName, _connection)
                {
                    CommandType = pStoredProcedure ? CommandType.StoredProcedure : CommandType.Text
                };
            }
        }

        public void AddCommandParam(string pParamName, IfxType pIfxType, string pValue)
        {
            lock (_lock)
            {
                _command.Parameters.Add(pParamName, pIfxType).Value = pValue;
            }
        }

        public DbFetchResult ExecuteProc()
        {
            string returnValue;
            return ExecuteProc(out returnValue);
        }

        /// <summary>
        /// Runs the command started by StartNewCommand; pReturnValue is the value the procedure
        /// returns (the new object's id for the create procedures), empty when none.
        /// </summary>
        public DbFetchResult ExecuteProc(out string pReturnValue)
        {
            pReturnValue = "";
            lock (_lock)
            {
                try
                {
                    object value = _command.ExecuteScalar();
                    if (value != null && value != DBNull.Value) pReturnValue = value.ToString().Trim();
                    return new DbFetchResult(true, "");
                }
                catch (Exception ex)
                {
                    return Failure("ExecuteProc", _command.CommandText, ex);
                }
            }
        }

        /// <summary>
        /// Fills the combo box with the objects of a table or view: pTextColumn is shown, pIdColumn
        /// is kept with it (see GetIdFromCurrentComboBoxItem). pSort orders by the text; a
        /// pFilterColumn keeps the rows whose value is pFilterValue; pSelectFirst selects the first entry.
        /// </summary>
        public bool FillComboBoxWithObjects(ComboBox pComboBox, string pTableName, string pTextColumn, string pIdColumn,
            bool pSort, string pFilterColumn, string pFilterValue, bool pSelectFirst)
        {
            string sql = "SELECT " + pTextColumn + ", " + pIdColumn + " FROM " + pTableName;
            object[] parameters = null;
            if (!string.IsNullOrEmpty(pFilterColumn))
            {
                sql += " WHERE " + pFilterColumn + "=?";
                parameters = new object[] { pFilterValue };
            }
            if (pSort) sql += " ORDER BY " + pTextColumn;

            pComboBox.Items.Clear();
            DataSet dataSet;
            DbFetchResult result = FillDataSetBlocking(sql, out dataSet, false, parameters);
            if (!result.Successful)
            {
                Logger.Log("(error) filling combo box from " + pTableName + ":" + result.ErrorDetails);
                return false;
            }
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                pComboBox.Items.Add(new ComboBoxObjectItem(row[0].ToString(), row[1].ToString()));
            }
            if (pSelectFirst && pComboBox.Items.Count > 0) pComboBox.SelectedIndex = 0;
            return true;
        }

        /// <summary>
        /// The object id of the entry selected in a combo box that FillComboBoxWithObjects filled;
        /// empty when none is selected.
        /// </summary>
        public static string GetIdFromCurrentComboBoxItem(ComboBox pComboBox)
        {
            var item = pComboBox.SelectedItem as ComboBoxObjectItem;
            return item == null ? "" : item.Id;
        }

        /// <summary>
        /// An extension holds digits only, at most pMaxLength of them (0: no limit); blank is valid
        /// with pAllowBlank. When invalid, pShowMessage says why in a message box (not while pop-ups
        /// are suppressed).
        /// </summary>
        public static bool IsValidExtension(string pExtension, int pMaxLength, bool pAllowBlank, bool pShowMessage)
        {
            string text = pExtension ?? "";
            string problem = null;
            if (text.Trim().Length == 0)
            {
                if (!pAllowBlank) problem = "An extension is required.";
            }
            else
            {
                foreach (char c in text)
                {
                    if (c < '0' || c > '9') problem = "An extension can contain digits only.";
                }
                if (problem == null && pMaxLength > 0 && text.Length > pMaxLength)
                    problem = "An extension can be at most " + pMaxLength + " digits long.";
            }

            if (problem == null) return true;
            if (pShowMessage && !Logger.SuppressPopups) MessageBox.Show(problem, "Invalid extension");
            return false;
        }

        public static int IntFromBool(bool pValue)
        {
            return pValue ? 1 : 0;
        }

        public void Dispose()
        {
            lock (_lock)
            {
                _connection.Dispose();
            }
        }

        private IfxCommand NewQueryCommand(string pSql, object[] pParams)
        {
            var command = new IfxCommand(pSql, _connection);
            if (pParams != null)
            {
                foreach (object value in pParams)
                {
                    command.Parameters.Add(new IfxParameter("", value ?? DBNull.Value));
                }
            }
            return command;
        }

        private static DbFetchResult Failure(string pMethodName, string pSql, Exception pException)
        {
            Logger.Log("[debug] " + pMethodName + " failed:" + pException.Message + "\n\rQuery=" + pSql, true);
            return new DbFetchResult(false, pException.Message);
        }
    }
}
