using WebOptimizer.IO.Compression;
using Xunit;

namespace Services.Tests
{
	public class CompressorTests
	{
		[Fact]
		public void JavaScriptCompressor_MinifiesTheScript()
		{
			var result = new JavaScriptCompressor().Compress("function add(first, second) {\n\treturn first + second;\n}\nvar total = add(1, 2);\n");

			Assert.Equal("function add(n,t){return n+t}var total=add(1,2)", result);
		}

		[Fact]
		public void CssCompressor_MinifiesTheStyleSheet()
		{
			var result = new CssCompressor().Compress("body {\n\tcolor: #ff0000;\n\tmargin: 0px 0px;\n}\n/* note */\na { color: blue; }\n");

			Assert.Equal("body{color:#f00;margin:0 0}a{color:#00f}", result);
		}
	}
}
