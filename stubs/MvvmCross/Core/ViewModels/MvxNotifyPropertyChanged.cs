// Stand-in for MvvmCross, written from its callers in this repository: property-change raising.
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace MvvmCross.Core.ViewModels
{
	/// <summary>
	/// Raises PropertyChanged on the calling thread.
	/// </summary>
	public abstract class MvxNotifyPropertyChanged : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanged with an empty name: every property may have changed.
		/// </summary>
		public void RaiseAllPropertiesChanged()
		{
			this.RaisePropertyChanged(string.Empty);
		}

		public void RaisePropertyChanged(string propertyName)
		{
			var handler = this.PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Raises PropertyChanged for the property that the expression reads, e.g. () => this.Name.
		/// </summary>
		public void RaisePropertyChanged<T>(Expression<Func<T>> property)
		{
			var member = property.Body as MemberExpression;
			if (member == null)
				throw new ArgumentException("The expression must read a property.", nameof(property));
			this.RaisePropertyChanged(member.Member.Name);
		}
	}
}
