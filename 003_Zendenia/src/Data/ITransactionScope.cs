/*
 * A disposable transaction scope with a Complete method.
 */
using Zendenia.Business;
using System;
using System.Security;

namespace Zendenia.Data
{
	public interface ITransactionScope : IDisposable
	{
		#region Public Methods

		void Complete();

		#endregion
	}
}
