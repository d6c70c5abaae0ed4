/*
 * Posting stages valued in hundreds, None 0 to StampImages 400.
 */
namespace Landmark.Domain.MainModule.Entities
{

    public enum OrderPostStage
    {
        None = 0,
        ProcessCreditCard = 100,
        AssignSequenceNumbers = 200,
        PostTransaction = 300,
        StampImages = 400,
        // names the application services use
        Closed,
        /// <summary>
        /// Closed, given no value, is 401; the aliases below reuse 300, 100, 200, 0.
        /// </summary>
        Posted = PostTransaction,
        OrderStaged = ProcessCreditCard,
        CreditCardPayments = AssignSequenceNumbers,
        Open = None,
    }
}
