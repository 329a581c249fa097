/*
 * Holds a factory type name and a context string as one plain record.
 */
using Zendenia.Serialization;

namespace Zendenia.Reflection
{
	public class InstanceItem
	{
		public string FactoryTypeName { get; set; }

		public string Context { get; set; }
	}
}
