/*
 * Converts receipt payment records between the domain entity and a DTO that can be written to and
 * read from XML, and wraps many of them in a list container. The single-item converters copy every
 * scalar field by hand and rebuild the child image list one new object per image, so each
 * direction must list the same fields for a round trip to keep them. The container converts a
 * sequence by calling those single-item converters in order. Both classes serialize themselves
 * through the shared Serializer, and SaveToXML always goes through ToXML, so both produce the same
 * XML.
 */
using System;

namespace Landmark.Domain.MainModule.Entities
{

    /// <summary>
    /// Holds a flat copy of a receipt payment plus its images as DTOs, so it can be serialized
    /// without the domain entity.
    /// </summary>
    public class ReceiptPaymentDTO
    {
        /// <summary>
        /// ctor
        /// </summary>
        public ReceiptPaymentDTO()
        {
            // The image list is created here so that GetDTOFromDomainEntity can add to it at once,
            // and a DTO made with new starts with an empty list rather than null.
            ReceiptPaymentImages = new System.Collections.Generic.List<ReceiptPaymentImageDTO>();
        }

        /// <summary>
        /// Id, CreateByUserId and CreateDate are not nullable, so a DTO that never had them set
        /// carries 0, 0 and DateTime.MinValue rather than null.
        /// </summary>
        public long Id { get; set; }
        public long? ReceiptId { get; set; }
        public long? PaymentTypeId { get; set; }
        public decimal? PaymentAmountTendered { get; set; }
        public decimal? PaymentAmount { get; set; }
        public decimal? Refund { get; set; }
        public decimal? Change { get; set; }
        public decimal? Overage { get; set; }
        public string ReferenceNumber { get; set; }
        public byte[] Signature { get; set; }
        public string Status { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public long? GLNumberId { get; set; }
        public long? CloseOutId { get; set; }
        public decimal? UVPaymentAmount { get; set; }
        public string AuthorizationCode { get; set; }
        public string Info { get; set; }
        public string DLNumber { get; set; }
        public decimal? OutsideCreditCardFee { get; set; }
        public string CreditCardPhoneNumber { get; set; }
        public string CreditCardFirstName { get; set; }
        public string CreditCardLastName { get; set; }
        public long? InvoiceOrderId { get; set; }
        public string ACHPrevReferenceNumber { get; set; }
        public string Payor { get; set; }
        public bool? NSF { get; set; }
        public string PayorAddress1 { get; set; }
        public string PayorAddress2 { get; set; }
        public string PayorCity { get; set; }
        public string PayorState { get; set; }
        public string PayorZip { get; set; }
        public string PaymentToken { get; set; }
        public string ExternalRequest { get; set; }
        public string PayorLine2 { get; set; }
        public string PayorLine3 { get; set; }
        public string PayorLine4 { get; set; }
        public string PayorCareOf { get; set; }

        /// <summary>
        /// Gets or sets the receipt payment images.
        /// </summary>
        /// <value>
        /// The receipt payment images.
        /// </value>
        public System.Collections.Generic.List<ReceiptPaymentImageDTO> ReceiptPaymentImages { get; set; }

        /// <summary>
        /// Gets the  data transfer object from the domain entity.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>ReceiptPaymentDTO</returns>
        public static ReceiptPaymentDTO GetDTOFromDomainEntity(ReceiptPayment item)
        {
			// A null item throws NullReferenceException on the first field read. The 40 scalar
			// fields below match the 40 properties declared above, one assignment each.
			ReceiptPaymentDTO dto = new ReceiptPaymentDTO();
            dto.Id = item.Id;
            dto.ReceiptId = item.ReceiptId;
            dto.PaymentTypeId = item.PaymentTypeId;
            dto.PaymentAmountTendered = item.PaymentAmountTendered;
            dto.PaymentAmount = item.PaymentAmount;
            dto.Refund = item.Refund;
            dto.Change = item.Change;
            dto.Overage = item.Overage;
            dto.ReferenceNumber = item.ReferenceNumber;
            dto.Signature = item.Signature;
            dto.Status = item.Status;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.GLNumberId = item.GLNumberId;
            dto.CloseOutId = item.CloseOutId;
            dto.UVPaymentAmount = item.UVPaymentAmount;
            dto.AuthorizationCode = item.AuthorizationCode;
            dto.Info = item.Info;
            dto.DLNumber = item.DLNumber;
            dto.OutsideCreditCardFee = item.OutsideCreditCardFee;
            dto.CreditCardPhoneNumber = item.CreditCardPhoneNumber;
            dto.CreditCardFirstName = item.CreditCardFirstName;
            dto.CreditCardLastName = item.CreditCardLastName;
            dto.InvoiceOrderId = item.InvoiceOrderId;
            dto.ACHPrevReferenceNumber = item.ACHPrevReferenceNumber;
            dto.Payor = item.Payor;
            dto.NSF = item.NSF;
            dto.PayorAddress1 = item.PayorAddress1;
            dto.PayorAddress2 = item.PayorAddress2;
            dto.PayorCity = item.PayorCity;
            dto.PayorState = item.PayorState;
            dto.PayorZip = item.PayorZip;
            dto.PaymentToken = item.PaymentToken;
            dto.ExternalRequest = item.ExternalRequest;
            dto.PayorLine2 = item.PayorLine2;
            dto.PayorLine3 = item.PayorLine3;
            dto.PayorLine4 = item.PayorLine4;
            dto.PayorCareOf = item.PayorCareOf;
			
			// One DTO is built per image, in the order the entity's collection yields them; an
			// empty collection gives an empty list, and a null one makes foreach throw.
			ReceiptPaymentImageDTO rpi;
            foreach (var rpimg in item.ReceiptPaymentImages)
            {
              rpi = new ReceiptPaymentImageDTO();
              rpi.Id = rpimg.Id;
              rpi.ReceiptPaymentId = rpimg.ReceiptPaymentId;
              rpi.ImageType = rpimg.ImageType;
              rpi.ImageSequence = rpimg.ImageSequence;
              rpi.ImageShare = rpimg.ImageShare;
              rpi.ImagePath = rpimg.ImagePath;
              rpi.ImageExtension = rpimg.ImageExtension;
              rpi.ImageBytes = rpimg.ImageBytes;
              rpi.Security = rpimg.Security;
              rpi.Redacted = rpimg.Redacted;
              rpi.Endorsed = rpimg.Endorsed;
              rpi.BookType = rpimg.BookType;
              rpi.BookNumber = rpimg.BookNumber;
              rpi.PageNumber = rpimg.PageNumber;
              rpi.ClerkFileNumber = rpimg.ClerkFileNumber;
              rpi.HasSignature = rpimg.HasSignature;
              rpi.BadImageQuality = rpimg.BadImageQuality;
              rpi.RescanImage = rpimg.RescanImage;
              rpi.CreateByUserId = rpimg.CreateByUserId;
              rpi.CreateDate = rpimg.CreateDate;
              rpi.ModifyByUserId = rpimg.ModifyByUserId;
              rpi.ModifyDate = rpimg.ModifyDate;
              rpi.HideFromWeb = rpimg.HideFromWeb;
              // This Add depends on the constructor having created ReceiptPaymentImages; replacing
              // that list with null through the setter would make it throw.
              dto.ReceiptPaymentImages.Add(rpi);
            }
            // Example: an entity with two images returns a DTO whose ReceiptPaymentImages has two
            // new entries, the first copied from the first image.
            return dto;
        }

        /// <summary>
        /// Gets the domain entity from DTO.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static ReceiptPayment GetDomainEntityFromDTO(ReceiptPaymentDTO item)
        {
			// Mirrors GetDTOFromDomainEntity field for field; a property added to one side and not
			// here is dropped when a DTO is turned back into an entity.
			ReceiptPayment re = new ReceiptPayment();
            re.Id = item.Id;
            re.ReceiptId = item.ReceiptId;
            re.PaymentTypeId = item.PaymentTypeId;
            re.PaymentAmountTendered = item.PaymentAmountTendered;
            re.PaymentAmount = item.PaymentAmount;
            re.Refund = item.Refund;
            re.Change = item.Change;
            re.Overage = item.Overage;
            re.ReferenceNumber = item.ReferenceNumber;
            re.Signature = item.Signature;
            re.Status = item.Status;
            re.CreateByUserId = item.CreateByUserId;
            re.CreateDate = item.CreateDate;
            re.ModifyByUserId = item.ModifyByUserId;
            re.ModifyDate = item.ModifyDate;
            re.GLNumberId = item.GLNumberId;
            re.CloseOutId = item.CloseOutId;
            re.UVPaymentAmount = item.UVPaymentAmount;
            re.AuthorizationCode = item.AuthorizationCode;
            re.Info = item.Info;
            re.DLNumber = item.DLNumber;
            re.OutsideCreditCardFee = item.OutsideCreditCardFee;
            re.CreditCardPhoneNumber = item.CreditCardPhoneNumber;
            re.CreditCardFirstName = item.CreditCardFirstName;
            re.CreditCardLastName = item.CreditCardLastName;
            re.InvoiceOrderId = item.InvoiceOrderId;
            re.ACHPrevReferenceNumber = item.ACHPrevReferenceNumber;
            re.Payor = item.Payor;
            re.NSF = item.NSF;
            re.PayorAddress1 = item.PayorAddress1;
            re.PayorAddress2 = item.PayorAddress2;
            re.PayorCity = item.PayorCity;
            re.PayorState = item.PayorState;
            re.PayorZip = item.PayorZip;
            re.PaymentToken = item.PaymentToken;
            re.ExternalRequest = item.ExternalRequest;
            re.PayorLine2 = item.PayorLine2;
            re.PayorLine3 = item.PayorLine3;
            re.PayorLine4 = item.PayorLine4;
            re.PayorCareOf = item.PayorCareOf;
			
			// The 23 image fields copied here are the same 23 copied in GetDTOFromDomainEntity, so
			// an image round trip keeps all of them; a new image field must be added to both
			// loops.
			ReceiptPaymentImage rpi;
            foreach (var rpimg in item.ReceiptPaymentImages)
            {
              rpi = new ReceiptPaymentImage();
              rpi.Id = rpimg.Id;
              rpi.ReceiptPaymentId = rpimg.ReceiptPaymentId;
              rpi.ImageType = rpimg.ImageType;
              rpi.ImageSequence = rpimg.ImageSequence;
              rpi.ImageShare = rpimg.ImageShare;
              rpi.ImagePath = rpimg.ImagePath;
              rpi.ImageExtension = rpimg.ImageExtension;
              rpi.ImageBytes = rpimg.ImageBytes;
              rpi.Security = rpimg.Security;
              rpi.Redacted = rpimg.Redacted;
              rpi.Endorsed = rpimg.Endorsed;
              rpi.BookType = rpimg.BookType;
              rpi.BookNumber = rpimg.BookNumber;
              rpi.PageNumber = rpimg.PageNumber;
              rpi.ClerkFileNumber = rpimg.ClerkFileNumber;
              rpi.HasSignature = rpimg.HasSignature;
              rpi.BadImageQuality = rpimg.BadImageQuality;
              rpi.RescanImage = rpimg.RescanImage;
              rpi.CreateByUserId = rpimg.CreateByUserId;
              rpi.CreateDate = rpimg.CreateDate;
              rpi.ModifyByUserId = rpimg.ModifyByUserId;
              rpi.ModifyDate = rpimg.ModifyDate;
              rpi.HideFromWeb = rpimg.HideFromWeb;
              // Add needs the entity's ReceiptPaymentImages to be non-null right after new
              // ReceiptPayment(); if it were null, this line would throw.
              re.ReceiptPaymentImages.Add(rpi);
            }
            return re;
        }
		
		/// <summary>
        /// To the XML.
        /// </summary>
        /// <returns></returns>
        public string ToXML()
        {
            // Passing this.GetType() rather than a fixed type makes a derived instance serialize
            // as its runtime type; the last two arguments are passed through to the serializer
            // unchanged.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType(), false, string.Empty);
        }

        /// <summary>
        /// Saves to XML.
        /// </summary>
        /// <param name="file">The file.</param>
        public void SaveToXML(string file)
        {
            // Serialization runs before any file operation, so if ToXML throws, the target file
            // and the temp folder are left untouched.
            string xml = this.ToXML();
            // The temp file is moved onto the target so that a partly written file never appears
            // there. An existing target is replaced.
            string tmp = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmp, xml);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tmp, file);
            System.IO.File.Delete(tmp);
        }

        /// <summary>
        /// Loads from XML from string.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <returns></returns>
        public static ReceiptPaymentDTO LoadXML(string xml)
        {
            // Always deserializes as ReceiptPaymentDTO, passing the same empty string that ToXML
            // passes, so XML produced by ToXML for this type can be read back here.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<ReceiptPaymentDTO>(xml, string.Empty);
        }

        /// <summary>
        /// Loads from XML file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns></returns>
        public static ReceiptPaymentDTO LoadXMLFromFile(string file)
        {
            // The whole file is read into one string before parsing; a missing file throws from
            // ReadAllText before the serializer is called.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<ReceiptPaymentDTO>(System.IO.File.ReadAllText(file), string.Empty);
        }
    }

    /// <summary>
    /// Groups many payment DTOs in one Items list so they serialize as a single XML document and
    /// convert to or from entities in bulk.
    /// </summary>
    public class ReceiptPaymentDTOs
    {
        /// <summary>
        /// ctor
        /// </summary>
        public ReceiptPaymentDTOs()
        {
            // Items starts as an empty list, so GetDTOsFromDomainEntities can add to
            // Container.Items without a null check.
            Items = new System.Collections.Generic.List<ReceiptPaymentDTO>();
        }

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>
        /// The items.
        /// </value>
        public System.Collections.Generic.List<ReceiptPaymentDTO> Items { get; set; }

        /// <summary>
        /// Gets the ReceiptPayments from domain entities.
        /// </summary>
        /// <param name="ReceiptPayments">The ReceiptPayments.</param>
        /// <returns>ReceiptPaymentDTOs</returns>
        public static ReceiptPaymentDTOs GetDTOsFromDomainEntities(System.Collections.Generic.IEnumerable<ReceiptPayment> ReceiptPayments) 
        {
            // Builds a fresh container, so the result never shares its list with any other
            // instance.
            ReceiptPaymentDTOs Container = new ReceiptPaymentDTOs();

            ReceiptPaymentDTO item = null;
            // One DTO is produced per entity, in enumeration order: three entities give an Items
            // count of three, with Items[0] taken from the first. An empty sequence gives an empty
            // Items; a null sequence throws here, and a null element throws inside
            // GetDTOFromDomainEntity.
            foreach (var domainEntity in ReceiptPayments)
            {
                item = ReceiptPaymentDTO.GetDTOFromDomainEntity(domainEntity);
                Container.Items.Add(item);
            }
            return Container;
        }

        /// <summary>
        /// Gets the ReceiptPayments from DTOs.
        /// </summary>
        /// <param name="dtos">The dtos.</param>
        /// <returns></returns>
        public System.Collections.Generic.List<ReceiptPayment> GetDomainEntitiesFromDTOs(ReceiptPaymentDTOs dtos)
        {
            // Reads only dtos.Items and never this instance's own Items, so converting a
            // container's own list means passing that container as the argument.
            System.Collections.Generic.List<ReceiptPayment> cn = new System.Collections.Generic.List<ReceiptPayment>();

            ReceiptPayment item = null;
            // Entities come out in the same order as dtos.Items; a null dtos or a null Items
            // throws here, and an empty Items returns an empty list.
            foreach (var dto in dtos.Items)
            {
                item = ReceiptPaymentDTO.GetDomainEntityFromDTO(dto);
                cn.Add(item);
            }
            return cn;
        }
		
		/// <summary>
        /// To the XML.
        /// </summary>
        /// <returns></returns>
        public string ToXML()
        {
            // Serializes the container as its runtime type, with every item and its images nested
            // inside, through the same call the single DTO uses.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType(), false, string.Empty);
        }

        /// <summary>
        /// Saves to XML.
        /// </summary>
        /// <param name="file">The file.</param>
        public void SaveToXML(string file)
        {
            // As in the single DTO, the XML is built in full before the temp file or the target is
            // touched.
            string xml = this.ToXML();
            // This uses the same temp-then-move sequence, and an existing target file is
            // removed first.
            string tmp = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmp, xml);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tmp, file);
            System.IO.File.Delete(tmp);
        }

        /// <summary>
        /// Loads from XML from string.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <returns></returns>
        public static ReceiptPaymentDTOs LoadXML(string xml)
        {
            // Reads the XML form that ToXML writes for this container, passing the same
            // empty-string argument.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<ReceiptPaymentDTOs>(xml, string.Empty);
        }

        /// <summary>
        /// Loads from XML file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns></returns>
        public static ReceiptPaymentDTOs LoadXMLFromFile(string file)
        {
            // Reads the file in full and deserializes it as a ReceiptPaymentDTOs; a missing or
            // unreadable file throws before any parsing.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<ReceiptPaymentDTOs>(System.IO.File.ReadAllText(file), string.Empty);
        }
    }
}
