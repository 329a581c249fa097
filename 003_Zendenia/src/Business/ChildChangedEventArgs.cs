using System;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Zendenia.Business
{
	/// <summary>
	/// Event arguments of a change in a child: either a property change or a collection change,
	/// the other one is null.
	/// </summary>
	public class ChildChangedEventArgs : EventArgs
	{
		public object ChildObject { get; private set; }
		public PropertyChangedEventArgs PropertyChangedArgs { get; private set; }
		public NotifyCollectionChangedEventArgs CollectionChangedArgs { get; private set; }

		#region Constructors

		public ChildChangedEventArgs(object childObject, PropertyChangedEventArgs propertyChangedArgs)
		{
			this.ChildObject = childObject;
			this.PropertyChangedArgs = propertyChangedArgs;
		}
		public ChildChangedEventArgs(object childObject, NotifyCollectionChangedEventArgs collectionChangedArgs)
		{
			this.ChildObject = childObject;
			this.CollectionChangedArgs = collectionChangedArgs;
		}
		/// <summary>
		/// A collection change without a child object.
		/// </summary>
		public ChildChangedEventArgs(NotifyCollectionChangedEventArgs collectionChangedArgs)
			: this(null, collectionChangedArgs)
		{
		}

		#endregion
	}
}
