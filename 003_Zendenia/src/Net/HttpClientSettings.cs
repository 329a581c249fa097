/*
 * Holds the options for an HTTP client: base address, buffer limit, redirect and credential flags,
 * language policy, timeout, and nested range, authentication, media type, header and proxy
 * objects. The constructor sets the starting defaults. Copy builds a new instance by assigning the
 * plain values and calling each nested object's own Copy. IsEqual compares two instances property
 * by property and hands the nested objects to their types' static IsEqual. Copy and IsEqual each
 * list the properties by hand, so a new property must be added to both as well as declared here.
 */
using System;
using Zendenia.Serialization;

namespace Zendenia.Net
{
	///--------------------------------------------------------------------------------
	/// <summary>
	/// Represents the HTTP client configuration settings.
	/// </summary>
	/// <remarks>Default values for some applicable properties have been set according to the Microsoft framework default values.</remarks>
	///--------------------------------------------------------------------------------
	public class HttpClientSettings
	{
		#region Properties

		///--------------------------------------------------------------------------------
		/// <summary>Gets or sets the URI of the Internet resource that is the source of the request.</summary>
		///--------------------------------------------------------------------------------
		public string BaseAddress { get; set; }
		///--------------------------------------------------------------------------------
		/// <summary>Gets or sets the maximum size, in bytes, of the buffer used by the <see cref="IHttpContent"/> class.</summary>
		///--------------------------------------------------------------------------------
		public long? MaxRequestContentBufferSize { get; set; }
		///--------------------------------------------------------------------------------
		/// <summary>Gets or sets a value that indicates whether the request should follow redirection responses.</summary>
		/// <remarks>Default value is true.</remarks>
		///--------------------------------------------------------------------------------
		public bool AllowAutoRedirect { get; set; }
		///--------------------------------------------------------------------------------
		/// <summary>Gets or sets a value that indicates whether the request will be sent using the authentication header.</summary>
		/// <remarks>Default value is null.</remarks>
		///--------------------------------------------------------------------------------
		public bool? PreAuthenticate { get; set; }
		///--------------------------------------------------------------------------------
		/// <summary>Gets or sets a value that indicates whether the program uses the default credentials.</summary>
		/// <remarks>Default value is null.</remarks>
		///--------------------------------------------------------------------------------
		public bool? UseDefaultCredentials { get; set; }
		///--------------------------------------------------------------------------------
		/// <summary>Gets a configuration item that sets the preferred request language and the web user language and locale.</summary>
		/// <remarks>Default value is <see cref="LanguagePolicy.LanguageHeadersOrCurrentCulture"/>.</remarks>
		///--------------------------------------------------------------------------------
		public LanguagePolicy LanguagePolicy { get; set; }
		///--------------------------------------------------------------------------------
		/// <summary>Gets or sets the time a request has to complete.</summary>
		/// <remarks>Default value is null.</remarks>
		///--------------------------------------------------------------------------------
		public TimeSpan? Timeout { get; set; }
		///--------------------------------------------------------------------------------
		/// <summary>Gets a data type to specify byte ranges.</summary>
		///--------------------------------------------------------------------------------
		public RangeHeaderValue Range
		{
			get; set;
		}
		///--------------------------------------------------------------------------------
		/// <summary>Gets a configuration item to apply credentials for all Internet requests.</summary>
		///--------------------------------------------------------------------------------
		public AuthenticationHeader AuthenticationHeader
		{
			get; set;
		}
		///--------------------------------------------------------------------------------
		/// <summary>Gets or sets all the acceptable response content-types.</summary>
		/// <remarks>Default value is "application/json".</remarks>
		///--------------------------------------------------------------------------------
		public MediaTypeHeaderCollection ResponseTypes { get; set; }
		///--------------------------------------------------------------------------------
		/// <summary>Gets or sets all the request name/value pair custom language headers.</summary>
		///--------------------------------------------------------------------------------
		public LanguageHeaderCollection LanguageHeaders { get; set; }
		///--------------------------------------------------------------------------------
		/// <summary>Gets or sets all the request name/value pair custom headers.</summary>
		///--------------------------------------------------------------------------------
		public NameValueHeaderValueCollection CustomHeaders { get; set; }
		///--------------------------------------------------------------------------------
		/// <summary>Gets a configuration section that specifies proxy settings.</summary>
		///--------------------------------------------------------------------------------
		public ProxySettings ProxySettings { get; set; }
		/// <summary>
		/// Strings, booleans, the nullable values and the enum are assigned directly. Strings are
		/// immutable and the rest are value types, so a later change to one instance cannot reach
		/// the other through these properties.
		/// </summary>
		public HttpClientSettings Copy()
		{
			// The object initializer runs after the parameterless constructor. The new instance
			// therefore starts with AllowAutoRedirect true, LanguagePolicy set to
			// LanguageHeadersOrCurrentCulture, a ResponseTypes collection holding ApplicationJson
			// and an empty CustomHeaders, and then these assignments overwrite the plain values.
			var item = new HttpClientSettings()
			{
				BaseAddress = this.BaseAddress
				, MaxRequestContentBufferSize = this.MaxRequestContentBufferSize
				, AllowAutoRedirect = this.AllowAutoRedirect
				, PreAuthenticate = this.PreAuthenticate
				, UseDefaultCredentials = this.UseDefaultCredentials
				, LanguagePolicy = this.LanguagePolicy
				, Timeout = this.Timeout
			};
			// Each nested object is copied only when the source holds one. When the source
			// reference is null, the copy keeps what the constructor assigned: ResponseTypes and
			// CustomHeaders stay as fresh default collections, and Range, AuthenticationHeader,
			// LanguageHeaders and ProxySettings stay null.
			if (this.Range != null)
				item.Range = this.Range.Copy();
			if (this.AuthenticationHeader != null)
				item.AuthenticationHeader = this.AuthenticationHeader.Copy();
			if (this.ResponseTypes != null)
				item.ResponseTypes = this.ResponseTypes.Copy();
			if (this.LanguageHeaders != null)
				item.LanguageHeaders = this.LanguageHeaders.Copy();
			if (this.CustomHeaders != null)
				item.CustomHeaders = this.CustomHeaders.Copy();
			if (this.ProxySettings != null)
				item.ProxySettings = this.ProxySettings.Copy();

			return item;
		}
		public bool IsEqual(HttpClientSettings obj)
		{
			return HttpClientSettings.IsEqual(this, obj);
		}
		/// <summary>
		/// Returns true when both arguments are null and false when exactly one is. Otherwise it
		/// returns false at the first property that differs, checking the plain values first and
		/// the nested objects last.
		/// </summary>
		public static bool IsEqual(HttpClientSettings item1, HttpClientSettings item2)
		{
			if (item1 == null)
			{
				if (item2 == null)
					return true;
				return false;
			}
			if (item2 == null)
				return false;

			//HTTP client properties
			if (!item1.BaseAddress.Equals(item2.BaseAddress, true, StringComparison.OrdinalIgnoreCase))
				return false;
			// The != operator on nullable values treats two nulls as equal and a null against any
			// value as different. For example, null against 65536 returns false here, and the same
			// holds for PreAuthenticate, UseDefaultCredentials and Timeout below.
			if (item1.MaxRequestContentBufferSize != item2.MaxRequestContentBufferSize)
				return false;

			//Application specific properties
			if (item1.AllowAutoRedirect != item2.AllowAutoRedirect)
				return false;
			if (item1.PreAuthenticate != item2.PreAuthenticate)
				return false;
			if (item1.UseDefaultCredentials != item2.UseDefaultCredentials)
				return false;
			if (item1.LanguagePolicy != item2.LanguagePolicy)
				return false;
			if (item1.Timeout != item2.Timeout)
				return false;

			//RangeHeaderValue
			if (!RangeHeaderValue.IsEqual(item1.Range, item2.Range))
				return false;
			//AuthenticationHeader
			if (!AuthenticationHeader.IsEqual(item1.AuthenticationHeader, item2.AuthenticationHeader))
				return false;
			//MediaTypeHeaderCollection
			if (!MediaTypeHeaderCollection.IsEqual(item1.ResponseTypes, item2.ResponseTypes))
				return false;
			//LanguageHeaderCollection
			if (!LanguageHeaderCollection.IsEqual(item1.LanguageHeaders, item2.LanguageHeaders))
				return false;
			//NameValueHeaderValueCollection
			if (!NameValueHeaderValueCollection.IsEqual(item1.CustomHeaders, item2.CustomHeaders))
				return false;
			//ProxySettings
			if (!ProxySettings.IsEqual(item1.ProxySettings, item2.ProxySettings))
				return false;

			return true;
		}
		#endregion
		#region Constructors

		/// <summary>
		/// Only these members get non-default starting values. BaseAddress,
		/// MaxRequestContentBufferSize, Timeout, Range, AuthenticationHeader, LanguageHeaders and
		/// ProxySettings start out null.
		/// </summary>
		public HttpClientSettings()
		{
			this.AllowAutoRedirect = true;
			this.PreAuthenticate = null;
			this.UseDefaultCredentials = null;
			this.LanguagePolicy = LanguagePolicy.LanguageHeadersOrCurrentCulture;

			// Each instance gets its own collection, so adding a media type to one settings object
			// never changes another. ApplicationJson is the only accepted response type until a
			// caller edits or replaces the collection.
			this.ResponseTypes = new MediaTypeHeaderCollection();
			this.ResponseTypes.Add(Zendenia.Net.Mime.MediaType.ApplicationJson);
			this.CustomHeaders = new NameValueHeaderValueCollection();
		}

		#endregion
	}
}
