/*
 * Lists abbreviations and saves changes to them through the abbreviation repository, which gets
 * its connection through InitConnection.
 */
using System;
using System.Collections.Generic;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule;
using System.Linq;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Application.MainModule
{
    public class AbbreviationApplicationService : IAbbreviationApplicationService, IInitLandmarkConnection
    {
        private readonly IAbbreviationRepository _abbreviationRepository;
        private LandmarkConnection _connection;

        public AbbreviationApplicationService(IAbbreviationRepository abbreviationRepository)
        {
            if(abbreviationRepository == null)
                throw new ArgumentNullException("AbbreviationRepository");
            _abbreviationRepository = abbreviationRepository;
        }

        public List<Abbreviation> GetAllAbreviations()
        {
            return _abbreviationRepository.GetAll().ToList();
        }

        public void ChangeAbbreviation(Abbreviation abbreviation)
        {
            // Always calls Modify, with no transient check, so the abbreviation is treated as
            // already stored. The change is committed immediately.
            _abbreviationRepository.Modify(abbreviation);
            _abbreviationRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
            _abbreviationRepository.InitConnection(connection);
        }
    }
}
