/*
 * Creates transaction scopes, either with no arguments or from TransactionSettings.
 */
using Zendenia.Business;
using System.Security;

namespace Zendenia.Data
{
	public interface ITransactionScopeFactory
	{
		#region Public Methods

		ITransactionScope GetTransactionScope();
		ITransactionScope GetTransactionScope(TransactionSettings settings);

		#endregion
	}
}
