using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceProcess;
using System.Threading;
using Landmark.Domain.MainModule.Entities;
using Landmark.ServiceAgents;

namespace Landmark.BelmeTro.WindowsService
{
    /// <summary>
    /// The eRecording Windows service: on start and then every BelmeTroServiceInterval seconds (its
    /// App.config setting) it runs one pass of the eRecording worker, which takes items until the
    /// worker reports it should stop. On stop no new pass starts and a running one finishes its item.
    /// </summary>
    public class MainService : ServiceBase
    {
        private readonly object _passLock = new object();
        private Timer _timer;
        private volatile bool _stopping;

        public MainService()
        {
            ServiceName = "Landmark.BelmeTro.WindowsService";
            CanStop = true;
        }

        /// <summary>
        /// Seconds between passes, from the BelmeTroServiceInterval setting.
        /// </summary>
        public static int IntervalSeconds => int.Parse(ConfigurationManager.AppSettings["BelmeTroServiceInterval"]);

        /// <summary>
        /// Runs one pass, as the service does on each interval; gives the workers that failed, with their errors.
        /// </summary>
        public Dictionary<string, Exception> Test()
        {
            return RunPass();
        }

        protected override void OnStart(string[] args)
        {
            _stopping = false;
            TraceLogging.LogInfo("BelmeTro Windows Service: START");
            _timer = new Timer(OnInterval, null, TimeSpan.Zero, TimeSpan.FromSeconds(IntervalSeconds));
        }

        protected override void OnStop()
        {
            _stopping = true;
            _timer?.Dispose();
            // waits for a pass still running
            lock (_passLock) { }
            TraceLogging.LogInfo("BelmeTro Windows Service: STOP");
        }

        private void OnInterval(object state)
        {
            // a pass still running when the next interval comes keeps going; the tick is skipped
            if (!Monitor.TryEnter(_passLock)) return;
            try
            {
                if (!_stopping) RunPass();
            }
            catch (Exception ex)
            {
                TraceLogging.LogInfo("BelmeTro Windows Service: " + ex);
            }
            finally
            {
                Monitor.Exit(_passLock);
            }
        }

        /// <summary>
        /// One pass: the eRecording worker, the filing provider's pending packages, the package files of
        /// the input share, then the other workers the service agents offer (document info with its
        /// scheduled tasks, assessor, redaction), as this is the program's only service. Each one checks
        /// its own settings; one that fails is logged and the pass goes on with the next.
        /// </summary>
        private Dictionary<string, Exception> RunPass()
        {
            var failures = new Dictionary<string, Exception>();
            Run(failures, "DoServiceWork", () =>
            {
                BelmeTroServiceResult result;
                do
                {
                    result = ProxyLocator.BelmeTroService.DoServiceWork();
                    if (result != null && result.HasError)
                        TraceLogging.LogInfo("BelmeTro Windows Service: " + (result.Error ?? result.Exception?.Message));
                }
                while (!_stopping && result != null && !result.StopStatus);
            });
            // each call of the other workers takes one step of its work; the next pass takes the next
            Run(failures, "DoFilingProviderWork", () => ProxyLocator.BelmeTroService.DoFilingProviderWork());
            Run(failures, "DoXmlFileLoadWork", () => ProxyLocator.BelmeTroService.DoXmlFileLoadWork());
            Run(failures, "DoDocInfoWork", () => ProxyLocator.Service().DoDocInfoWork());
            Run(failures, "DoAssessorWork", () => ProxyLocator.AssessorService.DoAssessorWork(ProxyLocator.AssessorService.GetAssessorSettings()));
            Run(failures, "Redaction", () =>
            {
                var redaction = ProxyLocator.Service();
                var settings = redaction.GetRedactionSettings();
                redaction.DoSkipWork(settings);
                foreach (var transferForm in settings.TransferForms ? new[] { false, true } : new[] { false })
                {
                    redaction.DoSendWork(settings, transferForm);
                    redaction.DoReceiveWork(settings, transferForm);
                }
                redaction.DoSendTruthDataWork(settings);
            });
            return failures;
        }

        private void Run(Dictionary<string, Exception> failures, string worker, Action work)
        {
            if (_stopping) return;
            try
            {
                work();
            }
            catch (Exception ex)
            {
                failures[worker] = ex;
                TraceLogging.LogInfo("BelmeTro Windows Service: " + worker + ": " + ex);
            }
        }
    }
}
