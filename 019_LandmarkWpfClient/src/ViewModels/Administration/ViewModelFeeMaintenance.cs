/*
 * Lets a user pick a fee and maintain which active document types are linked to it, along with the
 * start and end effective dates of those links. Active document types and the cached list of
 * document-type/fee links are loaded once in the constructor. Every lookup pairs a document type
 * with the selected fee by matching DocumentTypeId and FeeId in that cache. Setting Parms selects
 * a fee, and selecting a fee rebuilds DocumentTypes and reloads the dates into Parms. The
 * selection dialogs and UpdateFees write their changes through Main<DocumentTypeFee>, mirror adds
 * and deletes in the cache, then reselect the fee to refresh the view.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Administration;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    internal class ViewModelFeeMaintenance : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds only the document types linked to the selected fee; the SelectedFee setter clears
        /// and refills it.
        /// </summary>
        private ObservableCollection<Domain.MainModule.Entities.DocumentType> _documentTypes = new ObservableCollection<DocumentType>();

        /// <summary>
        /// Active document types ordered by DisplayValue, taken once at construction; their
        /// Selected flags serve as the checkboxes for the selection dialogs.
        /// </summary>
        private List<Domain.MainModule.Entities.DocumentType> _baseDocumentTypes;
        /// <summary>
        /// Link cache searched by every lookup; a null DocumentTypeId or FeeId compares as 0
        /// through GetValueOrDefault, so such a link only matches an Id of 0.
        /// </summary>
        private List<Domain.MainModule.Entities.DocumentTypeFee> _baseDocumentTypeFees;
        private FeeMaintenanceParmas _parms;
        private string _feeDesc;
        private ObservableCollection<Domain.MainModule.Entities.Fee> _fees;
        private Domain.MainModule.Entities.Fee _selectedFee;
    
        public ViewModelFeeMaintenance()
          : base(false)
        {
            _baseDocumentTypes = Main.DocumentTypes.Where(t => t.Active.GetValueOrDefault()).OrderBy(t => t.DisplayValue).ToList();
            _baseDocumentTypeFees = Main.DocumentTypeFees;

        }

        /// <summary>
        /// Must be assigned before any fee is selected, because the SelectedFee setter writes the
        /// dates on it.
        /// </summary>
        public FeeMaintenanceParmas Parms
        {
            get { return _parms; }
            set
            {
                _parms = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Parms"));

                // Resolves SelectedFeeID against the active fee list; an id with no active match,
                // such as the default 0 when no fee has Id 0, selects null.
                SelectedFee = Fees.FirstOrDefault(t => t.Id == _parms.SelectedFeeID);
            }
        }

        public string FeeDesc
        {
            get { return "Update All Selected DocTypes with dates for existing Fee: " +_feeDesc; }
            set
            {
                _feeDesc = value;
                // FeeDocType is derived from the same description, so both bindings are notified.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("FeeDesc"));
                    PropertyChanged(this, new PropertyChangedEventArgs("FeeDocType"));
                }

            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string FeeDocType
        {
            get { return $"Doctypes using Fee: " + _feeDesc + "\n(Double - Click Grid to add / remove doc types)"; }

        }
   
        public ICommand SelectDocTypesCommand
        {
            get
            {

                return new SimpleDelegateCommand(() => SelectDocTypes());
            }
        }

        /// <summary>
        /// Marks each active document type as Selected if it is linked to the current fee and shows
        /// them in a modal selection dialog. On confirmation it passes the dialog's items to
        /// SetDocTypes, which reconciles the links against each item's Selected flag.
        /// </summary>
        public void SelectDocTypes()
        {
            if (SelectedFee == null)
            {
                adr.Show("Please select a fee.", "nothing Selected", null);
            }
            else
            {
                SelectItemsView view = new SelectItemsView();
                var parms = new SelectItemParmas();
                foreach (var dt in _baseDocumentTypes)
                {
                    // Reset first, because the flags keep values left by an earlier dialog or fee.
                    dt.Selected = false;

                    if (_baseDocumentTypeFees.Any(t => t.DocumentTypeId.GetValueOrDefault() == dt.Id
                        && _selectedFee.Id == t.FeeId.GetValueOrDefault()))
                    {
                        dt.Selected = true;

                    }
                }

                parms.view = view;
                // Holds the same DocumentType objects, so SetDocTypes reads whatever Selected
                // values they carry after the dialog.
                parms.Items = _baseDocumentTypes.ToList<Publisher>();
                parms.DisplayMember = "Doc Type";

                ((ViewModelSelectItems)view.DataContext).Parms = parms;

                view.ShowDialog();

                // Only a confirmed dialog applies changes; otherwise no link is written.
                if (parms.Selected)
                {
                    SetDocTypes(parms.Items);

                }

            }

        }
        public ICommand SetDocTypesFromOtherFeeCommand
        {
            get
            {

                return new DelegateCommand(() => SetDocTypesFromOtherFee());
            }
        }
        /// <summary>
        /// Copies another fee's document-type links onto the selected fee. The user picks one fee,
        /// every active document type is flagged by whether that fee links to it, and SetDocTypes
        /// then adds, updates or deletes the selected fee's links to match, using the dates
        /// currently in Parms.
        /// </summary>
        private void SetDocTypesFromOtherFee()
        {
            if (SelectedFee == null)
            {
                adr.Show("Please select a fee.", "nothing Selected", null);
            }
            else
            {
                SelectItemsView view = new SelectItemsView();
                var parms = new SelectItemParmas();

                parms.view = view;
                parms.Items = Fees.ToList<Publisher>();
                parms.DisplayMember = "Fee";
                // Single selection is requested; the result is read from SelectedItem below.
                parms.SelectOne = true;

                ((ViewModelSelectItems)view.DataContext).Parms = parms;

                view.ShowDialog();

                if (parms.Selected && parms.Items.Count > 0)
                {
                    var dtfee = parms.SelectedItem as Fee;
                    var selectItemList = new List<DocumentType>();
                    // All active types go into the list, flagged or not, because SetDocTypes
                    // deletes links only for unflagged items it is given.
                    foreach (var dt in _baseDocumentTypes)
                    {
                        if (_baseDocumentTypeFees.Any(t => t.DocumentTypeId.GetValueOrDefault() == dt.Id
                          && dtfee.Id == t.FeeId.GetValueOrDefault()))
                        {
                            dt.Selected = true;
                            selectItemList.Add(dt);
                        }
                        else
                        {
                            dt.Selected = false;
                            selectItemList.Add(dt);
                        }
                    }

                    SetDocTypes(selectItemList.ToList<Publisher>());

                }

            }

        }
        /// <summary>
        /// Reconciles the selected fee's links with the items' Selected flags. A flagged type
        /// without a link gets a new link dated from Parms, and a flagged type with a link has its
        /// dates overwritten from Parms. An unflagged type with a link is deleted, and an unflagged
        /// type without a link is skipped. Each change goes through Main&lt;DocumentTypeFee&gt;
        /// before the cache is updated.
        /// </summary>
        private void SetDocTypes(List<Publisher> items)
        {
            foreach (var d in items)
            {
                var dt = d as DocumentType;
                if (dt.Selected)
                {
                     if (!_baseDocumentTypeFees.Any(t => t.DocumentTypeId.GetValueOrDefault() == dt.Id 
                       && _selectedFee.Id == t.FeeId.GetValueOrDefault()))
                        {
                        var item = new DocumentTypeFee();
                        item.FeeId = SelectedFee.Id;
                        item.DocumentTypeId = dt.Id;
                        item.StartEffectiveDate = Parms.StartDate;
                        item.EndEffectiveDate = Parms.EndDate;

                        // The instance returned by Add is the one cached, so later Change and
                        // Delete calls receive it.
                        item = Main<DocumentTypeFee>.Add(item);

                        _baseDocumentTypeFees.Add(item);

                    }
                    else
                    {
                        var item = _baseDocumentTypeFees.FirstOrDefault(t => t.DocumentTypeId.GetValueOrDefault() == dt.Id
                        && _selectedFee.Id == t.FeeId.GetValueOrDefault());

                        item.StartEffectiveDate = Parms.StartDate;
                        item.EndEffectiveDate = Parms.EndDate;

                        item = Main<DocumentTypeFee>.Change(item);
                    }

                }
                else
                {
                    if (_baseDocumentTypeFees.Any(t => t.DocumentTypeId.GetValueOrDefault() == dt.Id
                       && _selectedFee.Id == t.FeeId.GetValueOrDefault()))
                    {
                        var item = _baseDocumentTypeFees.FirstOrDefault(t => t.DocumentTypeId.GetValueOrDefault() == dt.Id
                        && _selectedFee.Id == t.FeeId.GetValueOrDefault());

                        Main<DocumentTypeFee>.Delete(item);

                        _baseDocumentTypeFees.Remove(item);
                    }
                }
            }

            // Reassigning the same fee runs the setter again, rebuilding DocumentTypes and
            // reloading the dates from the updated cache.
            SelectedFee = _selectedFee;
        }
        public ObservableCollection<Domain.MainModule.Entities.DocumentType> DocumentTypes
        {
            get { return _documentTypes; }
            set
            {
                _documentTypes = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("DocumentTypes"));
            }
        }

        /// <summary>
        /// Built on first read from active fees ordered by Description and kept afterwards, so
        /// later changes to Main.Fees are not picked up by this instance.
        /// </summary>
        public ObservableCollection<Domain.MainModule.Entities.Fee> Fees {

            get
            {
                if (_fees == null) 
                    _fees = new ObservableCollection<Fee>(Main.Fees.Where(t => t.Active.GetValueOrDefault()).OrderBy(t => t.Description));
                return _fees;
            }
        }

        /// <summary>
        /// Selecting a fee clears the dates in Parms, then adds each linked active document type to
        /// DocumentTypes in DisplayValue order and copies that link's dates into Parms. The last
        /// linked type wins: with types A and B linked, Parms shows B's dates. With no link or a
        /// null fee, both dates stay null.
        /// </summary>
        public Domain.MainModule.Entities.Fee SelectedFee { get
            {
                return _selectedFee;
            }
            set
            {
                
                _selectedFee = value;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Fees"));
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedFee"));
                }

                // A null fee leaves the previous description in FeeDesc.
                if (_selectedFee != null) FeeDesc = _selectedFee.Description;     
                
                DocumentTypes.Clear();

                Parms.StartDate = null;
                Parms.EndDate = null;

                if (_selectedFee != null)
                {
                    foreach (var dt in _baseDocumentTypes)
                    {
                        
                        if (_baseDocumentTypeFees.Any(t => t.DocumentTypeId.GetValueOrDefault() == dt.Id 
                         && _selectedFee.Id == t.FeeId.GetValueOrDefault()))
                        {
                            DocumentTypes.Add(dt);

                            var dtFee = _baseDocumentTypeFees.FirstOrDefault(t => t.DocumentTypeId.GetValueOrDefault() == dt.Id
                           && _selectedFee.Id == t.FeeId.GetValueOrDefault());
                            if (dtFee != null)
                            {
                                Parms.StartDate = dtFee.StartEffectiveDate;
                                Parms.EndDate = dtFee.EndEffectiveDate;

                            }

                        }


                    }
                }
               
            }
        }
        public ICommand UpdateFeesCommand
        {
            get
            {

                return new DelegateCommand(() => UpdateFees());
            }
        }
        /// <summary>
        /// Writes the dates in Parms onto the selected fee's link for every listed document type,
        /// applying one date range to all of them.
        /// </summary>
        private void UpdateFees()
        {
           if (SelectedFee == null)
            {
                adr.Show("Please select a fee.", "nothing Selected", null);
            }
            else
            {
                foreach(var dt in DocumentTypes)
                {
                    // DocumentTypes holds only types the SelectedFee setter found linked, so this
                    // lookup finds a link for each of them.
                    var item = _baseDocumentTypeFees.FirstOrDefault(t => t.DocumentTypeId.GetValueOrDefault() == dt.Id
                    && _selectedFee.Id == t.FeeId.GetValueOrDefault());

                    item.StartEffectiveDate = Parms.StartDate;
                    item.EndEffectiveDate = Parms.EndDate;

                    item = Main<DocumentTypeFee>.Change(item);
                }
            }

        }
    }
          
    /// <summary>
    /// SelectedFeeID chooses the initial fee when the object is assigned as Parms. The two dates
    /// are shared with the view model, which reads them for every write and overwrites them on each
    /// fee selection; change notifications keep bound date fields in step.
    /// </summary>
    public class FeeMaintenanceParmas : INotifyPropertyChanged
    {
  
        public long SelectedFeeID { get; set; } = 0;
        public long SelectedDocTypeID { get; set; } = 0;
        private DateTime? _startDate;

        public DateTime? StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("StartDate"));
            }
        }

        private DateTime? _EndDate = null;

        public DateTime? EndDate
        {
            get { return _EndDate; }
            set
            {
                _EndDate = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("EndDate"));
            }
        }
      

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
