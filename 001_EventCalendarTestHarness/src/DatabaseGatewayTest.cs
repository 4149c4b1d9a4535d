using System.Data;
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
        ///A test for GetData
        ///</summary>
        [TestMethod()]
        public void GetDataTest()
        {
            EventCalendar.DataAccessLayer.DatabaseGateway target = new EventCalendar.DataAccessLayer.DatabaseGateway();
            string storedProcedureTitle = string.Empty ;
            storedProcedureTitle = "spGetEvents";
            string result= string.Empty;
            result = "Month";

            DataTable expectedResult = null;
            // The stored procedure name and "Month" are passed in that order, so swapping them
            // changes which argument the gateway receives as the procedure.
            DataTable actualResult = target.GetData(storedProcedureTitle, result);

            // With a null expected value, this check holds only when GetData returns null, and any
            // returned table fails the test.
            Assert.AreEqual(expectedResult, actualResult);
            // Inconclusive throws, so a run that gets past the equality check is reported as
            // inconclusive rather than passed.
            Assert.Inconclusive("Verify the correctness of this test method.");
        }
    }
}
