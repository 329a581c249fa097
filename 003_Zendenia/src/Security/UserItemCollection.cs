/*
 * Keeps UserItems keyed by Name, compared ordinally and ignoring case. The Add(name, ...)
 * overloads build an item and add it, and return null instead of adding when the name is already
 * present.
 */
using System;
using System.Collections.ObjectModel;
using Zendenia.Business;

namespace Zendenia.Security
{
	public class UserItemCollection : KeyedCollection<string, UserItem>
	{
		#region Methods

		public UserItem Add(string name)
		{
			// Both times read UtcNow separately, so they can differ slightly. The status is Valid,
			// and the context and reason phrase are null.
			return this.Add(name, System.DateTime.UtcNow, System.DateTime.UtcNow, null, IdentityStatus.Valid, null);
		}

		public UserItem Add(string name, System.DateTime createdTime, System.DateTime updatedTime, string context, IdentityStatus signInStatus, string signInStatusReasonPhrase)
		{
			// Contains ignores case, so "a1" is refused when "A1" already exists.
			if(this.Contains(name))
				return null;
			var item = new UserItem()
			{
				Name = name,
				Context = context,
				CreatedTime = createdTime,
				UpdatedTime = updatedTime,
				UserStatus = signInStatus,
				UserStatusReasonPhrase = signInStatusReasonPhrase
			};
			this.Add(item);
			return item;
		}

		protected override string GetKeyForItem(UserItem item)
		{
			// KeyedCollection calls this to index each added item, so a null item fails here with
			// ArgumentNullException.
			if(item == null)
				throw new ArgumentNullException("item");
			return item.Name;
		}

		#endregion

		#region Constructors

		public UserItemCollection() : base(StringComparer.OrdinalIgnoreCase)
		{
		}

		#endregion
	}
}
