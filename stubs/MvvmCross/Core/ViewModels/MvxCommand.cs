// Stand-in for MvvmCross, written from its callers in this repository: commands bound to view model actions.
using System;
using System.Windows.Input;

namespace MvvmCross.Core.ViewModels
{
	/// <summary>
	/// A command that can always execute and runs its action with the command parameter.
	/// </summary>
	public class MvxCommand<T> : ICommand
	{
		private readonly Action<T> _Execute;

		public MvxCommand(Action<T> execute)
		{
			this._Execute = execute;
		}

		public event EventHandler CanExecuteChanged { add { } remove { } }

		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
			this._Execute((T)parameter);
		}
	}

	/// <summary>
	/// A command that can always execute and runs its action.
	/// </summary>
	public class MvxCommand : MvxCommand<object>
	{
		public MvxCommand(Action execute)
			: base(parameter => execute())
		{
		}
	}
}
