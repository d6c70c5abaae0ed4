using System;
using System.Reflection;

namespace Landmark.Infrastructure.CrossCutting.Utility.EMail
{
    // The mail the desk client's report viewers (Crystal, SSRS) open with the report's PDF attached (written from those callers).
    public static partial class OutlookEmail
    {
        /// <summary>
        /// Opens a new message with the file attached (Outlook copies it in, so the caller may
        /// delete it afterwards) and leaves it on screen unsent.
        /// </summary>
        public static void CreateEMail(string subject, string body, string toAddress, string attachmentPath)
        {
            object mail = NewMail(toAddress, body, subject);
            Type item = mail.GetType();
            if (!string.IsNullOrEmpty(attachmentPath))
            {
                object attachments = item.InvokeMember("Attachments", BindingFlags.GetProperty, null, mail, null);
                attachments.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, attachments, new object[] { attachmentPath });
            }
            item.InvokeMember("Display", BindingFlags.InvokeMethod, null, mail, new object[] { false });
        }
    }
}
