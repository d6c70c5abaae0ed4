/*
 * Generic create, read, update and delete contract for one entity type; ChangeEntity and AddEntity
 * return an entity, while DeleteEntity returns nothing.
 */
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule
{
    public interface IEntityApplicationService<TEntity> : IInitLandmarkConnection
    {
        List<TEntity> GetAllEntities();

        TEntity GetById(long Id);

        TEntity ChangeEntity(TEntity entity);

        TEntity AddEntity(TEntity entity);

        void DeleteEntity(TEntity entity);
    }
}
