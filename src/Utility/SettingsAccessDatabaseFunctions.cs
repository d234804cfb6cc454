using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Calranex.Unity.Connection.ADListSyncher;

namespace Calranex.Utility
{
    /// <summary>
    /// The settings database (Settings.mdb beside the program): opens it, creating it from
    /// Settings\SettingsSchema.sql when absent, and keeps the Connection server logins. The stored
    /// passwords are protected for the current Windows user.
    /// </summary>
    public static class SettingsAccessDatabaseFunctions
    {
        private const string DatabaseFileName = "Settings.mdb";
        private const string SchemaFileName = "SettingsSchema.sql";

        private static readonly byte[] Entropy = Encoding.UTF8.GetBytes("ConnectionADListSyncher");

        private static OleDbConnection _settingsConnection;

        /// <summary>
        /// Opens the settings database beside the program.
        /// </summary>
        public static bool OpenSettingsDatabase()
        {
            return OpenSettingsDatabase(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DatabaseFileName));
        }

        /// <summary>
        /// Opens the given settings database file, creating it when absent, and hands the connection to
        /// ExtendedSettingsAccessDatabaseFunctions. Once one is open it stays the program's database.
        /// </summary>
        public static bool OpenSettingsDatabase(string pDatabaseFilePath)
        {
            if (_settingsConnection != null && _settingsConnection.State == ConnectionState.Open)
            {
                Logger.Log("Settings database already open - " + pDatabaseFilePath + " not opened", true);
                return true;
            }

            if (string.IsNullOrEmpty(pDatabaseFilePath))
            {
                Logger.ProcessError("Empty settings database path passed to OpenSettingsDatabase", "OpenSettingsDatabase",
                    "SettingsAccessDatabaseFunctions");
                return false;
            }

            bool isNew = !File.Exists(pDatabaseFilePath);
            var connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + pDatabaseFilePath);
            try
            {
                connection.Open();
                if (isNew)
                {
                    CreateTables(connection);
                    Logger.Log("Created new settings database:" + pDatabaseFilePath, true, true, false, false, false, false, false);
                }
            }
            catch (Exception e)
            {
                Logger.Log("(error) opening settings database " + pDatabaseFilePath + ":" + e.Message, true, true, false, false, true, false, false);
                connection.Dispose();
                if (isNew && File.Exists(pDatabaseFilePath))
                    File.Delete(pDatabaseFilePath);
                return false;
            }

            _settingsConnection = connection;
            return ExtendedSettingsAccessDatabaseFunctions.AttachToDatabase(connection);
        }

        /// <summary>
        /// Runs the statements of the schema file shipped in the Settings folder beside the program.
        /// </summary>
        private static void CreateTables(OleDbConnection pConnection)
        {
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings", SchemaFileName));
            foreach (string statement in Regex.Replace(schema, "--[^\n]*", "").Split(';'))
            {
                if (statement.Trim().Length == 0)
                    continue;
                using (var command = new OleDbCommand(statement, pConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Protects a password for storage: DPAPI for the current user, as Base64 text. Empty stays empty.
        /// </summary>
        public static string Encrypt(string pText)
        {
            if (string.IsNullOrEmpty(pText))
                return "";
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(pText), Entropy,
                DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Returns the password Encrypt protected; empty when it cannot be read back.
        /// </summary>
        public static string Decrypt(string pText)
        {
            if (string.IsNullOrEmpty(pText))
                return "";
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(pText), Entropy,
                    DataProtectionScope.CurrentUser));
            }
            catch (Exception e) when (e is CryptographicException || e is FormatException)
            {
                Logger.Log("(warning) a stored password could not be decrypted:" + e.Message, true, true, false, false, false, false, false);
                return "";
            }
        }

        /// <summary>
        /// Saves (or replaces) the login of a Connection server, with its password encrypted, as the most
        /// recently used server.
        /// </summary>
        public static void SaveConnectionServerLogin(string pServerName, string pLogin, string pPassword)
        {
            if (!IsOpen("SaveConnectionServerLogin"))
                return;

            if (string.IsNullOrEmpty(pServerName) || string.IsNullOrEmpty(pLogin))
            {
                Logger.Log("(error) empty server name or login passed to SaveConnectionServerLogin - login not saved.", true, true, false, false, false, false, false);
                return;
            }

            using (var command = new OleDbCommand("UPDATE ConnectionServers SET Login=?, PWHash=?, LastConnectTime=? WHERE ServerName=?", _settingsConnection))
            {
                command.Parameters.AddWithValue("@Login", pLogin);
                command.Parameters.AddWithValue("@PWHash", Encrypt(pPassword));
                command.Parameters.AddWithValue("@LastConnectTime", DateTime.Now);
                command.Parameters.AddWithValue("@ServerName", pServerName);
                try
                {
                    if (command.ExecuteNonQuery() == 0)
                    {
                        command.CommandText = "INSERT INTO ConnectionServers (Login, PWHash, LastConnectTime, ServerName) VALUES (?,?,?,?)";
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception e)
                {
                    Logger.Log("(error) saving Connection server login in SaveConnectionServerLogin:" + e.Message, true, true, false, false, true, false, false);
                }
            }
        }

        /// <summary>
        /// Fills in the saved login and decrypted password of a Connection server; false when none is saved.
        /// </summary>
        public static bool GetConnectionServerLogin(string pServerName, out string pLogin, out string pPassword)
        {
            pLogin = "";
            pPassword = "";
            if (!IsOpen("GetConnectionServerLogin") || string.IsNullOrEmpty(pServerName))
                return false;

            using (var command = new OleDbCommand("SELECT Login, PWHash FROM ConnectionServers WHERE ServerName=?", _settingsConnection))
            {
                command.Parameters.AddWithValue("@ServerName", pServerName);
                try
                {
                    using (OleDbDataReader reader = command.ExecuteReader())
                    {
                        if (!reader.Read())
                            return false;
                        pLogin = reader["Login"].ToString();
                        pPassword = Decrypt(reader["PWHash"].ToString());
                        return true;
                    }
                }
                catch (Exception e)
                {
                    Logger.ProcessError(e.Message, "GetConnectionServerLogin", "SettingsAccessDatabaseFunctions");
                    return false;
                }
            }
        }

        /// <summary>
        /// Fills the combo box with the saved Connection servers, most recently used first, and selects the first.
        /// </summary>
        public static void FillInDropDownConnectionServerList(ComboBox pComboBox)
        {
            if (pComboBox == null || !IsOpen("FillInDropDownConnectionServerList"))
                return;

            using (var command = new OleDbCommand("SELECT ServerName FROM ConnectionServers ORDER BY LastConnectTime DESC", _settingsConnection))
            {
                try
                {
                    using (OleDbDataReader reader = command.ExecuteReader())
                    {
                        pComboBox.Items.Clear();
                        while (reader.Read())
                            pComboBox.Items.Add(reader[0]);
                        if (pComboBox.Items.Count > 0)
                            pComboBox.SelectedIndex = 0;
                    }
                }
                catch (Exception e)
                {
                    Logger.Log("(error) in FillInDropDownConnectionServerList:" + e.Message, true, true, false, false, false, false, false);
                }
            }
        }

        private static bool IsOpen(string pMethodName)
        {
            if (_settingsConnection != null && _settingsConnection.State == ConnectionState.Open)
                return true;
            Logger.ProcessError("settings database is not open", pMethodName, "SettingsAccessDatabaseFunctions");
            return false;
        }
    }
}
