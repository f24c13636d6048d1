/*
 * Runs SQL with one method per result shape: Table reads every row into a DataTable, Scalar
 * returns the first value, and Execute returns the affected-row count. All three go through Run,
 * which opens the connection if needed, binds the arguments by position, and hands the ready
 * command to a delegate for the specific result.
 */
namespace RenbeZo.Helium.DB
{
    using System;
    using System.Data;
    using System.Data.Common;

    /// <summary>
    /// Runs SQL whose values are passed as the parameters @p0, @p1 and so on. A closed connection
    /// is opened for the call and closed again afterwards.
    /// </summary>
    public static class DbHelper
    {
        public static DataTable Table(DbConnection connection, string sql, params object[] args)
        {
            return Run(connection, sql, args, command =>
            {
                DataTable table = new DataTable();
                using (DbDataReader reader = command.ExecuteReader())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Every column is typed object, so values keep whatever type the provider
                        // returns. PagingList.Compare has to handle that mix.
                        table.Columns.Add(reader.GetName(i), typeof(object));
                    }
                    // A single buffer is reused for every row. Rows.Add copies the array's values
                    // into the new row, so the buffer can be refilled on the next Read.
                    object[] values = new object[reader.FieldCount];
                    while (reader.Read())
                    {
                        reader.GetValues(values);
                        table.Rows.Add(values);
                    }
                }
                return table;
            });
        }

        public static object Scalar(DbConnection connection, string sql, params object[] args)
        {
            return Run(connection, sql, args, command => command.ExecuteScalar());
        }

        public static int Execute(DbConnection connection, string sql, params object[] args)
        {
            return Run(connection, sql, args, command => command.ExecuteNonQuery());
        }

        private static T Run<T>(DbConnection connection, string sql, object[] args, Func<DbCommand, T> action)
        {
            // opened records whether this call opened the connection, and only then is it closed
            // afterwards. A connection the caller opened first stays open across several calls.
            bool opened = connection.State != ConnectionState.Open;
            if (opened)
                connection.Open();
            try
            {
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    for (int i = 0; i < args.Length; i++)
                    {
                        DbParameter parameter = command.CreateParameter();
                        // args[0] binds to @p0, args[1] to @p1, and so on. A null argument is sent
                        // as DBNull.Value, so the provider receives SQL NULL.
                        parameter.ParameterName = "@p" + i;
                        parameter.Value = args[i] ?? DBNull.Value;
                        command.Parameters.Add(parameter);
                    }
                    // The delegate runs inside the using block, so Table's reader is read
                    // completely before the command is disposed and the connection closed.
                    return action(command);
                }
            }
            finally
            {
                if (opened)
                    connection.Close();
            }
        }
    }
}
