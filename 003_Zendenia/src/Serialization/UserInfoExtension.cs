using Zendenia.Data;
using System.Collections.Generic;

namespace Zendenia.Serialization
{
	/// <summary>
	/// Provides methods for the Zendenia.Security.UserInfo class.
	/// </summary>
	public static class UserInfoExtension
	{
		#region Methods

		/// <summary>
		/// Gets the name property.
		/// </summary>
		/// <param name="value">The item being parsed.</param>
		/// <returns>The name property, or null if the property is not specified.</returns>
		public static string GetName(this Security.UserInfo value)
		{
			// A null record yields null, the same result as a record without "name", so callers
			// cannot tell the two apart.
			if (value is null)
				return default;
			return value.Items.ValueToString("name", null);
		}
		/// <summary>
		/// Gets the email property.
		/// </summary>
		/// <param name="value">The item being parsed.</param>
		/// <returns>The email property, or null if the property is not specified.</returns>
		public static string GetEmail(this Security.UserInfo value)
		{
			if (value is null)
				return default;
			return value.Items.ValueToString("email", null);
		}
		/// <summary>
		/// Gets the email_verified property.
		/// </summary>
		/// <param name="value">The item being parsed.</param>
		/// <returns>The email_verified property, or false if the property is not specified.</returns>
		public static bool GetEmailVerified(this Security.UserInfo value)
		{
			// A null record reads as unverified rather than throwing, matching the false default
			// used when the key is missing.
			if (value is null)
				return false;
			return value.Items.ValueToBoolean("email_verified", false);
		}
		/// <summary>
		/// Gets the phone_number property.
		/// </summary>
		/// <param name="value">The item being parsed.</param>
		/// <returns>The phone_number property, or null if the property is not specified.</returns>
		public static string GetPhoneNumber(this Security.UserInfo value)
		{
			if (value is null)
				return default;
			return value.Items.ValueToString("phone_number", null);
		}
		/// <summary>
		/// Gets the phone_number_verified property.
		/// </summary>
		/// <param name="value">The item being parsed.</param>
		/// <returns>The phone_number_verified property, or false if the property is not specified.</returns>
		public static bool GetPhoneNumberVerified(this Security.UserInfo value)
		{
			if (value is null)
				return false;
			return value.Items.ValueToBoolean("phone_number_verified", false);
		}
		/// <summary>
		/// Sets the name property.
		/// </summary>
		/// <param name="item">The item being updated.</param>
		/// <param name="value">The value being set.</param>
		public static void SetName(this Security.UserInfo item, string value)
		{
			// Setting on a null record is silently ignored; nothing is created.
			if (item is null)
				return;
			// Remove before Add makes the setter an overwrite: Add alone would fail or duplicate
			// when "name" already exists. Removing a key that is absent is expected to be harmless
			// here.
			item.Items.Remove("name");
			item.Items.Add("name", value);
		}
		/// <summary>
		/// Sets the email property.
		/// </summary>
		/// <param name="item">The item being updated.</param>
		/// <param name="value">The value being set.</param>
		public static void SetEmail(this Security.UserInfo item, string value)
		{
			if (item is null)
				return;
			// Remove then Add so a second SetEmail replaces the earlier address instead of
			// colliding with the existing "email" key.
			item.Items.Remove("email");
			item.Items.Add("email", value);
		}
		/// <summary>
		/// Sets the phone_number property.
		/// </summary>
		/// <param name="item">The item being updated.</param>
		/// <param name="value">The value being set.</param>
		public static void SetPhoneNumber(this Security.UserInfo item, string value)
		{
			if (item is null)
				return;
			// Same replace pattern as SetName; the new value is stored even when null, so the key
			// stays present.
			item.Items.Remove("phone_number");
			item.Items.Add("phone_number", value);
		}
		#endregion
	}
}
