/*
 * Gives static create, read, update and delete calls for one entity type by forwarding each to a
 * service proxy. Every static method first gets the lazily created singleton for TEntity, then
 * reads Service, which asks ProxyLocator<TEntity> for a service on each access, and calls the
 * matching operation on it.
 */
using System.Collections.Generic;

using Landmark.Domain.MainModule.Entities;
using Landmark.ServiceAgents;

using FENRIZA.Domain.Core.Entities;

namespace belmeTroHelper
{
    class Main<TEntity> where TEntity : class, IObjectWithChangeTracker
    {
        /// <summary>
        /// Static fields belong to each closed generic type, so every TEntity keeps its own
        /// singleton.
        /// </summary>
        private static Main<TEntity> instance;

        private Main()
        {
        }

        public ILandmarkPresentationGlobalServices<TEntity> Service
        {
            // Nothing is cached here; each read asks the locator again.
            get { return ProxyLocator<TEntity>.Service(); }
        }

        /// <summary>
        /// Returns the entity of type T that matches the given id
        /// </summary>
        /// <param name="Id">Id of the entity to return</param>
        /// <returns>Entity with a matching id or null</returns>
        public static TEntity GetById(long Id)
        {
            return Main<TEntity>.Instance().Service.GetById(Id);
        }

        public static List<TEntity> GetAll()
        {
            return Main<TEntity>.Instance().Service.GetAllEntities();
        }

        public static void Change(TEntity entity)
        {
            Main<TEntity>.Instance().Service.ChangeEntity(entity);
        }

        public static void Add(TEntity entity)
        {
            Main<TEntity>.Instance().Service.AddEntity(entity);
        }

        public static void Delete(TEntity entity)
        {
            Main<TEntity>.Instance().Service.DeleteEntity(entity);
        }

        public static Main<TEntity> Instance()
        {
            // Created on the first call; later calls return the same object.
            if (Main<TEntity>.instance == null)
            {
                Main<TEntity>.instance = new Main<TEntity>();
            }

            return Main<TEntity>.instance;
        }
    }
}
