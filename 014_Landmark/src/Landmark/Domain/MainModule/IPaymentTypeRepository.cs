using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Transactions;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of PaymentType rows; the data layer's PaymentTypeRepository implements it.
    /// </summary>
    public interface IPaymentTypeRepository : IRepository<PaymentType>
    {
        PaymentType ByIdWithNoLock(int id);
    }
}
