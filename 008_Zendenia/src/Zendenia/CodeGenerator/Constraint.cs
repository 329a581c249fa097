/*
 * Holds a named group of domain object properties. Import copies another constraint's name and
 * passes its properties to the Import of the collection that the constructor creates.
 */
namespace Zendenia.CodeGenerator
{
	public class Constraint
	{
		#region Properties

		public string Name { get; set; }

		public DomainObjectPropertyCollection Properties { get; private set; }

		#endregion

		#region Methods

		public void Import(Constraint item)
		{
			this.Name = item.Name;
			this.Properties.Import(item.Properties);
		}

		#endregion

		#region Constructors

		public Constraint()
		{
			this.Properties = new DomainObjectPropertyCollection();
		}
		
		#endregion
	}
}
