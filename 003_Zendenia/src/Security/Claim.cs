/*
 * Holds a claim's type and string value, matches claims on both fields ignoring case, and
 * deserializes the value through the current serializer on first request, caching the resulting
 * object under a lock.
 */
using System;
using Zendenia.Serialization;

namespace Zendenia.Security
{
	public class Claim
	{
	#region Fields

		readonly object _Mutex = new object();
		object _ObjectValue;

	#endregion

	#region Properties

		public string ClaimType { get; set; }
		public string Value { get; set; }
		public string ValueType { get; set; }

	#endregion

	#region Methods

		public bool Equals(Claim claim)
		{
			if (claim == null)
				return false;
			return Equals(claim.ClaimType, claim.Value);
		}

		public bool Equals(string claimType, string value)
		{
			return StringExtension.Equals(claimType, this.ClaimType, true, StringComparison.OrdinalIgnoreCase) && StringExtension.Equals(value, this.Value, true, StringComparison.OrdinalIgnoreCase);
		}

		public T GetObjectValue<T>()
		{
			if (_ObjectValue == null)
			{
				lock (_Mutex)
				{
					// Rechecked inside the lock so concurrent first callers deserialize only once;
					// a null result is not cached, so the next call deserializes again.
					if (_ObjectValue == null)
					{
						var value = SerializerManager.Current.Deserialize<T>(this.Value);
						_ObjectValue = value;
						return value;
					}
				}
			}
			// Later calls cast the cached object to T, whatever type was requested first.
			return (T)_ObjectValue;
		}

		public override string ToString()
		{
			if (string.IsNullOrWhiteSpace(ClaimType))
				return null;
			if (string.IsNullOrWhiteSpace(Value))
				return ClaimType;
			return ClaimType + ": " + Value;
		}

	#endregion
	}
}
