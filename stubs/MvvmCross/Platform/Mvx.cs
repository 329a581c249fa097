// Stand-in for MvvmCross, written from its callers in this repository: the static IoC container.
using System;
using System.Collections.Generic;

namespace MvvmCross.Platform
{
	/// <summary>
	/// Maps service types to the object that serves them: one instance for the whole application,
	/// or a new instance on each resolve.
	/// </summary>
	public static class Mvx
	{
		#region Private Members

		private static readonly object _Lock = new object();
		private static readonly Dictionary<Type, Func<object>> _Factories = new Dictionary<Type, Func<object>>();

		#endregion
		#region Methods

		/// <summary>
		/// Gets whether a service of type T has been registered.
		/// </summary>
		public static bool CanResolve<T>() where T : class
		{
			lock (_Lock)
			{
				return _Factories.ContainsKey(typeof(T));
			}
		}

		/// <summary>
		/// Registers one instance that serves every resolve of T; a later registration replaces it.
		/// </summary>
		public static void RegisterSingleton<T>(T instance) where T : class
		{
			Register(typeof(T), () => instance);
		}

		/// <summary>
		/// Registers TType so that each resolve of TInterface creates a new instance.
		/// </summary>
		public static void RegisterType<TInterface, TType>() where TInterface : class where TType : class, TInterface, new()
		{
			Register(typeof(TInterface), () => new TType());
		}

		/// <summary>
		/// Resolves the service registered for T.
		/// </summary>
		/// <exception cref="InvalidOperationException">Nothing is registered for T.</exception>
		public static T Resolve<T>() where T : class
		{
			Func<object> factory;

			lock (_Lock)
			{
				if (!_Factories.TryGetValue(typeof(T), out factory))
					throw new InvalidOperationException("No service is registered for " + typeof(T).FullName + ".");
			}
			return (T)factory();
		}

		private static void Register(Type serviceType, Func<object> factory)
		{
			lock (_Lock)
			{
				_Factories[serviceType] = factory;
			}
		}

		#endregion
	}
}
