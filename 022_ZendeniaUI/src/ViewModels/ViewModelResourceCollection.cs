/*
 * A plain list of disposable resources whose AddRange treats a null sequence as nothing to add.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zendenia.UI.ViewModels
{
	public class ViewModelResourceCollection : Collection<System.IDisposable>
	{
		public void AddRange(IEnumerable<System.IDisposable> items)
		{
			if (items == null)
				return;
			foreach (System.IDisposable item in items)
			{
				this.Add(item);
			}
		}
	}
}
