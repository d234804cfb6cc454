// Stands in for IBM's Informix .NET provider (IBM.Data.Informix): IfxCommand, IfxParameter,
// IfxParameterCollection and IfxType, run through Npgsql. Informix SQL is handed on with its `?`
// positional parameters turned into named ones and `database:table` shortened to `table`; a
// stored-procedure command calls the PostgreSQL function of that name with named arguments
// (`SELECT proc(pName => @a0, ...)`), so parameters left out take the function's defaults.
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace IBM.Data.Informix
{
    public enum IfxType
    {
        Char,
        NChar,
        VarChar,
        NVarChar,
        LVarChar,
        SmallInt,
        Integer,
        BigInt
    }

    /// <summary>
    /// IBM's IfxCommand is a DbCommand; this class implements only IDisposable, so it cannot be
    /// passed where a DbCommand or IDbCommand is expected, and it has no Prepare, Cancel or
    /// CommandTimeout.
    /// </summary>
    public sealed class IfxCommand : IDisposable
    {
        // Quoted text is kept as it is; outside it, `?` and a `database:` prefix are rewritten.
        private static readonly Regex InformixSql = new Regex(@"'(?:[^']|'')*'|""(?:[^""]|"""")*""|\?|(?<![\w:.@])[A-Za-z_]\w*:(?=[A-Za-z_])");

        public IfxCommand()
        {
        }

        public IfxCommand(string pCommandText) : this(pCommandText, null)
        {
        }

        public IfxCommand(string pCommandText, IfxConnection pConnection)
        {
            CommandText = pCommandText;
            Connection = pConnection;
        }

        public string CommandText { get; set; }

        public IfxConnection Connection { get; set; }

        public CommandType CommandType { get; set; } = CommandType.Text;

        public IfxParameterCollection Parameters { get; } = new IfxParameterCollection();

        public IfxDataReader ExecuteReader()
        {
            return new IfxDataReader(ToNpgsqlCommand().ExecuteReader());
        }

        public object ExecuteScalar()
        {
            using (NpgsqlCommand command = ToNpgsqlCommand()) return command.ExecuteScalar();
        }

        public int ExecuteNonQuery()
        {
            using (NpgsqlCommand command = ToNpgsqlCommand()) return command.ExecuteNonQuery();
        }

        public void Dispose()
        {
        }

        internal NpgsqlCommand ToNpgsqlCommand()
        {
            var command = new NpgsqlCommand { Connection = Connection?.Inner };
            if (CommandType == CommandType.StoredProcedure)
            {
                var arguments = new string[Parameters.Count];
                for (int i = 0; i < Parameters.Count; i++)
                {
                    // The PostgreSQL function gets its arguments by name, so each ParameterName
                    // must match one of its arguments once a leading @ or : is trimmed ("@pCode"
                    // becomes "pCode => @a0"). IBM's provider binds parameters by position.
                    arguments[i] = Parameters[i].ParameterName.TrimStart('@', ':') + " => @a" + i;
                    command.Parameters.Add(Parameters[i].ToNpgsqlParameter("a" + i));
                }
                command.CommandText = "SELECT " + CommandText + "(" + string.Join(", ", arguments) + ")";
                return command;
            }

            int position = 0;
            command.CommandText = InformixSql.Replace(CommandText ?? "", m =>
                m.Value[0] == '\'' || m.Value[0] == '"' ? m.Value : m.Value == "?" ? "@p" + position++ : "");
            for (int i = 0; i < Parameters.Count; i++)
            {
                command.Parameters.Add(Parameters[i].ToNpgsqlParameter("p" + i));
            }
            return command;
        }
    }

    public sealed class IfxParameter
    {
        private IfxType? _ifxType;

        public IfxParameter()
        {
        }

        public IfxParameter(string pParameterName, IfxType pIfxType)
        {
            ParameterName = pParameterName;
            IfxType = pIfxType;
        }

        public IfxParameter(string pParameterName, object pValue)
        {
            ParameterName = pParameterName;
            Value = pValue;
        }

        public string ParameterName { get; set; } = "";

        public IfxType IfxType
        {
            get { return _ifxType ?? IfxType.VarChar; }
            set { _ifxType = value; }
        }

        public object Value { get; set; }

        // Without an IfxType, Npgsql infers the type from the value.
        internal NpgsqlParameter ToNpgsqlParameter(string pName)
        {
            var parameter = new NpgsqlParameter(pName, Value ?? DBNull.Value);
            if (_ifxType == null || Value == null || Value == DBNull.Value)
            {
                return parameter;
            }
            switch (_ifxType.Value)
            {
                case IfxType.SmallInt:
                    parameter.NpgsqlDbType = NpgsqlDbType.Smallint;
                    parameter.Value = Convert.ToInt16(Value, CultureInfo.InvariantCulture);
                    break;
                case IfxType.Integer:
                    parameter.NpgsqlDbType = NpgsqlDbType.Integer;
                    parameter.Value = Convert.ToInt32(Value, CultureInfo.InvariantCulture);
                    break;
                case IfxType.BigInt:
                    parameter.NpgsqlDbType = NpgsqlDbType.Bigint;
                    parameter.Value = Convert.ToInt64(Value, CultureInfo.InvariantCulture);
                    break;
                default:
                    parameter.NpgsqlDbType = NpgsqlDbType.Text;
                    parameter.Value = Convert.ToString(Value, CultureInfo.InvariantCulture);
                    break;
            }
            return parameter;
        }
    }

    public sealed class IfxParameterCollection : Collection<IfxParameter>
    {
        public IfxParameter Add(string pParameterName, IfxType pIfxType)
        {
            var parameter = new IfxParameter(pParameterName, pIfxType);
            Add(parameter);
            return parameter;
        }

        public IfxParameter Add(string pParameterName, object pValue)
        {
            var parameter = new IfxParameter(pParameterName, pValue);
            Add(parameter);
            return parameter;
        }
    }
}
