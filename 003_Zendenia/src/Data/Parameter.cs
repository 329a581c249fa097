/*
 * Holds a string key and value; ToString passes Value and a ": " separator to the Append extension
 * on Key.
 */
using System;
using System.Linq;
using Zendenia.Serialization;

namespace Zendenia.Data
{
	public class Parameter
	{
		#region Public Properties

		public string Key { get; set; }
		public string Value {get; set; }

		#endregion

		#region Object Overrides

		public override string ToString()
		{
			return Key.Append(Value, ": ");
		}

		#endregion
	}
}
