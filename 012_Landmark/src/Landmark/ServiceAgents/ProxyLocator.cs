/*
 * Chooses the entity service implementation from the active global connection's business-layer
 * setting, and offers static CRUD shortcuts that go through that choice.
 */
using Landmark.Application.MainModule;
using FENRIZA.Domain.Core.Entities;
using System;
using System.Collections.Generic;

namespace Landmark.ServiceAgents
{
    public class ProxyLocator<TEntity> where TEntity : class, IObjectWithChangeTracker
    {



        public static ILandmarkPresentationGlobalServices<TEntity> Service()
        {
            string businessLayerCnnString = GlobalConnectionSingleton.GetInstance().ActiveConnection.BusinessLayerConnection;
            // Trimming and lower-casing makes the match ignore case and surrounding spaces, so "
            // DistributedServicesLayer " picks the distributed layer. Any other value falls to the
            // application layer.
            switch (businessLayerCnnString.Trim().ToLower())
            {
                case "distributedserviceslayer":
                    return new LandmarkPresentationGlobalServicesDistributedLayer<TEntity>(GlobalConnectionSingleton.GetInstance().ActiveConnection);
                default:
                    return new LandmarkPresentationGlobalServicesApplicationLayer<TEntity>(GlobalConnectionSingleton.GetInstance().ActiveConnection);
            }
        }

        public static TEntity GetById(long Id)
        {
            // Each shortcut calls Service() again, so the setting is read on every call and a
            // changed active connection applies from the next one.
            return Service().GetById(Id);
        }

        public static List<TEntity> GetAll()
        {
            return Service().GetAllEntities();
        }

        public static TEntity Change(TEntity entity)
        {
            return Service().ChangeEntity(entity);
        }

        public static TEntity Add(TEntity entity)
        {
            return Service().AddEntity(entity);
        }

        public static void Delete(TEntity entity)
        {
            Service().DeleteEntity(entity);
        }


    }

}
