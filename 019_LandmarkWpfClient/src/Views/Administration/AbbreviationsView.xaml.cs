/*
 * Hosts the shared administration grid for Abbreviation records. The constructor builds an
 * AdministrationBase, binds it to a new ViewModelAbbreviations, adds it as a child, and shows its
 * duplicate button wired to the view model's duplicate command.
 */
using System.Windows.Controls;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Services.Printing;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Administration;
using Landmark.Wpf.Client.Views.Administration;
using Telerik.Windows.Controls.Data.DataForm;

namespace Landmark.Wpf.Client.Views.Administration
{
public partial class AbbreviationsView : UserControl, IAdministrationView
{
public AbbreviationsView()
{
var adminBase = new AdministrationBase();

adminBase.SetContext<Abbreviation>(this, new ViewModelAbbreviations());
this.AddChild(adminBase);
// The cast depends on SetContext having just set DataContext to this view model, so SetContext
// must run first or this line throws.
adminBase.DuplicateButton.Command = (adminBase.DataContext as ViewModelAbbreviations).DuplicateCommand;
adminBase.DuplicateButton.Visibility = System.Windows.Visibility.Visible;
InitializeComponent();
}
}

}
