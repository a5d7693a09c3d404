/*
 * Exposes the ConnectionString appSettings value as a static property.
 */
using System.Web;

public class Configuration
{
    public static string ConnectionString {
        get {
            // Read on each access; null if the key is absent.
            return System.Configuration.ConfigurationManager.AppSettings["ConnectionString"];
        }
    }
}
