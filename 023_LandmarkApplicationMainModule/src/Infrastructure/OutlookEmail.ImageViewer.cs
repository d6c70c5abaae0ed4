using System;
using System.Collections.Specialized;
using System.Reflection;

namespace Landmark.Infrastructure.CrossCutting.Utility.EMail
{
    // The mail the desk client's image viewer opens with a document attached (written from its caller).
    public static partial class OutlookEmail
    {
        /// <summary>
        /// Makes an Outlook mail with the files attached; sends it when send is true, else shows it
        /// for the user to finish. Without Outlook it throws.
        /// </summary>
        public static void CreateEMail(string toAddress, string subject, bool send, string body, StringCollection attachments)
        {
            object mail = NewMail(toAddress, subject, body);
            Type item = mail.GetType();
            object attached = item.InvokeMember("Attachments", BindingFlags.GetProperty, null, mail, null);
            foreach (string file in attachments)
                attached.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, attached, new object[] { file });
            item.InvokeMember(send ? "Send" : "Display", BindingFlags.InvokeMethod, null, mail, null);
        }
    }
}
