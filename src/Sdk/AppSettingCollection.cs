namespace Configuration.Sdk {

    /// <summary>
    /// Provides access to application settings stored in a configuration file.
    /// </summary>
    public class AppSettingCollection {
        private readonly IConfigurationProvider configProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="AppSettingCollection"/> class using the specified appicaiton settings.
        /// </summary>
        /// <param name="configProvider">An object that provides configuration settings with which to initialize the library.</param>
        public AppSettingCollection(IConfigurationProvider configProvider) {
            // Checking here makes a missing provider fail at construction instead of on the first
            // lookup.
            Require.NotNull(configProvider, "configProvider");

            this.configProvider = configProvider;
        }

        /// <summary>
        /// Gets the value of the specified application setting.
        /// </summary>
        /// <param name="key">application setting key to look for.</param>
        /// <returns>The value for the specified application setting key.</returns>
        public string this[string key] {
            // Each read goes straight to the provider with no caching, so a missing key gives
            // whatever the provider returns, which is null for the providers in this library.
            get { return configProvider.GetAppSetting(key); }
        }
    }
}
