using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Zendenia.IO;

namespace Zendenia.Reflection
{
	/// <summary>
	/// Keeps types found under a name and the assemblies loaded from folders, so that a type is
	/// searched for only once.
	/// </summary>
	public class TypeCache
	{
		#region Private Fields

		private readonly object _Mutex = new object();
		private readonly Dictionary<string, Type> _Types = new Dictionary<string, Type>();
		private readonly List<Assembly> _Assemblies = new List<Assembly>();

		#endregion

		#region Public Properties

		/// <summary>
		/// The assemblies loaded by AddAssembliesAsync, in the order they were added.
		/// </summary>
		public IEnumerable<Assembly> Assemblies
		{
			get
			{
				lock (_Mutex)
					return _Assemblies.ToArray();
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Loads the assemblies (*.dll) of the folder.
		/// </summary>
		public async Task AddAssembliesAsync(string folderPath)
		{
			await this.AddAssembliesAsync(folderPath, new[] { "*.dll" }, SearchOption.TopDirectoryOnly).ConfigureAwait(false);
		}
		/// <summary>
		/// Loads the assemblies whose file names match the patterns; an assembly already added is
		/// not added again.
		/// </summary>
		public async Task AddAssembliesAsync(string folderPath, IEnumerable<string> searchPatterns, SearchOption searchOption)
		{
			var fileNames = await Zendenia.SystemContext.Current.FileSystemManager.GetFileNamesAsync(folderPath, searchPatterns, searchOption).ConfigureAwait(false);
			if (fileNames == null)
				return;
			foreach (var fileName in fileNames)
			{
				var assembly = Assembly.LoadFrom(fileName);
				lock (_Mutex)
				{
					if (!_Assemblies.Contains(assembly))
						_Assemblies.Add(assembly);
				}
			}
		}
		public void AddType(string name, Type type)
		{
			lock (_Mutex)
				_Types[name] = type;
		}
		/// <summary>
		/// The type added under the name, or null.
		/// </summary>
		public Type GetTypeFromCache(string name)
		{
			Type type;

			if (name == null)
				return null;
			lock (_Mutex)
				return _Types.TryGetValue(name, out type) ? type : null;
		}

		#endregion
	}
}
