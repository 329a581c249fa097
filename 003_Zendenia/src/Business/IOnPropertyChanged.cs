/*
 * One method that takes a property name plus two independent flags, raisePropertyChanged and
 * updateState.
 */
namespace Zendenia.Business
{
	public interface IOnPropertyChanged
	{
		#region Public Methods

		void OnPropertyChanged(string propertyName, bool raisePropertyChanged, bool updateState);

		#endregion
	}
}
