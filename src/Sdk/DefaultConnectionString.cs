/*
 * Holds a connection string's name, text and provider name, set once at construction from three
 * strings or from a System.Configuration settings entry.
 */
using System.Configuration;
namespace Configuration.Sdk
{
	public class DefaultConnectionString : IConnectionString
	{
		public DefaultConnectionString(string name, string connectionString, string providerName)
		{
			Name = name;
			ConnectionString = connectionString;
			ProviderName = providerName;
		}

		/// <summary>
		/// Copies the three values when constructed, so later edits to that settings object do not
		/// show here.
		/// </summary>
		internal DefaultConnectionString(ConnectionStringSettings settings) : this(settings.Name, settings.ConnectionString, settings.ProviderName)
		{ }
		public string Name { get; private set; }
		public string ConnectionString { get; private set; }
		public string ProviderName { get; private set; }
	}
}
