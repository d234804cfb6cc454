// Stands in for IBM's Informix .NET provider (IBM.Data.Informix): IfxConnection and IfxException.
// The connection goes to PostgreSQL through Npgsql; the Informix connection string's Host, Service,
// Database, UID and Password become Npgsql's Host, Port, Database, Username and Password.
using System;
using System.Data;
using System.Data.Common;
using System.Net.Sockets;
using Npgsql;

namespace IBM.Data.Informix
{
    public sealed class IfxConnection : IDisposable
    {
        private string _connectionString;

        internal NpgsqlConnection Inner { get; private set; }

        public IfxConnection()
        {
        }

        public IfxConnection(string pConnectionString)
        {
            ConnectionString = pConnectionString;
        }

        public string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                _connectionString = value;
                Inner?.Dispose();
                Inner = new NpgsqlConnection(ToNpgsqlConnectionString(value));
            }
        }

        public ConnectionState State
        {
            get { return Inner == null ? ConnectionState.Closed : Inner.State; }
        }

        /// <summary>
        /// A refused login throws IfxException -951, an unreachable server -908 (Informix's error numbers).
        /// </summary>
        public void Open()
        {
            try
            {
                Inner.Open();
            }
            catch (PostgresException ex) when (ex.SqlState.StartsWith("28"))
            {
                throw new IfxException(ex.MessageText, -951, ex);
            }
            catch (Exception ex) when (ex is NpgsqlException || ex is SocketException)
            {
                throw new IfxException(ex.Message, -908, ex);
            }
        }

        public void Close()
        {
            Inner?.Close();
        }

        public IfxCommand CreateCommand()
        {
            return new IfxCommand(null, this);
        }

        public void Dispose()
        {
            Inner?.Dispose();
        }

        // Informix keys that PostgreSQL has no use for (Server, Protocol, ...) are dropped. Informix
        // database names ignore case; PostgreSQL's unquoted names are lower case. Pooling is off so
        // that Close really ends the session, as Informix's does.
        private static string ToNpgsqlConnectionString(string pConnectionString)
        {
            var ifx = new DbConnectionStringBuilder { ConnectionString = pConnectionString ?? "" };
            var npgsql = new NpgsqlConnectionStringBuilder { Pooling = false };
            foreach (string key in ifx.Keys)
            {
                string value = Convert.ToString(ifx[key]);
                switch (key.ToLowerInvariant())
                {
                    case "host": npgsql.Host = value; break;
                    case "service": npgsql.Port = int.Parse(value); break;
                    case "database": case "db": npgsql.Database = value.ToLowerInvariant(); break;
                    case "uid": case "user id": npgsql.Username = value; break;
                    case "password": case "pwd": npgsql.Password = value; break;
                }
            }
            return npgsql.ConnectionString;
        }
    }

    public sealed class IfxException : DbException
    {
        public IfxException(string pMessage, int pNativeError, Exception pInner) : base(pMessage, pInner)
        {
            NativeError = pNativeError;
        }

        /// <summary>Informix error number: -951 login refused, -908 server not reached.</summary>
        public int NativeError { get; private set; }
    }
}
