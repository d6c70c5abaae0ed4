/*
 * Builds the GL number administration screen: an AdministrationBase is given this view and a
 * ViewModelGLNumbers titled "GL Numbers", then added as this control's content. Its Duplicate
 * button is bound to the view model's DuplicateCommand and made visible before InitializeComponent
 * loads the XAML.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Interactivity;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Wpf.Client.ViewModels.Administration;
    using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
    using Telerik.Windows.Controls;

    /// <summary>
    /// Interaction logic for GLNumbersView.xaml
    /// </summary>
    public partial class GLNumbersView : UserControl, IAdministrationView
    {
        public GLNumbersView()
        {
            var administrationBase = new AdministrationBase();
            administrationBase.SetContext<GLNumber>(this, new ViewModelGLNumbers("GL Numbers"));
            // AddChild fills the UserControl's single Content slot, and WPF throws if Content has
            // already been set.
            this.AddChild(administrationBase);
            administrationBase.DuplicateButton.Command = (administrationBase.DataContext as ViewModelGLNumbers).DuplicateCommand;
            administrationBase.DuplicateButton.Visibility = System.Windows.Visibility.Visible;
            this.InitializeComponent();
        }
    }
}
