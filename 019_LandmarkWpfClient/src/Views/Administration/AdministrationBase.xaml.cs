/*
 * Provides a reusable administration grid control that a host view configures through SetContext.
 * That call gives the host the control's resources, wires the print button to a typed print
 * handler, and hands the grid to the view model. A right click clears all sorting and filtering,
 * and one handler exports the grid to CSV. FilterActive limits rows to those whose Active column
 * equals true, and FilterActiveIfDefault applies it when a client setting asks for it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Landmark.Wpf.Client.Services;
using Landmark.Wpf.Client.Services.Printing;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Administration;
using FENRIZA.Domain.Core.Entities;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using Landmark.Wpf.Client.ViewModels;

namespace Landmark.Wpf.Client.Views.Administration
{
public partial class AdministrationBase : UserControl
{
public AdministrationBase()
{
InitializeComponent();
}


/// <summary>
/// T must be the entity type of the grid rows, because the print selector casts each row to
/// AdminGridRow&lt;T&gt; to read its Item.
/// </summary>
public void SetContext<T>(UserControl control, Landmark.Wpf.Client.ViewModel.ViewModelBase viewModel) where T : class, Domain.MainModule.Entities.IPublisher, IObjectWithChangeTracker, INotifyPropertyChanged, new()
{
control.Resources = this.Resources;
this.PrintButton.Click += new RoutedEventHandler(TelerikPrintExtensions.GetPrintEvent<T>(BusyIndication, AdministrationGrid, 7, x => ((AdminGridRow<T>)x).Item).Invoke);
this.DataContext = viewModel;
viewModel.MainGrid = this.AdministrationGrid;
}

private void ExportToExcel(object sender, RoutedEventArgs e)
{
ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(AdministrationGrid,true);
}

private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
{
ClearGridFilters(AdministrationGrid);
}

public void ClearGridFilters(RadGridView grid)
{
// Any exception while clearing is swallowed, and the grid stays in whatever state it had reached.
try
{
grid.SortDescriptors.Clear();
foreach (var column in grid.Columns)
{
column.SortingState = SortingState.None;
}
// Notifications are suspended so that the per-column filter clears are reported together when they
// resume.
grid.FilterDescriptors.SuspendNotifications();
foreach (var column in grid.Columns)
{
column.ClearFilters();
}
grid.FilterDescriptors.ResumeNotifications();
}
catch (System.Exception)
{		
}
}

public void FilterActiveIfDefault()
{
if (Client.Main.Instance().GetSettingValue.DefaultAdminLooksToActive)
{
FilterActive();
}
}


public void FilterActive()
{
AdministrationGrid.FilterDescriptors.SuspendNotifications();
foreach (var column in AdministrationGrid.Columns)
{
column.ClearFilters();
}
AdministrationGrid.FilterDescriptors.ResumeNotifications();

// When no column is named Active, the columns are left unfiltered and no filter is set.
var activeColumn = AdministrationGrid.Columns["Active"];
if (null == activeColumn)
return;

var filter = activeColumn.ColumnFilterDescriptor;
filter.SuspendNotifications();
// The Active column is filtered for equality with the string "true".
filter.FieldFilter.Filter1.Operator = FilterOperator.IsEqualTo;
filter.FieldFilter.Filter1.Value = "true";
filter.ResumeNotifications();
}
}
}
