/*
 * Lets a type expose its BusinessRuleCollectionSettings through a read-only BusinessSettings
 * property.
 */
using Zendenia.Data;
using System.Security.Principal;

namespace Zendenia.Business
{
	public interface IBusinessRuleCollectionSettingsProvider
 {
  #region Public Properties

  BusinessRuleCollectionSettings BusinessSettings { get; }
 
  #endregion
 }
}
