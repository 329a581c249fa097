using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Zendenia.Reflection
{
	/// <summary>
	/// Creates instances by type name or through InstanceItem factories, and reads or writes
	/// properties and fields through reflection.
	/// </summary>
	public class CodeManager
	{
		#region Public Properties

		/// <summary>
		/// The assemblies that GetAssembliesAsync returns; null means the assemblies loaded in the
		/// application domain.
		/// </summary>
		public IEnumerable<AssemblyItem> AssemblyItems { get; set; }

		#endregion

		#region Public Methods

		/// <summary>
		/// A blank or unknown type name gives null.
		/// </summary>
		public object CreateInstance(string typeName)
		{
			if (string.IsNullOrWhiteSpace(typeName))
				return null;
			var type = Type.GetType(typeName);
			if (type == null)
				return null;
			return Activator.CreateInstance(type);
		}
		public T CreateInstance<T>(IEnumerable<string> typeNames) where T : class
		{
			return this.CreateInstance<T>(typeNames, null);
		}
		/// <summary>
		/// The service locator is asked first, then the first name that resolves to a type is
		/// created; when none does, defaultValueCreator gives the result, or null without it.
		/// </summary>
		public T CreateInstance<T>(IEnumerable<string> typeNames, Func<T> defaultValueCreator) where T : class
		{
			return ClassManager.CreateInstance<T>(typeNames, defaultValueCreator);
		}
		/// <summary>
		/// Creates the factory named by FactoryTypeName and lets it create the instance from the
		/// item's Context. A null item or a factory that cannot be created gives the default of T.
		/// </summary>
		public async Task<T> CreateInstanceAsync<T>(InstanceItem item)
		{
			if (item == null)
				return default(T);
			var factory = this.CreateInstance(item.FactoryTypeName) as IInstanceItemFactory<T>;
			if (factory == null)
				return default(T);
			return await factory.CreateAsync(item.Context).ConfigureAwait(false);
		}
		/// <summary>
		/// One result per item, in order; a null sequence gives an empty one.
		/// </summary>
		public async Task<IEnumerable<T>> CreateInstancesAsync<T>(IEnumerable<InstanceItem> items)
		{
			var result = new List<T>();
			if (items == null)
				return result;
			foreach (var item in items)
				result.Add(await this.CreateInstanceAsync<T>(item).ConfigureAwait(false));
			return result;
		}
		public Task<IEnumerable<Assembly>> GetAssembliesAsync()
		{
			if (this.AssemblyItems != null)
				return Task.FromResult(this.AssemblyItems.Where(o => o?.Assembly != null).Select(o => o.Assembly));
			return Task.FromResult<IEnumerable<Assembly>>(AppDomain.CurrentDomain.GetAssemblies());
		}
		/// <summary>
		/// The full names of the types of the assembly that are of the kinds asked for and, with
		/// derivedFrom, can be assigned to it. A null assembly gives null.
		/// </summary>
		public string[] GetAssemblyTypeNames(Assembly assembly, bool includeClasses, bool includeStructures, bool includeInterfaces, TypeInfo derivedFrom)
		{
			if (assembly == null)
				return null;
			return assembly.DefinedTypes
				.Where(o => (includeClasses && o.IsClass) || (includeStructures && o.IsValueType && !o.IsEnum) || (includeInterfaces && o.IsInterface))
				.Where(o => derivedFrom == null || derivedFrom.IsAssignableFrom(o))
				.Select(o => o.FullName)
				.ToArray();
		}
		/// <summary>
		/// The instance properties, inherited ones included; public ones unless includePublic is
		/// false while non-public ones are asked for (asked for neither, public ones are given),
		/// non-public and protected ones when asked for, and with a name only those of that name.
		/// </summary>
		public IEnumerable<PropertyInfo> GetProperties(Type type, bool? includePublic, bool? includeNonPublic, bool? includeProtected, string propertyName)
		{
			if (type == null)
				return new PropertyInfo[0];
			return type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(o =>
			{
				var getter = o.GetMethod ?? o.SetMethod;
				var isIncluded = getter.IsPublic ? includePublic != false || includeNonPublic != true : getter.IsFamily || getter.IsFamilyOrAssembly ? includeProtected == true : includeNonPublic == true;
				return isIncluded && (propertyName == null || o.Name == propertyName);
			}).ToList();
		}
		/// <summary>
		/// A type of the assembly by its full name; a null assembly or an unknown name gives null.
		/// </summary>
		public Type GetType(string typeName, Assembly assembly)
		{
			if (assembly == null || string.IsNullOrWhiteSpace(typeName))
				return null;
			return assembly.GetType(typeName);
		}
		/// <summary>
		/// Finds a public property, inherited ones included. A null type or a blank name gives null.
		/// </summary>
		public PropertyInfo GetProperty(Type type, string propertyName)
		{
			if (type == null || string.IsNullOrWhiteSpace(propertyName))
				return null;
			return type.GetProperty(propertyName);
		}
		public object GetPropertyValue(object item, string propertyName)
		{
			if (item == null)
				return null;
			return this.GetPropertyValue(item, this.GetProperty(item.GetType(), propertyName));
		}
		public object GetPropertyValue(object item, PropertyInfo propertyInfo)
		{
			return ClassManager.GetPropertyValue(item, propertyInfo);
		}
		/// <summary>
		/// Does nothing when the item is null or has no such property.
		/// </summary>
		public void SetPropertyValue(object item, object value, string propertyName)
		{
			if (item == null)
				return;
			ClassManager.SetPropertyValue(item, value, this.GetProperty(item.GetType(), propertyName));
		}
		/// <summary>
		/// Sets an instance field, private ones included. Does nothing when the item is null or has
		/// no such field.
		/// </summary>
		public void SetFieldValue(object item, object value, string fieldName)
		{
			if (item == null || string.IsNullOrWhiteSpace(fieldName))
				return;
			var fieldInfo = item.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (fieldInfo == null)
				return;
			fieldInfo.SetValue(item, value);
		}

		#endregion

		#region Constructors

		public CodeManager(IEnumerable<AssemblyItem> assemblyItems)
		{
			this.AssemblyItems = assemblyItems;
		}

		#endregion
	}
}
