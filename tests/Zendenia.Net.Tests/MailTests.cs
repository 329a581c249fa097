/*
 * Sends one HTML mail through the program's SMTP client to a one-shot SMTP listener on the
 * loopback address, then checks what arrived. ReceiveAsync starts before the send and is not
 * awaited, so the listener is already accepting when the client connects. It answers every command
 * with success and returns two things: the envelope recipients and the parsed message. The test
 * compares these with the recipients, headers, body and four attachments it passed to SendAsync.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MimeKit;
using Xunit;
using Zendenia.Net.Mail;

namespace Zendenia.Net.Tests
{
	public class MailTests
	{
		/// <summary>
		/// Receives one mail over SMTP: accepts every command, keeps the envelope recipients and parses the data.
		/// </summary>
		private static async Task<(List<string> Recipients, MimeMessage Message)> ReceiveAsync(TcpListener listener)
		{
			using (var connection = await listener.AcceptTcpClientAsync())
			{
				var stream = connection.GetStream();
				var reader = new StreamReader(stream, Encoding.ASCII);
				var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
				var recipients = new List<string>();
				var data = new StringBuilder();
				await writer.WriteLineAsync("220 ready");
				string line;
				// The loop ends on QUIT or when the client closes the stream, which makes
				// ReadLineAsync return null. Every command gets a 250 reply, including the end of
				// DATA, so the client is never refused.
				while ((line = await reader.ReadLineAsync()) != null && line != "QUIT")
				{
					if (line.StartsWith("RCPT TO:"))
						recipients.Add(line.Substring(8).Trim('<', '>', ' '));
					if (line == "DATA")
					{
						await writer.WriteLineAsync("354 go on");
						while ((line = await reader.ReadLineAsync()) != ".")
							data.AppendLine(line);
					}
					await writer.WriteLineAsync("250 OK");
				}
				await writer.WriteLineAsync("221 bye");
				// The message is parsed only after QUIT, so the returned task completes only once
				// the client has ended the session.
				return (recipients, MimeMessage.Load(new MemoryStream(Encoding.ASCII.GetBytes(data.ToString()))));
			}
		}

		[Fact]
		public async Task MailWithRecipientsHtmlBodyAndAttachmentsIsReceived()
		{
			var file = Path.GetTempFileName();
			System.IO.File.WriteAllText(file, "from a file");
			// Host and port come from the smtp network settings of App.config.
			var listener = new TcpListener(IPAddress.Loopback, 48025);
			listener.Start();
			try
			{
				// This is deliberately not awaited here: the listener must already be serving
				// while SendAsync connects.
				var received = ReceiveAsync(listener);
				var attachments = new Zendenia.Net.Mail.AttachmentCollection();
				attachments.AddAttachmentFromFile(file, "file.txt");
				attachments.AddAttachmentFromStream(new MemoryStream(Encoding.UTF8.GetBytes("from a stream")), "stream.txt");
				attachments.AddAttachmentFromString("from a string", "string.txt");
				// Without a name the attachment keeps the temporary file's own name, which the
				// last expected pair checks with Path.GetFileName.
				attachments.AddAttachmentFromFile(file);

				// The third address list reaches the envelope but no header, as the assertions
				// below show by finding it among the recipients while Bcc stays empty.
				await SystemContext.Current.SmtpClientManager.SendAsync(new[] { "ann@zendenia.test", "bob@zendenia.test" }, "Report", "<b>Done</b>", true,
					"robot@zendenia.test", new[] { "cid@zendenia.test" }, new[] { "dan@zendenia.test" }, null, null, attachments, null);

				var (recipients, mail) = await received;
				// The recipients are sorted because the order of RCPT commands is left to the
				// client.
				Assert.Equal(new[] { "ann@zendenia.test", "bob@zendenia.test", "cid@zendenia.test", "dan@zendenia.test" }, recipients.OrderBy(o => o));
				Assert.Equal(("Report", "robot@zendenia.test", "ann@zendenia.test, bob@zendenia.test", "cid@zendenia.test"), (mail.Subject, mail.From.ToString(), mail.To.ToString(), mail.Cc.ToString()));
				Assert.Empty(mail.Bcc);
				Assert.Equal("<b>Done</b>", mail.HtmlBody.Trim());
				// TrimEnd removes trailing line breaks around the decoded content, so only the
				// text itself is compared.
				var attached = mail.Attachments.OfType<MimePart>().Select(o => (o.FileName, new StreamReader(o.Content.Open()).ReadToEnd().TrimEnd()));
				Assert.Equal(new[] { ("file.txt", "from a file"), ("stream.txt", "from a stream"), ("string.txt", "from a string"), (Path.GetFileName(file), "from a file") }, attached);
			}
			finally
			{
				// The listener is stopped and the temporary file deleted even when an assertion
				// fails.
				listener.Stop();
				System.IO.File.Delete(file);
			}
		}
	}
}
