/*
 * Generic holder for one value of type T; the protected constructor lets subclasses leave Value at
 * its default.
 */
namespace Zendenia.Business
{
	public class PropertyEventData<T>
	{
		#region Public Properties

		public T Value { get; set; }

		#endregion

		#region Constructors

		protected PropertyEventData()
		{
		}

		public PropertyEventData(T value)
		{
			this.Value = value;
		}

		#endregion
	}
}
