using System;

namespace Landmark.Infrastructure.CrossCutting.Annotate.Wcf
{
    /// <summary>Marks a service operation that may run without a time limit (NewVision package retrieval).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class WcfInfiniteTimeoutAttribute : Attribute
    {
    }
}
