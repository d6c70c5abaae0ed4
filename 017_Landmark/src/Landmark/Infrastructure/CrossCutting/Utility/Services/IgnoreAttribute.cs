using System;

namespace Landmark.Infrastructure.CrossCutting.Utility.Services
{
    /// <summary>
    /// Marker attribute with no members; ToString returns only its short name.
    /// </summary>
    public class IgnoreAttribute : System.Attribute
    {
        public override string ToString()
        {
            return "IgnoreAttribute";
        }
    }
}
