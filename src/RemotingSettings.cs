using System;
using System.IO;
using System.Xml;
using System.Reflection;

namespace MileVia.Maestro.MaestroRemoting
{
	/// <summary>
	/// Settings are read lazily from an XML file next to this assembly; LoadClientConfigFile must
	/// run before any getter.
	/// </summary>
	public class RemotingSettings
	{
		const string CLIENT_CONFIG_FILE = "MaestroRemotingClient.config";
		const string SERVER_CONFIG_FILE = "MaestroICP.exe.config";

		static XmlDocument _xmlDocument;
		static string _clientConfigFile;

		static public string MaestroPath
		{
			get { return GetSetting("MaestroPath"); }
		}

		static public string RemoteObjectURL
		{
			get { return GetSetting("RemoteObjectURL"); }
		}

		static public string Protocol
		{
			// Lower-cased so protocol comparisons ignore case.
			get { return GetSetting("Protocol").ToLower(); }
		}

		static public string ServerConfigFile
		{
			get	{ return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), SERVER_CONFIG_FILE); }
		}

		static public string MUTEX_NAME = "Mutext Object for Maestro";

		/// <summary>
		/// Returns the inner XML of the first element with this tag; a missing tag throws because
		/// [0] yields null.
		/// </summary>
		static string GetSetting(string TagName)
		{
			return _xmlDocument.DocumentElement.GetElementsByTagName(TagName)[0].InnerXml;
		}

		/// <summary>
		/// Loads the file only once per process; later calls keep the first document even if the
		/// file changes. A load that fails keeps nothing, so the next call tries again.
		/// </summary>
		public static void LoadClientConfigFile()
		{
			if (_xmlDocument == null)
			{
				XmlDocument xmlDocument = new XmlDocument();
				_clientConfigFile = GetConfigFile();
				xmlDocument.Load(_clientConfigFile);
				_xmlDocument = xmlDocument;
			}
		}

		private static string GetConfigFile()
		{
			return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), CLIENT_CONFIG_FILE);
		}
		
		static public string MaestroStartupOption
		{
			get { return GetSetting("MaestroStartupOption"); }
		}
	}
}
