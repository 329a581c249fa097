using Zendenia.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Zendenia.Reflection
{
	/// <summary>
	/// Static helpers that resolve instances by type name and read or write properties through
	/// reflection.
	/// </summary>
	public static class ClassManager
	{
	#region Public Methods

		/// <summary>
		/// Creates an instance of the type specified by the interface.
		/// </summary>
		/// <param name="typeNames">The names of the types to create an instance for</param>
		/// <returns>Instance of the requested type</returns>
		public static T CreateInstance<T>(IEnumerable<string> typeNames) where T : class
		{
			// The parameterless form still consults the service locator first, then the type
			// names, and returns null if both fail.
			return CreateInstance<T>(typeNames, true, null);
		}
		/// <summary>
		/// Creates an instance of the type specified by the interface.
		/// </summary>
		/// <param name="typeNames">The names of the types to create an instance for</param>
		/// <param name="defaultValueCreator">The method to create an instance of the default value</param>
		/// <returns>Instance of the requested type</returns>
		public static T CreateInstance<T>(IEnumerable<string> typeNames, Func<T> defaultValueCreator) where T : class
		{
			return CreateInstance<T>(typeNames, true, defaultValueCreator);
		}
		/// <summary>
		/// Creates an instance of the type specified by the interface.
		/// </summary>
		/// <param name="typeNames">The names of the types to create an instance for</param>
		/// <param name="useServiceLocator">Specifies if an instance of the service should be returned.</param>
		/// <returns>Instance of the requested type</returns>
		public static T CreateInstance<T>(IEnumerable<string> typeNames, bool useServiceLocator) where T : class
		{
			return CreateInstance<T>(typeNames, useServiceLocator, null);
		}
		/// <summary>
		/// Creates an instance of the type specified by the interface.
		/// </summary>
		/// <param name="typeNames">The names of the types to create an instance for</param>
		/// <param name="useServiceLocator">Specifies if an instance of the service should be returned.</param>
		/// <param name="defaultValueCreator">The method to create an instance of the default value</param>
		/// <returns>Instance of the requested type</returns>
		public static T CreateInstance<T>(IEnumerable<string> typeNames, bool useServiceLocator, Func<T> defaultValueCreator) where T : class
		{
			Type tempType;
			T tempResult;

			// The locator takes priority over the type names, so a registered T is returned even
			// when a named type would load.
			if (useServiceLocator && ServiceLocator.Current != null)
			{
				if (ServiceLocator.Current.TryResolve(out tempResult))
					return tempResult;
			}
			if (typeNames != null)
			{
				// Names are tried in order and the first that Type.GetType resolves wins; later
				// names are never loaded.
				foreach (var tempName in typeNames)
				{
					// Type.GetType returns null for unknown names, so an unresolved name falls
					// through to the next one.
					tempType = Type.GetType(tempName);
					if (tempType != null)
						return Activator.CreateInstance(tempType) as T;
				}
			}
			// The default creator runs only when the locator gives nothing and no name resolves,
			// including when typeNames is null or empty.
			if (defaultValueCreator != null)
				return defaultValueCreator();
			return null;
		}

		/// <summary>
		/// Gets an object's property value.
		/// </summary>
		/// <param name="item">Object to get the property from</param>
		/// <param name="propertyName">Name of the property</param>
		/// <returns>The property value of the target object</returns>
		public static object GetPropertyValue(object item, string propertyName)
		{
			PropertyInfo tempProperty;

			if (item == null || string.IsNullOrWhiteSpace(propertyName))
				return null;
			// GetDeclaredProperty finds only properties declared on the runtime type itself, so an
			// inherited property yields null here.
			tempProperty = item.GetType().GetTypeInfo().GetDeclaredProperty(propertyName);
			return GetPropertyValue(item, tempProperty);
		}
		/// <summary>
		/// Gets an object's property value.
		/// </summary>
		/// <param name="item">Object to get the property from</param>
		/// <param name="propertyInfo">The property to get.</param>
		/// <returns>The property value of the target object</returns>
		public static object GetPropertyValue(object item, PropertyInfo propertyInfo)
		{
			if (propertyInfo == null)
				return null;
			// Passing a null item works only for static properties; instance properties need the
			// object.
			return propertyInfo.GetValue(item);
		}

		/// <summary>
		/// Sets an object's property value.
		/// </summary>
		/// <param name="item">Object to set the property value on</param>
		/// <param name="value">Value to set</param>
		/// <param name="propertyName">Name of the property</param>
		public static void SetPropertyValue(object item, object value, string propertyName)
		{
			PropertyInfo tempProperty;

			if (item == null || string.IsNullOrWhiteSpace(propertyName))
				return;

			// Inherited properties are not found, so the call silently does nothing for them.
			tempProperty = item.GetType().GetTypeInfo().GetDeclaredProperty(propertyName);
			SetPropertyValue(item, value, tempProperty);
		}
		/// <summary>
		/// Sets an object's property value.
		/// </summary>
		/// <param name="item">Object to set the property value on</param>
		/// <param name="value">Value to set</param>
		/// <param name="propertyInfo">The property to set.</param>
		public static void SetPropertyValue(object item, object value, PropertyInfo propertyInfo)
		{
			if (propertyInfo == null)
				return;
			propertyInfo.SetValue(item, value);
		}

		/// <summary>
		/// Sets all open properties of a specific type in an object.
		/// </summary>
		/// <param name="item">Object to set the property value on</param>
		/// <param name="value">Value to set</param>
		/// <param name="propertyType">The type the open property needs to have.</param>
		public static void SetPropertyValues(object item, object value, Type propertyType)
		{
			if (item == null)
				return;
			if (propertyType == null)
				return;
			// Only properties declared directly on the runtime type are visited, and the type must
			// match exactly, so subtypes and interfaces are skipped.
			foreach (PropertyInfo tempPropertyInfo in item.GetType().GetTypeInfo().DeclaredProperties)
			{
				if (tempPropertyInfo.PropertyType == propertyType)
					SetPropertyValue(item, value, tempPropertyInfo);
			}
		}

	#endregion
	}
}
