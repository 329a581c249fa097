/*
 * Sources that a reported position may come from.
 */
namespace Zendenia.Devices
{
	public enum PositionSource
	{
		Cellular,

		Satellite,

		WiFi,

		IPAddress,

		Unknown,

		Default,

		Obfuscated
	}
}
