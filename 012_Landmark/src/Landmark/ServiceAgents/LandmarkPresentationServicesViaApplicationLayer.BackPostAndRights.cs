/*
 * Exposes the application layer's document-info, document-type, book-type, back-post, rights,
 * audit and alpha-index operations through the presentation services interface by forwarding each
 * call. Every method follows the same three steps: resolve an application service interface from
 * the IoC container, keyed by the stored _connection's ConnectionKey; give that service
 * _connection through InitConnection; then call the operation of the same name and return its
 * result unchanged. The only state the methods share is the _connection field. Resolution happens
 * on every call, and nothing is cached here between calls. No method catches exceptions, so
 * failures from the container or the service reach the caller directly.
 */
using System;
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost;
using Landmark.Infrastructure.CrossCutting.IoC;
using Landmark.Application.MainModule;

namespace Landmark.ServiceAgents
{
    public partial class LandmarkPresentationServicesViaApplicationLayer : ILandmarkPresentationServices
    {
        #region ILandmarkPresentationServices Members

        #region Document Info
        /// <summary>
        /// Hands back the service's bool untouched, so any meaning of true or false is decided
        /// entirely by the document-info service.
        /// </summary>
        public bool DoFraudAlertWork()
        {
            // Reads _connection.ConnectionKey to pick the registration, so _connection must be
            // assigned before any method in this class runs. A null _connection throws here,
            // before any service is reached. The second argument, false, is passed to Resolve as
            // it stands in every method.
            Landmark.Application.MainModule.WorkerService.DocumentInfo.IDocumentInfoService documentInfoService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.WorkerService.DocumentInfo.IDocumentInfoService>(_connection.ConnectionKey, false);
            // In every method InitConnection is called before the operation. Reversing the two
            // would run the operation before the service has been handed this facade's connection.
            documentInfoService.InitConnection(_connection);
            return documentInfoService.DoFraudAlertWork();
        }

        /// <summary>
        /// Same resolve, init and call sequence as the fraud-alert work, with the service's bool
        /// returned as given.
        /// </summary>
        public bool DoMarriageEmailWork()
        {
            Landmark.Application.MainModule.WorkerService.DocumentInfo.IDocumentInfoService documentInfoService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.WorkerService.DocumentInfo.IDocumentInfoService>(_connection.ConnectionKey, false);
            documentInfoService.InitConnection(_connection);
            return documentInfoService.DoMarriageEmailWork();
        }

        /// <summary>
        /// Forwards to the service's overdue deferred transaction work. Resolution and
        /// initialisation are repeated here rather than shared, so each call starts from a newly
        /// resolved service reference.
        /// </summary>
        public bool DoOverdueDeferredTransactionsWork()
        {
            Landmark.Application.MainModule.WorkerService.DocumentInfo.IDocumentInfoService documentInfoService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.WorkerService.DocumentInfo.IDocumentInfoService>(_connection.ConnectionKey, false);
            documentInfoService.InitConnection(_connection);
            return documentInfoService.DoOverdueDeferredTransactionsWork();
        }

        /// <summary>
        /// Returns whatever bool the service reports. This layer does no retrying and no logging
        /// around it.
        /// </summary>
        public bool DoEmailWork()
        {
            Landmark.Application.MainModule.WorkerService.DocumentInfo.IDocumentInfoService documentInfoService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.WorkerService.DocumentInfo.IDocumentInfoService>(_connection.ConnectionKey, false);
            documentInfoService.InitConnection(_connection);
            return documentInfoService.DoEmailWork();
        }

        /// <summary>
        /// Same forwarding pattern, ending in the service's monthly agent report operation.
        /// </summary>
        public bool DoMonthAgentReportWork()
        {
            Landmark.Application.MainModule.WorkerService.DocumentInfo.IDocumentInfoService documentInfoService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.WorkerService.DocumentInfo.IDocumentInfoService>(_connection.ConnectionKey, false);
            documentInfoService.InitConnection(_connection);
            return documentInfoService.DoMonthAgentReportWork();
        }

        /// <summary>
        /// The ExportFilter reaches RunScheduleTask as the same reference. A null filter is not
        /// rejected here; the service decides what a null filter means.
        /// </summary>
        public bool RunScheduleTask(Landmark.Domain.MainModule.Entities.ExportFilter filter)
        {
            Landmark.Application.MainModule.WorkerService.DocumentInfo.IDocumentInfoService documentInfoService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.WorkerService.DocumentInfo.IDocumentInfoService>(_connection.ConnectionKey, false);
            documentInfoService.InitConnection(_connection);
            // Any changes the service makes to the filter object are visible to the caller
            // afterwards, because the reference is shared.
            return documentInfoService.RunScheduleTask(filter);
        }

        /// <summary>
        /// Passes the caller's FraudAlert to the service and returns the FraudAlert the service
        /// gives back. That may be null or a different instance; this method does not inspect it.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.FraudAlert GetMatchingFraudAlert(Landmark.Domain.MainModule.Entities.FraudAlert fa)
        {
            Landmark.Application.MainModule.WorkerService.DocumentInfo.IDocumentInfoService documentInfoService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.WorkerService.DocumentInfo.IDocumentInfoService>(_connection.ConnectionKey, false);
            documentInfoService.InitConnection(_connection);
            return documentInfoService.GetMatchingFraudAlert(fa);
        }
        #endregion
        #region Document Type Operations
        /// <summary>
        /// Switches to the document-type management service. It is resolved the same way, keyed by
        /// _connection.ConnectionKey.
        /// </summary>
        public List<Landmark.Domain.MainModule.Entities.DocumentType> GetDocumentTypes()
        {
            Landmark.Application.MainModule.DocumentTypeManagement.IDocumentTypeManagementService documentTypeManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.DocumentTypeManagement.IDocumentTypeManagementService>(_connection.ConnectionKey, false);
            documentTypeManagementService.InitConnection(_connection);
            // The list is returned as produced by the service and is not copied or filtered here.
            return documentTypeManagementService.GetDocumentTypes();
        }

        /// <summary>
        /// A separate service operation from GetDocumentTypes. Any difference between the two lists
        /// comes from the service, since both methods forward with no arguments.
        /// </summary>
        public List<Landmark.Domain.MainModule.Entities.DocumentType> GetOnlyDocumentTypes()
        {
            Landmark.Application.MainModule.DocumentTypeManagement.IDocumentTypeManagementService documentTypeManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.DocumentTypeManagement.IDocumentTypeManagementService>(_connection.ConnectionKey, false);
            documentTypeManagementService.InitConnection(_connection);
            return documentTypeManagementService.GetOnlyDocumentTypes();
        }

        /// <summary>
        /// Returns nothing. Success is signalled only by the absence of an exception from the
        /// service.
        /// </summary>
        public void ChangeDocumentType(Landmark.Domain.MainModule.Entities.DocumentType documentType)
        {
            Landmark.Application.MainModule.DocumentTypeManagement.IDocumentTypeManagementService documentTypeManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.DocumentTypeManagement.IDocumentTypeManagementService>(_connection.ConnectionKey, false);
            documentTypeManagementService.InitConnection(_connection);
            documentTypeManagementService.ChangeDocumentType(documentType);
        }

        /// <summary>
        /// The docTypeId is forwarded unchanged. Zero or negative ids are not checked here.
        /// </summary>
        public List<Landmark.Domain.MainModule.Entities.DocumentTypeField> GetDocumentTypeFieldsByDocTypeId(long docTypeId)
        {
            Landmark.Application.MainModule.DocumentTypeManagement.IDocumentTypeManagementService documentTypeManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.DocumentTypeManagement.IDocumentTypeManagementService>(_connection.ConnectionKey, false);
            documentTypeManagementService.InitConnection(_connection);
            return documentTypeManagementService.GetDocumentTypeFieldsByDocTypeId(docTypeId);
        }

        /// <summary>
        /// The code string reaches the service as given, so null, empty or differently cased codes
        /// are handled, or not, by the service alone.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.DocumentType GetDocumentTypeByCode(string docTypeCode)
        {
            Landmark.Application.MainModule.DocumentTypeManagement.IDocumentTypeManagementService documentTypeManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.DocumentTypeManagement.IDocumentTypeManagementService>(_connection.ConnectionKey, false);
            documentTypeManagementService.InitConnection(_connection);
            return documentTypeManagementService.GetDocumentTypeByCode(docTypeCode);
        }

        /// <summary>
        /// Deletion is delegated whole. This method neither checks the entity nor catches a
        /// failure, so a rejected delete surfaces as whatever the service throws.
        /// </summary>
        public void DeleteDocumentType(Landmark.Domain.MainModule.Entities.DocumentType entity)
        {
            Landmark.Application.MainModule.DocumentTypeManagement.IDocumentTypeManagementService documentTypeManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.DocumentTypeManagement.IDocumentTypeManagementService>(_connection.ConnectionKey, false);
            documentTypeManagementService.InitConnection(_connection);
            documentTypeManagementService.DeleteDocumentType(entity);
        }
        #endregion
        #region Book Operations
        /// <summary>
        /// The only book-type operation here. The local name differs from the other methods, but
        /// the resolve, init and call sequence is identical.
        /// </summary>
        public List<Landmark.Domain.MainModule.Entities.BookType> BookTypeList()
        {
            Landmark.Application.MainModule.BookTypeManagement.IBookTypeManagementService bookTypeManagementServices = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.BookTypeManagement.IBookTypeManagementService>(_connection.ConnectionKey, false);
            bookTypeManagementServices.InitConnection(_connection);
            return bookTypeManagementServices.BookTypeList();
        }
        #endregion
        #region BackPost Operations
        /// <summary>
        /// Back-post operations all resolve IBackPostManagementService, which sits in the
        /// RightsManagementService namespace. The new batch object comes straight from the service.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.BackPostBatch NewBatch()
        {
            Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService backPostManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService>(_connection.ConnectionKey, false);
            backPostManagementService.InitConnection(_connection);
            return backPostManagementService.NewBatch();
        }

        /// <summary>
        /// Save with a bridge: items, the batch id and the bridge go to the service's
        /// three-argument Save. Which overload runs is fixed only by how many arguments the caller
        /// supplies.
        /// </summary>
        public IEnumerable<Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> Save(IEnumerable<Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> items, long backPostId, Landmark.Domain.MainModule.Entities.BackPostBridge bridge)
        {
            Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService backPostManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService>(_connection.ConnectionKey, false);
            backPostManagementService.InitConnection(_connection);
            // The returned sequence is the service's own result, handed back as given. It may
            // differ from the items passed in, since it is not the input sequence echoed back.
            return backPostManagementService.Save(items, backPostId, bridge);
        }

        /// <summary>
        /// Save without a bridge forwards to the service's two-argument Save. Callers that hold a
        /// bridge must use the other overload to have it passed on.
        /// </summary>
        public IEnumerable<Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> Save(IEnumerable<Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> items, long backPostId)
        {
            Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService backPostManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService>(_connection.ConnectionKey, false);
            backPostManagementService.InitConnection(_connection);
            return backPostManagementService.Save(items, backPostId);
        }

        /// <summary>
        /// Moves the given items to the batch identified by backPostId. The sequence is forwarded
        /// without being enumerated here, so a lazy sequence is first evaluated inside the service,
        /// if at all.
        /// </summary>
        public void Move(IEnumerable<Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> items, long backPostId)
        {
            Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService backPostManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService>(_connection.ConnectionKey, false);
            backPostManagementService.InitConnection(_connection);
            backPostManagementService.Move(items, backPostId);
        }

        /// <summary>
        /// Deletes a single item. Deleting a whole batch goes through DeleteBatch instead.
        /// </summary>
        public void Delete(Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem item)
        {
            Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService backPostManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService>(_connection.ConnectionKey, false);
            backPostManagementService.InitConnection(_connection);
            backPostManagementService.Delete(item);
        }

        /// <summary>
        /// Fetches items for a batch id without a bridge, using the service's one-argument
        /// overload.
        /// </summary>
        public IEnumerable<Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> GetBackPostItemsFromBatchId(long backPostId)
        {
            Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService backPostManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService>(_connection.ConnectionKey, false);
            backPostManagementService.InitConnection(_connection);
            return backPostManagementService.GetBackPostItemsFromBatchId(backPostId);
        }

        /// <summary>
        /// Same lookup but with a bridge, routed to the service's two-argument overload. The two
        /// overloads are separate service calls, and any difference in their results comes from the
        /// service.
        /// </summary>
        public IEnumerable<Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost.BackPostItem> GetBackPostItemsFromBatchId(long backPostId, Landmark.Domain.MainModule.Entities.BackPostBridge bridge)
        {
            Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService backPostManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService>(_connection.ConnectionKey, false);
            backPostManagementService.InitConnection(_connection);
            return backPostManagementService.GetBackPostItemsFromBatchId(backPostId, bridge);
        }

        /// <summary>
        /// Returns every batch the service reports, with no paging or filtering applied at this
        /// layer.
        /// </summary>
        public IEnumerable<Landmark.Domain.MainModule.Entities.BackPostBatch> GetAllBackPostBatches()
        {
            Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService backPostManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService>(_connection.ConnectionKey, false);
            backPostManagementService.InitConnection(_connection);
            return backPostManagementService.GetAllBackPostBatches();
        }

        /// <summary>
        /// A missing batch is reported however the service reports it, whether as null or as an
        /// exception. This method adds no handling of its own.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.BackPostBatch GetBackPostBatch(long backPostId)
        {
            Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService backPostManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService>(_connection.ConnectionKey, false);
            backPostManagementService.InitConnection(_connection);
            return backPostManagementService.GetBackPostBatch(backPostId);
        }

        /// <summary>
        /// Completes a batch with a document type but no bridge. The choice between the two
        /// Complete overloads again rests only on the caller's arguments.
        /// </summary>
        public void Complete(long backPostId, Landmark.Domain.MainModule.Entities.DocumentType documentType)
        {
            Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService backPostManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService>(_connection.ConnectionKey, false);
            backPostManagementService.InitConnection(_connection);
            backPostManagementService.Complete(backPostId, documentType);
        }
        /// <summary>
        /// Completes a batch with a document type and a bridge, forwarded together in the same
        /// order to the service's three-argument Complete.
        /// </summary>
        public void Complete(long backPostId, Landmark.Domain.MainModule.Entities.DocumentType documentType, Landmark.Domain.MainModule.Entities.BackPostBridge bridge)
        {
            Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService backPostManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService>(_connection.ConnectionKey, false);
            backPostManagementService.InitConnection(_connection);
            backPostManagementService.Complete(backPostId, documentType, bridge);
        }
        /// <summary>
        /// Takes the batch entity itself, not its id, unlike most back-post methods here, and
        /// forwards it unchanged.
        /// </summary>
        public void DeleteBatch(Landmark.Domain.MainModule.Entities.BackPostBatch item)
        {
            Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService backPostManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService>(_connection.ConnectionKey, false);
            backPostManagementService.InitConnection(_connection);
            backPostManagementService.DeleteBatch(item);
        }

        /// <summary>
        /// Only the batch id crosses this boundary. Any start time recorded is produced inside the
        /// service, since no time value is passed from here.
        /// </summary>
        public void UpdateBatchStartWorkTime(long backPostId)
        {
            Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService backPostManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IBackPostManagementService>(_connection.ConnectionKey, false);
            backPostManagementService.InitConnection(_connection);
            backPostManagementService.UpdateBatchStartWorkTime(backPostId);
        }
        #endregion
        #region RightsManagement Operations
        /// <summary>
        /// The Login parameter is a long and is forwarded as it stands together with the permission
        /// string. The answer is the service's bool with no caching at this layer.
        /// </summary>
        public bool DoesHavePermission(string permission, long Login)
        {
            Landmark.Application.MainModule.RightsManagementService.IRightsManagementService rightsManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IRightsManagementService>(_connection.ConnectionKey, false);
            rightsManagementService.InitConnection(_connection);
            return rightsManagementService.DoesHavePermission(permission, Login);
        }
        #endregion

        /// <summary>
        /// The service is keyed and initialised from the stored _connection, not from the
        /// connection argument. The argument only reaches Logon, and the connection Logon returns
        /// is handed back without being stored in _connection.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Business.LandmarkConnection Logon(Landmark.Domain.MainModule.Entities.Business.LandmarkConnection connection)
        {
            Landmark.Application.MainModule.RightsManagementService.IRightsManagementService rightsManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IRightsManagementService>(_connection.ConnectionKey, false);
            rightsManagementService.InitConnection(_connection);
            return rightsManagementService.Logon(connection);
        }

        /// <summary>
        /// Uses the service's own notion of the logged-in user. No user id is passed, so the result
        /// depends on the state the service derives from _connection.
        /// </summary>
        public List<Landmark.Domain.MainModule.Entities.UserPreference> GetLoggedInUserPreferences()
        {
            Landmark.Application.MainModule.RightsManagementService.IRightsManagementService rightsManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IRightsManagementService>(_connection.ConnectionKey, false);
            rightsManagementService.InitConnection(_connection);
            return rightsManagementService.GetLoggedInUserPreferences();
        }

        /// <summary>
        /// Returns the service's list of agents unchanged.
        /// </summary>
        public List<Landmark.Domain.MainModule.Entities.Agent> GetAllAgents()
        {
            Landmark.Application.MainModule.RightsManagementService.IRightsManagementService rightsManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IRightsManagementService>(_connection.ConnectionKey, false);
            rightsManagementService.InitConnection(_connection);
            return rightsManagementService.GetAllAgents();
        }

        /// <summary>
        /// The two-argument overload saves a preference with no category. Values reach the service
        /// exactly as given, including null or empty strings.
        /// </summary>
        public void SaveUserPreference(string key, string value)
        {
            Landmark.Application.MainModule.RightsManagementService.IRightsManagementService rightsManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IRightsManagementService>(_connection.ConnectionKey, false);
            rightsManagementService.InitConnection(_connection);
            rightsManagementService.SaveUserPreference(key, value);
        }

        /// <summary>
        /// The three-argument overload adds a category and forwards to the matching service
        /// overload. The blank line at the start of the body carries no behaviour.
        /// </summary>
        public void SaveUserPreference(string key, string value, string category)
        {

            Landmark.Application.MainModule.RightsManagementService.IRightsManagementService rightsManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IRightsManagementService>(_connection.ConnectionKey, false);
            rightsManagementService.InitConnection(_connection);
            rightsManagementService.SaveUserPreference(key, value, category);
        }

        /// <summary>
        /// Login and password strings are forwarded exactly as received. No checking, trimming or
        /// hashing happens in this method, and the GetUserAttempt result comes back as the service
        /// builds it.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.GetUserAttempt GetUserByLoginAndPassword(string login, string passWord)
        {
            Landmark.Application.MainModule.RightsManagementService.IRightsManagementService rightsManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IRightsManagementService>(_connection.ConnectionKey, false);
            rightsManagementService.InitConnection(_connection);
            return rightsManagementService.GetUserByLoginAndPassword(login, passWord);
        }

        /// <summary>
        /// Returns the Override the service gives back, which may carry values set during saving.
        /// Callers should use the returned object rather than the one they passed in.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Override SaveOverride(Landmark.Domain.MainModule.Entities.Override over)
        {
            Landmark.Application.MainModule.RightsManagementService.IRightsManagementService rightsManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IRightsManagementService>(_connection.ConnectionKey, false);
            rightsManagementService.InitConnection(_connection);
            return rightsManagementService.SaveOverride(over);
        }

        /// <summary>
        /// The email string goes to the service unchanged, so any case or whitespace matching is
        /// left to the service.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.WebUser GetByEMail(string email)
        {
            Landmark.Application.MainModule.RightsManagementService.IRightsManagementService rightsManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IRightsManagementService>(_connection.ConnectionKey, false);
            rightsManagementService.InitConnection(_connection);
            return rightsManagementService.GetByEMail(email);
        }

        /// <summary>
        /// Returns the service's full user list as a List, unlike GetAllUserRightsRole, which
        /// returns an IEnumerable.
        /// </summary>
        public List<Landmark.Domain.MainModule.Entities.User> GetAllUsers()
        {
            Landmark.Application.MainModule.RightsManagementService.IRightsManagementService rightsManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IRightsManagementService>(_connection.ConnectionKey, false);
            rightsManagementService.InitConnection(_connection);
            return rightsManagementService.GetAllUsers();
        }

        /// <summary>
        /// Reads a preference for an explicit userId rather than the logged-in user. This overload
        /// passes no category.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.UserPreference GetUserPreferenceForUser(string key, long userId)
        {
            Landmark.Application.MainModule.RightsManagementService.IRightsManagementService rightsManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IRightsManagementService>(_connection.ConnectionKey, false);
            rightsManagementService.InitConnection(_connection);
            return rightsManagementService.GetUserPreferenceForUser(key, userId);
        }

        /// <summary>
        /// Same lookup with a category, placed between key and userId to match the service
        /// overload's argument order.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.UserPreference GetUserPreferenceForUser(string key, string category, long userId)
        {
            Landmark.Application.MainModule.RightsManagementService.IRightsManagementService rightsManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IRightsManagementService>(_connection.ConnectionKey, false);
            rightsManagementService.InitConnection(_connection);
            return rightsManagementService.GetUserPreferenceForUser(key, category, userId);
        }

        /// <summary>
        /// Saves a preference for a given userId without a category. Whether an existing entry is
        /// replaced is decided by the service.
        /// </summary>
        public void SaveUserPreferenceForUser(string key, string value, long userId)
        {
            Landmark.Application.MainModule.RightsManagementService.IRightsManagementService rightsManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IRightsManagementService>(_connection.ConnectionKey, false);
            rightsManagementService.InitConnection(_connection);
            rightsManagementService.SaveUserPreferenceForUser(key, value, userId);
        }

        /// <summary>
        /// Category-bearing form of the per-user save. Its arguments are forwarded in the same key,
        /// value, category, userId order.
        /// </summary>
        public void SaveUserPreferenceForUser(string key, string value, string category, long userId)
        {

            Landmark.Application.MainModule.RightsManagementService.IRightsManagementService rightsManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IRightsManagementService>(_connection.ConnectionKey, false);
            rightsManagementService.InitConnection(_connection);
            rightsManagementService.SaveUserPreferenceForUser(key, value, category, userId);
        }

        /// <summary>
        /// The IEnumerable is returned without being materialised here. If the service returns a
        /// lazy sequence, it is enumerated only when the caller iterates it.
        /// </summary>
        public IEnumerable<Landmark.Domain.MainModule.Entities.User> GetAllUserRightsRole()
        {
            Landmark.Application.MainModule.RightsManagementService.IRightsManagementService rightsManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IRightsManagementService>(_connection.ConnectionKey, false);
            rightsManagementService.InitConnection(_connection);
            return rightsManagementService.GetAllUserRightsRole();
        }

        /// <summary>
        /// Returns the list of Right entities the service produces for book exclusion, unchanged.
        /// </summary>
        public List<Landmark.Domain.MainModule.Entities.Right> GetExclusionRightsForBooks()
        {
            Landmark.Application.MainModule.RightsManagementService.IRightsManagementService rightsManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IRightsManagementService>(_connection.ConnectionKey, false);
            rightsManagementService.InitConnection(_connection);
            return rightsManagementService.GetExclusionRightsForBooks();
        }

        /// <summary>
        /// Holds no cache itself. The method only asks the freshly resolved rights service to clear
        /// its cache, so the effect depends on where that service keeps it.
        /// </summary>
        public void ClearRightsCache()
        {
            Landmark.Application.MainModule.RightsManagementService.IRightsManagementService rightsManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.RightsManagementService.IRightsManagementService>(_connection.ConnectionKey, false);
            rightsManagementService.InitConnection(_connection);
            rightsManagementService.ClearRightsCache();
        }

        /// <summary>
        /// Uses a third service, the audit application service, resolved and initialised in the
        /// same way. The dictionary maps table names to lists of ids and is passed as the same
        /// object. For example, a dictionary with two keys, each holding three ids, reaches the
        /// service intact with no merging or deduplication.
        /// </summary>
        public IEnumerable<Landmark.Domain.MainModule.Entities.Audit> GetAuditsByTableNameAndIds(Dictionary<string, List<long>> tables)
        {
            Landmark.Application.MainModule.AuditManagementService.IAuditApplicationService auditManagementService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.AuditManagementService.IAuditApplicationService>(_connection.ConnectionKey, false);
            auditManagementService.InitConnection(_connection);
            return auditManagementService.GetAuditsByTableNameAndIds(tables);
        }

        #region Alpha Index Operations
        /// <summary>
        /// Alpha-index operations resolve IAlphaIndexService. GetIndexes takes no arguments and
        /// returns the service's list as given.
        /// </summary>
        public List<Landmark.Domain.MainModule.Entities.AlphaIndex> GetIndexes()
        {
            Landmark.Application.MainModule.SearchManagementService.IAlphaIndexService alphaIndexService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.SearchManagementService.IAlphaIndexService>(_connection.ConnectionKey, false);
            alphaIndexService.InitConnection(_connection);
            return alphaIndexService.GetIndexes();
        }

        /// <summary>
        /// Sends an AlphaIndex and returns the one the service loads. Callers should keep the
        /// returned instance rather than assume the argument was filled in.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.AlphaIndex LoadIndex(Landmark.Domain.MainModule.Entities.AlphaIndex alphaIndex)
        {
            Landmark.Application.MainModule.SearchManagementService.IAlphaIndexService alphaIndexService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.SearchManagementService.IAlphaIndexService>(_connection.ConnectionKey, false);
            alphaIndexService.InitConnection(_connection);
            return alphaIndexService.LoadIndex(alphaIndex);
        }

        /// <summary>
        /// Looks up a page by an int sequence number within the given index. Range checks, such as
        /// zero or numbers past the last page, are left to the service.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.AlphaPage GetBySequenceNumber(Landmark.Domain.MainModule.Entities.AlphaIndex alphaIndex, int sequenceNumber)
        {
            Landmark.Application.MainModule.SearchManagementService.IAlphaIndexService alphaIndexService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.SearchManagementService.IAlphaIndexService>(_connection.ConnectionKey, false);
            alphaIndexService.InitConnection(_connection);
            return alphaIndexService.GetBySequenceNumber(alphaIndex, sequenceNumber);
        }

        /// <summary>
        /// Looks up a page by a string index value instead of a number. The string is forwarded
        /// unchanged.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.AlphaPage GetByIndex(Landmark.Domain.MainModule.Entities.AlphaIndex alphaIndex, string index)
        {
            Landmark.Application.MainModule.SearchManagementService.IAlphaIndexService alphaIndexService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.SearchManagementService.IAlphaIndexService>(_connection.ConnectionKey, false);
            alphaIndexService.InitConnection(_connection);
            return alphaIndexService.GetByIndex(alphaIndex, index);
        }

        /// <summary>
        /// Returns the page image bytes exactly as the service supplies them, with no format
        /// conversion here.
        /// </summary>
        public byte[] GetImage(Landmark.Domain.MainModule.Entities.AlphaPage alphaPage)
        {
            Landmark.Application.MainModule.SearchManagementService.IAlphaIndexService alphaIndexService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.SearchManagementService.IAlphaIndexService>(_connection.ConnectionKey, false);
            alphaIndexService.InitConnection(_connection);
            return alphaIndexService.GetImage(alphaPage);
        }

        /// <summary>
        /// Separate service call from GetImage. Any conversion to PNG happens inside the service,
        /// and the resulting byte array is passed straight back.
        /// </summary>
        public byte[] GetImageAsPNG(Landmark.Domain.MainModule.Entities.AlphaPage alphaPage)
        {
            Landmark.Application.MainModule.SearchManagementService.IAlphaIndexService alphaIndexService = IoCFactory.Instance.CurrentContainer.Resolve<Landmark.Application.MainModule.SearchManagementService.IAlphaIndexService>(_connection.ConnectionKey, false);
            alphaIndexService.InitConnection(_connection);
            return alphaIndexService.GetImageAsPNG(alphaPage);
        }
        #endregion

        #endregion
    }
}
