/*
 * Reports the entry assembly's version and a date read from its executable header. The version
 * comes from the network deployment when one is present, and otherwise from the assembly name. The
 * date is the link timestamp in the PE file header, read from the first 2048 bytes of the file.
 */
using System.Threading.Tasks;

namespace Zendenia.SystemEnvironment.Windows
{
	public class Package : IPackage
	{
		public async Task<System.DateTime> GetInstalledDateAsync()
		{
			string fileName;
			byte[] buffer;
			int data, contour;
			System.DateTime d;
			System.DateTime retval;

			fileName = System.Reflection.Assembly.GetEntryAssembly().Location;
			buffer = new byte[2048];

			using (var s = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
			{
				s.Read(buffer, 0, 2048);
			}

			// Offset 60 of the DOS header holds the offset of the PE header, and eight bytes past
			// it lies the COFF TimeDateStamp, counted in seconds since the Unix epoch.
			data = System.BitConverter.ToInt32(buffer, 60);
			contour = System.BitConverter.ToInt32(buffer, data + 8);
			d = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
			d = d.AddSeconds(contour);

			retval = await Task.FromResult(d);
			return retval;
		}

		public Task<string> GetVersionAsync()
		{
			string retval;

			retval = GetDeploymentVersion();
			if (retval == null)
			{
				retval = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
			}
			return Task.FromResult(retval);
		}

		/// <summary>
		/// Null when the application is not network deployed, or when the runtime has no
		/// ApplicationDeployment (Mono), which fails as the method that uses it is compiled.
		/// </summary>
		private static string GetDeploymentVersion()
		{
			try
			{
				return GetNetworkDeployedVersion();
			}
			catch (System.TypeLoadException)
			{
				return null;
			}
		}

		/// <summary>
		/// NoInlining keeps this method's reference to ApplicationDeployment out of the caller, so
		/// the TypeLoadException arises inside GetDeploymentVersion's try block.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GetNetworkDeployedVersion()
		{
			if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
				return System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
			return null;
		}

		public override string ToString()
		{
			return nameof(Package) + " - Windows";
		}
	}
}
