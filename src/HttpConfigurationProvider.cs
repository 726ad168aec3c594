namespace Configuration {
    using System;
    using System.IO;
    using System.Net;
    using Sdk;

    /// <summary>
    /// Downloads an application configuration file from an HTTP server
    /// and uses the resulting file to provide values for AppSettings and ConnectionStrings.
    /// </summary>
    public class HttpConfigurationProvider : IConfigurationProvider {
        private readonly IConfigurationProvider configProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpConfigurationProvider"/> class.
        /// </summary>
        /// <param name="configUrl">URL for configuration file to download.</param>
        public HttpConfigurationProvider(Uri configUrl) {
            // GetTempFileName creates an empty, uniquely named file, so DownloadFile overwrites it
            // instead of racing for a name.
            string tempFileName = Path.GetTempFileName();

            try {
                using (WebClient client = new WebClient()) {
                    // The download runs synchronously in the constructor; a network or HTTP failure
                    // throws from here and no provider is built.
                    client.DownloadFile(configUrl, tempFileName);
                }

                // All lookups are handed to a file provider over the downloaded copy, so settings stay
                // fixed at the moment of download.
                configProvider = new FileConfigurationProvider(tempFileName);
            } finally {
                // The file provider keeps what it read, so the temporary file goes whether the
                // download succeeded or threw.
                File.Delete(tempFileName);
            }
        }

        /// <summary>
        /// Gets the connection string.
        /// </summary>
        /// <param name="name">The name of the connection string to get.</param>
        /// <returns>The <see cref="IConnectionString"/> interface for the specified named connection string.</returns>
        public IConnectionString GetConnectionString(string name) {
            return configProvider.GetConnectionString(name);
        }

        /// <summary>
        /// Gets the application settings.
        /// </summary>
        /// <param name="key">The key for specified application setting to get.</param>
        /// <returns>The value for the specified application setting key.</returns>
        public string GetAppSetting(string key) {
            return configProvider.GetAppSetting(key);
        }
    }
}
