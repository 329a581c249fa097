using System.Threading.Tasks;

namespace Zendenia.Net.Mail
{
	/// <summary>
	/// Sends mail messages.
	/// </summary>
	public interface ISmtpClient
	{
		Task SendAsync(MailMessage message);
	}
}
