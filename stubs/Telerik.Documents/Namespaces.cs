// Stand-in for Telerik Document Processing (Telerik.Windows.Documents.* and
// Telerik.Documents.SpreadsheetStreaming), which is not served here. The desk client and the
// application services name these namespaces in using lines only; nothing in them is called,
// so each holds one empty interface that lets the namespace exist.
namespace Telerik.Windows.Documents { public interface IDocumentsNamespace { } }
namespace Telerik.Windows.Documents.Model { public interface IModelNamespace { } }
namespace Telerik.Windows.Documents.UI { public interface IUINamespace { } }
namespace Telerik.Windows.Documents.Media { public interface IMediaNamespace { } }
namespace Telerik.Windows.Documents.FormatProviders { public interface IFormatProvidersNamespace { } }
namespace Telerik.Windows.Documents.FormatProviders.Txt { public interface ITxtNamespace { } }
namespace Telerik.Windows.Documents.Flow.Model { public interface IModelNamespace { } }
namespace Telerik.Windows.Documents.Flow.FormatProviders.Pdf { public interface IPdfNamespace { } }
namespace Telerik.Windows.Documents.Fixed.Model { public interface IModelNamespace { } }
namespace Telerik.Windows.Documents.Fixed.Model.Graphics { public interface IGraphicsNamespace { } }
namespace Telerik.Windows.Documents.Fixed.FormatProviders.Pdf { public interface IPdfNamespace { } }
namespace Telerik.Windows.Documents.Spreadsheet.Model { public interface IModelNamespace { } }
namespace Telerik.Windows.Documents.Spreadsheet.Formatting { public interface IFormattingNamespace { } }
namespace Telerik.Windows.Documents.Spreadsheet.Utilities { public interface IUtilitiesNamespace { } }
namespace Telerik.Windows.Documents.Spreadsheet.FormatProviders { public interface IFormatProvidersNamespace { } }
namespace Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx { public interface IXlsxNamespace { } }
namespace Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Doc { public interface IDocNamespace { } }
namespace Telerik.Windows.Documents.Spreadsheet.Expressions.Functions { public interface IFunctionsNamespace { } }
namespace Telerik.Documents.SpreadsheetStreaming { public interface ISpreadsheetStreamingNamespace { } }
