using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Transactions;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of TorrenParty rows; the data layer's TorrenPartyRepository implements it.
    /// </summary>
    public interface ITorrenPartyRepository : IRepository<TorrenParty>
    {
        TorrenParty ByIdWithNoLock(int id);
    }
}
