/*
 * Five output formats numbered 0 to 4, with Native first and Pria31 last.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public enum BelmeTroFormat
    {

        Native,

        Benchmark,

        Pria12,

        Pria20,
        
        Pria31,
    }
}
