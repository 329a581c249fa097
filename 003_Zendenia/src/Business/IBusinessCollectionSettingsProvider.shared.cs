/*
 * Lets a type expose its BusinessCollectionSettings through a read-only BusinessSettings property.
 */
using Zendenia.Data;
using System.Security.Principal;

namespace Zendenia.Business
{
	public interface IBusinessCollectionSettingsProvider
 {
  #region Public Properties

  BusinessCollectionSettings BusinessSettings { get; }
 
  #endregion
 }
}
