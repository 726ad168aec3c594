namespace Configuration.Sdk {
    /// <summary>
    /// Represents a single connection string element in the configuration file for standard ADO.NET Providers.
    /// </summary>
    public interface IConnectionString {
        /// <summary>
        /// Gets the name of the connection string.
        /// </summary>
        /// <returns>A <see cref="string"/> value that describes the name of the connection string
        /// used to reference into the <see cref="System.Configuration.ConnectionStringSettingsCollection"/> object.</returns>
        string Name { get; }

        /// <summary>
        /// Gets the connection string.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the connection string.
        /// </returns>
        string ConnectionString { get; }

        /// <summary>
        /// Gets the name of the ADO.NET provider.
        /// </summary>
        /// <returns>A <see cref="string"/> that specifies the ADO.NET provider used for connecting to the data store.</returns>
        string ProviderName { get; }
    }
}
