/*
 * Declares FailedCriticalValidationException, visible only inside its assembly, whose constructors
 * pass their arguments straight to System.Exception without adding state.
 */
using System;
using System.Runtime.Serialization;

namespace Landmark.Application.MainModule.ExportManagementService
{
    internal class FailedCriticalValidationException : Exception
    {
        public FailedCriticalValidationException()
        {
        }

        public FailedCriticalValidationException(string message) : base(message)
        {
        }

        public FailedCriticalValidationException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Used when deserializing; the base constructor restores message and inner exception from
        /// the SerializationInfo.
        /// </summary>
        protected FailedCriticalValidationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
