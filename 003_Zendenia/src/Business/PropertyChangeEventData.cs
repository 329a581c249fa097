namespace Zendenia.Business
{
	/// <summary>
	/// Carries the new value of a property that is about to change, with its old value; setting
	/// Cancel keeps the old value.
	/// </summary>
	public class PropertyChangeEventData<T> : PropertyEventData<T>
	{
		#region Public Properties

		public bool Cancel { get; set; }

		public T OldValue { get; private set; }

		#endregion

		#region Constructors

		public PropertyChangeEventData(T value, T oldValue) : base(value)
		{
			this.OldValue = oldValue;
		}

		#endregion
	}
}
