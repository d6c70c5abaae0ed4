/*
 * Holds the colors and export format a view binds to, and turns them into settings for printing,
 * previewing or exporting a RadGridView. The constructor gives each of three command objects this
 * model and sets the defaults. Export, Print and PrintPreview take the grid as a loosely typed
 * parameter and copy the current colors into a new settings object on every call. Each property
 * setter raises PropertyChanged only when the value really changes, so bound views are not
 * notified twice for the same value.
 */
using Telerik.Windows.Controls.GridView;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Documents.Model;
using Telerik.Windows.Documents.UI;

namespace Landmark.Wpf.Client.Helper.RadGridViewPrint
{
    public class PrintAndExportWithRadDocumentModel : DependencyObject, INotifyPropertyChanged
    {
        private PrintCommand printCommand = null;
        private ExportCommand exportCommand = null;
        private PrintPreviewCommand printPreviewCommand = null;

        private Color headerBackground;
        private Color rowBackground;
        private Color groupHeaderBackground;
        /// <summary>
        /// Backing store for ExportFormats; it stays null until the getter first runs, then holds
        /// one fixed four-entry array.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> exportFormats;
        private string selectedExportFormat;

        public PrintAndExportWithRadDocumentModel()
        {
            // Each command is handed this model, so the commands and the model share the same
            // color and format state.
            this.ExportCommand = new ExportCommand(this);
            this.PrintCommand = new PrintCommand(this);
            this.PrintPreviewCommand = new PrintPreviewCommand(this);

            // The defaults are fully opaque (alpha 255): a gray header, a pale tinted row
            // background and a lighter gray group header.
            this.HeaderBackground = Color.FromArgb(255, 127, 127, 127);
            this.RowBackground = Color.FromArgb(255, 251, 247, 255);
            this.GroupHeaderBackground = Color.FromArgb(255, 216, 216, 216);
            // Reading ExportFormats here builds its array, so the default selection is its last
            // entry, "Pdf". LastOrDefault would return null only for an empty sequence, and this
            // fixed array is never empty.
            this.SelectedExportFormat = this.ExportFormats.LastOrDefault();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Handlers run only when at least one is attached. The name passed in must match the
        /// public property name, or bindings to that property will not update.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public System.Collections.Generic.IEnumerable<string> ExportFormats
        {
            get
            {
                // The array is built once, and the same instance is returned on every later read.
                if (exportFormats == null)
                {
                    exportFormats = new string[] { "Excel", "Word", "Csv", "Pdf" };
                }

                return this.exportFormats;
            }
        }

        public string SelectedExportFormat
        {
            get
            {
                return this.selectedExportFormat;
            }
            set
            {
                // object.Equals copes with null on either side, so setting null twice raises no
                // second notification. The string comparison is ordinal and case-sensitive.
                if (!object.Equals(this.selectedExportFormat, value))
                {
                    this.selectedExportFormat = value;
                    this.OnPropertyChanged("SelectedExportFormat");
                }
            }
        }

        /// <summary>
        /// The instance of PrintCommand class.
        /// </summary>
        public PrintCommand PrintCommand
        {
            get
            {
                return this.printCommand;
            }
            set
            {
                if (this.printCommand != value)
                {
                    this.printCommand = value;
                    this.OnPropertyChanged("PrintCommand");
                }
            }
        }

        /// <summary>
        /// The instance of PrintPreviewCommand class.
        /// </summary>
        public PrintPreviewCommand PrintPreviewCommand
        {
            get
            {
                return this.printPreviewCommand;
            }
            set
            {
                if (this.printPreviewCommand != value)
                {
                    this.printPreviewCommand = value;
                    this.OnPropertyChanged("PrintPreviewCommand");
                }
            }
        }

        /// <summary>
        /// The instance of ExportCommand class.
        /// </summary>
        public ExportCommand ExportCommand
        {
            get
            {
                return this.exportCommand;
            }
            set
            {
                if (this.exportCommand != value)
                {
                    this.exportCommand = value;
                    this.OnPropertyChanged("ExportCommand");
                }
            }
        }

        public Color GroupHeaderBackground
        {
            get
            {
                return this.groupHeaderBackground;
            }
            set
            {
                // Color is a value type, so this compares color contents rather than references.
                if (this.groupHeaderBackground != value)
                {
                    this.groupHeaderBackground = value;
                    this.OnPropertyChanged("GroupHeaderBackground");
                }
            }
        }

        public Color HeaderBackground
        {
            get
            {
                return this.headerBackground;
            }
            set
            {
                if (this.headerBackground != value)
                {
                    this.headerBackground = value;
                    this.OnPropertyChanged("HeaderBackground");
                }
            }
        }

        public Color RowBackground
        {
            get
            {
                return this.rowBackground;
            }
            set
            {
                if (this.rowBackground != value)
                {
                    this.rowBackground = value;
                    this.OnPropertyChanged("RowBackground");
                }
            }
        }

        public void Export(object parameter)
        {
            // The as cast gives null for a null parameter or anything that is not a RadGridView,
            // and the method then does nothing.
            RadGridView grid = parameter as RadGridView;

            if (grid != null)
            {
                // Enum.Parse is told not to ignore case, so SelectedExportFormat must match an
                // ExportFormat member name exactly; "pdf" would not match a member named Pdf. A
                // null or unmatched value makes Enum.Parse throw before the grid is touched.
                var settings = new ExportSettings()
                {
                    GroupHeaderBackground = this.GroupHeaderBackground,
                    HeaderBackground = this.HeaderBackground,
                    RowBackground = this.RowBackground,
                    Format = (ExportFormat)System.Enum.Parse(typeof(ExportFormat), this.SelectedExportFormat, false)
                };

                grid.Export(settings);
            }
        }

        public void Print(object parameter)
        {
            RadGridView grid = parameter as RadGridView;

            if (grid != null)
            {
                // Printing takes no format, so only the three colors are carried over.
                var settings = new PrintSettings()
                {
                    GroupHeaderBackground = this.GroupHeaderBackground,
                    HeaderBackground = this.HeaderBackground,
                    RowBackground = this.RowBackground
                };

                grid.Print(settings);
            }
        }

        public void PrintPreview(object parameter)
        {
            RadGridView grid = parameter as RadGridView;

            if (grid != null)
            {
                // Same settings as Print, but they go to the grid's preview call instead of
                // printing directly.
                var settings = new PrintSettings()
                {
                    GroupHeaderBackground = this.GroupHeaderBackground,
                    HeaderBackground = this.HeaderBackground,
                    RowBackground = this.RowBackground
                };

                grid.PrintPreview(settings);
            }
        }
    }
}
