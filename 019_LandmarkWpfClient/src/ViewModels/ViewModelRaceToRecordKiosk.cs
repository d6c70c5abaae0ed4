/*
 * Runs a recording kiosk screen where an agent gives contact details and either one document count
 * or a list of drop-off files. `CompleteTransaction` validates the input, then creates, fills and
 * posts one order with its own receipt for each `DropOffOrderDoc`, and shows the first order's Id
 * as `KioskNumber`. `PrintKioskNumber` then prints a stamp per row when label printing is on,
 * shows a configured message and resets the form through `Cancel`. Several setters are linked: a
 * positive `DocCount` selects Record, NotRecord zeroes `DocCount`, and switching `DropOff` on
 * resets `DropOffDocs` to one blank row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Data;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Domain.MainModule.Entities;
using System.Collections.ObjectModel;
using Landmark.Infrastructure.CrossCutting.Utility.Printing;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer.OSInfo;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Wpf.Client.Events;

namespace Landmark.Wpf.Client.ViewModels
{
    public partial class ViewModelRaceToRecordKiosk : ViewModelBase
    {
        private ReceiptPostParams _entity = null;
        private string _agentName = "";
        private string _agentPhone = "";
        private string _agentEmail = "";
        private string _agentCode = "";
        /// <summary>
        /// Active agents, loaded only on the first lookup while null and then kept, so later
        /// changes to `Main.Agents` are not seen here.
        /// </summary>
        private List<Agent> _agents = null;
        private int _docCount = 0;
        private string _kioskNumber = "";
        private bool _dropOff = false;
        private bool _needToPrint = false;
        private bool _isBusy = false;
        private string _processingMessage = "Processing...";
        private RacbelmeTroDocs _recordType = RacbelmeTroDocs.Unknown;
        /// <summary>
        /// Set only by a successful code lookup and cleared by `Cancel`; when present, its Id and
        /// address are copied onto every order created.
        /// </summary>
        private Agent _selectedAgent;

        private int _dropOffTransCount = 0;
        private ObservableCollection<DropOffOrderDoc> _dropOffDocs;

        public ViewModelRaceToRecordKiosk()
            : base(false)
        {
        }

        // the kiosk's notices go through the view model's message box service
        private IMessageBoxService MessageWindow { get { return adr; } }
    }
    
    public partial class ViewModelRaceToRecordKiosk
    {
        public string AgentName
        {
            get { return this._agentName; }
            set
            {
                this._agentName = value;
                this.RaisePropertyChanged(() => AgentName);
            }
        }

        public string AgentPhone
        {
            get { return this._agentPhone; }
            set
            {
                this._agentPhone = value;
                this.RaisePropertyChanged(() => AgentPhone);
            }
        }

        public string AgentEmail
        {
            get { return this._agentEmail; }
            set
            {
                this._agentEmail = value;
                this.RaisePropertyChanged(() => AgentEmail);
            }
        }

        public string AgentCode
        {
            get { return this._agentCode; }
            set
            {
                this._agentCode = value;
                this.RaisePropertyChanged(() => AgentCode);
            }
        }

        #region LookupAgentCodeCommand

        public ICommand LookupAgentCodeCommand
        {
            get { return new DelegateCommand(LookupAgentCode); }
        }

        /// <summary>
        /// Looks the code up among active agents, trimmed and case-insensitive, and takes the first
        /// match. For example, " ab12 " matches code "AB12" and fills the name, email and phone
        /// from that agent.
        /// </summary>
        public void LookupAgentCode()
        {
            if (_agents == null)
            {
                _agents = Main.Agents.Where(t => t.Active.GetValueOrDefault()).ToList();
            }

            // With no active agents, it returns before clearing `_selectedAgent`, so any earlier
            // selection stays.
            if (_agents == null || _agents.Count == 0)
                return;

            _selectedAgent = null;
            Agent a = null;
            if (!AgentCode.IsEmpty())
            {
                foreach (Agent item in _agents)
                {
                    if (item.Code.NullSafeTrim().ToLower() == AgentCode.NullSafeTrim().ToLower())
                    {
                        a = item;
                        break;
                    }
                }
            }

            if (a != null && a.Code.NullSafeTrim().ToLower() == AgentCode.NullSafeTrim().ToLower())
            {
                AgentName = a.AgentName;
                AgentEmail = a.Email;
                AgentPhone = a.Phone;
                _selectedAgent = a;
            }
            else
            {
                // An empty code leaves typed name, email and phone untouched; `_selectedAgent` is
                // already null from the reset above. A non-empty code with no match blanks all
                // three.
                if (!AgentCode.IsEmpty())
                {
                    AgentName = "";
                    AgentEmail = "";
                    AgentPhone = "";
                    _selectedAgent = null;
                }
            }
        }

        #endregion LookupAgentCodeCommand

        /// <summary>
        /// A positive count forces `RecordType` to Record. Setting `RecordType` to NotRecord sets
        /// this back to 0, which does not re-trigger because 0 is not positive.
        /// </summary>
        public int DocCount
        {
            get { return this._docCount; }
            set
            {
                this._docCount = value;
                this.RaisePropertyChanged(() => DocCount);
                if (_docCount > 0)
                    RecordType = RacbelmeTroDocs.Record;
            }
        }

        public string KioskNumber
        {
            get { return this._kioskNumber; }
            set
            {
                this._kioskNumber = value;
                this.RaisePropertyChanged(() => KioskNumber);
            }
        }

        /// <summary>
        /// Only a false-to-true change resets the rows: it clears them, then setting
        /// `DropOffTransCount` to 1 adds one blank row with `TransNumber` 1. Turning it off leaves
        /// `DropOffDocs` as it was.
        /// </summary>
        public bool DropOff
        {
            get { return this._dropOff; }
            set
            {
                bool wasDropOff = _dropOff;
                this._dropOff = value;
                this.RaisePropertyChanged(() => DropOff);
                this.RaisePropertyChanged(() => NotDropOff);
                this.RaisePropertyChanged(() => PanelHeight);
                if(!wasDropOff && _dropOff)
                {
                    DropOffDocs.Clear();
                    DropOffTransCount = 1;
                }
            }
        }

        public bool NotDropOff
        {
            get { return !DropOff; }
        }

        /// <summary>
        /// Tall panel in drop-off mode, short otherwise; the `DropOff` setter raises its change.
        /// </summary>
        public double PanelHeight
        {
            get {
                if (DropOff)
                    return 600;
                else
                    return 480;
            }
        }

        #region CancelCommand

        public ICommand CancelCommand
        {
            get { return new DelegateCommand(Cancel); }
        }

        /// <summary>
        /// Resets every input so the kiosk is ready for the next user, then asks the view to focus
        /// the drop-off checkbox. `DropOff` is set false, which keeps the current `DropOffDocs`
        /// rows; they are rebuilt the next time drop-off is switched on.
        /// </summary>
        private void Cancel()
        {
            NeedToPrint = false;
            KioskNumber = "";
            AgentName = "";
            AgentPhone = "";
            AgentEmail = "";
            AgentCode = "";
            DocCount = 0;
            RecordType = RacbelmeTroDocs.Unknown;
            DropOff = false;
            _selectedAgent = null;
            GetEvent<FocusControl>().Publish("racetorecord.cbdropoff");
        }

        public ICommand CloseWindowCommand
        {
            get { return new DelegateCommand(CloseWindow); }
        }

        private void CloseWindow()
        {
            GetEvent<FocusControl>().Publish("racetorecord.close");
        }

        #endregion

        #region CompleteTransactionCommand

        public ICommand CompleteTransactionCommand
        {
            get { return new DelegateCommand(CompleteTransaction); }
        }

        /// <summary>
        /// Validates the active mode first and then the contact fields, and posts only when all
        /// checks pass. Each failure shows a message, publishes a focus request for the offending
        /// control and stops.
        /// </summary>
        private void CompleteTransaction()
        {
            string sourceCodeName = null;

            if (DropOff)
            {
                // The source code is matched trimmed and lower-cased; if none is found or its Id
                // is not positive, `sourceCodeName` stays null and orders get a null
                // `OrderSource`.
                SourceCode srcCode = Main<SourceCode>.GetAll()
                                        .FirstOrDefault(t => t.Code.NullSafeTrimToLower() == "recordingkioskdropoff");
                if (srcCode != null && srcCode.Id > 0)
                    sourceCodeName = srcCode.Code;

                GetEvent<FocusControl>().Publish("racetorecord.btnsubmit");

                int maxDocCount = 0;
                if (DropOffDocs.Count == 0)
                {
                    MessageWindow.Show("Enter at least one File.", "No Files Entered");
                    GetEvent<FocusControl>().Publish("racetorecord.griddocs");
                    return;
                }
                // Each row needs exactly one of a positive count or `NotRecording`, and the counts
                // are summed against the configured maximum. For example, rows of 2, 0 with
                // `NotRecording`, and 5 total 7, which is rejected when the maximum is 6.
                foreach (DropOffOrderDoc item in DropOffDocs)
                {
                    maxDocCount += item.DocumentCount;
                    if (item.DocumentCount < 1 && !item.NotRecording)
                    {
                        MessageWindow.Show("Each File must have document count or Not recording documents checked."
                            , "Document Count or Not Recording Missing");
                        GetEvent<FocusControl>().Publish("racetorecord.griddocs");
                        return;
                    }
                    if (item.DocumentCount > 0 && item.NotRecording)
                    {
                        MessageWindow.Show("Each File must have either document count or Not recording documents checked - not Both."
                            , "Document Count and Not Recording Selected");
                        GetEvent<FocusControl>().Publish("racetorecord.griddocs");
                        return;
                    }
                }
                if (maxDocCount > Main.Instance().GetSettingValue.RaceToRecordMaxKioskDocumentCount)
                {
                    MessageWindow.Show("Maximum Document Count Exceeded, please speak with someone about entering this many documents."
                        , "Maximum Document Count Exceeded");
                    GetEvent<FocusControl>().Publish("racetorecord.doccount");
                    return;
                }
            }
            else
            {
                SourceCode srcCode = Main<SourceCode>.GetAll()
                                        .FirstOrDefault(t => t.Code.NullSafeTrimToLower() == "recordingkiosk");
                if (srcCode != null && srcCode.Id > 0)
                    sourceCodeName = srcCode.Code;


                // Without drop-off, the user must choose Record or NotRecord, and Record needs a
                // count from 1 to the configured maximum.
                if (RecordType == RacbelmeTroDocs.Unknown)
                {
                    MessageWindow.Show("Please indicate whether or not you are recording any documents", "No Option Selected");
                    return;
                }
                if (DocCount < 1 && RecordType == RacbelmeTroDocs.Record)
                {
                    MessageWindow.Show("Enter at least one Document", "No Documents Entered");
                    GetEvent<FocusControl>().Publish("racetorecord.doccount");
                    return;
                }
                if (DocCount > Main.Instance().GetSettingValue.RaceToRecordMaxKioskDocumentCount && RecordType == RacbelmeTroDocs.Record)
                {
                    MessageWindow.Show("Maximum Document Count Exceeded, please speak with someone about entering this many documents."
                        , "Maximum Document Count Exceeded");
                    GetEvent<FocusControl>().Publish("racetorecord.doccount");
                    return;
                }

                // The single entry is turned into one synthetic row so the posting loop below
                // serves both modes. This replacement happens before the contact checks, so it
                // stays even if one of them fails.
                DropOffDocs.Clear();
                DropOffDocs.Add(new DropOffOrderDoc
                {
                    DocumentCount = DocCount,
                    NotRecording = (RecordType == RacbelmeTroDocs.NotRecord)
                });//one single Order/Doc
            }
            // Name and phone are always required; email only when the `RecordingKioskRequireEmail`
            // setting is on.
            if (AgentName.IsEmpty())
            {
                MessageWindow.Show("Please enter your Name.", "Name Missing");
                GetEvent<FocusControl>().Publish("racetorecord.txtagentname");
            }
            else if (AgentPhone.IsEmpty())
            {
                MessageWindow.Show("Please enter your Phone Number.", "Phone Missing");
                GetEvent<FocusControl>().Publish("racetorecord.txtagentphone");
            }
            else if (AgentEmail.IsEmpty() && Main.Instance().GetSettingValue.RecordingKioskRequireEmail)
            {
                MessageWindow.Show("Please enter your Email.", "Email Missing");
                GetEvent<FocusControl>().Publish("racetorecord.txtagentemail");
            }
            else
            {
                try
                {
                    // `DisplayMessage` sets `IsBusy`, and the finally block clears it even if
                    // posting throws; the exception still leaves this method.
                    DisplayMessage("Processing...");
                    int count = 0;

                    foreach (DropOffOrderDoc item in DropOffDocs)
                    {
                        // Progress text is shown only for drop-offs, for example "File #2 of 3
                        // ..." while the second of three rows posts.
                        if (DropOff)
                        {
                            count++;
                            DisplayMessage("File #" + count.ToString() + " of " + DropOffDocs.Count.ToString() + " ...");
                        }

                        // The order is added first and the returned instance replaces the local
                        // one, so the fields set afterwards go onto the stored order.
                        Order order = Order.CreateNew();
                        order.OrderSource = sourceCodeName;
                        order = Main<Order>.Add(order);
                        order.Process.Process = ProcessQueue.Problems;
                        order.ContactName = AgentName;
                        order.PhoneNumber = AgentPhone;
                        order.Email = AgentEmail;
                        if (_selectedAgent != null)
                        {
                            order.AgentId = _selectedAgent.Id;
                            order.Address1 = _selectedAgent.Address1;
                            order.Address2 = _selectedAgent.Address2;
                            order.City = _selectedAgent.City;
                            order.State = _selectedAgent.State;
                            order.Zip = _selectedAgent.Zip;
                            order.AttentionTo = _selectedAgent.AttentionTo;
                            order.WillCall = _selectedAgent.WillCall;
                        }
                        // A not-recording row adds no documents, but its order is still created
                        // and posted.
                        if (item.DocumentCount > 0)
                        {
                            Document d = null;
                            for (int i = 0; i < item.DocumentCount; i++)
                            {
                                d = order.AddDocument();
                                // The date rule puts the order's create date into either
                                // `FilingDate` or `DateField20`; any other rule value sets
                                // neither.
                                switch (Main.Instance().GetSettingValue.RaceToRecordDateRule)
                                {
                                    case RaceToRecordDateEnum.OrderCreateDateForFilingDate:
                                        d.FilingDate = order.CreateDate;
                                        break;
                                    case RaceToRecordDateEnum.OrderCreateDateAsDate20:
                                        d.DateField20 = order.CreateDate;
                                        break;
                                }
                                // The default type is set before `DocTypeChanged` and `UpdateFees`
                                // run, so both work with that type.
                                d.DocumentTypeId = Main.Instance().GetSettingValue.RaceToRecordDefaultDocTypeId;
                                Main.DomainServiceCalls.DocTypeChanged(order, d, 0);
                                d.UpdateFees();
                            }
                        }

                        // Each row is posted on its own with its own receipt; the returned order
                        // and receipt are stored on the row for the stamp printing that follows.
                        ReceiptPostParams entity = GetEntity(order);
                        Main.PostandRetryAsNeeded(entity, false);
                        item.Order = entity.Order;
                        item.Receipt = entity.Receipt;
                    }

                    DisplayMessage("Finishing...");
                    // Only the first row's order Id is shown, even when a drop-off created several
                    // orders.
                    KioskNumber = DropOffDocs[0].Order.Id.ToString();
                    NeedToPrint = true;
                }
                finally
                {
                    this.IsBusy = false;
                }
            }
        }

        #endregion CompleteTransactionCommand

        #region PrintKioskNumberCommand

        public ICommand PrintKioskNumberCommand
        {
            get { return new DelegateCommand(PrintKioskNumber); }
        }

        /// <summary>
        /// Prints one stamp per row when label printing is on. With no saved mail-label printer it
        /// asks for one, and if none is chosen it skips printing but still shows the message and
        /// resets. `DropOff` is read for the title before `Cancel` clears it.
        /// </summary>
        private void PrintKioskNumber()
        {
            string title;
            string printerName;

            if (ShowPrintLabel)
            {
                PrinterTypes type = PrinterTypes.Maillabel;
                printerName = Main.GetPrinterName(type);
                if (printerName.Trim().Length == 0)
                {
                    printerName = ShowPrinterSelectDialog(type);
                }
                if (printerName != null && printerName.Length > 0)
                {
                    List<Landmark.Domain.MainModule.Entities.Endorsement> endorsements = Main.Endorsements;
                    List<Setting> prefs = Main.Instance().GetSettingValue.Prefs;
                    EndorsementStamp mailBackStamp;
                    foreach (DropOffOrderDoc item in DropOffDocs)
                    {
                        mailBackStamp = Landmark.Domain.MainModule.Entities.Stamps.GetRecordingKioskStamp(endorsements
                            , item.Order, item.Receipt, prefs, Main.Users, Main.LookupRetriever);
                        PerformMailBackPrint(mailBackStamp, printerName);
                    }
                }
            }

            title = string.Empty;
            if (!DropOff)
            {
                title = Main.Instance().GetSettingValue.RaceToRecordMessage;
            }
            else
            {
                title = Main.Instance().GetSettingValue.RaceToRecordDropOffMessage();
            }

            if (title != string.Empty)
            {
                MessageWindow.Show(title, "Kiosk Transaction");
            }

            Cancel();
        }

        /// <summary>
        /// Prints a stamp for a made-up order with Id 123456, three blank documents and an empty
        /// receipt, so the printer setup can be checked without posting anything.
        /// </summary>
        public void TestPrint()
        {
            PrinterTypes type = PrinterTypes.Maillabel;
            string printerName = Main.GetPrinterName(type);
            if (printerName.Trim().Length == 0)
            {
                printerName = ShowPrinterSelectDialog(type);
            }
            if (printerName != null && printerName.Length > 0)
            {
                List<Landmark.Domain.MainModule.Entities.Endorsement> endorsements = Main.Endorsements;
                List<Setting> prefs = Main.Instance().GetSettingValue.Prefs;
                EndorsementStamp mailBackStamp;
                Order order = new Order() { Id = 123456, ContactName = "JOHN SMITH", PhoneNumber = "888-123-4567", CreateDate = DateTime.Now };
                order.AddDocument();
                order.AddDocument();
                order.AddDocument();
                mailBackStamp = Landmark.Domain.MainModule.Entities.Stamps.GetRecordingKioskStamp(endorsements
                    , order, new Receipt(), prefs, Main.Users, Main.LookupRetriever);
                PerformMailBackPrint(mailBackStamp, printerName);
            }
        }

        /// <summary>
        /// The button reads "Print" when label printing is on, otherwise "Close"; `ShowCloseButton`
        /// is its inverse.
        /// </summary>
        public string ClosePrintWording
        {
            get
            {
                if (ShowPrintLabel)
                    return "Print";
                else
                    return "Close";
            }
        }

        /// <summary>
        /// A null stamp prints nothing. The stamp's printer may replace the given one through
        /// `GetStampPrinterName`, and the `PrintItem` is disposed after printing.
        /// </summary>
        private void PerformMailBackPrint(EndorsementStamp stamp
            , string printerName)
        {
            if (stamp != null)
            {
                // `ToCharArray` makes each '|' a separator on its own, and `RemoveEmptyEntries`
                // drops the blanks, so "A||B" and "A|B" both yield the lines "A" and "B".
                List<string> stampTexts = stamp.AnnotationText.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
                printerName = ViewModelOrder.GetStampPrinterName(printerName, stamp);
                using (PrintItem item = new PrintItem(stampTexts, printerName))
                {
                    item.SetParameters(
                             stamp.CreateStampSettings(SaveFormat.Landmark
                             , Main.Instance().GetSettingValue, false, 0, 0, 0, 0, 1));
                    item.PrintToPrinter();
                }
            }
        }

        /// <summary>
        /// Returns the chosen printer name, or an empty string if the dialog was cancelled; a
        /// chosen name is saved as a user preference under the key Main.GetPrinterName reads.
        /// </summary>
        private string ShowPrinterSelectDialog(PrinterTypes type)
        {
            string answer = string.Empty;

            IModalWindow view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.SelectPrinterDialog);
            var vm = new ViewModelSelectPrinter(type);
            // Only a close requested by the dialog's view model sets `DialogResult` true; any
            // other close leaves `answer` empty.
            vm.RequestClose += () =>
            {
                view.DialogResult = true;
                view.Close();
            };
            _modalDialogService.ShowDialog<ViewModelSelectPrinter>(view, vm, (p) =>
            {
                if (view.DialogResult.HasValue && view.DialogResult.Value)
                {
                    answer = p.Result;
                }
                else
                {
                    //cancelled
                }
            });

            // Saving only a non-empty name means that, after a cancel, the next print prompts
            // again.
            if (answer.Length > 0)
                Main.SavePrinterName(type, answer);

            return answer;
        }

        public bool ShowPrintLabel
        {
            get { return Main.Instance().GetSettingValue.RaceToRecordShowPrintLabel; }
        }

        public bool ShowCloseButton
        {
            get { return Main.Instance().GetSettingValue.RaceToRecordShowPrintLabel == false; }
        }

        #endregion PrintKioskNumberCommand

        /// <summary>
        /// Wraps a single order in post parameters with a newly created receipt, the user's
        /// location preference, the logged-in user and a Credit GL operation.
        /// </summary>
        private ReceiptPostParams GetEntity(Order order)
        {
            ReceiptPostParams entity = new ReceiptPostParams();
            entity.Location = Main.GetUserLocationPreference();
            entity.Receipt = Receipt.CreateNew(order);
            List<Order> lst = new List<Order>();
            lst.Add(order);
            entity.Orders = lst;

            entity.Order.DataInGoodState = true;  //order is always good

            entity.LoggedInUser = Main.Instance().CurrentLoggedInUserID();
            entity.GLOperation = ReceiptGLOperation.Credit;


            return entity;
        }

        public bool NeedToPrint
        {
            get { return this._needToPrint; }
            set
            {
                this._needToPrint = value;
                this.RaisePropertyChanged(() => NeedToPrint);
            }
        }

        public bool IsBusy
        {
            get { return this._isBusy; }
            set
            {
                this._isBusy = value;
                this.RaisePropertyChanged(() => IsBusy);
            }
        }

        public string ProcessingMessage
        {
            get { return this._processingMessage; }
            set
            {
                this._processingMessage = value;
                this.RaisePropertyChanged(() => ProcessingMessage);
            }
        }

        /// <summary>
        /// Pumps the dispatcher twice so the busy overlay and its message can render before the
        /// synchronous posting work continues.
        /// </summary>
        private void DisplayMessage(string message)
        {
            ProcessingMessage = message;
            this.IsBusy = true;
            DoEvents();
            DoEvents();
        }

        /// <summary>
        /// Invoking an empty delegate at Background priority blocks until the dispatcher has worked
        /// through queued items of higher priority, including rendering.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                                        new System.Threading.ThreadStart(delegate { }));
        }

        public RacbelmeTroDocs RecordType
        {
            get { return this._recordType; }
            set
            {
                this._recordType = value;
                this.RaisePropertyChanged(() => RecordType);
                // Choosing NotRecord zeroes the count, which keeps the two fields consistent for
                // the checks in `CompleteTransaction`.
                if (_recordType == RacbelmeTroDocs.NotRecord)
                    DocCount = 0;
            }
        }
    }
    
    //Drop Off Files
    public partial class ViewModelRaceToRecordKiosk
    {
        /// <summary>
        /// Grows the list by appending blank rows numbered `Count` + 1, or shrinks it from the end,
        /// so earlier rows keep their entries. For example, going from 3 to 5 adds rows 4 and 5,
        /// and going from 5 to 2 removes rows 5, 4 and 3. Zero or a negative value empties the
        /// list.
        /// </summary>
        public int DropOffTransCount
        {
            get { return this._dropOffTransCount; }
            set
            {
                this._dropOffTransCount = value;
                this.RaisePropertyChanged(() => DropOffTransCount);
                if (DropOffDocs.Count < this._dropOffTransCount)
                {
                    while (DropOffDocs.Count < this._dropOffTransCount)
                    {
                        DropOffDocs.Add(new DropOffOrderDoc { TransNumber = DropOffDocs.Count + 1 });
                    }
                }
                while (DropOffDocs.Count > 0 && DropOffDocs.Count > this._dropOffTransCount)
                {
                    DropOffDocs.RemoveAt(DropOffDocs.Count - 1);
                }
           }
        }

        /// <summary>
        /// Created on first read, so the getter does not return null even after null has been
        /// assigned through the setter.
        /// </summary>
        public ObservableCollection<DropOffOrderDoc> DropOffDocs
        {
            get
            {
                if (_dropOffDocs == null)
                    _dropOffDocs = new ObservableCollection<DropOffOrderDoc>();

                return this._dropOffDocs;
            }
            set
            {
                this._dropOffDocs = value;
                this.RaisePropertyChanged(() => DropOffDocs);
            }
        }
    }
}
