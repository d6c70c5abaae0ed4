/*
 * Maps each right constant to whether it is granted.
 */
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    public class FilterMetrics
    {
        public Dictionary<RightConstants, bool> Rights { get; set; }
    }
}
