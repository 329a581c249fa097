/*
 * Holds simpleType declarations keyed by the declaration object itself, each wrapped with the
 * schema that contains it and its source file name.
 */
using System;

namespace Zendenia.CodeGenerator.DataObjects
{
	/// <summary>
	/// <see cref="SchemaSimpleTypeCollection">SchemaSimpleTypeCollection</see> represents a collection of
	/// <see cref="SchemaSimpleType">SchemaSimpleType</see> objects associated with an XML Schema.
	/// </summary>
	public class SchemaSimpleTypeCollection : System.Collections.ObjectModel.KeyedCollection<www.w3.org.Item2001.XMLSchema.simpleType, SchemaSimpleType>
	{
		public void Add(www.w3.org.Item2001.XMLSchema.schema parent, www.w3.org.Item2001.XMLSchema.simpleType item, string fileName)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");
			if (item == null)
				throw new ArgumentNullException("item");
			// Adding the same declaration object again returns here, which keeps the first entry
			// and avoids the ArgumentException the base Add throws for duplicate keys.
			if (this.Contains(item))
				return;

			SchemaSimpleType dataObject = new SchemaSimpleType();
			dataObject.Item = item;
			dataObject.Parent = parent;
			dataObject.FileName = fileName;

			this.Add(dataObject);
		}

		/// <summary>
		/// Keys each entry by its wrapped Item object.
		/// </summary>
		protected override www.w3.org.Item2001.XMLSchema.simpleType GetKeyForItem(SchemaSimpleType item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			return item.Item;
		}
	}
}
