/*
 * Client-side wrappers that forward user, preference, rights, audit, alpha-index and search
 * requests to a remote main-module service and return its results. Every method follows one
 * pattern. It gets a client from GetMainModuleService using the shared _connection field. It then
 * calls the matching remote operation with the caller's arguments, followed by
 * _connection.SecurityToken and _connection.UserName, and returns the reply unchanged. A failure
 * is retried in place through a goto label, for up to four attempts in all, unless the exception
 * message starts with the invalid-login prefix. The final exception is rethrown as a plain
 * Exception that wraps the original.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Landmark.Application.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using System.ServiceModel;
using Landmark.Application.MainModule.BookTypeManagement;
using Landmark.Application.MainModule.DocumentTypeManagement;
using Landmark.Application.MainModule.FeeManagementService;
using System.ServiceModel.Security;
using System.Security.Cryptography.X509Certificates;

namespace Landmark.ServiceAgents
{
    public partial class LandmarkPresentationServicesViaDistributedLayer :
        ILandmarkPresentationServices, IMainApplicationService,
        IBookTypeManagementService, IInitLandmarkConnection, IDocumentTypeManagementService
        , IAbbreviationApplicationService, Application.MainModule.QueryManagementService.IQueryManagementservice, IFeeManagementService,
        Application.MainModule.RoleManagementService.IRoleManagementService, Application.MainModule.SearchManagementService.ISearchService,
        Application.MainModule.OrderManagementService.IOrderService, Application.MainModule.RightsManagementService.IRightsManagementService,
        Application.MainModule.ExportManagementService.IExportService, Application.MainModule.GlobalService.IGlobalService,
        Application.MainModule.WorkerService.IWorkerService, Application.MainModule.AuditManagementService.IAuditApplicationService,
        Application.MainModule.WorkerService.belmeTro.IBelmeTroService, Application.MainModule.WorkerService.Redaction.IRedactionService,
        Application.MainModule.WorkerService.DocumentInfo.IDocumentInfoService, Application.MainModule.SearchManagementService.IAlphaIndexService,
        Application.MainModule.RightsManagementService.IBackPostManagementService, Application.MainModule.WorkerService.Assessor.IAssessorService,
        Application.MainModule.WorkerService.Scheduler.ISchedulerService
    {
        #region IMainApplicationService

        /// <summary>
        /// Asks the remote service whether the user identified by Login holds the named permission
        /// and returns its answer as is. Like every method here, it reads _connection on each
        /// attempt, so the credentials sent are whatever the field holds when that attempt runs.
        /// </summary>
        public bool DoesHavePermission(string permission, long Login)
        {
            // Declared above the label so the count survives each jump back to start. If it were
            // set inside the retried block, the limit would never be reached.
            var tryCount = 0;
            // Retry target: jumping here re-enters the try block, so each attempt asks
            // GetMainModuleService for a client again instead of reusing the one whose call
            // failed.
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                // The caller's arguments come first and the session token and user name last;
                // every remote call in this file uses this order.
                return client.DoesHavePermission(permission, Login, _connection.SecurityToken, _connection.UserName);
            }
            catch (Exception ex)
            {
                // Trace: the first failure makes tryCount 1, then 2, then 3, and each of these
                // jumps back. The fourth failure makes it 4 and falls through, so the remote call
                // is made at most four times. A message beginning with the invalid-login prefix
                // stops the jump even on the first failure.
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                // Rethrows as a base Exception with the same message and the original as
                // InnerException. Callers that need the specific type, such as a WCF fault, must
                // look at InnerException.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends the supplied connection to the remote Logon operation as data. The client and the
        /// credentials still come from the _connection field, not from the argument.
        /// </summary>
        public LandmarkConnection Logon(LandmarkConnection connection)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                // Nothing here assigns the returned connection to _connection, so later calls keep
                // using the existing token and user name unless a caller replaces the field.
                var loggedOnConnection = client.Logon(connection, _connection.SecurityToken, _connection.UserName);

                if (loggedOnConnection == null)
                    return null;
                return loggedOnConnection;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fetches preferences without any user id argument; only the session token and user name
        /// accompany the request.
        /// </summary>
        public List<UserPreference> GetLoggedInUserPreferences()
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var list = client.GetLoggedInUserPreferences(_connection.SecurityToken, _connection.UserName);
                if (list == null)
                    return null;
                return list;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the agent list exactly as the service sends it, null included; nothing is
        /// filtered or cached on this side.
        /// </summary>
        public List<Agent> GetAllAgents()
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var list = client.GetAllAgents(_connection.SecurityToken, _connection.UserName);
                if (list == null)
                    return null;
                return list;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Stores one key/value preference through the remote SaveUserPreference operation. It
        /// returns nothing, so success means only that no exception escaped. Each retry re-sends
        /// the whole save, so it can be issued up to four times.
        /// </summary>
        public void SaveUserPreference(string key, string value)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                client.SaveUserPreference(key, value, _connection.SecurityToken, _connection.UserName);
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Category overload, routed to the separate remote operation SaveUserPreference1, which
        /// takes the category between the value and the credentials.
        /// </summary>
        public void SaveUserPreference(string key, string value, string category)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                client.SaveUserPreference1(key, value, category, _connection.SecurityToken, _connection.UserName);
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Forwards the login and password together with the session credentials and returns the
        /// service's GetUserAttempt unchanged, or null when the service replies with null.
        /// </summary>
        public GetUserAttempt GetUserByLoginAndPassword(string login, string passWord)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var userAttempt = client.GetUserByLoginAndPassword(login, passWord, _connection.SecurityToken, _connection.UserName);

                if (userAttempt == null)
                    return null;
                return userAttempt;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the Override the service sends back; this method does not modify the object
        /// passed in, so values set by the service appear only on the result.
        /// </summary>
        public Override SaveOverride(Override over)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var landmarkOverride = client.SaveOverride(over, _connection.SecurityToken, _connection.UserName);

                if (landmarkOverride == null)
                    return null;
                return landmarkOverride;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Looks up a WebUser by e-mail address; the address is forwarded as given, with no
        /// trimming or case change here.
        /// </summary>
        public WebUser GetByEMail(string email)
        {
            var tryCount = 0;
        start:
            try
            {
                var client = GetMainModuleService(_connection);
                var landmarkWebUser = client.GetByEMail(email, _connection.SecurityToken, _connection.UserName);

                if (landmarkWebUser == null)
                    return null;
                return landmarkWebUser;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Retrieves the users the service returns; the list is handed back without copying or
        /// filtering.
        /// </summary>
        public List<User> GetAllUsers()
        {
            var tryCount = 0;
        start:
            try
            {
                var client = GetMainModuleService(_connection);
                var users = client.GetAllUsers(_connection.SecurityToken, _connection.UserName);

                if (users == null)
                    return null;
                return users;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Reads one preference for an explicit userId rather than for the session user; the
        /// session credentials still travel with the request.
        /// </summary>
        public UserPreference GetUserPreferenceForUser(string key, long userId)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var landmarkUserPreference = client.GetUserPreferenceForUser(key, userId, _connection.SecurityToken, _connection.UserName);

                if (landmarkUserPreference == null)
                    return null;
                return landmarkUserPreference;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Category overload mapped to the remote operation GetUserPreferenceForUser1; the argument
        /// order on the wire is key, category, userId, then credentials.
        /// </summary>
        public UserPreference GetUserPreferenceForUser(string key, string category, long userId)
        {
            var tryCount = 0;
        start:
            try
            {
                var client = GetMainModuleService(_connection);
                var landmarkUserPreference = client.GetUserPreferenceForUser1(key, category, userId, _connection.SecurityToken, _connection.UserName);

                if (landmarkUserPreference == null)
                    return null;
                return landmarkUserPreference;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Writes a preference for the given userId. As with the other saves, every retry re-sends
        /// the whole write.
        /// </summary>
        public void SaveUserPreferenceForUser(string key, string value, long userId)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                client.SaveUserPreferenceForUser(key, value, userId, _connection.SecurityToken, _connection.UserName);
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Category form of the per-user save, routed to SaveUserPreferenceForUser1 with the
        /// category placed before userId.
        /// </summary>
        public void SaveUserPreferenceForUser(string key, string value, string category, long userId)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                client.SaveUserPreferenceForUser1(key, value, category, userId, _connection.SecurityToken, _connection.UserName);
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Exposes the result as IEnumerable&lt;User&gt; and passes on whatever collection the
        /// service call yields, so callers should not assume a particular collection type.
        /// </summary>
        public IEnumerable<User> GetAllUserRightsRole()
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var allUserRightsRole = client.GetAllUserRightsRole(_connection.SecurityToken, _connection.UserName);
                if (allUserRightsRole == null)
                    return null;
                
                return allUserRightsRole;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns the list of Right objects from the remote GetExclusionRightsForBooks operation,
        /// or null when the service gives null.
        /// </summary>
        public List<Right> GetExclusionRightsForBooks()
        {
            var tryCount = 0;
        start:
            try
            {
                var client = GetMainModuleService(_connection);
                var allUserRightsRole = client.GetExclusionRightsForBooks(_connection.SecurityToken, _connection.UserName);

                if (allUserRightsRole == null)
                    return null;
                return allUserRightsRole;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Asks the service to clear its rights cache; this method clears nothing locally. If the
        /// call keeps failing, it is issued up to four times before the exception propagates.
        /// </summary>
        public void ClearRightsCache()
        {
            var tryCount = 0;
        start:
            try
            {
                var client = GetMainModuleService(_connection);
                client.ClearRightsCache(_connection.SecurityToken, _connection.UserName);
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Sends a map from table name to a list of record ids and returns the audits as the
        /// service delivers them. The dictionary is passed through without validation, so an empty
        /// map is forwarded too.
        /// </summary>
        public IEnumerable<Audit> GetAuditsByTableNameAndIds(Dictionary<string, List<long>> tables)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var audits = client.GetAuditsByTableNameAndIds(tables, _connection.SecurityToken, _connection.UserName);

                if (audits == null)
                    return null;
                return audits;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Lists the alpha indexes from the service. The AlphaIndex objects it returns are the type
        /// that LoadIndex, GetBySequenceNumber and GetByIndex take as their first argument.
        /// </summary>
        public List<AlphaIndex> GetIndexes()
        {
            var tryCount = 0;
        start:
            try
            {
                var client = GetMainModuleService(_connection);
                var indexList = client.GetIndexes(_connection.SecurityToken, _connection.UserName);

                if (indexList == null)
                    return null;
                return indexList;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns the AlphaIndex the service sends back for the one given; this method does not
        /// modify the argument itself.
        /// </summary>
        public AlphaIndex LoadIndex(AlphaIndex alphaIndex)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var index = client.LoadIndex(alphaIndex, _connection.SecurityToken, _connection.UserName);

                if (index == null)
                    return null;
                return index;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fetches one page of the given index by sequence number. The number is forwarded without
        /// a range check, so an out-of-range value is left for the service to answer, and a null
        /// reply comes back as null.
        /// </summary>
        public AlphaPage GetBySequenceNumber(AlphaIndex alphaIndex, int sequenceNumber)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var alphaPage = client.GetBySequenceNumber(alphaIndex, sequenceNumber, _connection.SecurityToken, _connection.UserName);

                if (alphaPage == null)
                    return null;
                return alphaPage;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Fetches a page by an index string instead of a number; a null reply from the service is
        /// returned as null.
        /// </summary>
        public AlphaPage GetByIndex(AlphaIndex alphaIndex, string index)
        {
            var tryCount = 0;
        start:
            try
            {
                var client = GetMainModuleService(_connection);
                var alphaPage = client.GetByIndex(alphaIndex, index, _connection.SecurityToken, _connection.UserName);

                if (alphaPage == null)
                    return null;
                return alphaPage;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the page image bytes from the remote operation GetImage1 in the format that
        /// operation produces; the next two methods request PNG and PDF through their own
        /// operations.
        /// </summary>
        public byte[] GetImage(AlphaPage alphaPage)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var image = client.GetImage1(alphaPage, _connection.SecurityToken, _connection.UserName);

                if (image == null)
                    return null;
                return image;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Same request as GetImage, sent through the GetImageAsPNG operation; the bytes are
        /// returned without inspection.
        /// </summary>
        public byte[] GetImageAsPNG(AlphaPage alphaPage)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var image = client.GetImageAsPNG(alphaPage, _connection.SecurityToken, _connection.UserName);

                if (image == null)
                    return null;
                return image;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// PDF variant of the page image call. A null reply becomes a null result, so callers must
        /// check it before writing the bytes out.
        /// </summary>
        public byte[] GetImageAsPDF(AlphaPage alphaPage)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var image = client.GetImageAsPDF(alphaPage, _connection.SecurityToken, _connection.UserName);

                if (image == null)
                    return null;
                return image;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Searches alpha pages by addition, passing the search type, index type and additions text
        /// straight through.
        /// </summary>
        public List<AlphaPage> GetAlphaPageAdditions(string searchType, string indexType, string additions)
        {
            var tryCount = 0;
        start:
            try
            {
                var client = GetMainModuleService(_connection);
                var list = client.GetAlphaPageAdditions(searchType, indexType, additions, _connection.SecurityToken, _connection.UserName);

                if (list == null)
                    return null;
                return list;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Land search by section, town and range. All three are plain strings forwarded unchanged,
        /// so any formatting they need is not applied in this method.
        /// </summary>
        public List<AlphaPage> GetAlphaPageLands(string searchType, string indexType, string section, string town, string range)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var list = client.GetAlphaPageLands(searchType, indexType, section, town, range, _connection.SecurityToken, _connection.UserName);

                if (list == null)
                    return null;
                return list;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Takes the same land parameters as GetAlphaPageLands but calls the directory operation
        /// and returns AlphaPageDirectory entries instead of AlphaPage objects.
        /// </summary>
        public List<AlphaPageDirectory> GetAlphaPageLandsFromAlphaPageDirectory(string searchType, string indexType, string section, string town, string range)
        {
            var tryCount = 0;
        start:
            try
            {
                var client = GetMainModuleService(_connection);
                var list = client.GetAlphaPageLandsFromAlphaPageDirectory(searchType, indexType, section, town, range, _connection.SecurityToken, _connection.UserName);

                if (list == null)
                    return null;
                return list;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the alpha pages for one book within the given search and index types.
        /// </summary>
        public List<AlphaPage> GetAlphaIndexByBook(string searchType, string indexType, string book)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var list = client.GetAlphaIndexByBook(searchType, indexType, book, _connection.SecurityToken, _connection.UserName);

                if (list == null)
                    return null;
                return list;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns only names, as strings, for additions matching additionName, rather than page
        /// objects.
        /// </summary>
        public List<string> GetAlphaIndexAdditionNames(string searchType, string indexType, string additionName)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var list = client.GetAlphaIndexAdditionNames(searchType, indexType, additionName, _connection.SecurityToken, _connection.UserName);

                if (list == null)
                    return null;
                return list;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Directory counterpart of GetAlphaIndexAdditionNames, with the same three arguments and
        /// the same string-list result.
        /// </summary>
        public List<string> GetAlphaIndexAdditionNamesFromAlphaPageDirectory(string searchType, string indexType, string additionName)
        {
            var tryCount = 0;
        start:
            try
            {
                var client = GetMainModuleService(_connection);
                var list = client.GetAlphaIndexAdditionNamesFromAlphaPageDirectory(searchType, indexType, additionName, _connection.SecurityToken, _connection.UserName);

                if (list == null)
                    return null;
                return list;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Directory counterpart of GetAlphaPageAdditions; the results are AlphaPageDirectory
        /// entries.
        /// </summary>
        public List<AlphaPageDirectory> GetAlphaPageAdditionsFromAlphaPageDirectory(string searchType, string indexType, string additions)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var list = client.GetAlphaPageAdditionsFromAlphaPageDirectory(searchType, indexType, additions, _connection.SecurityToken, _connection.UserName);

                if (list == null)
                    return null;
                return list;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends the caller's SQL text to the remote GetViaFreeFormSqlStatment operation unchanged
        /// and returns the AlphaPage list it produces; this method does not parse or check the
        /// text.
        /// </summary>
        public List<AlphaPage> GetViaFreeFormSqlStatment(string sql)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var list = client.GetViaFreeFormSqlStatment(sql, _connection.SecurityToken, _connection.UserName);

                if (list == null)
                    return null;
                return list;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Filter-based directory query: the whole AlphaSearchFilter is sent as one argument and
        /// the service's list is returned.
        /// </summary>
        public List<AlphaPageDirectory> GetAlphaPageDirectories(AlphaSearchFilter filter)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var alphaPages = client.GetAlphaPageDirectories(filter, _connection.SecurityToken, _connection.UserName);
                if (alphaPages == null)
                    return null;

                return alphaPages;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// AlphaPage counterpart of GetAlphaPageDirectories, taking the same AlphaSearchFilter.
        /// </summary>
        public List<AlphaPage> GetAlphaPages(AlphaSearchFilter filter)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var alphaPages = client.GetAlphaPages(filter, _connection.SecurityToken, _connection.UserName);
                if (alphaPages == null)
                    return null;
                
                return alphaPages;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }



        /// <summary>
        /// Runs a search described by a SearchFilter and returns its SearchResult list, null
        /// included.
        /// </summary>
        public List<SearchResult> GetSearchResults(SearchFilter searchFilter)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var searchResults = client.GetSearchResults(searchFilter, _connection.SecurityToken, _connection.UserName);

                if (searchResults == null)
                    return null;
                return searchResults;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Name-matching search that takes a SearchFilter like GetSearchResults and returns results
        /// of the same type, with the same four-attempt retry and wrapping on failure.
        /// </summary>
        public List<SearchResult> GetMatchingNames(SearchFilter filter)
        {
            var tryCount = 0;
            start:
            try
            {
                var client = GetMainModuleService(_connection);
                var searchResults = client.GetMatchingNames(filter, _connection.SecurityToken, _connection.UserName);

                if (searchResults == null)
                    return null;
                return searchResults;
            }
            catch (Exception ex)
            {
                if (++tryCount <= 3 && !ex.Message.StartsWith("System.AccessViolationException: Invalid WCF Login For Landmark WCF"))
                    goto start;
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

    }
}
