/*
 * Holds the per-user data a server supplies (user item and info, resource items and raw
 * parameters) and derives a display name and status from them. Permission checks are passed on to
 * ResourceItems and answer false when it is null. Typed parameter values are converted once from
 * Parameters and then cached in a lazily created collection, with a shared mutex guarding
 * insertions.
 */
using System;

using Zendenia.Serialization;

namespace Zendenia.Security
{
	public class ServerContent
	{
		#region Fields

		private readonly object _Mutex = new object();
		/// <summary>
		/// Lazy&lt;T&gt; built with its parameterless constructor is thread-safe by default, so
		/// only one collection is ever created even under concurrent first access.
		/// </summary>
		private Lazy<Data.ObjectParameterCollection> _ObjectParameters = new Lazy<Data.ObjectParameterCollection>();

		#endregion

		#region Properties

		public ResourceItemCollection ResourceItems { get; set; }
		public UserItem UserItem { get; set; }
		public UserInfo UserInfo { get; set; }
		public Data.ParameterCollection Parameters { get; set; }

		#endregion

		#region Extended Properties

		/// <summary>
		/// Falls back in order: UserInfo name, UserInfo email, UserInfo Sub, then UserItem.Name,
		/// then an empty string. If GetName is blank and GetEmail is not, the email is returned
		/// even when UserItem.Name is set.
		/// </summary>
		public string UserName
		{
			get
			{
				if (this.UserInfo != null)
				{
					var result = this.UserInfo.GetName();
					if (!string.IsNullOrWhiteSpace(result))
						return result;
					result = this.UserInfo.GetEmail();
					if (!string.IsNullOrWhiteSpace(result))
						return result;
					if (!string.IsNullOrWhiteSpace(this.UserInfo.Sub))
						return this.UserInfo.Sub;
				}
				if ((this.UserItem != null) && (!string.IsNullOrWhiteSpace(this.UserItem.Name)))
					return this.UserItem.Name;
				return string.Empty;
			}
		}
		public IdentityStatus UserStatus
		{
			get
			{
				// With no UserItem the status is reported as Invalid rather than throwing.
				// UserStatusReasonPhrase gives null in that case.
				if (this.UserItem == null)
					return IdentityStatus.Invalid;

				return this.UserItem.UserStatus;
			}
		}
		public string UserStatusReasonPhrase
		{
			get
			{
				return this.UserItem?.UserStatusReasonPhrase;
			}
		}

		#endregion

		#region Public Methods

		public bool ContainsResourceItem(string resource)
		{
			if (this.ResourceItems == null)
				return false;

			return this.ResourceItems.ContainsAny(resource);
		}
		public bool ContainsResourceItem(string resource, string action)
		{
			if (this.ResourceItems == null)
				return false;

			return this.ResourceItems.ContainsAny(resource, action);
		}
		public bool ContainsResourceItem(string resource, string action, string subAction)
		{
			if (this.ResourceItems == null)
				return false;

			return this.ResourceItems.ContainsAny(resource, action, subAction);
		}
		public bool ContainsResourceItemWithExactMatch(string resource)
		{
			if (this.ResourceItems == null)
				return false;

			return this.ResourceItems.ContainsAnyWithExactMatch(resource);
		}
		public bool ContainsResourceItemWithExactMatch(string resource, string action)
		{
			if (this.ResourceItems == null)
				return false;

			return this.ResourceItems.ContainsAnyWithExactMatch(resource, action);
		}
		public bool ContainsResourceItemWithExactMatch(string resource, string action, string subAction)
		{
			if (this.ResourceItems == null)
				return false;

			return this.ResourceItems.ContainsAnyWithExactMatch(resource, action, subAction);
		}
		/// <summary>
		/// Double-checked lookup: the cache is searched without the lock, then searched again under
		/// it before converting from Parameters with default(T) as the fallback. This prevents two
		/// threads from both adding the same key. A cached value, including one stored by
		/// SetParameterValue, is cast directly to T.
		/// </summary>
		public T GetParameterValue<T>(string key)
		{
			var result = this.ObjectParameters.FindObjectParameter(key);
			if (result == null)
			{
				lock (this._Mutex)
				{
					result = this.ObjectParameters.FindObjectParameter(key);
					if (result == null)
					{
						var item = this.Parameters.ValueToObject<T>(key, default(T));
						this.ObjectParameters.Add(key, item);
						return item;
					}
				}
			}
			return (T)result.Value;
		}
		public void SetParameterValue(string key, object value)
		{
			// Takes the same mutex as GetParameterValue, so a write cannot interleave with that
			// method's check-then-add step.
			lock (this._Mutex)
			{
				this.ObjectParameters.AddOrUpdate(key, value);
			}
		}

		#endregion

		#region Private Methods

		private Data.ObjectParameterCollection ObjectParameters
		{
			get
			{
				return this._ObjectParameters.Value;
			}
		}

		#endregion
	}
}
