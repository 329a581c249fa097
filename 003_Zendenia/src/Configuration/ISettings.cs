/*
 * Gets and sets named settings as objects; SetSetting returns a bool.
 */
namespace Zendenia.Configuration
{
	public interface ISettings
	{
		#region Public Methods

		object GetSetting(string propertyName);
		bool SetSetting(string propertyName, object value);

		#endregion
	}
}
