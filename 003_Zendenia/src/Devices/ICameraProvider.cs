using Zendenia.IO;
using System.Threading.Tasks;

namespace Zendenia.Devices
{
	/// <summary>
	/// PhotoOrVideo is the zero value and the default.
	/// </summary>
	public enum CaptureMode
	{
		/// <summary>
		/// Only used by Windows Phone 8, as the camera does not support video capture in this version.
		/// </summary>
		PhotoOrVideo,
		Photo,
		Video
	}

	public interface ICamera
	{
		/// <summary>
		/// The captured result comes back as a storage file.
		/// </summary>
		Task<IStorageFile> CaptureFileAsync(CameraSettings settings);
	}
}
