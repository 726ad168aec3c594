/*
 * Checks the static ConfigurationManager and its providers against three sources: the test
 * program's own configuration file, a File.config beside the test binaries, and a loopback HTTP
 * server that serves that same file. The file provider and the HTTP provider share
 * AssertFileValues, so both must give identical answers. UseSwapsBothCollectionsAndRejectsNull
 * changes process-wide state and restores DefaultConfigurationProvider in its finally block, so
 * other tests keep reading the own file's values.
 */
namespace Configuration.Tests {
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading.Tasks;
    using Sdk;
    using Xunit;

    /// <summary>
    /// One class, so xunit runs these tests one at a time around the static ConfigurationManager.
    /// </summary>
    public class ConfigurationTests {
        /// <summary>
        /// Resolved against the binaries' folder rather than the working directory, so the test
        /// does not depend on where the runner starts.
        /// </summary>
        private static readonly string FilePath = Path.Combine(AppContext.BaseDirectory, "File.config");

        [Fact]
        public void OwnConfigurationFileAnswersWithoutUse() {
            Assert.Equal("own", ConfigurationManager.AppSettings["Source"]);
            AssertConnectionString(ConfigurationManager.ConnectionStrings["Main"], "Data Source=own.db", "System.Data.SQLite");
            Assert.Null(ConfigurationManager.AppSettings["Missing"]);
            Assert.Null(ConfigurationManager.ConnectionStrings["Missing"]);
        }

        [Fact]
        public void NamedFileAnswers() {
            AssertFileValues(new FileConfigurationProvider(FilePath));
        }

        [Fact]
        public void HttpDownloadsOnceWhenBuiltAndThrowsOnNotFound() {
            // Port 0 lets the operating system pick a free port, which is read and released so
            // HttpListener can bind the same number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string prefix = "http://127.0.0.1:" + port + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            // The server answers exactly two requests, matching the two providers built below; any
            // path other than /File.config gets a 404 with an empty body.
            Task.Run(() => {
                for (int i = 0; i < 2; i++) {
                    HttpListenerContext context = listener.GetContext();
                    if (context.Request.Url.AbsolutePath == "/File.config") {
                        byte[] body = File.ReadAllBytes(FilePath);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                    } else {
                        context.Response.StatusCode = 404;
                    }

                    // Closing the response sends it and ends the request, which lets the client's
                    // download finish.
                    context.Response.Close();
                }
            });

            // Temporary files go to a folder of this test's own, which must be left empty.
            string tempFolder = Directory.CreateTempSubdirectory().FullName;
            // On Unix, Path.GetTempPath reads TMPDIR, so pointing it at the test folder captures
            // any temporary file written during the download.
            string oldTempFolder = Environment.GetEnvironmentVariable("TMPDIR");
            Environment.SetEnvironmentVariable("TMPDIR", tempFolder);
            HttpConfigurationProvider provider;
            try {
                provider = new HttpConfigurationProvider(new Uri(prefix + "File.config"));
                // The constructor downloads at once, so the 404 surfaces as a WebException from
                // the constructor, and its Response carries the status.
                WebException notFound = Assert.Throws<WebException>(() => new HttpConfigurationProvider(new Uri(prefix + "Missing.config")));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)notFound.Response).StatusCode);
            } finally {
                // Runs even when an assertion fails, since TMPDIR is process-wide and the listener
                // would otherwise keep the port.
                listener.Close();
                Environment.SetEnvironmentVariable("TMPDIR", oldTempFolder);
            }

            // An empty folder shows that no downloaded file was left behind; non-recursive Delete
            // would also throw if one were.
            Assert.Empty(Directory.EnumerateFileSystemEntries(tempFolder));
            Directory.Delete(tempFolder);

            // The server and the downloaded file are gone, so these answers come from what was read when built.
            AssertFileValues(provider);
        }

        [Fact]
        public void UseSwapsBothCollectionsAndRejectsNull() {
            // Holding the default collections shows that Use installs new collections instead of
            // changing them in place, because these still answer "own".
            AppSettingCollection ownSettings = ConfigurationManager.AppSettings;
            ConnectionStringCollection ownConnectionStrings = ConfigurationManager.ConnectionStrings;
            try {
                ConfigurationManager.Use(new FileConfigurationProvider(FilePath));
                AssertManagerReads("file", "Data Source=file.db");
                Assert.Equal("own", ownSettings["Source"]);
                Assert.Equal("Data Source=own.db", ownConnectionStrings["Main"].ConnectionString);

                AppSettingCollection settings = ConfigurationManager.AppSettings;
                ConnectionStringCollection connectionStrings = ConfigurationManager.ConnectionStrings;
                // Both null overloads throw with their parameter names, and the Same checks show a
                // rejected call leaves the current collections in place.
                Assert.Equal("configProvider", Assert.Throws<ArgumentNullException>(() => ConfigurationManager.Use((IConfigurationProvider)null)).ParamName);
                Assert.Equal("configProviderFactory", Assert.Throws<ArgumentNullException>(() => ConfigurationManager.Use((Func<IConfigurationProvider>)null)).ParamName);
                Assert.Same(settings, ConfigurationManager.AppSettings);
                Assert.Same(connectionStrings, ConfigurationManager.ConnectionStrings);

                // The generic overload builds the provider itself; the finally block uses it so
                // later tests start from the own file.
                ConfigurationManager.Use<DefaultConfigurationProvider>();
                AssertManagerReads("own", "Data Source=own.db");

                ConfigurationManager.Use(() => new FileConfigurationProvider(FilePath));
                AssertManagerReads("file", "Data Source=file.db");
            } finally {
                ConfigurationManager.Use<DefaultConfigurationProvider>();
            }
        }

        private static void AssertManagerReads(string source, string connectionString) {
            Assert.Equal(source, ConfigurationManager.AppSettings["Source"]);
            Assert.Equal(connectionString, ConfigurationManager.ConnectionStrings["Main"].ConnectionString);
        }

        private static void AssertFileValues(IConfigurationProvider provider) {
            // File.config's values: Source is "file", Main uses Npgsql, and missing keys give null
            // rather than throwing.
            Assert.Equal("file", provider.GetAppSetting("Source"));
            AssertConnectionString(provider.GetConnectionString("Main"), "Data Source=file.db", "Npgsql");
            Assert.Null(provider.GetAppSetting("Missing"));
            Assert.Null(provider.GetConnectionString("Missing"));
        }

        private static void AssertConnectionString(IConnectionString value, string connectionString, string providerName) {
            // Every caller looks up "Main", so the returned name must echo that key.
            Assert.Equal("Main", value.Name);
            Assert.Equal(connectionString, value.ConnectionString);
            Assert.Equal(providerName, value.ProviderName);
        }
    }
}
