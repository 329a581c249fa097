/*
 * Holds a swappable geolocator factory and forwards creation requests to it. When no factory is
 * set, it yields null instead of a geolocator.
 */
using System;
using System.Threading.Tasks;

namespace Zendenia.Devices
{
	public class GeolocatorFactoryManager
	{
		#region Properties

		public IGeolocatorFactory GeolocatorFactory { get; set; }

		#endregion
		#region Methods

		public async Task<IGeolocator> CreateGeolocatorAsync()
		{
			// The property is read once into a local, so the null check and the call use the same
			// factory instance even if the property is reassigned meanwhile.
			var xGeolocatorFactory = this.GeolocatorFactory;
			return xGeolocatorFactory != null ? await xGeolocatorFactory.CreateGeolocatorAsync().ConfigureAwait(false) : null;
		}
		public override string ToString()
		{
			return "GeolocatorFactoryManager - Zendenia.Devices.IGeolocatorFactory";
		}
		#endregion
		#region Constructors

		public GeolocatorFactoryManager(IGeolocatorFactory geolocatorFactory)
		{
			this.GeolocatorFactory = geolocatorFactory;
		}
		#endregion
	}
}
