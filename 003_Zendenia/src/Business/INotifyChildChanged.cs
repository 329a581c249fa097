/*
 * Declares a ChildChanged event that carries ChildChangedEventArgs to its listeners.
 */
using System;

namespace Zendenia.Business
{
	public interface INotifyChildChanged
	{
		#region Events

		event EventHandler<ChildChangedEventArgs> ChildChanged;

		#endregion
	}
}
