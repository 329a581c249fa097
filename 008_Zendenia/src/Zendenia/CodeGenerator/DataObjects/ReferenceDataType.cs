/*
 * Describes one end of a relationship: table, entity name and namespace, and multiplicity;
 * Reference holds one for its source and one for its destination, and TableKey reads EntityName.
 */
namespace Zendenia.CodeGenerator.DataObjects
{
	public class ReferenceDataType
	{
		private string _TableName;
		private string _EntityName;
		private string _EntityNamespace;
		private Multiplicity _Multiplicity;
		public string TableName
		{
			get => _TableName;
			set => _TableName = value;
		}
			
		public string EntityName
		{
			get => _EntityName;
			set => _EntityName = value;
		}
			
		public string EntityNamespace
		{
			get => _EntityNamespace;
			set => _EntityNamespace = value;
		}
			
		public Multiplicity Multiplicity
		{
			get => _Multiplicity;
			set => _Multiplicity = value;
		}
			
		public ReferenceDataType()
		{
		}
	}
}
