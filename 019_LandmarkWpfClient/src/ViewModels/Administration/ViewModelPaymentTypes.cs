/*
 * Administration grid for payment types, each of which points by Id to a GL number, a refund fee,
 * an overage fee and an endorsement. The view model caches its lookups on first use: a list of GL
 * numbers from Main<GLNumber>.GetAll, plus Id-keyed dictionaries of GL numbers, fees and
 * endorsements. SetExtraLists hands the same three dictionaries to every PaymentTypeAdminRow,
 * whose Id properties turn stored Ids into codes for display. Duplicate saves the selected payment
 * type and adds a renamed copy as the new selected row.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelPaymentTypes : ViewModelAdministrationBase<PaymentType, PaymentTypeAdminRow>
    {
        public ViewModelPaymentTypes(string header) : base(header)
        {
            CreateItem = () => PaymentType.CreateNew();
            // Each row's lookup properties read these dictionaries, so the dictionaries must be
            // set before any of those properties is read.
            SetExtraLists = row => { row.Endorsements = Endorsements; row.Fees = Fees; row.GLNumbers = GLNumbers; };
            base.CreateColumns = row => CreateColumns(row);
        }

        public AdminColumns<PaymentType> CreateColumns(PaymentTypeAdminRow row)
        {
            // The fee and endorsement combo columns take their choices from Main.Fees and
            // Main.Endorsements directly. The GL number column uses the cached GLNumbersList.
            // OutsideCCFormula is shown with the label "OutsideCreditCardFormula".
            return new AdminColumns<PaymentType>(row)
                .CreateNewColumn("Code", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Description", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("GLNumberId", AdminColumnTemplate.AdministrationComboBoxTemplate, GLNumbersList, "GLNumber", "Description")
                .CreateNewColumn("ReportCategory", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("ProgramControl", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("ACHHold", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("OutsideCCFormula", AdminColumnTemplate.AdministrationTextTemplate, label: "OutsideCreditCardFormula")
                .CreateNewColumn("RefundFeeId", AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Fees, "RefundFee", "Code")
                .CreateNewColumn("OverageFeeId", AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Fees, "OverageFee", "Code")
                .CreateNewColumn("EndorsementId", AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Endorsements, "Endorsement", "Code")
                .CreateNewColumn("WebHelpMessage", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("AvailableForBelmetroWeb", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("Active", AdminColumnTemplate.AdministrationCheckboxTemplate);
        }

        List<GLNumber> GLNumbersList => _glNumbersList ?? (_glNumbersList = Main<GLNumber>.GetAll());
        List<GLNumber> _glNumbersList;

        /// <summary>
        /// Built from the same cached list the GL number combo uses. Like the fee and endorsement
        /// dictionaries below, ToDictionary throws if an Id repeats.
        /// </summary>
        Dictionary<long, GLNumber> GLNumbers => _glNumbers ?? (_glNumbers = GLNumbersList.ToDictionary(x => x.Id));
        Dictionary<long, GLNumber> _glNumbers;

        /// <summary>
        /// ToDictionary copies Main.Fees into a new dictionary on first access, and that dictionary
        /// is reused afterwards.
        /// </summary>
        Dictionary<long, Fee> Fees => _fees ?? (_fees = Main.Fees.ToDictionary(x => x.Id));
        Dictionary<long, Fee> _fees;

        Dictionary<long, Endorsement> Endorsements => _endorsements ?? (_endorsements = Main.Endorsements.ToDictionary(x => x.Id));
        Dictionary<long, Endorsement> _endorsements;

        public ICommand DuplicateCommand
        {
            get
            {
                // Each read of the property builds a new command object.
                return new SimpleDelegateCommand(Duplicate);
            }
        }

        void Duplicate()
        {
            // With no row selected, nothing is saved or copied.
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            // The copy carries none of the original's IDs. Code and Description get "Copy"
            // appended, so "CASH" becomes "CASHCopy".
            PaymentType copy = CurrentItem.Item.CopyWithoutIDs();
            copy.Code += "Copy";
            copy.Description += "Copy";
            var copyRow = CreateNewRow(copy);
            AdministrationRows.Add(copyRow);
            // The copy becomes the current row and is saved through the same path as an edited
            // row.
            CurrentItem = copyRow;
            SaveCurrentItem(CurrentItem);
        }
    }

    public class PaymentTypeAdminRow : AdminGridRow<PaymentType>
    {
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public Dictionary<long, GLNumber> GLNumbers { get; set; }
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public Dictionary<long, Fee> Fees { get; set; }

        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public Dictionary<long, Endorsement> Endorsements { get; set; }
        public string Code => Item.Code;
        public string Description => Item.Description;
        [System.ComponentModel.DataAnnotations.Display(Name = "GLNumber")]
        public string GLNumberId
        {
            get
            {
                // A null GLNumberId becomes key 0, so the result is null unless a GL number with
                // Id 0 exists. Otherwise the matching GL number's Code is returned, and an unknown
                // Id also gives null.
                if (GLNumbers.ContainsKey(Item.GLNumberId.GetValueOrDefault()))
                {
                    return GLNumbers[Item.GLNumberId.GetValueOrDefault()].Code;
                }
                else
                {
                    return null;
                }
            }
        }
        public string ReportCategory => Item.ReportCategory;
        public string ProgramControl => Item.ProgramControl;
        public bool? ACHHold => Item.ACHHold;
        [System.ComponentModel.DataAnnotations.Display(Name = "OutsideCreditCardFormula")]
        public string OutsideCCFormula => Item.OutsideCCFormula;
        [System.ComponentModel.DataAnnotations.Display(Name = "RefundFee")]
        public string RefundFeeId
        {
            get
            {
                // RefundFeeId and OverageFeeId resolve against the same fee dictionary, so one fee
                // can show in both columns. A null Id maps to key 0, as in GLNumberId.
                if (Fees.ContainsKey(Item.RefundFeeId.GetValueOrDefault()))
                {
                    return Fees[Item.RefundFeeId.GetValueOrDefault()].Code;
                }
                else
                {
                    return null;
                }
            }
        }
        [System.ComponentModel.DataAnnotations.Display(Name = "OverageFee")]
        public string OverageFeeId
        {
            get
            {
                if (Fees.ContainsKey(Item.OverageFeeId.GetValueOrDefault()))
                {
                    return Fees[Item.OverageFeeId.GetValueOrDefault()].Code;
                }
                else
                {
                    return null;
                }
            }
        }
        [System.ComponentModel.DataAnnotations.Display(Name = "Endorsement")]
        public string EndorsementId
        {
            get
            {
                // A null EndorsementId also falls to key 0 and usually shows null.
                if (Endorsements.ContainsKey(Item.EndorsementId.GetValueOrDefault()))
                {
                    return Endorsements[Item.EndorsementId.GetValueOrDefault()].Code;
                }
                else
                {
                    return null;
                }
            }
        }
        public string WebHelpMessage => Item.WebHelpMessage;
        public bool? AvailableForBelmetroWeb => Item.AvailableForBelmetroWeb;
        public bool? Active => Item.Active;
    }

}
