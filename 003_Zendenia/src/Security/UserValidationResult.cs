using Zendenia.Data;

namespace Zendenia.Security
{
	/// <summary>
	/// Represents a collection of <see cref="IdentityValidationResult"/> objects.
	/// </summary>
	public class IdentityValidationResultCollection : System.Collections.ObjectModel.Collection<IdentityValidationResult>
	{
		/// <summary>
		/// Creates a collection of validation results.
		/// </summary>
		/// <param name="count">The number of objects to create.</param>
		/// <returns>Returns a collection of validation results.</returns>
		public static IdentityValidationResultCollection Create(int count)
		{
			// Fills the collection with count null slots, so results can be set by index later;
			// null slots are skipped by GetResult. Zero or a negative count gives an empty
			// collection.
			var returnValue = new IdentityValidationResultCollection();
			for (var i = 0; i < count; i++)
			{
				returnValue.Add(null);
			}
			return returnValue;
		}

		/// <summary>
		/// Returns a fully populated <see cref="IdentityValidationResult"/> objects
		/// </summary>
		/// <returns>Returns a fully populated <see cref="IdentityValidationResult"/> objects.</returns>
		public IdentityValidationResult GetResult()
		{
			// The merge starts at Valid and takes the highest status by its enum value, carrying
			// that result's reason phrase; an empty or all-null collection yields Valid with empty
			// claims and parameters.
			var returnValue = new IdentityValidationResult
			{
				IdentityStatus = IdentityStatus.Valid,
				Claims = new ClaimCollection(),
				ObjectParameters = new ObjectParameterCollection()
			};
			foreach (var item in this)
			{
				if (item != null)
				{
					// The comparison is strictly greater, so among equal statuses the first
					// result's reason phrase is kept.
					if (item.IdentityStatus > returnValue.IdentityStatus)
					{
						returnValue.IdentityStatus = item.IdentityStatus;
						returnValue.ReasonPhrase = item.ReasonPhrase;
					}
					returnValue.Claims.Merge(item.Claims);
					returnValue.ObjectParameters.Merge(item.ObjectParameters);
				}
			}
			return returnValue;
		}
	}

	/// <summary>
	/// Represents a user validation result.
	/// </summary>
	public class IdentityValidationResult
	{
		/// <summary>
		/// Gets or sets the parameters.
		/// </summary>
		public ObjectParameterCollection ObjectParameters { get; set; }
		/// <summary>
		/// Gets or sets the claims.
		/// </summary>
		public ClaimCollection Claims { get; set; }
		/// <summary>
		/// Gets or sets the identity status.
		/// </summary>
		public IdentityStatus IdentityStatus { get; set; }
		/// <summary>
		/// Gets or sets the reason phrase.
		/// </summary>
		public string ReasonPhrase { get; set; }
	}
}
