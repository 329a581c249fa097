/*
 * Describes a stored user: name, status with a reason phrase, context, created and updated times,
 * and claims. Name, Context and both times pass through ValidationManager on every set, and Claims
 * is created on first access.
 */
using System;
using Zendenia.Business;

namespace Zendenia.Security
{
	public class UserItem
	{
		#region Fields

		private string _Name;
		private IdentityStatus _UserStatus;
		private string _UserStatusReasonPhrase;
		private System.DateTime _CreatedTime;
		private System.DateTime _UpdatedTime;
		private ClaimCollection _Claims;

		#endregion

		#region Properties

		public string Name
		{
			get { return _Name; }
			// The value is normalized by GetValidString with false and null before it is stored,
			// so what null becomes is decided there.
			set { value = ValidationManager.GetValidString(value, false, null); _Name = value; }
		}

		public IdentityStatus UserStatus
		{
			get { return _UserStatus; }
			set { _UserStatus = value; }
		}

		public string UserStatusReasonPhrase
		{
			get { return _UserStatusReasonPhrase; }
			set { _UserStatusReasonPhrase = value; }
		}

		/// <summary>
		/// Starts as an empty string rather than null; later sets go through the same string
		/// validation as Name.
		/// </summary>
		private string _Context = string.Empty;
		public string Context
		{
			get { return _Context; }
			set { value = ValidationManager.GetValidString(value, false, null); _Context = value; }
		}

		public System.DateTime CreatedTime
		{
			get { return _CreatedTime; }
			// The value goes through GetValidUniversalDateTime with DateTimeKind.Utc before it is
			// stored; UpdatedTime does the same.
			set { value = ValidationManager.GetValidUniversalDateTime(value, DateTimeKind.Utc); _CreatedTime = value; }
		}

		public System.DateTime UpdatedTime
		{
			get { return _UpdatedTime; }
			set { value = ValidationManager.GetValidUniversalDateTime(value, DateTimeKind.Utc); _UpdatedTime = value; }
		}

		public ClaimCollection Claims
		{
			get
			{
				if(this._Claims == null)
					this._Claims = new ClaimCollection();
				return this._Claims;
			}
		}

		#endregion
	}
}
