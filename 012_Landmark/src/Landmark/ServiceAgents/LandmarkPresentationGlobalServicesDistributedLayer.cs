/*
 * Wraps a remote main-module service one entity type at a time. For a type argument TEntity, each
 * public method builds a fresh WCF client and calls the one service operation whose name ends in
 * that exact type's name, passing the stored SecurityToken and UserName. The only shared state is
 * the _connection field, which the constructor or InitConnection sets and every attempt reads
 * again. GetMainModuleService builds the binding and client. The five data methods choose their
 * operation through exact typeof tests inside loops that retry failed attempts and finally rethrow
 * the last failure wrapped in a plain Exception. AddEntity stops retrying once its add call is
 * sent.
 */
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.IoC.Interception;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities;
using System.ServiceModel.Channels;
using Landmark;

namespace Landmark.ServiceAgents
{
    /// <summary>
    /// Every exception that leaves the public methods of this class is a plain System.Exception
    /// made in a retry loop. It carries the message of the last failure and holds that failure as
    /// InnerException. Code that needs the underlying error type, such as a timeout or a
    /// communication error, has to look at InnerException. A failure to build the client is nested
    /// one level deeper still, because GetMainModuleService wraps it once before the data method
    /// wraps it again.
    /// </summary>
    [ExceptionLoggingBehavior]
    public class LandmarkPresentationGlobalServicesDistributedLayer<TEntity>: ILandmarkPresentationGlobalServices<TEntity> where TEntity : class, IObjectWithChangeTracker
    {
          /// <summary>
          /// The one piece of state the methods share. Every attempt reads endpoint_address and
          /// endpointConfiguration from it when building the client, and SecurityToken and UserName
          /// when making the call, so replacing it through InitConnection changes all later
          /// attempts. While it is null, reading endpoint_address in GetMainModuleService throws
          /// before that method's own retry loop starts. The calling data method then counts each
          /// such throw as one failed pass, so a null connection ends in the wrapped exception
          /// after four passes.
          /// </summary>
          LandmarkConnection _connection = null;
        /// <summary>
        /// Only stores the reference. No address is parsed and no service is contacted here, so a
        /// malformed address or a null connection first shows up on a service call, as a failed
        /// attempt.
        /// </summary>
        public LandmarkPresentationGlobalServicesDistributedLayer(LandmarkConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Does the same assignment as the constructor, so an existing instance can be pointed at
        /// another endpoint, token or user without being rebuilt. Clients are created per attempt
        /// and never kept in a field, so the new connection takes effect on the next attempt of any
        /// method.
        /// </summary>
        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Returns a newly built client on each call; nothing is cached between calls. The address,
        /// the optional endpoint configuration name and the connection given to the client's
        /// InitConnection all come from the _connection field. Binding and address setup run once,
        /// outside the loop. Only client construction and InitConnection are retried, up to four
        /// tries, and the fourth failure is rethrown as a plain Exception with that failure inside.
        /// </summary>
        private ServiceAgents.IMainModuleService GetMainModuleService(LandmarkConnection connection)
        {
            // Declared as Binding so the four timeouts can be set on the base class; the next
            // lines cast back to BasicHttpBinding for settings the base class lacks. Every size
            // limit set below is 100000000 bytes, roughly 95 MiB. In the default buffered transfer
            // mode, WCF requires MaxBufferSize to equal MaxReceivedMessageSize, so the two must be
            // changed together. MaxDepth gets the same number but counts XML nesting levels, not
            // bytes. None of this applies when endpointConfiguration is set, because the client is
            // then built from the named configuration instead.
            Binding myBinding = new BasicHttpBinding();

            // The EndpointAddress constructor parses endpoint_address as a URI, so a malformed
            // address throws here, before the loop below. It is not retried inside this method;
            // each calling data method counts it as one failed pass.
            EndpointAddress myEndpoint = new EndpointAddress(_connection.endpoint_address);

            // TimeSpan(0, 5, 0) means zero hours, five minutes, zero seconds. The same five
            // minutes is set for close, open, receive and send.
            myBinding.CloseTimeout = new TimeSpan(0, 5, 0);
            myBinding.OpenTimeout = new TimeSpan(0, 5, 0);
            // On a client, ReceiveTimeout is not what bounds a single request-reply call. That
            // wait is bounded by the send timeout on the next line.
            myBinding.ReceiveTimeout = new TimeSpan(0, 5, 0);
            // SendTimeout bounds a whole request-reply operation on the client, from sending the
            // request to receiving the reply. A call that runs past five minutes throws a
            // TimeoutException, which the data methods count as one failed pass. Four timed-out
            // passes can therefore keep one data-method call waiting about twenty minutes before
            // it throws.
            myBinding.SendTimeout = new TimeSpan(0, 5, 0);

            ((BasicHttpBinding)myBinding).MaxBufferPoolSize = 100000000;
            ((BasicHttpBinding)myBinding).MaxBufferSize = 100000000;
            ((BasicHttpBinding)myBinding).MaxReceivedMessageSize = 100000000;
            ((BasicHttpBinding)myBinding).ReaderQuotas.MaxArrayLength = 100000000;
            ((BasicHttpBinding)myBinding).ReaderQuotas.MaxBytesPerRead = 100000000;
            ((BasicHttpBinding)myBinding).ReaderQuotas.MaxDepth = 100000000;
            ((BasicHttpBinding)myBinding).ReaderQuotas.MaxNameTableCharCount = 100000000;
            ((BasicHttpBinding)myBinding).ReaderQuotas.MaxStringContentLength = 100000000;
            // Uri.Scheme is always lower case, so this matches an https address however its scheme
            // was typed. Transport mode makes the binding carry calls over TLS. For an http
            // address, the mode keeps the BasicHttpBinding default, None. Like the other binding
            // settings, this matters only when no named endpoint configuration is in use.
            if (myEndpoint.Uri.Scheme == Uri.UriSchemeHttps)
                ((BasicHttpBinding)myBinding).Security.Mode = BasicHttpSecurityMode.Transport;

            // rep counts failures inside this method only. The first three failures fall through
            // the catch to another pass. The fourth raises rep to 4, which is greater than 3, so
            // it is rethrown. Passes follow one another with no pause in between.
            int rep = 0;
            // The loop has no exit test of its own. It ends only through the return after a
            // successful InitConnection or through the throw on the fourth failure.
            do
            {
                // Only the three statements in this block are guarded, so errors from the binding
                // and address setup above leave the method on the first try.
                try
                {
                    // When endpointConfiguration is set, the client is built from that named
                    // configuration plus the address made above. The binding, timeouts, size
                    // limits and security mode configured in this method are then not passed to
                    // it. Without a name, the configured binding is used. Either way the client is
                    // typed as IMainModuleService, the interface through which the data methods
                    // call every per-entity operation.
                    ServiceAgents.IMainModuleService client = _connection.endpointConfiguration != null ? new ServiceAgents.MainModuleServiceClient(_connection.endpointConfiguration, myEndpoint) : new ServiceAgents.MainModuleServiceClient(myBinding, myEndpoint);
                    // The client is handed the whole connection before any caller uses it, yet the
                    // data methods still pass SecurityToken and UserName explicitly on every
                    // operation. If this call throws, the next pass builds a completely new
                    // client, since client is local to the try block.
                    client.InitConnection(_connection);
                    // Returning from inside the try is the only normal way out of the loop.
                    return client;

                }
                catch (Exception ex)
                {
                    // The catch takes every exception type. An error that repeats identically,
                    // such as an endpoint configuration name that does not exist, still uses all
                    // four tries before it surfaces.
                    rep += 1;
                    // rep > 3 is first true on the fourth failure. The new Exception copies the
                    // message and keeps the caught exception as InnerException, so callers see the
                    // plain Exception type here whatever went wrong. The three earlier failures
                    // are not kept anywhere.
                    if (rep > 3)
                        throw new Exception(ex.Message, ex);
                }
            }
            while (true);

        }


        /// <summary>
        /// Asks the service for every record of TEntity's type and returns them in a new
        /// List&lt;TEntity&gt;. Each pass makes a client, calls the one GetAllEntities operation
        /// whose name matches TEntity exactly, and copies the typed reply into the list item by
        /// item. A type with no branch still builds a client but makes no service call, and gets an
        /// empty list. If the client cannot be built, this costs up to 16 construction tries: four
        /// inside GetMainModuleService for each of this method's four passes.
        /// </summary>
        public List<TEntity> GetAllEntities()
        {
            // rep counts failed passes of this method. As in the other data methods, four passes
            // are allowed and the fourth failure is rethrown.
            int rep = 0;
            // Exits only through the return after the type tests or through the throw in the
            // catch.
            do
            {
                try
                {
                    // Created inside the try, so every retry starts with an empty list. Nothing
                    // from a pass that failed part-way is mixed into the result.
                    List<TEntity> lst = new List<TEntity>();
                    // Activator.CreateInstance(Type) needs a public parameterless constructor. For
                    // a TEntity without one, it throws on every pass, so the method fails four
                    // times and throws before any client is built or any service call is made.
                    TEntity entity = (TEntity)Activator.CreateInstance(typeof(TEntity));

                    // A new client for this pass. If it cannot be built after its own four tries,
                    // the wrapped exception reaches this method's catch and counts as one failed
                    // pass. It arrives nested one level deeper than a failure of the service call
                    // itself.
                    var client = GetMainModuleService(_connection);


                     // These are separate if statements, not an else-if chain. Because typeof
                     // equality is exact, at most one test is ever true. A class derived from
                     // Abbreviation and used as TEntity matches neither this test nor any other.
                     if (typeof(TEntity) == typeof(Abbreviation))
                    {
                        // The service returns a concrete List<Abbreviation>. That list cannot be
                        // handed back directly, because a List<Abbreviation> is not a
                        // List<TEntity> even when TEntity is Abbreviation, so the items are copied
                        // one by one below. The token and user name are read from _connection at
                        // the moment of this call.
                        List < Abbreviation > lstTmp = client.GetAllEntitiesAbbreviation(_connection.SecurityToken, _connection.UserName);
                        // A null reply would make this foreach throw a NullReferenceException,
                        // which the catch counts as a failed pass. An empty reply adds nothing and
                        // leads to an empty result.
                        foreach (Abbreviation instance in lstTmp)
                        {
                            // The cast has to go through object because C# allows no direct
                            // conversion from a concrete class to the type parameter. It cannot
                            // fail at run time, since this branch runs only when TEntity is
                            // exactly Abbreviation. A null item stays null and is added as it is.
                            entity = (TEntity)(object)instance;               
                            // Items keep the order in which the service returned them. This method
                            // does no sorting, filtering or removal of duplicates.
                            lst.Add(entity);
                           
                        }
                    }


                    // Worked case for TEntity = AccountingLink. The Abbreviation test above is
                    // false and this one is true, so GetAllEntitiesAccountingLink is called once.
                    // The 95 tests after this block are evaluated but are all false, so lst is
                    // returned after exactly one service call.
                    if (typeof(TEntity) == typeof(AccountingLink))
                    {
                        // Each branch declares its own lstTmp with a different element type. The
                        // name can repeat because each declaration is scoped to its own if block.
                        List < AccountingLink > lstTmp = client.GetAllEntitiesAccountingLink(_connection.SecurityToken, _connection.UserName);
                        foreach (AccountingLink instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // Supporting another entity type means adding a branch like this one to each
                    // of the five data methods, with the matching operation on IMainModuleService.
                    // A type added here only would still get a blank instance from GetById,
                    // ChangeEntity and AddEntity, and no call from DeleteEntity.
                    if (typeof(TEntity) == typeof(Agent))
                    {
                        List < Agent > lstTmp = client.GetAllEntitiesAgent(_connection.SecurityToken, _connection.UserName);
                        foreach (Agent instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // Every branch is compiled against IMainModuleService, so naming an operation
                    // the interface does not declare, such as a misspelled
                    // GetAllEntitiesAgentContact, is a build error rather than a run-time one.
                    if (typeof(TEntity) == typeof(AgentContact))
                    {
                        List < AgentContact > lstTmp = client.GetAllEntitiesAgentContact(_connection.SecurityToken, _connection.UserName);
                        foreach (AgentContact instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // All 97 tests are independent ifs, so every pass evaluates each of them. The
                    // order of the blocks changes neither the result nor the number of comparisons
                    // made.
                    if (typeof(TEntity) == typeof(AlphaPage))
                    {
                        List < AlphaPage > lstTmp = client.GetAllEntitiesAlphaPage(_connection.SecurityToken, _connection.UserName);
                        foreach (AlphaPage instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // For TEntity = AlphaPageDirectory this is the sixth test and the first true
                    // one. The five tests before it and the 91 after it are false.
                    if (typeof(TEntity) == typeof(AlphaPageDirectory))
                    {
                        List < AlphaPageDirectory > lstTmp = client.GetAllEntitiesAlphaPageDirectory(_connection.SecurityToken, _connection.UserName);
                        foreach (AlphaPageDirectory instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(AppVersion))
                    {
                        // No filter, page or limit is sent, only the two credentials. The reply
                        // therefore carries, in one message, the whole set the service returns for
                        // this type.
                        List < AppVersion > lstTmp = client.GetAllEntitiesAppVersion(_connection.SecurityToken, _connection.UserName);
                        foreach (AppVersion instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(Audit))
                    {
                        // When the binding built in GetMainModuleService is in use, a reply larger
                        // than 100000000 bytes fails on receipt. The same request is then repeated
                        // on the next pass, so an oversized result fails all four passes the same
                        // way before the method throws.
                        List < Audit > lstTmp = client.GetAllEntitiesAudit(_connection.SecurityToken, _connection.UserName);
                        foreach (Audit instance in lstTmp)
                        {
                            // entity serves only as a scratch variable here. After the loop it
                            // holds the last item copied, but only lst is returned.
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(BackPostBatch))
                    {
                        List < BackPostBatch > lstTmp = client.GetAllEntitiesBackPostBatch(_connection.SecurityToken, _connection.UserName);
                        foreach (BackPostBatch instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(Book))
                    {
                        // A pass that hits the five-minute send timeout ends in the catch like any
                        // other error. A type whose reply takes longer than five minutes to arrive
                        // therefore fails four times, and the caller waits about twenty minutes in
                        // total.
                        List < Book > lstTmp = client.GetAllEntitiesBook(_connection.SecurityToken, _connection.UserName);
                        foreach (Book instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // For TEntity = CashDrop this is the eleventh test and the first true one. The
                    // 86 tests after this block are still evaluated and are all false.
                    if (typeof(TEntity) == typeof(CashDrop))
                    {
                        List < CashDrop > lstTmp = client.GetAllEntitiesCashDrop(_connection.SecurityToken, _connection.UserName);
                        foreach (CashDrop instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(CheckRequest))
                    {
                        List < CheckRequest > lstTmp = client.GetAllEntitiesCheckRequest(_connection.SecurityToken, _connection.UserName);
                        foreach (CheckRequest instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(Closeout))
                    {
                        List < Closeout > lstTmp = client.GetAllEntitiesCloseout(_connection.SecurityToken, _connection.UserName);
                        foreach (Closeout instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // A reply of n items gives a result of n items. For example, 250 Document
                    // records from the service give 250 entries in lst, in the same order.
                    if (typeof(TEntity) == typeof(Document))
                    {
                        List < Document > lstTmp = client.GetAllEntitiesDocument(_connection.SecurityToken, _connection.UserName);
                        foreach (Document instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(DocumentFee))
                    {
                        List < DocumentFee > lstTmp = client.GetAllEntitiesDocumentFee(_connection.SecurityToken, _connection.UserName);
                        foreach (DocumentFee instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // lst starts at the default capacity and grows as items are added. After a
                    // successful pass its Count equals the Count of lstTmp in the branch that ran.
                    if (typeof(TEntity) == typeof(DocumentFeeDisbursement))
                    {
                        List < DocumentFeeDisbursement > lstTmp = client.GetAllEntitiesDocumentFeeDisbursement(_connection.SecurityToken, _connection.UserName);
                        foreach (DocumentFeeDisbursement instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(DocumentGA))
                    {
                        List < DocumentGA > lstTmp = client.GetAllEntitiesDocumentGA(_connection.SecurityToken, _connection.UserName);
                        foreach (DocumentGA instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // Because typeof equality is exact, a class derived from DocumentGroup and
                    // used as TEntity would not enter this block. It would receive an empty list
                    // rather than the DocumentGroup records.
                    if (typeof(TEntity) == typeof(DocumentGroup))
                    {
                        List < DocumentGroup > lstTmp = client.GetAllEntitiesDocumentGroup(_connection.SecurityToken, _connection.UserName);
                        foreach (DocumentGroup instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(DocumentImage))
                    {
                        List < DocumentImage > lstTmp = client.GetAllEntitiesDocumentImage(_connection.SecurityToken, _connection.UserName);
                        foreach (DocumentImage instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // SecurityToken and UserName are passed as they stand, with no check for null
                    // or empty and no refresh between passes. If the service rejects them, the
                    // same values are sent on each of the four passes, so the rejection repeats
                    // before the method throws.
                    if (typeof(TEntity) == typeof(DocumentLegal))
                    {
                        List < DocumentLegal > lstTmp = client.GetAllEntitiesDocumentLegal(_connection.SecurityToken, _connection.UserName);
                        foreach (DocumentLegal instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(DocumentLegalGA))
                    {
                        List < DocumentLegalGA > lstTmp = client.GetAllEntitiesDocumentLegalGA(_connection.SecurityToken, _connection.UserName);
                        foreach (DocumentLegalGA instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(DocumentLegalLookup))
                    {
                        List < DocumentLegalLookup > lstTmp = client.GetAllEntitiesDocumentLegalLookup(_connection.SecurityToken, _connection.UserName);
                        foreach (DocumentLegalLookup instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(DocumentLegalLookupDetail))
                    {
                        List < DocumentLegalLookupDetail > lstTmp = client.GetAllEntitiesDocumentLegalLookupDetail(_connection.SecurityToken, _connection.UserName);
                        foreach (DocumentLegalLookupDetail instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // An error reported back by the service arrives on the client as an exception
                    // and takes the same retry path as a network error. The catch does not tell
                    // the two apart.
                    if (typeof(TEntity) == typeof(DocumentLegalLookupNote))
                    {
                        List < DocumentLegalLookupNote > lstTmp = client.GetAllEntitiesDocumentLegalLookupNote(_connection.SecurityToken, _connection.UserName);
                        foreach (DocumentLegalLookupNote instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(DocumentName))
                    {
                        List < DocumentName > lstTmp = client.GetAllEntitiesDocumentName(_connection.SecurityToken, _connection.UserName);
                        foreach (DocumentName instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(DocumentNameGA))
                    {
                        List < DocumentNameGA > lstTmp = client.GetAllEntitiesDocumentNameGA(_connection.SecurityToken, _connection.UserName);
                        foreach (DocumentNameGA instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(DocumentReference))
                    {
                        List < DocumentReference > lstTmp = client.GetAllEntitiesDocumentReference(_connection.SecurityToken, _connection.UserName);
                        foreach (DocumentReference instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(DocumentReferenceGA))
                    {
                        List < DocumentReferenceGA > lstTmp = client.GetAllEntitiesDocumentReferenceGA(_connection.SecurityToken, _connection.UserName);
                        foreach (DocumentReferenceGA instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // Every GetAllEntities operation takes the same two arguments in the same
                    // order, the token first and the user name second. A new branch has to follow
                    // that order.
                    if (typeof(TEntity) == typeof(DocumentType))
                    {
                        List < DocumentType > lstTmp = client.GetAllEntitiesDocumentType(_connection.SecurityToken, _connection.UserName);
                        foreach (DocumentType instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(DocumentTypeFee))
                    {
                        List < DocumentTypeFee > lstTmp = client.GetAllEntitiesDocumentTypeFee(_connection.SecurityToken, _connection.UserName);
                        foreach (DocumentTypeFee instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(DocumentTypeField))
                    {
                        List < DocumentTypeField > lstTmp = client.GetAllEntitiesDocumentTypeField(_connection.SecurityToken, _connection.UserName);
                        foreach (DocumentTypeField instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // Apart from _connection, a pass keeps all its data in locals: the client, the
                    // list and the scratch entity. Two calls on the same instance therefore share
                    // only that field.
                    if (typeof(TEntity) == typeof(EmailQueue))
                    {
                        List < EmailQueue > lstTmp = client.GetAllEntitiesEmailQueue(_connection.SecurityToken, _connection.UserName);
                        foreach (EmailQueue instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(EmailType))
                    {
                        List < EmailType > lstTmp = client.GetAllEntitiesEmailType(_connection.SecurityToken, _connection.UserName);
                        foreach (EmailType instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(Endorsement))
                    {
                        List < Endorsement > lstTmp = client.GetAllEntitiesEndorsement(_connection.SecurityToken, _connection.UserName);
                        foreach (Endorsement instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // The blocks run mostly in alphabetical order, but the BelmeTro group sits
                    // after Endorsement. Since order has no effect on the result, a new type's
                    // block can go anywhere in the chain.
                    if (typeof(TEntity) == typeof(BelmeTro))
                    {
                        List < BelmeTro > lstTmp = client.GetAllEntitiesBelmeTro(_connection.SecurityToken, _connection.UserName);
                        foreach (BelmeTro instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(BelmeTroDocumentType))
                    {
                        List < BelmeTroDocumentType > lstTmp = client.GetAllEntitiesBelmeTroDocumentType(_connection.SecurityToken, _connection.UserName);
                        foreach (BelmeTroDocumentType instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(BelmeTroParticipant))
                    {
                        List < BelmeTroParticipant > lstTmp = client.GetAllEntitiesBelmeTroParticipant(_connection.SecurityToken, _connection.UserName);
                        foreach (BelmeTroParticipant instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // Once the reply has arrived, the copy loop below does not look at item
                    // contents. A pass that gets this far returns a full result unless the reply
                    // list itself is null.
                    if (typeof(TEntity) == typeof(ExportFile))
                    {
                        List < ExportFile > lstTmp = client.GetAllEntitiesExportFile(_connection.SecurityToken, _connection.UserName);
                        foreach (ExportFile instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(Fee))
                    {
                        List < Fee > lstTmp = client.GetAllEntitiesFee(_connection.SecurityToken, _connection.UserName);
                        foreach (Fee instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(FeeDisbursement))
                    {
                        List < FeeDisbursement > lstTmp = client.GetAllEntitiesFeeDisbursement(_connection.SecurityToken, _connection.UserName);
                        foreach (FeeDisbursement instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // A pass that succeeds after earlier failures returns normally. The earlier
                    // exceptions are dropped, and nothing in this method records that they
                    // happened.
                    if (typeof(TEntity) == typeof(FraudAlert))
                    {
                        List < FraudAlert > lstTmp = client.GetAllEntitiesFraudAlert(_connection.SecurityToken, _connection.UserName);
                        foreach (FraudAlert instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(GLNumber))
                    {
                        List < GLNumber > lstTmp = client.GetAllEntitiesGLNumber(_connection.SecurityToken, _connection.UserName);
                        foreach (GLNumber instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(Jurisdiction))
                    {
                        List < Jurisdiction > lstTmp = client.GetAllEntitiesJurisdiction(_connection.SecurityToken, _connection.UserName);
                        foreach (Jurisdiction instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(JurisdictionRate))
                    {
                        List < JurisdictionRate > lstTmp = client.GetAllEntitiesJurisdictionRate(_connection.SecurityToken, _connection.UserName);
                        foreach (JurisdictionRate instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // Worked retry count: if the call for this type fails on passes 1 and 2 and
                    // succeeds on pass 3, rep ends at 2 and the list from pass 3 is returned.
                    // Three clients were built along the way, one per pass.
                    if (typeof(TEntity) == typeof(LogInfo))
                    {
                        List < LogInfo > lstTmp = client.GetAllEntitiesLogInfo(_connection.SecurityToken, _connection.UserName);
                        foreach (LogInfo instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(LoginHistory))
                    {
                        List < LoginHistory > lstTmp = client.GetAllEntitiesLoginHistory(_connection.SecurityToken, _connection.UserName);
                        foreach (LoginHistory instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(LookupList))
                    {
                        List < LookupList > lstTmp = client.GetAllEntitiesLookupList(_connection.SecurityToken, _connection.UserName);
                        foreach (LookupList instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(MarriageKioskStateCode))
                    {
                        List < MarriageKioskStateCode > lstTmp = client.GetAllEntitiesMarriageKioskStateCode(_connection.SecurityToken, _connection.UserName);
                        foreach (MarriageKioskStateCode instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(Nickname))
                    {
                        List < Nickname > lstTmp = client.GetAllEntitiesNickname(_connection.SecurityToken, _connection.UserName);
                        foreach (Nickname instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // The type names in this method are unqualified and resolve through the using
                    // directives for Landmark.Domain.MainModule.Entities and its Business
                    // namespace. The other four methods spell out
                    // Landmark.Domain.MainModule.Entities in full. If a class of the same name
                    // existed in both namespaces, this short name would be ambiguous and the file
                    // would not build.
                    if (typeof(TEntity) == typeof(Order))
                    {
                        List < Order > lstTmp = client.GetAllEntitiesOrder(_connection.SecurityToken, _connection.UserName);
                        foreach (Order instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(OrderEmailSubscription))
                    {
                        List < OrderEmailSubscription > lstTmp = client.GetAllEntitiesOrderEmailSubscription(_connection.SecurityToken, _connection.UserName);
                        foreach (OrderEmailSubscription instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // For TEntity = OrderMiscellaneou this is the 52nd test. The entity class, the
                    // element type of lstTmp and the suffix of the operation name must all carry
                    // the same spelling for the branch to build.
                    if (typeof(TEntity) == typeof(OrderMiscellaneou))
                    {
                        List < OrderMiscellaneou > lstTmp = client.GetAllEntitiesOrderMiscellaneou(_connection.SecurityToken, _connection.UserName);
                        foreach (OrderMiscellaneou instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(Override))
                    {
                        List < Override > lstTmp = client.GetAllEntitiesOverride(_connection.SecurityToken, _connection.UserName);
                        foreach (Override instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(ParcelJurisdiction))
                    {
                        List < ParcelJurisdiction > lstTmp = client.GetAllEntitiesParcelJurisdiction(_connection.SecurityToken, _connection.UserName);
                        foreach (ParcelJurisdiction instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(PaymentType))
                    {
                        List < PaymentType > lstTmp = client.GetAllEntitiesPaymentType(_connection.SecurityToken, _connection.UserName);
                        foreach (PaymentType instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // Nothing in the request depends on rep, so every pass sends exactly the same
                    // request. Only the client object differs from one pass to the next.
                    if (typeof(TEntity) == typeof(PrintHistory))
                    {
                        List < PrintHistory > lstTmp = client.GetAllEntitiesPrintHistory(_connection.SecurityToken, _connection.UserName);
                        foreach (PrintHistory instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(ProjectAccount))
                    {
                        List < ProjectAccount > lstTmp = client.GetAllEntitiesProjectAccount(_connection.SecurityToken, _connection.UserName);
                        foreach (ProjectAccount instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(Query))
                    {
                        List < Query > lstTmp = client.GetAllEntitiesQuery(_connection.SecurityToken, _connection.UserName);
                        foreach (Query instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(QueryParameter))
                    {
                        List < QueryParameter > lstTmp = client.GetAllEntitiesQueryParameter(_connection.SecurityToken, _connection.UserName);
                        foreach (QueryParameter instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // The branch compares against the entity class Queue brought in by the using
                    // directives. The generic Queue<T> from System.Collections.Generic has a
                    // different arity, so it does not clash with this name.
                    if (typeof(TEntity) == typeof(Queue))
                    {
                        List < Queue > lstTmp = client.GetAllEntitiesQueue(_connection.SecurityToken, _connection.UserName);
                        foreach (Queue instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(Rate))
                    {
                        List < Rate > lstTmp = client.GetAllEntitiesRate(_connection.SecurityToken, _connection.UserName);
                        foreach (Rate instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(Receipt))
                    {
                        List < Receipt > lstTmp = client.GetAllEntitiesReceipt(_connection.SecurityToken, _connection.UserName);
                        foreach (Receipt instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(ReceiptGL))
                    {
                        List < ReceiptGL > lstTmp = client.GetAllEntitiesReceiptGL(_connection.SecurityToken, _connection.UserName);
                        foreach (ReceiptGL instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // The returned list is built fresh on every call. Callers can add or remove
                    // items without touching anything held by this class; the items are the
                    // objects taken from the reply.
                    if (typeof(TEntity) == typeof(ReceiptOrder))
                    {
                        List < ReceiptOrder > lstTmp = client.GetAllEntitiesReceiptOrder(_connection.SecurityToken, _connection.UserName);
                        foreach (ReceiptOrder instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(ReceiptPayment))
                    {
                        List < ReceiptPayment > lstTmp = client.GetAllEntitiesReceiptPayment(_connection.SecurityToken, _connection.UserName);
                        foreach (ReceiptPayment instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(ReceiptPaymentImage))
                    {
                        List < ReceiptPaymentImage > lstTmp = client.GetAllEntitiesReceiptPaymentImage(_connection.SecurityToken, _connection.UserName);
                        foreach (ReceiptPaymentImage instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(Redact))
                    {
                        List < Redact > lstTmp = client.GetAllEntitiesRedact(_connection.SecurityToken, _connection.UserName);
                        foreach (Redact instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(RedactionRequest))
                    {
                        List < RedactionRequest > lstTmp = client.GetAllEntitiesRedactionRequest(_connection.SecurityToken, _connection.UserName);
                        foreach (RedactionRequest instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // For TEntity = RedactionRequestDocument this is the 69th test. The 28 tests
                    // after it are evaluated and are all false.
                    if (typeof(TEntity) == typeof(RedactionRequestDocument))
                    {
                        List < RedactionRequestDocument > lstTmp = client.GetAllEntitiesRedactionRequestDocument(_connection.SecurityToken, _connection.UserName);
                        foreach (RedactionRequestDocument instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(Refund))
                    {
                        List < Refund > lstTmp = client.GetAllEntitiesRefund(_connection.SecurityToken, _connection.UserName);
                        foreach (Refund instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(RefundApproval))
                    {
                        List < RefundApproval > lstTmp = client.GetAllEntitiesRefundApproval(_connection.SecurityToken, _connection.UserName);
                        foreach (RefundApproval instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(RefundApprovalLevel))
                    {
                        List < RefundApprovalLevel > lstTmp = client.GetAllEntitiesRefundApprovalLevel(_connection.SecurityToken, _connection.UserName);
                        foreach (RefundApprovalLevel instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(Right))
                    {
                        List < Right > lstTmp = client.GetAllEntitiesRight(_connection.SecurityToken, _connection.UserName);
                        foreach (Right instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // Each successful pass makes exactly one service call, because at most one
                    // branch runs. A GetAllEntities call that needed four passes made at most four
                    // calls to the service.
                    if (typeof(TEntity) == typeof(Role))
                    {
                        List < Role > lstTmp = client.GetAllEntitiesRole(_connection.SecurityToken, _connection.UserName);
                        foreach (Role instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(RoleRight))
                    {
                        List < RoleRight > lstTmp = client.GetAllEntitiesRoleRight(_connection.SecurityToken, _connection.UserName);
                        foreach (RoleRight instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(Schedule))
                    {
                        List < Schedule > lstTmp = client.GetAllEntitiesSchedule(_connection.SecurityToken, _connection.UserName);
                        foreach (Schedule instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(ScheduleHistory))
                    {
                        List < ScheduleHistory > lstTmp = client.GetAllEntitiesScheduleHistory(_connection.SecurityToken, _connection.UserName);
                        foreach (ScheduleHistory instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(SearchHistory))
                    {
                        List < SearchHistory > lstTmp = client.GetAllEntitiesSearchHistory(_connection.SecurityToken, _connection.UserName);
                        foreach (SearchHistory instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // A client is built on each pass even when TEntity matches no branch. An
                    // unsupported type therefore still fails if the endpoint settings cannot
                    // produce a client, although it would never use one.
                    if (typeof(TEntity) == typeof(SequenceNumber))
                    {
                        List < SequenceNumber > lstTmp = client.GetAllEntitiesSequenceNumber(_connection.SecurityToken, _connection.UserName);
                        foreach (SequenceNumber instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(Setting))
                    {
                        List < Setting > lstTmp = client.GetAllEntitiesSetting(_connection.SecurityToken, _connection.UserName);
                        foreach (Setting instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(SourceCode))
                    {
                        List < SourceCode > lstTmp = client.GetAllEntitiesSourceCode(_connection.SecurityToken, _connection.UserName);
                        foreach (SourceCode instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(Street))
                    {
                        List < Street > lstTmp = client.GetAllEntitiesStreet(_connection.SecurityToken, _connection.UserName);
                        foreach (Street instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // The wrapped exception thrown after the fourth failure reports only that last
                    // failure. If pass 1 timed out and pass 4 was rejected by the service, the
                    // caller sees the rejection.
                    if (typeof(TEntity) == typeof(SubscriptionHistory))
                    {
                        List < SubscriptionHistory > lstTmp = client.GetAllEntitiesSubscriptionHistory(_connection.SecurityToken, _connection.UserName);
                        foreach (SubscriptionHistory instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(Suspense))
                    {
                        List < Suspense > lstTmp = client.GetAllEntitiesSuspense(_connection.SecurityToken, _connection.UserName);
                        foreach (Suspense instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(SuspenseCode))
                    {
                        List < SuspenseCode > lstTmp = client.GetAllEntitiesSuspenseCode(_connection.SecurityToken, _connection.UserName);
                        foreach (SuspenseCode instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(TaxDistrict))
                    {
                        List < TaxDistrict > lstTmp = client.GetAllEntitiesTaxDistrict(_connection.SecurityToken, _connection.UserName);
                        foreach (TaxDistrict instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(TaxDistrictMillage))
                    {
                        List < TaxDistrictMillage > lstTmp = client.GetAllEntitiesTaxDistrictMillage(_connection.SecurityToken, _connection.UserName);
                        foreach (TaxDistrictMillage instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // For TEntity = Torren this is the 88th test. The nine tests after it, from
                    // TorrenMemorial to ZipCode, are still evaluated and are all false.
                    if (typeof(TEntity) == typeof(Torren))
                    {
                        List < Torren > lstTmp = client.GetAllEntitiesTorren(_connection.SecurityToken, _connection.UserName);
                        foreach (Torren instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(TorrenMemorial))
                    {
                        List < TorrenMemorial > lstTmp = client.GetAllEntitiesTorrenMemorial(_connection.SecurityToken, _connection.UserName);
                        foreach (TorrenMemorial instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(TorrenParty))
                    {
                        List < TorrenParty > lstTmp = client.GetAllEntitiesTorrenParty(_connection.SecurityToken, _connection.UserName);
                        foreach (TorrenParty instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // As in every branch, UserName is sent as a plain argument with the token.
                    // This method does not compare it against any User record it fetches.
                    if (typeof(TEntity) == typeof(User))
                    {
                        List < User > lstTmp = client.GetAllEntitiesUser(_connection.SecurityToken, _connection.UserName);
                        foreach (User instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(UserPreference))
                    {
                        List < UserPreference > lstTmp = client.GetAllEntitiesUserPreference(_connection.SecurityToken, _connection.UserName);
                        foreach (UserPreference instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(UserRole))
                    {
                        List < UserRole > lstTmp = client.GetAllEntitiesUserRole(_connection.SecurityToken, _connection.UserName);
                        foreach (UserRole instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(WebUser))
                    {
                        List < WebUser > lstTmp = client.GetAllEntitiesWebUser(_connection.SecurityToken, _connection.UserName);
                        foreach (WebUser instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // The service's ordering of the records is kept unchanged in lst, as in every
                    // branch. Callers that need another order must sort the result themselves.
                    if (typeof(TEntity) == typeof(WorkStation))
                    {
                        List < WorkStation > lstTmp = client.GetAllEntitiesWorkStation(_connection.SecurityToken, _connection.UserName);
                        foreach (WorkStation instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    if (typeof(TEntity) == typeof(WorkStationPrinter))
                    {
                        List < WorkStationPrinter > lstTmp = client.GetAllEntitiesWorkStationPrinter(_connection.SecurityToken, _connection.UserName);
                        foreach (WorkStationPrinter instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }


                    // The last of the 97 tests. When TEntity matched none of them, lst is still
                    // the empty list created at the top of the pass, and that is what the next
                    // line returns.
                    if (typeof(TEntity) == typeof(ZipCode))
                    {
                        List < ZipCode > lstTmp = client.GetAllEntitiesZipCode(_connection.SecurityToken, _connection.UserName);
                        foreach (ZipCode instance in lstTmp)
                        {
                            entity = (TEntity)(object)instance;               
                            lst.Add(entity);
                           
                        }
                    }
                    // Returning from inside the try ends the loop. A pass that reaches this line
                    // has made at most one service call.
                    return lst;



                }
                catch (Exception ex)
                {
                    // Every exception type is caught here, including one thrown by
                    // Activator.CreateInstance or by a null reply. Each counts as one failed pass.
                    rep++;
                    // The fourth failure makes rep 4, so it is wrapped and thrown. Failures one to
                    // three start another pass with a new client and a new empty list.
                    if (rep > 3)
                        throw new Exception(ex.Message, ex);
                }
            }
            while (true);

        }





        /// <summary>
        /// Sends one changed entity to the ChangeEntity operation that matches TEntity exactly and
        /// returns the service's reply cast to TEntity. mgt starts as a new default instance and is
        /// replaced only by a matching branch. For an unlisted type, the method makes no service
        /// call and returns that blank instance. Each failure starts a new pass with a new client,
        /// including a failure thrown by the change call after it was sent. One ChangeEntity call
        /// can therefore send the same change up to four times.
        /// </summary>
        public TEntity ChangeEntity(TEntity entity)
        {
            // As in the other data methods, four passes are allowed. Unlike AddEntity, there is no
            // flag that stops retrying after the change has been sent.
            int rep = 0;
            do
            {
                try
                {


                    // The client is built before mgt is created, so a missing parameterless
                    // constructor is found only after a client has been built on each pass.
                    var client = GetMainModuleService(_connection);


                    // Needs a public parameterless constructor on TEntity. Without one, every pass
                    // fails here, and the method throws after four passes without calling the
                    // service. When a branch matches, this instance is replaced by the reply.
                    TEntity mgt = (TEntity)Activator.CreateInstance(typeof(TEntity));


                    // The argument is cast from TEntity to the concrete class through object, the
                    // mirror of the cast on the result. Both casts succeed, because this branch
                    // runs only when TEntity is exactly that class. A null entity casts to null
                    // and is passed on as null.
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Abbreviation))
                    {
                        // The result is the object the service sends back, not the argument. The
                        // client serializes the argument for sending, so the service works on a
                        // copy. Any value the service changes reaches the caller only through the
                        // returned instance.
                        mgt = (TEntity)(object)client.ChangeEntityAbbreviation((Landmark.Domain.MainModule.Entities.Abbreviation)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AccountingLink))
                    {
                        // Worked case for TEntity = AccountingLink. The first test fails and this
                        // one matches, so the change is sent and the reply goes into mgt. The
                        // remaining 95 tests fail and leave mgt alone, so the reply is what the
                        // caller gets.
                        mgt = (TEntity)(object)client.ChangeEntityAccountingLink((Landmark.Domain.MainModule.Entities.AccountingLink)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    // If the service returns null, the double cast yields null. ChangeEntity then
                    // returns null rather than the blank instance made at the start of the pass.
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Agent))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityAgent((Landmark.Domain.MainModule.Entities.Agent)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AgentContact))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityAgentContact((Landmark.Domain.MainModule.Entities.AgentContact)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AlphaPage))
                    {
                        // A change the service rejects with an error is sent again on each
                        // remaining pass with the same entity. The caller sees the error only
                        // after the fourth send.
                        mgt = (TEntity)(object)client.ChangeEntityAlphaPage((Landmark.Domain.MainModule.Entities.AlphaPage)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AlphaPageDirectory))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityAlphaPageDirectory((Landmark.Domain.MainModule.Entities.AlphaPageDirectory)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AppVersion))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityAppVersion((Landmark.Domain.MainModule.Entities.AppVersion)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Audit))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityAudit((Landmark.Domain.MainModule.Entities.Audit)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.BackPostBatch))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityBackPostBatch((Landmark.Domain.MainModule.Entities.BackPostBatch)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Book))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityBook((Landmark.Domain.MainModule.Entities.Book)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.CashDrop))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityCashDrop((Landmark.Domain.MainModule.Entities.CashDrop)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.CheckRequest))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityCheckRequest((Landmark.Domain.MainModule.Entities.CheckRequest)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Closeout))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityCloseout((Landmark.Domain.MainModule.Entities.Closeout)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    // This method does not modify the entity between passes, so every resend
                    // carries the same values as the first send.
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Document))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityDocument((Landmark.Domain.MainModule.Entities.Document)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentFee))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityDocumentFee((Landmark.Domain.MainModule.Entities.DocumentFee)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityDocumentFeeDisbursement((Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentGA))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityDocumentGA((Landmark.Domain.MainModule.Entities.DocumentGA)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentGroup))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityDocumentGroup((Landmark.Domain.MainModule.Entities.DocumentGroup)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentImage))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityDocumentImage((Landmark.Domain.MainModule.Entities.DocumentImage)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegal))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityDocumentLegal((Landmark.Domain.MainModule.Entities.DocumentLegal)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegalGA))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityDocumentLegalGA((Landmark.Domain.MainModule.Entities.DocumentLegalGA)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegalLookup))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityDocumentLegalLookup((Landmark.Domain.MainModule.Entities.DocumentLegalLookup)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    // The token and user name are read from _connection on every pass. If
                    // InitConnection replaced the connection between two passes, the resend would
                    // go out with the new credentials and to the new endpoint.
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityDocumentLegalLookupDetail((Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityDocumentLegalLookupNote((Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentName))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityDocumentName((Landmark.Domain.MainModule.Entities.DocumentName)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentNameGA))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityDocumentNameGA((Landmark.Domain.MainModule.Entities.DocumentNameGA)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentReference))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityDocumentReference((Landmark.Domain.MainModule.Entities.DocumentReference)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentReferenceGA))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityDocumentReferenceGA((Landmark.Domain.MainModule.Entities.DocumentReferenceGA)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentType))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityDocumentType((Landmark.Domain.MainModule.Entities.DocumentType)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentTypeFee))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityDocumentTypeFee((Landmark.Domain.MainModule.Entities.DocumentTypeFee)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentTypeField))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityDocumentTypeField((Landmark.Domain.MainModule.Entities.DocumentTypeField)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.EmailQueue))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityEmailQueue((Landmark.Domain.MainModule.Entities.EmailQueue)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.EmailType))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityEmailType((Landmark.Domain.MainModule.Entities.EmailType)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Endorsement))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityEndorsement((Landmark.Domain.MainModule.Entities.Endorsement)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    // Types here are named in full under Landmark.Domain.MainModule.Entities. That
                    // pins each test to the class in that namespace, while the short names in
                    // GetAllEntities can also resolve through the Business namespace import.
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.BelmeTro))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityBelmeTro((Landmark.Domain.MainModule.Entities.BelmeTro)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.BelmeTroDocumentType))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityBelmeTroDocumentType((Landmark.Domain.MainModule.Entities.BelmeTroDocumentType)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.BelmeTroParticipant))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityBelmeTroParticipant((Landmark.Domain.MainModule.Entities.BelmeTroParticipant)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ExportFile))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityExportFile((Landmark.Domain.MainModule.Entities.ExportFile)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Fee))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityFee((Landmark.Domain.MainModule.Entities.Fee)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.FeeDisbursement))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityFeeDisbursement((Landmark.Domain.MainModule.Entities.FeeDisbursement)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.FraudAlert))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityFraudAlert((Landmark.Domain.MainModule.Entities.FraudAlert)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.GLNumber))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityGLNumber((Landmark.Domain.MainModule.Entities.GLNumber)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Jurisdiction))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityJurisdiction((Landmark.Domain.MainModule.Entities.Jurisdiction)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.JurisdictionRate))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityJurisdictionRate((Landmark.Domain.MainModule.Entities.JurisdictionRate)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.LogInfo))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityLogInfo((Landmark.Domain.MainModule.Entities.LogInfo)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.LoginHistory))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityLoginHistory((Landmark.Domain.MainModule.Entities.LoginHistory)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.LookupList))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityLookupList((Landmark.Domain.MainModule.Entities.LookupList)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.MarriageKioskStateCode))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityMarriageKioskStateCode((Landmark.Domain.MainModule.Entities.MarriageKioskStateCode)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Nickname))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityNickname((Landmark.Domain.MainModule.Entities.Nickname)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    // Worked case for TEntity = Order. mgt starts as a new Order, this test
                    // replaces it with the reply from ChangeEntityOrder, and the 47 tests after it
                    // leave it alone.
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Order))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityOrder((Landmark.Domain.MainModule.Entities.Order)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.OrderEmailSubscription))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityOrderEmailSubscription((Landmark.Domain.MainModule.Entities.OrderEmailSubscription)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.OrderMiscellaneou))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityOrderMiscellaneou((Landmark.Domain.MainModule.Entities.OrderMiscellaneou)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Override))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityOverride((Landmark.Domain.MainModule.Entities.Override)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ParcelJurisdiction))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityParcelJurisdiction((Landmark.Domain.MainModule.Entities.ParcelJurisdiction)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.PaymentType))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityPaymentType((Landmark.Domain.MainModule.Entities.PaymentType)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.PrintHistory))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityPrintHistory((Landmark.Domain.MainModule.Entities.PrintHistory)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ProjectAccount))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityProjectAccount((Landmark.Domain.MainModule.Entities.ProjectAccount)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Query))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityQuery((Landmark.Domain.MainModule.Entities.Query)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.QueryParameter))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityQueryParameter((Landmark.Domain.MainModule.Entities.QueryParameter)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Queue))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityQueue((Landmark.Domain.MainModule.Entities.Queue)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Rate))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityRate((Landmark.Domain.MainModule.Entities.Rate)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    // Each send can wait up to five minutes under the send timeout. A change that
                    // keeps timing out holds the caller for about twenty minutes before the fourth
                    // failure is thrown.
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Receipt))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityReceipt((Landmark.Domain.MainModule.Entities.Receipt)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ReceiptGL))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityReceiptGL((Landmark.Domain.MainModule.Entities.ReceiptGL)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ReceiptOrder))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityReceiptOrder((Landmark.Domain.MainModule.Entities.ReceiptOrder)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ReceiptPayment))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityReceiptPayment((Landmark.Domain.MainModule.Entities.ReceiptPayment)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ReceiptPaymentImage))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityReceiptPaymentImage((Landmark.Domain.MainModule.Entities.ReceiptPaymentImage)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Redact))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityRedact((Landmark.Domain.MainModule.Entities.Redact)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RedactionRequest))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityRedactionRequest((Landmark.Domain.MainModule.Entities.RedactionRequest)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RedactionRequestDocument))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityRedactionRequestDocument((Landmark.Domain.MainModule.Entities.RedactionRequestDocument)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Refund))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityRefund((Landmark.Domain.MainModule.Entities.Refund)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RefundApproval))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityRefundApproval((Landmark.Domain.MainModule.Entities.RefundApproval)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RefundApprovalLevel))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityRefundApprovalLevel((Landmark.Domain.MainModule.Entities.RefundApprovalLevel)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    // An error from the change call reaches the caller wrapped once. An error from
                    // building the client reaches it wrapped twice, because GetMainModuleService
                    // wraps it first.
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Right))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityRight((Landmark.Domain.MainModule.Entities.Right)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Role))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityRole((Landmark.Domain.MainModule.Entities.Role)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RoleRight))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityRoleRight((Landmark.Domain.MainModule.Entities.RoleRight)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Schedule))
                    {
                        mgt = (TEntity)(object)client.ChangeEntitySchedule((Landmark.Domain.MainModule.Entities.Schedule)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ScheduleHistory))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityScheduleHistory((Landmark.Domain.MainModule.Entities.ScheduleHistory)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SearchHistory))
                    {
                        mgt = (TEntity)(object)client.ChangeEntitySearchHistory((Landmark.Domain.MainModule.Entities.SearchHistory)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SequenceNumber))
                    {
                        mgt = (TEntity)(object)client.ChangeEntitySequenceNumber((Landmark.Domain.MainModule.Entities.SequenceNumber)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Setting))
                    {
                        mgt = (TEntity)(object)client.ChangeEntitySetting((Landmark.Domain.MainModule.Entities.Setting)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SourceCode))
                    {
                        mgt = (TEntity)(object)client.ChangeEntitySourceCode((Landmark.Domain.MainModule.Entities.SourceCode)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Street))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityStreet((Landmark.Domain.MainModule.Entities.Street)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SubscriptionHistory))
                    {
                        mgt = (TEntity)(object)client.ChangeEntitySubscriptionHistory((Landmark.Domain.MainModule.Entities.SubscriptionHistory)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Suspense))
                    {
                        mgt = (TEntity)(object)client.ChangeEntitySuspense((Landmark.Domain.MainModule.Entities.Suspense)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SuspenseCode))
                    {
                        mgt = (TEntity)(object)client.ChangeEntitySuspenseCode((Landmark.Domain.MainModule.Entities.SuspenseCode)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.TaxDistrict))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityTaxDistrict((Landmark.Domain.MainModule.Entities.TaxDistrict)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.TaxDistrictMillage))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityTaxDistrictMillage((Landmark.Domain.MainModule.Entities.TaxDistrictMillage)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Torren))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityTorren((Landmark.Domain.MainModule.Entities.Torren)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.TorrenMemorial))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityTorrenMemorial((Landmark.Domain.MainModule.Entities.TorrenMemorial)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.TorrenParty))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityTorrenParty((Landmark.Domain.MainModule.Entities.TorrenParty)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    // The entity passed to the service is the same object on every pass.
                    // ChangeEntity never clones it, resets it or reads anything back into it.
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.User))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityUser((Landmark.Domain.MainModule.Entities.User)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.UserPreference))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityUserPreference((Landmark.Domain.MainModule.Entities.UserPreference)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.UserRole))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityUserRole((Landmark.Domain.MainModule.Entities.UserRole)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.WebUser))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityWebUser((Landmark.Domain.MainModule.Entities.WebUser)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.WorkStation))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityWorkStation((Landmark.Domain.MainModule.Entities.WorkStation)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.WorkStationPrinter))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityWorkStationPrinter((Landmark.Domain.MainModule.Entities.WorkStationPrinter)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    // The last of the 97 tests. When none matched, mgt is still the blank
                    // instance, and the next line returns it without any call having been made.
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ZipCode))
                    {
                        mgt = (TEntity)(object)client.ChangeEntityZipCode((Landmark.Domain.MainModule.Entities.ZipCode)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    // Returned from inside the try, which ends the loop. The reply from this pass
                    // is returned; mgt values from earlier failed passes were discarded with those
                    // passes.
                    return mgt;
                }




                catch (Exception ex)
                {
                    // Counts this failed pass whatever its cause, whether client construction, the
                    // blank instance or the change call itself.
                    rep++;
                    // The fourth failure makes rep 4 and is wrapped and thrown. Failures one to
                    // three go round again and resend the change with a new client.
                    if (rep > 3)
                        throw new Exception(ex.Message, ex);
                }
            }
            while (true);
         
        }




        /// <summary>
        /// Sends a new entity to the AddEntity operation that matches TEntity exactly and returns
        /// the service's reply as TEntity. If TEntity matches none of the 97 tests, it returns a
        /// blank default instance without sending anything. Building the client keeps its own
        /// retries inside GetMainModuleService. A service whose client cannot be built therefore
        /// costs up to 16 construction tries, four on each of four passes, before this method
        /// throws.
        /// </summary>
        public TEntity AddEntity(TEntity entity)
        {
            // Only failures before the add call is sent are retried, each with a newly built
            // client. Once the add call has been sent, it is never repeated.
            int rep = 0;
            // Declared outside the loop, so its value would survive between passes. In practice,
            // once it is true the pass either returns or throws, so a new pass never starts with
            // it set.
            bool sent = false;
            // Leaves only through the return after the type tests or through the throw in the
            // catch.
            do
            {
                try
                {


                    // If this throws, sent is still false, and the catch counts one pass and
                    // loops.
                    var client = GetMainModuleService(_connection);


                    // Needs a public parameterless constructor on TEntity. Without one, this
                    // throws before sent is set, so the method fails four passes and throws
                    // without sending anything.
                    TEntity mgt = (TEntity)Activator.CreateInstance(typeof(TEntity));
                    // Set before the type tests, so it becomes true even when no branch matches
                    // and nothing is sent. From here on, any exception ends the method at once.
                    sent = true;

                    // The tests are independent ifs with exact typeof equality, so at most one add
                    // call is made per pass. No second branch can send the entity again within the
                    // same pass.
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Abbreviation))
                    {
                        // The returned object is the reply, separate from the argument. Anything
                        // the service sets on the new record reaches the caller only through it,
                        // not through the entity that was passed in.
                        mgt = (TEntity)(object)client.AddEntityAbbreviation((Landmark.Domain.MainModule.Entities.Abbreviation)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AccountingLink))
                    {
                        mgt = (TEntity)(object)client.AddEntityAccountingLink((Landmark.Domain.MainModule.Entities.AccountingLink)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Agent))
                    {
                        // Worked case for TEntity = Agent. The client is built, mgt becomes a new
                        // Agent and sent becomes true. This test then matches, and
                        // AddEntityAgent's reply is stored in mgt. The 94 tests after it leave mgt
                        // as it is.
                        mgt = (TEntity)(object)client.AddEntityAgent((Landmark.Domain.MainModule.Entities.Agent)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AgentContact))
                    {
                        mgt = (TEntity)(object)client.AddEntityAgentContact((Landmark.Domain.MainModule.Entities.AgentContact)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AlphaPage))
                    {
                        mgt = (TEntity)(object)client.AddEntityAlphaPage((Landmark.Domain.MainModule.Entities.AlphaPage)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AlphaPageDirectory))
                    {
                        mgt = (TEntity)(object)client.AddEntityAlphaPageDirectory((Landmark.Domain.MainModule.Entities.AlphaPageDirectory)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AppVersion))
                    {
                        mgt = (TEntity)(object)client.AddEntityAppVersion((Landmark.Domain.MainModule.Entities.AppVersion)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Audit))
                    {
                        mgt = (TEntity)(object)client.AddEntityAudit((Landmark.Domain.MainModule.Entities.Audit)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.BackPostBatch))
                    {
                        mgt = (TEntity)(object)client.AddEntityBackPostBatch((Landmark.Domain.MainModule.Entities.BackPostBatch)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Book))
                    {
                        mgt = (TEntity)(object)client.AddEntityBook((Landmark.Domain.MainModule.Entities.Book)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.CashDrop))
                    {
                        mgt = (TEntity)(object)client.AddEntityCashDrop((Landmark.Domain.MainModule.Entities.CashDrop)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.CheckRequest))
                    {
                        mgt = (TEntity)(object)client.AddEntityCheckRequest((Landmark.Domain.MainModule.Entities.CheckRequest)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Closeout))
                    {
                        mgt = (TEntity)(object)client.AddEntityCloseout((Landmark.Domain.MainModule.Entities.Closeout)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Document))
                    {
                        // A failure at this point is thrown at once, whether or not the service
                        // had already stored the record. This method makes no follow-up query to
                        // find out which happened.
                        mgt = (TEntity)(object)client.AddEntityDocument((Landmark.Domain.MainModule.Entities.Document)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentFee))
                    {
                        mgt = (TEntity)(object)client.AddEntityDocumentFee((Landmark.Domain.MainModule.Entities.DocumentFee)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement))
                    {
                        mgt = (TEntity)(object)client.AddEntityDocumentFeeDisbursement((Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentGA))
                    {
                        mgt = (TEntity)(object)client.AddEntityDocumentGA((Landmark.Domain.MainModule.Entities.DocumentGA)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentGroup))
                    {
                        mgt = (TEntity)(object)client.AddEntityDocumentGroup((Landmark.Domain.MainModule.Entities.DocumentGroup)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentImage))
                    {
                        mgt = (TEntity)(object)client.AddEntityDocumentImage((Landmark.Domain.MainModule.Entities.DocumentImage)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegal))
                    {
                        mgt = (TEntity)(object)client.AddEntityDocumentLegal((Landmark.Domain.MainModule.Entities.DocumentLegal)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegalGA))
                    {
                        mgt = (TEntity)(object)client.AddEntityDocumentLegalGA((Landmark.Domain.MainModule.Entities.DocumentLegalGA)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegalLookup))
                    {
                        mgt = (TEntity)(object)client.AddEntityDocumentLegalLookup((Landmark.Domain.MainModule.Entities.DocumentLegalLookup)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail))
                    {
                        mgt = (TEntity)(object)client.AddEntityDocumentLegalLookupDetail((Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote))
                    {
                        mgt = (TEntity)(object)client.AddEntityDocumentLegalLookupNote((Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentName))
                    {
                        mgt = (TEntity)(object)client.AddEntityDocumentName((Landmark.Domain.MainModule.Entities.DocumentName)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentNameGA))
                    {
                        mgt = (TEntity)(object)client.AddEntityDocumentNameGA((Landmark.Domain.MainModule.Entities.DocumentNameGA)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentReference))
                    {
                        mgt = (TEntity)(object)client.AddEntityDocumentReference((Landmark.Domain.MainModule.Entities.DocumentReference)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentReferenceGA))
                    {
                        mgt = (TEntity)(object)client.AddEntityDocumentReferenceGA((Landmark.Domain.MainModule.Entities.DocumentReferenceGA)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentType))
                    {
                        mgt = (TEntity)(object)client.AddEntityDocumentType((Landmark.Domain.MainModule.Entities.DocumentType)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentTypeFee))
                    {
                        mgt = (TEntity)(object)client.AddEntityDocumentTypeFee((Landmark.Domain.MainModule.Entities.DocumentTypeFee)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentTypeField))
                    {
                        mgt = (TEntity)(object)client.AddEntityDocumentTypeField((Landmark.Domain.MainModule.Entities.DocumentTypeField)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.EmailQueue))
                    {
                        mgt = (TEntity)(object)client.AddEntityEmailQueue((Landmark.Domain.MainModule.Entities.EmailQueue)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.EmailType))
                    {
                        mgt = (TEntity)(object)client.AddEntityEmailType((Landmark.Domain.MainModule.Entities.EmailType)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Endorsement))
                    {
                        mgt = (TEntity)(object)client.AddEntityEndorsement((Landmark.Domain.MainModule.Entities.Endorsement)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    // As in ChangeEntity, the classes are named in full under
                    // Landmark.Domain.MainModule.Entities. A new branch should use the same
                    // namespace as its counterparts in the other methods.
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.BelmeTro))
                    {
                        mgt = (TEntity)(object)client.AddEntityBelmeTro((Landmark.Domain.MainModule.Entities.BelmeTro)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.BelmeTroDocumentType))
                    {
                        mgt = (TEntity)(object)client.AddEntityBelmeTroDocumentType((Landmark.Domain.MainModule.Entities.BelmeTroDocumentType)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.BelmeTroParticipant))
                    {
                        mgt = (TEntity)(object)client.AddEntityBelmeTroParticipant((Landmark.Domain.MainModule.Entities.BelmeTroParticipant)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ExportFile))
                    {
                        mgt = (TEntity)(object)client.AddEntityExportFile((Landmark.Domain.MainModule.Entities.ExportFile)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Fee))
                    {
                        mgt = (TEntity)(object)client.AddEntityFee((Landmark.Domain.MainModule.Entities.Fee)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.FeeDisbursement))
                    {
                        mgt = (TEntity)(object)client.AddEntityFeeDisbursement((Landmark.Domain.MainModule.Entities.FeeDisbursement)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.FraudAlert))
                    {
                        mgt = (TEntity)(object)client.AddEntityFraudAlert((Landmark.Domain.MainModule.Entities.FraudAlert)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.GLNumber))
                    {
                        mgt = (TEntity)(object)client.AddEntityGLNumber((Landmark.Domain.MainModule.Entities.GLNumber)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Jurisdiction))
                    {
                        mgt = (TEntity)(object)client.AddEntityJurisdiction((Landmark.Domain.MainModule.Entities.Jurisdiction)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.JurisdictionRate))
                    {
                        mgt = (TEntity)(object)client.AddEntityJurisdictionRate((Landmark.Domain.MainModule.Entities.JurisdictionRate)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.LogInfo))
                    {
                        mgt = (TEntity)(object)client.AddEntityLogInfo((Landmark.Domain.MainModule.Entities.LogInfo)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.LoginHistory))
                    {
                        mgt = (TEntity)(object)client.AddEntityLoginHistory((Landmark.Domain.MainModule.Entities.LoginHistory)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.LookupList))
                    {
                        mgt = (TEntity)(object)client.AddEntityLookupList((Landmark.Domain.MainModule.Entities.LookupList)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.MarriageKioskStateCode))
                    {
                        mgt = (TEntity)(object)client.AddEntityMarriageKioskStateCode((Landmark.Domain.MainModule.Entities.MarriageKioskStateCode)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Nickname))
                    {
                        mgt = (TEntity)(object)client.AddEntityNickname((Landmark.Domain.MainModule.Entities.Nickname)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    // Worked case for TEntity = Order when the add call fails. sent is already
                    // true, so rep becomes 1 and the catch throws at once. The caller gets one
                    // wrapped exception after a single send.
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Order))
                    {
                        mgt = (TEntity)(object)client.AddEntityOrder((Landmark.Domain.MainModule.Entities.Order)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.OrderEmailSubscription))
                    {
                        mgt = (TEntity)(object)client.AddEntityOrderEmailSubscription((Landmark.Domain.MainModule.Entities.OrderEmailSubscription)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.OrderMiscellaneou))
                    {
                        mgt = (TEntity)(object)client.AddEntityOrderMiscellaneou((Landmark.Domain.MainModule.Entities.OrderMiscellaneou)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Override))
                    {
                        mgt = (TEntity)(object)client.AddEntityOverride((Landmark.Domain.MainModule.Entities.Override)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ParcelJurisdiction))
                    {
                        mgt = (TEntity)(object)client.AddEntityParcelJurisdiction((Landmark.Domain.MainModule.Entities.ParcelJurisdiction)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.PaymentType))
                    {
                        mgt = (TEntity)(object)client.AddEntityPaymentType((Landmark.Domain.MainModule.Entities.PaymentType)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.PrintHistory))
                    {
                        mgt = (TEntity)(object)client.AddEntityPrintHistory((Landmark.Domain.MainModule.Entities.PrintHistory)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ProjectAccount))
                    {
                        mgt = (TEntity)(object)client.AddEntityProjectAccount((Landmark.Domain.MainModule.Entities.ProjectAccount)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Query))
                    {
                        mgt = (TEntity)(object)client.AddEntityQuery((Landmark.Domain.MainModule.Entities.Query)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.QueryParameter))
                    {
                        mgt = (TEntity)(object)client.AddEntityQueryParameter((Landmark.Domain.MainModule.Entities.QueryParameter)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Queue))
                    {
                        mgt = (TEntity)(object)client.AddEntityQueue((Landmark.Domain.MainModule.Entities.Queue)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Rate))
                    {
                        mgt = (TEntity)(object)client.AddEntityRate((Landmark.Domain.MainModule.Entities.Rate)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    // A timeout during this call is thrown after at most one five-minute wait, not
                    // four, because sent is already true when the call starts.
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Receipt))
                    {
                        mgt = (TEntity)(object)client.AddEntityReceipt((Landmark.Domain.MainModule.Entities.Receipt)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ReceiptGL))
                    {
                        mgt = (TEntity)(object)client.AddEntityReceiptGL((Landmark.Domain.MainModule.Entities.ReceiptGL)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ReceiptOrder))
                    {
                        mgt = (TEntity)(object)client.AddEntityReceiptOrder((Landmark.Domain.MainModule.Entities.ReceiptOrder)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ReceiptPayment))
                    {
                        mgt = (TEntity)(object)client.AddEntityReceiptPayment((Landmark.Domain.MainModule.Entities.ReceiptPayment)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ReceiptPaymentImage))
                    {
                        mgt = (TEntity)(object)client.AddEntityReceiptPaymentImage((Landmark.Domain.MainModule.Entities.ReceiptPaymentImage)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Redact))
                    {
                        mgt = (TEntity)(object)client.AddEntityRedact((Landmark.Domain.MainModule.Entities.Redact)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RedactionRequest))
                    {
                        mgt = (TEntity)(object)client.AddEntityRedactionRequest((Landmark.Domain.MainModule.Entities.RedactionRequest)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RedactionRequestDocument))
                    {
                        mgt = (TEntity)(object)client.AddEntityRedactionRequestDocument((Landmark.Domain.MainModule.Entities.RedactionRequestDocument)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Refund))
                    {
                        mgt = (TEntity)(object)client.AddEntityRefund((Landmark.Domain.MainModule.Entities.Refund)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RefundApproval))
                    {
                        mgt = (TEntity)(object)client.AddEntityRefundApproval((Landmark.Domain.MainModule.Entities.RefundApproval)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RefundApprovalLevel))
                    {
                        mgt = (TEntity)(object)client.AddEntityRefundApprovalLevel((Landmark.Domain.MainModule.Entities.RefundApprovalLevel)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Right))
                    {
                        mgt = (TEntity)(object)client.AddEntityRight((Landmark.Domain.MainModule.Entities.Right)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Role))
                    {
                        mgt = (TEntity)(object)client.AddEntityRole((Landmark.Domain.MainModule.Entities.Role)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RoleRight))
                    {
                        mgt = (TEntity)(object)client.AddEntityRoleRight((Landmark.Domain.MainModule.Entities.RoleRight)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Schedule))
                    {
                        mgt = (TEntity)(object)client.AddEntitySchedule((Landmark.Domain.MainModule.Entities.Schedule)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ScheduleHistory))
                    {
                        mgt = (TEntity)(object)client.AddEntityScheduleHistory((Landmark.Domain.MainModule.Entities.ScheduleHistory)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SearchHistory))
                    {
                        mgt = (TEntity)(object)client.AddEntitySearchHistory((Landmark.Domain.MainModule.Entities.SearchHistory)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SequenceNumber))
                    {
                        mgt = (TEntity)(object)client.AddEntitySequenceNumber((Landmark.Domain.MainModule.Entities.SequenceNumber)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Setting))
                    {
                        mgt = (TEntity)(object)client.AddEntitySetting((Landmark.Domain.MainModule.Entities.Setting)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SourceCode))
                    {
                        mgt = (TEntity)(object)client.AddEntitySourceCode((Landmark.Domain.MainModule.Entities.SourceCode)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Street))
                    {
                        mgt = (TEntity)(object)client.AddEntityStreet((Landmark.Domain.MainModule.Entities.Street)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SubscriptionHistory))
                    {
                        mgt = (TEntity)(object)client.AddEntitySubscriptionHistory((Landmark.Domain.MainModule.Entities.SubscriptionHistory)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Suspense))
                    {
                        mgt = (TEntity)(object)client.AddEntitySuspense((Landmark.Domain.MainModule.Entities.Suspense)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SuspenseCode))
                    {
                        mgt = (TEntity)(object)client.AddEntitySuspenseCode((Landmark.Domain.MainModule.Entities.SuspenseCode)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.TaxDistrict))
                    {
                        mgt = (TEntity)(object)client.AddEntityTaxDistrict((Landmark.Domain.MainModule.Entities.TaxDistrict)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.TaxDistrictMillage))
                    {
                        mgt = (TEntity)(object)client.AddEntityTaxDistrictMillage((Landmark.Domain.MainModule.Entities.TaxDistrictMillage)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Torren))
                    {
                        mgt = (TEntity)(object)client.AddEntityTorren((Landmark.Domain.MainModule.Entities.Torren)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.TorrenMemorial))
                    {
                        mgt = (TEntity)(object)client.AddEntityTorrenMemorial((Landmark.Domain.MainModule.Entities.TorrenMemorial)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.TorrenParty))
                    {
                        mgt = (TEntity)(object)client.AddEntityTorrenParty((Landmark.Domain.MainModule.Entities.TorrenParty)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    // A null entity is cast to null and sent as null. Whatever the service does
                    // with it, the result goes through the same single-send rule as any other add.
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.User))
                    {
                        mgt = (TEntity)(object)client.AddEntityUser((Landmark.Domain.MainModule.Entities.User)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.UserPreference))
                    {
                        mgt = (TEntity)(object)client.AddEntityUserPreference((Landmark.Domain.MainModule.Entities.UserPreference)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.UserRole))
                    {
                        mgt = (TEntity)(object)client.AddEntityUserRole((Landmark.Domain.MainModule.Entities.UserRole)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.WebUser))
                    {
                        mgt = (TEntity)(object)client.AddEntityWebUser((Landmark.Domain.MainModule.Entities.WebUser)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.WorkStation))
                    {
                        mgt = (TEntity)(object)client.AddEntityWorkStation((Landmark.Domain.MainModule.Entities.WorkStation)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.WorkStationPrinter))
                    {
                        mgt = (TEntity)(object)client.AddEntityWorkStationPrinter((Landmark.Domain.MainModule.Entities.WorkStationPrinter)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    // The last of the 97 tests. When none matched, the next line returns the blank
                    // instance made above, and no add call has been sent even though sent is true.
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ZipCode))
                    {
                        mgt = (TEntity)(object)client.AddEntityZipCode((Landmark.Domain.MainModule.Entities.ZipCode)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    // Returning here ends the loop after exactly one add call, or none for an
                    // unlisted type.
                    return mgt;
                }

                catch (Exception ex)
                {
                    // Before the add call is sent, this uses the same limit as the other methods:
                    // the fourth failure is wrapped and thrown. After it is sent, the failure is
                    // wrapped and thrown at once.
                    rep++;
                    // Worked trace: on pass 1, client construction fails after its own four tries
                    // while sent is still false, so rep becomes 1 and the loop runs again. On pass
                    // 2, the client is built and sent becomes true. If AddEntityOrder then throws,
                    // rep becomes 2 and the exception is wrapped and thrown with no third pass.
                    if (sent || rep > 3)
                        throw new Exception(ex.Message, ex);
                }
            }
            while (true);
         
        }




        /// <summary>
        /// Sends a delete for one entity to the DeleteEntity operation that matches TEntity
        /// exactly. No reply value is read. An unlisted type makes no call and returns normally,
        /// just as a successful delete does. Any failure, including one from the delete call
        /// itself, is retried with a new client, up to four passes.
        /// </summary>
        public void DeleteEntity(TEntity entity)
        {
            // As in ChangeEntity, four passes are allowed, with no flag that stops retrying after
            // the delete has been sent.
            int rep = 0;
            do
            {
                try
                {


                    // This method creates no blank instance, so a TEntity without a parameterless
                    // constructor can still be deleted here.
                    var client = GetMainModuleService(_connection);


                    // Exact typeof equality, as in every data method, so a class derived from
                    // Abbreviation and used as TEntity sends no delete at all.
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Abbreviation))
                    {
                        // The entity is cast to the concrete class through object. A null entity
                        // becomes null and is sent as null; this method does not check it first.
                        client.DeleteEntityAbbreviation((Landmark.Domain.MainModule.Entities.Abbreviation)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AccountingLink))
                    {
                        client.DeleteEntityAccountingLink((Landmark.Domain.MainModule.Entities.AccountingLink)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Agent))
                    {
                        client.DeleteEntityAgent((Landmark.Domain.MainModule.Entities.Agent)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AgentContact))
                    {
                        // Delete failures are retried like reads, with the same entity each time.
                        // A delete that reached the service before the error is sent again on the
                        // next pass.
                        client.DeleteEntityAgentContact((Landmark.Domain.MainModule.Entities.AgentContact)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AlphaPage))
                    {
                        client.DeleteEntityAlphaPage((Landmark.Domain.MainModule.Entities.AlphaPage)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AlphaPageDirectory))
                    {
                        client.DeleteEntityAlphaPageDirectory((Landmark.Domain.MainModule.Entities.AlphaPageDirectory)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AppVersion))
                    {
                        client.DeleteEntityAppVersion((Landmark.Domain.MainModule.Entities.AppVersion)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Audit))
                    {
                        client.DeleteEntityAudit((Landmark.Domain.MainModule.Entities.Audit)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.BackPostBatch))
                    {
                        client.DeleteEntityBackPostBatch((Landmark.Domain.MainModule.Entities.BackPostBatch)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Book))
                    {
                        client.DeleteEntityBook((Landmark.Domain.MainModule.Entities.Book)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.CashDrop))
                    {
                        client.DeleteEntityCashDrop((Landmark.Domain.MainModule.Entities.CashDrop)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.CheckRequest))
                    {
                        client.DeleteEntityCheckRequest((Landmark.Domain.MainModule.Entities.CheckRequest)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Closeout))
                    {
                        client.DeleteEntityCloseout((Landmark.Domain.MainModule.Entities.Closeout)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Document))
                    {
                        // Nothing the service returns is read. Success here means only that the
                        // call completed without an exception.
                        client.DeleteEntityDocument((Landmark.Domain.MainModule.Entities.Document)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentFee))
                    {
                        client.DeleteEntityDocumentFee((Landmark.Domain.MainModule.Entities.DocumentFee)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement))
                    {
                        client.DeleteEntityDocumentFeeDisbursement((Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentGA))
                    {
                        client.DeleteEntityDocumentGA((Landmark.Domain.MainModule.Entities.DocumentGA)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentGroup))
                    {
                        client.DeleteEntityDocumentGroup((Landmark.Domain.MainModule.Entities.DocumentGroup)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentImage))
                    {
                        client.DeleteEntityDocumentImage((Landmark.Domain.MainModule.Entities.DocumentImage)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegal))
                    {
                        client.DeleteEntityDocumentLegal((Landmark.Domain.MainModule.Entities.DocumentLegal)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegalGA))
                    {
                        client.DeleteEntityDocumentLegalGA((Landmark.Domain.MainModule.Entities.DocumentLegalGA)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegalLookup))
                    {
                        client.DeleteEntityDocumentLegalLookup((Landmark.Domain.MainModule.Entities.DocumentLegalLookup)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail))
                    {
                        client.DeleteEntityDocumentLegalLookupDetail((Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote))
                    {
                        client.DeleteEntityDocumentLegalLookupNote((Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentName))
                    {
                        client.DeleteEntityDocumentName((Landmark.Domain.MainModule.Entities.DocumentName)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentNameGA))
                    {
                        client.DeleteEntityDocumentNameGA((Landmark.Domain.MainModule.Entities.DocumentNameGA)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentReference))
                    {
                        client.DeleteEntityDocumentReference((Landmark.Domain.MainModule.Entities.DocumentReference)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentReferenceGA))
                    {
                        client.DeleteEntityDocumentReferenceGA((Landmark.Domain.MainModule.Entities.DocumentReferenceGA)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentType))
                    {
                        client.DeleteEntityDocumentType((Landmark.Domain.MainModule.Entities.DocumentType)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentTypeFee))
                    {
                        client.DeleteEntityDocumentTypeFee((Landmark.Domain.MainModule.Entities.DocumentTypeFee)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentTypeField))
                    {
                        client.DeleteEntityDocumentTypeField((Landmark.Domain.MainModule.Entities.DocumentTypeField)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.EmailQueue))
                    {
                        client.DeleteEntityEmailQueue((Landmark.Domain.MainModule.Entities.EmailQueue)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.EmailType))
                    {
                        client.DeleteEntityEmailType((Landmark.Domain.MainModule.Entities.EmailType)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Endorsement))
                    {
                        client.DeleteEntityEndorsement((Landmark.Domain.MainModule.Entities.Endorsement)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.BelmeTro))
                    {
                        // The same token and user name from _connection go with every delete, as
                        // with every other operation in this class.
                        client.DeleteEntityBelmeTro((Landmark.Domain.MainModule.Entities.BelmeTro)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.BelmeTroDocumentType))
                    {
                        client.DeleteEntityBelmeTroDocumentType((Landmark.Domain.MainModule.Entities.BelmeTroDocumentType)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.BelmeTroParticipant))
                    {
                        client.DeleteEntityBelmeTroParticipant((Landmark.Domain.MainModule.Entities.BelmeTroParticipant)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ExportFile))
                    {
                        client.DeleteEntityExportFile((Landmark.Domain.MainModule.Entities.ExportFile)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Fee))
                    {
                        client.DeleteEntityFee((Landmark.Domain.MainModule.Entities.Fee)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.FeeDisbursement))
                    {
                        client.DeleteEntityFeeDisbursement((Landmark.Domain.MainModule.Entities.FeeDisbursement)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.FraudAlert))
                    {
                        client.DeleteEntityFraudAlert((Landmark.Domain.MainModule.Entities.FraudAlert)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.GLNumber))
                    {
                        client.DeleteEntityGLNumber((Landmark.Domain.MainModule.Entities.GLNumber)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Jurisdiction))
                    {
                        client.DeleteEntityJurisdiction((Landmark.Domain.MainModule.Entities.Jurisdiction)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.JurisdictionRate))
                    {
                        client.DeleteEntityJurisdictionRate((Landmark.Domain.MainModule.Entities.JurisdictionRate)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.LogInfo))
                    {
                        client.DeleteEntityLogInfo((Landmark.Domain.MainModule.Entities.LogInfo)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.LoginHistory))
                    {
                        client.DeleteEntityLoginHistory((Landmark.Domain.MainModule.Entities.LoginHistory)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.LookupList))
                    {
                        client.DeleteEntityLookupList((Landmark.Domain.MainModule.Entities.LookupList)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.MarriageKioskStateCode))
                    {
                        client.DeleteEntityMarriageKioskStateCode((Landmark.Domain.MainModule.Entities.MarriageKioskStateCode)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Nickname))
                    {
                        client.DeleteEntityNickname((Landmark.Domain.MainModule.Entities.Nickname)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Order))
                    {
                        // Worked case for TEntity = Order: the 50th test matches,
                        // DeleteEntityOrder is sent, the remaining 47 tests are false, and the
                        // break below ends the loop after one send.
                        client.DeleteEntityOrder((Landmark.Domain.MainModule.Entities.Order)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.OrderEmailSubscription))
                    {
                        client.DeleteEntityOrderEmailSubscription((Landmark.Domain.MainModule.Entities.OrderEmailSubscription)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.OrderMiscellaneou))
                    {
                        client.DeleteEntityOrderMiscellaneou((Landmark.Domain.MainModule.Entities.OrderMiscellaneou)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Override))
                    {
                        client.DeleteEntityOverride((Landmark.Domain.MainModule.Entities.Override)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ParcelJurisdiction))
                    {
                        client.DeleteEntityParcelJurisdiction((Landmark.Domain.MainModule.Entities.ParcelJurisdiction)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.PaymentType))
                    {
                        client.DeleteEntityPaymentType((Landmark.Domain.MainModule.Entities.PaymentType)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.PrintHistory))
                    {
                        client.DeleteEntityPrintHistory((Landmark.Domain.MainModule.Entities.PrintHistory)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ProjectAccount))
                    {
                        client.DeleteEntityProjectAccount((Landmark.Domain.MainModule.Entities.ProjectAccount)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Query))
                    {
                        client.DeleteEntityQuery((Landmark.Domain.MainModule.Entities.Query)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.QueryParameter))
                    {
                        client.DeleteEntityQueryParameter((Landmark.Domain.MainModule.Entities.QueryParameter)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Queue))
                    {
                        client.DeleteEntityQueue((Landmark.Domain.MainModule.Entities.Queue)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Rate))
                    {
                        client.DeleteEntityRate((Landmark.Domain.MainModule.Entities.Rate)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Receipt))
                    {
                        client.DeleteEntityReceipt((Landmark.Domain.MainModule.Entities.Receipt)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ReceiptGL))
                    {
                        client.DeleteEntityReceiptGL((Landmark.Domain.MainModule.Entities.ReceiptGL)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ReceiptOrder))
                    {
                        client.DeleteEntityReceiptOrder((Landmark.Domain.MainModule.Entities.ReceiptOrder)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ReceiptPayment))
                    {
                        client.DeleteEntityReceiptPayment((Landmark.Domain.MainModule.Entities.ReceiptPayment)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ReceiptPaymentImage))
                    {
                        // A delete that keeps timing out holds the caller for up to five minutes
                        // per pass. Four passes mean about twenty minutes before the wrapped
                        // exception is thrown.
                        client.DeleteEntityReceiptPaymentImage((Landmark.Domain.MainModule.Entities.ReceiptPaymentImage)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Redact))
                    {
                        client.DeleteEntityRedact((Landmark.Domain.MainModule.Entities.Redact)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RedactionRequest))
                    {
                        client.DeleteEntityRedactionRequest((Landmark.Domain.MainModule.Entities.RedactionRequest)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RedactionRequestDocument))
                    {
                        client.DeleteEntityRedactionRequestDocument((Landmark.Domain.MainModule.Entities.RedactionRequestDocument)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Refund))
                    {
                        client.DeleteEntityRefund((Landmark.Domain.MainModule.Entities.Refund)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RefundApproval))
                    {
                        client.DeleteEntityRefundApproval((Landmark.Domain.MainModule.Entities.RefundApproval)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RefundApprovalLevel))
                    {
                        client.DeleteEntityRefundApprovalLevel((Landmark.Domain.MainModule.Entities.RefundApprovalLevel)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Right))
                    {
                        client.DeleteEntityRight((Landmark.Domain.MainModule.Entities.Right)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Role))
                    {
                        client.DeleteEntityRole((Landmark.Domain.MainModule.Entities.Role)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RoleRight))
                    {
                        client.DeleteEntityRoleRight((Landmark.Domain.MainModule.Entities.RoleRight)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Schedule))
                    {
                        client.DeleteEntitySchedule((Landmark.Domain.MainModule.Entities.Schedule)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ScheduleHistory))
                    {
                        client.DeleteEntityScheduleHistory((Landmark.Domain.MainModule.Entities.ScheduleHistory)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SearchHistory))
                    {
                        client.DeleteEntitySearchHistory((Landmark.Domain.MainModule.Entities.SearchHistory)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SequenceNumber))
                    {
                        client.DeleteEntitySequenceNumber((Landmark.Domain.MainModule.Entities.SequenceNumber)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Setting))
                    {
                        client.DeleteEntitySetting((Landmark.Domain.MainModule.Entities.Setting)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SourceCode))
                    {
                        client.DeleteEntitySourceCode((Landmark.Domain.MainModule.Entities.SourceCode)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Street))
                    {
                        client.DeleteEntityStreet((Landmark.Domain.MainModule.Entities.Street)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SubscriptionHistory))
                    {
                        client.DeleteEntitySubscriptionHistory((Landmark.Domain.MainModule.Entities.SubscriptionHistory)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Suspense))
                    {
                        client.DeleteEntitySuspense((Landmark.Domain.MainModule.Entities.Suspense)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SuspenseCode))
                    {
                        client.DeleteEntitySuspenseCode((Landmark.Domain.MainModule.Entities.SuspenseCode)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.TaxDistrict))
                    {
                        client.DeleteEntityTaxDistrict((Landmark.Domain.MainModule.Entities.TaxDistrict)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.TaxDistrictMillage))
                    {
                        client.DeleteEntityTaxDistrictMillage((Landmark.Domain.MainModule.Entities.TaxDistrictMillage)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Torren))
                    {
                        client.DeleteEntityTorren((Landmark.Domain.MainModule.Entities.Torren)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.TorrenMemorial))
                    {
                        client.DeleteEntityTorrenMemorial((Landmark.Domain.MainModule.Entities.TorrenMemorial)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.TorrenParty))
                    {
                        client.DeleteEntityTorrenParty((Landmark.Domain.MainModule.Entities.TorrenParty)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.User))
                    {
                        client.DeleteEntityUser((Landmark.Domain.MainModule.Entities.User)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.UserPreference))
                    {
                        client.DeleteEntityUserPreference((Landmark.Domain.MainModule.Entities.UserPreference)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.UserRole))
                    {
                        client.DeleteEntityUserRole((Landmark.Domain.MainModule.Entities.UserRole)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.WebUser))
                    {
                        client.DeleteEntityWebUser((Landmark.Domain.MainModule.Entities.WebUser)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.WorkStation))
                    {
                        client.DeleteEntityWorkStation((Landmark.Domain.MainModule.Entities.WorkStation)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.WorkStationPrinter))
                    {
                        client.DeleteEntityWorkStationPrinter((Landmark.Domain.MainModule.Entities.WorkStationPrinter)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ZipCode))
                    {
                        // The last of the 97 tests. When none matched, control still reaches the
                        // break below, and the method returns having sent nothing.
                        client.DeleteEntityZipCode((Landmark.Domain.MainModule.Entities.ZipCode)(object)entity, _connection.SecurityToken, _connection.UserName);
                    }

                    // This method returns nothing, so success leaves the loop through break.
                    // Without it, the do-while(true) would start another pass and send the delete
                    // again, endlessly.
                    break;

                }

                catch (Exception ex)
                {
                    // Counts this failed pass whatever its cause, whether client construction or
                    // the delete call.
                    rep++;
                    // The fourth failure makes rep 4, so it is wrapped and thrown. Failures one to
                    // three build a new client and send the delete again.
                    if (rep > 3)
                        throw new Exception(ex.Message, ex);
                }
            }
            while (true);
            


        }




        /// <summary>
        /// Fetches one record of TEntity's type by its numeric key and returns the service's reply
        /// cast to TEntity. entity starts as a blank default instance and is replaced only by a
        /// matching branch, so an unlisted type gets that blank instance back without any service
        /// call. Failures are retried with a new client up to four passes, and the fourth is
        /// rethrown wrapped in a plain Exception.
        /// </summary>
        public TEntity GetById(long Id)
        {
            // rep counts failed passes; the same limit of four applies as in the other data
            // methods.
            int rep = 0;
            do
            {
                try
                {
                    // Created before the client, so a TEntity without a public parameterless
                    // constructor fails here on each of the four passes before any client is
                    // built.
                    TEntity entity = (TEntity)Activator.CreateInstance(typeof(TEntity));
                    // A new client per pass, built after the blank instance. If building it fails
                    // after its four tries, the failure arrives in the catch wrapped once already.
                    var client = GetMainModuleService(_connection);


                    // Exact typeof equality again: at most one of the 97 tests is true, and a
                    // derived class used as TEntity matches none of them.
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Abbreviation))
                    {
                        // Id is sent as given, with the token and user name. This method does not
                        // check for zero or negative values; whatever the service returns for such
                        // a key is passed back.
                        entity = (TEntity)(object)client.GetByIdAbbreviation(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AccountingLink))
                    {
                        entity = (TEntity)(object)client.GetByIdAccountingLink(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Agent))
                    {
                        entity = (TEntity)(object)client.GetByIdAgent(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AgentContact))
                    {
                        entity = (TEntity)(object)client.GetByIdAgentContact(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AlphaPage))
                    {
                        entity = (TEntity)(object)client.GetByIdAlphaPage(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AlphaPageDirectory))
                    {
                        entity = (TEntity)(object)client.GetByIdAlphaPageDirectory(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.AppVersion))
                    {
                        entity = (TEntity)(object)client.GetByIdAppVersion(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Audit))
                    {
                        entity = (TEntity)(object)client.GetByIdAudit(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.BackPostBatch))
                    {
                        entity = (TEntity)(object)client.GetByIdBackPostBatch(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Book))
                    {
                        entity = (TEntity)(object)client.GetByIdBook(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.CashDrop))
                    {
                        entity = (TEntity)(object)client.GetByIdCashDrop(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.CheckRequest))
                    {
                        entity = (TEntity)(object)client.GetByIdCheckRequest(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Closeout))
                    {
                        entity = (TEntity)(object)client.GetByIdCloseout(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Document))
                    {
                        // Worked case for TEntity = Document: the 14th test matches, so
                        // GetByIdDocument is called once. The 83 tests after it are false, and the
                        // reply is returned.
                        entity = (TEntity)(object)client.GetByIdDocument(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentFee))
                    {
                        entity = (TEntity)(object)client.GetByIdDocumentFee(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement))
                    {
                        entity = (TEntity)(object)client.GetByIdDocumentFeeDisbursement(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentGA))
                    {
                        entity = (TEntity)(object)client.GetByIdDocumentGA(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentGroup))
                    {
                        entity = (TEntity)(object)client.GetByIdDocumentGroup(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentImage))
                    {
                        entity = (TEntity)(object)client.GetByIdDocumentImage(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegal))
                    {
                        entity = (TEntity)(object)client.GetByIdDocumentLegal(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegalGA))
                    {
                        entity = (TEntity)(object)client.GetByIdDocumentLegalGA(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegalLookup))
                    {
                        entity = (TEntity)(object)client.GetByIdDocumentLegalLookup(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail))
                    {
                        entity = (TEntity)(object)client.GetByIdDocumentLegalLookupDetail(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote))
                    {
                        entity = (TEntity)(object)client.GetByIdDocumentLegalLookupNote(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentName))
                    {
                        entity = (TEntity)(object)client.GetByIdDocumentName(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentNameGA))
                    {
                        entity = (TEntity)(object)client.GetByIdDocumentNameGA(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentReference))
                    {
                        entity = (TEntity)(object)client.GetByIdDocumentReference(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentReferenceGA))
                    {
                        entity = (TEntity)(object)client.GetByIdDocumentReferenceGA(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentType))
                    {
                        entity = (TEntity)(object)client.GetByIdDocumentType(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentTypeFee))
                    {
                        entity = (TEntity)(object)client.GetByIdDocumentTypeFee(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.DocumentTypeField))
                    {
                        entity = (TEntity)(object)client.GetByIdDocumentTypeField(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.EmailQueue))
                    {
                        entity = (TEntity)(object)client.GetByIdEmailQueue(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.EmailType))
                    {
                        entity = (TEntity)(object)client.GetByIdEmailType(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Endorsement))
                    {
                        entity = (TEntity)(object)client.GetByIdEndorsement(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.BelmeTro))
                    {
                        // If the service returns null for a key, the double cast yields null.
                        // GetById then returns null, not the blank instance made at the start of
                        // the pass.
                        entity = (TEntity)(object)client.GetByIdBelmeTro(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.BelmeTroDocumentType))
                    {
                        entity = (TEntity)(object)client.GetByIdBelmeTroDocumentType(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.BelmeTroParticipant))
                    {
                        entity = (TEntity)(object)client.GetByIdBelmeTroParticipant(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ExportFile))
                    {
                        entity = (TEntity)(object)client.GetByIdExportFile(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Fee))
                    {
                        entity = (TEntity)(object)client.GetByIdFee(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.FeeDisbursement))
                    {
                        entity = (TEntity)(object)client.GetByIdFeeDisbursement(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.FraudAlert))
                    {
                        entity = (TEntity)(object)client.GetByIdFraudAlert(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.GLNumber))
                    {
                        entity = (TEntity)(object)client.GetByIdGLNumber(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Jurisdiction))
                    {
                        entity = (TEntity)(object)client.GetByIdJurisdiction(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.JurisdictionRate))
                    {
                        entity = (TEntity)(object)client.GetByIdJurisdictionRate(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.LogInfo))
                    {
                        entity = (TEntity)(object)client.GetByIdLogInfo(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.LoginHistory))
                    {
                        entity = (TEntity)(object)client.GetByIdLoginHistory(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.LookupList))
                    {
                        entity = (TEntity)(object)client.GetByIdLookupList(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.MarriageKioskStateCode))
                    {
                        entity = (TEntity)(object)client.GetByIdMarriageKioskStateCode(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Nickname))
                    {
                        entity = (TEntity)(object)client.GetByIdNickname(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Order))
                    {
                        // The blank instance is discarded as soon as a branch assigns the reply. A
                        // caller can tell an unlisted type from a found record only by the
                        // contents of the object, since both are non-null.
                        entity = (TEntity)(object)client.GetByIdOrder(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.OrderEmailSubscription))
                    {
                        entity = (TEntity)(object)client.GetByIdOrderEmailSubscription(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.OrderMiscellaneou))
                    {
                        entity = (TEntity)(object)client.GetByIdOrderMiscellaneou(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Override))
                    {
                        entity = (TEntity)(object)client.GetByIdOverride(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ParcelJurisdiction))
                    {
                        entity = (TEntity)(object)client.GetByIdParcelJurisdiction(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.PaymentType))
                    {
                        entity = (TEntity)(object)client.GetByIdPaymentType(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.PrintHistory))
                    {
                        entity = (TEntity)(object)client.GetByIdPrintHistory(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ProjectAccount))
                    {
                        entity = (TEntity)(object)client.GetByIdProjectAccount(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Query))
                    {
                        entity = (TEntity)(object)client.GetByIdQuery(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.QueryParameter))
                    {
                        entity = (TEntity)(object)client.GetByIdQueryParameter(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Queue))
                    {
                        entity = (TEntity)(object)client.GetByIdQueue(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Rate))
                    {
                        entity = (TEntity)(object)client.GetByIdRate(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Receipt))
                    {
                        // A lookup that keeps failing, for example through timeouts, is sent four
                        // times with the same Id before the wrapped exception reaches the caller.
                        entity = (TEntity)(object)client.GetByIdReceipt(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ReceiptGL))
                    {
                        entity = (TEntity)(object)client.GetByIdReceiptGL(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ReceiptOrder))
                    {
                        entity = (TEntity)(object)client.GetByIdReceiptOrder(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ReceiptPayment))
                    {
                        entity = (TEntity)(object)client.GetByIdReceiptPayment(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ReceiptPaymentImage))
                    {
                        entity = (TEntity)(object)client.GetByIdReceiptPaymentImage(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Redact))
                    {
                        entity = (TEntity)(object)client.GetByIdRedact(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RedactionRequest))
                    {
                        entity = (TEntity)(object)client.GetByIdRedactionRequest(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RedactionRequestDocument))
                    {
                        entity = (TEntity)(object)client.GetByIdRedactionRequestDocument(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Refund))
                    {
                        entity = (TEntity)(object)client.GetByIdRefund(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RefundApproval))
                    {
                        entity = (TEntity)(object)client.GetByIdRefundApproval(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RefundApprovalLevel))
                    {
                        entity = (TEntity)(object)client.GetByIdRefundApprovalLevel(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Right))
                    {
                        entity = (TEntity)(object)client.GetByIdRight(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Role))
                    {
                        entity = (TEntity)(object)client.GetByIdRole(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.RoleRight))
                    {
                        entity = (TEntity)(object)client.GetByIdRoleRight(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Schedule))
                    {
                        entity = (TEntity)(object)client.GetByIdSchedule(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ScheduleHistory))
                    {
                        entity = (TEntity)(object)client.GetByIdScheduleHistory(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SearchHistory))
                    {
                        entity = (TEntity)(object)client.GetByIdSearchHistory(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SequenceNumber))
                    {
                        entity = (TEntity)(object)client.GetByIdSequenceNumber(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Setting))
                    {
                        entity = (TEntity)(object)client.GetByIdSetting(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SourceCode))
                    {
                        entity = (TEntity)(object)client.GetByIdSourceCode(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Street))
                    {
                        entity = (TEntity)(object)client.GetByIdStreet(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SubscriptionHistory))
                    {
                        entity = (TEntity)(object)client.GetByIdSubscriptionHistory(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Suspense))
                    {
                        entity = (TEntity)(object)client.GetByIdSuspense(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.SuspenseCode))
                    {
                        entity = (TEntity)(object)client.GetByIdSuspenseCode(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.TaxDistrict))
                    {
                        entity = (TEntity)(object)client.GetByIdTaxDistrict(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.TaxDistrictMillage))
                    {
                        entity = (TEntity)(object)client.GetByIdTaxDistrictMillage(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.Torren))
                    {
                        entity = (TEntity)(object)client.GetByIdTorren(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.TorrenMemorial))
                    {
                        entity = (TEntity)(object)client.GetByIdTorrenMemorial(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.TorrenParty))
                    {
                        entity = (TEntity)(object)client.GetByIdTorrenParty(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.User))
                    {
                        entity = (TEntity)(object)client.GetByIdUser(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.UserPreference))
                    {
                        entity = (TEntity)(object)client.GetByIdUserPreference(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.UserRole))
                    {
                        entity = (TEntity)(object)client.GetByIdUserRole(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.WebUser))
                    {
                        entity = (TEntity)(object)client.GetByIdWebUser(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.WorkStation))
                    {
                        entity = (TEntity)(object)client.GetByIdWorkStation(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.WorkStationPrinter))
                    {
                        entity = (TEntity)(object)client.GetByIdWorkStationPrinter(Id, _connection.SecurityToken, _connection.UserName);
                    }
                    if (typeof(TEntity) == typeof(Landmark.Domain.MainModule.Entities.ZipCode))
                    {
                        // The last of the 97 tests. When none matched, entity is still the blank
                        // instance, and the next line returns it.
                        entity = (TEntity)(object)client.GetByIdZipCode(Id, _connection.SecurityToken, _connection.UserName);
                    }

                    // Returning from inside the try ends the loop. A pass that reaches this line
                    // made at most one service call.
                    return entity;
                }

                catch (Exception ex)
                {
                    // Every exception type is counted here, including one from
                    // Activator.CreateInstance or from building the client.
                    rep++;
                    // The fourth failure makes rep 4 and is wrapped with its own message as a
                    // plain Exception. Failures one to three start another pass that repeats the
                    // same lookup.
                    if (rep > 3)
                        throw new Exception(ex.Message, ex);
                }
            }
            while (true);



        }





    }
}
