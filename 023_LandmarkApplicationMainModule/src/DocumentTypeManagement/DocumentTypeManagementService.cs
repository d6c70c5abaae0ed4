/*
 * Reads and writes document types through three injected repositories, all of which receive the
 * same connection when InitConnection runs. Reads return every type, one type matched by code, or
 * the fields that belong to a type id. Saving, adding and deleting go through the document-type
 * repository and commit through its UnitOfWork. Deletion handles the type's fields and fees
 * through the entity's own collections rather than through their repositories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule;
using Landmark.Infrastructure.CrossCutting.Utility;
using System.Linq.Dynamic;

namespace Landmark.Application.MainModule.DocumentTypeManagement
{
    /// <summary>
    /// Implementation of IDocumentTypeManagementService
    /// </summary>
    public class DocumentTypeManagementService : IDocumentTypeManagementService, IInitLandmarkConnection
    {
        private readonly IDocumentTypeRepository _documentTypeRepository;
        private readonly IDocumentTypeFieldRepository _documentTypeFieldRepository;
        private readonly IDocumentTypeFeeRepository _documentTypeFeeRepository;
        private LandmarkConnection _connection;

        public DocumentTypeManagementService(IDocumentTypeRepository documentTypeRepository, IDocumentTypeFieldRepository documentTypeFieldRepository, IDocumentTypeFeeRepository documentTypeFeeRepository)
        {
            if (documentTypeRepository == null)
                throw new ArgumentNullException("documentTypeRepository");
            this._documentTypeRepository = documentTypeRepository;
            

            if (documentTypeFieldRepository == null)
                throw new ArgumentNullException("documentTypeFieldRepository");
            this._documentTypeFieldRepository = documentTypeFieldRepository;


            if (documentTypeFeeRepository == null)
                throw new ArgumentNullException("documentTypeFeeRepository");
            this._documentTypeFeeRepository = documentTypeFeeRepository;
        }

        /// <summary>
        /// Returns All documentTypes
        /// </summary>
        /// <returns></returns>
        public List<DocumentType> GetDocumentTypes()
        {
            // GetAll is materialized with ToList, so callers get a list filled at call time.
            return _documentTypeRepository.GetAll().ToList();
        }
        public List<DocumentType> GetOnlyDocumentTypes()
        {
            // Delegates to a repository-specific query rather than GetAll, so its result can
            // differ from GetDocumentTypes above.
            return _documentTypeRepository.GetDocumentTypes();
        }
        /// <summary>
        /// Returns DOCUMENTTYPE
        /// </summary>
        /// <returns></returns>
        public DocumentType GetDocumentTypeByCode(string docTypeCode)
        {
            // The match ignores case because both sides are upper-cased, so "abc" finds a type
            // stored as "ABC". Take(1) keeps only the first match, and the loop returns it at
            // once.
            foreach (DocumentType docType in _documentTypeRepository.GetFilteredElements(x => x.Code.ToUpper() == docTypeCode.ToUpper()).Take(1).ToList()) 
                return docType;

            // Reached only when no type has a matching code.
            return null;
        }

        /// <summary>
        /// Function For Applying changes on a DocumentType
        /// </summary>
        /// <param name="documentType"></param>
        public void ChangeDocumentType(DocumentType documentType)
        {
            // An Id of 0 marks an entity that has not been saved yet, so it is added; any other Id
            // is treated as an existing row and modified.
            if (documentType.Id != 0)
                _documentTypeRepository.Modify(documentType);
            else
                _documentTypeRepository.Add(documentType);

            // A single commit saves either the add or the modify.
            _documentTypeRepository.UnitOfWork.CommitAndRefreshChanges();
        }
        /// <summary>
        /// Returns Document Type Fields
        /// </summary>
        /// <returns></returns>
        public List<DocumentTypeField> GetDocumentTypeFieldsByDocTypeId(long docTypeId)
        {
            // Filters on the foreign key; a type with no fields yields an empty list.
            return _documentTypeFieldRepository.GetFilteredElements(x => x.DocumentTypeId == docTypeId).ToList();
        }
        #region IInitLandmarkConnection Members

        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;

            _documentTypeRepository.InitConnection(connection);
            // All three repositories share the one connection, so reads and writes in this service
            // use the same source.
            _documentTypeFieldRepository.InitConnection(connection);
            _documentTypeFeeRepository.InitConnection(connection);


        }

        #endregion

        #region IDocumentTypeManagementService Members


        /// <summary>
        /// Unlike ChangeDocumentType, this always adds and ignores the Id value.
        /// </summary>
        public void AddDocumentType(DocumentType entity)
        {
            _documentTypeRepository.Add(entity);
            _documentTypeRepository.UnitOfWork.CommitAndRefreshChanges();
        }


        public void DeleteDocumentType(DocumentType entity)
        {
            // The loop runs backwards so that RemoveAt does not shift items not yet visited; with
            // 3 fields it visits 2, 1, 0. A saved type (Id > 0) has its fields marked Deleted so
            // the commit removes them, while an unsaved type simply drops them from the
            // collection.
            for (int i = entity.DocumentTypeFields.Count - 1; i >= 0; i--)
            {
                if (entity.Id > 0)
                    entity.DocumentTypeFields[i].ChangeTracker.State = FENRIZA.Domain.Core.Entities.ObjectState.Deleted;
                else
                    entity.DocumentTypeFields.RemoveAt(i);
            }

            // Fees follow the same backward walk and the same rule for saved and unsaved types as
            // the fields above.
            for (int i = entity.DocumentTypeFees.Count - 1; i >= 0; i--)
            {
                if (entity.Id > 0)
                    entity.DocumentTypeFees[i].ChangeTracker.State = FENRIZA.Domain.Core.Entities.ObjectState.Deleted;
                else
                    entity.DocumentTypeFees.RemoveAt(i);
            }

            // The Modify and commit persist the child deletions first. The type itself is removed
            // only afterwards, in a second commit.
            _documentTypeRepository.Modify(entity);

            _documentTypeRepository.UnitOfWork.CommitAndRefreshChanges();

            _documentTypeRepository.Remove(entity);
            _documentTypeRepository.UnitOfWork.CommitAndRefreshChanges();
            
        }
        #endregion
    }
}
