/*
 * Lets a type expose its BusinessSettings through one read-only property.
 */
using Zendenia.Data;

namespace Zendenia.Business
{
	public interface IBusinessSettingsProvider
 {
  #region Public Properties

  BusinessSettings BusinessSettings { get; }
 
  #endregion
 }
}
