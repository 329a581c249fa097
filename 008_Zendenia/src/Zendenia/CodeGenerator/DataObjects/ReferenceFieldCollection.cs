using System.Collections.Generic;

namespace Zendenia.CodeGenerator.DataObjects
{
	/// <summary>
	/// <see cref="ReferenceFieldCollection">ReferenceFieldCollection</see> represents a collection of
	/// <see cref="ReferenceField">ReferenceField</see> objects.
	/// </summary> 
	public class ReferenceFieldCollection : List<ReferenceField>
	{
	}
}
