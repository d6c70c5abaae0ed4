/*
 * Holds excise tax worksheet data in two shapes. ReetWorksheet is a flat set of decimal totals
 * plus per-county amounts that goes to and from XML through the shared Serializer. ReetInfo builds
 * display rows from a document's fees and a REETA export. A caller sets ReetInfo.IndexField and
 * Reeta, then calls GetPortions. GetPortions reads the first fee whose program control is
 * excisetax into five price bands with labels, rates and taxes, and reads the export's county
 * worksheet into parcel rows; each list then ends with a blank row and a totals row. The price
 * properties on ReetInfo parse the export's strings on every read instead of storing values.
 */
using System.Collections.Generic;
using System.Linq;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities.Business.Services.REET
{
    public class ReetWorksheet
    {
        public ReetWorksheet()
        {
            // Amounts starts empty rather than null, so callers can add entries right after
            // construction.
            Amounts = new List<ReetWorksheetAmounts>();
        }
        public decimal GROSS_SELL_PRICE { get; set; }
        public decimal PERSONAL_PROPERTY_AMT { get; set; }
        public decimal REAL_PROP_EXEMPT_AMT { get; set; }
        public decimal TOTAL_TAXABLE_SELL_PRICE { get; set; }
        public decimal TOTAL_TAX_STATE { get; set; }
        public decimal TOTAL_TAX_LOCAL { get; set; }

        public List<ReetWorksheetAmounts> Amounts { get; set; }

        /// <summary>
        /// Passes this object and its runtime type to the shared Serializer; LoadXML and
        /// LoadXMLFromFile read that text back into a ReetWorksheet.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType(), false, "");
        }
        public void SaveToXML(string file)
        {
            var tosave = ToXML();
            // The file is written in the temp folder first and then moved, so the target path only
            // ever holds a complete file. File.Move throws if the target already exists, so an
            // existing file is deleted first.
            var path2 = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(path2, tosave);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(path2, file);
            System.IO.File.Delete(path2);
        }
        public static ReetWorksheet LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<ReetWorksheet>(xml, "");
        }

        /// <summary>
        /// Reads the whole file as text and deserializes it the same way as LoadXML; a missing file
        /// makes File.ReadAllText throw before any parsing happens.
        /// </summary>
        public static ReetWorksheet LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<ReetWorksheet>(System.IO.File.ReadAllText(file), "");
        }
    }

    /// <summary>
    /// Display model for one index field's excise worksheet: the portion and parcel lists stay
    /// empty until GetPortions fills them, and the price properties read Reeta directly.
    /// </summary>
    public class ReetInfo
    {
        /// <summary>
        /// One row of the portion table; the blank row that GetPortions appends leaves every member
        /// at its default, and the totals row sets only TaxDue.
        /// </summary>
        public class ReetPortion
        {
            public string Portion { get; set; }
            public decimal Amount { get; set; }
            public decimal Rate { get; set; }
            public decimal TaxDue { get; set; }
        }

        /// <summary>
        /// One row of the parcel table; PercentageofSale holds a fraction rather than a percentage,
        /// and LocalRate is derived from LocalReetTax and TaxableSellingPrice.
        /// </summary>
        public class ReetParcel
        {
            public string ParcelNumber { get; set; }
            public decimal TaxableSellingPrice { get; set; }
            public decimal PercentageofSale { get; set; }
            public decimal StateReetTax { get; set; }
            public string LocationCode { get; set; }
            public string County { get; set; }

            public decimal LocalRate { get; set; }
            public decimal LocalReetTax { get; set; }
        }


        public ReetInfo()
        {
            ReetParcels = new List<ReetParcel>();
            ReetPortions = new List<ReetPortion>();
        }
        /// <summary>
        /// IndexField must be set, with a Document and its DocumentFees, before GetPortions runs,
        /// because the fee loop walks that chain directly.
        /// </summary>
        public IndexField IndexField { get; set; }
        /// <summary>
        /// Label0 to Label4, Portion0 to Portion4, Rate0 to Rate4 and Total0 to Total4 are
        /// parallel: index N describes one price band, and GetPortions fills all four for each band
        /// together.
        /// </summary>
        public string Label0 { get; set; }
        public string Label1 { get; set; }
        public string Label2 { get; set; }
        public string Label3 { get; set; }
        public string Label4 { get; set; }

        public decimal Portion0 { get; set; }
        public decimal Portion1 { get; set; }
        public decimal Portion2 { get; set; }
        public decimal Portion3 { get; set; }
        public decimal Portion4 { get; set; }

        public decimal Rate0 { get; set; }
        public decimal Rate1 { get; set; }
        public decimal Rate2 { get; set; }
        public decimal Rate3 { get; set; }
        public decimal Rate4 { get; set; }

        public decimal Total0 { get; set; }
        public decimal Total1 { get; set; }
        public decimal Total2 { get; set; }
        public decimal Total3 { get; set; }
        public decimal Total4 { get; set; }

        public decimal StateReet { get; set; }
        public decimal LocalReet { get; set; }

        /// <summary>
        /// Sum of the five band taxes; after GetPortions it equals the TaxDue of the last row in
        /// ReetPortions.
        /// </summary>
        public decimal TotalPortions => Total0 + Total1 + Total2 + Total3 + Total4;


        /// <summary>
        /// Takes the second comma-separated part of the formula, even when more parts follow,
        /// strips closing parentheses, and formats a positive number as currency with .00 removed.
        /// For a formula Min(Price, 525000) the part is 525000, which becomes $525,000 under a US
        /// culture. A null disbursement, a formula without a comma, text that does not parse and a
        /// zero or negative number all give an empty string, so callers keep their default label.
        /// </summary>
        public string GetLastNumberInFormula(DocumentFeeDisbursement dfd)
        {
            var parts = dfd?.FormulaFunction.NullSafeTrim().Split(',');
            if (parts != null && parts.Length > 1)
            {
                var val = parts[1].Replace(")", "").NullSafeTrim();
                decimal retval = 0;
                if (decimal.TryParse(val, out retval))
                {
                    if (retval > 0)
                    {
                        return retval.ToString("c").Replace(".00", "");
                    }
                }
            }

            return "";
        }


        /// <summary>
        /// Fills the portion rows, the parcel rows and the StateReet and LocalReet totals;
        /// IndexField and Reeta must be set first. Each call appends to ReetPortions and
        /// ReetParcels without clearing them, so a second call adds every row again.
        /// </summary>
        public void GetPortions()
        {
            foreach(var fee in IndexField.Document.DocumentFees)
            {
                // Only the first fee whose program control matches excisetax is used, and the
                // break below ends the loop after it. With no match, the band fields keep their
                // defaults and no portion rows are added.
                if (fee.ProgramControl.NullSafeTrimToLower() == "excisetax")
                {
                    // These fixed labels remain whenever the matching disbursement yields no
                    // number.
                    Label0 = "Portion Before 1/1/2020";
                    Label1 = "Portion less than $500,000";
                    Label2 = "Portion from $500,000 to $1,500,000";
                    Label3 = "Portion from $1,500,000 to $3,000,000";
                    Label4 = "Portion above $3,000,000";

                    // Each band's upper limit comes from the formula of the SellingPricePortionNA
                    // disbursement, compared against the lowercased name.
                    var lastNumber1 = fee.DocumentFeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToLower() == "SellingPricePortion1A".ToLower());
                    var val1 = GetLastNumberInFormula(lastNumber1);
                    if (!val1.IsEmpty())
                    {
                        Label1 = $"Portion less than {val1}";
                    }

                    var lastNumber2 = fee.DocumentFeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToLower() == "SellingPricePortion2A".ToLower());
                    var val2 = GetLastNumberInFormula(lastNumber2);
                    // Band 2 needs both its lower limit, taken from band 1, and its own upper
                    // limit; if either is empty the default label stays.
                    if (!val1.IsEmpty() && !val2.IsEmpty())
                    {
                        Label2 = $"Portion from {val1} to {val2}";
                    }

                    // Moves band 2's upper limit into val1 so band 3's label starts where band 2
                    // ends. For example, limits $525,000, $1,525,000 and $3,025,000 give Portion
                    // from $1,525,000 to $3,025,000 and Portion above $3,025,000.
                    val1 = val2;

                    var lastNumber3 = fee.DocumentFeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToLower() == "SellingPricePortion3A".ToLower());
                    var val3 = GetLastNumberInFormula(lastNumber3);
                    if (!val1.IsEmpty() && !val3.IsEmpty())
                    {
                        Label3 = $"Portion from {val1} to {val3}";
                    }

                    if (!val3.IsEmpty())
                    {
                        Label4 = $"Portion above {val3}";
                    }

                    // Band amounts and rates come from OverridenAmount of the disbursements named
                    // sellingpriceportionNtotal and rate:portionN. All ten must exist on the fee,
                    // since each lookup result is read without a null check.
                    var parcelport0 = fee.DocumentFeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToLower() == "sellingpriceportion0total");
                    Portion0 = parcelport0.OverridenAmount;
                    var parcelport1 = fee.DocumentFeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToLower() == "sellingpriceportion1total");
                    Portion1 = parcelport1.OverridenAmount;
                    var parcelport2 = fee.DocumentFeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToLower() == "sellingpriceportion2total");
                    Portion2 = parcelport2.OverridenAmount;
                    var parcelport3 = fee.DocumentFeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToLower() == "sellingpriceportion3total");
                    Portion3 = parcelport3.OverridenAmount;
                    var parcelport4 = fee.DocumentFeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToLower() == "sellingpriceportion4total");
                    Portion4 = parcelport4.OverridenAmount;


                    var parcelportr0 = fee.DocumentFeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToLower() == "rate:portion0");
                    Rate0 = parcelportr0.OverridenAmount;
                    var parcelportr1 = fee.DocumentFeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToLower() == "rate:portion1");
                    Rate1 = parcelportr1.OverridenAmount;
                    var parcelportr2 = fee.DocumentFeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToLower() == "rate:portion2");
                    Rate2 = parcelportr2.OverridenAmount;
                    var parcelportr3 = fee.DocumentFeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToLower() == "rate:portion3");
                    Rate3 = parcelportr3.OverridenAmount;
                    var parcelportr4 = fee.DocumentFeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToLower() == "rate:portion4");
                    Rate4 = parcelportr4.OverridenAmount;

                    // Each band's tax is its amount times its rate; for example, 400000 at 0.011
                    // gives 4400.
                    Total0 = Portion0 * Rate0;
                    Total1 = Portion1 * Rate1;
                    Total2 = Portion2 * Rate2;
                    Total3 = Portion3 * Rate3;
                    Total4 = Portion4 * Rate4;

                    // Rows are added in band order 0 to 4, so each row's position matches its
                    // label index.
                    var portion = new ReetPortion();
                    portion.Portion = Label0;
                    portion.Amount = Portion0;
                    portion.Rate = Rate0;
                    portion.TaxDue = Total0;
                    ReetPortions.Add(portion);

                    portion = new ReetPortion();
                    portion.Portion = Label1;
                    portion.Amount = Portion1;
                    portion.Rate = Rate1;
                    portion.TaxDue = Total1;
                    ReetPortions.Add(portion);

                    portion = new ReetPortion();
                    portion.Portion = Label2;
                    portion.Amount = Portion2;
                    portion.Rate = Rate2;
                    portion.TaxDue = Total2;
                    ReetPortions.Add(portion);


                    portion = new ReetPortion();
                    portion.Portion = Label3;
                    portion.Amount = Portion3;
                    portion.Rate = Rate3;
                    portion.TaxDue = Total3;
                    ReetPortions.Add(portion);


                    portion = new ReetPortion();
                    portion.Portion = Label4;
                    portion.Amount = Portion4;
                    portion.Rate = Rate4;
                    portion.TaxDue = Total4;
                    ReetPortions.Add(portion);

                    // An all-default row separates the five bands from the totals row that follows
                    // it.
                    portion = new ReetPortion();
                    ReetPortions.Add(portion);

                    portion = new ReetPortion();
                    // The totals row carries only TaxDue, the same sum that TotalPortions returns.
                    portion.TaxDue = Total0 + Total1 + Total2 + Total3 + Total4;
                    ReetPortions.Add(portion);


                    break;
                }
            }


            // A failed TryParse leaves parsedValue at zero, so any empty or unparseable export
            // string becomes 0 in the row.
            decimal parsedValue = 0;
            ReetParcel reet = null;
            // Reeta, its AFFIDAVIT and its COUNTY_WORKSHEET must be set. Only the parcel
            // collection itself may be null, in which case only the two closing rows are added.
            if (Reeta.AFFIDAVIT.COUNTY_WORKSHEET.COUNTY_WORKSHEET_PARCELS != null)
            {
                foreach (var parcel in Reeta.AFFIDAVIT.COUNTY_WORKSHEET.COUNTY_WORKSHEET_PARCELS)
                {
                    reet = new ReetParcel();
                    reet.ParcelNumber = parcel.NUMBER;


                    parsedValue = 0;
                    // Parsing uses the current culture, so the export strings must match its
                    // number format to be read.
                    decimal.TryParse(parcel.TAXABLE_SELL_PRICE, out parsedValue);
                    reet.TaxableSellingPrice = parsedValue;

                    parsedValue = 0;
                    decimal.TryParse(parcel.PERCENTAGE_SELL_PRICE, out parsedValue);
                    // The export gives a percentage, so 50 becomes 0.5 here.
                    reet.PercentageofSale = parsedValue / 100;

                    parsedValue = 0;
                    decimal.TryParse(parcel.EXCISE_TAX_STATE, out parsedValue);
                    reet.StateReetTax = parsedValue;


                    parsedValue = 0;
                    decimal.TryParse(parcel.EXCISE_TAX_LOCAL, out parsedValue);
                    reet.LocalReetTax = parsedValue;

                    // LocalRate stays zero when the taxable price is zero, which avoids dividing
                    // by zero; otherwise 500 of local tax on 200000 gives 0.0025.
                    if (reet.TaxableSellingPrice != 0)
                    {
                        reet.LocalRate = reet.LocalReetTax / reet.TaxableSellingPrice;
                    }

                    reet.LocationCode = parcel.LOC_CODE;
                    reet.County = parcel.COUNTY_NAME;

                    ReetParcels.Add(reet);
                }
                
            }


            parsedValue = 0;

            // The worksheet totals are read from the export as given, not summed from the parcel
            // rows.
            decimal.TryParse(Reeta.AFFIDAVIT.COUNTY_WORKSHEET.TOTAL_TAX_STATE, out parsedValue);
            StateReet = parsedValue;

            parsedValue = 0;
            decimal.TryParse(Reeta.AFFIDAVIT.COUNTY_WORKSHEET.TOTAL_TAX_LOCAL, out parsedValue);
            LocalReet = parsedValue;

            // As with the portions, a blank row comes first, then a totals row that holds only the
            // state and local tax.
            reet = new ReetParcel();
            ReetParcels.Add(reet);

            reet = new ReetParcel();
            reet.StateReetTax = StateReet;
            reet.LocalReetTax = LocalReet;

            ReetParcels.Add(reet);

        }


        /// <summary>
        /// The parcel rows and the four price properties below all read from this export, so it
        /// must be set before GetPortions runs or any of those properties is read.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Business.Services.REET.Export.REETA Reeta { get; set; }

        /// <summary>
        /// Each of these four properties parses its export string again on every read and returns 0
        /// when the string does not parse.
        /// </summary>
        public decimal GROSS_SELL_PRICE
        {
            get
            {
                decimal retval = 0;
                decimal.TryParse(Reeta.AFFIDAVIT.COUNTY_WORKSHEET.GROSS_SELL_PRICE,out retval);
                return retval;
            }
        }
        public decimal PERSONAL_PROPERTY_AMT
        {
            get
            {
                decimal retval = 0;
                decimal.TryParse(Reeta.AFFIDAVIT.COUNTY_WORKSHEET.PERSONAL_PROPERTY_AMT, out retval);
                return retval;
            }
        }
        public decimal REAL_PROP_EXEMPT_AMT
        {
            get
            {
                decimal retval = 0;
                decimal.TryParse(Reeta.AFFIDAVIT.COUNTY_WORKSHEET.REAL_PROP_EXEMPT_AMT, out retval);
                return retval;
            }
        }
        public decimal TOTAL_TAXABLE_SELL_PRICE
        {
            get
            {
                decimal retval = 0;
                decimal.TryParse(Reeta.AFFIDAVIT.COUNTY_WORKSHEET.TOTAL_TAXABLE_SELL_PRICE, out retval);
                return retval;
            }
        }




        /// <summary>
        /// Both lists are created empty in the constructor and are filled only by GetPortions.
        /// </summary>
        public List<ReetParcel> ReetParcels { get; set; }
        public List<ReetPortion> ReetPortions { get; set; }
    }

    /// <summary>
    /// One entry in ReetWorksheet.Amounts, pairing a county name with state and local excise
    /// amounts; it has no behaviour of its own.
    /// </summary>
    public class ReetWorksheetAmounts
    {
        public ReetWorksheetAmounts()
        { }
        public decimal EXCISE_TAX_STATE { get; set; }
        public decimal EXCISE_TAX_LOCAL { get; set; }

        public string COUNTY_NAME { get; set; }
    }
}
