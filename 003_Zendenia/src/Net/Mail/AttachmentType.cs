namespace Zendenia.Net.Mail
{
	/// <summary>
	/// Specifies which member of an attachment holds its content.
	/// </summary>
	public enum AttachmentType
	{
		File,
		Stream,
		String
	}
}
