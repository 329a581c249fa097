namespace Zendenia.Devices
{
	/// <summary>
	/// Resolution for Windows Phone 8.
	/// </summary>
	public enum PhotoResolution
	{
		/// <summary>
		/// HighestAvailable, the resolution is chosen based on maximum screen size, used to maintain compatibility with Windows Phone 8
		/// </summary>
		HighestAvailable,

		/// <summary>
		/// VerySmall, QVGA - 320x240, the resolution is chosen based on them nearest match used to maintain compatibility with Windows Phone 8.
		/// </summary>
		VerySmallQvga,

		/// <summary>
		/// Small, VGA - 640x480, the resolution is chosen based on them nearest match used to maintain compatibility with Windows Phone 8.
		/// </summary>
		SmallVga,

		/// <summary>
		/// Medium, XGA - 1024x768, the resolution is chosen based on them nearest match used to maintain compatibility with Windows Phone 8.
		/// </summary>
		MediumXga,

		/// <summary>
		/// Large, 3 Megapixels - 1824x1368 (2048x1536 if no exact match found) used to maintain compatibility with Windows Phone 8.
		/// </summary>
		Large3M,

		/// <summary>
		/// VeryLarge, 5 Megapixels - 2592x1944 (4096x3072 if no exact match found) uused to maintain compatibility with Windows Phone 8.
		/// </summary>
		VeryLarge5M
	}
}
