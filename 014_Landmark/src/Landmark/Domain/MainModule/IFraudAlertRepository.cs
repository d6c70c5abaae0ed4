/*
 * Extends the FraudAlert repository with a date-range query of alert email results filtered by
 * match type and by verified-only. It also adds removal of items by email address and lookup of a
 * stored alert matching a given one.
 */
using System;
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.FraudAlert;
using FENRIZA.Domain.Core;


namespace Landmark.Domain.MainModule
{
    public interface IFraudAlertRepository : IRepository<FraudAlert>
    {
        List<FraudAlertEmailResult> GetFraudAlertEmailsForDateRange(DateTime start, DateTime end,
            FraudAlertMatchType matchType, bool optionRecompile, bool verifiedOnly );
        void RemoveItemsFromEmail(string email);
        FraudAlert GetMatchingFraudAlert(FraudAlert fa);
    }
}
