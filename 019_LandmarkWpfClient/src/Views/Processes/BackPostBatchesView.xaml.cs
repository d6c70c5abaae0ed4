/*
 * Sets up the back-post batches view. The XAML creates the view model, and the constructor gives
 * it a mapping that turns each BackPostBatch into a display row, resolving the creator's user id
 * to a name. Refresh, the IRefresh entry point, forwards to the view model's own Refresh.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Landmark.Wpf.Client.ViewModels.Processes;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel.Process;

namespace Landmark.Wpf.Client.Views.Processes
{
    /// <summary>
    /// Interaction logic for BackPostBatchesView.xaml
    /// </summary>
    public partial class BackPostBatchesView : UserControl, IRefresh
    {
        public BackPostBatchesView()
        {
            this.InitializeComponent();
            // One converter instance is created here and captured by the mapping, so every row
            // conversion reuses it.
            var idToUserName = new ViewModels.Processes.IdToUserNameConverter();
            // The DataContext is not assigned in this class, so the XAML must already have set a
            // BackPostBatchesViewModel; a null context fails on the next line.
            var viewModel = (BackPostBatchesViewModel)this.DataContext;
            // Source keeps the original entity on each row. CreatedBy is null when the converter
            // returns null, because of the ?. before ToString.
            viewModel.Mapping = (List<BackPostBatch> qs)=> ProcessDataProvider<BackPostBatch>
                                    .GetProvider(qs,
                                    (BackPostBatch q)=> new BackPostBatchColumn
                                    {
                                        Id = q.Id,
                                        Description = q.Description,
                                        StatusDescription = q.StatusDescription,
                                        Count = q.Count,
                                        CreatedBy = idToUserName.Convert(q.CreateByUserId, null, null, null)?.ToString(),                                        
                                        CreateDate = q.CreateDate,
                                        ModifyDate = q.ModifyDate,
                                        CompleteDate = q.CompleteDate,
                                        Source = q
                                    });
        }

        public void Refresh()
        {
            ((BackPostBatchesViewModel)this.DataContext).Refresh();
        }
    }
}
