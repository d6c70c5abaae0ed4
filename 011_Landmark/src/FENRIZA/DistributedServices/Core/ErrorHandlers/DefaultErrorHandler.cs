using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.IoC;
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace FENRIZA.DistributedServices.Core.ErrorHandlers
{
    /// <summary>
    /// Attribute class that allows the definition of the class to work with specific error handler by setting error messages to plain string
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ErrorHandlerServiceBehaviorAttribute : Attribute, IServiceBehavior
    {
        private LandmarkConnection _connection;
        /// <summary>
        /// Method to init connection
        /// </summary>
        /// <param name="connection"></param>
        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Get current connection
        /// </summary>
        public LandmarkConnection Connection
        {
            get { return _connection; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ErrorHandlerServiceBehaviorAttribute()
        {
            // The connection is read once, when this attribute instance is created, and every
            // handler added in ApplyDispatchBehavior receives this same connection.
            var connections = new LandmarkConnections();
            connections.ReLoadConnections();
            _connection = connections.GetDefaultConnection();
        }

        /// <summary>
        /// AddBindingParameters
        /// </summary>
        /// <param name="serviceDescription"></param>
        /// <param name="serviceHostBase"></param>
        /// <param name="endpoints"></param>
        /// <param name="bindingParameters"></param>
        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, System.Collections.ObjectModel.Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        { }

        /// <summary>
        /// ApplyDispatchBehavior
        /// </summary>
        /// <param name="serviceDescription"></param>
        /// <param name="serviceHostBase"></param>
        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            // A null host, or a host with no channel dispatchers, gets no error handler at all.
            if (serviceHostBase != null && serviceHostBase.ChannelDispatchers.Any())
            {
                DefaultErrorHandler handler = null;
                foreach (ChannelDispatcher dispatcher in serviceHostBase.ChannelDispatchers)
                {
                    // Each channel dispatcher gets its own handler instance, but they all share
                    // the connection captured by this attribute.
                    handler = new DefaultErrorHandler();
                    handler.InitConnection(_connection);
                    dispatcher.ErrorHandlers.Add(handler);
                }
            }
        }

        /// <summary>
        /// Validate
        /// </summary>
        /// <param name="serviceDescription"></param>
        /// <param name="serviceHostBase"></param>
        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            return;
        }
    }

    /// <summary>
    /// Error class that will hold the exception detail to be sent to client
    /// </summary>
    [DataContract(Name = "ServiceError", Namespace = "FENRIZA.DistributedServices.Core.ErrorHandlers")]
    public class ServiceError
    {
        /// <summary>
        /// string for ErrorMessage
        /// </summary>
        [DataMember(Name = "ErrorMessage")]
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// DefaultErrorHandler
    /// </summary>
    public sealed class DefaultErrorHandler : IErrorHandler
    {
        private LandmarkConnection _connection;
        /// <summary>
        /// Method to init connection
        /// </summary>
        /// <param name="connection"></param>
        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Get current connection
        /// </summary>
        public LandmarkConnection Connection
        {
            get { return _connection; }
        }

        /// <summary>
        /// HandleError
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool HandleError(Exception error)
        {
            // A null error skips tracing, but true is still returned. WCF then treats the error as
            // handled and does not abort the session or instance context for it.
            if (error != null)
            {
                //Get connection key
                var connectionKey = "connectionkeyneeded!";
                // Without a connection, the literal placeholder key is used to resolve the trace
                // manager instead of a real connection key.
                if (_connection != null)
                    connectionKey = _connection.ConnectionKey;

                //Get iTraceManager
                var iTraceManager = IoCFactory.Instance.CurrentContainer.Resolve<FENRIZA.Infrastructure.CrossCutting.Logging.ITraceManager>(connectionKey, false);

                //Trace error
                iTraceManager.TraceError(error.Message);
            }

            //Allow service to continue processing
            return true;
        }

        /// <summary>
        /// ProvideFault
        /// </summary>
        /// <param name="error"></param>
        /// <param name="version"></param>
        /// <param name="fault"></param>
        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            // A FaultException<ServiceError> thrown by service code keeps its own detail and
            // Action rather than being wrapped a second time.
            if (error is FaultException<ServiceError>)
            {
                var faultException = (FaultException<ServiceError>)error;
                var faultMessage = faultException.CreateMessageFault();
                fault = Message.CreateMessage(version, faultMessage, faultException.Action);
            }
            else
            {
                // Any other exception is reduced to its Message text, so its type and stack trace
                // are not sent to the caller.
                var se = new ServiceError { ErrorMessage = error.Message };
                var faultException = new FaultException<ServiceError>(se);
                var faultMessage = faultException.CreateMessageFault();
                fault = Message.CreateMessage(version, faultMessage, faultException.Action);
            }
        }
    }
}
