/*
 * Drives an excise-tax calculator screen: the user enters a parcel, dates, prices and a land-use
 * flag, and each change rebuilds a fee calculation and republishes it as detail rows and grouped
 * summary rows. Nearly every input setter raises its change notification and then calls Calculate,
 * so the view always shows figures for the current inputs. The Document and Fee objects persist
 * between calculations and are discarded only when the sale date changes, because the fee that
 * applies is chosen by that date. A parcel lookup, through an assessor service or an order-service
 * query depending on a setting, can fill in the jurisdiction and sale price, and each of those
 * assignments triggers another calculation.
 */
using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Diagnostics;
using System.IO;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    /// <summary>
    /// View model bound by the calculator view; it raises its own PropertyChanged for every
    /// bindable property.
    /// </summary>
    class ViewModelExciseCalculator :
                ViewModelBase,
                INotifyPropertyChanged
    {
        private ExciseCalculatorParams _parms;
        private List<Jurisdiction> _jurisdictions;
        private Jurisdiction _selectedJurisdiction;
        private string _parcelID = "";
        private DateTime? _saleDate;
        private decimal _salePrice;
        private decimal _transTotal;
        private DateTime? _paymentDate;
        private bool _isLand83or95;
        /// <summary>
        /// Fee and document are built together in Calculate and cleared together by the SaleDate
        /// setter.
        /// </summary>
        private Fee _fee;
        private Document _document;
        private DocumentFee _docFee;
        private DocumentFeeDisbursement _docFeeDisbursement;
        private FeeDetail _feeDetail;
        /// <summary>
        /// Backs ShowFeeDetail; ShowSummaryDetail is its inverse.
        /// </summary>
        private bool _showDetail;
        private ObservableCollection<FeeDetail> _feeDetails;
        private ObservableCollection<FeeSummary> _feeSummarys;

        #region "Events & Functions"
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        public ViewModelExciseCalculator()
            : base(false)
        {
        }

        /// <summary>
        /// Setting this resets the calculator: the fee calculation class is reinitialised, then
        /// both dates are set to now, and each of those assignments recalculates.
        /// </summary>
        public ExciseCalculatorParams Parms
        {
            get { return _parms; }
            set
            {
                _parms = value;
                Main.DomainServiceCalls.InitFeeCalculationClass(true);
                // SaleDate goes first; its setter clears Fee and Doc so the later calculations
                // start from a fresh document.
                SaleDate = DateTime.Now;
                PaymentDate = DateTime.Now;

                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Parms"));
            }
        }

        /// <summary>
        /// A non-empty parcel triggers a jurisdiction lookup straight away, so typing a parcel can
        /// change SelectedJurisdiction and SalePrice.
        /// </summary>
        public string ParcelID
        {
            get { return _parcelID; }
            set
            {
                _parcelID = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ParcelID"));

                if (!_parcelID.IsEmpty())
                    LookupJurisdiction();
            }
        }

        /// <summary>
        /// Loaded from Main.Jurisdictions on first access and cached, so later changes to the
        /// source list are not seen here.
        /// </summary>
        public List<Jurisdiction> Jurisdictions { get { if (_jurisdictions == null) _jurisdictions = Main.Jurisdictions; return _jurisdictions; } }

        public Jurisdiction SelectedJurisdiction
        {
            get { return _selectedJurisdiction; }
            set
            {
                _selectedJurisdiction = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SelectedJurisdiction"));
                Calculate();
            }
        }

        /// <summary>
        /// The fee is chosen by sale date, so changing it drops the current Fee and Doc and
        /// Calculate rebuilds both for the new date.
        /// </summary>
        public DateTime? SaleDate
        {
            get { return _saleDate; }
            set
            {
                _saleDate = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SaleDate"));

                Fee = null;
                Doc = null;
                Calculate();
            }
        }

        public decimal SalePrice
        {
            get { return _salePrice; }
            set
            {
                _salePrice = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SalePrice"));
                Calculate();
            }
        }

        public decimal TransTotal
        {
            get { return _transTotal; }
            set
            {
                _transTotal = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("TransTotal"));
                Calculate();
            }
        }

        public DateTime? PaymentDate
        {
            get { return _paymentDate; }
            set
            {
                _paymentDate = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("PaymentDate"));
                Calculate();
            }
        }

        public bool IsLand83or95
        {
            get { return _isLand83or95; }
            set
            {
                _isLand83or95 = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsLand83or95"));
                Calculate();
            }
        }

        /// <summary>
        /// A new command object is created on each read; the same pattern is used for the other
        /// commands.
        /// </summary>
        public ICommand LookupJurisdictionCommand
        {
            get { return new DelegateCommand(LookupJurisdiction); }
        }

        /// <summary>
        /// Queries the assessor with the parcel and sale date; it does nothing unless both are
        /// present.
        /// </summary>
        private void LookupJurisdictionFromAssessor()
        {
            var parcelID = this.ParcelID;
            if (!string.IsNullOrWhiteSpace(parcelID) && SaleDate != null)
            {
                ParcelLookupResponse lookupResult = Main.Instance().AssessorService.DoParcelLookup(new ParcelLookupRequest { ParcelId = parcelID, SaleDate = SaleDate.GetValueOrDefault() });
                if (lookupResult != null)
                {
                    // All returned errors are shown in one message, one per line.
                    if (lookupResult.HasError)
                    {
                        var errorMessage = string.Join(Environment.NewLine, lookupResult.Errors);
                        adr.Show(errorMessage, "Assessor Parcel Lookup", null);
                    }

                    // Not-found is checked separately from errors, so a response carrying both
                    // shows two messages; results are applied only when neither is set.
                    if (lookupResult.ParcelNotFound)
                    {
                        adr.Show(
                            "Parcel " + parcelID + " not found.", "Assessor Parcel Lookup", null);
                    }
                    else if (!lookupResult.ParcelNotFound && !lookupResult.HasError)
                    {
                        if (!string.IsNullOrWhiteSpace(lookupResult.Jurisdiction))
                        {
                            // Matches on Description, ignoring case under the current culture;
                            // when nothing matches, the current selection is left unchanged.
                            var jur = Jurisdictions.FirstOrDefault(x => string.Equals(x.Description, lookupResult.Jurisdiction, StringComparison.CurrentCultureIgnoreCase));
                            if (jur != null)
                            {
                                SelectedJurisdiction = jur;
                            }
                        }

                        // The assessed value fills SalePrice only while SalePrice is still 0; for
                        // example, an assessed value of 250000 with a price of 0 sets 250000, but
                        // a price the user already entered is kept. This assignment runs Calculate
                        // again.
                        if (lookupResult.AssessedValue > 0 && SalePrice == 0)
                            SalePrice = lookupResult.AssessedValue;
                    }
                }
            }
        }

        /// <summary>
        /// A setting picks the path: the assessor lookup, or the order-service parcel-jurisdiction
        /// query below.
        /// </summary>
        private void LookupJurisdiction()
        {            
            if (Main.Instance().GetSettingValue.LookupParcelWithAssessorService)
            {
                this.LookupJurisdictionFromAssessor();
                return;
            }

            var parcelID = this.ParcelID;
            if (parcelID.IsEmpty()) return;
            Document filterDocument = Document.CreateNew();
            // The sale date goes into whichever document property the setting names, so the query
            // can pick the jurisdiction in effect on that date.
            filterDocument.SetPropByName(Main.Instance().GetSettingValue.ParcelJurisdictionDate, this.SaleDate);
            var parcelJur = Main.Instance().OrderService.GetParcelJurisdictions(new ParcelJurisdictionFilter() { ParcelID = parcelID, Document = filterDocument });
            if (parcelJur == null || parcelJur.Count == 0) return;
            // Only the first returned record is used.
            var pj = parcelJur[0];
            // Matches Code against NewJurisdiction after trimming and lower-casing; unlike the
            // assessor path, no match sets the selection to null, and the setter recalculates
            // either way.
            this.SelectedJurisdiction = Jurisdictions.FirstOrDefault(t => t.Code.NullSafeTrimToLower() == pj.NewJurisdiction.NullSafeTrimToLower());
        }

        public Fee Fee { get { return _fee; } set { _fee = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Fee")); } }
        public Document Doc { get { return _document; } set { _document = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Doc")); } }
        public DocumentFee DocFee { get { return _docFee; } set { _docFee = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("DocFee")); } }
        public DocumentFeeDisbursement DocFeeDisbursement { get { return _docFeeDisbursement; } set { _docFeeDisbursement = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("DocFeeDisbursement")); } }
        public FeeDetail FeeDetail { get { return _feeDetail; } set { _feeDetail = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("FeeDetail")); } }

        public ICommand ShowFullDetailCommand
        {
            get { return new DelegateCommand(ShowFullDetail); }
        }
        /// <summary>
        /// Writes the document fee's calculation log to a randomly named .txt file in the temp
        /// folder and passes the path to Process.Start so the system opens it.
        /// </summary>
        private void ShowFullDetail()
        {
            if (DocFee == null) return;
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + ".txt";

            if (File.Exists(file))
            {
                File.Delete(file);
            }
            File.WriteAllText(file, DocFee.CalcLog);
            Process.Start(file);
        }

        public ICommand ShowDetailCommand
        {
            get { return new DelegateCommand(ShowDetail); }
        }
        /// <summary>
        /// Same as ShowFullDetail, but writes the selected detail row's CalculationDetail.
        /// </summary>
        private void ShowDetail()
        {
            if (FeeDetail == null) return;
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + ".txt";

            if (File.Exists(file))
            {
                File.Delete(file);
            }
            File.WriteAllText(file, FeeDetail.CalculationDetail);
            Process.Start(file);
        }

        public ICommand CalculateCommand
        {
            get { return new DelegateCommand(Calculate); }
        }

        /// <summary>
        /// Rebuilds the whole calculation from the current inputs; it runs on almost every input
        /// change and from CalculateCommand.
        /// </summary>
        private void Calculate()
        {
            if (Doc == null) Doc = Document.CreateNew();
            // Fee is null on the first run and after a sale-date change. Only then is the fee
            // looked up, added to the document and its first DocumentFee captured, so the
            // overrides below are applied once for each rebuilt document.
            if (Fee == null)
            {
                Fee = Main.Instance().GetExciseFee(SaleDate);

                FeeCalculation.AddAndCalculateFeeToDocument(Fee, Doc);
                DocFee = Doc.DocumentFees.First();
                // The two disbursements matched by variable name, ignoring case, are forced to a
                // fixed overridden amount of 5, added to the total and disbursed; a name that is
                // not present is skipped.
                var fd = DocFee.DocumentFeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToUpper() == "StateREEToriginal".NullSafeTrimToUpper());
                if (fd != null)
                {
                    fd.BaseValue = 5;
                    fd.FormulaFunction = "5";
                    fd.AddToTotal = true;
                    fd.Disburse = true;
                    fd.OverridenAmount = 5;
                    fd.Overriden = true;
                }
                fd = DocFee.DocumentFeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrimToUpper() == "StateREET".NullSafeTrimToUpper());
                if (fd != null)
                {
                    fd.BaseValue = 5;
                    fd.FormulaFunction = "5";
                    fd.AddToTotal = true;
                    fd.Disburse = true;
                    fd.OverridenAmount = 5;
                    fd.Overriden = true;
                }
            }
            // The rate date and payment date go into document properties whose names come from
            // settings.
            Doc.SetPropByName(Main.Instance().GetSettingValue.JurisdictionRateDate, SaleDate);
            Doc.SetPropByName(Main.Instance().GetSettingValue.DocumentPaymentDate, PaymentDate);

            Doc.Jurisdiction = SelectedJurisdiction?.Code;
            // The flag maps to land-use code "83"; when it is off, the code is cleared to an empty
            // string.
            if (IsLand83or95)
                Doc.ETAX_LandUseCode = "83";
            else
                Doc.ETAX_LandUseCode = "";

            // A TransTotal of 0 means "not given", so SalePrice becomes the excise amount; for
            // example, price 300000 with total 0 gives 300000, while total 280000 gives 280000.
            if (TransTotal == 0)
                Doc.SetPropByName(Main.Instance().GetSettingValue.DocumentExciseAmountField, SalePrice);
            else
                Doc.SetPropByName(Main.Instance().GetSettingValue.DocumentExciseAmountField, TransTotal);

            // When the document has no legals, one is added with SUBID "1" and a new
            // cross-reference Guid that is also stored on DocFee, linking the legal to the fee.
            if (Doc.DocumentLegals?.Count == 0)
            {
                DocumentLegal aNewLegal = new DocumentLegal();
                aNewLegal.SUBID = "1";
                Doc.DocumentLegals.Add(aNewLegal);
                aNewLegal.DocFeeCrossRefLookup = Guid.NewGuid();
                DocFee.DocLegalCrossRefLookup = aNewLegal.DocFeeCrossRefLookup;
            }

            // The first legal always gets the current jurisdiction and SalePrice, even when
            // TransTotal drives the excise amount.
            var legal = Doc.DocumentLegals[0];
            legal.Jurisdiction = Doc.Jurisdiction;
            legal.TaxableAmount = SalePrice;

            // Recomputes the fees after all inputs are set; the disbursement amounts read below
            // come from this step.
            Doc.UpdateFees();

            var fds = new List<FeeDetail>();
            // Detail rows follow disbursement Id order and wrap each disbursement rather than
            // copying it.
            foreach (var dfd in DocFee.DocumentFeeDisbursements.OrderBy(t=>t.Id))
            {
                FeeDetail aRow = new FeeDetail(dfd);
                fds.Add(aRow);                
            }
            this.FeeDetails = new ObservableCollection<FeeDetail>(fds);

            var fss = new List<FeeSummary>();
            var dFss = new Dictionary<string, FeeSummary>();
            // Attaches each disbursement's fee definition; this must happen before the next loop,
            // which sorts and groups by it.
            foreach (var fd in DocFee.DocumentFeeDisbursements.OrderBy(t => t.Id))
            {
                fd.SetTempFeeDisb(Fee.FeeDisbursements.FirstOrDefault(t => t.Id == fd.FeeDisbursementId.GetValueOrDefault()));
            }
            // Builds one summary row per GroupText in GroupSequence order; disbursements with an
            // empty GroupText are left out.
            foreach (var dfd in DocFee.DocumentFeeDisbursements.OrderBy(t => t.GetTempFeeDisb().GroupSequence.GetValueOrDefault()))
            {
                var fd = dfd.GetTempFeeDisb();
                if (fd.GroupText.IsEmpty())
                    continue;

                FeeSummary aSum;
                if (dFss.ContainsKey(fd.GroupText))
                {
                    aSum = dFss[fd.GroupText];
                }
                else
                {
                    aSum = new FeeSummary();
                    aSum.Description = fd.GroupText;
                    dFss.Add(fd.GroupText, aSum);
                }

                // GroupCol picks the column the overridden amount fills: 1 rate, 2 amount, 3
                // distribution. Other values are ignored, and a later disbursement with the same
                // group and column overwrites an earlier one. For example, "State" entries with
                // columns 1 and 2 give one row holding both values.
                switch (fd.GroupCol)
                {
                    case 1:
                        aSum.TaxRate = dfd.OverridenAmount;
                        break;
                    case 2:
                        aSum.TaxAmount = dfd.OverridenAmount;
                        break;
                    case 3:
                        aSum.TaxDistribution = dfd.OverridenAmount;
                        break;
                    default:
                        break;
                }
            }
            this.FeeSummarys = new ObservableCollection<FeeSummary>(dFss.Values);
        }

        /// <summary>
        /// Raises ShowSummaryDetail as well, because that value is derived from this one.
        /// </summary>
        public bool ShowFeeDetail
        {
            get { return _showDetail; }
            set
            {
                _showDetail = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ShowFeeDetail"));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ShowSummaryDetail"));
            }
        }
        public bool ShowSummaryDetail { get { return !ShowFeeDetail; } }

        public ICommand ToggleDetailCommand
        {
            get { return new DelegateCommand(ToggleDetail); }
        }
        private void ToggleDetail()
        {
            ShowFeeDetail = !ShowFeeDetail;
        }

        public ObservableCollection<FeeDetail> FeeDetails { get { return _feeDetails; } set { _feeDetails = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("FeeDetails")); } }
        public ObservableCollection<FeeSummary> FeeSummarys { get { return _feeSummarys; } set { _feeSummarys = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("FeeSummarys")); } }

    }

    /// <summary>
    /// Holds no data; assigning any instance to Parms is what resets the calculator.
    /// </summary>
    public class ExciseCalculatorParams
    {
        public ExciseCalculatorParams()
        {
        }
    }

    /// <summary>
    /// Read-only row for the detail grid; each property reads the wrapped disbursement when
    /// accessed.
    /// </summary>
    public class FeeDetail : INotifyPropertyChanged
    {
        private DocumentFeeDisbursement _fd;

        #region "Events & Functions"
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        public FeeDetail(DocumentFeeDisbursement fd)
        {
            _fd = fd;
        }

        public string VariableName { get { return _fd.VariableName; } }
        public string FormulaFunction { get { return _fd.FormulaFunction; } }
        public decimal OverridenAmount { get { return _fd.OverridenAmount; } }
        public bool Disburse { get { return _fd.Disburse; } }
        public string CalculationDetail { get { return _fd.CalculationDetail; } }

    }

    /// <summary>
    /// Summary grid row; the tax columns stay null unless a disbursement in the group fills them.
    /// </summary>
    public class FeeSummary : INotifyPropertyChanged
    {
        #region "Events & Functions"
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        public string Description { get; set; }
        public decimal? TaxRate { get; set; }
        public decimal? TaxAmount { get; set; }
        public decimal? TaxDistribution { get; set; }
    }

}
