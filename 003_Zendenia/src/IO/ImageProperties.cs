namespace Zendenia.IO
{
	/// <summary>
	/// The image properties of a storage file (IStorageFile.GetImagePropertiesAsync).
	/// </summary>
	public class ImageProperties
	{
		public uint Width { get; set; }
		public uint Height { get; set; }
	}
}
