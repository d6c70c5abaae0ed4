/*
 * Console entry that runs merge-document processing for one order passed as the first argument,
 * logging a start line and an end line around that work.
 */
using Landmark.Domain.MainModule.Entities;

using System;
using System.Linq;

namespace belmeTroHelper
{
    class Program
    {
        static void Main(string[] args)
        {
            string orderId = "";

            TraceLogging.LogInfo("belmeTroHelper: START");

            if (args != null && args.Count() > 0)
            {
                long parsedOrderId = 0;
                // When parsing fails the value stays 0, so "abc" is skipped just like a parsed
                // "-5", because only positive ids pass the check below.
                long.TryParse(args[0], out parsedOrderId);

                if (parsedOrderId > 0)
                {
                    // The argument is the order id; it stays empty in the END line when no merge
                    // ran.
                    orderId = parsedOrderId.ToString();
                    TraceLogging.LogInfo("belmeTroHelper: Process  orderid=" + orderId);
                    belmeTroHelper.Main.Instance().BelmeTroService.ProcessDorvovelMergeDocs(parsedOrderId);
                }
            }

            TraceLogging.LogInfo("belmeTroHelper: END  orderid=" + orderId);
        }
    }
}
