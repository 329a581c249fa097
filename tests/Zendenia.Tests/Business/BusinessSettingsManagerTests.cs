/*
 * Checks that a BusinessSettingsManager scope turns off all business events of a provider's
 * settings while it lives and restores the earlier set when disposed.
 */
using Xunit;
using Zendenia.Business;

namespace Zendenia.Tests.Business
{
	public class BusinessSettingsManagerTests
	{
		private class Provider : IBusinessSettingsProvider
		{
			/// <summary>
			/// The settings start with every event on, so the restored value can be told apart from
			/// None.
			/// </summary>
			public BusinessSettings BusinessSettings { get; } = BusinessSettings.CreateSettingsAll();
		}

		[Fact]
		public void SwitchesEventsOffInsideTheScopeAndRestoresThemOnDispose()
		{
			var provider = new Provider();
			using (new BusinessSettingsManager(provider))
			{
				Assert.Equal(BusinessEvents.None, provider.BusinessSettings.EnabledBusinessEvents);
			}
			Assert.Equal(BusinessEvents.All, provider.BusinessSettings.EnabledBusinessEvents);
		}
	}
}
