using System;
using Zendenia.AuthorizationManager.Data;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>
	/// Represents a user of a scope as the web service sends and receives it.
	/// </summary>
	public class AuthorizationScopeUser : ServiceDataRowBase, IAuthorizationScopeUser
	{
		#region Properties

		/// <summary>Gets or sets the time of the user's last access.</summary>
		public DateTime? AccessTime { get; set; }
		/// <summary>Gets or sets the identifier of the scope.</summary>
		public long AuthorizationScopeId { get; set; }
		/// <summary>Gets or sets the time the user was added.</summary>
		public DateTime CreatedTime { get; set; }
		/// <summary>Gets or sets a value indicating whether the user is active.</summary>
		public bool IsActive { get; set; }
		/// <summary>Gets or sets the time the user was last changed.</summary>
		public DateTime UpdatedTime { get; set; }
		/// <summary>Gets or sets the serialized claims of the user.</summary>
		public string UserClaims { get; set; }
		/// <summary>Gets or sets the user context.</summary>
		public string UserContext { get; set; }
		/// <summary>Gets or sets the user identifier.</summary>
		public string UserId { get; set; }
		/// <summary>Gets or sets the related scope.</summary>
		public AuthorizationScope AuthorizationScope { get; set; }

		/// <summary>Gets a value that indicates whether the user has unsaved changes.</summary>
		protected override bool IsDirty
		{
			get { return SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.DataRowStateIsDirty(this); }
		}

		#endregion
		#region Constructors

		/// <summary>Initializes a new instance of the AuthorizationScopeUser class.</summary>
		public AuthorizationScopeUser()
		{
		}
		/// <summary>Initializes a new instance of the AuthorizationScopeUser class.</summary>
		/// <param name="initializeDefaultValues">true to set the properties to their default values.</param>
		/// <param name="dataRowState">The state of the new instance.</param>
		public AuthorizationScopeUser(bool initializeDefaultValues, DataRowState? dataRowState) : base(dataRowState)
		{
			if (initializeDefaultValues)
				SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.Initialize(this);
		}

		#endregion
		#region IAuthorizationScopeUser

		IAuthorizationScope IAuthorizationScopeUser.AuthorizationScope { get { return this.AuthorizationScope; } set { this.AuthorizationScope = value as AuthorizationScope; } }

		#endregion
	}
}
