namespace Landmark.Domain.MainModule.Entities
{

    /// <summary>
    /// Values are explicit and skip 3 and 6, so a cast from 3 or 6 yields an unnamed value.
    /// </summary>
    public enum OrderTransactionType
    {
        Recording = 0,
        Search = 1,
        Passport = 2,
        Marriage = 4,
        DeferredPayment = 5,
        TransferBond = 7,
        CondoDeposit = 8,
        // names the application services use
        CheckRequestRefund,
        CheckRequest,
        Release,
        Reduction,
        // names the client's order start screen uses
        MarriageApply = Marriage,
        PassportApply = Passport,
        SearchLookup = Search,
        Switchboard = DeferredPayment,
        Transaction = Recording,
    }
}
