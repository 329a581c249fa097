/*
 * Pairs a resource file's full path with a domain object name as two unchecked read-write strings.
 * Both start null, and nothing here reads the file or checks that the name matches its contents.
 */
namespace Zendenia.CodeGenerator
{
	/// <summary>
	/// Represents a resource file.
	/// </summary>
	public class ResourceFile
	{
		#region Fields

		/// <summary>
		/// Any string is accepted; no existence or path-format check happens when it is set.
		/// </summary>
		private string _fileName;
		private string _domainObjectName;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instances of the <c>ResourceFile</c> class.
		/// </summary>
		public ResourceFile()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the full file path of the resource file.
		/// </summary>
		public string FileName
		{
			get { return this._fileName; }
			set { this._fileName = value; }
		}
		/// <summary>
		/// Gets or sets the Domain Object Name stored in the resource file.
		/// </summary>
		public string DomainObjectName
		{
			get { return this._domainObjectName; }
			set { this._domainObjectName = value; }
		}

		#endregion
	}
}
