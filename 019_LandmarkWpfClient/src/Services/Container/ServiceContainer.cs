/*
 * A process-wide registry that holds one service object per type under a lock. AddService stores
 * an object under its type argument, and GetService returns the object stored under the same type
 * argument.
 */
namespace Landmark.Wpf.Client.Services.Container
{
    public class ServiceContainer
    {
        public static readonly ServiceContainer Instance = new ServiceContainer();

        public bool IsEmpty
        {
            get
            {
                lock (_lockObject)
                {
                    return _services.Count == 0;
                }
            }
        }

        private readonly object _lockObject = new object();
        private readonly System.Collections.Generic.Dictionary<System.Type, object> _services =
            new System.Collections.Generic.Dictionary<System.Type, object>();

        private ServiceContainer()
        {
        }

        public void AddService<T>(T service)
            where T : class
        {
            lock (_lockObject)
            {
                // The key is the type argument, not the object's runtime type. A second add for
                // the same T replaces the first.
                _services[typeof(T)] = service;
            }
        }

        public T GetService<T>()
            where T : class
        {
            object service;
            lock (_lockObject)
            {
                _services.TryGetValue(typeof(T), out service);
            }

            // Returns null when nothing was added for T.
            return service as T;
        }
    }
}
