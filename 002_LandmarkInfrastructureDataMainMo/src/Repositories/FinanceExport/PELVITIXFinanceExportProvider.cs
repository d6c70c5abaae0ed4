/*
 * Turns the first table of a DataSet into journal-entry records and either saves them as an XML
 * file or posts them to a SOAP service. CreatePayloadObject builds a flat object array with the
 * header at index 0, one body per row in the middle and the footer last. GetPayloadBatchNumber and
 * GetPayloadXmlString read that array by position, so all three must keep this layout. Submit
 * picks the route: the url "file" writes XML through PELVITIXHelper.SavePayloadXml, and any other
 * url sends the array through gl002JournalInbdBpClient over a binding from
 * PELVITIXHelper.GetCustomBinding_GL. The provider keeps no state between calls.
 */
using VELNEDOR.ABT_WS;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Landmark.Domain.MainModule;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

// https://community.oracle.com/thread/1977727?tstart=0
namespace Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport
{
    public class PELVITIXFinanceExportProvider : IFinanceExportProvider
    {
        public PELVITIXFinanceExportProvider(Domain.MainModule.Entities.Business.LandmarkConnection connection, IDocumentRepository documentRepository, IRefundRepository refundRespository, IGlobalRepository globalRepository, IReceiptPaymentRepository receiptPaymentRepository, IAgentRepository agentRepository)
        {
            
        }

        /// <summary>
        /// Writes the payload as an indented XML document rooted at "process", with one HEADER, one
        /// BODY per middle element and one FOOTER. It casts index 0 to processHEADER, indices 1 to
        /// count-2 to processBODY and the last index to processFOOTER, so any other layout throws
        /// InvalidCastException, and an empty array throws IndexOutOfRangeException at payload[0].
        /// </summary>
        private string GetPayloadXmlString(object[] payload)
        {
            string xmlStr = null;

            // The body range depends on this count. For example, 3 data rows give a payload of
            // length 5, and the loop below visits indices 1, 2 and 3.
            int count = payload.Length;

            // Because XmlWriter.Create writes to a TextWriter here, the encoding named in the XML
            // declaration comes from this string writer's Encoding, not from settings.Encoding.
            using (Utf8StringWriter sw = new Utf8StringWriter())
            {
                XmlWriterSettings settings = new XmlWriterSettings
                {
                    Indent = true,
                    NewLineOnAttributes = true,
                    Encoding = Encoding.UTF8
                };

                //Create the XmlWriter object and write some content.
                using (XmlWriter writer = XmlWriter.Create(sw, settings))
                {
                    writer.WriteStartDocument();
                    // The root and child elements are written with no namespace, so the file holds
                    // plain element names only.
                    writer.WriteStartElement("process");

                    // HEADER
                    writer.WriteStartElement("HEADER");
                    
                        VELNEDOR.ABT_WS.processHEADER head = new VELNEDOR.ABT_WS.processHEADER();
                        head = (VELNEDOR.ABT_WS.processHEADER)payload[0];

                        // Throws NullReferenceException if the header object or its head value is
                        // null. CreatePayloadObject fills head through Convert.ToString, which
                        // returns an empty string rather than null.
                        writer.WriteElementString("head", head.head.ToString());

                    writer.WriteEndElement();



                    // Starting at 1 skips the header, and stopping before count - 1 skips the
                    // footer.
                    for (int i = 1; i < count - 1; i++)
                    {
                        VELNEDOR.ABT_WS.processBODY body = new VELNEDOR.ABT_WS.processBODY();
                        body = (VELNEDOR.ABT_WS.processBODY)payload[i];

                        writer.WriteStartElement("BODY");

                        // batch_number is written as is, without ToString, so a null value still
                        // produces an element and does not throw.
                        writer.WriteElementString("batch_number", body.batch_number);
                        writer.WriteElementString("je_source", body.je_source.ToString());
                        writer.WriteElementString("je_category", body.je_category.ToString());
                        // accounting_date is already text here. Its format was fixed when
                        // CreatePayloadObject converted the row value with Convert.ToString under
                        // the current culture.
                        writer.WriteElementString("accounting_date", body.accounting_date.ToString());
                        writer.WriteElementString("line_number", body.line_number.ToString());
                        // Decimal.ToString uses the current culture, so under a culture with a
                        // comma decimal separator 1234.5 is written as "1234,5".
                        writer.WriteElementString("debit_amount", body.debit_amount.ToString());
                        writer.WriteElementString("credit_amount", body.credit_amount.ToString());
                        writer.WriteElementString("je_description", body.je_description.ToString());
                        writer.WriteElementString("fund", body.fund.ToString());
                        writer.WriteElementString("project", body.project.ToString());
                        writer.WriteElementString("cost_center", body.cost_center.ToString());
                        writer.WriteElementString("account", body.account.ToString());
                        writer.WriteElementString("bars", body.bars.ToString());
                        writer.WriteElementString("future", body.future.ToString());
                        writer.WriteElementString("attribute1", body.attribute1.ToString());
                        writer.WriteElementString("attribute2", body.attribute2.ToString());
                        writer.WriteElementString("attribute3", body.attribute3.ToString());
                        writer.WriteElementString("attribute4", body.attribute4.ToString());

                        writer.WriteEndElement();
                    }


                    VELNEDOR.ABT_WS.processFOOTER footer = new VELNEDOR.ABT_WS.processFOOTER();
                    // The footer is always the last element, whatever the number of bodies.
                    footer = (VELNEDOR.ABT_WS.processFOOTER)payload[count-1];

                    // FOOTER
                    writer.WriteStartElement("FOOTER");
                    writer.WriteElementString("foot", footer.foot.ToString());
                    writer.WriteEndElement();
                    
                    writer.WriteEndElement();
                    // WriteEndDocument closes any element still open, which is only the "process"
                    // root once its own end element has been written.
                    writer.WriteEndDocument();


                    //A XmlWriter object must be flushed.
                    writer.Flush();

                    //Got to close it as well.
                    writer.Close();
                }

                // The string is read only after the XmlWriter is closed, so all buffered output
                // has reached the string writer by then.
                xmlStr = sw.ToString();


            }
            return xmlStr;
        }

        /// <summary>
        /// Returns the batch number of the first body only, and does not compare it with the batch
        /// numbers of later rows. Returns null when the payload is null or holds only one element.
        /// </summary>
        private string GetPayloadBatchNumber(object[] payload)
        {
            string batchNumber = null;

            // position 0 is the header, so position 1 is the first body
            if (payload != null && payload.Length > 1)
            {
                // This is a body, not the header, despite the variable name. The cast throws if
                // index 1 holds a footer, which the array from CreatePayloadObject never does.
                VELNEDOR.ABT_WS.processBODY head = (VELNEDOR.ABT_WS.processBODY)payload[1];

                batchNumber = head?.batch_number;
            }

            return batchNumber;
        }

        /// <summary>
        /// Exports the first table only. It builds the payload once and reads the batch number,
        /// then either saves XML or calls the service. A null DataSet or one with no tables throws
        /// the "empty" exception. A first table with no rows gives an empty payload: the file route
        /// then throws inside GetPayloadXmlString, and the service route sends an empty array.
        /// </summary>
        public string Submit(DataSet dataSet, string url, string username, string password)
        {
            // The catch block rethrows with "throw;", so callers get the original exception and
            // its stack trace unchanged.
            try
            {
                if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count > 0)
                {
                    string result = null;

                    DataTable dt = dataSet.Tables[0];
                    object[] payload = CreatePayloadObject(dt);

                    // check bodies to retrieve bundle id
                    string batchNumber = GetPayloadBatchNumber(payload);

                    // url is file, produce xml.
                    if (String.Equals(url,"file", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // alerts to file location
                        string file = PELVITIXHelper.SavePayloadXml(GetPayloadXmlString(payload));

                        // If the user cancels the save dialog, file is null and the message ends
                        // with "Submission saved to " followed by nothing. A missing batch number
                        // leaves "Batch# " with no number after it.
                        result = "Batch# " + batchNumber + Environment.NewLine + Environment.NewLine + "Submission saved to " + file;
                    }
                    else // send to endpoint.
                    {
                        // The binding carries username-over-transport security, so the username
                        // and password set below go in the SOAP security header rather than in
                        // HTTP authentication.
                        Binding cusBinding = PELVITIXHelper.GetCustomBinding_GL(url);
                        object[] pr = null;

                        // The using block disposes the client once the single call returns, so a
                        // new client and channel are built on every Submit.
                        using (gl002JournalInbdBpClient client = new gl002JournalInbdBpClient(cusBinding, new EndpointAddress(url)))
                        {
                            // The credentials must be set before process is called, because the
                            // channel is opened on that first call.
                            client.ClientCredentials.UserName.UserName = username;
                            client.ClientCredentials.UserName.Password = password;
                            // The service takes the same positional header, bodies and footer
                            // array that the XML route writes.
                            pr = client.process(payload);

                        }

                        // A null response leaves result null, so Submit returns null instead of a
                        // message.
                        if (pr != null)
                        {
                            processResponseHEADER head = (processResponseHEADER)pr[0];
                            // The response must hold a header at index 0 and a body at index 1.
                            // Any other shape throws on these casts, and only the body's message
                            // is reported.
                            processResponseBODY body = (processResponseBODY)pr[1];

                            result = "Batch# " + batchNumber + Environment.NewLine + Environment.NewLine + "Response: " + body?.message;
                        }
                    }
                    return result;
                }
                // Reached only when the DataSet is null or has no tables.
                throw new Exception("The export dataset was empty.");
            }
            catch (Exception)
            {

                throw;
            }
           
        }

        private object[] CreatePayloadObject(DataTable dt)
        {
            List<object> payload = new List<object>();
            if (dt.Rows != null && dt.Rows.Count > 0)
            {
                int count = dt.Rows.Count;

                // Header and footer values on later rows are ignored.
                string header = Convert.ToString(dt.Rows[0]["Header"]);
                string footer = Convert.ToString(dt.Rows[0]["Footer"]);

                // create header
                VELNEDOR.ABT_WS.processHEADER head = new VELNEDOR.ABT_WS.processHEADER { head = header };
                payload.Add(head);

                // convert body
                for (int i = 0; i < count; i++)
                {
                    DataRow row = dt.Rows[i];
                    // line_number is assigned from the row position, not taken from the data, so
                    // lines are numbered 1 to n in table order.
                    VELNEDOR.ABT_WS.processBODY body = new VELNEDOR.ABT_WS.processBODY
                    {
                        batch_number = Convert.ToString(row["BatchNumber"]),
                        je_source = Convert.ToString(row["Source"]),
                        je_category = Convert.ToString(row["Category"]),
                        accounting_date = Convert.ToString(row["AccountingDate"]),
                        line_number = (i + 1), // line number sequential
                        debit_amount = Convert.ToDecimal(row["DebitAmount"]),
                        credit_amount = Convert.ToDecimal(row["CreditAmount"]),
                        je_description = Convert.ToString(row["Description"]),
                        fund = Convert.ToString(row["Fund"]),
                        project = Convert.ToString(row["Project"]),
                        cost_center = Convert.ToString(row["CostCenter"]),
                        account = Convert.ToString(row["Account"]),
                        bars = Convert.ToString(row["Bars"]),
                        future = Convert.ToString(row["Future"]),
                        attribute1 = Convert.ToString(row["Attribute1"]),
                        attribute2 = Convert.ToString(row["Attribute2"]),
                        attribute3 = Convert.ToString(row["Attribute3"]),
                        attribute4 = Convert.ToString(row["Attribute4"])
                    };

                    payload.Add(body);
                }

                // create footer
                VELNEDOR.ABT_WS.processFOOTER foot = new VELNEDOR.ABT_WS.processFOOTER { foot = footer };
                payload.Add(foot);
            }

            // The caller indexes the result by position, so the order of the Add calls defines the
            // payload layout.
            return payload.ToArray();
        }
    }

    /// <summary>
    /// Helper methods for the finance export: WCF bindings for the service calls and a dialog for
    /// saving the payload XML to disk.
    /// </summary>
    public static class PELVITIXHelper
    {
        /// <summary>
        /// Builds a custom binding of SOAP 1.1 without WS-Addressing, UTF-8 text encoding and HTTPS
        /// transport, with a username token in the security header. The elements are added as
        /// security, then encoding, then transport, because WCF requires the transport element last
        /// and the encoding element just before it.
        /// </summary>
        public static Binding GetCustomBinding_GL(string endpoint)
        {
            BindingElementCollection bc_Custom = new BindingElementCollection();

            HttpsTransportBindingElement httpsTransportBindingElement = new HttpsTransportBindingElement();

            TextMessageEncodingBindingElement textMessageEncodingBindingElement = new TextMessageEncodingBindingElement
            {
                MessageVersion =
                    MessageVersion.CreateVersion(EnvelopeVersion.Soap11, AddressingVersion.None),
                WriteEncoding = Encoding.UTF8
            };

            // Create the TLS transport security element with required security values set
            TransportSecurityBindingElement transport = SecurityBindingElement.CreateUserNameOverTransportBindingElement();

            // Registers username token parameters as a signed supporting token, so each request
            // carries the client's UserName credentials in its security header.
            transport.EndpointSupportingTokenParameters.Signed.Add(new System.ServiceModel.Security.Tokens.UserNameSecurityTokenParameters());
            //Version of message security WS-Secure Conversation WS-Secure Policy
            transport.MessageSecurityVersion = MessageSecurityVersion.WSSecurity11WSTrustFebruary2005WSSecureConversationFebruary2005WSSecurityPolicy11BasicSecurityProfile10;

            //Algorithum
            transport.DefaultAlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Basic128;
            // Turning off key derivation means no derived keys are computed from the security
            // token.
            transport.SetKeyDerivation(false);
            // Lax layout lets the security header elements appear in any order, which is more
            // tolerant of the service's responses.
            transport.SecurityHeaderLayout = SecurityHeaderLayout.Lax;
            // With no timestamp, the security header holds only the username token.
            transport.IncludeTimestamp = false;
            transport.KeyEntropyMode = System.ServiceModel.Security.SecurityKeyEntropyMode.CombinedEntropy;
                        
            //Token Lifetimes
            transport.LocalClientSettings.CacheCookies = true;
            // The durations below read as (hours, minutes, seconds). For example, (00, 05, 00) is
            // 5 minutes and (10, 00, 00) is 10 hours.
            transport.LocalClientSettings.DetectReplays = true;
            transport.LocalClientSettings.ReplayCacheSize = 900000;
            transport.LocalClientSettings.MaxClockSkew = new TimeSpan(00, 05, 00);
            transport.LocalClientSettings.MaxCookieCachingTime = new TimeSpan(10, 00, 00);
            transport.LocalClientSettings.ReplayWindow = new TimeSpan(00, 05, 00);
            transport.LocalClientSettings.SessionKeyRenewalInterval = new TimeSpan(10, 00, 00);
            transport.LocalClientSettings.SessionKeyRolloverInterval = new TimeSpan(00, 05, 00);
            transport.LocalClientSettings.ReconnectTransportOnFailure = true;
            transport.LocalClientSettings.TimestampValidityDuration = new TimeSpan(00, 05, 00);
            // Cookies are renewed once 60 percent of their lifetime has passed; for a 10 hour
            // lifetime that is after 6 hours.
            transport.LocalClientSettings.CookieRenewalThresholdPercentage = 60;
            transport.LocalServiceSettings.DetectReplays = true;
            transport.LocalServiceSettings.IssuedCookieLifetime = new TimeSpan(10, 00, 00);
            transport.LocalServiceSettings.MaxStatefulNegotiations = 128;
            transport.LocalServiceSettings.ReplayCacheSize = 900000;
            transport.LocalServiceSettings.MaxClockSkew = new TimeSpan(00, 05, 00);
            transport.LocalServiceSettings.NegotiationTimeout = new TimeSpan(00, 20, 00);
            transport.LocalServiceSettings.ReplayWindow = new TimeSpan(00, 05, 00);
            transport.LocalServiceSettings.InactivityTimeout = new TimeSpan(00, 20, 00);
            // The service-side renewal interval is 15 hours, longer than the 10 hours used on the
            // client side.
            transport.LocalServiceSettings.SessionKeyRenewalInterval = new TimeSpan(15, 00, 00);
            transport.LocalServiceSettings.SessionKeyRolloverInterval = new TimeSpan(00, 05, 00);
            transport.LocalServiceSettings.ReconnectTransportOnFailure = true;
            transport.LocalServiceSettings.MaxPendingSessions = 128;
            transport.LocalServiceSettings.MaxCachedCookies = 1000;
            transport.LocalServiceSettings.TimestampValidityDuration = new TimeSpan(00, 05, 00);

            // Set the readerQuotas, maximum number of bytes is set to 4,096 to cover the size of the SOAP Header
            textMessageEncodingBindingElement.MaxReadPoolSize = 64;
            textMessageEncodingBindingElement.MaxWritePoolSize = 16;
            textMessageEncodingBindingElement.ReaderQuotas = new XmlDictionaryReaderQuotas();
            // Incoming messages over these limits fail to deserialize. For example, a response
            // string longer than 8192 characters exceeds MaxStringContentLength.
            textMessageEncodingBindingElement.ReaderQuotas.MaxDepth = 32;
            textMessageEncodingBindingElement.ReaderQuotas.MaxStringContentLength = 8192;
            textMessageEncodingBindingElement.ReaderQuotas.MaxArrayLength = 16384;
            textMessageEncodingBindingElement.ReaderQuotas.MaxBytesPerRead = 4096;
            textMessageEncodingBindingElement.ReaderQuotas.MaxNameTableCharCount = 16384;

            // Configure HTTP transport binding element
            httpsTransportBindingElement.ManualAddressing = false;
            httpsTransportBindingElement.MaxBufferPoolSize = 524288;
            // Responses are capped at 65536 bytes (64 KB). In buffered mode WCF requires
            // MaxBufferSize to equal this value, so the two settings must change together.
            httpsTransportBindingElement.MaxReceivedMessageSize = 65536;
            httpsTransportBindingElement.AllowCookies = false;
            // HTTP-level authentication is anonymous, because the credentials travel in the SOAP
            // security header instead.
            httpsTransportBindingElement.AuthenticationScheme = System.Net.AuthenticationSchemes.Anonymous;
            httpsTransportBindingElement.BypassProxyOnLocal = false;
            httpsTransportBindingElement.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
            httpsTransportBindingElement.KeepAliveEnabled = true;
            httpsTransportBindingElement.MaxBufferSize = 65536;
            httpsTransportBindingElement.ProxyAuthenticationScheme = System.Net.AuthenticationSchemes.Anonymous;
            httpsTransportBindingElement.Realm = "";
            // Buffered transfer holds the whole message in memory, which is why the buffer size
            // and message size limits above must match.
            httpsTransportBindingElement.TransferMode = TransferMode.Buffered;
            httpsTransportBindingElement.UnsafeConnectionNtlmAuthentication = false;
            httpsTransportBindingElement.UseDefaultWebProxy = true;
            httpsTransportBindingElement.RequireClientCertificate = false;

            // Add binding elements to the binding element collection
            bc_Custom.AddRange(new BindingElement[] { transport, textMessageEncodingBindingElement, httpsTransportBindingElement });

            // Build binding
            CustomBinding binding = new CustomBinding(bc_Custom);
            // Both timeouts are 20 minutes, matching the 20 minute negotiation and inactivity
            // timeouts set on the security element.
            binding.ReceiveTimeout = new TimeSpan(0, 20, 0);

            // Specify a send timeout, otherwise the default is 1 minute
            binding.SendTimeout = new TimeSpan(0, 20, 0);

            return binding;
        }

        /// <summary>
        /// Builds the same SOAP 1.1 text encoding and HTTPS transport as GetCustomBinding_GL, but
        /// with no security element. The binding therefore adds no username header, and callers get
        /// no message-level credentials from it.
        /// </summary>
        public static Binding GetCustomBinding_ARAP(string endpoint)
        {
            BindingElementCollection bc_Custom = new BindingElementCollection();

            HttpsTransportBindingElement httpsTransportBindingElement = new HttpsTransportBindingElement();

            TextMessageEncodingBindingElement textMessageEncodingBindingElement = new TextMessageEncodingBindingElement
            {
                MessageVersion =
                    MessageVersion.CreateVersion(EnvelopeVersion.Soap11, AddressingVersion.None),
                WriteEncoding = Encoding.UTF8
            };

            // Set the readerQuotas, maximum number of bytes is set to 4,096 to cover the size of the SOAP Header
            textMessageEncodingBindingElement.MaxReadPoolSize = 64;
            textMessageEncodingBindingElement.MaxWritePoolSize = 16;
            textMessageEncodingBindingElement.ReaderQuotas = new XmlDictionaryReaderQuotas();
            textMessageEncodingBindingElement.ReaderQuotas.MaxDepth = 32;
            textMessageEncodingBindingElement.ReaderQuotas.MaxStringContentLength = 8192;
            textMessageEncodingBindingElement.ReaderQuotas.MaxArrayLength = 16384;
            textMessageEncodingBindingElement.ReaderQuotas.MaxBytesPerRead = 4096;
            textMessageEncodingBindingElement.ReaderQuotas.MaxNameTableCharCount = 16384;

            // Configure HTTP transport binding element
            httpsTransportBindingElement.ManualAddressing = false;
            httpsTransportBindingElement.MaxBufferPoolSize = 524288;
            httpsTransportBindingElement.MaxReceivedMessageSize = 65536;
            httpsTransportBindingElement.AllowCookies = false;
            httpsTransportBindingElement.AuthenticationScheme = System.Net.AuthenticationSchemes.Anonymous;
            httpsTransportBindingElement.BypassProxyOnLocal = false;
            httpsTransportBindingElement.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
            httpsTransportBindingElement.KeepAliveEnabled = true;
            httpsTransportBindingElement.MaxBufferSize = 65536;
            httpsTransportBindingElement.ProxyAuthenticationScheme = System.Net.AuthenticationSchemes.Anonymous;
            httpsTransportBindingElement.Realm = "";
            httpsTransportBindingElement.TransferMode = TransferMode.Buffered;
            httpsTransportBindingElement.UnsafeConnectionNtlmAuthentication = false;
            httpsTransportBindingElement.UseDefaultWebProxy = true;
            httpsTransportBindingElement.RequireClientCertificate = false;

            // Add binding elements to the binding element collection
            bc_Custom.AddRange(new BindingElement[] { textMessageEncodingBindingElement, httpsTransportBindingElement });

            // Build binding
            CustomBinding binding = new CustomBinding(bc_Custom);
            binding.ReceiveTimeout = new TimeSpan(0, 20, 0);

            // Specify a send timeout, otherwise the default is 1 minute
            binding.SendTimeout = new TimeSpan(0, 20, 0);

            return binding;
        }

        /// <summary>
        /// Shows a save dialog and writes the XML to the chosen path. Returns that path, or null
        /// when the xml is null or empty or the user cancels. The dialog blocks until the user
        /// closes it, so this method needs a UI thread.
        /// </summary>
        public static string SavePayloadXml(string xml)
        {
            string file = null;

            if (!String.IsNullOrEmpty(xml))
            {
                Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                // The filter offers two choices: XML files and all files.
                saveFileDialog.Filter = "(*.xml)|*.xml|All files (*.*)|*.*";
                // The xml extension is appended when the user types a file name without one.
                saveFileDialog.DefaultExt = "xml";
                // ShowDialog returns a nullable bool, so comparing with true treats both false and
                // null as a cancel.
                if (saveFileDialog.ShowDialog() == true)
                {
                    // set file for alert and save to the chosen filename.
                    file = saveFileDialog.FileName;
                    // WriteAllText replaces any existing file at that path.
                    File.WriteAllText(file, xml);
                }
            }
            return file;
        }
    }
}
