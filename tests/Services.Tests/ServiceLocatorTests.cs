using System;
using WebOptimizer.IO.Compression;
using Xunit;
using Zendenia.Services;

namespace Services.Tests
{
	public class ServiceLocatorTests
	{
		[Fact]
		public void Current_ResolvesTheTypesRegisteredInTheUnitySectionOfTheConfigFile()
		{
			Assert.True(ServiceLocator.Current.TryResolve(out ICssCompressor cssCompressor));
			Assert.IsType<CssCompressor>(cssCompressor);
			Assert.IsType<JavaScriptCompressor>(ServiceLocator.Current.Resolve<IJavaScriptCompressor>());

			// An interface that nothing registers is not found, so a caller falls back on its type names.
			Assert.False(ServiceLocator.Current.TryResolve(out IServiceProvider provider));
			Assert.Null(provider);
		}
	}
}
