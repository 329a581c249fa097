using Yahoo.Yui.Compressor;

namespace WebOptimizer.IO.Compression
{
    /// <summary>
    /// Removes whitespace to compress
    /// the size of JavaScript file content.
    /// </summary>
    public class JavaScriptCompressor : IJavaScriptCompressor
    {
        /// <summary>
        /// Remove whitespace.
        /// </summary>
        /// <param name="content">JavaScript content</param>
        /// <returns>Compressed JavaScript content</returns>
        public string Compress(string content)
        {
            // The fully qualified name picks the YUI class, because this wrapper has the same
            // simple name. A fresh instance per call keeps each result independent of earlier
            // input.
            var cmp = new Yahoo.Yui.Compressor.JavaScriptCompressor();
            return cmp.Compress(content);
        }
    }
}
