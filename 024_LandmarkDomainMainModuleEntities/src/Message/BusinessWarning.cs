/*
 * A data-contract warning holding a BusinessWarningEnum value in ExceptionType and a message, both
 * set through the two-argument constructor because the setters are private.
 */
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities.Message
{
    [DataContract]
    public class BusinessWarning
    {
        public BusinessWarning() {  }

        public BusinessWarning(BusinessWarningEnum warningType, string message)
        {
            ExceptionType = warningType;
            this.Message = message;
        }

        [DataMember]
        public BusinessWarningEnum ExceptionType { get; private set; }
        [DataMember]
        public string Message { get; private set; }
    }
}
