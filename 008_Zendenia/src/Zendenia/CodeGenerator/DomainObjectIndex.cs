namespace Zendenia.CodeGenerator
{
	/// <summary>
	/// An index of a domain object over one or more of its properties.
	/// </summary>
	public class DomainObjectIndex
	{
		#region Properties

		public string Name { get; set; }

		public bool IsUnique { get; set; }

		public DomainObjectPropertyCollection Properties { get; private set; }

		#endregion

		#region Methods

		/// <summary>
		/// Returns the key of the index in <see cref="DomainObjectIndexCollection"/>: its name.
		/// </summary>
		public static string GetKey(DomainObjectIndex item)
		{
			return item.Name;
		}

		/// <summary>
		/// Takes over the other index's uniqueness and merges its properties into this one.
		/// </summary>
		public void Import(DomainObjectIndex item)
		{
			this.IsUnique = item.IsUnique;
			this.Properties.Import(item.Properties);
		}

		#endregion

		#region Constructors

		public DomainObjectIndex()
		{
			this.Properties = new DomainObjectPropertyCollection();
		}

		#endregion
	}
}
