/*
 * Registers a new EventAggregator as IEventAggregator in the shared container. Design-time and
 * runtime loads do the same, and a repeat call replaces the earlier one.
 */
using Microsoft.Practices.Prism.Events;

namespace Landmark.Wpf.Client.Services.Container
{
    public static class ServiceLoader
    {
        public static void LoadDesignTimeServices()
        {
            ServiceContainer.Instance.AddService<IEventAggregator>(new EventAggregator());
        }

        public static void LoadRuntimeServices()
        {
            ServiceContainer.Instance.AddService<IEventAggregator>(new EventAggregator());
        }
    }
}
