/*
 * Indexes TypeMapping records by their type name, ignoring case. The four-string Add builds a
 * record and passes it to the base Add, and GetItem looks one up, returning null instead of
 * throwing when the name is absent.
 */
using System;
using System.Collections.ObjectModel;

namespace Zendenia.CodeGenerator
{
	public class TypeMappingCollection : KeyedCollection<string, TypeMapping>
	{
		#region Methods

		public void Add(string typeName, string newTypeName, string valueFormat, string valueFormatInDataStore)
		{
			var item = new TypeMapping
			{
				TypeName = typeName,
				NewTypeName = newTypeName,
				ValueFormat = valueFormat,
				ValueFormatInDataStore = valueFormatInDataStore,
			};
			// Throws if another mapping already has the same type name, ignoring case.
			Add(item);
		}
		public TypeMapping GetItem(string typeName)
		{
			typeName = typeName.ToLowerInvariant();
			if (Contains(typeName))
				return this[typeName];
			return null;
		}
		#endregion
		#region KeyedCollection

		protected override string GetKeyForItem(TypeMapping item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			return item.TypeName.ToLowerInvariant();
		}
		#endregion
		#region Constructors

		public TypeMappingCollection()
			: base(StringComparer.OrdinalIgnoreCase)
		{
		}

		#endregion
	}
}
