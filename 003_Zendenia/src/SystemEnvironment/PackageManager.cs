namespace Zendenia.SystemEnvironment
{
	#region Using Directives

using System;
using System.Threading.Tasks;

	#endregion

	/// <summary>
	/// Provides information about an installed software package.
	/// </summary>
	public class PackageManager
	{
		/// <summary>
		/// Gets or sets the package.
		/// </summary>
		public IPackage Package { get; set; }

		/// <summary>
		/// Gets the date and time when the package was installed.
		/// </summary>
		public async Task<DateTime> GetInstalledDateAsync()
		{
			// Action
			var resultValue = await this.Package.GetInstalledDateAsync().ConfigureAwait(false);
			// Package is read at call time, so a null Package makes this throw a
			// NullReferenceException.
			return resultValue;
		}

		/// <summary>
		/// Gets the version string of the package.
		/// </summary>
		public async Task<String> GetVersionAsync()
		{
			// Action
			var resultValue = await this.Package.GetVersionAsync().ConfigureAwait(false);
			// The version string is returned unchanged from the package, with no parsing or
			// validation.
			return resultValue;
		}

		/// <summary>
		/// Instantiates a new instance of the PackageManager class.
		/// </summary>
		/// <param name="package">The package.</param>
		public PackageManager(IPackage package)
		{
			// Action
			this.Package = package;
		}

		#region Overridden Methods

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override String ToString()
		{
			// Action
			return "PackageManager - Zendenia.SystemEnvironment.IPackage";
		}

		#endregion
	}
}
