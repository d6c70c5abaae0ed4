// Stand-in for the Excel primary interop assembly (Microsoft.Office.Interop.Excel), which is
// not served here. The application services name it only in the alias "using Excel = ..." and
// call nothing in it, so it holds one empty interface that lets the namespace exist.
namespace Microsoft.Office.Interop.Excel { public interface IExcelNamespace { } }
