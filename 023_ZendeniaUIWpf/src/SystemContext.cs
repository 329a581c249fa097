using System;
using System.Windows;

namespace Zendenia.UI.Wpf
{
	/// <summary>
	/// Provides a common context for WPF-specific features, such as the main window.
	/// </summary>
	public class SystemContext
	{
        #region Private Members
        /// <summary>
        /// volatile makes sure other threads see the fully built instance published by the
        /// double-checked lock.
        /// </summary>
        private static volatile SystemContext _Current;
        private static readonly Object _Mutex = new Object();
        #endregion
        #region Public Methods
        /// <summary>
        /// Gets the main window of WPF application
        /// </summary>
        public Window MainWindow { get; set; }
        #endregion
        #region Public Static Methods
        /// <summary>
        /// Gets the singleton context of this class using the double-checking locking pattern.
        /// </summary>
        public static SystemContext Current
        {
            get
            {
                if (_Current == null)
                {
                    lock (_Mutex)
                    {
                        if (_Current == null)
                            _Current = new SystemContext();
                    }
                }
                return _Current;
            }
            set
            {
                lock (_Mutex)
                {
                    // Assigning null makes the next read create a fresh default context.
                    _Current = value;
                }
            }
        }
        #endregion
    }
}
