using System;
using System.Collections.Generic;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using Unity;
using Unity.Injection;
using Unity.Lifetime;

namespace Landmark.Infrastructure.CrossCutting.IoC
{
    /// <summary>
    /// The Unity container behind IoCFactory: one child container per connection key, so a service
    /// resolved under a key gets its repositories from that key too. Per key it holds the unit of work
    /// over that connection's SQL Server database (one per resolve, shared by the repositories of the
    /// service resolved), the trace manager, and what RootContextConfigurationStrategy registers.
    /// </summary>
    public class IoCUnityContainer : IContainer
    {
        private readonly IUnityContainer _container = new UnityContainer();
        private readonly ContainerConfigurationStrategy _strategy = new RootContextConfigurationStrategy();
        private readonly HashSet<string> _extraServicesConfigured = new HashSet<string>();
        private readonly Dictionary<string, IUnityContainer> _keyContainers = new Dictionary<string, IUnityContainer>(StringComparer.OrdinalIgnoreCase);

        private IUnityContainer KeyContainer(string key)
        {
            lock (_keyContainers)
            {
                IUnityContainer keyContainer;
                if (!_keyContainers.TryGetValue(key ?? "", out keyContainer))
                    _keyContainers[key ?? ""] = keyContainer = _container.CreateChildContainer();
                return keyContainer;
            }
        }

        public IoCUnityContainer()
        {
            _strategy.Configure(this);
            foreach (LandmarkConnection connection in new LandmarkConnections().Connections)
            {
                string connectionString = string.IsNullOrWhiteSpace(connection.ConnectionServer)
                    ? RecordingMainModuleUnitOfWork.ConnectionString
                    : ConnectionGenerator.GenerateConnectionString(connection.ConnectionServer, connection.ConnectionDatabase, connection.ConnectionUserID,
                        connection.ConnectionPasswordDecrypted, connection.ConnectionIntegratedSecurity, connection.MaxPoolSize, connection.ExtraConnectionParams);
                RegisterType<IMainModuleUnitOfWork, RecordingMainModuleUnitOfWork>(connection.ConnectionKey, new PerResolveLifetimeManager(), new InjectionConstructor(connectionString));
                RegisterType<IQueryableUnitOfWork, RecordingMainModuleUnitOfWork>(connection.ConnectionKey, new PerResolveLifetimeManager(), new InjectionConstructor(connectionString));
                RegisterType<ITraceManager, TraceManager>(connection.ConnectionKey, new TransientLifetimeManager());
            }
        }

        public void RegisterType<TFrom, TTo>(string key, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            KeyContainer(key).RegisterType<TFrom, TTo>((ITypeLifetimeManager)lifetimeManager, injectionMembers);
        }

        public void RegisterType(string key, Type from, Type to)
        {
            KeyContainer(key).RegisterType(from, to);
        }

        public T Resolve<T>(string key)
        {
            return Resolve<T>(key, true);
        }

        public T Resolve<T>(string key, bool configureExtraServices)
        {
            if (configureExtraServices)
            {
                lock (_extraServicesConfigured)
                {
                    if (_extraServicesConfigured.Add(key ?? ""))
                        _strategy.ConfigureExtraServices(this, key);
                }
            }
            return KeyContainer(key).Resolve<T>();
        }
    }
}
