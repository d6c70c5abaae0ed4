/*
 * Cashier 0 and Return 1; both aliases below reuse those values.
 */
namespace Landmark.Domain.MainModule.Entities
{

    public enum PaperQueueType
    {
        Cashier,
        Return,
        CashierStation = Cashier,
        CashierReturn = Return,
    }
}
