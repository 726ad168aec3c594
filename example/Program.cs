namespace Example {
    using System;
    using Configuration;
    using Configuration.Sdk;

    /// <summary>
    /// Prints one app setting and one connection string from the program's own configuration file,
    /// then from each file or URL given, switching <see cref="ConfigurationManager"/> to it.
    /// </summary>
    public static class Program {
        public static int Main(string[] args) {
            if (args.Length < 2) {
                Console.Error.WriteLine("usage: KEY NAME [FILE-OR-URL ...]");
                return 1;
            }

            Print("default", args[0], args[1]);
            for (int i = 2; i < args.Length; i++) {
                if (args[i].StartsWith("http://") || args[i].StartsWith("https://")) {
                    ConfigurationManager.Use(new HttpConfigurationProvider(new Uri(args[i])));
                } else {
                    ConfigurationManager.Use(new FileConfigurationProvider(args[i]));
                }

                Print(args[i], args[0], args[1]);
            }

            return 0;
        }

        private static void Print(string source, string key, string name) {
            IConnectionString connectionString = ConfigurationManager.ConnectionStrings[name];
            Console.WriteLine("{0}: {1}={2} {3}={4}", source, key, ConfigurationManager.AppSettings[key] ?? "(none)", name,
                (connectionString == null) ? "(none)" : connectionString.ConnectionString + " (" + connectionString.ProviderName + ")");
        }
    }
}
