using Yahoo.Yui.Compressor;

namespace WebOptimizer.IO.Compression
{
    /// <summary>
    /// Removes whitespace to compress
    /// the size of CSS file content.
    /// </summary>
    public class CssCompressor : ICssCompressor
    {
        /// <summary>
        /// Remove whitespace.
        /// </summary>
        /// <param name="content">CSS content</param>
        /// <returns>Compressed CSS content</returns>
        public string Compress(string content)
        {
            // A new YUI compressor is created on every call, so no settings or state carry over
            // between calls and the wrapper holds no fields of its own.
            var cmp = new Yahoo.Yui.Compressor.CssCompressor();
            return cmp.Compress(content);
        }
    }
}
