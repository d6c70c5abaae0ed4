/*
 * Pairs a ShowPageResultCode with a message, exposes both to COM through the Guid and AutoDual
 * attributes, and renders them as child elements of a ShowPageResult element.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace PayGuardian
{
    [Guid("33748437-59A1-4617-AD5F-47F45F6856F0")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ShowPageResult
    {
        public ShowPageResultCode code;
        public string msg;
        public ShowPageResult(ShowPageResultCode code, string msg)
        {
            this.code = code;
            this.msg = msg;
        }

        public override String ToString() {
            StringBuilder buf = new StringBuilder();
            buf.Append("<ShowPageResult>");
            buf.Append("<ShowPageResultCode>" + code +"</ShowPageResultCode>");
            // String concatenation turns a null msg into empty text, which gives
            // <ShowPageResultMsg></ShowPageResultMsg>.
            buf.Append("<ShowPageResultMsg>" + msg +"</ShowPageResultMsg>");
            buf.Append("</ShowPageResult>");
            return buf.ToString();
        }
    }
}
