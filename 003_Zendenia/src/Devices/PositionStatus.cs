/*
 * States of a location service, with Ready as the default.
 */
namespace Zendenia.Devices
{
	public enum PositionStatus
	{
		Ready,
		Initializing,
		NoData,
		Disabled,
		NotInitialized,
		NotAvailable,
	}
}
