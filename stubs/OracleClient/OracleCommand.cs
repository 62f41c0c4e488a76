// Stand-in for System.Data.OracleClient.OracleCommand, OracleParameter(Collection) and OracleTransaction:
// the members the data compare engine calls, run by SQLite (see OracleConnection.cs).
namespace System.Data.OracleClient
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using Mono.Data.Sqlite;

    public sealed class OracleCommand : IDisposable
    {
        private static readonly Regex CreateUnqualified = new Regex(
            @"^\s*CREATE\s+(UNIQUE\s+)?(TABLE|VIEW|INDEX)\s+(?!""?\w+""?\s*\.)", RegexOptions.IgnoreCase);

        private readonly OracleParameterCollection parameters = new OracleParameterCollection();

        public OracleCommand(string commandText, OracleConnection connection)
        {
            this.CommandText = commandText;
            this.Connection = connection;
        }

        public string CommandText { get; set; }

        /// <summary>Kept for the client's API; SQLite statements run without a time limit.</summary>
        public int CommandTimeout { get; set; }

        public OracleConnection Connection { get; set; }

        public OracleTransaction Transaction { get; set; }

        public OracleParameterCollection Parameters
        {
            get { return this.parameters; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = this.Prepare()) {
                try {
                    return command.ExecuteNonQuery();
                }
                catch (SqliteException ex) {
                    throw OracleException.From(ex);
                }
            }
        }

        public object ExecuteScalar()
        {
            using (OracleDataReader reader = this.ExecuteReader()) {
                return reader.Read() ? reader.GetValue(0) : null;
            }
        }

        public OracleDataReader ExecuteReader()
        {
            SqliteCommand command = this.Prepare();
            try {
                return new OracleDataReader(command, command.ExecuteReader());
            }
            catch (SqliteException ex) {
                command.Dispose();
                throw OracleException.From(ex);
            }
        }

        public void Dispose()
        {
        }

        private SqliteCommand Prepare()
        {
            if (this.Connection == null) {
                throw new InvalidOperationException("Connection property has not been initialized.");
            }
            this.Connection.CheckOpen();
            SqliteCommand command = this.Connection.Sqlite.CreateCommand();
            command.CommandText = this.CommandText;
            // As in Oracle, an object created without a schema goes into the user's schema (SQLite
            // would put it into its "main" database).
            if (this.Connection.UserSchema.Length > 0) {
                command.CommandText = CreateUnqualified.Replace(this.CommandText,
                    m => m.Value + "\"" + this.Connection.UserSchema.Replace("\"", "\"\"") + "\".", 1);
            }
            if (this.Transaction != null) {
                command.Transaction = this.Transaction.Sqlite;
            }
            foreach (OracleParameter parameter in this.parameters) {
                string name = parameter.ParameterName.StartsWith(":") ? parameter.ParameterName : ":" + parameter.ParameterName;
                command.Parameters.AddWithValue(name, OracleDataReader.ToSqlite(parameter.Value));
            }
            return command;
        }
    }

    public sealed class OracleParameter
    {
        public OracleParameter(string name, object value)
        {
            this.ParameterName = name;
            this.Value = value;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }
    }

    public sealed class OracleParameterCollection : IEnumerable<OracleParameter>
    {
        private readonly List<OracleParameter> items = new List<OracleParameter>();

        public OracleParameter Add(OracleParameter parameter)
        {
            this.items.Add(parameter);
            return parameter;
        }

        public OracleParameter AddWithValue(string name, object value)
        {
            return this.Add(new OracleParameter(name, value));
        }

        public IEnumerator<OracleParameter> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }
    }

    public sealed class OracleTransaction : IDisposable
    {
        private SqliteTransaction transaction;

        internal OracleTransaction(SqliteTransaction transaction)
        {
            this.transaction = transaction;
        }

        internal SqliteTransaction Sqlite
        {
            get { return this.transaction; }
        }

        public void Commit()
        {
            this.transaction.Commit();
        }

        public void Rollback()
        {
            this.transaction.Rollback();
        }

        public void Dispose()
        {
            this.transaction.Dispose();
        }
    }
}
