namespace Landmark.Wpf.Client.Views
{
    /// <summary>
    /// View that can be refreshed.
    /// </summary>
    internal interface IRefresh
    {
        /// <summary>
        /// Redraws or reloads the view.
        /// </summary>
        void Refresh();
    }

    /// <summary>
    /// View model that can be refreshed and knows whether it is loaded.
    /// </summary>
    internal interface IRefreshModel
    {
        void Refresh();

        /// <summary>
        /// Tells whether the model has already loaded, which can be used to avoid a second load.
        /// </summary>
        bool Loaded { get; set; }
    }

    /// <summary>
    /// View that subscribes to and unsubscribes from events.
    /// </summary>
    internal interface IUnSubscribe
    {
        /// <summary>
        /// Call this before a view is discarded so that event handlers do not keep it alive.
        /// </summary>
        void UnSubscribe();

        void Subscribe();
    }
}
