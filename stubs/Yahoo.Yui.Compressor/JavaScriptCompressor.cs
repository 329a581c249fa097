// Stand-in for Yahoo.Yui.Compressor's JavaScriptCompressor (not served): hands the work on to NUglify.
using System;
using System.Linq;
using NUglify;

namespace Yahoo.Yui.Compressor
{
	/// <summary>
	/// Minifies JavaScript text.
	/// </summary>
	public class JavaScriptCompressor
	{
		/// <summary>
		/// Returns the minified script; throws when the script can't be parsed.
		/// </summary>
		public string Compress(string source)
		{
			var result = Uglify.Js(source);
			if (result.HasErrors)
				throw new InvalidOperationException(string.Join(Environment.NewLine, result.Errors.Select(o => o.ToString())));
			return result.Code;
		}
	}
}
