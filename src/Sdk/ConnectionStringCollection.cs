namespace Configuration.Sdk {

    /// <summary>
    /// Provides access to connection string stored in a configuration file.
    /// </summary>
    public class ConnectionStringCollection {
        private readonly IConfigurationProvider configProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionStringCollection"/> class using the specified connection strings.
        /// </summary>
        /// <param name="configProvider">An object that provides configuration settings with which to initialize the library.</param>
        public ConnectionStringCollection(IConfigurationProvider configProvider) {
            // Checking here makes a missing provider fail at construction instead of on the first
            // lookup.
            Require.NotNull(configProvider, "configProvider");

            this.configProvider = configProvider;
        }

        /// <summary>
        /// Gets the <see cref="IConnectionString"/> object for the specified named connection string.
        /// </summary>
        /// <param name="name">The name of the connection string to get.</param>
        /// <returns>The <see cref="IConnectionString"/> object for the specified named connection string.</returns>
        public IConnectionString this[string name] {
            // Each read goes straight to the provider; an unknown name gives null for the
            // providers in this library, not an exception, so callers must check before using the
            // result.
            get { return configProvider.GetConnectionString(name); }
        }
    }
}
