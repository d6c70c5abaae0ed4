/*
 * Runs a card-reader payment through an external listener service that exchanges XML files in two
 * configured folders. SetResources must be called first: it fills the shared static state (order
 * id, clerk name, order, message box service, settings) and creates both folders. ConductPayment
 * picks the first EMV-type payment on a receipt and either replays the last approved result or
 * calls ConductOnePayment. That method fills an XML template into a request file, asks the clerk
 * to confirm once the device is done, polls for the response file and reads the decision from it.
 * Status, codes and error text are written back onto the payment object.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.Payment;
using Landmark.Wpf.Client;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace NCourtEmvReaderHelper
{
    internal static class NCourtEmvHelper
    {
        private const string errorStatus = "ERROR";
        private const string successStatus = "SUCCESS";

        #region module fields
        /// <summary>
        /// The last approved receipt id, amount, authorization code and reference number, kept for
        /// the life of the process. The starting values (id 0, amount -0.01) make an early match
        /// unlikely.
        /// </summary>
        private static long _lastSuccessReceiptId = 0;
        private static decimal? _lastSuccessAmount = -0.01M;
        private static string _lastSuccessReferenceNumber = string.Empty;
        private static string _lastSuccessAuthoritionCode = string.Empty;
        #endregion module fields

        #region private static fields
        /// <summary>
        /// Set only by SetResources and read by every later step, so they hold the values from the
        /// most recent call.
        /// </summary>
        private static long OrderId = 0;
        private static string CurrentUser = string.Empty;
        private static Order CurrentOrder = null;
        private static IMessageBoxService MessageBoxService;
        private static Setting.Retriever Settings;
        #endregion private static fields

        /// <summary>
        /// The fields are assigned before the settings are checked, so they keep the new values
        /// even when a check throws. Any of the four settings that is blank or only whitespace
        /// throws, and then neither folder is created.
        /// </summary>
        public static void SetResources(string currentUser, Int64 OrderId,
            Setting.Retriever Settings,
            IMessageBoxService MessageBoxService, Order tOrder)
        {
            CurrentUser = currentUser;

            NCourtEmvHelper.OrderId = OrderId;
            NCourtEmvHelper.Settings = Settings;
            NCourtEmvHelper.MessageBoxService = MessageBoxService;
            CurrentOrder = tOrder;

            if (Settings.CreditCardEMVResponseFilePath.Trim() == string.Empty)
            {
                throw new System.Exception("Invalid value for Setting CreditCardEMVResponseFilePath");
            }

            if (Settings.CreditCardEMVRequestFilePath.Trim() == string.Empty)
            {
                throw new System.Exception("Invalid value for Setting CreditCardEMVRequestFilePath");
            }

            if (Settings.CreditCardEMVUserName.Trim() == string.Empty)
            {
                throw new System.Exception("Invalid value for Setting CreditCardEMVUserName");
            }

            if (Settings.CreditCardEMVPassword.Trim() == string.Empty)
            {
                throw new System.Exception("Invalid value for Setting CreditCardEMVPassword");
            }

            CreateDirectory(Settings.CreditCardEMVResponseFilePath);
            CreateDirectory(Settings.CreditCardEMVRequestFilePath);
        }

        #region methods(1)

        // Public Methods (1) 
        public static bool ConductPayment(ReceiptPostParams entity)
        {
            // Stays false when no payment on the receipt has the EMV program control, so such a
            // receipt returns false.
            bool paymentApproved = false;

            foreach (var payment in entity.Receipt.ReceiptPayments)
            {
                var paymentType = Main.GetPaymentTypeByID(payment.PaymentTypeId.GetValueOrDefault(0));
                // The match ignores case and surrounding whitespace, so " CreditCardEMF " also
                // selects the payment.
                if (paymentType.ProgramControl.NullSafeTrim().ToLower() == "creditcardemf")
                {
                    // A repeat of the last approved receipt id with the same amount is approved
                    // locally, and the stored codes are copied in. For example, a retry of receipt
                    // 42 for 25.00 right after its approval sends no request.
                    if (entity.Receipt.Id == _lastSuccessReceiptId &&
                        payment.PaymentAmount == _lastSuccessAmount)
                    {
                        //Do not send payment to NCourt.
                        //Create a new receipt to send the payment to NCourt.
                        paymentApproved = true;
                        payment.Status = successStatus;
                        payment.AuthorizationCode = _lastSuccessAuthoritionCode;
                        payment.ReferenceNumber = _lastSuccessReferenceNumber;
                        MessageBoxService.Show("Request not sent to NCourt.  Duplicate payment request was approved.", "Payment Status", GenericMessageBoxButton.Ok, null);
                    }
                    else
                    {
                        paymentApproved = ConductOnePayment(payment);
                    }

                    // Saving the values here means a replayed approval is stored again unchanged,
                    // and a decline leaves the previous approval in place.
                    if (paymentApproved)
                    {
                        _lastSuccessReceiptId = entity.Receipt.Id;
                        _lastSuccessAmount = payment.PaymentAmount;
                        _lastSuccessAuthoritionCode = payment.AuthorizationCode;
                        _lastSuccessReferenceNumber = payment.ReferenceNumber;
                    }
                    // Only the first matching payment is processed, and any later EMV payments on
                    // the same receipt are left untouched.
                    break;
                }
            }
            return paymentApproved;
        }

        public static bool ConductOnePayment(ReceiptPayment payment)
        {
            // Building the request also replaces payment.CreditInfo and sets
            // ReceiptNumberForCreditCardProvider, so the error-message casts below act on that new
            // object.
            XDocument xDocRequest = CreateRequestXML(payment);

            string responseFile = "Response.xml";
            var responseFilePathAndFileName = Path.Combine(Settings.CreditCardEMVResponseFilePath, responseFile);
            // Each old file is copied aside and then deleted before the new request is written, so
            // a stale Response.xml from an earlier run cannot be read as this payment's answer.
            MakeBackupOfXMLForDebuggingUsage(responseFilePathAndFileName);
            DeleteWithRetry(responseFilePathAndFileName);      // Delete NCourtResponse

            string requestTempFile = "Request.Tmp";
            var requestTempFilePathAndFileName = Path.Combine(Settings.CreditCardEMVRequestFilePath, requestTempFile);
            // Request.Tmp and Request.xml both map to Request_BAK.XML, so the copy made for
            // Request.xml replaces this one when both files exist.
            MakeBackupOfXMLForDebuggingUsage(requestTempFilePathAndFileName);
            DeleteWithRetry(requestTempFilePathAndFileName);  // Delete Request.Tmp

            string requestFile = "Request.xml";
            string requestFilePathAndFileName = Path.Combine(Settings.CreditCardEMVRequestFilePath, requestFile);
            MakeBackupOfXMLForDebuggingUsage(requestFilePathAndFileName);
            DeleteWithRetry(requestFilePathAndFileName);        // Delete Request.Xml

            // The request is written before the clerk is prompted, so the listener can pick it up
            // while the dialog is open.
            WriteRequesFile(xDocRequest, requestFilePathAndFileName);    // Write NCourtRequest

            var statusStatement = new StringBuilder();

            // Blocks on an OK/Cancel dialog, and Cancel marks the payment as failed without
            // reading any response.
            if (UserHasCompletedEMVProcess())
            {
                CurrentOrder.RaiseMessage("Waiting For EMV Reader...");

                // Throws when no response file shows up after both waiting periods, so in that
                // case no status is set and no trace line is written.
                XDocument xResponse = GetResponseXDocument(responseFilePathAndFileName);

                string approvalCode;
                string message;
                string payor;
                if (IsApproved(xResponse, out approvalCode, out message, out payor))
                {
                    payment.Status = successStatus;
                    payment.AuthorizationCode = (payment.AuthorizationCode + " " + approvalCode).Trim();
                    payment.AuthorizationCode = approvalCode;
                    // ReferenceNumber gets the approval code appended and is then trimmed. For
                    // example, an empty reference and code "A1B2" give "A1B2".
                    payment.ReferenceNumber += payment.AuthorizationCode;
                    payment.ReferenceNumber = payment.ReferenceNumber.NullSafeTrim();

                    //Pass the payor name back to the main service from the EMV Reader
                    //This value will wind up in ReceiptPayment.CreditCardLastName
                    payment.CreditCardLastName = payor;
                    statusStatement.AppendLine(string.Format("Approved Order=[{0}] Code=[{1}] Reference={2} Payor={3}",
                        OrderId, payment.AuthorizationCode, payment.ReferenceNumber, payment.CreditCardLastName));
                }
                else
                {
                    payment.Status = errorStatus;

                    ((PaymentInformationBase)payment.CreditInfo).ErrorMessage = "ERROR: " + message;

                    statusStatement.AppendLine(string.Format("Declined Order=[{0}] ErrorMessage=[{1}] ", OrderId, ((PaymentInformationBase)payment.CreditInfo).ErrorMessage));
                }
            }
            else
            {
                payment.Status = errorStatus;
                ((PaymentInformationBase)payment.CreditInfo).ErrorMessage = string.Format("ERROR: Declined Order=[{0}] No response from card reader. ", OrderId);
                statusStatement.AppendLine(((PaymentInformationBase)payment.CreditInfo).ErrorMessage);
            }

            // The log entry is written before the cancel reminder is added, so the trace holds
            // only the result lines.
            Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("NCourt:" + statusStatement.ToString());

            //Display the results
            if (payment.Status != successStatus)
            {
                statusStatement.AppendLine(string.Empty);
                statusStatement.AppendLine("If the card reader is still active, make sure to press the cancel button.");
                statusStatement.AppendLine(string.Empty);
                MessageBoxService.Show(statusStatement.ToString(), "Payment Status", GenericMessageBoxButton.Ok, null);
            }

            return (payment.Status == successStatus);
        }

        /// <summary>
        /// Builds the request through the one listener template in use.
        /// </summary>
        private static XDocument CreateRequestXML(ReceiptPayment payment)
        {
            XDocument xDocRequest = null;
            bool isnCounterListener = true;
            if (isnCounterListener)
            {
                xDocRequest = CreateRequestXML_nCounterListenerService(payment);
            }
            return xDocRequest;
        }


        #endregion methods(1)

        /// <summary>
        /// Loads the fixed template and fills each Charge field by element name. SetValue throws if
        /// a name is missing from the template.
        /// </summary>
        private static XDocument CreateRequestXML_nCounterListenerService(ReceiptPayment payment)
        {
            XDocument xResult = LoadXml(GetRequestXML_nCounterListenerService());

            //Value Mapping
            payment.ReceiptNumberForCreditCardProvider = OrderId.ToString();

            SetValue("", xResult, "User", Settings.CreditCardEMVUserName.NullSafeTrim());
            SetValue("", xResult, "Password", Settings.CreditCardEMVPassword.NullSafeTrim());
            SetValue("", xResult, "ItemNumber", payment.ReceiptNumberForCreditCardProvider.NullSafeTrim());
            // The amount always has two decimals, so 12.5 becomes "12.50".
            var amount = string.Format("{0:0.00}", payment.PaymentAmount);
            SetValue("", xResult, "Amount", amount);
            SetValue("", xResult, "Description", string.Empty);

            payment.CreditInfo = new CreditCardInformation();
            payment.CreditInfo.Channel = "CounterEMF";

            SetValue("", xResult, "FirstName", string.Empty);
            SetValue("", xResult, "LastName", payment.Payor.NullSafeTrim());
            SetValue("", xResult, "Address", payment.PayorAddress1.NullSafeTrim());
            SetValue("", xResult, "City", payment.PayorCity.NullSafeTrim());
            SetValue("", xResult, "State", payment.PayorState.NullSafeTrim());
            // Dashes are removed, so "12345-6789" is sent as "123456789".
            SetValue("", xResult, "Zip", payment.PayorZip.NullSafeTrim().Replace("-", ""));

            //Using UDFIELD1 when consumer does not have update agreement with nCourt. 
            SetValue("", xResult, "UDFIELD1", "clerkID|" + CurrentUser.NullSafeTrimToUpper());

            TraceLogging.LogInfo(string.Format("NCOURT EMF-Request for Payor=[{0}] Order=[{1}] Ref=[{2}] Amount=[{3}]",
                payment.Payor.NullSafeTrim(), payment.ReceiptNumberForCreditCardProvider,
                payment.ReferenceNumber, amount));

            return xResult;
        }//End of Method

        /// <summary>
        /// Whitespace-only or empty text returns null instead of a document, and
        /// GetResponseXDocument treats that null as no response. Malformed XML throws.
        /// </summary>
        public static XDocument LoadXml(string xmlText)
        {
            XDocument xResult = null;

            try
            {
                xmlText = xmlText.Trim();
                if (xmlText != string.Empty)
                {
                    xResult = XDocument.Parse(xmlText);
                }
            }
            catch (Exception exc)
            {
                xResult = null;
                throw exc;
            }
            return xResult;
        }//End of Method

        /// <summary>
        /// Removes all child nodes, so the caller's document is left empty.
        /// </summary>
        public static void UnLoadDocument(XDocument xDocument)
        {
            if (xDocument != null)
            {
                xDocument.RemoveNodes();
                xDocument = null;
            }
        }//End of Method

        /// <summary>
        /// The query runs lazily, so every enumeration searches the document again.
        /// </summary>
        public static IEnumerable<XElement> GetSingleDescendent(XDocument xDocument, string entry)
        {
            var source = from anyElement in xDocument.Descendants(entry)
                         select anyElement;

            return source;
        }//End of Method

        /// <summary>
        /// Wraps the text in CDATA markers as a plain string.
        /// </summary>
        public static string ToCData(string value)
        {
            return string.Format("<![CDATA[{0}]]>", value);
        }//End of Method

        /// <summary>
        /// The search name is the namespace text joined to the element name. With the empty
        /// namespace used throughout this class it is just the element name. No match at any depth
        /// throws.
        /// </summary>
        public static IEnumerable<XElement> FindElement(string namespaceName, XDocument xDocument, string element)
        {
            var nameSpaceElement = string.Format("{0}{1}", namespaceName, element);

            var source = GetSingleDescendent(xDocument, nameSpaceElement);

            long found = source.LongCount();
            if (found == 0)
            {
                throw new Exception(string.Format("ERROR: NameSpace={0} Element={1} was not found in document.", namespaceName, element));
            }

            return source;
        }//End of Method

        /// <summary>
        /// Returns the text of the first matching element, which joins all text beneath it.
        /// </summary>
        public static string GetValue(string namespaceName, XDocument xDocument, string element)
        {
            string result = string.Empty;
            int found = 0;
            var source = FindElement(namespaceName, xDocument, element);
            foreach (var node in source)
            {
                ++found;
                result = node.Value;
                break;
            }
            if (found > 1)
            {
                throw new Exception(string.Format("ERROR: NameSpace={0} Element={1} return duplicate entries.", namespaceName, element));
            }

            return result;
        }//End of Method

        /// <summary>
        /// Only the first matching element is changed. The value is trimmed and upper-cased, so the
        /// user name, password and address fields are all sent in capitals.
        /// </summary>
        public static void SetValue(string namespaceName, XDocument xDocument, string element, string newValue)
        {
            int found = 0;
            var source = FindElement(namespaceName, xDocument, element);

            foreach (var node in source)
            {
                ++found;
                node.Value = newValue.Trim().ToUpper();
                break;
            }
            if (found == 0)
            {
                throw new Exception(string.Format("ERROR: NameSpace={0} Element={1} was not found.", namespaceName, element));
            }
        }//End of Method

        /// <summary>
        /// A response is approved when Decision reads "approved", ignoring case and padding.
        /// ApprovalCode and PaidName are then required elements. Otherwise a blank Message becomes
        /// a default text. A message beginning with "duplicate" also counts as approved, with the
        /// code "_Duplicate" and an empty message. Any missing element throws.
        /// </summary>
        public static bool IsApproved(XDocument xDocument, out string approvalCode, out string message, out string payor)
        {
            bool result = false;

            payor = message = approvalCode = string.Empty;

            //Normal setting
            string decision = GetValue("", xDocument, "Decision");

            if (decision.Trim().ToLower() == "approved")
            {
                result = true;
                approvalCode = GetValue("", xDocument, "ApprovalCode");
                payor = GetValue("", xDocument, "PaidName");
            }

            if (!result)
            {
                message = GetValue("", xDocument, "Message");
                if (message.Trim() == string.Empty)
                {
                    message = "The transaction did not complete";
                }

                if (message.ToLower().StartsWith("duplicate"))
                {
                    result = true;
                    message = string.Empty;
                    approvalCode = approvalCode + "_Duplicate";
                }
            }

            return result;
        }//End of Method

        /// <summary>
        /// Returns true only when the clerk clicks OK. Closing the dialog any other way returns
        /// false.
        /// </summary>
        public static bool UserHasCompletedEMVProcess()
        {
            bool result = false;

            var statusStatement = new StringBuilder();
            statusStatement.AppendLine("Follow the card reader prompts to apply the payment.");
            statusStatement.AppendLine(string.Empty);
            statusStatement.AppendLine("When the device indicates payment is complete click OK to complete.");
            statusStatement.AppendLine(string.Empty);
            statusStatement.AppendLine("If the device indicates transaction has failed or been declined click CANCEL.");

            if (MessageBoxService.Show(statusStatement.ToString(), "Card Reader Active!", GenericMessageBoxButton.OkCancel, null) ==
                GenericMessageBoxResult.Ok)
            {
                result = true;
            }

            return result;
        }//End of Method

        /// <summary>
        /// Only informs the clerk and returns no choice. The caller then waits a second, longer
        /// time for the response file.
        /// </summary>
        public static void HasUserRemovedTheCard()
        {
            var statusStatement = new StringBuilder();

            statusStatement.AppendLine("A response from the card reader was not detected.");
            statusStatement.AppendLine(string.Empty);

            statusStatement.AppendLine("Please make sure ALL reader prompts have been answered AND card was removed from the reader before proceeding.");
            statusStatement.AppendLine(string.Empty);

            statusStatement.AppendLine("Record any messages on the reader for diagnostics.");
            statusStatement.AppendLine(string.Empty);

            statusStatement.AppendLine("Click OK when ready.");

            MessageBoxService.Show(statusStatement.ToString(), "Card Reader Active!", GenericMessageBoxButton.Ok, null);
        }//End of Method

        /// <summary>
        /// Makes up to ten attempts one second apart and stops as soon as the file is gone. The
        /// tenth failed attempt (i = 9) throws with the file name and the last error text.
        /// </summary>
        public static void DeleteWithRetry(string FilePathAndName)
        {
            //This process is called before NCounterListener is supposed to run.
            for (int i = 0; i < 10; ++i)
            {
                if (File.Exists(FilePathAndName) == false)
                {
                    break;
                }
                try
                {
                    File.Delete(FilePathAndName);
                }
                catch (Exception ex)
                {
                    if (i > 8)
                    {
                        throw new System.Exception("Error:  Unable to delete " + FilePathAndName + System.Environment.NewLine + ex.Message);
                    }
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }//End of Method

        /// <summary>
        /// Replaces the last four characters with "_BAK.XML", so "Response.xml" becomes
        /// "Response_BAK.XML". A copy made earlier under that name is overwritten.
        /// </summary>
        public static void MakeBackupOfXMLForDebuggingUsage(string FilePathAndName)
        {
            if (File.Exists(FilePathAndName) == true)
            {
                //Make a copy of output/input for Review
                var FilePathAndNameBackup = FilePathAndName.Substring(0, FilePathAndName.Length - 4) + "_BAK.XML";
                File.Copy(FilePathAndName, FilePathAndNameBackup, overwrite: true);
            }
        }//End of Method

        /// <summary>
        /// Save overwrites any existing file, and any error is passed on to the caller.
        /// </summary>
        public static void WriteRequesFile(XDocument xDocRequest, string outFile)
        {
            try
            {
                xDocRequest.Save(outFile);
            }
            catch
            {
                throw;
            }
        }//End of Method

        /// <summary>
        /// Waits up to about 10 seconds for the response. If none arrives, it shows the
        /// card-removal notice and then waits up to about 30 more seconds. A file that can't be
        /// read returns empty text, which LoadXml turns into null, so an unreadable or empty file
        /// is treated as no response and also ends in the exception.
        /// </summary>
        public static XDocument GetResponseXDocument(string PathAndFileName)
        {
            XDocument xRetVal = null;

            if (DoesFileExist(PathAndFileName, 10) == true)
            {
                xRetVal = LoadXml(ReadTextFile(PathAndFileName));
            }

            if (xRetVal == null)
            {
                HasUserRemovedTheCard();

                if (DoesFileExist(PathAndFileName, 30) == true)
                {
                    xRetVal = LoadXml(ReadTextFile(PathAndFileName));
                }
            }

            if (xRetVal == null)
            {
                var msg = "Error: Failed to get response from card reader." + System.Environment.NewLine;
                msg += "Verify setting CreditCardEMVResponseFilePath against path set in ..\\Program Files (x86)\\nCourt\\nCounterListenerService\\nCounterListenerService.exe.config";
                throw new System.Exception(msg);
            }

            return xRetVal;
        }

        /// <summary>
        /// Checks once per second for up to secondsToWait attempts and sleeps only after a miss.
        /// With zero, it returns false at once without checking.
        /// </summary>
        private static bool DoesFileExist(string PathAndFileName, int secondsToWait = 10)
        {
            bool retVal = false;
            int count = 0;

            while (retVal == false && count < secondsToWait)
            {
                if (File.Exists(PathAndFileName) == true)
                {
                    retVal = true;
                }
                else
                {
                    System.Threading.Thread.Sleep(1000);
                }
                ++count;
            }
            return retVal;
        }//End of Method

        /// <summary>
        /// Makes up to ten read attempts one second apart, for example while the listener still
        /// holds the file. If all attempts fail, it returns an empty string rather than throwing.
        /// </summary>
        private static string ReadTextFile(string PathAndFileName)
        {
            string retVal = string.Empty;
            int count = 0;
            bool isLoaded = false;
            while (count < 10 & isLoaded == false)
            {
                try
                {
                    ++count;
                    retVal = System.IO.File.ReadAllText(PathAndFileName);
                    isLoaded = true;
                }
                catch
                {
                    System.Threading.Thread.Sleep(1000);
                }
            }

            return retVal;
        }//End of Method

        public static void CreateDirectory(string dirName)
        {
            // The path is trimmed first, so padding in the setting does not create a folder with a
            // space in its name.
            dirName = dirName.Trim();
            if (Directory.Exists(dirName) == false)
            {
                Directory.CreateDirectory(dirName);
            }
        }//End of Method

        /// <summary>
        /// The template defines the Charge elements that CreateRequestXML_nCounterListenerService
        /// fills. A field added there must also be added here, or SetValue throws.
        /// </summary>
        public static string GetRequestXML_nCounterListenerService()
        {
            var xRetVal = new StringBuilder();
            xRetVal.AppendLine(@"<?xml version= _DQ_1.0_DQ_?>");
            xRetVal.AppendLine(@"<SendCitation>");
            xRetVal.AppendLine(@"<nCourtUploadTransaction>");
            xRetVal.AppendLine(@"<Charge>");
            xRetVal.AppendLine(@"<User>");
            xRetVal.AppendLine(@"</User>");
            xRetVal.AppendLine(@"<Password></Password>");
            xRetVal.AppendLine(@"<ItemNumber></ItemNumber>");
            xRetVal.AppendLine(@"<Amount></Amount>");
            xRetVal.AppendLine(@"<Description></Description>");
            xRetVal.AppendLine(@"<FirstName></FirstName>");
            xRetVal.AppendLine(@"<LastName></LastName>");
            xRetVal.AppendLine(@"<Address></Address>");
            xRetVal.AppendLine(@"<City></City>");
            xRetVal.AppendLine(@"<State></State>");
            xRetVal.AppendLine(@"<Zip></Zip>");
            xRetVal.AppendLine(@"<UDFIELD1></UDFIELD1>");
            xRetVal.AppendLine(@"</Charge>");
            xRetVal.AppendLine(@"</nCourtUploadTransaction>");
            xRetVal.AppendLine(@"</SendCitation>");

            //To Handle double quote in best way a place holder was created for those characters.
            return xRetVal.ToString().Replace("_DQ_", "\"");
        }//End of Method



    }
}
