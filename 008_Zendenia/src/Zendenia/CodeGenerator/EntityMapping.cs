/*
 * Holds one entity's rename-or-skip setting: the input name, a replacement name and an ignore
 * flag. All three are plain read-write values with no checks, and a new instance starts with null
 * names and Ignore false.
 */
namespace Zendenia.CodeGenerator
{
	/// <summary>
	/// Defines entity properties.
	/// </summary>
	public class EntityMapping
	{
		#region Fields

		private string _name;
		/// <summary>
		/// Stays null until set, and nothing here falls back to Name when it is null, so a reader
		/// of NewName must handle that case.
		/// </summary>
		private string _newName;
		private bool _ignore;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instances of the <c>EntityMapping</c> class.
		/// </summary>
		public EntityMapping()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the entity name.
		/// </summary>
		public string Name
		{
			get { return this._name; }
			set { this._name = value; }
		}
		/// <summary>
		/// Gets or sets the entity name to use instead of the input entity name.
		/// </summary>
		public string NewName
		{
			get { return this._newName; }
			set { this._newName = value; }
		}
		/// <summary>
		/// Gets or sets a value indicating whether to ignore the entity.
		/// </summary>
		public bool Ignore
		{
			get { return this._ignore; }
			set { this._ignore = value; }
		}

		#endregion
	}
}
