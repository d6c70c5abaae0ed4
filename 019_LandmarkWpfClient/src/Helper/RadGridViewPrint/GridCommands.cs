using System;
using System.Windows.Input;

namespace Landmark.Wpf.Client.Helper.RadGridViewPrint
{
    /// <summary>
    /// The print, print preview and export commands of PrintAndExportWithRadDocumentModel: each hands its
    /// parameter (the grid) to the model's method of the same name, which reads the model's current values.
    /// </summary>
    public abstract class GridModelCommand : ICommand
    {
        protected readonly PrintAndExportWithRadDocumentModel Model;

        protected GridModelCommand(PrintAndExportWithRadDocumentModel model)
        {
            this.Model = model;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public abstract void Execute(object parameter);
    }

    public class PrintCommand : GridModelCommand
    {
        public PrintCommand(PrintAndExportWithRadDocumentModel model) : base(model) { }

        public override void Execute(object parameter) { this.Model.Print(parameter); }
    }

    public class PrintPreviewCommand : GridModelCommand
    {
        public PrintPreviewCommand(PrintAndExportWithRadDocumentModel model) : base(model) { }

        public override void Execute(object parameter) { this.Model.PrintPreview(parameter); }
    }

    public class ExportCommand : GridModelCommand
    {
        public ExportCommand(PrintAndExportWithRadDocumentModel model) : base(model) { }

        public override void Execute(object parameter) { this.Model.Export(parameter); }
    }
}
