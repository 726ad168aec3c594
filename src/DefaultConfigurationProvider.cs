namespace Configuration {
    using System.Configuration;
    using Sdk;

    /// <summary>
    /// Uses the default configuration file to provide values for AppSettings and ConnectionStrings.
    /// </summary>
    public class DefaultConfigurationProvider : IConfigurationProvider {
        /// <summary>
        /// Gets the connection string.
        /// </summary>
        /// <param name="name">The name of the connection string to get.</param>
        /// <returns>The <see cref="IConnectionString"/> interface for the specified named connection string.</returns>
        public IConnectionString GetConnectionString(string name) {
            ConnectionStringSettings value = System.Configuration.ConfigurationManager.ConnectionStrings[name];

            // A missing name gives null instead of a wrapper around nothing, matching
            // FileConfigurationProvider.
            return (value == null) ? null : new DefaultConnectionString(value);
        }

        /// <summary>
        /// Gets the application settings.
        /// </summary>
        /// <param name="key">The key for specified application setting to get.</param>
        /// <returns>The value for the specified application setting key.</returns>
        public string GetAppSetting(string key) {
            // This reads the process's configuration on every call; an unknown key gives null.
            return System.Configuration.ConfigurationManager.AppSettings[key];
        }
    }
}
