namespace Landmark.Domain.MainModule.Entities
{

    /// <summary>
    /// CR_Revice is spelled as shown; parsing its name from text must match that exact spelling.
    /// </summary>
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
        CR_UnVoid
    }
}
