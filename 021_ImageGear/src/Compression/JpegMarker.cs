/*
 * Names the two-byte JPEG marker codes as 16-bit values, so a marker read big-endian (0xFF, then
 * the code byte) can be compared directly; for example, SOI is 65496, which is 0xFFD8.
 */
namespace Compression
{
    /// <summary>
    /// JPEG marker codes
    /// </summary>
    internal enum JpegMarker : ushort
    {
        SOI   = 65496,
        EOI   = 65497,
        SOF0  = 65472,
        SOF1  = 65473,
        SOF2  = 65474,
        SOF3  = 65475,
        SOF5  = 65477,
        SOF6  = 65478,
        SOF7  = 65479,
        SOF9  = 65481,
        SOF10 = 65482,
        SOF11 = 65483,
        SOF13 = 65485,
        SOF14 = 65486,
        SOF15 = 65487,
        DQT   = 65499,
        DHT   = 65476,
        SOS   = 65498,
        DRI   = 65501,
        /// <summary>
        /// JFIF holds 65504 (0xFFE0), the APP0 slot, and APP1 to APP15 follow it in order up to
        /// 65519.
        /// </summary>
        JFIF  = 65504,
        APP1  = 65505,
        APP2  = 65506,
        APP3  = 65507,
        APP4  = 65508,
        APP5  = 65509,
        APP6  = 65510,
        APP7  = 65511,
        APP8  = 65512,
        APP9  = 65513,
        APP10 = 65514,
        APP11 = 65515,
        APP12 = 65516,
        APP13 = 65517,
        APP14 = 65518,
        APP15 = 65519,
        COM   = 65534,
        DAC   = 65484,
        DHP   = 65502,
        DNL   = 65500,
        EXP   = 65503,
        JPG   = 65480,
        /// <summary>
        /// RST0 to RST7 run consecutively from 65488 to 65495, so restart marker n is RST0 plus n
        /// mod 8.
        /// </summary>
        RST0  = 65488,
        RST1  = 65489,
        RST2  = 65490,
        RST3  = 65491,
        RST4  = 65492,
        RST5  = 65493,
        RST6  = 65494,
        RST7  = 65495,
        TEM   = 65281
    }
}
