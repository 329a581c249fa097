/*
 * Holds one per-data-type serialization rule: an optional replacement type, a display position,
 * and a converter or value provider.
 */
using System;

namespace Zendenia.Serialization
{
	public class DataTypePropertyItem
	{
		public Zendenia.Data.DataType DataType { get; set; }
		public int? DisplayPosition { get; set; }
		public Type PropertyType { get; set; }
		public IJsonConverter MemberConverter { get; set; }
		public IValueProvider ValueProvider { get; set; }
	}
}
