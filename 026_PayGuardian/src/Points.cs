/*
 * One signature point as an integer x, y coordinate pair.
 */
using Newtonsoft.Json;

namespace PayGuardian
{
    public class Points
    {
        public int x { get; set; }
        public int y { get; set; }
    }
}
