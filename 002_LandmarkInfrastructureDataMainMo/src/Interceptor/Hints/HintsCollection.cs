using System.Collections.Generic;

namespace Landmark.Infrastructure.Data.MainModule.Interceptor.Hints
{
    /// <summary>
    /// The hints gathered for one query; each hint checks against it before it is added.
    /// </summary>
    public class HintsCollection : List<HintBase>
    {
    }
}
