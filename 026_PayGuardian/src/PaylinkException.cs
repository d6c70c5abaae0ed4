// Written from its callers (Transaction, PaymentPage.ShowPage): the error the gateway calls raise.
using System;

namespace PayGuardian
{
    public class PaylinkException : Exception
    {
        public PaylinkException(string message) : base(message)
        {
        }

        public PaylinkException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
