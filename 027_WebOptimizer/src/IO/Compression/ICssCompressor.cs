/*
 * Takes CSS text and returns a compressed string.
 */
namespace WebOptimizer.IO.Compression
{
	public interface ICssCompressor
	{
		string Compress(string content);
	}
}
