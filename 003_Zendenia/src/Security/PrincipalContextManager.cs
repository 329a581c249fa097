using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Resources;

using Zendenia.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;
using Zendenia.Xml;
using Zendenia.Collections;

#if WPF
using System.Windows.Markup;
#endif

namespace Zendenia.Security
{
	public class PrincipalContextManager
	{
		#region Properties

		public IPrincipalContextProvider PrincipalContextProvider { get; set; }

		#endregion

		#region Methods

		public object GetSessionValue(string key)
		{
			if (string.IsNullOrWhiteSpace(key))
				return null;
			if (this.PrincipalContextProvider == null)
				return null;
			if (this.PrincipalContextProvider.SessionContext == null)
				return null;

			object item;
			if (this.PrincipalContextProvider.SessionContext.TryGetValue(key, out item))
				return item;

			return null;
		}
		public T GetSessionValue<T>(string key)
		{
			return this.GetSessionValue(key, default(T));
		}
		public T GetSessionValue<T>(string key, T defaultValue)
		{
			object value = this.GetSessionValue(key);

			if (value == null)
				return defaultValue;
			else
				return (T)value;
		}
		public bool HasSessionValue(string key)
		{
			if (string.IsNullOrWhiteSpace(key))
				return false;
			if (this.PrincipalContextProvider == null)
				return false;
			if (this.PrincipalContextProvider.SessionContext == null)
				return false;

			return this.PrincipalContextProvider.SessionContext.ContainsKey(key);
		}
		public void RemoveSessionValue(string key)
		{
			if (string.IsNullOrWhiteSpace(key))
				return;
			if (this.PrincipalContextProvider == null)
				return;
			if (this.PrincipalContextProvider.SessionContext == null)
				return;

			this.PrincipalContextProvider.SessionContext.Remove(key);
		}
		public void SetSessionValue(string key, object value)
		{
			if (string.IsNullOrWhiteSpace(key))
				return;
			if (this.PrincipalContextProvider == null)
				return;
			if (this.PrincipalContextProvider.SessionContext == null)
				return;

			this.PrincipalContextProvider.SessionContext[key] = value;
		}

		#endregion

		#region Overridden Methods

		public override string ToString()
		{
			return "PrincipalContextManager - Zendenia.Security.IPrincipalContextProvider";
		}

		#endregion

		#region Constructors

		public PrincipalContextManager(IPrincipalContextProvider principalContextProvider)
		{
			this.PrincipalContextProvider = principalContextProvider;
		}

		#endregion
	}
}
