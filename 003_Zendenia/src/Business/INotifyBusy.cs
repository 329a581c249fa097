/*
 * Adds a BusyChanged event to the IsBusy and IsSelfBusy flags it inherits.
 */
using Zendenia.Data;
using System;

namespace Zendenia.Business
{
	public interface INotifyBusy : IBusyParentProvider
	{
		#region Events

		event EventHandler<BusyChangedEventArgs> BusyChanged;

		#endregion
	}
}
