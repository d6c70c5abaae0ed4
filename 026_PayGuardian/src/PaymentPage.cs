/*
 * Exposes a COM-visible payment facade. The caller fills PaymentRequest, calls ShowPage, and reads
 * the outcome from the returned ShowPageResult and the PaymentResponse property. ShowPage
 * normalises the request (host scheme, four empty amounts to "0", ExtData XML into typed fields)
 * and hands it to MappigNewResponse, which picks an endpoint by tender type. processRequest then
 * posts a form-encoded field list together with a JSON payload through HttpUtil and blocks for the
 * reply. The reply's transactionResponseDTO is copied into a PayloadResponseEntity and mapped back
 * into a PaymentResponse by JsonObjectMapper. The request, the response and the query-string flag
 * isFirstParam are instance fields shared by all these methods, so concurrent calls on one
 * instance share that state.
 */
using Newtonsoft.Json;
using System.Net.Http;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace PayGuardian
{
    /// <summary>
    /// Fixed COM GUID plus an AutoDual class interface, so COM clients can bind to the public
    /// members either through the vtable or by dispatch; with AutoDual the interface layout follows
    /// the class's public members, so adding, removing or reordering them changes what early-bound
    /// clients see.
    /// </summary>
    [Guid("3DA3A96A-2F4C-4feb-8BC3-32C25C53599E"),
     ClassInterface(ClassInterfaceType.AutoDual)]
	public class PaymentPage
    {
        #region initialize
        /// <summary>
        /// Receives the "Transaction start" and "Transaction end" traces from ShowPage and the
        /// serialized request bodies from MappigNewResponse and processToken.
        /// </summary>
        private SimpleLogger logger = new SimpleLogger(false);
        /// <summary>
        /// Each PaymentPage instance keeps its own last response, read and written through the
        /// PaymentResponse property, and ShowPage overwrites it on each call.
        /// </summary>
        private PaymentResponse paymentResponse = new PaymentResponse();
        /// <summary>
        /// The request that ShowPage normalises and mutates in place. processRequest,
        /// getRequestJson and BuildQueryStr read this field directly, so the form fields come from
        /// it even when MappigNewResponse or processToken receives a different request object.
        /// </summary>
        private PaymentRequest paymentRequest = new PaymentRequest();
        public PaymentRequest PaymentRequest
        {
            get { return paymentRequest; }
            set { paymentRequest = value; }
        }
        /// <summary>
        /// ShowPage assigns this on every normal return, including the early E1806 and E1808
        /// rejections; when a PaylinkException or any other exception ends the call, it keeps the
        /// value from the previous call.
        /// </summary>
        public PaymentResponse PaymentResponse
        {
            get { return paymentResponse; }
            set { paymentResponse = value; }
        }

        #endregion initialize
        #region local ip extraction

        /// <summary>
        /// Returns the first IPv4 address, in AddressList order, that the DNS lookup of the local
        /// host name yields. If only non-IPv4 addresses such as IPv6 are listed, the result is an
        /// empty string; lookup failures from Dns are not caught here.
        /// </summary>
        public static string LocalIPAddress()

        {
            string localIP = "";

            foreach (IPAddress ip in Dns.GetHostEntry(Dns.GetHostName()).AddressList)

            {

                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    localIP = ip.ToString();
                    break;

                }

            }
            return localIP;

        }

        #endregion
        #region call settings
        /// <summary>
        /// Responsible for calling server for settings
        /// </summary>
        /// <param name="baseUrl"></param>
        /// <returns>List</returns>
        public static List<AdminSettingsDTO> getSetting(String baseUrl)
        {
            // Stays null, and is returned as null, when the settings JSON cannot be deserialized,
            // because both JSON catch blocks swallow the error.
            List<AdminSettingsDTO> result = null;
            // Fetches the transaction-screen settings category from baseUrl through the shared
            // HttpUtil instance. Reading Result on the next line blocks the calling thread until
            // the GET completes, and a failed request throws there as an AggregateException,
            // outside the try block.
            Task<string> response = HttpUtil.Instance.invokeGetService(baseUrl, "/adminSetting/.json?category=Transaction_Screen_Settings");
            string jsonData = response.Result;
            try
            {
                // Only the adminSettingsDTOList of the PaylinkSettings wrapper is returned; the
                // rest of the deserialized object is dropped.
                result = ((PaylinkSettings)JsonConvert.DeserializeObject(jsonData, typeof(PaylinkSettings))).adminSettingsDTOList;
            }
            catch (JsonSerializationException ex)
            {

            }
            catch (JsonException ex)
            {

            }

            return result;

        }
        #endregion
        #region call management settings
        /// <summary>
        /// Serializes the request into the JSON payload, chooses the endpoint by tender type,
        /// supplies a default host when none is set, and returns the server reply mapped back into
        /// a PaymentResponse. A tender type outside the matched ones returns E1806 without
        /// contacting any host.
        /// </summary>
        public PaymentResponse MappigNewResponse(PaymentRequest paymentRequest)
        {

            // The request's integrationMethod, which processRequest sends as a form field, becomes
            // "DLL " followed by the assembly version. The JSON entity built from the request just
            // after this has its own integrationMethod overwritten with plain "DLL".
            paymentRequest.integrationMethod = "DLL " + Assembly.GetExecutingAssembly().GetName().Version;
            PaymentResponse paymentRes = new PaymentResponse();
            JsonObjectMapper jsonObjectMapper = new JsonObjectMapper();
            PayloadRequestEntity payloadRequestEntity = jsonObjectMapper.getpayloadRequestEntity(paymentRequest);
            payloadRequestEntity.integrationMethod = "DLL";
            string methodName = "";
            string jsonData="";
            // Both this branch and the GIFT branch use the same transact endpoint. Because
            // END_OF_DAY is matched here first, END_OF_DAY requests take this branch whatever
            // their TransType.
            if (paymentRequest.TenderType == TenderType.END_OF_DAY || paymentRequest.TenderType == TenderType.CHECK || paymentRequest.TenderType == TenderType.INVALID || paymentRequest.TenderType == TenderType.CREDIT || paymentRequest.TenderType == TenderType.DEBIT || paymentRequest.TenderType == TenderType.EBT_CASH || paymentRequest.TenderType == TenderType.EBT_CASHBENEFIT || paymentRequest.TenderType == TenderType.EBT_FOOD || paymentRequest.TenderType == TenderType.EBT_FOODSTAMP)
            {
                methodName = "/paylink/transact.json";


            }

            else if (paymentRequest.TenderType == TenderType.GIFT)
            {
                methodName = "/paylink/transact.json";

            }
            else if (paymentRequest.TenderType == TenderType.END_OF_DAY && paymentRequest.TransType == TransType.CAPTURE)
            {
                methodName = Constanst.PAYGUARDIAN_SETTLEMENT;
            }
            else
            {
                // Reached only for tender types not matched above; the caller gets E1806 and no
                // request is posted.
                paymentRes.ResultCode = "E1806";

                paymentRes.ResultTxt = "Invalid tendertype.";
                return paymentRes;

            }

            // If serialization throws, jsonData stays empty and the request is still posted with
            // that empty JSON body.
            try
            {
                jsonData = JsonConvert.SerializeObject(payloadRequestEntity);

            }
            catch (JsonException ex)
            {
            }

            // A null host falls back to a fixed default endpoint. An empty string is not null and
            // passes through unchanged. ShowPage's https prefixing has already run, so a default
            // set here is used as written.
            if (paymentRequest.PaylinkHostName == null)
            {
                paymentRequest.PaylinkHostName = "https://pg.payments.example:8443";
            }
            logger.Info("Request to Payguardian " + jsonData);
            // processRequest takes its form fields from the instance field, not from this
            // parameter; when called from ShowPage both refer to the same object.
            PayloadResponseEntity payloadRes = processRequest(paymentRequest.PaylinkHostName, methodName, jsonData);
            // Transport and parse failures from processRequest arrive here as an entity with
            // responseCode "2", not as exceptions, and JsonObjectMapper maps that entity like any
            // other reply.
            return jsonObjectMapper.getPaymentResponse(payloadRes);

        }
        #endregion
        #region Get request Json collection
        /// <summary>
        /// Returns the request as name/value pairs read from the instance field. Tender and
        /// transaction types are rendered through string concatenation, and null fields stay null
        /// in the list. The keys match the form fields processRequest posts, except that
        /// processRequest also sends serviceFee and expirationDate.
        /// </summary>
        public List<KeyValuePair<string, string>> getRequestJson()
        {


            return new List<KeyValuePair<string, string>>
               {

                    new KeyValuePair<string, string>("username",paymentRequest.Username),
                    new KeyValuePair<string, string>("password",paymentRequest.Password),
                    new KeyValuePair<string, string>("merchantKey",paymentRequest.MerchantKey),
                    new KeyValuePair<string, string>("pnRefNum",paymentRequest.OrigRefNum),
                    new KeyValuePair<string, string>("invNum",paymentRequest.InvNum),
                    new KeyValuePair<string, string>("amount",paymentRequest.Amount),
                    new KeyValuePair<string, string>("tipAmt",paymentRequest.TipAmt),
                    new KeyValuePair<string, string>("taxAmt",paymentRequest.TaxAmt),
                    new KeyValuePair<string, string>("misc1Amt",paymentRequest.Misc1Amt),
                    new KeyValuePair<string, string>("misc2Amt",paymentRequest.Misc2Amt),
                    new KeyValuePair<string, string>("misc3Amt",paymentRequest.Misc3Amt),
                    new KeyValuePair<string, string>("customFields",paymentRequest.CustomFields),
                    new KeyValuePair<string, string>("tenderType",""+paymentRequest.TenderType),
                    new KeyValuePair<string, string>("transType",""+paymentRequest.TransType),
                    new KeyValuePair<string, string>("poNum",paymentRequest.PONum),
                    new KeyValuePair<string, string>("registerId",paymentRequest.RegisterID),
                    new KeyValuePair<string, string>("clerkId",paymentRequest.ClerkID),
                    new KeyValuePair<string, string>("convenienceFee",paymentRequest.convenienceFee),
                    new KeyValuePair<string, string>("accountNum",paymentRequest.AccountNum),
                    new KeyValuePair<string, string>("cashBackAmt",paymentRequest.CashBackAmt),
                    new KeyValuePair<string, string>("surchargeAmt",paymentRequest.SurchargeAmt),
                    new KeyValuePair<string, string>("street",paymentRequest.Street),
                    new KeyValuePair<string, string>("city",paymentRequest.City),
                    new KeyValuePair<string, string>("state",paymentRequest.State),
					new KeyValuePair<string, string>("sessionId",paymentRequest.sessionId),
                    new KeyValuePair<string, string>("zip",paymentRequest.Zip),
                    new KeyValuePair<string, string>("country",paymentRequest.Country),
                    new KeyValuePair<string, string>("phone",paymentRequest.Phone),
                    new KeyValuePair<string, string>("email",paymentRequest.Email),
                    new KeyValuePair<string, string>("extData",paymentRequest.ExtData),
                    new KeyValuePair<string, string>("authCode",paymentRequest.AuthCode),
                    new KeyValuePair<string, string>("autoSubmit",paymentRequest.AutoSubmit),
                    new KeyValuePair<string, string>("customerName",paymentRequest.CustomerName),
                    new KeyValuePair<string, string>("token",paymentRequest.Token),
                    new KeyValuePair<string, string>("headless",paymentRequest.Headless),
                    new KeyValuePair<string, string>("manualEntry",paymentRequest.ManualEntry),
                    new KeyValuePair<string, string>("softwareVendor",paymentRequest.softwareVendor),
                    new KeyValuePair<string, string>("integrationMethod",paymentRequest.integrationMethod),

               };
        }



        #endregion


        /// <summary>
        /// This is the main entry point. It normalises the host and amounts, rejects INVALID tender
        /// or transaction types, applies defaults and extra data, posts the request, and stores the
        /// mapped reply in this instance's PaymentResponse. Only a PaylinkException is turned into a
        /// result here; any other exception reaches the caller.
        /// </summary>
        public ShowPageResult ShowPage()
        {
            try
            { 
                ShowPageResponse showPageResponse = new ShowPageResponse();
                
                PaymentResponse paymentRes = new PaymentResponse();
      
                ShowPageResultCode resultCode = ShowPageResultCode.ERROR;
             
                logger.Info("Transaction start");
                if (paymentRequest.PaylinkHostName != null
                        && paymentRequest.PaylinkHostName.Length > 1)
                {
                    if (!paymentRequest.PaylinkHostName.Contains("https"))
                    {
                        paymentRequest.PaylinkHostName = "https://" + paymentRequest.PaylinkHostName;
                    }
                }

                // Each of these four amounts becomes "0" when null or empty, so all four are
                // always sent with a value; other amounts such as CashBackAmt or the misc amounts
                // keep whatever the caller set, including null.
                paymentRequest.Amount = isValidAmount(paymentRequest.Amount);
                paymentRequest.TipAmt = isValidAmount(paymentRequest.TipAmt);
                paymentRequest.TaxAmt = isValidAmount(paymentRequest.TaxAmt);
                paymentRequest.SurchargeAmt = isValidAmount(paymentRequest.SurchargeAmt);

                // Validation runs after normalisation but before any network work. The rejection
                // is stored in PaymentResponse and returned with the initial ERROR result code.
                if (paymentRequest.TenderType == TenderType.INVALID)
                {
                    paymentRes.ResultCode = "E1806";

                    paymentRes.ResultTxt = "Invalid tendertype.";
                    paymentResponse = paymentRes;

                    return new ShowPageResult(resultCode, paymentRes.ResultTxt);
                }

                // Checked only after TenderType, so a request invalid in both fields reports
                // E1806.
                if (paymentRequest.TransType == TransType.INVALID)
                {
                    paymentRes.ResultCode = "E1808";

                    paymentRes.ResultTxt = "Invalid transtype.";
                    paymentResponse = paymentRes;

                    return new ShowPageResult(resultCode, paymentRes.ResultTxt);
                }
                // An empty ExtendedSummary defaults to "TRUE" and also sets dllMode. A
                // caller-supplied ExtendedSummary leaves the request's dllMode untouched, though
                // BuildQueryStr writes dllMode=TRUE into its own string regardless.
                if (paymentRequest.ExtendedSummary == null
                        || paymentRequest.ExtendedSummary.Length < 1)
                {
                    paymentRequest.ExtendedSummary = "TRUE";
                    this.PaymentRequest.dllMode = "TRUE";
                }

                // ExtData shorter than two characters is ignored. Longer text is parsed as XML and
                // copied into typed request fields here, before BuildQueryStr and
                // MappigNewResponse, so the query string sees the copied values.
                if (paymentRequest.ExtData != null
                        && paymentRequest.ExtData.Length > 1)
                {

                    mapExtraData(paymentRequest.ExtData, paymentRequest);
                }
                // Builds the query string from the current request; the build finishes by
                // resetting isFirstParam, so each build begins with '?'.
                BuildQueryStr();
                logger.Info("Transaction start Payment Request " + paymentRequest.ToString());
                // Posts the request and maps the reply; transport and parse failures come back as
                // result code "2" rather than as exceptions.
                paymentRes = MappigNewResponse(paymentRequest);
                // A result code of "2" (also the code processRequest sets on parse or transport
                // failures) maps to ERROR, just like "1". Any code not listed leaves the result as
                // ERROR.
                switch (paymentRes.ResultCode)
                {


                    case "0":
                        resultCode = ShowPageResultCode.OK;
                        break;
                    case "1":
                        resultCode = ShowPageResultCode.ERROR;
                        break;
                    case "2":
                        resultCode = ShowPageResultCode.ERROR;
                        break;
                }

                // The caller reads the full reply detail from PaymentResponse; only ResultTxt is
                // carried in the returned ShowPageResult.
                paymentResponse = paymentRes;
                logger.Info("Transaction end Payment Response "
                        + paymentRes.ToString());
                logger.Info("Transaction end Payment Response "
                        + resultCode);
                return new ShowPageResult(resultCode, paymentRes.ResultTxt);
            }
            catch (PaylinkException e)
            {
                // The exception message becomes the result text, and PaymentResponse is not
                // updated on this path.
                return new ShowPageResult(ShowPageResultCode.ERROR, e.Message);
            }
        }

        /// <summary>
        /// Routes by tender type to the credit, gift or settlement endpoints instead of the shared
        /// transact endpoint. Unlike MappigNewResponse, it leaves integrationMethod as it is and
        /// applies no default host, so a null PaylinkHostName is passed straight to processRequest.
        /// </summary>
        private PaymentResponse processToken(PaymentRequest paymentRequest)
        {
            PaymentResponse paymentResponse = new PaymentResponse();
            JsonObjectMapper jsonObjectMapper = new JsonObjectMapper();
            PayloadRequestEntity payloadRequestEntity = jsonObjectMapper.getpayloadRequestEntity(paymentRequest);
            string methodName = "";
            string jsonData = "";
            if (paymentRequest.TenderType == TenderType.CREDIT)
            {
                methodName = Constanst.PAYGUARDIAN_CREDIT;

            }

            else if (paymentRequest.TenderType == TenderType.GIFT)
            {
                methodName = Constanst.PAYGUARDIAN_GIFT;

            }
            else if (paymentRequest.TenderType == TenderType.END_OF_DAY && paymentRequest.TransType == TransType.CAPTURE)
            {
                methodName = Constanst.PAYGUARDIAN_SETTLEMENT;
            }
            else
            {
                paymentResponse.ResultCode = "E1806";

                paymentResponse.ResultTxt = "Invalid tendertype.";
                return paymentResponse;

            }

            // A serialization failure leaves jsonData empty, as in MappigNewResponse, and the post
            // still goes ahead.
            try
            {
                jsonData = JsonConvert.SerializeObject(payloadRequestEntity);

            }
            catch (JsonException ex)
            {
            }

            logger.Info("Request to Payguardian " + jsonData);

            PayloadResponseEntity payloadRes = processRequest(paymentRequest.PaylinkHostName, methodName, jsonData);
            

            return jsonObjectMapper.getPaymentResponse(payloadRes);

        }
        /// <summary>
        /// Posts form fields built from this instance's paymentRequest field, together with
        /// jsonData, to hostname plus methodName and blocks until the reply arrives. It then maps
        /// the reply's transactionResponseDTO into a PayloadResponseEntity. Failures while posting
        /// or parsing become responseCode "2" with a description.
        /// </summary>
        private PayloadResponseEntity processRequest(String hostname,
         String methodName, String jsonData)
        {

            // When any step in the try block fails, this entity is returned with only the response
            // code and description set.
            PayloadResponseEntity response = new PayloadResponseEntity();
            HttpUtil client = HttpUtil.Instance;

            // Values come from the instance field, not from a parameter. They include the
            // credentials and the ServiceFee XML text that mapExtraData may have appended; tender
            // and transaction types are sent as their string forms.
            FormUrlEncodedContent jsonString = new FormUrlEncodedContent(new[]{
                new KeyValuePair<string, string>("username", paymentRequest.Username),
                new KeyValuePair<string, string>("serviceFee", paymentRequest.ServiceFee),
                new KeyValuePair<string, string>("convenienceFee", paymentRequest.convenienceFee),
                new KeyValuePair<string, string>("password", paymentRequest.Password),
                new KeyValuePair<string, string>("merchantKey", paymentRequest.MerchantKey),
                new KeyValuePair<string, string>("pnRefNum", paymentRequest.OrigRefNum),
                new KeyValuePair<string, string>("invNum", paymentRequest.InvNum),
                new KeyValuePair<string, string>("amount", paymentRequest.Amount),
                new KeyValuePair<string, string>("tipAmt", paymentRequest.TipAmt),
                new KeyValuePair<string, string>("taxAmt", paymentRequest.TaxAmt),
                new KeyValuePair<string, string>("misc1Amt", paymentRequest.Misc1Amt),
                new KeyValuePair<string, string>("misc2Amt", paymentRequest.Misc2Amt),
                new KeyValuePair<string, string>("misc3Amt", paymentRequest.Misc3Amt),
                new KeyValuePair<string, string>("customFields", paymentRequest.CustomFields),
                new KeyValuePair<string, string>("tenderType", "" + paymentRequest.TenderType),
                new KeyValuePair<string, string>("transType", "" + paymentRequest.TransType),

                new KeyValuePair<string, string>("poNum", paymentRequest.PONum),
                new KeyValuePair<string, string>("registerId", paymentRequest.RegisterID),
				new KeyValuePair<string, string>("sessionId", paymentRequest.sessionId),
                new KeyValuePair<string, string>("clerkId", paymentRequest.ClerkID),
                new KeyValuePair<string, string>("headless", paymentRequest.Headless),
                new KeyValuePair<string, string>("accountNum", paymentRequest.AccountNum),
                new KeyValuePair<string, string>("cashBackAmt", paymentRequest.CashBackAmt),
                new KeyValuePair<string, string>("surchargeAmt", paymentRequest.SurchargeAmt),
                new KeyValuePair<string, string>("street", paymentRequest.Street),
                new KeyValuePair<string, string>("city", paymentRequest.City),
                new KeyValuePair<string, string>("state", paymentRequest.State),
                new KeyValuePair<string, string>("zip", paymentRequest.Zip),
                new KeyValuePair<string, string>("country", paymentRequest.Country),
                new KeyValuePair<string, string>("phone", paymentRequest.Phone),
                new KeyValuePair<string, string>("email", paymentRequest.Email),
                new KeyValuePair<string, string>("extData", paymentRequest.ExtData),
                new KeyValuePair<string, string>("authCode", paymentRequest.AuthCode),
                new KeyValuePair<string, string>("autoSubmit", paymentRequest.AutoSubmit),
                 new KeyValuePair<string, string>("customerName", paymentRequest.CustomerName),
                  new KeyValuePair<string, string>("token", paymentRequest.Token),
                 new KeyValuePair<string, string>("expirationDate", paymentRequest.ExpirationDate),
                    new KeyValuePair<string, string>("softwareVendor", paymentRequest.softwareVendor),
                    new KeyValuePair<string, string>("integrationMethod", paymentRequest.integrationMethod),
                    new KeyValuePair<string, string>("manualEntry", paymentRequest.ManualEntry),
            });
            try
            {

                Task<string> result = client.invokePostService(jsonString,
                    hostname, methodName, jsonData, true);
                // Reading Result blocks until the POST finishes. A faulted task throws an
                // AggregateException here, which only the general catch handles, so that
                // exception's message becomes the description.
                string responseJson = result.Result.ToString();
                // A reply without transactionResponseDTO, or a literal null reply, leaves nothing
                // to map; the mapping call then throws NullReferenceException, which the general
                // handler turns into code "2".
                ShowPageResponse showPageResponse = (ShowPageResponse)JsonConvert.DeserializeObject(responseJson,
                    typeof(ShowPageResponse));
                 response = MappingResponseEnity(showPageResponse.paymentResponse);

                
            }
            catch (JsonSerializationException serEx)
            {
                // JsonSerializationException derives from JsonException, so this handler has to
                // stay before the JsonException one, and both before the Exception handler, for
                // the message-carrying description to be used.
                response.responseCode = "2";
                response.responseDescription = "Could not parse response." + serEx.Message;

            }
            catch (JsonException ex)
            {
                // Other Json.NET errors report fixed text without the exception message.
                response.responseCode = "2";
                response.responseDescription = "Could not parse response.";

            }
            catch (Exception ex)
            {
                // Transport failures and null-reply faults end here, with the exception's own
                // message as the description.
                response.responseCode = "2";
                response.responseDescription = ex.Message;
            }
            

            return response;

        }
        /// <summary>
        /// Copies the reply's PaymentResponse into a PayloadResponseEntity field by field. Several
        /// targets are assigned twice and the later assignment wins: remainingAmount ends as
        /// RemainingBalance, receiptTagData as ExtData's string or "", and internalMessage as
        /// InternalMessage.
        /// </summary>
        private PayloadResponseEntity MappingResponseEnity(PaymentResponse paymentResponse)
        {
            PayloadResponseEntity payloadResponseEntity = new PayloadResponseEntity();
            payloadResponseEntity.authorizationCode = paymentResponse.AuthCode;

            payloadResponseEntity.tenderType = paymentResponse.tenderType;
            payloadResponseEntity.authorizedAmount = paymentResponse.ApprovedAmount;
            payloadResponseEntity.AVSMessage = paymentResponse.AVSMessage;


            payloadResponseEntity.AVSResult = paymentResponse.AvsResponse;
            payloadResponseEntity.cardType = paymentResponse.CardType;
            payloadResponseEntity.cashBackAmt = paymentResponse.CashBackAmount;
            payloadResponseEntity.tipAmount = paymentResponse.TipAmount;
            payloadResponseEntity.chipCardAID = paymentResponse.chipCardAID;
            payloadResponseEntity.CVMessage = paymentResponse.CVMessage;
            payloadResponseEntity.CVResult = paymentResponse.CvResponse;
            payloadResponseEntity.entryMethod = paymentResponse.entryMethod;
            payloadResponseEntity.expirationDate = paymentResponse.ExpirationDate;
            payloadResponseEntity.gatewayMessage = paymentResponse.GatewayMessage;
            payloadResponseEntity.gatewayResult = paymentResponse.GatewayResult;
            payloadResponseEntity.gatewayTransID = paymentResponse.HostCode;
            payloadResponseEntity.internalMessage = paymentResponse.HostResponse;
            payloadResponseEntity.isCommercialCard = paymentResponse.IsCommercialCard.ToString();
            payloadResponseEntity.isoCountryCode = paymentResponse.IsoCountryCode;
            payloadResponseEntity.isoCurrencyCode = paymentResponse.IsoCurrencyCode;
            payloadResponseEntity.isoRequestDate = paymentResponse.IsoRequestDate;
            payloadResponseEntity.issuerTagData = paymentResponse.issuerTagData;
            payloadResponseEntity.maskedPan = paymentResponse.BogusAccountNumber;
            payloadResponseEntity.receiptTagData = paymentResponse.receiptTagData;
            payloadResponseEntity.referenceNumber = paymentResponse.RefNum;
            payloadResponseEntity.remainingAmount = paymentResponse.RemainingAmount;
            payloadResponseEntity.responseCode = paymentResponse.ResultCode;
            payloadResponseEntity.responseDescription = paymentResponse.ResultTxt;
            payloadResponseEntity.token = paymentResponse.Token;
            payloadResponseEntity.CustomerAccountCode = paymentResponse.CustomerAccountCode;
            payloadResponseEntity.CustomerAccountCode = paymentResponse.CustomerAccountCode;
            payloadResponseEntity.tokenResponse = paymentResponse.tokenResponse;
            payloadResponseEntity.entryMode = paymentResponse.entryMode;
            payloadResponseEntity.InvNum = paymentResponse.InvNum;
            payloadResponseEntity.remainingAmount = paymentResponse.RemainingBalance;
            // Overwrites the receiptTagData copied earlier; a null ExtData gives an empty string
            // rather than null.
            if (paymentResponse.ExtData != null)
            {
                payloadResponseEntity.receiptTagData = paymentResponse.ExtData.ToString();
            }
            else
            {
                payloadResponseEntity.receiptTagData = "";
            }

            payloadResponseEntity.networkTerminalId = paymentResponse.NetworkTerminalId;
            payloadResponseEntity.networkReferenceNumber = paymentResponse.NetworkReferenceNumber;
            payloadResponseEntity.merchantCategoryCode = paymentResponse.MerchantCategoryCode;
            payloadResponseEntity.networkMerchantId = paymentResponse.NetworkMerchantId;
            // Writes back onto the source response rather than the entity, setting its Timestamp
            // to IsoRequestDate.
            paymentResponse.Timestamp = paymentResponse.IsoRequestDate;
            payloadResponseEntity.internalMessage = paymentResponse.InternalMessage;
            payloadResponseEntity.extData = paymentResponse.ExtData;
            payloadResponseEntity.serviceFeeResult = paymentResponse.serviceFeeResult;
            payloadResponseEntity.originalAmount = paymentResponse.SubmittedAmount;
            // Card class, modifier and holder name are copied only when present, so a null in the
            // reply leaves the entity's own initial value for these three.
            if (paymentResponse.CardClass != null)
            {
                payloadResponseEntity.cardClass = paymentResponse.CardClass;
            }
            if (paymentResponse.CardModifier != null)
            {
                payloadResponseEntity.cardModifier = paymentResponse.CardModifier;
            }

            if (paymentResponse.CardHolderName != null)
            {
                payloadResponseEntity.cardHolderName = paymentResponse.CardHolderName;
            }
            return payloadResponseEntity;

        }

        /// <summary>
        /// Parses the ExtData fragment and copies the recognised values into paymentRequest. The
        /// text is wrapped in an ExtData root so that several sibling elements parse as one
        /// document, e.g.
        /// "&lt;Partial&gt;t&lt;/Partial&gt;&lt;HealthCareAmt&gt;5&lt;/HealthCareAmt&gt;".
        /// Malformed XML makes the method return with the request unchanged.
        /// </summary>
        public void mapExtraData(String extraData, PaymentRequest paymentRequest)
        {
            String value = "";
            XmlDocument doc = new XmlDocument();
            // With no resolver set, external entities or DTDs referenced from the fragment are not
            // fetched during LoadXml.
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml("<ExtData>" + extraData + "</ExtData>");

            }
            catch (Exception e) { return; }
            XmlNode node = doc.SelectSingleNode("ExtData/Partial");
            if (node != null)
            {
                // The whole text is compared after upper-casing, so "t" and "T" give "true", while
                // "true", " T" or any other text gives "false".
                if (node.InnerText.ToString().ToUpper().Equals("T"))
                {
                    paymentRequest.Partial = "true";
                }
                else
                {
                    paymentRequest.Partial = "false";
                }
            }
            // Each ServiceFee child found is appended as its own element, with trimmed text, to
            // whatever ServiceFee already holds; a null starting value acts as empty. For example,
            // ID 7 and Amount 1.00 add "<ServiceFeeID>7</ServiceFeeID><Amount>1.00</Amount>".
            // Calling this twice on one request repeats the elements.
            node = doc.SelectSingleNode("ExtData/ServiceFee/ServiceFeeID");
            if (node != null)
            {

                value = node.InnerText != null ? node.InnerText.Trim() : "false";
                paymentRequest.ServiceFee = paymentRequest.ServiceFee + "<ServiceFeeID>" + value + "</ServiceFeeID>";
            }
            node = doc.SelectSingleNode("ExtData/ServiceFee/Amount");
            if (node != null)
            {
                value = node.InnerText != null ? node.InnerText.Trim() : "false";
                paymentRequest.ServiceFee = paymentRequest.ServiceFee + "<Amount>" + value + "</Amount>";

            }
            node = doc.SelectSingleNode("ExtData/ServiceFee/ServiceUser");
            if (node != null)
            {
                value = node.InnerText != null ? node.InnerText.Trim() : "false";
                paymentRequest.ServiceFee = paymentRequest.ServiceFee + "<ServiceUser>" + value + "</ServiceUser>";

            }
            node = doc.SelectSingleNode("ExtData/ServiceFee/ServicePassword");
            if (node != null)
            {
                value = node.InnerText != null ? node.InnerText.Trim() : "false";
                paymentRequest.ServiceFee = paymentRequest.ServiceFee + "<ServicePassword>" + value + "</ServicePassword>";

            }
            // Transit, prescription, vision, dental, clinic and IIAS values are read only when
            // HealthCareAmt is present; without it they stay untouched even if supplied. Empty
            // amounts become "0" through isValidAmount.
            node = doc.SelectSingleNode("ExtData/HealthCareAmt");
            if (node != null)
            {
                paymentRequest.healthCareAmt = isValidAmount(node.InnerText.ToString());
                node = doc.SelectSingleNode("ExtData/TransitAmt");
                if (node != null)
                {
                    paymentRequest.transitAmt = isValidAmount(node.InnerText.ToString());
                }
                node = doc.SelectSingleNode("ExtData/PrescriptionAmt");
                if (node != null)
                {
                    paymentRequest.prescriptionAmt = isValidAmount(node.InnerText.ToString());
                }
                node = doc.SelectSingleNode("ExtData/VisionAmt");
                if (node != null)
                {
                    paymentRequest.visionAmt = isValidAmount(node.InnerText.ToString());
                }
                node = doc.SelectSingleNode("ExtData/DentalAmt");
                if (node != null)
                {
                    paymentRequest.dentalAmt = isValidAmount(node.InnerText.ToString());
                }
                node = doc.SelectSingleNode("ExtData/ClinicAmt");
                if (node != null)
                {
                    paymentRequest.clinicAmt = isValidAmount(node.InnerText.ToString());
                }
                node = doc.SelectSingleNode("ExtData/IsQualifiedIIAS");
                if (node != null)
                {
                    paymentRequest.isQualifiedIIAS = node.InnerText != null ? node.InnerText.Trim() : "false";
                }
            }
            /* Lodging start */
            node = doc.SelectSingleNode("ExtData/LodgingChargeType");
            // Lodging fields are read only when LodgingChargeType is present. The charge type,
            // room number and amount fields go through isValidAmount, so an empty element gives
            // "0". Folio, dates, duration, program type and item count keep their trimmed text.
            if (node != null)
            {
                paymentRequest.lodgingChargeType = isValidAmount(node.InnerText.ToString());
                node = doc.SelectSingleNode("ExtData/RoomNumber");
                if (node != null)
                {
                    paymentRequest.roomNumber = isValidAmount(node.InnerText.ToString());
                }
                node = doc.SelectSingleNode("ExtData/FolioNumber");
                if (node != null)
                {
                    paymentRequest.folioNumber = node.InnerText != null ? node.InnerText.Trim() : "";
                }
                node = doc.SelectSingleNode("ExtData/RoomRateAmount");
                if (node != null)
                {
                    paymentRequest.roomRateAmount = isValidAmount(node.InnerText.ToString());
                }
                node = doc.SelectSingleNode("ExtData/RoomTaxAmount");
                if (node != null)
                {
                    paymentRequest.roomTaxAmount = isValidAmount(node.InnerText.ToString());
                }
                node = doc.SelectSingleNode("ExtData/CheckInDate");
                if (node != null)
                {
                    paymentRequest.checkInDate = node.InnerText != null ? node.InnerText.Trim() : "";
                }
                node = doc.SelectSingleNode("ExtData/CheckOutDate");
                if (node != null)
                {
                    paymentRequest.checkOutDate = node.InnerText != null ? node.InnerText.Trim() : "";
                }
                node = doc.SelectSingleNode("ExtData/StayDuration");
                if (node != null)
                {
                    paymentRequest.stayDuration = node.InnerText != null ? node.InnerText.Trim() : "";
                }
                node = doc.SelectSingleNode("ExtData/DepartureAdjAmount");
                if (node != null)
                {
                    paymentRequest.departureAdjAmount = isValidAmount(node.InnerText.ToString());
                }
                node = doc.SelectSingleNode("ExtData/SpecialProgramType");
                if (node != null)
                {
                    paymentRequest.specialProgramType = node.InnerText != null ? node.InnerText.Trim() : "";
                }
                node = doc.SelectSingleNode("ExtData/LodgingItemCount");
                if (node != null)
                {
                    paymentRequest.lodgingItemCount = node.InnerText != null ? node.InnerText.Trim() : "";
                }
                // Reset before collecting, so only items from this ExtData are sent. Each
                // LodgingItem's inner XML is rewrapped in its own element in document order; two
                // items a and b give "<LodgingItem>a</LodgingItem><LodgingItem>b</LodgingItem>".
                paymentRequest.lodgingItemRest = "";

                XmlNodeList nodeList = doc.SelectNodes("ExtData/LodgingItem");
                if (nodeList != null)
                {
                    foreach (XmlNode lodgingItemNode in nodeList)
                    {
                        paymentRequest.lodgingItemRest += "<LodgingItem>";
                        paymentRequest.lodgingItemRest += lodgingItemNode.InnerXml;
                        paymentRequest.lodgingItemRest += "</LodgingItem>";
                    }
                }
            }
            /* Lodging end */

        }

        /// <summary>
        /// Returns ZERO for null or empty text and returns any other input unchanged; whitespace
        /// and non-numeric text are not checked. For example "" gives "0", while "12.50" and " "
        /// come back as they are.
        /// </summary>
        public string isValidAmount(string amount)
        {
            if ((amount == null) || string.IsNullOrEmpty(amount))
            {
                return ZERO;
            }

            return amount;
        }

        /// <summary>
        /// Trims the value and returns "" for null or whitespace-only input. AppendQueryField calls
        /// this after its own emptiness check, so a value made only of spaces is still written, as
        /// an empty parameter such as "name=".
        /// </summary>
        private static string inputNullCheck(string inputString)
        {
           
            if (inputString != null
                    && inputString.Trim().Length > 0) {

                return inputString.Trim();
            }

            return "";


        }
       
        #region Building querystring
        /// <summary>
        /// True once a field has been written to the query string being built. It decides between
        /// '?' and '&amp;' and is reset at the end of BuildQueryStr.
        /// </summary>
        private bool isFirstParam = false;

        /// <summary>
        /// Null or empty values are skipped; anything else is appended as name=value, with the
        /// value trimmed and URL-encoded. Example: username "bob", password null and merchantKey "k
        /// 1" give "?username=bob&amp;merchantKey=k+1".
        /// </summary>
        private void AppendQueryField(StringBuilder sb,
                string paramName, string paramVal)
        {

            // if data is not null append it to the string.
            if (paramVal != null && paramVal.Length > 0)
            {

                if (isFirstParam)
                {
                    sb.Append("&" + paramName + "="
                            + HttpUtility.UrlEncode(inputNullCheck(paramVal)));
                }
                else
                {
                    isFirstParam = true;
                    sb.Append("?" + paramName + "="
                            + HttpUtility.UrlEncode(inputNullCheck(paramVal)));
                }
            }

        }
        /// <summary>
        /// Public, static and not readonly, so assigning it anywhere changes the value for every
        /// instance.
        /// </summary>
        public static String NULL = "null";

        /// <summary>
        /// The text isValidAmount substitutes for empty amounts; because it is a mutable static,
        /// changing it changes that default everywhere.
        /// </summary>
        public static String ZERO = "0";

        /// <summary>
        /// Joins the request fields, in the fixed order below, into a '?'-led, '&amp;'-separated
        /// query string and skips empty values. dllMode is always written as TRUE.
        /// </summary>
        private String BuildQueryStr()
        {
            StringBuilder URLBuffer = new StringBuilder();

            AppendQueryField(URLBuffer, "username",
                    paymentRequest.Username);
            AppendQueryField(URLBuffer, "password",
                    paymentRequest.Password);
            AppendQueryField(URLBuffer, "merchantKey",
                    paymentRequest.MerchantKey);
            AppendQueryField(URLBuffer, "pnRefNum",
                    paymentRequest.OrigRefNum);
            AppendQueryField(URLBuffer, "partial",
                    paymentRequest.Partial);
            AppendQueryField(URLBuffer, "invNum",
                    paymentRequest.InvNum);
            AppendQueryField(URLBuffer, "amount",
                    paymentRequest.Amount);
            AppendQueryField(URLBuffer, "tipAmt",
                    paymentRequest.TipAmt);
            AppendQueryField(URLBuffer, "taxAmt",
                    paymentRequest.TaxAmt);
            AppendQueryField(URLBuffer, "misc1Am",
                    paymentRequest.Misc1Amt);
            AppendQueryField(URLBuffer, "misc2Amt",
                    paymentRequest.Misc2Amt);
            AppendQueryField(URLBuffer, "misc3Amt",
                    paymentRequest.Misc3Amt);

            AppendQueryField(URLBuffer, "tenderType",
                    "" + paymentRequest.TenderType);
            AppendQueryField(URLBuffer, "transType",
                    "" + paymentRequest.TransType);
            AppendQueryField(URLBuffer, "poNum",
                    paymentRequest.PONum);
            AppendQueryField(URLBuffer, "registerId",
                    paymentRequest.RegisterID);
            AppendQueryField(URLBuffer, "clerkId",
                    paymentRequest.ClerkID);
            AppendQueryField(URLBuffer, "accountNum",
                    paymentRequest.AccountNum);
            AppendQueryField(URLBuffer, "cashBackAmt",
                    paymentRequest.CashBackAmt);
            AppendQueryField(URLBuffer, "surchargeAmt",
                    paymentRequest.SurchargeAmt);
            AppendQueryField(URLBuffer, "street",
                    paymentRequest.Street);
            AppendQueryField(URLBuffer, "city",
                    paymentRequest.City);
            AppendQueryField(URLBuffer, "state",
                    paymentRequest.State);
            AppendQueryField(URLBuffer, "zip",
                    paymentRequest.Zip);
            AppendQueryField(URLBuffer, "country",
                    paymentRequest.Country);
            AppendQueryField(URLBuffer, "phone",
                    paymentRequest.Phone);
            AppendQueryField(URLBuffer, "email",
                    paymentRequest.Email);


            AppendQueryField(URLBuffer, "authCode",
                    paymentRequest.AuthCode);
            AppendQueryField(URLBuffer, "autoSubmit",
                    paymentRequest.AutoSubmit);
            AppendQueryField(URLBuffer, "customerName",
                    paymentRequest.CustomerName);
            AppendQueryField(URLBuffer, "token",
                    paymentRequest.Token);
            AppendQueryField(URLBuffer, "expirationDate", paymentRequest.ExpirationDate);
            // Written unconditionally, independent of the request's dllMode that ShowPage may have
            // set.
            AppendQueryField(URLBuffer, "dllMode", "TRUE");
            AppendQueryField(URLBuffer, "sessionId", paymentRequest.sessionId);
            AppendQueryField(URLBuffer, "track1", paymentRequest.track1);
            AppendQueryField(URLBuffer, "track2", paymentRequest.track2);
            AppendQueryField(URLBuffer, "healthCareAmt", paymentRequest.healthCareAmt);
            AppendQueryField(URLBuffer, "transitAmt", paymentRequest.transitAmt);
            AppendQueryField(URLBuffer, "prescriptionAmt", paymentRequest.prescriptionAmt);
            AppendQueryField(URLBuffer, "visionAmt", paymentRequest.visionAmt);
            AppendQueryField(URLBuffer, "dentalAmt", paymentRequest.dentalAmt);
            AppendQueryField(URLBuffer, "clinicAmt", paymentRequest.clinicAmt);
            AppendQueryField(URLBuffer, "isQualifiedIIAS", paymentRequest.isQualifiedIIAS);
            AppendQueryField(URLBuffer, "roomNumber", paymentRequest.roomNumber);
            AppendQueryField(URLBuffer, "folioNumber", paymentRequest.folioNumber);
            AppendQueryField(URLBuffer, "roomRateAmount", paymentRequest.roomRateAmount);
            AppendQueryField(URLBuffer, "roomTaxAmount", paymentRequest.roomTaxAmount);
            AppendQueryField(URLBuffer, "lodgingChargeType", paymentRequest.lodgingChargeType);
            AppendQueryField(URLBuffer, "checkOutDate", paymentRequest.checkOutDate);
            AppendQueryField(URLBuffer, "stayDuration", paymentRequest.stayDuration);
            AppendQueryField(URLBuffer, "departureAdjAmount", paymentRequest.departureAdjAmount);
            AppendQueryField(URLBuffer, "specialProgramType", paymentRequest.specialProgramType);
            AppendQueryField(URLBuffer, "lodgingItemCount", paymentRequest.lodgingItemCount);
            AppendQueryField(URLBuffer, "checkInDate", paymentRequest.checkInDate);
            // Carries the rewrapped LodgingItem XML collected by mapExtraData, URL-encoded like
            // every other value.
            AppendQueryField(URLBuffer, "lodgingItem", paymentRequest.lodgingItemRest);
            //Assign false for next hit or transaction
            isFirstParam = false;
            // isFirstParam was cleared just above, so the next build starts again with '?'.
            return URLBuffer.ToString();
        }


        #endregion
    }
}
