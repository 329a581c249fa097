/*
 * Backs a web control with one action button whose caption comes from the current
 * ResourceKeyManager; running the action only raises CloseSelected and completes at once.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using Zendenia.Resources;

namespace Zendenia.UI.ViewModels
{
	public sealed class WebControlViewModel : ControlViewModelBase
	{
		#region Events

		public event EventHandler CloseSelected;

		#endregion

		#region Properties

		public string ActionCaption
		{
			get { return ResourceKeyManager.Current.OkOptionId; }
		}

		public ICommand ActionCommand
		{
			get
			{
				// Each read of the property builds a new command instance.
				return new MvxCommand(async () => { await this.ActionAsync(); });
			}
		}

		#endregion

		#region Methods

		public Task ActionAsync()
		{
			this.OnCloseSelected();
			return Task.FromResult(true);
		}

		private void OnCloseSelected()
		{
			this.OnCloseSelected(new EventArgs());
		}

		private void OnCloseSelected(EventArgs args)
		{
			if (this.CloseSelected != null)
				this.CloseSelected(this, args);
		}

		#endregion
	}
}
