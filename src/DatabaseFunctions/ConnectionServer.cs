using System;
using System.Data.Common;
using Calranex.Utility;

namespace Calranex.Unity.Connection
{
    /// <summary>
    /// A Connection server reached through its directory database (UnityDirDB). LoginDatabase opens
    /// the connection that DatabaseFunctions then uses; a new login replaces the earlier one.
    /// </summary>
    public class ConnectionServer : IDisposable
    {
        // The port of the Connection server's database service.
        private const int DatabaseServicePort = 20532;

        public ConnectionServer()
        {
            DatabaseConnectionStatus = ConnectionStatus.NotConnected;
        }

        public string DatabaseServerName { get; private set; }

        public ConnectionAdoNetDatabaseFunctions DatabaseFunctions { get; private set; }

        public ConnectionStatus DatabaseConnectionStatus { get; private set; }

        /// <summary>
        /// Connects to the server's directory database with the given login. False when the server is
        /// not reached or the login is refused; DatabaseConnectionStatus tells which.
        /// </summary>
        public bool LoginDatabase(string pServerName, string pLoginName, string pPassword)
        {
            Dispose();
            DatabaseServerName = pServerName;

            var connectionString = new DbConnectionStringBuilder
            {
                { "Host", pServerName },
                { "Service", DatabaseServicePort },
                { "Database", "UnityDirDB" },
                { "UID", pLoginName },
                { "Password", pPassword }
            };
            var functions = new ConnectionAdoNetDatabaseFunctions(connectionString.ConnectionString);
            DatabaseConnectionStatus = functions.OpenConnection();
            if (DatabaseConnectionStatus != ConnectionStatus.DatabaseServerConnectionAndAuthenticationGood)
            {
                functions.Dispose();
                return false;
            }

            DatabaseFunctions = functions;
            Logger.Log("[debug] Logged into the database of Connection server:" + pServerName + " as " + pLoginName, true);
            return true;
        }

        public void Dispose()
        {
            if (DatabaseFunctions != null)
            {
                DatabaseFunctions.Dispose();
                DatabaseFunctions = null;
            }
            DatabaseConnectionStatus = ConnectionStatus.NotConnected;
        }
    }
}
