/*
 * Base for query hints; the default hint text is the concrete class's type name.
 */
namespace Landmark.Infrastructure.Data.MainModule.Interceptor.Hints
{
    public abstract class HintBase
    {
        public virtual string Hint()
        {
            return GetType().Name;
        }

        public abstract bool CheckCompatibility(HintsCollection hints);
    }
}
