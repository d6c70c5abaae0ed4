/*
 * Holds a service call's outcome: stop flag, id, and error text or exception.
 */
using System;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    public class BelmeTroServiceResult
    {
        public bool StopStatus { get; set; }
        public long belmeTroId { get; set; }
        public string Error { get; set; }

        /// <summary>
        /// Whitespace-only Error with no Exception counts as no error.
        /// </summary>
        public bool HasError => !string.IsNullOrWhiteSpace(Error) || Exception != null;
        public Exception Exception { get; set; }
    }
}
