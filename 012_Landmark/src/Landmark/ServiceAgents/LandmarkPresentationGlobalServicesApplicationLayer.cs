/*
 * Serves generic entity reads and writes in-process by handing each call to an application service
 * taken from the IoC container. Every method resolves that service by the stored connection's key,
 * initialises it with the same connection, and then delegates. The connection passed in at
 * construction therefore decides both which registration is used and which connection the service
 * is given.
 */
using FENRIZA.Domain.Core.Entities;
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.IoC;
using Landmark.Application.MainModule;

namespace Landmark.ServiceAgents
{
    public class LandmarkPresentationGlobalServicesApplicationLayer<TEntity> :
                                                  ILandmarkPresentationGlobalServices<TEntity>
                                                  where TEntity : class, IObjectWithChangeTracker
    {

        /// <summary>
        /// Set once by the constructor and read by every method. Both its key and the object itself
        /// are passed on, so it must be non-null before any call.
        /// </summary>
        LandmarkConnection _connection = null;

        public LandmarkPresentationGlobalServicesApplicationLayer(LandmarkConnection connection)
        {
            _connection = connection;
        }

        #region IEntityServices<TEntity> Members

        public List<TEntity> GetAllEntities()
        {
            var appService = IoCFactory.Instance.CurrentContainer.Resolve<IEntityApplicationService<TEntity>>(_connection.ConnectionKey);
            // Each method repeats this resolve-then-init pair before delegating, because the
            // service is looked up on every call rather than kept in a field.
            appService.InitConnection(_connection);
            return appService.GetAllEntities();
        }

        public TEntity ChangeEntity(TEntity entity)
        {
            var appService = IoCFactory.Instance.CurrentContainer.Resolve<IEntityApplicationService<TEntity>>(_connection.ConnectionKey);
            appService.InitConnection(_connection);
            return appService.ChangeEntity(entity);
        }

        public TEntity AddEntity(TEntity entity)
        {
            var appService = IoCFactory.Instance.CurrentContainer.Resolve<IEntityApplicationService<TEntity>>(_connection.ConnectionKey);
            appService.InitConnection(_connection);
            return appService.AddEntity(entity);
        }

        public void DeleteEntity(TEntity entity)
        {
            var appService = IoCFactory.Instance.CurrentContainer.Resolve<IEntityApplicationService<TEntity>>(_connection.ConnectionKey);
            appService.InitConnection(_connection);
            appService.DeleteEntity(entity);
        }

        public TEntity GetById(long Id)
        {
            var appService = IoCFactory.Instance.CurrentContainer.Resolve<IEntityApplicationService<TEntity>>(_connection.ConnectionKey);
            appService.InitConnection(_connection);
            return appService.GetById(Id);
        }

        #endregion
    }





}
