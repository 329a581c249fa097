/*
 * Carries one SMS: its target number, text, flash flag and an optional connection string.
 */
namespace Zendenia.Net.Sms
{
	public class SmsMessage
	{

		#region ### Declarations ###

		public string ConnectionString { get; set; }
		public string MobileNumber { get; set; }
		public string Body { get; set; }
		public bool Flash { get; set; }

		#endregion
	}
}
