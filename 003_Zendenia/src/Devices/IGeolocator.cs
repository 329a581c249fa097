/*
 * Location device contract with settable accuracy, movement threshold, report interval and an
 * optional accuracy in meters. It also has a read-only status and two async position reads, the
 * second bounded by a maximum age and a timeout.
 */
using Zendenia.Data;
using System;
using System.Threading.Tasks;

namespace Zendenia.Devices
{
	public interface IGeolocator
	{
		#region Public Properties

		PositionAccuracy DesiredAccuracy { get; set; }

		double MovementThreshold { get; set; }

		uint ReportInterval { get; set; }

		uint? DesiredAccuracyInMeters { get; set; }

		PositionStatus LocationStatus { get; }

		#endregion

		#region Public Methods

		Task<Geoposition> GetGeopositionAsync();

		Task<Geoposition> GetGeopositionAsync(TimeSpan maximumAge, TimeSpan timeout);

		#endregion
	}
}
