/*
 * Holds attribute declarations keyed by the declaration object itself, each wrapped with the
 * schema that contains it and its source file name.
 */
using System;

namespace Zendenia.CodeGenerator.DataObjects
{
	/// <summary>
	/// <see cref="SchemaAttributeCollection">SchemaAttributeCollection</see> represents a collection of
	/// <see cref="SchemaAttribute">SchemaAttribute</see> objects associated with an XML Schema.
	/// </summary>
	public class SchemaAttributeCollection : System.Collections.ObjectModel.KeyedCollection<www.w3.org.Item2001.XMLSchema.attribute, SchemaAttribute>
	{
		public void Add(www.w3.org.Item2001.XMLSchema.schema parent, www.w3.org.Item2001.XMLSchema.attribute item, string fileName)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");
			if (item == null)
				throw new ArgumentNullException("item");
			// Returning here keeps the first entry and its file name, and avoids the
			// ArgumentException the base Add throws for a duplicate key.
			if (this.Contains(item))
				return;

			SchemaAttribute dataObject = new SchemaAttribute();
			dataObject.Item = item;
			dataObject.Parent = parent;
			dataObject.FileName = fileName;

			this.Add(dataObject);
		}

		/// <summary>
		/// The base collection calls this to index entries, so the key is the wrapped Item object.
		/// </summary>
		protected override www.w3.org.Item2001.XMLSchema.attribute GetKeyForItem(SchemaAttribute item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			return item.Item;
		}
	}
}
