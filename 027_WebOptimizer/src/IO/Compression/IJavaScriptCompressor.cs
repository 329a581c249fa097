/*
 * Takes JavaScript text and returns a compressed string.
 */
namespace WebOptimizer.IO.Compression
{
	public interface IJavaScriptCompressor
	{
		string Compress(string content);
	}
}
