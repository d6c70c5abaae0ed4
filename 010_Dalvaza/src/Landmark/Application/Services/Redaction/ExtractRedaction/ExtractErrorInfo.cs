/*
 * Groups an error message and code with lists of extra codes and details; the response and data
 * types in this folder each carry one.
 */
using System.Collections.Generic;

namespace Landmark.Application.Services.Redaction.ExtractRedaction
{
    public class ExtractErrorInfo
    {
        public string message { get; set; }
        public string code { get; set; }
        public List<string> additionalCodes { get; set; }
        public List<string> errorDetails { get; set; }
    }
}
