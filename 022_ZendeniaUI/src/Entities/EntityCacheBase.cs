using System.ComponentModel;

namespace Zendenia.UI.Entities
{
	/// <summary>Provides a base implementation for entity caches: change notification of the cached lists and their indexes.</summary>
	public abstract class EntityCacheBase : INotifyPropertyChanged
	{
		#region Events

		/// <summary>Occurs when a property value changes.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
		#region Methods

		/// <summary>Raises the PropertyChanged event.</summary>
		/// <param name="propertyName">The name of the property that changed.</param>
		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
