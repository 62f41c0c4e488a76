using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using mibeDex.Profiler.DataAccess.Properties;

namespace mibeDex.Profiler.DataAccess
{
	/// <summary>
	/// What every TableAdapter of the profiler database shares: the connection from
	/// Settings.ProfilerConnectionString, filling a typed table from a query on one table (or view),
	/// and the insert, update and delete commands that Update runs for each changed row.
	/// </summary>
	[DesignerCategory("code")]
	public abstract class TableAdapterBase : Component
	{
		private SqlDataAdapter adapter;
		private SqlConnection connection;
		private readonly string tableName;
		private readonly string keyColumn;
		private readonly string[] columns;
		private readonly bool readOnly;
		private int maxRows;

		/// <param name="tableName">The table or view in the profiler database.</param>
		/// <param name="keyColumn">The key column, used by the update and delete commands.</param>
		/// <param name="columns">The columns as "Name:type" (type as in the typed DataTable).</param>
		/// <param name="readOnly">True for a view: no insert, update or delete commands.</param>
		protected TableAdapterBase(string tableName, string keyColumn, string[] columns, bool readOnly)
		{
			this.tableName = tableName;
			this.keyColumn = keyColumn;
			this.columns = columns;
			this.readOnly = readOnly;
		}

		internal SqlConnection Connection
		{
			get
			{
				if (connection == null)
				{
					connection = new SqlConnection(Settings.Default.ProfilerConnectionString);
				}
				return connection;
			}
			set { connection = value; }
		}

		/// <summary>
		/// The most rows a query fills (0: all).
		/// </summary>
		public int MaxRows
		{
			get { return maxRows; }
			set { maxRows = value; }
		}

		protected internal SqlDataAdapter Adapter
		{
			get
			{
				if (adapter == null)
				{
					InitAdapter();
				}
				return adapter;
			}
		}

		private string SelectList
		{
			get
			{
				string[] names = new string[columns.Length];
				for (int i = 0; i < columns.Length; i++)
				{
					names[i] = ColumnName(columns[i]);
				}
				return string.Join(", ", names);
			}
		}

		private static string ColumnName(string column)
		{
			return column.Substring(0, column.IndexOf(':'));
		}

		private static SqlDbType ColumnType(string column)
		{
			switch (column.Substring(column.IndexOf(':') + 1))
			{
				case "Guid": return SqlDbType.UniqueIdentifier;
				case "int": return SqlDbType.Int;
				case "long": return SqlDbType.BigInt;
				case "bool": return SqlDbType.Bit;
				case "DateTime": return SqlDbType.DateTime;
				case "byte[]": return SqlDbType.Image;
				case "text": return SqlDbType.NText;
				default: return SqlDbType.NVarChar;
			}
		}

		private SqlParameter NewSourceParameter(string name, string column, DataRowVersion version)
		{
			SqlParameter parameter = new SqlParameter(name, ColumnType(column));
			if (parameter.SqlDbType == SqlDbType.NVarChar)
			{
				parameter.Size = 4000;
			}
			parameter.SourceColumn = ColumnName(column);
			parameter.SourceVersion = version;
			return parameter;
		}

		private void InitAdapter()
		{
			adapter = new SqlDataAdapter();
			if (readOnly)
			{
				return;
			}

			string keyType = null;
			string[] names = new string[columns.Length];
			string[] values = new string[columns.Length];
			System.Collections.Generic.List<string> sets = new System.Collections.Generic.List<string>();
			SqlCommand insert = new SqlCommand();
			SqlCommand update = new SqlCommand();
			for (int i = 0; i < columns.Length; i++)
			{
				string name = ColumnName(columns[i]);
				names[i] = name;
				values[i] = "@" + name;
				insert.Parameters.Add(NewSourceParameter("@" + name, columns[i], DataRowVersion.Current));
				if (name == keyColumn)
				{
					keyType = columns[i];
				}
				else
				{
					sets.Add(name + " = @" + name);
					update.Parameters.Add(NewSourceParameter("@" + name, columns[i], DataRowVersion.Current));
				}
			}
			update.Parameters.Add(NewSourceParameter("@Original_" + keyColumn, keyType, DataRowVersion.Original));

			insert.CommandText = "INSERT INTO " + tableName + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", values) + ")";
			update.CommandText = "UPDATE " + tableName + " SET " + string.Join(", ", sets.ToArray()) + " WHERE " + keyColumn + " = @Original_" + keyColumn;
			SqlCommand delete = new SqlCommand("DELETE FROM " + tableName + " WHERE " + keyColumn + " = @Original_" + keyColumn);
			delete.Parameters.Add(NewSourceParameter("@Original_" + keyColumn, keyType, DataRowVersion.Original));

			insert.Connection = update.Connection = delete.Connection = Connection;
			insert.UpdatedRowSource = update.UpdatedRowSource = UpdateRowSource.None;
			adapter.InsertCommand = insert;
			adapter.UpdateCommand = update;
			adapter.DeleteCommand = delete;
		}

		private SqlCommand NewCommand(string commandText, object[] parameters)
		{
			SqlCommand command = new SqlCommand(commandText, Connection);
			for (int i = 0; i < parameters.Length; i += 2)
			{
				object value = parameters[i + 1];
				SqlParameter parameter = command.Parameters.AddWithValue((string)parameters[i], value == null ? DBNull.Value : value);
				if (value == null)
				{
					parameter.SqlDbType = SqlDbType.NVarChar;
				}
			}
			return command;
		}

		/// <summary>
		/// Fills the table with the rows of this adapter's table matching the condition.
		/// </summary>
		/// <param name="where">The condition, empty for all rows.</param>
		/// <param name="parameters">Pairs of parameter name and value (null for NULL).</param>
		protected int Fill(DataTable dataTable, string where, params object[] parameters)
		{
			string commandText = "SELECT " + SelectList + " FROM " + tableName;
			if (where.Length > 0)
			{
				commandText += " WHERE " + where;
			}
			Adapter.SelectCommand = NewCommand(commandText, parameters);
			dataTable.Clear();
			return Adapter.Fill(0, maxRows, dataTable);
		}

		protected int ExecuteNonQuery(string commandText, params object[] parameters)
		{
			SqlCommand command = NewCommand(commandText, parameters);
			bool close = command.Connection.State != ConnectionState.Open;
			if (close)
			{
				command.Connection.Open();
			}
			try
			{
				return command.ExecuteNonQuery();
			}
			finally
			{
				if (close)
				{
					command.Connection.Close();
				}
			}
		}

		protected object ExecuteScalar(string commandText, params object[] parameters)
		{
			SqlCommand command = NewCommand(commandText, parameters);
			bool close = command.Connection.State != ConnectionState.Open;
			if (close)
			{
				command.Connection.Open();
			}
			try
			{
				return command.ExecuteScalar();
			}
			finally
			{
				if (close)
				{
					command.Connection.Close();
				}
			}
		}

		public virtual int Update(DataRow dataRow)
		{
			return Adapter.Update(new DataRow[] { dataRow });
		}

		public virtual int Update(DataRow[] dataRows)
		{
			return Adapter.Update(dataRows);
		}
	}
}
