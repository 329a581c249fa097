/*
 * Builds SMS messages from a number, body and flash flag and sends them through an injected
 * ISmsClient. The overloads chain from the shortest, which passes a null connection string, down
 * to the SmsMessage overload that calls the client.
 */
using System.Threading.Tasks;

namespace Zendenia.Net.Sms
{

	public class SmsClientManager
	{

		#region ### Declarations ###

		public ISmsClient SmsClient { get; set; }

		#endregion

		#region ### Methods ###

		public async Task SendAsync(string mobileNumber, string body, bool flash)
		{
			await this.SendAsync(mobileNumber, body, flash, null).ConfigureAwait(false);
		}

		public async Task SendAsync(string mobileNumber, string body, bool flash, string connectionString)
		{
			var smsMessage = new SmsMessage
			{
				MobileNumber = mobileNumber,
				Body = body,
				Flash = flash,
				ConnectionString = connectionString
			};
			await this.SendAsync(smsMessage).ConfigureAwait(false);
		}

		public async Task SendAsync(SmsMessage message)
		{
			// Uses whichever client SmsClient holds at call time.
			await this.SmsClient.SendAsync(message).ConfigureAwait(false);
		}

		public override string ToString()
		{
			return "SmsClientManager - Zendenia.Net.Sms.ISmsClient";
		}

		#endregion

		#region ### Constructors ###

		public SmsClientManager(ISmsClient smsClient)
		{
			this.SmsClient = smsClient;
		}

		#endregion

	}

}
