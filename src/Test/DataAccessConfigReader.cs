using System.Configuration;

namespace Test
{
    public class DataAccessConfigReader
    {
        public DataAccessConfigReader() 
        { 
            // Each read yields null when the key is absent from appSettings.
            string value = ConfigurationManager.AppSettings["DataAccessLayer.ProviderName"];
            string valu = ConfigurationManager.AppSettings["DataAccessLayer.ConnectionString"];

        }

    }
}
