/*
 * Backs a window for picking a document link. Choosing an entry through SelectedDocLink fetches
 * that document's image pages and shows them in the view's image viewer. The select and comment
 * commands write which action was taken and the chosen link into the shared Parms object before
 * closing the window; cancel just closes it. IsBusy and ProcessingMessage drive a busy indicator
 * during the image load, and the _loading flag lets the selection be set without starting a load.
 */
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Index;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Effects;
using Unity;
using Landmark.Domain.MainModule.Entities;
using Microsoft.Practices.Prism.Regions;
using Landmark.Application.MainModule;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    public class ViewModelAddDocLink : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        private IMessageBoxService GenericMessageBox => adr;
        /// <summary>
        /// While true, assigning SelectedDocLink only stores and announces the value; no image is
        /// fetched or cleared.
        /// </summary>
        public bool _loading = true;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private AddDocLinkParms _parms;

        public ViewModelAddDocLink() : base(false)
        {
        }

        public AddDocLinkParms Parms
        {
            get { return _parms; }
            set
            {
                _parms = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Parms"));
                }
            }
        }

        /// <summary>
        /// Each read builds a new DelegateCommand bound to the method below; the other command
        /// properties work the same way.
        /// </summary>
        public ICommand SelectDocLinkCommand => new DelegateCommand(this.SelectDocLink);

        public void SelectDocLink()
        {
            // The flag records which action closed the window; AddCommentDocLink sets AddComment
            // instead.
            Parms.AddDocLink = true;
            Parms.SelectedDocLink = this.SelectedDocLink;

            NavigationController.CloseAddDocLinkWindow();
        }

        public ICommand AddCommentDocLinkCommand => new DelegateCommand(this.AddCommentDocLink);

        public void AddCommentDocLink()
        {
            // A comment needs a chosen link, so with none the window stays open and a message box
            // owned by the add-doc-link view explains why.
            if (this.SelectedDocLink == null)
            {
                GenericMessageBox.Show("Please select a doclink.", "Nothing Selected", GenericMessageBoxButton.Ok, AddDocLinkView.GetInstance());
                return;
            }

            Parms.AddComment = true;
            Parms.SelectedDocLink = this.SelectedDocLink;

            NavigationController.CloseAddDocLinkWindow();
        }

        public ICommand CancelCommand => new DelegateCommand(this.Cancel);

        public void Cancel()
        {
            // Parms is left untouched, so both flags keep whatever values they already had.
            NavigationController.CloseAddDocLinkWindow();
        }

        private string _processingMessage = "Searching...";

        public string ProcessingMessage
        {
            get
            {
                return _processingMessage;
            }
            set
            {
                _processingMessage = value;
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("ProcessingMessage"));
            }
        }

        private bool _isBusy = false;

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("IsBusy"));

            }
        }

        public static void DoEvents()
        {
            // The empty delegate is run synchronously at Background priority, so the dispatcher
            // first handles pending higher-priority work such as layout and rendering; this lets
            // the busy message appear before the blocking fetch in SelectedDocLink.
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(delegate { }));
        }



        private IndexDocLinkField _selectedDocLink;

        public IndexDocLinkField SelectedDocLink { get { return _selectedDocLink; }
            set
            {
                _selectedDocLink = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedDocLink"));
                }

                if (_loading)
                    return;

                if (_selectedDocLink == null)
                {
                    // Clearing the selection closes the document in the viewer instead of loading
                    // one.
                    AddDocLinkView.GetInstance().ImageViewer.CloseDocument();
                    return;
                }

                try
                {
                    // The busy state is flushed to the screen before the service calls, which run
                    // on the UI thread; finally resets IsBusy even if a call throws.
                    IsBusy = true;
                    ProcessingMessage = "Getting Image...";
                    DoEvents();

                    // A link with no RefDocId asks for document id 0, since GetValueOrDefault
                    // turns null into 0.
                    var doc = Main.Instance().OrderService.GetDocumentById(_selectedDocLink.RefDocId.GetValueOrDefault());

                    var pages = Main.Instance().OrderService.GetDocumentImagePages(doc, 0, ImageRequestLocation.Web, 0, 0,
                        "", null);
                    AddDocLinkView.GetInstance().ImageViewer.LoadDocument(pages, SaveFormat.Auto);

                }
                finally { IsBusy = false; }
            }
        }


    }

    /// <summary>
    /// Holds the dialog's outcome: the view model writes SelectedDocLink and sets one of the
    /// AddDocLink or AddComment flags.
    /// </summary>
    public class AddDocLinkParms : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public List<IndexDocLinkField> DocLinks { get; set; }
        public IndexDocLinkField SelectedDocLink { get; set; }
        public bool AddDocLink { get; set; }
        public bool AddComment { get; set; }
    }



}
