/*
 * Table hint that is compatible only with collections holding no NoLock yet, so it is never
 * duplicated.
 */
using System.Linq;

namespace Landmark.Infrastructure.Data.MainModule.Interceptor.Hints
{
    using System.Data.Entity.Infrastructure;
    using System.Data.Common;

    class NoLock : TableHint
    {
        public override bool CheckCompatibility(HintsCollection hints)
        {
            return !hints.OfType<NoLock>().Any();
        }
    }
}
