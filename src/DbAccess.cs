using System;
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;
/// <summary>
/// Thin wrapper over one SQLite connection. Each call replaces the stored command and reader.
/// </summary>
public class DbAccess
{
    private SqliteConnection dbConnection;

    private SqliteCommand dbCommand;

    private SqliteDataReader reader;   // get the records

    public DbAccess(string connectionString)
    {
        OpenDB(connectionString);
    }

    public DbAccess()
    {

    }

    // open a database connection.
    public void OpenDB(string connectionString)
    {
        // Errors are only logged, so the connection can stay unset and later queries then fail.
        try
        {
            // open a connection
            dbConnection = new SqliteConnection(connectionString);
            dbConnection.Open();
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
        }
    }

    // close a database connection.
    public void CloseSqlConnection()
    {
        // Disposes the command and reader before closing the connection that owns them.
        if (dbCommand != null)
        {
            dbCommand.Dispose();
        }
        dbCommand = null;

        // close reader
        if (reader != null)
        {
            reader.Dispose();
        }
        reader = null;

        // close connection
        if (dbConnection != null)
        {
            dbConnection.Close();
        }
        dbConnection = null;
    }
    #region SQL Query function
    /// <summary>
    /// Execute an SQL query and returns the reader for the query
    /// </summary>
    /// <param name="sqlQuery">An raw sql command</param>
    /// <returns>Reader for the query. </returns>
    public SqliteDataReader ExecuteQuery(string sqlQuery)
    {
        dbCommand = dbConnection.CreateCommand();
        dbCommand.CommandText = sqlQuery;
        // Builds the command from the raw text given, with no parameters.
        reader = dbCommand.ExecuteReader();

        return reader;
    }

    private SqliteDataReader ExecuteQuery(string sqlQuery, List<string> parameterValues)
    {
        dbCommand = dbConnection.CreateCommand();
        dbCommand.CommandText = sqlQuery;
        for (int i = 0; i < parameterValues.Count; i++)
        {
            // Parameters are named @p0, @p1 and on, in list order; a null value is bound as an
            // empty string.
            dbCommand.Parameters.AddWithValue("@p" + i, parameterValues[i] ?? "");
        }
        reader = dbCommand.ExecuteReader();

        return reader;
    }

    /// <summary>
    ///Execute an SQL query to obtain an entire table
    /// </summary>
    /// <param name="tableName">The name of the table to query</param>
    /// <returns>Reader for the query. </returns>
    public SqliteDataReader ReadFullTable(string tableName)
    {
        string query = "SELECT * FROM " + tableName;
        return ExecuteQuery(query);
    }
    #endregion

    #region INSERT statement
    /// <summary>
    /// Returns an INSERT statement on the specified database table.
    /// The statement assumes that the values are list in the same order 
    /// as the columns for table. All columns much be specified
    /// </summary>
    /// <param name="tableName">The name of the table to insert the values into</param>
    /// <param name="values">The values to insert. These need to be in the same order as the columns of the table</param>
    /// <returns>Reader for the statement. </returns>
    public SqliteDataReader InsertInto(string tableName, string[] values)
    {
        List<string> parameterValues = new List<string>();
        // Expects at least one value, and one for each column in table order; the table name goes
        // into the text as given.
        string query = "INSERT INTO " + tableName + " VALUES (@p0";
        parameterValues.Add(values[0]);
        for (int i = 1; i < values.Length; i++)
        {
            query += ", @p" + i;
            parameterValues.Add(values[i]);
        }
        query += ")";
        return ExecuteQuery(query, parameterValues);
    }

    /// <summary>
    /// Returns an INSERT statement on the specified database table.
    /// This needs the name of the columns as a parameter. Values and
    /// columns need to be in the same order
    ///
    /// cols: "first, second, third"
    /// values: "firstvalue, secondvalue, thirdvalue"
    /// 
    /// </summary>
    /// <param name="tableName">Name of the database table</param>
    /// <param name="cols">An array of columns to set to the table</param>
    /// <param name="values">An array of values to insert into the colums</param>
    /// <returns>Reader for the statement. </returns>
    public SqliteDataReader InsertIntoSpecific(string tableName, string[] cols, string[] values)
    {
        // Names and values are joined into the SQL text as given, so text values must already
        // carry their own quotes.
        if (cols.Length != values.Length)
        {
            throw new SqliteException("columns.Length != values.Length");
        }

        string query = "INSERT INTO " + tableName + "(" + cols[0];
        for (int i = 1; i < cols.Length; i++)
        {
            query += ", " + cols[i];
        }
        query += ") VALUES (" + values[0];
        for (int i = 1; i < values.Length; i++)
        {
            query += ", " + values[i];
        }
        query += ")";

        return ExecuteQuery(query);
    }


    public SqliteDataReader InsertColumn(string tableName, string ColName, string ColType)
    {
        string query = "ALTER TABLE " + tableName + " ADD COLUMN " + ColName + " " + ColType;
        return ExecuteQuery(query);
    }
    #endregion

    #region UPDATE statement

    /// <summary>
    /// Updates value in a table
    /// 
    /// </summary>
    /// <param name="tableName">Name of the database table</param>
    /// <param name="colsvalues">An array of values to insert into the colums</param>
    /// <returns>Reader for the statement. </returns>
    public SqliteDataReader UpdateInto(string tableName, string[] cols, string[] colsvalues, string selectkey, string selectvalue)
    {
        List<string> parameterValues = new List<string>();
        // The SET values are bound as parameters, but the key and WHERE value are joined into the
        // text as given.
        string query = "UPDATE " + tableName + " SET " + cols[0] + " = @p0";
        parameterValues.Add(colsvalues[0]);
        // Loops over the value count, so cols must be at least as long as colsvalues.
        for (int i = 1; i < colsvalues.Length; i++)
        {
            query += ", " + cols[i] + " = @p" + i;
            parameterValues.Add(colsvalues[i]);
        }
        query += " WHERE " + selectkey + " = "  + selectvalue + " ";

        return ExecuteQuery(query, parameterValues);
    }

    public SqliteDataReader UpdateIntoNull(string tableName, string[] cols, string selectkey, string selectvalue)
    {
        // Only the first column is set to null.
        string query = "UPDATE " + tableName + " SET " + cols[0] + " = null";
        query += " WHERE " + selectkey + " = " + selectvalue + " ";

        return ExecuteQuery(query);
    }
    #endregion
    #region DELETE
    /// <summary>
    /// Delete values for a table
    /// 
    /// </summary>
    /// <param name="tableName">Name of the database table</param>
    /// <param name="colsvalues">An array of values to insert into the colums</param>
    /// <returns>Reader for the statement. </returns>
    public SqliteDataReader Delete(string tableName, string[] cols, string[] colsvalues)
    {
        // Any single matching pair deletes a row, because the conditions are joined with OR.
        string query = "DELETE FROM " + tableName + " WHERE " + cols[0] + " = " + colsvalues[0];
        for (int i = 1; i < colsvalues.Length; i++)
        {
            query += " or " + cols[i] + " = " + colsvalues[i];
        }

        return ExecuteQuery(query);
    }
    public SqliteDataReader DeleteContents(string tableName)
    {
        // With no WHERE clause, every row is removed and the table is kept.
        string query = "DELETE FROM " + tableName;
        return ExecuteQuery(query);
    }
    #endregion

    #region CREATE Database

    /// <summary>
    /// Creates a new table on the database.
    /// </summary>
    /// <param name="name">Name of the table</param>
    /// <param name="col">Names of the columns</param>
    /// <param name="colType">Type of the columns</param>
    /// <returns>Reader for the statement. </returns>
    public SqliteDataReader CreateTable(string name, string[] col, string[] colType)
    {
        if (col.Length != colType.Length)
        {
            throw new SqliteException("columns.Length != colType.Length");
        }
        // Each column name and its type are paired by index.
        string query = "CREATE TABLE " + name + " (" + col[0] + " " + colType[0];
        for (int i = 1; i < col.Length; ++i)
        {
            query += ", " + col[i] + " " + colType[i];
        }
        query += ")";

        return ExecuteQuery(query);
    }
    #endregion

    #region SELECT statements
    /// <summary>
    /// Returns a specific SELECT statement from the specified database table.
    /// This needs the name of the items and an array of columns as a parameters
    /// and operation.
    /// 
    /// 
    /// </summary>
    /// <param name="tableName">Name of the database table</param>
    /// <param name="items">An array of the names of items to be selected e.g stuff_code, stuff_tree, stuff_precent</param>
    /// <param name="col">An array of names of the columns to compare</param>
    /// <param name="operation">An array of operations to use for comparison. e.g "=", "<", ">", ">=", "<=", "IS NOT", "IS"</param>
    /// <param name="values">An array of values to select e.g "value", "a".</param>
    /// <returns>Reader for the statement. </returns>
    public SqliteDataReader SelectWhere(string tableName, string[] items, string[] col, string[] operation, string[] values)
    {
        // Each condition compares col[i] against parameter @p{i} using operation[i], and all
        // conditions must hold.
        if ((col.Length != operation.Length) || (operation.Length != values.Length))
            throw new SqliteException("col.Length != operation.Length != values.Length");

        List<string> parameterValues = new List<string>();
        string query = "SELECT " + items[0];

        for (int i = 1; i < items.Length; ++i)
        {
            query += ", " + items[i];
        }

        // The operator is joined in as given, so it must be a valid SQL comparison.
        query += " FROM " + tableName + " WHERE " + col[0] + " " + operation[0] + " @p0 ";
        parameterValues.Add(values[0]);

        for (int i = 1; i < col.Length; ++i)
        {
            query += " AND " + col[i] + " " + operation[i] + " @p" + i + " ";
            parameterValues.Add(values[i]);
        }

        return ExecuteQuery(query, parameterValues);
    }

    public SqliteDataReader SelectWhereOR(string tableName, string[] items, string[] col, string[] operation, string[] values)
    {
        List<string> parameterValues = new List<string>();
        string query = "SELECT " + items[0];

        for (int i = 1; i < items.Length; ++i)
        {
            query += ", " + items[i];
        }

        // Only col[0] and operation[0] are used; every value becomes another OR choice on that one
        // column.
        query += " FROM " + tableName + " WHERE " + col[0] + " " + operation[0] + " @p0 ";
        parameterValues.Add(values[0]);

        for (int i = 1; i < values.Length; ++i)
        {
            query += " OR " + col[0] + " " + operation[0] + " @p" + i + " ";
            parameterValues.Add(values[i]);
        }

        return ExecuteQuery(query, parameterValues);
    }

    public SqliteDataReader Count(string tableName, string col)
    {
        string query = "SELECT COUNT(" + col + ") FROM " + tableName;

        return ExecuteQuery(query);
    }


    public SqliteDataReader Exist(string tableName, string col, string selectkey, int selectvalue)
    {
        // Counts the non-null values of col in the rows whose key equals the given number.
        string query = "SELECT COUNT(" + col + ") FROM " + tableName + " WHERE "+ selectkey +" = "+ selectvalue.ToString();

        return ExecuteQuery(query);
    }

    public SqliteDataReader Max(string tablename ,string col)
    {
        string query = "SELECT MAX(" + col + ") FROM " + tablename ;
        return ExecuteQuery(query);
    }

    public SqliteDataReader ReadTableName(string tablename)
    {
        // Lists one row per column of the table.
        string query = "PRAGMA table_info(" + tablename + ")";
        return ExecuteQuery(query);
    }
    #endregion
    /// <summary>
    /// Save changes.
    /// </summary>
    /// <param name="dt">Dt.</param>
    public  void SaveDataTable(DataTable dt)
    {
        // Reuses the last command, so a query must run before this or dbCommand is null.
        dbCommand.CommandText = string.Format("SELECT * FROM {0}", dt.TableName);
        // The adapter builds its update from the SELECT and writes only the rows changed in dt.
        SqliteDataAdapter adapter = new SqliteDataAdapter(dbCommand);
        new SqliteCommandBuilder(adapter);
        adapter.Update(dt);
    }

}
