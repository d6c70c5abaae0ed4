using System.IO;
using System.Text;

namespace Landmark.Infrastructure.CrossCutting.Utility.Serializer
{
    /// <summary>
    /// A StringWriter that reports UTF-8, so the XML declaration says utf-8 instead of utf-16.
    /// </summary>
    public class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding { get { return Encoding.UTF8; } }
    }
}
