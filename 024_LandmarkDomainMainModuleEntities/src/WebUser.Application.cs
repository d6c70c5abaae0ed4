namespace Landmark.Domain.MainModule.Entities
{
    public partial class WebUser
    {
        /// <summary>The subscriber level the web user signs in with (0 when none).</summary>
        public int ActiveSubscriptionLevel => SubscriberLevel.GetValueOrDefault();
    }
}
