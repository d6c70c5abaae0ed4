/*
 * Runs timed performance, load and stress checks against the application services and records each
 * step as a LoadTest row inserted at the top of LoadTests. StartTests validates the options, then
 * runs PerformTest a fixed NumberofTests times or until EndDate, optionally waiting for StartDate
 * first; BelmeTroTests follows the same schedule with BelmeTroTest. PerformTest draws a random
 * enabled test kind, and each kind times its service calls and logs a result. The shared
 * _stopTests flag, set by StopTests and checked after every test, ends a run early, while DoEvents
 * pumps the dispatcher so such clicks get through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;
using System.Windows;
using System.Data;
using System.Windows.Threading;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Input;
using System.Configuration;

using Landmark.Wpf.Client.ViewModel;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client;

using Landmark.Wpf.Client.Tests;
using Landmark.Application.MainModule.WorkerService.belmeTro;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;

using Landmark.Infrastructure.CrossCutting.Utility.TimeDelay;

using ViewModelBase = Landmark.Wpf.Client.ViewModel.ViewModelBase;
using DelegateCommand = Landmark.Wpf.Client.ViewModel.DelegateCommand;

namespace Landmark.Wpf.Client.ViewModels.LoadTests
{
    public class ViewModelLoadTests : ViewModelBase
    {

        /// <summary>
        /// Cached command, created on first read so the view binds to the same instance on every
        /// read; the other cached commands below follow the same pattern.
        /// </summary>
        private ICommand _testReportDataCommand = null;
        public ICommand TestReportDataCommand
        {
            get
            {
                if (_testReportDataCommand == null)
                    _testReportDataCommand = new DelegateCommand(TestReportData);
                return _testReportDataCommand;
            }
        }

        /// <summary>
        /// Builds a report table from a null query and a brand-new empty Order; the returned table
        /// is not used.
        /// </summary>
        private void TestReportData()
        {
            Query query = null;
            Order order = new Order();
            DataTable dtOrder = Main.Instance().GetReportDataTableAsDT(query, order, true);
        }
        
        /// <summary>
        /// Unlike the cached commands, a new SimpleDelegateCommand is built on every read.
        /// </summary>
        public ICommand BackCommand
        {
            get
            {
                return new SimpleDelegateCommand(() => GoBack());
            }
        }

        /// <summary>
        /// Saves the current item before leaving, then switches the Admin workspace to the
        /// administration view by its full type name.
        /// </summary>
        public void GoBack()
        {
            SaveCurrentItem(true);
                NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.AdministrationView");
        }

        private ICommand _testTestFeeCalculationsCommand = null;
        public ICommand TestFeeCalculationsCommand
        {
            get
            {
                if (_testTestFeeCalculationsCommand == null)
                    _testTestFeeCalculationsCommand = new DelegateCommand(TestFeeCalculations);
                return _testTestFeeCalculationsCommand;
            }
        }
        /// <summary>
        /// Delegates straight to the static fee-calculation test; nothing is written to LoadTests.
        /// </summary>
        public void TestFeeCalculations()
        {
            Landmark.Wpf.Client.Tests.FeeCalculationTests.TestDocTypeChangeWithFeeCalculations();

        }

        private ObservableCollection<WorkStationDTO> _workStations;
        public ObservableCollection<WorkStationDTO> WorkStations
        {
            get
            {
                // Loaded once, on first read, from every WorkStation entity converted to DTOs;
                // assigning a collection replaces it and notifies the view.
                if (_workStations == null)
                {
                    _workStations = new ObservableCollection<WorkStationDTO>(
                        WorkStationDTOs.GetDTOsFromDomainEntities(Main<WorkStation>.GetAll()).Items);
                }
                return _workStations;
            }
            set
            {
                _workStations = value;
                this.RaisePropertyChanged(() => this.WorkStations);
            }
        }
        
        private bool _startNow=true;
        /// <summary>
        /// StartNow and StartLater are kept as inverses: each setter writes the other backing field
        /// and raises change for both, so exactly one is true and only one of the two schedule
        /// branches in StartTests and BelmeTroTests runs.
        /// </summary>
        public bool StartNow
        {
            get { return _startNow; }
            set
            {
                _startNow = value;
                _startLater = !_startNow;
                this.RaisePropertyChanged(() => this.StartNow);
                this.RaisePropertyChanged(() => this.StartLater);
            }
        }

        private bool _startLater=false;
        public bool StartLater
        {
            get { return _startLater; }
            set
            {
                _startLater = value;
                _startNow = !_startLater;
                // Whatever value is assigned, the window is reset to start now and end five
                // minutes later, so a change at time t gives StartDate t and EndDate t plus five
                // minutes.
                StartDate = DateTime.Now;
                EndDate = StartDate.AddMinutes(5);
                this.RaisePropertyChanged(() => this.StartNow);
                this.RaisePropertyChanged(() => this.StartLater);
            }
        }

        private bool _endNow=true;
        /// <summary>
        /// EndNow means run exactly NumberofTests tests; EndLater means keep running until EndDate
        /// passes. The pair is kept inverse the same way as StartNow and StartLater.
        /// </summary>
        public bool EndNow
        {
            get { return _endNow; }
            set
            {
                _endNow = value;
                _endLater = !_endNow;
                this.RaisePropertyChanged(() => this.EndNow);
                this.RaisePropertyChanged(() => this.EndLater);
            }
        }

        private bool _endLater=false;
        public bool EndLater
        {
            get { return _endLater; }
            set
            {
                _endLater = value;
                _endNow = !_endLater;
                // Also resets StartDate to now and EndDate five minutes ahead, so choosing
                // EndLater together with StartNow gives a default five-minute run.
                StartDate = DateTime.Now;
                EndDate = StartDate.AddMinutes(5);
                this.RaisePropertyChanged(() => this.EndLater);
                this.RaisePropertyChanged(() => this.EndNow);
            }
        }

        private DateTime _startDate = DateTime.Now;
        public DateTime StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                this.RaisePropertyChanged(() => this.StartDate);
            }
        }

        private DateTime _endDate = new DateTime();
        public DateTime EndDate
        {
            get
            {
                // _endDate starts as default(DateTime), which equals DateTime.MinValue, so the
                // first read derives it as five minutes after _startDate and stores it; later
                // reads return the stored value until it is set.
                if (_endDate == DateTime.MinValue)
                    _endDate = _startDate.AddMinutes(5);
                return _endDate;
            }
            set
            {
                _endDate = value;
                this.RaisePropertyChanged(() => this.EndDate);
            }
        }

        /// <summary>
        /// Used only by the EndNow schedule. StartTests rejects values below 1, but BelmeTroTests
        /// does not check it, so 0 with EndNow runs no BelmeTro calls there.
        /// </summary>
        private long _numberofTests=10;
        public long NumberofTests
        {
            get { return _numberofTests; }
            set
            {
                _numberofTests = value;
                this.RaisePropertyChanged(() => this.NumberofTests);
            }
        }

        /// <summary>
        /// The three test-kind flags are independent; PerformTest only picks among those that are
        /// set, and StartTests refuses to start when all three are false.
        /// </summary>
        private bool _peformanceTest=false;
        public bool PerformanceTest
        {
            get { return _peformanceTest; }
            set
            {
                _peformanceTest = value;
                this.RaisePropertyChanged(() => this.PerformanceTest);
            }
        }

        private bool _loadTest = true;
        public bool LoadTest
        {
            get { return _loadTest; }
            set
            {
                _loadTest = value;
                this.RaisePropertyChanged(() => this.LoadTest);
            }
        }


        private bool _stressTest = false;
        public bool StressTest
        {
            get { return _stressTest; }
            set
            {
                _stressTest = value;
                this.RaisePropertyChanged(() => this.StressTest);
            }
        }


        /// <summary>
        /// The true initializer is overwritten by the constructor from configuration.
        /// </summary>
        private bool _randomizeDocInOrder=true;
        public bool RandomizeDocsInOrder
        {
            get { return _randomizeDocInOrder; }
            set
            {
                _randomizeDocInOrder = value;
                this.RaisePropertyChanged(() => this.RandomizeDocsInOrder);
            }
        }



        public ViewModelLoadTests()
            : base(false)
        {
            string r=StringExtensions.NullSafeTrim(ConfigurationManager.AppSettings["RandomizeDocsInOrder"]);
            // Boolean.TryParse writes false to its out argument when the text is not a valid
            // boolean, so a missing or unparsable RandomizeDocsInOrder setting turns the option
            // off despite the initializer; "True" or "false" in any letter case are accepted.
            Boolean.TryParse(r, out _randomizeDocInOrder);
        }

        private ICommand _startTestsCommand = null;
        public ICommand StartTestsCommand
        {
            get
            {
                if (_startTestsCommand == null)
                    _startTestsCommand = new DelegateCommand(StartTests);
                return _startTestsCommand;
            }
        }
        private ICommand _testPromptCommand = null;
        public ICommand TestPromptCommand
        {
            get
            {
                if(_testPromptCommand == null)
                    _testPromptCommand = new DelegateCommand(PromptToRunTest);
                return _testPromptCommand;
            }
        }

        private void PromptToRunTest()
        {
            // The entered text is handled in OnPromptClosed once the prompt window closes.
            RadWindow.Prompt("Enter Name of Test To Run:", this.OnPromptClosed);

        }

        /// <summary>
        /// Only "wcf" and "belmetro" (case-insensitive, after trimming) run anything; any other text
        /// is ignored.
        /// </summary>
        private void OnPromptClosed(object sender, WindowClosedEventArgs e)
        {
            // A null or empty result does nothing; whitespace-only text is caught after trimming.
            if (e.PromptResult != null && e.PromptResult != string.Empty)
            {
                string result = StringExtensions.NullSafeTrim(e.PromptResult);
                if (result.IsEmpty()) return;
                switch (result.ToLower())
                {
                    case "wcf":
                        WCFTest();
                        break;
                    case "belmetro":
                        BelmeTroTests();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Built fresh on every read, like BackCommand.
        /// </summary>
        public ICommand BelmeTroTestsCommand
        {
            get
            {
                return new DelegateCommand(BelmeTroTests);
            }
        }


        /// <summary>
        /// Same start/end scheduling as StartTests, but runs BelmeTroTest each time and performs no
        /// test-type or permission checks.
        /// </summary>
        private void BelmeTroTests()
        {
            // Clears any stop request left over from an earlier run before the start row is
            // written.
            _stopTests = false;
            LoadTest lt = null;
            lt = new LoadTest();
            // Numbering is Count + 1 and rows go in at index 0, so the newest row is on top with
            // the highest number; e.g. with 3 rows present the new one is number 4 and is shown
            // first.
            lt.Number = LoadTests.Count + 1;
            lt.GetTime();
            lt.Test = "Tests Started";
            lt.Result = "";
            this.LoadTests.Insert(0, lt);
            // Four schedules: StartNow with EndNow makes NumberofTests calls; StartNow with
            // EndLater runs at least once, as a do-while, and repeats until EndDate; StartLater
            // first waits for StartDate, then applies the same two end rules.
            if (StartNow)
            {
                if (EndNow)
                {
                    for (long i = 0; i < NumberofTests; i++)
                    {
                        BelmeTroTest();
                        if(_stopTests)
                        {
                            StopTheTests();
                            // Returning here skips the normal closing row, because StopTheTests
                            // has already logged one.
                            return;
                        }
                    }
                }
                else
                {
                    do
                    {
                        BelmeTroTest();
                        if (_stopTests)
                        {
                            StopTheTests();
                            return;
                        }
                    } while (DateTime.Now < EndDate);
                }
            }
            if (StartLater)
            {
                do
                {
                    // Waiting pumps the dispatcher on each pass instead of sleeping, so the loop
                    // spins until StartDate while the window keeps handling input such as Stop.
                    DoEvents();
                    if (_stopTests)
                    {
                        StopTheTests();
                        return;
                    }
                } while (DateTime.Now < StartDate);
                if (EndNow)
                {
                    for (long i = 0; i < NumberofTests; i++)
                    {
                        BelmeTroTest();
                        if (_stopTests)
                        {
                            StopTheTests();
                            return;
                        }
                    }
                }
                else
                {
                    do
                    {
                        BelmeTroTest();
                        if(_stopTests)
                        {
                            StopTheTests();
                            return;
                        }
                    } while (DateTime.Now < EndDate);
                }
            }
            // Reached only when no stop was requested; logs the plain closing row with an empty
            // result.
            lt = null;
            lt = new LoadTest();
            lt.Number = LoadTests.Count + 1;
            lt.GetTime();
            lt.Test = "Tests Stopped";
            lt.Result = "";
            this.LoadTests.Insert(0, lt);
        }


        /// <summary>
        /// Fetches the next belmeTro queued for testing and marks it "Tested", so the next call
        /// should get a different record.
        /// </summary>
        private void BelmeTroTest()
        {
            // Each call asks the service for the next queued record; a null reply still produces a
            // row.
            IBelmeTroService service = Main.Instance().Service;
            BelmeTro belmetro= service.GetNextBelmeTroTestCall();
            LoadTest lt = new LoadTest();
            lt.Number = LoadTests.Count + 1;
            lt.GetTime();
            lt.Test = "No BelmeTro Returned";
            if (belmetro == null)
            {
                lt.Test = "No BelmeTro Returned";
            }
            else
            {
                // E.g. a record with Id 42 gives "Got BelmeTro ID = 42 - ServiceHost = " followed
                // by its host.
                lt.Test = "Got BelmeTro ID = "+belmetro.Id.ToString()+" - ServiceHost = "+belmetro.ServiceHost;
            }
            lt.Result = "";
            this.LoadTests.Insert(0, lt);
            // The status change is saved only for a non-null record, and only after its row has
            // been logged.
            if (belmetro != null)
            {
                belmetro.Status = "Tested";
                Main<BelmeTro>.Change(belmetro);
            }
        }

        private void WCFTest()
        {
            byte[][] ba = null;

            // Fetches one fixed document by id and requests its page images; ba is an array of
            // byte arrays, so the number shown in the message box is how many page arrays came
            // back.
            Document doc = Main.Instance().OrderService.GetDocumentById(3504031L);
            ba=Main.Instance().OrderService.GetDocumentImagePages(doc, 0, ImageRequestLocation.FromDatabaseDownloadToDocumentCachePath, 0L, 0L, "", null);

            adr.Show((ba.Length).ToString(), "ba length");
        }

        private void StartTests()
        {
            if (NumberofTests == 8675309)
            {
                throw new Exception("Jenny!");
            }
           
            // Reset before validation so a stop pressed during an earlier run cannot end this one
            // at once.
            _stopTests = false;
            // Each guard returns before any row is written, so a rejected start leaves LoadTests
            // unchanged.
            if (NumberofTests < 1)
            {
                adr.Show("Please enter a valid number of tests to perform.", "Invalid Number Specified");
                return;

            }
            if (PerformanceTest == false && LoadTest == false && StressTest == false)
            {
                adr.Show("Please select at least one test to perform.", "No Tests Selected");
                return;
            }
            // Load tests save orders, so they need UPDATE_ORDER; without it an override is
            // requested against the last opened order id, and a refused override cancels the whole
            // run, including any performance or stress tests also selected.
            if (LoadTest)
            {
                if (Main.DoesHavePermission(RightConstants.UPDATE_ORDER) == false)
                {
                    if (ViewModelOverride.GetOverride("CreateOrderLoadTest", RightConstants.UPDATE_ORDER.ToString(), Main.Instance().LastOrderOpenedId) == false)
                    {
                        return;
                    }
                }
            }
            // Same start row, schedule and stop handling as BelmeTroTests, with PerformTest as the
            // unit of work.
            LoadTest lt = null;
            lt = new LoadTest();
            lt.Number = LoadTests.Count + 1;
            lt.GetTime();
            lt.Test = "Tests Started";
            lt.Result = "";
            this.LoadTests.Insert(0, lt);
            if (StartNow)
            {
                if (EndNow)
                {
                    for (long i = 0; i < NumberofTests; i++)
                    {
                        PerformTest();
                        if (_stopTests)
                        {
                            StopTheTests();
                            return;
                        }
                    }
                }
                else
                {
                    do
                    {
                        PerformTest();
                        if (_stopTests)
                        {
                            StopTheTests();
                            return;
                        }
                    } while (DateTime.Now < EndDate);
                }
            }
            if (StartLater)
            {
                do
                {
                    DoEvents();
                    if (_stopTests)
                    {
                        StopTheTests();
                        return;
                    }
                } while (DateTime.Now < StartDate);
                if (EndNow)
                {
                    for (long i = 0; i < NumberofTests; i++)
                    {
                        PerformTest();
                        if (_stopTests)
                        {
                            StopTheTests();
                            return;
                        }
                    }
                }
                else
                {
                    do
                    {
                        PerformTest();
                        if (_stopTests)
                        {
                            StopTheTests();
                            return;
                        }
                    } while (DateTime.Now < EndDate);
                }
            }
            lt = null;
            lt = new LoadTest();
            lt.Number = LoadTests.Count + 1;
            lt.GetTime();
            lt.Test = "Tests Stopped";
            lt.Result = "";
            this.LoadTests.Insert(0, lt);
        }
        /// <summary>
        /// Logs the user-stop row; every caller returns right after, so this row takes the place of
        /// the normal closing row.
        /// </summary>
        private void StopTheTests()
        {
            LoadTest lt = null;
            lt = new LoadTest();
            lt.Number = LoadTests.Count + 1;
            lt.GetTime();
            lt.Test = "Tests Stopped";
            lt.Result = "Tests Stopped By User";
            this.LoadTests.Insert(0, lt);
        }
        public static void DoEvents()
        {
            // Invokes an empty delegate synchronously at Background priority; the dispatcher first
            // runs queued work of higher priority, such as input and command handlers, which lets
            // Stop clicks and list updates get through while the test loops hold the thread.
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
               new ThreadStart(delegate { }));
        }
        public void PerformTest()
        {
            // A new Random seeded from the current millisecond, a value from 0 to 999.
            Random rdmx = new Random(DateTime.Now.Millisecond);
            Int32 testNo;
            bool testComplete = false;
            do
            {
                // Next(1, 4) yields 1, 2 or 3, one per test kind; a draw for an unselected kind is
                // discarded and the loop draws again. E.g. with only StressTest on, draws of 1 or
                // 2 repeat until a 3 comes up, so each call runs exactly one test. At least one
                // flag must be true, which StartTests checks first.
                testNo = rdmx.Next(1, 4);
                switch (testNo)
                {
                    case 1:
                        if (PerformanceTest)
                        {
                            PerformPerformanceTest();
                            testComplete = true;
                        }
                        break;
                    case 2:
                        if (LoadTest)
                        {
                            PerformLoadTest();
                            testComplete = true;
                        }
                        break;
                    case 3:
                        if (StressTest)
                        {
                            PerformStressTest();
                            testComplete = true;
                        }
                        break;
                    default:
                        break;

                }
            } while (!testComplete);
            // Pumps the dispatcher after every test so the view shows the new row and a Stop click
            // can set _stopTests before the caller checks it.
            DoEvents();
        }

        private void PerformPerformanceTest()
        {
            // Timing covers the three lookup downloads and every report file fetch; the fetched
            // values themselves are not used.
            DateTime start = DateTime.Now;
            List<DocumentType> docTypes = Main.Instance().DocTypeService.GetDocumentTypes();
            List<Fee> fees = Main.Instance().FeeService.GetAllFees();
            List <Setting> sets= Main.Instance().GetSettingValue.Prefs;

            // Only queries whose type, trimmed and lower-cased, equals crystal or ssrs have their
            // report file fetched; e.g. " SSRS " qualifies.
            foreach (Query t in Main.Queries.Where(q => StringExtensions.NullSafeTrimToLower(q.QueryType) == "crystal" || StringExtensions.NullSafeTrimToLower(q.QueryType) == "ssrs"))
            {
                try
                {
                    byte[] ba = Main.Instance().QueryService.GetReportFile(t);
                }
                catch (Exception ex)
                {
                    // A failing fetch is logged and skipped, so the remaining reports are still
                    // fetched and timed.
                    TraceLogging.LogInfo("Load Test: DB Performance Could not get report file:" + t.Code + " Error:" + ex.Message);
                }
            }
            DateTime finish = DateTime.Now; TimeSpan ts = finish.Subtract(start);
            // Placeholder {1} takes the total milliseconds and {0} the Seconds component of the
            // TimeSpan.
            string stime = String.Format("  Time: {1} Miliseconds  ({0} Seconds)", ts.Seconds, ts.TotalMilliseconds);
            LoadTest lt = null;
            lt = new LoadTest();
            lt.Number = LoadTests.Count + 1;
            lt.GetTime();
            lt.Test = "Performance Test";
            lt.Result = "Download Lookup Tables " + stime;
            this.LoadTests.Insert(0, lt);
        }

        private bool RandomTrueFalse(Random r)
        {
            // r.Next(2) returns 0 or 1, so true (from 0) and false are about equally likely.
            if (r.Next(2) % 2 == 0)
                return true;
            return false;
        }

        private void PerformLoadTest()
        {

            string log = "##########    PerformLoadTest   ###############";
            TraceLogging.LogInfo(log);
            DateTime start = DateTime.Now;
            // Without randomizing, all four documents are built, each with all of its extra pages.
            bool AddRegDeed = true; bool AddRegAff = true; bool AddRegMtg = true; bool AddRegLife = true;
            bool AddFewerPages = true; bool AddFewerPages2 = true; bool AddFewerPages3 = true; bool AddFewerPages4 = true;
            if (RandomizeDocsInOrder)
            {
                // Redrawn until at least one of the four document flags is true, so the order is
                // never empty; the page flags are not part of the check. E.g. draws of false,
                // false, false, true keep only the LN document.
                do
                {
                    AddRegDeed = RandomTrueFalse(r);
                    AddRegAff = RandomTrueFalse(r);
                    AddRegMtg = RandomTrueFalse(r);
                    AddRegLife = RandomTrueFalse(r);
                    AddFewerPages = RandomTrueFalse(r);
                    AddFewerPages2 = RandomTrueFalse(r);
                    AddFewerPages3 = RandomTrueFalse(r);
                    AddFewerPages4 = RandomTrueFalse(r);
                } while (AddRegDeed == false && AddRegAff == false && AddRegMtg == false && AddRegLife == false);
            }

            Order order = new Order();
             // Every load-test order goes to the agent at index 10 of Main.Agents, copying its
             // contact and delivery fields.
             Agent ag = Main.Agents[10];
            order.AgentId = ag.Id;
            order.ContactName = ag.AgentName;
            order.Address1 = ag.Address1;
            order.Address2 = ag.Address2;
            order.City = ag.City;
            order.State = ag.State;
            order.Zip = ag.Zip;
            order.AttentionTo = ag.AttentionTo;
            order.WillCall = ag.WillCall;

            order.OrderSource = "ML";
            order.ReturnCode = "ML";
            // Image save settings come from the preferences, with OrderPosted taken from the new
            // order; this one instance is shared by every page appended below.
            DocumentImageSaveProps dsp = new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs) { OrderPosted = order.IsPosted() };


            if (AddRegDeed)
            {
                // Each document follows the same steps: create, set sequence, counts and
                // consideration, look up its type by code, add it to the order, call
                // DocTypeChanged with the order, recalculate fees, then append page images. The
                // type lookup reads .Id straight off the Find result, so a document type with that
                // code must exist.
                Document doc1 = Document.CreateNew();
                doc1.DocumentSequence = 1;
                doc1.NameCount = 6;
                doc1.PageCount = 3;
                doc1.Consideration1 = 125000M;
                // DocType Code D
                doc1.DocumentTypeId = Main.DocumentTypes.Find(t => t.Code == "D").Id; 
                order.Documents.Add(doc1);
                Main.DomainServiceCalls.DocTypeChanged(order, doc1, 0);
                doc1.UpdateFees();
                // The first image is always appended; the other three only when AddFewerPages is
                // true.
                doc1.AppendPages(ImageResources.ABC, dsp);
                if (AddFewerPages)
                {
                    doc1.AppendPages(ImageResources.deed, dsp);
                    doc1.AppendPages(ImageResources.aff, dsp);
                    doc1.AppendPages(ImageResources.mortgage, dsp);
                }
                // Two names per document, NameType 0 then 1, each a random value from
                // GetCommonName stored as both FullName and LastName, e.g. "SMITH,Q".
                DocumentName name=new DocumentName();
                name.FullName = GetCommonName();
                name.NameType = 0;
                name.LastName = name.FullName;
                name.FirstName = "";
                name.MiddleName = "";
                name.NameSequence = 0;
                doc1.DocumentNames.Add(name);
                name = new DocumentName();
                name.FullName = GetCommonName();
                name.NameType = 1;
                name.LastName = name.FullName;
                name.FirstName = "";
                name.MiddleName = "";
                name.NameSequence = 0;
                doc1.DocumentNames.Add(name);

                DocumentLegal legal = new DocumentLegal();
                legal.CaseNumber = "TR-12-000123";
                legal.ParcelId = "12345678";
                legal.Legal = "LT12 BK 45 Shady Oaks";
                // DocLegal joins the three parts with two spaces, e.g. "TR-12-000123  12345678
                // LT12 BK 45 Shady Oaks".
                legal.DocLegal = legal.CaseNumber+"  "+legal.ParcelId+"  "+legal.Legal;
                doc1.DocumentLegals.Add(legal);
            }
            if (AddRegAff)
            {
                // Same steps as the first document, using the AFF type and two optional extra
                // pages.
                Document doc2 = Document.CreateNew();
                doc2.DocumentSequence = 2;
                doc2.NameCount = 2;
                doc2.PageCount = 4;
                doc2.Consideration1 = 88000;
                doc2.DocumentTypeId = Main.DocumentTypes.Find(t => t.Code == "AFF").Id; 
                order.Documents.Add(doc2);
                Main.DomainServiceCalls.DocTypeChanged(order, doc2, 0);
                doc2.UpdateFees();
                doc2.AppendPages(ImageResources._2196017_1, dsp);
                if (AddFewerPages2)
                {
                    doc2.AppendPages(ImageResources._2196017_2, dsp);
                    doc2.AppendPages(ImageResources._2196017_3, dsp);
                }

                DocumentName name = new DocumentName();
                name.FullName = GetCommonName();
                name.NameType = 0;
                name.LastName = name.FullName;
                name.FirstName = "";
                name.MiddleName = "";
                name.NameSequence = 0;
                doc2.DocumentNames.Add(name);
                name = new DocumentName();
                name.FullName = GetCommonName();
                name.NameType = 1;
                name.LastName = name.FullName;
                name.FirstName = "";
                name.MiddleName = "";
                name.NameSequence = 0;
                doc2.DocumentNames.Add(name);
                DocumentLegal legal = new DocumentLegal();
                legal.CaseNumber = "DR-99-23232";
                legal.ParcelId = "99887733";
                legal.Legal = "LT12 BK 488 Water Source";
                legal.DocLegal = legal.CaseNumber + "  " + legal.ParcelId + "  " + legal.Legal;
                doc2.DocumentLegals.Add(legal);
            }
            if (AddRegMtg)
            {
                // Same steps again, with four optional extra pages.
                Document doc3 = Document.CreateNew();
                doc3.DocumentSequence = 3;
                doc3.NameCount = 3;
                doc3.PageCount = 4;
                doc3.Consideration1 = 75000;
                // DocType Code MTG
                doc3.DocumentTypeId = Main.DocumentTypes.Find(t => t.Code == "MTG").Id; 
                order.Documents.Add(doc3);
                Main.DomainServiceCalls.DocTypeChanged(order, doc3, 0);
                doc3.UpdateFees();
                doc3.AppendPages(ImageResources._2196028_1, dsp);
                if (AddFewerPages3)
                {
                    doc3.AppendPages(ImageResources._2196028_2, dsp);
                    doc3.AppendPages(ImageResources._2196028_3, dsp);
                    doc3.AppendPages(ImageResources._2196028_4, dsp);
                    doc3.AppendPages(ImageResources._2196028_5, dsp);
                }
                DocumentName name = new DocumentName();
                name.FullName = GetCommonName();
                name.NameType = 0;
                name.LastName = name.FullName;
                name.FirstName = "";
                name.MiddleName = "";
                name.NameSequence = 0;
                doc3.DocumentNames.Add(name);
                name = new DocumentName();
                name.FullName = GetCommonName();
                name.NameType = 1;
                name.LastName = name.FullName;
                name.FirstName = "";
                name.MiddleName = "";
                name.NameSequence = 0;
                doc3.DocumentNames.Add(name);

                DocumentLegal legal = new DocumentLegal();
                legal.CaseNumber = "CV-12-55232";
                legal.ParcelId = "14443223";
                legal.Legal = "LT34 BK 77 Tempest Trees";
                legal.DocLegal = legal.CaseNumber + "  " + legal.ParcelId + "  " + legal.Legal;
                doc3.DocumentLegals.Add(legal);
            }
            if (AddRegLife)
            {
                // Same steps, with up to seven extra pages when AddFewerPages4 is true.
                Document doc4 = Document.CreateNew();
                doc4.DocumentSequence = 4;
                doc4.NameCount = 6;
                doc4.PageCount = 5;
                doc4.Consideration1 = 12000;
                // DocType Code LN
                doc4.DocumentTypeId = Main.DocumentTypes.Find(t => t.Code == "LN").Id; 
                order.Documents.Add(doc4);
                Main.DomainServiceCalls.DocTypeChanged(order, doc4, 0);
                doc4.UpdateFees();
                doc4.AppendPages(ImageResources._2196042_1, dsp);
                if (AddFewerPages4)
                {
                    doc4.AppendPages(ImageResources._2196042_2, dsp);
                    doc4.AppendPages(ImageResources._2196042_3, dsp);
                    doc4.AppendPages(ImageResources._2196042_4, dsp);
                    doc4.AppendPages(ImageResources._2196042_5, dsp);
                    doc4.AppendPages(ImageResources._2196042_6, dsp);
                    doc4.AppendPages(ImageResources._2196042_7, dsp);
                    doc4.AppendPages(ImageResources._2196042_8, dsp);
                }
                DocumentName name = new DocumentName();
                name.FullName = GetCommonName();
                name.NameType = 0;
                name.LastName = name.FullName;
                name.FirstName = "";
                name.MiddleName = "";
                name.NameSequence = 0;
                doc4.DocumentNames.Add(name);
                name = new DocumentName();
                name.FullName = GetCommonName();
                name.NameType = 1; 
                name.LastName = name.FullName;
                name.FirstName = "";
                name.MiddleName = "";
                name.NameSequence =0;
                doc4.DocumentNames.Add(name);

                DocumentLegal legal = new DocumentLegal();
                legal.CaseNumber = "PR-11-23232";
                legal.ParcelId = "22334455";
                legal.Legal = "LT78 BK 65 Orange Crush";
                legal.DocLegal = legal.CaseNumber + "  " + legal.ParcelId + "  " + legal.Legal;
                doc4.DocumentLegals.Add(legal);
            }

            Receipt receipt=null;
            // The receipt starts null; the entity wraps just this one order.
            var receiptEntity = GetReceiptEntity(receipt, order);

            // Saved first with no GL operation, so the order and receipt are stored before any
            // posting is attempted.
            receiptEntity.GLOperation = ReceiptGLOperation.None;
            int retryperform = 0;
            bool saved = false;
            // Retries up to TimeDelay.DefaultNumberofRetries times. If every attempt fails,
            // the failure is logged as a result row and this test ends.
            do
            {
                try
                {
                    receiptEntity = Main.Instance().OrderService.SaveOrderReceipt(receiptEntity);
                    TraceLogging.LogInfo("LoadTest - SaveOrder");
                    saved = true;
                }
                catch (Exception ex)
                {
                    TraceLogging.LogInfo("LoadTest - SaveOrder - Retry Load Order #" + retryperform.ToString() + " Exception=" + ex.ToString());
                    retryperform = retryperform + 1;
                    // continue in a do-while jumps to the loop condition, so a failure retries
                    // only while retryperform is below the limit; e.g. with a limit of 3, attempts
                    // run with retryperform 0, 1 and 2, and the failure row then reports 3
                    // attempts.
                    continue;
                }
                // Reached only after a successful save, leaving the loop with saved true.
                break;
            } while (retryperform < TimeDelay.DefaultNumberofRetries);
            if (!saved)
            {
                LoadTest ltf = new LoadTest();
                ltf.Number = LoadTests.Count + 1;
                ltf.GetTime();
                ltf.Test = "Load Test";
                ltf.Result = "Save Order Failed after " + retryperform.ToString() + " attempts";
                this.LoadTests.Insert(0, ltf);
                return;
            }
            // The saved entity's Receipt gets one cash payment of 2000; the CASH payment type
            // supplies both the type id and its GL number, so that type must exist.
            receipt = receiptEntity.Receipt;
            ReceiptPayment payment = ReceiptPayment.CreateNew();
            payment.PaymentAmount = 2000;
            payment.ReferenceNumber = "123";
            var paymentType = Main.PaymentTypes.Find(x => x.Description == "CASH"); 
            payment.PaymentTypeId = paymentType.Id;
            payment.GLNumberId = paymentType.GLNumberId;
            receipt.ReceiptPayments.Add(payment);

            receiptEntity.GLOperation = ReceiptGLOperation.Post;//For posting
            // Posting goes through PostandRetryAsNeeded without user retry prompts; its outcome is
            // read from PostExceptionMessage and RetriesPerformed rather than from an exception.
            receiptEntity = Main.PostandRetryAsNeeded(receiptEntity, allowUserRetry: false);
            if (StringExtensions.IsEmpty(receiptEntity.PostExceptionMessage) == false)
            {
                LoadTest ltx = null;
                ltx = new LoadTest();
                ltx.Number = LoadTests.Count + 1;
                ltx.GetTime();
                ltx.Test = "Load Test";
                ltx.Result = "Retries # " + receiptEntity.RetriesPerformed.ToString() + " Order #: " + receiptEntity.Order.Id.ToString() + " " + receiptEntity.PostExceptionMessage.Left(35);
                this.LoadTests.Insert(0, ltx);
            }
            else
            {
                DateTime finish = DateTime.Now; TimeSpan st = finish.Subtract(start);
                // Seconds here include whole minutes, e.g. 1 minute 12 seconds shows as 72, while
                // {1} carries the total milliseconds.
                string stime = String.Format("  Time: {1} Miliseconds  ({0} Seconds)", (st.Seconds + (st.Minutes * 60)), st.TotalMilliseconds);
                LoadTest ltx = null;
                ltx = new LoadTest();
                ltx.Number = LoadTests.Count + 1;
                ltx.GetTime();
                ltx.Test = "Load Test";
                ltx.Result = "Retries # "+receiptEntity.RetriesPerformed.ToString()+" Order #: " + receiptEntity.Order.Id.ToString()+"  Create Time "+stime;
                this.LoadTests.Insert(0, ltx);
            }
        }
        /// <summary>
        /// Thin wrapper over SaveOrderReceipt that returns the entity the service hands back.
        /// </summary>
        private ReceiptPostParams SaveToDB(ReceiptPostParams entity)
        {
            var r = Main.Instance().OrderService.SaveOrderReceipt(entity);
            return r;
        }

        private List<byte[]> GetBytesForImage(Bitmap bitmap)
        {
            List<byte[]> retval = null;
            byte[] ms;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // The bitmap is encoded as TIFF in memory, then split by Tiff.ToSinglePages into
                // one byte array per page.
                bitmap.Save(memoryStream, ImageFormat.Tiff);
                 ms = memoryStream.ToArray();
                }
            retval = Tiff.ToSinglePages(ms, 0);
            return retval;
        }


        private void AppendPages(Document doc, byte[] ba, bool orderPosted, ref int pagecount)
        {
            // Splits the multi-page image into single pages, then hands them to the list overload,
            // which advances pagecount.
            List<byte[]> pages = Tiff.ToSinglePages(ba, 0);
            AppendPages(doc, pages, orderPosted, ref pagecount);

        }

        private void AppendPages(Document doc, List<byte[]> pages, bool orderPosted, ref int pagecount)
        {
            foreach (byte[] page in pages)
            {
                // pagecount is passed by ref, so numbering continues across calls and the caller
                // sees the last number used; e.g. starting at 2 with three pages appends pages 3,
                // 4 and 5 and leaves 5.
                pagecount = pagecount + 1;
                // Each page goes through the document's image-change handler as an Append action,
                // with new save props built from the current preferences.
                DocDocumentImageChangedEventArgs di = new DocDocumentImageChangedEventArgs(0, pagecount, DocSelectImageAction.Append, page, new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs), orderPosted, doc, false, SaveFormat.Auto);
                doc.DocumentImageChanged(di);
            }
        }

        private void AddPagesToDocument(Bitmap bitmap, Document doc, List<byte[]> pages, bool orderPosted, ref int pagecount)
        {
            // Encodes the bitmap into single pages and appends them through the list overload.
            pages = GetBytesForImage(bitmap);
            AppendPages(doc, pages, orderPosted, ref pagecount);
        }
        private ReceiptPostParams GetReceiptEntity(Receipt receipt, Order order)
        {
            // Wraps the receipt and a one-order list for saving, stamped with the logged-in user
            // and a Post operation; PerformLoadTest switches the operation to None before its
            // first save.
            var retval = new ReceiptPostParams();
            retval.Receipt = receipt;
            var orders = new List<Order>();
            orders.Add(order);
                retval.Orders = orders;
            // DataInGoodState is set through retval.Order, read only after Orders holds the
            // single-order list.
            retval.Order.DataInGoodState = true;
            retval.LoggedInUser = Main.Instance().CurrentLoggedInUserID();
            retval.GLOperation = ReceiptGLOperation.Post;
            return retval;
        }

        // Stress Test
        private void PerformStressTest()
        {

            // Searches by a random common name, capped at 2000 results, over a fixed start date up
            // to now, ordered by DirectName.
            SearchFilter criteria = new SearchFilter();
            criteria.SearchType = SearchTypeEnum.Name;
            criteria.FullName = GetCommonName();
            criteria.MaxResults = 2000;
            criteria.StartDate = new DateTime(1983, 10, 26);
            criteria.EndDate = DateTime.Now;
            criteria.OrderByClause = "DirectName";
            // Only the search call is timed; the results are not inspected.
            DateTime start = DateTime.Now;
            var results = Main.Instance().SearchService.GetSearchResults(criteria);
            DateTime finish = DateTime.Now;
            TimeSpan ts = finish.Subtract(start);

            string tot = String.Format("  TOTAL Time: {1} Miliseconds  ({0} Seconds)", ts.Seconds, ts.TotalMilliseconds);
            // SQL timings are read from criteria after the call returns, so they show whatever the
            // search service left in those properties.
            string sqlt = String.Format("  SQL Time: {1} Miliseconds  ({0} Seconds)", criteria.TotalSQLSearchTimeSeconds, criteria.TotalSQLSearchTimeMilliseconds);

            LoadTest lt = null;
            lt = new LoadTest();
            lt.Number = LoadTests.Count + 1;
            lt.GetTime();
            lt.Test = "Stress Test";
            lt.Result = "Searched Name: " + criteria.FullName + tot + sqlt;
            this.LoadTests.Insert(0, lt);

        }
        public string GetCommonName()
        {
            // Slot 0 of the 51-entry array stays null and is never picked, since Next(1, 51)
            // returns 1 to 50.
            String[] Names = new String[51];
            Names[1] = "Smith";
            Names[2] = "Johnson";
            Names[3] = "Williams";
            Names[4] = "Jones";
            Names[5] = "Brown";
            Names[6] = "Davis";
            Names[7] = "Miller";
            Names[8] = "Wilson";
            Names[9] = "Moore";
            Names[10] = "Taylor";
            Names[11] = "Anderson";
            Names[12] = "Thomas";
            Names[13] = "Jackson";
            Names[14] = "White";
            Names[15] = "Harris";
            Names[16] = "Martin";
            Names[17] = "Thompson";
            Names[18] = "Garcia";
            Names[19] = "Martinez";
            Names[20] = "Robinson";
            Names[21] = "Clark";
            Names[22] = "Rodriguez";
            Names[23] = "Lewis";
            Names[24] = "Lee";
            Names[25] = "Walker";
            Names[26] = "Hall";
            Names[27] = "Allen";
            Names[28] = "Young";
            Names[29] = "Hernandez";
            Names[30] = "King";
            Names[31] = "Wright";
            Names[32] = "Lopez";
            Names[33] = "Hill";
            Names[34] = "Scott";
            Names[35] = "Green";
            Names[36] = "Adams";
            Names[37] = "Baker";
            Names[38] = "Gonzalez";
            Names[39] = "Nelson";
            Names[40] = "Carter";
            Names[41] = "Mitchell";
            Names[42] = "Perez";
            Names[43] = "Roberts";
            Names[44] = "Turner";
            Names[45] = "Phillips";
            Names[46] = "Campbell";
            Names[47] = "Parker";
            Names[48] = "Evans";
            Names[49] = "Edwards";
            Names[50] = "Collins";
            // Seeded from the current millisecond, so calls made within the same millisecond
            // return the same name.
            Random rdm = new Random(DateTime.Now.Millisecond);
            string gname = Names[rdm.Next(1, 51)].ToUpper();
            int i = rdm.Next(1, 27);
            // Next(1, 27) gives 1 to 26, and 64 + i maps that to 'A' through 'Z'; e.g. Names[3]
            // with i = 5 returns "WILLIAMS,E".
            char letter = (char)(64 + i);
            return gname + "," + letter.ToString();
        }

        private ICommand _stopTestsCommand = null;
        public ICommand StopTestsCommand
        {
            get
            {
                if (_stopTestsCommand == null)
                    _stopTestsCommand = new DelegateCommand(StopTests);
                return _stopTestsCommand;
            }
        }
        /// <summary>
        /// Shared stop flag: set by StopTests, checked by the run loops after each test or wait
        /// pass, and cleared when a run starts.
        /// </summary>
        private bool _stopTests = false;
        private void StopTests()
        {
            _stopTests = true;
        }

        /// <summary>
        /// Shared by all instances; used only by RandomTrueFalse for the document and page choices.
        /// </summary>
        private static readonly Random r = new Random();
        private ObservableCollection<LoadTest> _loadTests = null;
        public ObservableCollection<LoadTest> LoadTests
        {
            get
            {
                // Created empty on first read; every row is inserted at index 0, so the view lists
                // the newest first.
                if (_loadTests == null)
                {

                    _loadTests = new ObservableCollection<LoadTest>();
                }
                return _loadTests;
            }
            set
            {
                _loadTests = value;
                this.RaisePropertyChanged(() => LoadTests);
            }

        }

    }


}
