/*
 * Receipt operations: base and CR_ variants of disburse, revise, void and unvoid, later
 * operations, then aliases sharing their values.
 */
namespace Landmark.Domain.MainModule.Entities
{

    public enum ReceiptGLOperation
    {
        None,
        Disburse,
        Revise,
        Void,
        UnVoid,
        AssignCFNSAfterPost,
        PreAssignCFNs,
        CR_Disburse,
        CR_Revice,
        CR_Void,
        CR_UnVoid,
        // names the application services use
        PostMultipleOrders,
        /// <summary>
        /// PostMultipleOrders above is 11; the list counts on to Credit at 25.
        /// </summary>
        ReviseEscrow,
        RePost,
        PostCharges,
        AssignReceiptNumber,
        VoidCheckRequestNumber,
        Verifying,
        UnVoidCheckRequestNumber,
        SequenceNumbers,
        RaceToRecord,
        Notarize,
        FinishOrder,
        CancelCheckRequest,
        AssignCheckRequestNumber,
        Credit,
        /// <summary>
        /// Aliases add no new values: Post, Posting, PostOrder and postReceiptGL are 11, and
        /// VoidCheckRequest is CR_Void at 9, not VoidCheckRequestNumber at 16.
        /// </summary>
        Post = PostMultipleOrders,
        Posting = PostMultipleOrders,
        PostCheckRequest = CR_Disburse,
        VoidCheckRequest = CR_Void,
        UnvoidCheckRequest = CR_UnVoid,
        Revision = Revise,
        ReviseCheckRequest = CR_Revice,
        PostOrder = PostMultipleOrders,
        NoAction = None,
        none = None,
        postReceiptGL = PostMultipleOrders,
    }
}
