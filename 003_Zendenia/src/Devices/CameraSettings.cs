namespace Zendenia.Devices
{
	/// <summary>
	/// Represents the camera settings.
	/// </summary>
	public class CameraSettings
	{
		#region PUBLIC PROPERTIES

		/// <summary>
		/// Gets or sets the capture mode.
		/// </summary>
		public CaptureMode CaptureMode { get; set; }

		/// <summary>
		/// Gets or sets the photo settings.
		/// </summary>
		public PhotoSettings PhotoSettings { get; set; }

		/// <summary>
		/// Gets or sets the video settings.
		/// </summary>
		public VideoSettings VideoSettings { get; set; }

		#endregion
	}
}
