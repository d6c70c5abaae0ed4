using System;
using System.Collections.Generic;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule;
using System.Linq;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Application.MainModule
{
    /// <summary>
    /// Class that simulates applicationservice for its containing 
    /// entities. invokes Global Repository
    /// </summary>
    public class EntityApplicationService<TEntity> : IEntityApplicationService<TEntity>, IInitLandmarkConnection
        where TEntity : class, IObjectWithChangeTracker
    {
        private LandmarkConnection _connection;
        private readonly IGlobalRepository<TEntity> _globalRepository;
        /// <summary>
        /// Must run before the other methods so that the repository has a connection.
        /// </summary>
        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
            _globalRepository.InitConnection(connection);
        }

        #region Constructors
        public EntityApplicationService(IGlobalRepository<TEntity> globalRepository)
        {
            if(globalRepository == null)
                throw new ArgumentNullException("GlobalRepository");
            _globalRepository = globalRepository;
        }
        #endregion

        #region IEntityApplicationservice methods

        /// <summary>
        /// Get list of all entities
        /// </summary>
        /// <returns>list of entities</returns>
        public List<TEntity> GetAllEntities()
        {
            return _globalRepository.GetAll().ToList();
        }


        /// <summary>
        /// Change entity
        /// </summary>
        /// <param name="entity">source entity</param>
        /// <returns>entity retrieved</returns>
        public TEntity ChangeEntity(TEntity entity)
        {
            // The entity is cast to IPublisher for the transient check. If TEntity does not
            // implement it, the entity is treated as persisted. Transient entities are added; persisted ones are
            // modified.
            var publisher = entity as IPublisher;
            if (publisher != null && publisher.IsTransient())
            {
                AddEntity(entity);
            }
            else
            {
                _globalRepository.Modify(entity);
                // Commits straight away and refreshes the entity, so the returned instance
                // reflects the stored state.
                _globalRepository.UnitOfWork.CommitAndRefreshChanges();
            }
            return entity;
        }

        /// <summary>
        /// Add a new entity
        /// </summary>
        /// <param name="entity">source entity</param>
        /// <returns>entity retrieved</returns>
        public TEntity AddEntity(TEntity entity)
        {
            // Add and commit together, so each new entity is saved in its own unit of work.
            _globalRepository.Add(entity);
            _globalRepository.UnitOfWork.CommitAndRefreshChanges();
            return entity;
        }

        /// <summary>
        /// Deletes an entity
        /// </summary>
        /// <param name="entity">source entity</param>
        public void DeleteEntity(TEntity entity)
        {
            _globalRepository.Remove(entity);
            _globalRepository.UnitOfWork.CommitAndRefreshChanges();
        }
   
        /// <summary>
        /// gets a single entity by id
        /// </summary>
        public TEntity GetById(long Id)
        {
            // What is returned for an unknown Id depends on the repository.
            return _globalRepository.ById(Id);
        }
        #endregion
    }
}
