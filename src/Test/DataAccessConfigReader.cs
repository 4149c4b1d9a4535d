/*
 * Reads the data access provider name and connection string from appSettings when an instance is
 * constructed.
 */
using System.Configuration;

namespace Test
{
    public class DataAccessConfigReader
    {
        public DataAccessConfigReader() 
        { 
            // A missing key yields null rather than throwing.
            string providerName = ConfigurationManager.AppSettings["DataAccessLayer.ProviderName"];
            string connectionString = ConfigurationManager.AppSettings["DataAccessLayer.ConnectionString"];

        }

    }
}
