/*
 * Service-locator contract: types are registered against an interface, with an optional string key
 * or as a singleton, or existing instances are injected. All of them are then resolved with Get.
 */
using System;

namespace Landmark.Wpf.Client
{
    public interface ISimpleServiceLocator
    {
        T Get<T>();
        object Get(Type type);
        T Get<T>(string key);
        void Inject<T>(T instance);
        void InjectAsSingleton<T>(T instance);
        /// <summary>
        /// The constraint makes the compiler reject any implementor that cannot be assigned to the
        /// interface.
        /// </summary>
        void Register<TInterface, TImplementor>() where TImplementor : TInterface;
        void Register<TInterface, TImplementor>(string key) where TImplementor : TInterface;
        void RegisterAsSingleton<TInterface, TImplementor>() where TImplementor : TInterface;
    }
}
