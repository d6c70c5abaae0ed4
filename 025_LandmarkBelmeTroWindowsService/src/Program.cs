/*
 * Starts MainService under the Windows service control manager, or runs its Test method in-process
 * when a debugger is attached.
 */
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;

namespace Landmark.BelmeTro.WindowsService
{
    internal static class Program
    {
        private static void Main()
        {
            if (Debugger.IsAttached)
            {
                var service = new MainService();
                service.Test();
                // A timeout of -1 waits forever and keeps the debug process alive.
                Thread.Sleep(-1);
            }
            else
            {
                ServiceBase.Run(new ServiceBase[]
                {
                    new MainService()
                });
            }
        }
    }
}
