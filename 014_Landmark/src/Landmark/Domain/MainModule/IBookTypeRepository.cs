/*
 * Extends the generic Book repository with a BookType list and an InitConnection method taking a
 * LandmarkConnection.
 */
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using FENRIZA.Domain.Core;

namespace Landmark.Domain.MainModule
{
    public interface IBookTypeRepository : IRepository<Book>
    {
        List<BookType> BookTypes();
        void InitConnection(LandmarkConnection connection);
    }
}
