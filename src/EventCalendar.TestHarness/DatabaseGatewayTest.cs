using System.Collections;
using System.Data;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace EventCalendar.TestHarness
{
    /// <summary>
    ///This is a test class for DatabaseGatewayTest and is intended
    ///to contain all DatabaseGatewayTest Unit Tests
    ///</summary>
    [TestClass()]
    public class DatabaseGatewayTest
    {
        private TestContext testContextInstance;

        /// <summary>
        ///Gets or sets the test context which provides
        ///information about and functionality for the current test run.
        ///</summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }

        /// <summary>
        ///A test for ExecuteStoredProcedure
        ///</summary>
        [TestMethod()]
        public void ExecuteStoredProcedureTest()
        {
            EventCalendar.DataAccessLayer.DatabaseGateway target = new EventCalendar.DataAccessLayer.DatabaseGateway();
            string storedProcedureTitle = "spGetEvents";
            Hashtable queryParams = new Hashtable();
            queryParams.Add("@yearId", TestData.YearId);
            queryParams.Add("@monthId", (byte)3);

            // March holds the two events that TestData put there, in the order they were added.
            string[] expectedResult = {
                "12 March|Launch <b> & \"quotes\" 'x'|https://example.org/3|Details of 12 March|/images/3.png",
                "20 March||https://example.org/3|Details of 20 March|/images/3.png" };
            // The stored procedure name and its parameters are passed as Month.Events passes them.
            DataTable actualResult = target.ExecuteStoredProcedure(storedProcedureTitle, queryParams);

            CollectionAssert.AreEqual(expectedResult, actualResult.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray());
        }
    }
}
