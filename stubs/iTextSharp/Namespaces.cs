// Stand-in for iTextSharp (PDF library), which is not served here. The desk client names
// iTextSharp.text.pdf in a using line only; nothing in it is called, so it holds one empty
// interface that lets the namespace exist.
namespace iTextSharp.text.pdf { public interface IPdfNamespace { } }
