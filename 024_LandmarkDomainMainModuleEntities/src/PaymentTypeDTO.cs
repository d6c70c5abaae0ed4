/*
 * Converts payment-type records between the PaymentType domain entity and a flat, serializable
 * DTO, carrying along the receipt payments tied to each type. GetDTOFromDomainEntity and
 * GetDomainEntityFromDTO copy the scalar fields one at a time and rebuild the nested
 * receipt-payment list element by element, so each result holds its own new list in the source's
 * order. PaymentTypeDTOs holds a list of these DTOs and converts whole sequences by calling the
 * single-item methods in turn. Both classes turn themselves into XML through the shared
 * Serializer, write it to disk through a temp file, and read it back from a string or a file.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
	public class PaymentTypeDTO
	{
		public PaymentTypeDTO()
		{
			// Starting with an empty list lets GetDTOFromDomainEntity call Add without a null
			// check; a DTO built from an entity with no receipt payments keeps this empty list.
			this.ReceiptPayments = new List<ReceiptPaymentDTO>();
		}
		public long Id { get; set; }
		public System.String Code { get; set; }
		public System.String Description { get; set; }
		public System.String ReportCategory { get; set; }
		public System.String ProgramControl { get; set; }
		public System.Nullable<System.Int64> RefundFeeId { get; set; }
		public System.Nullable<System.Int64> OverageFeeId { get; set; }
		public System.Nullable<System.Int64> EndorsementId { get; set; }
		public System.Nullable<System.Boolean> Active { get; set; }
		/// <summary>
		/// The creation fields are non-nullable and so always hold a value, while the Modify fields
		/// below are nullable; a DTO created with new and never filled has CreateDate equal to
		/// DateTime.MinValue.
		/// </summary>
		public System.Int64 CreateByUserId { get; set; }
		public System.DateTime CreateDate { get; set; }
		public System.Nullable<System.Int64> ModifyByUserId { get; set; }
		public System.Nullable<System.DateTime> ModifyDate { get; set; }
		public System.Nullable<System.Int64> GLNumberId { get; set; }
		public System.String OutsideCCFormula { get; set; }
		public System.Nullable<System.Boolean> ACHHold { get; set; }
		public string WebHelpMessage { get; set; }
		public System.Nullable<System.Boolean> AvailableForBelmetroWeb { get; set; }
		/// <summary>
		/// The setter is public, so a caller can replace this list; if it is set to null,
		/// GetDomainEntityFromDTO throws NullReferenceException when it enumerates it.
		/// </summary>
		public List<ReceiptPaymentDTO> ReceiptPayments { get; set; }

		/// <summary>
		/// Builds a new DTO from the entity: scalar fields are assigned one by one, then each
		/// ReceiptPayment becomes a new ReceiptPaymentDTO appended in the source's enumeration
		/// order. For example, an entity with three receipt payments yields a DTO whose
		/// ReceiptPayments holds three new elements in that order. A null item throws
		/// NullReferenceException on the first property read.
		/// </summary>
		public static PaymentTypeDTO GetDTOFromDomainEntity(PaymentType item)
		{
			PaymentTypeDTO PaymentTypeDTO = new PaymentTypeDTO();
			PaymentTypeDTO.Id = item.Id;
			PaymentTypeDTO.Code = item.Code;
			PaymentTypeDTO.Description = item.Description;
			PaymentTypeDTO.ReportCategory = item.ReportCategory;
			PaymentTypeDTO.ProgramControl = item.ProgramControl;
			PaymentTypeDTO.RefundFeeId = item.RefundFeeId;
			PaymentTypeDTO.OverageFeeId = item.OverageFeeId;
			PaymentTypeDTO.EndorsementId = item.EndorsementId;
			PaymentTypeDTO.Active = item.Active;
			PaymentTypeDTO.CreateByUserId = item.CreateByUserId;
			PaymentTypeDTO.CreateDate = item.CreateDate;
			PaymentTypeDTO.ModifyByUserId = item.ModifyByUserId;
			PaymentTypeDTO.ModifyDate = item.ModifyDate;
			PaymentTypeDTO.GLNumberId = item.GLNumberId;
			PaymentTypeDTO.OutsideCCFormula = item.OutsideCCFormula;
			PaymentTypeDTO.ACHHold = item.ACHHold;
			PaymentTypeDTO.WebHelpMessage = item.WebHelpMessage;
			PaymentTypeDTO.AvailableForBelmetroWeb = item.AvailableForBelmetroWeb;

			// Declared once but reassigned on every pass, and each pass creates a fresh instance
			// before filling it, so no two list entries share an object.
			ReceiptPaymentDTO ReceiptPayment;
			// An empty source collection leaves the DTO's list empty, and a null one throws when
			// it is enumerated. Each child gets only the fields listed below, with ReceiptId and
			// PaymentTypeId kept as plain id values.
			foreach (var v in item.ReceiptPayments)
			{
				ReceiptPayment = new ReceiptPaymentDTO();
				ReceiptPayment.Id = v.Id;
				ReceiptPayment.ReceiptId = v.ReceiptId;
				ReceiptPayment.PaymentTypeId = v.PaymentTypeId;
				ReceiptPayment.PaymentAmountTendered = v.PaymentAmountTendered;
				ReceiptPayment.PaymentAmount = v.PaymentAmount;
				ReceiptPayment.Refund = v.Refund;
				ReceiptPayment.Change = v.Change;
				ReceiptPayment.Overage = v.Overage;
				ReceiptPayment.ReferenceNumber = v.ReferenceNumber;
				ReceiptPayment.Signature = v.Signature;
				ReceiptPayment.Status = v.Status;
				ReceiptPayment.CreateByUserId = v.CreateByUserId;
				ReceiptPayment.CreateDate = v.CreateDate;
				ReceiptPayment.ModifyByUserId = v.ModifyByUserId;
				ReceiptPayment.ModifyDate = v.ModifyDate;
				ReceiptPayment.GLNumberId = v.GLNumberId;
				ReceiptPayment.CloseOutId = v.CloseOutId;
				ReceiptPayment.UVPaymentAmount = v.UVPaymentAmount;
				ReceiptPayment.AuthorizationCode = v.AuthorizationCode;
				ReceiptPayment.Info = v.Info;
				ReceiptPayment.DLNumber = v.DLNumber;
				ReceiptPayment.OutsideCreditCardFee = v.OutsideCreditCardFee;
				ReceiptPayment.CreditCardPhoneNumber = v.CreditCardPhoneNumber;
				ReceiptPayment.CreditCardFirstName = v.CreditCardFirstName;
				ReceiptPayment.CreditCardLastName = v.CreditCardLastName;
				ReceiptPayment.InvoiceOrderId = v.InvoiceOrderId;
				ReceiptPayment.ACHPrevReferenceNumber = v.ACHPrevReferenceNumber;
				ReceiptPayment.Payor = v.Payor;
				ReceiptPayment.NSF = v.NSF;
				ReceiptPayment.PayorAddress1 = v.PayorAddress1;
				ReceiptPayment.PayorAddress2 = v.PayorAddress2;
				ReceiptPayment.PayorCity = v.PayorCity;
				ReceiptPayment.PayorState = v.PayorState;
				ReceiptPayment.PayorZip = v.PayorZip;
				ReceiptPayment.PaymentToken = v.PaymentToken;
				ReceiptPayment.ExternalRequest = v.ExternalRequest;
				ReceiptPayment.PayorLine2 = v.PayorLine2;
				ReceiptPayment.PayorLine3 = v.PayorLine3;
				ReceiptPayment.PayorLine4 = v.PayorLine4;
				ReceiptPayment.PayorCareOf = v.PayorCareOf;
				PaymentTypeDTO.ReceiptPayments.Add(ReceiptPayment);
			}
			return PaymentTypeDTO;
		}

		/// <summary>
		/// Mirror of GetDTOFromDomainEntity: builds a new PaymentType from the DTO and turns each
		/// ReceiptPaymentDTO into a new ReceiptPayment with the same field list. It appends to the
		/// ReceiptPayments collection of the newly created entity, so that collection must already
		/// exist once PaymentType's constructor has run.
		/// </summary>
		public static PaymentType GetDomainEntityFromDTO(PaymentTypeDTO item)
		{
			PaymentType PaymentType = new PaymentType();
			PaymentType.Id = item.Id;
			PaymentType.Code = item.Code;
			PaymentType.Description = item.Description;
			PaymentType.ReportCategory = item.ReportCategory;
			PaymentType.ProgramControl = item.ProgramControl;
			PaymentType.RefundFeeId = item.RefundFeeId;
			PaymentType.OverageFeeId = item.OverageFeeId;
			PaymentType.EndorsementId = item.EndorsementId;
			PaymentType.Active = item.Active;
			PaymentType.CreateByUserId = item.CreateByUserId;
			PaymentType.CreateDate = item.CreateDate;
			PaymentType.ModifyByUserId = item.ModifyByUserId;
			PaymentType.ModifyDate = item.ModifyDate;
			PaymentType.GLNumberId = item.GLNumberId;
			PaymentType.OutsideCCFormula = item.OutsideCCFormula;
			PaymentType.ACHHold = item.ACHHold;
			PaymentType.WebHelpMessage = item.WebHelpMessage;
			PaymentType.AvailableForBelmetroWeb = item.AvailableForBelmetroWeb;

			ReceiptPayment ReceiptPayment;
			foreach (var v in item.ReceiptPayments)
			{
				ReceiptPayment = new ReceiptPayment();
				ReceiptPayment.Id = v.Id;
				ReceiptPayment.ReceiptId = v.ReceiptId;
				ReceiptPayment.PaymentTypeId = v.PaymentTypeId;
				ReceiptPayment.PaymentAmountTendered = v.PaymentAmountTendered;
				ReceiptPayment.PaymentAmount = v.PaymentAmount;
				ReceiptPayment.Refund = v.Refund;
				ReceiptPayment.Change = v.Change;
				ReceiptPayment.Overage = v.Overage;
				ReceiptPayment.ReferenceNumber = v.ReferenceNumber;
				ReceiptPayment.Signature = v.Signature;
				ReceiptPayment.Status = v.Status;
				ReceiptPayment.CreateByUserId = v.CreateByUserId;
				ReceiptPayment.CreateDate = v.CreateDate;
				ReceiptPayment.ModifyByUserId = v.ModifyByUserId;
				ReceiptPayment.ModifyDate = v.ModifyDate;
				ReceiptPayment.GLNumberId = v.GLNumberId;
				ReceiptPayment.CloseOutId = v.CloseOutId;
				ReceiptPayment.UVPaymentAmount = v.UVPaymentAmount;
				ReceiptPayment.AuthorizationCode = v.AuthorizationCode;
				ReceiptPayment.Info = v.Info;
				ReceiptPayment.DLNumber = v.DLNumber;
				ReceiptPayment.OutsideCreditCardFee = v.OutsideCreditCardFee;
				ReceiptPayment.CreditCardPhoneNumber = v.CreditCardPhoneNumber;
				ReceiptPayment.CreditCardFirstName = v.CreditCardFirstName;
				ReceiptPayment.CreditCardLastName = v.CreditCardLastName;
				ReceiptPayment.InvoiceOrderId = v.InvoiceOrderId;
				ReceiptPayment.ACHPrevReferenceNumber = v.ACHPrevReferenceNumber;
				ReceiptPayment.Payor = v.Payor;
				ReceiptPayment.NSF = v.NSF;
				ReceiptPayment.PayorAddress1 = v.PayorAddress1;
				ReceiptPayment.PayorAddress2 = v.PayorAddress2;
				ReceiptPayment.PayorCity = v.PayorCity;
				ReceiptPayment.PayorState = v.PayorState;
				ReceiptPayment.PayorZip = v.PayorZip;
				ReceiptPayment.PaymentToken = v.PaymentToken;
				ReceiptPayment.ExternalRequest = v.ExternalRequest;
				ReceiptPayment.PayorLine2 = v.PayorLine2;
				ReceiptPayment.PayorLine3 = v.PayorLine3;
				ReceiptPayment.PayorLine4 = v.PayorLine4;
				ReceiptPayment.PayorCareOf = v.PayorCareOf;
				PaymentType.ReceiptPayments.Add(ReceiptPayment);
			}
			return PaymentType;
		}

		/// <summary>
		/// Passes the runtime type from GetType(), so an instance of a derived class is serialized
		/// as that derived type.
		/// </summary>
		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Writes the XML to a randomly named file in the temp folder, then moves it to the target
		/// path. File.Move throws if the target already exists, so an existing file is deleted
		/// first.
		/// </summary>
		public void SaveToXML(string file)
		{
			string xml = ToXML();
			string tempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
			// The XML is produced and written out in full before the target is touched, so a
			// failure in serialization or in this write leaves an existing target file as it was.
			System.IO.File.WriteAllText(tempFile, xml);
			if (System.IO.File.Exists(file))
				System.IO.File.Delete(file);
			System.IO.File.Move(tempFile, file);
			System.IO.File.Delete(tempFile);
		}

		public static PaymentTypeDTO LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<PaymentTypeDTO>(xml);
		}

		public static PaymentTypeDTO LoadXMLFromFile(string file)
		{
			// Reads the whole file into memory; File.ReadAllText throws if the file is missing,
			// and the text then goes through the same deserialization as LoadXML.
			string xml = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<PaymentTypeDTO>(xml);
		}
	}
	public class PaymentTypeDTOs
	{
		public PaymentTypeDTOs()
		{
			this.Items = new List<PaymentTypeDTO>();
		}
		public List<PaymentTypeDTO> Items { get; set; }

		/// <summary>
		/// Converts each entity in order through PaymentTypeDTO.GetDTOFromDomainEntity, enumerating
		/// the input once, so the count and order of Items match the input; an empty sequence gives
		/// an empty Items list.
		/// </summary>
		public static PaymentTypeDTOs GetDTOsFromDomainEntities(IEnumerable<PaymentType> PaymentTypes)
		{
			PaymentTypeDTOs PaymentTypeDTOs = new PaymentTypeDTOs();
			PaymentTypeDTO PaymentTypeDTO = null;
			foreach (var PaymentType in PaymentTypes)
			{
				// PaymentTypeDTO names both the local and its type here; C# resolves this call to
				// the static method on the type, so the local's initial null is never
				// dereferenced.
				PaymentTypeDTO = PaymentTypeDTO.GetDTOFromDomainEntity(PaymentType);
				PaymentTypeDTOs.Items.Add(PaymentTypeDTO);
			}
			return PaymentTypeDTOs;
		}

		/// <summary>
		/// Converts the Items of the dtos argument, not those of this instance, into a new list of
		/// entities in the same order, each through PaymentTypeDTO.GetDomainEntityFromDTO.
		/// </summary>
		public List<PaymentType> GetDomainEntitiesFromDTOs(PaymentTypeDTOs dtos)
		{
			List<PaymentType> PaymentTypes = new List<PaymentType>();
			PaymentType PaymentType = null;
			foreach (var item in dtos.Items)
			{
				PaymentType = PaymentTypeDTO.GetDomainEntityFromDTO(item);
				PaymentTypes.Add(PaymentType);
			}
			return PaymentTypes;
		}

		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Same temp-then-move write as the single DTO: deletes an existing target file first.
		/// </summary>
		public void SaveToXML(string file)
		{
			string xml = ToXML();
			string tempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
			System.IO.File.WriteAllText(tempFile, xml);
			if (System.IO.File.Exists(file))
				System.IO.File.Delete(file);
			System.IO.File.Move(tempFile, file);
			System.IO.File.Delete(tempFile);
		}

		public static PaymentTypeDTOs LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<PaymentTypeDTOs>(xml);
		}

		public static PaymentTypeDTOs LoadXMLFromFile(string file)
		{
			string xml = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<PaymentTypeDTOs>(xml);
		}
	}
}
