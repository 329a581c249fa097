// Stand-in for MvvmCross, written from its callers in this repository: the views container.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MvvmCross.Core.Views
{
	/// <summary>
	/// Looks a view model type up in its map first, then asks the secondary finders in the order
	/// they were added.
	/// </summary>
	public class MvxViewsContainer : IMvxViewsContainer
	{
		private readonly object _Lock = new object();
		private readonly Dictionary<Type, Type> _Views = new Dictionary<Type, Type>();
		private readonly List<IMvxViewFinder> _SecondaryFinders = new List<IMvxViewFinder>();

		public void Add(Type viewModelType, Type viewType)
		{
			lock (this._Lock)
				this._Views[viewModelType] = viewType;
		}

		public void AddSecondary(IMvxViewFinder finder)
		{
			lock (this._Lock)
				this._SecondaryFinders.Add(finder);
		}

		public Type GetViewType(Type viewModelType)
		{
			Type viewType;
			IMvxViewFinder[] finders;

			lock (this._Lock)
			{
				if (this._Views.TryGetValue(viewModelType, out viewType))
					return viewType;
				finders = this._SecondaryFinders.ToArray();
			}
			return finders.Select(o => o.GetViewType(viewModelType)).FirstOrDefault(o => o != null);
		}
	}
}
