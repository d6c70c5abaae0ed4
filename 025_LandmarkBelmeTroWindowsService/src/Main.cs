/*
 * Gives static get-by-id, get-all, change, add and delete calls for one entity type, forwarding
 * each to a service proxy from ProxyLocator. The lazily created instance holds no data of its own,
 * and the Service property asks the locator again on every access.
 */
using Landmark.ServiceAgents;
using FENRIZA.Domain.Core.Entities;
using System.Collections.Generic;

namespace Landmark.BelmeTro.WindowsService
{
    internal class Main<TEntity> where TEntity : class, IObjectWithChangeTracker
    {
        /// <summary>
        /// Each closed generic type, such as Main&lt;X&gt;, has its own static field, so there is
        /// one instance per entity type.
        /// </summary>
        private static Main<TEntity> instance;

        private Main()
        {
        }

        public ILandmarkPresentationGlobalServices<TEntity> Service => ProxyLocator<TEntity>.Service();

        public static TEntity GetById(long Id)
        {
            return Instance().Service.GetById(Id);
        }

        public static List<TEntity> GetAll()
        {
            return Instance().Service.GetAllEntities();
        }

        public static void Change(TEntity entity)
        {
            Instance().Service.ChangeEntity(entity);
        }

        public static void Add(TEntity entity)
        {
            Instance().Service.AddEntity(entity);
        }

        public static void Delete(TEntity entity)
        {
            Instance().Service.DeleteEntity(entity);
        }

        public static Main<TEntity> Instance()
        {
            if (instance == null) instance = new Main<TEntity>();
            return instance;
        }
    }
}
