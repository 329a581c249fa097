using Zendenia.Data;

namespace Zendenia.Devices
{
	/// <summary>
	/// Default is the zero value.
	/// </summary>
	public enum PositionAccuracy
	{
		/// <summary>
		/// The accuracy of the location data is defined by the underlying location framework (default).
		/// </summary>
		Default,
		/// <summary>
		/// The most accurate geographic location data available should be returned.
		/// </summary>
		High
	}
}
