/*
 * Gives static add, change, delete and lookup calls for one entity type and passes each call to
 * the service that ProxyLocator supplies for that type. Every static method gets the lazily
 * created singleton through Instance() and then reads Service. Service does not keep the proxy; it
 * asks ProxyLocator again on each access.
 */
using System.Collections.Generic;
using Landmark.ServiceAgents;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Wpf.Client
{
    internal class Main<TEntity> where TEntity : class, IObjectWithChangeTracker
    {
        #region Variable Definations
        /// <summary>
        /// Because this field is static in a generic class, each closed type such as
        /// Main&lt;Order&gt; has its own instance.
        /// </summary>
        private static Main<TEntity> instance = null;
        #endregion



        #region Private Constructors
        private Main()
        {
        }
        #endregion



        #region Poperties
        /// <summary>
        /// Calls ProxyLocator on every get, so any caching of the proxy is left to ProxyLocator.
        /// </summary>
        public ILandmarkPresentationGlobalServices<TEntity> Service
        {
            get
            {
                return ProxyLocator<TEntity>.Service();
            }
        }
        #endregion


        #region Getters
        public static TEntity GetById(long Id)
        {
            return Main<TEntity>.Instance().Service.GetById(Id);
        }
        #endregion

        #region Getters
        public static List<TEntity> GetAll()
        {

            return Main<TEntity>.Instance().Service.GetAllEntities();

        }
        #endregion


        #region Public Methods
        public static TEntity Change(TEntity entity)
        {

            return Main<TEntity>.Instance().Service.ChangeEntity(entity);

        }
        #endregion

        #region Public Methods
        public static TEntity Add(TEntity entity)
        {
            return Main<TEntity>.Instance().Service.AddEntity(entity);
        }

        public static void Delete(TEntity entity)
        {
            Main<TEntity>.Instance().Service.DeleteEntity(entity);
        }


        #endregion

        #region Singleton Object
        /// <summary>
        /// Creates the instance on first use and returns that same object afterwards; the private
        /// constructor keeps other code from creating more.
        /// </summary>
        private static Main<TEntity> Instance()
        {
            if (Main<TEntity>.instance == null)
            {
                Main<TEntity>.instance = new Main<TEntity>();
            }

            return Main<TEntity>.instance;
        }
        #endregion
    }
}
