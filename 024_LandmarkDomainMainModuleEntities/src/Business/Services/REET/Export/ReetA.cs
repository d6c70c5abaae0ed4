/*
 * Builds the XML-serializable REETA affidavit and fills its parcel list and county worksheet from
 * a Document. UpdateWorksheets first stores the settings retriever and jurisdiction list on this
 * instance. It then walks the document's legals: each becomes an affidavit parcel, and each that
 * has a matching fee also becomes a worksheet parcel whose state and local tax are rounded by
 * RoundData. After the loop it makes the worksheet percentages add up to 100, copies the county
 * amounts and writes the header totals. RoundData reads the retriever that UpdateWorksheets
 * stores, so it needs that call first.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Domain.MainModule.Entities.Business.Services.REET.Export
{

/// <summary>
/// Serialized as a root element with no namespace; the nested affidavit classes below supply its
/// child elements.
/// </summary>
[XmlTypeAttribute(AnonymousType=true)]
[XmlRootAttribute(Namespace = "", IsNullable = false)] 
public class REETA {

    private REETAAFFIDAVIT aFFIDAVITField;

	/// <summary>
	/// UpdateWorksheets writes through this property without creating it, so the caller must set it
	/// before that call.
	/// </summary>
	public REETAAFFIDAVIT AFFIDAVIT {
        get {
            return this.aFFIDAVITField;
        }
        set {
            this.aFFIDAVITField = value;
        }
    }
    /// <summary>
    /// Null until UpdateWorksheets assigns it; nothing else in this class sets it.
    /// </summary>
    Landmark.Domain.MainModule.Entities.Setting.Retriever _retriever;
	private Landmark.Domain.MainModule.Entities.Setting.Retriever Setting
	{
		get
		{
			return _retriever;
		}
	}

	/// <summary>
	/// Rule 0 and any unknown value round half to even, and rule 1 rounds half away from zero; for
	/// example 2.345 at two places gives 2.34 under rule 0 and 2.35 under rule 1.
	/// </summary>
	public decimal RoundData(decimal value, int decimalPlaces = 2)
	{
		// Setting returns the stored retriever, which is null if UpdateWorksheets has not run yet.
		switch (Setting.FeeCalculationRoundingRule)
		{
			case 0:
				return Math.Round(value, decimalPlaces, MidpointRounding.ToEven);
			case 1:
				return Math.Round(value, decimalPlaces, MidpointRounding.AwayFromZero);
			default:
				return Math.Round(value, decimalPlaces, MidpointRounding.ToEven);
		}
	}

	/// <summary>
	/// Holds the jurisdictions passed to UpdateWorksheets, which it searches for each parcel's
	/// county name and location code.
	/// </summary>
	List<Jurisdiction> _jurisidictions;
	private List<Jurisdiction> Jurisdictions
	{
		get
		{
			return _jurisidictions;
		}
	}
	/// <summary>
	/// Fills the reeta argument, which need not be this instance, while the retriever and
	/// jurisdictions are stored on this instance for RoundData and the jurisdiction lookup. Without
	/// legals, only the worksheet header fields and the two flags are written.
	/// </summary>
	public void UpdateWorksheets(REETA reeta, Document doc, string legalDesc, Landmark.Domain.MainModule.Entities.Setting.Retriever retriever, List<Jurisdiction> jurisdictions)
	{
		_retriever = retriever;
		_jurisidictions = jurisdictions;
		// A fresh worksheet replaces any earlier one, so calling this again does not keep rows
		// from a previous run.
		REETAAFFIDAVITCOUNTY_WORKSHEET reetaCntWorksheet = new REETAAFFIDAVITCOUNTY_WORKSHEET();
		reeta.AFFIDAVIT.COUNTY_WORKSHEET = reetaCntWorksheet;
		// The two boolean flags are written as the lowercase strings "true" and "false".
		reeta.AFFIDAVIT.PREDOMINANT_USE = doc.ETAX_TaxPredominantUse ? "true" : "false";
		reeta.AFFIDAVIT.MULTI_LOC = doc.ETAX_TaxMultiLoc ? "true" : "false";
		// These totals build up across all legals and stay 0 when the document has none.
		decimal TOTAL_TAX_STATE = 0;
		decimal TOTAL_TAX_LOCAL = 0;
		// When there are no legals, PARCEL and the worksheet row arrays are left unset.
		if (doc.MultiLegals != null && doc.MultiLegals.Count > 0)
		{
			List <REETAAFFIDAVITPARCEL > aFFIDAVITPARCEL = new List<REETAAFFIDAVITPARCEL>();
			List<REETAAFFIDAVITCOUNTY_WORKSHEETCOUNTY_WORKSHEET_PARCELS> countyWorksheetParcels = new List<REETAAFFIDAVITCOUNTY_WORKSHEETCOUNTY_WORKSHEET_PARCELS>();
			List<REETAAFFIDAVITCOUNTY_WORKSHEETCOUNTY_WORKSHEET_COUNTY_AMOUNTS> countyWorkshetAmounts = new List<REETAAFFIDAVITCOUNTY_WORKSHEETCOUNTY_WORKSHEET_COUNTY_AMOUNTS>();
			foreach (DocumentLegal mLegal in doc.MultiLegals)
			{
				// Every parcel gets the same legalDesc. A Period that is blank or trims to "0"
				// becomes "0.01", so " 0 " turns into "0.01"; any other Period is kept as given,
				// without trimming.
				REETAAFFIDAVITPARCEL parcel = new REETAAFFIDAVITPARCEL()
				{
					NUMBER = mLegal.ParcelId,
					ASSESSED_VALUE = (mLegal.Period.NullSafeTrim() == "" || mLegal.Period.NullSafeTrim() == "0")? "0.01" : mLegal.Period,
					PERSONAL_PROPERTY = mLegal.PERSONAL_PROPERTY_FLAG.ToString().ToLower(),
					LEGAL_DESC = legalDesc
				};
				aFFIDAVITPARCEL.Add(parcel);
				// This is added for every legal, whether or not a matching fee is found below.
				TOTAL_TAX_STATE += mLegal.GetReetStep3StateReetTax(doc.TotalTaxableSellingPrice);

				// Legals with no matching fee still get an affidavit parcel, but get no worksheet
				// row and add no fee-based tax.
				var fee = doc.DocumentFees.FirstOrDefault(t => t.MatchLegal(mLegal));

				//We will add Parcels now
				if (fee != null)
				{
					// Both stay 0 when the matching disbursement is missing.
					decimal localTax = 0;
					decimal stateTax = 0;
					// Variable names are compared trimmed and lowercased, and the overridden
					// amount is used directly as the state tax.
					var disbursement = fee.DocumentFeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToLower() == "statecip1");
					if (disbursement != null)
					{
                        stateTax = RoundData(disbursement.OverridenAmount);
                    }

					// The city rate is read as a percentage of the legal's taxable selling price;
					// for example, 200000 at a rate of 1.5 gives 200000 × 1.5 / 100 = 3000.00.
					disbursement = fee.DocumentFeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToLower() == "citytaxrate");
					if (disbursement != null)
					{
                        localTax = RoundData(mLegal.GetReetStep3TaxableSellingPrice() * disbursement.OverridenAmount / 100.0M);
                    }

                    // The code match ignores case and surrounding spaces. If nothing matches,
                    // COUNTY_NAME and LOC_CODE stay null and are left out of the XML.
                    var jurisdiction = Jurisdictions.FirstOrDefault(t => t.Code.NullSafeTrimToLower() == mLegal.Jurisdiction.NullSafeTrimToLower());

					// TAXABLE_SELL_PRICE comes from the legal's Week value. The percentage is the
					// returned share times 100, rounded, so a share of 0.33333 becomes 33.33.
					var parcels = new REETAAFFIDAVITCOUNTY_WORKSHEETCOUNTY_WORKSHEET_PARCELS()
					{
						NUMBER = mLegal.ParcelId,
						TAXABLE_SELL_PRICE = mLegal.Week,
						EXCISE_TAX_STATE = stateTax.ToString(),
						EXCISE_TAX_LOCAL = localTax.ToString(),
						COUNTY_NAME = jurisdiction?.County,
						LOC_CODE = jurisdiction?.LocationCode,
						PERCENTAGE_SELL_PRICE = RoundData(mLegal.GetReetStep3PercentofSale(doc.TotalTaxableSellingPrice) * 100.0M).ToString(),
					};
					countyWorksheetParcels.Add(parcels);
					TOTAL_TAX_STATE += stateTax;
					TOTAL_TAX_LOCAL += localTax;
				}
			}

			// PARCEL is replaced only when at least one legal produced a parcel.
			if (aFFIDAVITPARCEL != null && aFFIDAVITPARCEL.Count > 0)
				reeta.AFFIDAVIT.PARCEL = aFFIDAVITPARCEL.ToArray();

			if (countyWorksheetParcels != null && countyWorksheetParcels.Count > 0)
			{
				// The rounded percentages may not add up to exactly 100, so the shortfall or
				// excess is moved onto the last row. With three rows of 33.33 the total is 99.99,
				// and the last row becomes 33.34.
				decimal totalAmt = 0;
				REETAAFFIDAVITCOUNTY_WORKSHEETCOUNTY_WORKSHEET_PARCELS lastParcel = null;
				decimal dAmt = 0;
				foreach (var cP in countyWorksheetParcels)
				{
					dAmt = 0;
					// A value that fails to parse counts as 0; parsing uses the current culture,
					// the same one ToString used to write it.
					decimal.TryParse(cP.PERCENTAGE_SELL_PRICE, out dAmt);
					totalAmt += dAmt;
					lastParcel = cP;
				}
				if (totalAmt != 100.0M)
				{
					var diff = 100.0M - totalAmt;
					// After the loop, dAmt holds the last row's parsed percentage, which is why
					// the difference is added to it.
					dAmt = dAmt + diff;
					lastParcel.PERCENTAGE_SELL_PRICE = dAmt.ToString();
				}

				reetaCntWorksheet.COUNTY_WORKSHEET_PARCELS = countyWorksheetParcels.ToArray();
			}
			// County amounts are copied only when the document has legals, and each value is
			// turned into a string unchanged.
			foreach (var amt in doc.CountyWorksheet.Amounts)
			{
				var cntAmount = new REETAAFFIDAVITCOUNTY_WORKSHEETCOUNTY_WORKSHEET_COUNTY_AMOUNTS()
				{
					COUNTY_NAME = amt.COUNTY_NAME,
					EXCISE_TAX_LOCAL = amt.EXCISE_TAX_LOCAL.ToString(),
					EXCISE_TAX_STATE = amt.EXCISE_TAX_STATE.ToString(),
				};
				countyWorkshetAmounts.Add(cntAmount);
			}

			if (countyWorkshetAmounts != null && countyWorkshetAmounts.Count > 0)
				reetaCntWorksheet.COUNTY_WORKSHEET_COUNTY_AMOUNTS = countyWorkshetAmounts.ToArray();

		}

		// These header fields are written in every case, and a null Consideration1 is written as
		// "0".
		reetaCntWorksheet.GROSS_SELL_PRICE = (doc.Consideration1 ?? 0).ToString();
		reetaCntWorksheet.PERSONAL_PROPERTY_AMT = doc.Consideration3.ToString();
		reetaCntWorksheet.REAL_PROP_EXEMPT_AMT = doc.ETAX_ExemptionClaimed.ToString();
		reetaCntWorksheet.TOTAL_TAXABLE_SELL_PRICE = doc.ETAX_TaxableSellingPrice.ToString();
		// The totals are written without a format string, so they keep the scale of the summed
		// values; 3000.00 stays "3000.00".
		reetaCntWorksheet.TOTAL_TAX_STATE = TOTAL_TAX_STATE.ToString();
		reetaCntWorksheet.TOTAL_TAX_LOCAL = TOTAL_TAX_LOCAL.ToString();
	}
}

#region Complex Types

/// <summary>
/// Each public property becomes a child element of AFFIDAVIT named after it, and string properties
/// left null are omitted from the output.
/// </summary>
[XmlTypeAttribute(AnonymousType=true)]
public class REETAAFFIDAVIT {
	
	private string pARTIAL_SALEField;
	
	private string pROP_ST_ADDRESSField;
	
	private string lOC_CODEField;
	
	private string cOUNTY_NAMEField;
	
	private string cITY_NAMEField;
	
	private string pARCEL_SEGREGATEDField;
	
	private string eXEMPT_PROPERTYField;
	
	private string fORESTLANDField;
	
	private string oPEN_SPACEField;
	
	private string hISTORICField;
	
	private string cONTINUANCEField;
	
	private string pERSONAL_PROP_DESCField;
	
	private string eXEMPTION_CODEField;
	
	private string eXEMPTION_EXPLANATIONField;
	
	private string dOC_TYPEField;
	
	private string dOC_DATEField;
	
	private string gROSS_SELL_PRICEField;
	
	private string pERSONAL_PROPERTY_AMTField;
	
	private string tAXABLE_SELL_PRICEField;
	
	private string eXCISE_TAX_STATEField;
	
	private string eXCISE_TAX_LOCALField;
	
	private string dELQ_INT_STATEField;
	
	private string dELQ_INT_LOCALField;
	
	private string dELQ_PENALTYField;
	
	private string sUB_TOTALField;
	
	private string sTATE_TECH_FEEField;
	
	private string pROCESSING_FEEField;
	
	private string tOTAL_DUEField;
	
	private string rECEIPT_DATEField;
	
	private string rECEIPT_NUMField;
	
	private string nOTE_TO_DORField;
	
	private string pREDOMINANT_USEField;
	
	private string mULTI_LOCField;
	
	private REETAAFFIDAVITINDIVIDUAL[] iNDIVIDUALField;
	
	private REETAAFFIDAVITPARCEL[] pARCELField;
	
	private REETAAFFIDAVITUSE_CODES uSE_CODESField;
	
	private REETAAFFIDAVITCOUNTY_WORKSHEET cOUNTY_WORKSHEETField;
	
	public string PARTIAL_SALE {
		get {
			return this.pARTIAL_SALEField;
		}
		set {
			this.pARTIAL_SALEField = value;
		}
	}
	
	public string PROP_ST_ADDRESS {
		get {
			return this.pROP_ST_ADDRESSField;
		}
		set {
			this.pROP_ST_ADDRESSField = value;
		}
	}
	
	public string LOC_CODE {
		get {
			return this.lOC_CODEField;
		}
		set {
			this.lOC_CODEField = value;
		}
	}
	
	public string COUNTY_NAME {
		get {
			return this.cOUNTY_NAMEField;
		}
		set {
			this.cOUNTY_NAMEField = value;
		}
	}
	
	public string CITY_NAME {
		get {
			return this.cITY_NAMEField;
		}
		set {
			this.cITY_NAMEField = value;
		}
	}
	
	public string PARCEL_SEGREGATED {
		get {
			return this.pARCEL_SEGREGATEDField;
		}
		set {
			this.pARCEL_SEGREGATEDField = value;
		}
	}
	
	public string EXEMPT_PROPERTY {
		get {
			return this.eXEMPT_PROPERTYField;
		}
		set {
			this.eXEMPT_PROPERTYField = value;
		}
	}
	
	public string FORESTLAND {
		get {
			return this.fORESTLANDField;
		}
		set {
			this.fORESTLANDField = value;
		}
	}
	
	public string OPEN_SPACE {
		get {
			return this.oPEN_SPACEField;
		}
		set {
			this.oPEN_SPACEField = value;
		}
	}
	
	public string HISTORIC {
		get {
			return this.hISTORICField;
		}
		set {
			this.hISTORICField = value;
		}
	}
	
	public string CONTINUANCE {
		get {
			return this.cONTINUANCEField;
		}
		set {
			this.cONTINUANCEField = value;
		}
	}
	
	public string PERSONAL_PROP_DESC {
		get {
			return this.pERSONAL_PROP_DESCField;
		}
		set {
			this.pERSONAL_PROP_DESCField = value;
		}
	}
	
	public string EXEMPTION_CODE {
		get {
			return this.eXEMPTION_CODEField;
		}
		set {
			this.eXEMPTION_CODEField = value;
		}
	}
	
	public string EXEMPTION_EXPLANATION {
		get {
			return this.eXEMPTION_EXPLANATIONField;
		}
		set {
			this.eXEMPTION_EXPLANATIONField = value;
		}
	}
	
	public string DOC_TYPE {
		get {
			return this.dOC_TYPEField;
		}
		set {
			this.dOC_TYPEField = value;
		}
	}
	
	public string DOC_DATE {
		get {
			return this.dOC_DATEField;
		}
		set {
			this.dOC_DATEField = value;
		}
	}
	
	public string GROSS_SELL_PRICE {
		get {
			return this.gROSS_SELL_PRICEField;
		}
		set {
			this.gROSS_SELL_PRICEField = value;
		}
	}
	
	public string PERSONAL_PROPERTY_AMT {
		get {
			return this.pERSONAL_PROPERTY_AMTField;
		}
		set {
			this.pERSONAL_PROPERTY_AMTField = value;
		}
	}
	
	public string TAXABLE_SELL_PRICE {
		get {
			return this.tAXABLE_SELL_PRICEField;
		}
		set {
			this.tAXABLE_SELL_PRICEField = value;
		}
	}
	
	public string EXCISE_TAX_STATE {
		get {
			return this.eXCISE_TAX_STATEField;
		}
		set {
			this.eXCISE_TAX_STATEField = value;
		}
	}
	
	public string EXCISE_TAX_LOCAL {
		get {
			return this.eXCISE_TAX_LOCALField;
		}
		set {
			this.eXCISE_TAX_LOCALField = value;
		}
	}
	
	public string DELQ_INT_STATE {
		get {
			return this.dELQ_INT_STATEField;
		}
		set {
			this.dELQ_INT_STATEField = value;
		}
	}
	
	public string DELQ_INT_LOCAL {
		get {
			return this.dELQ_INT_LOCALField;
		}
		set {
			this.dELQ_INT_LOCALField = value;
		}
	}
	
	public string DELQ_PENALTY {
		get {
			return this.dELQ_PENALTYField;
		}
		set {
			this.dELQ_PENALTYField = value;
		}
	}
	
	public string SUB_TOTAL {
		get {
			return this.sUB_TOTALField;
		}
		set {
			this.sUB_TOTALField = value;
		}
	}
	
	public string STATE_TECH_FEE {
		get {
			return this.sTATE_TECH_FEEField;
		}
		set {
			this.sTATE_TECH_FEEField = value;
		}
	}
	
	public string PROCESSING_FEE {
		get {
			return this.pROCESSING_FEEField;
		}
		set {
			this.pROCESSING_FEEField = value;
		}
	}
	
	public string TOTAL_DUE {
		get {
			return this.tOTAL_DUEField;
		}
		set {
			this.tOTAL_DUEField = value;
		}
	}
	
	public string RECEIPT_DATE {
		get {
			return this.rECEIPT_DATEField;
		}
		set {
			this.rECEIPT_DATEField = value;
		}
	}
	
	public string RECEIPT_NUM {
		get {
			return this.rECEIPT_NUMField;
		}
		set {
			this.rECEIPT_NUMField = value;
		}
	}
	
	public string NOTE_TO_DOR {
		get {
			return this.nOTE_TO_DORField;
		}
		set {
			this.nOTE_TO_DORField = value;
		}
	}
	
	public string PREDOMINANT_USE {
		get {
			return this.pREDOMINANT_USEField;
		}
		set {
			this.pREDOMINANT_USEField = value;
		}
	}
	
	public string MULTI_LOC {
		get {
			return this.mULTI_LOCField;
		}
		set {
			this.mULTI_LOCField = value;
		}
	}
	
	/// <summary>
	/// Each array item is written as its own repeated INDIVIDUAL element directly under AFFIDAVIT,
	/// with no wrapper element; a null array writes nothing.
	/// </summary>
	[XmlElementAttribute("INDIVIDUAL")]
	public REETAAFFIDAVITINDIVIDUAL[] INDIVIDUAL {
		get {
			return this.iNDIVIDUALField;
		}
		set {
			this.iNDIVIDUALField = value;
		}
	}
	
	/// <summary>
	/// Holds one entry per document legal after UpdateWorksheets; items are written as repeated
	/// PARCEL elements with no wrapper.
	/// </summary>
	[XmlElementAttribute("PARCEL")]
	public REETAAFFIDAVITPARCEL[] PARCEL {
		get {
			return this.pARCELField;
		}
		set {
			this.pARCELField = value;
		}
	}
	
	/// <summary>
	/// Written as one USE_CODES element that wraps the repeated USE_CODE entries.
	/// </summary>
	public REETAAFFIDAVITUSE_CODES USE_CODES {
		get {
			return this.uSE_CODESField;
		}
		set {
			this.uSE_CODESField = value;
		}
	}
	
	public REETAAFFIDAVITCOUNTY_WORKSHEET COUNTY_WORKSHEET {
		get {
			return this.cOUNTY_WORKSHEETField;
		}
		set {
			this.cOUNTY_WORKSHEETField = value;
		}
	}
}

[XmlTypeAttribute(AnonymousType=true)]
public class REETAAFFIDAVITINDIVIDUAL {
	
	private string nAMEField;
	
	private string aDDRESS_LINE1Field;
	
	private string aDDRESS_LINE2Field;
	
	private string cITYField;
	
	private string sTATE_PROVField;
	
	private string zIP_CODEField;
	
	private string cOUNTRYField;
	
	private string pHONE_NUMBERField;
	
	private string typeField;
	
	public string NAME {
		get {
			return this.nAMEField;
		}
		set {
			this.nAMEField = value;
		}
	}
	
	public string ADDRESS_LINE1 {
		get {
			return this.aDDRESS_LINE1Field;
		}
		set {
			this.aDDRESS_LINE1Field = value;
		}
	}
	
	public string ADDRESS_LINE2 {
		get {
			return this.aDDRESS_LINE2Field;
		}
		set {
			this.aDDRESS_LINE2Field = value;
		}
	}
	
	public string CITY {
		get {
			return this.cITYField;
		}
		set {
			this.cITYField = value;
		}
	}
	
	public string STATE_PROV {
		get {
			return this.sTATE_PROVField;
		}
		set {
			this.sTATE_PROVField = value;
		}
	}
	
	public string ZIP_CODE {
		get {
			return this.zIP_CODEField;
		}
		set {
			this.zIP_CODEField = value;
		}
	}
	
	public string COUNTRY {
		get {
			return this.cOUNTRYField;
		}
		set {
			this.cOUNTRYField = value;
		}
	}
	
	public string PHONE_NUMBER {
		get {
			return this.pHONE_NUMBERField;
		}
		set {
			this.pHONE_NUMBERField = value;
		}
	}
	
	/// <summary>
	/// Written as an attribute on the INDIVIDUAL element rather than as a child element.
	/// </summary>
	[XmlAttributeAttribute()]
	public string type {
		get {
			return this.typeField;
		}
		set {
			this.typeField = value;
		}
	}
}

[XmlTypeAttribute(AnonymousType=true)]
public class REETAAFFIDAVITPARCEL {
	
	private string nUMBERField;
	
	private string aSSESSED_VALUEField;
	
	private string pERSONAL_PROPERTYField;
	
	private string lEGAL_DESCField;
	
	public string NUMBER {
		get {
			return this.nUMBERField;
		}
		set {
			this.nUMBERField = value;
		}
	}
	
	public string ASSESSED_VALUE {
		get {
			return this.aSSESSED_VALUEField;
		}
		set {
			this.aSSESSED_VALUEField = value;
		}
	}
	
	public string PERSONAL_PROPERTY {
		get {
			return this.pERSONAL_PROPERTYField;
		}
		set {
			this.pERSONAL_PROPERTYField = value;
		}
	}
	
	public string LEGAL_DESC {
		get {
			return this.lEGAL_DESCField;
		}
		set {
			this.lEGAL_DESCField = value;
		}
	}
}

[XmlTypeAttribute(AnonymousType=true)]
public class REETAAFFIDAVITUSE_CODES {
	
	private string[] uSE_CODESField;
	
	/// <summary>
	/// Each code is written as its own USE_CODE element inside USE_CODES.
	/// </summary>
	[XmlElementAttribute("USE_CODE")]
	public string[] USE_CODE {
		get {
			return this.uSE_CODESField;
		}
		set {
			this.uSE_CODESField = value;
		}
	}
}

/// <summary>
/// UpdateWorksheets creates this worksheet anew on each call and fills both the header totals and
/// the two row arrays.
/// </summary>
[XmlTypeAttribute(AnonymousType=true)]
public class REETAAFFIDAVITCOUNTY_WORKSHEET {
	
	private string gROSS_SELL_PRICEField;
	
	private string pERSONAL_PROPERTY_AMTField;
	
	private string rEAL_PROP_EXEMPT_AMTField;
	
	private string tOTAL_TAXABLE_SELL_PRICEField;
	
	private string tOTAL_TAX_STATEField;
	
	private string tOTAL_TAX_LOCALField;
	
	private REETAAFFIDAVITCOUNTY_WORKSHEETCOUNTY_WORKSHEET_PARCELS[] cOUNTY_WORKSHEET_PARCELSField;

	private REETAAFFIDAVITCOUNTY_WORKSHEETCOUNTY_WORKSHEET_COUNTY_AMOUNTS[] cOUNTY_WORKSHEET_COUNTY_AMOUNTSField;

	public string GROSS_SELL_PRICE {
		get {
			return this.gROSS_SELL_PRICEField;
		}
		set {
			this.gROSS_SELL_PRICEField = value;
		}
	}
	
	public string PERSONAL_PROPERTY_AMT {
		get {
			return this.pERSONAL_PROPERTY_AMTField;
		}
		set {
			this.pERSONAL_PROPERTY_AMTField = value;
		}
	}
	
	public string REAL_PROP_EXEMPT_AMT {
		get {
			return this.rEAL_PROP_EXEMPT_AMTField;
		}
		set {
			this.rEAL_PROP_EXEMPT_AMTField = value;
		}
	}
	
	public string TOTAL_TAXABLE_SELL_PRICE {
		get {
			return this.tOTAL_TAXABLE_SELL_PRICEField;
		}
		set {
			this.tOTAL_TAXABLE_SELL_PRICEField = value;
		}
	}
	
	public string TOTAL_TAX_STATE {
		get {
			return this.tOTAL_TAX_STATEField;
		}
		set {
			this.tOTAL_TAX_STATEField = value;
		}
	}
	
	public string TOTAL_TAX_LOCAL {
		get {
			return this.tOTAL_TAX_LOCALField;
		}
		set {
			this.tOTAL_TAX_LOCALField = value;
		}
	}
	
	/// <summary>
	/// Holds one row per legal that had a matching fee, written as repeated elements with no
	/// wrapper.
	/// </summary>
	[XmlElementAttribute("COUNTY_WORKSHEET_PARCELS")]
	public REETAAFFIDAVITCOUNTY_WORKSHEETCOUNTY_WORKSHEET_PARCELS[] COUNTY_WORKSHEET_PARCELS {
		get {
			return this.cOUNTY_WORKSHEET_PARCELSField;
		}
		set {
			this.cOUNTY_WORKSHEET_PARCELSField = value;
		}
	}

	/// <summary>
	/// Holds the per-county amounts copied from the document's county worksheet, written as
	/// repeated elements.
	/// </summary>
	[XmlElementAttribute("COUNTY_WORKSHEET_COUNTY_AMOUNTS")]
	public REETAAFFIDAVITCOUNTY_WORKSHEETCOUNTY_WORKSHEET_COUNTY_AMOUNTS[] COUNTY_WORKSHEET_COUNTY_AMOUNTS
	{
		get
		{
			return this.cOUNTY_WORKSHEET_COUNTY_AMOUNTSField;
		}
		set
		{
			this.cOUNTY_WORKSHEET_COUNTY_AMOUNTSField = value;
		}
	}
}

/// <summary>
/// Each row's values are stored as strings, already rounded by RoundData where UpdateWorksheets
/// computes them.
/// </summary>
[XmlTypeAttribute(AnonymousType=true)]
public class REETAAFFIDAVITCOUNTY_WORKSHEETCOUNTY_WORKSHEET_PARCELS {
	
	private string nUMBERField;
	
	private string tAXABLE_SELL_PRICEField;
	
	private string pERCENTAGE_SELL_PRICEField;
	
	private string eXCISE_TAX_STATEField;
	
	private string eXCISE_TAX_LOCALField;
	
	private string cOUNTY_NAMEField;
	
	private string lOC_CODEField;
	
	public string NUMBER {
		get {
			return this.nUMBERField;
		}
		set {
			this.nUMBERField = value;
		}
	}
	
	public string TAXABLE_SELL_PRICE {
		get {
			return this.tAXABLE_SELL_PRICEField;
		}
		set {
			this.tAXABLE_SELL_PRICEField = value;
		}
	}
	
	/// <summary>
	/// For the last row this may be overwritten so that all rows add up to 100.
	/// </summary>
	public string PERCENTAGE_SELL_PRICE {
		get {
			return this.pERCENTAGE_SELL_PRICEField;
		}
		set {
			this.pERCENTAGE_SELL_PRICEField = value;
		}
	}
	
	public string EXCISE_TAX_STATE {
		get {
			return this.eXCISE_TAX_STATEField;
		}
		set {
			this.eXCISE_TAX_STATEField = value;
		}
	}
	
	public string EXCISE_TAX_LOCAL {
		get {
			return this.eXCISE_TAX_LOCALField;
		}
		set {
			this.eXCISE_TAX_LOCALField = value;
		}
	}
	
	public string COUNTY_NAME {
		get {
			return this.cOUNTY_NAMEField;
		}
		set {
			this.cOUNTY_NAMEField = value;
		}
	}
	
	public string LOC_CODE {
		get {
			return this.lOC_CODEField;
		}
		set {
			this.lOC_CODEField = value;
		}
	}
}

/// <summary>
/// Holds a per-county state and local tax pair, copied as strings from the document.
/// </summary>
[XmlTypeAttribute(AnonymousType=true)]
public class REETAAFFIDAVITCOUNTY_WORKSHEETCOUNTY_WORKSHEET_COUNTY_AMOUNTS
{

	private string eXCISE_TAX_STATEField;

	private string eXCISE_TAX_LOCALField;

	private string cOUNTY_NAMEField;

	public string EXCISE_TAX_STATE
	{
		get
		{
			return this.eXCISE_TAX_STATEField;
		}
		set
		{
			this.eXCISE_TAX_STATEField = value;
		}
	}

	public string EXCISE_TAX_LOCAL
	{
		get
		{
			return this.eXCISE_TAX_LOCALField;
		}
		set
		{
			this.eXCISE_TAX_LOCALField = value;
		}
	}

	public string COUNTY_NAME
	{
		get
		{
			return this.cOUNTY_NAMEField;
		}
		set
		{
			this.cOUNTY_NAMEField = value;
		}
	}
}

#endregion

}
