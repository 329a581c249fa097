using System;

namespace Zendenia.Data
{
	/// <summary>
	/// Enumerates the available .NET Framework resident data types with a certain mapping between data, type and .NET Framework types.
	/// </summary>
	public enum DataType
	{
		/// <summary>
		/// Values are numbered by position from Boolean = 0. Inserting a member renumbers every
		/// later one, so add new members at the end.
		/// </summary>
		Boolean,
		Char,
		DateTime,
		DateTimeOffset,
		Decimal,
		Double,
		Byte,
		Int16,
		Int32,
		Int64,
		Object,
		SByte,
		Single,
		String,
		TimeSpan,
		UInt16,
		UInt32,
		UInt64,
		Xml,
		Guid,
		Binary,
		Geography,
		Geometry
	}
}
