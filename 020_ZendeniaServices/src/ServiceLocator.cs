/*
 * Wraps one Unity container behind registration and resolution calls, filling it from the
 * application's "unity" configuration section, and keeps a lazily created process-wide instance in
 * Current. Registrations can ask for a container-controlled singleton lifetime. Resolves that take
 * an argument array pass those values positionally through a fresh OrderedParametersOverride.
 * TryResolve turns a ResolutionFailedException into false with a default value. Dispose releases
 * the container and clears the field, so every other member needs an undisposed instance.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using Unity;
using Unity.Configuration;
using Unity.Lifetime;

namespace Zendenia.Services
{
	public class ServiceLocator : IServiceLocator, IDisposable
	{
		private static IServiceLocator _Current;
		private IUnityContainer _ServiceLocator;

		public static IServiceLocator Current
		{
			get
			{
				if (_Current == null)
					Interlocked.CompareExchange(ref _Current, new ServiceLocator(), null);
				return _Current;
			}
			set { _Current = value; }
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_ServiceLocator != null)
				{
					_ServiceLocator.Dispose();
					_ServiceLocator = null;
				}
			}
		}
		public void RegisterInstance(System.Type type, Object instance, bool registerAsSingleton)
		{
			if (registerAsSingleton)
				_ServiceLocator.RegisterInstance(type, instance, new ContainerControlledLifetimeManager());
			else
				_ServiceLocator.RegisterInstance(type, instance);
		}
		public void RegisterType(System.Type fromType, System.Type toType, bool registerAsSingleton)
		{
			if (registerAsSingleton)
				_ServiceLocator.RegisterType(fromType, toType, new ContainerControlledLifetimeManager());
			else
				_ServiceLocator.RegisterType(fromType, toType);
		}
		public T Resolve<T>()
		{
			return _ServiceLocator.Resolve<T>();
		}
		public T Resolve<T>(String name)
		{
			return _ServiceLocator.Resolve<T>(name);
		}
		public Object Resolve(System.Type type)
		{
			return _ServiceLocator.Resolve(type);
		}
		public Object Resolve(System.Type type, Object[] parameters)
		{
			// A new override is built for each call because resolving drains its queue; a null
			// array gives an empty queue that supplies nothing.
			return _ServiceLocator.Resolve(type, new OrderedParametersOverride(parameters));
		}
		public Object Resolve(System.Type type, String name)
		{
			return _ServiceLocator.Resolve(type, name);
		}
		public Object Resolve(System.Type type, String name, Object[] parameters)
		{
			return _ServiceLocator.Resolve(type, name, new OrderedParametersOverride(parameters));
		}
		public IEnumerable<Object> ResolveAll(System.Type type)
		{
			return _ServiceLocator.ResolveAll(type);
		}
		public IEnumerable<T> ResolveAll<T>()
		{
			return _ServiceLocator.ResolveAll<T>();
		}
		public bool TryResolve<T>(out T value)
		{
			try
			{
				value = _ServiceLocator.Resolve<T>();
				return true;
			}
			catch (ResolutionFailedException)
			{
				// Only resolution failures are caught; other exceptions still propagate to the
				// caller.
				value = default(T);
				return false;
			}
		}
		public bool TryResolve<T>(out T value, String name)
		{
			try
			{
				value = _ServiceLocator.Resolve<T>(name);
				return true;
			}
			catch (ResolutionFailedException)
			{
				value = default(T);
				return false;
			}
		}

		public ServiceLocator()
		{
			_ServiceLocator = new UnityContainer();
			UnityConfigurationSection section = null;
			try
			{
				// GetSection gives null when no section exists, and the as-cast gives null for a
				// section of another type; either way the container starts with no configured
				// registrations.
				section = ConfigurationManager.GetSection("unity") as UnityConfigurationSection;
				if (section != null)
					section.Configure(_ServiceLocator);
			}
			catch (ConfigurationErrorsException)
				{ section = null; }
		}
	}
}
