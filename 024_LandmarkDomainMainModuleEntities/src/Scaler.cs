/*
 * Holds a single long value in a settable property, with no logic.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public class Scaler
    {
        public long LongValue { get; set; }

        public Scaler()
        {
        }
    }
}
