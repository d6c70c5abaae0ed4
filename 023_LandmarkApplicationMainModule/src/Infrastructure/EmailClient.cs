using System.Collections.Generic;
using System.Net;
using System.Net.Mail;

namespace Landmark.Infrastructure.CrossCutting.Utility.EMail
{
    /// <summary>
    /// Sends one message through the SMTP server the settings name, from their sender.
    /// </summary>
    public static class EmailClient
    {
        public static void SendEmail(string toAddress, string toName, string subject, string body, SMTPSettings settings,
            bool bodyIsHtml = false, IEnumerable<Attachment> attachments = null, string ccAddress = "")
        {
            using (var message = new MailMessage(new MailAddress(settings.FromAddress, settings.FromName), new MailAddress(toAddress, toName ?? "")))
            using (var client = new SmtpClient(settings.Server, settings.Port > 0 ? settings.Port : 25))
            {
                message.Subject = subject;
                message.Body = body;
                message.IsBodyHtml = bodyIsHtml;
                if (!string.IsNullOrWhiteSpace(ccAddress))
                    message.CC.Add(ccAddress);
                foreach (var attachment in attachments ?? new Attachment[0])
                    message.Attachments.Add(attachment);
                client.EnableSsl = settings.EnableSsl;
                if (!string.IsNullOrEmpty(settings.User))
                    client.Credentials = new NetworkCredential(settings.User, settings.Password);
                client.Send(message);
            }
        }
    }
}
