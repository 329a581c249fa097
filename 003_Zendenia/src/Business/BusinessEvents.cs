/*
 * Three bit sets choose which notifications a business object, a collection or a rule collection
 * raises. Members combine with bitwise OR, and each All sets every single bit of its enum.
 */
using System;

namespace Zendenia.Business
{
	[Flags]
	public enum BusinessEvents
	{
		None = 0x0,
		UpdateState = 0x1,
		NotifyPropertyChanged = 0x2,
		NotifyChildChanged = 0x4,
		NotifyBusyChanged = 0x8,
		NotifyErrorsChanged = 0x10,
		NotifyValidChanged = 0x20,
		/// <summary>
		/// All is 0x3F here and in the collection enum too. The same names sit on different bits
		/// there, such as NotifyPropertyChanged at 0x2 against 0x20, so values from the two enums
		/// cannot be swapped.
		/// </summary>
		All = UpdateState | NotifyPropertyChanged | NotifyChildChanged | NotifyBusyChanged | NotifyErrorsChanged | NotifyValidChanged
	}

	[Flags]
	public enum BusinessCollectionEvents
	{
		None = 0x0,
		NotifyCollectionChanging = 0x1,
		NotifyCollectionChanged = 0x2,
		NotifyChildChanged = 0x4,
		NotifyBusyChanged = 0x8,
		NotifyValidChanged = 0x10,
		NotifyPropertyChanged = 0x20,
		All = NotifyCollectionChanging | NotifyCollectionChanged | NotifyChildChanged | NotifyBusyChanged | NotifyValidChanged | NotifyPropertyChanged
	}

	[Flags]
	public enum BusinessRuleCollectionEvents
	{
		None = 0x0,
		NotifyCollectionChanged = 0x1,
		NotifyBusinessRulePropertyChanged = 0x2,
		All = NotifyCollectionChanged | NotifyBusinessRulePropertyChanged
	}
}
