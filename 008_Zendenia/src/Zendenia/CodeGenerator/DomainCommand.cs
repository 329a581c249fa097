/*
 * Names a domain model command and its result type name; DomainModel can be set only inside this
 * assembly.
 */
namespace Zendenia.CodeGenerator
{
	public class DomainCommand
	{
		string _ResultTypeName;
		private string _Name;
		private DomainModel _DomainModel;
		public string Name
		{
			get => _Name;
			set => _Name = value;
		}
			
		public DomainModel DomainModel
		{
			get => _DomainModel;
			internal set => _DomainModel = value;
		}
			
		public string ResultTypeName
		{
			get
			{
				{
					return _ResultTypeName;
				}

			}
			set
			{
				_ResultTypeName = value;
			}
		}
			
		public void Import(global::Zendenia.CodeGenerator.DomainCommand item)
		{
			// Copies only non-null Name and ResultTypeName, so nulls never erase values already
			// set; DomainModel is not copied.
			if (item == null)
				return;
			if (item.Name != null)
				Name = item.Name;
			if (item.ResultTypeName != null)
				ResultTypeName = item.ResultTypeName;
		}
			
		public override string ToString()
		{
			return Name;
		}
	}
}
