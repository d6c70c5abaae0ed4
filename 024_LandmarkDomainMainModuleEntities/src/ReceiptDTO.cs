/*
 * Carries one receipt with its payments, GL lines and order links as a plain object. It maps to
 * and from the Receipt entity and can be written to or read from serialized text. Both mapping
 * methods copy forty scalar receipt properties by hand, then run three loops that build new child
 * objects: forty properties per payment, thirty-four per GL line and seven per order link. No
 * value is recomputed or checked along the way. ToXML, SaveToXML, LoadXML and LoadXMLFromFile move
 * the whole graph through Serializer and the file system.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace Landmark.Domain.MainModule.Entities
{
    public class ReceiptDTO
    {
        /// <summary>
        /// All three child lists are created so the mapping loops can Add to them without null
        /// checks. The scalar properties are left at their defaults: 0 for Id and CreateByUserId,
        /// DateTime.MinValue for CreateDate, and null for every nullable one.
        /// </summary>
        public ReceiptDTO()
        {


            ReceiptPayments = new List<ReceiptPaymentDTO>();

            ReceiptGLs = new List<ReceiptGLDTO>();

            ReceiptOrders = new List<ReceiptOrderDTO>();

        }

              
        /// <summary>
        /// Id, CreateByUserId and CreateDate are the only non-nullable scalars. They are always
        /// present after a mapping, even when the source never set them.
        /// </summary>
        public System.Int64 Id { get; set; }
  
        public System.Int64? AgentId { get; set; }
  
        public System.String ReceiptName { get; set; }
  
        public System.String Address1 { get; set; }
  
        public System.String Address2 { get; set; }
  
        public System.String City { get; set; }
  
        public System.String State { get; set; }
  
        public System.String Zip { get; set; }
  
        /// <summary>
        /// A free string copied as it is. No set of allowed values is enforced here.
        /// </summary>
        public System.String Status { get; set; }
  
        public System.Int64? ReceiptNumber { get; set; }
  
        /// <summary>
        /// Each by-user id and its date are separate properties set independently. A date can be
        /// present with a null user id, and nothing here ties the two together.
        /// </summary>
        public System.Int64? CashierByUserId { get; set; }
  
        public System.DateTime? CashierDate { get; set; }
  
        public System.Int64? VoidByUserId { get; set; }
  
        public System.DateTime? VoidDate { get; set; }
  
        /// <summary>
        /// Refers to another receipt only by number. The mappings copy the number and do not load
        /// or link that receipt.
        /// </summary>
        public System.Int64? VoidedReceiptId { get; set; }
  
        public System.Int64? LockByUserId { get; set; }
  
        public System.DateTime? LockDate { get; set; }
  
        public System.Int64 CreateByUserId { get; set; }
  
        public System.DateTime CreateDate { get; set; }
  
        public System.Int64? ModifyByUserId { get; set; }
  
        public System.DateTime? ModifyDate { get; set; }
  
        public System.DateTime? PriorCashierDate { get; set; }
  
        /// <summary>
        /// Nullable bool, so it has three states: true, false, or null when unset.
        /// </summary>
        public System.Boolean? AllowOneTimeOrigDayRevision { get; set; }
  
        public System.String WillCall { get; set; }
  
        public System.String AttentionTo { get; set; }
  
        /// <summary>
        /// The three escrow amounts are copied unchanged and never derived from each other. For
        /// example, with a balance before of 100.00 and an amount applied of 25.00, the balance
        /// after is whatever the source held, not 75.00 computed here.
        /// </summary>
        public System.Decimal? EscrowBalanceBefore { get; set; }
  
        public System.Decimal? EscrowAmountApplied { get; set; }
  
        public System.Decimal? EscrowBalanceAfter { get; set; }
  
        public System.String Location { get; set; }
  
        /// <summary>
        /// A raw integer copied as it is. No mapping to named values happens in this class.
        /// </summary>
        public System.Int32? ACHHoldStatus { get; set; }
  
        public System.DateTime? ACHPrevCashierDate { get; set; }
  
        /// <summary>
        /// Keeps the spelling of the matching Receipt property. Both mappings assign this name, so
        /// renaming it on one side alone would not compile.
        /// </summary>
        public System.Int64? ACHPrevCasheirByID { get; set; }
  
        public System.String Notes { get; set; }
  
        public System.Boolean? Printed { get; set; }
  
        public System.DateTime? OriginalCashierDate { get; set; }
  
        /// <summary>
        /// Nullable int copied as it is. Nothing here increments it.
        /// </summary>
        public System.Int32? PostCount { get; set; }
  
        /// <summary>
        /// The four teller strings are plain text carried across unchanged, with no parsing of
        /// their contents.
        /// </summary>
        public System.String TellerLastReceiptNumber { get; set; }
  
        public System.String TellerLastReceiptCashier { get; set; }
  
        public System.String TellerAllReceiptNumber { get; set; }

        public System.String TellerAllReceiptCashier { get; set; }

        

        

              
             /// <summary>
             /// Each child list's setter replaces the whole list. A null assigned here makes
             /// GetDomainEntityFromDTO throw when the matching loop reads it.
             /// </summary>
             public List<ReceiptPaymentDTO> ReceiptPayments { get; set; }

             public List<ReceiptGLDTO> ReceiptGLs { get; set; }

             public List<ReceiptOrderDTO> ReceiptOrders { get; set; }

   

        /// <summary>
        /// A null item, or a null child collection on it, throws NullReferenceException, since
        /// every loop reads its collection unchecked. Example: a Receipt with one payment, three GL
        /// lines and no orders gives a DTO whose lists hold 1, 3 and 0 new items.
        /// </summary>
        public static ReceiptDTO GetDTOFromDomainEntity(Receipt item)
        {
            ReceiptDTO dto = new ReceiptDTO();
            dto.Id = item.Id;
            dto.AgentId = item.AgentId;
            dto.ReceiptName = item.ReceiptName;
            dto.Address1 = item.Address1;
            dto.Address2 = item.Address2;
            dto.City = item.City;
            dto.State = item.State;
            dto.Zip = item.Zip;
            dto.Status = item.Status;
            dto.ReceiptNumber = item.ReceiptNumber;
            dto.CashierByUserId = item.CashierByUserId;
            dto.CashierDate = item.CashierDate;
            dto.VoidByUserId = item.VoidByUserId;
            dto.VoidDate = item.VoidDate;
            dto.VoidedReceiptId = item.VoidedReceiptId;
            dto.LockByUserId = item.LockByUserId;
            dto.LockDate = item.LockDate;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.PriorCashierDate = item.PriorCashierDate;
            dto.AllowOneTimeOrigDayRevision = item.AllowOneTimeOrigDayRevision;
            dto.WillCall = item.WillCall;
            dto.AttentionTo = item.AttentionTo;
            dto.EscrowBalanceBefore = item.EscrowBalanceBefore;
            dto.EscrowAmountApplied = item.EscrowAmountApplied;
            dto.EscrowBalanceAfter = item.EscrowBalanceAfter;
            dto.Location = item.Location;
            dto.ACHHoldStatus = item.ACHHoldStatus;
            dto.ACHPrevCashierDate = item.ACHPrevCashierDate;
            dto.ACHPrevCasheirByID = item.ACHPrevCasheirByID;
            dto.Notes = item.Notes;
            dto.Printed = item.Printed;
            dto.OriginalCashierDate = item.OriginalCashierDate;
            dto.PostCount = item.PostCount;
            dto.TellerLastReceiptNumber = item.TellerLastReceiptNumber;
            dto.TellerLastReceiptCashier = item.TellerLastReceiptCashier;
            dto.TellerAllReceiptNumber = item.TellerAllReceiptNumber;
            dto.TellerAllReceiptCashier = item.TellerAllReceiptCashier;
            
             // Each payment becomes a new ReceiptPaymentDTO with forty properties copied. The
             // child's ReceiptId is taken from the child and not set from the parent's Id, so a
             // mismatch passes through.
             foreach(ReceiptPayment receiptpayment in item.ReceiptPayments)
             {
                ReceiptPaymentDTO rreceiptpayment = new ReceiptPaymentDTO();
                rreceiptpayment.Id = receiptpayment.Id;
                rreceiptpayment.ReceiptId = receiptpayment.ReceiptId;
                rreceiptpayment.PaymentTypeId = receiptpayment.PaymentTypeId;
                rreceiptpayment.PaymentAmountTendered = receiptpayment.PaymentAmountTendered;
                rreceiptpayment.PaymentAmount = receiptpayment.PaymentAmount;
                rreceiptpayment.Refund = receiptpayment.Refund;
                rreceiptpayment.Change = receiptpayment.Change;
                rreceiptpayment.Overage = receiptpayment.Overage;
                rreceiptpayment.ReferenceNumber = receiptpayment.ReferenceNumber;
                rreceiptpayment.Signature = receiptpayment.Signature;
                rreceiptpayment.Status = receiptpayment.Status;
                rreceiptpayment.CreateByUserId = receiptpayment.CreateByUserId;
                rreceiptpayment.CreateDate = receiptpayment.CreateDate;
                rreceiptpayment.ModifyByUserId = receiptpayment.ModifyByUserId;
                rreceiptpayment.ModifyDate = receiptpayment.ModifyDate;
                rreceiptpayment.GLNumberId = receiptpayment.GLNumberId;
                rreceiptpayment.CloseOutId = receiptpayment.CloseOutId;
                rreceiptpayment.UVPaymentAmount = receiptpayment.UVPaymentAmount;
                rreceiptpayment.AuthorizationCode = receiptpayment.AuthorizationCode;
                rreceiptpayment.Info = receiptpayment.Info;
                rreceiptpayment.DLNumber = receiptpayment.DLNumber;
                rreceiptpayment.OutsideCreditCardFee = receiptpayment.OutsideCreditCardFee;
                rreceiptpayment.CreditCardPhoneNumber = receiptpayment.CreditCardPhoneNumber;
                rreceiptpayment.CreditCardFirstName = receiptpayment.CreditCardFirstName;
                rreceiptpayment.CreditCardLastName = receiptpayment.CreditCardLastName;
                rreceiptpayment.InvoiceOrderId = receiptpayment.InvoiceOrderId;
                rreceiptpayment.ACHPrevReferenceNumber = receiptpayment.ACHPrevReferenceNumber;
                rreceiptpayment.Payor = receiptpayment.Payor;
                rreceiptpayment.NSF = receiptpayment.NSF;
                rreceiptpayment.PayorAddress1 = receiptpayment.PayorAddress1;
                rreceiptpayment.PayorAddress2 = receiptpayment.PayorAddress2;
                rreceiptpayment.PayorCity = receiptpayment.PayorCity;
                rreceiptpayment.PayorState = receiptpayment.PayorState;
                rreceiptpayment.PayorZip = receiptpayment.PayorZip;
                rreceiptpayment.PaymentToken = receiptpayment.PaymentToken;
                rreceiptpayment.ExternalRequest = receiptpayment.ExternalRequest;
                rreceiptpayment.PayorLine2 = receiptpayment.PayorLine2;
                rreceiptpayment.PayorLine3 = receiptpayment.PayorLine3;
                rreceiptpayment.PayorLine4 = receiptpayment.PayorLine4;
                rreceiptpayment.PayorCareOf = receiptpayment.PayorCareOf;
                dto.ReceiptPayments.Add(rreceiptpayment);
             }  
     
                
             // Each GL line copies thirty-four properties. ReceiptPaymentId links to a payment
             // only by number, and no object reference between the two copied lists is made. A
             // line's own escrow amounts are copied separately from the receipt's.
             foreach(ReceiptGL receiptgl in item.ReceiptGLs)
             {
                ReceiptGLDTO rreceiptgl = new ReceiptGLDTO();
                rreceiptgl.Id = receiptgl.Id;
                rreceiptgl.ReceiptId = receiptgl.ReceiptId;
                rreceiptgl.DocumentFeeId = receiptgl.DocumentFeeId;
                rreceiptgl.FeeId = receiptgl.FeeId;
                rreceiptgl.FeeGLId = receiptgl.FeeGLId;
                rreceiptgl.ReceiptPaymentId = receiptgl.ReceiptPaymentId;
                rreceiptgl.PaymentTypeId = receiptgl.PaymentTypeId;
                rreceiptgl.PaymentRefNum = receiptgl.PaymentRefNum;
                rreceiptgl.PaymentGLId = receiptgl.PaymentGLId;
                rreceiptgl.Amount = receiptgl.Amount;
                rreceiptgl.ReceiptDate = receiptgl.ReceiptDate;
                rreceiptgl.ReceiptByUserId = receiptgl.ReceiptByUserId;
                rreceiptgl.ReverseEntry = receiptgl.ReverseEntry;
                rreceiptgl.CreateByUserId = receiptgl.CreateByUserId;
                rreceiptgl.CreateDate = receiptgl.CreateDate;
                rreceiptgl.ModifyByUserId = receiptgl.ModifyByUserId;
                rreceiptgl.ModifyDate = receiptgl.ModifyDate;
                rreceiptgl.DocumentID = receiptgl.DocumentID;
                rreceiptgl.DocumentFeeDisbursementId = receiptgl.DocumentFeeDisbursementId;
                rreceiptgl.OrderId = receiptgl.OrderId;
                rreceiptgl.DeferredOrderId = receiptgl.DeferredOrderId;
                rreceiptgl.AgentId = receiptgl.AgentId;
                rreceiptgl.EscrowBalanceBefore = receiptgl.EscrowBalanceBefore;
                rreceiptgl.EscrowAmountApplied = receiptgl.EscrowAmountApplied;
                rreceiptgl.EscrowBalanceAfter = receiptgl.EscrowBalanceAfter;
                rreceiptgl.Location = receiptgl.Location;
                rreceiptgl.ACHHoldStatus = receiptgl.ACHHoldStatus;
                rreceiptgl.ACHPrevCashierDate = receiptgl.ACHPrevCashierDate;
                rreceiptgl.ACHPrevCasheirByID = receiptgl.ACHPrevCasheirByID;
                rreceiptgl.FeeGLAgentId = receiptgl.FeeGLAgentId;
                rreceiptgl.NSF = receiptgl.NSF;
                rreceiptgl.ReverseId = receiptgl.ReverseId;
                rreceiptgl.CheckRequestId = receiptgl.CheckRequestId;
                rreceiptgl.CloseOutId = receiptgl.CloseOutId;
                dto.ReceiptGLs.Add(rreceiptgl);
             }  
     
                
             // Order links are the smallest child, with seven properties copied. OrderId stays a
             // number and does not reference an order object.
             foreach(ReceiptOrder receiptorder in item.ReceiptOrders)
             {
                ReceiptOrderDTO rreceiptorder = new ReceiptOrderDTO();
                rreceiptorder.Id = receiptorder.Id;
                rreceiptorder.ReceiptId = receiptorder.ReceiptId;
                rreceiptorder.OrderId = receiptorder.OrderId;
                rreceiptorder.CreateByUserId = receiptorder.CreateByUserId;
                rreceiptorder.CreateDate = receiptorder.CreateDate;
                rreceiptorder.ModifyByUserId = receiptorder.ModifyByUserId;
                rreceiptorder.ModifyDate = receiptorder.ModifyDate;
                dto.ReceiptOrders.Add(rreceiptorder);
             }  
     
             


            return dto;
        }

        /// <summary>
        /// Mirror of GetDTOFromDomainEntity with the same forty scalar assignments. Each Add below
        /// relies on new Receipt() already holding all three child collections.
        /// </summary>
        public static Receipt GetDomainEntityFromDTO(ReceiptDTO item)
        {
            Receipt receipt = new Receipt();
            receipt.Id = item.Id;
            receipt.AgentId = item.AgentId;
            receipt.ReceiptName = item.ReceiptName;
            receipt.Address1 = item.Address1;
            receipt.Address2 = item.Address2;
            receipt.City = item.City;
            receipt.State = item.State;
            receipt.Zip = item.Zip;
            receipt.Status = item.Status;
            receipt.ReceiptNumber = item.ReceiptNumber;
            receipt.CashierByUserId = item.CashierByUserId;
            receipt.CashierDate = item.CashierDate;
            receipt.VoidByUserId = item.VoidByUserId;
            receipt.VoidDate = item.VoidDate;
            receipt.VoidedReceiptId = item.VoidedReceiptId;
            receipt.LockByUserId = item.LockByUserId;
            receipt.LockDate = item.LockDate;
            receipt.CreateByUserId = item.CreateByUserId;
            receipt.CreateDate = item.CreateDate;
            receipt.ModifyByUserId = item.ModifyByUserId;
            receipt.ModifyDate = item.ModifyDate;
            receipt.PriorCashierDate = item.PriorCashierDate;
            receipt.AllowOneTimeOrigDayRevision = item.AllowOneTimeOrigDayRevision;
            receipt.WillCall = item.WillCall;
            receipt.AttentionTo = item.AttentionTo;
            receipt.EscrowBalanceBefore = item.EscrowBalanceBefore;
            receipt.EscrowAmountApplied = item.EscrowAmountApplied;
            receipt.EscrowBalanceAfter = item.EscrowBalanceAfter;
            receipt.Location = item.Location;
            receipt.ACHHoldStatus = item.ACHHoldStatus;
            receipt.ACHPrevCashierDate = item.ACHPrevCashierDate;
            receipt.ACHPrevCasheirByID = item.ACHPrevCasheirByID;
            receipt.Notes = item.Notes;
            receipt.Printed = item.Printed;
            receipt.OriginalCashierDate = item.OriginalCashierDate;
            receipt.PostCount = item.PostCount;
            receipt.TellerLastReceiptNumber = item.TellerLastReceiptNumber;
            receipt.TellerLastReceiptCashier = item.TellerLastReceiptCashier;
            receipt.TellerAllReceiptNumber = item.TellerAllReceiptNumber;
            receipt.TellerAllReceiptCashier = item.TellerAllReceiptCashier;
            
             // Rebuilds payments in DTO list order as new ReceiptPayment objects with the same
             // forty properties. Duplicate Ids are not checked and become separate entities.
             foreach(ReceiptPaymentDTO receiptpaymentdto in item.ReceiptPayments)
             {
                ReceiptPayment receiptpayment= new ReceiptPayment();
                receiptpayment.Id = receiptpaymentdto.Id;
                receiptpayment.ReceiptId = receiptpaymentdto.ReceiptId;
                receiptpayment.PaymentTypeId = receiptpaymentdto.PaymentTypeId;
                receiptpayment.PaymentAmountTendered = receiptpaymentdto.PaymentAmountTendered;
                receiptpayment.PaymentAmount = receiptpaymentdto.PaymentAmount;
                receiptpayment.Refund = receiptpaymentdto.Refund;
                receiptpayment.Change = receiptpaymentdto.Change;
                receiptpayment.Overage = receiptpaymentdto.Overage;
                receiptpayment.ReferenceNumber = receiptpaymentdto.ReferenceNumber;
                receiptpayment.Signature = receiptpaymentdto.Signature;
                receiptpayment.Status = receiptpaymentdto.Status;
                receiptpayment.CreateByUserId = receiptpaymentdto.CreateByUserId;
                receiptpayment.CreateDate = receiptpaymentdto.CreateDate;
                receiptpayment.ModifyByUserId = receiptpaymentdto.ModifyByUserId;
                receiptpayment.ModifyDate = receiptpaymentdto.ModifyDate;
                receiptpayment.GLNumberId = receiptpaymentdto.GLNumberId;
                receiptpayment.CloseOutId = receiptpaymentdto.CloseOutId;
                receiptpayment.UVPaymentAmount = receiptpaymentdto.UVPaymentAmount;
                receiptpayment.AuthorizationCode = receiptpaymentdto.AuthorizationCode;
                receiptpayment.Info = receiptpaymentdto.Info;
                receiptpayment.DLNumber = receiptpaymentdto.DLNumber;
                receiptpayment.OutsideCreditCardFee = receiptpaymentdto.OutsideCreditCardFee;
                receiptpayment.CreditCardPhoneNumber = receiptpaymentdto.CreditCardPhoneNumber;
                receiptpayment.CreditCardFirstName = receiptpaymentdto.CreditCardFirstName;
                receiptpayment.CreditCardLastName = receiptpaymentdto.CreditCardLastName;
                receiptpayment.InvoiceOrderId = receiptpaymentdto.InvoiceOrderId;
                receiptpayment.ACHPrevReferenceNumber = receiptpaymentdto.ACHPrevReferenceNumber;
                receiptpayment.Payor = receiptpaymentdto.Payor;
                receiptpayment.NSF = receiptpaymentdto.NSF;
                receiptpayment.PayorAddress1 = receiptpaymentdto.PayorAddress1;
                receiptpayment.PayorAddress2 = receiptpaymentdto.PayorAddress2;
                receiptpayment.PayorCity = receiptpaymentdto.PayorCity;
                receiptpayment.PayorState = receiptpaymentdto.PayorState;
                receiptpayment.PayorZip = receiptpaymentdto.PayorZip;
                receiptpayment.PaymentToken = receiptpaymentdto.PaymentToken;
                receiptpayment.ExternalRequest = receiptpaymentdto.ExternalRequest;
                receiptpayment.PayorLine2 = receiptpaymentdto.PayorLine2;
                receiptpayment.PayorLine3 = receiptpaymentdto.PayorLine3;
                receiptpayment.PayorLine4 = receiptpaymentdto.PayorLine4;
                receiptpayment.PayorCareOf = receiptpaymentdto.PayorCareOf;
                receipt.ReceiptPayments.Add(receiptpayment);
             }  
     
                
             // Same thirty-four GL properties in reverse. As in the forward loop, ReceiptPaymentId
             // is copied as a number only.
             foreach(ReceiptGLDTO receiptgldto in item.ReceiptGLs)
             {
                ReceiptGL receiptgl= new ReceiptGL();
                receiptgl.Id = receiptgldto.Id;
                receiptgl.ReceiptId = receiptgldto.ReceiptId;
                receiptgl.DocumentFeeId = receiptgldto.DocumentFeeId;
                receiptgl.FeeId = receiptgldto.FeeId;
                receiptgl.FeeGLId = receiptgldto.FeeGLId;
                receiptgl.ReceiptPaymentId = receiptgldto.ReceiptPaymentId;
                receiptgl.PaymentTypeId = receiptgldto.PaymentTypeId;
                receiptgl.PaymentRefNum = receiptgldto.PaymentRefNum;
                receiptgl.PaymentGLId = receiptgldto.PaymentGLId;
                receiptgl.Amount = receiptgldto.Amount;
                receiptgl.ReceiptDate = receiptgldto.ReceiptDate;
                receiptgl.ReceiptByUserId = receiptgldto.ReceiptByUserId;
                receiptgl.ReverseEntry = receiptgldto.ReverseEntry;
                receiptgl.CreateByUserId = receiptgldto.CreateByUserId;
                receiptgl.CreateDate = receiptgldto.CreateDate;
                receiptgl.ModifyByUserId = receiptgldto.ModifyByUserId;
                receiptgl.ModifyDate = receiptgldto.ModifyDate;
                receiptgl.DocumentID = receiptgldto.DocumentID;
                receiptgl.DocumentFeeDisbursementId = receiptgldto.DocumentFeeDisbursementId;
                receiptgl.OrderId = receiptgldto.OrderId;
                receiptgl.DeferredOrderId = receiptgldto.DeferredOrderId;
                receiptgl.AgentId = receiptgldto.AgentId;
                receiptgl.EscrowBalanceBefore = receiptgldto.EscrowBalanceBefore;
                receiptgl.EscrowAmountApplied = receiptgldto.EscrowAmountApplied;
                receiptgl.EscrowBalanceAfter = receiptgldto.EscrowBalanceAfter;
                receiptgl.Location = receiptgldto.Location;
                receiptgl.ACHHoldStatus = receiptgldto.ACHHoldStatus;
                receiptgl.ACHPrevCashierDate = receiptgldto.ACHPrevCashierDate;
                receiptgl.ACHPrevCasheirByID = receiptgldto.ACHPrevCasheirByID;
                receiptgl.FeeGLAgentId = receiptgldto.FeeGLAgentId;
                receiptgl.NSF = receiptgldto.NSF;
                receiptgl.ReverseId = receiptgldto.ReverseId;
                receiptgl.CheckRequestId = receiptgldto.CheckRequestId;
                receiptgl.CloseOutId = receiptgldto.CloseOutId;
                receipt.ReceiptGLs.Add(receiptgl);
             }  
     
                
             // Seven properties per order link, in list order.
             foreach(ReceiptOrderDTO receiptorderdto in item.ReceiptOrders)
             {
                ReceiptOrder receiptorder= new ReceiptOrder();
                receiptorder.Id = receiptorderdto.Id;
                receiptorder.ReceiptId = receiptorderdto.ReceiptId;
                receiptorder.OrderId = receiptorderdto.OrderId;
                receiptorder.CreateByUserId = receiptorderdto.CreateByUserId;
                receiptorder.CreateDate = receiptorderdto.CreateDate;
                receiptorder.ModifyByUserId = receiptorderdto.ModifyByUserId;
                receiptorder.ModifyDate = receiptorderdto.ModifyDate;
                receipt.ReceiptOrders.Add(receiptorder);
             }  
     
             


            return receipt;
        }


        /// <summary>
        /// Passes the runtime type, so an instance of a derived class is handed to Serializer under
        /// its own type. The nested lists are part of the object that is passed.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// The XML goes to a random temp file first and is then moved to the target path. File.Move
        /// throws if the target exists, so an existing file is deleted first.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = ToXML();
            string safeTmpFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(safeTmpFilePath, xml);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            // If WriteAllText or Move throws, the exception propagates and the final Delete is not
            // reached. A failed Move leaves the temp file behind after the old target has been
            // deleted.
            System.IO.File.Move(safeTmpFilePath, file);
            System.IO.File.Delete(safeTmpFilePath);
        }

        /// <summary>
        /// The input must be text in the form ToXML produces. Child lists come back as whatever
        /// Serializer restores for them.
        /// </summary>
        public static ReceiptDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<ReceiptDTO>(xml);
        }

        public static ReceiptDTO LoadXMLFromFile(string file)
        {
            // File.ReadAllText throws when the file is missing and loads the whole file into
            // memory. It reads BOM-less UTF-8 such as File.WriteAllText writes.
            string xml = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<ReceiptDTO>(xml);
        }     
    }
}
