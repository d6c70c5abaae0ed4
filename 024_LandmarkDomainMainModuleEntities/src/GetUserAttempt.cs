/*
 * Holds a looked-up user and a failure reason; Dispose only clears the user reference.
 */
using System;

namespace Landmark.Domain.MainModule.Entities
{
    public class GetUserAttempt : IDisposable
    {
        public User User { get; set; }
        public string FailureReason { get; set; }
        public bool Success
        {
            // Null, empty or whitespace-only reasons all count as success.
            get { return this.FailureReason == null || this.FailureReason.Trim().Length == 0; }
        }
        public void Dispose()
        {
            this.User = null;
        }
    }
}
