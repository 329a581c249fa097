// Stand-in for Enterprise Library's ConfigurationElementTypeAttribute (not served).
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
	/// <summary>
	/// Names the configuration type that describes the class it marks.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ConfigurationElementTypeAttribute : Attribute
	{
		public Type ConfigurationType { get; }

		public ConfigurationElementTypeAttribute(Type configurationType)
		{
			ConfigurationType = configurationType;
		}
	}
}
