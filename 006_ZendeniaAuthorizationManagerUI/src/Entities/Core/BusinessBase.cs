namespace Zendenia.AuthorizationManager.UI.Entities.Core
{
	/// <summary>Represents a business base.</summary>
	public abstract class BusinessBase : Zendenia.UI.Entities.BusinessBase
	{
		#region Constructors

		/// <summary>Creates a new instance of this class as a new row, which a save inserts.</summary>
		protected BusinessBase() : base(Zendenia.Data.DataRowState.Added)
		{
		}

		/// <summary>Creates a new instance of this class.</summary>
		/// <param name="dataRowState">One of the DataRowState values that determine the current state of rows.</param>
		protected BusinessBase(Zendenia.Data.DataRowState? dataRowState) : base(dataRowState)
		{
		}

		#endregion
	}
}
