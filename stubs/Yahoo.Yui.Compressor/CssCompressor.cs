// Stand-in for Yahoo.Yui.Compressor's CssCompressor (not served): hands the work on to NUglify.
using System;
using System.Linq;
using NUglify;

namespace Yahoo.Yui.Compressor
{
	/// <summary>
	/// Minifies CSS text.
	/// </summary>
	public class CssCompressor
	{
		/// <summary>
		/// Returns the minified CSS; throws when the CSS can't be read.
		/// </summary>
		public string Compress(string source)
		{
			var result = Uglify.Css(source);
			if (result.HasErrors)
				throw new InvalidOperationException(string.Join(Environment.NewLine, result.Errors.Select(o => o.ToString())));
			return result.Code;
		}
	}
}
