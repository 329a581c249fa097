using Zendenia.Data;

namespace Zendenia.Security
{
	/// <summary>
	/// Decides whether a property of an entity may be accessed; InitializeSettings leaves out the
	/// properties it refuses.
	/// </summary>
	public interface IPropertyAccessLevelEvaluator
	{
		#region Public Methods

		bool CanAccess(IPropertyAccessLevelProvider accessLevelProvider, bool isKeyProperty, bool propertyIsInRelation, bool isRelationProperty, DataType propertyDataType, string propertyName, string entityName);

		#endregion
	}
}
