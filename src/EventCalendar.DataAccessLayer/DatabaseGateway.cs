/*
 * Runs a SQL text query or a stored procedure and returns the first table it produces, using a new
 * DatabaseConnection for each call and disposing it before the method returns. Each method asks
 * the connection for a command of the matching CommandTypes, can copy name/value pairs from a
 * Hashtable into command parameters, wraps the command in a provider adapter and fills a new
 * DataSet. The using blocks and the try/finally blocks do the same job: the connection is disposed
 * even when Fill throws.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections;

namespace EventCalendar.DataAccessLayer
{
    public class DatabaseGateway
    {
        public DatabaseGateway() { }
        public DataTable ExecuteQuery(string sqlQuery)
        {
            using (IDatabaseConnection objDatabaseConnection = new DatabaseConnection())
            {
                DataSet objDataSet = new DataSet();
                IDataAdapter objDataAdapter = objDatabaseConnection.CreateAdapter(objDatabaseConnection.CreateCommand(sqlQuery, CommandTypes.Query));
                objDataAdapter.Fill(objDataSet);
                // Fill adds one table per result set, and only the first is returned; the
                // DataTable holds its rows in memory, so it stays usable after the connection is
                // disposed.
                return objDataSet.Tables[0];
            }
        }

        public DataTable ExecuteQuery(string sqlQuery, Hashtable param)
        {
            IDatabaseConnection objDatabaseConnection = new DatabaseConnection();
            try
            {
                DataSet objDataSet = new DataSet();
                IDbCommand objDbCommand = objDatabaseConnection.CreateCommand(sqlQuery, CommandTypes.Query);

                // Each entry becomes one parameter named by its key, so every key must be a string
                // and match the placeholder syntax the provider expects in the SQL text; a null
                // Hashtable makes the foreach throw.
                foreach (DictionaryEntry de in param)
                {
                    IDataParameter parameter = objDbCommand.CreateParameter();
                    parameter.ParameterName = (String)de.Key;
                    parameter.Value = de.Value;

                    objDbCommand.Parameters.Add(parameter);
                }

                IDbDataAdapter objDataAdapter = objDatabaseConnection.CreateAdapter(objDbCommand);
                objDataAdapter.Fill(objDataSet);
                return objDataSet.Tables[0];
            }
            finally
            {
                if (objDatabaseConnection != null)
                {
                    objDatabaseConnection.Dispose();
                }
            }
        }

        public DataTable ExecuteStoredProcedure(string storedProcedureName)
        {
            using (IDatabaseConnection objDatabaseConnection = new DatabaseConnection())
            {
                DataSet objDataSet = new DataSet();
                IDataAdapter objDataAdapter = objDatabaseConnection.CreateAdapter(objDatabaseConnection.CreateCommand(storedProcedureName, CommandTypes.StoredProcedure));
                objDataAdapter.Fill(objDataSet);
                return objDataSet.Tables[0];
            }
        }

        public DataTable ExecuteStoredProcedure(string storedProcedureName, Hashtable param)
        {
            IDatabaseConnection objDatabaseConnection = new DatabaseConnection();
            try
            {
                DataSet objDataSet = new DataSet();
                IDbCommand objDbCommand = objDatabaseConnection.CreateCommand(storedProcedureName, CommandTypes.StoredProcedure);

                // The copying works as in the query overload, but here the names must match the
                // procedure's parameters.
                foreach (DictionaryEntry de in param)
                {
                    IDataParameter parameter = objDbCommand.CreateParameter();
                    parameter.ParameterName = (String)de.Key;
                    parameter.Value = de.Value;

                    objDbCommand.Parameters.Add(parameter);
                }

                IDbDataAdapter objDataAdapter = objDatabaseConnection.CreateAdapter(objDbCommand);
                objDataAdapter.Fill(objDataSet);
                return objDataSet.Tables[0];
            }
            finally
            {
                if (objDatabaseConnection != null)
                {
                    objDatabaseConnection.Dispose();
                }
            }
        }

    }
}
