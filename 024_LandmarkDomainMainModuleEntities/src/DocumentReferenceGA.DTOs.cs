/*
 * Converts reference records of the GA kind between the DocumentReferenceGA entity and a flat
 * transfer object, and saves or loads those objects as XML. DocumentReferenceGADTO copies its 13
 * fields one to one in both directions. DocumentReferenceGADTOs runs those mappers over whole
 * sequences in order. Serialization goes to the shared Serializer with each object's runtime type.
 * Saving writes a random temp file and copies it over the target with overwrite enabled, and
 * loading deserializes a string or a whole file's text.
 */
using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
        /// <summary>
        /// Holds one reference row as 13 unvalidated auto-properties, with GADocumentId and
        /// ReferenceSequence last.
        /// </summary>
        public class DocumentReferenceGADTO
        {
                /// <summary>
                /// Leaves defaults: 0 for Id and CreateByUserId, DateTime.MinValue for CreateDate,
                /// and null for every string and nullable field.
                /// </summary>
                public DocumentReferenceGADTO()
                {
                }

                public long Id { get; set; }
                public long? DocumentId { get; set; }
                public long? DocumentRefId { get; set; }
                public string DisplayText { get; set; }
                public string CFNKeyPunch { get; set; }
                public string BookKeyPunch { get; set; }
                public string PageKeyPunch { get; set; }
                public long CreateByUserId { get; set; }
                public DateTime CreateDate { get; set; }
                public long? ModifyByUserId { get; set; }
                public DateTime? ModifyDate { get; set; }
                /// <summary>
                /// Nullable, so a null value passes through both mappers unchanged rather than
                /// becoming 0.
                /// </summary>
                public long? GADocumentId { get; set; }
                public int? ReferenceSequence { get; set; }

                /// <summary>
                /// Copies all 13 properties into a new DTO. A null item throws
                /// NullReferenceException at item.Id. Every value is a value type or an immutable
                /// string, so later assignments on the entity are not seen here.
                /// </summary>
                public static DocumentReferenceGADTO GetDTOFromDomainEntity(DocumentReferenceGA item)
                {
                        DocumentReferenceGADTO newDTO =
                                new DocumentReferenceGADTO{
	Id = item.Id,
	DocumentId = item.DocumentId,
	DocumentRefId = item.DocumentRefId,
	DisplayText = item.DisplayText,
	CFNKeyPunch = item.CFNKeyPunch,
	BookKeyPunch = item.BookKeyPunch,
	PageKeyPunch = item.PageKeyPunch,
	CreateByUserId = item.CreateByUserId,
	CreateDate = item.CreateDate,
	ModifyByUserId = item.ModifyByUserId,
	ModifyDate = item.ModifyDate,
	GADocumentId = item.GADocumentId,
	ReferenceSequence = item.ReferenceSequence,
			};

                        return newDTO;
                }
                /// <summary>
                /// Uses the same 13 assignments in reverse, so a round trip preserves each listed
                /// property. Any other DocumentReferenceGA property keeps its constructor default.
                /// </summary>
                public static DocumentReferenceGA GetDomainEntityFromDTO(DocumentReferenceGADTO item)
                {
                        DocumentReferenceGA newEntity =
                                new DocumentReferenceGA{
	Id = item.Id,
	DocumentId = item.DocumentId,
	DocumentRefId = item.DocumentRefId,
	DisplayText = item.DisplayText,
	CFNKeyPunch = item.CFNKeyPunch,
	BookKeyPunch = item.BookKeyPunch,
	PageKeyPunch = item.PageKeyPunch,
	CreateByUserId = item.CreateByUserId,
	CreateDate = item.CreateDate,
	ModifyByUserId = item.ModifyByUserId,
	ModifyDate = item.ModifyDate,
	GADocumentId = item.GADocumentId,
	ReferenceSequence = item.ReferenceSequence,
			};

                        return newEntity;
                }

                /// <summary>
                /// this.GetType() sends a derived instance to the serializer under its actual type.
                /// </summary>
                public String ToXML()
                {
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType(), false, "");
                }

                /// <summary>
                /// Temp file then copy over the target, replacing an existing file; the
                /// temp file stays behind on failure.
                /// </summary>
                public void SaveToXML(String file)
                {
                        // Serialization happens before any file work, so a serializer failure
                        // leaves no temp file and does not change the target.
                        string contents = this.ToXML();

                        string outPath = System.IO.Path.Combine(
                            System.IO.Path.GetTempPath(),
                            System.IO.Path.GetRandomFileName());

                        System.IO.File.WriteAllText(outPath, contents);
                        // The overwrite flag set to true replaces an existing target in one call,
                        // with no separate delete step.
                        System.IO.File.Copy(outPath, file, true);
                        System.IO.File.Delete(outPath);
                }

                /*
                Create an in-memory instance of DocumentReferenceGADTO from an XML string
                */
                public static DocumentReferenceGADTO LoadXML(String xml)
                {
                        // Returns the deserializer's result unchanged, with no null check.
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<DocumentReferenceGADTO>(xml, "");
                }

                /*
                Create an in-memory instance of DocumentReferenceGADTO from an XML file
                */
                public static DocumentReferenceGADTO LoadXMLFromFile(String file)
                {
                        // ReadAllText loads the whole file before parsing, so a missing file
                        // throws FileNotFoundException.
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<DocumentReferenceGADTO>(System.IO.File.ReadAllText(file), "");
                }

        }
        /// <summary>
        /// Wraps a list of DocumentReferenceGADTO so that a batch maps and serializes as one
        /// object.
        /// </summary>
        public class DocumentReferenceGADTOs
        {
                public DocumentReferenceGADTOs()
                {
                        // The empty list lets GetDTOsFromDomainEntities add items without a null
                        // check. The public setter can still replace it.
                        this.Items = new List<DocumentReferenceGADTO>();
                }
                public List<DocumentReferenceGADTO> Items { get; set; }
                /// <summary>
                /// Keeps input order, so entities with Ids 3, 1 and 2 give Items whose Ids are 3, 1
                /// and 2. An empty input gives an empty list, a null input throws at the foreach,
                /// and a null element throws in the single mapper.
                /// </summary>
                public static DocumentReferenceGADTOs GetDTOsFromDomainEntities(IEnumerable<DocumentReferenceGA> DocumentReferenceGAs)
                {
                        DocumentReferenceGADTOs newDTOs = new DocumentReferenceGADTOs();
                        DocumentReferenceGADTO item = null;
                        foreach (DocumentReferenceGA obj in DocumentReferenceGAs)
                        {
                                item = DocumentReferenceGADTO.GetDTOFromDomainEntity(obj);
                                newDTOs.Items.Add(item);
                        }
                        return newDTOs;
                }
                /// <summary>
                /// Works only from the dtos argument, not from this instance's Items. A null dtos
                /// or a null dtos.Items throws, and the output follows dtos.Items order.
                /// </summary>
                public List<DocumentReferenceGA> GetDomainEntitiesFromDTOs(DocumentReferenceGADTOs dtos)
                {
                        List<DocumentReferenceGA> entities = new List<DocumentReferenceGA>();
                        DocumentReferenceGA item = null;
                        foreach (DocumentReferenceGADTO dto in dtos.Items)
                        {
                                item = DocumentReferenceGADTO.GetDomainEntityFromDTO(dto);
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
                /// Same save pattern; an existing destination is replaced.
                /// </summary>
                public void SaveToXML(String file)
                {
                        string contents = this.ToXML();

                        string outPath = System.IO.Path.Combine(
                            System.IO.Path.GetTempPath(),
                            System.IO.Path.GetRandomFileName());

                        System.IO.File.WriteAllText(outPath, contents);
                        // If this copy throws, the temp file is left behind because the delete
                        // below never runs.
                        System.IO.File.Copy(outPath, file, true);
                        System.IO.File.Delete(outPath);
                }
                /*
                Create an in-memory instance of DocumentReferenceGADTOs from an XML string
                */
                public static DocumentReferenceGADTOs LoadXML(String xml)
                {
                        // Deserializes the string as DocumentReferenceGADTOs, the same way LoadXML
                        // works on the single DTO.
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<DocumentReferenceGADTOs>(xml, "");
                }

                /*
                Create an in-memory instance of DocumentReferenceGADTOs from an XML file
                */
                public static DocumentReferenceGADTOs LoadXMLFromFile(String file)
                {
                        // Reads the whole file first, so file errors surface before parsing.
                        return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<DocumentReferenceGADTOs>(System.IO.File.ReadAllText(file), "");
                }
        }
}
