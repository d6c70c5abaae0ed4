/*
 * Declares a single query that returns the full BookType list, once a connection has been
 * initialised.
 */
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule.BookTypeManagement
{
    public interface IBookTypeManagementService : IInitLandmarkConnection
    {
        List<BookType> BookTypeList();
    }
}
