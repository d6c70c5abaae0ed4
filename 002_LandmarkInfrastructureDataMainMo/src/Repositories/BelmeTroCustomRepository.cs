/*
 * Reads BelmeTro records through the main-module unit of work and selects them by their Status
 * text. Rows that have not been processed yet, meaning a null or blank status, are returned in
 * bulk. A single row with the status "Processed" can be looked up by its numeric or its string
 * cross reference. The constructor needs a unit of work and a trace manager before any query can
 * run.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class BelmeTroCustomRepository : IBelmeTroCustomRespository
    {
        #region declarations

        private LandmarkConnection _connection;
        private readonly IMainModuleUnitOfWork _CurrentUoW;
        private readonly ITraceManager _TraceManager = null;

        #endregion

        #region Construct
        /// <summary>
        /// A null for either argument throws ArgumentNullException before any field is assigned, so
        /// a constructed instance always has both a unit of work and a trace manager.
        /// </summary>
        public BelmeTroCustomRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
        {
            if (unitOfWork == null)
                throw new ArgumentNullException("unitOfWork", "ContainerCannotBeNull");
            if (traceManager == null)
                throw new ArgumentNullException("traceManager", "TraceManagerCannotBeNull");

            _CurrentUoW = unitOfWork;
            _TraceManager = traceManager;

            _TraceManager.TraceInfo("Construct RecentOrderRepository");
        }

        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
        }
        #endregion

        public IEnumerable<BelmeTro> GetTopBelmeTroings(int top)
        {
            // Trim() == string.Empty keeps rows whose Status is empty or only whitespace. ToList
            // runs the query right away. A top of 0 gives an empty list.
            return _CurrentUoW.BelmeTros.Where(x => x.Status == null || x.Status.Trim() == string.Empty).Take(top).ToList();
        }

        public BelmeTro GetBelmeTroingById(int belmetroId)
        {
            BelmeTro retVal = new BelmeTro();
            // Only an exact "Processed" status counts. Returns null when nothing matches, so
            // callers must check for null.
            retVal = _CurrentUoW.BelmeTros.Where(x => x.CrossRefID == belmetroId && x.Status == "Processed").FirstOrDefault();
            return retVal;
        }
        public BelmeTro GetBelmeTroingByCrossRefString(string crossRefString)
        {
            BelmeTro retVal = new BelmeTro();
            // Works like the numeric lookup above, but matches on the CrossRefNum string.
            retVal = _CurrentUoW.BelmeTros.Where(x => x.CrossRefNum == crossRefString && x.Status == "Processed").FirstOrDefault();
            return retVal;
        }


    }


}
