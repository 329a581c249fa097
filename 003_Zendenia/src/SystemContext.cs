using System;
using Zendenia.Globalization;
using Zendenia.Resources;

namespace Zendenia
{
	/// <summary>
	/// Process-wide holder of the core managers. Each member starts with a working default and can
	/// be replaced.
	/// </summary>
	public class SystemContext
	{
		public CultureManager CultureManager { get; set; }
		public ResourceManager ResourceManager { get; set; }

		public static SystemContext Current
		{
			get
			{
				// Double-checked locking; the field is volatile so the second thread sees a fully
				// built context.
				if (_Current == null)
				{
					lock (_Mutex)
					{
						if (_Current == null)
						{
							var context = new SystemContext()
							{
								CultureManager = new CultureManager(null),
								ResourceManager = new ResourceManager(new ResourceProvider())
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
