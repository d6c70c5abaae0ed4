/*
 * Converts document cross-reference records between the DocumentReference entity and a flat
 * transfer object, and saves or loads those objects as XML. DocumentReferenceDTO maps its fields
 * one to one in both directions, and DocumentReferenceDTOs applies those mappers element by
 * element to whole sequences, keeping their order. Both classes pass serialization to the shared
 * Serializer with their runtime type. Saving writes a random temp file, deletes any existing
 * target, and then moves the temp file into place, while loading deserializes a string or a file's
 * full text.
 */
using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
        /// <summary>
        /// Carries one reference row as 23 auto-properties with no validation. Here DocumentId and
        /// both verify flags are nullable, so a missing value stays null across mapping.
        /// </summary>
        public class DocumentReferenceDTO
        {
                /// <summary>
                /// Leaves defaults in place: 0 for Id and CreateByUserId, DateTime.MinValue for
                /// CreateDate, and null for every string and nullable field.
                /// </summary>
                public DocumentReferenceDTO()
                {
                }

                public long Id { get; set; }
                public long? DocumentId { get; set; }
                public long? DocumentRefId { get; set; }
                public string DisplayText { get; set; }
                public long CreateByUserId { get; set; }
                public DateTime CreateDate { get; set; }
                public long? ModifyByUserId { get; set; }
                public DateTime? ModifyDate { get; set; }
                /// <summary>
                /// The three key-punch fields are independent strings, and nothing here checks that
                /// they agree with DocumentRefId.
                /// </summary>
                public string CFNKeyPunch { get; set; }
                public string BookKeyPunch { get; set; }
                public string PageKeyPunch { get; set; }
                public int? ReferenceSequence { get; set; }
                /// <summary>
                /// Nullable flags give three states, so null, false and true all survive a round
                /// trip through the mappers.
                /// </summary>
                public bool? DeletedAfterVerify { get; set; }
                public bool? AddedAfterVerify { get; set; }
                public long? VerifiedByUserId { get; set; }
                public DateTime? VerifiedDate { get; set; }
                public string IndexDisplayText { get; set; }
                public long? IndexDocumentRefId { get; set; }
                public string VerifyDisplayText { get; set; }
                public long? VerifyDocumentRefId { get; set; }
                public string VerifierResult { get; set; }
                public int? GroupNumber { get; set; }
                public bool? Confidential { get; set; }

                /// <summary>
                /// Copies all 23 properties into a new DTO. A null item throws
                /// NullReferenceException when item.Id is read. Because each value is a value type
                /// or an immutable string, later changes to the entity's properties do not reach
                /// this DTO.
                /// </summary>
                public static DocumentReferenceDTO GetDTOFromDomainEntity(DocumentReference item)
                {
                        DocumentReferenceDTO newDTO =
                                new DocumentReferenceDTO{
	Id = item.Id,
	DocumentId = item.DocumentId,
	DocumentRefId = item.DocumentRefId,
	DisplayText = item.DisplayText,
	CreateByUserId = item.CreateByUserId,
	CreateDate = item.CreateDate,
	ModifyByUserId = item.ModifyByUserId,
	ModifyDate = item.ModifyDate,
	CFNKeyPunch = item.CFNKeyPunch,
	BookKeyPunch = item.BookKeyPunch,
	PageKeyPunch = item.PageKeyPunch,
	ReferenceSequence = item.ReferenceSequence,
	DeletedAfterVerify = item.DeletedAfterVerify,
	AddedAfterVerify = item.AddedAfterVerify,
	VerifiedByUserId = item.VerifiedByUserId,
	VerifiedDate = item.VerifiedDate,
	IndexDisplayText = item.IndexDisplayText,
	IndexDocumentRefId = item.IndexDocumentRefId,
	VerifyDisplayText = item.VerifyDisplayText,
	VerifyDocumentRefId = item.VerifyDocumentRefId,
	VerifierResult = item.VerifierResult,
	GroupNumber = item.GroupNumber,
	Confidential = item.Confidential,
			};

                        return newDTO;
                }
                /// <summary>
                /// Builds a new entity from the same 23 assignments as the forward mapper, so a
                /// round trip keeps each listed property. A DocumentReference property not listed
                /// here keeps its constructor default.
                /// </summary>
                public static DocumentReference GetDomainEntityFromDTO(DocumentReferenceDTO item)
                {
                        DocumentReference newEntity =
                                new DocumentReference{
	Id = item.Id,
	DocumentId = item.DocumentId,
	DocumentRefId = item.DocumentRefId,
	DisplayText = item.DisplayText,
	CreateByUserId = item.CreateByUserId,
	CreateDate = item.CreateDate,
	ModifyByUserId = item.ModifyByUserId,
	ModifyDate = item.ModifyDate,
	CFNKeyPunch = item.CFNKeyPunch,
	BookKeyPunch = item.BookKeyPunch,
	PageKeyPunch = item.PageKeyPunch,
	ReferenceSequence = item.ReferenceSequence,
	DeletedAfterVerify = item.DeletedAfterVerify,
	AddedAfterVerify = item.AddedAfterVerify,
	VerifiedByUserId = item.VerifiedByUserId,
	VerifiedDate = item.VerifiedDate,
	IndexDisplayText = item.IndexDisplayText,
	IndexDocumentRefId = item.IndexDocumentRefId,
	VerifyDisplayText = item.VerifyDisplayText,
	VerifyDocumentRefId = item.VerifyDocumentRefId,
	VerifierResult = item.VerifierResult,
	GroupNumber = item.GroupNumber,
	Confidential = item.Confidential,
			};

                        return newEntity;
                }

                /// <summary>
                /// Passes the runtime type from this.GetType(), so a derived instance is serialized
                /// as that derived type.
                /// </summary>
                public String ToXML()
                {
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType(), false, "");
                }

                /// <summary>
                /// Saves through a random temp file and then moves it to the target. The move
                /// throws IOException if the target exists, so an existing target is deleted first.
                /// </summary>
                public void SaveToXML(String file)
                {
                        // Serializing first means a failure in the serializer happens before any
                        // file is created or deleted.
                        string contents = this.ToXML();

                        // GetRandomFileName does not create the file, so the temp file first
                        // exists after WriteAllText.
                        string outPath = System.IO.Path.Combine(
                            System.IO.Path.GetTempPath(),
                            System.IO.Path.GetRandomFileName());

                        System.IO.File.WriteAllText(outPath, contents);
                        // If the Move below throws after this delete, the previous target is
                        // already gone and the new XML exists only in the temp folder.
                        if (System.IO.File.Exists(file))
                            System.IO.File.Delete(file);
                        System.IO.File.Move(outPath, file);
                        System.IO.File.Delete(outPath);
                }

                /*
                Create an in-memory instance of DocumentReferenceDTO from an XML string
                */
                public static DocumentReferenceDTO LoadXML(String xml)
                {
                        // Returns the shared deserializer's result directly, with no validation of
                        // the fields.
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<DocumentReferenceDTO>(xml, "");
                }

                /*
                Create an in-memory instance of DocumentReferenceDTO from an XML file
                */
                public static DocumentReferenceDTO LoadXMLFromFile(String file)
                {
                        // ReadAllText pulls the whole file into memory first, so a missing file
                        // throws FileNotFoundException before parsing.
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<DocumentReferenceDTO>(System.IO.File.ReadAllText(file), "");
                }

        }

        /// <summary>
        /// Wraps a list of DocumentReferenceDTO so that a batch can be mapped and serialized as one
        /// object.
        /// </summary>
        public class DocumentReferenceDTOs
        {
                public DocumentReferenceDTOs()
                {
                        // Starting with an empty list lets the batch mapper call Add directly.
                        // Because the setter is public, the list can still be swapped out or set
                        // to null.
                        this.Items = new List<DocumentReferenceDTO>();
                }
                public List<DocumentReferenceDTO> Items { get; set; }
                /// <summary>
                /// Maps in enumeration order, so two references with Ids 5 and 9 come out as
                /// Items[0].Id 5 and Items[1].Id 9. An empty input gives an empty list, a null
                /// input throws at the foreach, and a null element throws in
                /// GetDTOFromDomainEntity.
                /// </summary>
                public static DocumentReferenceDTOs GetDTOsFromDomainEntities(IEnumerable<DocumentReference> DocumentReferences)
                {
                        DocumentReferenceDTOs newDTOs = new DocumentReferenceDTOs();
                        DocumentReferenceDTO item = null;
                        foreach (DocumentReference obj in DocumentReferences)
                        {
                                item = DocumentReferenceDTO.GetDTOFromDomainEntity(obj);
                                newDTOs.Items.Add(item);
                        }
                        return newDTOs;
                }
                /// <summary>
                /// Uses only the dtos parameter and never this instance's Items. A null dtos or a
                /// null dtos.Items throws, and the result keeps the order of dtos.Items.
                /// </summary>
                public List<DocumentReference> GetDomainEntitiesFromDTOs(DocumentReferenceDTOs dtos)
                {
                        List<DocumentReference> entities = new List<DocumentReference>();
                        DocumentReference item = null;
                        foreach (DocumentReferenceDTO dto in dtos.Items)
                        {
                                item = DocumentReferenceDTO.GetDomainEntityFromDTO(dto);
                                entities.Add(item);
                        }
                        return entities;
                }

                /// <summary>
                /// Serializes the whole wrapper under its runtime type, the same way the single DTO
                /// does.
                /// </summary>
                public String ToXML()
                {
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType(), false, "");
                }

                /// <summary>
                /// Same temp-then-move save; an existing target is deleted first.
                /// </summary>
                public void SaveToXML(String file)
                {
                        // Produces the full XML for every item before any file is touched, so a
                        // serializer error leaves the disk unchanged.
                        string contents = this.ToXML();

                        string outPath = System.IO.Path.Combine(
                            System.IO.Path.GetTempPath(),
                            System.IO.Path.GetRandomFileName());

                        System.IO.File.WriteAllText(outPath, contents);
                        // After this delete, a failing Move leaves no file at the target and the
                        // new content only in the temp folder.
                        if (System.IO.File.Exists(file))
                            System.IO.File.Delete(file);
                        System.IO.File.Move(outPath, file);
                        System.IO.File.Delete(outPath);
                }
                /*
                Create an in-memory instance of DocumentReferenceDTOs from an XML string
                */
                public static DocumentReferenceDTOs LoadXML(String xml)
                {
                        // Deserializes the string as the wrapper type, the same way LoadXML does
                        // for the single DTO.
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<DocumentReferenceDTOs>(xml, "");
                }

                /*
                Create an in-memory instance of DocumentReferenceDTOs from an XML file
                */
                public static DocumentReferenceDTOs LoadXMLFromFile(String file)
                {
                        // Reads the whole file as text first, so I/O errors appear before
                        // deserialization.
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<DocumentReferenceDTOs>(System.IO.File.ReadAllText(file), "");
                }
        }
}
