/*
 * Holds each entity's change status; new submissions are marked New.
 */
namespace Landmark.Application.Services.Assessor.RealWareAssessor.Entities
{
    public enum EntityState
    {
        Unchanged,
        New,
        Modified,
        Deleted
    }
}
