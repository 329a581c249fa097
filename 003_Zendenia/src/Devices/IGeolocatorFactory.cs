/*
 * Creates a geolocator through an async call that returns IGeolocator.
 */
using System.Threading.Tasks;

namespace Zendenia.Devices
{
	public interface IGeolocatorFactory
	{
		#region Public Methods

		Task<IGeolocator> CreateGeolocatorAsync();

		#endregion
	}
}
