/*
 * Holds a process-wide set of managers behind a lazily created singleton. On first read, Current
 * builds an ApplicationManager and a NavigationManager and leaves the configuration context and
 * dialogs null.
 */
using System;

using Zendenia.UI.Configuration;
using Zendenia.UI.Dialogs;
using Zendenia.UI.Navigation;

namespace Zendenia.UI
{
	public class SystemContext
	{
		public IApplicationManager ApplicationManager { get; set; }
		public IConfigurationContext ConfigurationContext { get; set; }
		public DialogManager DialogManager { get; set; }
		public INavigationManager NavigationManager { get; set; }

		public static SystemContext Current
		{
			get
			{
				// The volatile field lets readers skip the lock once it is set. The inner check
				// stops two racing threads from each creating a context.
				if (_Current == null)
				{
					lock (_Mutex)
					{
						if (_Current == null)
						{
							var context = new SystemContext()
                            {
                                ApplicationManager = new ApplicationManager(),
								NavigationManager = new NavigationManager()
							};
							_Current = context;
						}
					}
				}
				return _Current;
			}
			set
			{
				lock (_Mutex)
				{
					_Current = value;
				}
			}
		}
		private static volatile SystemContext _Current;
		private static readonly object _Mutex = new Object();
	}
}
