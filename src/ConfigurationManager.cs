namespace Configuration {
    using System;
    using Sdk;

    /// <summary>
    /// Provides access to connection strings and application settings stored in a configuration file.
    /// </summary>
    [Obsolete("Change your code to take a dependency on IConfigurationProvider instead.")]
    public static class ConfigurationManager {
        /// <summary>
        /// Without this default, AppSettings and ConnectionStrings would be null until a caller
        /// invoked Use, so the first access always has a provider backed by the application's own
        /// configuration file.
        /// </summary>
        static ConfigurationManager() {
            Use<DefaultConfigurationProvider>();
        }

        /// <summary>
        /// Gets access to the application setting values from the application's default configuration file.
        /// </summary>
        public static AppSettingCollection AppSettings { get; private set; }

        /// <summary>
        /// Gets access to the connections string stored in the application's default configuration file.
        /// </summary>
        public static ConnectionStringCollection ConnectionStrings { get; private set; }

        /// <summary>
        /// Determine where to load AppSettings and ConnectionStrings, such as local config file or remote HTTP server.
        /// </summary>
        /// <typeparam name="T">Type of object used to store settings.</typeparam>
        public static void Use<T>() where T : IConfigurationProvider, new() {
            // The new() constraint lets the provider be created here; any exception its
            // constructor throws reaches the caller before the current collections are replaced.
            Use(new T());
        }

        /// <summary>
        /// Determine where to load AppSettings and ConnectionStrings, such as local config file or remote HTTP server.
        /// </summary>
        /// <param name="configProviderFactory">Factory used to create configuration provider object.</param>
        public static void Use(Func<IConfigurationProvider> configProviderFactory) {
            // The factory is called once, right away; its result is not cached or called again
            // later.
            Require.NotNull(configProviderFactory, "configProviderFactory");

            Use(configProviderFactory());
        }

        /// <summary>
        /// Determine where to load AppSettings and ConnectionStrings, such as local config file or remote HTTP server.
        /// </summary>
        /// <param name="configProvider">An object that provides configuration settings with which to initialize the library.</param>
        public static void Use(IConfigurationProvider configProvider) {
            // A null provider is rejected before either property changes, so the two collections
            // never point at different sources.
            Require.NotNull(configProvider, "configProvider");

            // Both collections wrap the same provider, so a later Use swaps them together;
            // existing references to the old collections keep reading the old provider.
            AppSettings = new AppSettingCollection(configProvider);
            ConnectionStrings = new ConnectionStringCollection(configProvider);
        }

    }
}
