/*
 * Seven image actions numbered 0 to 6, with Add reusing Append's value 0.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public enum DocSelectImageAction
    {

        Append,

        Replace,

        ReplaceAll,
        
        Insert,

        Cancel,
        
        Load,
        Remove,
        Add = Append,
    }
}
