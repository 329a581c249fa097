using Zendenia.Serialization;

namespace Zendenia.Net
{
	/// <summary>
	/// Describes an authentication header.
	/// </summary>
	public class AuthenticationHeader
	{
		/// <summary>
		/// Gets or sets the name of the scheme to use in the Authorization header.
		/// </summary>
		public string Scheme { get; set; }
		
		/// <summary>
		/// Gets or sets a credential.
		/// </summary>
		public string Parameter { get; set; }

		#region Methods

		/// <summary>
		/// Creates a copy of an existing authentication header settings object.
		/// </summary>
		public AuthenticationHeader Copy()
		{
			// The copy shares the same string instances, which is enough because strings are
			// immutable.
			var result = new AuthenticationHeader
			{
				Parameter = this.Parameter,
				Scheme = this.Scheme,
			};

			return result;
		}

		/// <summary>
		/// Verifies if an authentication header settings object is equal to another.
		/// </summary>
		/// <param name="obj">
		/// The object to be compared to the current object.
		/// </param>
		public bool IsEqual(AuthenticationHeader obj)
		{
			return IsEqual(this, obj);
		}

		/// <summary>
		/// Verifies if the first <see cref="AuthenticationHeader"/> object is equal to the second.
		/// </summary>
		/// <param name="item1">
		/// The first <see cref="AuthenticationHeader"/> object.
		/// </param>
		/// <param name="item2">
		/// The second <see cref="AuthenticationHeader"/> object.
		/// </param>
		public static bool IsEqual(AuthenticationHeader item1, AuthenticationHeader item2)
		{
			// Two null headers count as equal, while a null and a non-null header do not.
			if (item1 == null)
			{
				if (item2 == null)
					return true;
				return false;
			}
			if (item2 == null)
				return false;

			// Both the scheme and the parameter compare without regard to case. As a result,
			// Bearer tokens or Base64 credentials that differ only in letter case count as equal.
			if (!item1.Scheme.Equals(item2.Scheme, true, System.StringComparison.OrdinalIgnoreCase))
				return false;
			if (!item1.Parameter.Equals(item2.Parameter, true, System.StringComparison.OrdinalIgnoreCase))
				return false;

			return true;
		}


		/// <summary>
		/// Returns a string that represents the current item.
		/// </summary>
		public override string ToString()
		{
			// The result is the scheme and the parameter joined by a space, for example "Bearer
			// abc".
			return Scheme.Append(Parameter, " ");
		}

		#endregion
	}
}
