/// <summary>
/// There are no comments for Model.RedactionMilestone in the schema.
/// </summary>

namespace Landmark.Domain.MainModule.Entities.Business.Services.Redaction
{
    
    /// <summary>
    /// Record is zero, the default for an unset field.
    /// </summary>
    public enum RedactionMilestone
    {
        Record,
    
        Scan,
    
        DocPrep,
    
        ImageQC,
    
        Return
    }
}
