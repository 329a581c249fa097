using System.Collections.ObjectModel;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents the relations that join other tables to a query, in join order.
	/// </summary>
	public class RelationItemCollection : Collection<RelationItem>
	{
	}
}
