/*
 * Holds one namespace's rename-or-skip setting: the input namespace, a replacement namespace and
 * an ignore flag. All three are plain read-write values with no checks, and a new instance starts
 * with null strings and Ignore false.
 */
namespace Zendenia.CodeGenerator
{
	/// <summary>
	/// Defines namespace properties.
	/// </summary>
	public class NamespaceMapping
	{
		#region Fields

		private string _namespace;
		/// <summary>
		/// Stays null until set, and nothing here substitutes Namespace when it is null, so whoever
		/// reads NewNamespace must choose what null means.
		/// </summary>
		private string _newNamespace;
		private bool _ignore;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instances of the <c>NamespaceMapping</c> class.
		/// </summary>
		public NamespaceMapping()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the namespace.
		/// </summary>
		public string Namespace
		{
			get { return this._namespace; }
			set { this._namespace = value; }
		}
		/// <summary>
		/// Gets or sets the namespace to use instead of the input namespace.
		/// </summary>
		public string NewNamespace
		{
			get { return this._newNamespace; }
			set { this._newNamespace = value; }
		}
		/// <summary>
		/// Gets or sets a value indicating whether to ignore the namespace.
		/// </summary>
		public bool Ignore
		{
			get { return this._ignore; }
			set { this._ignore = value; }
		}

		#endregion
	}
}
