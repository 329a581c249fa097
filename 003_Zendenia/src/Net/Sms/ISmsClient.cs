using System.Threading.Tasks;

namespace Zendenia.Net.Sms
{
	/// <summary>
	/// Sends text messages.
	/// </summary>
	public interface ISmsClient
	{
		Task SendAsync(SmsMessage message);
	}
}
