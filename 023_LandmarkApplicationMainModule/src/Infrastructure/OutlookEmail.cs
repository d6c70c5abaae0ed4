using System;
using System.Reflection;

namespace Landmark.Infrastructure.CrossCutting.Utility.EMail
{
    /// <summary>
    /// Sends a message through the Outlook installed on this machine (its COM automation
    /// object), or opens one there for the user to finish; without Outlook it throws.
    /// </summary>
    public static partial class OutlookEmail
    {
        public static void SendEMail(string toAddress, string body, string subject)
        {
            object mail = NewMail(toAddress, subject, body);
            mail.GetType().InvokeMember("Send", BindingFlags.InvokeMethod, null, mail, null);
        }

        /// <summary>
        /// Opens a new message with the file attached (Outlook copies it in, so the caller may
        /// delete it afterwards) and leaves it on screen unsent.
        /// </summary>
        public static void CreateEMail(string subject, string body, string toAddress, string attachmentPath)
        {
            object mail = NewMail(toAddress, subject, body);
            Type item = mail.GetType();
            if (!string.IsNullOrEmpty(attachmentPath))
            {
                object attachments = item.InvokeMember("Attachments", BindingFlags.GetProperty, null, mail, null);
                attachments.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, attachments, new object[] { attachmentPath });
            }
            item.InvokeMember("Display", BindingFlags.InvokeMethod, null, mail, new object[] { false });
        }

        private static object NewMail(string toAddress, string subject, string body)
        {
            Type outlook = Type.GetTypeFromProgID("Outlook.Application");
            if (outlook == null)
                throw new InvalidOperationException("Outlook is not installed on this machine.");
            object application = Activator.CreateInstance(outlook);
            object mail = outlook.InvokeMember("CreateItem", BindingFlags.InvokeMethod, null, application, new object[] { 0 });
            Type item = mail.GetType();
            item.InvokeMember("To", BindingFlags.SetProperty, null, mail, new object[] { toAddress });
            item.InvokeMember("Subject", BindingFlags.SetProperty, null, mail, new object[] { subject });
            item.InvokeMember("Body", BindingFlags.SetProperty, null, mail, new object[] { body });
            return mail;
        }
    }
}
