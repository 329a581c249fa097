using Zendenia.Business;
using Zendenia.Security;
using System.Linq;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents entity initialize settings.
	/// </summary>
	public class InitializeSettings
	{
		#region Private Fields

		/// <summary>
		/// Not set by any constructor or factory, so every new instance includes all properties
		/// until SetEvaluator is called.
		/// </summary>
		private Zendenia.Security.IPropertyAccessLevelEvaluator _Evaluator;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the field initialize option.
		/// </summary>
		public FieldInitializeOption FieldInitializeOption { get; set; }
		/// <summary>
		/// Gets or sets the field copy option.
		/// </summary>
		public FieldCopyOptions FieldCopyOption { get; set; }
		/// <summary>
		/// Gets or sets the child initialize option.
		/// </summary>
		public RelationFieldInitializeOption ChildInitializeOption { get; set; }
		/// <summary>
		/// Gets or sets the parent initialize option.
		/// </summary>
		public RelationFieldInitializeOption ParentInitializeOption { get; set; }
		/// <summary>
		/// Gets or sets the indication if all business rules should be cleared.
		/// </summary>
		public bool ClearBusinessRules { get; set; }

		#endregion

		#region Public Methods

		/// <summary>
		/// Indicates if the specified property should be included in initialization.
		/// </summary>
		/// <returns>true if the specified property should be included in initialization; otherwise, false.</returns>
		public bool IncludedProperty(IPropertyAccessLevelProvider accessLevelProvider, bool isKeyProperty, bool propertyIsInRelation, bool isRelationProperty, DataType propertyDataType, string propertyName, string entityName)
		{
			// With no evaluator set every property is included; access checks only apply after
			// SetEvaluator.
			if (_Evaluator == null)
				return true;
			return _Evaluator.CanAccess(accessLevelProvider, isKeyProperty, propertyIsInRelation, isRelationProperty, propertyDataType, propertyName, entityName);
		}
		/// <summary>
		/// Sets the specified evaluator.
		/// </summary>
		public void SetEvaluator(IPropertyAccessLevelEvaluator accessLevelEvaluator)
		{
			// Passing null switches the access check off again.
			_Evaluator = accessLevelEvaluator;
		}
		#endregion

		#region Static Methods

		/// <summary>
		/// Creates an initialization.
		/// </summary>
		/// <returns>An initialization.</returns>
		public static InitializeSettings CreateInitialization(FieldInitializeOption fieldOption, bool clearBusinessRules, FieldCopyOptions fieldCopyOption
			, RelationFieldInitializeOption childOption, RelationFieldInitializeOption parentOption)
		{
			// The factory takes clearBusinessRules second, while the constructor takes it last.
			return new InitializeSettings(fieldOption, fieldCopyOption, childOption, parentOption, clearBusinessRules);
		}
		/// <summary>
		/// Creates an initialization for all fields and related data.
		/// </summary>
		/// <returns>An initialization for all fields and related data.</returns>
		public static InitializeSettings FullInitialization(FieldInitializeOption fieldOption, bool clearBusinessRules)
		{
			// Full means fields copied and both child and parent relations included.
			return new InitializeSettings(fieldOption, FieldCopyOptions.All, RelationFieldInitializeOption.Include, RelationFieldInitializeOption.Include, clearBusinessRules);
		}
		/// <summary>
		/// Creates an initialization for all fields and related data.
		/// </summary>
		/// <param name="fieldCopyOption">Defines the property copy option.</param>
		/// <returns>An initialization for all fields and related data.</returns>
		public static InitializeSettings FullInitialization(FieldInitializeOption fieldOption, bool clearBusinessRules, FieldCopyOptions fieldCopyOption)
		{
			return new InitializeSettings(fieldOption, fieldCopyOption, RelationFieldInitializeOption.Include, RelationFieldInitializeOption.Include, clearBusinessRules);
		}
		/// <summary>
		/// Creates an initialization for all fields.
		/// </summary>
		/// <param name="fieldOption">Defines the field initialize option.</param>
		/// <param name="clearBusinessRules">Defines if business rules should be cleared.</param>
		/// <returns>An initialization for all fields.</returns>
		public static InitializeSettings ItemInitialization(FieldInitializeOption fieldOption, bool clearBusinessRules)
		{
			// Item means fields only: child and parent relations are both set to None.
			return new InitializeSettings(fieldOption, FieldCopyOptions.All, RelationFieldInitializeOption.None, RelationFieldInitializeOption.None, clearBusinessRules);
		}
		/// <summary>
		/// Creates an initialization for all fields.
		/// </summary>
		/// <returns>An initialization for all fields.</returns>
		public static InitializeSettings ItemInitialization(FieldInitializeOption fieldOption, bool clearBusinessRules, FieldCopyOptions fieldCopyOption)
		{
			return new InitializeSettings(fieldOption, fieldCopyOption, RelationFieldInitializeOption.None, RelationFieldInitializeOption.None, clearBusinessRules);
		}
		/// <summary>
		/// Creates an initialization for all relations for collections.
		/// </summary>
		public static InitializeSettings RelationInitialization(RelationFieldInitializeOption childOption, RelationFieldInitializeOption parentOption)
		{
			// Relation-only settings leave fields untouched and never clear business rules.
			return new InitializeSettings(FieldInitializeOption.None, FieldCopyOptions.None, childOption, parentOption, false);
		}
		/// <summary>
		/// Creates an initialization for all relations for collections.
		/// </summary>
		public static InitializeSettings RelationInitialization(RelationFieldInitializeOption childOption, RelationFieldInitializeOption parentOption, bool clearBusinessRules)
		{
			return new InitializeSettings(FieldInitializeOption.None, FieldCopyOptions.None, childOption, parentOption, clearBusinessRules);
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes an instance of the <see cref="InitializeSettings"/> class.
		/// </summary>
		public InitializeSettings()
			: this(FieldInitializeOption.Reset, FieldCopyOptions.All, RelationFieldInitializeOption.None, RelationFieldInitializeOption.None, false)
		{
		}
		/// <summary>
		/// Initializes an instance of the <see cref="InitializeSettings"/> class.
		/// </summary>
		public InitializeSettings(FieldInitializeOption fieldOption, FieldCopyOptions fieldCopyOption
			, RelationFieldInitializeOption childOption, RelationFieldInitializeOption parentOption, bool clearBusinessRules)
		{
			FieldInitializeOption = fieldOption;
			FieldCopyOption = fieldCopyOption;
			ChildInitializeOption = childOption;
			ParentInitializeOption = parentOption;
			ClearBusinessRules = clearBusinessRules;
		}
		#endregion
	}
}
