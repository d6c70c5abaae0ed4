namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Page margins read from a "top,bottom,left,right" preference; missing parts stay 0.
    /// </summary>
    public partial class MarginSetting
    {
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int Left { get; set; }
        public int Right { get; set; }
    }
}
