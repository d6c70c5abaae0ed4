/*
 * A data-contract message carrying an exception type, message and stack trace; outside code can
 * set these values only through the three-argument constructor, since the setters are private.
 */
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities.Message
{
    [DataContract]
    public class BusinessException
    {
        protected BusinessException() { }

        public BusinessException(BusinessExceptionEnum type, string message, string stackTrace)
        {
            ExceptionType = type;
            this.Message = message;
            this.StackTrace = stackTrace;
        }

        [DataMember]
        public BusinessExceptionEnum ExceptionType { get; private set; }
        [DataMember]
        public string Message { get; private set; }
        [DataMember]
        public string StackTrace { get; private set; }
    }
}
