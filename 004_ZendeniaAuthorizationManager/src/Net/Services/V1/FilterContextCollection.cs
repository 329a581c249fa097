namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>Represents a list of <see cref="FilterContext"/>.</summary>
	public sealed class FilterContextCollection : Zendenia.Data.ServiceCollectionBase<FilterContext>
	{
	}
}
