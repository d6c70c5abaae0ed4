using System;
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
        /// Runs one pass, as the service does on each interval.
        /// </summary>
        public void Test()
        {
            RunPass();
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

        private void RunPass()
        {
            BelmeTroServiceResult result;
            do
            {
                result = ProxyLocator.BelmeTroService.DoServiceWork();
                if (result != null && result.HasError)
                    TraceLogging.LogInfo("BelmeTro Windows Service: " + (result.Error ?? result.Exception?.Message));
            }
            while (!_stopping && result != null && !result.StopStatus);
        }
    }
}
