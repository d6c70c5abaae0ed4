// Written from its callers (PaymentPage): copies a PaymentRequest into the JSON payload sent to the
// gateway, and the gateway's reply entity back into a PaymentResponse (the reverse of
// PaymentPage.MappingResponseEnity).
namespace PayGuardian
{
    public class JsonObjectMapper
    {
        public PayloadRequestEntity getpayloadRequestEntity(PaymentRequest paymentRequest)
        {
            PayloadRequestEntity entity = new PayloadRequestEntity();
            entity.username = paymentRequest.Username;
            entity.password = paymentRequest.Password;
            entity.servicefee = paymentRequest.ServiceFee;
            entity.convenienceFee = paymentRequest.convenienceFee;
            entity.headless = paymentRequest.Headless;
            entity.manualEntry = paymentRequest.ManualEntry;
            entity.sessionId = paymentRequest.sessionId;
            entity.tenderType = "" + paymentRequest.TenderType;
            entity.transType = "" + paymentRequest.TransType;
            entity.invNum = paymentRequest.InvNum;
            entity.clerkId = paymentRequest.ClerkID;
            entity.registerNum = paymentRequest.RegisterID;
            entity.token = paymentRequest.Token;
            entity.pnRefNum = paymentRequest.OrigRefNum;
            entity.partial = paymentRequest.Partial;
            entity.expDate = paymentRequest.ExpirationDate;
            entity.amount = paymentRequest.Amount;
            entity.tipAmount = paymentRequest.TipAmt;
            entity.taxAmount = paymentRequest.TaxAmt;
            entity.cashBackAmt = paymentRequest.CashBackAmt;
            entity.sureChargeAmt = paymentRequest.SurchargeAmt;
            entity.accountNum = paymentRequest.AccountNum;
            entity.street = paymentRequest.Street;
            entity.city = paymentRequest.City;
            entity.stateCode = paymentRequest.State;
            entity.zipCode = paymentRequest.Zip;
            entity.phoneNumber = paymentRequest.Phone;
            entity.email = paymentRequest.Email;
            entity.track1 = paymentRequest.track1;
            entity.track2 = paymentRequest.track2;
            entity.healthCareAmt = paymentRequest.healthCareAmt;
            entity.transitAmt = paymentRequest.transitAmt;
            entity.prescriptionAmt = paymentRequest.prescriptionAmt;
            entity.visionAmt = paymentRequest.visionAmt;
            entity.dentalAmt = paymentRequest.dentalAmt;
            entity.clinicAmt = paymentRequest.clinicAmt;
            entity.isQualifiedIIAS = paymentRequest.isQualifiedIIAS;
            entity.roomNumber = paymentRequest.roomNumber;
            entity.folioNumber = paymentRequest.folioNumber;
            entity.roomRateAmount = paymentRequest.roomRateAmount;
            entity.roomTaxAmount = paymentRequest.roomTaxAmount;
            entity.lodgingChargeType = paymentRequest.lodgingChargeType;
            entity.checkInDate = paymentRequest.checkInDate;
            entity.checkOutDate = paymentRequest.checkOutDate;
            entity.stayDuration = paymentRequest.stayDuration;
            entity.departureAdjAmount = paymentRequest.departureAdjAmount;
            entity.specialProgramType = paymentRequest.specialProgramType;
            entity.lodgingItemCount = paymentRequest.lodgingItemCount;
            entity.lodgingItem = paymentRequest.lodgingItemRest;
            entity.softwareVendor = paymentRequest.softwareVendor;
            entity.integrationMethod = paymentRequest.integrationMethod;
            return entity;
        }

        public PaymentResponse getPaymentResponse(PayloadResponseEntity entity)
        {
            PaymentResponse response = new PaymentResponse();
            response.ResultCode = entity.responseCode;
            response.ResultTxt = entity.responseDescription;
            response.AuthCode = entity.authorizationCode;
            response.RefNum = entity.referenceNumber;
            response.tenderType = entity.tenderType;
            response.InvNum = entity.InvNum;
            response.entryMode = entity.entryMode;
            response.entryMethod = entity.entryMethod;
            response.ApprovedAmount = entity.authorizedAmount;
            response.SubmittedAmount = entity.originalAmount;
            response.RemainingBalance = entity.remainingAmount;
            response.TipAmount = entity.tipAmount;
            response.CashBackAmount = entity.cashBackAmt;
            response.AVSMessage = entity.AVSMessage;
            response.AvsResponse = entity.AVSResult;
            response.CVMessage = entity.CVMessage;
            response.CvResponse = entity.CVResult;
            response.CardType = entity.cardType;
            response.IsCommercialCard = "true".Equals(entity.isCommercialCard, System.StringComparison.OrdinalIgnoreCase);
            response.BogusAccountNumber = entity.maskedPan;
            response.chipCardAID = entity.chipCardAID;
            response.ExpirationDate = entity.expirationDate;
            response.GatewayMessage = entity.gatewayMessage;
            response.GatewayResult = entity.gatewayResult;
            response.HostCode = entity.gatewayTransID;
            response.InternalMessage = entity.internalMessage;
            response.IsoCountryCode = entity.isoCountryCode;
            response.IsoCurrencyCode = entity.isoCurrencyCode;
            response.IsoRequestDate = entity.isoRequestDate;
            response.Timestamp = entity.isoRequestDate;
            response.issuerTagData = entity.issuerTagData;
            response.receiptTagData = entity.receiptTagData;
            response.Token = entity.token;
            response.tokenResponse = entity.tokenResponse;
            response.CustomerAccountCode = entity.CustomerAccountCode;
            response.NetworkTerminalId = entity.networkTerminalId;
            response.NetworkReferenceNumber = entity.networkReferenceNumber;
            response.MerchantCategoryCode = entity.merchantCategoryCode;
            response.NetworkMerchantId = entity.networkMerchantId;
            response.ExtData = entity.extData;
            response.serviceFeeResult = entity.serviceFeeResult;
            response.CardClass = entity.cardClass;
            response.CardModifier = entity.cardModifier;
            response.CardHolderName = entity.cardHolderName;
            return response;
        }
    }
}
