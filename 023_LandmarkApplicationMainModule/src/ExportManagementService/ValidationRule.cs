/*
 * Pairs a deferred boolean check with its message; the check runs only when a caller invokes Rule.
 */
using System;

namespace Landmark.Application.MainModule.ExportManagementService
{
    internal class ValidationRule
    {
        public ValidationRule(Func<bool> rule, string message)
        {
            Rule = rule;
            Message = message;
        }

        public Func<bool> Rule { get; set; }
        public string Message { get; set; }
    }
}
