namespace Zendenia.Serialization
{
	/// <summary>
	/// Gets and sets the value of one property of a target; the property name is passed with each
	/// call.
	/// </summary>
	public interface IValueProvider
	{
		#region Public Methods

		object GetValue(string propertyName, object target);
		void SetValue(string propertyName, object target, object value);

		#endregion
	}
}
