using Landmark.Domain.MainModule;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.AR;
using Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.AP;
using System.ServiceModel;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport.PELVITIX.PA;
using System.IO;
using System.Text;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using System.Xml;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport
{
    public class ARAPFinanceExportProvider : IFinanceExportProvider
    {
        private IDocumentRepository _documentRepository;
        private IReceiptPaymentRepository _receiptPaymentRepository;
        private IRefundRepository _refundRepository;
        private IGlobalRepository _globalRepository;
        private IAgentRepository _agentRepository;
        private LandmarkConnection _connection;

        public ARAPFinanceExportProvider(LandmarkConnection connection, IDocumentRepository documentRepository, IRefundRepository refundRepository, 
            IGlobalRepository globalRepository, IReceiptPaymentRepository receiptPaymentRepository, IAgentRepository agentRepository)
        {
            _documentRepository = documentRepository;
            _refundRepository = refundRepository;
            _globalRepository = globalRepository;
            _receiptPaymentRepository = receiptPaymentRepository;
            _agentRepository = agentRepository;
            _connection = connection;
        }    

        public static System.ServiceModel.Channels.Binding GetBinding(string endpoint)
        {
            return PELVITIXHelper.GetCustomBinding_ARAP(endpoint);
        }

        private enum ExportType
        {
            AR,
            AP,
            PA,
            ARB1,
            ARB3
        }

	public string Submit(DataSet dataSet, string url, string username, string password)
        {
            List<string> resultMessage = new List<string>();
            try
            {
                // Table 0, row 0 must hold a FinanceExportType that parses to an ExportType name,
                // or Enum.Parse throws. ARB1 and ARB3 parse but match no case here, so
                // exportObject stays null and nothing is sent.
                var export = (ExportType)Enum.Parse(typeof(ExportType), Convert.ToString(dataSet.Tables[0].Rows[0]["FinanceExportType"]));
                var dt = dataSet.Tables[1];

                if (dt.Rows.Count > 0)
                {
                    // save to file location with timestamp
                    var exportedFilename = "";

                    // The batch file is written only in "FILE" mode and only when a folder is
                    // chosen. If a handler failed and returned null, no file is written.
                    if (export != ExportType.AR && url.Equals("FILE", StringComparison.CurrentCultureIgnoreCase))
                    {
                        var folderBrowserDialog1 = new FolderBrowserDialog();
                        if(folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                            exportedFilename = folderBrowserDialog1.SelectedPath;

                        if (string.IsNullOrWhiteSpace(exportedFilename))
                        {
                            resultMessage.Add("The export was cancelled. No records were marked as exported.");
                            return string.Join(Environment.NewLine, resultMessage);
                        }
                    }

                    object exportObject = null;
                    
                    switch (export)
                    {
                        case ExportType.AR:
                            exportObject = HandleBatchAR(dt, resultMessage, url, username, password);
                            break;

                        case ExportType.AP:
                            exportObject = HandleBatchAP(dt, resultMessage, url, username, password);
                            break;

                        case ExportType.PA:
                            exportObject = HandleBatchPA(dt, resultMessage, url, username, password);
                            break;
                    }

                    //FINANCE doesn't support the AR export zipped so there's no sense in 
                    //saving it. Just upload it to PELVITIX and mark it as exported in Landmark.
                    if (export != ExportType.AR)
                    {
                        if (!string.IsNullOrWhiteSpace(exportedFilename) && exportObject != null)
                        {
                            var fileName = export.ToString() + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                            File.WriteAllText(Path.Combine(exportedFilename,fileName+".xml"), GetXML(exportObject, exportObject.GetType(), export));
                        }
                    }                    
                }
                else
                {
                    resultMessage.Add("The export did not return any results.");
                }

            }
            finally
            {
                // The commit runs even when an exception escapes. This persists the refund and
                // document changes marked with Modify, since those update methods do not commit
                // themselves.
                _documentRepository.UnitOfWork.CommitAndRefreshChanges();
            }            
            
            return string.Join(Environment.NewLine, resultMessage);
        }

        /// <summary>
        /// Sends the AR root element to the ar001 service unless url is "FILE". When a save
        /// directory is given, it also writes a copy to disk. It returns true only when something
        /// was sent or saved. A non-"success" status or a null response throws, and so does a file
        /// error.
        /// </summary>
        private bool SubmitAR(PELVITIX.AR.RootElement ar, string url, string username, string password, ExportType exportType, string saveDirectory, string fileId)
        {
            // errors will throw out of the submission process
            var success = false;

            if (!url.Equals("FILE", StringComparison.CurrentCultureIgnoreCase))
            {
                var binding = GetBinding(url);

                var response = (ar001CustAndInvoicesInbdResponse)null;
                using (var proxy = new ar001CustAndInvoicesInbdBpClient(binding, new EndpointAddress(url)))
                {
                    proxy.ClientCredentials.UserName.UserName = username;
                    proxy.ClientCredentials.UserName.Password = password;
                    proxy.Endpoint.EndpointBehaviors.Add(new MessageBehavior(username, password));
                    response = proxy.process(ar);

                    if (response != null)
                    {
                        if (string.Equals("success", response.Status, StringComparison.CurrentCultureIgnoreCase))
                        {
                            success = true;
                        }
                        else
                        {
                            throw new Exception(response.Message);
                        }
                    }
                    else
                    {
                        throw new Exception("Empty response received from ar001 service.");
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(saveDirectory))
            {
                try
                {
                    SaveExportToFile(ar, exportType, saveDirectory, fileId);
                    // A successful file save alone counts as success. This is what lets "FILE"
                    // mode still mark receipts and agents as exported.
                    success = true;
                }
                catch
                {
                    // let this error escape for flow control
                    throw;
                }
            }
            return success;
        }

        private List<PELVITIX.AR.RootElementRecordsB1> GetDistinctRecordsARB1(DataTable dt)
        {
            var records = new List<PELVITIX.AR.RootElementRecordsB1>();
            var seenB1Keys = new HashSet<string>();
            foreach(var row in dt.AsEnumerable())
            {
                var record = new PELVITIX.AR.RootElementRecordsB1();
                // The concatenated B1 values form the duplicate key. Two rows with identical B1
                // columns collapse into one B1 record, and the first one seen wins.
                var result = SetProperties(row, record, "B1");

                // consecutive checks exactly identical to the first apparently in a single payment
                // will not generate a new outer record (B1)
                if (!seenB1Keys.Contains(result))
                {
                    seenB1Keys.Add(result);
                    records.Add(record);
                }
            }
            return records;
        }

        private Dictionary<int, PELVITIX.AR.RootElementRecordsB3> GetRecordsARB3(DataTable dt)
        {
            var b3Dict = new Dictionary<int, PELVITIX.AR.RootElementRecordsB3>();
            foreach(var row in dt.AsEnumerable())
            {
                // ReceiptPaymentId is the dictionary key, so two rows with the same receipt
                // payment id throw from Add. That exception is caught by HandleARB3 and reported
                // as one error for the whole B3 batch.
                var kvpKey = Convert.ToInt32(row["ReceiptPaymentId"]);
                var b3 = new PELVITIX.AR.RootElementRecordsB3();
                SetProperties(row, b3, "B3");
                b3Dict.Add(kvpKey, b3);
            }

            return b3Dict;
        }

        private List<string> SubmitRecordsARB3(Dictionary<int, PELVITIX.AR.RootElementRecordsB3> b3Dict, string pHeader,
                                                string url, string username, string password, string saveDirectory)
        {
            var resultMessage = new List<string>();
            var name = "AR B3 export";

            // sending the AR(comprised of B3s now) ASAP after the finance export process assures that two export batches
            // won't fall on the same datetime header (seconds granularity), which would cause an error on the Oracle side.
            // -- however, it's still possible to slip thru if the import on the PELVITIX side catches the seconds as exported
            // are the same, some will be lost in the import
            var header = pHeader;
            // The B3 header is moved one second past the header it was given, so it never carries
            // the same timestamp as the B1 header. AddSecondToHeader may block until that second
            // has actually arrived.
            header = AddSecondToHeader(header);   // close the window between B1 and B3 piecewise export

            // AMOUNT is a string on the record and is parsed with the current culture. For
            // example, three receipts of 10.00, 5.50 and 4.50 give the footer
            // "FTR,3,20.00,0,0,0,0". A non-numeric amount throws before anything is sent.
            var total = b3Dict.Values.Sum(x => Convert.ToDecimal(x.AMOUNT));
            var count = b3Dict.Count();

            var ar = new PELVITIX.AR.RootElement();
            var hdr = new PELVITIX.AR.RootElementHDR() { HEADER = header };
            var ftr = new PELVITIX.AR.RootElementFTR() { FOOTER = string.Format("FTR,{0},{1},0,0,0,0", count, total)};
            ar.HDR = hdr;
            ar.FTR = ftr;
            ar.Records = new PELVITIX.AR.RootElementRecords() { B3 = b3Dict.Values.ToArray() };

            bool success;
            try
            {
                // if any error, exception will escape from all the way from SubmitAR
                success = SubmitAR(ar, url, username, password, ExportType.ARB3, saveDirectory, count.ToString());

                if (success)
                {
                    // mark all receipts as 'Exported' in Landmark.
                    foreach (var id in b3Dict.Keys)
                    {
                        this.UpdateReceiptPaymentAsExported(id);
                        resultMessage.Add(string.Format("{0} for receipt payment {1}: success", name, id));
                    }
                }
                else
                {
                    resultMessage.Add(name + ": error");
                }
            }
            catch(Exception ex)
            {
                resultMessage.Add(name + " encountered an error: " + ex.Message);
            }

            return resultMessage;
        }

        // refactored from old written source to create one entire top down export for a given customer
        private List<string> SubmitRecordsARB1(List<PELVITIX.AR.RootElementRecordsB1> b1s, string pHeader, 
                                        string url, string username, string password, string saveDirectory)
        {
            var resultMessage = new List<string>();
            var name = "AR B1 export for customer";

            var header = pHeader;

            // submit a single export per customer for ease of debug on PELVITIX side
            // however, this violates constraint that only one header be generated for each
            // Oracle import job ... this is only lasting solution
            foreach (var b1 in b1s)
            {
                var customerName = b1.CUSTOMER_NAME;
                var id = b1.ORIG_SYSTEM_CUSTOMER_REF;

                // ORIG_SYSTEM_CUSTOMER_REF must parse as a positive agent id. If it does not, the
                // customer is skipped rather than sent, because the exported flag could never be
                // recorded against an agent.
                int agentId = 0;
                int.TryParse(id, out agentId);

                bool isAlreadyExported = false;

                if (agentId <= 0)
                {
                    resultMessage.Add(name + " " + customerName + " suppressed: invalid agentid.");
                    continue;
                }
                
                // check if agent has been "exported" already, if so - protect uploading AR2 twice? -- may interfere w/ test
                var agent = _agentRepository.ById(agentId);
                // Agents already flagged as exported are not sent again. The flag is set and
                // committed right after each successful send, so a rerun of the same batch skips
                // them.
                if (agent?.Exported == true) isAlreadyExported = true;

                if (isAlreadyExported)
                {
                    resultMessage.Add(name + " " + customerName + " suppressed: agent has already been exported.");
                    continue;
                }
                
                try
                {
                    // close the window between separate AR2 batch exports
                    header = AddSecondToHeader(header);

                    var ar = new PELVITIX.AR.RootElement();
                    var hdr = new PELVITIX.AR.RootElementHDR() { HEADER = header };
                    // The B1-only footer always counts one record with a zero amount, because each
                    // submission carries exactly one customer and no invoice lines.
                    var ftr = new PELVITIX.AR.RootElementFTR() { FOOTER = "FTR,1,0.00,0,0,0,0" };
                    ar.HDR = hdr;
                    ar.FTR = ftr;

                    var count = 1;
                    ar.Records = new PELVITIX.AR.RootElementRecords() { B1 = new PELVITIX.AR.RootElementRecordsB1[count] };

                    // there can only be one B1 record since this is now a customer top-down export
                    ar.Records.B1[0] = b1;

                    var success = SubmitAR(ar, url, username, password, ExportType.ARB1, saveDirectory, id);
                    if (success)
                    {
                        resultMessage.Add(name + " " + customerName + ": success");

                        //update export flag on agent record, as initial "export dummy crediting"
                        if (agent != null)
                        {
                            agent.Exported = true;
                            _agentRepository.Modify(agent);
                            // This commits per customer, so agents exported earlier in the loop
                            // stay flagged even if a later customer fails.
                            _agentRepository.UnitOfWork.CommitAndRefreshChanges();
                        }
                    }
                    else
                    {
                        resultMessage.Add(name + " " + customerName + ": error");
                    }
                }
                catch(Exception ex)
                {
                    // you don't want an inner record error bubbling all the way up - i.e preventing
                    // the other successful customer uploads - this weird behavior was occurring
                    // in version .7
                    resultMessage.Add(name + " " + customerName + " encountered an error: " + ex.Message);
                }
            }

            return resultMessage;
        }

        private string GetFileSaveDirectory()
        {
            string saveDirectory = "";
            var folderBrowserDialog1 = new FolderBrowserDialog();
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                saveDirectory = folderBrowserDialog1.SelectedPath;
    
            return saveDirectory;
        }

        // single full pipe AR export checkpoint (ARB1 and ARB3)
        private void SaveExportToFile(object exportObject, ExportType exportType, string directory, string fileId)
        {
            // allow it to prompt if needed
            if (string.IsNullOrWhiteSpace(directory)) directory = GetFileSaveDirectory();

            // save to file location with timestamp
            if (!string.IsNullOrWhiteSpace(directory) && exportObject != null)
            {
                // add the agent id to the file name, so that we can reconstruct from ledger if needed
                var fileName = exportType.ToString() + "_" + fileId + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                File.WriteAllText(Path.Combine(directory, fileName + ".xml"), GetXML(exportObject, exportObject.GetType(), exportType));
            }
        }

        private List<string> HandleARB1(DataTable dt, string header, string url, string username, string password, string saveDirectory)
        {
            List<string> resultMessage = null;
            try
            {
                if (dt?.Rows?.Count > 0)
                {
                    // must be one B1 per customer export so that each export has a unique invoice header
                    // get all the distinct records below the outer header record
                    List<PELVITIX.AR.RootElementRecordsB1> b1s = this.GetDistinctRecordsARB1(dt);
                    
                    resultMessage = this.SubmitRecordsARB1(b1s, header, url, username, password, saveDirectory);
                }
            }
            catch (Exception ex)
            {
                resultMessage = new List<string>() { "AR B1 export error encountered: " + ex.Message };
            }

            return resultMessage;
        }

        private List<string> HandleARB3(DataTable dt, string header, string url, string username, string password, string saveDirectory)
        {
            List<string> resultMessage = null;
            try
            {
                if (dt?.Rows?.Count > 0)
                {
                    // get B3 records for each main export and place them back into reverse mapping (keyvaluepair) for receiptid, so 
                    // when we update as exported, we can update on receiptid
                    var b3Dict = this.GetRecordsARB3(dt);

                    resultMessage = this.SubmitRecordsARB3(b3Dict, header, url, username, password, saveDirectory);
                }
            }
            catch (Exception ex)
            {
                resultMessage = new List<string>() { "AR B3 export error encountered: " + ex.Message };
            }

            return resultMessage;
        }

        // makes it possible to overcome the Oracle import header granularity issue 
        private string ZeroOutHeaderSeconds(string header)
        {
            var result = string.Empty;

            // split up result
            var split = header.Split(',');

            // Uses the same nine-field rule as AddSecondToHeader. Any other shape returns an empty
            // string. An unparseable timestamp yields 0001-01-01 00:00:00.
            if (split?.Length == 9)
            {
                // get current datetime signature
                var datetimeString = split[7];

                DateTime dateTimeStamp = DateTime.MinValue;
                DateTime.TryParse(datetimeString, out dateTimeStamp);

                // zero out the seconds
                var newDateTime = new DateTime(dateTimeStamp.Year, dateTimeStamp.Month, dateTimeStamp.Day,
                                                   dateTimeStamp.Hour, dateTimeStamp.Minute, 0);

                // rebuild string
                result = split[0] + "," + split[1] + "," + split[2] + "," + split[3] + "," + split[4] + "," +
                                            split[5] + "," + split[6] + "," + newDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "," + split[8];
            }

            return result;

        }

        /*
        HDR - Record Type, 'HDR'
        9918 - Batch Source
        Set of books name
        Client Name
        Financials - Group Name
        9918_AR_INVOICES - Customer Invoice File Name/ Title used for Reporting
        GENERIC_ASHOA_FILE (or) CREDITMEMO_SOURCE_FILE Or RETURNS_SOURCE_FILE
        yyyy-MM-dd HH:mm:ss - Invoice Generation Time (in UTC, indicate Invoice creation Time/ Time input generated)
        Landmark - Source system
        The time is kept in the 24 hour format. So 2005-02-23 23:00:00 is correct, but 2005-02-23 11:00:00 is incorrect.
        Additionally time in between the date separator and time should be a space.
        */
        private string AddSecondToHeader(string header)
        {
            var result = string.Empty;

            // split up result
            var split = header.Split(',');
            
            if(split?.Length == 9)
            {
                // get current datetime signature
                var datetimeString = split[7];

                DateTime dateTimeStamp = DateTime.MinValue;
                DateTime.TryParse(datetimeString, out dateTimeStamp);

                // add 1 second
                dateTimeStamp = dateTimeStamp.AddSeconds(1);

                // if we happened to reach this boundary - the next second, or if the B1 doesn't export ahead of the B3 (atomic passing)...
                var now = DateTime.Now;
                // If adding the second pushes the stamp past the local clock, the thread sleeps
                // for the gap. This keeps the header from claiming a time that has not happened
                // yet. For example, a stamp of 10:00:05 checked at 10:00:04.300 sleeps for about
                // 700 ms.
                if(dateTimeStamp > now)
                {
                    // .. sleep for the difference
                    System.Threading.Thread.Sleep(Convert.ToInt32(dateTimeStamp.Subtract(now).TotalMilliseconds));
                }

                // rebuild string
                result = split[0] + "," + split[1] + "," + split[2] + "," + split[3] + "," + split[4] + "," +
                                            split[5] + "," + split[6] + "," + dateTimeStamp.ToString("yyyy-MM-dd HH:mm:ss") + "," + split[8];
            }

            return result;

        }

        private string GetHeaderAR(DataTable dt)
        {
            string header = null;

            if (dt?.Rows?.Count > 0)
            {
                var row = dt.Rows[0];
               
                if (row.Table.Columns.Contains("HDR_HEADER"))
                    header = Convert.ToString(row["HDR_HEADER"]);

                // Runs even when the column is missing. A null header then reaches header.Split
                // and throws, and HandleBatchAR turns that into an AR export error message.
                header = this.ZeroOutHeaderSeconds(header);
            }

            return header;
        }
        
        // stamps the header with the time of export so the B1 and B3 headers don't overlap/pass on the Oracle side
        // which sometimes happens in the test environments
        private string GetHeaderWithDateTimeAR(string header, DateTime dt)
        {
            var result = string.Empty;

            // split up result
            var split = header.Split(',');

            // Returns an empty string when the header does not have nine fields. Every later
            // header built from it is then empty too.
            if (split?.Length == 9)
            {
                result = split[0] + "," + split[1] + "," + split[2] + "," + split[3] + "," + split[4] + "," +
                                           split[5] + "," + split[6] + "," + dt.ToString("yyyy-MM-dd HH:mm:ss") + "," + split[8];
            }

            return result;
        }

        private object HandleBatchAR(DataTable dt, List<string> resultMessage, string url, string username, string password)
        {            
            try
            {
                var saveDirectory = "";
                var save = false;

                if (string.Equals(url, "file", StringComparison.CurrentCultureIgnoreCase))
                {
                    save = true;
                }
                else
                {
                    // Outside "FILE" mode the user chooses whether to keep local XML copies.
                    // Answering No leaves saveDirectory empty, and nothing is written.
                    save = MessageBox.Show("Would you like to save local copies of the export content?", "Landmark", MessageBoxButtons.YesNo) == DialogResult.Yes;
                }

                if(save)
                {
                    saveDirectory = GetFileSaveDirectory();
                }

                int agentCount = dt.Rows.Count;
                
                string header = GetHeaderAR(dt);

                // do the B1 first
                var b1DateTime = DateTime.Now;
                // Both B1 and B3 are built from the same rows of dt. Each row supplies its
                // customer (B1_ columns) and its receipt (B3_ columns).
                header = GetHeaderWithDateTimeAR(header, b1DateTime);
                List<string> b1Result = HandleARB1(dt, header, url, username, password, saveDirectory);
                resultMessage.AddRange(b1Result);

                // send the B3s ASAP
                var b3DateTime = DateTime.Now;

                // catch passing on Oracle side (where B3 < B1 datetime header)
                var span = b3DateTime.Subtract(b1DateTime);
                var spanSeconds = span.TotalSeconds;
                // If the B1 phase took at least one second per row, the thread sleeps for as long
                // again, and the B3 time is re-read afterwards. For example, 5 rows and 7 s of B1
                // work gives a 7 s sleep.
                if (spanSeconds >= agentCount)
                {
                    System.Threading.Thread.Sleep(Convert.ToInt32(span.TotalMilliseconds));
                    b3DateTime = DateTime.Now;
                }

                // do not need to worry about suppressed B1s - there's no need to catch walk away receipts afterwards because
                // if there were any suppression()s, the whole export will be suppressed
                header = GetHeaderWithDateTimeAR(header, b3DateTime);
                List<string> b3Result = HandleARB3(dt, header, url, username, password, saveDirectory);
                resultMessage.AddRange(b3Result);
            }
            catch (Exception ex)
            {
                resultMessage.Add("AR export error: " + ex.Message);
                // AR always returns null, so Submit never writes a batch file for AR. Any AR files
                // come from SaveExportToFile.
                return null;
            }

            return null;
        }

        private object HandleAR(DataRow row, List<string> resultMessage, string url, string username, string password)
        {
            // Need to build the element from the fields of the ARAP dataset.
            try
            {
                //Set Headers
                var record = new PELVITIX.AR.RootElement();
                var header = new PELVITIX.AR.RootElementHDR();
                if (row.Table.Columns.Contains("HDR_HEADER"))
                    header.HEADER = Convert.ToString(row["HDR_HEADER"]);
                record.HDR = header;

                //Set Contents
                record.Records = new PELVITIX.AR.RootElementRecords();
                record.Records.B1 = new PELVITIX.AR.RootElementRecordsB1[1];
                record.Records.B1[0] = new PELVITIX.AR.RootElementRecordsB1();
                SetProperties(row, record.Records.B1[0], "B1");

                record.Records.B2 = new PELVITIX.AR.RootElementRecordsB2[1];
                record.Records.B2[0] = new PELVITIX.AR.RootElementRecordsB2();
                SetProperties(row, record.Records.B2[0], "B2");

                record.Records.B3 = new PELVITIX.AR.RootElementRecordsB3[1];
                record.Records.B3[0] = new PELVITIX.AR.RootElementRecordsB3();
                SetProperties(row, record.Records.B3[0], "B3");

                //Set Footer
                var footer = new PELVITIX.AR.RootElementFTR();
                if (row.Table.Columns.Contains("FTR_FOOTER"))
                    footer.FOOTER = Convert.ToString(row["FTR_FOOTER"]);
                record.FTR = footer;

                //Get ReceiptPaymentId to use to update local record on success.
                var receiptPaymentId = Convert.ToInt32(row["ReceiptPaymentId"]);

                //Handle sending object
                if (!url.Equals("FILE", StringComparison.CurrentCultureIgnoreCase))
                {
                    var binding = GetBinding(url);

                    //Occurs here because I found that this was really slow if there are many receipt payments.
                    var response = (ar001CustAndInvoicesInbdResponse)null;
                    using (var proxy = new ar001CustAndInvoicesInbdBpClient(binding, new EndpointAddress(url)))
                    {
                        proxy.ClientCredentials.UserName.UserName = username;
                        proxy.ClientCredentials.UserName.Password = password;
                        proxy.Endpoint.EndpointBehaviors.Add(new MessageBehavior(username, password));
                        response = proxy.process(record);

                        if (response != null)
                        {
                            if (string.Equals("success", response.Status, StringComparison.CurrentCultureIgnoreCase))
                            {
                                var result = UpdateReceiptPaymentAsExported(receiptPaymentId);
                                resultMessage.Add(result);
                            }
                            else
                            {
                                throw new Exception(response.Message);
                            }
                        }
                        else
                        {
                            throw new Exception("Empty response received from ar001 service.");
                        }
                    }
                }
                else
                {
                    //Update local record.
                    var result = UpdateReceiptPaymentAsExported(receiptPaymentId);
                    resultMessage.Add(result);
                }

                return record;
            }
            catch (Exception)
            {
                //Case where the record may not have the ReceiptPaymentId
                var receiptPaymentId = 0;
                try
                {
                    receiptPaymentId = Convert.ToInt32(row["ReceiptPaymentId"]);
                }
                catch { }

                //Avoid error because receipt payment was not submitted.
                resultMessage.Add(string.Format("ReceiptPaymentId: {0} successfully submitted.", receiptPaymentId));
                // A failure here is reported with the "successfully submitted" wording, and the
                // receipt is not marked as exported.
                return null;
            }
        }

        //Finance team wants us to update our local record immediately.
        private string UpdateReceiptPaymentAsExported(long receiptPaymentId)
        {
            // If no receipt payment matches the id, FirstOrDefault returns null and StartTracking
            // throws. Each call commits immediately, so receipts marked earlier in a batch stay
            // marked.
            var receiptPayment = _receiptPaymentRepository.GetFilteredElements(x => x.Id == receiptPaymentId).FirstOrDefault();
            receiptPayment.StartTracking();
            receiptPayment.Status = "EXPORTED";
            _receiptPaymentRepository.Modify(receiptPayment);
            _receiptPaymentRepository.UnitOfWork.CommitAndRefreshChanges();

            return string.Format("Receipt Payment Id: {0} successfully submitted.", receiptPaymentId);
        }

        //Finance team wants us to update our local record immediately.
        private string UpdateRefundAsExported(int refundId)
        {
            // Only Modify is called here. The change is saved by the commit in Submit's finally
            // block.
            Refund refund = _refundRepository.ById(refundId);

            //Export date represents the date it was uploaded to FINANCE. No need to mark refund as EXPORTED.
            refund.ExportDate = _globalRepository.GetCurrentDateTime();
            refund.ExportByUserId = _connection.LoggedInUser().Id;

            _refundRepository.Modify(refund);

            return string.Format("Refund Id: {0} successfully submitted.", refundId);
        }

        private object HandleBatchAP(DataTable dt, List<string> resultMessage, string url, string username, string password)
        {
            try
            {
                // The way this is currently working, we can accumulate a list of ids that we'll message back out 
                // in case the XML export fails. It's a temp solution that will work as written. Will address if time permits.

                //Build the XML
                var result = new PELVITIX.AP.RootElement();
                var header = new PELVITIX.AP.RootElementHDR();
                var dr = dt.Rows[0];

                if (dr.Table.Columns.Contains("HDR_HEADER"))
                    header.HEADER = Convert.ToString(dr["HDR_HEADER"]);
                result.HDR = header;

                var footer = new PELVITIX.AP.RootElementFTR();
                if (dr.Table.Columns.Contains("FTR_FOOTER"))
                    footer.FOOTER = Convert.ToString(dr["FTR_FOOTER"]);
                result.FTR = footer;

                result.B1 = new PELVITIX.AP.RootElementB1[dt.Rows.Count];

                //Must collect refundIds to use for updating local copy.
                var i = 0;
                var refundIds = new List<int>();
                var hasRefund = false;
                foreach (DataRow row in dt.AsEnumerable())
                {
                    var refundId = Convert.ToInt32(row["RefundId"]);
                    // Ids are collected before sending, and none are marked until the service
                    // replies "success". On any failure, every id in the batch is reported in the
                    // error message instead.
                    refundIds.Add(refundId); //Used later for updating the refund as EXPORTED.
                    hasRefund = false;

                    //Check whether the row is a REET refund
                    if (row.Table.Columns.Contains("CheckType"))
                        hasRefund = (row["CheckType"]?.ToString() ?? "").Trim().ToLower() == "reet refund";

                    result.B1[i] = new PELVITIX.AP.RootElementB1();
                    SetProperties(row, result.B1[i], "B1");

                    result.B1[i].B2s = new PELVITIX.AP.RootElementB1B2[1];
                    if(hasRefund)
                    {
                        // we check to see if each B2..B6 amount has a value greater than zero
                        // if yes, we add.
                        var b2Index = 0;
                        // Only columns B2_ through B6_ with an Amount above zero become lines. A
                        // null or missing amount counts as zero. If no amount is positive, B2s
                        // stays a single-slot array holding null.
                        for (var b2i = 2; b2i < 7; b2i++)  // checks B2 thru B6
                        {
                            var b2Name = "B" + b2i.ToString();
                            var bAmount = default(decimal);

                            if (!row.IsNull(b2Name + "_Amount")) bAmount = Convert.ToDecimal(row[b2Name + "_Amount"]);

                            if (bAmount > 0)
                            {
                                // to initially set value for an inner record - this is the big bailout for the odd refundId case
                                if (b2Index > 0)
                                {
                                    var b2s = result.B1[i].B2s;
                                    // The array starts with one slot and grows by one for each
                                    // positive amount after the first. For example, positive B2
                                    // and B4 amounts give two lines, numbered 1 and 2.
                                    Array.Resize(ref b2s, b2Index + 1);
                                    result.B1[i].B2s = b2s;
                                }
                                result.B1[i].B2s[b2Index] = new PELVITIX.AP.RootElementB1B2();
                                SetProperties(row, result.B1[i].B2s[b2Index], b2Name);
                                // LINE_NUMBER follows the position among the lines that were kept,
                                // not the B column number. So B4 becomes line 2 when B3 is zero.
                                result.B1[i].B2s[b2Index].LINE_NUMBER = (b2Index + 1).ToString(); // PELVITIX to use this as index, not ATTRIBUTE1
                                b2Index++;
                            }
                        }
                    }
                    else
                    {
                        result.B1[i].B2s[0] = new PELVITIX.AP.RootElementB1B2();
                        SetProperties(row, result.B1[i].B2s[0], "B2");
                    }

                    i++;
                }

                if (!url.Equals("FILE", StringComparison.CurrentCultureIgnoreCase))
                {
                    var binding = GetBinding(url);

                    //Occurs here because I found that this was really slow if there are many receipt payments.
                    var response = (ap001APInvoicesIntfInbResponse)null;
                    using (var proxy = new ap001APInvoicesIntfInbdBpClient(binding, new EndpointAddress(url)))
                    {
                        proxy.ClientCredentials.UserName.UserName = username;
                        proxy.ClientCredentials.UserName.Password = password;
                        proxy.Endpoint.EndpointBehaviors.Add(new MessageBehavior(username, password));
                        response = proxy.process(result);

                        if (response != null)
                        {
                            if (string.Equals("success", response.Status, StringComparison.CurrentCultureIgnoreCase))
                            {
                                foreach (var refundId in refundIds)
                                {
                                    var res = UpdateRefundAsExported(refundId);
                                    resultMessage.Add(res);
                                }
                            }
                            else
                            {
                                throw new Exception(response.Message);
                            }
                        }
                        else
                        {
                            throw new Exception("Empty response received from ap001 service.");
                        }
                    }
                }
                else
                {
                    foreach (var refundId in refundIds)
                    {
                        var response = UpdateRefundAsExported(refundId);
                        resultMessage.Add(response);
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                //Case where the record may not have the RefundId
                List<int> refundIds = new List<int>();
                foreach (DataRow row in dt.AsEnumerable())
                {
                    int refundId = 0;
                    try
                    {
                        refundId = Convert.ToInt32(row["RefundId"]);
                        refundIds.Add(refundId);
                    }
                    catch { }
                }

                //Collect the ids so that user can identify which refunds were affected
                resultMessage.Add("Refund Ids: " + string.Join(", ", refundIds) + " error: " + ex.ToString());
                return null;
            }
        }

        private object HandleAP(DataRow row, List<string> resultMessage, string url, string username, string password)
        {
            // Need to build the element from the fields of the ARAP dataset.
            try
            {
                //Set Headers
                var record = new PELVITIX.AP.RootElement();
                var header = new PELVITIX.AP.RootElementHDR();
                if (row.Table.Columns.Contains("HDR_HEADER"))
                    header.HEADER = Convert.ToString(row["HDR_HEADER"]);
                record.HDR = header;

                //Set Contents
                record.B1 = new PELVITIX.AP.RootElementB1[1];
                record.B1[0] = new PELVITIX.AP.RootElementB1();
                SetProperties(row, record.B1[0], "B1");

                record.B1[0].B2s = new PELVITIX.AP.RootElementB1B2[1];
                record.B1[0].B2s[0] = new PELVITIX.AP.RootElementB1B2();
                SetProperties(row, record.B1[0].B2s[0], "B2");

                //Set Footer
                var footer = new PELVITIX.AP.RootElementFTR();
                if (row.Table.Columns.Contains("FTR_FOOTER"))
                    footer.FOOTER = Convert.ToString(row["FTR_FOOTER"]);
                record.FTR = footer;

                //Get Id to use to update local record on success.
                var refundId = Convert.ToInt32(row["RefundId"]);

                //Handle sending object
                if (!url.Equals("FILE", StringComparison.CurrentCultureIgnoreCase))
                {
                    var binding = GetBinding(url);

                    //Occurs here because I found that this was really slow if there are many receipt payments.
                    var response = (ap001APInvoicesIntfInbResponse)null;
                    using (var proxy = new ap001APInvoicesIntfInbdBpClient(binding, new EndpointAddress(url)))
                    {
                        proxy.ClientCredentials.UserName.UserName = username;
                        proxy.ClientCredentials.UserName.Password = password;
                        proxy.Endpoint.EndpointBehaviors.Add(new MessageBehavior(username, password));
                        response = proxy.process(record);

                        if (response != null)
                        {
                            if (string.Equals("success", response.Status, StringComparison.CurrentCultureIgnoreCase))
                            {
                                var result = UpdateRefundAsExported(refundId);
                                resultMessage.Add(result);
                            }
                            else
                            {
                                throw new Exception(response.Message);
                            }
                        }
                        else
                        {
                            throw new Exception("Empty response received from ap001 service.");
                        }
                    }
                }
                else
                {
                    //Update local record.
                    var result = UpdateRefundAsExported(refundId);
                    resultMessage.Add(result);
                }

                return record;
            }
            catch (Exception ex)
            {
                //Case where the record may not have the RefundId
                var refundId = 0;
                try
                {
                    refundId = Convert.ToInt32(row["RefundId"]);
                }
                catch { }

                resultMessage.Add(string.Format("RefundId: {0} error: {1}", refundId, ex.ToString()));
                return null;
            }
        }

        //Finance team wants us to update our local record immediately.
        private string UpdateDocumentAsExported(int documentId)
        {
            // A missing document makes StartTracking throw. BitField1 = true is the exported flag,
            // and it is saved by the commit in Submit.
            var document = _documentRepository.GetFilteredElements(x => x.Id == documentId).FirstOrDefault();
            document.StartTracking();
            document.BitField1 = true;
            _documentRepository.Modify(document);

            return string.Format("Document Id: {0} successfully submitted.", documentId);
        }

        private object HandleBatchPA(DataTable dt, List<string> resultMessage, string url, string username, string password)
        {
            try
            {
                // The way this is currently working, we can accumulate a list of ids that we'll message back out 
                // in case the XML export fails. It's a temp solution that will work as written. Will address if time permits.

                //Build the XML
                var result = new PELVITIX.PA.ProjectExpenditure();
                var header = new PELVITIX.PA.ProjectExpenditureHDR();
                var dr = dt.Rows[0];

                if (dr.Table.Columns.Contains("HDR_HEADER"))
                    header.Header = Convert.ToString(dr["HDR_HEADER"]);
                result.HDR = header;

                var footer = new PELVITIX.PA.ProjectExpenditureFTR();
                if (dr.Table.Columns.Contains("FTR_FOOTER"))
                    footer.Footer = Convert.ToString(dr["FTR_FOOTER"]);
                result.FTR = footer;

                result.B1 = new PELVITIX.PA.ProjectExpenditureB1[dt.Rows.Count];

                //Must collect documentIds to use for updating local copy.
                var i = 0;
                var documentIds = new List<int>();
                foreach (DataRow row in dt.AsEnumerable())
                {
                    var documentId = Convert.ToInt32(row["DocumentId"]);
                    documentIds.Add(documentId); //Used later for updating the document as Exported.

                    result.B1[i] = new PELVITIX.PA.ProjectExpenditureB1();
                    SetProperties(row, result.B1[i], "B1");

                    i++;
                }

                if (!url.Equals("FILE", StringComparison.CurrentCultureIgnoreCase))
                {
                    var binding = GetBinding(url);

                    //Occurs here because I found that this was really slow if there are many receipt payments.
                    var response = (Handshake)null;
                    using (var proxy = new pa001ProjExpInbndBpClient(binding, new EndpointAddress(url)))
                    {
                        proxy.ClientCredentials.UserName.UserName = username;
                        proxy.ClientCredentials.UserName.Password = password;
                        proxy.Endpoint.EndpointBehaviors.Add(new MessageBehavior(username, password));
                        response = proxy.process(result);

                        if (response != null)
                        {
                            if (string.Equals("success", response.Status, StringComparison.CurrentCultureIgnoreCase))
                            {
                                foreach (var documentId in documentIds)
                                {
                                    var res = UpdateDocumentAsExported(documentId);
                                    resultMessage.Add(res);
                                }
                            }
                            else
                            {
                                throw new Exception(response.Message);
                            }
                        }
                        else
                        {
                            throw new Exception("Empty response received from pa001 service.");
                        }
                    }
                }
                else
                {
                    foreach (var documentId in documentIds)
                    {
                        var response = UpdateDocumentAsExported(documentId);
                        resultMessage.Add(response);
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                //Case where the record may not have the DocumentId
                var documentIds = new List<int>();
                foreach (DataRow row in dt.AsEnumerable())
                {
                    var documentId = 0;
                    try
                    {
                        documentId = Convert.ToInt32(row["DocumentId"]);
                        documentIds.Add(documentId);
                    }
                    catch { }
                }

                //Collect the ids so that user can identify which documents were affected
                resultMessage.Add("Document Ids: " + string.Join(", ", documentIds) + " error: " + ex.ToString());
                return null;
            }
        }

        private object HandlePA(DataRow row, List<string> resultMessage, string url, string username, string password)
        {
            // Need to build the element from the fields of the ARAP dataset.
            try
            {
                //Set Headers
                var record = new PELVITIX.PA.ProjectExpenditure();
                var header = new PELVITIX.PA.ProjectExpenditureHDR();
                if (row.Table.Columns.Contains("HDR_HEADER"))
                    header.Header = Convert.ToString(row["HDR_HEADER"]);                
                record.HDR = header;

                //Set Contents
                record.B1 = new PELVITIX.PA.ProjectExpenditureB1[1];
                record.B1[0] = new PELVITIX.PA.ProjectExpenditureB1();
                SetProperties(row, record.B1[0], "B1");

                //Set Footer
                var footer = new PELVITIX.PA.ProjectExpenditureFTR();
                if (row.Table.Columns.Contains("FTR_FOOTER"))
                    footer.Footer = Convert.ToString(row["FTR_FOOTER"]);                
                record.FTR = footer;

                //Get Id to use to update local record on success.
                var documentId = Convert.ToInt32(row["DocumentId"]);

                //Handle sending object
                if (!url.Equals("FILE", StringComparison.CurrentCultureIgnoreCase))
                {
                    var binding = GetBinding(url);

                    //Occurs here because I found that this was really slow if there are many receipt payments.
                    var response = (Handshake)null;
                    using (var proxy = new pa001ProjExpInbndBpClient(binding, new EndpointAddress(url)))
                    {
                        proxy.ClientCredentials.UserName.UserName = username;
                        proxy.ClientCredentials.UserName.Password = password;
                        proxy.Endpoint.EndpointBehaviors.Add(new MessageBehavior(username, password));
                        response = proxy.process(record);

                        if (response != null)
                        {
                            if (string.Equals("success", response.Status, StringComparison.CurrentCultureIgnoreCase))
                            {
                                var result = UpdateDocumentAsExported(documentId);
                                resultMessage.Add(result);
                            }
                            else
                            {
                                throw new Exception(response.Message);
                            }
                        }
                        else
                        {
                            throw new Exception("Empty response received from pa001 service.");
                        }
                    }
                }
                else
                {
                    //Update local record.
                    var result = UpdateDocumentAsExported(documentId);
                    resultMessage.Add(result);
                }

                return record;
            }
            catch (Exception ex)
            {
                //Case where the record may not have the DocumentId
                var documentId = 0;
                try
                {
                    documentId = Convert.ToInt32(row["DocumentId"]);
                }
                catch { }

                resultMessage.Add(string.Format("DocumentId: {0} error: {1}", documentId, ex.ToString()));
                return null;
            }
        }

        private string GetXML(object item, Type t, ExportType exportType)
        {
            var serializer = new XmlSerializer(t);
            var result = "";
            using (var sw = new Utf8StringWriter())
            {
                using (var writer = XmlWriter.Create(sw))
                {
                    XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                    // The prefix is chosen by export type. ARB1 and ARB3 match no case here, so
                    // their saved files carry no added prefix.
                    switch (exportType)
                    {
                        case ExportType.AP:
                        namespaces.Add("ap0", @"http://TargetNamespace.com/ap001APInvoicesIntfInb");
                        break;
                        case ExportType.AR:
                        namespaces.Add("ar0", @"http://TargetNamespace.com/ar001CustAndInvoicesInbd");
                        break;
                        case ExportType.PA:
                        namespaces.Add("pa0", @"http://TargetNamespace.com/pa001PAInvoicesIntfInb");
                        break;
                    }

                    serializer.Serialize(writer, item, namespaces);
                    result = sw.ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// Copies each column named "&lt;prefix&gt;_&lt;PropertyName&gt;" into the matching
        /// property of item as a string, and returns every copied value joined in property order.
        /// The joined string serves as a duplicate key for B1 records. A property whose setter
        /// rejects a string is skipped silently. A row with no matching columns gives an empty
        /// string.
        /// </summary>
        private string SetProperties<T>(DataRow row, T item, string prefix)
        {
            var sb = new StringBuilder();

            var type = typeof(T);
            foreach (var p in type.GetProperties())
            {
                if (row.Table.Columns.Contains(prefix + "_" + p.Name))
                {
                    try
                    {
                        string value = Convert.ToString(row[prefix + "_" + p.Name]);
                        var property = type.GetProperty(p.Name);
                        property.SetValue(item, value, null);
                        sb.Append(value);
                    }
                    catch { } //Ignore all field prefixes from other tables.
                }
            }
            return sb.ToString();
        }
    }
}
