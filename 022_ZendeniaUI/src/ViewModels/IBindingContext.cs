/*
 * A busy-aware binding source that raises PropertyChanged for data binding.
 */
using System.ComponentModel;
using Zendenia.Data;

namespace Zendenia.UI.ViewModels
{
	public interface IBindingContext : IBusyProvider
	{
		#region Public Events

		event PropertyChangedEventHandler PropertyChanged;

		#endregion
	}
}
