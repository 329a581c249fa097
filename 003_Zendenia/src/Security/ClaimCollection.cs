/*
 * Keeps a list of claims with helpers to build them from strings, look them up by type ignoring
 * case or by type and value, merge in only missing ones and remove matches. Whole collections go
 * to and from strings through the current SerializerManager.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Newtonsoft.Json;

namespace Zendenia.Security
{
	public class ClaimCollection : Collection<Claim>
	{
		#region Constructors

		public ClaimCollection()
		{
		}

		#endregion

		#region Methods

		public void Add(string claimType, string value)
		{
			Add(claimType, value, null);
		}
		public void Add(string claimType, string value, string valueType)
		{
			var item = new Claim()
			{
				ClaimType = claimType,
				Value = value,
				ValueType = valueType,
			};

			Add(item);
		}
		/// <summary>
		/// Null sequences and null entries are skipped.
		/// </summary>
		public void AddRange(IEnumerable<Claim> items)
		{
			if (items == null)
				return;

			foreach (var item in items)
			{
				if (item != null)
					Add(item);
			}
		}
		/// <summary>
		/// A blank type returns the first claim of any type, or null when the collection is empty.
		/// </summary>
		public Claim FindClaim(string claimType)
		{
			if (!string.IsNullOrWhiteSpace(claimType))
				return this.Where(o => o.ClaimType.Equals(claimType, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
			else
				return this.FirstOrDefault();
		}
		public Claim FindClaim(string claimType, string value)
		{
			return this.Where(o => o.Equals(claimType, value)).FirstOrDefault();
		}
		public ClaimCollection FindClaims(string claimType)
		{
			// A blank type finds every claim. The result is a new collection either way, so it can be
			// passed to RemoveClaims on this collection.
			var result = new ClaimCollection();
			result.AddRange(string.IsNullOrWhiteSpace(claimType) ? this : this.Where(o => o.ClaimType.Equals(claimType, StringComparison.OrdinalIgnoreCase)));
			return result;
		}
		public string GetValue(string claimType, string defaultValue)
		{
			// A blank type therefore yields the first claim's value.
			var item = FindClaim(claimType);
			if (item != null)
				return item.Value;
			else
				return defaultValue;
		}
		public bool HasClaim(string claimType, string value)
		{
			return this.Where(o => o.Equals(claimType, value)).Any();
		}
		/// <summary>
		/// Skips any claim that FindClaim already locates by its type and value, and claims added
		/// earlier from the same items count too.
		/// </summary>
		public void Merge(IEnumerable<Claim> items)
		{
			if (items == null)
				return;

			foreach (var item in items)
			{
				var originalItem = FindClaim(item.ClaimType, item.Value);
				if (originalItem == null)
					Add(item);
			}
		}
		public bool RemoveClaim(Claim claim)
		{
			if (claim == null)
				return false;

			// Walks backwards and passes the last matching claim to Remove, so at most one claim
			// goes per call.
			for (int i = this.Count - 1; i >= 0; i--)
			{
				var item = this[i];
				if (claim.Equals(item))
					return Remove(item);
			}

			return false;
		}
		public void RemoveClaims(IEnumerable<Claim> claims)
		{
			if (claims == null)
				return;

			// Each entry removes at most one match, so passing a FindClaims result clears every
			// claim of that type.
			foreach (var claim in claims)
			{
				RemoveClaim(claim);
			}
		}

		public static ClaimCollection Deserialize(string value)
		{
			return Deserialize(value, null);
		}
		public static ClaimCollection Deserialize(string value, ClaimCollection defaultValue)
		{
			// The factory supplies defaultValue when the text cannot be read, and the one-argument
			// overload passes null.
			return Serialization.SerializerManager.Current.TryDeserialize<ClaimCollection>(value, () => { return defaultValue; });
		}
		public string Serialize()
		{
			return Serialize(this);
		}
		public static string Serialize(ClaimCollection item)
		{
			return Serialization.SerializerManager.Current.SerializeObject(item);
		}

		#endregion
	}
}
