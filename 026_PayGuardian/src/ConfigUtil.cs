/*
 * Defines a flat set of string constants that serve as field names, so the rest of the program can
 * spell each key from one place instead of repeating literals. The first group uses camelCase
 * values grouped by topic: credentials, transaction fields, card data, health care amounts,
 * lodging details and session settings. The second group, whose member names end in _ExtData,
 * holds PascalCase strings; most of them repeat a camelCase key in the first group with its first
 * letter capitalised. Nothing here holds state or runs code, so no call order applies.
 */
namespace PayGuardian
{
    /// <summary>
    /// The class has no access modifier, so it is internal and only code in the same assembly can
    /// see it. Each member is a const, so its value is copied into every use when that code is
    /// compiled. After changing a value, rebuild everything that reads it, or the old text will
    /// still be used.
    /// </summary>
    class ConfigUtil
    {
        /// <summary>
        /// These three keys carry the login name, password and merchant key, kept separate from the
        /// per-transaction fields below.
        /// </summary>
        public const string PAYGUARDIAN_USER_NAME = "username";
        public const string PAYGUARDIAN_PASSWORD = "password";
        public const string PAYGUARDIAN_MERCHANT_KEY = "merchantKey";

        /// <summary>
        /// These keys name the fields of one transaction request: amounts, identifiers, tender and
        /// transaction type, clerk and register, and the billing address and contact details.
        /// </summary>
        public const string PAYGUARDIAN_PN_REF_NUMBER = "pnRefNum";
        public const string PAYGUARDIAN_PARTIAL = "partial";
        public const string PAYGUARDIAN_INV_NUM = "invNum";
        public const string PAYGUARDIAN_AMOUNT = "amount";
        public const string PAYGUARDIAN_TIP_AMOUNT = "tipAmt";
        public const string PAYGUARDIAN_TAX_AMOUNT = "taxAmt";
        public const string PAYGUARDIAN_SHIPPING_AMOUNT = "shippingAmt";
        public const string PAYGUARDIAN_CONVENICE_FREE = "convenienceFee";
        public const string PAYGUARDIAN_MISC1_AMOUNT = "misc1Am";
        public const string PAYGUARDIAN_MISC2_AMOUNT = "misc2Amt";
        public const string PAYGUARDIAN_MISC3_AMOUNT = "misc3Amt";
        public const string PAYGUARDIAN_ACUSTOM_FIELDS = "customFields";
        public const string PAYGUARDIAN_TENDER_TYPE = "tenderType";
        public const string PAYGUARDIAN_TRANS_TYPE = "transType";
        public const string PAYGUARDIAN_PO_NUM = "poNum";
        public const string PAYGUARDIAN_REGISTER_ID = "registerId";
        public const string PAYGUARDIAN_CLEARK_ID = "clerkId";
        public const string PAYGUARDIAN_SERVER_ID = "serverId";
        public const string PAYGUARDIAN_ACCOUNT_NUM = "accountNum";
        public const string PAYGUARDIAN_CASH_BACK_AMUNT = "cashBackAmt";
        public const string PAYGUARDIAN_SURECHARGE_AMOUNT = "surchargeAmt";
        public const string PAYGUARDIAN_STREET = "street";
        public const string PAYGUARDIAN_CITY = "city";
        public const string PAYGUARDIAN_STATE = "state";
        public const string PAYGUARDIAN_ZIP = "zip";
        public const string PAYGUARDIAN_COUNTRY = "country";
        public const string PAYGUARDIAN_PHONE = "phone";
        public const string PAYGUARDIAN_EMAIL = "email";

        /// <summary>
        /// These keys name the extended-data block and the authorisation code.
        /// </summary>
        public const string PAYGUARDIAN_EXT_DATA = "extData";
        public const string PAYGUARDIAN_AUTH_CODE = "authCode";

        /// <summary>
        /// These keys name three options: automatic submission, the customer name and an extended
        /// summary.
        /// </summary>
        public const string PAYGUARDIAN_AUTO_SUBMIT = "autoSubmit";
        public const string PAYGUARDIAN_CUSTOMER_NAME = "customerName";
        public const string PAYGUARDIAN_EXTENDED_SUMMARY = "extendedSummary";

        /// <summary>
        /// These keys name the card inputs: a token, the two track fields and the expiration date.
        /// </summary>
        public const string PAYGUARDIAN_TOKEN = "token";
        public const string PAYGUARDIAN_TRACK1 = "track1";
        public const string PAYGUARDIAN_TRACK2 = "track2";
        public const string PAYGUARDIAN_EXPIRATION_DATE = "expirationDate";

        /// <summary>
        /// Each health care key here has a counterpart among the _ExtData names below, which
        /// differs only in its first letter. For example, "healthCareAmt" pairs with
        /// "HealthCareAmt".
        /// </summary>
        public const string PAYGUARDIAN_HEALTH_CARE_AMOUNT = "healthCareAmt";
        public const string PAYGUARDIAN_TRAINSIT_AMOUNT = "transitAmt";
        public const string PAYGUARDIAN_PRESERIPTION_AMOUNT = "prescriptionAmt";
        public const string PAYGUARDIAN_VISION_AMOUNT = "visionAmt";
        public const string PAYGUARDIAN_DENTAL_AMOUNT = "dentalAmt";
        public const string PAYGUARDIAN_CLINIC_AMOUNT = "clinicAmt";
        public const string PAYGUARDIAN_IS_QALIFIED_IAS = "isQualifiedIIAS";

        /// <summary>
        /// These keys name the lodging details. They line up one for one with the lodging _ExtData
        /// names below.
        /// </summary>
        public const string PAYGUARDIAN_EXTRA_DATE = "extraData";
        public const string PAYGUARDIAN_ROOM_NUMBER = "roomNumber";
        public const string PAYGUARDIAN_FOLIO_NUMBER = "folioNumber";
        public const string PAYGUARDIAN_ROOM_RATE_AMOUNT = "roomRateAmount";
        public const string PAYGUARDIAN_ROOM_TAX_AMOUNT = "roomTaxAmount";
        public const string PAYGUARDIAN_LOGING_CHARGER_TYPE = "lodgingChargeType";
        public const string PAYGUARDIAN_CHECK_OUT_DATE = "checkOutDate";
        public const string PAYGUARDIAN_STAY_DURATION = "stayDuration";
        public const string PAYGUARDIAN_DEPARTURED_ADJ_AMOUNT = "departureAdjAmount";
        public const string PAYGUARDIAN_SPECIAL_PROGRAM_TYPE = "specialProgramType";
        public const string PAYGUARDIAN_LODGING_ITEM_COUNT = "lodgingItemCount";
        public const string PAYGUARDIAN_CHECK_IN_DATE = "checkInDate";
        public const string PAYGUARDIAN_LODGING_ITEMS = "lodgingItem";

        /// <summary>
        /// These keys name the DLL mode and session id settings, which have no _ExtData
        /// counterpart.
        /// </summary>
        public const string PAYGUARDIAN_DLL_MODE = "dllMode";
        public const string PAYGUARDIAN_SESSION_ID = "sessionId";

        /// <summary>
        /// These PascalCase names differ from their camelCase keys only in case. A case-sensitive
        /// comparison, which is the default for C# string equality, treats the two spellings as
        /// different keys.
        /// </summary>
        public const string HealthCareAmt_ExtData = "HealthCareAmt";
        public const string TransitAmt_ExtData = "TransitAmt";
        public const string PrescriptionAmt_ExtData = "PrescriptionAmt";
        public const string VisionAmt_ExtData = "VisionAmt";
        public const string DentalAmt_ExtData = "DentalAmt";
        public const string ClinicAmt_ExtData = "ClinicAmt";
        public const string IsQualifiedIIAS_ExtData = "IsQualifiedIIAS";
        public const string RoomNumber_ExtData = "RoomNumber";
        public const string RoomRateAmount_ExtData = "RoomRateAmount";
        public const string FolioNumber_ExtData = "FolioNumber";
        public const string RoomTaxAmount_ExtData = "RoomTaxAmount";
        public const string LodgingChargeType_ExtData = "LodgingChargeType";
        public const string CheckOutDate_ExtData = "CheckOutDate";
        public const string StayDuration_ExtData = "StayDuration";
        public const string DepartureAdjAmount_ExtData = "DepartureAdjAmount";
        public const string SpecialProgramType_ExtData = "SpecialProgramType";
        public const string LodgingItemCount_ExtData = "LodgingItemCount";
        public const string CheckInDate_ExtData = "CheckInDate";
        /// <summary>
        /// Code, type and amount for a single lodging item have their own names here and no
        /// matching camelCase key above.
        /// </summary>
        public const string LodgingItemCode_ExtData = "LodgingItemCode";
        public const string LodgingItemType_ExtData = "LodgingItemType";
        public const string LodgingItemAmount_ExtData = "LodgingItemAmount";
        /// <summary>
        /// This value, "LodgingItem", differs from PAYGUARDIAN_LODGING_ITEMS ("lodgingItem") only
        /// in its first letter.
        /// </summary>
        public const string LodgingItemRest_ExtData = "LodgingItem";
    }


}
