/*
 * Wraps one provider-independent ADO.NET connection chosen by two appSettings keys: the provider
 * name selects a DbProviderFactory, and the connection string configures a connection that is
 * opened as soon as the object is built. Commands and data adapters are created from that single
 * open connection and factory, so they work only until Dispose closes and releases it.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Configuration;

namespace EventCalendar.DataAccessLayer
{
    public class DatabaseConnection : IDatabaseConnection
    {
        private DbProviderFactory _providerFactory;
        private IDbConnection _connection;

        /// <summary>
        /// Field initializers run before the constructor body, so both settings are read before
        /// GetFactory uses the provider name.
        /// </summary>
        private string _providerName = ConfigurationManager.AppSettings["DataAccessLayer.ProviderName"];
        private string _connectionString = ConfigurationManager.AppSettings["DataAccessLayer.ConnectionString"];

        public DatabaseConnection()
        {
            _providerFactory = DbProviderFactories.GetFactory(_providerName);
            // Opening here means construction fails if the database can't be reached, and the
            // caller holds an open connection until Dispose.
            OpenConnection();
        }

        private void OpenConnection()
        {
            _connection = _providerFactory.CreateConnection();
            _connection.ConnectionString = _connectionString;
            _connection.Open();
        }

        private void CloseConnection()
        {
            _connection.Close();
        }

        IDbConnection IDatabaseConnection.GetConnection
        {
            get
            {
                return _connection;
            }
        }

        IDbCommand IDatabaseConnection.CreateCommand(string dynamicSQLExpression, CommandTypes cmdType)
        {
            IDbCommand command = _connection.CreateCommand();
            command.CommandText = dynamicSQLExpression;
            // Any other CommandTypes value leaves CommandType as the provider set it.
            switch (cmdType)
            {
                case CommandTypes.StoredProcedure:
                    command.CommandType = CommandType.StoredProcedure;
                    break;
                case CommandTypes.Query:
                    command.CommandType = CommandType.Text;
                    break;
            }
            return command;
        }

        IDbDataAdapter IDatabaseConnection.CreateAdapter(IDbCommand command)
        {
            IDbDataAdapter adapter = _providerFactory.CreateDataAdapter();
            adapter.SelectCommand = command;
            return adapter;
        }

        void IDisposable.Dispose()
        {
            CloseConnection();
            _connection.Dispose();
        }
    }
}
