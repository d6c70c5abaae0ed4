namespace Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost
{
    /// <summary>
    /// Represents an image that is part of a parent's desired image range
    /// </summary>
    public class BackPostChild : BackPostItem
    {

    }
}
