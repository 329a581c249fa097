/*
 * Declares a service container. Types or instances are registered, optionally as singletons, and
 * resolved by type, by name or with constructor parameters. ResolveAll returns every registration
 * for a type. TryResolve returns a bool and hands the value back through out.
 */
using System;
using System.Collections.Generic;

namespace Zendenia.Services
{
	public interface IServiceLocator
	{
		void RegisterInstance(System.Type type, Object instance, bool registerAsSingleton);
		void RegisterType(System.Type fromType, System.Type toType, bool registerAsSingleton);
		T Resolve<T>();
		T Resolve<T>(String name);
		Object Resolve(System.Type type);
		Object Resolve(System.Type type, Object[] parameters);
		Object Resolve(System.Type type, String name);
		Object Resolve(System.Type type, String name, Object[] parameters);
		IEnumerable<Object> ResolveAll(System.Type type);
		IEnumerable<T> ResolveAll<T>();
		bool TryResolve<T>(out T value);
		bool TryResolve<T>(out T value, String name);
	}
}
