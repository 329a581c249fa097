namespace Zendenia.IO
{
	/// <summary>
	/// The image properties of a storage file (IStorageFile.GetImagePropertiesAsync).
	/// </summary>
	public class ImageProperties
	{
	}
}
