namespace Zendenia.Data
{
	/// <summary>
	/// Represents what a Validate method checks: the entity's own properties (by default), its
	/// parents and its children.
	/// </summary>
	public class ValidationSettings
	{
		public bool ValidateProperties { get; set; }
		public bool ValidateParents { get; set; }
		public bool ValidateChildren { get; set; }

		public ValidationSettings()
		{
			this.ValidateProperties = true;
		}
	}
}
