namespace Zendenia.Globalization
{
	/// <summary>
	/// Forwards culture changes to a replaceable provider; with no provider set, every call does
	/// nothing.
	/// </summary>
	public class CultureManager
	{
		#region ICultureProvider

		public ICultureProvider CultureProvider { get; set; }

		public void EnsureCorrectCurrentUICulture()
		{
			if (CultureProvider != null)
				CultureProvider.EnsureCorrectCurrentUICulture();
		}

		#endregion

		#region Constructors

		public CultureManager(ICultureProvider cultureProvider)
		{
			this.CultureProvider = cultureProvider;
		}

		#endregion
	}
}
