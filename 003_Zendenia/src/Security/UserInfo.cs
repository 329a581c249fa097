/*
 * Holds a subject identifier and a parameter collection of extra values; the collection is created
 * on first access, so Items never returns null.
 */
using Zendenia.Data;

namespace Zendenia.Security
{
	public class UserInfo
	{
		#region Properties

		public string Sub { get; set; }

		private ParameterCollection _Items;
		public ParameterCollection Items
		{
			get
			{
				if(this._Items == null)
					this._Items = new ParameterCollection();
				return this._Items;
			}
		}

		#endregion
	}
}
