/*
 * Names the scalar fields of a user configuration; LoadInstanceField uses a member's name as the
 * field name.
 */
namespace Zendenia.AuthorizationManager.Data.Fields
{
	public enum UserConfigurationField
	{
		Name,
		ShowNewsAtStartup,
		StartPageId,
		STSAddress,
		STSClientId,
		STSClientSecret,
		UserConfigurationId
	}
}
