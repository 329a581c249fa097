using Zendenia.Business;

namespace Zendenia.LogManager.Data
{
	/// <summary>
	/// A sensor.
	/// </summary>
	public class Sensor
	{
		#region Public Methods

		#endregion

		#region Private Methods

		#endregion

		#region Constructors

		/// <summary>
		///Initializes a new instance of the Sensor class.
		/// </summary>
		public Sensor()
		{
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the name of the sensor.
		/// </summary>
		public string Name{get; set;}

		/// <summary>
		/// Gets or sets the description of the sensor.
		/// </summary>
		public string Description{get; set;}

		#endregion
	}
}
