// Stand-in for Telerik UI for WPF namespaces that the desk client names in using lines only:
// nothing in them is called, so each holds one empty interface that lets the namespace exist.
namespace Telerik.Windows.Data.DataProcessing { public interface IDataProcessingHolder { } }
namespace Telerik.Windows.Controls.RichTextBoxUI { public interface IRichTextBoxUIHolder { } }
namespace Telerik.Windows.Controls.Internal { public interface IInternalHolder { } }
namespace Telerik.Windows.Controls.GridView.StateManagement { public interface IStateManagementHolder { } }
namespace Telerik.Windows.Controls.DataVisualization { public interface IDataVisualizationHolder { } }
namespace Telerik.Windows.Controls.DataFormFields { public interface IDataFormFieldsHolder { } }
namespace Telerik.Windows.Controls.DataControls { public interface IDataControlsHolder { } }
namespace Telerik.Windows.Controls.DataControls.DataForm { public interface IDataFormHolder { } }
namespace Telerik.Windows.Controls.Data.ValueFilter { public interface IValueFilterHolder { } }
namespace Telerik.Windows.Controls.Data.Validation { public interface IValidationHolder { } }
namespace Telerik.Windows.Controls.Data.PropertyGrid { public interface IPropertyGridHolder { } }
namespace Telerik.Windows.Controls.RibbonView { public interface IRibbonViewHolder { } }
