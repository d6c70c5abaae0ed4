using System;
using System.Reflection;

namespace Landmark.Infrastructure.CrossCutting.Utility.EMail
{
    /// <summary>
    /// Sends a message through the Outlook installed on this machine (its COM automation
    /// object); without Outlook it throws.
    /// </summary>
    public static partial class OutlookEmail
    {
        public static void SendEMail(string toAddress, string body, string subject)
        {
            object mail = NewMail(toAddress, body, subject);
            mail.GetType().InvokeMember("Send", BindingFlags.InvokeMethod, null, mail, null);
        }

        /// <summary>An Outlook mail item with the address, subject and body set.</summary>
        private static object NewMail(string toAddress, string body, string subject)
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
