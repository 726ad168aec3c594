namespace Configuration {
    using Sdk;

    /// <summary>
    /// Interface that all configuration providers must implement in order to provide values for AppSettings and ConnectionStrings.
    /// </summary>
    public interface IConfigurationProvider {
        /// <summary>
        /// Gets the connection string.
        /// </summary>
        /// <param name="name">The name of the connection string to get.</param>
        /// <returns>The <see cref="IConnectionString"/> interface for the specified named connection string.</returns>
        IConnectionString GetConnectionString(string name);

        /// <summary>
        /// Gets the application settings.
        /// </summary>
        /// <param name="key">The key for specified application setting to get.</param>
        /// <returns>The value for the specified application setting key.</returns>
        string GetAppSetting(string key);
    }
}
