/*
 * Declares document type operations: reading all types or only the types, fetching a type's fields
 * by its id, finding a type by code, and changing or deleting a type.
 */
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule.DocumentTypeManagement
{
    public interface IDocumentTypeManagementService : IInitLandmarkConnection
    {
        List<DocumentType> GetDocumentTypes();

        List<DocumentType> GetOnlyDocumentTypes();

        void ChangeDocumentType(DocumentType documentType);

        List<DocumentTypeField> GetDocumentTypeFieldsByDocTypeId(long docTypeId);

        DocumentType GetDocumentTypeByCode(string docTypeCode);

        void DeleteDocumentType(DocumentType entity);
    }
}
