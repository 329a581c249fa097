/*
 * Holds the base address for a SOAP client and compares two settings objects by that address
 * alone.
 */
using System;
using Zendenia.Serialization;

namespace Zendenia.Net
{
	///--------------------------------------------------------------------------------
	/// <summary>
	/// Represents the Soap client configuration settings.
	/// </summary>
	///--------------------------------------------------------------------------------
	public class SoapClientSettings
	{
		///--------------------------------------------------------------------------------
		/// <summary>Gets or sets the URI of the Internet resource that is the source of the request.</summary>
		///--------------------------------------------------------------------------------
		public string BaseAddress { get; set; }
		public bool IsEqual(SoapClientSettings obj)
		{
			return SoapClientSettings.IsEqual(this, obj);
		}
		/// <summary>
		/// Both null compare equal, and exactly one null compares unequal. Otherwise the result
		/// depends only on BaseAddress, compared with OrdinalIgnoreCase.
		/// </summary>
		public static bool IsEqual(SoapClientSettings item1, SoapClientSettings item2)
		{
			if (item1 == null)
			{
				if (item2 == null)
					return true;
				return false;
			}
			if (item2 == null)
				return false;

			if (!item1.BaseAddress.Equals(item2.BaseAddress, true, StringComparison.OrdinalIgnoreCase))
				return false;

			return true;
		}
	}
}
