/*
 * Converts document-name records between the DocumentName domain entity and a flat transfer
 * object, and moves those objects to and from XML strings and files. DocumentNameDTO copies its
 * fields one to one in both directions, and DocumentNameDTOs holds a list of them, converting a
 * whole sequence by calling the single-item mappers on each element in input order. Both classes
 * pass serialization to the shared Serializer with their own runtime type. Both save by writing a
 * temp file first and then replacing the target path. Loading deserializes either an XML string
 * directly or the full text read from a file.
 */
using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
        /// <summary>
        /// Carries one name row as plain auto-properties with no validation, so an Id of 0 or a
        /// null LastName passes through mapping and serialization unchanged.
        /// </summary>
        public class DocumentNameDTO
        {
                /// <summary>
                /// Leaves every property at its default: 0 for the non-nullable ids,
                /// DateTime.MinValue for CreateDate, false for the two verify flags, and null for
                /// strings and nullable values.
                /// </summary>
                public DocumentNameDTO()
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
                /// <summary>
                /// Nullable, so an entity with no sequence keeps null here instead of turning into
                /// 0.
                /// </summary>
                public int? NameSequence { get; set; }
                public int? NameType { get; set; }
                public long CreateByUserId { get; set; }
                public DateTime CreateDate { get; set; }
                public long? ModifyByUserId { get; set; }
                public DateTime? ModifyDate { get; set; }
                /// <summary>
                /// These two flags are plain bool, so a DTO that was never given them reads false
                /// and cannot carry "unknown".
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
                public int? GroupNumber { get; set; }
                public bool? Confidential { get; set; }

                /// <summary>
                /// Copies all 25 properties into a new DTO. A null item throws
                /// NullReferenceException at the first read, item.Id. Strings are shared by
                /// reference, and because every property is a value type or an immutable string,
                /// assigning new values to the entity's properties later does not show up in this
                /// DTO.
                /// </summary>
                public static DocumentNameDTO GetDTOFromDomainEntity(DocumentName item)
                {
                        DocumentNameDTO newDTO =
                                new DocumentNameDTO{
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
	GroupNumber = item.GroupNumber,
	Confidential = item.Confidential,
			};

                        return newDTO;
                }
                /// <summary>
                /// Reverses GetDTOFromDomainEntity with the same 25 assignments, so a round trip
                /// from entity to DTO and back reproduces every listed property. Any DocumentName
                /// property left out of this initializer keeps whatever the DocumentName
                /// constructor gives it.
                /// </summary>
                public static DocumentName GetDomainEntityFromDTO(DocumentNameDTO item)
                {
                        DocumentName newEntity =
                                new DocumentName{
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
	GroupNumber = item.GroupNumber,
	Confidential = item.Confidential,
			};

                        return newEntity;
                }

                /// <summary>
                /// Passes this.GetType() rather than a fixed type, so a derived instance reaches
                /// the serializer under its own runtime type.
                /// </summary>
                public String ToXML()
                {
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType(), false, "");
                }

                /// <summary>
                /// Writes the XML to a randomly named temp file first, then moves it to the target
                /// path. File.Move throws IOException if the target file already exists, so an
                /// existing file is deleted first. If the move throws, the temp file is left behind.
                /// </summary>
                public void SaveToXML(String file)
                {
                        // Serializing before touching the disk means a serializer exception leaves
                        // both the temp folder and the target unchanged.
                        string contents = this.ToXML();

                        // GetRandomFileName only builds a random name and creates no file, so the
                        // file first appears at WriteAllText below.
                        string outPath = System.IO.Path.Combine(
                            System.IO.Path.GetTempPath(),
                            System.IO.Path.GetRandomFileName());

                        System.IO.File.WriteAllText(outPath, contents);
                        // Once the old target is deleted here, it stays gone if the following Move
                        // throws, for example on a locked or unreachable path.
                        if (System.IO.File.Exists(file))
                            System.IO.File.Delete(file);
                        System.IO.File.Move(outPath, file);
                        System.IO.File.Delete(outPath);
                }

                /*
                Create an in-memory instance of DocumentNameDTO from an XML string
                */
                public static DocumentNameDTO LoadXML(String xml)
                {
                        // Returns whatever the shared deserializer produces for this type, with no
                        // null check or extra validation here.
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<DocumentNameDTO>(xml, "");
                }

                /*
                Create an in-memory instance of DocumentNameDTO from an XML file
                */
                public static DocumentNameDTO LoadXMLFromFile(String file)
                {
                        // ReadAllText loads the whole file into one string first, so a missing
                        // file throws FileNotFoundException before any parsing starts.
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<DocumentNameDTO>(System.IO.File.ReadAllText(file), "");
                }
        }

        /// <summary>
        /// Wraps a list of DocumentNameDTO so that a batch can be converted and serialized as a
        /// single object.
        /// </summary>
        public class DocumentNameDTOs
        {
                public DocumentNameDTOs()
                {
                        // Starting with an empty list lets GetDTOsFromDomainEntities call
                        // Items.Add with no null check. Items has a public setter, so a caller or
                        // deserializer can still replace the list.
                        this.Items = new List<DocumentNameDTO>();
                }
                public List<DocumentNameDTO> Items { get; set; }
                /// <summary>
                /// Maps entities in enumeration order. Three entities give three DTOs at indexes 0,
                /// 1 and 2, in matching order. An empty sequence gives an empty Items list, a null
                /// sequence throws at the foreach, and a null element throws inside
                /// GetDTOFromDomainEntity.
                /// </summary>
                public static DocumentNameDTOs GetDTOsFromDomainEntities(IEnumerable<DocumentName> DocumentNames)
                {
                        DocumentNameDTOs newDTOs = new DocumentNameDTOs();
                        DocumentNameDTO item = null;
                        foreach (DocumentName obj in DocumentNames)
                        {
                                item = DocumentNameDTO.GetDTOFromDomainEntity(obj);
                                newDTOs.Items.Add(item);
                        }
                        return newDTOs;
                }
                /// <summary>
                /// Reads only the dtos argument and never this instance's Items, so the result does
                /// not depend on which instance it is called on. A null dtos or a null dtos.Items
                /// throws at the foreach, and the output order matches dtos.Items.
                /// </summary>
                public List<DocumentName> GetDomainEntitiesFromDTOs(DocumentNameDTOs dtos)
                {
                        List<DocumentName> entities = new List<DocumentName>();
                        DocumentName item = null;
                        foreach (DocumentNameDTO dto in dtos.Items)
                        {
                                item = DocumentNameDTO.GetDomainEntityFromDTO(dto);
                                entities.Add(item);
                        }
                        return entities;
                }

                /// <summary>
                /// Hands the whole wrapper object to the serializer under its runtime type, the
                /// same way the single DTO does.
                /// </summary>
                public String ToXML()
                {
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType(), false, "");
                }

                /// <summary>
                /// Same temp-file-then-move save as the single DTO; an existing target file is
                /// deleted first.
                /// </summary>
                public void SaveToXML(String file)
                {
                        // The full batch becomes one string before any file is written, so a
                        // serializer failure touches no file.
                        string contents = this.ToXML();

                        string outPath = System.IO.Path.Combine(
                            System.IO.Path.GetTempPath(),
                            System.IO.Path.GetRandomFileName());

                        System.IO.File.WriteAllText(outPath, contents);
                        // If the Move below fails after this delete, the previous file has already
                        // been removed and the new content exists only in the temp folder.
                        if (System.IO.File.Exists(file))
                            System.IO.File.Delete(file);
                        System.IO.File.Move(outPath, file);
                        System.IO.File.Delete(outPath);
                }
                /*
                Create an in-memory instance of DocumentNameDTOs from an XML string
                */
                public static DocumentNameDTOs LoadXML(String xml)
                {
                        // Deserializes the string as the wrapper type, the same way LoadXML does
                        // for the single DTO.
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<DocumentNameDTOs>(xml, "");
                }

                /*
                Create an in-memory instance of DocumentNameDTOs from an XML file
                */
                public static DocumentNameDTOs LoadXMLFromFile(String file)
                {
                        // Reads the entire file as text and then deserializes it as in LoadXML, so
                        // I/O errors surface before any parsing.
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<DocumentNameDTOs>(System.IO.File.ReadAllText(file), "");
                }
        }
}
