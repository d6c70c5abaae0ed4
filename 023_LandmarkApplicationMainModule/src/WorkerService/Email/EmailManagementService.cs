using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net;
using System.Text;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility.EMail;
using static Landmark.Domain.MainModule.Entities.Setting;

namespace Landmark.Application.MainModule.WorkerService.Email
{
    /// <summary>
    /// The e-mail queue: messages are queued by the services and sent by the worker through the
    /// SMTP server the settings name.
    /// </summary>
    public class EmailManagementService : IEmailManagementService
    {
        private readonly IEmailQueueRepository _emailQueueRepository;
        private readonly ISettingRepository _settingRepository;
        private readonly IExportRepository _exportRepository;
        private LandmarkConnection _connection;

        public EmailManagementService(IEmailQueueRepository emailQueueRepository, ISettingRepository settingRepository, IExportRepository exportRepository)
        {
            _emailQueueRepository = emailQueueRepository;
            _settingRepository = settingRepository;
            _exportRepository = exportRepository;
        }

        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
            _emailQueueRepository.InitConnection(connection);
            _settingRepository.InitConnection(connection);
            _exportRepository.InitConnection(connection);
        }

        public void AddEmailToQueue(EmailQueue email)
        {
            email.CreateByUserId = _connection.UserID;
            email.CreateDate = DateTime.Now;
            _emailQueueRepository.Add(email);
            _emailQueueRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        /// <summary>
        /// Each ready message is sent on its own; one that fails is marked failed with the error
        /// and the rest go on.
        /// </summary>
        public void SendPendingEmails()
        {
            var smtp = new Retriever(_settingRepository.GetAll().ToList()).GetSMTPSettings();
            byte ready = (byte)EmailQueue.EmailStatus.ReadyToBeSent;
            foreach (var email in _emailQueueRepository.GetFilteredElements(x => x.Status == ready).ToList())
            {
                try
                {
                    var attachments = email.Attachment == null ? null : new[] { new Attachment(new MemoryStream(email.Attachment), email.AttachmentName) };
                    EmailClient.SendEmail(email.Email, email.Name, email.Subject, email.Body, smtp, email.IsHtml.GetValueOrDefault(), attachments);
                    email.Status = (byte)EmailQueue.EmailStatus.Sent;
                    email.SentDate = DateTime.Now;
                }
                catch (Exception e)
                {
                    email.Status = (byte)EmailQueue.EmailStatus.Failed;
                    email.Error = e.Message;
                }
                email.ModifyDate = DateTime.Now;
                _emailQueueRepository.Modify(email);
                _emailQueueRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

        /// <summary>
        /// The query's first result table as an HTML table, values HTML-encoded.
        /// </summary>
        public string GetReportHtml(Query query)
        {
            var table = _exportRepository.RunExportQuery(query)?.Tables.Cast<DataTable>().FirstOrDefault();
            var html = new StringBuilder("<table>");
            if (table != null)
            {
                html.Append("<tr>").Append(string.Concat(table.Columns.Cast<DataColumn>().Select(c => "<th>" + WebUtility.HtmlEncode(c.ColumnName) + "</th>"))).Append("</tr>");
                foreach (DataRow row in table.Rows)
                    html.Append("<tr>").Append(string.Concat(row.ItemArray.Select(v => "<td>" + WebUtility.HtmlEncode(Convert.ToString(v)) + "</td>"))).Append("</tr>");
            }
            return html.Append("</table>").ToString();
        }

        /// <summary>
        /// Replaces each {PropertyName} in the text with that property's value on the item
        /// (empty for null); names are matched without regard to case.
        /// </summary>
        public static string EmailReplace<T>(T item, string text)
        {
            if (string.IsNullOrEmpty(text) || item == null)
                return text;
            foreach (var property in typeof(T).GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                string token = "{" + property.Name + "}";
                if (text.IndexOf(token, StringComparison.OrdinalIgnoreCase) < 0)
                    continue;
                string value = Convert.ToString(property.GetValue(item, null)) ?? "";
                text = System.Text.RegularExpressions.Regex.Replace(text, System.Text.RegularExpressions.Regex.Escape(token), value.Replace("$", "$$"), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            }
            return text;
        }
    }
}
