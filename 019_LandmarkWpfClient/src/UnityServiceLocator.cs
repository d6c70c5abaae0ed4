/*
 * Implements ISimpleServiceLocator by forwarding each call to one private UnityContainer created
 * in the constructor. Get resolves by type, or by type and key, for registrations made through
 * Register. Lifetimes differ: Register gives a new object per resolve, while RegisterAsSingleton
 * and InjectAsSingleton keep one instance in the container.
 */
using Unity;
using Unity.Lifetime;

namespace Landmark.Wpf.Client
{
    public class UnityServiceLocator : ISimpleServiceLocator
    {
        private readonly UnityContainer unityContainer;

        public UnityServiceLocator()
        {
            unityContainer = new UnityContainer();
        }

        public T Get<T>()
        {
            return unityContainer.Resolve<T>();
        }

        public object Get(System.Type type)
        {
            return unityContainer.Resolve(type);
        }

        public T Get<T>(string key)
        {
            // Looks up the registration made under this name, such as a dialog key passed to the
            // keyed Register.
            return unityContainer.Resolve<T>(key);
        }

        public void Inject<T>(T instance)
        {
            // With ExternallyControlledLifetimeManager the container does not own the instance and
            // does not dispose it, so the caller must keep it alive.
            unityContainer.RegisterInstance<T>(instance, new ExternallyControlledLifetimeManager());
        }

        public void InjectAsSingleton<T>(T instance)
        {
            // Without a lifetime manager, RegisterInstance gives the container ownership, so it
            // returns this object on every resolve and disposes it with the container.
            unityContainer.RegisterInstance<T>(instance);
        }

        public void Register<TInterface, TImplementor>() where TImplementor : TInterface
        {
            // Has no lifetime manager, so Unity creates a new TImplementor on each resolve.
            unityContainer.RegisterType<TInterface, TImplementor>();
        }

        public void Register<TInterface, TImplementor>(string key) where TImplementor : TInterface
        {
            unityContainer.RegisterType<TInterface, TImplementor>(key);
        }

        public void RegisterAsSingleton<TInterface, TImplementor>() where TImplementor : TInterface
        {
            // ContainerControlledLifetimeManager builds TImplementor on the first resolve and then
            // returns that instance for as long as the container lives.
            unityContainer.RegisterType<TInterface, TImplementor>(new ContainerControlledLifetimeManager());
        }
    }
}
