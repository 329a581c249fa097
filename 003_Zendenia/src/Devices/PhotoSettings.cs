namespace Zendenia.Devices
{
	/// <summary>
	/// Represents the photo settings of a camera.
	/// </summary>
	public class PhotoSettings
	{
		#region PUBLIC PROPERTIES

		/// <summary>
		/// Gets or sets whether the user will be be prompted to crop or resize the captured photo.
		/// </summary>
		public bool AllowCropping { get; set; }

		/// <summary>
		/// Gets or sets the photo file format.
		/// </summary>
		public PhotoFormat Format { get; set; }

		/// <summary>
		/// Gets or sets the maximum photo resolution.
		/// </summary>
		public PhotoResolution MaxResolution { get; set; }
		#endregion
	}
}
