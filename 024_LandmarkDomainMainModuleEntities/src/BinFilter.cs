/*
 * Empty entity with only a public parameterless constructor.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public class BinFilter
    {
        public BinFilter()
        {
        }
    }
}
