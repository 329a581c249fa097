namespace Zendenia.Devices
{
	/// <summary>
	/// Represents the video settings of a camera.
	/// </summary>
	public class VideoSettings
	{
		#region PUBLIC PROPERTIES

		/// <summary>
		/// Gets or sets whether the user will be prompted to edit captured video.
		/// </summary>
		public bool AllowTrimming { get; set; }

		/// <summary>
		/// Gets or sets the video file format.
		/// </summary>
		public VideoFormat Format { get; set; }

		/// <summary>
		/// Gets or sets the maximum video resolution.
		/// </summary>
		public VideoResolution MaxResolution { get; set; }

		/// <summary>
		/// Gets or sets the maximum time (in seconds) to allow when recording video.
		/// </summary>
		public float MaxDurationInSeconds { get; set; }
		#endregion
	}
}
