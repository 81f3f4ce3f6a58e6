/*
 * Loads the site's connection strings once at application start into a case-insensitive dictionary
 * kept in application state. It turns any one of those entries into a DataAccessObject on demand,
 * with GetDataAccessObject going through GetConnectionString.
 */
using System;
using System.Collections.Generic;

namespace COMPONENTS
{
    // The databases named in web.config's connectionStrings; ASP.global_asax keeps them in Application["Databases"].
    public class Databases : Dictionary<string, System.Configuration.ConnectionStringSettings>
    {
        /// <summary>
        /// Names compare with OrdinalIgnoreCase, so "Main" and "main" find the same entry.
        /// </summary>
        public Databases(System.Configuration.ConnectionStringSettingsCollection settings) : base(StringComparer.OrdinalIgnoreCase)
        {
            // The indexer overwrites instead of throwing, so when two entries share a name,
            // ignoring case, the later one wins.
            foreach (System.Configuration.ConnectionStringSettings database in settings) this[database.Name] = database;
        }
    }
}

namespace COMPONENTS.Configuration
{
    public class ConnectionString
    {
        public string Connection { get; set; }
    }

    public static class Settings
    {
        public static ConnectionString GetConnectionString(System.Configuration.ConnectionStringSettings database)
        {
            return new ConnectionString { Connection = database.ConnectionString };
        }

        public static COMPONENTS.Data.DataAccessObject GetDataAccessObject(System.Configuration.ConnectionStringSettings database)
        {
            // Nothing is cached: every call makes a fresh DataAccessObject. A null database throws
            // NullReferenceException inside GetConnectionString.
            return new COMPONENTS.Data.DataAccessObject(GetConnectionString(database).Connection);
        }
    }
}

namespace ASP
{
    // The application class that Global.asax builds on (see site/Global.asax).
    public class global_asax : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            Application["Databases"] = new COMPONENTS.Databases(System.Configuration.ConfigurationManager.ConnectionStrings);
        }
    }
}
