/*
 * Defines the contract that DatabaseGateway uses to get commands and adapters from one disposable
 * connection, with CommandTypes choosing between SQL text and a stored procedure.
 */
using System;
using System.Data;

namespace EventCalendar.DataAccessLayer
{
    public enum CommandTypes { StoredProcedure, Query }
    public interface IDatabaseConnection : IDisposable
    {
        IDbConnection GetConnection { get; }
        IDbCommand CreateCommand(string dynamicSQLExpression, CommandTypes cmdType);
        IDbDataAdapter CreateAdapter(IDbCommand command);
    }
}
