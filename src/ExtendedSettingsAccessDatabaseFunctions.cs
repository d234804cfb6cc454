/*
 * Keeps one shared, already-open OLE DB connection to an Access settings database and runs every
 * read and write of domain controller logins, list pairings, schedule sets, search rules and email
 * notification settings through it. AttachToDatabase must be called first. Every other method
 * checks that the connection is set and open, then builds a fresh OleDbCommand or OleDbDataAdapter
 * for the call. OLE DB binds parameters by position, so each method adds its values in the order
 * their markers appear in the SQL. Four writers serialize on a shared lock; the rest run without
 * it. Most handled failures are logged and surface as false returns or default out values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Calranex.Utility;
using System.Data.OleDb;
using System.Data;


namespace Calranex.Unity.Connection.ADListSyncher
{
    /// <summary>
    /// All database functions that are related to connection synch should go in this class.
    /// class reuses the existing MDB Settings file functions.
    /// </summary>
    public static class ExtendedSettingsAccessDatabaseFunctions
    {
        /// <summary>
        /// Monitor gate for the four writers that call TryEnter with a 5000 ms timeout:
        /// AddDomainControllerLoginInfo, AddListParingInfo, UpdateScheduleSetNameToCxnPDLs and
        /// AddPropertySetInfo. The deletes, schedule set writes and email settings save do not take
        /// it, so they are not ordered against those writers. The existence checks that a locked
        /// writer calls do not take it either, so no nested locking arises.
        /// </summary>
        private static readonly object LockObject = new object();

        /// <summary>
        /// The single connection used by every method. Only AttachToDatabase sets it, and nothing
        /// here opens, closes or replaces it, so the caller owns it and must keep it open. Once it
        /// is closed, each method logs and returns its failure value or default outputs.
        /// </summary>
        private static OleDbConnection _accessOleConnection;

        /// <summary>
        /// Attaches this class to the open accessdatabase file.
        /// </summary>
        /// <returns></returns>
        public static bool AttachToDatabase(OleDbConnection pAccessOleConnection)
        {
            // After the first successful attach, later calls return true without looking at the
            // argument. A different or even null connection passed later is ignored, and the first
            // one stays in use.
            if (_accessOleConnection != null)
                return true;

            if (pAccessOleConnection == null)
            {
                Logger.Log("(error) null OleDBConnection object passed to ExtendedSettingsAccessDatabaseFunctions", true, true,
                    false,
                    false, true, false, false);
                return false;
            }

            // Only a connection that is already open is accepted. This class never calls Open, so
            // a closed connection is refused with false rather than stored for later.
            if (pAccessOleConnection.State != ConnectionState.Open)
            {
                Logger.Log("(error) closed OleDBConnection object passed to ExtendedSettingsAccessDatabaseFunctions", true, true,
                    false,
                    false, true, false, false);
                return false;
            }

            _accessOleConnection = pAccessOleConnection;
            return true;
        }

        /// <summary>
        /// Add Domain Conotoller login information to the MDBSettings database.
        /// </summary>
        /// <param name="pConnectionServerName"></param>
        /// <param name="pDomainControllerName"></param>
        /// <param name="pDcLogin"></param>
        /// <param name="pDcPassword"></param>
        public static void AddDomainControllerLoginInfo(string pConnectionServerName, string pDomainControllerName,
            string pDcLogin,
            string pDcPassword)
        {
            // Without an attached, open connection nothing is written. Because the method returns
            // void, the log entry is the only trace of the failure the caller gets.
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.Log("(error) MDB settings database is not open - AddDomainControllerLoginInfo call aborted in ExtendedAccessatabaseFunctions.cs",
                    true, true,
                    false, false,
                    true, false, false);
                return;
            }

            // All four values are required. A null or empty one, for example an empty password,
            // stops the call before the lock is taken, so a partial credential row is never
            // written.
            if (String.IsNullOrEmpty(pConnectionServerName) || string.IsNullOrEmpty(pDomainControllerName) ||
                string.IsNullOrEmpty(pDcLogin) || string.IsNullOrEmpty(pDcPassword))
            {
                Logger.Log(
                    "(error) one or more empty parameters passed to AddDomainControllerLoginInfo on ExtendAccessDatabaseFunctions.cs which is invalid. Domain controller information not added to settings database.",
                    true, true,
                    false, false,
                    false, false, false);
                return;
            }

            // Waits up to 5000 ms for the shared writer lock. If another writer holds it longer,
            // the credentials are dropped with only a log entry. Once the lock is taken, the
            // try/finally below releases it on every exit.
            if (!Monitor.TryEnter(LockObject,
                5000))
            {
                Logger.Log("Could not get lock to update settings.mdb file in AddDomainControllerLoginInfo",
                    true, true,
                    false, false,
                    true, false, false);
                return;
            }

            try
            {
                // One command carries the same six parameters for either the UPDATE or the INSERT.
                // Only its CommandText is chosen after the existence check.
                using (var dcInfooleOleDbCommand = new OleDbCommand())
                {
                    dcInfooleOleDbCommand.Connection = _accessOleConnection;
                    dcInfooleOleDbCommand.CommandType = CommandType.Text;
                    // Values are added in exactly the column order both statements use, because
                    // OLE DB ignores the @ names and binds by position. The Windows user name of
                    // the running process is stored next to the domain login.
                    dcInfooleOleDbCommand.Parameters.AddWithValue("@WindowsLoginName", Environment.UserName);
                    dcInfooleOleDbCommand.Parameters.AddWithValue("@Login", pDcLogin);
                    // PWHash holds the output of the shared Encrypt helper. GetDcServerLoginInfo
                    // reverses it with Decrypt, so the two must stay paired if either changes.
                    dcInfooleOleDbCommand.Parameters.AddWithValue("@PWHash",
                        Calranex.Utility.SettingsAccessDatabaseFunctions.Encrypt(pDcPassword));
                    // Stored as the current culture's general short date and short time pattern
                    // ("g"), which has no seconds. FillInDropDownDcServerList sorts on this
                    // column.
                    dcInfooleOleDbCommand.Parameters.AddWithValue("@LastConnectTime", DateTime.Now.ToString("g"));
                    dcInfooleOleDbCommand.Parameters.AddWithValue("@CxNServerName", pConnectionServerName);
                    dcInfooleOleDbCommand.Parameters.AddWithValue("@DomainController", pDomainControllerName);

                    // Upsert keyed on the domain controller name: a matching row is overwritten,
                    // otherwise a new one is inserted. The existence check runs on the same
                    // connection while this method holds the lock.
                    if (DoesDcServerExistInSettingDatabase(pDomainControllerName))
                    {
                        // Six markers line up with the six parameters: five SET values, then
                        // DomainController in the WHERE clause. That is why the DomainController
                        // value was added last.
                        dcInfooleOleDbCommand.CommandText =
                            "UPDATE DCSERVERS Set WindowsLoginName = @WindowsLoginName, Login = @Login, PWHash = @PWHash, LastConnectTime = @LastConnectTime, CxNServerName = @CxNServerName WHERE DomainController = @DomainController";
                        try
                        {
                            dcInfooleOleDbCommand.ExecuteNonQuery();
                        }
                        catch (Exception exception)
                        {
                            // Any exception from the update breaks into an attached debugger and
                            // is then logged. The finally block still releases the lock.
                            if (Debugger.IsAttached)
                                Debugger.Break();

                            Logger.Log(
                                "Error updating Domain Controller information in AddDomainControllerLoginInfo on ExtendedAccessDatabatseFunctions:" +
                                exception.Message,
                                true, true,
                                false, false,
                                false, false, false);
                        }
                    }
                    else
                    {
                        // Same six parameters, bound to the six ? markers in column order. No
                        // reordering is needed because the WHERE value is now just the last
                        // column.
                        dcInfooleOleDbCommand.CommandText =
                            "INSERT INTO DCSERVERS (WindowsLoginName, Login, PWHash, LastConnectTime, CxNServerName, DomainController) VALUES (?,?,?,?,?,?)";
                        try
                        {
                            dcInfooleOleDbCommand.ExecuteNonQuery();
                        }
                        catch (InvalidOperationException operationException)
                        {
                            // Only InvalidOperationException is handled for the insert. Any other
                            // exception leaves the method after the finally block releases the
                            // lock.
                            Logger.Log(
                                "Error adding new Domain Controller information in AddDomainControllerLoginInfo on ExtendedAccessDatabatseFunctions:" +
                                operationException.Message,
                                true, true,
                                false, false,
                                false, false, false);
                        }
                    }
                }
            }
            finally
            {
                // Runs on every exit from the try, so neither a failed update nor a failed insert
                // leaves the writer lock held.
                Monitor.Exit(LockObject);
            }
        }


        /// <summary>
        /// Fills in supplied string output references with the Domain Controller name, login and password from the optional Dc Login
        /// function if any information available.
        /// </summary>
        /// <param name="pDcServerName"></param>
        /// <param name="pDcLoginName"></param>
        /// <param name="pDcPassword"></param>
        /// <returns></returns>
        public static bool GetDcServerLoginInfo(string pDcServerName, out string pDcLoginName, out string pDcPassword)
        {
            // Both out strings start empty, so the caller receives defined values even when the
            // method returns early.
            pDcLoginName = "";
            pDcPassword = "";
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.ProcessError("connection not open to the MDBSettings database",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            // An empty server name is reported through ProcessError with the method and type names
            // taken from reflection, the same reporting path the connection check uses.
            if (String.IsNullOrEmpty(pDcServerName))
            {
                Logger.ProcessError(
                    "Empty DC server name passed into GetDCServerLoginInfo on ExtendedAccessDatabaseFunctions.cs",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            using (var dcOleDbCommand = new OleDbCommand())
            {
                dcOleDbCommand.Connection = _accessOleConnection;
                dcOleDbCommand.CommandType = CommandType.Text;
                // The single value is given an explicit BSTR type of up to 255 characters rather
                // than an inferred type. It binds to the one marker in the WHERE clause.
                dcOleDbCommand.Parameters.Add("@DomainController", OleDbType.BSTR, 255).Value = pDcServerName;
                dcOleDbCommand.CommandText = "SELECT * FROM DCServers WHERE DomainController=@DomainController";

                OleDbDataReader dcdataReader;
                try
                {
                    dcdataReader = dcOleDbCommand.ExecuteReader();
                }
                catch (InvalidOperationException operationException)
                {
                    Logger.ProcessError(
                        operationException.ToString(),
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                    return false;
                }

                // Only the first matching row is read. When no row matches, the method still
                // returns true with both out strings empty, so callers must test the login for
                // emptiness to learn whether credentials were stored.
                if (dcdataReader != null && dcdataReader.HasRows)
                {
                    dcdataReader.Read();
                    pDcLoginName = dcdataReader["Login"].ToString();
                    // Decrypt reverses the Encrypt applied when AddDomainControllerLoginInfo saved
                    // the password.
                    pDcPassword = Calranex.Utility.SettingsAccessDatabaseFunctions.Decrypt(dcdataReader["PWHash"].ToString());
                }

                // The reader is released inside the using block, before the command itself is
                // disposed.
                dcdataReader.Dispose();
            }
            return true;
        }


        /// <summary>
        /// Returns true or false if the Domain Controoler is already in the MDBSettings.mdb file.
        /// </summary>
        /// <param name="pDcServerName"></param>
        /// <returns></returns>
        public static bool DoesDcServerExistInSettingDatabase(string pDcServerName)
        {
            // Returns false both for a closed connection and for "not found". Callers such as
            // AddDomainControllerLoginInfo therefore treat a database problem as a missing row and
            // take the insert path.
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.ProcessError("connection not open to the MDBSettings object",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            // An empty name returns false without any log entry, unlike the other guards in this
            // class.
            if (String.IsNullOrEmpty(pDcServerName))
            {
                return false;
            }

            using (var dcOleDbCommand = new OleDbCommand())
            {
                dcOleDbCommand.Connection = _accessOleConnection;
                dcOleDbCommand.CommandType = CommandType.Text;
                // The name binds to the single marker. Only whether rows exist matters; the
                // selected columns are never read.
                dcOleDbCommand.Parameters.AddWithValue("@DomainController", pDcServerName);
                dcOleDbCommand.CommandText = "SELECT * FROM DCServers WHERE DomainController=@DomainController";

                OleDbDataReader reader;
                try
                {
                    reader = dcOleDbCommand.ExecuteReader();
                }
                catch (InvalidOperationException e)
                {
                    Logger.ProcessError(e.ToString(),
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                    return false;
                }

                if (reader == null)
                {
                    return false;
                }

                // HasRows answers the question without reading a row. The value is captured before
                // the reader is disposed so the return does not depend on a disposed reader.
                var ret = reader.HasRows;
                reader.Dispose();
                return ret;
            }
        }


        /// <summary>
        /// Fills in out the passed in comboBox control with all of the known Domain controller servers 
        /// in the database in order by last connect time in descending order (most recently used on top)
        /// </summary>
        /// <param name="pComboBoxControl"></param>
        public static void FillInDropDownDcServerList(ComboBox pComboBoxControl)
        {
            // The control is checked before the connection, so a null control is reported even
            // when the database is also closed.
            if (pComboBoxControl == null)
            {
                Logger.Log(
                    "(error) null parameter passed for pComboBoxControl in FillInDropDownServerList on SettingsAccessDatabaseFunctions",
                    true, true,
                    false, false,
                    false, false, false);
                return;
            }

            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.Log(
                    "(error) MDB settings database is not open - FillInDropDownDCServerList call aborted in ExtendedSettingsAccessDatabaseFunctions",
                    true, true,
                    false, false,
                    true, false, false);

                return;
            }

            // The query has no parameters. The command only returns the DomainController column,
            // which becomes the list items.
            using (var dcOleDbCommand = new OleDbCommand())
            {
                dcOleDbCommand.Connection = _accessOleConnection;
                dcOleDbCommand.CommandType = CommandType.Text;
                // Names come back with the most recent LastConnectTime first.
                // AddDomainControllerLoginInfo refreshes that value on every save, so the last
                // saved controller tops the list.
                dcOleDbCommand.CommandText = "SELECT DomainController FROM DCServers ORDER BY LastConnectTime DESC";

                OleDbDataReader dataReader;
                try
                {
                    dataReader = dcOleDbCommand.ExecuteReader();
                }
                catch (InvalidOperationException operationException)
                {
                    Logger.Log(
                        "(error) in FillInDropDownDCServerList on ExtendedSettingsAccessDatabaseFunctions:" + operationException.Message,
                        true, true,
                        false, false,
                        true, false, false);
                    return;
                }

                // Items are cleared only after the query succeeded, so a failed query leaves the
                // previous list in place.
                pComboBoxControl.Items.Clear();
                if (dataReader != null && dataReader.HasRows)
                {
                    while (dataReader.Read())
                    {
                        // Each item is the raw column value object, not a converted string. Any
                        // code that reads the items should expect the provider's type.
                        pComboBoxControl.Items.Add(dataReader[0]);
                    }

                    // When at least one row came back, the first entry, the newest, is selected.
                    // With no rows the list stays empty and the selection is left alone.
                    pComboBoxControl.SelectedIndex = 0;
                }

                if (dataReader != null) dataReader.Dispose();
            }
        }


        /// <summary>
        /// Fills in out the passed in comboBox control with all of the known connection CxPDL for the active server
        /// </summary>
        /// <param name="pComboBoxControl"></param>
        public static void FillInDropDownCxnPDLSets(ComboBox pComboBoxControl, string CxnServerName)
        {
            // Follows the same pattern as FillInDropDownDcServerList but lists the schedule set
            // names stored for one server. The server name is not validated. There is no ORDER BY,
            // so items appear in whatever order the database returns them.
            if (pComboBoxControl == null)
            {
                Logger.Log(
                    "(error) null parameter passed for pComboBoxControl in FillInDropDownServerList on SettingsAccessDatabaseFunctions",
                    true, true,
                    false, false,
                    false, false, false);
                return;
            }

            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.Log(
                    "(error) MDB settings database is not open - FillInDropDownDCServerList call aborted in ExtendedSettingsAccessDatabaseFunctions",
                    true, true,
                    false, false,
                    true, false, false);

                return;
            }

            using (var dcOleDbCommand = new OleDbCommand())
            {
                dcOleDbCommand.Connection = _accessOleConnection;
                dcOleDbCommand.CommandType = CommandType.Text;
                // The server name binds to the only marker in the query.
                dcOleDbCommand.Parameters.AddWithValue("@ConnectionServerName", CxnServerName);
                dcOleDbCommand.CommandText = "SELECT ScheduleSetName FROM ScheduleSetNameList WHERE ConnectionServerName=@ConnectionServerName";

                OleDbDataReader dataReader;
                try
                {
                    dataReader = dcOleDbCommand.ExecuteReader();
                }
                catch (InvalidOperationException operationException)
                {
                    Logger.Log(
                        "(error) in FillInDropDownDCServerList on ExtendedSettingsAccessDatabaseFunctions:" + operationException.Message,
                        true, true,
                        false, false,
                        true, false, false);
                    return;
                }

                // Cleared only after a successful query; on failure the old items remain.
                pComboBoxControl.Items.Clear();
                if (dataReader != null && dataReader.HasRows)
                {
                    while (dataReader.Read())
                    {
                        pComboBoxControl.Items.Add(dataReader[0]);
                    }

                    // Selects the first schedule set only when at least one row came back.
                    pComboBoxControl.SelectedIndex = 0;
                }

                if (dataReader != null) dataReader.Dispose();
            }
        }


        /// <summary>
        /// Returns true if a schedule set with the given name exists for the given Connection server.
        /// </summary>
        /// <param name="pSSetName"></param>
        /// <param name="pConnectionServerName"></param>
        /// <returns></returns>
        public static bool IsSSetExistsWithName(string pSSetName, string pConnectionServerName)
        {
            // The result stays false on every early and error path. False therefore means either
            // "no such set" or a logged failure.
            var ret = false;
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.Log(
                    "(error) MDB settings database is not open - FillInDropDownDCServerList call aborted in ExtendedSettingsAccessDatabaseFunctions",
                    true, true,
                    false, false,
                    true, false, false);

                return false;
            }

            // Only the set name is validated; the server name is bound as given.
            if (String.IsNullOrEmpty(pSSetName))
            {
                Logger.Log(
                    "(error) empty schedule set name passed to IsScheduleSetExists on ExtendAccessDatabaseFunctions.cs which is invalid.",
                    true, true,
                    false, false,
                    false, false, false);
                return false;
            }


            OleDbDataReader reader;
            using (var listPairingOleDbCommand = new OleDbCommand())
            {
                listPairingOleDbCommand.Connection = _accessOleConnection;
                listPairingOleDbCommand.CommandType = CommandType.Text;
                // Server first, then set name, matching the order of the two markers in the WHERE
                // clause.
                listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionServerName", pConnectionServerName);
                listPairingOleDbCommand.Parameters.AddWithValue("@ScheduleDefaultSet", pSSetName);
                listPairingOleDbCommand.CommandText =
                    "SELECT COUNT(*) FROM ScheduleSetNameList WHERE ConnectionServerName=@ConnectionServerName AND ScheduleSetName=@ScheduleDefaultSet";

                try
                {
                    reader = listPairingOleDbCommand.ExecuteReader();
                }
                catch (InvalidOperationException operationException)
                {
                    Logger.Log(
                        "(error) fetching server pairing information on DoesListPairingExist on ExtendedAccessDatabaseFunctions:" +
                        operationException.Message,
                        true, true,
                        false, false,
                        false, false, false);
                    return false;
                }

                if (reader == null)
                {
                    return false;
                }

                // COUNT(*) yields exactly one row, so Read succeeds whenever the query ran. The
                // result is true only for a count of exactly one: 0 gives false, and a name stored
                // twice for the same server (count 2) also gives false.
                if (reader.Read())
                {
                    try
                    {
                        //if count is 1, this means that the settings table exists with the given parameters passed into function...
                        if ((Int32)reader[0] == 1)
                        {
                            ret = true;
                        }
                        //None fault finding exception - simply means that list does not exist...
                    }
                    catch (Exception e)
                    {
                        // The unboxing cast to Int32 throws if the provider returns the count as
                        // another type. That case is logged and the method returns false.
                        Logger.Log(
                            "(error) fetching count from data reader in DoesListPairingExist on ExtendedAccessDatabaseFunctions.cs:" +
                            e.Message,
                            true, true,
                            false, false,
                            false, false, false);
                    }
                }
            }
            // Reached only with a reader that was created, since the null and exception paths
            // returned earlier. It is disposed after the command's using block has ended.
            reader.Dispose();
            return ret;
        }

        /// <summary>
        /// passsed is table dataset filled with the Schedule ID and Schedule Name with respect to the Selected CxN Server Name.
        /// </summary>
        /// <param name="pConnectionServerName"></param>
        /// <returns></returns>
        public static bool GetAllSSetForCxn(string pConnectionServerName, out DataTable pdtTemp)
        {
            var ret = false;
            // The out table is created before any check, so callers always get a non-null
            // DataTable, empty when the method returns false.
            pdtTemp = new DataTable();
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.Log(
                    "(error) MDB settings database is not open - FillInDropDownDCServerList call aborted in ExtendedSettingsAccessDatabaseFunctions",
                    true, true,
                    false, false,
                    true, false, false);

                return false;
            }

            // An empty server name is refused before any query runs, leaving the table empty and
            // the result false.
            if (string.IsNullOrEmpty(pConnectionServerName))
            {
                Logger.Log(
                    "(error) empty Connection server name passed to GetAllSSetForCxn on ExtendAccessDatabaseFunctions.cs which is invalid.",
                    true, true,
                    false, false,
                    false, false, false);
                return false;
            }

            // The adapter's query uses a ? marker. The name given to the parameter below is only a
            // label, and the value binds by position. Fill runs on the shared open connection and
            // leaves it open.
            using (OleDbDataAdapter data = new OleDbDataAdapter("SELECT * FROM ScheduleSetNameList WHERE ConnectionServerName=?", _accessOleConnection))
            {
                data.SelectCommand.Parameters.AddWithValue("@ConnectionServerName", pConnectionServerName);
                try
                {
                    // A server with no schedule sets still succeeds: the table gets its column
                    // schema and zero rows, and the method returns true.
                    data.Fill(pdtTemp);
                    ret = true;
                }
                catch (InvalidOperationException operationException)
                {
                    // Only InvalidOperationException from Fill is caught and logged. Other
                    // exceptions leave the method.
                    Logger.Log(
                        "(error) fetching schedule set pairing information on GetAllSSetForCxn on ExtendedAccessDatabaseFunctions:" +
                        operationException.Message,
                        true, true,
                        false, false,
                        false, false, false);
                }
            }
            return ret;
        }

        /// <summary>
        /// Fills in the schedule set id for the given schedule set name on the given Connection server.
        /// </summary>
        /// <param name="pSSetName"></param>
        /// <param name="pSSetID"></param>
        /// <param name="pConnectionServerName"></param>
        /// <returns></returns>
        public static bool GetSSetIDWithSSetName(string pSSetName, out int pSSetID, string pConnectionServerName)
        {
            var ret = false;
            // -1 means "not found" and stays -1 on every path that returns false.
            pSSetID = -1;
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.Log(
                    "(error) MDB settings database is not open - FillInDropDownDCServerList call aborted in ExtendedSettingsAccessDatabaseFunctions",
                    true, true,
                    false, false,
                    true, false, false);

                return false;
            }

            // Only the set name is validated; the server name is bound as given.
            if (String.IsNullOrEmpty(pSSetName))
            {
                Logger.Log(
                    "(error) empty schedule set name passed to IsScheduleSetExists on ExtendAccessDatabaseFunctions.cs which is invalid.",
                    true, true,
                    false, false,
                    false, false, false);
                return false;
            }


            OleDbDataReader reader;
            using (var listPairingOleDbCommand = new OleDbCommand())
            {
                listPairingOleDbCommand.Connection = _accessOleConnection;
                listPairingOleDbCommand.CommandType = CommandType.Text;
                // Server then set name, in the order of the WHERE clause markers.
                listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionServerName", pConnectionServerName);
                listPairingOleDbCommand.Parameters.AddWithValue("@ScheduleDefaultSet", pSSetName);
                listPairingOleDbCommand.CommandText =
                    "SELECT ScheduleSetID FROM ScheduleSetNameList WHERE ConnectionServerName=@ConnectionServerName AND ScheduleSetName=@ScheduleDefaultSet";

                try
                {
                    reader = listPairingOleDbCommand.ExecuteReader();
                }
                catch (InvalidOperationException operationException)
                {
                    Logger.Log(
                        "(error) fetching server pairing information on DoesListPairingExist on ExtendedAccessDatabaseFunctions:" +
                        operationException.Message,
                        true, true,
                        false, false,
                        false, false, false);
                    return false;
                }

                if (reader == null)
                {
                    return false;
                }

                // Only the first matching row is used. If several rows share the name on the same
                // server, the first ID the database returns wins.
                if (reader.Read())
                {
                    try
                    {
                        // The query selects one column, so FieldCount is 1 whenever a row was
                        // read.
                        if (reader.FieldCount == 1)
                        {
                            // Convert.ToInt32 accepts whatever numeric type the provider returns
                            // for the ID column, unlike the direct Int32 casts used for counts
                            // elsewhere. A DBNull value throws and is logged by the catch below,
                            // leaving the ID at -1.
                            pSSetID = Convert.ToInt32(reader["ScheduleSetID"]);
                            ret = true;
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log(
                            "(error) fetching count from data reader in DoesListPairingExist on ExtendedAccessDatabaseFunctions.cs:" +
                            e.Message,
                            true, true,
                            false, false,
                            false, false, false);
                    }
                }
            }
            // Disposed after the command's using block; the null and exception paths returned
            // before getting here.
            reader.Dispose();

            return ret;
        }




        /// <summary>
        /// Adds list pairing information to the AccessDatabase settings database, if the object already 
        /// found in the server (please send the server name as well as connection id), it will update
        /// instead of adding a new object. The unique ID constraint is based on the object ID of the distribution 
        /// list in connection. This is wierd particular situation where you would have multiple lists between the same
        /// set and server pair, but whatever, its the best decision.
        /// </summary>
        public static void AddListParingInfo(string pConnectionServerName, string pDomainControllerName,
            string pAdListDn,
            string pAdListDisplayName,
            string pConnectionDistribtuionListObjectId, string pConnectionDistributionListAlias,
            string pConnectionDistributionListDisplayName,
            MembershipSyncMode pSynchMode, MembershipType pMemberType, int pSSetId)
        {
            // Without an open connection the pairing is not stored, and the void return gives the
            // caller only the log entry.
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.Log("(error) MDB settings database is not open - AddListParingInfo call aborted in ExtendedAccessatabaseFunctions.cs",
                    true, true,
                    false, false,
                    true, false, false);
                return;
            }

            // Server, domain controller, AD list DN and list object ID are required. The alias and
            // both display names may be empty.
            if (String.IsNullOrEmpty(pConnectionServerName) || String.IsNullOrEmpty(pDomainControllerName) ||
                String.IsNullOrEmpty(pAdListDn) || String.IsNullOrEmpty(pConnectionDistribtuionListObjectId))
            {
                Logger.Log(
                    "(error) one or more empty parameters passed to AddListParingInfo on ExtendAccessDatabaseFunctions.cs which is invalid. List pairing information not added to settings database.",
                    true, true,
                    false, false,
                    false, false, false);
                return;
            }

            // The schedule set ID must be at least 1. For example, the -1 that
            // GetSSetIDWithSSetName returns when no set is found stops the write here.
            if (pSSetId < 1)
            {
                Logger.Log(
                    "(error) invalid schedule set id passed to AddListParingInfo on ExtendAccessDatabaseFunctions.cs List pairing information not added to settings database.",
                    true, true,
                    false, false,
                    false, false, false);
                return;
            }

            // Same 5000 ms writer lock as the other locked writers. Timing out drops the pairing
            // with only a log entry.
            if (!Monitor.TryEnter(LockObject,
                5000))
            {
                Logger.Log("Could not get lock to update settings.mdb file in AddListParingInfo",
                    true, true,
                    false, false,
                    true, false, false);
                return;
            }

            try
            {
                // One command carries all eleven values for either branch. Only the order of
                // ScheduleSetID and the CommandText differ between the UPDATE and the INSERT.
                using (var listPairingOleDbCommand = new OleDbCommand())
                {
                    listPairingOleDbCommand.Connection = _accessOleConnection;
                    listPairingOleDbCommand.CommandType = CommandType.Text;
                    listPairingOleDbCommand.Parameters.Clear();
                    // Values are added in INSERT column order: the eight descriptive values, then
                    // ServerName and ConnectionDlObjectID, then ScheduleSetID last. The INSERT
                    // uses this order directly; the UPDATE branch moves ScheduleSetID.
                    listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionDLAlias", pConnectionDistributionListAlias);
                    listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionDLDisplayName",
                        pConnectionDistributionListDisplayName);
                    listPairingOleDbCommand.Parameters.AddWithValue("@AdListDisplayName", pAdListDisplayName);
                    listPairingOleDbCommand.Parameters.AddWithValue("@DomainController", pDomainControllerName);
                    listPairingOleDbCommand.Parameters.AddWithValue("@AdListDN", pAdListDn);
                    // LastSyncTime is written as text in the current culture's short date/time
                    // pattern. GetServerPairingInfo later reads this column back as a DateTime.
                    listPairingOleDbCommand.Parameters.AddWithValue("@LastSyncTime", DateTime.Now.ToString("g"));
                    // The enum values are passed directly. GetServerPairingInfo restores them with
                    // Enum.Parse on the stored value's text.
                    listPairingOleDbCommand.Parameters.AddWithValue("@SyncMode", pSynchMode);
                    listPairingOleDbCommand.Parameters.AddWithValue("@MemberType", pMemberType);
                    listPairingOleDbCommand.Parameters.AddWithValue("@ServerName", pConnectionServerName);
                    listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionDlObjectID",
                        pConnectionDistribtuionListObjectId);
                    listPairingOleDbCommand.Parameters.AddWithValue("@SSetID", pSSetId);

                    // Upsert keyed on the server name plus the list object ID, as checked by
                    // DoesListPairingExist. That check is true only for exactly one matching row,
                    // so any other count leads to the insert branch.
                    if (DoesListPairingExist(pConnectionServerName, pConnectionDistribtuionListObjectId))
                    {
                        //positional parameters - schedule set id goes before the WHERE clause values
                        var sSetIdParameter = listPairingOleDbCommand.Parameters["@SSetID"];
                        // Worked order: before the move the indexes run 0 alias through 7
                        // MemberType, then 8 ServerName, 9 ObjectID, 10 SSetID. Removing index 10
                        // and inserting at 8 gives 7 MemberType, 8 SSetID, 9 ServerName, 10
                        // ObjectID. That matches ScheduleSetID=? coming before the two WHERE
                        // markers.
                        listPairingOleDbCommand.Parameters.Remove(sSetIdParameter);
                        listPairingOleDbCommand.Parameters.Insert(8, sSetIdParameter);
                        // Eleven markers: nine SET values followed by the two WHERE values.
                        listPairingOleDbCommand.CommandText =
                            "UPDATE ListAssignments Set " +
                            "ConnectionDLAlias=?, " +
                            "ConnectionDLDisplayName=?," +
                            "AdListDisplayName=?, " +
                            "DomainController=?, " +
                            "AdListDN=?, " +
                            "LastSyncTime=?, " +
                            "SyncMode=?, " +
                            "MemberType=?, " +
                            "ScheduleSetID=?" +
                            " WHERE " +
                            "ServerName=? " +
                            "AND ConnectionDlObjectID=?";
                        try
                        {
                            listPairingOleDbCommand.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            // Any exception from the update breaks into an attached debugger, is
                            // logged, and the finally block still releases the lock.
                            if (Debugger.IsAttached)
                                Debugger.Break();
                            Logger.Log(
                                "(error) updating existing list paring information in AddListPairingInfo on ExtendedAccessDatabaseFunctions.cs:" +
                                e.Message,
                                true, true,
                                false, false,
                                false, false, false);
                        }
                    }
                    else
                    {
                        // Eleven columns in the same order the parameters were added, so no
                        // reordering is needed here.
                        listPairingOleDbCommand.CommandText =
                            "INSERT INTO ListAssignments (" +
                            "ConnectionDLAlias," +
                            "ConnectionDLDisplayName," +
                            "AdListDisplayName," +
                            "DomainController," +
                            "AdListDN," +
                            "LastSyncTime," +
                            "SyncMode," +
                            "MemberType," +
                            "ServerName," +
                            "ConnectionDlObjectID," +
                            "ScheduleSetID" +
                            ") VALUES (?,?,?,?,?,?,?,?,?,?,?)";
                        try
                        {
                            listPairingOleDbCommand.ExecuteNonQuery();
                        }
                        catch (Exception e)
                        {
                            // Any insert exception is caught here as well, so the method never
                            // throws from this branch.
                            if (Debugger.IsAttached)
                                Debugger.Break();
                            Logger.Log(
                                "(error) adding new list paring information in AddListPairingInfo on ExtendedAccessDatabaseFunctions.cs:" +
                                e.Message,
                                true, true,
                                false, false,
                                false, false, false);
                        }
                    }
                }
            }
            finally
            {
                // Releases the writer lock on every exit from the try block.
                Monitor.Exit(LockObject);
            }
        }

        /// <summary>
        /// given the connection server name and conneciton object id, removes the entry from the listpairing and user search rules tables.
        /// </summary>
        /// <param name="pConnectionServerName"></param>
        /// <param name="pConnectionListObjectId"></param>
        /// <returns></returns>
        public static bool RemovePairingInfo(string pConnectionServerName, string pConnectionListObjectId)
        {
            // Returns false without touching either table when the connection is not open.
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.ProcessError("connection not open to the MDBSettings database",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            // Both keys are required. An empty object ID could otherwise match rows with an empty
            // ID.
            if (string.IsNullOrEmpty(pConnectionServerName) || string.IsNullOrEmpty(pConnectionListObjectId))
            {
                Logger.ProcessError(
                    "Empty server name or List ID passed into RemovePairingInfo on ExtendedAccessDatabaseFunctions.cs",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            // If DoesListPairingExist does not report exactly one pairing, the method returns
            // false and deletes nothing, including any search rules.
            if (!DoesListPairingExist(pConnectionServerName, pConnectionListObjectId))
                return false;

            using (var listPairingOleDbCommand = new OleDbCommand())
            {
                listPairingOleDbCommand.Connection = _accessOleConnection;
                listPairingOleDbCommand.CommandType = CommandType.Text;
                // Both DELETE statements below reuse these two values. Both place the server
                // before the object ID, so positional binding stays valid when only the text
                // changes.
                listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionServerName", pConnectionServerName);
                listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionDistributionListObjectID",
                    pConnectionListObjectId);
                // The pairing row is deleted first, then its search rules. If this delete fails,
                // the rules stay in place. There is no lock or transaction around the two
                // statements.
                listPairingOleDbCommand.CommandText =
                    "DELETE FROM ListAssignments WHERE ServerName=@ConnectionServerName AND ConnectionDLObjectID=@ConnectionDistributionListObjectID";

                try
                {
                    listPairingOleDbCommand.ExecuteNonQuery();
                }
                catch (InvalidOperationException operationException)
                {
                    Logger.Log(
                        "(error) removing ListAssignment table entries in RemovePairingInfo on ExtendedAccessDatabaseFunctions.cs:" +
                        operationException.Message,
                        true, true,
                        false, false,
                        false, false, false);
                    return false;
                }

                // Same command and parameters, with only the text changed. In this table the
                // server and object ID columns have different names but the same order.
                listPairingOleDbCommand.CommandText =
                    "DELETE FROM UserSearchRules WHERE ConnectionServerName=@ConnectionServerName AND ConnectionListObjectID=@ConnectionDistributionListObjectID";

                try
                {
                    // If this second delete fails, the pairing is already gone and false is
                    // returned with the rules left behind.
                    listPairingOleDbCommand.ExecuteNonQuery();
                }
                catch (InvalidOperationException operationException)
                {
                    Logger.Log(
                        "(error) removing UserSearchRules table entries in RemovePairingInfo on ExtendedAccessDatabaseFunctions.cs:" +
                        operationException.Message,
                        true, true,
                        false, false,
                        false, false, false);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// updssted the database information related to list pairing info.
        /// </summary>
        /// <param name="pConnectionServerName"></param>
        /// <param name="pConnectionListObjectId"></param>
        /// <param name="pNewSyncMode"></param>
        /// <param name="pNewMemberType"></param>
        /// <returns></returns>
        public static bool UpdatePairingInfo(string pConnectionServerName, string pConnectionListObjectId,
            int pNewSyncMode, int pNewMemberType)
        {
            // Returns false before validating anything else when the connection is not open.
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.ProcessError("connection not open to the MDBSettings database",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            // Both keys are required, as in RemovePairingInfo.
            if (string.IsNullOrEmpty(pConnectionServerName) || string.IsNullOrEmpty(pConnectionListObjectId))
            {
                Logger.ProcessError(
                    "Empty server name or List ID passed into UpdatePairingInfo on ExtendedAccessDatabaseFunctions.cs",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            // Both values must be 0, 1 or 2: a sync mode of 3 or -1 is rejected. The
            // non-short-circuit | gives the same result here because both sides are plain
            // comparisons.
            if (pNewSyncMode < 0 | pNewSyncMode > 2)
            {
                Logger.ProcessError(
                    "Invalid sync mode passed into UpdatePairingInfo on ExtendedAccessDatabaseFunctions.cs:" +
                    pNewSyncMode,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            if (pNewMemberType < 0 | pNewMemberType > 2)
            {
                Logger.ProcessError(
                    "Invalid Member Type passed into UpdatePairingInfo on ExtendedAccessDatabaseFunctions.cs:" +
                    pNewMemberType,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            // Writes only when exactly one pairing row matches. Otherwise false is returned
            // without any update.
            if (!DoesListPairingExist(pConnectionServerName, pConnectionListObjectId))
                return false;

            using (var listPairingOleDbCommand = new OleDbCommand())
            {
                listPairingOleDbCommand.Connection = _accessOleConnection;
                listPairingOleDbCommand.CommandType = CommandType.Text;
                // The order matches the markers: SyncMode and MemberType in SET, then server and
                // object ID in the WHERE clause.
                listPairingOleDbCommand.Parameters.AddWithValue("@SyncMode", pNewSyncMode);
                listPairingOleDbCommand.Parameters.AddWithValue("@MemberType", pNewMemberType);
                listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionServerName", pConnectionServerName);
                listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionDistributionListObjectID",
                    pConnectionListObjectId);
                listPairingOleDbCommand.CommandText =
                    "UPDATE ListAssignments SET SyncMode=@SyncMode, MemberType=@MemberType WHERE ServerName=@ConnectionServerName AND ConnectionDLObjectID=@ConnectionDistributionListObjectID";

                try
                {
                    // Only these two columns change; LastSyncTime and the other pairing fields
                    // keep their stored values.
                    listPairingOleDbCommand.ExecuteNonQuery();
                }
                catch (InvalidOperationException operationException)
                {
                    Logger.Log(
                        "(error) updating synch mode in the ListAssignment table entries in UpdatePairingInfo on ExtendedAccessDatabaseFunctions.cs:" +
                        operationException.Message,
                        true, true,
                        false, false,
                        false, false, false);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Given a CUC alias, determines if the distribution list alias already has a pairing value
        /// in the settings database and returns the result.
        /// </summary>
        /// <returns></returns>
        public static bool DoesListPairingExist(string pConnectionServerName, string pConnectionDistributionListObjectId)
        {
            // Serves as the existence check for AddListParingInfo, RemovePairingInfo and
            // UpdatePairingInfo. False covers no match, more than one match and any logged error.
            var ret = false;
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.ProcessError("connection not open to the MDBSettings database",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            // Both keys are required; an empty one returns false after a ProcessError entry.
            if (String.IsNullOrEmpty(pConnectionServerName) ||
                String.IsNullOrEmpty(pConnectionDistributionListObjectId))
            {
                Logger.ProcessError(
                    "Empty server name or List ID passed into GetServerPairingInfo on ExtendedAccessDatabaseFunctions.cs",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            OleDbDataReader reader;
            using (var listPairingOleDbCommand = new OleDbCommand())
            {
                listPairingOleDbCommand.Connection = _accessOleConnection;
                listPairingOleDbCommand.CommandType = CommandType.Text;
                // Server first, then object ID, matching the WHERE clause order.
                listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionServerName", pConnectionServerName);
                listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionDistributionListObjectID",
                    pConnectionDistributionListObjectId);
                listPairingOleDbCommand.CommandText =
                    "SELECT COUNT(*) FROM ListAssignments WHERE ServerName=@ConnectionServerName AND ConnectionDLObjectID=@ConnectionDistributionListObjectID";

                try
                {
                    reader = listPairingOleDbCommand.ExecuteReader();
                }
                catch (InvalidOperationException operationException)
                {
                    Logger.Log(
                        "(error) fetching server pairing information on DoesListPairingExist on ExtendedAccessDatabaseFunctions:" +
                        operationException.Message,
                        true, true,
                        false, false,
                        false, false, false);
                    return false;
                }

                if (reader == null)
                {
                    return false;
                }

                // Worked cases: a count of 1 gives true, 0 gives false, and 2 also gives false.
                if (reader.Read())
                {
                    try
                    {
                        //if count is 1, this means that the settings table exists with the given parameters passed into function...
                        if ((Int32)reader[0] == 1)
                        {
                            ret = true;
                        }
                        //None fault finding exception - simply means that list does not exist...
                    }
                    catch (Exception e)
                    {
                        // A count value that cannot be unboxed to Int32 ends up here and leaves
                        // the result false.
                        Logger.Log(
                            "(error) fetching count from data reader in DoesListPairingExist on ExtendedAccessDatabaseFunctions.cs:" +
                            e.Message,
                            true, true,
                            false, false,
                            false, false, false);
                    }
                }
            }
            // Reached only with a reader that was created, since the null and exception paths
            // returned earlier.
            reader.Dispose();
            return ret;
        }

        /// <summary>
        /// Given a CUC alias, determines if the Connection PDL database alias already has a default pairing value
        /// in the settings database and returns the result.
        /// </summary>
        /// <returns></returns>
        public static bool DoesCxnPDLDefaultSetExist(string pConnectionServerName)
        {
            // Looks for the schedule set named exactly "DefaultSet" on the given server. The
            // result is true only when exactly one such row exists.
            var ret = false;
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.ProcessError("connection not open to the MDBSettings database",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            // Only the server name is an input; the set name is fixed below.
            if (String.IsNullOrEmpty(pConnectionServerName))
            {
                Logger.ProcessError(
                    "Empty server name or List ID passed into GetServerPairingInfo on ExtendedAccessDatabaseFunctions.cs",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            OleDbDataReader reader;
            using (var listPairingOleDbCommand = new OleDbCommand())
            {
                listPairingOleDbCommand.Connection = _accessOleConnection;
                listPairingOleDbCommand.CommandType = CommandType.Text;
                listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionServerName", pConnectionServerName);
                // The default set name is fixed text, not a parameter of the method, and binds to
                // the second marker.
                listPairingOleDbCommand.Parameters.AddWithValue("@ScheduleDefaultSet", "DefaultSet");
                listPairingOleDbCommand.CommandText =
                    "SELECT COUNT(*) FROM ScheduleSetNameList WHERE ConnectionServerName=@ConnectionServerName AND ScheduleSetName=@ScheduleDefaultSet";

                try
                {
                    reader = listPairingOleDbCommand.ExecuteReader();
                }
                catch (InvalidOperationException operationException)
                {
                    Logger.Log(
                        "(error) fetching server pairing information on DoesListPairingExist on ExtendedAccessDatabaseFunctions:" +
                        operationException.Message,
                        true, true,
                        false, false,
                        false, false, false);
                    return false;
                }

                if (reader == null)
                {
                    return false;
                }

                // COUNT(*) always yields one row when the query ran. A count of 1 gives true, and
                // a count above 1 gives false without further work.
                if (reader.Read())
                {
                    try
                    {
                        //if count is 1, this means that the settings table exists with the given parameters passed into function...
                        if ((Int32)reader[0] == 1)
                        {
                            ret = true;
                        }
                        else if ((Int32)reader[0] == 0)
                        {
                            // The reader must be released before the same command runs again,
                            // since an OleDbCommand cannot execute while its reader is still open.
                            reader.Dispose();
                            listPairingOleDbCommand.Connection = _accessOleConnection;
                            listPairingOleDbCommand.CommandType = CommandType.Text;
                            // The command is rebound with the fixed name and the server, then run
                            // again with its COUNT text unchanged. The new reader is never read,
                            // so the result stays false on this path, and the reader is disposed
                            // at the end.
                            listPairingOleDbCommand.Parameters.Clear();
                            listPairingOleDbCommand.Parameters.AddWithValue("@CxnPDLDefaultSet", "DefaultSet");
                            listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionServerName", pConnectionServerName);

                            try
                            {
                                reader = listPairingOleDbCommand.ExecuteReader();
                            }
                            catch (InvalidOperationException operationException)
                            {
                                Logger.Log(
                                    "(error) fetching server pairing information on DoesListPairingExist on ExtendedAccessDatabaseFunctions:" +
                                    operationException.Message,
                                    true, true,
                                    false, false,
                                    false, false, false);
                                return false;
                            }

                            if (reader == null)
                            {
                                return false;
                            }
                        }
                        //None fault finding exception - simply means that list does not exist...
                    }
                    catch (Exception e)
                    {
                        Logger.Log(
                            "(error) fetching count from data reader in DoesListPairingExist on ExtendedAccessDatabaseFunctions.cs:" +
                            e.Message,
                            true, true,
                            false, false,
                            false, false, false);
                    }
                }
            }
            // The null check covers the reader that was reassigned on the count-zero path.
            if (reader != null) reader.Dispose();
            return ret;
        }

        /// <summary>
        /// After selection of the deleted ScheduleSetName, ScheduleSetID of the selected SchedsuleSetName will be haveset with the Default set id
        /// </summary>
        /// <param name="pSSetID"></param>
        /// <param name="pDefaultSetID"></param>
        /// <param name="pConnectionServerName"></param>
        /// <returns></returns>
        public static bool ResetScheduleSetID(int pSSetID, int pDefaultSetID, string pConnectionServerName)
        {
            // Like the other checks, a closed connection turns the call into a logged false
            // without any update.
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.ProcessError("connection not open to the MDBSettings database",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            // The call is rejected when either id is below 1, so pairings never move to an
            // invalid set id.
            if (pSSetID < 1 || pDefaultSetID < 1)
            {
                Logger.ProcessError(
                    "Invalid parameter value passed for either schedule set ID or default set id into ResetScheduleSetID on ExtendedAccessDatabaseFunctions.cs",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            // The new ID binds first because it sits in the SET clause; the old ID and the server
            // follow in WHERE order.
            using (var listPairingOleDbCommand = new OleDbCommand())
            {
                listPairingOleDbCommand.Connection = _accessOleConnection;
                listPairingOleDbCommand.CommandType = CommandType.Text;
                listPairingOleDbCommand.Parameters.Clear();
                // Worked case: with pSSetID 4 and pDefaultSetID 1, every pairing on the server
                // that used set 4 moves to set 1. If none used it, the update changes zero rows
                // and the method still returns true.
                listPairingOleDbCommand.Parameters.AddWithValue("@DefaultSetID", pDefaultSetID);
                listPairingOleDbCommand.Parameters.AddWithValue("@ScheduleSetID", pSSetID);
                // The server name is not validated, so it is bound exactly as passed.
                listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionServerName", pConnectionServerName);
                listPairingOleDbCommand.CommandText =
                    "UPDATE ListAssignments Set ScheduleSetID = @DefaultSetID WHERE ScheduleSetID =@ScheduleSetID AND ServerName = @ConnectionServerName";

                try
                {
                    listPairingOleDbCommand.ExecuteNonQuery();
                }
                catch (InvalidOperationException operationException)
                {
                    Logger.Log(
                        "(error) while reset schedule set id for the Connection distribution list assocated to " + pSSetID + " to default schedule set id on ResetScheduleSetID on ExtendedAccessDatabaseFunctions:" +
                        operationException.Message,
                        true, true,
                        false, false,
                        false, false, false);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true if any Connection distribution list on the server is assigned to the given schedule set id.
        /// </summary>
        /// <param name="pSSetID"></param>
        /// <param name="pConnectionServerName"></param>
        /// <returns></returns>
        public static bool IsSSetIDHasCxnPDL(int pSSetID, string pConnectionServerName)
        {
            // False means either no pairing uses the set or a logged failure.
            var ret = false;
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.ProcessError("connection not open to the MDBSettings database",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            // Set IDs below 1 are rejected before any query runs.
            if (pSSetID < 1)
            {
                Logger.ProcessError(
                    "Invalid schedule set ID passed into ResetScheduleSetID on ExtendedAccessDatabaseFunctions.cs",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            OleDbDataReader reader;
            using (var listPairingOleDbCommand = new OleDbCommand())
            {
                listPairingOleDbCommand.Connection = _accessOleConnection;
                listPairingOleDbCommand.CommandType = CommandType.Text;
                // A null server name is bound as an empty string, so it matches only rows whose
                // ServerName is empty.
                listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionServerName", pConnectionServerName ?? "");
                listPairingOleDbCommand.Parameters.AddWithValue("@ScheduleSetID", pSSetID);
                listPairingOleDbCommand.CommandText = "SELECT COUNT(*) FROM ListAssignments WHERE ServerName=@ConnectionServerName AND ScheduleSetID=@ScheduleSetID";

                try
                {
                    reader = listPairingOleDbCommand.ExecuteReader();
                }
                catch (InvalidOperationException operationException)
                {
                    Logger.Log(
                        "(error) fetching server pairing information on DoesListPairingExist on ExtendedAccessDatabaseFunctions:" +
                        operationException.Message,
                        true, true,
                        false, false,
                        false, false, false);
                    return false;
                }

                if (reader == null)
                {
                    return false;
                }

                // Any positive count means at least one pairing uses the set: 3 pairings give
                // true, 0 gives false.
                if (reader.Read())
                {
                    try
                    {
                        //if count is not 0, this means that the settings table exists with the given parameters passed into function...
                        if ((Int32)reader[0] > 0)
                        {
                            ret = true;
                        }
                        //None fault finding exception - simply means that list does not exist...
                    }
                    catch (Exception e)
                    {
                        Logger.Log(
                            "(error) fetching count from data reader in DoesListPairingExist on ExtendedAccessDatabaseFunctions.cs:" +
                            e.Message,
                            true, true,
                            false, false,
                            false, false, false);
                    }
                }
            }
            reader.Dispose();
            return ret;
        }

        /// <summary>
        /// Deletes the schedule set name from the database for the given Connection server if it exists.
        /// </summary>
        /// <param name="pSSetName"></param>
        /// <param name="pConnectionServerName"></param>
        /// <returns></returns>
        public static bool DeleteSSetName(string pSSetName, string pConnectionServerName)
        {
            // True only after a DELETE actually ran.
            var ret = false;
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.ProcessError("connection not open to the MDBSettings database",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            // Only the set name is validated; a null server name is replaced with an empty string
            // for the count query.
            if (string.IsNullOrEmpty(pSSetName))
            {
                Logger.ProcessError(
                    "Empty schedule set name or List ID passed into ResetScheduleSetID on ExtendedAccessDatabaseFunctions.cs",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            OleDbDataReader reader;
            using (var listPairingOleDbCommand = new OleDbCommand())
            {
                listPairingOleDbCommand.Connection = _accessOleConnection;
                listPairingOleDbCommand.CommandType = CommandType.Text;
                // A null server name is bound as an empty string, so only rows with an empty
                // server name match.
                listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionServerName", pConnectionServerName ?? "");
                listPairingOleDbCommand.Parameters.AddWithValue("@ScheduleSetName", pSSetName);
                listPairingOleDbCommand.CommandText = "SELECT COUNT(*) FROM ScheduleSetNameList WHERE ConnectionServerName=@ConnectionServerName AND ScheduleSetName=@ScheduleSetName";

                try
                {
                    reader = listPairingOleDbCommand.ExecuteReader();
                }
                catch (InvalidOperationException operationException)
                {
                    Logger.Log(
                        "(error) fetching server pairing information on DoesListPairingExist on ExtendedAccessDatabaseFunctions:" +
                        operationException.Message,
                        true, true,
                        false, false,
                        false, false, false);
                    return false;
                }

                if (reader == null)
                {
                    return false;
                }

                // Deletes only when exactly one row matches the name on that server. A count of 0
                // or 2 leaves the table untouched and returns false.
                if (reader.Read())
                {
                    try
                    {
                        //if count is 1, this means that the schedule set exists with the given parameters passed into function...
                        if ((Int32)reader[0] == 1)
                        {
                            // The count reader must be disposed before the same command executes
                            // the DELETE.
                            reader.Dispose();
                            listPairingOleDbCommand.Connection = _accessOleConnection;
                            listPairingOleDbCommand.CommandType = CommandType.Text;
                            listPairingOleDbCommand.Parameters.Clear();
                            // Set name, then server, matching the DELETE's marker order. Unlike
                            // the count query above, the server name is bound here without the
                            // empty-string substitution.
                            listPairingOleDbCommand.Parameters.AddWithValue("@ScheduleSetName", pSSetName);
                            listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionServerName", pConnectionServerName);
                            listPairingOleDbCommand.CommandText =
                                "DELETE FROM ScheduleSetNameList WHERE ScheduleSetName=@ScheduleSetName AND ConnectionServerName=@ConnectionServerName";

                            try
                            {
                                listPairingOleDbCommand.ExecuteNonQuery();
                                // Pairings that still point at this set's ID are not touched here.
                                // ResetScheduleSetID is the method that moves them to another set.
                                ret = true;
                            }
                            catch (InvalidOperationException operationException)
                            {
                                Logger.Log(
                                    "(error) fetching server pairing information on DoesListPairingExist on ExtendedAccessDatabaseFunctions:" +
                                    operationException.Message,
                                    true, true,
                                    false, false,
                                    false, false, false);
                                return false;
                            }
                        }
                        //None fault finding exception - simply means that list does not exist...
                    }
                    catch (Exception e)
                    {
                        Logger.Log(
                            "(error) fetching count from data reader in DoesListPairingExist on ExtendedAccessDatabaseFunctions.cs:" +
                            e.Message,
                            true, true,
                            false, false,
                            false, false, false);
                    }
                }
            }
            // Disposing a reader that the delete path already disposed does nothing further.
            reader.Dispose();
            return ret;
        }

        /// <summary>
        /// add the schedule set name to database
        /// </summary>
        /// <param name="pSSetName"></param>
        /// <param name="pConnectionServerName"></param>
        /// <returns></returns>
        public static bool AddScheduleSetName(string pSSetName, string pConnectionServerName)
        {
            // The result stays false until the insert has run.
            bool ret = false;
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.ProcessError("connection not open to the MDBSettings database",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return ret;
            }

            // Both names are required.
            if (String.IsNullOrEmpty(pConnectionServerName) || String.IsNullOrEmpty(pSSetName))
            {
                Logger.ProcessError(
                    "Empty server name or schedule set name passed into AddScheduleSetName on ExtendedAccessDatabaseFunctions.cs",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return ret;
            }

            using (var listPairingOleDbCommand = new OleDbCommand())
            {
                listPairingOleDbCommand.Connection = _accessOleConnection;
                listPairingOleDbCommand.CommandType = CommandType.Text;
                // Set name then server, matching the column order of the INSERT. Only these two
                // columns are written. No check for an existing name is made here;
                // IsSSetExistsWithName can test for one first.
                listPairingOleDbCommand.Parameters.AddWithValue("@DefaultSSet", pSSetName);
                listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionServerName", pConnectionServerName);
                listPairingOleDbCommand.CommandText =
                    "INSERT INTO ScheduleSetNameList (ScheduleSetName,ConnectionServerName) VALUES (@DefaultSSet,@ConnectionServerName)";

                try
                {
                    listPairingOleDbCommand.ExecuteNonQuery();
                    // True once the insert ran without an InvalidOperationException.
                    ret = true;
                }
                catch (InvalidOperationException operationException)
                {
                    Logger.Log(
                        "(error) while adding new schedule set name on AddScheduleSetName on ExtendedAccessDatabaseFunctions:" +
                        operationException.Message,
                        true, true,
                        false, false,
                        false, false, false);
                    return ret;
                }
            }
            return ret;
        }

        /// <summary>
        /// Adds Connection PDL default Scheduleset name to listassignment table.
        /// </summary>
        /// <param name="pConnectionServerName"></param>
        /// <param name="pConnectionDLAlias"></param>
        /// <param name="pScheduleSetId"></param>
        public static void UpdateScheduleSetNameToCxnPDLs(string pConnectionServerName, string pConnectionDLAlias, string pScheduleSetId)
        {
            // A closed connection ends the call with only a log entry, since the method returns
            // void.
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.Log("(error) MDB settings database is not open - AddDomainControllerLoginInfo call aborted in ExtendedAccessatabaseFunctions.cs",
                    true, true,
                    false, false,
                    true, false, false);
                return;
            }

            // Only the server name is validated; the alias and the set ID string are bound as
            // given.
            if (String.IsNullOrEmpty(pConnectionServerName))
            {
                Logger.Log(
                    "(error) one or more empty parameters passed to AddDomainControllerLoginInfo on ExtendAccessDatabaseFunctions.cs which is invalid. Domain controller information not added to settings database.",
                    true, true,
                    false, false,
                    false, false, false);
                return;
            }

            // Takes the shared writer lock with a 5000 ms timeout; on timeout nothing is written.
            if (!Monitor.TryEnter(LockObject,
                5000))
            {
                Logger.Log("Could not get lock to update settings.mdb file in AddDomainControllerLoginInfo",
                    true, true,
                    false, false,
                    true, false, false);
                return;
            }

            using (var listPairingOleDbCommand = new OleDbCommand())
            {
                listPairingOleDbCommand.Connection = _accessOleConnection;
                listPairingOleDbCommand.CommandType = CommandType.Text;
                // The set ID arrives as a string and is bound as text. The order matches the
                // markers: ScheduleSetID, then server and alias in the WHERE clause. Rows are
                // matched by alias rather than object ID, so every pairing on the server with that
                // alias is updated.
                listPairingOleDbCommand.Parameters.AddWithValue("@ScheduleSetID", pScheduleSetId);
                listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionServerName", pConnectionServerName);
                listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionDLAlias", pConnectionDLAlias);
                listPairingOleDbCommand.CommandText = "UPDATE ListAssignments Set ScheduleSetID = @ScheduleSetID WHERE ServerName=@ConnectionServerName AND ConnectionDLAlias=@ConnectionDLAlias";
                try
                {
                    listPairingOleDbCommand.ExecuteNonQuery();
                }
                catch (Exception exception)
                {
                    // Every exception from the update is caught here, so an update failure still
                    // reaches the lock release below.
                    if (Debugger.IsAttached)
                        Debugger.Break();

                    Logger.Log(
                        "Error updating Domain Controller information in AddDomainControllerLoginInfo on ExtendedAccessDatabatseFunctions:" +
                        exception.Message,
                        true, true,
                        false, false,
                        false, false, false);
                }
            }
            // Releases the writer lock taken above once the command has been disposed.
            Monitor.Exit(LockObject);
        }

        /// <summary>
        /// Returns from a server and list that reference a ListAssignment table entry, fills out the reference 
        /// Database information with an object containing the internal database information
        /// </summary>
        /// <param name="pConnectionServerName"></param>
        /// <param name="pConnectionDistributionListObjectId"></param>
        /// <param name="pListPairingDetails"></param>
        /// <returns></returns>
        public static bool GetServerPairingInfo(string pConnectionServerName,
           string pConnectionDistributionListObjectId, out ListPairingDetails pListPairingDetails)
        {
            // A fresh ListPairingDetails is returned on every path, so the out value is never
            // null. Only a true return means its fields were filled.
            pListPairingDetails = new ListPairingDetails();
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.ProcessError("connection not open to the MDBSettings database",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            // Both keys are required, matching the key used by DoesListPairingExist.
            if (String.IsNullOrEmpty(pConnectionServerName) ||
                String.IsNullOrEmpty(pConnectionDistributionListObjectId))
            {
                Logger.ProcessError(
                    "Empty server name or List ID passed into GetServerPairingInfo on ExtendedAccessDatabaseFunctions.cs",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            OleDbDataReader dataReader;
            using (var listPairingOleDbCommand = new OleDbCommand())
            {
                listPairingOleDbCommand.Connection = _accessOleConnection;
                listPairingOleDbCommand.CommandType = CommandType.Text;
                listPairingOleDbCommand.Parameters.Clear();
                // Server then object ID, matching the WHERE clause.
                listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionServerName", pConnectionServerName);
                listPairingOleDbCommand.Parameters.AddWithValue("@ConnectionDistributionListObjectID",
                    pConnectionDistributionListObjectId);
                listPairingOleDbCommand.CommandText =
                    "SELECT * FROM ListAssignments WHERE ServerName=@ConnectionServerName AND ConnectionDLObjectID=@ConnectionDistributionListObjectID";

                try
                {
                    dataReader = listPairingOleDbCommand.ExecuteReader();
                }
                catch (InvalidOperationException operationException)
                {
                    Logger.Log(
                        "(error) fetching server pairing information on GetServerPairingInfo on ExtendedAccessDatabaseFunctions:" +
                        operationException.Message,
                        true, true,
                        false, false,
                        false, false, false);
                    return false;
                }

                if (dataReader == null)
                {
                    return false;
                }

                // Only the first matching row is used.
                if (dataReader.Read())
                {
                    try
                    {
                        pListPairingDetails.ConnectionListAlias = dataReader["ConnectionDLAlias"].ToString();
                        pListPairingDetails.ConnectionListDisplayName = dataReader["ConnectionDLDisplayName"].ToString();
                        // The reader falls back to a case-insensitive column lookup, so ADListDN
                        // and ADListDisplayName match the AdListDN and AdListDisplayName columns
                        // that AddListParingInfo writes.
                        pListPairingDetails.ADListDn = dataReader["ADListDN"].ToString();
                        pListPairingDetails.AdListDisplayName = dataReader["ADListDisplayName"].ToString();
                        pListPairingDetails.DomainController = dataReader["DomainController"].ToString();
                        // This is a direct cast: a DBNull or text value in LastSyncTime throws,
                        // and the catch below returns false.
                        pListPairingDetails.LastSyncTime = (DateTime)dataReader["LastSyncTime"];
                        // Enum.Parse accepts either a member name or its numeric text, so a stored
                        // number such as "1" maps to the member with that value.
                        pListPairingDetails.SyncMode =
                            (MembershipSyncMode)
                                (Enum.Parse(typeof(MembershipSyncMode), dataReader["SyncMode"].ToString()));
                        pListPairingDetails.MemberType =
                            (MembershipType) (Enum.Parse(typeof(MembershipType), dataReader["MemberType"].ToString()));
                        return true;
                    }
                    catch (Exception e)
                    {
                        if (Debugger.IsAttached)
                            Debugger.Break();
                        Logger.Log(
                            "(error) pulling data from data reader in GetServerPairingInfo on ExtendedAccessDatabaseFunctions.cs:" +
                            e.Message,
                            true, true,
                            false, false,
                            false, false, false);
                        return false;
                    }
                    finally
                    {
                        // The finally block disposes the reader on both the success and the error
                        // return.
                        dataReader.Dispose();
                    }
                }
            }

            // Reached when no row matched. The out object keeps its default values and false is
            // returned.
            dataReader.Dispose();
            return false;
        }

        /// <summary>
        /// Loads every ListAssignments row for one server into a new DataTable. The out table is
        /// never null; it stays empty when a check fails. True is returned once Fill succeeds, even
        /// with zero rows.
        /// </summary>
        public static bool GetAllConnectionListsForServer(string pConnectionServerName, out DataTable pDataTable)
        {
            pDataTable = new DataTable();
            bool systemRets = false;
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.ProcessError("connection not open to the MDBSettings database",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            if (String.IsNullOrEmpty(pConnectionServerName))
            {
                Logger.ProcessError(
                    "Empty server name passed into GetAllConnectionListsForServer on ExtendedAccessDatabaseFunctions.cs",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            // The ? marker takes the server name by position; the parameter's name below is only a
            // label. Fill runs on the shared open connection and leaves it open.
            using (var sysOleDbDataAdapter = new OleDbDataAdapter("SELECT * FROM ListAssignments WHERE ServerName=?", _accessOleConnection))
            {
                sysOleDbDataAdapter.SelectCommand.Parameters.AddWithValue("@ServerName", pConnectionServerName);
                try
                {

                    sysOleDbDataAdapter.Fill(pDataTable);
                    systemRets = true;
                }
                catch (InvalidOperationException operationException)
                {
                    // Only InvalidOperationException is caught. The method then returns false with
                    // whatever Fill had loaded so far.
                    Logger.Log(
                        "(error) fetching server pairing information on GetAllConnectionListsForServer on ExtendedAccessDatabaseFunctions:" +
                        operationException.Message,
                        true, true,
                        false, false,
                        false, false, false);
                }
            }

                    return systemRets;
        }

        /// <summary>
        /// Runs caller-supplied SQL text as given, with no parameters, and loads the result into a
        /// new DataTable. Returns false for a closed connection, an empty query or an
        /// InvalidOperationException from Fill; the out table is never null.
        /// </summary>
        public static bool FillDataTable(string pQuery, out DataTable pDataTable)
        {
            pDataTable = new DataTable();
            bool systemRets = false;
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.ProcessError("connection not open to the MDBSettings database",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            if (String.IsNullOrEmpty(pQuery))
            {
                Logger.ProcessError(
                    "Empty sql query passed into FillDataTable on ExtendedAccessDatabaseFunctions.cs",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }

            using (var sysOleDbDataAdapter = new OleDbDataAdapter(pQuery, _accessOleConnection))
            {
                try
                {

                    // Any statement the provider can run as a query is accepted. Its columns
                    // define the table's schema.
                    sysOleDbDataAdapter.Fill(pDataTable);
                    systemRets = true;
                }
                catch (InvalidOperationException operationException)
                {
                    Logger.Log(
                        "(error) fetching server pairing information on GetAllConnectionListsForServer on ExtendedAccessDatabaseFunctions:" +
                        operationException.Message,
                        true, true,
                        false, false,
                        false, false, false);
                }
            }

            return systemRets;
        }

        /// <summary>
        /// Adds/updates property set information to the misc.mdb settings database. This is the values that are used
        /// for searching against during the synching process.
        /// </summary>
        /// <param name="pConnectionServerName"></param>
        /// <param name="pConnectionListObjectId"></param>
        /// <param name="pPropertySetList"></param>
        public static void AddPropertySetInfo(string pConnectionServerName, string pConnectionListObjectId,
            List<string> pPropertySetList)
        {
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.Log(
                    "(error) MDB settings database is not open - AddPropertySetInfo call aborted in ExtendedAccessatabaseFunctions.cs",
                    true, true,
                    false, false,
                    true, false, false);
                return;
            }

            // A null or empty list is refused, so this method cannot be used just to clear a
            // list's rules.
            if (String.IsNullOrEmpty(pConnectionServerName) || string.IsNullOrEmpty(pConnectionListObjectId) ||
                pPropertySetList == null || pPropertySetList.Count == 0)
            {
                Logger.Log(
                    "(error) one or more empty parameters passed to AddPropertySetInfo on ExtendAccessDatabaseFunctions.cs which is invalid. Property set information not added to settings database.",
                    true, true,
                    false, false,
                    true, false, false);
                return;
            }

            // Same 5000 ms writer lock as the other locked writers; timing out drops the whole
            // rule set.
            if (!Monitor.TryEnter(LockObject,
                5000))
            {
                Logger.Log("Could not get lock to update settings.mdb file in AddPropertySetInfo",
                    true, true,
                    false, false,
                    true, false, false);
                return;
            }

            try
            {
                using (var propertySetOleDbCommand = new OleDbCommand())
                {
                    propertySetOleDbCommand.Connection = _accessOleConnection;
                    propertySetOleDbCommand.CommandType = CommandType.Text;
                    // The stored rules are replaced: the existing rules for this server and list
                    // are deleted first, then each entry is inserted. A failed delete is logged
                    // and the inserts still run.
                    propertySetOleDbCommand.Parameters.AddWithValue("@ConnectionServerName", pConnectionServerName);
                    propertySetOleDbCommand.Parameters.AddWithValue("@ConnectionListObjectID",
                        pConnectionListObjectId);
                    propertySetOleDbCommand.CommandText =
                        "DELETE FROM UserSearchRules WHERE ConnectionServerName = @ConnectionServerName AND ConnectionListObjectID =@ConnectionListObjectID";

                    try
                    {
                        propertySetOleDbCommand.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        if (Debugger.IsAttached)
                            Debugger.Break();
                        Logger.ProcessError(e.Message,
                            System.Reflection.MethodBase.GetCurrentMethod().Name,
                            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                    }
                }


                // Each rule's list index becomes its RuleSetID: for ["a", "b", "c"] the rows get
                // IDs 0, 1 and 2. A fresh command per row keeps the four positional values
                // separate.
                for (int i = 0; i < pPropertySetList.Count; i++)
                {
                    using (var propertySetOleDbCommand = new OleDbCommand())
                    {
                        propertySetOleDbCommand.Connection = _accessOleConnection;
                        propertySetOleDbCommand.CommandType = CommandType.Text;
                        propertySetOleDbCommand.CommandText =
                            "INSERT INTO UserSearchRules (ConnectionServerName, ConnectionListObjectID, RuleSet, RuleSetID) VALUES (?,?,?,?)";

                        // These are added after CommandText but still in the column order of the
                        // INSERT, which is what positional binding requires.
                        propertySetOleDbCommand.Parameters.AddWithValue("@ConnectionServerName", pConnectionServerName);
                        propertySetOleDbCommand.Parameters.AddWithValue("@ConnectionListObjectID",
                            pConnectionListObjectId);
                        propertySetOleDbCommand.Parameters.AddWithValue("@RuleSet", pPropertySetList[i]);
                        propertySetOleDbCommand.Parameters.AddWithValue("@RuleSetID", i);

                        try
                        {
                            propertySetOleDbCommand.ExecuteNonQuery();
                        }
                        catch (InvalidOperationException e)
                        {
                            if (Debugger.IsAttached)
                                Debugger.Break();
                            // A failed insert is logged and the loop continues with the next rule.
                            // Only InvalidOperationException is caught here.
                            Logger.ProcessError(e.Message,
                                System.Reflection.MethodBase.GetCurrentMethod().Name,
                                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                        }
                    }
                }
            }
            finally
            {
                // Releases the writer lock after the delete and all inserts, whatever their
                // outcome.
                Monitor.Exit(LockObject);
            }
        }

        /// <summary>
        /// Returns a list of property sets to use in search from the database.
        /// </summary>
        /// <param name="pConnectionServerName"></param>
        /// <param name="pConnectionListObjectId"></param>
        /// <param name="pPropertySetList"></param>
        public static void GetPropertySetInfo(string pConnectionServerName, string pConnectionListObjectId,
            out List<string> pPropertySetList)
        {
            OleDbDataReader dataReader = null;
            // The out list is created first, so callers always get a non-null list, empty on every
            // failure path.
            pPropertySetList = new List<string>();

            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.Log(
                    "(error) MDB settings database is not open - GetPropertySetInfo call aborted in ExtendedAccessatabaseFunctions.cs",
                    true, true,
                    false, false,
                    true, false, false);
                return;
            }

            // Both keys are required, matching the pair AddPropertySetInfo writes under.
            if (String.IsNullOrEmpty(pConnectionServerName) || string.IsNullOrEmpty(pConnectionListObjectId))
            {
                Logger.Log(
                    "(error) one or more empty parameters passed to GetPropertySetInfo on ExtendAccessDatabaseFunctions.cs which is invalid.",
                    true, true,
                    false, false,
                    true, false, false);
                return;
            }

            using (var propertySetOleDbCommand = new OleDbCommand())
            {
                propertySetOleDbCommand.Connection = _accessOleConnection;
                propertySetOleDbCommand.CommandType = CommandType.Text;
                propertySetOleDbCommand.Parameters.AddWithValue("@ConnectionServerName", pConnectionServerName);
                propertySetOleDbCommand.Parameters.AddWithValue("@ConnectionListObjectID",
                    pConnectionListObjectId);
                // Sorted by the rule text in descending order, not by the RuleSetID that
                // AddPropertySetInfo stored. Rules saved as ["a", "b"] therefore come back as
                // ["b", "a"].
                propertySetOleDbCommand.CommandText =
                    "SELECT * FROM UserSearchRules WHERE ConnectionServerName = @ConnectionServerName AND ConnectionListObjectID =@ConnectionListObjectID ORDER BY RuleSet DESC";
                try
                {
                    // Any exception from ExecuteReader is logged and leaves the reader null, which
                    // the check below reports.
                    dataReader = propertySetOleDbCommand.ExecuteReader();
                }
                catch (Exception e)
                {
                    if (Debugger.IsAttached)
                        Debugger.Break();
                    Logger.ProcessError(e.Message,
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }

            if (dataReader == null)
            {
                Logger.Log("(error) null returned from rule set fetch request in GetPropertySetInfo on ExtendedAccessDatabaseFunctions.cs",
                    true, true,
                    false, false,
                    false, false, false);
                return;
            }

            // No rules are stored for this pair, so the list stays empty.
            if (!dataReader.HasRows)
            {
                dataReader.Dispose();
                return;
            }

            while (dataReader.Read())
            {
                // Only the RuleSet text of each row is returned; the IDs are dropped.
                pPropertySetList.Add(dataReader["RuleSet"].ToString());
            }

            dataReader.Dispose();
        }


        /// <summary>
        /// Replaces the stored email notification settings with a single row. The table is emptied,
        /// then one row is inserted with the password passed through the shared Encrypt helper. If
        /// the delete succeeds but the insert fails, the table stays empty. It does not take the
        /// writer lock and reports failures only through the log.
        /// </summary>
        public static void SaveEmailNotificationSettings(string pSmtpServer, string pSmtpLogin, string pSmtpPassword, int pSmtpPort,
            string pSubject, string pFromAddress, string pToAddress, bool pNotificationsEnabled, bool pUseSsl)
        {
            using (var listPairingOleDbCommand = new OleDbCommand())
            {
                // The connection is checked inside the using block, so the early return still
                // disposes the command.
                if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
                {
                    Logger.Log(
                        "(error) in SaveEmailNotificationSettings on ExtendedSettingsAccessDatabaseFunctions: database connection not open.",
                        true, true,
                        false, false,
                        true, false, false);
                    return;
                }

                listPairingOleDbCommand.Connection = _accessOleConnection;
                listPairingOleDbCommand.CommandType = CommandType.Text;
                // Deleting every row means the table holds only the row inserted next.
                listPairingOleDbCommand.CommandText = "DELETE FROM EmailNotification";

                try
                {
                    listPairingOleDbCommand.ExecuteNonQuery();
                }
                catch (InvalidOperationException operationException)
                {
                    Logger.Log(
                        "(error) clearing email notification table in SaveEmailNotificationSettings on ExtendedSettingsAccessDatabaseFunctions:" +
                        operationException.Message,
                        true, true,
                        false, false,
                        false, false, false);
                    // When the delete fails, the method returns before inserting, so the previous
                    // settings remain.
                    return;
                }

                // Nine ? markers bound in the order the values are added below. The names without
                // @ are labels only.
                listPairingOleDbCommand.CommandText =
                        "INSERT INTO EmailNotification (SMTPServer, SMTPLogin, SMTPPassword, SMTPPort, Subject, FromAddress,ToAddress,EmailNotificationEnabled, UseSsl) VALUES (?,?,?,?,?,?,?,?,?)";
                listPairingOleDbCommand.Parameters.AddWithValue("SMTPServer", pSmtpServer);
                listPairingOleDbCommand.Parameters.AddWithValue("SMTPLogin", pSmtpLogin);
                // GetEmailNotificationSettings reverses this with Decrypt.
                listPairingOleDbCommand.Parameters.AddWithValue("SMTPPassword",
                    Calranex.Utility.SettingsAccessDatabaseFunctions.Encrypt(pSmtpPassword));
                listPairingOleDbCommand.Parameters.AddWithValue("SMTPPort", pSmtpPort);
                listPairingOleDbCommand.Parameters.AddWithValue("Subject", pSubject);
                listPairingOleDbCommand.Parameters.AddWithValue("FromAddress", pFromAddress);
                listPairingOleDbCommand.Parameters.AddWithValue("ToAddress", pToAddress);
                listPairingOleDbCommand.Parameters.AddWithValue("EmailNotificationEnabled", pNotificationsEnabled);
                listPairingOleDbCommand.Parameters.AddWithValue("UseSsl", pUseSsl);

                try
                {
                    listPairingOleDbCommand.ExecuteNonQuery();
                }
                catch (InvalidOperationException operationException)
                {
                    Logger.Log(
                        "(error) inserting selected settings into settings.mdb database in SaveItemsSelectedForOutput on ExtendedSettingsAccessDatabaseFunctions: " +
                        operationException.Message,
                        true, true,
                        false, false,
                        true, false, false);
                    return;
                }
            }
        }


        /// <summary>
        /// Reads the first row of the email notification table into the out values. Defaults are
        /// assigned first, so every return leaves them defined. An empty table returns true with
        /// those defaults, including port 25 and notifications off.
        /// </summary>
        public static bool GetEmailNotificationSettings(out string pSmtpServer, out string pSmtpLogin,
            out string pSmtpPassword,
            out int pSmtpPort,
            out string pSubject, out string pFromAddress, out string pToAddress, out bool pNotificationsEnabled, out bool pUseSsl)
        {
            pSmtpLogin = "";
            pSmtpServer = "";
            pSmtpPassword = "";
            pSmtpPort = 25;
            pSubject = "";
            pFromAddress = "";
            pToAddress = "";
            pUseSsl = false;
            pNotificationsEnabled = false;
            if (_accessOleConnection == null || _accessOleConnection.State != ConnectionState.Open)
            {
                Logger.Log(
                    "(error) in GetEmailNotificationSettings on ExtendedSettingsAccessDatabaseFunctions: database connection not open.",
                    true, true,
                    false, false,
                    true, false, false);
                return false;
            }

            using (var listPairingOleDbCommand = new OleDbCommand())
            {
                listPairingOleDbCommand.Connection = _accessOleConnection;
                listPairingOleDbCommand.CommandType = CommandType.Text;
                listPairingOleDbCommand.CommandText = "SELECT * FROM EmailNotification";

                OleDbDataReader reader;
                try
                {
                    reader = listPairingOleDbCommand.ExecuteReader();
                }
                catch (InvalidOperationException operationException)
                {
                    Logger.Log(
                        "(error) fetching email notification data in GetEmailNotificationSettings on ExtendedSettingsAccessDatabaseFunctions:" +
                        operationException.Message,
                        true, true,
                        false, false,
                        false, false, false);
                    return false;
                }

                if (reader == null)
                {
                    return false;
                }

                // Only the first row is read; SaveEmailNotificationSettings writes a single row
                // after clearing the table.
                if (reader.Read())
                {
                    pSmtpServer = reader["SMTPServer"].ToString();
                    pSmtpLogin = reader["SMTPLogin"].ToString();
                    // Decrypt reverses the Encrypt applied when the settings were saved.
                    pSmtpPassword = Calranex.Utility.SettingsAccessDatabaseFunctions.Decrypt(reader["SMTPPassword"].ToString());
                    pSubject = reader["Subject"].ToString();
                    pFromAddress = reader["FromAddress"].ToString();
                    pToAddress = reader["ToAddress"].ToString();

                    // TryParse sets the out value to 0 on failure, so 25 is put back explicitly. A
                    // stored value of 587 parses directly.
                    if (!Int32.TryParse(reader["SMTPPort"].ToString(), out pSmtpPort))
                    {
                        pSmtpPort = 25;
                        Logger.Log(
                            "(warning) integer conversion failed for SMTPPort field in GetEmailNotificationSettings on ExtendedAccessDatabseFunctions - defaulting to 25.",
                            true, true,
                            false, false,
                            false, false, false);
                    }

                    // Boolean.TryParse accepts "True" or "False" in any letter case, which is what
                    // a boxed bool gives from ToString. Any other text falls back to false with a
                    // warning.
                    if (!Boolean.TryParse(reader["EmailNotificationEnabled"].ToString(), out pNotificationsEnabled))
                    {
                        pNotificationsEnabled = false;
                        Logger.Log(
                            "(warning) boolean conversion failed for EmailNoltificationEnabled field in GetEmailNotificationSettings on ExtendedAccessDatabseFunctions - defaulting to false",
                            true, true,
                            false, false,
                            false, false, false);
                    }

                    // The reader's case-insensitive name lookup lets UseSSL match the UseSsl
                    // column named in the save.
                    if (!Boolean.TryParse(reader["UseSSL"].ToString(), out pUseSsl))
                    {
                        pUseSsl = false;
                        Logger.Log(
                            "(warning) boolean conversion failed for UseSSL field in GetEmailNotificationSettings on ExtendedAccessDatabseFunctions - defaulting to false",
                            true, true,
                            false, false,
                            false, false, false);
                    }
                }
                // Returns true once the query ran, whether or not a row was found.
                reader.Dispose();
                return true;
            }
        }
    }
}
