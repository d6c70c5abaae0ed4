/*
 * Declares reading every Abbreviation and changing one, after the caller supplies a connection
 * through InitConnection.
 */
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule
{
    public interface IAbbreviationApplicationService : IInitLandmarkConnection
    {
        List<Abbreviation> GetAllAbreviations();
        void ChangeAbbreviation(Abbreviation abbreviation);
    }
}
