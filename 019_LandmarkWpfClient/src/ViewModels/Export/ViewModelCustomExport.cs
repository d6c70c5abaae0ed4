/*
 * Drives the custom export screen. Refresh loads the queries marked CUSTOMEXPORT and selects the
 * first one, and selecting a query rebuilds CurrentGroups from its parameters. ExportCommand
 * flattens those groups into ExportFilter.Parameters, runs the selected query through the export
 * service and passes the results to CustomExportResultWriter. The writer saves each returned file
 * to a folder or uploads it by FTP. ExportFilter holds the destination settings that the
 * connection test, the folder picker and the export all share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.FTP;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views;

namespace Landmark.Wpf.Client.ViewModels.Export;

public class ViewModelCustomExport : ViewModelBase, IRefresh
{
    #region Properties
    public List<Query> Queries { get => GetPropertyValue<List<Query>>(nameof(Queries)); set => SetPropertyValue(value, nameof(Queries)); }
    /// <summary>
    /// Setting this goes through SetCurrentGroup, so CurrentGroups is rebuilt before the new query
    /// is stored.
    /// </summary>
    public Query SelectedQuery { get => GetPropertyValue<Query>(nameof(SelectedQuery)); set => SetCurrentGroup(value); }
    public List<QueryParameterGroup> CurrentGroups { get => GetPropertyValue<List<QueryParameterGroup>>(nameof(CurrentGroups)); set => SetPropertyValue(value, nameof(CurrentGroups)); }

    /// <summary>
    /// Tab 0 means FTP upload and any other value means a local folder, as ExportCommand reads it.
    /// </summary>
    public int DestinationTab { get => GetPropertyValue<int>(nameof(DestinationTab)); set => SetPropertyValue(value, nameof(DestinationTab)); }

    public CustomExportFilter ExportFilter { get => GetPropertyValue<CustomExportFilter>(nameof(ExportFilter)); set => SetPropertyValue(value, nameof(ExportFilter)); }

    public string GoodConnection { get => GetPropertyValue<string>(nameof(GoodConnection)); set => SetPropertyValue(value, nameof(GoodConnection)); }

    #endregion

    #region Commands
    /// <summary>
    /// Each read of a command property builds a new DelegateCommand, because these are
    /// expression-bodied getters.
    /// </summary>
    public ICommand TestConnectionCommand =>
    new DelegateCommand(
        () => GoodConnection = FTP.TestConnection(ExportFilter.FtpSite, ExportFilter.UserName, ExportFilter.Password) ? "Success!" : "Failed...");

    public ICommand DirectorySearchCommand =>
        new DelegateCommand(() =>
        {
            var dlg = new FolderBrowserDialog();
            var result = dlg.ShowDialog();

            // Cancelling the dialog clears DirectoryLocation to null instead of keeping the
            // previous folder.
            if (result == DialogResult.OK)
                ExportFilter.DirectoryLocation = dlg.SelectedPath;
            else
                ExportFilter.DirectoryLocation = null;
        });

    public ICommand ExportCommand =>
        new DelegateCommand(() => {

            // With no custom export query there are no groups to gather and nothing to run.
            if (SelectedQuery == null) return;

            ExportFilter.UseFTP = DestinationTab == 0;

            // Parameters are flattened group by group, and each group keeps its own parameter
            // order.
            ExportFilter.Parameters = CurrentGroups.SelectMany(x => x.Parameters).ToList();
            var result = Main.Instance().ExportService.RunCustomExport(SelectedQuery);
            CustomExportResultWriter.Write(result, ExportFilter.UseFTP, ExportFilter.DirectoryLocation, ExportFilter.FtpSite, ExportFilter.UserName, ExportFilter.Password);
        });

    #endregion

    #region constructors

    public ViewModelCustomExport()
    : base(false)
    {
        // ExportFilter must exist before Refresh runs and before any command reads its fields.
        ExportFilter = new CustomExportFilter();
        this.Refresh();
    }

    public void Refresh()
    {
        // Only queries whose ProgramControl equals CUSTOMEXPORT, ignoring case, are offered. When
        // there are none, SelectedQuery becomes null and ExportCommand returns at once.
        this.Queries = Main.Queries.Where(x => string.Equals(x.ProgramControl, "CUSTOMEXPORT", StringComparison.CurrentCultureIgnoreCase)).ToList();
        this.SelectedQuery = Queries.FirstOrDefault();
    }

    #endregion

    #region Private Methods
    
    private void SetCurrentGroup(Query query)
    {
        // A null query leaves CurrentGroups as it was; only the selection is cleared.
        if(query is not null)
        {
            // Groups come out in the order each GroupName first appears. Parameters in groups A,
            // B, A give group A holding the first and third parameters, then group B holding the
            // second.
            CurrentGroups = query.QueryParameters.GroupBy(x => x.GroupName)
                .Select(x => new QueryParameterGroup
                {
                    GroupName = x.Key,
                    Parameters = x.ToList()
                }).ToList();
        }

        SetPropertyValue(query, nameof(SelectedQuery));
    }

    #endregion
}

/// <summary>
/// Writes each file a custom export returns to the screen's folder, or through a temp file to the
/// FTP site, as the standard export writes its data files.
/// </summary>
public static class CustomExportResultWriter
{
    /// <summary>
    /// In the FTP case each file is written to the temp folder under its FileName, uploaded to the
    /// site's path under the same name, and then deleted. Otherwise it is written into
    /// directoryLocation, which must be set. File.WriteAllText replaces an existing file, so two
    /// results with the same FileName leave only the later one on disk.
    /// </summary>
    public static void Write(IEnumerable<CustomExportResult> results, bool useFtp, string directoryLocation, string ftpSite, string userName, string password)
    {
        foreach (var result in results)
        {
            string fullPath = useFtp ? Path.Combine(Path.GetTempPath(), result.FileName) : Path.Combine(directoryLocation, result.FileName);
            File.WriteAllText(fullPath, result.Result);
            if (useFtp)
            {
                FTPWrap.Upload(FTPSettings.Create(FTP.GetFtpServer(ftpSite), userName, password, null, false, true, "None", null, 0, false),
                    fullPath, Path.Combine(FTP.GetFtpPath(ftpSite), result.FileName), true);
                File.Delete(fullPath);
            }
        }
    }
}
