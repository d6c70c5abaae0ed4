/*
 * Returns the list of book types by passing the call straight to an injected repository, and hands
 * a connection object to that repository through InitConnection. The constructor rejects a null
 * repository, and BookTypeList does no filtering or copying of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule;
using Landmark.Infrastructure.CrossCutting.Utility;
using System.Linq.Dynamic;

namespace Landmark.Application.MainModule.BookTypeManagement
{
    /// <summary>
    /// Implementation of IBookTypeManagementService
    /// </summary>
    public class BookTypeManagementService : IBookTypeManagementService, IInitLandmarkConnection
    {
        private readonly IBookTypeRepository _bookTypeRepository;
        private LandmarkConnection _connection;
        public BookTypeManagementService(IBookTypeRepository bookTypeRepository)
        {
            if (bookTypeRepository == null)
                throw new ArgumentNullException("bookTypeRepository");
            this._bookTypeRepository = bookTypeRepository;
        }
        public List<BookType> BookTypeList()
        {
            return _bookTypeRepository.BookTypes();
        }
        #region IInitLandmarkConnection Members

        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;

            // The repository gets the connection only here, so reads made through BookTypeList see
            // whatever connection was last passed in.
            _bookTypeRepository.InitConnection(connection);
        }

        #endregion
    }
}
