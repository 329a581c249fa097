/*
 * Enumerations for copying business objects, reporting their changes, editing collections and
 * recording data portal outcomes. FieldCopyOptions is a bit set that splits fields by key status
 * and by manual or automatic values.
 */
using System;

namespace Zendenia.Business
{
	public enum BooleanCopyOption
	{
		Default,
		CopyValue,
		SetToFalse,
		SetToTrue
	}

	public enum BusinessObjectChangeMode
	{
		NewBusinessObject,
		MetaPropertyChanged,
		PropertyChanged,
		ChildCollectionChanged,
		ChildPropertyChanged,
		ChildMetaPropertyChanged
	}

	public enum CollectionChangedAction
	{
		ClearItems,
		InsertItem,
		RemoveItem,
		SetItem,
		MoveItem
	}

	public enum DataPortalResult
	{
		None,
		Ok,
		Skipped,
		Failed
	}

	[Flags]
	public enum FieldCopyOptions
	{
		None = 0x0,
		AutomaticPrimaryKeys = 0x1,
		ManualPrimaryKeys = 0x2,
		/// <summary>
		/// The composite masks are PrimaryKeys 0x3, NonPrimaryKeys 0xC, AutomaticFields 0x5,
		/// ManualFields 0xA and All 0xF, so each single bit belongs to two composites.
		/// </summary>
		PrimaryKeys = AutomaticPrimaryKeys | ManualPrimaryKeys,
		AutomaticNonPrimaryKeys = 0x4,
		ManualNonPrimaryKeys = 0x8,
		NonPrimaryKeys = AutomaticNonPrimaryKeys | ManualNonPrimaryKeys,
		AutomaticFields = AutomaticPrimaryKeys | AutomaticNonPrimaryKeys,
		ManualFields = ManualPrimaryKeys | ManualNonPrimaryKeys,
		All = PrimaryKeys | NonPrimaryKeys
	}
}
