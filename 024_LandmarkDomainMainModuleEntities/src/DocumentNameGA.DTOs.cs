/*
 * Converts name records of the GA kind between the DocumentNameGA entity and a flat transfer
 * object, and saves or loads those objects as XML. DocumentNameGADTO copies its fields one to one
 * in both directions. DocumentNameGADTOs converts whole sequences by calling those mappers on each
 * element in order. Serialization goes to the shared Serializer with each object's runtime type.
 * Saving writes a random temp file and copies it over the target with overwrite enabled, and
 * loading deserializes either a string or a file's full text.
 */
using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
        /// <summary>
        /// Holds one DocumentNameGA row as 24 unvalidated auto-properties, ending with
        /// GADocumentId.
        /// </summary>
        public class DocumentNameGADTO
        {
                /// <summary>
                /// Leaves every property at its default: 0 for Id, DocumentId and CreateByUserId,
                /// DateTime.MinValue for CreateDate, false for the two flags, and null for
                /// everything else.
                /// </summary>
                public DocumentNameGADTO()
                {
                }

                public long Id { get; set; }
                public long DocumentId { get; set; }
                public string LastName { get; set; }
                public string FirstName { get; set; }
                public string MiddleName { get; set; }
                public string PrefixName { get; set; }
                public string SuffixName { get; set; }
                public string FullName { get; set; }
                public int? NameSequence { get; set; }
                public int? NameType { get; set; }
                public long CreateByUserId { get; set; }
                public DateTime CreateDate { get; set; }
                public long? ModifyByUserId { get; set; }
                public DateTime? ModifyDate { get; set; }
                /// <summary>
                /// Non-nullable bools, so a DTO built without them, or from XML that omits them,
                /// reads false.
                /// </summary>
                public bool DeletedAfterVerify { get; set; }
                public bool AddedAfterVerify { get; set; }
                public long? VerifiedByUserId { get; set; }
                public DateTime? VerifiedDate { get; set; }
                public string IndexName { get; set; }
                public string VerifyName { get; set; }
                public string VerifierResult { get; set; }
                public string CompressedName { get; set; }
                public string LastNameSoundex { get; set; }
                /// <summary>
                /// A nullable long; null copies through both mappers unchanged rather than becoming
                /// 0.
                /// </summary>
                public long? GADocumentId { get; set; }

                /// <summary>
                /// Copies all 24 properties into a new DTO in the initializer. A null item throws
                /// NullReferenceException at item.Id. Later assignments to the entity's properties
                /// are not reflected here, because each value is a value type or an immutable
                /// string.
                /// </summary>
                public static DocumentNameGADTO GetDTOFromDomainEntity(DocumentNameGA item)
                {
                        DocumentNameGADTO newDTO =
                                new DocumentNameGADTO{
	Id = item.Id,
	DocumentId = item.DocumentId,
	LastName = item.LastName,
	FirstName = item.FirstName,
	MiddleName = item.MiddleName,
	PrefixName = item.PrefixName,
	SuffixName = item.SuffixName,
	FullName = item.FullName,
	NameSequence = item.NameSequence,
	NameType = item.NameType,
	CreateByUserId = item.CreateByUserId,
	CreateDate = item.CreateDate,
	ModifyByUserId = item.ModifyByUserId,
	ModifyDate = item.ModifyDate,
	DeletedAfterVerify = item.DeletedAfterVerify,
	AddedAfterVerify = item.AddedAfterVerify,
	VerifiedByUserId = item.VerifiedByUserId,
	VerifiedDate = item.VerifiedDate,
	IndexName = item.IndexName,
	VerifyName = item.VerifyName,
	VerifierResult = item.VerifierResult,
	CompressedName = item.CompressedName,
	LastNameSoundex = item.LastNameSoundex,
	GADocumentId = item.GADocumentId,
			};

                        return newDTO;
                }
                /// <summary>
                /// Mirrors GetDTOFromDomainEntity with the same 24 assignments, so entity to DTO
                /// and back preserves each listed property. A DocumentNameGA property missing from
                /// this list keeps whatever its constructor sets.
                /// </summary>
                public static DocumentNameGA GetDomainEntityFromDTO(DocumentNameGADTO item)
                {
                        DocumentNameGA newEntity =
                                new DocumentNameGA{
	Id = item.Id,
	DocumentId = item.DocumentId,
	LastName = item.LastName,
	FirstName = item.FirstName,
	MiddleName = item.MiddleName,
	PrefixName = item.PrefixName,
	SuffixName = item.SuffixName,
	FullName = item.FullName,
	NameSequence = item.NameSequence,
	NameType = item.NameType,
	CreateByUserId = item.CreateByUserId,
	CreateDate = item.CreateDate,
	ModifyByUserId = item.ModifyByUserId,
	ModifyDate = item.ModifyDate,
	DeletedAfterVerify = item.DeletedAfterVerify,
	AddedAfterVerify = item.AddedAfterVerify,
	VerifiedByUserId = item.VerifiedByUserId,
	VerifiedDate = item.VerifiedDate,
	IndexName = item.IndexName,
	VerifyName = item.VerifyName,
	VerifierResult = item.VerifierResult,
	CompressedName = item.CompressedName,
	LastNameSoundex = item.LastNameSoundex,
	GADocumentId = item.GADocumentId,
			};

                        return newEntity;
                }

                /// <summary>
                /// Uses this.GetType() so a subclass instance is serialized under its actual type
                /// rather than as DocumentNameGADTO.
                /// </summary>
                public String ToXML()
                {
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType(), false, "");
                }

                /// <summary>
                /// Writes to a random temp file and then copies it onto the target, replacing an
                /// existing file, and deletes the temp file.
                /// </summary>
                public void SaveToXML(String file)
                {
                        // Serialization runs before any file work, so a serializer exception
                        // leaves the target file and the temp folder unchanged.
                        string contents = this.ToXML();

                        // GetRandomFileName returns a random name without creating a file, and the
                        // file appears only at WriteAllText.
                        string outPath = System.IO.Path.Combine(
                            System.IO.Path.GetTempPath(),
                            System.IO.Path.GetRandomFileName());

                        System.IO.File.WriteAllText(outPath, contents);
                        // Passing true as the overwrite argument replaces an existing target in
                        // one call, so no separate delete is needed. If Copy throws, the temp file
                        // stays in the temp folder.
                        System.IO.File.Copy(outPath, file, true);
                        // Runs only after a successful copy and removes the temp file so it does
                        // not accumulate.
                        System.IO.File.Delete(outPath);
                }

                /*
                Create an in-memory instance of DocumentNameGADTO from an XML string
                */
                public static DocumentNameGADTO LoadXML(String xml)
                {
                        // Returns the shared deserializer's result as is, without a null check.
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<DocumentNameGADTO>(xml, "");
                }

                /*
                Create an in-memory instance of DocumentNameGADTO from an XML file
                */
                public static DocumentNameGADTO LoadXMLFromFile(String file)
                {
                        // The whole file is read into a string first, so a missing or unreadable
                        // file throws before deserialization.
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<DocumentNameGADTO>(System.IO.File.ReadAllText(file), "");
                }
        }
        /// <summary>
        /// Holds a list of DocumentNameGADTO so that a batch converts and serializes as one object.
        /// </summary>
        public class DocumentNameGADTOs
        {
                public DocumentNameGADTOs()
                {
                        // The empty list lets GetDTOsFromDomainEntities add items without a null
                        // check. The public setter still allows the list to be replaced.
                        this.Items = new List<DocumentNameGADTO>();
                }
                public List<DocumentNameGADTO> Items { get; set; }
                /// <summary>
                /// Keeps input order: entities A, B, C yield Items [A', B', C']. An empty sequence
                /// gives an empty list, a null sequence throws at the foreach, and a null element
                /// throws inside GetDTOFromDomainEntity.
                /// </summary>
                public static DocumentNameGADTOs GetDTOsFromDomainEntities(IEnumerable<DocumentNameGA> DocumentNameGAs)
                {
                        DocumentNameGADTOs newDTOs = new DocumentNameGADTOs();
                        DocumentNameGADTO item = null;
                        foreach (DocumentNameGA obj in DocumentNameGAs)
                        {
                                item = DocumentNameGADTO.GetDTOFromDomainEntity(obj);
                                newDTOs.Items.Add(item);
                        }
                        return newDTOs;
                }
                /// <summary>
                /// Works only from the dtos argument and ignores this instance's Items. A null
                /// dtos, a null dtos.Items or a null element throws, and the output order follows
                /// dtos.Items.
                /// </summary>
                public List<DocumentNameGA> GetDomainEntitiesFromDTOs(DocumentNameGADTOs dtos)
                {
                        List<DocumentNameGA> entities = new List<DocumentNameGA>();
                        DocumentNameGA item = null;
                        foreach (DocumentNameGADTO dto in dtos.Items)
                        {
                                item = DocumentNameGADTO.GetDomainEntityFromDTO(dto);
                                entities.Add(item);
                        }
                        return entities;
                }

                /// <summary>
                /// Serializes the wrapper under its runtime type, the same way the single DTO does.
                /// </summary>
                public String ToXML()
                {
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType(), false, "");
                }

                /// <summary>
                /// Same save pattern as the single DTO; an existing target file is
                /// overwritten.
                /// </summary>
                public void SaveToXML(String file)
                {
                        // The entire batch is turned into one string before any file is written.
                        string contents = this.ToXML();

                        string outPath = System.IO.Path.Combine(
                            System.IO.Path.GetTempPath(),
                            System.IO.Path.GetRandomFileName());

                        System.IO.File.WriteAllText(outPath, contents);
                        // Overwrites an existing target in place. On failure, the temp file
                        // remains and is not cleaned up.
                        System.IO.File.Copy(outPath, file, true);
                        System.IO.File.Delete(outPath);
                }
                /*
                Create an in-memory instance of DocumentNameGADTOs from an XML string
                */
                public static DocumentNameGADTOs LoadXML(String xml)
                {
                        // Deserializes the string as DocumentNameGADTOs, the same way LoadXML
                        // works on the single DTO.
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<DocumentNameGADTOs>(xml, "");
                }

                /*
                Create an in-memory instance of DocumentNameGADTOs from an XML file
                */
                public static DocumentNameGADTOs LoadXMLFromFile(String file)
                {
                        // Reads the full file text and then deserializes it, so file errors
                        // surface before parsing.
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<DocumentNameGADTOs>(System.IO.File.ReadAllText(file), "");
                }
        }
}
