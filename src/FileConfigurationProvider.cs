namespace Configuration {
    using System.Configuration;
    using Sdk;

    /// <summary>
    /// Uses a configuration file to provide values for AppSettings and ConnectionStrings.
    /// </summary>
    public class FileConfigurationProvider : IConfigurationProvider {
        private readonly System.Configuration.Configuration configuration;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileConfigurationProvider"/> class.
        /// </summary>
        /// <param name="filename">Configuration file to load settings from.</param>
        public FileConfigurationProvider(string filename) {
            // The map points the configuration system at an arbitrary file instead of the one
            // beside the executable.
            ExeConfigurationFileMap configFileMap = new ExeConfigurationFileMap {
                ExeConfigFilename = filename
            };

            // The file is opened once here; later edits to it are not seen by this instance.
            configuration = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
        }

        /// <summary>
        /// Gets the connection string.
        /// </summary>
        /// <param name="name">The name of the connection string to get.</param>
        /// <returns>The <see cref="IConnectionString"/> interface for the specified named connection string.</returns>
        public IConnectionString GetConnectionString(string name) {
            ConnectionStringSettings value = configuration.ConnectionStrings.ConnectionStrings[name];
            // An unknown name yields null; a found entry is wrapped so callers see only
            // IConnectionString.
            return (value == null) ? null : new DefaultConnectionString(value);
        }

        /// <summary>
        /// Gets the application settings.
        /// </summary>
        /// <param name="key">The key for specified application setting to get.</param>
        /// <returns>The value for the specified application setting key.</returns>
        public string GetAppSetting(string key) {
            KeyValueConfigurationElement value = configuration.AppSettings.Settings[key];
            // The settings collection returns null for an unknown key, so this unwraps the element
            // only when it exists.
            return (value == null) ? null : value.Value;
        }
    }
}
