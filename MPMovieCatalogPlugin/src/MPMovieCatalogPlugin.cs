/*
 * Runs as a MediaPortal plugin that hosts the MPMovieCatalog server. Start reads the port and log
 * level from MPMovieCatalog.xml in the config folder, sets up log4net file logging, then starts
 * the server. ShowPlugin edits the port in that same file, so a new port only takes effect on the
 * next Start.
 */
using System.Windows.Forms;
using MediaPortal.Configuration;
using MediaPortal.GUI.Library;
using MediaPortal.Profile;
using MPMovieCatalog.Plugin.Forms;
using MPMovieCatalog.Server;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using log4net.Layout;


namespace MPMovieCatalog.Plugin
{
	public class MPMovieCatalogPlugin : IPlugin, ISetupForm
	{

		public void Start()
		{
			int port;
			string logLevel;

			string serverFile = Config.GetFile(Config.Dir.Config, "MPMovieCatalog.xml");
			using (Settings xmlreader = new Settings(serverFile))
			{
				// A missing port or log level falls back to 8080 and INFO.
				port = xmlreader.GetValueAsInt("default", "port", 8080);
				logLevel = xmlreader.GetValueAsString("default", "logLevel", "INFO");
			}

			// Logging is configured before the server starts, so anything logged during startup
			// reaches the file.
			this.ConfigureLog(logLevel);

			MPMovieCatalogServer.Start(port);
		}

		public void Stop()
		{
		}

		public string Author()
		{
			return "jdoe";
		}

		public bool CanEnable()
		{
			return true;
		}

		public bool DefaultEnabled()
		{
			return true;
		}

		public string Description()
		{
			return "Server for MPMovieCatalog";
		}

		public bool GetHome(out string strButtonText, out string strButtonImage, out string strButtonImageFocus, out string strPictureImage)
		{
			strButtonText = string.Empty;
			strButtonImage = string.Empty;
			strButtonImageFocus = string.Empty;
			strPictureImage = string.Empty;
			return false;
		}

		public int GetWindowId()
		{
			return 765123;
		}

		public bool HasSetup()
		{
			return true;
		}

		public string PluginName()
		{
			return "MPMovieCatalogServer";
		}

		public void ShowPlugin()
		{
			using (SetupForm dlgSetup = new SetupForm())
			{
				using (Settings xmlreader = new Settings(Config.GetFile(Config.Dir.Config, "MPMovieCatalog.xml")))
				{
					// The port is handled as text here but read as an integer in Start.
					dlgSetup.Port = xmlreader.GetValueAsString("default", "port", "8080");
					if (dlgSetup.ShowDialog() == DialogResult.OK)
					{
						// The port is written only when the dialog closes with OK.
						xmlreader.SetValue("default", "port", dlgSetup.Port);
					}
				}
			}
		}

		private void ConfigureLog(string logLevel)
		{
			FileAppender appender = new FileAppender();
			appender.Layout = new PatternLayout("%date %-5level %logger - %message%newline");
			appender.File = Config.GetFile(Config.Dir.Database, "MPMovieCatalog.log");
			// Each configuration overwrites the previous log instead of appending.
			appender.AppendToFile = false;

			LevelMap levelMap = LogManager.GetRepository().LevelMap;
			// The configured text is mapped to a log4net level by name.
			appender.Threshold = levelMap[logLevel];
			appender.ActivateOptions();

			// Attaches the appender to the root logger.
			BasicConfigurator.Configure(appender);
		}
	}
}
