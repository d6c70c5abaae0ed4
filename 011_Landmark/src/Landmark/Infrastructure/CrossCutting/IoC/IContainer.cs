using System;
using Unity.Injection;
using Unity.Lifetime;

namespace Landmark.Infrastructure.CrossCutting.IoC
{
    /// <summary>
    /// The container the services and agents resolve from: every registration and every resolve
    /// carries the key of the database connection it belongs to.
    /// </summary>
    public interface IContainer
    {
        void RegisterType<TFrom, TTo>(string key, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers) where TTo : TFrom;

        void RegisterType(string key, Type from, Type to);

        /// <summary>
        /// Resolves under the connection key; the connection's extra services are registered first.
        /// </summary>
        T Resolve<T>(string key);

        /// <summary>
        /// Resolves under the connection key; configureExtraServices false skips the extra services.
        /// </summary>
        T Resolve<T>(string key, bool configureExtraServices);
    }
}
