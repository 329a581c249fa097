/*
 * How fields are initialized: no action, Reset or Validate.
 */
namespace Zendenia.Data
{
	public enum FieldInitializeOption
	{
		None,
		Reset,
		Validate
	}
}
