/*
 * Supplies the test client's configuration settings, building them on first access with the data
 * file path taken from the application settings.
 */
using WebOptimizer.Configuration;

namespace WebOptimizer.TestClient.Configuration
{
	public class ConfigurationContext
		: WebOptimizer.Configuration.ConfigurationContext
	{
		#region Fields

		private ConfigurationSettings _ConfigurationSettings;

		#endregion

		#region Properties

		public override ConfigurationSettings ConfigurationSettings
		{
			get
			{
				// Built once and cached, so later reads return the same instance.
				if (_ConfigurationSettings == null)
				{
					_ConfigurationSettings = new ConfigurationSettings
					{
						DataFilePath = Properties.Settings.Default.DataFilePath,
					};
				}
				return _ConfigurationSettings;
			}
		}

		#endregion
	}
}
