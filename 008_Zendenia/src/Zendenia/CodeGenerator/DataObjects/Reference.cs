/*
 * Describes one relationship between two entities: a name, source and destination ends, the
 * linking fields, and a flag for repeated relations between the same tables.
 */
namespace Zendenia.CodeGenerator.DataObjects
{
	public class Reference
	{
		private string _Name;
		private ReferenceDataType _SourceDataType;
		private ReferenceDataType _DestinationDataType;
		private ReferenceFieldCollection _Fields;
		private bool _ExistsMultipleRelationsBetweenTables;
		public string Name
		{
			get => _Name;
			set => _Name = value;
		}
			
		public ReferenceDataType SourceDataType
		{
			get => _SourceDataType;
			set => _SourceDataType = value;
		}
			
		public ReferenceDataType DestinationDataType
		{
			get => _DestinationDataType;
			set => _DestinationDataType = value;
		}
			
		public ReferenceFieldCollection Fields
		{
			get => _Fields;
			private set => _Fields = value;
		}
			
		public bool ExistsMultipleRelationsBetweenTables
		{
			get => _ExistsMultipleRelationsBetweenTables;
			set => _ExistsMultipleRelationsBetweenTables = value;
		}
			
		public string TableKey
		{
			get
			{
				{
					// Source Order and destination Customer give "Order.Customer"; both ends must
					// be set first or this throws.
					return SourceDataType.EntityName + "."  + DestinationDataType.EntityName;
				}
			}
		}
			
		public Reference()
		{
			// Fields starts empty and is never null, since its setter is private.
			Fields = new ReferenceFieldCollection();
			ExistsMultipleRelationsBetweenTables = false;
		}
	}
}
