/*
 * Holds one entry of the JSON list the barcode annotation is parsed into; entries draw top to
 * bottom.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Drawing;

namespace Landmark.Infrastructure.CrossCutting.Utility.Printing
{
    /*
     * Example Block JsonString:
     * [{"Barcode":false,"FontName":"Courier New",
     * "FontSize":4.0,"FontStyle":0,"MarginLeft":0,
     * "MarginTop":0,
     * "Text":"25090363192C:32102000061,7108,240687L00001001|250-5110619-98B165
     *       8/2/24 2:04 P|SPEC:FED,FEDNA,TAB-DI,TABDIF,REC-DAY,CONF,BHOP,ALL,DUPLEX,UNROTATED,BR,LET,LTR-BR,LTR-CONF,LTR,LR,LR-CONF,LR2,LR2-CONF,REMPTRLR,BLNK-PG:|1000256894"
     * },
     * {"Barcode":true,"FontName":"Free 3 of 9","FontSize":36.0,"FontStyle":0,"LineHeight":10,"MarginLeft":20,"MarginTop":0,"Text":"## 10000000 ##"
     * },
     * {"Barcode":false,"FontName":"Courier New","FontSize":4.0,"FontStyle":0,"LineHeight":4,"MarginLeft":0,"MarginTop":0,"Text":"1 of 9"}]
     */
    
    internal class BarcodeStampBlock
    {
        /// <summary>
        /// True draws Text in a box LineHeight tall, then moves down LineHeight.
        /// </summary>
        public bool Barcode { get; set; }
        public string FontName { get; set; }
        public float FontSize { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public FontStyle FontStyle { get; set; }
        /// <summary>
        /// Accumulates into the running y; MarginLeft applies only to this block.
        /// </summary>
        public int MarginTop { get; set; }
        public int MarginLeft { get; set; }
        /// <summary>
        /// Blank or null text skips the block, margins included.
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// Zero draws Text once; otherwise each line is spaced by a font this size.
        /// </summary>
        public int LineHeight { get; set; }
    }
}
