using System.Collections.ObjectModel;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents the field pairs of a relation, joined with AND.
	/// </summary>
	public class RelationFieldItemCollection : Collection<RelationFieldItem>
	{
	}
}
