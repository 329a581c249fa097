/*
 * Finds the MvvmCross view type whose ViewModel property has exactly a given view model type.
 * Lookup tries the shared TypeCache entry first, then assemblies already in the cache, then every
 * assembly from CodeManager. A match found by scanning is stored back in the cache.
 * SetFolderPathAsync loads a folder's assemblies into that cache, so views there are found by the
 * second step.
 */
using MvvmCross.Core.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Zendenia;
using Zendenia.IO;

namespace Zendenia.UI.Views
{
	public class FolderViewFinder : IMvxViewFinder
	{
		#region Methods

		public Type GetViewType(Type viewModelType)
		{
			Type viewType;
			IEnumerable<Assembly> assemblies;

			if (viewModelType == null)
				return null;
			// The cache is keyed by the view model's full name, so a hit skips all reflection.
			viewType = Zendenia.SystemContext.Current.TypeCache.GetTypeFromCache(viewModelType.FullName);
			if (viewType != null)
				return viewType;
			assemblies = Zendenia.SystemContext.Current.TypeCache.Assemblies;
			viewType = GetViewType(viewModelType, assemblies);
			if (viewType != null)
				return viewType;
			// Blocks until the asynchronous assembly list arrives, because GetViewType itself is
			// synchronous.
			assemblies = Zendenia.SystemContext.Current.CodeManager.GetAssembliesAsync().Result;
			viewType = GetViewType(viewModelType, assemblies);
			if (viewType != null)
				return viewType;
			return null;
		}
		public async Task SetFolderPathAsync(string folderPath)
		{
			await Zendenia.SystemContext.Current.TypeCache.AddAssembliesAsync(folderPath);
		}
		public async Task SetFolderPathAsync(string folderPath, IEnumerable<string> searchPatterns, SearchOption searchOption)
		{
			await Zendenia.SystemContext.Current.TypeCache.AddAssembliesAsync(folderPath, searchPatterns, searchOption);
		}
		private static Type GetViewType(Type viewModelType, IEnumerable<Assembly> assemblies)
		{
			string[] typeNames;
			Type type;
			PropertyInfo propertyInfo;

			if (assemblies == null) 
				return null;
			foreach (Assembly assembly in assemblies)
			{
				// Only classes and interfaces deriving from IMvxView are checked; structures are
				// skipped.
				typeNames = Zendenia.SystemContext.Current.CodeManager.GetAssemblyTypeNames(assembly, includeClasses: true, includeStructures: false, includeInterfaces: true, derivedFrom: typeof(IMvxView).GetTypeInfo());
				if (typeNames != null && typeNames.Length > 0)
				{
					foreach (string typeName in typeNames)
					{
						type = Zendenia.SystemContext.Current.CodeManager.GetType(typeName, assembly);
						if (type != null)
						{
							propertyInfo = Zendenia.SystemContext.Current.CodeManager.GetProperties(type, includePublic: false, includeNonPublic: false, includeProtected: null, propertyName: "ViewModel")
								.Select(o => o).FirstOrDefault();
							// Types must be equal, so a ViewModel property declared as a base type
							// of viewModelType does not match. The first match in assembly order
							// wins.
							if (propertyInfo != null && propertyInfo.PropertyType == viewModelType)
							{
								// The next call for this view model then returns at the first
								// cache lookup.
								Zendenia.SystemContext.Current.TypeCache.AddType(viewModelType.FullName, type);
								return type;
							}
						}
					}
				}
			}
			return null;
		}

		#endregion

	}
}
