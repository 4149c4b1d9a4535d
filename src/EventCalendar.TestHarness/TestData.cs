using System;
using System.Collections;
using System.Data.Common;
using EventCalendar.DataAccessLayer;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using MySqlConnector;

namespace EventCalendar.TestHarness
{
    /// <summary>
    /// Registers the provider that App.config names, then puts the harness's own year and its events
    /// in the database through the gateway, so that a user's years stay untouched.
    /// </summary>
    [TestClass()]
    public class TestData
    {
        public const string Year = "1900";
        public static int YearId;

        [AssemblyInitialize()]
        public static void AddYearAndEvents(TestContext context)
        {
            DbProviderFactories.RegisterFactory("MySqlConnector", MySqlConnectorFactory.Instance);
            Hashtable queryParams = new Hashtable();
            queryParams.Add("@Year", Year);
            YearId = Convert.ToInt32(new DatabaseGateway().ExecuteQuery(
                "DELETE FROM EVENT WHERE YearId IN (SELECT YearId FROM YEAR WHERE Year = @Year); " +
                "DELETE FROM YEAR WHERE Year = @Year; INSERT INTO YEAR (Year) VALUES (@Year); SELECT LAST_INSERT_ID()",
                queryParams).Rows[0][0]);
            AddEvent(3, "12 March", "Launch <b> & \"quotes\" 'x'");
            AddEvent(3, "20 March", "");
            AddEvent(7, "4 July", "Picnic");
        }

        private static void AddEvent(byte monthId, string date, string description)
        {
            Hashtable queryParams = new Hashtable();
            queryParams.Add("@YearId", YearId);
            queryParams.Add("@MonthId", monthId);
            queryParams.Add("@Date", date);
            queryParams.Add("@Description", description);
            queryParams.Add("@Link", "https://example.org/" + monthId);
            queryParams.Add("@Details", "Details of " + date);
            queryParams.Add("@Image", "/images/" + monthId + ".png");
            // ExecuteQuery returns the first result set and throws without one, hence the closing SELECT.
            new DatabaseGateway().ExecuteQuery("INSERT INTO EVENT (YearId, MonthId, Date, Description, Link, Details, Image) " +
                "VALUES (@YearId, @MonthId, @Date, @Description, @Link, @Details, @Image); SELECT LAST_INSERT_ID()", queryParams);
        }
    }
}
