/*
 * Forwards image, document, order, user, page-rendering, global, fee and export requests from the
 * presentation layer to a remote main-module service, adding the shared connection's security
 * token and user name to each call. Most methods follow one pattern: get a client from
 * GetMainModuleService using _connection, make one remote call, and return the result as received
 * or turned into an array. A failure jumps back to a label and tries again until three retries are
 * spent or the message starts with the login-rejection text. The last failure is then rethrown
 * wrapped in a plain Exception. AddFee stops retrying once its call has been sent, and the two
 * payment members answer locally without calling the service.
 */
using System;
using System.Collections.Generic;

namespace Landmark.ServiceAgents
{
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Domain.MainModule.Entities.Business.Imaging;
    using System.Linq;

    /// <summary>
    /// Class LandmarkPresentationServicesViaDistributedLayer
    /// </summary>
    public partial class LandmarkPresentationServicesViaDistributedLayer : ILandmarkPresentationServices
    {
        #region IMainApplicationService

        #region Image
        /// <summary>
        /// Sends every item of docImages in one batch call together with props. If that call fails,
        /// the retry sends the whole batch again, including any images the failed attempt may
        /// already have stored.
        /// </summary>
        public void BatchSaveImage(DocumentImageSaveProps props, IEnumerable<DocumentImage> docImages)
        {
            // Counts failed attempts. With the check "<= 3", failures one, two and three jump back
            // to start and the fourth is thrown, so the remote call is made at most four times.
            int retryAttempts = 0;
            // Target of the retry jump. retryAttempts is declared above the label so its count
            // survives each jump and is not reset to zero.
            start:
            try
            {
                // A client is requested again on every attempt, retries included, always built
                // from the _connection field that every method in the class shares.
                var service = GetMainModuleService(_connection);
                // ToList turns the sequence into a new list before it is sent. A null docImages
                // makes ToList throw inside the try, so it is retried like a remote failure and
                // reaches the caller wrapped after the fourth attempt.
                service.BatchSaveImage(props, docImages.ToList(), _connection.SecurityToken, _connection.UserName);
            }
            catch (Exception ex)
            {
                retryAttempts++;
                // A message beginning with the login-rejection text ends retrying at once. Every
                // attempt sends the same token and user name, so repeating the call would meet the
                // same rejection; any other message is retried while the count allows.
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                // The new Exception keeps the message and holds the caught one as InnerException,
                // so a caller that needs the original exception type must look at InnerException,
                // not at the thrown object's type.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fetches the stored bytes for docImage in one remote call, under the shared retry rule.
        /// </summary>
        public byte[] GetImage(DocumentImage docImage)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetImage(docImage, _connection.SecurityToken, _connection.UserName);
                // Coalescing with null changes nothing, so a null from the service reaches the
                // caller as null, not as an empty array.
                return result ?? null;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same call pattern as GetImage, but suppressErrorImage also goes to the service. Whatever
        /// bytes come back for either flag value are returned unchanged.
        /// </summary>
        public byte[] GetImageBytes(DocumentImage docImage, bool suppressErrorImage)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetImageBytes(docImage, suppressErrorImage, _connection.SecurityToken, _connection.UserName);
                // A null result passes through as null; the flag is not checked here to replace
                // it.
                return result ?? null;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion

        #region Document
        /// <summary>
        /// Returns the Document that the service sends back, not the doc argument. If an attempt
        /// fails, the same doc is sent again on the retry.
        /// </summary>
        public Document SaveDocument(Document doc)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.SaveDocument(doc, _connection.SecurityToken, _connection.UserName);
                // A null reply is passed on as null, so callers cannot count on a non-null saved
                // document.
                return result ?? null;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends the queue to the service's process-unlock operation. Nothing is returned, so
        /// success is only the absence of an exception after at most four attempts.
        /// </summary>
        public void SaveProcessUnlock(Queue queue)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                service.SaveProcessUnlock(queue, _connection.SecurityToken, _connection.UserName);
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same forwarding as SaveProcessUnlock but to the service's SaveUnlock operation. A
        /// failure after the service has acted is still retried, so the unlock request can arrive
        /// more than once.
        /// </summary>
        public void SaveUnlock(Queue queue)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                service.SaveUnlock(queue, _connection.SecurityToken, _connection.UserName);
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion

        #region Order
        /// <summary>
        /// Passes agentId and the two dates as given. Nothing here checks that startDate comes
        /// before endDate; any such rule is left to the service.
        /// </summary>
        public List<Order> GetAgentBelmetroOrders(long agentId, DateTime startDate, DateTime endDate)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetAgentBelmetroOrders(agentId, startDate, endDate, _connection.SecurityToken, _connection.UserName);
                // The list comes back as the service built it, and null stays null.
                return result ?? null;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Mirrors GetAgentBelmetroOrders but keys the query on webUserId. The date range is
        /// forwarded unchanged.
        /// </summary>
        public List<Order> GetWebUserOrders(long webUserId, DateTime startDate, DateTime endDate)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetWebUserOrders(webUserId, startDate, endDate, _connection.SecurityToken, _connection.UserName);
                return result ?? null;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns a single Order for the web user, or null when the service returns null.
        /// </summary>
        public Order GetWebUserCartOrder(long webUserId)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetWebUserCartOrder(webUserId, _connection.SecurityToken, _connection.UserName);
                return result ?? null;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// months is passed through without any range check, so zero or negative values reach the
        /// service as they are.
        /// </summary>
        public Order GetWebUserMonthlyOrder(long webUserId, int months)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetWebUserMonthlyOrder(webUserId, months, _connection.SecurityToken, _connection.UserName);
                return result ?? null;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same shape as GetWebUserMonthlyOrder but calls the service's sub-user operation. The
        /// webUserId and months arguments go out unchanged.
        /// </summary>
        public Order GetWebSubUserMonthlyOrder(long webUserId, int months)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetWebSubUserMonthlyOrder(webUserId, months, _connection.SecurityToken, _connection.UserName);
                return result ?? null;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// deposit is a decimal and is sent exactly as given, with no rounding and no sign check
        /// before the call.
        /// </summary>
        public Order GetWebUserEscrowDepositOrder(long webUserId, decimal deposit)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetWebUserEscrowDepositOrder(webUserId, deposit, _connection.SecurityToken, _connection.UserName);
                return result ?? null;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion

        #region User
        /// <summary>
        /// Lists the web users returned for masterId. The list is passed on as the service returned
        /// it, or null.
        /// </summary>
        public List<WebUser> GetSubAccounts(long masterId)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetSubAccounts(masterId, _connection.SecurityToken, _connection.UserName);
                return result ?? null;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// text is forwarded as given, including null or empty strings. Any matching logic belongs
        /// to the service.
        /// </summary>
        public List<WebUser> GetBySearchText(string text)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetBySearchText(text, _connection.SecurityToken, _connection.UserName);
                return result ?? null;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Any member's id may be given. The service answers with the ids of the account's users,
        /// passed through as returned.
        /// </summary>
        public List<long> GetWebAccountUsersIds(long webUserIdOfAnyMemberInTheAccount)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetWebAccountUsersIds(webUserIdOfAnyMemberInTheAccount, _connection.SecurityToken, _connection.UserName);
                return result ?? null;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Forwards the account member id, date range and documentSearchId in one call. The
        /// resulting id list is returned as is, or null.
        /// </summary>
        public List<long> GetPurchasedDocumentSearchIdForAccount(long webUserIdOfAnyMemberInTheAccount,
                                                                  DateTime startDate, DateTime endDate, long documentSearchId)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetPurchasedDocumentSearchIdForAccount(webUserIdOfAnyMemberInTheAccount,
                                                                             startDate, endDate, documentSearchId,
                                                                             _connection.SecurityToken,
                                                                             _connection.UserName);
                return result ?? null;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion
        #endregion

        #region ImageService

        #region PNG PDF Tif

        /// <summary>
        /// Forwards every rendering option, including DPI, TIFF size and scale strings, print flag,
        /// watermark string and imageSettings, to the service unchanged, together with the
        /// requested pages.
        /// </summary>
        public byte[][] GetPagesAsPNG(Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, int reduceToDpi, string TiffMaxSize, string TiffScaleBy, bool print, string noWaterMark, PrintImage imageSettings, List<int> pageSet)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                // pageSet becomes a new list before sending. A null pageSet makes ToList throw
                // inside the try, so it is retried three times and then thrown wrapped.
                var result = service.GetPagesAsPNG(doc, documentImageTypeAsInt, location, userId, webuserId, reduceToDpi, TiffMaxSize, TiffScaleBy, print, noWaterMark, imageSettings, pageSet.ToList(),
                _connection.SecurityToken, _connection.UserName);
                // ToArray makes one byte[] per returned page into a new outer array. A null reply
                // stays null, so ToArray is never called on null.
                return result == null ? null : result.ToArray();
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Like GetPagesAsPNG without the DPI, TIFF and print settings. The document type is passed
        /// as an int.
        /// </summary>
        public byte[][] GetDocumentImagePages(Document doc, int docuemntImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, List<int> pageSet)
        {


            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                // A null pageSet fails here in the same way as in GetPagesAsPNG, through ToList
                // inside the retried block.
                var result = service.GetDocumentImagePages(doc, docuemntImageTypeAsInt, location, userId, webuserId, noWaterMark, pageSet.ToList(),
                _connection.SecurityToken, _connection.UserName);
                // Pages come back as an array of byte arrays, or null when the service sends none.
                return result == null ? null : result.ToArray();
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends both imageSequence and pageSet, so which page comes back is decided by the service
        /// from the two together.
        /// </summary>
        public byte[] GetSingleDocumentImagePage(Document doc, int imageSequence, int docuemntImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, List<int> pageSet)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetSingleDocumentImagePage(doc, imageSequence, docuemntImageTypeAsInt, location, userId, webuserId, noWaterMark, pageSet.ToList(),
                _connection.SecurityToken, _connection.UserName);
                // A null page from the service reaches the caller as null.
                return result;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes no pageSet or watermark string, so nothing local can throw before the remote call.
        /// Each element of the returned array is one PDF byte block.
        /// </summary>
        public byte[][] GetDocumentPagesAsPDF(Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetDocumentPagesAsPDF(doc, documentImageTypeAsInt, location, userId, webuserId,
                    _connection.SecurityToken, _connection.UserName);
                return result == null ? null : result.ToArray();
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the whole document as one byte array. pageSet is copied to a list first and
        /// throws inside the retried block when null.
        /// </summary>
        public byte[] GetDocumentAsPDF(Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, List<int> pageSet)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetDocumentAsPDF(doc, documentImageTypeAsInt, location, userId, webuserId,
                    noWaterMark, pageSet.ToList(), _connection.SecurityToken, _connection.UserName);
                // Callers get null when the service returns null.
                return result;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Asks for the whole document as one TIFF byte array. There is no page selection, so all
        /// pages are left to the service to include.
        /// </summary>
        public byte[] GetDocumentAsTif(Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetDocumentAsTif(doc, documentImageTypeAsInt, location, userId, webuserId,
                    noWaterMark, _connection.SecurityToken, _connection.UserName);
                return result;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fetches one page, chosen by PageNumber, as a PDF byte array. No watermark string or page
        /// set is sent.
        /// </summary>
        public byte[] GetPageAsPDF(Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetPageAsPDF(doc, PageNumber, documentImageTypeAsInt, location, userId, webuserId,
                    _connection.SecurityToken, _connection.UserName);
                return result;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends PageNumber and pageSet together for a single TIFF page. A null pageSet is retried
        /// and then thrown wrapped, as in the other page methods.
        /// </summary>
        public byte[] GetPageAsTif(Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, List<int> pageSet)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetPageAsTif(doc, PageNumber, documentImageTypeAsInt, location, userId, webuserId,
                    noWaterMark, pageSet.ToList(), _connection.SecurityToken, _connection.UserName);
                return result;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Single-page version of GetPagesAsPNG with the same rendering options. It returns one
        /// byte array rather than one per page.
        /// </summary>
        public byte[] GetPageAsPNG(Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, int reduceToDpi, string TiffMaxSize, string TiffScaleBy, bool print, string noWaterMark, PrintImage imageSettings, List<int> pageSet)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetPageAsPNG(doc, PageNumber, documentImageTypeAsInt, location, userId, webuserId, reduceToDpi, TiffMaxSize, TiffScaleBy, print, noWaterMark, imageSettings, pageSet.ToList(),
                _connection.SecurityToken, _connection.UserName);
                return result;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion

        #endregion

        #region PaymentService

        /// <summary>
        /// Answers with an empty string without contacting the service, so no retry or login check
        /// applies here.
        /// </summary>
        public string GetCreditCardPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid) { return ""; }

        /// <summary>
        /// Returns null without contacting the service, whatever entity is passed in.
        /// </summary>
        public ReceiptPostParams ProcessCreditCardStage(ReceiptPostParams entity) { return null; }

        #endregion

        #region GlobalService

        /// <summary>
        /// The nullable DateTime from the service is returned as is, so null reaches the caller
        /// unchanged.
        /// </summary>
        public DateTime? GetCurrentDateTime()
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetCurrentDateTime(_connection.SecurityToken, _connection.UserName);
                return result;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends the log entry remotely under the same retry rule. A caller logging from inside its
        /// own catch block can therefore get a new wrapped exception if logging keeps failing.
        /// </summary>
        public void LogMessage(string source, string message, string type, string category)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                service.LogMessage(source, message, type, category, _connection.SecurityToken, _connection.UserName);
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends only the credentials, with no other arguments. A failure after the service has
        /// started is retried, so the update request can reach the service up to four times.
        /// </summary>
        public void PerformDBUpdate()
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                service.PerformDBUpdate(_connection.SecurityToken, _connection.UserName);
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Looks up a Setting by key. A missing setting reaches the caller as whatever the service
        /// returns, including null.
        /// </summary>
        public Setting GetSettingByKey(string key)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetSettingByKey(key, _connection.SecurityToken, _connection.UserName);
                return result ?? null;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }


        #endregion

        #region FeeManagementService

        /// <summary>
        /// Returns the full fee list from the service, or null, with no caching between calls.
        /// </summary>
        public List<Fee> GetAllFees()
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetAllFees(_connection.SecurityToken, _connection.UserName);
                return result ?? null;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends the changed fee. It returns nothing, so success means no exception was thrown.
        /// </summary>
        public void ChangeFee(Fee entity)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                service.ChangeFee(entity, _connection.SecurityToken, _connection.UserName);
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unlike its neighbours, this method limits retries to failures before the service call,
        /// as the flag below tracks.
        /// </summary>
        public void AddFee(Fee entity)
        {
            int retryAttempts = 0;
            // Declared outside the try so its value survives the jump back to start; otherwise
            // every retry would see it reset to false.
            bool sent = false;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                // Only a failure before the add is sent is retried; once an attempt has sent it,
                // a failure is thrown, so the same fee is never submitted twice.
                sent = true;
                service.AddFee(entity, _connection.SecurityToken, _connection.UserName);
            }
            catch (Exception ex)
            {
                retryAttempts++;
                // For example, if GetMainModuleService throws twice and AddFee then throws on the
                // third attempt, that failure is thrown even though retryAttempts is only 3.
                if (!sent && retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends the fee to delete. A failure after the service has acted is still retried, so the
        /// delete can be sent more than once.
        /// </summary>
        public void DeleteFee(Fee entity)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                service.DeleteFee(entity, _connection.SecurityToken, _connection.UserName);
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion

        #region ExportService

        /// <summary>
        /// Returns the export content the service selects for exportFilter, passed through as
        /// received, null included.
        /// </summary>
        public List<ExportContent> GetExportContent(ExportFilter exportFilter)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.GetExportContent(exportFilter, _connection.SecurityToken, _connection.UserName);
                return result ?? null;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the service's bool unchanged. ddaFile becomes a new list before sending, and a
        /// null ddaFile throws inside the try and is retried and then thrown wrapped.
        /// </summary>
        public bool ExportImages(List<ExportContent> ddaFile, ExportFilter filter)
        {
            int retryAttempts = 0;
            start:
            try
            {
                var service = GetMainModuleService(_connection);
                var result = service.ExportImages(ddaFile.ToList(), filter, _connection.SecurityToken, _connection.UserName);
                return result;
            }
            catch (Exception ex)
            {
                retryAttempts++;
                if (retryAttempts <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion
    }
}
