namespace Zendenia.Devices
{
	/// <summary>
	/// Resolution for Windows Phone 8
	/// </summary>
	public enum VideoResolution
	{
		/// <summary>
		/// HighestAvailable, the resolution is chosen based on maximum screen size
		/// </summary>
		HighestAvailable,

		/// <summary>
		/// LowDefinition, 176x144 (CIF), the resolution is chosen based on them nearest match.
		/// </summary>
		LowDefinition,

		/// <summary>
		/// StandardDefinition, 720x480 (480p), the resolution is chosen based on them nearest match.
		/// </summary>
		StandardDefinition,

		/// <summary>
		/// HighDefinition, 1280x720 (720p), the resolution is chosen based on them nearest match.
		/// </summary>
		HighDefinition
	}
}
