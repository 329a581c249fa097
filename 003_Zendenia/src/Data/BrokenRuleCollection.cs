using Zendenia.Business;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents the rules broken by an entity, as the Validate methods of the entity managers
	/// return them.
	/// </summary>
	public class BrokenRuleCollection : BusinessRuleCollection
	{
		/// <summary>
		/// Adds every rule of the other collection; null is ignored.
		/// </summary>
		public void Import(BrokenRuleCollection items)
		{
			this.AddRange(false, items);
		}
	}
}
