using System;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Carries a back-post run's options from the client to the back-post service and the
    /// service's progress messages back to the client.
    /// </summary>
    public class BackPostBridge
    {
        private Action<string> _updateMessageAction;

        /// <summary>
        /// While set, progress messages are not passed on.
        /// </summary>
        public bool SkipMessage { get; set; }

        public IndexingBackPostOption IndexingBackPostOption { get; set; }

        public void SetUpdateMessageAction(Action<string> action)
        {
            _updateMessageAction = action;
        }

        public void UpdateStatusMessage(string message)
        {
            if (!SkipMessage && _updateMessageAction != null)
                _updateMessageAction(message);
        }
    }
}
