/*
 * Holds complexType declarations keyed by the declaration object itself, each wrapped with the
 * schema that contains it and its source file name.
 */
using System;

namespace Zendenia.CodeGenerator.DataObjects
{
	/// <summary>
	/// <see cref="SchemaComplexTypeCollection">SchemaComplexTypeCollection</see> represents a collection of
	/// <see cref="SchemaComplexType">SchemaComplexType</see> objects associated with an XML Schema.
	/// </summary>
	public class SchemaComplexTypeCollection : System.Collections.ObjectModel.KeyedCollection<www.w3.org.Item2001.XMLSchema.complexType, SchemaComplexType>
	{
		public void Add(www.w3.org.Item2001.XMLSchema.schema parent, www.w3.org.Item2001.XMLSchema.complexType item, string fileName)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");
			if (item == null)
				throw new ArgumentNullException("item");
			// When the same declaration object is added again, for example when one schema is
			// imported twice, the call returns early. This keeps the first wrapper and avoids the
			// ArgumentException from the base Add.
			if (this.Contains(item))
				return;

			SchemaComplexType dataObject = new SchemaComplexType();
			dataObject.Item = item;
			dataObject.Parent = parent;
			dataObject.FileName = fileName;

			this.Add(dataObject);
		}

		/// <summary>
		/// Returns the wrapped Item, which is the key that Contains in Add looks up.
		/// </summary>
		protected override www.w3.org.Item2001.XMLSchema.complexType GetKeyForItem(SchemaComplexType item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			return item.Item;
		}
	}
}
