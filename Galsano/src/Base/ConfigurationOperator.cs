/*
 * Edits a web application's configuration through WebConfigurationManager. The setters add a key
 * or overwrite its value in appSettings or connectionStrings. Changes are written by Save, or by
 * Dispose if Save was never called.
 */
using System;
using System.Configuration;
using System.Web;

namespace Galsano.Base
{
    public class ConfigurationOperator : IDisposable
    {
        private System.Configuration.Configuration config;

        /// <summary>
        /// Needs a live HttpContext, because it opens the configuration for the current request's
        /// application path.
        /// </summary>
        public ConfigurationOperator()
            : this(HttpContext.Current.Request.ApplicationPath)
        {
            
        }

        public ConfigurationOperator(string path)
        {
            config = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration(path);
        }

        public void SetAppSetting(string key, string value)
        {
            AppSettingsSection section = (AppSettingsSection)config.GetSection("appSettings");
            // Missing keys are added and existing ones overwritten, so two calls with the same key
            // leave one entry.
            if (section.Settings[key] == null)
            {
                section.Settings.Add(key, value);
            }
            else
            {
                section.Settings[key].Value = value;
            }
            
        }

        public void SetConnectionString(string key, string connectionString)
        {
            ConnectionStringsSection section = (ConnectionStringsSection)config.GetSection("connectionStrings");

            if (section.ConnectionStrings[key] == null)
            {
                ConnectionStringSettings connSetting = new ConnectionStringSettings(key, connectionString);
                section.ConnectionStrings.Add(connSetting);
            }
            else
            {
                section.ConnectionStrings[key].ConnectionString = connectionString;
            }
        }

        public void Save() 
        {
            config.Save();
            // Clearing config keeps Dispose from writing a second time. Setters called after this
            // would meet a null config.
            config = null;
        }

        #region IDisposable 成员

        public void Dispose()
        {
            if (config != null)
            {
                config.Save();
            }
        }

        #endregion
    }
}
